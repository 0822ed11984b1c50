/*
 * Board-setup state of the in-game state machine. On entry it hides the four disconnect labels,
 * clears the per-seat disconnect flags, starts a new match record stamped with the UTC start time,
 * and puts every pawn back on its home tile. For a new game, as opposed to loaded data, it fills
 * the record from the first player's colour, the game mode and the player count, and increments
 * the stored match counter. It then moves straight to the current-turn state when the turn index
 * matches the current player.
 */
using UnityEngine;

public class CSetUpBoard : CInGameState
{
    public CSetUpBoard()
    {
    }
    public override void Init()
    {
        base.Init();
    }
    public override void Initialize()
    {
        base.Initialize();
        m_stateEvent = StateEvents.SetupBoard;
    }
    public override void OnEnter()
    {
        base.OnEnter();

        CGameFSM.Instance.m_LBDisconnectedText.SetActive(false);
        CGameFSM.Instance.m_LTDisconnectedText.SetActive(false);
        CGameFSM.Instance.m_RTDisconnectedText.SetActive(false);
        CGameFSM.Instance.m_RBDisconnectedText.SetActive(false);
        CGameFSM.Instance.playerDisconnected = new bool[4];

        CGameFSM.Instance.m_matchData = new MatchData();
        CGameFSM.Instance.m_matchData.matchStartTime = System.DateTime.UtcNow.ToString();

        Debug.Log("Change State To SetupBoard State");
        foreach (CPlayer player in InGameFSM.m_lstOfPlayers)
        {
            // count restarts for each player, so pawn ids run 0, 1, 2… within each player, not
            // across the whole board.
            int count = 0;
            foreach (CPawn pawn in player.m_lstOfPawn)
            {
                pawn.m_ID = count;
                // Index -1 goes with the home tile that the next line assigns.
                pawn.currentTileIndex = -1;
                pawn.CurrentTile = pawn.HomeTile;
                pawn.CurrentTile.AddPawnToList(pawn);
                pawn.m_player = player;
                count++;
            }
        }

        if (!GameSettings.fromLoadData)
        {
            CGameFSM.Instance.m_matchData.playerID = SystemInfo.deviceUniqueIdentifier.Substring(0, 8);
            CGameFSM.Instance.m_matchData.colorID = (int)InGameFSM.m_lstOfPlayers[0].m_myside.m_color;
            CGameFSM.Instance.m_matchData.gameMode = (int)CGameFSM.Instance.CurrentGameMode;
            CGameFSM.Instance.m_matchData.noOfPlayers = InGameFSM.m_lstOfPlayers.Count;
            CGameFSM.Instance.m_matchData.totalMoves = 0;

            // PlayerPrefs.GetInt returns 0 for a missing key, so the first new match stores 1.
            PlayerPrefs.SetInt("MatchID", PlayerPrefs.GetInt("MatchID") + 1);
        }

        // Otherwise the machine stays in this state.
        if (CGameFSM.Instance.InGameFSM.currentTurnIndex == CGameFSM.Instance.InGameFSM.CurrentPlayer.myId)
        {
            InGameFSM.TransitionTo(StateEvents.CurrentTurn);
        }

        CGameFSM.Instance.loadGameOver = false;
    }
    public override void GameUpdate(float a_fDeltaTime)
    {
        base.GameUpdate(a_fDeltaTime);
    }
}
