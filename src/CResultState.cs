/*
 * Settles the match when the result state is entered. It marks a win, adds win or loss XP, walks
 * the level table for the new level and logs level-up analytics. In networked modes it pays coin
 * rewards, then saves and uploads the profile, all before the result page is shown and
 * initialised. Exit plays the gameplay exit animation and hides the level-up and result pages.
 * Escape returns to the main menu after one second.
 */
using UnityEngine;
using System.Collections.Generic;
using Prime31;

public class CResultState : CGameState
{
    bool doonce=true;
    public bool m_levelIsUp;

    /// <summary>
    /// Cached result page, fetched on first use in OnEnter or CheckIfuserLevelUp.
    /// </summary>
    CResultScreenPage page;
    #region Constructors
    public CResultState() { }
    #endregion
    #region Virtual Functions
    public override void Init()
    {
        base.Init();

    }

    public override void Initialize()
    {
        base.Initialize();

        m_stateEvent = CGameState.StateEvents.RESULT;

    }

    public override void OnEnter()
    {
        base.OnEnter();
        m_levelIsUp=false;

        if(page==null){
            page=(CResultScreenPage)UIManager.GetPagebyID(RI_UIPage.EUIPageId.RESULT_PAGE);
        }

        // Reset before the level check, because the cached page keeps its flag from the previous
        // match.
        page.m_levelIsUp=false;

        // Runs before ShowPage and Initialize, so the page already sees the level-up flag and the
        // updated profile.
        CheckIfuserLevelUp();

        UIManager.ShowPage(RI_UIPage.EUIPageId.RESULT_PAGE);

        page.Initialize();

    }

    public override void OnExit()
    {
        base.OnExit();
      
        CGameFSM.Instance.InGameFSM.m_gameplayState.PlayExitAnimation();

        RI_UIManager.Instance.HidePage (RI_UIPage.EUIPageId.LEVELUP_PAGE);

        UIManager.HidePage(RI_UIPage.EUIPageId.RESULT_PAGE);
    }

	public override void GameUpdate (float a_fDeltaTime)
    {
        base.GameUpdate (a_fDeltaTime);
		if (Input.GetKeyUp (KeyCode.Escape)  && doonce) {
            doonce=false;

            LeanTween.delayedCall(1f, () => {
                doonce=true;
                GameFSM.ChangeToMainMenu ();
            });
		}
	}

