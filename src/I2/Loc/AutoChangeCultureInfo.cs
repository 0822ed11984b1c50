/*
 * Enables culture-info changes in LocalizationManager when this component's Start runs.
 */
using UnityEngine;

namespace I2.Loc
{
	public class AutoChangeCultureInfo : MonoBehaviour 
	{		
		public void Start ()
		{
			LocalizationManager.EnableChangingCultureInfo ( true );
		}
	}
}
