/*
 * Information menu state: its page is shown while the state is active, and Escape returns to the
 * setting menu.
 */
using UnityEngine;

public class CInformationMenuState : CGameState
{
	private bool doonce = true;

	public CInformationMenuState ()
	{

	}
	
	public override void Initialize ()
	{
		base.Initialize ();
		m_stateEvent = StateEvents.INFORMATIONMENU;
	}
	
	public override void OnEnter ()
	{
		base.OnEnter ();
		UIManager.ShowPage (RI_UIPage.EUIPageId.INFORMATIONMENU_PAGE);
	}
	
	public override void OnExit ()
	{		
		base.OnExit ();
		UIManager.HidePage (RI_UIPage.EUIPageId.INFORMATIONMENU_PAGE);
	}
	
	public override void GameUpdate (float a_fDeltaTime)
	{
		base.GameUpdate (a_fDeltaTime);
		
		// Only one Escape per second is acted on: the flag is cleared here and restored, together
		// with the navigation, after a one-second delay.
		if (Input.GetKeyUp (KeyCode.Escape)&&doonce) {
			doonce = false;
			LeanTween.delayedCall (1f, () => {
				doonce = true;

			GameFSM.ChangeToSettingMenu ();
				
				});
		} 
	}
}
