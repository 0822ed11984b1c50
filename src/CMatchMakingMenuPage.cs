/*
 * Runs the online matchmaking screen for two-player and four-player rooms. Init resets the shared
 * flags on CGameFSM.Instance, builds the scrolling placeholder avatars, shows the local player and
 * asks the Photon network manager to join a room. While the page is active, Update counts a
 * 25-second search down each frame, switches to a start countdown once loadGame or
 * matchFoundStopTimer is raised, and leaves the room when time runs out. The master client adds
 * bots when the countdown passes a random botFindTimer, and AssigningNamesAndPic fills the
 * opponent slots from connected players or bots, sometimes on LeanTween delays. The page and the
 * network manager coordinate only through shared flags such as findingABot, loadGame,
 * matchFoundStopTimer, numberOfBots and m_lstOfBots.
 */
using System;
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;
using Prime31;
using UnityEngine;
using UnityEngine.UI;
using I2.Loc;

/// <summary>
/// Page class driven by the RI_UIPage life cycle, where Init and DeInit bracket each visit and
/// Update does the per-frame matchmaking work.
/// </summary>
public class CMatchMakingMenuPage : RI_UIPage
{
    /// <summary>
    /// Back buttons for each layout; they are disabled as soon as an opponent or a bot takes a
    /// slot, and enabled again while the player waits alone.
    /// </summary>
    public GameObject backButton2Player;
    public GameObject backButton4Player;

    /// <summary>
    /// Containers whose children are the instantiated placeholder avatars; each one is hidden once
    /// its opponent slot holds a real player or a bot.
    /// </summary>
    public GameObject m_AvatarParaent;
    public GameObject m_AvatarParaent1_4P;
    public GameObject m_AvatarParaent2_4P;
    public GameObject m_AvatarParaent3_4P;

    /// <summary>
    /// Each list owns the clones made by Init for one container, so DeInit can destroy exactly
    /// those objects.
    /// </summary>
    public List<GameObject> m_AllAvatars;
    public List<GameObject> m_AllAvatars1_4P;
    public List<GameObject> m_AllAvatars2_4P;
    public List<GameObject> m_AllAvatars3_4P;

    /// <summary>
    /// Prefabs to clone: m_Avatar for the two-player column, and m_Avatar1_4P for all three
    /// four-player columns.
    /// </summary>
    public GameObject m_Avatar;
    public GameObject m_Avatar1_4P;
    
    /// <summary>
    /// Start-countdown labels, activated only after loadGame is set.
    /// </summary>
    public Text gameStartTimerText;
    public Text gameStartTimerText4Player;
    /// <summary>
    /// Status label for the four-player panel; it moves from searching to match found or no match
    /// found.
    /// </summary>
    public Text noMatchFound;

    /// <summary>
    /// Search length in seconds. The no-match text appears below 0 and the room is left below -2,
    /// so a fruitless search lasts about 27 seconds.
    /// </summary>
    private const int TotalTime = 25;
    /// <summary>
    /// Remaining search time for the four-player panel, counted down by Time.deltaTime in Update.
    /// </summary>
    private float timeCounter = TotalTime;
    public Text timeString;

    /// <summary>
    /// Remaining search time for the two-player panel; it is kept apart from timeCounter because
    /// each mode has its own stop condition.
    /// </summary>
    private float timeCounter2Panel = TotalTime;
    public Text timeString2Panel;
    public Text noMatchFound2Panel;

    /// <summary>
    /// Panel roots. Init and InitPLayerLeft activate only the one that matches
    /// GameSettings.m_NoOfPlayer.
    /// </summary>
    public GameObject twoPanelObj;
    public GameObject fourPanelObj;

    public GameObject playerPic2Panel;
    public Image playerPicSprite2Panel;
    public Image opponent1Pic2Panel;
    public Text playerName2Panel;
    public Text opponent1Name2Panel;
    
    public Image playerPicSprite;
    public Image opponentPic1;
    public Image opponentPic2;
    public Image opponentPic3;
    public Text playerName;
    public Text opponentName1;
    public Text opponentName2;
    public Text opponentName3;

    /// <summary>
    /// Threshold in seconds of remaining search time; bot search starts once the countdown drops
    /// below it. Init rerolls it, so with 12 bots are sought after about 25 - 12 = 13 seconds of
    /// searching.
    /// </summary>
    private int botFindTimer = 8;
    /// <summary>
    /// Raised when bot slots are complete; Update consumes it once per raise to call
    /// StartOnlineMultiplayerBotGame.
    /// </summary>
    private bool sendOtherPlayerMessageInBotGame = false;
    /// <summary>
    /// One flag per opponent slot so the Facebook profile image is requested once, not on every
    /// frame that the slot is refreshed.
    /// </summary>
    private bool loadFbImagePic1 = true;
    private bool loadFbImagePic2 = true;
    private bool loadFbImagePic3 = true;

    /// <summary>
    /// Seconds spent on the loading overlay after the game regains focus; after 12 seconds the
    /// search is abandoned.
    /// </summary>
    private float showLoadingOnGameRefocusCounter = 0.0f;

    /// <summary>
    /// Makes sure bot data is generated and shown only once per visit, although the checks repeat
    /// every frame.
    /// </summary>
    private bool botFound = false;
    /// <summary>
    /// Seconds shown on the start countdown. It is display only; nothing in this class acts when it
    /// reaches zero.
    /// </summary>
    private float gameStartTimer = 5.0f;

    /// <summary>
    /// Makes the match-found analytics event and the first reveal of opponent pictures happen once
    /// per visit.
    /// </summary>
    bool sendMatchFoundSwerve = true;

