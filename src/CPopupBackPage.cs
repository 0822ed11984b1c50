/*
 * Handles the yes and no answers of the back-confirmation popup. On yes, the action depends on the
 * current FSM state. Leaving a match records a QUIT result, uploads the match JSON in a coroutine,
 * settles the local player's rank in networked modes and returns to the main menu. On the main
 * menu, yes quits the application; on the listed menu screens, it returns to the main menu. Both
 * answers unpause the game and hide the popup, and yes also hides the chat and exit pages.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.Networking;

public class CPopupBackPage : RI_UIPage

{

    public override void Init()
    {
        base.Init();
    }
	protected override void OnGameUpdate(float a_fDeltaTime)
	{	
		base.OnGameUpdate(a_fDeltaTime);
	}

    public void OnYesClick()
    {
        switch (CGameFSM.Instance.CurrentState.m_stateEvent)
        {
            case CGameState.StateEvents.GAMEPLAY:
            case CGameState.StateEvents.RESULT:
                    Debug.Log("OnYesClick ");
                // The end time comes from DateTime.UtcNow.ToString(), so its text format follows
                // the current culture.
                CGameFSM.Instance.m_matchData.matchEndTime = System.DateTime.UtcNow.ToString();
                CGameFSM.Instance.m_matchData.matchResult = (int)GameResult.QUIT;
                string json = JsonUtility.ToJson(CGameFSM.Instance.m_matchData);
                Debug.Log(json);
                StartCoroutine(uploadMatchData(json));

                // Only multiplayer, play-with-friend and tournament modes adjust the leaving
                // player's standing; other modes go straight to the main menu.
                if (CGameFSM.Instance.CurrentGameMode == CGameFSM.EGameMode.MULTI_PLAYER ||
                CGameFSM.Instance.CurrentGameMode == CGameFSM.EGameMode.PLAY_WITH_FRIEND || CGameFSM.Instance.CurrentGameMode == CGameFSM.EGameMode.TOURNAMENT)
                {
                    CGameFSM.Instance.playerQuitFromMultiplayer = true;

                    int playerMax = (int)GameSettings.m_NoOfPlayer;
                   

                    // Two players: the quitter loses outright, recorded as playerWinList [1, 0]
                    // with playerWon false.
                    if (playerMax == 2)
                    {

                        CGameFSM.Instance.playerWinList[0] = 1;
                        CGameFSM.Instance.playerWinList[1] = 0;
                        CGameFSM.Instance.playerWon = false; 
                    }

                    // Three or four players: the rank equals the number of players still in, so
                    // quitting with 3 of 4 remaining gives rank 3. playerWon is set true only when
                    // one player remains.
                    if (playerMax == 3)
                    {
                        
                        if (CGameFSM.Instance.playersRemainingCount== 3)
                        {
                            CGameFSM.Instance.playersRank = 3;
                        }
                        if (CGameFSM.Instance.playersRemainingCount == 2)
                        {
                            CGameFSM.Instance.playersRank = 2;
                        }
                        if (CGameFSM.Instance.playersRemainingCount == 1)
                        {
                            CGameFSM.Instance.playersRank = 1;
                            CGameFSM.Instance.playerWon = true;
                        }
                    }
                    if (playerMax == 4)
                    {
                        if (CGameFSM.Instance.playersRemainingCount == 4)
                        {
                            CGameFSM.Instance.playerQuitFromMultiplayer = true;
                            CGameFSM.Instance.playersRank = 4;
                        }
                        if (CGameFSM.Instance.playersRemainingCount == 3)
                        {

                            CGameFSM.Instance.playerQuitFromMultiplayer = true;

                            CGameFSM.Instance.playersRank = 3;
                           
                        }
                        if (CGameFSM.Instance.playersRemainingCount == 2)
                        {
                            CGameFSM.Instance.playerQuitFromMultiplayer = true;
                            CGameFSM.Instance.playersRank = 2;
                        }
                        if (CGameFSM.Instance.playersRemainingCount == 1)
                        {
                            CGameFSM.Instance.playerWon = true;
                            CGameFSM.Instance.playerQuitFromMultiplayer = true;
                            CGameFSM.Instance.playersRank = 1;
                        }
                        // In a four-player game this clears playerWon unless only one player
                        // remained.
                        if (CGameFSM.Instance.playersRemainingCount != 1)
                            CGameFSM.Instance.playerWon = false;
                    }
                    Debug.Log( "PlayerRemaining " + CGameFSM.Instance.playersRemainingCount);
                    // The count is lowered only after the rank has been taken from it; the player
                    // then leaves through photonNetworkManager.IWantToLeave.
                    CGameFSM.Instance.playersRemainingCount--;
                    CGameFSM.Instance.photonNetworkManager.IWantToLeave();
                }
                CGameFSM.Instance.ChangeToMainMenu();
                break;
            case CGameState.StateEvents.MAINMENU:
                Application.Quit();
                break;
            case CGameState.StateEvents.MULTIPLAYERMENU:
            case CGameState.StateEvents.LOCALPLAYERMENU:
            case CGameState.StateEvents.COMPUTERMENU:
            case CGameState.StateEvents.PLAYWITHFRIENDMENU:
            case CGameState.StateEvents.MATCHMAKINGMENU:
            case CGameState.StateEvents.SPEEDLUDOMENU:
            case CGameState.StateEvents.LOADDATAMENU:
                    CGameFSM.Instance.ChangeToMainMenu();
                break;
        }

        // These run for every state, including states that match no case; those states only
        // unpause the game and close the pages.
        GameSettings.pauseGame = false;

        RI_UIManager.Instance.HidePage(EUIPageId.CHAT_EMOJIWINDOW);
        RI_UIManager.Instance.HidePage(EUIPageId.CHAT_WORDWINDOW);
        RI_UIManager.Instance.HidePage(EUIPageId.CHAT_HUD);
        RI_UIManager.Instance.HidePage(EUIPageId.POPUP_BACK_PAGE);
        RI_UIManager.Instance.HidePage(EUIPageId.EXITSCREENPAGE_PAGE);
    }

   
    /// <summary>
    /// Posts the match JSON as form field uso, together with the first 8 characters of the device
    /// identifier (uid) and the stored MatchID (umi, default 0). Nothing is sent for loaded games
    /// or DOUBLE_DICE mode, and a failed request is only logged.
    /// </summary>
    IEnumerator uploadMatchData(string matchdata)
    {
        if (GameSettings.fromLoadData==false && CGameFSM.Instance.CurrentGameMode != CGameFSM.EGameMode.DOUBLE_DICE)
        {
            WWWForm form = new WWWForm();
            form.AddField("uid", SystemInfo.deviceUniqueIdentifier.Substring(0, 8));
            form.AddField("umi", PlayerPrefs.GetInt("MatchID", 0));
            form.AddField("uso", matchdata);
            UnityWebRequest www = UnityWebRequest.Post("http://match-stats.example/storeMatchData", form);
            yield return www.Send();

            if (www.isError)
            {
                Debug.Log(www.error);
            }
            else
            {
                Debug.Log("Form upload complete!");
            }
        }
    }
    /// <summary>
    /// Closes only this popup and resumes the game; the FSM state does not change.
    /// </summary>
    public void OnNoClick()
    {
        GameSettings.pauseGame = false;
        RI_UIManager.Instance.HidePage(EUIPageId.POPUP_BACK_PAGE);

    }
}
