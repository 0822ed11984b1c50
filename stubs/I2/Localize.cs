// Stand-in for I2 Localization's Localize component: shows the translation of its term, with the
// {[NAME]} parameters of this object's and the global parameter managers filled in, on the UI
// Text of its GameObject.
using UnityEngine;
using UnityEngine.UI;

namespace I2.Loc
{
	public class Localize : MonoBehaviour
	{
		public string mTerm;

		void OnEnable()
		{
			OnLocalize(false);
		}

		public void OnLocalize(bool Force)
		{
			if (!enabled || gameObject == null || !gameObject.activeInHierarchy)
				return;
			if (string.IsNullOrEmpty(mTerm))
				return;
			Text text = GetComponent<Text>();
			if (text == null)
				return;
			string translation = LocalizationManager.GetTermTranslation(mTerm);
			LocalizationManager.ApplyLocalizationParams(ref translation, gameObject);
			text.text = translation;
		}
	}
}
