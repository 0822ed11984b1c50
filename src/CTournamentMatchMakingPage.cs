/*
 * Drives the tournament matchmaking screen: it joins a tournament room, shows a searching
 * countdown with scrolling avatar strips, and fills opponent names and pictures as players
 * connect. Init builds either the two-player or the four-player panel, and Update then polls
 * shared game state every frame: the refocus flag, matchFoundStopTimer,
 * photonNetworkManager.loadGame and the connected player count. When a match is found it logs one
 * analytics action, and when the 40-second search runs out it logs a no-match action, leaves the
 * room and changes page. Opponent pictures come either from a Facebook profile fetch, whose
 * callbacks fill the slots later, or from the built-in avatar list. OnBackClick and InitPLayerLeft
 * are the exit and restart paths.
 */
using System;
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;
using I2.Loc;
using Prime31;
using UnityEngine;
using UnityEngine.UI;

public class CTournamentMatchMakingPage : RI_UIPage
{

    public GameObject backButton2Player;
    public GameObject backButton4Player;
    /// <summary>
    /// Parents for the scrolling avatar strips: one for the two-player panel and three for the
    /// four-player panel, one per opponent slot.
    /// </summary>
    public GameObject m_AvatarParaent, m_AvatarParaent1_4P, m_AvatarParaent2_4P, m_AvatarParaent3_4P;
    /// <summary>
    /// Reallocated in Init, so each list holds only the avatar objects that Init call created for
    /// the matching parent.
    /// </summary>
    public List<GameObject> m_AllAvatars, m_AllAvatars1_4P, m_AllAvatars2_4P, m_AllAvatars3_4P;
    public GameObject m_Avatar, m_Avatar1_4P;
    public Text gameStartTimerText, gameStartTimerText4Player;
    public Text noMatchFound;
    /// <summary>
    /// Search countdowns in seconds for the four-player panel (timeCounter) and the two-player
    /// panel (timeCounter2Panel), and the start countdown shown once loadGame is set; they are
    /// reset in Init and in InitPLayerLeft.
    /// </summary>
    float timeCounter = 40f, timeCounter2Panel = 40f, gameStartTimer = 5f;
    /// <summary>
    /// Armed in Init and cleared the first frame a match is seen, so the match-found analytics
    /// action is logged once per matchmaking session.
    /// </summary>
    bool sendMatchFoundSwerve = true;
    /// <summary>
    /// Search length the countdowns start from; TotalTime minus the remaining counter gives the
    /// seconds spent searching.
    /// </summary>
    private const int TotalTime = 40;
    public Text timeString,timeString2Panel,noMatchFound2Panel;
    public GameObject twoPanelObj, fourPanelObj;
    public GameObject playerPic2Panel;
    public Image playerPicSprite2Panel,opponent1Pic2Panel;
    public Text playerName2Panel,opponent1Name2Panel;
    // Four Panel
    public Image playerPicSprite;
    public Image opponentPic1;
    public Image opponentPic2;
    public Image opponentPic3;
    public Text playerName,opponentName1,opponentName2,opponentName3;
    /// <summary>
    /// One flag per opponent slot so each Facebook image fetch is started only once; only slot 1 is
    /// re-armed outside Init, when the two-player path sees the count fall back to one.
    /// </summary>
    private bool loadFbImagePic1;
    private bool loadFbImagePic2;
    private bool loadFbImagePic3;
    /// <summary>
    /// Seconds spent on the loading page after a refocus; past 12 the search is abandoned.
    /// </summary>
    private float showLoadingOnGameRefocusCounter;
	
    public CTournamentMatchMakingPage()
    {
    }

