/*
 * Runs the weekly tournament menu. Init loads the saved gems-bonus record and works out when the
 * watch-ad cooldown ends. It then sets fonts for the language, fills the currency, reward, mode
 * and player-count labels, and builds the leaderboard and the player's own row. OnGameUpdate runs
 * every frame: it refreshes the cooldown countdown, picks Play or Watch Ad from the gem count,
 * manages the loading and no-internet pages, and shows the tournament start or end countdown.
 * Leaderboard photos load one at a time: setLeaderBoardData makes the first request, and
 * addSpriteToLeaderboard, as the callback, applies each image and requests the next, with
 * nextIndex as the shared cursor.
 */
using UnityEngine;
using System.Collections.Generic;
using I2.Loc;
using UnityEngine.UI;
using CodeStage.AntiCheat.ObscuredTypes;
using System;

public class CWeekTourMenuPage : RI_UIPage {

    public Text m_AmountCoins;
    public Text m_AmountReRolls;
    public Text m_AmountGems;
    public Text m_PlayGems;

    public Text m_Reward_Rank1;
    public Text m_Reward_Rank2;
    public Text m_Reward_Rank3;
    public Text m_Reward_Rank4;
    public Text m_Reward_Rank5;

    public Text m_MoneyReward_Rank1;
    public Text m_MoneyReward_Rank2;
    public Text m_MoneyReward_Rank3;
    public Text m_MoneyReward_Rank4;
    public Text m_MoneyReward_Rank5;

    public Text m_Leaderbo_MyRank;
    public Text m_Leaderbo_MyRankUser;
    public Text m_Leaderbo_MyRankWinNo;
    public GameObject m_Leaderbo_MyRankSprite;

    private TimeSpan NextLocalTime_End;
    private DateTime CurrentLocalTime;
    private DateTime CurrentLocalTime_End;

    public Text m_EndTime;
    public Text m_WatchAdEndTime;
    public Text WatchAdText;


    private DateTime lastbonus_deviceTime;


    public GameObject PlayButton;
    public GameObject WatchAdButt;
    

    private bool ChangePage;

    public bool WatchAdpress;
    private bool Timeend;
    /// <summary>
    /// The player's own tournament entry; SetUserData fills the player's row only when this is
    /// non-null.
    /// </summary>
    public CTournamentPlayerData userData;
    /// <summary>
    /// Leaderboard rows in display order, so entry i is shown as rank i + 1; the UI only matches
    /// this list after setLeaderBoardData runs again.
    /// </summary>
    public List<CTournamentPlayerData>  LeaderBoardPlayerData = new List<CTournamentPlayerData>();
    public GameObject tournamentLeaderboardParent, tournamentLeaderboardEntry;
    /// <summary>
    /// Armed at the end of Init; the first connected frame hides the loading page and clears it, so
    /// that page is hidden at most once per Init.
    /// </summary>
    bool doOnceInit = false;

    public Text m_GameModeText;
    public Text m_NoOfPlayersText;

    bool timerOn = false;
    /// <summary>
    /// Key under which SerializedSave loads GemsBonusData.
    /// </summary>
    private string m_gemsBonusData = "GemsBonusData";
    /// <summary>
    /// Its LastDeviceTime text is the start of the watch-ad cooldown; an empty string means no
    /// bonus time is recorded.
    /// </summary>
    public CGemsBonusData GemsBonusData = new CGemsBonusData();

    /// <summary>
    /// Cooldown end, computed as the last bonus time plus NumberOfMinutes and compared against
    /// DateTime.UtcNow, so the saved time is treated as UTC.
    /// </summary>
    private DateTime CurrentLocalTime_BonusEnd;
    /// <summary>
    /// Time left on the cooldown; it is only updated while the end is still in the future, so after
    /// expiry it keeps its last value.
    /// </summary>
    private TimeSpan NextLocalTime_BonusEnd;

    /// <summary>
    /// Seconds spent disconnected since Init, counted per frame in OnGameUpdate.
    /// </summary>
    float waitForNoInternetTimer;
    TimeSpan timeRemaining;

    public override void DeInit()
    {
        base.DeInit();            
    }