    public override void Init()
    {
        // Status texts take the English semi-bold font or the Hindi font according to the language
        // flag on the sound manager.
        if (CGameSoundManager.s_SoundManager.m_Englishlang == true)
        {
            noMatchFound.font = CGameFSM.Instance.SemiBoldEnglish;
            noMatchFound2Panel.font = CGameFSM.Instance.SemiBoldEnglish;
        }
        else
        {
            noMatchFound.font = CGameFSM.Instance.Hindi;
            noMatchFound2Panel.font = CGameFSM.Instance.Hindi;
        }

        // Clears any refocus state left over from a previous room so Update does not start by
        // showing the loading page.
        showLoadingOnGameRefocusCounter = 0.0f;
        CGameFSM.Instance.isMasterClientSwitched = false;
        CGameFSM.Instance.showLoadingOnGameRefocus = false;
        backButton4Player.GetComponent<Button>().interactable = true;
        backButton2Player.GetComponent<Button>().interactable = true;
        // Integer Random.Range excludes its upper bound, so two-player games get 10 to 14 seconds
        // and four-player games 12 to 16. The two-player case therefore waits about 11 to 15
        // seconds before a bot is added.
        if (GameSettings.m_NoOfPlayer == GameSettings.NoOfPlayer.TwoPlayer)
        {
            botFindTimer = UnityEngine.Random.Range(10, 15);
        }
        else
        {
            botFindTimer = UnityEngine.Random.Range(12, 17);
        }

        // Bot state lives on the shared CGameFSM, so it must be cleared here or a bot from the
        // last room would count as already found.
        sendOtherPlayerMessageInBotGame = false;
        botFound = false;
        CGameFSM.Instance.startOnlineBotGame = false;
        CGameFSM.Instance.findingABot = false;

        // Creates the bot list on first use and empties it after that, so indexes 0 to 2 always
        // refer to bots of this search.
        if (CGameFSM.Instance.m_lstOfBots == null)
            CGameFSM.Instance.m_lstOfBots = new List<CGameFSM.BotData>();
        CGameFSM.Instance.m_lstOfBots.Clear();

        // Opponent pictures start hidden and the scrolling placeholders start visible; they swap
        // as slots are filled.
        opponent1Pic2Panel.gameObject.SetActive(false);
        opponentPic1.gameObject.SetActive(false);
        opponentPic2.gameObject.SetActive(false);
        opponentPic3.gameObject.SetActive(false);

        m_AvatarParaent.gameObject.SetActive(true);
        m_AvatarParaent1_4P.gameObject.SetActive(true);
        m_AvatarParaent2_4P.gameObject.SetActive(true);
        m_AvatarParaent3_4P.gameObject.SetActive(true);

        // loadGame and matchFoundStopTimer false puts Update into search mode, in which the
        // countdowns run.
        CGameFSM.Instance.photonNetworkManager.loadGame = false;
        CGameFSM.Instance.matchFoundStopTimer = false;

        gameStartTimerText.gameObject.SetActive(false);
        gameStartTimerText4Player.gameObject.SetActive(false);
        playerPicSprite2Panel.gameObject.SetActive(false);

        // Restart the five-second start countdown, which only counts down after loadGame becomes
        // true.
        gameStartTimer = 5.0f;
        Debug.Log("Init Online Match M<aking");
        base.Init();

        // Both countdowns and their timer frames are restored, because timeout hides the frames.
        timeCounter = TotalTime;
        timeString2Panel.transform.parent.gameObject.SetActive(true);
        timeString.transform.parent.gameObject.SetActive(true);

        timeCounter2Panel = TotalTime;

        noMatchFound2Panel.text = ScriptLocalization.SearchingText;
        noMatchFound.text = ScriptLocalization.SearchingText;

        // Both panels are hidden first, and the branch below re-activates the one for the current
        // player count.
        playerPicSprite.gameObject.SetActive(false);
        fourPanelObj.SetActive(false);
        twoPanelObj.SetActive(false);

        // The room join is requested here; Update then follows its progress through the network
        // manager's player count and flags.
        CGameFSM.Instance.photonNetworkManager.JoinRoomOnlineMultiplayer();

        // Fresh lists replace the old ones. DeInit is expected to have destroyed the earlier
        // clones before the next Init.
        m_AllAvatars = new List<GameObject>();
        m_AllAvatars1_4P = new List<GameObject>();
        m_AllAvatars2_4P = new List<GameObject>();
        m_AllAvatars3_4P = new List<GameObject>();

        if (GameSettings.m_NoOfPlayer == GameSettings.NoOfPlayer.TwoPlayer)
        {
            twoPanelObj.SetActive(true);
            // One clone per avatar sprite, tagged with its index as m_AvatarID so each clone shows
            // m_lstOfAvatar[i].
            for (int i = 0; i < CGameFSM.Instance.m_lstOfAvatar.Count; i++)
            {
                // SetParent keeps world position and scale by default, so the scale is reset to
                // one and local z set to 0 to keep the clone flat inside the container.
                GameObject myGO = Instantiate(m_Avatar);
                myGO.transform.SetParent(m_AvatarParaent.transform);
                myGO.transform.localScale = Vector3.one;
                Vector3 myVector3Position = myGO.transform.localPosition;
                myGO.transform.localPosition = new Vector3(myVector3Position.x, myVector3Position.y, 0.0f);

                if (CGameFSM.Instance.m_lstOfAvatar.Count > i)
                {
                    CProfDislaypic chooseButton = myGO.GetComponent<CProfDislaypic>();
                    chooseButton.m_AvatarID = i;
                    chooseButton.m_chooseProfilePic.gameObject.SetActive(true);
                    chooseButton.m_chooseProfilePic.sprite = CGameFSM.Instance.m_lstOfAvatar[i];
                }

                m_AllAvatars.Add(myGO);
            }

            // A single space rather than an empty string, matching how the other empty opponent
            // slots are cleared.
            opponent1Name2Panel.text = " ";
            // A stored FB_ID means a Facebook-linked profile: it shows the Facebook sprite and
            // stored profile name, always in the English semi-bold font.
            if (ObscuredPrefs.HasKey("FB_ID") == true)
            {
                playerPicSprite2Panel.gameObject.SetActive(true);
                playerPicSprite2Panel.GetComponent<Image>().sprite = CGameFSM.Instance.DataManager.m_FBSprite;
                playerName2Panel.text = CGameFSM.Instance.DataManager.m_userProfile.GetPlayerName(CGameFSM.Instance.DataManager.m_userProfile.m_strPlayerName);
                playerName2Panel.font = CGameFSM.Instance.SemiBoldEnglish;
            }
            else
            {
                if (CGameSoundManager.s_SoundManager.m_Englishlang == true)
                {
                    playerName2Panel.font = CGameFSM.Instance.SemiBoldEnglish;
                }
                else
                {
                    playerName2Panel.font = CGameFSM.Instance.Hindi;
                }

                playerName2Panel.text = CGameFSM.Instance.DataManager.m_userProfile.GetPlayerName(CGameFSM.Instance.playerName);
                playerPicSprite2Panel.gameObject.SetActive(true);
                playerPicSprite2Panel.GetComponent<Image>().sprite = CGameFSM.Instance.GetProfilePicForID(CGameFSM.Instance.DataManager.m_userProfile.m_ProfilePictureID);
            }

            // Until an opponent arrives, the opponent image shows the first avatar as a
            // placeholder.
            opponent1Pic2Panel.GetComponent<Image>().sprite = CGameFSM.Instance.m_lstOfAvatar[0];
        }
        else
        {
            fourPanelObj.SetActive(true);
            // The three four-player columns start at different indexes, 10, 0 and 5, so their
            // scrolling avatars begin at different points. With 20 avatars they get 10, 20 and 15
            // clones; with 10 or fewer, the first column gets none.
            for (int i = 10; i < CGameFSM.Instance.m_lstOfAvatar.Count; i++)
            {
                GameObject myGO = Instantiate(m_Avatar1_4P);
                myGO.transform.SetParent(m_AvatarParaent1_4P.transform);
                myGO.transform.localScale = Vector3.one;
                Vector3 myVector3Position = myGO.transform.localPosition;
                myGO.transform.localPosition = new Vector3(myVector3Position.x, myVector3Position.y, 0.0f);

                if (CGameFSM.Instance.m_lstOfAvatar.Count > i)
                {
                    CProfDislaypic chooseButton = myGO.GetComponent<CProfDislaypic>();
                    chooseButton.m_AvatarID = i;
                    chooseButton.m_chooseProfilePic.gameObject.SetActive(true);
                    chooseButton.m_chooseProfilePic.sprite = CGameFSM.Instance.m_lstOfAvatar[i];
                }
                
                m_AllAvatars1_4P.Add(myGO);
            }

            for (int i = 0; i < CGameFSM.Instance.m_lstOfAvatar.Count; i++)
            {
                GameObject myGO = Instantiate(m_Avatar1_4P);
                myGO.transform.SetParent(m_AvatarParaent2_4P.transform);
                myGO.transform.localScale = Vector3.one;
                Vector3 myVector3Position = myGO.transform.localPosition;
                myGO.transform.localPosition = new Vector3(myVector3Position.x, myVector3Position.y, 0.0f);

                if (CGameFSM.Instance.m_lstOfAvatar.Count > i)
                {
                    CProfDislaypic chooseButton = myGO.GetComponent<CProfDislaypic>();
                    chooseButton.m_AvatarID = i;
                    chooseButton.m_chooseProfilePic.gameObject.SetActive(true);
                    chooseButton.m_chooseProfilePic.sprite = CGameFSM.Instance.m_lstOfAvatar[i];
                }

                m_AllAvatars2_4P.Add(myGO);
            }

            for (int i = 5; i < CGameFSM.Instance.m_lstOfAvatar.Count; i++)
            {
                GameObject myGO = Instantiate(m_Avatar1_4P);
                myGO.transform.SetParent(m_AvatarParaent3_4P.transform);
                myGO.transform.localScale = Vector3.one;
                Vector3 myVector3Position = myGO.transform.localPosition;
                myGO.transform.localPosition = new Vector3(myVector3Position.x, myVector3Position.y, 0.0f);

                if (CGameFSM.Instance.m_lstOfAvatar.Count > i)
                {
                    CProfDislaypic chooseButton = myGO.GetComponent<CProfDislaypic>();
                    chooseButton.m_AvatarID = i;
                    chooseButton.m_chooseProfilePic.gameObject.SetActive(true);
                    chooseButton.m_chooseProfilePic.sprite = CGameFSM.Instance.m_lstOfAvatar[i];
                }

                m_AllAvatars3_4P.Add(myGO);
            }

            // All three opponent slots start with a blank name and the first avatar until
            // AssigningNamesAndPic fills them.
            opponentName1.text = " ";
            opponentPic1.GetComponent<Image>().sprite = CGameFSM.Instance.m_lstOfAvatar[0];

            opponentName2.text = " ";
            opponentPic2.GetComponent<Image>().sprite = CGameFSM.Instance.m_lstOfAvatar[0];
            
            opponentName3.text = " ";
            opponentPic3.GetComponent<Image>().sprite = CGameFSM.Instance.m_lstOfAvatar[0];

            // The local player's name, font and picture follow the same Facebook-or-guest rule as
            // the two-player panel.
            if (ObscuredPrefs.HasKey("FB_ID") == true)
            {
                playerPicSprite.gameObject.SetActive(true);
                playerPicSprite.GetComponent<Image>().sprite = CGameFSM.Instance.DataManager.m_FBSprite;
                playerName.text = CGameFSM.Instance.DataManager.m_userProfile.GetPlayerName(CGameFSM.Instance.DataManager.m_userProfile.m_strPlayerName);
                playerName.font = CGameFSM.Instance.SemiBoldEnglish;
            }
            else
            {
                if (CGameSoundManager.s_SoundManager.m_Englishlang == true)
                {
                    playerName.font = CGameFSM.Instance.SemiBoldEnglish;
                }
                else
                {
                    playerName.font = CGameFSM.Instance.Hindi;
                }
                playerName.text = CGameFSM.Instance.DataManager.m_userProfile.GetPlayerName(CGameFSM.Instance.playerName);
                playerPicSprite.gameObject.SetActive(true);
                playerPicSprite.GetComponent<Image>().sprite = CGameFSM.Instance.GetProfilePicForID(CGameFSM.Instance.DataManager.m_userProfile.m_ProfilePictureID);
            }

        }
        // The one-shot flags are re-armed last, so a new match can log its event and fetch its
        // Facebook images again.
        sendMatchFoundSwerve = true;
      loadFbImagePic1 = true;
        loadFbImagePic2 = true;
        loadFbImagePic3 = true;
        
    }