    /// <summary>
    /// Resets all screen state, starts the room join, and builds the panel for the current player
    /// mode; it must run before Update, which relies on the lists, timers and flags set here.
    /// </summary>
    public override void Init()
    {
        // The status labels take the English semibold font or the Hindi font, following the sound
        // manager's language flag.
        if (CGameSoundManager.s_SoundManager.m_Englishlang)
        {
            noMatchFound.font = CGameFSM.Instance.SemiBoldEnglish;
            noMatchFound2Panel.font = CGameFSM.Instance.SemiBoldEnglish;
        }
        else
        {
            noMatchFound.font = CGameFSM.Instance.Hindi;
            noMatchFound2Panel.font = CGameFSM.Instance.Hindi;
        }
        // reseting loading timer on game refocus
        showLoadingOnGameRefocusCounter = 0;
        // Clearing the shared refocus flag keeps Update from showing the loading page straight
        // away for a refocus that happened before this screen opened.
        CGameFSM.Instance.showLoadingOnGameRefocus = false;
        backButton4Player.GetComponent<Button>().interactable = true;
        backButton2Player.GetComponent<Button>().interactable = true;
        // The mode is set to two-player before the room join and before the branch below reads it.
        GameSettings.m_NoOfPlayer = GameSettings.NoOfPlayer.TwoPlayer;
        // Opponent pictures stay hidden and the avatar strips stay visible until Update sees a
        // match or other players.
        opponent1Pic2Panel.gameObject.SetActive(false);
        opponentPic1.gameObject.SetActive(false);
        opponentPic2.gameObject.SetActive(false);
        opponentPic3.gameObject.SetActive(false);
        m_AvatarParaent.gameObject.SetActive(true);
        m_AvatarParaent1_4P.gameObject.SetActive(true);
        m_AvatarParaent2_4P.gameObject.SetActive(true);
        m_AvatarParaent3_4P.gameObject.SetActive(true);
        CGameFSM.Instance.photonNetworkManager.loadGame = false;
        CGameFSM.Instance.matchFoundStopTimer = false;
        gameStartTimerText.gameObject.SetActive(false);
        gameStartTimerText4Player.gameObject.SetActive(false);
        playerPicSprite2Panel.gameObject.SetActive(false);
        gameStartTimer = 5f;
        Debug.Log("Init Online Match M<aking");
        // The base Init runs after the network and timer flags are cleared, and before the
        // countdown labels are shown again.
        base.Init();
        // Showing Time 2PlayerPanel
        timeCounter = 40;
        timeString2Panel.transform.parent.gameObject.SetActive(true);
        timeString.transform.parent.gameObject.SetActive(true);
        timeCounter2Panel = 40;
        noMatchFound2Panel.text = ScriptLocalization.SearchingText;
        noMatchFound.text = ScriptLocalization.SearchingText;
        playerPicSprite.gameObject.SetActive(false);
		fourPanelObj.SetActive (false);
		twoPanelObj.SetActive (false);
		// The room join starts here, and Update then watches matchFoundStopTimer, loadGame and the
		// player count that this join drives.
		CGameFSM.Instance.photonNetworkManager.JoinRoomTournament ();
        m_AllAvatars = new List<GameObject>();
        m_AllAvatars1_4P = new List<GameObject>();
        m_AllAvatars2_4P = new List<GameObject>();
        m_AllAvatars3_4P = new List<GameObject>();
        Debug.Log("(int)GameSettings.m_NoOfPlayer " + (int)GameSettings.m_NoOfPlayer);
        if (GameSettings.m_NoOfPlayer == GameSettings.NoOfPlayer.TwoPlayer)
        {
            twoPanelObj.SetActive(true);
            // One avatar object is made per sprite in m_lstOfAvatar, and its m_AvatarID is the
            // sprite's index, so with 12 sprites the strip holds ids 0 to 11.
            for (int i = 0; i < CGameFSM.Instance.m_lstOfAvatar.Count; i++)
            {
                var Temp = UnityEngine.Object.Instantiate<GameObject>(m_Avatar);
                Temp.transform.SetParent(m_AvatarParaent.transform);
                Temp.transform.localScale = Vector3.one;
                var pos = Temp.transform.localPosition;
                // Only z is reset to 0 after reparenting, which keeps the object in the canvas
                // plane while x and y are left as they are.
                Temp.transform.localPosition = new Vector3(pos.x, pos.y, 0);
                if (CGameFSM.Instance.m_lstOfAvatar.Count > i)
                {
                    CProfDislaypic profilePic = Temp.GetComponent<CProfDislaypic>();
                    profilePic.m_AvatarID = i;
                    profilePic.m_chooseProfilePic.gameObject.SetActive(true);
                    profilePic.m_chooseProfilePic.sprite = CGameFSM.Instance.m_lstOfAvatar[i];
                }
                m_AllAvatars.Add(Temp);
            }
            playerName2Panel.text = CGameFSM.Instance.DataManager.m_userProfile.GetPlayerName(CGameFSM.Instance.playerName);
            // A single space rather than an empty string is used as the blank opponent name.
            opponent1Name2Panel.text = " ";
            // When an "FB_ID" key is stored, the player's own picture is the Facebook sprite held
            // by DataManager; otherwise it is the built-in avatar for the profile picture id.
            if (ObscuredPrefs.HasKey("FB_ID"))
            {
                playerPicSprite2Panel.gameObject.SetActive(true);
                playerPicSprite2Panel.GetComponent<Image>().sprite = CGameFSM.Instance.DataManager.m_FBSprite;
            }
            else
            {
                playerPicSprite2Panel.gameObject.SetActive(true);
                playerPicSprite2Panel.GetComponent<Image>().sprite = CGameFSM.Instance.GetProfilePicForID(CGameFSM.Instance.DataManager.m_userProfile.m_ProfilePictureID);
            }
            // Avatar 0 is the placeholder opponent picture, which needs m_lstOfAvatar to hold at
            // least one sprite.
            opponent1Pic2Panel.GetComponent<Image>().sprite = CGameFSM.Instance.m_lstOfAvatar[0];
        }
        else
        {
            fourPanelObj.SetActive(true);
            // The three strips start at different indices (10, 0 and 5), so each one begins on a
            // different avatar; with 20 sprites they hold ids 10–19, 0–19 and 5–19.
            for (int i = 10; i < CGameFSM.Instance.m_lstOfAvatar.Count; i++)
            {
                var Temp = UnityEngine.Object.Instantiate<GameObject>(m_Avatar1_4P);
                Temp.transform.SetParent(m_AvatarParaent1_4P.transform);
                Temp.transform.localScale = Vector3.one;
                var pos = Temp.transform.localPosition;
                Temp.transform.localPosition = new Vector3(pos.x, pos.y, 0);
                if (CGameFSM.Instance.m_lstOfAvatar.Count > i)
                {
                    CProfDislaypic profilePic = Temp.GetComponent<CProfDislaypic>();
                    profilePic.m_AvatarID = i;
                    profilePic.m_chooseProfilePic.gameObject.SetActive(true);
                    profilePic.m_chooseProfilePic.sprite = CGameFSM.Instance.m_lstOfAvatar[i];
                }
                m_AllAvatars1_4P.Add(Temp);
            }

            for (int i = 0; i < CGameFSM.Instance.m_lstOfAvatar.Count; i++)
            {
                var Temp = UnityEngine.Object.Instantiate<GameObject>(m_Avatar1_4P);
                Temp.transform.SetParent(m_AvatarParaent2_4P.transform);
                Temp.transform.localScale = Vector3.one;
                var pos = Temp.transform.localPosition;
                Temp.transform.localPosition = new Vector3(pos.x, pos.y, 0);
                if (CGameFSM.Instance.m_lstOfAvatar.Count > i)
                {
                    CProfDislaypic profilePic = Temp.GetComponent<CProfDislaypic>();
                    profilePic.m_AvatarID = i;
                    profilePic.m_chooseProfilePic.gameObject.SetActive(true);
                    profilePic.m_chooseProfilePic.sprite = CGameFSM.Instance.m_lstOfAvatar[i];
                }
                m_AllAvatars2_4P.Add(Temp);
            }

            for (int i = 5; i < CGameFSM.Instance.m_lstOfAvatar.Count; i++)
            {
                var Temp = UnityEngine.Object.Instantiate<GameObject>(m_Avatar1_4P);
                Temp.transform.SetParent(m_AvatarParaent3_4P.transform);
                Temp.transform.localScale = Vector3.one;
                var pos = Temp.transform.localPosition;
                Temp.transform.localPosition = new Vector3(pos.x, pos.y, 0);
                if (CGameFSM.Instance.m_lstOfAvatar.Count > i)
                {
                    CProfDislaypic profilePic = Temp.GetComponent<CProfDislaypic>();
                    profilePic.m_AvatarID = i;
                    profilePic.m_chooseProfilePic.gameObject.SetActive(true);
                    profilePic.m_chooseProfilePic.sprite = CGameFSM.Instance.m_lstOfAvatar[i];
                }
                m_AllAvatars3_4P.Add(Temp);
            }
            playerName.text = CGameFSM.Instance.DataManager.m_userProfile.GetPlayerName(CGameFSM.Instance.playerName);
            opponentName1.text = " ";
            opponentPic1.GetComponent<Image>().sprite = CGameFSM.Instance.m_lstOfAvatar[0];
            opponentName2.text = " ";
            opponentPic2.GetComponent<Image>().sprite = CGameFSM.Instance.m_lstOfAvatar[0];
            opponentName3.text = " ";
            opponentPic3.GetComponent<Image>().sprite = CGameFSM.Instance.m_lstOfAvatar[0];
            if (ObscuredPrefs.HasKey("FB_ID"))
            {
                playerPicSprite.gameObject.SetActive(true);
                playerPicSprite.GetComponent<Image>().sprite = CGameFSM.Instance.DataManager.m_FBSprite;
            }
            else
            {
                playerPicSprite.gameObject.SetActive(true);
                playerPicSprite.GetComponent<Image>().sprite = CGameFSM.Instance.GetProfilePicForID(CGameFSM.Instance.DataManager.m_userProfile.m_ProfilePictureID);
            }

        }
        // Re-arms the one-shot analytics flag and the three one-shot Facebook fetch flags for this
        // session.
        sendMatchFoundSwerve = true;
        loadFbImagePic1 = true;
        loadFbImagePic2 = true;
        loadFbImagePic3 = true;
    }

