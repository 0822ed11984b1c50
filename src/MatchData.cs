/*
 * Serializable record of one match: its settings, its timing and a list of per-move entries.
 * addMoveData either appends a MatchMoveData and bumps totalMoves, or, when
 * GameSettings.fromLoadData is set, only advances GameSettings.CurrentMove.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

[Serializable]
public class MatchData
{
    public string playerID;
    public int colorID;//RED=0, GREEN=1, YELLOW=2, BLUE=3
    public int gameMode;
    public int noOfPlayers;
    public int totalMoves;
    public int matchResult;
    public string matchStartTime;
    public string matchEndTime;
    public List<MatchMoveData> m_MatchData;

    public MatchData()
    {
        m_MatchData = new List<MatchMoveData>();
    }
    public void addMoveData(int moveID, int playerID, int diceNo, int pawnID)
    {
        // With loaded data no entry is stored and totalMoves is unchanged; only the shared move
        // counter moves forward.
        if (GameSettings.fromLoadData)
        {
            GameSettings.CurrentMove++;
        }
        else
        {
            if (m_MatchData == null)
                m_MatchData = new List<MatchMoveData>();
            MatchMoveData moved = new MatchMoveData();
            moved.moveID = moveID;
            moved.pawnID = pawnID;
            moved.playerID = playerID;
            moved.diceNO = diceNo;
           
            // Each recorded move resets the state machine's selected pawn to -1.
            CGameFSM.Instance.CurrentSelectedPawnID = -1;
            m_MatchData.Add(moved);

            totalMoves++;
        }
    }
}

[Serializable]
public class MatchMoveData
{
    public int moveID;
    public int playerID;//RED=0, GREEN=1, YELLOW=2, BLUE=3
    public int diceNO;
    public int pawnID;

    public MatchMoveData()
    {

    }
}