    public override void Init()
    {
        // Base initialisation runs before this page reads saved data or fills any labels.
        base.Init();
        
        // The bonus record must be loaded before LastDeviceTime is read just below.
        SerializedSave.Load<CGemsBonusData>(m_gemsBonusData, ref GemsBonusData, false);

        // Fixed past start time used when no bonus time is saved, which puts the cooldown end in
        // the past for any ordinary minute count.
        DateTime date = new DateTime(2018, 12, 1);;
        if (!GemsBonusData.LastDeviceTime.Equals(string.Empty))
        {
            // A value that no longer parses after a culture change keeps the fallback start time.
            DateTime savedTime;
            if (DateTime.TryParse(GemsBonusData.LastDeviceTime, out savedTime))
            {
                date = savedTime;
            }
        }

        // NumberOfMinutes is stored as text; double.Parse throws if it is not a number, which
        // stops the rest of Init.
        double minutes = double.Parse(GameSettings.tournamentData.NumberOfMinutes);
        // Example: saved time 10:00 UTC and NumberOfMinutes "30" give an end of 10:30, so at 10:12
        // the remaining span is 18 minutes.
        CurrentLocalTime_BonusEnd = date.AddMinutes(minutes);
        if (DateTime.Compare(CurrentLocalTime_BonusEnd, DateTime.UtcNow) > 0)
        {
            TimeSpan d = CurrentLocalTime_BonusEnd.Subtract(DateTime.UtcNow);
            NextLocalTime_BonusEnd = d;
        }

        // The cooldown label is visible only while the end time is still ahead of the current UTC
        // time.
        if (DateTime.Compare(CurrentLocalTime_BonusEnd, DateTime.UtcNow) > 0)
        {
            m_WatchAdEndTime.gameObject.SetActive(true);
        }
        else
        {
            m_WatchAdEndTime.gameObject.SetActive(false);
        }


        // The sound manager's language flag picks the font: the English semi-bold font when it is
        // set, the Hindi font otherwise.
        if (CGameSoundManager.s_SoundManager.m_Englishlang)
        {
            m_Reward_Rank1.font = CGameFSM.Instance.SemiBoldEnglish;
            m_Reward_Rank2.font = CGameFSM.Instance.SemiBoldEnglish;
            m_Reward_Rank3.font = CGameFSM.Instance.SemiBoldEnglish;
            m_Reward_Rank4.font = CGameFSM.Instance.SemiBoldEnglish;
            m_Reward_Rank5.font = CGameFSM.Instance.SemiBoldEnglish;

            m_MoneyReward_Rank1.font = CGameFSM.Instance.SemiBoldEnglish;
            m_MoneyReward_Rank2.font = CGameFSM.Instance.SemiBoldEnglish;
            m_MoneyReward_Rank3.font = CGameFSM.Instance.SemiBoldEnglish;
            m_MoneyReward_Rank4.font = CGameFSM.Instance.SemiBoldEnglish;
            m_MoneyReward_Rank5.font = CGameFSM.Instance.SemiBoldEnglish;

            m_GameModeText.font = CGameFSM.Instance.SemiBoldEnglish;
            m_NoOfPlayersText.font = CGameFSM.Instance.SemiBoldEnglish;

            m_EndTime.font = CGameFSM.Instance.SemiBoldEnglish;
            m_Leaderbo_MyRank.font = CGameFSM.Instance.SemiBoldEnglish;

        }
        else
        {
            m_Reward_Rank1.font = CGameFSM.Instance.Hindi;
            m_Reward_Rank2.font = CGameFSM.Instance.Hindi;
            m_Reward_Rank3.font = CGameFSM.Instance.Hindi;
            m_Reward_Rank4.font = CGameFSM.Instance.Hindi;
            m_Reward_Rank5.font = CGameFSM.Instance.Hindi;

            m_MoneyReward_Rank1.font = CGameFSM.Instance.Hindi;
            m_MoneyReward_Rank2.font = CGameFSM.Instance.Hindi;
            m_MoneyReward_Rank3.font = CGameFSM.Instance.Hindi;
            m_MoneyReward_Rank4.font = CGameFSM.Instance.Hindi;
            m_MoneyReward_Rank5.font = CGameFSM.Instance.Hindi;

            m_GameModeText.font = CGameFSM.Instance.Hindi;
            m_NoOfPlayersText.font = CGameFSM.Instance.Hindi;

            m_EndTime.font = CGameFSM.Instance.Hindi;
            m_Leaderbo_MyRank.font = CGameFSM.Instance.Hindi;
        }

        // Coins are written only when tournament data exists; the reroll and gem counts below are
        // always written.
        if (GameSettings.tournamentData != null)
        {          
            m_AmountCoins.text = CGameFSM.Instance.DataManager.m_userProfile.m_Coins.ToString();
        }

        m_AmountReRolls.text = CGameFSM.Instance.DataManager.m_userProfile.m_noOfReroll.ToString();
        m_AmountGems.text = CGameFSM.Instance.DataManager.m_userProfile.m_Gems.ToString();


        // The first two tiers are the exact ranks 1 and 2; the other three are top-percentage
        // bands of 5, 10 and 25 that pair with Top5Per, Top10Per and Top25Per below.
        m_Reward_Rank1.text = I2.Loc.ScriptLocalization.Rank_Text + "1 ";
        m_Reward_Rank2.text = I2.Loc.ScriptLocalization.Rank_Text + "2 ";
        m_Reward_Rank3.text = I2.Loc.ScriptLocalization.Rank_Text + "5 "  + I2.Loc.ScriptLocalization.PercentText;
        m_Reward_Rank4.text = I2.Loc.ScriptLocalization.Rank_Text + "10 " + I2.Loc.ScriptLocalization.PercentText;
        m_Reward_Rank5.text = I2.Loc.ScriptLocalization.Rank_Text + "25 " + I2.Loc.ScriptLocalization.PercentText;


        // Each amount gets the localized currency symbol and a space in front; the trailing empty
        // string adds nothing.
        m_MoneyReward_Rank1.text = I2.Loc.ScriptLocalization.RsSymbolText + " " + GameSettings.tournamentData.RewardData.Winner.ToString() +
            "";
        m_MoneyReward_Rank2.text = I2.Loc.ScriptLocalization.RsSymbolText + " " + GameSettings.tournamentData.RewardData.RunnerUp.ToString() +
            "";
        m_MoneyReward_Rank3.text = I2.Loc.ScriptLocalization.RsSymbolText + " " + GameSettings.tournamentData.RewardData.Top5Per.ToString() +
            "";
        m_MoneyReward_Rank4.text = I2.Loc.ScriptLocalization.RsSymbolText + " " + GameSettings.tournamentData.RewardData.Top10Per.ToString() +
            "";
        m_MoneyReward_Rank5.text = I2.Loc.ScriptLocalization.RsSymbolText + " " +GameSettings.tournamentData.RewardData.Top25Per.ToString() +
            "";


        // The player's own row is filled before the leaderboard list is rebuilt.
        SetUserData();

        setLeaderBoardData();

        doOnceInit = true;

        // When not connected, the loading page stays up until OnGameUpdate sees a connection and
        // hides it once via doOnceInit.
        if (!CGameFSM.Instance.photonNetworkManager.IsConnected())
        {
            RI_UIManager.Instance.ShowPage(RI_UIPage.EUIPageId.LOADING_PAGE);
        }

        // Exactly zero gems swaps Play for Watch Ad; OnGameUpdate applies the same rule every
        // frame.
        if (CGameFSM.Instance.DataManager.m_userProfile.m_Gems == 0)
        {
            WatchAdButt.SetActive(true);
            PlayButton.SetActive(false);
        }
        else
        {
            WatchAdButt.SetActive(false);
            PlayButton.SetActive(true);
        }

        // Any mode other than Classic or SpeedLudo leaves the mode label's text as it was.
        if(GameSettings.tournamentData.Mode == GameSettings.Mode.Classic)
        {
            m_GameModeText.text = I2.Loc.ScriptLocalization.ClassicText;
        }
        else if(GameSettings.tournamentData.Mode == GameSettings.Mode.SpeedLudo)
        {
            m_GameModeText.text = I2.Loc.ScriptLocalization.SpeedLudoText;
        }

        // Only 2 or 4 players set the label; any other count leaves it unchanged.
        if(GameSettings.tournamentData.NoOfPlayer == 2)
        {
            m_NoOfPlayersText.text = I2.Loc.ScriptLocalization._2P;
        }
        else if (GameSettings.tournamentData.NoOfPlayer == 4)
        {
            m_NoOfPlayersText.text = I2.Loc.ScriptLocalization._4P;
        }

        // Restarts the disconnection count, so the no-internet delay is measured from this Init.
        waitForNoInternetTimer = 0.0f;
    }

