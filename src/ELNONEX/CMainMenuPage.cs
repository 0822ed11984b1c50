/*
 * Runs the main menu screen. Init fills the profile widgets (name, level, coins, rerolls, gems,
 * picture and XP bar), shows the tournament status, requests two ad placements, disconnects from
 * Photon and shows the mode buttons listed in the data manager's order. OnGameUpdate rewrites the
 * same widgets every frame, so the countdown and balances stay current, and it opens the
 * restore-profile page once the daily-bonus page has closed. The navigation buttons share one
 * guard, ChangePage: a handler sets it, plays the exit animation and, after a delay, logs an
 * analytics action, sets CurrentGameMode and asks CGameFSM to switch screens. EntryAnimationOver
 * clears the guard, so buttons do nothing until the entry animation has finished.
 */
using UnityEngine;
using UnityEngine.UI;
using CodeStage.AntiCheat.ObscuredTypes;
using System;
using System.Collections.Generic;
using Prime31;

namespace ELNONEX
{
    /// <summary>
    /// Main menu page. Init, DeInit, the entry and exit animations, m_PageAnimator,
    /// m_ExitAnimationName and m_DelayExitTime come from RI_UIPage; this class adds the profile
    /// display, the tournament countdown and the button handlers.
    /// </summary>
    public class CMainMenuPage : RI_UIPage
    {
        float EntryTime = 2.0f;
        /// <summary>
        /// Delay in seconds that only OnPlayClick waits before opening the exit screen; every other
        /// handler waits m_DelayExitTime from the base page.
        /// </summary>
        float ExitTime = 1.0f;
        public Text     m_PlayerName;
        public Text     m_Xp;
        public Text     m_Level;
        public Text     m_Coins;
        public Text     m_ReRoll;
        public Text     m_XPText;
        /// <summary>
        /// Filled image whose fillAmount shows how far the player is between the XP threshold of
        /// the previous level and that of the current level.
        /// </summary>
        public Image    m_xpPercent;
        /// <summary>
        /// Shows the Facebook profile texture. m_PicSprite below shows a built-in avatar instead;
        /// each code path that sets one of them active sets the other inactive.
        /// </summary>
        public RawImage m_Pic;
        public Image    m_PicSprite;
		public Button 	m_hourlyButton;
        /// <summary>
        /// Disabled by watchAdEarnCoinsClicked. While it stays non-interactable, OnGameUpdate
        /// re-reads the stored ad timestamps every frame.
        /// </summary>
        public Button   m_watchAdButton;
        public Button   m_TournamentButton;
        public Text      m_AmountGems;
        /// <summary>
        /// Holds either the "ends in" or the "starts in" countdown text, or is empty when there is
        /// no tournament data.
        /// </summary>
        public Text      m_EndTime;
        public Text      m_WinAmount;
        private float   Timer;
        public VelsarioPlayAnimation m_animation;
        /// <summary>
        /// Looked up by id in Init. OnGameUpdate uses its Active flag to hold back the
        /// restore-profile page while the daily bonus page is open.
        /// </summary>
        public CDailyBonusMenuPage DailyBonusMenuPage;
        /// <summary>
        /// Both timestamps are parsed from ObscuredPrefs strings in RefreshProfileValue and
        /// OnGameUpdate.
        /// </summary>
        private DateTime storageTime;
        private DateTime lastWatchAdTime;
        /// <summary>
        /// Navigation guard. Init sets it true, EntryAnimationOver sets it false, and each
        /// navigation handler sets it true again before leaving. While it is true, those handlers
        /// ignore taps, so the exit animation and the delayed screen change start only once per
        /// visit.
        /// </summary>
        public bool ChangePage;

        /// <summary>
        /// The five mode options. Init hides all of them and then activates only those named in the
        /// main menu option order. m_AllOptionParent is the transform they are parented under.
        /// </summary>
        public GameObject m_TournamentObject;
        public GameObject m_SinglePlayerObject;
        public GameObject m_LocalMultiplayerObject;
        public GameObject m_OnlineMultiplayerObject;
        public GameObject m_PlayWithFriendObject;
        public GameObject m_AllOptionParent;

        /// <summary>
        /// Set by the Play with Friends and Online handlers before they call PWIFCheckClick or
        /// OnlineCheckClick. Those methods only advance their counters when the matching flag is
        /// set, and nothing in this class clears these flags.
        /// </summary>
        bool m_pwifclick = false;
        bool m_Onlineclick = false;
		/// <summary>
		/// Makes the editor-only gem reset in Init happen on the first Init of this instance only.
		/// </summary>
		private bool doOnceG = true;