    /// <summary>
    /// Tears down the clones made by Init. DestroyImmediate removes them at once rather than at
    /// frame end, and the lists are then cleared so a later DeInit does nothing extra.
    /// </summary>
    public override void DeInit()
    {
        base.DeInit();
        
        for (int i = 0; i < m_AllAvatars.Count; i++)
            DestroyImmediate(m_AllAvatars[i]);
        for (int i = 0; i < m_AllAvatars1_4P.Count; i++)
            DestroyImmediate(m_AllAvatars1_4P[i]);
        for (int i = 0; i < m_AllAvatars2_4P.Count; i++)
            DestroyImmediate(m_AllAvatars2_4P[i]);
        for (int i = 0; i < m_AllAvatars3_4P.Count; i++)
            DestroyImmediate(m_AllAvatars3_4P[i]);

        m_AllAvatars.Clear();
        m_AllAvatars1_4P.Clear();
        m_AllAvatars2_4P.Clear();
        m_AllAvatars3_4P.Clear();
    }
    
    /// <summary>
    /// Adds nothing beyond the base page update; the matchmaking logic runs in Update.
    /// </summary>
    protected override void OnGameUpdate(float a_fDeltaTime) 
    {
        base.OnGameUpdate(a_fDeltaTime);
    }

    /// <summary>
    /// Unity calls this each frame whether or not the page is shown, so all work is gated on the
    /// matchmaking page being active.
    /// </summary>
    private void Update()
    {
        if(RI_UIManager.Instance.GetPagebyID(EUIPageId.MATCHMAKINGMENU_PAGE).Active == true )
        {
            // While the refocus flag is set, the loading page covers the screen and everything
            // below is skipped, which pauses both countdowns. After 12 seconds the search is
            // abandoned and the player returns to the multiplayer menu.
            if(CGameFSM.Instance.showLoadingOnGameRefocus == true)
            {
                if(RI_UIManager.Instance.GetPagebyID(EUIPageId.LOADING_PAGE).Active == false)
                {
                    RI_UIManager.Instance.ShowPage(EUIPageId.LOADING_PAGE);
                }

                showLoadingOnGameRefocusCounter = showLoadingOnGameRefocusCounter + Time.deltaTime;
                if(showLoadingOnGameRefocusCounter > 12.0f)
                {
                    showLoadingOnGameRefocusCounter = 0.0f;
                    CGameFSM.Instance.showLoadingOnGameRefocus = false;
                    CGameFSM.Instance.photonNetworkManager.LeaveRoom();
                    CGameFSM.Instance.ChangeToMultiPlayerMenu();
                }
                return;
            }
            // Two-player flow: refresh the local name, react to match found, run or stop the
            // countdown, then fill the single opponent slot.
            if (GameSettings.m_NoOfPlayer == GameSettings.NoOfPlayer.TwoPlayer)
            {
                // The local name and font are rewritten every frame with the same rules as Init,
                // so profile data that arrives late still shows.
                if (ObscuredPrefs.HasKey("FB_ID") == true)
                {
                    playerName2Panel.text = CGameFSM.Instance.DataManager.m_userProfile.GetPlayerName(CGameFSM.Instance.DataManager.m_userProfile.m_strPlayerName);
                    playerName2Panel.font = CGameFSM.Instance.SemiBoldEnglish;
                }
                else
                {
                    if (CGameSoundManager.s_SoundManager.m_Englishlang == true)
                    {
                        playerName2Panel.font = CGameFSM.Instance.SemiBoldEnglish;
                    }
                    else
                    {
                        playerName2Panel.font = CGameFSM.Instance.Hindi;
                    }
                    playerName2Panel.text = CGameFSM.Instance.DataManager.m_userProfile.GetPlayerName(CGameFSM.Instance.playerName);
                }

                // The time taken is what the countdown used up. With timeCounter2Panel at 16.4 it
                // is 8.6, logged as 8 after the int cast.
                if (CGameFSM.Instance.matchFoundStopTimer == true)
                {
                    CGameFSM.Instance.timeTakenToSearchOpp = TotalTime - timeCounter2Panel;
                    // Runs once per visit: it reveals the opponent picture, hides the scroller and
                    // logs the match-found event. The event name depends on speed mode and carries
                    // level + 1, coins, player count, bid amount and search seconds.
                    if (sendMatchFoundSwerve == true)
                    {
                        opponent1Pic2Panel.gameObject.SetActive(true);
                        m_AvatarParaent.gameObject.SetActive(false);
                        
                        sendMatchFoundSwerve = false;

                        Dictionary<String, object> hm = new Dictionary<string, object>();
                        hm.Add("level", CGameFSM.Instance.DataManager.m_userProfile.m_Level + 1);
                        hm.Add("tier2", CGameFSM.Instance.DataManager.m_userProfile.m_Coins);
                        hm.Add("context", GameSettings.m_NoOfPlayer);
                        hm.Add("tier4", GameSettings.bidRoomData.RoomBidAmount);
                        hm.Add("tier3", (int)CGameFSM.Instance.timeTakenToSearchOpp);
                        if (CGameFSM.Instance.speedLudoIsOn == false)
                        {
                            CGameFSM.Instance.DataManager.LogSwrveAction("action.onmu_cl.match_found", hm);
                        }
                        else
                        {
                            CGameFSM.Instance.DataManager.LogSwrveAction("action.onmu_sl.match_found", hm);
                        }

                        Utils.logObject(hm);
                    }

                    noMatchFound2Panel.text = ScriptLocalization.MatchFoundText;
                }


                // In two-player mode the search countdown runs only while loadGame is false; once
                // the game is loading, the start countdown takes over below.
                if (CGameFSM.Instance.photonNetworkManager.loadGame == false)
                {
                    timeCounter2Panel = timeCounter2Panel - Time.deltaTime;

                    // Only the master client adds a bot, and only once: findingABot blocks
                    // repeats. One bot with avatar 0 to 9 (upper bound excluded) is queued, the
                    // room is closed so no one else joins, and both load flags are set so the next
                    // frame shows match found and the start countdown.
                    if (CGameFSM.Instance.photonNetworkManager.IsMasterClient() == true && timeCounter2Panel < botFindTimer && CGameFSM.Instance.findingABot == false)
                    {
                        CGameFSM.Instance.findingABot = true;
                        CGameFSM.Instance.photonNetworkManager.loadGame = true;
                        CGameFSM.Instance.matchFoundStopTimer = true;
                        CGameFSM.Instance.numberOfBots = 1;

                        CGameFSM.BotData myBotData = new CGameFSM.BotData();
                        myBotData.name = CGameFSM.Instance.GetRandomOnlineBotName();
                        myBotData.avatarId = UnityEngine.Random.Range(0, 10);
                        CGameFSM.Instance.m_lstOfBots.Add(myBotData);

                        CGameFSM.Instance.photonNetworkManager.CloseTheRoom();
                        opponent1Pic2Panel.gameObject.SetActive(true);
                        m_AvatarParaent.gameObject.SetActive(false);
                    }

                    // Below zero the timer frame is hidden and the no-match text shown, which
                    // gives a short grace period before leaving.
                    if (timeCounter2Panel < 0)
                    {
                        timeString2Panel.transform.parent.gameObject.SetActive(false);
                        noMatchFound2Panel.text = ScriptLocalization.NoMatchFoundText;

                    }

                    // Two seconds past zero the search is logged as failed (with the reroll count
                    // instead of search time), the room is left and the multiplayer menu opens.
                    if (timeCounter2Panel < -2)
                    {
                        Dictionary<String, object> hm = new Dictionary<string, object>();
                        hm.Add("level", CGameFSM.Instance.DataManager.m_userProfile.m_Level + 1);
                        hm.Add("tier2", CGameFSM.Instance.DataManager.m_userProfile.m_Coins);
                        hm.Add("tier3", CGameFSM.Instance.DataManager.m_userProfile.m_noOfReroll);
                        hm.Add("context", GameSettings.m_NoOfPlayer);
                        hm.Add("tier4", GameSettings.bidRoomData.RoomBidAmount);
                        if (CGameFSM.Instance.speedLudoIsOn == false)
                        {
                            CGameFSM.Instance.DataManager.LogSwrveAction("action.onmu_cl.nomatchfound", hm);
                        }
                        else
                        {
                            CGameFSM.Instance.DataManager.LogSwrveAction("action.onmu_sl.nomatchfound", hm);
                        }
                        CGameFSM.Instance.photonNetworkManager.LeaveRoom();
                        CGameFSM.Instance.ChangeToMultiPlayerMenu();
                    }

                    // The cast truncates, so 7.9 seconds shows "7 s".
                    timeString2Panel.text = ((int)timeCounter2Panel).ToString() + " s";
                }
                else
                {
                    // Start countdown; with truncation, 4.98 shows "4". The search label is
                    // blanked while it runs.
                    gameStartTimerText.gameObject.SetActive(true);
                    gameStartTimer -= Time.deltaTime;
                    gameStartTimerText.text = ((int)gameStartTimer).ToString();
                    timeString2Panel.text = " ";
                }

                // A second connected player means a real opponent at idListDisplay[1]. A picture
                // id longer than three characters is treated as a Facebook user id and fetched
                // once. A shorter one is parsed as an avatar id, and if parsing fails TryParse
                // leaves 0.
                if (CGameFSM.Instance.photonNetworkManager.GetPlayerCountsConnected() > 1)
                {
                    backButton2Player.GetComponent<Button>().interactable = false;
                    string url = CGameFSM.Instance.photonNetworkManager.GetPlayerPicId(CGameFSM.Instance.photonNetworkManager.idListDisplay[1]);
                    opponent1Name2Panel.text = CGameFSM.Instance.photonNetworkManager.GetPlayerName(CGameFSM.Instance.photonNetworkManager.idListDisplay[1]);
                    if (url.Length > 3)
                    {
                        if (loadFbImagePic1 == true)
                        {
                            loadFbImagePic1 = false;
                            Facebook.instance.fetchProfileImageForUserId(url, gotProfileImage2PlayerOppPic);
                        }
                    }
                    else
                    {
                        Int32.TryParse(url, out int profilePicId);
                        opponent1Pic2Panel.GetComponent<Image>().sprite = CGameFSM.Instance.GetProfilePicForID(profilePicId);
                    }
                }
                else
                {
                    // Without a second player, a pending bot search shows bot 0 once and locks the
                    // back button. Otherwise the slot returns to the placeholder and the Facebook
                    // fetch is re-armed in case someone joins later.
                    if (CGameFSM.Instance.findingABot == true)
                    {
                        if (botFound == false)
                        {
                            backButton2Player.GetComponent<Button>().interactable = false;
                            botFound = true;
                            opponent1Name2Panel.text = CGameFSM.Instance.m_lstOfBots[0].name;
                            opponent1Pic2Panel.GetComponent<Image>().sprite = CGameFSM.Instance.GetProfilePicForID(CGameFSM.Instance.m_lstOfBots[0].avatarId);
                        }
                    }
                    else
                    {
                        backButton2Player.GetComponent<Button>().interactable = true;
                        loadFbImagePic1 = true;
                        opponent1Name2Panel.text = " ";
                        opponent1Pic2Panel.GetComponent<Image>().sprite = CGameFSM.Instance.m_lstOfAvatar[0];
                    }
                }
            }
            else
            {
                // Four-player flow: the start countdown runs once loadGame is set, but unlike
                // two-player mode the search countdown below stops on matchFoundStopTimer.
                if (CGameFSM.Instance.photonNetworkManager.loadGame == true)
                {
                    gameStartTimerText4Player.gameObject.SetActive(true);
                    gameStartTimer -= Time.deltaTime;
                    gameStartTimerText4Player.text = ((int)gameStartTimer).ToString();
                    timeString.text = " ";
                }

                if (CGameFSM.Instance.matchFoundStopTimer == true)
                {
                    // Non-master clients reveal all three opponent slots every frame while the
                    // match is marked found, because their slots are filled from data sent by
                    // others.
                    if (CGameFSM.Instance.photonNetworkManager.IsMasterClient() == false)
                    {
                        opponentPic1.gameObject.SetActive(true);
                        opponentPic2.gameObject.SetActive(true);
                        opponentPic3.gameObject.SetActive(true);
                        m_AvatarParaent1_4P.gameObject.SetActive(false);
                        m_AvatarParaent2_4P.gameObject.SetActive(false);
                        m_AvatarParaent3_4P.gameObject.SetActive(false);
                    }

                    // Same search-time calculation and one-shot match-found event as the
                    // two-player panel, using the four-player countdown.
                    CGameFSM.Instance.timeTakenToSearchOpp = TotalTime - timeCounter;
                    if (sendMatchFoundSwerve == true)
                    {
                        opponentPic1.gameObject.SetActive(true);
                        opponentPic2.gameObject.SetActive(true);
                        opponentPic3.gameObject.SetActive(true);
                        m_AvatarParaent1_4P.gameObject.SetActive(false);
                        m_AvatarParaent2_4P.gameObject.SetActive(false);
                        m_AvatarParaent3_4P.gameObject.SetActive(false);

                        sendMatchFoundSwerve = false;

                        Dictionary<String, object> hm = new Dictionary<string, object>();
                        hm.Add("level", CGameFSM.Instance.DataManager.m_userProfile.m_Level + 1);
                        hm.Add("tier2", CGameFSM.Instance.DataManager.m_userProfile.m_Coins);
                        hm.Add("context", GameSettings.m_NoOfPlayer);
                        hm.Add("tier4", GameSettings.bidRoomData.RoomBidAmount);
                        hm.Add("tier3", (int)CGameFSM.Instance.timeTakenToSearchOpp);
                        if (CGameFSM.Instance.speedLudoIsOn == false)
                        {
                            CGameFSM.Instance.DataManager.LogSwrveAction("action.onmu_cl.match_found", hm);
                        }
                        else
                        {
                            CGameFSM.Instance.DataManager.LogSwrveAction("action.onmu_sl.match_found", hm);
                        }

                        Utils.logObject(hm);
                    }
                    noMatchFound.text = ScriptLocalization.MatchFoundText;
                    timeString.text = " ";

                }

                if (CGameFSM.Instance.matchFoundStopTimer == false)
                {
                    timeCounter = timeCounter - Time.deltaTime;

                    // Only a master client that has not changed since Init starts the bot search.
                    // The bot count is the empty seats, so with 2 connected numberOfBots is 4 - 2
                    // = 2. The room is closed, and AssigningNamesAndPic creates the bot data.
                    if (CGameFSM.Instance.photonNetworkManager.IsMasterClient() == true &&
                    CGameFSM.Instance.isMasterClientSwitched == false &&
                    timeCounter < botFindTimer && CGameFSM.Instance.findingABot == false)
                    {
                        CGameFSM.Instance.findingABot = true;

                        CGameFSM.Instance.numberOfBots = 4 - CGameFSM.Instance.photonNetworkManager.GetPlayerCountsConnected();
                        CGameFSM.Instance.photonNetworkManager.CloseTheRoom();
                    }

                    // Timeout works as in two-player mode, except rejoin attempts are also
                    // switched off before the room is left.
                    if (timeCounter < 0)
                    {
                        timeString.transform.parent.gameObject.SetActive(false);
                        noMatchFound.text = ScriptLocalization.NoMatchFoundText;
                    }

                    if (timeCounter < -2)
                    {
                        Dictionary<String, object> hm = new Dictionary<string, object>();
                        hm.Add("level", CGameFSM.Instance.DataManager.m_userProfile.m_Level + 1);
                        hm.Add("tier2", CGameFSM.Instance.DataManager.m_userProfile.m_Coins);
                        hm.Add("tier3", CGameFSM.Instance.DataManager.m_userProfile.m_noOfReroll);
                        hm.Add("context", GameSettings.m_NoOfPlayer);
                        hm.Add("tier4", GameSettings.bidRoomData.RoomBidAmount);
                        if (CGameFSM.Instance.speedLudoIsOn == false)
                        {
                            CGameFSM.Instance.DataManager.LogSwrveAction("action.onmu_cl.nomatchfound", hm);
                        }
                        else
                        {
                            CGameFSM.Instance.DataManager.LogSwrveAction("action.onmu_sl.nomatchfound", hm);
                        }

                        CGameFSM.Instance.photonNetworkManager.tryToAttemptRejoin = false;
                        CGameFSM.Instance.photonNetworkManager.LeaveRoom();
                        CGameFSM.Instance.ChangeToMultiPlayerMenu();
                    }

                    // Truncated like the two-player label, so 12.3 seconds shows "12 s".
                    timeString.text = ((int)timeCounter).ToString() + " s";
                }
            }
            // Slots are refreshed every frame in both modes. Any bot flag raised synchronously
            // inside this call is handled by the check just below in the same frame.
            AssigningNamesAndPic();

            // The flag is cleared before the call, so StartOnlineMultiplayerBotGame runs once for
            // each time a bot fill completes.
            if (sendOtherPlayerMessageInBotGame == true)
            {
               sendOtherPlayerMessageInBotGame = false;
                CGameFSM.Instance.photonNetworkManager.StartOnlineMultiplayerBotGame();
            }
        }
        
    }

