/*
 * Builds the end-of-match result page for every game mode: playing the computer, local
 * multiplayer, online multiplayer, play-with-friend and tournament. Init does the work when the
 * page opens. It reads shared match state from CGameFSM and GameSettings, chiefly playerWinList
 * (finishing order), the player list, the game mode and the speed flag. From that it picks which
 * of seven result panels to show, fills in names, rewards and pawn colours, submits leaderboard
 * scores and sends a chain of analytics events. currentMatchReward is set inside Init and read
 * later by the share and watch-ad handlers, so those buttons rely on Init having run. DeInit hides
 * every panel again.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using Prime31;
using I2.Loc;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class CResultScreenPage : RI_UIPage
{
    #pragma warning disable 0649
    /// <summary>
    /// Plays counter on the repeat tournament win panel; Init fills it from
    /// m_currentTournamentMatches.
    /// </summary>
    public Text m_PlaysValueTournamentWin;
    /// <summary>
    /// Wins counter on the repeat tournament win panel; Init fills it from
    /// m_currentTournamentMatches_Win.
    /// </summary>
    public Text m_WinsValueTournamentWin;
    /// <summary>
    /// Plays counter on the repeat tournament lose panel, filled from the same profile counter as
    /// the win panel.
    /// </summary>
    public Text m_PlaysValueTournamentLose;
    /// <summary>
    /// Wins counter on the repeat tournament lose panel, filled from the same profile counter as
    /// the win panel.
    /// </summary>
    public Text m_WinsValueTournamentLose;
    /// <summary>
    /// Shown by the local-multiplayer path of Init and hidden by the online path, so exactly one of
    /// this and panelForMultiplayer is active after those two paths.
    /// </summary>
    public GameObject panelForLocalPlayer;
    /// <summary>
    /// Online counterpart of panelForLocalPlayer; it holds the ranked list with coin rewards.
    /// </summary>
    public GameObject panelForMultiplayer;
    /// <summary>
    /// Label shown in place of the live watch-ad text whenever the double-reward button is
    /// disabled.
    /// </summary>
    public Text m_nonInteractableWatchAd;
    /// <summary>
    /// Label shown only while the double-reward button is interactable.
    /// </summary>
    public Text m_TextWatchAd;
    /// <summary>
    /// Init enables this button only when a "ludo_double_reward" rewarded ad is available.
    /// OnClickWatchAd disables it again shortly after a click.
    /// </summary>
    public Button m_watchAdButton;
    /// <summary>
    /// Heading text. Init first sets a placeholder and then overwrites it with the localized won or
    /// lost text, depending on CGameFSM.playerWon.
    /// </summary>
    public Text m_ResultState;
    /// <summary>
    /// Shows the profile level as one-based: m_Level + 1.
    /// </summary>
    public Text m_Level;
    /// <summary>
    /// Shows the profile coin total as it stands when Init runs.
    /// </summary>
    public Text m_Coins;
    /// <summary>
    /// Not read by any method shown here.
    /// </summary>
    public CBidRooms m_room;
    public int m_noOfPlayers;
    /// <summary>
    /// Mode label on the win panels; Init sets it per mode in the stats switch near the end of
    /// Init.
    /// </summary>
    public Text WIN_ModeText;
    /// <summary>
    /// Classic-mode wins for the current mode, shown on the win panels.
    /// </summary>
    public Text WIN_Mode_WINValueText;
    /// <summary>
    /// Classic-mode losses, computed as matches played minus matches won.
    /// </summary>
    public Text WIN_Mode_LoseValueText;
    /// <summary>
    /// Speed-mode wins for the current mode, shown on the win panels.
    /// </summary>
    public Text WIN_Mode_WINValue_SL_Text;
    /// <summary>
    /// Speed-mode losses, computed as speed matches played minus speed matches won.
    /// </summary>
    public Text WIN_Mode_LoseValue_SL_Text;
    /// <summary>
    /// Shows GameSettings.CurrentMatchXP on the win panels.
    /// </summary>
    public Text WIN_Mode_XPText;
    /// <summary>
    /// Lose-panel mirror of WIN_ModeText; it is filled with the same data, so both panels read the
    /// same whichever is shown.
    /// </summary>
    public Text Lose_ModeText;
    public Text Lose_Mode_WINValueText;
    public Text Lose_Mode_LoseValueText;
    public Text Lose_Mode_WINValue_SL_Text;
    public Text Lose_Mode_LoseValue_SL_Text;
    /// <summary>
    /// Shows GameSettings.CurrentMatchXP on the lose panels.
    /// </summary>
    public Text Lose_Mode_XPText;
    /// <summary>
    /// Win panel for computer matches.
    /// </summary>
    public GameObject m_NormalWinScreen;
    /// <summary>
    /// Lose panel used by computer matches and by online matches the local player lost.
    /// </summary>
    public GameObject m_NormalLoseScreen;
    /// <summary>
    /// Ranked-list panel shared by online and local multiplayer results.
    /// </summary>
    public GameObject m_MultiPlayerWINScreen;
    /// <summary>
    /// Tournament win panel shown once the first-time win bonus flag is set.
    /// </summary>
    public GameObject m_TournamentWinScreen;
    /// <summary>
    /// Tournament lose panel shown once the first-time lose bonus flag is set.
    /// </summary>
    public GameObject m_TournamentLoseScreen;
    /// <summary>
    /// First tournament win panel; OnRedeemClick hides it and sets both first-time flags.
    /// </summary>
    public GameObject m_FirstTimeWinScreen;
    /// <summary>
    /// First tournament loss panel; OnTryAgainClick hides it.
    /// </summary>
    public GameObject m_FirstTimeLoseScreen;
    /// <summary>
    /// Not assigned in this class. OnMenuClick reads it to choose between the level-up screen and
    /// the main menu.
    /// </summary>
    public bool m_levelIsUp = false;
    /// <summary>
    /// Coins the local player earned this match. Init resets it to 0 and then sets it from the bid
    /// room reward table. The analytics messages, the share text and the stored double-reward
    /// amount all read it.
    /// </summary>
    private int currentMatchReward = 0;
    /// <summary>
    /// Prize markers for ranks one to four. How many are shown depends on the player count in local
    /// play; online play shows only the first two.
    /// </summary>
    public GameObject m_firstPrize;
    public GameObject m_SecondPrize;
    public GameObject m_ThirdPrize;
    public GameObject m_FourthPrize;
    /// <summary>
    /// Coin icons beside the first two ranks. Online results show them; setLPMResultScreen hides
    /// them because local games award no coins.
    /// </summary>
    public GameObject m_firstCoins;
    public GameObject m_SecondCoins;
    /// <summary>
    /// Per-rank name labels indexed by finishing slot. Init and SetPlayerNameAndCoin write indexes
    /// 0 to 2, so the list needs at least three entries.
    /// </summary>
    public List<Text> m_playerName;
    /// <summary>
    /// Per-rank coin labels, indexed like m_playerName.
    /// </summary>
    public List<Text> m_playerWinCoin;
    /// <summary>
    /// Raw images that checking and checkForPic hide when they switch a slot to the sprite-based
    /// profile image.
    /// </summary>
    public List<RawImage> m_playerProfileRawimage;
    /// <summary>
    /// Sprite-based profile images per rank slot, filled from player pictures or the default avatar
    /// m_lstOfAvatar[0].
    /// </summary>
    public List<Image> m_playerProfileImage;
    /// <summary>
    /// Row containers per rank slot; the third is hidden for two-player games.
    /// </summary>
    public List<GameObject> m_playerTextObject;
    /// <summary>
    /// Winner pawn on the ranked-list panel; both the online and the local paths tint it with one
    /// of the four pawn materials.
    /// </summary>
    public Image m_LPMWin_Pawn;
    /// <summary>
    /// Pawn tinted with the local player's colour on the computer win panel.
    /// </summary>
    public Image m_ComputerWin_Pawn;
    /// <summary>
    /// Pawn tinted with the local player's colour on the shared lose panel.
    /// </summary>
    public Image m_ComputerLose_Pawn;
    /// <summary>
    /// Pawn on the repeat tournament win panel.
    /// </summary>
    public Image m_Tournament_Win;
    /// <summary>
    /// Pawn on the repeat tournament lose panel.
    /// </summary>
    public Image m_Tournament_Lose;
    /// <summary>
    /// Colour materials picked by the CPlayer.PawnColor switches. A colour outside the four cases
    /// leaves the image's previous material in place.
    /// </summary>
    public Material m_Red_Pawn;
    public Material m_Green_Pawn;
    public Material m_Yellow_Pawn;
    public Material m_Blue_Pawn;
    #pragma warning restore 0649

    /// <summary>
    /// Hides all seven result panels after the base teardown. Each Init branch only turns on the
    /// panels it needs and does not switch off every other one, so without this a panel from the
    /// previous match could stay visible.
    /// </summary>
    public override void DeInit()
    {
        base.DeInit();
        this.m_NormalWinScreen.SetActive(false);
        this.m_NormalLoseScreen.SetActive(false);
        this.m_MultiPlayerWINScreen.SetActive(false);
        this.m_TournamentWinScreen.SetActive(false);
        this.m_TournamentLoseScreen.SetActive(false);
        this.m_FirstTimeWinScreen.SetActive(false);
        this.m_FirstTimeLoseScreen.SetActive(false);
    }

    /// <summary>
    /// Handler for leaving the result page. It requests the end-of-game interstitial, clears
    /// saved-game load state, hides this page, logs a back-to-menu event and moves the state
    /// machine on. It leaves the network room last, after the menu change has been requested.
    /// </summary>
    public void OnMenuClick()
    {
        CGameFSM.Instance.DataManager.displayAd("ludo_gameend_interstitial");
        // These three resets stop the next game from resuming a loaded match: the load flag, move
        // counter and loaded match data are cleared together.
        GameSettings.fromLoadData = false;
        GameSettings.CurrentMove = 0;
        GameSettings.LoadedMatchData = null;
        RI_UIManager.Instance.HidePage(RI_UIPage.EUIPageId.RESULT_PAGE);
        CGameFSM.Instance.m_SoundManager.PlaySound(SoundType.ButtonPressed, 1f, 1f);
        Dictionary<string, object> dictionary = new Dictionary<string, object>();
        // The profile level is stored zero-based, so a stored 4 is reported as level 5. The same
        // +1 appears in every analytics payload in this class.
        dictionary.Add("level", CGameFSM.Instance.DataManager.m_userProfile.m_Level + 1);
        dictionary.Add("tier2", CGameFSM.Instance.DataManager.m_userProfile.m_Coins);
        dictionary.Add("tier1", "resultscreen");
        CGameFSM.Instance.DataManager.LogSwrveAction("action.back_to_main_menu", dictionary);
        // m_levelIsUp must be set before this click; when true the level-up screen is shown
        // instead of the main menu.
        if (!this.m_levelIsUp)
            CGameFSM.Instance.ChangeToMainMenu();
        else
            CGameFSM.Instance.ChangeToLevelUp();
        CGameFSM.Instance.photonNetworkManager.LeaveRoom();
    }

    /// <summary>
    /// Gives result slot index the sprite from the left-bottom profile picture, but only when
    /// playerWinList[index] equals playerWinindex. The inner loop only acts when slot equals index,
    /// so the net effect is a single write to slot index, provided index is below the length of
    /// playerWinList.
    /// </summary>
    private void checking(int index, int playerWinindex)
    {
        // Guard: for example, with index 0 and playerWinindex 0 the swap happens only when the
        // local player, player 0, finished first.
        if (CGameFSM.Instance.playerWinList[index] != playerWinindex)
            return;
        for (int slot = 0; slot < CGameFSM.Instance.playerWinList.Length; ++slot)
        {
            if (index == slot)
            {
                // The raw image is hidden and the sprite image shown, so the slot displays the
                // copied sprite rather than whatever texture the raw image held.
                this.m_playerProfileImage[slot].sprite = CGameFSM.Instance.profielPicLBSprite.GetComponent<Image>().sprite;
                this.m_playerProfileRawimage[slot].gameObject.SetActive(false);
                this.m_playerProfileImage[slot].gameObject.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Copies a corner profile sprite into every result slot according to which player finished
    /// there. Values 0, 2 and 3 in playerWinList take the left-bottom sprite and value 1 takes the
    /// left-top sprite. A -1 entry matches no case and leaves that slot as it was.
    /// </summary>
    private void checkForPic()
    {
        // Each rank is checked against all four player values separately, so at most one of the
        // four blocks runs for a given rank.
        for (int rank = 0; rank < CGameFSM.Instance.playerWinList.Length; ++rank)
        {
            if (CGameFSM.Instance.playerWinList[rank] == 0)
            {
                // Like checking, the inner loop only acts when slot equals rank, so each block
                // writes exactly one slot.
                for (int slot = 0; slot < CGameFSM.Instance.playerWinList.Length; ++slot)
                {
                    if (rank == slot)
                    {
                        this.m_playerProfileImage[slot].sprite = CGameFSM.Instance.profielPicLBSprite.GetComponent<Image>().sprite;
                        this.m_playerProfileRawimage[slot].gameObject.SetActive(false);
                        this.m_playerProfileImage[slot].gameObject.SetActive(true);
                    }
                }
            }
            if (CGameFSM.Instance.playerWinList[rank] == 1)
            {
                for (int slot = 0; slot < CGameFSM.Instance.playerWinList.Length; ++slot)
                {
                    if (rank == slot)
                    {
                        this.m_playerProfileImage[slot].sprite = CGameFSM.Instance.profielPicLTSprite.GetComponent<Image>().sprite;
                        this.m_playerProfileRawimage[slot].gameObject.SetActive(false);
                        this.m_playerProfileImage[slot].gameObject.SetActive(true);
                    }
                }
            }
            if (CGameFSM.Instance.playerWinList[rank] == 2)
            {
                for (int slot = 0; slot < CGameFSM.Instance.playerWinList.Length; ++slot)
                {
                    if (rank == slot)
                    {
                        this.m_playerProfileImage[slot].sprite = CGameFSM.Instance.profielPicLBSprite.GetComponent<Image>().sprite;
                        this.m_playerProfileRawimage[slot].gameObject.SetActive(false);
                        this.m_playerProfileImage[slot].gameObject.SetActive(true);
                    }
                }
            }
            if (CGameFSM.Instance.playerWinList[rank] == 3)
            {
                for (int slot = 0; slot < CGameFSM.Instance.playerWinList.Length; ++slot)
                {
                    if (rank == slot)
                    {
                        this.m_playerProfileImage[slot].sprite = CGameFSM.Instance.profielPicLBSprite.GetComponent<Image>().sprite;
                        this.m_playerProfileRawimage[slot].gameObject.SetActive(false);
                        this.m_playerProfileImage[slot].gameObject.SetActive(true);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Sets the profile image of result slot index from the in-game player whose name equals the
    /// text already in m_playerName[index]. The name label must therefore be filled before this
    /// call, as Init does.
    /// </summary>
    public void assignProfilePic(int index)
    {
        if (index == -1)
        {
            this.m_playerProfileImage[index].sprite = CGameFSM.Instance.m_lstOfAvatar[0];
        }
        else
        {
            // Linear scan over every player with no early exit. If two players share a name the
            // last match wins, and if none matches the slot keeps its current sprite and
            // visibility.
            for (int playerIndex = 0; playerIndex < CGameFSM.Instance.InGameFSM.m_lstOfPlayers.Count; ++playerIndex)
            {
                if (CGameFSM.Instance.InGameFSM.m_lstOfPlayers[playerIndex].name == this.m_playerName[index].text)
                {
                    this.m_playerProfileImage[index].sprite = CGameFSM.Instance.InGameFSM.m_lstOfPlayers[playerIndex].myProfilePic;
                    this.m_playerProfileImage[index].gameObject.SetActive(true);
                }
            }
        }
    }

    /// <summary>
    /// Runs each time the result page opens. Order matters: fonts and match-end analytics come
    /// first, then cleanup of in-game overlays and the watch-ad state, then the mode-specific panel
    /// setup, stats text, match timing, win or loss events and finally the per-player data event.
    /// Both currentMatchReward and CGameFSM.playerWon are settled in the middle steps before the
    /// later events read them.
    /// </summary>
    public override void Init()
    {
        base.Init();
        // The three headline labels switch between the English medium font and the Hindi font
        // based on the sound manager's language flag, which sets both fonts in this class.
        if (CGameSoundManager.s_SoundManager.m_Englishlang)
        {
            this.WIN_ModeText.font = CGameFSM.Instance.MediumEnglish;
            this.Lose_ModeText.font = CGameFSM.Instance.MediumEnglish;
            this.m_ResultState.font = CGameFSM.Instance.MediumEnglish;
        }
        else
        {
            this.WIN_ModeText.font = CGameFSM.Instance.Hindi;
            this.Lose_ModeText.font = CGameFSM.Instance.Hindi;
            this.m_ResultState.font = CGameFSM.Instance.Hindi;
        }
        // Match-end events are sent only by the network master client, so one event goes out per
        // online match rather than one per device.
        if (CGameFSM.Instance.CurrentGameMode == CGameFSM.EGameMode.PLAY_WITH_FRIEND && GameFSM.photonNetworkManager.IsMasterClient())
        {
            Dictionary<string, object> dictionary = new Dictionary<string, object>();
            dictionary.Add("level", CGameFSM.Instance.DataManager.m_userProfile.m_Level + 1);
            dictionary.Add("tier2", CGameFSM.Instance.DataManager.m_userProfile.m_Coins);
            dictionary.Add("tier3", CGameFSM.Instance.DataManager.m_userProfile.m_noOfReroll);
            dictionary.Add("context", GameSettings.m_NoOfPlayer);
            dictionary.Add("tier4", GameSettings.bidRoomData.RoomBidAmount);
            // Event names differ only by the speed flag: the _sl suffix marks speed games and _cl
            // marks classic games.
            if (!CGameFSM.Instance.speedLudoIsOn)
                CGameFSM.Instance.DataManager.LogSwrveAction("action.pwif_cl.match_end", dictionary);
            else
                CGameFSM.Instance.DataManager.LogSwrveAction("action.pwif_sl.match_end", dictionary);
            Debug.Log("action.pwif.match_end");
        }
        // Online multiplayer match-end event; unlike the friend variant it also carries the bot
        // count in tier1.
        if (CGameFSM.Instance.CurrentGameMode == CGameFSM.EGameMode.MULTI_PLAYER && GameFSM.photonNetworkManager.IsMasterClient())
        {
            Dictionary<string, object> dictionary = new Dictionary<string, object>();
            dictionary.Add("level", CGameFSM.Instance.DataManager.m_userProfile.m_Level + 1);
            dictionary.Add("tier1", CGameFSM.Instance.numberOfBots.ToString());
            dictionary.Add("tier2", CGameFSM.Instance.DataManager.m_userProfile.m_Coins);
            dictionary.Add("tier3", CGameFSM.Instance.DataManager.m_userProfile.m_noOfReroll);
            dictionary.Add("context", GameSettings.m_NoOfPlayer);
            dictionary.Add("tier4", GameSettings.bidRoomData.RoomBidAmount);
            // Message is the bot count and match id joined by a pipe: 1 bot in a match with id 42
            // gives "1|42".
            dictionary.Add("message", CGameFSM.Instance.numberOfBots.ToString() + "|" + CGameFSM.Instance.matchId);
            if (!CGameFSM.Instance.speedLudoIsOn)
                CGameFSM.Instance.DataManager.LogSwrveAction("action.onmu_cl.match_end", dictionary);
            else
                CGameFSM.Instance.DataManager.LogSwrveAction("action.onmu_sl.match_end", dictionary);
            Debug.Log("action.onmu.match_end");
        }
        // The tournament variant reports gems instead of coins and the tournament base value
        // instead of a room bid.
        if (CGameFSM.Instance.CurrentGameMode == CGameFSM.EGameMode.TOURNAMENT && GameFSM.photonNetworkManager.IsMasterClient())
        {
            Dictionary<string, object> dictionary = new Dictionary<string, object>();
            dictionary.Add("level", CGameFSM.Instance.DataManager.m_userProfile.m_Level + 1);
            dictionary.Add("tier2", CGameFSM.Instance.DataManager.m_userProfile.m_Gems);
            dictionary.Add("tier3", CGameFSM.Instance.DataManager.m_userProfile.m_noOfReroll);
            dictionary.Add("context", GameSettings.m_NoOfPlayer);
            dictionary.Add("tier4", GameSettings.tournamentData.BaseValue);
            if (!CGameFSM.Instance.speedLudoIsOn)
                CGameFSM.Instance.DataManager.LogSwrveAction("action.tournament_cl.match_end", dictionary);
            else
                CGameFSM.Instance.DataManager.LogSwrveAction("action.tournament_sl.match_end", dictionary);
            Debug.Log("action.tournament.match_end");
        }
        // Clears the lost-connection overlay and the rejoin flag so neither survives into the
        // result screen.
        CGameFSM.Instance.noConnectionObj.gameObject.SetActive(false);
        CGameFSM.Instance.photonNetworkManager.rejoinRoom = false;
        // Hides up to five life dots on each player's board side. Both the side and each dot are
        // null-checked, so players without a side, or with fewer dots assigned, are skipped rather
        // than throwing.
        for (int playerIndex = 0; playerIndex < CGameFSM.Instance.InGameFSM.m_lstOfPlayers.Count; ++playerIndex)
        {
            for (int dotIndex = 0; dotIndex < 5; ++dotIndex)
            {
                if ((UnityEngine.Object) CGameFSM.Instance.InGameFSM.m_lstOfPlayers[playerIndex].m_myside != (UnityEngine.Object) null && (UnityEngine.Object) CGameFSM.Instance.InGameFSM.m_lstOfPlayers[playerIndex].m_myside.lifeDot[dotIndex] != (UnityEngine.Object) null)
                    CGameFSM.Instance.InGameFSM.m_lstOfPlayers[playerIndex].m_myside.lifeDot[dotIndex].SetActive(false);
            }
        }
        // The double-reward button is enabled only when checkForRewardedAd reports an ad for this
        // placement, and the two labels swap to match. OnClickWatchAd later reverses this state.
        if (CGameFSM.Instance.DataManager.checkForRewardedAd("ludo_double_reward"))
        {
            Debug.Log("Watch Ad Button Interactable True");
            this.m_watchAdButton.interactable = true;
            this.m_nonInteractableWatchAd.gameObject.SetActive(false);
            this.m_TextWatchAd.gameObject.SetActive(true);
        }
        else
        {
            this.m_watchAdButton.interactable = false;
            this.m_nonInteractableWatchAd.gameObject.SetActive(true);
            this.m_TextWatchAd.gameObject.SetActive(false);
        }
        // Unity's SleepTimeout.SystemSetting value (-2) hands screen dimming back to the device
        // settings.
        Screen.sleepTimeout = -2;
        // Hides the four corner profile pictures from the board.
        CGameFSM.Instance.profielPicLBSprite.gameObject.SetActive(false);
        CGameFSM.Instance.profielPicLTSprite.gameObject.SetActive(false);
        CGameFSM.Instance.profielPicRTSprite.gameObject.SetActive(false);
        CGameFSM.Instance.profielPicRBSprite.gameObject.SetActive(false);
        // Cleared before the mode branches so a reward from an earlier match never leaks into this
        // one. Modes that never set it report 0.
        this.currentMatchReward = 0;
        // Stamps the end time in the match data. It is stamped again further down, just before the
        // duration is measured.
        CGameFSM.Instance.m_matchData.matchEndTime = DateTime.UtcNow.ToString();
        string matchJson = JsonUtility.ToJson(CGameFSM.Instance.m_matchData);
        // Tournament results show either the first-time panel or the repeat panel, chosen by two
        // one-time flags in ObscuredPrefs that default to 0.
        if (CGameFSM.Instance.CurrentGameMode == CGameFSM.EGameMode.TOURNAMENT)
        {
            // playerWinList holds player indexes in finishing order, and player 0 is the local
            // player, so a 0 at index 0 means the local player finished first.
            if (CGameFSM.Instance.playerWinList[0] == 0)
            {
                // Flag still 0 (never redeemed) shows the first-time win panel; OnRedeemClick
                // later sets the flag to 1.
                if (ObscuredPrefs.GetInt("TourFirstTimewinBonus", 0) == 0)
                {
                    this.m_FirstTimeWinScreen.SetActive(true);
                    this.m_FirstTimeLoseScreen.SetActive(false);
                }
                else
                {
                    this.m_FirstTimeWinScreen.SetActive(false);
                    this.m_TournamentWinScreen.SetActive(true);
                    this.m_TournamentLoseScreen.SetActive(false);
                    // Both branches read the same profile counters, so the speed flag makes no
                    // difference to the plays and wins shown.
                    if (CGameFSM.Instance.speedLudoIsOn)
                    {
                        this.m_PlaysValueTournamentWin.text = CGameFSM.Instance.DataManager.m_userProfile.m_currentTournamentMatches.ToString();
                        this.m_WinsValueTournamentWin.text = CGameFSM.Instance.DataManager.m_userProfile.m_currentTournamentMatches_Win.ToString();
                    }
                    else
                    {
                        this.m_PlaysValueTournamentWin.text = CGameFSM.Instance.DataManager.m_userProfile.m_currentTournamentMatches.ToString();
                        this.m_WinsValueTournamentWin.text = CGameFSM.Instance.DataManager.m_userProfile.m_currentTournamentMatches_Win.ToString();
                    }
                    // The pawn colour always comes from player 0, the local player, and not from
                    // whoever finished first.
                    switch (CGameFSM.Instance.InGameFSM.m_lstOfPlayers[0].m_PawnColor)
                    {
                        case CPlayer.PawnColor.green:
                            this.m_Tournament_Win.material = this.m_Green_Pawn;
                            break;
                        case CPlayer.PawnColor.Red:
                            this.m_Tournament_Win.material = this.m_Red_Pawn;
                            break;
                        case CPlayer.PawnColor.Yellow:
                            this.m_Tournament_Win.material = this.m_Yellow_Pawn;
                            break;
                        case CPlayer.PawnColor.blue:
                            this.m_Tournament_Win.material = this.m_Blue_Pawn;
                            break;
                    }
                }
            }
            else if (ObscuredPrefs.GetInt("TourFirstTimeLoseBonus", 0) == 0)
            {
                this.m_FirstTimeLoseScreen.SetActive(true);
                this.m_FirstTimeWinScreen.SetActive(false);
            }
            else
            {
                this.m_FirstTimeLoseScreen.SetActive(false);
                this.m_TournamentWinScreen.SetActive(false);
                this.m_TournamentLoseScreen.SetActive(true);
                if (CGameFSM.Instance.speedLudoIsOn)
                {
                    this.m_PlaysValueTournamentLose.text = CGameFSM.Instance.DataManager.m_userProfile.m_currentTournamentMatches.ToString();
                    this.m_WinsValueTournamentLose.text = CGameFSM.Instance.DataManager.m_userProfile.m_currentTournamentMatches_Win.ToString();
                }
                else
                {
                    this.m_PlaysValueTournamentLose.text = CGameFSM.Instance.DataManager.m_userProfile.m_currentTournamentMatches.ToString();
                    this.m_WinsValueTournamentLose.text = CGameFSM.Instance.DataManager.m_userProfile.m_currentTournamentMatches_Win.ToString();
                }
                switch (CGameFSM.Instance.InGameFSM.m_lstOfPlayers[0].m_PawnColor)
                {
                    case CPlayer.PawnColor.green:
                        this.m_Tournament_Lose.material = this.m_Green_Pawn;
                        break;
                    case CPlayer.PawnColor.Red:
                        this.m_Tournament_Lose.material = this.m_Red_Pawn;
                        break;
                    case CPlayer.PawnColor.Yellow:
                        this.m_Tournament_Lose.material = this.m_Yellow_Pawn;
                        break;
                    case CPlayer.PawnColor.blue:
                        this.m_Tournament_Lose.material = this.m_Blue_Pawn;
                        break;
                }
            }
        }
        else if (CGameFSM.Instance.CurrentGameMode == CGameFSM.EGameMode.MULTI_PLAYER || CGameFSM.Instance.CurrentGameMode == CGameFSM.EGameMode.PLAY_WITH_FRIEND)
        {
            // Local panel off, online panel on; the first-time and tournament panels are not
            // touched here and rely on DeInit having hidden them.
            this.panelForLocalPlayer.SetActive(false);
            this.panelForMultiplayer.SetActive(true);
            this.m_MultiPlayerWINScreen.SetActive(true);
            this.m_NormalWinScreen.SetActive(false);
            this.m_NormalLoseScreen.SetActive(false);
            this.m_firstPrize.SetActive(true);
            this.m_SecondPrize.SetActive(true);
            this.m_ThirdPrize.SetActive(false);
            this.m_FourthPrize.SetActive(false);
            this.m_firstCoins.SetActive(true);
            this.m_SecondCoins.SetActive(true);
            // Decides whether the local player lost outright. In two-player games that means not
            // finishing first. In three- and four-player games it means not finishing first or
            // second. For example, playerWinList {2, 1, 0, 3} in a four-player game forces a loss
            // because index 0 is neither of the first two entries.
            switch (GameSettings.m_NoOfPlayer)
            {
                case GameSettings.NoOfPlayer.TwoPlayer:
                    // This block only ever sets loseByForce to true and never clears it. A true
                    // value left before Init therefore also leads to the lose panel below.
                    if (CGameFSM.Instance.playerWinList[0] != 0)
                    {
                        CGameFSM.Instance.loseByForce = true;
                        break;
                    }
                    break;
                case GameSettings.NoOfPlayer.ThreePlayer:
                case GameSettings.NoOfPlayer.FourPlayer:
                    if (CGameFSM.Instance.playerWinList[0] != 0 && CGameFSM.Instance.playerWinList[1] != 0)
                    {
                        CGameFSM.Instance.loseByForce = true;
                        break;
                    }
                    break;
            }
            // A forced loss swaps the ranked list for the lose panel with the local pawn colour
            // and skips the whole bid-room fill below, so no reward is computed and
            // currentMatchReward stays 0.
            if (CGameFSM.Instance.loseByForce)
            {
                this.m_MultiPlayerWINScreen.SetActive(false);
                this.m_NormalLoseScreen.SetActive(true);
                switch (CGameFSM.Instance.InGameFSM.m_lstOfPlayers[0].m_PawnColor)
                {
                    case CPlayer.PawnColor.green:
                        this.m_ComputerLose_Pawn.material = this.m_Green_Pawn;
                        break;
                    case CPlayer.PawnColor.Red:
                        this.m_ComputerLose_Pawn.material = this.m_Red_Pawn;
                        break;
                    case CPlayer.PawnColor.Yellow:
                        this.m_ComputerLose_Pawn.material = this.m_Yellow_Pawn;
                        break;
                    case CPlayer.PawnColor.blue:
                        this.m_ComputerLose_Pawn.material = this.m_Blue_Pawn;
                        break;
                }
            }
            else if (GameSettings.bidRoomData != null)
            {
                // Two-player layout: two rows visible, third hidden. Each row goes through the
                // same three-way choice: -1 shows the localized TBD text and default avatar, 0 is
                // the local player, anything else is an opponent.
                if (GameSettings.m_NoOfPlayer == GameSettings.NoOfPlayer.TwoPlayer)
                {
                    this.m_playerTextObject[0].SetActive(true);
                    this.m_playerTextObject[1].SetActive(true);
                    this.m_playerTextObject[2].SetActive(false);
                    // A -1 entry marks a finishing slot with no player recorded; the row shows the
                    // placeholder name and default avatar.
                    if (CGameFSM.Instance.playerWinList[0] == -1)
                    {
                        if (CGameSoundManager.s_SoundManager.m_Englishlang)
                            this.m_playerName[0].font = CGameFSM.Instance.SemiBoldEnglish;
                        else
                            this.m_playerName[0].font = CGameFSM.Instance.Hindi;
                        this.m_playerName[0].text = ScriptLocalization.TBDText;
                        this.m_playerProfileImage[0].sprite = CGameFSM.Instance.m_lstOfAvatar[0];
                    }
                    else if (CGameFSM.Instance.playerWinList[0] == 0)
                    {
                        if (ObscuredPrefs.HasKey("FB_NAME"))
                            this.m_playerName[0].font = CGameFSM.Instance.SemiBoldEnglish;
                        else if (CGameSoundManager.s_SoundManager.m_Englishlang)
                            this.m_playerName[0].font = CGameFSM.Instance.SemiBoldEnglish;
                        else
                            this.m_playerName[0].font = CGameFSM.Instance.Hindi;
                        // An FBId longer than three characters forces the English font again,
                        // overriding a Hindi choice from the lines above.
                        if (CGameFSM.Instance.DataManager.m_userProfile.FBId.Length > 3)
                            this.m_playerName[0].font = CGameFSM.Instance.SemiBoldEnglish;
                        // Uses the player index in this slot to look up the display name.
                        // assignProfilePic then finds the picture by that same name, so the name
                        // must be set first.
                        this.m_playerName[0].text = CGameFSM.Instance.InGameFSM.m_lstOfPlayers[CGameFSM.Instance.playerWinList[0]].name;
                        this.assignProfilePic(0);
                    }
                    else
                    {
                        this.m_playerName[0].font = CGameFSM.Instance.SemiBoldEnglish;
                        this.m_playerName[0].text = CGameFSM.Instance.InGameFSM.m_lstOfPlayers[CGameFSM.Instance.playerWinList[0]].name;
                        this.assignProfilePic(0);
                    }
                    // Slot 0 coin label shows row 0, entry 0 of the reward table, whoever occupies
                    // the slot.
                    int firstReward = GameSettings.bidRoomData.ListOfRewards[0].ListOfRewards[0];
                    this.m_playerWinCoin[0].text = firstReward.ToString();
                    if (CGameFSM.Instance.playerWinList[1] == -1)
                    {
                        if (CGameSoundManager.s_SoundManager.m_Englishlang)
                            this.m_playerName[1].font = CGameFSM.Instance.SemiBoldEnglish;
                        else
                            this.m_playerName[1].font = CGameFSM.Instance.Hindi;
                        this.m_playerName[1].text = ScriptLocalization.TBDText;
                        this.m_playerProfileImage[1].sprite = CGameFSM.Instance.m_lstOfAvatar[0];
                    }
                    else if (CGameFSM.Instance.playerWinList[1] == 0)
                    {
                        if (ObscuredPrefs.HasKey("FB_NAME"))
                            this.m_playerName[1].font = CGameFSM.Instance.SemiBoldEnglish;
                        else if (CGameSoundManager.s_SoundManager.m_Englishlang)
                            this.m_playerName[1].font = CGameFSM.Instance.SemiBoldEnglish;
                        else
                            this.m_playerName[1].font = CGameFSM.Instance.Hindi;
                        if (CGameFSM.Instance.DataManager.m_userProfile.FBId.Length > 3)
                            this.m_playerName[1].font = CGameFSM.Instance.SemiBoldEnglish;
                        this.m_playerName[1].text = CGameFSM.Instance.InGameFSM.m_lstOfPlayers[CGameFSM.Instance.playerWinList[1]].name;
                        this.assignProfilePic(1);
                    }
                    else
                    {
                        this.m_playerName[1].font = CGameFSM.Instance.SemiBoldEnglish;
                        this.m_playerName[1].text = CGameFSM.Instance.InGameFSM.m_lstOfPlayers[CGameFSM.Instance.playerWinList[1]].name;
                        this.assignProfilePic(1);
                    }
                    int secondReward = GameSettings.bidRoomData.ListOfRewards[0].ListOfRewards[1];
                    this.m_playerWinCoin[1].text = secondReward.ToString();
                    // Finds the slot holding the local player and takes that slot's reward. A
                    // local player in slot 1 gets ListOfRewards[0].ListOfRewards[1]. The victory
                    // sound plays whenever the local player is in either of the two listed slots,
                    // even when that reward is zero.
                    for (int index = 0; index < 2; ++index)
                    {
                        if (CGameFSM.Instance.playerWinList[index] == 0)
                        {
                            int winReward = GameSettings.bidRoomData.ListOfRewards[0].ListOfRewards[index];
                            this.currentMatchReward = winReward;
                            CGameFSM.Instance.m_SoundManager.PlaySound(SoundType.Victory, 1f, 1f);
                        }
                    }
                    // The winner pawn is tinted only when the local player is first; otherwise it
                    // keeps its previous material.
                    if (CGameFSM.Instance.playerWinList[0] == 0)
                    {
                        switch (CGameFSM.Instance.InGameFSM.m_lstOfPlayers[0].m_PawnColor)
                        {
                            case CPlayer.PawnColor.green:
                                this.m_LPMWin_Pawn.material = this.m_Green_Pawn;
                                break;
                            case CPlayer.PawnColor.Red:
                                this.m_LPMWin_Pawn.material = this.m_Red_Pawn;
                                break;
                            case CPlayer.PawnColor.Yellow:
                                this.m_LPMWin_Pawn.material = this.m_Yellow_Pawn;
                                break;
                            case CPlayer.PawnColor.blue:
                                this.m_LPMWin_Pawn.material = this.m_Blue_Pawn;
                                break;
                        }
                    }
                }
                // Three-player layout: three rows, each read from reward table row 1 and filled by
                // the same three-way name logic as the two-player layout.
                if (GameSettings.m_NoOfPlayer == GameSettings.NoOfPlayer.ThreePlayer)
                {
                    this.m_playerTextObject[0].SetActive(true);
                    this.m_playerTextObject[1].SetActive(true);
                    this.m_playerTextObject[2].SetActive(true);
                    if (CGameFSM.Instance.playerWinList[0] == -1)
                    {
                        if (CGameSoundManager.s_SoundManager.m_Englishlang)
                            this.m_playerName[0].font = CGameFSM.Instance.SemiBoldEnglish;
                        else
                            this.m_playerName[0].font = CGameFSM.Instance.Hindi;
                        this.m_playerName[0].text = ScriptLocalization.TBDText;
                        this.m_playerProfileImage[0].sprite = CGameFSM.Instance.m_lstOfAvatar[0];
                    }
                    else if (CGameFSM.Instance.playerWinList[0] == 0)
                    {
                        if (ObscuredPrefs.HasKey("FB_NAME"))
                            this.m_playerName[0].font = CGameFSM.Instance.SemiBoldEnglish;
                        else if (CGameSoundManager.s_SoundManager.m_Englishlang)
                            this.m_playerName[0].font = CGameFSM.Instance.SemiBoldEnglish;
                        else
                            this.m_playerName[0].font = CGameFSM.Instance.Hindi;
                        if (CGameFSM.Instance.DataManager.m_userProfile.FBId.Length > 3)
                            this.m_playerName[0].font = CGameFSM.Instance.SemiBoldEnglish;
                        this.m_playerName[0].text = CGameFSM.Instance.InGameFSM.m_lstOfPlayers[CGameFSM.Instance.playerWinList[0]].name;
                        this.assignProfilePic(0);
                    }
                    else
                    {
                        this.m_playerName[0].font = CGameFSM.Instance.SemiBoldEnglish;
                        this.m_playerName[0].text = CGameFSM.Instance.InGameFSM.m_lstOfPlayers[CGameFSM.Instance.playerWinList[0]].name;
                        this.assignProfilePic(0);
                    }
                    // Three- and four-player games share reward row 1, so a slot's coin value is
                    // the same for both player counts.
                    int firstReward = GameSettings.bidRoomData.ListOfRewards[1].ListOfRewards[0];
                    this.m_playerWinCoin[0].text = firstReward.ToString();
                    if (CGameFSM.Instance.playerWinList[1] == -1)
                    {
                        if (CGameSoundManager.s_SoundManager.m_Englishlang)
                            this.m_playerName[1].font = CGameFSM.Instance.SemiBoldEnglish;
                        else
                            this.m_playerName[1].font = CGameFSM.Instance.Hindi;
                        this.m_playerName[1].text = ScriptLocalization.TBDText;
                        this.m_playerProfileImage[1].sprite = CGameFSM.Instance.m_lstOfAvatar[0];
                    }
                    else if (CGameFSM.Instance.playerWinList[1] == 0)
                    {
                        if (ObscuredPrefs.HasKey("FB_NAME"))
                            this.m_playerName[1].font = CGameFSM.Instance.SemiBoldEnglish;
                        else if (CGameSoundManager.s_SoundManager.m_Englishlang)
                            this.m_playerName[1].font = CGameFSM.Instance.SemiBoldEnglish;
                        else
                            this.m_playerName[1].font = CGameFSM.Instance.Hindi;
                        if (CGameFSM.Instance.DataManager.m_userProfile.FBId.Length > 3)
                            this.m_playerName[1].font = CGameFSM.Instance.SemiBoldEnglish;
                        this.m_playerName[1].text = CGameFSM.Instance.InGameFSM.m_lstOfPlayers[CGameFSM.Instance.playerWinList[1]].name;
                        this.assignProfilePic(1);
                    }
                    else
                    {
                        this.m_playerName[1].font = CGameFSM.Instance.SemiBoldEnglish;
                        this.m_playerName[1].text = CGameFSM.Instance.InGameFSM.m_lstOfPlayers[CGameFSM.Instance.playerWinList[1]].name;
                        this.assignProfilePic(1);
                    }
                    int secondReward = GameSettings.bidRoomData.ListOfRewards[1].ListOfRewards[1];
                    this.m_playerWinCoin[1].text = secondReward.ToString();
                    if (CGameFSM.Instance.playerWinList[2] == -1)
                    {
                        if (CGameSoundManager.s_SoundManager.m_Englishlang)
                            this.m_playerName[2].font = CGameFSM.Instance.SemiBoldEnglish;
                        else
                            this.m_playerName[2].font = CGameFSM.Instance.Hindi;
                        this.m_playerName[2].text = ScriptLocalization.TBDText;
                        this.m_playerProfileImage[2].sprite = CGameFSM.Instance.m_lstOfAvatar[0];
                    }
                    else if (CGameFSM.Instance.playerWinList[2] == 0)
                    {
                        if (ObscuredPrefs.HasKey("FB_NAME"))
                            this.m_playerName[2].font = CGameFSM.Instance.SemiBoldEnglish;
                        else if (CGameSoundManager.s_SoundManager.m_Englishlang)
                            this.m_playerName[2].font = CGameFSM.Instance.SemiBoldEnglish;
                        else
                            this.m_playerName[2].font = CGameFSM.Instance.Hindi;
                        if (CGameFSM.Instance.DataManager.m_userProfile.FBId.Length > 3)
                            this.m_playerName[2].font = CGameFSM.Instance.SemiBoldEnglish;
                        this.m_playerName[2].text = CGameFSM.Instance.InGameFSM.m_lstOfPlayers[CGameFSM.Instance.playerWinList[2]].name;
                        this.assignProfilePic(2);
                    }
                    else
                    {
                        this.m_playerName[2].font = CGameFSM.Instance.SemiBoldEnglish;
                        this.m_playerName[2].text = CGameFSM.Instance.InGameFSM.m_lstOfPlayers[CGameFSM.Instance.playerWinList[2]].name;
                        this.assignProfilePic(2);
                    }
                    int thirdReward = GameSettings.bidRoomData.ListOfRewards[1].ListOfRewards[2];
                    this.m_playerWinCoin[2].text = thirdReward.ToString();
                    // Checks slots 0 to 2. A local player in slot 2 takes
                    // ListOfRewards[1].ListOfRewards[2], and the victory sound plays whatever that
                    // value is.
                    for (int index = 0; index < 3; ++index)
                    {
                        if (CGameFSM.Instance.playerWinList[index] == 0)
                        {
                            int winReward = GameSettings.bidRoomData.ListOfRewards[1].ListOfRewards[index];
                            this.currentMatchReward = winReward;
                            CGameFSM.Instance.m_SoundManager.PlaySound(SoundType.Victory, 1f, 1f);
                        }
                    }
                    // With three players, finishing first or second both count as a win for
                    // tinting the winner pawn, matching the loseByForce rule above.
                    if (CGameFSM.Instance.playerWinList[0] == 0 || CGameFSM.Instance.playerWinList[1] == 0)
                    {
                        switch (CGameFSM.Instance.InGameFSM.m_lstOfPlayers[0].m_PawnColor)
                        {
                            case CPlayer.PawnColor.green:
                                this.m_LPMWin_Pawn.material = this.m_Green_Pawn;
                                break;
                            case CPlayer.PawnColor.Red:
                                this.m_LPMWin_Pawn.material = this.m_Red_Pawn;
                                break;
                            case CPlayer.PawnColor.Yellow:
                                this.m_LPMWin_Pawn.material = this.m_Yellow_Pawn;
                                break;
                            case CPlayer.PawnColor.blue:
                                this.m_LPMWin_Pawn.material = this.m_Blue_Pawn;
                                break;
                        }
                    }
                }
                // Four-player layout reuses the three visible rows; no row is filled for the
                // fourth finisher.
                if (GameSettings.m_NoOfPlayer == GameSettings.NoOfPlayer.FourPlayer)
                {
                    this.m_playerTextObject[0].SetActive(true);
                    this.m_playerTextObject[1].SetActive(true);
                    this.m_playerTextObject[2].SetActive(true);
                    if (CGameFSM.Instance.playerWinList[0] == -1)
                    {
                        if (CGameSoundManager.s_SoundManager.m_Englishlang)
                            this.m_playerName[0].font = CGameFSM.Instance.SemiBoldEnglish;
                        else
                            this.m_playerName[0].font = CGameFSM.Instance.Hindi;
                        this.m_playerName[0].text = ScriptLocalization.TBDText;
                        this.m_playerProfileImage[0].sprite = CGameFSM.Instance.m_lstOfAvatar[0];
                    }
                    else if (CGameFSM.Instance.playerWinList[0] == 0)
                    {
                        if (ObscuredPrefs.HasKey("FB_NAME"))
                            this.m_playerName[0].font = CGameFSM.Instance.SemiBoldEnglish;
                        else if (CGameSoundManager.s_SoundManager.m_Englishlang)
                            this.m_playerName[0].font = CGameFSM.Instance.SemiBoldEnglish;
                        else
                            this.m_playerName[0].font = CGameFSM.Instance.Hindi;
                        if (CGameFSM.Instance.DataManager.m_userProfile.FBId.Length > 3)
                            this.m_playerName[0].font = CGameFSM.Instance.SemiBoldEnglish;
                        this.m_playerName[0].text = CGameFSM.Instance.InGameFSM.m_lstOfPlayers[CGameFSM.Instance.playerWinList[0]].name;
                        this.assignProfilePic(0);
                    }
                    else
                    {
                        this.m_playerName[0].font = CGameFSM.Instance.SemiBoldEnglish;
                        this.m_playerName[0].text = CGameFSM.Instance.InGameFSM.m_lstOfPlayers[CGameFSM.Instance.playerWinList[0]].name;
                        this.assignProfilePic(0);
                    }
                    // Same reward row 1 as the three-player case, entries 0 to 2 for the visible
                    // rows.
                    int firstReward = GameSettings.bidRoomData.ListOfRewards[1].ListOfRewards[0];
                    this.m_playerWinCoin[0].text = firstReward.ToString();
                    if (CGameFSM.Instance.playerWinList[1] == -1)
                    {
                        if (CGameSoundManager.s_SoundManager.m_Englishlang)
                            this.m_playerName[1].font = CGameFSM.Instance.SemiBoldEnglish;
                        else
                            this.m_playerName[1].font = CGameFSM.Instance.Hindi;
                        this.m_playerName[1].text = ScriptLocalization.TBDText;
                        this.m_playerProfileImage[1].sprite = CGameFSM.Instance.m_lstOfAvatar[0];
                    }
                    else if (CGameFSM.Instance.playerWinList[1] == 0)
                    {
                        if (ObscuredPrefs.HasKey("FB_NAME"))
                            this.m_playerName[1].font = CGameFSM.Instance.SemiBoldEnglish;
                        else if (CGameSoundManager.s_SoundManager.m_Englishlang)
                            this.m_playerName[1].font = CGameFSM.Instance.SemiBoldEnglish;
                        else
                            this.m_playerName[1].font = CGameFSM.Instance.Hindi;
                        if (CGameFSM.Instance.DataManager.m_userProfile.FBId.Length > 3)
                            this.m_playerName[1].font = CGameFSM.Instance.SemiBoldEnglish;
                        this.m_playerName[1].text = CGameFSM.Instance.InGameFSM.m_lstOfPlayers[CGameFSM.Instance.playerWinList[1]].name;
                        this.assignProfilePic(1);
                    }
                    else
                    {
                        this.m_playerName[1].font = CGameFSM.Instance.SemiBoldEnglish;
                        this.m_playerName[1].text = CGameFSM.Instance.InGameFSM.m_lstOfPlayers[CGameFSM.Instance.playerWinList[1]].name;
                        this.assignProfilePic(1);
                    }
                    int secondReward = GameSettings.bidRoomData.ListOfRewards[1].ListOfRewards[1];
                    this.m_playerWinCoin[1].text = secondReward.ToString();
                    if (CGameFSM.Instance.playerWinList[2] == -1)
                    {
                        if (CGameSoundManager.s_SoundManager.m_Englishlang)
                            this.m_playerName[2].font = CGameFSM.Instance.SemiBoldEnglish;
                        else
                            this.m_playerName[2].font = CGameFSM.Instance.Hindi;
                        this.m_playerName[2].text = ScriptLocalization.TBDText;
                        this.m_playerProfileImage[2].sprite = CGameFSM.Instance.m_lstOfAvatar[0];
                    }
                    else if (CGameFSM.Instance.playerWinList[2] == 0)
                    {
                        if (ObscuredPrefs.HasKey("FB_NAME"))
                            this.m_playerName[2].font = CGameFSM.Instance.SemiBoldEnglish;
                        else if (CGameSoundManager.s_SoundManager.m_Englishlang)
                            this.m_playerName[2].font = CGameFSM.Instance.SemiBoldEnglish;
                        else
                            this.m_playerName[2].font = CGameFSM.Instance.Hindi;
                        if (CGameFSM.Instance.DataManager.m_userProfile.FBId.Length > 3)
                            this.m_playerName[2].font = CGameFSM.Instance.SemiBoldEnglish;
                        this.m_playerName[2].text = CGameFSM.Instance.InGameFSM.m_lstOfPlayers[CGameFSM.Instance.playerWinList[2]].name;
                        this.assignProfilePic(2);
                    }
                    else
                    {
                        this.m_playerName[2].font = CGameFSM.Instance.SemiBoldEnglish;
                        this.m_playerName[2].text = CGameFSM.Instance.InGameFSM.m_lstOfPlayers[CGameFSM.Instance.playerWinList[2]].name;
                        this.assignProfilePic(2);
                    }
                    int thirdReward = GameSettings.bidRoomData.ListOfRewards[1].ListOfRewards[2];
                    this.m_playerWinCoin[2].text = thirdReward.ToString();
                    // Tracks whether the local player earned a positive reward, which decides
                    // between victory and defeat sounds for four-player games.
                    bool hasReward = false;
                    // Checks all four slots, so reward row 1 needs four entries whenever the local
                    // player finished fourth.
                    for (int index = 0; index < 4; ++index)
                    {
                        if (CGameFSM.Instance.playerWinList[index] == 0)
                        {
                            int winReward = GameSettings.bidRoomData.ListOfRewards[1].ListOfRewards[index];
                            // Unlike the two- and three-player loops, a zero reward here counts as
                            // no reward: no victory sound and currentMatchReward stays 0.
                            if (winReward > 0)
                            {
                                hasReward = true;
                                this.currentMatchReward = winReward;
                                CGameFSM.Instance.m_SoundManager.PlaySound(SoundType.Victory, 1f, 1f);
                            }
                        }
                    }
                    // Tinted when the local player is first or second, matching the two-place rule
                    // used for forced losses.
                    if (CGameFSM.Instance.playerWinList[0] == 0 || CGameFSM.Instance.playerWinList[1] == 0)
                    {
                        switch (CGameFSM.Instance.InGameFSM.m_lstOfPlayers[0].m_PawnColor)
                        {
                            case CPlayer.PawnColor.green:
                                this.m_LPMWin_Pawn.material = this.m_Green_Pawn;
                                break;
                            case CPlayer.PawnColor.Red:
                                this.m_LPMWin_Pawn.material = this.m_Red_Pawn;
                                break;
                            case CPlayer.PawnColor.Yellow:
                                this.m_LPMWin_Pawn.material = this.m_Yellow_Pawn;
                                break;
                            case CPlayer.PawnColor.blue:
                                this.m_LPMWin_Pawn.material = this.m_Blue_Pawn;
                                break;
                        }
                    }
                    // Only the four-player path plays a defeat sound for a finish with no positive
                    // reward.
                    if (!hasReward)
                        CGameFSM.Instance.m_SoundManager.PlaySound(SoundType.Defeat, 1f, 1f);
                }
            }
            // Posts the win count to a leaderboard whose id depends on mode and speed: online
            // multiplayer uses 2 for classic and 3 for speed, and the friend mode below uses 4 and
            // 5.
            if (CGameFSM.Instance.CurrentGameMode == CGameFSM.EGameMode.MULTI_PLAYER)
            {
                if (CGameFSM.Instance.speedLudoIsOn)
                    CGameFSM.Instance.DataManager.submitScore(3, CGameFSM.Instance.DataManager.m_userProfile.m_MultiPlayerMatchs_SL_Win);
                else
                    CGameFSM.Instance.DataManager.submitScore(2, CGameFSM.Instance.DataManager.m_userProfile.m_MultiPlayerMatchs_CL_Win);
            }
            if (CGameFSM.Instance.CurrentGameMode == CGameFSM.EGameMode.PLAY_WITH_FRIEND)
            {
                if (CGameFSM.Instance.speedLudoIsOn)
                    CGameFSM.Instance.DataManager.submitScore(5, CGameFSM.Instance.DataManager.m_userProfile.m_PlayWithFriendsMatchs_SL_Win);
                else
                    CGameFSM.Instance.DataManager.submitScore(4, CGameFSM.Instance.DataManager.m_userProfile.m_PlayWithFriendsMatchs_CL_Win);
            }
        }
        else if (CGameFSM.Instance.CurrentGameMode == CGameFSM.EGameMode.COMPUTER)
        {
            // Against the computer the result is decided by the local player finishing first. This
            // is the only branch that sets CGameFSM.playerWon; every other mode reads the value
            // already stored there.
            if (CGameFSM.Instance.playerWinList[0] == 0)
            {
                CGameFSM.Instance.playerWon = true;
                CGameFSM.Instance.m_SoundManager.PlaySound(SoundType.Victory, 1f, 1f);
                this.m_NormalWinScreen.SetActive(true);
                // The win panel pawn takes the local player's colour.
                switch (CGameFSM.Instance.InGameFSM.m_lstOfPlayers[0].m_PawnColor)
                {
                    case CPlayer.PawnColor.green:
                        this.m_ComputerWin_Pawn.material = this.m_Green_Pawn;
                        break;
                    case CPlayer.PawnColor.Red:
                        this.m_ComputerWin_Pawn.material = this.m_Red_Pawn;
                        break;
                    case CPlayer.PawnColor.Yellow:
                        this.m_ComputerWin_Pawn.material = this.m_Yellow_Pawn;
                        break;
                    case CPlayer.PawnColor.blue:
                        this.m_ComputerWin_Pawn.material = this.m_Blue_Pawn;
                        break;
                }
                // The other two panels are turned off after the win panel and pawn are set, so
                // only the computer win panel remains.
                this.m_NormalLoseScreen.SetActive(false);
                this.m_MultiPlayerWINScreen.SetActive(false);
            }
            else
            {
                // Any other finish against the computer is a loss: defeat sound, lose panel, and
                // the local pawn colour on the lose panel.
                CGameFSM.Instance.playerWon = false;
                CGameFSM.Instance.m_SoundManager.PlaySound(SoundType.Defeat, 1f, 1f);
                this.m_NormalWinScreen.SetActive(false);
                this.m_NormalLoseScreen.SetActive(true);
                this.m_MultiPlayerWINScreen.SetActive(false);
                switch (CGameFSM.Instance.InGameFSM.m_lstOfPlayers[0].m_PawnColor)
                {
                    case CPlayer.PawnColor.green:
                        this.m_ComputerLose_Pawn.material = this.m_Green_Pawn;
                        break;
                    case CPlayer.PawnColor.Red:
                        this.m_ComputerLose_Pawn.material = this.m_Red_Pawn;
                        break;
                    case CPlayer.PawnColor.Yellow:
                        this.m_ComputerLose_Pawn.material = this.m_Yellow_Pawn;
                        break;
                    case CPlayer.PawnColor.blue:
                        this.m_ComputerLose_Pawn.material = this.m_Blue_Pawn;
                        break;
                }
            }
            // Computer matches post to leaderboard ids 0 for classic and 1 for speed.
            if (CGameFSM.Instance.speedLudoIsOn)
                CGameFSM.Instance.DataManager.submitScore(1, CGameFSM.Instance.DataManager.m_userProfile.m_ComputerMatchs_SL_Win);
            else
                CGameFSM.Instance.DataManager.submitScore(0, CGameFSM.Instance.DataManager.m_userProfile.m_ComputerMatchs_CL_Win);
        }
        else
        {
            // Remaining modes, reached for local multiplayer among others, always play the victory
            // sound and show the ranked list inside the local panel.
            CGameFSM.Instance.m_SoundManager.PlaySound(SoundType.Victory, 1f, 1f);
            this.panelForLocalPlayer.SetActive(true);
            this.panelForMultiplayer.SetActive(false);
            this.m_MultiPlayerWINScreen.SetActive(true);
            this.m_NormalWinScreen.SetActive(false);
            this.m_NormalLoseScreen.SetActive(false);
            // Fills rows with names and the default avatar only; no rewards or leaderboard scores
            // are involved on this path.
            this.setLPMResultScreen();
        }
        // Fills the per-mode statistics shown on both win and lose panels. Tournament and any
        // unlisted mode leave these labels as they were.
        switch (CGameFSM.Instance.CurrentGameMode)
        {
            case CGameFSM.EGameMode.COMPUTER:
                this.WIN_ModeText.text = ScriptLocalization.VsComputerText;
                this.WIN_Mode_WINValueText.text = CGameFSM.Instance.DataManager.m_userProfile.m_ComputerMatchs_CL_Win.ToString();
                // Losses are derived rather than stored: with 10 classic computer matches and 7
                // wins the label shows 3.
                this.WIN_Mode_LoseValueText.text = (CGameFSM.Instance.DataManager.m_userProfile.m_ComputerMatchs_CL - CGameFSM.Instance.DataManager.m_userProfile.m_ComputerMatchs_CL_Win).ToString();
                this.WIN_Mode_WINValue_SL_Text.text = CGameFSM.Instance.DataManager.m_userProfile.m_ComputerMatchs_SL_Win.ToString();
                this.WIN_Mode_LoseValue_SL_Text.text = (CGameFSM.Instance.DataManager.m_userProfile.m_ComputerMatchs_SL - CGameFSM.Instance.DataManager.m_userProfile.m_ComputerMatchs_SL_Win).ToString();
                this.Lose_ModeText.text = ScriptLocalization.VsComputerText;
                this.Lose_Mode_WINValueText.text = CGameFSM.Instance.DataManager.m_userProfile.m_ComputerMatchs_CL_Win.ToString();
                this.Lose_Mode_LoseValueText.text = (CGameFSM.Instance.DataManager.m_userProfile.m_ComputerMatchs_CL - CGameFSM.Instance.DataManager.m_userProfile.m_ComputerMatchs_CL_Win).ToString();
                this.Lose_Mode_WINValue_SL_Text.text = CGameFSM.Instance.DataManager.m_userProfile.m_ComputerMatchs_SL_Win.ToString();
                this.Lose_Mode_LoseValue_SL_Text.text = (CGameFSM.Instance.DataManager.m_userProfile.m_ComputerMatchs_SL - CGameFSM.Instance.DataManager.m_userProfile.m_ComputerMatchs_SL_Win).ToString();
                break;
            // The local-player case fills the figures from the computer-match counters and sets
            // only the lose panel's mode label.
            case CGameFSM.EGameMode.LOCAL_PLAYER:
                this.WIN_Mode_WINValueText.text = CGameFSM.Instance.DataManager.m_userProfile.m_ComputerMatchs_CL_Win.ToString();
                this.WIN_Mode_LoseValueText.text = (CGameFSM.Instance.DataManager.m_userProfile.m_ComputerMatchs_CL - CGameFSM.Instance.DataManager.m_userProfile.m_ComputerMatchs_CL_Win).ToString();
                this.WIN_Mode_WINValue_SL_Text.text = CGameFSM.Instance.DataManager.m_userProfile.m_ComputerMatchs_SL_Win.ToString();
                this.WIN_Mode_LoseValue_SL_Text.text = (CGameFSM.Instance.DataManager.m_userProfile.m_ComputerMatchs_SL - CGameFSM.Instance.DataManager.m_userProfile.m_ComputerMatchs_SL_Win).ToString();
                this.Lose_ModeText.text = ScriptLocalization.VsLocalMultiplayerText;
                this.Lose_Mode_WINValueText.text = CGameFSM.Instance.DataManager.m_userProfile.m_ComputerMatchs_CL_Win.ToString();
                this.Lose_Mode_LoseValueText.text = (CGameFSM.Instance.DataManager.m_userProfile.m_ComputerMatchs_CL - CGameFSM.Instance.DataManager.m_userProfile.m_ComputerMatchs_CL_Win).ToString();
                this.Lose_Mode_WINValue_SL_Text.text = CGameFSM.Instance.DataManager.m_userProfile.m_ComputerMatchs_SL_Win.ToString();
                this.Lose_Mode_LoseValue_SL_Text.text = (CGameFSM.Instance.DataManager.m_userProfile.m_ComputerMatchs_SL - CGameFSM.Instance.DataManager.m_userProfile.m_ComputerMatchs_SL_Win).ToString();
                break;
            case CGameFSM.EGameMode.MULTI_PLAYER:
                this.WIN_ModeText.text = ScriptLocalization.Vs_MultiplayerText;
                this.WIN_Mode_WINValueText.text = CGameFSM.Instance.DataManager.m_userProfile.m_MultiPlayerMatchs_CL_Win.ToString();
                this.WIN_Mode_LoseValueText.text = (CGameFSM.Instance.DataManager.m_userProfile.m_MultiPlayerMatchs_CL - CGameFSM.Instance.DataManager.m_userProfile.m_MultiPlayerMatchs_CL_Win).ToString();
                this.WIN_Mode_WINValue_SL_Text.text = CGameFSM.Instance.DataManager.m_userProfile.m_MultiPlayerMatchs_SL_Win.ToString();
                this.WIN_Mode_LoseValue_SL_Text.text = (CGameFSM.Instance.DataManager.m_userProfile.m_MultiPlayerMatchs_SL - CGameFSM.Instance.DataManager.m_userProfile.m_MultiPlayerMatchs_SL_Win).ToString();
                this.Lose_ModeText.text = ScriptLocalization.Vs_MultiplayerText;
                this.Lose_Mode_WINValueText.text = CGameFSM.Instance.DataManager.m_userProfile.m_MultiPlayerMatchs_CL_Win.ToString();
                this.Lose_Mode_LoseValueText.text = (CGameFSM.Instance.DataManager.m_userProfile.m_MultiPlayerMatchs_CL - CGameFSM.Instance.DataManager.m_userProfile.m_MultiPlayerMatchs_CL_Win).ToString();
                this.Lose_Mode_WINValue_SL_Text.text = CGameFSM.Instance.DataManager.m_userProfile.m_MultiPlayerMatchs_SL_Win.ToString();
                this.Lose_Mode_LoseValue_SL_Text.text = (CGameFSM.Instance.DataManager.m_userProfile.m_MultiPlayerMatchs_SL - CGameFSM.Instance.DataManager.m_userProfile.m_MultiPlayerMatchs_SL_Win).ToString();
                break;
            case CGameFSM.EGameMode.PLAY_WITH_FRIEND:
                this.WIN_ModeText.text = ScriptLocalization.VsPlayWithFriendText;
                this.WIN_Mode_WINValueText.text = CGameFSM.Instance.DataManager.m_userProfile.m_PlayWithFriendsMatchs_CL_Win.ToString();
                this.WIN_Mode_LoseValueText.text = (CGameFSM.Instance.DataManager.m_userProfile.m_PlayWithFriendsMatchs_CL - CGameFSM.Instance.DataManager.m_userProfile.m_PlayWithFriendsMatchs_CL_Win).ToString();
                this.WIN_Mode_WINValue_SL_Text.text = CGameFSM.Instance.DataManager.m_userProfile.m_PlayWithFriendsMatchs_SL_Win.ToString();
                this.WIN_Mode_LoseValue_SL_Text.text = (CGameFSM.Instance.DataManager.m_userProfile.m_PlayWithFriendsMatchs_SL - CGameFSM.Instance.DataManager.m_userProfile.m_PlayWithFriendsMatchs_SL_Win).ToString();
                this.Lose_ModeText.text = ScriptLocalization.VsPlayWithFriendText;
                this.Lose_Mode_WINValueText.text = CGameFSM.Instance.DataManager.m_userProfile.m_PlayWithFriendsMatchs_CL_Win.ToString();
                this.Lose_Mode_LoseValueText.text = (CGameFSM.Instance.DataManager.m_userProfile.m_PlayWithFriendsMatchs_CL - CGameFSM.Instance.DataManager.m_userProfile.m_PlayWithFriendsMatchs_CL_Win).ToString();
                this.Lose_Mode_WINValue_SL_Text.text = CGameFSM.Instance.DataManager.m_userProfile.m_PlayWithFriendsMatchs_SL_Win.ToString();
                this.Lose_Mode_LoseValue_SL_Text.text = (CGameFSM.Instance.DataManager.m_userProfile.m_PlayWithFriendsMatchs_SL - CGameFSM.Instance.DataManager.m_userProfile.m_PlayWithFriendsMatchs_SL_Win).ToString();
                break;
        }
        // Both panels show the same XP value, so it appears whichever panel is active.
        this.WIN_Mode_XPText.text = GameSettings.CurrentMatchXP.ToString();
        this.Lose_Mode_XPText.text = GameSettings.CurrentMatchXP.ToString();
        // Placeholder text that the playerWon branch below always overwrites.
        this.m_ResultState.text = "Win or Loss?";
        // Displayed level is one-based: stored 0 shows 1.
        this.m_Level.text = (CGameFSM.Instance.DataManager.m_userProfile.m_Level + 1).ToString();
        this.m_Coins.text = CGameFSM.Instance.DataManager.m_userProfile.m_Coins.ToString();
        // Clears the four disconnection flags for the next match.
        for (int index = 0; index < 4; ++index)
            CGameFSM.Instance.playerDisconnected[index] = false;
        ((Component) CGameFSM.Instance.winTextLB.gameObject.transform.parent).gameObject.SetActive(false);
        ((Component) CGameFSM.Instance.winTextLT.gameObject.transform.parent).gameObject.SetActive(false);
        ((Component) CGameFSM.Instance.winTextRT.gameObject.transform.parent).gameObject.SetActive(false);
        ((Component) CGameFSM.Instance.winTextRB.gameObject.transform.parent).gameObject.SetActive(false);
        // Hides the in-game overlays: chat windows, the chat HUD, the back popup, the exit screen
        // and the skip timer, so none of them sits over the result page.
        RI_UIManager.Instance.HidePage(RI_UIPage.EUIPageId.CHAT_EMOJIWINDOW);
        RI_UIManager.Instance.HidePage(RI_UIPage.EUIPageId.CHAT_WORDWINDOW);
        RI_UIManager.Instance.HidePage(RI_UIPage.EUIPageId.CHAT_HUD);
        RI_UIManager.Instance.HidePage(RI_UIPage.EUIPageId.POPUP_BACK_PAGE);
        RI_UIManager.Instance.HidePage(RI_UIPage.EUIPageId.EXITSCREENPAGE_PAGE);
        RI_UIManager.Instance.HidePage(RI_UIPage.EUIPageId.SKIPTIMER_PAGE);
        // Hides the four corner "disconnected" labels left over from the board.
        CGameFSM.Instance.m_LBDisconnectedText.SetActive(false);
        CGameFSM.Instance.m_LTDisconnectedText.SetActive(false);
        CGameFSM.Instance.m_RTDisconnectedText.SetActive(false);
        CGameFSM.Instance.m_RBDisconnectedText.SetActive(false);
        // Both times are strings written with DateTime.ToString() and parsed with DateTime.Parse()
        // on the same device, so they must share a culture format.
        DateTime matchStart = DateTime.Parse(CGameFSM.Instance.m_matchData.matchStartTime);
        // Re-stamped here so the duration covers the time up to this point.
        CGameFSM.Instance.m_matchData.matchEndTime = DateTime.UtcNow.ToString();
        DateTime matchEnd = DateTime.Parse(CGameFSM.Instance.m_matchData.matchEndTime);
        // Parsing drops anything the default string format omits, such as milliseconds. Start
        // 10:00:00 and end 10:03:25.7 give a difference of 205 seconds, and the (int) casts below
        // truncate any remaining fraction.
        TimeSpan timeSpan = matchEnd.Subtract(matchStart);
        Debug.Log("@@@@@@@@@@@@@ Match Time In secs " + (object) (int) timeSpan.TotalSeconds);
        // Splits into win and loss reporting from the shared playerWon flag; in modes other than
        // computer it holds whatever was stored before Init ran.
        if (CGameFSM.Instance.playerWon)
        {
            this.m_ResultState.text = ScriptLocalization.YouWonText;
            // Match data stores the outcome as 1 for a win and 2 for a loss.
            CGameFSM.Instance.m_matchData.matchResult = 1;
            // The win streak increments on every win and resets to 0 on every loss.
            ++CGameFSM.Instance.DataManager.m_userProfile.m_winStreak;
            if (CGameFSM.Instance.CurrentGameMode == CGameFSM.EGameMode.COMPUTER)
            {
                Dictionary<string, object> dictionary = new Dictionary<string, object>();
                dictionary.Add("level", CGameFSM.Instance.DataManager.m_userProfile.m_Level + 1);
                dictionary.Add("context", GameSettings.m_NoOfPlayer);
                dictionary.Add("tier4", CGameFSM.Instance.reRollUsedCounter);
                // Computer win message is pipe-separated: seconds, coins, rerolls left, match
                // reward. For example 205|1500|3|0. The reroll count used goes into tier4.
                dictionary.Add("message", ((int) timeSpan.TotalSeconds).ToString() + "|" + CGameFSM.Instance.DataManager.m_userProfile.m_Coins.ToString() + "|" + CGameFSM.Instance.DataManager.m_userProfile.m_noOfReroll.ToString() + "|" + this.currentMatchReward.ToString());
                if (!CGameFSM.Instance.speedLudoIsOn)
                {
                    // tier2 carries wins and tier3 losses (played minus won) for the speed variant
                    // being played.
                    dictionary.Add("tier2", CGameFSM.Instance.DataManager.m_userProfile.m_ComputerMatchs_CL_Win);
                    dictionary.Add("tier3", CGameFSM.Instance.DataManager.m_userProfile.m_ComputerMatchs_CL - CGameFSM.Instance.DataManager.m_userProfile.m_ComputerMatchs_CL_Win);
                    CGameFSM.Instance.DataManager.LogSwrveAction("action.comp_cl.win", dictionary);
                }
                else
                {
                    dictionary.Add("tier2", CGameFSM.Instance.DataManager.m_userProfile.m_ComputerMatchs_SL_Win);
                    dictionary.Add("tier3", CGameFSM.Instance.DataManager.m_userProfile.m_ComputerMatchs_SL - CGameFSM.Instance.DataManager.m_userProfile.m_ComputerMatchs_SL_Win);
                    CGameFSM.Instance.DataManager.LogSwrveAction("action.comp_sl.win", dictionary);
                }
            }
            else if (CGameFSM.Instance.CurrentGameMode == CGameFSM.EGameMode.LOCAL_PLAYER)
            {
                Dictionary<string, object> dictionary = new Dictionary<string, object>();
                dictionary.Add("level", CGameFSM.Instance.DataManager.m_userProfile.m_Level + 1);
                dictionary.Add("context", GameSettings.m_NoOfPlayer);
                // Local multiplayer win events carry only the duration, as a string in tier2.
                dictionary.Add("tier2", ((int) timeSpan.TotalSeconds).ToString());
                if (!CGameFSM.Instance.speedLudoIsOn)
                    CGameFSM.Instance.DataManager.LogSwrveAction("action.lomu_cl.win", dictionary);
                else
                    CGameFSM.Instance.DataManager.LogSwrveAction("action.lomu_sl.win", dictionary);
            }
            else if (CGameFSM.Instance.CurrentGameMode == CGameFSM.EGameMode.MULTI_PLAYER)
            {
                Dictionary<string, object> dictionary = new Dictionary<string, object>();
                dictionary.Add("level", CGameFSM.Instance.DataManager.m_userProfile.m_Level + 1);
                dictionary.Add("context", GameSettings.m_NoOfPlayer);
                dictionary.Add("tier4", GameSettings.bidRoomData.RoomBidAmount);
                // Online win message order: seconds, coins, this match's reward, rerolls left,
                // rerolls used. Other modes use a different order, so anything reading these
                // fields must go by event name.
                dictionary.Add("message", ((int) timeSpan.TotalSeconds).ToString() + "|" + CGameFSM.Instance.DataManager.m_userProfile.m_Coins.ToString() + "|" + this.currentMatchReward.ToString() + "|" + CGameFSM.Instance.DataManager.m_userProfile.m_noOfReroll.ToString() + "|" + CGameFSM.Instance.reRollUsedCounter.ToString());
                if (!CGameFSM.Instance.speedLudoIsOn)
                {
                    dictionary.Add("tier2", CGameFSM.Instance.DataManager.m_userProfile.m_MultiPlayerMatchs_CL_Win);
                    dictionary.Add("tier3", CGameFSM.Instance.DataManager.m_userProfile.m_MultiPlayerMatchs_CL - CGameFSM.Instance.DataManager.m_userProfile.m_MultiPlayerMatchs_CL_Win);
                    CGameFSM.Instance.DataManager.LogSwrveAction("action.onmu_cl.win", dictionary);
                }
                else
                {
                    dictionary.Add("tier2", CGameFSM.Instance.DataManager.m_userProfile.m_MultiPlayerMatchs_SL_Win);
                    dictionary.Add("tier3", CGameFSM.Instance.DataManager.m_userProfile.m_MultiPlayerMatchs_SL - CGameFSM.Instance.DataManager.m_userProfile.m_MultiPlayerMatchs_SL_Win);
                    CGameFSM.Instance.DataManager.LogSwrveAction("action.onmu_sl.win", dictionary);
                    Utils.logObject(dictionary);
                }
            }
            else if (CGameFSM.Instance.CurrentGameMode == CGameFSM.EGameMode.TOURNAMENT)
            {
                // Tournament wins report gems instead of coins and the tournament base value in
                // tier4; both speed branches read the same tournament counters.
                Dictionary<string, object> dictionary = new Dictionary<string, object>();
                dictionary.Add("level", CGameFSM.Instance.DataManager.m_userProfile.m_Level + 1);
                dictionary.Add("context", GameSettings.m_NoOfPlayer);
                dictionary.Add("tier4", GameSettings.tournamentData.BaseValue);
                dictionary.Add("message", ((int) timeSpan.TotalSeconds).ToString() + "|" + CGameFSM.Instance.DataManager.m_userProfile.m_Gems.ToString() + "|" + this.currentMatchReward.ToString() + "|" + CGameFSM.Instance.DataManager.m_userProfile.m_noOfReroll.ToString() + "|" + CGameFSM.Instance.reRollUsedCounter.ToString());
                if (!CGameFSM.Instance.speedLudoIsOn)
                {
                    dictionary.Add("tier2", CGameFSM.Instance.DataManager.m_userProfile.m_currentTournamentMatches_Win);
                    dictionary.Add("tier3", CGameFSM.Instance.DataManager.m_userProfile.m_currentTournamentMatches - CGameFSM.Instance.DataManager.m_userProfile.m_currentTournamentMatches_Win);
                    CGameFSM.Instance.DataManager.LogSwrveAction("action.tournament_cl.win", dictionary);
                }
                else
                {
                    dictionary.Add("tier2", CGameFSM.Instance.DataManager.m_userProfile.m_currentTournamentMatches_Win);
                    dictionary.Add("tier3", CGameFSM.Instance.DataManager.m_userProfile.m_currentTournamentMatches - CGameFSM.Instance.DataManager.m_userProfile.m_currentTournamentMatches_Win);
                    CGameFSM.Instance.DataManager.LogSwrveAction("action.tournament_sl.win", dictionary);
                    Utils.logObject(dictionary);
                }
            }
            else if (CGameFSM.Instance.CurrentGameMode == CGameFSM.EGameMode.PLAY_WITH_FRIEND)
            {
                Dictionary<string, object> dictionary = new Dictionary<string, object>();
                dictionary.Add("level", CGameFSM.Instance.DataManager.m_userProfile.m_Level + 1);
                dictionary.Add("context", GameSettings.m_NoOfPlayer);
                dictionary.Add("tier4", GameSettings.bidRoomData.RoomBidAmount);
                dictionary.Add("message", ((int) timeSpan.TotalSeconds).ToString() + "|" + CGameFSM.Instance.DataManager.m_userProfile.m_Coins.ToString() + "|" + this.currentMatchReward.ToString() + "|" + CGameFSM.Instance.DataManager.m_userProfile.m_noOfReroll.ToString() + "|" + CGameFSM.Instance.reRollUsedCounter.ToString());
                // The friend-mode win event also puts the duration in tier1, in addition to the
                // first field of the message.
                dictionary.Add("tier1", ((int) timeSpan.TotalSeconds).ToString());
                if (!CGameFSM.Instance.speedLudoIsOn)
                {
                    dictionary.Add("tier2", CGameFSM.Instance.DataManager.m_userProfile.m_PlayWithFriendsMatchs_CL_Win);
                    dictionary.Add("tier3", CGameFSM.Instance.DataManager.m_userProfile.m_PlayWithFriendsMatchs_CL - CGameFSM.Instance.DataManager.m_userProfile.m_PlayWithFriendsMatchs_CL_Win);
                    CGameFSM.Instance.DataManager.LogSwrveAction("action.pwif_cl.win", dictionary);
                }
                else
                {
                    dictionary.Add("tier2", CGameFSM.Instance.DataManager.m_userProfile.m_PlayWithFriendsMatchs_SL_Win);
                    dictionary.Add("tier3", CGameFSM.Instance.DataManager.m_userProfile.m_PlayWithFriendsMatchs_SL - CGameFSM.Instance.DataManager.m_userProfile.m_PlayWithFriendsMatchs_SL_Win);
                    CGameFSM.Instance.DataManager.LogSwrveAction("action.pwif_sl.win", dictionary);
                    Utils.logObject(dictionary);
                }
            }
        }
        else
        {
            // Loss reporting mirrors the win branch with "lost" event names and the same payload
            // layout per mode.
            this.m_ResultState.text = ScriptLocalization.YouLoseText;
            CGameFSM.Instance.m_matchData.matchResult = 2;
            // A loss ends the streak.
            CGameFSM.Instance.DataManager.m_userProfile.m_winStreak = 0;
            if (CGameFSM.Instance.CurrentGameMode == CGameFSM.EGameMode.COMPUTER)
            {
                Dictionary<string, object> dictionary = new Dictionary<string, object>();
                dictionary.Add("level", CGameFSM.Instance.DataManager.m_userProfile.m_Level + 1);
                dictionary.Add("context", GameSettings.m_NoOfPlayer);
                dictionary.Add("tier4", CGameFSM.Instance.reRollUsedCounter);
                // Computer loss message has the same field order as the computer win message.
                dictionary.Add("message", ((int) timeSpan.TotalSeconds).ToString() + "|" + CGameFSM.Instance.DataManager.m_userProfile.m_Coins.ToString() + "|" + CGameFSM.Instance.DataManager.m_userProfile.m_noOfReroll.ToString() + "|" + this.currentMatchReward.ToString());
                if (!CGameFSM.Instance.speedLudoIsOn)
                {
                    dictionary.Add("tier2", CGameFSM.Instance.DataManager.m_userProfile.m_ComputerMatchs_CL_Win);
                    dictionary.Add("tier3", CGameFSM.Instance.DataManager.m_userProfile.m_ComputerMatchs_CL - CGameFSM.Instance.DataManager.m_userProfile.m_ComputerMatchs_CL_Win);
                    CGameFSM.Instance.DataManager.LogSwrveAction("action.comp_cl.lost", dictionary);
                }
                else
                {
                    dictionary.Add("tier2", CGameFSM.Instance.DataManager.m_userProfile.m_ComputerMatchs_SL_Win);
                    dictionary.Add("tier3", CGameFSM.Instance.DataManager.m_userProfile.m_ComputerMatchs_SL - CGameFSM.Instance.DataManager.m_userProfile.m_ComputerMatchs_SL_Win);
                    CGameFSM.Instance.DataManager.LogSwrveAction("action.comp_sl.lost", dictionary);
                }
            }
            else if (CGameFSM.Instance.CurrentGameMode == CGameFSM.EGameMode.LOCAL_PLAYER)
            {
                Dictionary<string, object> dictionary = new Dictionary<string, object>();
                dictionary.Add("level", CGameFSM.Instance.DataManager.m_userProfile.m_Level + 1);
                dictionary.Add("context", GameSettings.m_NoOfPlayer);
                // Local multiplayer loss events put the duration in tier1, whereas the win event
                // uses tier2.
                dictionary.Add("tier1", ((int) timeSpan.TotalSeconds).ToString());
                if (!CGameFSM.Instance.speedLudoIsOn)
                    CGameFSM.Instance.DataManager.LogSwrveAction("action.lomu_cl.lost", dictionary);
                else
                    CGameFSM.Instance.DataManager.LogSwrveAction("action.lomu_sl.lost", dictionary);
            }
            else if (CGameFSM.Instance.CurrentGameMode == CGameFSM.EGameMode.MULTI_PLAYER)
            {
                Dictionary<string, object> dictionary = new Dictionary<string, object>();
                dictionary.Add("level", CGameFSM.Instance.DataManager.m_userProfile.m_Level + 1);
                dictionary.Add("context", GameSettings.m_NoOfPlayer);
                dictionary.Add("tier4", GameSettings.bidRoomData.RoomBidAmount);
                // Here the tiers are added before the message, the reverse of the win branch.
                // Dictionary order does not affect the keys sent.
                if (!CGameFSM.Instance.speedLudoIsOn)
                {
                    dictionary.Add("tier2", CGameFSM.Instance.DataManager.m_userProfile.m_MultiPlayerMatchs_CL_Win);
                    dictionary.Add("tier3", CGameFSM.Instance.DataManager.m_userProfile.m_MultiPlayerMatchs_CL - CGameFSM.Instance.DataManager.m_userProfile.m_MultiPlayerMatchs_CL_Win);
                }
                else
                {
                    dictionary.Add("tier2", CGameFSM.Instance.DataManager.m_userProfile.m_MultiPlayerMatchs_SL_Win);
                    dictionary.Add("tier3", CGameFSM.Instance.DataManager.m_userProfile.m_MultiPlayerMatchs_SL - CGameFSM.Instance.DataManager.m_userProfile.m_MultiPlayerMatchs_SL_Win);
                }
                // Same five-field order as the online win message: seconds, coins, reward, rerolls
                // left, rerolls used.
                dictionary.Add("message", ((int) timeSpan.TotalSeconds).ToString() + "|" + CGameFSM.Instance.DataManager.m_userProfile.m_Coins.ToString() + "|" + this.currentMatchReward.ToString() + "|" + CGameFSM.Instance.DataManager.m_userProfile.m_noOfReroll.ToString() + "|" + CGameFSM.Instance.reRollUsedCounter.ToString());
                if (!CGameFSM.Instance.speedLudoIsOn)
                    CGameFSM.Instance.DataManager.LogSwrveAction("action.onmu_cl.lost", dictionary);
                else
                    CGameFSM.Instance.DataManager.LogSwrveAction("action.onmu_sl.lost", dictionary);
            }
            else if (CGameFSM.Instance.CurrentGameMode == CGameFSM.EGameMode.TOURNAMENT)
            {
                Dictionary<string, object> dictionary = new Dictionary<string, object>();
                dictionary.Add("level", CGameFSM.Instance.DataManager.m_userProfile.m_Level + 1);
                dictionary.Add("context", GameSettings.m_NoOfPlayer);
                // The tournament loss payload uses tournament counters for tier2 and tier3
                // whatever the speed flag.
                dictionary.Add("tier4", GameSettings.tournamentData.BaseValue);
                if (!CGameFSM.Instance.speedLudoIsOn)
                {
                    dictionary.Add("tier2", CGameFSM.Instance.DataManager.m_userProfile.m_currentTournamentMatches_Win);
                    dictionary.Add("tier3", CGameFSM.Instance.DataManager.m_userProfile.m_currentTournamentMatches - CGameFSM.Instance.DataManager.m_userProfile.m_currentTournamentMatches_Win);
                }
                else
                {
                    dictionary.Add("tier2", CGameFSM.Instance.DataManager.m_userProfile.m_currentTournamentMatches_Win);
                    dictionary.Add("tier3", CGameFSM.Instance.DataManager.m_userProfile.m_currentTournamentMatches - CGameFSM.Instance.DataManager.m_userProfile.m_currentTournamentMatches_Win);
                }
                dictionary.Add("message", ((int) timeSpan.TotalSeconds).ToString() + "|" + CGameFSM.Instance.DataManager.m_userProfile.m_Gems.ToString() + "|" + this.currentMatchReward.ToString() + "|" + CGameFSM.Instance.DataManager.m_userProfile.m_noOfReroll.ToString() + "|" + CGameFSM.Instance.reRollUsedCounter.ToString());
                if (!CGameFSM.Instance.speedLudoIsOn)
                    CGameFSM.Instance.DataManager.LogSwrveAction("action.tournament_cl.lost", dictionary);
                else
                    CGameFSM.Instance.DataManager.LogSwrveAction("action.tournament_sl.lost", dictionary);
            }
            else if (CGameFSM.Instance.CurrentGameMode == CGameFSM.EGameMode.PLAY_WITH_FRIEND)
            {
                Dictionary<string, object> dictionary = new Dictionary<string, object>();
                dictionary.Add("level", CGameFSM.Instance.DataManager.m_userProfile.m_Level + 1);
                dictionary.Add("context", GameSettings.m_NoOfPlayer);
                dictionary.Add("tier4", GameSettings.bidRoomData.RoomBidAmount);
                if (!CGameFSM.Instance.speedLudoIsOn)
                {
                    dictionary.Add("tier2", CGameFSM.Instance.DataManager.m_userProfile.m_PlayWithFriendsMatchs_CL_Win);
                    dictionary.Add("tier3", CGameFSM.Instance.DataManager.m_userProfile.m_PlayWithFriendsMatchs_CL - CGameFSM.Instance.DataManager.m_userProfile.m_PlayWithFriendsMatchs_CL_Win);
                }
                else
                {
                    dictionary.Add("tier2", CGameFSM.Instance.DataManager.m_userProfile.m_PlayWithFriendsMatchs_SL_Win);
                    dictionary.Add("tier3", CGameFSM.Instance.DataManager.m_userProfile.m_PlayWithFriendsMatchs_SL - CGameFSM.Instance.DataManager.m_userProfile.m_PlayWithFriendsMatchs_SL_Win);
                }
                // Same five-field order as the friend-mode win message.
                dictionary.Add("message", ((int) timeSpan.TotalSeconds).ToString() + "|" + CGameFSM.Instance.DataManager.m_userProfile.m_Coins.ToString() + "|" + this.currentMatchReward.ToString() + "|" + CGameFSM.Instance.DataManager.m_userProfile.m_noOfReroll.ToString() + "|" + CGameFSM.Instance.reRollUsedCounter.ToString());
                if (!CGameFSM.Instance.speedLudoIsOn)
                {
                    CGameFSM.Instance.DataManager.LogSwrveAction("action.pwif_cl.lost", dictionary);
                    Utils.logObject(dictionary);
                }
                else
                {
                    CGameFSM.Instance.DataManager.LogSwrveAction("action.pwif_sl.lost", dictionary);
                    Utils.logObject(dictionary);
                }
            }
        }
        // The flags were cleared earlier in Init, so this exit is taken only if the local player's
        // flag was set again after that reset. When taken, the per-player data event is skipped.
        if (CGameFSM.Instance.playerDisconnected[0])
            return;
        // Builds a per-player data event. For online matches the message lists bid, match id, one
        // info string per player, seconds, emoji and chat counts of player 0, and the bot count.
        if (CGameFSM.Instance.CurrentGameMode == CGameFSM.EGameMode.MULTI_PLAYER)
        {
            Dictionary<string, object> dictionary = new Dictionary<string, object>();
            // The dictionary was just created empty, so Clear has no effect here.
            dictionary.Clear();
            dictionary.Add("level", CGameFSM.Instance.DataManager.m_userProfile.m_Level + 1);
            dictionary.Add("context", GameSettings.m_NoOfPlayer);
            dictionary.Add("tier2", CGameFSM.Instance.DataManager.m_userProfile.m_Coins);
            dictionary.Add("tier4", GameSettings.bidRoomData.RoomBidAmount);
            // In two-player matches the ranks are set here from playerWinList before being
            // reported. A local first place writes rank 1 for player 0 only; otherwise the
            // opponent gets rank 1 and the local player rank 2.
            if (GameSettings.m_NoOfPlayer == GameSettings.NoOfPlayer.TwoPlayer)
            {
                if (CGameFSM.Instance.playerWinList[0] == 0)
                {
                    CGameFSM.Instance.InGameFSM.m_lstOfPlayers[0].winRank = 1;
                }
                else
                {
                    CGameFSM.Instance.InGameFSM.m_lstOfPlayers[1].winRank = 1;
                    CGameFSM.Instance.InGameFSM.m_lstOfPlayers[0].winRank = 2;
                }
                // Info strings take the form name_rank_rerollsUsed. For a player named P1 at rank
                // 2 with one reroll used this gives "P1_2_1". A rank of -1 turns it into
                // "P1_left_1".
                string firstPlayerInfo = CGameFSM.Instance.InGameFSM.m_lstOfPlayers[0].name + "_" + CGameFSM.Instance.InGameFSM.m_lstOfPlayers[0].winRank + "_" + CGameFSM.Instance.InGameFSM.m_lstOfPlayers[0].m_reRollUsed;
                if (CGameFSM.Instance.InGameFSM.m_lstOfPlayers[0].winRank == -1)
                    firstPlayerInfo = CGameFSM.Instance.InGameFSM.m_lstOfPlayers[0].name + "_left_" + CGameFSM.Instance.InGameFSM.m_lstOfPlayers[0].m_reRollUsed;
                string secondPlayerInfo = CGameFSM.Instance.InGameFSM.m_lstOfPlayers[1].name + "_" + CGameFSM.Instance.InGameFSM.m_lstOfPlayers[1].winRank + "_" + CGameFSM.Instance.InGameFSM.m_lstOfPlayers[1].m_reRollUsed;
                // Two-player matches detect a bot from the room's bot count being exactly 1 and
                // prefix the opponent's string with "bot_", for example "bot_P2_1_0".
                if (CGameFSM.Instance.numberOfBots == 1)
                    secondPlayerInfo = "bot_" + CGameFSM.Instance.InGameFSM.m_lstOfPlayers[1].name + "_" + CGameFSM.Instance.InGameFSM.m_lstOfPlayers[1].winRank + "_" + CGameFSM.Instance.InGameFSM.m_lstOfPlayers[1].m_reRollUsed;
                if (CGameFSM.Instance.InGameFSM.m_lstOfPlayers[1].winRank == -1)
                {
                    secondPlayerInfo = CGameFSM.Instance.numberOfBots != 1 ? CGameFSM.Instance.InGameFSM.m_lstOfPlayers[1].name + "_left_" + CGameFSM.Instance.InGameFSM.m_lstOfPlayers[1].m_reRollUsed : "bot_" + CGameFSM.Instance.InGameFSM.m_lstOfPlayers[1].name + "_left_" + CGameFSM.Instance.InGameFSM.m_lstOfPlayers[1].m_reRollUsed;
                }
                // Two-player online message:
                // bid|matchId|player0|player1|seconds|emojiCount|chatCount|botCount.
                dictionary.Add("message", GameSettings.bidRoomData.RoomBidAmount.ToString() + "|" + (object) CGameFSM.Instance.matchId + "|" + firstPlayerInfo + "|" + secondPlayerInfo + "|" + ((int) timeSpan.TotalSeconds).ToString() + "|" + CGameFSM.Instance.InGameFSM.m_lstOfPlayers[0].m_emojiUsedCounter.ToString() + "|" + CGameFSM.Instance.InGameFSM.m_lstOfPlayers[0].m_chatUsedCounter.ToString() + "|" + CGameFSM.Instance.numberOfBots.ToString());
            }
            else
            {
                // The else branch handles three- and four-player rooms alike and builds strings
                // for list entries 0 to 3, so the player list needs four entries.
                string firstPlayerInfo = CGameFSM.Instance.InGameFSM.m_lstOfPlayers[0].name + "_" + CGameFSM.Instance.InGameFSM.m_lstOfPlayers[0].winRank + "_" + CGameFSM.Instance.InGameFSM.m_lstOfPlayers[0].m_reRollUsed;
                if (CGameFSM.Instance.InGameFSM.m_lstOfPlayers[0].winRank == -1)
                    firstPlayerInfo = CGameFSM.Instance.InGameFSM.m_lstOfPlayers[0].name + "_left_" + CGameFSM.Instance.InGameFSM.m_lstOfPlayers[0].m_reRollUsed;
                string secondPlayerInfo = CGameFSM.Instance.InGameFSM.m_lstOfPlayers[1].name + "_" + CGameFSM.Instance.InGameFSM.m_lstOfPlayers[1].winRank + "_" + CGameFSM.Instance.InGameFSM.m_lstOfPlayers[1].m_reRollUsed;
                // Larger rooms mark bots per player with isBotOn rather than from the total bot
                // count.
                if (CGameFSM.Instance.InGameFSM.m_lstOfPlayers[1].isBotOn)
                    secondPlayerInfo = "bot_" + CGameFSM.Instance.InGameFSM.m_lstOfPlayers[1].name + "_" + CGameFSM.Instance.InGameFSM.m_lstOfPlayers[1].winRank + "_" + CGameFSM.Instance.InGameFSM.m_lstOfPlayers[1].m_reRollUsed;
                if (CGameFSM.Instance.InGameFSM.m_lstOfPlayers[1].winRank == -1)
                {
                    secondPlayerInfo = !CGameFSM.Instance.InGameFSM.m_lstOfPlayers[1].isBotOn ? CGameFSM.Instance.InGameFSM.m_lstOfPlayers[1].name + "_left_" + CGameFSM.Instance.InGameFSM.m_lstOfPlayers[1].m_reRollUsed : "bot_" + CGameFSM.Instance.InGameFSM.m_lstOfPlayers[1].name + "_left_" + CGameFSM.Instance.InGameFSM.m_lstOfPlayers[1].m_reRollUsed;
                }
                string thirdPlayerInfo = CGameFSM.Instance.InGameFSM.m_lstOfPlayers[2].name + "_" + CGameFSM.Instance.InGameFSM.m_lstOfPlayers[2].winRank + "_" + CGameFSM.Instance.InGameFSM.m_lstOfPlayers[2].m_reRollUsed;
                if (CGameFSM.Instance.InGameFSM.m_lstOfPlayers[2].isBotOn)
                    thirdPlayerInfo = "bot_" + CGameFSM.Instance.InGameFSM.m_lstOfPlayers[2].name + "_" + CGameFSM.Instance.InGameFSM.m_lstOfPlayers[2].winRank + "_" + CGameFSM.Instance.InGameFSM.m_lstOfPlayers[2].m_reRollUsed;
                if (CGameFSM.Instance.InGameFSM.m_lstOfPlayers[2].winRank == -1)
                {
                    thirdPlayerInfo = !CGameFSM.Instance.InGameFSM.m_lstOfPlayers[2].isBotOn ? CGameFSM.Instance.InGameFSM.m_lstOfPlayers[2].name + "_left_" + CGameFSM.Instance.InGameFSM.m_lstOfPlayers[2].m_reRollUsed : "bot_" + CGameFSM.Instance.InGameFSM.m_lstOfPlayers[2].name + "_left_" + CGameFSM.Instance.InGameFSM.m_lstOfPlayers[2].m_reRollUsed;
                }
                string fourthPlayerInfo = CGameFSM.Instance.InGameFSM.m_lstOfPlayers[3].name + "_" + CGameFSM.Instance.InGameFSM.m_lstOfPlayers[3].winRank + "_" + CGameFSM.Instance.InGameFSM.m_lstOfPlayers[3].m_reRollUsed;
                if (CGameFSM.Instance.InGameFSM.m_lstOfPlayers[3].isBotOn)
                    fourthPlayerInfo = "bot_" + CGameFSM.Instance.InGameFSM.m_lstOfPlayers[3].name + "_" + CGameFSM.Instance.InGameFSM.m_lstOfPlayers[3].winRank + "_" + CGameFSM.Instance.InGameFSM.m_lstOfPlayers[3].m_reRollUsed;
                if (CGameFSM.Instance.InGameFSM.m_lstOfPlayers[3].winRank == -1)
                {
                    fourthPlayerInfo = !CGameFSM.Instance.InGameFSM.m_lstOfPlayers[3].isBotOn ? CGameFSM.Instance.InGameFSM.m_lstOfPlayers[3].name + "_left_" + CGameFSM.Instance.InGameFSM.m_lstOfPlayers[3].m_reRollUsed : "bot_" + CGameFSM.Instance.InGameFSM.m_lstOfPlayers[3].name + "_left_" + CGameFSM.Instance.InGameFSM.m_lstOfPlayers[3].m_reRollUsed;
                }
                // Same layout as the two-player message with two more info strings before the
                // duration.
                dictionary.Add("message", GameSettings.bidRoomData.RoomBidAmount.ToString() + "|" + (object) CGameFSM.Instance.matchId + "|" + firstPlayerInfo + "|" + secondPlayerInfo + "|" + thirdPlayerInfo + "|" + fourthPlayerInfo + "|" + ((int) timeSpan.TotalSeconds).ToString() + "|" + CGameFSM.Instance.InGameFSM.m_lstOfPlayers[0].m_emojiUsedCounter.ToString() + "|" + CGameFSM.Instance.InGameFSM.m_lstOfPlayers[0].m_chatUsedCounter.ToString() + "|" + CGameFSM.Instance.numberOfBots.ToString());
            }
            // Classic and speed only differ by event name, plus a local debug dump of the payload
            // for speed games.
            if (!CGameFSM.Instance.speedLudoIsOn)
            {
                CGameFSM.Instance.DataManager.LogSwrveAction("action.onmu_cl.data", dictionary);
            }
            else
            {
                Utils.logObject(dictionary);
                CGameFSM.Instance.DataManager.LogSwrveAction("action.onmu_sl.data", dictionary);
            }
        }
        else if (CGameFSM.Instance.CurrentGameMode == CGameFSM.EGameMode.TOURNAMENT)
        {
            // Tournament data events follow the online layout but with gems in tier2, the
            // tournament base value in the first message field, no bot prefixes and no bot count.
            Dictionary<string, object> dictionary = new Dictionary<string, object>();
            dictionary.Clear();
            dictionary.Add("level", CGameFSM.Instance.DataManager.m_userProfile.m_Level + 1);
            dictionary.Add("context", GameSettings.m_NoOfPlayer);
            dictionary.Add("tier2", CGameFSM.Instance.DataManager.m_userProfile.m_Gems);
            dictionary.Add("tier4", GameSettings.tournamentData.BaseValue);
            // Two-player tournament ranks are assigned the same way as online: rank 1 to the
            // finisher at index 0, rank 2 to the local player when beaten.
            if (GameSettings.m_NoOfPlayer == GameSettings.NoOfPlayer.TwoPlayer)
            {
                if (CGameFSM.Instance.playerWinList[0] == 0)
                {
                    CGameFSM.Instance.InGameFSM.m_lstOfPlayers[0].winRank = 1;
                }
                else
                {
                    CGameFSM.Instance.InGameFSM.m_lstOfPlayers[1].winRank = 1;
                    CGameFSM.Instance.InGameFSM.m_lstOfPlayers[0].winRank = 2;
                }
                string firstPlayerInfo = CGameFSM.Instance.InGameFSM.m_lstOfPlayers[0].name + "_" + CGameFSM.Instance.InGameFSM.m_lstOfPlayers[0].winRank + "_" + CGameFSM.Instance.InGameFSM.m_lstOfPlayers[0].m_reRollUsed;
                if (CGameFSM.Instance.InGameFSM.m_lstOfPlayers[0].winRank == -1)
                    firstPlayerInfo = CGameFSM.Instance.InGameFSM.m_lstOfPlayers[0].name + "_left_" + CGameFSM.Instance.InGameFSM.m_lstOfPlayers[0].m_reRollUsed;
                string secondPlayerInfo = CGameFSM.Instance.InGameFSM.m_lstOfPlayers[1].name + "_" + CGameFSM.Instance.InGameFSM.m_lstOfPlayers[1].winRank + "_" + CGameFSM.Instance.InGameFSM.m_lstOfPlayers[1].m_reRollUsed;
                if (CGameFSM.Instance.InGameFSM.m_lstOfPlayers[1].winRank == -1)
                    secondPlayerInfo = CGameFSM.Instance.InGameFSM.m_lstOfPlayers[1].name + "_left_" + CGameFSM.Instance.InGameFSM.m_lstOfPlayers[1].m_reRollUsed;
                // tournamentBase|matchId|player0|player1|seconds|emojiCount|chatCount.
                dictionary.Add("message", GameSettings.tournamentData.BaseValue.ToString() + "|" + (object) CGameFSM.Instance.matchId + "|" + firstPlayerInfo + "|" + secondPlayerInfo + "|" + ((int) timeSpan.TotalSeconds).ToString() + "|" + CGameFSM.Instance.InGameFSM.m_lstOfPlayers[0].m_emojiUsedCounter.ToString() + "|" + CGameFSM.Instance.InGameFSM.m_lstOfPlayers[0].m_chatUsedCounter.ToString());
            }
            else
            {
                // As with online rooms, this branch covers three and four players and reads four
                // list entries.
                string firstPlayerInfo = CGameFSM.Instance.InGameFSM.m_lstOfPlayers[0].name + "_" + CGameFSM.Instance.InGameFSM.m_lstOfPlayers[0].winRank + "_" + CGameFSM.Instance.InGameFSM.m_lstOfPlayers[0].m_reRollUsed;
                if (CGameFSM.Instance.InGameFSM.m_lstOfPlayers[0].winRank == -1)
                    firstPlayerInfo = CGameFSM.Instance.InGameFSM.m_lstOfPlayers[0].name + "_left_" + CGameFSM.Instance.InGameFSM.m_lstOfPlayers[0].m_reRollUsed;
                string secondPlayerInfo = CGameFSM.Instance.InGameFSM.m_lstOfPlayers[1].name + "_" + CGameFSM.Instance.InGameFSM.m_lstOfPlayers[1].winRank + "_" + CGameFSM.Instance.InGameFSM.m_lstOfPlayers[1].m_reRollUsed;
                if (CGameFSM.Instance.InGameFSM.m_lstOfPlayers[1].winRank == -1)
                    secondPlayerInfo = CGameFSM.Instance.InGameFSM.m_lstOfPlayers[1].name + "_left_" + CGameFSM.Instance.InGameFSM.m_lstOfPlayers[1].m_reRollUsed;
                string thirdPlayerInfo = CGameFSM.Instance.InGameFSM.m_lstOfPlayers[2].name + "_" + CGameFSM.Instance.InGameFSM.m_lstOfPlayers[2].winRank + "_" + CGameFSM.Instance.InGameFSM.m_lstOfPlayers[2].m_reRollUsed;
                if (CGameFSM.Instance.InGameFSM.m_lstOfPlayers[2].winRank == -1)
                    thirdPlayerInfo = CGameFSM.Instance.InGameFSM.m_lstOfPlayers[2].name + "_left_" + CGameFSM.Instance.InGameFSM.m_lstOfPlayers[2].m_reRollUsed;
                string fourthPlayerInfo = CGameFSM.Instance.InGameFSM.m_lstOfPlayers[3].name + "_" + CGameFSM.Instance.InGameFSM.m_lstOfPlayers[3].winRank + "_" + CGameFSM.Instance.InGameFSM.m_lstOfPlayers[3].m_reRollUsed;
                if (CGameFSM.Instance.InGameFSM.m_lstOfPlayers[3].winRank == -1)
                    fourthPlayerInfo = CGameFSM.Instance.InGameFSM.m_lstOfPlayers[3].name + "_left_" + CGameFSM.Instance.InGameFSM.m_lstOfPlayers[3].m_reRollUsed;
                dictionary.Add("message", GameSettings.tournamentData.BaseValue.ToString() + "|" + (object) CGameFSM.Instance.matchId + "|" + firstPlayerInfo + "|" + secondPlayerInfo + "|" + thirdPlayerInfo + "|" + fourthPlayerInfo + "|" + ((int) timeSpan.TotalSeconds).ToString() + "|" + CGameFSM.Instance.InGameFSM.m_lstOfPlayers[0].m_emojiUsedCounter.ToString() + "|" + CGameFSM.Instance.InGameFSM.m_lstOfPlayers[0].m_chatUsedCounter.ToString());
            }
            if (!CGameFSM.Instance.speedLudoIsOn)
            {
                CGameFSM.Instance.DataManager.LogSwrveAction("action.tournament_cl.data", dictionary);
            }
            else
            {
                Utils.logObject(dictionary);
                CGameFSM.Instance.DataManager.LogSwrveAction("action.tournament_sl.data", dictionary);
            }
        }
        else
        {
            // Modes other than online, tournament and friend stop here, so computer and local
            // matches send no per-player data event.
            if (CGameFSM.Instance.CurrentGameMode != CGameFSM.EGameMode.PLAY_WITH_FRIEND)
                return;
            // Friend-mode data uses the room bid and coins like online play. It does not reassign
            // ranks and adds no bot prefixes, so winRank is reported as it already stands.
            Dictionary<string, object> dictionary = new Dictionary<string, object>();
            dictionary.Clear();
            dictionary.Add("level", CGameFSM.Instance.DataManager.m_userProfile.m_Level + 1);
            dictionary.Add("context", GameSettings.m_NoOfPlayer);
            dictionary.Add("tier2", CGameFSM.Instance.DataManager.m_userProfile.m_Coins);
            dictionary.Add("tier4", GameSettings.bidRoomData.RoomBidAmount);
            if (GameSettings.m_NoOfPlayer == GameSettings.NoOfPlayer.TwoPlayer)
            {
                // Two-player friend message:
                // bid|matchId|player0|player1|seconds|emojiCount|chatCount.
                string firstPlayerInfo = CGameFSM.Instance.InGameFSM.m_lstOfPlayers[0].name + "_" + CGameFSM.Instance.InGameFSM.m_lstOfPlayers[0].winRank + "_" + CGameFSM.Instance.InGameFSM.m_lstOfPlayers[0].m_reRollUsed;
                if (CGameFSM.Instance.InGameFSM.m_lstOfPlayers[0].winRank == -1)
                    firstPlayerInfo = CGameFSM.Instance.InGameFSM.m_lstOfPlayers[0].name + "_left_" + CGameFSM.Instance.InGameFSM.m_lstOfPlayers[0].m_reRollUsed;
                string secondPlayerInfo = CGameFSM.Instance.InGameFSM.m_lstOfPlayers[1].name + "_" + CGameFSM.Instance.InGameFSM.m_lstOfPlayers[1].winRank + "_" + CGameFSM.Instance.InGameFSM.m_lstOfPlayers[1].m_reRollUsed;
                if (CGameFSM.Instance.InGameFSM.m_lstOfPlayers[1].winRank == -1)
                    secondPlayerInfo = CGameFSM.Instance.InGameFSM.m_lstOfPlayers[1].name + "_left_" + CGameFSM.Instance.InGameFSM.m_lstOfPlayers[1].m_reRollUsed;
                dictionary.Add("message", GameSettings.bidRoomData.RoomBidAmount.ToString() + "|" + (object) CGameFSM.Instance.matchId + "|" + firstPlayerInfo + "|" + secondPlayerInfo + "|" + ((int) timeSpan.TotalSeconds).ToString() + "|" + CGameFSM.Instance.InGameFSM.m_lstOfPlayers[0].m_emojiUsedCounter.ToString() + "|" + CGameFSM.Instance.InGameFSM.m_lstOfPlayers[0].m_chatUsedCounter.ToString());
            }
            else if (GameSettings.m_NoOfPlayer == GameSettings.NoOfPlayer.ThreePlayer)
            {
                // Unlike the online branch, friend mode separates three-player rooms and reports
                // exactly three players.
                string firstPlayerInfo = CGameFSM.Instance.InGameFSM.m_lstOfPlayers[0].name + "_" + CGameFSM.Instance.InGameFSM.m_lstOfPlayers[0].winRank + "_" + CGameFSM.Instance.InGameFSM.m_lstOfPlayers[0].m_reRollUsed;
                if (CGameFSM.Instance.InGameFSM.m_lstOfPlayers[0].winRank == -1)
                    firstPlayerInfo = CGameFSM.Instance.InGameFSM.m_lstOfPlayers[0].name + "_left_" + CGameFSM.Instance.InGameFSM.m_lstOfPlayers[0].m_reRollUsed;
                string secondPlayerInfo = CGameFSM.Instance.InGameFSM.m_lstOfPlayers[1].name + "_" + CGameFSM.Instance.InGameFSM.m_lstOfPlayers[1].winRank + "_" + CGameFSM.Instance.InGameFSM.m_lstOfPlayers[1].m_reRollUsed;
                if (CGameFSM.Instance.InGameFSM.m_lstOfPlayers[1].winRank == -1)
                    secondPlayerInfo = CGameFSM.Instance.InGameFSM.m_lstOfPlayers[1].name + "_left_" + CGameFSM.Instance.InGameFSM.m_lstOfPlayers[1].m_reRollUsed;
                string thirdPlayerInfo = CGameFSM.Instance.InGameFSM.m_lstOfPlayers[2].name + "_" + CGameFSM.Instance.InGameFSM.m_lstOfPlayers[2].winRank + "_" + CGameFSM.Instance.InGameFSM.m_lstOfPlayers[2].m_reRollUsed;
                if (CGameFSM.Instance.InGameFSM.m_lstOfPlayers[2].winRank == -1)
                    thirdPlayerInfo = CGameFSM.Instance.InGameFSM.m_lstOfPlayers[2].name + "_left_" + CGameFSM.Instance.InGameFSM.m_lstOfPlayers[2].m_reRollUsed;
                dictionary.Add("message", GameSettings.bidRoomData.RoomBidAmount.ToString() + "|" + (object) CGameFSM.Instance.matchId + "|" + firstPlayerInfo + "|" + secondPlayerInfo + "|" + thirdPlayerInfo + "|" + ((int) timeSpan.TotalSeconds).ToString() + "|" + CGameFSM.Instance.InGameFSM.m_lstOfPlayers[0].m_emojiUsedCounter.ToString() + "|" + CGameFSM.Instance.InGameFSM.m_lstOfPlayers[0].m_chatUsedCounter.ToString());
            }
            else
            {
                // Four-player friend rooms report all four info strings before the duration.
                string firstPlayerInfo = CGameFSM.Instance.InGameFSM.m_lstOfPlayers[0].name + "_" + CGameFSM.Instance.InGameFSM.m_lstOfPlayers[0].winRank + "_" + CGameFSM.Instance.InGameFSM.m_lstOfPlayers[0].m_reRollUsed;
                if (CGameFSM.Instance.InGameFSM.m_lstOfPlayers[0].winRank == -1)
                    firstPlayerInfo = CGameFSM.Instance.InGameFSM.m_lstOfPlayers[0].name + "_left_" + CGameFSM.Instance.InGameFSM.m_lstOfPlayers[0].m_reRollUsed;
                string secondPlayerInfo = CGameFSM.Instance.InGameFSM.m_lstOfPlayers[1].name + "_" + CGameFSM.Instance.InGameFSM.m_lstOfPlayers[1].winRank + "_" + CGameFSM.Instance.InGameFSM.m_lstOfPlayers[1].m_reRollUsed;
                if (CGameFSM.Instance.InGameFSM.m_lstOfPlayers[1].winRank == -1)
                    secondPlayerInfo = CGameFSM.Instance.InGameFSM.m_lstOfPlayers[1].name + "_left_" + CGameFSM.Instance.InGameFSM.m_lstOfPlayers[1].m_reRollUsed;
                string thirdPlayerInfo = CGameFSM.Instance.InGameFSM.m_lstOfPlayers[2].name + "_" + CGameFSM.Instance.InGameFSM.m_lstOfPlayers[2].winRank + "_" + CGameFSM.Instance.InGameFSM.m_lstOfPlayers[2].m_reRollUsed;
                if (CGameFSM.Instance.InGameFSM.m_lstOfPlayers[2].winRank == -1)
                    thirdPlayerInfo = CGameFSM.Instance.InGameFSM.m_lstOfPlayers[2].name + "_left_" + CGameFSM.Instance.InGameFSM.m_lstOfPlayers[2].m_reRollUsed;
                string fourthPlayerInfo = CGameFSM.Instance.InGameFSM.m_lstOfPlayers[3].name + "_" + CGameFSM.Instance.InGameFSM.m_lstOfPlayers[3].winRank + "_" + CGameFSM.Instance.InGameFSM.m_lstOfPlayers[3].m_reRollUsed;
                if (CGameFSM.Instance.InGameFSM.m_lstOfPlayers[3].winRank == -1)
                    fourthPlayerInfo = CGameFSM.Instance.InGameFSM.m_lstOfPlayers[3].name + "_left_" + CGameFSM.Instance.InGameFSM.m_lstOfPlayers[3].m_reRollUsed;
                dictionary.Add("message", GameSettings.bidRoomData.RoomBidAmount.ToString() + "|" + (object) CGameFSM.Instance.matchId + "|" + firstPlayerInfo + "|" + secondPlayerInfo + "|" + thirdPlayerInfo + "|" + fourthPlayerInfo + "|" + ((int) timeSpan.TotalSeconds).ToString() + "|" + CGameFSM.Instance.InGameFSM.m_lstOfPlayers[0].m_emojiUsedCounter.ToString() + "|" + CGameFSM.Instance.InGameFSM.m_lstOfPlayers[0].m_chatUsedCounter.ToString());
            }
            if (!CGameFSM.Instance.speedLudoIsOn)
                CGameFSM.Instance.DataManager.LogSwrveAction("action.pwif_cl.data", dictionary);
            else
                CGameFSM.Instance.DataManager.LogSwrveAction("action.pwif_sl.data", dictionary);
        }
    }

    /// <summary>
    /// Fills the ranked list for local multiplayer. It hides the coin icons, shows one prize marker
    /// per player, writes each finisher's name in the language font and uses the default avatar for
    /// every slot, then tints the winner pawn.
    /// </summary>
    private void setLPMResultScreen()
    {
        // Local games award no coins, so the coin icons beside the first two ranks are hidden.
        this.m_firstCoins.SetActive(false);
        this.m_SecondCoins.SetActive(false);
        if (GameSettings.m_NoOfPlayer == GameSettings.NoOfPlayer.TwoPlayer)
        {
            this.m_playerTextObject[0].SetActive(true);
            this.m_playerTextObject[1].SetActive(true);
            this.m_playerTextObject[2].SetActive(false);
            this.m_firstPrize.SetActive(true);
            this.m_SecondPrize.SetActive(true);
            this.m_ThirdPrize.SetActive(false);
            this.m_FourthPrize.SetActive(false);
            // A -1 entry shows the localized TBD text; any other value is a player index whose
            // name is shown.
            if (CGameFSM.Instance.playerWinList[0] == -1)
            {
                if (CGameSoundManager.s_SoundManager.m_Englishlang)
                    this.m_playerName[0].font = CGameFSM.Instance.SemiBoldEnglish;
                else
                    this.m_playerName[0].font = CGameFSM.Instance.Hindi;
                this.m_playerName[0].text = ScriptLocalization.TBDText;
                this.m_playerProfileImage[0].sprite = CGameFSM.Instance.m_lstOfAvatar[0];
            }
            else
            {
                if (CGameSoundManager.s_SoundManager.m_Englishlang)
                    this.m_playerName[0].font = CGameFSM.Instance.SemiBoldEnglish;
                else
                    this.m_playerName[0].font = CGameFSM.Instance.Hindi;
                this.m_playerName[0].text = CGameFSM.Instance.InGameFSM.m_lstOfPlayers[CGameFSM.Instance.playerWinList[0]].name;
                // Every slot gets the same default avatar m_lstOfAvatar[0], whoever finished
                // there.
                this.m_playerProfileImage[0].sprite = CGameFSM.Instance.m_lstOfAvatar[0];
            }
            if (CGameFSM.Instance.playerWinList[1] == -1)
            {
                if (CGameSoundManager.s_SoundManager.m_Englishlang)
                    this.m_playerName[1].font = CGameFSM.Instance.SemiBoldEnglish;
                else
                    this.m_playerName[1].font = CGameFSM.Instance.Hindi;
                this.m_playerName[1].text = ScriptLocalization.TBDText;
                this.m_playerProfileImage[1].sprite = CGameFSM.Instance.m_lstOfAvatar[0];
            }
            else
            {
                if (CGameSoundManager.s_SoundManager.m_Englishlang)
                    this.m_playerName[1].font = CGameFSM.Instance.SemiBoldEnglish;
                else
                    this.m_playerName[1].font = CGameFSM.Instance.Hindi;
                this.m_playerName[1].text = CGameFSM.Instance.InGameFSM.m_lstOfPlayers[CGameFSM.Instance.playerWinList[1]].name;
                this.m_playerProfileImage[1].sprite = CGameFSM.Instance.m_lstOfAvatar[0];
            }
            // Each layout ends by tinting the winner pawn from the first finisher.
            this.SetPawnColorOnResultScreen();
        }
        // The three-player layout shows three prize markers and three rows.
        if (GameSettings.m_NoOfPlayer == GameSettings.NoOfPlayer.ThreePlayer)
        {
            this.m_playerTextObject[0].SetActive(true);
            this.m_playerTextObject[1].SetActive(true);
            this.m_playerTextObject[2].SetActive(true);
            this.m_firstPrize.SetActive(true);
            this.m_SecondPrize.SetActive(true);
            this.m_ThirdPrize.SetActive(true);
            this.m_FourthPrize.SetActive(false);
            if (CGameFSM.Instance.playerWinList[0] == -1)
            {
                if (CGameSoundManager.s_SoundManager.m_Englishlang)
                    this.m_playerName[0].font = CGameFSM.Instance.SemiBoldEnglish;
                else
                    this.m_playerName[0].font = CGameFSM.Instance.Hindi;
                this.m_playerName[0].text = ScriptLocalization.TBDText;
                this.m_playerProfileImage[0].sprite = CGameFSM.Instance.m_lstOfAvatar[0];
            }
            else
            {
                if (CGameSoundManager.s_SoundManager.m_Englishlang)
                    this.m_playerName[0].font = CGameFSM.Instance.SemiBoldEnglish;
                else
                    this.m_playerName[0].font = CGameFSM.Instance.Hindi;
                this.m_playerName[0].text = CGameFSM.Instance.InGameFSM.m_lstOfPlayers[CGameFSM.Instance.playerWinList[0]].name;
                this.m_playerProfileImage[0].sprite = CGameFSM.Instance.m_lstOfAvatar[0];
            }
            if (CGameFSM.Instance.playerWinList[1] == -1)
            {
                if (CGameSoundManager.s_SoundManager.m_Englishlang)
                    this.m_playerName[1].font = CGameFSM.Instance.SemiBoldEnglish;
                else
                    this.m_playerName[1].font = CGameFSM.Instance.Hindi;
                this.m_playerName[1].text = ScriptLocalization.TBDText;
                this.m_playerProfileImage[1].sprite = CGameFSM.Instance.m_lstOfAvatar[0];
            }
            else
            {
                if (CGameSoundManager.s_SoundManager.m_Englishlang)
                    this.m_playerName[1].font = CGameFSM.Instance.SemiBoldEnglish;
                else
                    this.m_playerName[1].font = CGameFSM.Instance.Hindi;
                this.m_playerName[1].text = CGameFSM.Instance.InGameFSM.m_lstOfPlayers[CGameFSM.Instance.playerWinList[1]].name;
                this.m_playerProfileImage[1].sprite = CGameFSM.Instance.m_lstOfAvatar[0];
            }
            if (CGameFSM.Instance.playerWinList[2] == -1)
            {
                if (CGameSoundManager.s_SoundManager.m_Englishlang)
                    this.m_playerName[2].font = CGameFSM.Instance.SemiBoldEnglish;
                else
                    this.m_playerName[2].font = CGameFSM.Instance.Hindi;
                this.m_playerName[2].text = ScriptLocalization.TBDText;
                this.m_playerProfileImage[2].sprite = CGameFSM.Instance.m_lstOfAvatar[0];
            }
            else
            {
                if (CGameSoundManager.s_SoundManager.m_Englishlang)
                    this.m_playerName[2].font = CGameFSM.Instance.SemiBoldEnglish;
                else
                    this.m_playerName[2].font = CGameFSM.Instance.Hindi;
                this.m_playerName[2].text = CGameFSM.Instance.InGameFSM.m_lstOfPlayers[CGameFSM.Instance.playerWinList[2]].name;
                this.m_playerProfileImage[2].sprite = CGameFSM.Instance.m_lstOfAvatar[0];
            }
            this.SetPawnColorOnResultScreen();
        }
        // Returns unless four players; because the earlier blocks do not return, exactly one
        // layout runs for two, three or four players and none for other counts.
        if (GameSettings.m_NoOfPlayer != GameSettings.NoOfPlayer.FourPlayer)
            return;
        this.m_playerTextObject[0].SetActive(true);
        this.m_playerTextObject[1].SetActive(true);
        this.m_playerTextObject[2].SetActive(true);
        this.m_firstPrize.SetActive(true);
        this.m_SecondPrize.SetActive(true);
        this.m_ThirdPrize.SetActive(true);
        // All four prize markers show, but names are written to only the first three rows.
        this.m_FourthPrize.SetActive(true);
        if (CGameFSM.Instance.playerWinList[0] == -1)
        {
            if (CGameSoundManager.s_SoundManager.m_Englishlang)
                this.m_playerName[0].font = CGameFSM.Instance.SemiBoldEnglish;
            else
                this.m_playerName[0].font = CGameFSM.Instance.Hindi;
            this.m_playerName[0].text = ScriptLocalization.TBDText;
            this.m_playerProfileImage[0].sprite = CGameFSM.Instance.m_lstOfAvatar[0];
        }
        else
        {
            if (CGameSoundManager.s_SoundManager.m_Englishlang)
                this.m_playerName[0].font = CGameFSM.Instance.SemiBoldEnglish;
            else
                this.m_playerName[0].font = CGameFSM.Instance.Hindi;
            this.m_playerName[0].text = CGameFSM.Instance.InGameFSM.m_lstOfPlayers[CGameFSM.Instance.playerWinList[0]].name;
            this.m_playerProfileImage[0].sprite = CGameFSM.Instance.m_lstOfAvatar[0];
        }
        if (CGameFSM.Instance.playerWinList[1] == -1)
        {
            if (CGameSoundManager.s_SoundManager.m_Englishlang)
                this.m_playerName[1].font = CGameFSM.Instance.SemiBoldEnglish;
            else
                this.m_playerName[1].font = CGameFSM.Instance.Hindi;
            this.m_playerName[1].text = ScriptLocalization.TBDText;
            this.m_playerProfileImage[1].sprite = CGameFSM.Instance.m_lstOfAvatar[0];
        }
        else
        {
            if (CGameSoundManager.s_SoundManager.m_Englishlang)
                this.m_playerName[1].font = CGameFSM.Instance.SemiBoldEnglish;
            else
                this.m_playerName[1].font = CGameFSM.Instance.Hindi;
            this.m_playerName[1].text = CGameFSM.Instance.InGameFSM.m_lstOfPlayers[CGameFSM.Instance.playerWinList[1]].name;
            this.m_playerProfileImage[1].sprite = CGameFSM.Instance.m_lstOfAvatar[0];
        }
        if (CGameFSM.Instance.playerWinList[2] == -1)
        {
            if (CGameSoundManager.s_SoundManager.m_Englishlang)
                this.m_playerName[2].font = CGameFSM.Instance.SemiBoldEnglish;
            else
                this.m_playerName[2].font = CGameFSM.Instance.Hindi;
            this.m_playerName[2].text = ScriptLocalization.TBDText;
            this.m_playerProfileImage[2].sprite = CGameFSM.Instance.m_lstOfAvatar[0];
        }
        else
        {
            if (CGameSoundManager.s_SoundManager.m_Englishlang)
                this.m_playerName[2].font = CGameFSM.Instance.SemiBoldEnglish;
            else
                this.m_playerName[2].font = CGameFSM.Instance.Hindi;
            this.m_playerName[2].text = CGameFSM.Instance.InGameFSM.m_lstOfPlayers[CGameFSM.Instance.playerWinList[2]].name;
            this.m_playerProfileImage[2].sprite = CGameFSM.Instance.m_lstOfAvatar[0];
        }
        this.SetPawnColorOnResultScreen();
    }

    /// <summary>
    /// Tints the winner pawn from the player whose myId equals the first entry in playerWinList.
    /// Unlike the online path, which uses player 0's colour, this shows the actual winner's colour.
    /// If no player matches, the material is left unchanged.
    /// </summary>
    public void SetPawnColorOnResultScreen()
    {
        foreach (CPlayer player in CGameFSM.Instance.InGameFSM.m_lstOfPlayers)
        {
            // Every player is checked with no early exit; with distinct ids at most one matches.
            if (player.myId == CGameFSM.Instance.playerWinList[0])
            {
                switch (player.m_PawnColor)
                {
                    case CPlayer.PawnColor.green:
                        this.m_LPMWin_Pawn.material = this.m_Green_Pawn;
                        break;
                    case CPlayer.PawnColor.Red:
                        this.m_LPMWin_Pawn.material = this.m_Red_Pawn;
                        break;
                    case CPlayer.PawnColor.Yellow:
                        this.m_LPMWin_Pawn.material = this.m_Yellow_Pawn;
                        break;
                    case CPlayer.PawnColor.blue:
                        this.m_LPMWin_Pawn.material = this.m_Blue_Pawn;
                        break;
                }
            }
        }
    }

    /// <summary>
    /// Requests the double-reward rewarded ad without the reward bookkeeping done in
    /// OnClickWatchAd.
    /// </summary>
    public void DoubleReward() => CGameFSM.Instance.DataManager.displayAd("ludo_double_reward");

    /// <summary>
    /// Writes one ranked row from caller-supplied values. Ranks 1 to 3 map to slots 0 to 2; rank 4
    /// and any other value change nothing. The font still depends on who playerWinList says holds
    /// that slot.
    /// </summary>
    public void SetPlayerNameAndCoin(int rank, string playername, int coins)
    {
        switch (rank)
        {
            case 1:
                // An empty slot (-1) ignores playername and shows the TBD text, but still writes
                // the given coins.
                if (CGameFSM.Instance.playerWinList[0] == -1)
                {
                    if (CGameSoundManager.s_SoundManager.m_Englishlang)
                        this.m_playerName[0].font = CGameFSM.Instance.SemiBoldEnglish;
                    else
                        this.m_playerName[0].font = CGameFSM.Instance.Hindi;
                    this.m_playerName[0].text = ScriptLocalization.TBDText;
                    this.m_playerWinCoin[0].text = coins.ToString();
                    break;
                }
                // The local player's slot keeps the English font if an FB_NAME key is stored or
                // the English flag is on; otherwise Hindi. Unlike Init, FBId is not checked here.
                if (CGameFSM.Instance.playerWinList[0] == 0)
                {
                    if (ObscuredPrefs.HasKey("FB_NAME"))
                        this.m_playerName[0].font = CGameFSM.Instance.SemiBoldEnglish;
                    else if (CGameSoundManager.s_SoundManager.m_Englishlang)
                        this.m_playerName[0].font = CGameFSM.Instance.SemiBoldEnglish;
                    else
                        this.m_playerName[0].font = CGameFSM.Instance.Hindi;
                    this.m_playerName[0].text = playername;
                    this.m_playerWinCoin[0].text = coins.ToString();
                    break;
                }
                // Any other slot gets the English semi-bold font.
                this.m_playerName[0].font = CGameFSM.Instance.SemiBoldEnglish;
                this.m_playerName[0].text = playername;
                this.m_playerWinCoin[0].text = coins.ToString();
                break;
            case 2:
                if (CGameFSM.Instance.playerWinList[1] == -1)
                {
                    if (CGameSoundManager.s_SoundManager.m_Englishlang)
                        this.m_playerName[1].font = CGameFSM.Instance.SemiBoldEnglish;
                    else
                        this.m_playerName[1].font = CGameFSM.Instance.Hindi;
                    this.m_playerName[1].text = ScriptLocalization.TBDText;
                    this.m_playerWinCoin[1].text = coins.ToString();
                    break;
                }
                if (CGameFSM.Instance.playerWinList[1] == 0)
                {
                    if (ObscuredPrefs.HasKey("FB_NAME"))
                        this.m_playerName[1].font = CGameFSM.Instance.SemiBoldEnglish;
                    else if (CGameSoundManager.s_SoundManager.m_Englishlang)
                        this.m_playerName[1].font = CGameFSM.Instance.SemiBoldEnglish;
                    else
                        this.m_playerName[1].font = CGameFSM.Instance.Hindi;
                    this.m_playerName[1].text = playername;
                    this.m_playerWinCoin[1].text = coins.ToString();
                    break;
                }
                this.m_playerName[1].font = CGameFSM.Instance.SemiBoldEnglish;
                this.m_playerName[1].text = playername;
                this.m_playerWinCoin[1].text = coins.ToString();
                break;
            case 3:
                if (CGameFSM.Instance.playerWinList[2] == -1)
                {
                    if (CGameSoundManager.s_SoundManager.m_Englishlang)
                        this.m_playerName[2].font = CGameFSM.Instance.SemiBoldEnglish;
                    else
                        this.m_playerName[2].font = CGameFSM.Instance.Hindi;
                    this.m_playerName[2].text = ScriptLocalization.TBDText;
                    this.m_playerWinCoin[2].text = coins.ToString();
                    break;
                }
                if (CGameFSM.Instance.playerWinList[2] == 0)
                {
                    if (ObscuredPrefs.HasKey("FB_NAME"))
                        this.m_playerName[2].font = CGameFSM.Instance.SemiBoldEnglish;
                    else if (CGameSoundManager.s_SoundManager.m_Englishlang)
                        this.m_playerName[2].font = CGameFSM.Instance.SemiBoldEnglish;
                    else
                        this.m_playerName[2].font = CGameFSM.Instance.Hindi;
                    this.m_playerName[2].text = playername;
                    this.m_playerWinCoin[2].text = coins.ToString();
                    break;
                }
                this.m_playerName[2].font = CGameFSM.Instance.SemiBoldEnglish;
                this.m_playerName[2].text = playername;
                this.m_playerWinCoin[2].text = coins.ToString();
                break;
            // Rank 4 has no row to write to, so it is a no-op.
            case 4:
                break;
        }
    }

    /// <summary>
    /// Stamps the match end time and serializes the match data; the resulting string is not used
    /// further in this method.
    /// </summary>
    public override void Initialize()
    {
        base.Initialize();
        CGameFSM.Instance.m_matchData.matchEndTime = DateTime.UtcNow.ToString();
        string json = JsonUtility.ToJson(CGameFSM.Instance.m_matchData);
    }

    /// <summary>
    /// Coroutine that posts match data as a form. It has no effect when the match was loaded from
    /// saved data or the mode is DOUBLE_DICE.
    /// </summary>
    private IEnumerator uploadMatchData(string matchdata)
    {
        if (!GameSettings.fromLoadData && CGameFSM.Instance.CurrentGameMode != CGameFSM.EGameMode.DOUBLE_DICE)
        {
            WWWForm form = new WWWForm();
            // The device id is cut to its first 8 characters; Substring throws if the identifier
            // is shorter than that.
            form.AddField("uid", SystemInfo.deviceUniqueIdentifier.Substring(0, 8));
            // The match id comes from PlayerPrefs key "MatchID", defaulting to 0 when absent.
            form.AddField("umi", PlayerPrefs.GetInt("MatchID", 0));
            form.AddField("uso", matchdata);
            UnityEngine.Networking.UnityWebRequest www = UnityEngine.Networking.UnityWebRequest.Post("http://matchdata.example/storeMatchData", form);
            // Yields until the request finishes; the outcome is only logged, with no retry.
            yield return www.Send();
            if (www.isError)
                Debug.Log(www.error);
            else
                Debug.Log("Form upload complete!");
        }
    }

    /// <summary>
    /// Shares a localized message after the button sound. Online, friend and tournament modes share
    /// the coin reward from this match. Computer and local modes share the match XP. The two
    /// conditions exclude each other, so at most one share happens per click and other modes share
    /// nothing.
    /// </summary>
    public void OnShareButtonClick()
    {
        CGameFSM.Instance.m_SoundManager.PlaySound(SoundType.ButtonPressed, 1f, 1f);
        // Uses currentMatchReward, so after a forced loss or a non-reward finish the shared amount
        // is 0.
        if (CGameFSM.Instance.CurrentGameMode == CGameFSM.EGameMode.MULTI_PLAYER || CGameFSM.Instance.CurrentGameMode == CGameFSM.EGameMode.PLAY_WITH_FRIEND || CGameFSM.Instance.CurrentGameMode == CGameFSM.EGameMode.TOURNAMENT)
            CGameFSM.Instance.DataManager.shareLink(ScriptLocalization.TitleText, ScriptLocalization.WonText + " " + this.currentMatchReward + " " + ScriptLocalization.CoinInLudoText + " https://play.google.com/store/apps/details?id=com.brivilia.ludochampion&hl=en");
        // Online modes already shared above and leave here; only computer and local modes reach
        // the XP share.
        if (CGameFSM.Instance.CurrentGameMode != CGameFSM.EGameMode.COMPUTER && CGameFSM.Instance.CurrentGameMode != CGameFSM.EGameMode.LOCAL_PLAYER)
            return;
        CGameFSM.Instance.DataManager.shareLink(ScriptLocalization.TitleText, ScriptLocalization.WonText + " " + GameSettings.CurrentMatchXP + " " + ScriptLocalization.XPInLudoText + " https://play.google.com/store/apps/details?id=com.brivilia.ludochampion&hl=en");
    }

    /// <summary>
    /// Starts the double-reward ad. It stores the reward type and amount first, logs a click event
    /// for online and friend modes, and disables the button after a short delay.
    /// </summary>
    public void OnClickWatchAd()
    {
        // The disable runs 0.15 seconds later through LeanTween rather than at once, so the button
        // state does not change while this click is still being handled.
        LeanTween.delayedCall(0.15f, (Action) (() =>
        {
            this.m_watchAdButton.interactable = false;
            this.m_nonInteractableWatchAd.gameObject.SetActive(true);
            this.m_TextWatchAd.gameObject.SetActive(false);
        }));
        if (CGameFSM.Instance.CurrentGameMode == CGameFSM.EGameMode.MULTI_PLAYER)
            CGameFSM.Instance.DataManager.LogSwrveAction("action.onmu.result_watch_ad_click", (Dictionary<string, object>) null);
        if (CGameFSM.Instance.CurrentGameMode == CGameFSM.EGameMode.PLAY_WITH_FRIEND)
            CGameFSM.Instance.DataManager.LogSwrveAction("action.pwif.result_watch_ad_click", (Dictionary<string, object>) null);
        // Reward type 1 and the match reward are saved in ObscuredPrefs before the ad request, so
        // they are already stored when the ad shows. With a 200-coin reward, RewardAmount is 200.
        ObscuredPrefs.SetInt("RewardType", 1);
        ObscuredPrefs.SetInt("RewardAmount", this.currentMatchReward);
        CGameFSM.Instance.DataManager.displayAd("ludo_double_reward");
    }

    /// <summary>
    /// Dismisses the first-time win panel and opens the mobile number popup.
    /// </summary>
    public void OnRedeemClick()
    {
        this.m_FirstTimeWinScreen.SetActive(false);
        // Both one-time flags are set to 1, so later tournament results use the repeat win and
        // lose panels instead of either first-time panel.
        ObscuredPrefs.SetInt("TourFirstTimewinBonus", 1);
        RI_UIManager.Instance.ShowPage(RI_UIPage.EUIPageId.MOBILE_NUMBER_POPUP);
        ObscuredPrefs.SetInt("TourFirstTimeLoseBonus", 1);
    }

    /// <summary>
    /// Dismisses the first-time lose panel and goes to the week tournament menu. The lose flag is
    /// not set here, so a later tournament loss shows the first-time lose panel again until
    /// OnRedeemClick runs.
    /// </summary>
    public void OnTryAgainClick()
    {
        this.m_FirstTimeLoseScreen.SetActive(false);
        CGameFSM.Instance.ChangeToWeekTourMenu();
    }
}
