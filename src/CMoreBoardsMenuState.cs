/*
 * More-boards state: it reuses the more-coins page, opening it on tab 1 with the reroll item
 * animation. On Escape, after a one-second delay, it stays here if the no-internet page was open.
 * Otherwise it returns to the menu that matches the current game mode, falling back to the main
 * menu.
 */
using UnityEngine;

public class CMoreBoardsMenuState : CGameState
{

	private bool doonce = true;

	public CMoreBoardsMenuState ()
	{

	}
	
	public override void Initialize ()
	{
		base.Initialize ();
		m_stateEvent = StateEvents.MOREBOARDSMENU;
	}
	
	public override void OnEnter ()
	{
		base.OnEnter ();
				UIManager.ShowPage (RI_UIPage.EUIPageId.MORECOINMENU_PAGE);
		CMoreCoinsMenuPage morecoinpage = (CMoreCoinsMenuPage)RI_UIManager.Instance.GetPagebyID (RI_UIPage.EUIPageId.MORECOINMENU_PAGE);
		morecoinpage.SelectTab (1);
		morecoinpage.PlayReRollItemAnimation ();
	}
	
	public override void OnExit ()
	{		
		base.OnExit ();
		UIManager.HidePage (RI_UIPage.EUIPageId.MORECOINMENU_PAGE);
	}
	
	public override void GameUpdate (float a_fDeltaTime)
	{
		// Fetched every frame and captured by the delayed callback, which reads its Active flag
		// one second after the key release.
		CNoInternetConnectionPage Nointernetpage = (CNoInternetConnectionPage)RI_UIManager.Instance.GetPagebyID (RI_UIPage.EUIPageId.NO_INTERNET_PAGE);
		base.GameUpdate (a_fDeltaTime);
		 
		if (Input.GetKeyUp (KeyCode.Escape) && doonce) {
			doonce = false;
			LeanTween.delayedCall (1f, () => {
				doonce = true;

				// With the no-internet page open, Escape only dismisses it and re-enters this
				// state instead of navigating back.
				if (Nointernetpage.Active) {
					// Revert Navigation Back
					RI_UIManager.Instance.HidePage (RI_UIPage.EUIPageId.NO_INTERNET_PAGE);
					CGameFSM.Instance.ChangeToMoreBoardsMenu ();
					
				} else if (CGameFSM.Instance.CurrentGameMode == CGameFSM.EGameMode.COMPUTER) {
					
					// Each listed game mode returns to its own menu; any other mode falls through
					// to the main menu.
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
