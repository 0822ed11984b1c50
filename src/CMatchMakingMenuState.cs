/*
 * Matchmaking state. Entering shows its page, clears the four players' disconnected flags, zeroes
 * the countdown and connects to Photon. Unity's per-frame Update moves to gameplay once loadGame
 * has stayed set for over five seconds. Escape returns to the multiplayer menu only while at most
 * one player is connected.
 */
using UnityEngine;
public class CMatchMakingMenuState : CGameState
{
	
	public float m_timer;
	private float timeCounter;
	public float m_waittime = 60.0f;// in seconds
	private bool doonce = true;
	public CMatchMakingMenuState()
	{
		
	}
	
	public override void Initialize()
	{
		base.Initialize ();
		m_stateEvent = StateEvents.MATCHMAKINGMENU;
	}
	
	public override void OnEnter()
	{
		base.OnEnter ();
		UIManager.ShowPage (RI_UIPage.EUIPageId.MATCHMAKINGMENU_PAGE);
		for (int i = 0; i < 4; i++)
			CGameFSM.Instance.playerDisconnected [i] = false;
		
		timeCounter = 0;// in seconds
		CGameFSM.Instance.photonNetworkManager.ConnectToPhoton ();
	}
	
	public override void OnExit()
	{		
		base.OnExit ();
		UIManager.HidePage (RI_UIPage.EUIPageId.MATCHMAKINGMENU_PAGE);
	}
	
	void Update()
	{

		if (RI_UIManager.Instance.GetPagebyID (RI_UIPage.EUIPageId.MATCHMAKINGMENU_PAGE).Active) {
			if (CGameFSM.Instance.photonNetworkManager.loadGame == true && !CGameFSM.Instance.showLoadingOnGameRefocus) {
				// Time is counted only on frames where loadGame is set and no refocus loading is
				// shown. Clearing loadGame before changing state stops later frames from calling
				// ChangeToInGameState again.
				timeCounter += Time.deltaTime;
				if (timeCounter > 5)
				{
					CGameFSM.Instance.photonNetworkManager.loadGame = false;
					Debug.Log ("To GamePlay State");
					CGameFSM.Instance.ChangeToInGameState ();
				}
			}
		}
		
	}
	
	public override void GameUpdate(float a_fDeltaTime)
	{
		base.GameUpdate (a_fDeltaTime);
		
		if (Input.GetKeyUp (KeyCode.Escape) && doonce) {
			
			// With two or more players connected, Escape does nothing and doonce stays true.
			if(CGameFSM.Instance.photonNetworkManager.GetPlayerCountsConnected()<=1)
			{
				doonce = false;
				LeanTween.delayedCall (1f, () => {
					doonce = true;
				GameFSM.ChangeToMultiPlayerMenu ();
				});

			}
		} 
	}
	
	public override void LateGameUpdate(float a_fDeltaTime)
	{
		
	}
	
	
	
	public override void FixGameUpdate(float a_fDeltaTime)
	{
		
	}
	
}