    /// <summary>
    /// One past the row whose photo was last requested; the callback applies its image to row
    /// nextIndex - 1.
    /// </summary>
    int nextIndex;
    /// <summary>
    /// Row objects built by setLeaderBoardData, in the same order as LeaderBoardPlayerData; null
    /// until the first build.
    /// </summary>
    List<GameObject> leaderboardEntries;
    /// <summary>
    /// Photo callback; if the leaderboard was never built, the image is ignored and the chain
    /// stops.
    /// </summary>
    public void addSpriteToLeaderboard(Texture2D img)
    {
        if (leaderboardEntries == null) {
            return;
        }
        Debug.Log("Got Facebook Photo for :" + (nextIndex-1) + "::" + leaderboardEntries.Count);
        // The image is applied only if the requested row still lies within the data list.
        if (nextIndex - 1 < LeaderBoardPlayerData.Count) {
            // Child 1 then child 0 of the row holds the picture Image; the sprite covers the whole
            // texture.
            leaderboardEntries[nextIndex - 1].transform.GetChild(1).GetChild(0).GetComponent<Image>().sprite = Sprite.Create(img, new Rect(0, 0, img.width, img.height), new Vector2(img.width / 2, img.height / 2));
        }
        // Requests the next row whose picid is longer than 4 characters, one request at a time.
        // Example: picids "12", "1000123456", "7", "2000123456" request row 1 (nextIndex 2); its
        // callback sets row 1 and requests row 3 (nextIndex 4); the next callback sets row 3,
        // finds no more, and the chain ends.
        for (int i = nextIndex; i < LeaderBoardPlayerData.Count; i++) {
            if (LeaderBoardPlayerData[i].picid.Length > 4) {
                Prime31.Facebook.instance.fetchProfileImageForUserId(LeaderBoardPlayerData[i].picid, addSpriteToLeaderboard);
                nextIndex = i + 1;
                break;
            }
        }
    }