        /// <summary>
        /// Rebuilds the whole page each time it is shown. Its steps run in this order: one-time
        /// session event, fonts, clearing the entry flags, base Init, hiding the win texts, profile
        /// fields, picture, XP bar, ads, Photon disconnect, tournament status and option order.
        /// </summary>
        public override void Init()
        {
            // Only in the Unity editor: the first Init sets the profile's gems to 0. On a device
            // this block never runs.
            if(Application.isEditor && doOnceG)
            {
                doOnceG = false;
                CGameFSM.Instance.DataManager.m_userProfile.m_Gems = 0;
            }

            // The flag lives on the state machine, not on this page. It is cleared here, so the
            // session event is logged once even though Init runs every time the menu is shown.
            if(CGameFSM.Instance.sendEventWhenMenuStartOnce)
            {
                Debug.Log("Once Game Start");
                CGameFSM.Instance.sendEventWhenMenuStartOnce = false;

                Dictionary<string,object> eventInfo = new Dictionary<string, object>();
                // m_Level is zero-based everywhere in this class. A stored 0 is reported and
                // displayed as level 1.
                eventInfo.Add("level",CGameFSM.Instance.DataManager.m_userProfile.m_Level + 1);
                eventInfo.Add("context",CGameFSM.Instance.DataManager.m_userProfile.m_Coins);
                eventInfo.Add("tier1",CGameFSM.Instance.DataManager.m_userProfile.m_noOfReroll);
                CGameFSM.Instance.DataManager.LogSwrveAction("action.mainmenu_oncepergamesession", eventInfo);
            }

            // When English is selected, the win amount and countdown labels use SemiBoldEnglish;
            // otherwise they use the Hindi font.
            if(CGameSoundManager.s_SoundManager.m_Englishlang)
            {
                m_WinAmount.font = CGameFSM.Instance.SemiBoldEnglish;
                m_EndTime.font = CGameFSM.Instance.SemiBoldEnglish;
            }
            else
            {
                m_WinAmount.font = CGameFSM.Instance.Hindi;
                m_EndTime.font = CGameFSM.Instance.Hindi;
            }

            // Clears the flags that record which button opened the Facebook login popup or the
            // tournament. The Play with Friends handler, the Online handler and OnTournamentClick
            // set them again.
            CGameFSM.Instance.fbPopupFromPWF = false;
            CGameFSM.Instance.fbPopupFromONMU = false;
            CGameFSM.Instance.tournamentClicked = false;

            base.Init();

            // Hides the parent objects of the four corner win labels owned by GameFSM (LB, LT, RT,
            // RB), so none show on the menu.
            GameFSM.winTextLB.gameObject.transform.parent.gameObject.SetActive(false);
            GameFSM.winTextLT.gameObject.transform.parent.gameObject.SetActive(false);
            GameFSM.winTextRT.gameObject.transform.parent.gameObject.SetActive(false);
            GameFSM.winTextRB.gameObject.transform.parent.gameObject.SetActive(false);

            // Set Profile data.
            ChangePage      = true;
            // ChangePage was set to true just above, so every navigation button stays inert until
            // EntryAnimationOver runs. The cast means DAILYBONUSMENU_PAGE must resolve to a
            // CDailyBonusMenuPage.
            DailyBonusMenuPage = (CDailyBonusMenuPage)RI_UIManager.Instance.GetPagebyID(RI_UIPage.EUIPageId.DAILYBONUSMENU_PAGE);

            // A stored FB_ID means Facebook login. The name then comes from the stored FB_NAME and
            // always uses the English font. Otherwise the profile name is shown, in the font for
            // the selected language.
            if (ObscuredPrefs.HasKey("FB_ID"))
            {
                m_PlayerName.text = ObscuredPrefs.GetString("FB_NAME");
                m_PlayerName.font = CGameFSM.Instance.SemiBoldEnglish;
            }
            else
            {
                if (CGameSoundManager.s_SoundManager.m_Englishlang)
                {
                    m_PlayerName.font = CGameFSM.Instance.SemiBoldEnglish;
                }
                else
                {
                    m_PlayerName.font = CGameFSM.Instance.Hindi;
                }
                m_PlayerName.text = CGameFSM.Instance.DataManager.m_userProfile.GetPlayerName(CGameFSM.Instance.DataManager.m_userProfile.m_strPlayerName);
            }


            // Concatenation with "" turns the numbers into text. The level is shown one-based, as
            // in the analytics event.
            m_Level.text        = "" + (CGameFSM.Instance.DataManager.m_userProfile.m_Level + 1);
            m_Coins.text        = "" + CGameFSM.Instance.DataManager.m_userProfile.m_Coins;
            m_ReRoll.text       = "" + CGameFSM.Instance.DataManager.m_userProfile.m_noOfReroll;
            m_AmountGems.text   = CGameFSM.Instance.DataManager.m_userProfile.m_Gems.ToString();

            // Picture choice. When logged in and a sprite is already cached, the cached texture is
            // shown at once. When logged in without a cache, the image is requested and
            // gotProfileImagePlayerPic fills it in later. A guest gets a built-in avatar chosen by
            // m_ProfilePictureID.
            if (ObscuredPrefs.HasKey("FB_ID"))
            {
                // The test is on m_FBSprite, but the texture shown is profile_pic.
                // gotProfileImagePlayerPic sets both together, so a cached sprite implies a cached
                // texture from that callback.
                if (CGameFSM.Instance.DataManager.m_FBSprite != null)
                {
                    m_Pic.texture = CGameFSM.Instance.DataManager.profile_pic;
                    m_Pic.gameObject.SetActive(true);
                    m_PicSprite.gameObject.SetActive(false);
                }
                else
                {
                    // Asynchronous. Until the callback arrives, m_Pic and m_PicSprite keep
                    // whatever active state they already had.
                    Prime31.Facebook.instance.fetchProfileImageForUserId(CGameFSM.Instance.DataManager.m_userProfile.FBId, gotProfileImagePlayerPic);
                }
            }
            else
            {
                m_Pic.gameObject.SetActive(false);
                m_PicSprite.gameObject.SetActive(true);
                m_PicSprite.sprite = CGameFSM.Instance.GetProfilePicForID(CGameFSM.Instance.DataManager.m_userProfile.m_ProfilePictureID);
            }
            // Set the XP.
            if (CGameFSM.Instance.DataManager.LevelProgesion.ListOfLevel.Count > CGameFSM.Instance.DataManager.m_userProfile.m_Level)
            {
                // This block runs only when ListOfLevel has an entry at index m_Level. Past the
                // last entry, the bar and text keep their earlier values.
                float Previous   = 0;
                float Next       = 0;
                // Level 0 measures from 0 XP. Example with thresholds [100, 250, 450], m_Level 1
                // and m_XP 175: Previous 100, Next 250, temp1 75, temp2 75 / 150 = 0.5, so the bar
                // is half full and the text reads "175/250".
                if (CGameFSM.Instance.DataManager.m_userProfile.m_Level <= 0)
                {
                    Previous = 0;
                    Next     = CGameFSM.Instance.DataManager.LevelProgesion.ListOfLevel[0].XP;
                }
                else
                {
                    Next     = CGameFSM.Instance.DataManager.LevelProgesion.ListOfLevel[CGameFSM.Instance.DataManager.m_userProfile.m_Level].XP;
                    Previous = CGameFSM.Instance.DataManager.LevelProgesion.ListOfLevel[CGameFSM.Instance.DataManager.m_userProfile.m_Level - 1].XP;
                }

                float temp1 = CGameFSM.Instance.DataManager.m_userProfile.m_XP - Previous;
                float temp2 = temp1 / (Next - Previous);
                Debug.Log(temp1 + " - " + temp2 + " " + Next +" "+Previous);
                // Image.fillAmount clamps to 0..1, so XP above Next shows a full bar and XP below
                // Previous shows an empty one.
                m_xpPercent.fillAmount = temp2;
                // Shows total XP against the next threshold, not XP earned within the level. In
                // the example above this is 175/250, not 75/150.
                m_XPText.text = CGameFSM.Instance.DataManager.m_userProfile.m_XP + "/" + Next;
            }

            // Cleared here and filled again only when a tournament is active, so an inactive or
            // missing tournament shows no win amount.
            m_WinAmount.text = string.Empty;

            Debug.Log("Showing Ad Here ************************** Photon Disconnect");
            // Two ad placements are requested by name every time the menu initialises.
            CGameFSM.Instance.DataManager.displayAd("ludo_mainmenu_banner");
            CGameFSM.Instance.DataManager.displayAd("ludo_mainmenu_interstitial");

            // The menu itself stays offline. Each online handler calls ConnectToPhoton again on
            // its way out.
            CGameFSM.Instance.photonNetworkManager.DisconnectFromPhoton();

            // Three states. No tournament data: the button is disabled and the countdown is empty.
            // Data and active: the win text, an enabled button and an "ends in" countdown. Data
            // but inactive: a disabled button and a "starts in" countdown. The countdown is
            // written only when m_TournamentButton exists.
            if (GameSettings.tournamentData != null)
            {
                if (GameSettings.ActiveTournament)
                {
                    m_WinAmount.text = I2.Loc.ScriptLocalization.WinText+I2.Loc.ScriptLocalization.colonText + GameSettings.tournamentData.TournamentMenuText;

                    if (m_TournamentButton != null)
                    {
                        m_TournamentButton.interactable = true;
                        if (m_EndTime != null)
                        {
                            // The days part is included only when Days > 0. For 1 day 2 h 3 m 4 s
                            // the text is EndsinText, colon, "1", ddText, "2", hrsText, "3",
                            // minsText, "4", secsText. With 0 days it begins at the hours part.
                            if (CGameFSM.Instance.DataManager.TournamentEndTime.Days > 0)
                            {
                                m_EndTime.text = I2.Loc.ScriptLocalization.EndsinText+I2.Loc.ScriptLocalization.colonText+ CGameFSM.Instance.DataManager.TournamentEndTime.Days + I2.Loc.ScriptLocalization.ddText+ CGameFSM.Instance.DataManager.TournamentEndTime.Hours+ I2.Loc.ScriptLocalization.hrsText+ CGameFSM.Instance.DataManager.TournamentEndTime.Minutes + I2.Loc.ScriptLocalization.minsText+ CGameFSM.Instance.DataManager.TournamentEndTime.Seconds + I2.Loc.ScriptLocalization.secsText;
                            }
                            else
                            {
                                m_EndTime.text = I2.Loc.ScriptLocalization.EndsinText+I2.Loc.ScriptLocalization.colonText+ CGameFSM.Instance.DataManager.TournamentEndTime.Hours + I2.Loc.ScriptLocalization.hrsText+ CGameFSM.Instance.DataManager.TournamentEndTime.Minutes+ I2.Loc.ScriptLocalization.minsText + CGameFSM.Instance.DataManager.TournamentEndTime.Seconds+ I2.Loc.ScriptLocalization.secsText;
                            }
                        }
                    }
                }
                else
                {
                    if (m_TournamentButton != null)
                    {
                        m_TournamentButton.interactable = false;
                        // The "starts in" countdown uses TournamentStartTime and the same days
                        // rule as the "ends in" text, but this branch writes m_EndTime without a
                        // null check.
                        if (CGameFSM.Instance.DataManager.TournamentStartTime.Days > 0)
                        {
                            m_EndTime.text = I2.Loc.ScriptLocalization.StartsInText+I2.Loc.ScriptLocalization.colonText+ CGameFSM.Instance.DataManager.TournamentStartTime.Days+ I2.Loc.ScriptLocalization.ddText + CGameFSM.Instance.DataManager.TournamentStartTime.Hours+ I2.Loc.ScriptLocalization.hrsText+ CGameFSM.Instance.DataManager.TournamentStartTime.Minutes+ I2.Loc.ScriptLocalization.minsText+ CGameFSM.Instance.DataManager.TournamentStartTime.Seconds+ I2.Loc.ScriptLocalization.secsText;
                        }
                        else
                        {
                            m_EndTime.text = I2.Loc.ScriptLocalization.StartsInText+I2.Loc.ScriptLocalization.colonText+ CGameFSM.Instance.DataManager.TournamentStartTime.Hours+ I2.Loc.ScriptLocalization.hrsText + CGameFSM.Instance.DataManager.TournamentStartTime.Minutes+ I2.Loc.ScriptLocalization.minsText+ CGameFSM.Instance.DataManager.TournamentStartTime.Seconds+ I2.Loc.ScriptLocalization.secsText;
                        }
                    }
                }
            }
            else
            {
                if (m_TournamentButton != null)
                {
                    m_TournamentButton.interactable = false;
                    m_EndTime.text = string.Empty;
                }
            }

            // Writes the gem count a second time, with the same value as earlier in Init.
            m_AmountGems.text = CGameFSM.Instance.DataManager.m_userProfile.m_Gems.ToString ();

            // All five options are hidden first, so only the options named in the order list end
            // up visible. If there is no order data, all of them stay hidden.
            m_TournamentObject.SetActive(false);
            m_SinglePlayerObject.SetActive(false);
            m_LocalMultiplayerObject.SetActive(false);
            m_OnlineMultiplayerObject.SetActive(false);
            m_PlayWithFriendObject.SetActive(false);

            if(GameFSM.DataManager.m_UIOrder != null && GameFSM.DataManager.m_UIOrder.mainMenuUIOrder != null)
            { 
                // Each entry activates one option and places it under m_AllOptionParent: 1
                // tournament, 2 single player, 3 local multiplayer, 4 online multiplayer, 5 play
                // with friend. Values outside 1 to 5 match no case and are skipped. A repeated
                // value just repeats the same calls.
                foreach (int o in GameFSM.DataManager.m_UIOrder.mainMenuUIOrder.OptionOrder)
                {
                    Debug.Log("order ************* "+o);

                    switch(o)
                    {
                        case 1:
                            m_TournamentObject.SetActive(true);
                            m_TournamentObject.transform.SetParent(m_AllOptionParent.transform);
                            break;
                        case 2:
                            m_SinglePlayerObject.SetActive(true);
                            m_SinglePlayerObject.transform.SetParent(m_AllOptionParent.transform);
                            break;
                        case 3:
                            m_LocalMultiplayerObject.SetActive(true);
                            m_LocalMultiplayerObject.transform.SetParent(m_AllOptionParent.transform);
                            break;
                        case 4:
                            m_OnlineMultiplayerObject.SetActive(true);
                            m_OnlineMultiplayerObject.transform.SetParent(m_AllOptionParent.transform);
                            break;
                        case 5:
                            m_PlayWithFriendObject.SetActive(true);
                            m_PlayWithFriendObject.transform.SetParent(m_AllOptionParent.transform);
                            break; 
                    }
                }
            }
        }

