/*
 * Settings page that shows and toggles music and sound-effect state with paired on/off handle
 * objects, and routes to the info, rules and language pages or back. Each navigation handler
 * branches on GameSettings.pauseGame. While paused it swaps pages through the UI manager;
 * otherwise it hands over to the game state machine. Most page changes run inside a delayed call
 * of m_DelayExitTime so the exit animation plays first.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
public class CSettingMenuPage : RI_UIPage 
{
	/// <summary>
	/// Each on/off pair is kept opposite: whenever one handle is activated, the other is
	/// deactivated.
	/// </summary>
	public GameObject m_Onhandle;
	public GameObject m_Offhandle;
	public GameObject m_SFXOnhandle;
	public GameObject m_SFXOffhandle;


	public void OnInformationClick()
	{
		if(GameSettings.pauseGame)
		{
			PlayExitAnimation ();
			CGameFSM.Instance.m_SoundManager.PlaySound(SoundType.ButtonPressed,1.0f,1.0f);
			LeanTween.delayedCall(m_DelayExitTime, () => {
				RI_UIManager.Instance.HidePage  (EUIPageId.SETTINGMENU_PAGE);
				RI_UIManager.Instance.ShowPage   (EUIPageId.INFORMATIONMENU_PAGE);
			});			
		}
		else
		{
			PlayExitAnimation ();
			CGameFSM.Instance.m_SoundManager.PlaySound(SoundType.ButtonPressed,1.0f,1.0f);
			LeanTween.delayedCall(m_DelayExitTime, () => {
				CGameFSM.Instance.ChangeToInformationMenu();
			});
		}
	
	}

	public void OnRuleClick()
	{
		if(GameSettings.pauseGame)
		{
			PlayExitAnimation ();
			LeanTween.delayedCall(m_DelayExitTime, () => {
				RI_UIManager.Instance.HidePage (EUIPageId.SETTINGMENU_PAGE);
				RI_UIManager.Instance.ShowPage  (EUIPageId.RULEMENU_PAGE);
			});
		}
		else
		{
			PlayExitAnimation ();
			LeanTween.delayedCall(m_DelayExitTime, () => {
				CGameFSM.Instance.m_SoundManager.PlaySound(SoundType.ButtonPressed,1.0f,1.0f);
				CGameFSM.Instance.ChangeToRuleMenu();
			});
		}
	}

	protected override void EntryAnimationOver()
	{
		base.EntryAnimationOver ();	
	}
	
	protected override void ExitAnimationOver()
	{
		base.ExitAnimationOver ();
	}
	
	public override void PlayEntryAnimation()
	{
		base.PlayEntryAnimation ();
	}
	
	public override void PlayExitAnimation()
	{
		base.PlayExitAnimation ();
	}

	/// <summary>
	/// The PlayerPrefs default of 1 means a fresh install shows both music and effects as on.
	/// </summary>
	public override void Init()
	{
		base.Init ();

		if(PlayerPrefs.GetInt("MusicOn",1) == 1)
		{
			m_Onhandle.SetActive(true);
			m_Offhandle.SetActive(false);
		}
		else
		{
			m_Offhandle.SetActive(true);
			m_Onhandle.SetActive(false);
		}

		if(PlayerPrefs.GetInt("SfxSoundOn",1) == 1)
		{
			m_SFXOnhandle.SetActive(true);
			m_SFXOffhandle.SetActive(false);
		}
		else
		{
			m_SFXOnhandle.SetActive(false);
			m_SFXOffhandle.SetActive(true);
		}
	}

	/// <summary>
	/// Disables the page animator, then refreshes the handles from the same prefs that Init reads.
	/// </summary>
	public void ChangeValue()
	{
		m_PageAnimator.enabled = false;

		if(PlayerPrefs.GetInt("MusicOn",1) == 1)
		{
			m_Onhandle.SetActive(true);
			m_Offhandle.SetActive(false);
		}
		else
		{
			m_Offhandle.SetActive(true);
			m_Onhandle.SetActive(false);
		}
		
		if(PlayerPrefs.GetInt("SfxSoundOn",1) == 1)
		{
			m_SFXOnhandle.SetActive(true);
			m_SFXOffhandle.SetActive(false);
		}
		else
		{
			m_SFXOnhandle.SetActive(false);
			m_SFXOffhandle.SetActive(true);
		}
	}

	/// <summary>
	/// Toggles the sound manager's effect flag from its current value rather than from saved prefs,
	/// updates the handles and logs an analytics action for the new state.
	/// </summary>
	public void OnSFXClick()
	{
		Debug.Log("OnSFXClick " + CGameSoundManager.s_SoundManager.m_PlaySound);

		if(CGameSoundManager.s_SoundManager.m_PlaySound == true)//is Playing
		{
			CGameSoundManager.s_SoundManager.m_PlaySound = false;
			m_SFXOnhandle.SetActive(false);
			m_SFXOffhandle.SetActive(true);
			CGameFSM.Instance.DataManager.LogSwrveAction("action.setting.sfx_off");
		}
		else 
		{	// not playing
			CGameSoundManager.s_SoundManager.m_PlaySound = true;
			// Played only in the branch that turns effects on, after the flag has been set to
			// true.
			CGameFSM.Instance.m_SoundManager.PlaySound(SoundType.ButtonPressed,1.0f,1.0f);

			m_SFXOnhandle.SetActive(true);
			m_SFXOffhandle.SetActive(false);
			CGameFSM.Instance.DataManager.LogSwrveAction("action.setting.sfx_on");
		}
	}

	/// <summary>
	/// Turning music off stops the background track. Turning it on selects the main-menu track
	/// before starting it, replacing whatever track was selected before.
	/// </summary>
	public void OnMusicClick()
	{
		Debug.Log("OnMusicClick " + CGameSoundManager.s_SoundManager.m_PlayMusic);
		if(CGameSoundManager.s_SoundManager.m_PlayMusic == true)//is Playing
		{
			CGameSoundManager.s_SoundManager.m_PlayMusic = false;
			CGameSoundManager.s_SoundManager.StopBackgroundMusic();
			CGameFSM.Instance.DataManager.LogSwrveAction("action.setting.music_off");
			m_Offhandle.SetActive(true);
			m_Onhandle.SetActive(false);
		}
		else 
		{	// not playing
			CGameFSM.Instance.m_SoundManager.PlaySound(SoundType.ButtonPressed,1.0f,1.0f);
			CGameSoundManager.s_SoundManager.m_PlayMusic = true;
			CGameSoundManager.s_SoundManager.SelectedBackgroundMusic = SoundType.MainMenu_Music;
			CGameSoundManager.s_SoundManager.PlayBackgroundMusic();
			CGameFSM.Instance.DataManager.LogSwrveAction("action.setting.music_on");
			m_Onhandle.SetActive(true);
			m_Offhandle.SetActive(false);
		}
	}

	/// <summary>
	/// While paused, the pause flag is cleared and the page then hides itself, with no page shown
	/// in its place. Otherwise a back-to-menu event is logged and the state machine returns to the
	/// main menu.
	/// </summary>
	public void OnBackClick()
	{		
		if(GameSettings.pauseGame)
		{
			GameSettings.pauseGame = false;
			PlayExitAnimation ();
			CGameFSM.Instance.m_SoundManager.PlaySound(SoundType.ButtonPressed,1.0f,1.0f);
			LeanTween.delayedCall(m_DelayExitTime, () => {
				RI_UIManager.Instance.HidePage (EUIPageId.SETTINGMENU_PAGE);
			});
		}
		else
		{
			PlayExitAnimation ();
			CGameFSM.Instance.m_SoundManager.PlaySound(SoundType.ButtonPressed,1.0f,1.0f);
			LeanTween.delayedCall(m_DelayExitTime, () => {
				Dictionary<string,object> eventPayLoad = new Dictionary<string, object>();
				
				// Level is sent one-based from the stored value, so m_Level 0 is logged as 1; the
				// coin count goes under the context key.
				eventPayLoad.Add("level", CGameFSM.Instance.DataManager.m_userProfile.m_Level + 1);
				eventPayLoad.Add("context", CGameFSM.Instance.DataManager.m_userProfile.m_Coins);
				eventPayLoad.Add("tier1", "Settings");
				CGameFSM.Instance.DataManager.LogSwrveAction("action.back_to_main_menu",eventPayLoad);
				
				CGameFSM.Instance.ChangeToMainMenu();
			});
		}
	}

	/// <summary>
	/// Unlike the other navigation handlers, this swaps pages at once without waiting for the exit
	/// delay. The language page's ChangeValue is called before that page is shown. The cast throws
	/// if the page registered for that id is not a CLanguageSelectionPage.
	/// </summary>
	public void OnLanguageClick()
	{
		PlayExitAnimation ();
		CGameFSM.Instance.m_SoundManager.PlaySound(SoundType.ButtonPressed,1.0f,1.0f);
		CLanguageSelectionPage page = (CLanguageSelectionPage)RI_UIManager.Instance.GetPagebyID(EUIPageId.LANGUAGE_SELECTION_PAGE);
		page.ChangeValue();
		RI_UIManager.Instance.HidePage (EUIPageId.SETTINGMENU_PAGE);
		RI_UIManager.Instance.ShowPage  (EUIPageId.LANGUAGE_SELECTION_PAGE);


		CGameFSM.Instance.DataManager.LogSwrveAction("action.setting.langclick");
	}
}