    public void setLeaderBoardData()
    {
        // Holds the numeric form of each picid; TryParse sets it to 0 when the text is not an
        // integer.
        int fbId = 0;
        if (leaderboardEntries != null)
        {
            // Previous rows are destroyed first so a rebuild does not stack duplicates under the
            // parent.
            foreach (GameObject entry in leaderboardEntries)
            {
                DestroyImmediate(entry);
            }
        }
        leaderboardEntries = new List<GameObject>();
        for (int i = 0; i < LeaderBoardPlayerData.Count; i++)
        {
            var pData = LeaderBoardPlayerData[i];
            // The row prefab's layout: child 0 holds the rank and name texts, child 1 the picture,
            // and child 2 the win count.
            var c = Instantiate(tournamentLeaderboardEntry);
            c.transform.GetChild(0).GetChild(0).GetComponent<Text>().text = (i + 1).ToString() ;
            c.transform.GetChild(0).GetChild(1).GetComponent<Text>().text = LeaderBoardPlayerData[i].name ;
            int.TryParse(LeaderBoardPlayerData[i].picid, out fbId);
            // A placeholder picture comes from the numeric id; it may be replaced later by the
            // photo chain.
            c.transform.GetChild(1).GetChild(0).GetComponent<Image>().sprite = CGameFSM.Instance.GetProfilePicForID(fbId);
            c.transform.GetChild(2).GetChild(0).GetComponent<Text>().text = LeaderBoardPlayerData[i].Wins;
            
            // After reparenting, z is set to 0 and scale to one so each row lies flat in the list
            // whatever the prefab's transform was.
            c.transform.parent = tournamentLeaderboardParent.transform;
            Vector3 pos = c.transform.localPosition;
            pos.z = 0;
            c.transform.localPosition = pos;
            c.transform.localScale = Vector3.one;
            leaderboardEntries.Add(c);
        }
        // Starts the photo chain at the first row with a picid longer than 4 characters;
        // addSpriteToLeaderboard continues it from nextIndex.
        for (int i=0;i<LeaderBoardPlayerData.Count;i++) {
            if (LeaderBoardPlayerData[i].picid.Length > 4)
            {
                Prime31.Facebook.instance.fetchProfileImageForUserId(LeaderBoardPlayerData[i].picid, addSpriteToLeaderboard);
                nextIndex = i+1;
                break;
            }
        }
    }

    
    /// <summary>
    /// Per-frame refresh; the disconnection timer below counts with Time.deltaTime rather than
    /// a_fDeltaTime.
    /// </summary>
    protected override void OnGameUpdate(float a_fDeltaTime)
    {
        base.OnGameUpdate(a_fDeltaTime);

        // The cooldown label is set here and again further down, and the later block decides its
        // final state for the frame.
        if (DateTime.Compare(CurrentLocalTime_BonusEnd, DateTime.UtcNow) > 0)
        {
            m_WatchAdEndTime.gameObject.SetActive(true);
        }
        else
        {
            m_WatchAdEndTime.gameObject.SetActive(false);
        }


        m_AmountGems.text = CGameFSM.Instance.DataManager.m_userProfile.m_Gems.ToString();

        if(CGameFSM.Instance.photonNetworkManager.IsConnected())
        {
            if(doOnceInit)
            { 
                RI_UIManager.Instance.HidePage(RI_UIPage.EUIPageId.LOADING_PAGE);
                doOnceInit = false;
            }
        }
        else
        {
            // The no-internet page appears only after more than 5 seconds disconnected, when it is
            // not already active and the manager reports no internet; the loading page is hidden
            // along with it.
            waitForNoInternetTimer += Time.deltaTime;

            if(!RI_UIManager.Instance.GetPagebyID(RI_UIPage.EUIPageId.NO_INTERNET_PAGE).Active && waitForNoInternetTimer > 5.0f && CGameFSM.Instance.photonNetworkManager.noInternetConnection)
            {
                RI_UIManager.Instance.ShowPage(RI_UIPage.EUIPageId.NO_INTERNET_PAGE);
                RI_UIManager.Instance.HidePage(RI_UIPage.EUIPageId.LOADING_PAGE);
            }

        }

        // Same zero-gems rule as in Init, applied every frame, so a gem reward swaps the buttons
        // back straight away.
        if (CGameFSM.Instance.DataManager.m_userProfile.m_Gems == 0)
        {
            WatchAdButt.SetActive(true);
            PlayButton.SetActive(false);
        }
        else
        {
            WatchAdButt.SetActive(false);
            PlayButton.SetActive(true);
        }

        if (!GemsBonusData.LastDeviceTime.Equals(string.Empty))
        {
            DateTime.TryParse(GemsBonusData.LastDeviceTime, out lastbonus_deviceTime);
        }
        double minutes = double.Parse(GameSettings.tournamentData.NumberOfMinutes);

        // While the cooldown runs, the Watch Ad button is disabled and the countdown shows the
        // span's hours, minutes and seconds; for example, 1 h 5 m 9 s left shows 1, 5 and 9 with
        // the localized unit texts.
        if (DateTime.Compare(CurrentLocalTime_BonusEnd, DateTime.UtcNow) > 0)
        {
            TimeSpan d = CurrentLocalTime_BonusEnd.Subtract(DateTime.UtcNow);
            NextLocalTime_BonusEnd = d;

            WatchAdButt.GetComponent<Button>().interactable = false;
            m_WatchAdEndTime.text = I2.Loc.ScriptLocalization.EndsinText + ": " + NextLocalTime_BonusEnd.Hours + I2.Loc.ScriptLocalization.hrsText + " : " + NextLocalTime_BonusEnd.Minutes + " " + I2.Loc.ScriptLocalization.minsText + " : " + NextLocalTime_BonusEnd.Seconds + " " + I2.Loc.ScriptLocalization.secsText;
            m_WatchAdEndTime.gameObject.SetActive(true);
            WatchAdText.gameObject.SetActive(false);
        }
        else
        {
            // Once the cooldown has passed, the button is enabled again and its prompt text
            // replaces the countdown.
            WatchAdButt.GetComponent<Button>().interactable = true;
            m_WatchAdEndTime.gameObject.SetActive(false);
            WatchAdText.gameObject.SetActive(true);
        }

        // The tournament countdown uses TournamentEndTime while a tournament is active and
        // TournamentStartTime otherwise; a days part is added only when the span is at least one
        // day.
        if (GameSettings.tournamentData != null)
        {

            if (GameSettings.ActiveTournament)
            {
                if(m_EndTime != null)
                {
                    if (CGameFSM.Instance.DataManager.TournamentEndTime.Days > 0)
                    {
                        m_EndTime.text = CGameFSM.Instance.DataManager.TournamentEndTime.Days + I2.Loc.ScriptLocalization.ddText + CGameFSM.Instance.DataManager.TournamentEndTime.Hours + I2.Loc.ScriptLocalization.hrsText + " " +
                            CGameFSM.Instance.DataManager.TournamentEndTime.Minutes + I2.Loc.ScriptLocalization.minsText + " " + CGameFSM.Instance.DataManager.TournamentEndTime.Seconds + I2.Loc.ScriptLocalization.secsText;
                    }
                    else
                    {
                        m_EndTime.text = CGameFSM.Instance.DataManager.TournamentEndTime.Hours + I2.Loc.ScriptLocalization.hrsText + CGameFSM.Instance.DataManager.TournamentEndTime.Minutes + I2.Loc.ScriptLocalization.minsText +
                            CGameFSM.Instance.DataManager.TournamentEndTime.Seconds + I2.Loc.ScriptLocalization.secsText;
                    }
                }
            }
            else
            {
                if (CGameFSM.Instance.DataManager.TournamentStartTime.Days > 0)
                {
                    m_EndTime.text = CGameFSM.Instance.DataManager.TournamentStartTime.Days + I2.Loc.ScriptLocalization.ddText + CGameFSM.Instance.DataManager.TournamentStartTime.Hours + I2.Loc.ScriptLocalization.hrsText +
                        CGameFSM.Instance.DataManager.TournamentStartTime.Minutes + I2.Loc.ScriptLocalization.minsText + CGameFSM.Instance.DataManager.TournamentStartTime.Seconds + I2.Loc.ScriptLocalization.secsText;
                }
                else
                {
                    m_EndTime.text = CGameFSM.Instance.DataManager.TournamentStartTime.Hours + I2.Loc.ScriptLocalization.hrsText + CGameFSM.Instance.DataManager.TournamentStartTime.Minutes +
                        I2.Loc.ScriptLocalization.minsText + CGameFSM.Instance.DataManager.TournamentStartTime.Seconds + I2.Loc.ScriptLocalization.secsText;
                }
            }
        }
        else
        {
            m_EndTime.text = string.Empty;
        }
        // Gems are written a second time after the countdown updates, at the end of the frame.
        m_AmountGems.text = CGameFSM.Instance.DataManager.m_userProfile.m_Gems.ToString();
    }

    
    public void OnWatchAdClick()
    {
        // Stores a reward of type Gems with amount 1 under these keys before the ad is requested.
        ObscuredPrefs.SetInt("RewardType", (int)eReward.Gems);
        ObscuredPrefs.SetInt("RewardAmount", 1);
        // OnGameUpdate resets interactable every frame, so the button stays disabled only if the
        // cooldown end moves into the future.
        WatchAdButt.GetComponent<Button>().interactable = false;

        CGameFSM.Instance.DataManager.CheckForGemsBonus();
        CGameFSM.Instance.DataManager.displayAd("ludo_double_reward");

        DateTime date = new DateTime(2018, 12, 1);
        // Unlike Init, this parse has no fallback, so LastDeviceTime must hold a parseable time
        // when this runs; the page's own loaded copy of the record is read.
        date = DateTime.Parse(GemsBonusData.LastDeviceTime);

        double minutes = double.Parse(GameSettings.tournamentData.NumberOfMinutes);
        // Recomputes the cooldown end and remaining span in the same way as Init, so the per-frame
        // countdown follows the new end time.
        CurrentLocalTime_BonusEnd = date.AddMinutes(minutes);
        if (DateTime.Compare(CurrentLocalTime_BonusEnd, DateTime.UtcNow) > 0)
        {
            TimeSpan d = CurrentLocalTime_BonusEnd.Subtract(DateTime.UtcNow);
            NextLocalTime_BonusEnd = d;                        
        }
    }