    /// <summary>
    /// Only forwards to the base page; the matchmaking logic runs in Unity's Update below.
    /// </summary>
    protected override void OnGameUpdate( float a_fDeltaTime )
    {
        base.OnGameUpdate(a_fDeltaTime);
    }

    /// <summary>
    /// Runs every frame but does nothing unless the UI manager reports the matchmaking page as
    /// active. The refocus check comes first, then the mode-specific timer and match logic, and
    /// then AssigningNamesAndPic for the four-player slots.
    /// </summary>
    void Update()
    {
        if (RI_UIManager.Instance.GetPagebyID(RI_UIPage.EUIPageId.TOURNAMENT_MATCHMAKING_PAGE).Active)
        {
            // While the shared refocus flag is set, the loading page covers this screen and a
            // 12-second limit runs; past it the room is left and the multiplayer menu opens. The
            // return skips the rest of the frame, so the search countdowns pause meanwhile.
            if (CGameFSM.Instance.showLoadingOnGameRefocus)
            {
                if (!RI_UIManager.Instance.GetPagebyID(RI_UIPage.EUIPageId.LOADING_PAGE).Active)
                    RI_UIManager.Instance.ShowPage(RI_UIPage.EUIPageId.LOADING_PAGE);
                showLoadingOnGameRefocusCounter += Time.deltaTime;
                if(showLoadingOnGameRefocusCounter > 12){
                    showLoadingOnGameRefocusCounter = 0;
                    CGameFSM.Instance.showLoadingOnGameRefocus = false;
                    CGameFSM.Instance.photonNetworkManager.LeaveRoom();
                    CGameFSM.Instance.ChangeToMultiPlayerMenu();
                }
                return;
            }
            if (GameSettings.m_NoOfPlayer == GameSettings.NoOfPlayer.TwoPlayer)
            {
                // The own-name label is refreshed every frame from the profile name. Init used
                // CGameFSM.playerName instead.
                playerName2Panel.text = CGameFSM.Instance.DataManager.m_userProfile.GetPlayerName(CGameFSM.Instance.DataManager.m_userProfile.m_strPlayerName);

                if (CGameFSM.Instance.matchFoundStopTimer)
                {
                    // Sending Match Found Event
                    CGameFSM.Instance.timeTakenToSearchOpp = TotalTime - timeCounter2Panel;
                    // The search time is recomputed every frame while a match is flagged, but it
                    // is logged only on the first such frame. For example, if the counter is 28.6,
                    // the time is 40 − 28.6 = 11.4 and "tier3" is logged as 11.
                    if (sendMatchFoundSwerve)
                    {
                        opponent1Pic2Panel.gameObject.SetActive(true);
                        m_AvatarParaent.gameObject.SetActive(false);
                        sendMatchFoundSwerve = false;
                        var dict = new Dictionary<string, object>();
                        // The level is sent one higher than the stored m_Level.
                        dict.Add("level", CGameFSM.Instance.DataManager.m_userProfile.m_Level + 1);
                        dict.Add("tier2", CGameFSM.Instance.DataManager.m_userProfile.m_Gems);
                        dict.Add("context", GameSettings.m_NoOfPlayer);
                        dict.Add("tier4", GameSettings.tournamentData.BaseValue);
                        dict.Add("tier3", (int)CGameFSM.Instance.timeTakenToSearchOpp);
                        if (!CGameFSM.Instance.speedLudoIsOn)
                            CGameFSM.Instance.DataManager.LogSwrveAction("action.tournament_cl.match_found", dict);
                        else
                            CGameFSM.Instance.DataManager.LogSwrveAction("action.tournament_sl.match_found", dict);
                        Utils.logObject(dict);
                    }
                    noMatchFound2Panel.text = ScriptLocalization.MatchFoundText;
                }

                // Once loadGame is set, the start countdown replaces the search countdown. Casting
                // to int truncates, so 4.7 shows "4" and the label reads 0 during the last second.
                if (CGameFSM.Instance.photonNetworkManager.loadGame)
                {
                    gameStartTimerText.gameObject.SetActive(true);
                    gameStartTimer -= Time.deltaTime;
                    gameStartTimerText.text = ((int)gameStartTimer).ToString();
                    timeString2Panel.text = " ";
                }
                else
                {
                    // In this panel the search countdown keeps running while a match is flagged
                    // and stops only when loadGame is set.
                    timeCounter2Panel -= Time.deltaTime;
                    // Below 0 (40 s after Init) the timer box is hidden and "no match found" is
                    // shown; below −2 (2 s later) the no-match action is logged and the screen is
                    // left. The gap keeps the message visible first.
                    if (timeCounter2Panel < 0)
                    {
                        timeString2Panel.transform.parent.gameObject.SetActive(false);
                        noMatchFound2Panel.text = ScriptLocalization.NoMatchFoundText;
                    }
                    if (timeCounter2Panel < -2)
                    {
                        var dict = new Dictionary<string, object>();
                        dict.Add("level", CGameFSM.Instance.DataManager.m_userProfile.m_Level + 1);
                        dict.Add("tier2", CGameFSM.Instance.DataManager.m_userProfile.m_Gems);
                        dict.Add("tier3", CGameFSM.Instance.DataManager.m_userProfile.m_noOfReroll);
                        dict.Add("context", GameSettings.m_NoOfPlayer);
                        dict.Add("tier4", GameSettings.tournamentData.BaseValue);
                        if (!CGameFSM.Instance.speedLudoIsOn)
                            CGameFSM.Instance.DataManager.LogSwrveAction("action.tournament_cl.nomatchfound", dict);
                        else
                            CGameFSM.Instance.DataManager.LogSwrveAction("action.tournament_sl.nomatchfound", dict);

                        // On a two-player timeout the screen returns to the tournament menu page,
                        // while the four-player timeout below goes to the multiplayer menu.
                        CGameFSM.Instance.photonNetworkManager.LeaveRoom();
                        CGameFSM.Instance.ChangeToTournamentMenuPage();
                    }

                    // Casting to int truncates toward zero, so 39.9 shows "39 s" and −0.5 shows "0
                    // s", though by then the timer box is already hidden.
                    timeString2Panel.text = (int)timeCounter2Panel + " s";
                }

                // Updating Name and ID of other Player
                if (CGameFSM.Instance.photonNetworkManager.GetPlayerCountsConnected() > 1)
                {
                    // disable Back Button for TwoPanel
                    backButton2Player.GetComponent<Button>().interactable = false;
                    // Entry 1 of idListDisplay is taken as the opponent. A picture id longer than
                    // three characters is treated as a Facebook user id, and a shorter one as a
                    // built-in avatar index.
                    var id = CGameFSM.Instance.photonNetworkManager.GetPlayerPicId(CGameFSM.Instance.photonNetworkManager.idListDisplay[1]);
                    opponent1Name2Panel.text = CGameFSM.Instance.photonNetworkManager.GetPlayerName(CGameFSM.Instance.photonNetworkManager.idListDisplay[1]);
                    // The Facebook fetch is asynchronous: the flag stops a new request every
                    // frame, and gotProfileImage2PlayerOppPic sets the sprite later.
                    if (id.Length > 3)
                    {
                        if (loadFbImagePic1)
                        {
                            loadFbImagePic1 = false;
                            Facebook.instance.fetchProfileImageForUserId(id, gotProfileImage2PlayerOppPic);
                        }
                    }
                    else
                    {
                        // If parsing fails, int.TryParse leaves i at 0, so a non-numeric short id
                        // shows avatar 0; "7" shows avatar 7.
                        int i = 0;
                        int.TryParse(id, out i);
                        opponent1Pic2Panel.GetComponent<Image>().sprite = CGameFSM.Instance.GetProfilePicForID(i);
                    }

                }
                else
                {
                    // When the opponent drops, back is allowed again, the opponent slot returns to
                    // the placeholder, and the Facebook fetch is re-armed for whoever joins next.
                    backButton2Player.GetComponent<Button>().interactable = true;
                    loadFbImagePic1 = true;
                    opponent1Name2Panel.text = " ";
                    opponent1Pic2Panel.GetComponent<Image>().sprite = CGameFSM.Instance.m_lstOfAvatar[0];
                }
            }
            else
            {
                // In the four-player panel the start countdown runs alongside the match-found
                // block, and the search countdown stops as soon as a match is flagged.
                if (CGameFSM.Instance.photonNetworkManager.loadGame)
                {
                    gameStartTimerText4Player.gameObject.SetActive(true);
                    gameStartTimer -= Time.deltaTime;
                    gameStartTimerText4Player.text = ((int)gameStartTimer).ToString();
                    timeString.text = " ";
                }
                if (CGameFSM.Instance.matchFoundStopTimer)
                {
                    // A client that is not the master client reveals all three opponent pictures
                    // and hides the strips on every frame while a match is flagged.
                    if (!CGameFSM.Instance.photonNetworkManager.IsMasterClient())
                    {
                        opponentPic1.gameObject.SetActive(true);
                        opponentPic2.gameObject.SetActive(true);
                        opponentPic3.gameObject.SetActive(true);
                        m_AvatarParaent1_4P.gameObject.SetActive(false);
                        m_AvatarParaent2_4P.gameObject.SetActive(false);
                        m_AvatarParaent3_4P.gameObject.SetActive(false);
                    }

                    // Sending Match Found Event
                    CGameFSM.Instance.timeTakenToSearchOpp = TotalTime - timeCounter;
                    // On the first match-found frame every client, master or not, reveals the
                    // opponent slots and logs the action once. The search time uses timeCounter,
                    // for example 40 − 15.2 = 24.8, logged as 24.
                    if (sendMatchFoundSwerve)
                    {
                        opponentPic1.gameObject.SetActive(true);
                        opponentPic2.gameObject.SetActive(true);
                        opponentPic3.gameObject.SetActive(true);
                        m_AvatarParaent1_4P.gameObject.SetActive(false);
                        m_AvatarParaent2_4P.gameObject.SetActive(false);
                        m_AvatarParaent3_4P.gameObject.SetActive(false);
                        sendMatchFoundSwerve = false;
                        var dict = new Dictionary<string, object>();
                        dict.Add("level", CGameFSM.Instance.DataManager.m_userProfile.m_Level + 1);
                        dict.Add("tier2", CGameFSM.Instance.DataManager.m_userProfile.m_Gems);
                        dict.Add("context", GameSettings.m_NoOfPlayer);
                        dict.Add("tier4", GameSettings.tournamentData.BaseValue);
                        dict.Add("tier3", (int)CGameFSM.Instance.timeTakenToSearchOpp );
                        if (!CGameFSM.Instance.speedLudoIsOn)
                            CGameFSM.Instance.DataManager.LogSwrveAction("action.tournament_cl.match_found", dict);
                        else
                            CGameFSM.Instance.DataManager.LogSwrveAction("action.tournament_sl.match_found", dict);
                        Utils.logObject(dict);
                    }
                    Debug.Log("matchFoundStopTimer SearchTime" + CGameFSM.Instance.timeTakenToSearchOpp);
                    // These status texts are fixed literals, unlike the localized strings the
                    // two-player panel uses.
                    noMatchFound.text = "Match Found.";
                    timeString.text = " ";
                }
                else
                {
                    // Same −0 and −2 second thresholds as the two-player panel, using the
                    // four-player counter.
                    timeCounter -= Time.deltaTime;
                    if (timeCounter < 0)
                    {
                        timeString.transform.parent.gameObject.SetActive(false);
                        noMatchFound.text = "NO MATCH FOUND";
                    }
                    if (timeCounter < -2)
                    {
                        var dict = new Dictionary<string, object>();
                        dict.Add("level", CGameFSM.Instance.DataManager.m_userProfile.m_Level + 1);
                        dict.Add("tier2", CGameFSM.Instance.DataManager.m_userProfile.m_Gems);
                        dict.Add("tier3", CGameFSM.Instance.DataManager.m_userProfile.m_noOfReroll);
                        dict.Add("context", GameSettings.m_NoOfPlayer);
                        dict.Add("tier4", GameSettings.tournamentData.BaseValue);
                        if (!CGameFSM.Instance.speedLudoIsOn)
                            CGameFSM.Instance.DataManager.LogSwrveAction("action.tournament_cl.nomatchfound", dict);
                        else
                            CGameFSM.Instance.DataManager.LogSwrveAction("action.tournament_sl.nomatchfound", dict);
                        // Rejoin attempts are switched off before leaving the room on a
                        // four-player timeout.
                        CGameFSM.Instance.photonNetworkManager.tryToAttemptRejoin = false;
                        CGameFSM.Instance.photonNetworkManager.LeaveRoom();
                        CGameFSM.Instance.ChangeToMultiPlayerMenu();
                    }

                    // Truncated whole seconds, as in the two-player label.
                    timeString.text = (int)timeCounter + " s";
                }
            }
            // Runs every active frame whatever the mode, so the four-player widgets are kept in
            // step with the connected count even while the two-player panel is shown.
            AssigningNamesAndPic();

        }
    }

