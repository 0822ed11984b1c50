/*
 * Multiplayer menu state: entry shows its page and hides the in-game HUD. Escape is debounced by
 * one second. After the delay, an open speed-ludo, rule or not-sufficient-coin page is dismissed
 * in place. Only when none is open is the back action logged and the main menu entered.
 */
using UnityEngine;
using System.Collections.Generic;

public class CMultiPlayerMenuState : CGameState
{
	private bool doonce = true;

	public CMultiPlayerMenuState()
	{

	}
	
	public override void Initialize()
	{
		base.Initialize ();
		m_stateEvent = StateEvents.MULTIPLAYERMENU;
	}
	
	public override void OnEnter()
	{
		base.OnEnter ();
				UIManager.ShowPage (RI_UIPage.EUIPageId.MULTIPLAYERMENU_PAGE);
				UIManager.HidePage (RI_UIPage.EUIPageId.IN_GAME_HUD_PAGE);
	}
	
	public override void OnExit()
	{		
		base.OnExit ();
		UIManager.HidePage (RI_UIPage.EUIPageId.MULTIPLAYERMENU_PAGE);
	}
	
	public override void GameUpdate(float a_fDeltaTime)
	{
		base.GameUpdate (a_fDeltaTime);
		
		if (Input.GetKeyUp (KeyCode.Escape) && doonce) {
			doonce = false;
			LeanTween.delayedCall (1f, () => {
				doonce = true;
			                      
			CSpeedLudoPopUpPage popup = (CSpeedLudoPopUpPage)RI_UIManager.Instance.GetPagebyID (RI_UIPage.EUIPageId.SPEED_LUDO_POPUP_PAGE);
			CClassicRulePage rulepage = (CClassicRulePage)RI_UIManager.Instance.GetPagebyID (RI_UIPage.EUIPageId.CLASSIC_RULE_PAGE);
			CNotSufficientCoinPage Notcoinpage = (CNotSufficientCoinPage)RI_UIManager.Instance.GetPagebyID (RI_UIPage.EUIPageId.NOT_SUFFICIENT_COIN_Page);
			
			if (popup.Active || rulepage.Active || Notcoinpage.Active == true) {
				RI_UIManager.Instance.HidePage (RI_UIPage.EUIPageId.SPEED_LUDO_POPUP_PAGE);
				RI_UIManager.Instance.HidePage (RI_UIPage.EUIPageId.CLASSIC_RULE_PAGE);
				// This check runs before the not-sufficient-coin page is hidden, because it reads
				// that page's Active flag; in multiplayer mode the menu state is then re-entered.
				if (Notcoinpage.Active == true && CGameFSM.Instance.CurrentGameMode == CGameFSM.EGameMode.MULTI_PLAYER) {
					CGameFSM.Instance.ChangeToMultiPlayerMenu ();
				}
				RI_UIManager.Instance.HidePage (RI_UIPage.EUIPageId.NOT_SUFFICIENT_COIN_Page);
			} else {
				
				Dictionary<string, object> parameters = new Dictionary<string, object> ();
				// Level is sent one higher than stored (level 2 goes out as 3), and tier1 carries
				// this menu's own tag, different from the local-player and friend menus.
				parameters.Add ("level", CGameFSM.Instance.DataManager.m_userProfile.m_Level + 1);
				parameters.Add ("context", CGameFSM.Instance.DataManager.m_userProfile.m_Coins);
				parameters.Add ("tier1", "onmu");
				
				CGameFSM.Instance.DataManager.LogSwrveAction ("action.back_to_main_menu", parameters);
			GameFSM.ChangeToMainMenu ();
			}

				});
		} 
	}
	
	
	
	public void NextButtonClicked()
	{
		
	}
}
