// Stand-in for I2 Localization's LanguageSource: the languages and term translations one source
// holds. A source is loaded by adding it to LocalizationManager.Sources; the game loads none here
// (its translation data is missing art), so terms translate to themselves.
using System.Collections.Generic;

namespace I2.Loc
{
	public class LanguageSource
	{
		/// <summary>Language names, e.g. "English", "Hindi".</summary>
		public List<string> mLanguages = new List<string>();

		/// <summary>term -> language name -> translation.</summary>
		public Dictionary<string, Dictionary<string, string>> mTerms = new Dictionary<string, Dictionary<string, string>>();
	}
}
