// Stand-in for I2 Localization's LocalizationManager (only the members the game calls).
// The current language round-trips and is kept in PlayerPrefs ("I2 Language", default
// "English"), so the player's choice survives a restart as in I2. A term's translation comes from
// the first loaded LanguageSource (Sources) that has it for the current language, otherwise it is
// the term itself; no RTL text shaping is done. {[NAME]} parameters are filled from the parameter
// managers. Engine.Resetting drops the sources, parameter managers and event handlers.
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

namespace I2.Loc
{
	public static class LocalizationManager
	{
		public delegate void OnLocalizeCallback();

		public static event OnLocalizeCallback OnLocalizeEvent;

		public static List<LanguageSource> Sources = new List<LanguageSource>();

		public static List<ILocalizationParamsManager> ParamManagers = new List<ILocalizationParamsManager>();

		const string LanguageKey = "I2 Language";
		static string currentLanguage;
		static bool changeCultureInfo;
		static CultureInfo originalCulture, originalUICulture;

		static LocalizationManager()
		{
			Engine.Resetting += Reset;
		}

		public static string CurrentLanguage
		{
			get
			{
				if (currentLanguage == null)
					currentLanguage = PlayerPrefs.GetString(LanguageKey, "English");
				return currentLanguage;
			}
			set
			{
				if (value == null || value == CurrentLanguage)
					return;
				currentLanguage = value;
				PlayerPrefs.SetString(LanguageKey, value);
				if (changeCultureInfo)
					SetupCulture();
				LocalizeAll(false);
			}
		}

		/// <summary>True for languages written right to left.</summary>
		public static bool IsRight2Left
		{
			get
			{
				string lang = CurrentLanguage ?? "";
				foreach (string rtl in new[] { "Arabic", "Hebrew", "Persian", "Farsi", "Urdu", "Pashto", "Sindhi", "Yiddish", "Dhivehi", "Uyghur" })
				{
					if (lang.StartsWith(rtl, StringComparison.OrdinalIgnoreCase))
						return true;
				}
				return false;
			}
		}

		public static string GetTermTranslation(string Term)
		{
			return GetTermTranslation(Term, IsRight2Left, 0, false);
		}

		public static string GetTermTranslation(string Term, bool FixForRTL, int maxLineLengthForRTL, bool ignoreRTLnumbers)
		{
			if (Term == null)
				return "";
			string language = CurrentLanguage;
			foreach (LanguageSource source in Sources)
			{
				Dictionary<string, string> translations;
				string translation;
				if (source != null && source.mTerms != null && source.mTerms.TryGetValue(Term, out translations)
					&& translations != null && translations.TryGetValue(language, out translation) && !string.IsNullOrEmpty(translation))
					return translation;
			}
			return Term;
		}

		/// <summary>
		/// Replaces each {[NAME]} with the value from the ILocalizationParamsManager components of
		/// root (when given), else from the global ParamManagers; unknown names are left as they are.
		/// </summary>
		public static void ApplyLocalizationParams(ref string translation, GameObject root)
		{
			if (string.IsNullOrEmpty(translation))
				return;
			int start = 0;
			while (true)
			{
				int open = translation.IndexOf("{[", start, StringComparison.Ordinal);
				if (open < 0)
					return;
				int close = translation.IndexOf("]}", open + 2, StringComparison.Ordinal);
				if (close < 0)
					return;
				string name = translation.Substring(open + 2, close - open - 2);
				string value = GetParameterValue(name, root);
				if (value == null)
				{
					start = close + 2;
					continue;
				}
				translation = translation.Substring(0, open) + value + translation.Substring(close + 2);
				start = open + value.Length;
			}
		}