    /// <summary>
    /// Sends the leaving-matchmaking message while still in the room, turns off rejoin attempts and
    /// the rejoin check, then leaves the room and returns to the tournament menu. Update disables
    /// the back buttons once another player is connected.
    /// </summary>
    public void OnBackClick()
    {
        CGameFSM.Instance.photonNetworkManager.SendLeavingMatchmakingMessage();
        CGameFSM.Instance.m_SoundManager.PlaySound(SoundType.ButtonPressed, 1.0f, 1.0f);
        CGameFSM.Instance.photonNetworkManager.tryToAttemptRejoin = false;
        CGameFSM.Instance.photonNetworkManager.dontCheckForRejoin = true;
        CGameFSM.Instance.photonNetworkManager.LeaveRoom();
        CGameFSM.Instance.ChangeToTournamentMenuPage();
    }
    /// <summary>
    /// Fills the four-player opponent slots from entries 1 to 3 of idListDisplay, according to the
    /// connected count, and hides one avatar strip as each slot fills. A count outside 1 to 4
    /// changes nothing.
    /// </summary>
    void AssigningNamesAndPic()
    {
        // A lone player sees the scrolling avatar strips again. Name texts are blanked here, and
        // the back button is re-enabled.
        if (CGameFSM.Instance.photonNetworkManager.GetPlayerCountsConnected() == 1)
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
        else if (CGameFSM.Instance.photonNetworkManager.GetPlayerCountsConnected() == 2)
        {
            // disable Back Button for FourPanel
            backButton4Player.GetComponent<Button>().interactable = false;
            // With two players, only slot 1 is filled; slots 2 and 3 are set back to empty names
            // and avatar 0 every frame.
            opponentName1.text = CGameFSM.Instance.photonNetworkManager.GetPlayerName(CGameFSM.Instance.photonNetworkManager.idListDisplay[1]);
            opponentPic1.gameObject.SetActive(true);
            m_AvatarParaent1_4P.gameObject.SetActive(false);
            // The same id rule as the two-player panel: more than three characters means a
            // one-time Facebook fetch whose callback fills slot 1, otherwise a parsed avatar index
            // with 0 on failure.
            var id = CGameFSM.Instance.photonNetworkManager.GetPlayerPicId(CGameFSM.Instance.photonNetworkManager.idListDisplay[1]);
            if (id.Length > 3)
            {
                if (loadFbImagePic1)
                {
                    loadFbImagePic1 = false;
                    Facebook.instance.fetchProfileImageForUserId(id, gotProfileImage4PlayerOppPic1);
                }
            }
            else
            {
                int i = 0;
                int.TryParse(id, out i);
                opponentPic1.GetComponent<Image>().sprite = CGameFSM.Instance.GetProfilePicForID(i);
            }
            opponentName2.text = string.Empty;
            opponentPic2.GetComponent<Image>().sprite = CGameFSM.Instance.m_lstOfAvatar[0];
            opponentName3.text = string.Empty;
            opponentPic3.GetComponent<Image>().sprite = CGameFSM.Instance.m_lstOfAvatar[0];

        }
        else if (CGameFSM.Instance.photonNetworkManager.GetPlayerCountsConnected() == 3)
        {
            // With three players, slots 1 and 2 are filled and strip 2 is hidden; strip 1 stays as
            // left by the two-player branch or the match-found block.
            opponentName1.text = CGameFSM.Instance.photonNetworkManager.GetPlayerName(CGameFSM.Instance.photonNetworkManager.idListDisplay[1]);
            var id = CGameFSM.Instance.photonNetworkManager.GetPlayerPicId(CGameFSM.Instance.photonNetworkManager.idListDisplay[1]);
            opponentPic1.gameObject.SetActive(true);
            // Slot 2 gets its own fetch flag, so a Facebook image for slot 2 is requested at most
            // once per Init.
            m_AvatarParaent2_4P.gameObject.SetActive(false);
            if (id.Length > 3)
            {
                if (loadFbImagePic1)
                {
                    loadFbImagePic1 = false;
                    Facebook.instance.fetchProfileImageForUserId(id, gotProfileImage4PlayerOppPic1);
                }
            }
            else
            {
                int i = 0;
                int.TryParse(id, out i);
                opponentPic1.GetComponent<Image>().sprite = CGameFSM.Instance.GetProfilePicForID(i);
            }
            opponentPic2.gameObject.SetActive(true);
            opponentName2.text = CGameFSM.Instance.photonNetworkManager.GetPlayerName(CGameFSM.Instance.photonNetworkManager.idListDisplay[2]);
            id = CGameFSM.Instance.photonNetworkManager.GetPlayerPicId(CGameFSM.Instance.photonNetworkManager.idListDisplay[2]);
            if (id.Length > 3)
            {
                if (loadFbImagePic2)
                {
                    loadFbImagePic2 = false;
                    Facebook.instance.fetchProfileImageForUserId(id, gotProfileImage4PlayerOppPic2);
                }
            }
            else
            {
                int i = 0;
                int.TryParse(id, out i);
                opponentPic2.GetComponent<Image>().sprite = CGameFSM.Instance.GetProfilePicForID(i);
            }
            opponentName3.text = string.Empty;
            opponentPic3.GetComponent<Image>().sprite = CGameFSM.Instance.m_lstOfAvatar[0];
        }
        else if (CGameFSM.Instance.photonNetworkManager.GetPlayerCountsConnected() == 4)
        {
            // With four players, all three pictures are shown and strip 3 is hidden; each slot
            // uses its own idListDisplay entry and its own fetch flag.
            opponentPic1.gameObject.SetActive(true);
            opponentPic2.gameObject.SetActive(true);
            opponentPic3.gameObject.SetActive(true);
            m_AvatarParaent3_4P.gameObject.SetActive(false);
            opponentName1.text = CGameFSM.Instance.photonNetworkManager.GetPlayerName(CGameFSM.Instance.photonNetworkManager.idListDisplay[1]);
            var id = CGameFSM.Instance.photonNetworkManager.GetPlayerPicId(CGameFSM.Instance.photonNetworkManager.idListDisplay[1]);
            if (id.Length > 3)
            {
                if (loadFbImagePic1)
                {
                    loadFbImagePic1 = false;
                    Facebook.instance.fetchProfileImageForUserId(id, gotProfileImage4PlayerOppPic1);
                }
            }
            else
            {
                int i = 0;
                int.TryParse(id, out i);
                opponentPic1.GetComponent<Image>().sprite = CGameFSM.Instance.GetProfilePicForID(i);
            }
            opponentName2.text = CGameFSM.Instance.photonNetworkManager.GetPlayerName(CGameFSM.Instance.photonNetworkManager.idListDisplay[2]);
            id = CGameFSM.Instance.photonNetworkManager.GetPlayerPicId(CGameFSM.Instance.photonNetworkManager.idListDisplay[2]);
            if (id.Length > 3)
            {
                if (loadFbImagePic2)
                {
                    loadFbImagePic2 = false;
                    Facebook.instance.fetchProfileImageForUserId(id, gotProfileImage4PlayerOppPic2);
                }
            }
            else
            {
                int i = 0;
                int.TryParse(id, out i);
                opponentPic2.GetComponent<Image>().sprite = CGameFSM.Instance.GetProfilePicForID(i);
            }
            opponentName3.text = CGameFSM.Instance.photonNetworkManager.GetPlayerName(CGameFSM.Instance.photonNetworkManager.idListDisplay[3]);
            id = CGameFSM.Instance.photonNetworkManager.GetPlayerPicId(CGameFSM.Instance.photonNetworkManager.idListDisplay[3]);
            if (id.Length > 3)
            {
                if (loadFbImagePic3)
                {
                    loadFbImagePic3 = false;
                    Facebook.instance.fetchProfileImageForUserId(id, gotProfileImage4PlayerOppPic3);
                }
            }
            else
            {
                int i = 0;
                int.TryParse(id, out i);
                opponentPic3.GetComponent<Image>().sprite = CGameFSM.Instance.GetProfilePicForID(i);
            }
        }
    }