    /// <summary>
    /// Cancels matchmaking from the back button. The leaving message is sent while still in the
    /// room, and both rejoin flags are switched off before LeaveRoom so leaving is not treated as a
    /// dropped connection.
    /// </summary>
    public void OnBackClick()
    {
        CGameFSM.Instance.photonNetworkManager.SendLeavingMatchmakingMessage();
        CGameFSM.Instance.m_SoundManager.PlaySound(SoundType.ButtonPressed, 1f, 1f);
        CGameFSM.Instance.photonNetworkManager.tryToAttemptRejoin = false;
        CGameFSM.Instance.photonNetworkManager.dontCheckForRejoin = true;
        CGameFSM.Instance.photonNetworkManager.LeaveRoom();
        CGameFSM.Instance.ChangeToMultiPlayerMenu();
    }

    //Here all the 4 player Avatares are assigned 
    //*Note the Avatars are in order acc. to there turns
    private void AssigningNamesAndPic()
    {
        // Slots depend on the connected count: 1 means alone, and 2 to 4 fill slots from
        // idListDisplay[1] to [3], with bots added to the rest. Any other count leaves the slots
        // unchanged.
        if (CGameFSM.Instance.photonNetworkManager.GetPlayerCountsConnected() == 1)
        {
            // Once a bot search starts, the back button stays disabled and bots are created only
            // while botFound is false.
            if (CGameFSM.Instance.findingABot == true)
            {
                backButton4Player.GetComponent<Button>().interactable = false;
                if (botFound == false)
                {
                    // Bot avatars come from indexes 1 to Count - 2, because integer Random.Range
                    // excludes its upper bound; with 20 avatars that is 1 to 18.
                    if (GameSettings.m_NoOfPlayer == GameSettings.NoOfPlayer.TwoPlayer)
                    {
                        CGameFSM.Instance.numberOfBots = 1;

                        CGameFSM.BotData myBotData = new CGameFSM.BotData();
                        myBotData.name = CGameFSM.Instance.GetRandomOnlineBotName();
                        myBotData.avatarId = UnityEngine.Random.Range(1, CGameFSM.Instance.m_lstOfAvatar.Count - 1);
                        CGameFSM.Instance.m_lstOfBots.Add(myBotData);

                        opponentName1.text = CGameFSM.Instance.m_lstOfBots[0].name;
                        opponentPic1.GetComponent<Image>().sprite = CGameFSM.Instance.m_lstOfAvatar[CGameFSM.Instance.m_lstOfBots[0].avatarId];
                        botFound = true;
                    }
                    // Three bots for an empty four-player room. Slot 1 shows at once, slot 2 after
                    // a random 0 to 1.5 seconds, and slot 3 after another 0 to 1.5 seconds, so the
                    // players do not all appear together.
                    if (GameSettings.m_NoOfPlayer == GameSettings.NoOfPlayer.FourPlayer)
                    {
                        botFound = true;
                        CGameFSM.Instance.numberOfBots = 3;
                        for (int i = 0; i < CGameFSM.Instance.numberOfBots; i++)
                        {
                            CGameFSM.BotData myBotData = new CGameFSM.BotData();
                            myBotData.name = CGameFSM.Instance.GetRandomOnlineBotName();
                            myBotData.avatarId = UnityEngine.Random.Range(1, CGameFSM.Instance.m_lstOfAvatar.Count - 1);
                            CGameFSM.Instance.m_lstOfBots.Add(myBotData);
                        }

                        if (CGameFSM.Instance.numberOfBots == 3)
                        {
                            opponentName1.text = CGameFSM.Instance.m_lstOfBots[0].name;
                            opponentPic1.GetComponent<Image>().sprite = CGameFSM.Instance.m_lstOfAvatar[CGameFSM.Instance.m_lstOfBots[0].avatarId];
                            opponentPic1.gameObject.SetActive(true);
                            m_AvatarParaent1_4P.gameObject.SetActive(false);


                            // The second delay is added to the first: 0.8 and then 1.1 give slots
                            // at 0.8 and 1.9 seconds. Only the last callback sets the load flags
                            // and asks for the bot-game message.
                            float BotTime2 = UnityEngine.Random.Range(0.0f, 1.5f);
                            LeanTween.delayedCall(BotTime2, () =>
                            {
                                opponentName2.text = CGameFSM.Instance.m_lstOfBots[1].name;
                                opponentPic2.GetComponent<Image>().sprite = CGameFSM.Instance.m_lstOfAvatar[CGameFSM.Instance.m_lstOfBots[1].avatarId];
                                opponentPic2.gameObject.SetActive(true);
                                m_AvatarParaent2_4P.gameObject.SetActive(false);
                            });

                            BotTime2 += UnityEngine.Random.Range(0.0f, 1.5f);
                            LeanTween.delayedCall(BotTime2, () =>
                            {
                                opponentName3.text = CGameFSM.Instance.m_lstOfBots[2].name;
                                opponentPic3.GetComponent<Image>().sprite = CGameFSM.Instance.m_lstOfAvatar[CGameFSM.Instance.m_lstOfBots[2].avatarId];
                                opponentPic3.gameObject.SetActive(true);
                                m_AvatarParaent3_4P.gameObject.SetActive(false);

                                CGameFSM.Instance.photonNetworkManager.loadGame = true;
                                CGameFSM.Instance.matchFoundStopTimer = true;

                                sendOtherPlayerMessageInBotGame = true;
                            });

                        }
                    }
                }
            }

            else
            {
                backButton4Player.GetComponent<Button>().interactable = true;
                opponentName1.text = " ";
                opponentName2.text = " ";
                opponentName3.text = " ";

                opponentPic1.gameObject.SetActive(false);
                opponentPic2.gameObject.SetActive(false);
                opponentPic3.gameObject.SetActive(false);
                m_AvatarParaent1_4P.gameObject.SetActive(true);
                m_AvatarParaent2_4P.gameObject.SetActive(true);
                m_AvatarParaent3_4P.gameObject.SetActive(true);
            }
        }
        else if (CGameFSM.Instance.photonNetworkManager.GetPlayerCountsConnected() == 2)
        {
            backButton4Player.GetComponent<Button>().interactable = false;
            opponentName1.text = CGameFSM.Instance.photonNetworkManager.GetPlayerName(CGameFSM.Instance.photonNetworkManager.idListDisplay[1]);
            opponentPic1.gameObject.SetActive(true);
            m_AvatarParaent1_4P.gameObject.SetActive(false);

            string url = CGameFSM.Instance.photonNetworkManager.GetPlayerPicId(CGameFSM.Instance.photonNetworkManager.idListDisplay[1]);
            if (url.Length > 3)
            {
                if (loadFbImagePic1 == true)
                {
                    loadFbImagePic1 = false;
                    Facebook.instance.fetchProfileImageForUserId(url, gotProfileImage4PlayerOppPic1);
                }
            }
            else
            {
                // A numeric id re-arms the Facebook fetch, so a later Facebook id for this slot is
                // still requested.
                loadFbImagePic1 = true;
                Int32.TryParse(url, out int profilePicId);
                opponentPic1.GetComponent<Image>().sprite = CGameFSM.Instance.GetProfilePicForID(profilePicId);
            }

            // Opponent 2
            if (CGameFSM.Instance.photonNetworkManager.IsMasterClient() == false && CGameFSM.Instance.startOnlineBotGame == true)
            {
                opponentName2.text = CGameFSM.Instance.m_lstOfBots[0].name;
                opponentPic2.GetComponent<Image>().sprite = CGameFSM.Instance.m_lstOfAvatar[CGameFSM.Instance.m_lstOfBots[0].avatarId];
                opponentPic2.gameObject.SetActive(true);
                m_AvatarParaent2_4P.gameObject.SetActive(false);

                LeanTween.delayedCall(1.0f, () =>
                {
                    opponentName3.text = CGameFSM.Instance.m_lstOfBots[1].name;
                    opponentPic3.GetComponent<Image>().sprite = CGameFSM.Instance.m_lstOfAvatar[CGameFSM.Instance.m_lstOfBots[1].avatarId];

                    CGameFSM.Instance.photonNetworkManager.loadGame = true;
                    CGameFSM.Instance.matchFoundStopTimer = true;

                    opponentPic3.gameObject.SetActive(true);
                    m_AvatarParaent3_4P.gameObject.SetActive(false);
                });
            }
            else
            {
                // On the master, two bots are created once. Slot 2 appears after 1 to 3 seconds,
                // slot 3 after another 1 to 3 seconds, and the load flags follow 1.5 seconds after
                // that. For example, delays of 2.0 and 1.5 show slots at 2.0 and 3.5 seconds and
                // start loading at 5.0.
                if (CGameFSM.Instance.findingABot == true)
                {
                    if (botFound == false)
                    {
                        // A two-player room never needs bots on this path, so only a log line is
                        // written.
                        if (GameSettings.m_NoOfPlayer == GameSettings.NoOfPlayer.TwoPlayer)
                        {
                            Debug.Log("ERROR BOT NOT NEEDED");
                        }
                        if (GameSettings.m_NoOfPlayer == GameSettings.NoOfPlayer.FourPlayer)
                        {
                            botFound = true;
                            CGameFSM.Instance.numberOfBots = 2;
                            for (int i = 0; i < CGameFSM.Instance.numberOfBots; i++)
                            {
                                CGameFSM.BotData myBotData = new CGameFSM.BotData();
                                myBotData.name = CGameFSM.Instance.GetRandomOnlineBotName();
                                myBotData.avatarId = UnityEngine.Random.Range(1, CGameFSM.Instance.m_lstOfAvatar.Count - 1);
                                CGameFSM.Instance.m_lstOfBots.Add(myBotData);
                            }

                            if (CGameFSM.Instance.numberOfBots == 2)
                            {
                                float BotTime = UnityEngine.Random.Range(1.0f, 3.0f);
                                LeanTween.delayedCall(BotTime, () =>
                                {
                                    opponentName2.text = CGameFSM.Instance.m_lstOfBots[0].name;
                                    opponentPic2.GetComponent<Image>().sprite = CGameFSM.Instance.m_lstOfAvatar[CGameFSM.Instance.m_lstOfBots[0].avatarId];
                                    opponentPic2.gameObject.SetActive(true);
                                    m_AvatarParaent2_4P.gameObject.SetActive(false);
                                });

                                BotTime += UnityEngine.Random.Range(1.0f, 3.0f);
                                LeanTween.delayedCall(BotTime, () =>
                                {
                                    opponentName3.text = CGameFSM.Instance.m_lstOfBots[1].name;
                                    opponentPic3.GetComponent<Image>().sprite = CGameFSM.Instance.m_lstOfAvatar[CGameFSM.Instance.m_lstOfBots[1].avatarId];
                                    opponentPic3.gameObject.SetActive(true);
                                    m_AvatarParaent3_4P.gameObject.SetActive(false);

                                    LeanTween.delayedCall(1.5f, () =>
                                    {
                                        CGameFSM.Instance.photonNetworkManager.loadGame = true;
                                        CGameFSM.Instance.matchFoundStopTimer = true;
                                    });
                                    // The bot-game message is requested when slot 3 appears,
                                    // before the load flags set by the nested 1.5-second call.
                                    sendOtherPlayerMessageInBotGame = true;
                                });
                            }
                        }
                    }
                }
                else
                {
                    opponentName2.text = string.Empty;
                    opponentName3.text = string.Empty;
                    opponentPic2.gameObject.SetActive(false);
                    opponentPic3.gameObject.SetActive(false);
                    m_AvatarParaent2_4P.gameObject.SetActive(true);
                    m_AvatarParaent3_4P.gameObject.SetActive(true);
                }
            }
        }

        else if (CGameFSM.Instance.photonNetworkManager.GetPlayerCountsConnected() == 3)
        {
            backButton4Player.GetComponent<Button>().interactable = false;
            opponentName1.text = CGameFSM.Instance.photonNetworkManager.GetPlayerName(CGameFSM.Instance.photonNetworkManager.idListDisplay[1]);

            string url = CGameFSM.Instance.photonNetworkManager.GetPlayerPicId(CGameFSM.Instance.photonNetworkManager.idListDisplay[1]);

            opponentPic1.gameObject.SetActive(true);
            opponentPic2.gameObject.SetActive(true);
            m_AvatarParaent1_4P.gameObject.SetActive(false);

            if (url.Length > 3)
            {
                if (loadFbImagePic1 == true)
                {
                    loadFbImagePic1 = false;
                    Facebook.instance.fetchProfileImageForUserId(url, gotProfileImage4PlayerOppPic1);
                }
            }
            else
            {
                loadFbImagePic1 = true;
                Int32.TryParse(url, out int profilePicId);
                opponentPic1.GetComponent<Image>().sprite = CGameFSM.Instance.GetProfilePicForID(profilePicId);
            }

            m_AvatarParaent2_4P.gameObject.SetActive(false);
            opponentName2.text = CGameFSM.Instance.photonNetworkManager.GetPlayerName(CGameFSM.Instance.photonNetworkManager.idListDisplay[2]);
            url = CGameFSM.Instance.photonNetworkManager.GetPlayerPicId(CGameFSM.Instance.photonNetworkManager.idListDisplay[2]);
            if (url.Length > 3)
            {
                if (loadFbImagePic2 == true)
                {
                    loadFbImagePic2 = false;
                    Facebook.instance.fetchProfileImageForUserId(url, gotProfileImage4PlayerOppPic2);
                }
            }
            else
            {
                loadFbImagePic2 = true;
                Int32.TryParse(url, out int profilePicId);
                opponentPic2.GetComponent<Image>().sprite = CGameFSM.Instance.GetProfilePicForID(profilePicId);
            }
            // Opponent 3
            if (CGameFSM.Instance.photonNetworkManager.IsMasterClient() == false && CGameFSM.Instance.startOnlineBotGame == true)
            {

                m_AvatarParaent3_4P.gameObject.SetActive(false);
                opponentName3.text = CGameFSM.Instance.m_lstOfBots[0].name;
                opponentPic3.GetComponent<Image>().sprite = CGameFSM.Instance.m_lstOfAvatar[CGameFSM.Instance.m_lstOfBots[0].avatarId];
                CGameFSM.Instance.photonNetworkManager.loadGame = true;
                CGameFSM.Instance.matchFoundStopTimer = true;
            }
            else
            {
                // On the master, one bot fills slot 3 right away, and both load flags and the
                // bot-game message are raised in this same call.
                if (CGameFSM.Instance.findingABot == true)
                {
                    if (botFound == false)
                    {
                        if (GameSettings.m_NoOfPlayer == GameSettings.NoOfPlayer.TwoPlayer)
                        {
                            Debug.Log("ERROR BOT NOT NEEDED");
                        }
                        if (GameSettings.m_NoOfPlayer == GameSettings.NoOfPlayer.FourPlayer)
                        {
                            botFound = true;
                            CGameFSM.Instance.numberOfBots = 1;
                            for (int i = 0; i < CGameFSM.Instance.numberOfBots; i++)
                            {
                                CGameFSM.BotData myBotData = new CGameFSM.BotData();
                                myBotData.name = CGameFSM.Instance.GetRandomOnlineBotName();
                                myBotData.avatarId = UnityEngine.Random.Range(1, CGameFSM.Instance.m_lstOfAvatar.Count - 1);
                                CGameFSM.Instance.m_lstOfBots.Add(myBotData);
                            }

                            if (CGameFSM.Instance.numberOfBots == 1)
                            {
                                opponentName3.text = CGameFSM.Instance.m_lstOfBots[0].name;
                                opponentPic3.GetComponent<Image>().sprite = CGameFSM.Instance.m_lstOfAvatar[CGameFSM.Instance.m_lstOfBots[0].avatarId];
                                opponentPic3.gameObject.SetActive(true);
                                m_AvatarParaent3_4P.gameObject.SetActive(false);

                                CGameFSM.Instance.photonNetworkManager.loadGame = true;
                                CGameFSM.Instance.matchFoundStopTimer = true;
                                sendOtherPlayerMessageInBotGame = true;
                            }
                        }
                    }
                }
                else
                {
                    opponentPic3.gameObject.SetActive(false);
                    m_AvatarParaent3_4P.gameObject.SetActive(true);
                    opponentName3.text = string.Empty;
                }
            }
        }
        else if (CGameFSM.Instance.photonNetworkManager.GetPlayerCountsConnected() == 4)
        {
            backButton4Player.GetComponent<Button>().interactable = false;
            opponentPic3.gameObject.SetActive(true);
            m_AvatarParaent1_4P.gameObject.SetActive(false);
            m_AvatarParaent2_4P.gameObject.SetActive(false);
            m_AvatarParaent3_4P.gameObject.SetActive(false);

            opponentName1.text = CGameFSM.Instance.photonNetworkManager.GetPlayerName(CGameFSM.Instance.photonNetworkManager.idListDisplay[1]);
            string url = CGameFSM.Instance.photonNetworkManager.GetPlayerPicId(CGameFSM.Instance.photonNetworkManager.idListDisplay[1]);
            if (url.Length > 3)
            {
                if (loadFbImagePic1 == true)
                {
                    loadFbImagePic1 = false;
                    Facebook.instance.fetchProfileImageForUserId(url, gotProfileImage4PlayerOppPic1);
                }
            }
            else
            {
                loadFbImagePic1 = false;
                Int32.TryParse(url, out int profilePicId);
                opponentPic1.GetComponent<Image>().sprite = CGameFSM.Instance.GetProfilePicForID(profilePicId);
            }

            opponentName2.text = CGameFSM.Instance.photonNetworkManager.GetPlayerName(CGameFSM.Instance.photonNetworkManager.idListDisplay[2]);
            url = CGameFSM.Instance.photonNetworkManager.GetPlayerPicId(CGameFSM.Instance.photonNetworkManager.idListDisplay[2]);
            if (url.Length > 3)
            {
                if (loadFbImagePic2 == true)
                {
                    loadFbImagePic2 = false;
                    Facebook.instance.fetchProfileImageForUserId(url, gotProfileImage4PlayerOppPic2);
                }
            }
            else
            {
                loadFbImagePic2 = false;
                Int32.TryParse(url, out int profilePicId);
                opponentPic2.GetComponent<Image>().sprite = CGameFSM.Instance.GetProfilePicForID(profilePicId);
            }

            opponentName3.text = CGameFSM.Instance.photonNetworkManager.GetPlayerName(CGameFSM.Instance.photonNetworkManager.idListDisplay[3]);
            url = CGameFSM.Instance.photonNetworkManager.GetPlayerPicId(CGameFSM.Instance.photonNetworkManager.idListDisplay[3]);
            if (url.Length > 3)
            {
                if (loadFbImagePic3 == true)
                {
                    loadFbImagePic3 = false;
                    Facebook.instance.fetchProfileImageForUserId(url, gotProfileImage4PlayerOppPic3);
                }
                opponentPic3.GetComponent<Image>().sprite = CGameFSM.Instance.m_lstOfAvatar[0];
            }
            else
            {
                loadFbImagePic3 = true;
                Int32.TryParse(url, out int profilePicId);
                opponentPic3.GetComponent<Image>().sprite = CGameFSM.Instance.GetProfilePicForID(profilePicId);
            }
        }
    }