    public void SetUserData()
    {
        // Nothing is written until userData is set.
        if (userData != null)
        {
            // The name comes from the local profile, not from userData.
            m_Leaderbo_MyRankUser.text = GameFSM.DataManager.m_userProfile.m_strPlayerName;
            // An empty win count shows "0" wins and the localized NA text as the rank; otherwise
            // userData's wins and rank are shown as given.
            if (userData.Wins.Equals(string.Empty))
            {
                m_Leaderbo_MyRankWinNo.text = "0";
            }
            else
            {
                m_Leaderbo_MyRankWinNo.text = userData.Wins;
            }
            if (userData.Wins.Equals(string.Empty))
            {
                m_Leaderbo_MyRank.text = I2.Loc.ScriptLocalization.NAText;
            }
            else
            {
                m_Leaderbo_MyRank.text = userData.rank;
            }
            // The picture is looked up by the profile's picture id.
            m_Leaderbo_MyRankSprite.GetComponent<Image>().sprite = CGameFSM.Instance.GetProfilePicForID(CGameFSM.Instance.DataManager.m_userProfile.m_ProfilePictureID);
        }
    }

    public void OnPlayClick()
    {
        ChangePage = true;
        CGameFSM.Instance.m_SoundManager.PlaySound(SoundType.ButtonPressed, 1, 1);
        // The exit animation plays first, and the rest runs after m_DelayExitTime.
        PlayExitAnimation();

        // Keeps the screen awake from here on.
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        LeanTween.delayedCall(m_DelayExitTime, () => {

            // Analytics payload, with level sent as the stored level plus one; the event name
            // depends on whether speed ludo is on.
            Dictionary<string, object> SwrveActionData = new Dictionary<string, object>();
            SwrveActionData.Add("level", (CGameFSM.Instance.DataManager.m_userProfile.m_Level + 1));
            SwrveActionData.Add("tier2", CGameFSM.Instance.DataManager.m_userProfile.m_Gems);
            SwrveActionData.Add("tier3", CGameFSM.Instance.DataManager.m_userProfile.m_noOfReroll);
            SwrveActionData.Add("context", GameSettings.m_NoOfPlayer);
            SwrveActionData.Add("tier4", GameSettings.tournamentData.BaseValue);
            if(!CGameFSM.Instance.speedLudoIsOn)
            {
                CGameFSM.Instance.DataManager.LogSwrveAction("action.tournament_cl.play", SwrveActionData);
            }
            else
            {
                CGameFSM.Instance.DataManager.LogSwrveAction("action.tournament_sl.play", SwrveActionData);
            }
            // After another 0.15 s the internet flag is checked: the no-internet page is shown, or
            // else the mode is set to TOURNAMENT before the matchmaking change is requested.
            LeanTween.delayedCall(0.15f, () =>
            {
                if(CGameFSM.Instance.photonNetworkManager.noInternetConnection)
                {
                    RI_UIManager.Instance.ShowPage(RI_UIPage.EUIPageId.NO_INTERNET_PAGE);
                }
                else
                {
                    CGameFSM.Instance.CurrentGameMode = CGameFSM.EGameMode.TOURNAMENT;
                    CGameFSM.Instance.ChangeToTournamentMatchMaking();
                }
            });
        });
    }

