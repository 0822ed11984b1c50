/*
 * More-coins state: it shows the shared more-coins page on tab 0 with the store item animation,
 * after closing the not-sufficient-coin page. Escape is handled once per second. After the delay
 * it either dismisses the no-internet page and re-enters this state, or goes back according to the
 * game mode.
 */
using UnityEngine;

public class CMoreCoinsMenuState : CGameState
{
	private bool doonce = true;



	public CMoreCoinsMenuState ()
	{

	}
	
	public override void Initialize ()
	{
		base.Initialize ();
		m_stateEvent = StateEvents.MORECOINSMENU;
	}
	
	public override void OnEnter ()
	{
		base.OnEnter ();
				UIManager.ShowPage (RI_UIPage.EUIPageId.MORECOINMENU_PAGE);
		CMoreCoinsMenuPage morepage = (CMoreCoinsMenuPage)RI_UIManager.Instance.GetPagebyID (RI_UIPage.EUIPageId.MORECOINMENU_PAGE);
		UIManager.HidePage (RI_UIPage.EUIPageId.NOT_SUFFICIENT_COIN_Page);
		morepage.SelectTab (0);
		morepage.PlayStoreItemAnimation ();
	}
	
	public override void OnExit ()
	{		
		base.OnExit ();
		UIManager.HidePage (RI_UIPage.EUIPageId.MORECOINMENU_PAGE);
	}
	
	public override void GameUpdate (float a_fDeltaTime)
	{
		// This lookup happens each frame before the key check; the callback reads the page's
		// Active flag only when it fires.
		CNoInternetConnectionPage Nointernetpage = (CNoInternetConnectionPage)RI_UIManager.Instance.GetPagebyID (RI_UIPage.EUIPageId.NO_INTERNET_PAGE);
		base.GameUpdate (a_fDeltaTime);
		
		if (Input.GetKeyUp (KeyCode.Escape) && doonce) {
			doonce = false;
			LeanTween.delayedCall (1f, () => {
				doonce = true;

			// The no-internet page takes priority. After it, COMPUTER, LOCAL_PLAYER, MULTI_PLAYER,
			// PLAY_WITH_FRIEND and TOURNAMENT each lead to their own menu, and any other mode
			// leads to the main menu.
			if (Nointernetpage.Active) {
				// Revert Navigation Back
				RI_UIManager.Instance.HidePage (RI_UIPage.EUIPageId.NO_INTERNET_PAGE);
				CGameFSM.Instance.ChangeToMoreCoinsMenu ();
				
			} else if (CGameFSM.Instance.CurrentGameMode == CGameFSM.EGameMode.COMPUTER) {
				
				GameFSM.ChangeToComputerMenu ();
			} else if (CGameFSM.Instance.CurrentGameMode == CGameFSM.EGameMode.LOCAL_PLAYER) {
				
				GameFSM.ChangeToLoacalPlayerMenu ();
			} else if (CGameFSM.Instance.CurrentGameMode == CGameFSM.EGameMode.MULTI_PLAYER) {
				
				GameFSM.ChangeToMultiPlayerMenu ();
			} else if (CGameFSM.Instance.CurrentGameMode == CGameFSM.EGameMode.PLAY_WITH_FRIEND) {
				
				GameFSM.ChangeToPlayWithFriend ();
			} else if (CGameFSM.Instance.CurrentGameMode == CGameFSM.EGameMode.TOURNAMENT) {
				
				GameFSM.ChangeToTournamentMenuPage ();
			} else {
				
				GameFSM.ChangeToMainMenu ();
			}

				});
		} 
	}
}