        /// <summary>
        /// Runs when the entry animation completes. It may pop up the daily bonus page, and it is
        /// the only place in this class that sets ChangePage back to false, which is what
        /// re-enables the navigation buttons.
        /// </summary>
        protected override  void EntryAnimationOver()
        {
            base.EntryAnimationOver();
            if (GameSettings.ShowDalyBonus)
            {
                // The flag is cleared before the page is shown, so the daily bonus appears once
                // per setting of GameSettings.ShowDalyBonus.
                GameSettings.ShowDalyBonus = false;
                RI_UIManager.Instance.ShowPage(RI_UIPage.EUIPageId.DAILYBONUSMENU_PAGE);
            }
            ChangePage = false;
        }

        /// <summary>
        /// Public refresh of the profile display, the XP bar and the ad timestamps. Unlike Init, it
        /// picks the picture only by whether m_FBSprite is cached: it neither checks FB_ID nor
        /// requests the image.
        /// </summary>
        public void RefreshProfileValue()
        {
            if (ObscuredPrefs.HasKey("FB_ID"))
            {
                m_PlayerName.text = ObscuredPrefs.GetString("FB_NAME");
                m_PlayerName.font = CGameFSM.Instance.SemiBoldEnglish;
            }
            else
            {
                if (CGameSoundManager.s_SoundManager.m_Englishlang)
                {
                    m_PlayerName.font = CGameFSM.Instance.SemiBoldEnglish;
                }
                else
                {
                    m_PlayerName.font = CGameFSM.Instance.Hindi;
                }
                m_PlayerName.text = CGameFSM.Instance.DataManager.m_userProfile.GetPlayerName(CGameFSM.Instance.DataManager.m_userProfile.m_strPlayerName);
            }

            m_Level.text = "" + (CGameFSM.Instance.DataManager.m_userProfile.m_Level + 1);
            m_Coins.text = "" + CGameFSM.Instance.DataManager.m_userProfile.m_Coins;
            m_ReRoll.text = "" + CGameFSM.Instance.DataManager.m_userProfile.m_noOfReroll;
            m_AmountGems.text = CGameFSM.Instance.DataManager.m_userProfile.m_Gems.ToString();

            // With no cached Facebook sprite, the built-in avatar is shown even when the player is
            // logged in to Facebook.
            if (CGameFSM.Instance.DataManager.m_FBSprite != null)
            {
                m_Pic.texture = CGameFSM.Instance.DataManager.profile_pic;
                m_Pic.gameObject.SetActive(true);
                m_PicSprite.gameObject.SetActive(false);
            }
            else
            {
                m_Pic.gameObject.SetActive(false);
                m_PicSprite.gameObject.SetActive(true);
                m_PicSprite.sprite = CGameFSM.Instance.GetProfilePicForID(CGameFSM.Instance.DataManager.m_userProfile.m_ProfilePictureID);
            }

            // Set the XP.
            if (CGameFSM.Instance.DataManager.LevelProgesion.ListOfLevel.Count > CGameFSM.Instance.DataManager.m_userProfile.m_Level)
            {
                float Previous = 0;
                float Next = 0;
                if (CGameFSM.Instance.DataManager.m_userProfile.m_Level <= 0)
                {
                    Previous = 0;
                    Next = CGameFSM.Instance.DataManager.LevelProgesion.ListOfLevel[0].XP;
                }
                else
                {
                    Next = CGameFSM.Instance.DataManager.LevelProgesion.ListOfLevel[CGameFSM.Instance.DataManager.m_userProfile.m_Level].XP;
                    Previous = CGameFSM.Instance.DataManager.LevelProgesion.ListOfLevel[CGameFSM.Instance.DataManager.m_userProfile.m_Level - 1].XP;
                }

                float temp1 = CGameFSM.Instance.DataManager.m_userProfile.m_XP - Previous;
                float temp2 = temp1 / (Next - Previous);
                m_xpPercent.fillAmount = temp2;
                m_XPText.text = CGameFSM.Instance.DataManager.m_userProfile.m_XP + "/" + Next;
            }

            // Ad timestamps are read only when StorageTime exists. If LastWatchAdTime is missing,
            // it is seeded to StorageTime minus WatchAdHours. Example: StorageTime 12:00 and
            // WatchAdHours 4 store 08:00.
            if (ObscuredPrefs.HasKey("StorageTime"))
            {
                storageTime = DateTime.Parse(ObscuredPrefs.GetString("StorageTime"));

                if (!ObscuredPrefs.HasKey("LastWatchAdTime"))
                {
                    ObscuredPrefs.SetString("LastWatchAdTime", storageTime.AddHours(-CGameFSM.Instance.DataManager.AdspotData.WatchAdHours).ToString());
                }
                // The fallback argument is StorageTime. After the seeding step above the key
                // exists, so the stored value is the one read.
                lastWatchAdTime = DateTime.Parse(ObscuredPrefs.GetString("LastWatchAdTime", ObscuredPrefs.GetString("StorageTime")));
            }
        }

