/*
 * On each enable, fills a UI Dropdown with all available language names and selects the current
 * one. When the user picks an option, that option's text becomes the current language.
 */
using UnityEngine;
using UnityEngine.UI;

namespace I2.Loc
{
	[AddComponentMenu("I2/Localization/SetLanguage Dropdown")]
	public class SetLanguageDropdown : MonoBehaviour
	{
		void OnEnable ()
		{
			var trg = GetComponent <Dropdown>(); if (trg==null) return;

			string lastLanguage = LocalizationManager.CurrentLanguage;
			// Sources are loaded on demand so that GetAllLanguages has data when none are
			// registered yet.
			if (LocalizationManager.Sources.Count==0)
				LocalizationManager.UpdateSources();

			var languages = LocalizationManager.GetAllLanguages( true );

			trg.ClearOptions();
			trg.AddOptions( languages );

			// IndexOf gives -1 when the current language is not in the list.
			trg.value = languages.IndexOf ( lastLanguage );

			// Removing the listener before adding it keeps exactly one listener across repeated
			// OnEnable calls.
			trg.onValueChanged.RemoveListener(OnValueChanged);
			trg.onValueChanged.AddListener(OnValueChanged);
		}
		
		void OnValueChanged(int index)
		{
			var trg = GetComponent <Dropdown>();
			// A negative index is reset to the first option, so options[index] is never read at
			// -1.
			if (index < 0) { index=0; trg.value=index; }
			LocalizationManager.CurrentLanguage = trg.options[index].text;
		}
	}
}
