/*
 * Fills a UI Dropdown's options with translations of _Terms. It rebuilds them on Start, on
 * OnEnable and on every localize event from the manager. It subscribes in Start and unsubscribes
 * in OnDestroy.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace I2.Loc
{
	[AddComponentMenu("I2/Localization/Localize Dropdown")]
	public class LocalizeDropdown : MonoBehaviour
	{
		public List<string>		_Terms = new List<string>();
		
		public void Start()
		{
			LocalizationManager.OnLocalizeEvent += OnLocalize;
			OnLocalize ();
		}

		public void OnDestroy()
		{
			LocalizationManager.OnLocalizeEvent -= OnLocalize;
		}

		void OnEnable()
		{
			OnLocalize();
		}
		
		public void OnLocalize ()
		{
			if (!enabled || this.gameObject == null || !gameObject.activeInHierarchy)
				return;

			// No language is chosen yet, so translating now would be premature.
			if (string.IsNullOrEmpty (LocalizationManager.CurrentLanguage))
				return;
			
			UpdateLocalization ();
		}

		public void UpdateLocalization ()
		{
			var trg = GetComponent <Dropdown>(); if (trg==null) return;
			
			// Options are rebuilt from scratch in _Terms order, so option i always shows
			// _Terms[i]. RefreshShownValue then redraws the caption for the kept selection index.
			trg.options.Clear();
			foreach (var term in _Terms)
			{
				var trans = LocalizationManager.GetTermTranslation(term);
				trg.options.Add( new Dropdown.OptionData(trans));
			}

			trg.RefreshShownValue();
		}
	}
}