        /// <summary>
        /// Adds only a log line; all teardown is left to the base page.
        /// </summary>
        public override void DeInit()
        {
            Debug.Log("De Init ");
            base.DeInit();
        }

        /// <summary>
        /// Per-frame update called through the base page. In order, it shows the pending
        /// restore-profile page, rewrites the name, stats and XP bar, re-reads the ad timestamps
        /// while the watch-ad button is disabled, and refreshes the tournament countdown.
        /// </summary>
        protected override void OnGameUpdate(float a_fDeltaTime)
        {
            base.OnGameUpdate(a_fDeltaTime);

            // The restore-profile page waits while the cached daily bonus page is active. Without
            // a cached daily bonus page it opens at once. The flag is cleared before showing, so
            // it opens once per request.
            if (GameSettings.ShowRestoreProfile)
            {
                if (DailyBonusMenuPage != null)
                {
                    if (!DailyBonusMenuPage.Active)
                    {
                        GameSettings.ShowRestoreProfile = false;
                        RI_UIManager.Instance.ShowPage(RI_UIPage.EUIPageId.RESTOREPROFILE_PAGE);
                    }
                }
                else
                {
                    GameSettings.ShowRestoreProfile = false;
                    RI_UIManager.Instance.ShowPage(RI_UIPage.EUIPageId.RESTOREPROFILE_PAGE);
                }
            }

            // The per-frame name check tests FB_NAME, whereas Init and RefreshProfileValue test
            // FB_ID.
            if (ObscuredPrefs.HasKey("FB_NAME"))
            {
                m_PlayerName.text = ObscuredPrefs.GetString("FB_NAME");
                m_PlayerName.font = CGameFSM.Instance.SemiBoldEnglish;
            }
            else
            {
                if (CGameSoundManager.s_SoundManager.m_Englishlang)
                {
                    m_PlayerName.font = CGameFSM.Instance.SemiBoldEnglish;
                }
                else
                {
                    m_PlayerName.font = CGameFSM.Instance.Hindi;
                }
                // A stored Facebook id longer than 3 characters switches the name to the English
                // font even when FB_NAME is absent, overriding the language choice above.
                if (CGameFSM.Instance.DataManager.m_userProfile.FBId.Length > 3)
                {
                    m_PlayerName.font = CGameFSM.Instance.SemiBoldEnglish;
                }
                m_PlayerName.text = CGameFSM.Instance.DataManager.m_userProfile.GetPlayerName(CGameFSM.Instance.DataManager.m_userProfile.m_strPlayerName);


            }

            // These labels are rewritten every frame, so changes to the coin, reroll, gem or level
            // values appear without calling RefreshProfileValue.
            m_Level.text    = "" + (CGameFSM.Instance.DataManager.m_userProfile.m_Level + 1);
            m_Coins.text    = "" + CGameFSM.Instance.DataManager.m_userProfile.m_Coins;
            m_ReRoll.text   = "" + CGameFSM.Instance.DataManager.m_userProfile.m_noOfReroll;
            m_AmountGems.text = CGameFSM.Instance.DataManager.m_userProfile.m_Gems.ToString();

            // Set the progress bar here as well.
            if (CGameFSM.Instance.DataManager.LevelProgesion.ListOfLevel.Count > CGameFSM.Instance.DataManager.m_userProfile.m_Level)
            {
                // Same XP bar formula as Init, recomputed every frame, so XP gains move the bar
                // while the menu is open.
                float Previous = 0;
                float Next = 0;
                if (CGameFSM.Instance.DataManager.m_userProfile.m_Level <= 0)
                {
                    Previous = 0;
                    Next = CGameFSM.Instance.DataManager.LevelProgesion.ListOfLevel[0].XP;
                }
                else
                {
                    Next = CGameFSM.Instance.DataManager.LevelProgesion.ListOfLevel[CGameFSM.Instance.DataManager.m_userProfile.m_Level].XP;
                    Previous =  CGameFSM.Instance.DataManager.LevelProgesion.ListOfLevel[CGameFSM.Instance.DataManager.m_userProfile.m_Level-1].XP;
                }

                float temp1 = CGameFSM.Instance.DataManager.m_userProfile.m_XP - Previous;
                float temp2 = temp1 / (Next - Previous);
                m_xpPercent.fillAmount  = temp2;
                m_XPText.text = CGameFSM.Instance.DataManager.m_userProfile.m_XP + "/" + Next;
            }
			if (CGameFSM.Instance.m_showHourlyBonus) 
			{
				m_hourlyButton.interactable = true;
			} 
			else 
			{
				m_hourlyButton.interactable = true;
			}

			if (m_Coins != null && m_ReRoll != null) {
				m_Coins.text    = "" + CGameFSM.Instance.DataManager.m_userProfile.m_Coins;
				m_ReRoll.text   = "" + CGameFSM.Instance.DataManager.m_userProfile.m_noOfReroll;
                m_AmountGems.text = CGameFSM.Instance.DataManager.m_userProfile.m_Gems.ToString();
			}

            // Reloads the ad timestamps every frame while the watch-ad button is non-interactable,
            // following the same seeding rule as RefreshProfileValue.
            if (!m_watchAdButton.interactable && ObscuredPrefs.HasKey("StorageTime"))
            {
                storageTime = DateTime.Parse(ObscuredPrefs.GetString("StorageTime"));

                if (!ObscuredPrefs.HasKey("LastWatchAdTime"))
                {
                    ObscuredPrefs.SetString("LastWatchAdTime", storageTime.AddHours(-CGameFSM.Instance.DataManager.AdspotData.WatchAdHours).ToString());
                }
                lastWatchAdTime = DateTime.Parse(ObscuredPrefs.GetString("LastWatchAdTime", ObscuredPrefs.GetString("StorageTime")));
            }

            // Repeats the three tournament states from Init every frame, so the countdown text
            // advances. Here the win text is written only inside the m_TournamentButton check.
            if(GameSettings.tournamentData != null)
            {
                if (GameSettings.ActiveTournament)
                {
                    if (m_TournamentButton != null)
                    {
                        m_WinAmount.text =I2.Loc.ScriptLocalization.WinText+I2.Loc.ScriptLocalization.colonText+ GameSettings.tournamentData.TournamentMenuText;
                        m_TournamentButton.interactable = true;
                        if (m_EndTime != null)
                        {
                            if(CGameFSM.Instance.DataManager.TournamentEndTime.Days > 0)
                            {
                                m_EndTime.text = I2.Loc.ScriptLocalization.EndsinText+I2.Loc.ScriptLocalization.colonText+ CGameFSM.Instance.DataManager.TournamentEndTime.Days+ I2.Loc.ScriptLocalization.ddText+CGameFSM.Instance.DataManager.TournamentEndTime.Hours+ I2.Loc.ScriptLocalization.hrsText+ CGameFSM.Instance.DataManager.TournamentEndTime.Minutes + I2.Loc.ScriptLocalization.minsText+ CGameFSM.Instance.DataManager.TournamentEndTime.Seconds + I2.Loc.ScriptLocalization.secsText;
                            }
                            else
                            {
                                m_EndTime.text = I2.Loc.ScriptLocalization.EndsinText+I2.Loc.ScriptLocalization.colonText+ CGameFSM.Instance.DataManager.TournamentEndTime.Hours+ I2.Loc.ScriptLocalization.hrsText + CGameFSM.Instance.DataManager.TournamentEndTime.Minutes+ I2.Loc.ScriptLocalization.minsText + CGameFSM.Instance.DataManager.TournamentEndTime.Seconds+ I2.Loc.ScriptLocalization.secsText;
                            }
                        }
                    }
                }
                else
                {
                    if (m_TournamentButton != null)
                    {
                        m_TournamentButton.interactable = false;
                        if (CGameFSM.Instance.DataManager.TournamentStartTime.Days > 0)
                        {
                            m_EndTime.text = I2.Loc.ScriptLocalization.StartsInText+I2.Loc.ScriptLocalization.colonText+ CGameFSM.Instance.DataManager.TournamentStartTime.Days+ I2.Loc.ScriptLocalization.ddText + CGameFSM.Instance.DataManager.TournamentStartTime.Hours+ I2.Loc.ScriptLocalization.hrsText+ CGameFSM.Instance.DataManager.TournamentStartTime.Minutes + I2.Loc.ScriptLocalization.minsText+ CGameFSM.Instance.DataManager.TournamentStartTime.Seconds+ I2.Loc.ScriptLocalization.secsText;
                        }
                        else
                        {
                            m_EndTime.text = I2.Loc.ScriptLocalization.StartsInText+I2.Loc.ScriptLocalization.colonText+ CGameFSM.Instance.DataManager.TournamentStartTime.Hours + I2.Loc.ScriptLocalization.hrsText + CGameFSM.Instance.DataManager.TournamentStartTime.Minutes+ I2.Loc.ScriptLocalization.minsText+ CGameFSM.Instance.DataManager.TournamentStartTime.Seconds+ I2.Loc.ScriptLocalization.secsText;
                        }
                    }
                }

            }
            else
            {
                if (m_TournamentButton != null)
                {
                    m_TournamentButton.interactable = false;
                    m_EndTime.text = string.Empty;
                }
            }
        }

