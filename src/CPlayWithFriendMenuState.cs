/*
 * Play-with-friend menu state: entry shows its page and hides the in-game HUD, and exit hides the
 * page. Escape is handled at most once per second. After the delay it closes any of five overlay
 * pages, or, when none is open, logs the back action and returns to the main menu.
 */
using UnityEngine;
using System.Collections.Generic;

public class CPlayWithFriendMenuState : CGameState
{
	private bool doonce = true;

	public CPlayWithFriendMenuState()
	{
		
	}
	
	public override void Initialize()
	{
		base.Initialize ();
		m_stateEvent = StateEvents.PLAYWITHFRIENDMENU;
	}
	
	public override void OnEnter()
	{
		base.OnEnter ();
				UIManager.ShowPage (RI_UIPage.EUIPageId.PLAYWITHFRIENDMENU_PAGE);
				UIManager.HidePage (RI_UIPage.EUIPageId.IN_GAME_HUD_PAGE);
	}
	
	public override void OnExit()
	{		
		base.OnExit ();
		UIManager.HidePage (RI_UIPage.EUIPageId.PLAYWITHFRIENDMENU_PAGE);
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
			// The join-info and create/join popups are included in the check, so they too keep
			// Escape from leaving this menu.
			CPlayWithFriend_JoinInfo Joinpage = (CPlayWithFriend_JoinInfo)RI_UIManager.Instance.GetPagebyID (RI_UIPage.EUIPageId.PLAYWITHFRIEND_JOIN_INFO_PAGE);
			CPlayWithFriend_CreateInfo Createjoinpage = (CPlayWithFriend_CreateInfo)RI_UIManager.Instance.GetPagebyID (RI_UIPage.EUIPageId.CREATE_JOIN_POPUP_PAGE);
			
			// When any overlay is open, all five are hidden, including ones already closed, and
			// the state stays as it is.
			if (popup.Active || rulepage.Active || Notcoinpage.Active == true || Joinpage.Active || Createjoinpage.Active) {
				RI_UIManager.Instance.HidePage (RI_UIPage.EUIPageId.SPEED_LUDO_POPUP_PAGE);
				RI_UIManager.Instance.HidePage (RI_UIPage.EUIPageId.CLASSIC_RULE_PAGE);
				RI_UIManager.Instance.HidePage (RI_UIPage.EUIPageId.NOT_SUFFICIENT_COIN_Page);
				RI_UIManager.Instance.HidePage (RI_UIPage.EUIPageId.CREATE_JOIN_POPUP_PAGE);
				RI_UIManager.Instance.HidePage (RI_UIPage.EUIPageId.PLAYWITHFRIEND_JOIN_INFO_PAGE);
				
				
			} else {
				
				Dictionary<string, object> parameters = new Dictionary<string, object> ();
				// The payload matches the other menus' back action: stored level plus one, coin
				// count as context, and this menu's tier1 tag.
				parameters.Add ("level", CGameFSM.Instance.DataManager.m_userProfile.m_Level + 1);
				parameters.Add ("context", CGameFSM.Instance.DataManager.m_userProfile.m_Coins);
				parameters.Add ("tier1", "pwif");
				
				CGameFSM.Instance.DataManager.LogSwrveAction ("action.back_to_main_menu", parameters);
			GameFSM.ChangeToMainMenu ();
			}

				});
		} 
	}
}
