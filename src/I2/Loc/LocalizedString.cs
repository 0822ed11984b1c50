/*
 * Wraps a serializable term that converts implicitly to and from string. Converting to string
 * translates the term at that moment and then applies the global localization parameters.
 */
using UnityEngine;

namespace I2.Loc
{
	[System.Serializable]
	public struct LocalizedString
	{
		public string mTerm;
		public bool mRTL_IgnoreArabicFix;
		public int mRTL_MaxLineLength;
		public bool mRTL_ConvertNumbers;

		public static implicit operator string (LocalizedString s)
		{
			return s.ToString();
		}

		public static implicit operator LocalizedString (string term )
		{
			// Only the term is set. The RTL fields keep their defaults: false, 0 and false.
			return new LocalizedString{ mTerm = term };
		}

		public override string ToString()
		{
			// Both flags are passed negated. The Arabic fix is applied unless ignored, and numbers
			// are ignored unless conversion is on.
			string translation = LocalizationManager.GetTermTranslation( mTerm, !mRTL_IgnoreArabicFix, mRTL_MaxLineLength, !mRTL_ConvertNumbers );
			LocalizationManager.ApplyLocalizationParams (ref translation, null);
			return translation;
		}
	}
}
