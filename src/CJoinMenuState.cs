/*
 * Registers under the CREATEROOMPAGE event and shows CREATEROOM_PAGE; Escape leads back to the
 * play-with-friend menu.
 */
using UnityEngine;

public class CJoinMenuState : CGameState
{
	private bool doonce = true;

	public CJoinMenuState ()
	{

	}
	
	public override void Initialize ()
	{
		base.Initialize ();
		m_stateEvent = StateEvents.CREATEROOMPAGE;
	}
	
	public override void OnEnter ()
	{
		base.OnEnter ();
		UIManager.ShowPage (RI_UIPage.EUIPageId.CREATEROOM_PAGE);
	}
	
	public override void OnExit ()
	{		
		base.OnExit ();
		UIManager.HidePage (RI_UIPage.EUIPageId.CREATEROOM_PAGE);
	}
	
	public override void GameUpdate (float a_fDeltaTime)
	{
		base.GameUpdate (a_fDeltaTime);
		
		// Releases while doonce is false are ignored, so the delayed change fires once for each
		// one-second window.
		if (Input.GetKeyUp (KeyCode.Escape) && doonce) {
			doonce = false;
			LeanTween.delayedCall (1f, () => {
				doonce = true;

				
			
				GameFSM.ChangeToPlayWithFriend ();
			});
		} 
	}
}