    /// <summary>
    /// Restarts the search display in the room already joined: it resets the match flag, the timers
    /// and the labels to the same values as Init and rebuilds the own and placeholder pictures for
    /// the current mode. It does not rebuild the avatar strips, join a room or re-arm the fetch and
    /// analytics flags.
    /// </summary>
    public void InitPLayerLeft()
    {
        // Clearing matchFoundStopTimer lets the search countdowns in Update run again from 40.
        CGameFSM.Instance.matchFoundStopTimer = false;
        gameStartTimerText.gameObject.SetActive(false);
        gameStartTimerText4Player.gameObject.SetActive(false);
        gameStartTimer = 5f;
        timeCounter = 40f;
        timeString2Panel.transform.parent.gameObject.SetActive(true);
        timeString.transform.parent.gameObject.SetActive(true);
        timeCounter2Panel = 40f;
        noMatchFound2Panel.text = ScriptLocalization.SearchingText;
        noMatchFound.text = ScriptLocalization.SearchingText;
        playerPicSprite.gameObject.SetActive(false);
        fourPanelObj.SetActive(false);
        twoPanelObj.SetActive(false);
        if (GameSettings.m_NoOfPlayer == GameSettings.NoOfPlayer.TwoPlayer)
        {
            twoPanelObj.SetActive(true);
            playerName2Panel.text = CGameFSM.Instance.DataManager.m_userProfile.GetPlayerName(CGameFSM.Instance.playerName);
            opponent1Name2Panel.text = " ";
            if (ObscuredPrefs.HasKey("FB_ID"))
            {
                playerPicSprite2Panel.gameObject.SetActive(true);
                playerPicSprite2Panel.GetComponent<Image>().sprite = CGameFSM.Instance.DataManager.m_FBSprite;
            }
            else
            {
                playerPicSprite2Panel.gameObject.SetActive(true);
                playerPicSprite2Panel.GetComponent<Image>().sprite = CGameFSM.Instance.GetProfilePicForID(CGameFSM.Instance.DataManager.m_userProfile.m_ProfilePictureID);
            }
            opponent1Pic2Panel.GetComponent<Image>().sprite = CGameFSM.Instance.m_lstOfAvatar[0];
        }
        else
        {
            fourPanelObj.SetActive(true);
            playerName.text = CGameFSM.Instance.DataManager.m_userProfile.GetPlayerName(CGameFSM.Instance.playerName);
            opponentName1.text = " ";
            opponentPic1.GetComponent<Image>().sprite = CGameFSM.Instance.m_lstOfAvatar[0];
            opponentName2.text = " ";
            opponentPic2.GetComponent<Image>().sprite = CGameFSM.Instance.m_lstOfAvatar[0];
            opponentName3.text = " ";
            opponentPic3.GetComponent<Image>().sprite = CGameFSM.Instance.m_lstOfAvatar[0];
            if (ObscuredPrefs.HasKey("FB_ID"))
            {
                playerPicSprite.gameObject.SetActive(true);
                playerPicSprite.GetComponent<Image>().sprite = CGameFSM.Instance.DataManager.m_FBSprite;
            }
            else
            {
                playerPicSprite.gameObject.SetActive(true);
                playerPicSprite.GetComponent<Image>().sprite = CGameFSM.Instance.GetProfilePicForID(CGameFSM.Instance.DataManager.m_userProfile.m_ProfilePictureID);
            }

        }
    }

