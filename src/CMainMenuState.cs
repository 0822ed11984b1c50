/*
 * Main menu state. On entry it restores the menu background and music and clears leftover match
 * values; on exit it hides the menu page and banner ad. Each Escape press closes the first open
 * overlay from a fixed priority list. When none is open it shows the quit page, so a second press
 * closes that page again.
 */
using UnityEngine;

public class CMainMenuState : CGameState {
	static System.Action jh;
	public CMainMenuState()
	{
		
	}

	public override void Initialize()
	{
		base.Initialize ();
		m_stateEvent = StateEvents.MAINMENU;
	}

	public override void GameUpdate(float a_fDeltaTime)
	{
		base.GameUpdate (a_fDeltaTime);
		// Unlike the submenus, this uses GetKeyDown with no doonce guard, so every press is
		// handled in the frame it happens.
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			CSpeedLudoPopUpPage popup = (CSpeedLudoPopUpPage)RI_UIManager.Instance.GetPagebyID (RI_UIPage.EUIPageId.SPEED_LUDO_POPUP_PAGE);
			CDailyBonusMenuPage dailybonus = (CDailyBonusMenuPage)RI_UIManager.Instance.GetPagebyID (RI_UIPage.EUIPageId.DAILYBONUSMENU_PAGE);
			CHourlyBonusMenuPage hourlybonus = (CHourlyBonusMenuPage)RI_UIManager.Instance.GetPagebyID (RI_UIPage.EUIPageId.HOURLYBONUSMENU_PAGE);
			CForceUpdatePage Forceupdate = (CForceUpdatePage)RI_UIManager.Instance.GetPagebyID (RI_UIPage.EUIPageId.FORCE_UPDATE_PAGE);
			CMobileNoPopUpPage mobilenumpopup = (CMobileNoPopUpPage)RI_UIManager.Instance.GetPagebyID (RI_UIPage.EUIPageId.MOBILE_NUMBER_POPUP);
			CQuitPage Quitpage = (CQuitPage)RI_UIManager.Instance.GetPagebyID (RI_UIPage.EUIPageId.QUIT_PAGE);
			CNoInternetConnectionPage Nointernetpage = (CNoInternetConnectionPage)RI_UIManager.Instance.GetPagebyID (RI_UIPage.EUIPageId.NO_INTERNET_PAGE);
			CRestoreProfilePage restorepage = (CRestoreProfilePage)RI_UIManager.Instance.GetPagebyID (RI_UIPage.EUIPageId.RESTOREPROFILE_PAGE);
			CFBBonusScreenPage fbbonuspage = (CFBBonusScreenPage)RI_UIManager.Instance.GetPagebyID (RI_UIPage.EUIPageId.FB_LOGIN_PAGE);
			CFBLoginSuccessfulPage fblignsuccesspage=  (CFBLoginSuccessfulPage)RI_UIManager.Instance.GetPagebyID (RI_UIPage.EUIPageId.FB_LOGIN_SUCCESSFUL_PAGE);
			// Only the first active page in this order is handled per press; for example, with
			// both the daily bonus and quit pages open, only the daily bonus page closes.
			if (popup.Active) {
				RI_UIManager.Instance.HidePage (RI_UIPage.EUIPageId.SPEED_LUDO_POPUP_PAGE);
					} else if (mobilenumpopup.Active) {
				// The mobile number popup is hidden after a 0.1 second delay rather than at once.
				LeanTween.delayedCall (0.1f, () => {
					RI_UIManager.Instance.HidePage (RI_UIPage.EUIPageId.MOBILE_NUMBER_POPUP);
				});
			} else if (Forceupdate.Active) {
				Debug.Log("update");
				
				// While the force-update page is active, Escape shows it again instead of closing
				// it, so it stays up.
				RI_UIManager.Instance.ShowPage (RI_UIPage.EUIPageId.FORCE_UPDATE_PAGE);
			} else if (restorepage.Active) {
				RI_UIManager.Instance.HidePage (RI_UIPage.EUIPageId.RESTOREPROFILE_PAGE);
			} else if (dailybonus.Active) {
				RI_UIManager.Instance.HidePage (RI_UIPage.EUIPageId.DAILYBONUSMENU_PAGE);
			} else if (fbbonuspage.Active) {
				RI_UIManager.Instance.HidePage (RI_UIPage.EUIPageId.FB_LOGIN_PAGE);
			}else if (fblignsuccesspage.Active){
				RI_UIManager.Instance.HidePage (RI_UIPage.EUIPageId.FB_LOGIN_SUCCESSFUL_PAGE);
			}
			else if (Nointernetpage.Active) {
				CGameFSM.Instance.ChangeToMainMenu();
				RI_UIManager.Instance.HidePage (RI_UIPage.EUIPageId.NO_INTERNET_PAGE);
			} else if (Quitpage.Active) {
				// Closing the quit page also unpauses the game and hides the quit screen's native
				// ad.
				GameSettings.pauseGame = false;
				RI_UIManager.Instance.HidePage (RI_UIPage.EUIPageId.QUIT_PAGE);
				CGameFSM.Instance.DataManager.hideAd ("ludo_quit_nativeadvance");
			} else {
				RI_UIManager.Instance.ShowPage (RI_UIPage.EUIPageId.QUIT_PAGE);
				CGameFSM.Instance.m_SoundManager.PlaySound (SoundType.POP_UP_TRASITION, 1.0f, 1.0f);
			}
		}
	}

	void Update()
	{
	}

	
	public override void OnEnter()
	{
		base.OnEnter ();
		RI_UIManager.Instance.HidePage (RI_UIPage.EUIPageId.IN_GAME_HUD_PAGE);
		CGameFSM.Instance.menuBgObj.gameObject.SetActive(true);
		CGameFSM.Instance.m_SoundManager.StopSound (SoundType.InGame_Music);
		// In-game music is stopped before main menu music is selected and played.
		CGameFSM.Instance.m_SoundManager.SelectedBackgroundMusic = SoundType.MainMenu_Music;
		CGameFSM.Instance.m_SoundManager.PlaySound (SoundType.MainMenu_Music, 1.0f, 1.0f);
		UIManager.ShowPage (RI_UIPage.EUIPageId.MAIN_MENU_PAGE);
		Debug.Log (" ********** MAIN MENU ************");
		// The win list counter and loadGame are cleared; with loadGame false, the matchmaking
		// state's countdown to gameplay cannot run.
		CGameFSM.Instance.playerWinListCounter = 0;
		CGameFSM.Instance.photonNetworkManager.loadGame = false;
		RI_UIManager.Instance.HidePage (RI_UIPage.EUIPageId.SKIPTIMER_PAGE);
	}
	
	public override void OnExit()
	{		
		base.OnExit ();
		UIManager.HidePage (RI_UIPage.EUIPageId.MAIN_MENU_PAGE);
		CGameFSM.Instance.DataManager.hideAd ("ludo_mainmenu_banner");
	}
}