    void CheckIfuserLevelUp()
    {
        //Check Player Won
        if (CGameFSM.Instance.playerWinList[0] == 0)
            CGameFSM.Instance.playerWon = true;

        if (CGameFSM.Instance.playerWon)
        {
            CGameFSM.Instance.AddWinXP();
            CGameFSM.Instance.DataManager.setMatchResultData();
        }
        else
            CGameFSM.Instance.AddLoseXP();

        int uXP = CGameFSM.Instance.DataManager.m_userProfile.m_XP;
        int ulevel = CGameFSM.Instance.DataManager.m_userProfile.m_Level;

        // passingXP adds this match's XP to the stored total. PassingLevel ends as the LevelNo of
        // the last entry, in list order, whose XP threshold passingXP meets and which is above the
        // stored level. Example: stored level 3 and XP 900 plus 200 match XP gives 1100; with
        // thresholds 1000 for level 4 and 1500 for level 5, PassingLevel becomes 4.
        int passingXP = uXP + GameSettings.CurrentMatchXP;
        int PassingLevel = ulevel;

        foreach (CLevelData data in CGameFSM.Instance.DataManager.LevelProgesion.ListOfLevel)
        {
            if(passingXP>=data.XP)
            {
                
                // Each reached entry above the stored level fires its own events, so crossing two
                // levels in one match logs two level-ups.
                if(data.LevelNo>ulevel)
                {
                    Debug.Log("Level is Up");

                    if(page==null){
                        page=(CResultScreenPage)UIManager.GetPagebyID(RI_UIPage.EUIPageId.RESULT_PAGE);
                    }

                    page.m_levelIsUp=true;
                    m_levelIsUp=true;

                    PassingLevel = data.LevelNo;
                    System.Collections.Generic.Dictionary<string, object> hashtable;

                    Kochava.FireEventStandard(new FireEventParameters(FireEventType.EPS_LEVEL)
                    {                                          
                        userId = CGameFSM.Instance.DataManager.m_userProfile.uid,                                 
                        name = data.LevelNo.ToString(),
                        duration = 0,
                    });

                    // PWF sums matches played across computer, friend and multiplayer modes in
                    // both the _CL and _SL counters. PWFW sums the matching win counters.
                    int PWF=CGameFSM.Instance.DataManager.m_userProfile.m_ComputerMatchs_CL+CGameFSM.Instance.DataManager.m_userProfile.m_ComputerMatchs_SL+CGameFSM.Instance.DataManager.m_userProfile.m_PlayWithFriendsMatchs_CL+CGameFSM.Instance.DataManager.m_userProfile.m_PlayWithFriendsMatchs_SL+CGameFSM.Instance.DataManager.m_userProfile.m_MultiPlayerMatchs_CL+CGameFSM.Instance.DataManager.m_userProfile.m_MultiPlayerMatchs_SL;
                    int PWFW=CGameFSM.Instance.DataManager.m_userProfile.m_ComputerMatchs_CL_Win+CGameFSM.Instance.DataManager.m_userProfile.m_ComputerMatchs_SL_Win+CGameFSM.Instance.DataManager.m_userProfile.m_PlayWithFriendsMatchs_CL_Win+CGameFSM.Instance.DataManager.m_userProfile.m_PlayWithFriendsMatchs_SL_Win+CGameFSM.Instance.DataManager.m_userProfile.m_MultiPlayerMatchs_CL_Win+CGameFSM.Instance.DataManager.m_userProfile.m_MultiPlayerMatchs_SL_Win;

                    hashtable = new System.Collections.Generic.Dictionary<string, object>();
                    // The analytics level is PassingLevel plus one, the same offset the menu
                    // states use. tier1 is the new XP, tier2 the coins, and tier3 and tier4 the
                    // match and win totals.
                    hashtable.Add ("level", (PassingLevel+1));
                    hashtable.Add ("tier2", CGameFSM.Instance.DataManager.m_userProfile.m_Coins);
                    hashtable.Add ("tier3", PWF);
                    hashtable.Add ("tier4", PWFW);
                    hashtable.Add ("tier1", passingXP);
                    CGameFSM.Instance.DataManager.LogSwrveAction ("action.levelup", hashtable);
                    Prime31.Utils.logObject (hashtable);
                }else
                {
                    Debug.Log("User at same Level");
                }
            }
        }

        // XP and level are written even without a level-up; PassingLevel then equals the stored
        // level.
        CGameFSM.Instance.DataManager.m_userProfile.setUserXP(passingXP);
        CGameFSM.Instance.DataManager.m_userProfile.setUserLevel(PassingLevel);

        // Coins are paid only in multiplayer and play-with-friend, and only when bid room data
        // exists. For each seat i whose playerWinList entry is 0, reward i is paid when it is
        // positive. Two players read reward list 0; three and four players read list 1.
        if (CGameFSM.Instance.CurrentGameMode == CGameFSM.EGameMode.MULTI_PLAYER || CGameFSM.Instance.CurrentGameMode == CGameFSM.EGameMode.PLAY_WITH_FRIEND)
        {
            if (GameSettings.bidRoomData != null)
            {
                switch (GameSettings.m_NoOfPlayer)
                {
                    case GameSettings.NoOfPlayer.TwoPlayer:

                        for (int i = 0; i < 2; i++)
                        {
                            if (CGameFSM.Instance.playerWinList[i] == 0)
                            {
                                int rewards = GameSettings.bidRoomData.ListOfRewards[0].ListOfRewards[i];
                                if (rewards > 0)
                                {
                                    SwrveComponent.Instance.SDK.CurrencyGiven("Coins", rewards);
                                    CGameFSM.Instance.DataManager.m_userProfile.setUserCurrency(rewards);
                                }
                            }
                        }
                        break;
                    case GameSettings.NoOfPlayer.ThreePlayer:

                        for (int i = 0; i < 3; i++)
                        {
                            if (CGameFSM.Instance.playerWinList[i] == 0)
                            {
                                int rewards = GameSettings.bidRoomData.ListOfRewards[1].ListOfRewards[i];
                                if (rewards > 0)
                                {
                                    SwrveComponent.Instance.SDK.CurrencyGiven("Coins", rewards);
                                    CGameFSM.Instance.DataManager.m_userProfile.setUserCurrency(rewards);
                                }
                            }
                        }
                        break;
                    case GameSettings.NoOfPlayer.FourPlayer:

                        for (int i = 0; i < 4; i++)
                        {
                            if (CGameFSM.Instance.playerWinList[i] == 0)
                            {
                                int rewards = GameSettings.bidRoomData.ListOfRewards[1].ListOfRewards[i];
                                if (rewards > 0)
                                {
                                    SwrveComponent.Instance.SDK.CurrencyGiven("Coins", rewards);
                                    CGameFSM.Instance.DataManager.m_userProfile.setUserCurrency(rewards);
                                }
                            }
                        }
                        break;
                }


            }
        }

        // Save Profile
        SerializedSave.Save<CPlayerProfile>("PlayerProfile", GameFSM.DataManager.m_userProfile);

        // The profile is saved locally under the key PlayerProfile before the upload call.
        GameFSM.DataManager.UploadUserProfile();
    }
    #endregion
}