    /// <summary>
    /// Called when the Facebook fetch started by Update finishes; it shows the two-player opponent
    /// slot with the fetched image.
    /// </summary>
    void gotProfileImage2PlayerOppPic(Texture2D img)
    {
        Debug.Log("FB Profile Image received");
        // The Facebook image callbacks build a sprite from the full texture with its pivot at the
        // pixel centre, then show the slot with that sprite.
        var rect = new Rect(0, 0, img.width, img.height);
        var sprite = Sprite.Create(img, rect, new Vector2(img.width / 2, img.height / 2));
        opponent1Pic2Panel.gameObject.SetActive(true);
        opponent1Pic2Panel.GetComponent<Image>().sprite = sprite;
    }

    /// <summary>
    /// Callback for the four-player slot 1 fetch, which AssigningNamesAndPic starts once per armed
    /// flag.
    /// </summary>
    void gotProfileImage4PlayerOppPic1(Texture2D img)
    {
        Debug.Log("FB Profile Image received");
        var rect = new Rect(0, 0, img.width, img.height);
        var sprite = Sprite.Create(img, rect, new Vector2(img.width / 2, img.height / 2));
        opponentPic1.gameObject.SetActive(true);
        opponentPic1.GetComponent<Image>().sprite = sprite;
    }

    /// <summary>
    /// Callback for the four-player slot 2 fetch.
    /// </summary>
    void gotProfileImage4PlayerOppPic2(Texture2D img)
    {
        Debug.Log("FB Profile Image received");
        var rect = new Rect(0, 0, img.width, img.height);
        var sprite = Sprite.Create(img, rect, new Vector2(img.width / 2, img.height / 2));
        opponentPic2.gameObject.SetActive(true);
        opponentPic2.GetComponent<Image>().sprite = sprite;
    }

    /// <summary>
    /// Callback for the four-player slot 3 fetch, started only when four players are connected.
    /// </summary>
    void gotProfileImage4PlayerOppPic3(Texture2D img)
    {
        Debug.Log("FB Profile Image received");
        var rect = new Rect(0, 0, img.width, img.height);
        var sprite = Sprite.Create(img, rect, new Vector2(img.width / 2, img.height / 2));
        opponentPic3.gameObject.SetActive(true);
        opponentPic3.GetComponent<Image>().sprite = sprite;
    }

}
