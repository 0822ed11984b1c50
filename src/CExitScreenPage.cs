/*
 * Runs the leave-match confirmation dialog. Init shows the exit ad and hides the in-game banner,
 * and OnNoClick reverses that and resumes play. OnYesClick sends an early leave request for online
 * matches in gameplay, then after a short delay clears the in-game HUD and logs a per-mode quit
 * event built from the elapsed match time. It then routes by the current state: to the result
 * screen, to the main menu, or quitting the app, with a match-data upload for gameplay and result
 * states. All shared state is read from and written to CGameFSM.Instance and GameSettings.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class CExitScreenPage : RI_UIPage {
    /// <summary>
    /// Shown in every game mode except LOCAL_PLAYER; Init sets its visibility each time the page
    /// opens.
    /// </summary>
    public Text m_exitText;

    public CExitScreenPage () {

    }

    /// <summary>
    /// Plays the click sound and swaps ads: the exit native ad is displayed and the in-game banner
    /// hidden. OnNoClick undoes exactly this pair, so changing one side means changing the other.
    /// </summary>
    public override void Init() {
		base.Init ();

		Debug.Log ("Exit Page called");
		if (CGameFSM.Instance.CurrentGameMode == CGameFSM.EGameMode.LOCAL_PLAYER) 
			m_exitText.gameObject.SetActive(false);
		else
			m_exitText.gameObject.SetActive(true);

		CGameFSM.Instance.m_SoundManager.PlaySound (SoundType.ButtonPressed, 1f, 1f);

        CGameFSM.Instance.DataManager.displayAd("ludo_exit_nativeadvance");
        CGameFSM.Instance.DataManager.hideAd("ludo_ingame_banner");
    }

    /// <summary>
    /// Clears GameSettings.pauseGame so gameplay resumes. It hides the exit ad, closes this page,
    /// then re-displays the banner that Init hid.
    /// </summary>
    public void OnNoClick() {
		GameSettings.pauseGame = false;

        CGameFSM.Instance.DataManager.hideAd("ludo_exit_nativeadvance");

        CGameFSM.Instance.m_SoundManager.PlaySound (SoundType.ButtonPressed, 1f, 1f);
		RI_UIManager.Instance.HidePage (RI_UIPage.EUIPageId.EXITSCREENPAGE_PAGE);

        CGameFSM.Instance.DataManager.displayAd("ludo_ingame_banner");
    }

	public override void PlayEntryAnimation () {
		base.PlayEntryAnimation ();
	}
	
	protected override void OnGameUpdate(float a_fDeltaTime)
	{
		base.OnGameUpdate (a_fDeltaTime);
	}

	/// <summary>
	/// The leave request for online modes goes out at once. All remaining teardown, analytics,
	/// upload and routing run inside a 0.25 second LeanTween delayed call, so CurrentState and
	/// CurrentGameMode are read again when that call fires, not at click time.
	/// </summary>
	public void OnYesClick() {
        if (CGameFSM.Instance.CurrentGameMode == CGameFSM.EGameMode.MULTI_PLAYER
            || CGameFSM.Instance.CurrentGameMode == CGameFSM.EGameMode.PLAY_WITH_FRIEND
            || CGameFSM.Instance.CurrentGameMode == CGameFSM.EGameMode.TOURNAMENT)
        {
            // Only sent while the state event is GAMEPLAY; in menu or result states nothing is
            // sent here.
            if (CGameFSM.Instance.CurrentState.m_stateEvent == CGameState.StateEvents.GAMEPLAY)
                CGameFSM.Instance.photonNetworkManager.IWantToLeave();
        }

        LeanTween.delayedCall(0.25f, () =>
        {
            CGameFSM.Instance.m_SoundManager.PlaySound(SoundType.ButtonPressed, 1f, 1f);
            CGameFSM.Instance.noConnectionObj.gameObject.SetActive(false);
            CGameFSM.Instance.photonNetworkManager.rejoinRoom = false;
            RI_UIManager.Instance.HidePage(RI_UIPage.EUIPageId.IN_GAME_HUD_PAGE);

            // For every player, life dots 0 to 4 are switched off. The inner loop indexes five
            // slots, so lifeDot needs at least five entries, and a null side or null dot is
            // skipped.
            for (int i = 0; i < CGameFSM.Instance.InGameFSM.m_lstOfPlayers.Count; i++)
            {
                for (int j = 0; j < 5; j++)
                {
                    if (CGameFSM.Instance.InGameFSM.m_lstOfPlayers[i].m_myside != null
                        && CGameFSM.Instance.InGameFSM.m_lstOfPlayers[i].m_myside.lifeDot[j] != null)
                    {
                        CGameFSM.Instance.InGameFSM.m_lstOfPlayers[i].m_myside.lifeDot[j].SetActive(false);
                    }
                }
            }
            CGameFSM.Instance.InGameFSM.m_gameplayState.PlayExitAnimation();
            GameSettings.pauseGame = false;
            // Gives screen sleep back to the system setting.
            Screen.sleepTimeout = SleepTimeout.SystemSetting;

            // Elapsed match time is UtcNow minus the parsed matchStartTime string. For example, a
            // start of 12:00:00 and now 12:03:30 gives a TotalSeconds of 210, which each mode's
            // event below includes.
            System.DateTime pre = System.DateTime.Parse(CGameFSM.Instance.m_matchData.matchStartTime);
            System.DateTime curr = System.DateTime.UtcNow;
            System.TimeSpan between = curr - pre;
            
            // Exactly one quit event is logged per recognised mode. speedLudoIsOn selects the _sl
            // event name instead of _cl. Modes not listed here log nothing.
            if (CGameFSM.Instance.CurrentGameMode == CGameFSM.EGameMode.COMPUTER)
            {
                Dictionary<string, object> eventData = new Dictionary<string, object>();
                eventData.Add("level", CGameFSM.Instance.DataManager.m_userProfile.m_Level + 1);
                eventData.Add("context", GameSettings.m_NoOfPlayer);
                if (!CGameFSM.Instance.speedLudoIsOn)
                {
                    // tier2 is wins and tier3 is matches minus wins, from the classic or speed
                    // counters. For example, 10 matches with 4 wins gives tier2 4 and tier3 6.
                    eventData.Add("tier2", CGameFSM.Instance.DataManager.m_userProfile.m_ComputerMatchs_CL_Win);
                    eventData.Add("tier3", CGameFSM.Instance.DataManager.m_userProfile.m_ComputerMatchs_CL - CGameFSM.Instance.DataManager.m_userProfile.m_ComputerMatchs_CL_Win);
                }
                else
                {
                    eventData.Add("tier2", CGameFSM.Instance.DataManager.m_userProfile.m_ComputerMatchs_SL_Win);
                    eventData.Add("tier3", CGameFSM.Instance.DataManager.m_userProfile.m_ComputerMatchs_SL - CGameFSM.Instance.DataManager.m_userProfile.m_ComputerMatchs_SL_Win);
                }
                eventData.Add("tier4", CGameFSM.Instance.reRollUsedCounter);
                // Message is three pipe-separated fields: seconds|coins|rerolls, for example
                // "210|500|3".
                eventData.Add("message", between.TotalSeconds.ToString() + "|"
                    + CGameFSM.Instance.DataManager.m_userProfile.m_Coins.ToString() + "|"
                    + CGameFSM.Instance.DataManager.m_userProfile.m_noOfReroll.ToString());
                if (!CGameFSM.Instance.speedLudoIsOn)
                {
                    CGameFSM.Instance.DataManager.LogSwrveAction("action.comp_cl.quit", eventData);
                }
                else
                {
                    CGameFSM.Instance.DataManager.LogSwrveAction("action.comp_sl.quit", eventData);
                }
                
            }
            else if (CGameFSM.Instance.CurrentGameMode == CGameFSM.EGameMode.LOCAL_PLAYER)
            {
                Dictionary<string, object> eventData = new Dictionary<string, object>();
                eventData.Add("level", CGameFSM.Instance.DataManager.m_userProfile.m_Level + 1);
                eventData.Add("context", GameSettings.m_NoOfPlayer);
                // Local mode carries only the elapsed seconds, in tier2, with no message field.
                eventData.Add("tier2", between.TotalSeconds.ToString());
                if (!CGameFSM.Instance.speedLudoIsOn)
                {
                    CGameFSM.Instance.DataManager.LogSwrveAction("action.lomu_cl.quit", eventData);
                }
                else
                {
                    CGameFSM.Instance.DataManager.LogSwrveAction("action.lomu_sl.quit", eventData);
                }
            }
            else if (CGameFSM.Instance.CurrentGameMode == CGameFSM.EGameMode.MULTI_PLAYER)
            {
                Dictionary<string, object> eventData = new Dictionary<string, object>();
                eventData.Add("level", CGameFSM.Instance.DataManager.m_userProfile.m_Level + 1);
                eventData.Add("context", GameSettings.m_NoOfPlayer);
                eventData.Add("tier4", GameSettings.bidRoomData.RoomBidAmount);
                // Five pipe-separated fields with a literal 0 in the third slot:
                // seconds|coins|0|rerolls|rerollsUsed. tier4 carries the room bid amount.
                eventData.Add("message", between.TotalSeconds.ToString() + "|"
                    + CGameFSM.Instance.DataManager.m_userProfile.m_Coins.ToString() + "|0|"
                    + CGameFSM.Instance.DataManager.m_userProfile.m_noOfReroll.ToString() + "|"
                    + CGameFSM.Instance.reRollUsedCounter.ToString());
                if (!CGameFSM.Instance.speedLudoIsOn)
                {
                    CGameFSM.Instance.DataManager.LogSwrveAction("action.onmu_cl.quit", eventData);
                }
                else
                {
                    CGameFSM.Instance.DataManager.LogSwrveAction("action.onmu_sl.quit", eventData);
                }
            }
            else if (CGameFSM.Instance.CurrentGameMode == CGameFSM.EGameMode.TOURNAMENT)
            {
                Dictionary<string, object> eventData = new Dictionary<string, object>();
                eventData.Add("level", CGameFSM.Instance.DataManager.m_userProfile.m_Level + 1);
                eventData.Add("context", GameSettings.m_NoOfPlayer);
                // Tournament uses the tournament base value as tier4 and reports gems instead of
                // coins in the message.
                eventData.Add("tier4", GameSettings.tournamentData.BaseValue);
                eventData.Add("message", between.TotalSeconds.ToString() + "|"
                    + CGameFSM.Instance.DataManager.m_userProfile.m_Gems.ToString() + "|0|"
                    + CGameFSM.Instance.DataManager.m_userProfile.m_noOfReroll.ToString() + "|"
                    + CGameFSM.Instance.reRollUsedCounter.ToString());
                if (!CGameFSM.Instance.speedLudoIsOn)
                {
                    CGameFSM.Instance.DataManager.LogSwrveAction("action.tournament_cl.quit", eventData);
                }
                else
                {
                    CGameFSM.Instance.DataManager.LogSwrveAction("action.tournament_sl.quit", eventData);
                }
            }
            else if (CGameFSM.Instance.CurrentGameMode == CGameFSM.EGameMode.PLAY_WITH_FRIEND)
            {
                Dictionary<string, object> eventData = new Dictionary<string, object>();
                eventData.Add("level", CGameFSM.Instance.DataManager.m_userProfile.m_Level + 1);
                eventData.Add("context", GameSettings.m_NoOfPlayer);
                eventData.Add("tier4", GameSettings.bidRoomData.RoomBidAmount);
                // Same layout as the MULTI_PLAYER event, differing only in the event name.
                eventData.Add("message", between.TotalSeconds.ToString() + "|"
                    + CGameFSM.Instance.DataManager.m_userProfile.m_Coins.ToString() + "|0|"
                    + CGameFSM.Instance.DataManager.m_userProfile.m_noOfReroll.ToString() + "|"
                    + CGameFSM.Instance.reRollUsedCounter.ToString());
                if (!CGameFSM.Instance.speedLudoIsOn)
                {
                    CGameFSM.Instance.DataManager.LogSwrveAction("action.pwif_cl.quit", eventData);
                }
                else
                {
                    CGameFSM.Instance.DataManager.LogSwrveAction("action.pwif_sl.quit", eventData);
                }
            }
            // Swaps the exit native ad for the back-to-main-menu interstitial before routing.
            CGameFSM.Instance.DataManager.hideAd("ludo_exit_nativeadvance");
            CGameFSM.Instance.DataManager.displayAd("ludo_backtomainmenu_interstitial");
            // Routing by the current state event; any state not listed falls through to the common
            // cleanup only.
            switch (CGameFSM.Instance.CurrentState.m_stateEvent)
            {
                case CGameState.StateEvents.GAMEPLAY:
                case CGameState.StateEvents.RESULT:
                    Debug.Log("OnYesClick ");
                    // Stamps the end time and sets matchResult to 3, then serialises m_matchData
                    // to JSON with JsonUtility and uploads it through a coroutine started on this
                    // page.
                    CGameFSM.Instance.m_matchData.matchEndTime = System.DateTime.UtcNow.ToString();
                    CGameFSM.Instance.m_matchData.matchResult = 3;
                    string jsonToUpdate = JsonUtility.ToJson(CGameFSM.Instance.m_matchData);
                    Debug.Log(jsonToUpdate);
                    StartCoroutine(uploadMatchData(jsonToUpdate));
                    CGameFSM.Instance.profielPicLBSprite.gameObject.SetActive(false);
                    CGameFSM.Instance.profielPicLTSprite.gameObject.SetActive(false);
                    CGameFSM.Instance.profielPicRTSprite.gameObject.SetActive(false);
                    CGameFSM.Instance.profielPicRBSprite.gameObject.SetActive(false);

                    Dictionary<string, object> exitEventData = new Dictionary<string, object>();

                    // Online modes in GAMEPLAY take a separate path that ends in an early return.
                    // Online modes in RESULT, and every offline mode, continue to the shared
                    // main-menu code below.
                    if (CGameFSM.Instance.CurrentGameMode == CGameFSM.EGameMode.MULTI_PLAYER
                        || CGameFSM.Instance.CurrentGameMode == CGameFSM.EGameMode.PLAY_WITH_FRIEND
                        || CGameFSM.Instance.CurrentGameMode == CGameFSM.EGameMode.TOURNAMENT)
                    {
                        if (CGameFSM.Instance.CurrentState.m_stateEvent == CGameState.StateEvents.GAMEPLAY)
                        {
                            // If either of the first two playerWinList entries is 0, the match
                            // goes to the result screen via ChangeToResultFromExit. Otherwise a
                            // second leave request is sent and the app returns to the main menu.
                            if (CGameFSM.Instance.playerWinList [0] == 0 || CGameFSM.Instance.playerWinList [1] == 0)
                            {
                                CGameFSM.Instance.ChangeToResultFromExit();
                                exitEventData.Add("level", CGameFSM.Instance.DataManager.m_userProfile.m_Level + 1);
                                // This branch reports gems as context for tournaments; the else
                                // branch below always reports coins.
                                if (CGameFSM.Instance.CurrentGameMode == CGameFSM.EGameMode.TOURNAMENT)
                                    exitEventData.Add("context", CGameFSM.Instance.DataManager.m_userProfile.m_Gems);
                                else
                                    exitEventData.Add("context", CGameFSM.Instance.DataManager.m_userProfile.m_Coins);
                                exitEventData.Add("tier1", "InGameExit");
                                CGameFSM.Instance.DataManager.LogSwrveAction("action.back_to_main_menu", exitEventData);
                            }
                            else
                            {
                                CGameFSM.Instance.photonNetworkManager.IWantToLeave();
                                exitEventData.Add("level", CGameFSM.Instance.DataManager.m_userProfile.m_Level + 1);
                                exitEventData.Add("context", CGameFSM.Instance.DataManager.m_userProfile.m_Coins);
                                exitEventData.Add("tier1", "InGameExit");
                                CGameFSM.Instance.DataManager.LogSwrveAction("action.back_to_main_menu", exitEventData);
                                CGameFSM.Instance.ChangeToMainMenu();
                            }

                            // Because of the return below, this branch repeats the cleanup that
                            // otherwise runs at the end of the delayed call.
                            GameSettings.pauseGame = false;
                            RI_UIManager.Instance.HidePage(RI_UIPage.EUIPageId.CHAT_EMOJIWINDOW);
                            RI_UIManager.Instance.HidePage(RI_UIPage.EUIPageId.CHAT_WORDWINDOW);
                            RI_UIManager.Instance.HidePage(RI_UIPage.EUIPageId.CHAT_HUD);
                            RI_UIManager.Instance.HidePage(RI_UIPage.EUIPageId.POPUP_BACK_PAGE);
                            RI_UIManager.Instance.HidePage(RI_UIPage.EUIPageId.EXITSCREENPAGE_PAGE);
                            RI_UIManager.Instance.HidePage(RI_UIPage.EUIPageId.SKIPTIMER_PAGE);
                            return;
                        }
                    }

                    exitEventData.Add("level", CGameFSM.Instance.DataManager.m_userProfile.m_Level + 1);
                    exitEventData.Add("context", CGameFSM.Instance.DataManager.m_userProfile.m_Coins);
                    exitEventData.Add("tier1", "InGameExit");
                    CGameFSM.Instance.DataManager.LogSwrveAction("action.back_to_main_menu", exitEventData);
                    CGameFSM.Instance.ChangeToMainMenu();
                    break;

                case CGameState.StateEvents.MAINMENU:
                    // From the main menu, confirming exit quits the application.
                    Application.Quit();
                    break;

                // Any pre-game menu or loading state returns to the main menu without logging or
                // uploading.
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

            // Shared cleanup: unpause, then hide the chat windows, back popup, this page and the
            // skip timer.
            GameSettings.pauseGame = false;
            RI_UIManager.Instance.HidePage(RI_UIPage.EUIPageId.CHAT_EMOJIWINDOW);
            RI_UIManager.Instance.HidePage(RI_UIPage.EUIPageId.CHAT_WORDWINDOW);
            RI_UIManager.Instance.HidePage(RI_UIPage.EUIPageId.CHAT_HUD);
            RI_UIManager.Instance.HidePage(RI_UIPage.EUIPageId.POPUP_BACK_PAGE);
            RI_UIManager.Instance.HidePage(RI_UIPage.EUIPageId.EXITSCREENPAGE_PAGE);
            RI_UIManager.Instance.HidePage(RI_UIPage.EUIPageId.SKIPTIMER_PAGE);
        });
    }

    /// <summary>
    /// Skipped entirely when GameSettings.fromLoadData is set or the mode is DOUBLE_DICE. Otherwise
    /// it posts a form holding the first 8 characters of the device identifier, the MatchID player
    /// pref (default 0) and the match JSON. The outcome is only logged, with no retry.
    /// </summary>
    IEnumerator uploadMatchData(string matchdata)
    {
        if (!GameSettings.fromLoadData && CGameFSM.Instance.CurrentGameMode != CGameFSM.EGameMode.DOUBLE_DICE)
        {
            WWWForm form = new WWWForm();
            form.AddField("uid", SystemInfo.deviceUniqueIdentifier.Substring(0, 8));
            form.AddField("umi", PlayerPrefs.GetInt("MatchID", 0));
            form.AddField("uso", matchdata);

            string domain = "http://matchstore-dev.example";

            UnityEngine.Networking.UnityWebRequest www = UnityEngine.Networking.UnityWebRequest.Post(domain + "/storeMatchData", form);

            // Suspends the coroutine until the request finishes; isError then tells failure from
            // success.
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
}
