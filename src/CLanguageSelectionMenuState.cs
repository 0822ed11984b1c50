/*
 * Language selection state: it shows and hides its page along with the state, and its Escape
 * handling only toggles the doonce flag without changing state.
 */
using UnityEngine;

public class CLanguageSelectionMenuState : CGameState
{
	private bool doonce = true;

	public CLanguageSelectionMenuState()
	{
		
	}
	
	public override void Initialize()
	{
		base.Initialize ();
		m_stateEvent = StateEvents.LANGUAGESELECTIONMENU;
	}
	
	public override void OnEnter()
	{
		base.OnEnter ();
		UIManager.ShowPage (RI_UIPage.EUIPageId.LANGUAGE_SELECTION_PAGE);
	}
	
	public override void OnExit()
	{		
		base.OnExit ();
		UIManager.HidePage (RI_UIPage.EUIPageId.LANGUAGE_SELECTION_PAGE);
	}
	
	public override void GameUpdate(float a_fDeltaTime)
	{
		CLanguageSelectionPage languagePage = (CLanguageSelectionPage)UIManager.GetPagebyID (RI_UIPage.EUIPageId.LANGUAGE_SELECTION_PAGE);
		base.GameUpdate (a_fDeltaTime);
		
		// After one second the flag is set again; no transition is requested, so the user stays on
		// this page.
		if (Input.GetKeyUp (KeyCode.Escape) && doonce) {
			doonce = false;
			LeanTween.delayedCall (1f, () => {
				doonce = true;
			});
		} 
	}
}
