/*
 * Runs at the start of each turn in the in-game state machine. It stores the current player and
 * refreshes that player's side display. In double-dice mode it picks one or two dice on the speed
 * ludo HUD, then shows the normal face of each active die. Multiplayer, play-with-friend and
 * tournament modes move to RollDice only on the local player's turn, restart the skip countdowns
 * and show the skip timer page. Other modes go straight to RollDice, or to WaitState when resuming
 * loaded data in play mode. setDiceProperty lays out player 0's dice for one-die or two-dice play.
 */
using UnityEngine;


public class CCurrentTurn : CInGameState
{
    public float m_timer;
    public float m_waittime = 5;
	public float m_skipTime=10;

	/// <summary>
	/// Copied into m_skipTime on each networked turn, so the skip countdown restarts from this
	/// value, 10 by default.
	/// </summary>
	public float m_totalTime=10;
	float m_skipTimeMultiplayer=15;
	/// <summary>
	/// Copied into m_skipTimeMultiplayer on each networked turn, 15 by default.
	/// </summary>
	float m_totalTimeMultiplayer=15;

    bool showAnimatedDice = false;
    public CPlayer currentPlayer;

	#region Constructors
    public CCurrentTurn() { }
	#endregion

	#region Virtual Functions
	public override void Init()
	{
		base.Init();
	}

	public override void Initialize()
	{


		base.Initialize();

		m_stateEvent = CInGameState.StateEvents.CurrentTurn;
	}

	public override void OnEnter()
	{
		base.OnEnter();

        // Cleared on entry so the new turn starts with turnEnd false.
        CGameFSM.Instance.photonNetworkManager.turnEnd = false;

        currentPlayer = InGameFSM.CurrentPlayer;
        currentPlayer.m_myside.ShowCurretnPlayerTurnData();

        if (CGameFSM.Instance.CurrentGameMode == CGameFSM.EGameMode.DOUBLE_DICE)
        {
            // Player id 0 takes its dice count from the stored one-or-two choice and sees the HUD.
            // Every other player has the HUD hidden and gets a count chosen from its pawns.
            if (currentPlayer.myId == 0)
            {
                CSpeedLudoGameHud page = (CSpeedLudoGameHud)RI_UIManager.Instance.GetPagebyID(RI_UIPage.EUIPageId.SPEEDLUDO_GAME_HUD);
                if (CGameFSM.Instance.playerOneDiceSelected)
                {
                    page.OneDiceClick();
                }
                else
                {
                    page.TwoDiceClick();
                }

                RI_UIManager.Instance.ShowPage(RI_UIPage.EUIPageId.SPEEDLUDO_GAME_HUD);
            }
            else
            {
                RI_UIManager.Instance.HidePage(RI_UIPage.EUIPageId.SPEEDLUDO_GAME_HUD);
                if (CGameFSM.Instance.InGameFSM.CurrentPlayer.myId != 0)
                {
                    int pawnInhomePosition = 0;
                    int pawnOutOfPosition = 0;
                    int pawnOnPlayPosition = 0;

                    // Sorts pawns by tile index: 56 is skipped, negative counts as home, 50 and up
                    // counts as out-of-position, and 0 to 49 counts as on play. Example: indices
                    // -1, 52, 56, 56 give one home, one out and none on play, so one die is chosen
                    // below.
                    for (int i = 0; i < CGameFSM.Instance.InGameFSM.CurrentPlayer.m_lstOfPawn.Count; i++)
                    {
                        CPawn pawn = CGameFSM.Instance.InGameFSM.CurrentPlayer.m_lstOfPawn[i];
                        if (pawn.currentTileIndex == 56)
                        {
                            continue;
                        }
                        else if (pawn.currentTileIndex < 0)
                        {
                            pawnInhomePosition++;
                            continue;
                        }
                        else if (pawn.currentTileIndex >= 50)
                        {
                            pawnOutOfPosition++;
                            continue;
                        }
                        else
                        {
                            pawnOnPlayPosition++;
                        }
                    }

                    CSpeedLudoGameHud page = (CSpeedLudoGameHud)RI_UIManager.Instance.GetPagebyID(RI_UIPage.EUIPageId.SPEEDLUDO_GAME_HUD);

                    // One die only when at least one pawn is at index 50 or above (other than 56)
                    // and none is between 0 and 49. Any pawn on play, or all pawns at home, gives
                    // two dice.
                    if ((pawnOutOfPosition >= 1) && (pawnOnPlayPosition <= 0))
                    {
                        page.OneDiceClick();
                    }
                    else
                    {
                        page.TwoDiceClick();
                    }
                }
            }

            // Only dice flagged m_Active show their normal face. The same loop runs in the
            // non-double-dice branch.
            foreach (CDice dice in currentPlayer.m_lstOfdice)
            {
                if (dice.m_Active)
                    dice.ShowNormalDice();
            }
        }
        else
        {
            foreach (CDice dice in currentPlayer.m_lstOfdice)
            {
                if (dice.m_Active)
                    dice.ShowNormalDice();
            }
        }
        // In networked modes only the local player's turn sets moveIsOn and moves to RollDice. A
        // remote player's turn makes no transition here.
        if (CGameFSM.Instance.CurrentGameMode == CGameFSM.EGameMode.MULTI_PLAYER || GameFSM.CurrentGameMode == CGameFSM.EGameMode.PLAY_WITH_FRIEND || CGameFSM.Instance.CurrentGameMode == CGameFSM.EGameMode.TOURNAMENT)
		{
                if (CGameFSM.Instance.InGameFSM.IsLocalPlayerTurn)
                {
                    CGameFSM.Instance.moveIsOn = true;
                    CGameFSM.Instance.InGameFSM.TransitionTo(CInGameState.StateEvents.RollDice);
                }

			// Both skip countdowns restart from their totals on every networked turn, local or
			// remote.
			m_skipTime=m_totalTime;
			m_skipTimeMultiplayer=m_totalTimeMultiplayer;
                // The turn sound plays only when player id 0 is the current player.
                if(currentPlayer.myId == 0){
				CGameFSM.Instance.m_SoundManager.PlaySound (SoundType.PlayersTurnGratification, 1f, 1f);
			}
			RI_UIManager.Instance.ShowPage (RI_UIPage.EUIPageId.SKIPTIMER_PAGE);
        }
        else if (GameSettings.fromLoadData)
        {
            // When resuming loaded data, play mode waits instead of rolling.
            if (GameSettings.m_PlayModeOn)
            {
                CGameFSM.Instance.InGameFSM.TransitionTo(CInGameState.StateEvents.WaitState);
            }
            else
            {
                CGameFSM.Instance.InGameFSM.TransitionTo(CInGameState.StateEvents.RollDice);
            }
        }
        else
        {
            CGameFSM.Instance.InGameFSM.TransitionTo(CInGameState.StateEvents.RollDice);
        }

    }

