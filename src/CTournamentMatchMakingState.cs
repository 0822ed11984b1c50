/*
 * On entry shows the tournament matchmaking page, clears the disconnected flag of seats 0 to 3,
 * resets timeCounter and starts the Photon connection. Update counts time while the page is
 * active, loadGame is set and no refocus loading is showing. After more than 5 seconds of that it
 * clears loadGame and changes to the in-game state. Escape returns to the tournament menu after
 * one second.
 */
using UnityEngine;

public class CTournamentMatchMakingState : CGameState
{
    public float m_timer;
    float timeCounter;
    public float m_waittime = 60f;

    bool doonce=true;
    #region Constructors
    public CTournamentMatchMakingState() { }
    #endregion
    #region Virtual Functions
    public override void Initialize()
    {
        base.Initialize();

        m_stateEvent = CGameState.StateEvents.TOURNAMENTMATCHMAKINGMENU;

    }

    public override void OnEnter()
    {
        base.OnEnter();
        UIManager.ShowPage(RI_UIPage.EUIPageId.TOURNAMENT_MATCHMAKING_PAGE);


        for (int i = 0; i < 4; i++)
        {
            CGameFSM.Instance.playerDisconnected[i] = false;
        }

        timeCounter = 0f;
        CGameFSM.Instance.photonNetworkManager.ConnectToPhoton();
    }

    public override void OnExit()
    {
        base.OnExit();

        UIManager.HidePage(RI_UIPage.EUIPageId.TOURNAMENT_MATCHMAKING_PAGE);
    }

    void Update() {

        if (RI_UIManager.Instance.GetPagebyID(RI_UIPage.EUIPageId.TOURNAMENT_MATCHMAKING_PAGE).Active)
        {
			if (CGameFSM.Instance.photonNetworkManager.loadGame&&!CGameFSM.Instance.showLoadingOnGameRefocus)
            {
                // The counter adds up only over frames that meet the conditions and is reset only
                // in OnEnter, so a gap in loading does not restart it.
                timeCounter += Time.deltaTime;

                if (timeCounter >5f)
                {
                    // loadGame is cleared before the state change, so the change is made only
                    // once.
                    CGameFSM.Instance.photonNetworkManager.loadGame = false;

                    Debug.Log("To GamePlay State");
                    CGameFSM.Instance.ChangeToInGameState();
                }
            }
        }
    }

    public override void GameUpdate(float a_fDeltaTime)
    {
        base.GameUpdate(a_fDeltaTime);

        if (Input.GetKeyUp (KeyCode.Escape)  && doonce) {
            doonce=false;
            LeanTween.delayedCall(1f, () => {
                doonce=true;
                GameFSM.ChangeToTournamentMenuPage ();
            });
        }

    }

    public override void LateGameUpdate(float a_fDeltaTime)
    {

    }

    public override void FixGameUpdate(float a_fDeltaTime)
    {

    }
    #endregion
}
