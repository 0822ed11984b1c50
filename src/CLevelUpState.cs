/*
 * Level-up state: it shows LEVELUP_PAGE through RI_UIManager.Instance on entry, hides it on exit,
 * and sends Escape to the main menu.
 */
using UnityEngine;

public class CLevelUpState : CGameState
{

	private bool doonce = true;
	
	public CLevelUpState()
	{
		
	}
	
	public override void Initialize()
	{
		base.Initialize ();
		m_stateEvent = StateEvents.LEVELUP;
	}
	
	public override void OnEnter()
	{
		base.OnEnter ();
		RI_UIManager.Instance.ShowPage (RI_UIPage.EUIPageId.LEVELUP_PAGE);
	}
	
	public override void OnExit()
	{		
		base.OnExit ();
		RI_UIManager.Instance.HidePage (RI_UIPage.EUIPageId.LEVELUP_PAGE);
	}                    
	
	public override void GameUpdate(float a_fDeltaTime)
	{
		base.GameUpdate (a_fDeltaTime);
		
		// The main menu change is deferred by one second; doonce keeps extra Escape releases in
		// that second from queuing more changes.
		if (Input.GetKeyUp (KeyCode.Escape)&&doonce) {
			doonce = false;
			LeanTween.delayedCall (1f, () => {
				doonce = true;

			GameFSM.ChangeToMainMenu ();
				
				});
		} 
	}
}