        // Button click events.
        public void OnComputerClick()
        {
            // Single player against the computer. It follows the shared handler pattern: check
            // ChangePage, set it, play the button sound and the exit animation, then switch in a
            // delayed callback.
            Debug.Log("ChangePage " + ChangePage);

            if (!ChangePage)
            {
                ChangePage = true;
                CGameFSM.Instance.m_SoundManager.PlaySound(SoundType.ButtonPressed, 1f, 1f);
                PlayExitAnimation();
                // Offline modes let the screen sleep according to the system setting. The online
                // and tournament handlers set NeverSleep instead.
                Screen.sleepTimeout = SleepTimeout.SystemSetting;

                // The wait of m_DelayExitTime lets the exit animation play before CGameFSM changes
                // screens. The analytics event, the mode change and the menu switch all happen
                // inside the callback, with the profile values they hold at that time.
                LeanTween.delayedCall(m_DelayExitTime, () =>
                {
                    Dictionary<string, object> eventInfo = new Dictionary<string, object>();
                    eventInfo.Add("level",CGameFSM.Instance.DataManager.m_userProfile.m_Level + 1);
                    eventInfo.Add("context",CGameFSM.Instance.DataManager.m_userProfile.m_Coins);
                    eventInfo.Add("tier1",CGameFSM.Instance.DataManager.m_userProfile.m_noOfReroll);
                    CGameFSM.Instance.DataManager.LogSwrveAction("action.comp.click", eventInfo);
                    CGameFSM.Instance.CurrentGameMode = CGameFSM.EGameMode.COMPUTER;
                    CGameFSM.Instance.ChangeToComputerMenu();
                });
            }

        }

        /// <summary>
        /// The tournament entry is gated by terms acceptance. A ShowTermsandCond value of 0, which
        /// is also the result when the key is absent, opens the terms page; any other value goes
        /// straight to ShowTournament. The button sound plays here whatever the outcome, and
        /// ShowTournament plays it again.
        /// </summary>
        public void OnWeekTourClick()
        {
            Debug.Log( "OnWeekTourClick" );
            CGameFSM.Instance.m_SoundManager.PlaySound(SoundType.ButtonPressed, 1f, 1f);    

            if(ObscuredPrefs.GetInt( "ShowTermsandCond",0 ) == 0)
            {
                RI_UIManager.Instance.ShowPage( RI_UIPage.EUIPageId.REDEMPTION_TERMS_CONDITION_PAGE );
                Debug.Log( " Go to notinTournament " );
            }
            else
            {
                Debug.Log( " Go to Tournament " );
                ShowTournament();
            }
        }

        /// <summary>
        /// Opens the week tournament. It picks speed ludo from the tournament data, connects to
        /// Photon at once, and after the exit delay sets the TOURNAMENT mode and opens the week
        /// tournament menu.
        /// </summary>
        public void ShowTournament()
        {
            if (!ChangePage)
            {
                if(GameSettings.tournamentData != null)
                {
                    // Mode 0 turns speed ludo off; any other value turns it on. Without tournament
                    // data, speedLudoIsOn keeps its current value.
                    if (GameSettings.tournamentData.Mode == 0)
                    {
                        CGameFSM.Instance.speedLudoIsOn = false;
                    }
                    else
                    {
                        CGameFSM.Instance.speedLudoIsOn = true;
                    }
                }
                ChangePage = true;
                CGameFSM.Instance.m_SoundManager.PlaySound(SoundType.ButtonPressed, 1f, 1f);
                PlayExitAnimation();
                // Unlike the online handlers, this one connects immediately rather than inside the
                // delayed callback.
                GameFSM.photonNetworkManager.ConnectToPhoton();
                LeanTween.delayedCall(m_DelayExitTime, () =>
                {
                    CGameFSM.Instance.CurrentGameMode = CGameFSM.EGameMode.TOURNAMENT;
                    
                    CGameFSM.Instance.DataManager.LogSwrveAction("action.weekto.click", null);
                    CGameFSM.Instance.ChangeToWeekTourMenu();
                });
            }
        }

        /// <summary>
        /// Local multiplayer on one device follows the shared pattern, with screen sleep left to
        /// the system setting.
        /// </summary>
        public void OnLocalMultiPlayerClick()
        {
            if (!ChangePage)
            { 
            ChangePage = true;
                CGameFSM.Instance.m_SoundManager.PlaySound(SoundType.ButtonPressed, 1f, 1f);
                PlayExitAnimation();

            Screen.sleepTimeout = SleepTimeout.SystemSetting;

                LeanTween.delayedCall(m_DelayExitTime, () =>
                {
                    Dictionary<string, object> eventInfo = new Dictionary<string, object>();
                    eventInfo.Add("level",CGameFSM.Instance.DataManager.m_userProfile.m_Level + 1);
                    eventInfo.Add("context",CGameFSM.Instance.DataManager.m_userProfile.m_Coins);
                    eventInfo.Add("tier1",CGameFSM.Instance.DataManager.m_userProfile.m_noOfReroll);
                    CGameFSM.Instance.DataManager.LogSwrveAction("action.lomu.click", eventInfo);
                    CGameFSM.Instance.CurrentGameMode = CGameFSM.EGameMode.LOCAL_PLAYER;
                    CGameFSM.Instance.ChangeToLoacalPlayerMenu();
                });
            }
        }

