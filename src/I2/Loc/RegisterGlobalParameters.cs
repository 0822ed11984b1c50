/*
 * Registers this object with the manager as a global parameter source while it is enabled.
 * Subclasses override GetParameterValue, which here answers null for every name.
 */
using UnityEngine;

namespace I2.Loc
{
	public class RegisterGlobalParameters : MonoBehaviour, ILocalizationParamsManager
	{
		public virtual void OnEnable ()
		{
			// The Contains check stops duplicate registration, and with it a redundant LocalizeAll
			// call, when the object is re-enabled.
			if (!LocalizationManager.ParamManagers.Contains ( this ))
			{
				LocalizationManager.ParamManagers.Add ( this );
				LocalizationManager.LocalizeAll( true );
			}
		}
		
		public virtual void OnDisable ()
		{
			LocalizationManager.ParamManagers.Remove (this);
		}

		public virtual string GetParameterValue ( string ParamName )
		{
			return null;
		}
	}
}