		static string GetParameterValue(string name, GameObject root)
		{
			if (root != null)
			{
				foreach (MonoBehaviour component in root.GetComponents<MonoBehaviour>())
				{
					ILocalizationParamsManager manager = component as ILocalizationParamsManager;
					string value = manager != null ? manager.GetParameterValue(name) : null;
					if (value != null)
						return value;
				}
			}
			foreach (ILocalizationParamsManager manager in ParamManagers.ToArray())
			{
				string value = manager != null ? manager.GetParameterValue(name) : null;
				if (value != null)
					return value;
			}
			return null;
		}

		/// <summary>True when a loaded source has the language ("English (Canada)" also matches "English" when regions may be dropped).</summary>
		public static bool HasLanguage(string Language, bool AllowDiscartingRegion, bool Initialize, bool SkipDisabled)
		{
			if (Initialize)
				UpdateSources();
			foreach (string lang in GetAllLanguages(SkipDisabled))
			{
				if (string.Equals(lang, Language, StringComparison.OrdinalIgnoreCase))
					return true;
			}
			if (!AllowDiscartingRegion)
				return false;
			string baseName = WithoutRegion(Language);
			foreach (string lang in GetAllLanguages(SkipDisabled))
			{
				if (string.Equals(WithoutRegion(lang), baseName, StringComparison.OrdinalIgnoreCase))
					return true;
			}
			return false;
		}

		static string WithoutRegion(string language)
		{
			if (language == null)
				return "";
			int cut = language.IndexOfAny(new[] { '(', '[' });
			return (cut < 0 ? language : language.Substring(0, cut)).Trim();
		}

		/// <summary>The languages of the loaded sources, each once, in source order.</summary>
		public static List<string> GetAllLanguages(bool SkipDisabled)
		{
			List<string> languages = new List<string>();
			foreach (LanguageSource source in Sources)
			{
				if (source == null || source.mLanguages == null)
					continue;
				foreach (string lang in source.mLanguages)
				{
					if (!string.IsNullOrEmpty(lang) && !languages.Contains(lang))
						languages.Add(lang);
				}
			}
			return languages;
		}

		/// <summary>Sources come only from what was added to Sources; this drops empty entries.</summary>
		public static void UpdateSources()
		{
			Sources.RemoveAll(s => s == null);
		}

		/// <summary>Re-translates every active Localize component, then raises OnLocalizeEvent.</summary>
		public static void LocalizeAll(bool Force)
		{
			foreach (Localize localize in UnityEngine.Object.FindObjectsOfType<Localize>())
				localize.OnLocalize(Force);
			if (OnLocalizeEvent != null)
				OnLocalizeEvent();
		}

		/// <summary>When on, the current culture follows the current language (when .NET knows it).</summary>
		public static void EnableChangingCultureInfo(bool bEnable)
		{
			if (!changeCultureInfo && bEnable)
			{
				changeCultureInfo = true;
				SetupCulture();
			}
			changeCultureInfo = bEnable;
		}

		static void SetupCulture()
		{
			string language = WithoutRegion(CurrentLanguage);
			try
			{
				foreach (CultureInfo culture in CultureInfo.GetCultures(CultureTypes.NeutralCultures))
				{
					if (culture.Name.Length > 0 && string.Equals(culture.EnglishName, language, StringComparison.OrdinalIgnoreCase))
					{
						if (originalCulture == null)
						{
							originalCulture = CultureInfo.CurrentCulture;
							originalUICulture = CultureInfo.CurrentUICulture;
						}
						CultureInfo.CurrentCulture = culture;
						CultureInfo.CurrentUICulture = culture;
						return;
					}
				}
			}
			catch (CultureNotFoundException)
			{
			}
		}

		static void Reset()
		{
			currentLanguage = null;
			changeCultureInfo = false;
			if (originalCulture != null)
			{
				CultureInfo.CurrentCulture = originalCulture;
				CultureInfo.CurrentUICulture = originalUICulture;
				originalCulture = null;
			}
			Sources.Clear();
			ParamManagers.Clear();
			OnLocalizeEvent = null;
		}
	}
}