        /// <summary>
        /// Play with Friends. In the editor it always goes straight to the mode. On a device,
        /// PWIFCheckClick advances a counter first. When the counter equals 1, a logged-out player
        /// is sent to the Facebook login page instead of the mode; any other value goes straight to
        /// the mode.
        /// </summary>
        public void OnPlayWithFriendsClick()
        {
            m_pwifclick = true;

            if (!Application.isEditor)
            {
                PWIFCheckClick();

                // After PWIFCheckClick the key always exists, so the default of 1 is not reached.
                // The check passes on the 1st, 5th, 9th and later such clicks (see
                // PWIFCheckClick).
                if (ObscuredPrefs.GetInt("PWIF",1) == 1)
                {
                    Debug.Log("checkfbpage");
                    if (!ObscuredPrefs.HasKey("FB_ID"))
                    {
                        // We are not logged in with FB.
                        CGameFSM.Instance.fbPopupFromPWF = true;
                        // The login path neither touches ChangePage nor plays the exit animation.
                        // It records that the popup came from Play with Friends and starts the
                        // Photon connection while the login page is shown.
                        RI_UIManager.Instance.ShowPage(RI_UIPage.EUIPageId.FB_LOGIN_PAGE);
                        CGameFSM.Instance.playWithFriendsClicked = true;
                        CGameFSM.Instance.photonNetworkManager.ConnectToPhoton();
                    }
                    else
                    {
                        if (!ChangePage)
                        {
                            ChangePage = true;
                            CGameFSM.Instance.m_SoundManager.PlaySound(SoundType.ButtonPressed, 1f, 1f);
                            PlayExitAnimation();

                            Screen.sleepTimeout = SleepTimeout.SystemSetting;

                            // After the exit delay, the handler sets playWithFriendsClicked and
                            // starts Photon. It then waits 0.15 s more before switching to the
                            // PLAY_WITH_FRIEND mode and menu.
                            LeanTween.delayedCall(m_DelayExitTime, () =>
                            {
                                Dictionary<string, object> eventInfo = new Dictionary<string, object>();
                                eventInfo.Add("level",CGameFSM.Instance.DataManager.m_userProfile.m_Level + 1);
                                eventInfo.Add("context",CGameFSM.Instance.DataManager.m_userProfile.m_Coins);
                                eventInfo.Add("tier1",CGameFSM.Instance.DataManager.m_userProfile.m_noOfReroll);
                                CGameFSM.Instance.DataManager.LogSwrveAction("action.pwif.click", eventInfo);
                                CGameFSM.Instance.playWithFriendsClicked = true;
                                CGameFSM.Instance.photonNetworkManager.ConnectToPhoton();

                                LeanTween.delayedCall(0.15f, () =>
                                {
                                    CGameFSM.Instance.CurrentGameMode = CGameFSM.EGameMode.PLAY_WITH_FRIEND;
                                    CGameFSM.Instance.ChangeToPlayWithFriend();
                                });
                            });
                        }
                    }
                }
                else
                {
                    if (!ChangePage)
                    {
                        ChangePage = true;
                        CGameFSM.Instance.m_SoundManager.PlaySound(SoundType.ButtonPressed, 1f, 1f);
                        PlayExitAnimation();

                        Screen.sleepTimeout = SleepTimeout.SystemSetting;

                        LeanTween.delayedCall(m_DelayExitTime, () =>
                        {
                            Dictionary<string, object> eventInfo = new Dictionary<string, object>();
                            eventInfo.Add("level",CGameFSM.Instance.DataManager.m_userProfile.m_Level + 1);
                            eventInfo.Add("context",CGameFSM.Instance.DataManager.m_userProfile.m_Coins);
                            eventInfo.Add("tier1",CGameFSM.Instance.DataManager.m_userProfile.m_noOfReroll);
                            CGameFSM.Instance.DataManager.LogSwrveAction("action.pwif.click", eventInfo);
                            CGameFSM.Instance.playWithFriendsClicked = true;
                            CGameFSM.Instance.photonNetworkManager.ConnectToPhoton();

                            LeanTween.delayedCall(0.15f, () =>
                            {
                                CGameFSM.Instance.CurrentGameMode = CGameFSM.EGameMode.PLAY_WITH_FRIEND;
                                CGameFSM.Instance.ChangeToPlayWithFriend();
                            });
                        });
                    }
                }
            }
            else
            {
                if (!ChangePage)
                {
                    ChangePage = true;
                    CGameFSM.Instance.m_SoundManager.PlaySound(SoundType.ButtonPressed, 1f, 1f);
                    PlayExitAnimation();

                    Screen.sleepTimeout = SleepTimeout.SystemSetting;

                    LeanTween.delayedCall(m_DelayExitTime, () =>
                    {
                        Dictionary<string, object> eventInfo = new Dictionary<string, object>();
                        eventInfo.Add("level",CGameFSM.Instance.DataManager.m_userProfile.m_Level + 1);
                        eventInfo.Add("context",CGameFSM.Instance.DataManager.m_userProfile.m_Coins);
                        eventInfo.Add("tier1",CGameFSM.Instance.DataManager.m_userProfile.m_noOfReroll);
                        CGameFSM.Instance.DataManager.LogSwrveAction("action.pwif.click", eventInfo);
                        CGameFSM.Instance.playWithFriendsClicked = true;
                        CGameFSM.Instance.photonNetworkManager.ConnectToPhoton();

                        LeanTween.delayedCall(0.15f, () =>
                        {
                            CGameFSM.Instance.CurrentGameMode = CGameFSM.EGameMode.PLAY_WITH_FRIEND;
                            CGameFSM.Instance.ChangeToPlayWithFriend();
                        });
                    });
                }
            }
        }

        /// <summary>
        /// Online multiplayer mirrors OnPlayWithFriendsClick, using the OMP counter, the
        /// fbPopupFromONMU and multiplayerClicked flags and the MULTI_PLAYER mode. It sets
        /// NeverSleep, and its login path does not connect to Photon.
        /// </summary>
        public void OnOnlineMultiplayerClick()
        {
            m_Onlineclick = true;

            if (!Application.isEditor)
            {
                OnlineCheckClick();

                // The default here is 0, but OnlineCheckClick has already created the key. The
                // login check therefore falls on the same 1st, 5th, 9th click cycle as Play with
                // Friends.
                if (ObscuredPrefs.GetInt("OMP", 0) == 1)
                {
                    Debug.Log("checkfbpage");
                    if (!ObscuredPrefs.HasKey("FB_ID"))
                    {
                        // We are not logged in with FB.
                        CGameFSM.Instance.fbPopupFromONMU = true;
                        RI_UIManager.Instance.ShowPage(RI_UIPage.EUIPageId.FB_LOGIN_PAGE);

                    }
                    else
                    {
                        if (!ChangePage)
                        {
                            ChangePage = true;
                            CGameFSM.Instance.m_SoundManager.PlaySound(SoundType.ButtonPressed, 1f, 1f);
                            PlayExitAnimation();

                            // Online play keeps the screen awake. This is set before the delay, so
                            // it takes effect even during the exit animation.
                            Screen.sleepTimeout = SleepTimeout.NeverSleep;

                            LeanTween.delayedCall(m_DelayExitTime, () =>
                            {
                                Dictionary<string, object> eventInfo = new Dictionary<string, object>();
                                eventInfo.Add("level",CGameFSM.Instance.DataManager.m_userProfile.m_Level + 1);
                                eventInfo.Add("context",CGameFSM.Instance.DataManager.m_userProfile.m_Coins);
                                eventInfo.Add("tier1",CGameFSM.Instance.DataManager.m_userProfile.m_noOfReroll);
                                CGameFSM.Instance.DataManager.LogSwrveAction("action.onmu.click", eventInfo);
                                CGameFSM.Instance.multiplayerClicked = true;
                                CGameFSM.Instance.photonNetworkManager.ConnectToPhoton();

                                LeanTween.delayedCall(0.15f, () =>
                                {
                                    CGameFSM.Instance.CurrentGameMode = CGameFSM.EGameMode.MULTI_PLAYER;
                                    CGameFSM.Instance.ChangeToMultiPlayerMenu();
                                });
                            });
                        }
                    }
                }
                else
                {
                    if (!ChangePage)
                    {
                        ChangePage = true;
                        CGameFSM.Instance.m_SoundManager.PlaySound(SoundType.ButtonPressed, 1f, 1f);
                        PlayExitAnimation();

                        Screen.sleepTimeout = SleepTimeout.NeverSleep;

                        LeanTween.delayedCall(m_DelayExitTime, () =>
                        {
                            Dictionary<string, object> eventInfo = new Dictionary<string, object>();
                            eventInfo.Add("level",CGameFSM.Instance.DataManager.m_userProfile.m_Level + 1);
                            eventInfo.Add("context",CGameFSM.Instance.DataManager.m_userProfile.m_Coins);
                            eventInfo.Add("tier1",CGameFSM.Instance.DataManager.m_userProfile.m_noOfReroll);
                            CGameFSM.Instance.DataManager.LogSwrveAction("action.onmu.click", eventInfo);
                            CGameFSM.Instance.multiplayerClicked = true;
                            CGameFSM.Instance.photonNetworkManager.ConnectToPhoton();

                            LeanTween.delayedCall(0.15f, () =>
                            {
                                CGameFSM.Instance.CurrentGameMode = CGameFSM.EGameMode.MULTI_PLAYER;
                                CGameFSM.Instance.ChangeToMultiPlayerMenu();
                            });
                        });
                    }
                }
            }
            else
            {
                if (!ChangePage)
                {
                    ChangePage = true;
                    CGameFSM.Instance.m_SoundManager.PlaySound(SoundType.ButtonPressed, 1f, 1f);
                    PlayExitAnimation();

                    Screen.sleepTimeout = SleepTimeout.NeverSleep;

                    LeanTween.delayedCall(m_DelayExitTime, () =>
                    {
                        Dictionary<string, object> eventInfo = new Dictionary<string, object>();
                        eventInfo.Add("level",CGameFSM.Instance.DataManager.m_userProfile.m_Level + 1);
                        eventInfo.Add("context",CGameFSM.Instance.DataManager.m_userProfile.m_Coins);
                        eventInfo.Add("tier1",CGameFSM.Instance.DataManager.m_userProfile.m_noOfReroll);
                        CGameFSM.Instance.DataManager.LogSwrveAction("action.onmu.click", eventInfo);
                        CGameFSM.Instance.multiplayerClicked = true;
                        CGameFSM.Instance.photonNetworkManager.ConnectToPhoton();

                        LeanTween.delayedCall(0.15f, () =>
                        {
                            CGameFSM.Instance.CurrentGameMode = CGameFSM.EGameMode.MULTI_PLAYER;
                            CGameFSM.Instance.ChangeToMultiPlayerMenu();
                        });
                    });
                }
            }
        }

