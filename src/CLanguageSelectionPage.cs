/*
 * Lets the player choose English or Hindi. The choice is kept in the sound manager's m_Englishlang
 * flag and in the localization manager's current language, and the green highlight and tick
 * objects show which one is active. The OK button handles two cases. If the ShowLanguage key
 * already exists, it returns to the settings page. Otherwise this is the first run: it stores the
 * key and goes to the main menu. Each path logs an analytics action named after the language that
 * is current at that moment.
 */
using UnityEngine;
using UnityEngine.UI;
using I2.Loc;
using CodeStage.AntiCheat.ObscuredTypes;

public class CLanguageSelectionPage : RI_UIPage
{
    public GameObject english_greenObj;
    public GameObject hindi_greenObj4P;
    public GameObject m_englishTick;
    public GameObject m_hindiTick;
    /// <summary>
    /// value is true after an English click and false after a Hindi click.
    /// </summary>
    public string Language;
	public bool value;

    /// <summary>
    /// Shows the highlight and tick for the language held by m_Englishlang.
    /// </summary>
    public override void Init()
    {
        base.Init();
		if (CGameSoundManager.s_SoundManager.m_Englishlang) 
		{
			english_greenObj.SetActive (true);
			m_englishTick.SetActive (true);
			hindi_greenObj4P.SetActive (false);
			m_hindiTick.SetActive (false);
		} 
		else 
		{
			hindi_greenObj4P.SetActive (true);
			m_hindiTick.SetActive (true);
			english_greenObj.SetActive (false);
			m_englishTick.SetActive (false);
		}
    }

  /// <summary>
  /// Runs the same highlight toggling as Init, so it can be called again to resync the visuals
  /// after the flag changes somewhere else.
  /// </summary>
  public void ChangeValue()
   {
		if (CGameSoundManager.s_SoundManager.m_Englishlang) 
		{
			english_greenObj.SetActive (true);
			m_englishTick.SetActive (true);
			hindi_greenObj4P.SetActive (false);
			m_hindiTick.SetActive (false);
		} 
		else 
		{
			hindi_greenObj4P.SetActive (true);
			m_hindiTick.SetActive (true);
			english_greenObj.SetActive (false);
			m_englishTick.SetActive (false);
		}
	}

    /// <summary>
    /// Updates the flag, the localization language and the visuals together, so the page and the
    /// rest of the UI agree straight away.
    /// </summary>
    public void OnEnglishClick()
    {
		value = true;
		CGameFSM.Instance.m_SoundManager.PlaySound(SoundType.ButtonPressed);
	    CGameFSM.Instance.DataManager.LogSwrveAction("action.setting.langclick_english");
		CGameSoundManager.s_SoundManager.m_Englishlang = true;

		Debug.Log("Onenglish "+CGameSoundManager.s_SoundManager.m_Englishlang);

		// The language is set by name, so the string has to match a language name known to the
		// localization setup.
		LocalizationManager.CurrentLanguage = "English";

        english_greenObj.SetActive(true);
        m_englishTick.SetActive(true);
        hindi_greenObj4P.SetActive(false);
        m_hindiTick.SetActive(false);
    }

    public void OnHindiClick()
    {
		value = false;
        CGameFSM.Instance.m_SoundManager.PlaySound(SoundType.ButtonPressed);
		CGameFSM.Instance.DataManager.LogSwrveAction("action.setting.langclick_hindi");
		CGameSoundManager.s_SoundManager.m_Englishlang = false;

		Debug.Log("Onhindi "+CGameSoundManager.s_SoundManager.m_Hindilang);

		LocalizationManager.CurrentLanguage = "Hindi";

        english_greenObj.SetActive(false);
        m_englishTick.SetActive(false);
        hindi_greenObj4P.SetActive(true);
        m_hindiTick.SetActive(true);
    }

    public void OnOkClick()
    {
		CGameFSM.Instance.m_SoundManager.PlaySound(SoundType.ButtonPressed);
		// ShowLanguage is present only after a first confirmation, through this method or
		// LanguageSelected. Its presence means the page was opened from settings.
		if (ObscuredPrefs.HasKey ("ShowLanguage")) 
		{
			RI_UIManager.Instance.HidePage (EUIPageId.LANGUAGE_SELECTION_PAGE);
			RI_UIManager.Instance.ShowPage (EUIPageId.SETTINGMENU_PAGE);
			// The event name depends on the localization language at the moment OK is pressed, not
			// on the flag in the sound manager.
			if (I2.Loc.LocalizationManager.CurrentLanguage == "Hindi") 
			{
				CGameFSM.Instance.DataManager.LogSwrveAction ("action.setting.setlanguage_hindi");
			} 
			else 
			{
				CGameFSM.Instance.DataManager.LogSwrveAction ("action.setting.setlanguage_english");
			}
			Debug.Log ("setting");
		} 
		else 
		{
			Debug.Log ("mainmenu");
			// The key is stored before the state change, so the next time the page opens it takes
			// the settings path.
			ObscuredPrefs.SetInt ("ShowLanguage", 1);
			GameFSM.ChangeToMainMenu ();
			if (I2.Loc.LocalizationManager.CurrentLanguage == "Hindi") 
			{
				CGameFSM.Instance.DataManager.LogSwrveAction ("action.setting.setlanguage_hindi_firsttime");
			} 
			else 
			{
				CGameFSM.Instance.DataManager.LogSwrveAction ("action.setting.setlanguage_english_firsttime");
			}
		}
    }

	/// <summary>
	/// Marks the first-run choice as done and goes to the main menu without logging any analytics
	/// action.
	/// </summary>
	public void LanguageSelected()
	{
		ObscuredPrefs.SetInt("ShowLanguage", 1);
		GameFSM.ChangeToMainMenu();
	}
}