    /// <summary>
    /// Returns the page to searching after a player leaves during matchmaking. It clears
    /// matchFoundStopTimer, hides the start countdowns, shows the search timers and redraws the
    /// local player and placeholder opponents. It does not reset either search countdown, loadGame
    /// or the bot flags, so the search continues with the time already used.
    /// </summary>
    public void InitPLayerLeft()
    {
        CGameFSM.Instance.matchFoundStopTimer = false;
        gameStartTimerText.gameObject.SetActive(false);
        gameStartTimerText4Player.gameObject.SetActive(false);
        timeString2Panel.transform.parent.gameObject.SetActive(true);
        timeString.transform.parent.gameObject.SetActive(true);

        if (GameSettings.m_NoOfPlayer == GameSettings.NoOfPlayer.TwoPlayer)
        {
            twoPanelObj.SetActive(true);
            opponent1Name2Panel.text = " ";
            if (ObscuredPrefs.HasKey("FB_ID") == true)
            {
                playerPicSprite2Panel.gameObject.SetActive(true);
                playerPicSprite2Panel.GetComponent<Image>().sprite = CGameFSM.Instance.DataManager.m_FBSprite;
                playerName2Panel.text = CGameFSM.Instance.DataManager.m_userProfile.GetPlayerName(CGameFSM.Instance.DataManager.m_userProfile.m_strPlayerName);
                playerName2Panel.font = CGameFSM.Instance.SemiBoldEnglish;
            }
            else
            {
                if (CGameSoundManager.s_SoundManager.m_Englishlang == true)
                {
                    playerName2Panel.font = CGameFSM.Instance.SemiBoldEnglish;
                }
                else
                {
                    playerName2Panel.font = CGameFSM.Instance.Hindi;
                }
                playerName2Panel.text = CGameFSM.Instance.DataManager.m_userProfile.GetPlayerName(CGameFSM.Instance.playerName);
                playerPicSprite2Panel.gameObject.SetActive(true);
                playerPicSprite2Panel.GetComponent<Image>().sprite = CGameFSM.Instance.GetProfilePicForID(CGameFSM.Instance.DataManager.m_userProfile.m_ProfilePictureID);
            }

            opponent1Pic2Panel.GetComponent<Image>().sprite = CGameFSM.Instance.m_lstOfAvatar[0];
        }
        else
        {
            fourPanelObj.SetActive(true);
            opponentName1.text = " ";
            opponentPic1.GetComponent<Image>().sprite = CGameFSM.Instance.m_lstOfAvatar[0];

            opponentName2.text = " ";
            opponentPic2.GetComponent<Image>().sprite = CGameFSM.Instance.m_lstOfAvatar[0];

            opponentName3.text = " ";
            opponentPic3.GetComponent<Image>().sprite = CGameFSM.Instance.m_lstOfAvatar[0];

            if (ObscuredPrefs.HasKey("FB_ID") == true)
            {
                playerPicSprite.gameObject.SetActive(true);
                playerPicSprite.GetComponent<Image>().sprite = CGameFSM.Instance.DataManager.m_FBSprite;
                playerName.text = CGameFSM.Instance.DataManager.m_userProfile.GetPlayerName(CGameFSM.Instance.DataManager.m_userProfile.m_strPlayerName);
                playerName.font = CGameFSM.Instance.SemiBoldEnglish;
            }
            else
            {
                if (CGameSoundManager.s_SoundManager.m_Englishlang == true)
                {
                    playerName.font = CGameFSM.Instance.SemiBoldEnglish;
                }
                else
                {
                    playerName.font = CGameFSM.Instance.Hindi;
                }
                playerName.text = CGameFSM.Instance.DataManager.m_userProfile.GetPlayerName(CGameFSM.Instance.playerName);
                playerPicSprite.gameObject.SetActive(true);
                playerPicSprite.GetComponent<Image>().sprite = CGameFSM.Instance.GetProfilePicForID(CGameFSM.Instance.DataManager.m_userProfile.m_ProfilePictureID);
            }

        }
    }