    /// <summary>
    /// Only player id 0 is changed. If GameSettings.m_DiceSelected is 1, die 0 alone is parented to
    /// m_DicePos at scale about 1.43, and die 1 is marked inactive and disabled. Any other value
    /// activates both dice, places them at the two positions in m_lstOfDicePos and sets scale 0.6.
    /// </summary>
    void setDiceProperty()
    {
        foreach (CPlayer player in CGameFSM.Instance.InGameFSM.m_lstOfPlayers)
        {
            if (player.myId == 0)
            {
                if (GameSettings.m_DiceSelected == 1)
                {
                    player.m_lstOfdice[0].m_Active = true;
                    player.m_lstOfdice[1].m_Active = false;

                    player.m_lstOfdice[0].gameObject.transform.parent = player.m_myside.m_DicePos;
                    player.m_lstOfdice[0].gameObject.transform.localPosition = Vector3.zero;
                    player.m_lstOfdice[0].gameObject.transform.localScale = new Vector3(1.428571f, 1.428571f, 1f);

                    player.m_lstOfdice[1].gameObject.SetActive(false);
                }
                else
                {
                    player.m_lstOfdice[0].m_Active = true;
                    player.m_lstOfdice[1].m_Active = true;

                    player.m_lstOfdice[0].gameObject.transform.parent = player.m_myside.m_lstOfDicePos[0];
                    player.m_lstOfdice[0].gameObject.transform.localPosition = Vector3.zero;
                    player.m_lstOfdice[0].gameObject.transform.localScale = new Vector3(0.6f, 0.6f, 0.6f);

                    player.m_lstOfdice[1].gameObject.SetActive(true);
                    player.m_lstOfdice[1].gameObject.transform.parent = player.m_myside.m_lstOfDicePos[1];
                    player.m_lstOfdice[1].gameObject.transform.localPosition = Vector3.zero;
                    player.m_lstOfdice[1].gameObject.transform.localScale = new Vector3(0.6f, 0.6f, 0.6f);
                }
            }
        }
    }

    public override void GameUpdate(float a_fDeltaTime)
    {
        base.GameUpdate(a_fDeltaTime);
        
    }
    #endregion
}