        /// <summary>
        /// Tournament menu entry, separate from ShowTournament. It sets tournamentClicked and
        /// connects after the exit delay, then waits 0.15 s more before opening the tournament menu
        /// page in TOURNAMENT mode.
        /// </summary>
        public void OnTournamentClick()
        {

            if (!ChangePage)
            { 

                ChangePage = true;
                CGameFSM.Instance.m_SoundManager.PlaySound(SoundType.ButtonPressed, 1f, 1f);
                PlayExitAnimation();
                Screen.sleepTimeout = SleepTimeout.NeverSleep;

                LeanTween.delayedCall(m_DelayExitTime, () =>
                {
                    Dictionary<string, object> eventInfo = new Dictionary<string, object>();
                    eventInfo.Add("level",CGameFSM.Instance.DataManager.m_userProfile.m_Level + 1);
                    eventInfo.Add("context",CGameFSM.Instance.DataManager.m_userProfile.m_Coins);
                    eventInfo.Add("tier1",CGameFSM.Instance.DataManager.m_userProfile.m_noOfReroll);
                    CGameFSM.Instance.DataManager.LogSwrveAction("action.tournament.click", eventInfo);
                    CGameFSM.Instance.tournamentClicked = true;
                    CGameFSM.Instance.photonNetworkManager.ConnectToPhoton();

                    LeanTween.delayedCall(0.15f, () =>
                    {
                        CGameFSM.Instance.CurrentGameMode = CGameFSM.EGameMode.TOURNAMENT;
                        CGameFSM.Instance.ChangeToTournamentMenuPage();
                    });
                });
            }
        }
        /// <summary>
        /// Speed ludo has no menu of its own here. It sets SPEEDLUDO and reuses the computer menu.
        /// </summary>
        public void OnSpeedLudoClick()
        {
            if (!ChangePage)
            {
                ChangePage = true;
                CGameFSM.Instance.m_SoundManager.PlaySound(SoundType.ButtonPressed, 1f, 1f);
                PlayExitAnimation();

                LeanTween.delayedCall(m_DelayExitTime, () =>
                {
                    CGameFSM.Instance.CurrentGameMode = CGameFSM.EGameMode.SPEEDLUDO;
                    CGameFSM.Instance.ChangeToComputerMenu();
                });
            }
        }
        /// <summary>
        /// Sets SPEEDLUDO and opens the computer menu, the same calls as OnSpeedLudoClick.
        /// </summary>
        public void On1PawnWinClick()
        {
            if (!ChangePage)
            {
                ChangePage = true;
                CGameFSM.Instance.m_SoundManager.PlaySound(SoundType.ButtonPressed, 1f, 1f);
                PlayExitAnimation();

                LeanTween.delayedCall(m_DelayExitTime, () =>
                {
                    CGameFSM.Instance.CurrentGameMode = CGameFSM.EGameMode.SPEEDLUDO;
                    CGameFSM.Instance.ChangeToComputerMenu();
                });
            }
        }

        /// <summary>
        /// Opens the profile page without changing CurrentGameMode.
        /// </summary>
        public void OnProfilePageClick()
        {
            if (!ChangePage)
            {
                ChangePage = true;
                CGameFSM.Instance.m_SoundManager.PlaySound(SoundType.ButtonPressed, 1f, 1f);
                PlayExitAnimation();

                LeanTween.delayedCall(m_DelayExitTime, () =>
                {
                    CGameFSM.Instance.DataManager.LogSwrveAction("action.propage.click", null);
                    CGameFSM.Instance.ChangeToProfilePage();
                });
            }
        }

        /// <summary>
        /// Sets DOUBLE_DICE and opens the double dice menu after the exit delay.
        /// </summary>
        public void OnDoubleDiceClick()
        {
            if (!ChangePage)
            {
                ChangePage = true;
                CGameFSM.Instance.m_SoundManager.PlaySound(SoundType.ButtonPressed, 1f, 1f);
                PlayExitAnimation();

                LeanTween.delayedCall(m_DelayExitTime, () =>
                {
                    CGameFSM.Instance.CurrentGameMode = CGameFSM.EGameMode.DOUBLE_DICE;
                    CGameFSM.Instance.ChangeToDoubleDiceMenu();
                });
            }
        }

        /// <summary>
        /// The analytics action is logged at tap time, before the delay, unlike handlers that log
        /// inside the callback.
        /// </summary>
        public void OnSettingClick()
        {
            if (!ChangePage)
            {
                ChangePage = true;
                CGameFSM.Instance.DataManager.LogSwrveAction("action.sett.click", null);
                CGameFSM.Instance.m_SoundManager.PlaySound(SoundType.ButtonPressed, 1f, 1f);
                PlayExitAnimation();

                LeanTween.delayedCall(m_DelayExitTime, () =>
                {
                    CGameFSM.Instance.CurrentGameMode = CGameFSM.EGameMode.SETTING;
                    CGameFSM.Instance.ChangeToSettingMenu();
                });
            }
        }

        /// <summary>
        /// Logs at tap time, then sets EDITPROFILE and opens the edit profile menu after the exit
        /// delay.
        /// </summary>
        public void OnEdirProfClick()
        {
            if (!ChangePage)
            {
                ChangePage = true;
                CGameFSM.Instance.DataManager.LogSwrveAction("action.edpro.click", null);
                CGameFSM.Instance.m_SoundManager.PlaySound(SoundType.ButtonPressed, 1f, 1f);
                PlayExitAnimation();

                LeanTween.delayedCall(m_DelayExitTime, () =>
                {
                    CGameFSM.Instance.CurrentGameMode = CGameFSM.EGameMode.EDITPROFILE;
                    CGameFSM.Instance.ChangeToEditProfileMenu();
                });
            }
        }

        /// <summary>
        /// Logs at tap time, then sets RULE and opens the rules menu after the exit delay.
        /// </summary>
        public void OnRuleClick()
        {
            if (!ChangePage)
            {
                ChangePage = true;
                CGameFSM.Instance.DataManager.LogSwrveAction("action.rule.click", null);
                CGameFSM.Instance.m_SoundManager.PlaySound(SoundType.ButtonPressed, 1f, 1f);
                PlayExitAnimation();

                LeanTween.delayedCall(m_DelayExitTime, () =>
                {
                    CGameFSM.Instance.CurrentGameMode = CGameFSM.EGameMode.RULE;
                    CGameFSM.Instance.ChangeToRuleMenu();
                });
            }
        }

        /// <summary>
        /// The action is logged after the menu switch, inside the delayed callback.
        /// </summary>
        public void OnInformationClick()
        {
            if (!ChangePage)
            {
                ChangePage = true;
                CGameFSM.Instance.m_SoundManager.PlaySound(SoundType.ButtonPressed, 1f, 1f);
                PlayExitAnimation();

                LeanTween.delayedCall(m_DelayExitTime, () =>
                {
                    CGameFSM.Instance.CurrentGameMode = CGameFSM.EGameMode.INFORMATION;
                    CGameFSM.Instance.ChangeToInformationMenu();
                    CGameFSM.Instance.DataManager.LogSwrveAction("action.info.click", null);
                });
            }
        }