    //These functions are for the profile pic of opponents
    // IN ALL CASE only one player pic is changed. If no opponent then do nothing.
    void gotProfileImage2PlayerOppPic(Texture2D img)
    {
        Debug.Log("FB Profile Image received");
        Sprite sp = Sprite.Create(img, new Rect(0, 0, img.width, img.height), new Vector2(img.width / 2, img.height / 2));
        opponent1Pic2Panel.gameObject.SetActive(true);
        opponent1Pic2Panel.GetComponent<Image>().sprite = sp;
    }
    /// <summary>
    /// Callback for four-player slot 1, registered only by AssigningNamesAndPic while
    /// loadFbImagePic1 guards repeat requests.
    /// </summary>
    void gotProfileImage4PlayerOppPic1(Texture2D img)
    {
        Debug.Log("FB Profile Image received");
        Sprite sp = Sprite.Create(img, new Rect(0, 0, img.width, img.height), new Vector2(img.width / 2, img.height / 2));
        opponentPic1.gameObject.SetActive(true);
        opponentPic1.GetComponent<Image>().sprite = sp;
    }
    /// <summary>
    /// Callback for four-player slot 2, paired with the loadFbImagePic2 guard.
    /// </summary>
    void gotProfileImage4PlayerOppPic2(Texture2D img)
    {
        Debug.Log("FB Profile Image received");
        Sprite sp = Sprite.Create(img, new Rect(0, 0, img.width, img.height), new Vector2(img.width / 2, img.height / 2));
        opponentPic2.gameObject.SetActive(true);
        opponentPic2.GetComponent<Image>().sprite = sp;
    }
    /// <summary>
    /// Callback for four-player slot 3, paired with the loadFbImagePic3 guard.
    /// </summary>
    void gotProfileImage4PlayerOppPic3(Texture2D img)
    {
        Debug.Log("FB Profile Image received");
        Sprite sp = Sprite.Create(img, new Rect(0, 0, img.width, img.height), new Vector2(img.width / 2, img.height / 2));
        opponentPic3.gameObject.SetActive(true);
        opponentPic3.GetComponent<Image>().sprite = sp;
    }
}
