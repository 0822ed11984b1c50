/*
 * Local-player menu state plus a serializable chat reference type. Entering shows the local-player
 * page and hides the in-game HUD. Escape, debounced by one second, first closes the speed-ludo
 * popup or classic rule page if either is open; otherwise it logs an analytics action and returns
 * to the main menu.
 */
using UnityEngine;
using System.Collections.Generic;

public class CLocalPlayerMenuState : CGameState
{
	private bool doonce = true;

	public CLocalPlayerMenuState()
	{

	}
	
	public override void Initialize()
	{
		base.Initialize ();
		m_stateEvent = StateEvents.LOCALPLAYERMENU;
	}
	
	public override void OnEnter()
	{
		base.OnEnter ();
		UIManager.ShowPage (RI_UIPage.EUIPageId.LOCALPLAYERMENU_PAGE);
				UIManager.HidePage (RI_UIPage.EUIPageId.IN_GAME_HUD_PAGE);
	}
	
	public override void OnExit()
	{		
		base.OnExit ();
		UIManager.HidePage (RI_UIPage.EUIPageId.LOCALPLAYERMENU_PAGE);
	}
	
	public override void GameUpdate(float a_fDeltaTime)
	{
		base.GameUpdate (a_fDeltaTime);
		
		if (Input.GetKeyUp (KeyCode.Escape) && doonce) {
			doonce = false;
			LeanTween.delayedCall (1f, () => {
				doonce = true;
			// The pages are looked up inside the delayed callback, so the check sees their state
			// one second after the key release.
			CSpeedLudoPopUpPage popup = (CSpeedLudoPopUpPage)RI_UIManager.Instance.GetPagebyID (RI_UIPage.EUIPageId.SPEED_LUDO_POPUP_PAGE);
			CClassicRulePage rulepage = (CClassicRulePage)RI_UIManager.Instance.GetPagebyID (RI_UIPage.EUIPageId.CLASSIC_RULE_PAGE);
			
			// Both overlays are hidden even if only one is open, and the state is kept.
			if (popup.Active || rulepage.Active) {
				RI_UIManager.Instance.HidePage (RI_UIPage.EUIPageId.SPEED_LUDO_POPUP_PAGE);
				RI_UIManager.Instance.HidePage (RI_UIPage.EUIPageId.CLASSIC_RULE_PAGE);
			} else {
				
				Dictionary<string, object> parameters = new Dictionary<string, object> ();
				// The reported level is the stored level plus one (m_Level 4 is sent as 5);
				// context carries the coin count.
				parameters.Add ("level", CGameFSM.Instance.DataManager.m_userProfile.m_Level + 1);
				parameters.Add ("context", CGameFSM.Instance.DataManager.m_userProfile.m_Coins);
				parameters.Add ("tier1", "lomu");
				
				CGameFSM.Instance.DataManager.LogSwrveAction ("action.back_to_main_menu", parameters);
			GameFSM.ChangeToMainMenu ();
			}
			});


		} 

	}
}                           

/// <summary>
/// Serializable, so it shows as editable fields in the Inspector wherever it is used as a field; it
/// groups the transforms and text for one board position's chat message.
/// </summary>
[System.Serializable]
public class CChatReference
{
	public GameSettings.PositionStatus m_BoardPosition;				// Board position of the color 
	public Transform m_CenterPosition;					// Center to scale
	public Transform m_EndPosition;						// End position to go
	public Transform m_MessageParent;					// Message will be child Message
	public UnityEngine.UI.Text m_ChatText;						// Message text
}