        /// <summary>
        /// Sets HOURLYBONUS and opens the hourly bonus menu, logging after the switch.
        /// </summary>
        public void OnHouBonusClick()
        {
            if (!ChangePage)
            {
                ChangePage = true;
                CGameFSM.Instance.m_SoundManager.PlaySound(SoundType.ButtonPressed, 1f, 1f);
                PlayExitAnimation();

                LeanTween.delayedCall(m_DelayExitTime, () =>
                {
                    CGameFSM.Instance.CurrentGameMode = CGameFSM.EGameMode.HOURLYBONUS;
					CGameFSM.Instance.ChangeToHourlyBonusMenu();
                    CGameFSM.Instance.DataManager.LogSwrveAction("action.hobo.click", null);
                });
            }
        }
        /// <summary>
        /// Plays no button sound. It sets the MORECOINS mode, opens the more boards menu, then logs
        /// the store click with level, coins and rerolls.
        /// </summary>
        public void OnMboardClick()
        {
            if (!ChangePage)
            {
                ChangePage = true;
                PlayExitAnimation();

                LeanTween.delayedCall(m_DelayExitTime, () =>
                {
                    CGameFSM.Instance.CurrentGameMode = CGameFSM.EGameMode.MORECOINS;
                    CGameFSM.Instance.ChangeToMoreBoardsMenu();
                    Dictionary<string, object> eventInfo = new Dictionary<string, object>();
                    eventInfo.Add("level",CGameFSM.Instance.DataManager.m_userProfile.m_Level + 1);
                    eventInfo.Add("context",CGameFSM.Instance.DataManager.m_userProfile.m_Coins);
                    eventInfo.Add("tier1",CGameFSM.Instance.DataManager.m_userProfile.m_noOfReroll);
                    CGameFSM.Instance.DataManager.LogSwrveAction("action.mainmenu.costore_click", eventInfo);
                });
            }
        }
        /// <summary>
        /// Plays no button sound. It sets the MOREBOARDS mode, opens the more coins menu and logs
        /// the restore click.
        /// </summary>
        public void OnMcoinsClick()
        {
            if (!ChangePage)
            {
                ChangePage = true;
                PlayExitAnimation();

                LeanTween.delayedCall(m_DelayExitTime, () =>
                {
                    CGameFSM.Instance.CurrentGameMode = CGameFSM.EGameMode.MOREBOARDS;
                    CGameFSM.Instance.ChangeToMoreCoinsMenu();
                    CGameFSM.Instance.DataManager.LogSwrveAction("action.mainmenu.restore_click", null);
                });
            }
        }

        /// <summary>
        /// The only handler timed by this class's ExitTime (1 s) instead of m_DelayExitTime. It
        /// sets PLAY and opens the exit screen page.
        /// </summary>
        public void OnPlayClick()
        {
            if (!ChangePage)
            {
                ChangePage = true;

                CGameFSM.Instance.m_SoundManager.PlaySound(SoundType.ButtonPressed, 1f, 1f);
              PlayExitAnimation();

              LeanTween.delayedCall(ExitTime, () =>
              {
                CGameFSM.Instance.CurrentGameMode = CGameFSM.EGameMode.PLAY;
                CGameFSM.Instance.ChangeToExitScreenPage();
              });
            }
        }
     
     #region VelsarioPlayAnimation
        private void tweenOnUpdateCallBack(float newValue)
        {
            Debug.Log("Change Motion Blur" + newValue);
        }
     #endregion
        /// <summary>
        /// Facebook icon. A logged-out player gets an analytics log, a Photon connection attempt, a
        /// button sound, and then either the no-internet page or the login page. A logged-in player
        /// gets the no-internet page or the logout page, with no sound and no connection call.
        /// </summary>
        public void ShowFBPage()
        {
            if (!ObscuredPrefs.HasKey("FB_ID"))
            {
                CGameFSM.Instance.DataManager.LogSwrveAction("action.fbicon.click", null);
                CGameFSM.Instance.photonNetworkManager.ConnectToPhoton();
                CGameFSM.Instance.m_SoundManager.PlaySound(SoundType.ButtonPressed, 1f, 1f);

                if (CGameFSM.Instance.photonNetworkManager.noInternetConnection)
                {
                    RI_UIManager.Instance.ShowPage(RI_UIPage.EUIPageId.NO_INTERNET_PAGE);
                }
                else
                {
                    RI_UIManager.Instance.ShowPage(RI_UIPage.EUIPageId.FB_LOGIN_PAGE);
                }
            }
            else
            {
                if (CGameFSM.Instance.photonNetworkManager.noInternetConnection)
                {
                    RI_UIManager.Instance.ShowPage(RI_UIPage.EUIPageId.NO_INTERNET_PAGE);
                }
                else
                {
                    RI_UIManager.Instance.ShowPage(RI_UIPage.EUIPageId.FB_LOGOUT_PAGE);
                }
            }
        }

        public override void PlayEntryAnimation()
        {
            // Play the default entry animation.
            base.PlayEntryAnimation();
        }

        /// <summary>
        /// After the base exit animation, the animator is also told to play m_ExitAnimationName
        /// directly on m_PageAnimator.
        /// </summary>
        public override void PlayExitAnimation()
        {
            base.PlayExitAnimation();

            m_PageAnimator.Play(m_ExitAnimationName);
        }

        /// <summary>
        /// The button is disabled before the data manager is asked to run the watch-ad flow, so a
        /// second tap cannot start it again. While it stays disabled, OnGameUpdate keeps re-reading
        /// the ad timestamps.
        /// </summary>
        public void watchAdEarnCoinsClicked()
        {
            m_watchAdButton.interactable = false;
            CGameFSM.Instance.DataManager.onWatchAdEarnCoinsClicked();
        }

        public void SaveAnotherToLeaderBoard()
        {

        }

        /// <summary>
        /// Advances the stored PWIF counter by one, starting from 0 when absent, and wraps 5 back
        /// to 1. The values run 1, 2, 3, 4, 1, 2, and so on, so OnPlayWithFriendsClick sees 1 on
        /// the first click and every fourth click after it. Nothing happens unless m_pwifclick is
        /// set.
        /// </summary>
        public void PWIFCheckClick()
        {
            if (m_pwifclick)
            {
                ObscuredPrefs.SetInt("PWIF", ObscuredPrefs.GetInt("PWIF", 0) + 1);
                if (ObscuredPrefs.GetInt("PWIF") == 5)
                {
                    ObscuredPrefs.SetInt("PWIF", 1);
                }
                
                Debug.Log("i:" + ObscuredPrefs.GetInt("PWIF"));
            }
        }

        /// <summary>
        /// Same cycle as PWIFCheckClick for the OMP counter: an absent key counts as 0, each call
        /// adds one, and 5 wraps to 1. Nothing happens unless m_Onlineclick is set.
        /// </summary>
        public void OnlineCheckClick()
        {
            if (m_Onlineclick)
            {
                ObscuredPrefs.SetInt("OMP", ObscuredPrefs.GetInt("OMP", 0) + 1);
                if (ObscuredPrefs.GetInt("OMP", 0) == 5)
                {
                    ObscuredPrefs.SetInt("OMP", 1);
                }
                
                Debug.Log("i:" + ObscuredPrefs.GetInt("OMP", 0));
            }
        }

        /// <summary>
        /// Callback for the Facebook profile image request made in Init. It caches the texture and
        /// a sprite built from it on the data manager, so later Init and RefreshProfileValue calls
        /// take the cached path. It then shows the texture in m_Pic and hides the built-in avatar.
        /// </summary>
        void gotProfileImagePlayerPic(Texture2D img)
        {
            CGameFSM.Instance.DataManager.profile_pic = img;
            Debug.Log("FB Profile Image received");
            Sprite temp = Sprite.Create (img, new Rect(0, 0, img.width, img.height), new Vector2(img.width/2, img.height/2));
            CGameFSM.Instance.DataManager.m_FBSprite = temp;
            m_Pic.texture = CGameFSM.Instance.DataManager.profile_pic;
            m_Pic.gameObject.SetActive (true);
            m_PicSprite.gameObject.SetActive (false);
        }
    }
}
