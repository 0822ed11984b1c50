/*
 * Holds six integer weights that tune dice and move outcomes, filled from a CModeXPData record
 * fetched for the current game mode. initProbability chooses which half of that record to copy:
 * index 0 copies the plain fields through setData, while indices 1 to 3 copy the fields suffixed
 * Opponent through setOppentData. Because the class is serializable, the field initialisers act as
 * defaults that stay in place until a lookup returns a non-null record.
 */
using UnityEngine;
using UnityEngine.UI;


[System.Serializable]
public class CGameDifficulty
{
    /// <summary>
    /// Keeps the last record fetched by initProbability, so each call with a matched index
    /// overwrites it.
    /// </summary>
    public CModeXPData modeXPData;
    public int probabilityOfSixForPawnsAtHome=5;
    public int probabilityOfSixForOpponentAtZone=5;
    public int probabilityOfKill=5;
    public int probabilityOfSafeTile=2;
    public int probabilityOfHomeTile=2;
    public int defaultProbabilityofSix=20;

     

    #region SET DATA WHEN USING LEVEL PROGRESSION
    /// <summary>
    /// Copies the player-side values. A null record leaves every field at its current value rather
    /// than zeroing it, and the log lines leave out defaultProbabilityofSix.
    /// </summary>
    public void setData(CModeXPData  difficulty)
    {
        if(difficulty != null)
        {
            probabilityOfSixForPawnsAtHome = difficulty.probabilityOfSixForPawnsAtHome;        
            probabilityOfSixForOpponentAtZone = difficulty.probabilityOfSixForOpponentAtZone;        
            probabilityOfKill = difficulty. probabilityOfKill;       
            probabilityOfSafeTile = difficulty.probabilityOfSafeTile;            
            probabilityOfHomeTile = difficulty.probabilityOfHomeTile;
            defaultProbabilityofSix = difficulty.defaultProbabilityForSix;

            Debug.Log(" probabilityOfSixForPawnsAtHome" + probabilityOfSixForPawnsAtHome);
            Debug.Log(" probabilityOfSixForOpponentAtZone" + probabilityOfSixForOpponentAtZone);
            Debug.Log(" probabilityOfKill" + probabilityOfKill);
            Debug.Log(" probabilityOfSafeTile" + probabilityOfSafeTile);
            Debug.Log(" probabilityOfHomeTile" + probabilityOfHomeTile);

        }
    }
    /// <summary>
    /// Performs the same copy as setData but reads the Opponent-suffixed members, so one
    /// CModeXPData serves both the player and the opponents.
    /// </summary>
    public void setOppentData(CModeXPData difficulty)
    {
        if (difficulty != null)
        {
            probabilityOfSixForPawnsAtHome = difficulty.probabilityOfSixForPawnsAtHomeOpponent;
            probabilityOfSixForOpponentAtZone = difficulty.probabilityOfSixForOpponentAtZoneOpponent;
            probabilityOfKill = difficulty.probabilityOfKillOpponent;
            probabilityOfSafeTile = difficulty.probabilityOfSafeTileOpponent;
            probabilityOfHomeTile = difficulty.probabilityOfHomeTileOpponent;
            defaultProbabilityofSix = difficulty.defaultProbabilityForSixOpponent;

            Debug.Log(" probabilityOfSixForPawnsAtHome" + probabilityOfSixForPawnsAtHome);
            Debug.Log(" probabilityOfSixForOpponentAtZone" + probabilityOfSixForOpponentAtZone);
            Debug.Log(" probabilityOfKill" + probabilityOfKill);
            Debug.Log(" probabilityOfSafeTile" + probabilityOfSafeTile);
            Debug.Log(" probabilityOfHomeTile" + probabilityOfHomeTile);

        }
    }
    #endregion

    //set probability using level progesion of difficulty level of opponents
    public void initProbability(int i) {
        Debug.Log("Inside initProbability"+CGameFSM.Instance.CurrentGameMode);
        // Index 0 gets player values, and 1, 2 and 3 get opponent values. Any other index matches
        // no case, leaving modeXPData and all weights untouched.
        switch (i)
        {
            case 0:
               
              modeXPData = CGameFSM.Instance.DataManager.LevelProgesion.GetModeXPData(CGameFSM.Instance.CurrentGameMode);
              setData(modeXPData);
             
                break;
            case 1:
                modeXPData = CGameFSM.Instance.DataManager.LevelProgesion.GetModeXPData(CGameFSM.Instance.CurrentGameMode);
                setOppentData(modeXPData);
                break;
            case 2:
               
                modeXPData = CGameFSM.Instance.DataManager.LevelProgesion.GetModeXPData(CGameFSM.Instance.CurrentGameMode);
                setOppentData(modeXPData);
                break;
            case 3:
                 
                modeXPData = CGameFSM.Instance.DataManager.LevelProgesion.GetModeXPData(CGameFSM.Instance.CurrentGameMode);
                setOppentData(modeXPData);
                break;

        }

    }
}