    public void OnInformationClick()
    {
        CGameFSM.Instance.m_SoundManager.PlaySound(SoundType.ButtonPressed, 1, 1);
        RI_UIManager.Instance.ShowPage(RI_UIPage.EUIPageId.TOURNAMENT_INFO_PAGE);
    }

    public void OnBackClick()
    {
        
        CGameFSM.Instance.m_SoundManager.PlaySound(SoundType.ButtonPressed, 1, 1);

        // Logs the back event with the coin count and the WeeklyTour tag before switching to the
        // main menu.
        Dictionary<string, object> SwrveActionData = new Dictionary<string, object>();
        SwrveActionData.Add("level", (CGameFSM.Instance.DataManager.m_userProfile.m_Level + 1));
        SwrveActionData.Add("context", CGameFSM.Instance.DataManager.m_userProfile.m_Coins);
        SwrveActionData.Add("tier1", "WeeklyTour");
        CGameFSM.Instance.DataManager.LogSwrveAction("action.back_to_main_menu", SwrveActionData);
        CGameFSM.Instance.ChangeToMainMenu();
    }

    public void OnCoinPlusClick()
    {
        CGameFSM.Instance.m_SoundManager.PlaySound(SoundType.ButtonPressed, 1, 1);
        CGameFSM.Instance.ChangeToMoreCoinsMenu();
    }

    public void OnReRollPlusClick()
    {
        CGameFSM.Instance.m_SoundManager.PlaySound(SoundType.ButtonPressed, 1, 1);
        // The reroll plus button opens the more-boards menu.
        CGameFSM.Instance.ChangeToMoreBoardsMenu();
    }
}
