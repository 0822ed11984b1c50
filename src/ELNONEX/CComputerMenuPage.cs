/*
 * Sets up the versus-computer menu, where the player picks a pawn color, two or four players, and
 * classic or speed rules. Each choice is written into GameSettings and CGameFSM.speedLudoIsOn.
 * Init resets everything to red, two players and classic. When DataManager.m_UIOrder exists, Init
 * then replays saved defaults by calling the same click handlers a button press would. Each group
 * of choices keeps bool flags plus tick and glow objects with one option marked on. ChangePage
 * gates Next and Back so that only one exit animation and one delayed page change is scheduled,
 * and EntryAnimationOver clears it.
 */
using UnityEngine;
using UnityEngine.UI;

namespace ELNONEX
{
    public class CComputerMenuPage : RI_UIPage
    {
        public Text m_2p;
        public Text m_4p;

        public Text m_classic;
        public Text m_speed;

        public GameObject greenObj2P;
        public GameObject greenObj4P;
        public GameObject redGlowObj;
        public GameObject greenGlowObj;
        public GameObject blueGlowObj;
        public GameObject yellowGlowObj;

        public GameObject m_NormalSpeedLudotab;
        public GameObject m_NormalClassictab;

        /// <summary>
        /// Init and the two player-count handlers keep exactly one of these true. The handlers use
        /// them to ignore a click on the option already selected.
        /// </summary>
        public bool m_TwoPlayer = true;
        public bool m_FourPlayer = default(bool);

        /// <summary>
        /// Init and the four pawn handlers keep exactly one color flag true, matching the active
        /// tick and glow objects.
        /// </summary>
        public bool m_RedColor = true;
        public bool m_GreenColor = default(bool);
        public bool m_YellowColor = default(bool);
        public bool m_BlueColor = default(bool);

        public GameObject m_TickRed;
        public GameObject m_TickGreen;
        public GameObject m_TickYellow;
        public GameObject m_TickBlue;

        public GameObject m_TickTwoPlayer;
        public GameObject m_TickFourPlayer;

        /// <summary>
        /// While true, OnNextClick and OnBackClick do nothing. Init sets it, EntryAnimationOver
        /// clears it, and each of those two buttons sets it again before starting its exit.
        /// </summary>
        public bool ChangePage;

        public Text m_AmountCoins;
        public Text m_AmountReRolls;

        protected override void OnStart()
        {
            base.OnStart();
        }
        /// <summary>
        /// The Next and Back buttons only start responding here, after the entry animation ends,
        /// because Init has set ChangePage to true.
        /// </summary>
        protected override void EntryAnimationOver()
        {
            base.EntryAnimationOver();
            ChangePage = false;
        }


        public override void PlayEntryAnimation()
        {
            base.PlayEntryAnimation();
        }


        public override void PlayExitAnimation()
        {
            base.PlayExitAnimation();
        }

        public override void Init()
        {
            base.Init();

            // In each option pair, the Color32 value marks the unselected option. Init starts with
            // 2P and classic shown as selected.
            m_4p.GetComponent<Text>().color = new Color32(0,196,202,255);
            m_2p.color = new Color(255f, 255f, 255f, 255f);

            m_speed.GetComponent<Text>().color = new Color32(0,196,202,255);
            m_classic.color = new Color(255f, 255f, 255f, 255f);
            ChangePage = true;

            greenObj2P.SetActive(true);
            greenObj4P.SetActive(false);

            // speedLudoIsOn is reset directly rather than through OnClassicClick, so no sound or
            // event fires for the default.
            CGameFSM.Instance.speedLudoIsOn = false;

            m_RedColor = true;
            m_GreenColor = false;
            m_YellowColor = false;
            m_BlueColor = false;
            m_TickRed.SetActive(true);
            m_TickGreen.SetActive(false);
            m_TickYellow.SetActive(false);
            m_TickBlue.SetActive(false);

            m_TwoPlayer = true;
            m_FourPlayer = false;
            m_TickTwoPlayer.SetActive(true);
            m_TickFourPlayer.SetActive(false);
            m_NormalSpeedLudotab.SetActive(false);
            m_NormalClassictab.SetActive(true);
            
            // GameSettings is written directly so the defaults still hold when m_UIOrder is null
            // and none of the switches below run.
            GameSettings.m_playerColor = CPlayer.PawnColor.Red;
            GameSettings.m_NoOfPlayer = GameSettings.NoOfPlayer.TwoPlayer;

            m_AmountCoins.text = CGameFSM.Instance.DataManager.m_userProfile.m_Coins.ToString();
            m_AmountReRolls.text = CGameFSM.Instance.DataManager.m_userProfile.m_noOfReroll.ToString();

            redGlowObj.SetActive(true);
            greenGlowObj.SetActive(false);
            blueGlowObj.SetActive(false);
            yellowGlowObj.SetActive(false);

            // Each saved value calls the matching click handler, and unknown values fall back to
            // the defaults. Red and two players are already marked, so choosing them only logs an
            // event. Other pawn or player choices play the sound and switch state. The classic and
            // speed handlers have no such check, so they always play the sound and log.
            if (GameFSM.DataManager.m_UIOrder != null)
            {
                switch (GameFSM.DataManager.m_UIOrder.computerMenuUIOrder.TokenColor)
                {
                    case 0:
                        OnRedPawnClick();
                        break;
                    case 1:
                        OnGreenPawnClick();
                        break;
                    case 2:
                        OnYellowPawnClick();
                        break;
                    case 3:
                        OnBluePawnClick();
                        break;
                    default:
                        OnRedPawnClick();
                        break;
                }

                switch (GameFSM.DataManager.m_UIOrder.computerMenuUIOrder.SelectPlayer)
                {
                    case 0:
                        OnTwoPlayerClick();
                        break;
                    case 1:
                        OnFourPlayerClick();
                        break;
                    default:
                        OnTwoPlayerClick();
                        break;
                }

                // Case 0 and the default set the same tab objects Init already set. Case 1 swaps
                // which tab is visible, in addition to OnSpeedLudoClick's text colors.
                switch (GameFSM.DataManager.m_UIOrder.computerMenuUIOrder.SelectVariation)
                {
                    case 0:
                        OnClassicClick();
                        m_NormalClassictab.gameObject.SetActive(true);
                        m_NormalSpeedLudotab.gameObject.SetActive(false);
                        break;
                    case 1:
                        OnSpeedLudoClick();
                        m_NormalClassictab.gameObject.SetActive(false);
                        m_NormalSpeedLudotab.gameObject.SetActive(true);
                        break;
                    default:
                        OnClassicClick();
                        m_NormalClassictab.gameObject.SetActive(true);
                        m_NormalSpeedLudotab.gameObject.SetActive(false);
                        break;
                }
            }
        }

        public void OnNextClick()
        {
            // The exit animation starts immediately, while logging and the page change run after
            // m_DelayExitTime through LeanTween. GameSettings and speedLudoIsOn are therefore read
            // when the delay ends, not at the click.
            if (!ChangePage)
            {
                ChangePage = true;
                CGameFSM.Instance.m_SoundManager.PlaySound(SoundType.ButtonPressed, 1f, 1f);
                PlayExitAnimation();
                LeanTween.delayedCall(m_DelayExitTime, () =>
                {
                    var adjustEvent = new System.Collections.Generic.Dictionary<string, object>();
                    adjustEvent.Add("level", CGameFSM.Instance.DataManager.m_userProfile.m_Level + 1);
                    adjustEvent.Add("tier2", CGameFSM.Instance.DataManager.m_userProfile.m_Coins);
                    adjustEvent.Add("tier3", CGameFSM.Instance.DataManager.m_userProfile.m_noOfReroll);
                    // context holds the GameSettings.NoOfPlayer enum value, boxed as an object in
                    // the dictionary.
                    adjustEvent.Add("context", GameSettings.m_NoOfPlayer);
                    if (!CGameFSM.Instance.speedLudoIsOn)
                        CGameFSM.Instance.DataManager.LogSwrveAction("action.comp_cl.game_start", adjustEvent);
                    else
                        CGameFSM.Instance.DataManager.LogSwrveAction("action.comp_sl.game_start", adjustEvent);

                    CGameFSM.Instance.ChangeToInGameState();
                });
            }
        }

        /// <summary>
        /// Uses the same guarded, delayed pattern as OnNextClick, but logs a back event and returns
        /// to the main menu.
        /// </summary>
        public void OnBackClick()
        {
            if (!ChangePage)
            {
                ChangePage = true;
                CGameFSM.Instance.m_SoundManager.PlaySound(SoundType.ButtonPressed, 1f, 1f);
                PlayExitAnimation();
                LeanTween.delayedCall(m_DelayExitTime, () =>
                {
                    var adjustEvent = new System.Collections.Generic.Dictionary<string, object>();
                    adjustEvent.Add("level", CGameFSM.Instance.DataManager.m_userProfile.m_Level + 1);
                    // Here context carries the coin count, whereas OnNextClick sends coins under
                    // tier2.
                    adjustEvent.Add("context", CGameFSM.Instance.DataManager.m_userProfile.m_Coins);
                    adjustEvent.Add("tier1", "comp");
                    CGameFSM.Instance.DataManager.LogSwrveAction("action.back_to_main_menu", adjustEvent);

                    CGameFSM.Instance.ChangeToMainMenu();
                });
            }
        }

        /// <summary>
        /// The click is logged every time, but only a change of color plays the sound and swaps the
        /// ticks, glows and GameSettings.m_playerColor. The green, yellow and blue handlers follow
        /// the same pattern with their own flag and color.
        /// </summary>
        public void OnRedPawnClick()
        {
            CGameFSM.Instance.DataManager.LogSwrveAction("action.comp.redclick");
            if (!m_RedColor)
            {
                CGameFSM.Instance.m_SoundManager.PlaySound(SoundType.ButtonPressed, 1f, 1f);
                m_RedColor = true;
                m_GreenColor = false;
                m_YellowColor = false;
                m_BlueColor = false;
                m_TickRed.SetActive(true);
                m_TickGreen.SetActive(false);
                m_TickYellow.SetActive(false);
                m_TickBlue.SetActive(false);

                redGlowObj.SetActive(true);
                greenGlowObj.SetActive(false);
                blueGlowObj.SetActive(false);
                yellowGlowObj.SetActive(false);

                GameSettings.m_playerColor = CPlayer.PawnColor.Red;
            }
        }
        /// <summary>
        /// Selecting green clears the other three color flags, ticks and glows, the same way the
        /// red handler does.
        /// </summary>
        public void OnGreenPawnClick()
        {
            CGameFSM.Instance.DataManager.LogSwrveAction("action.comp.greenclick");
           
            if (!m_GreenColor)
            {
                CGameFSM.Instance.m_SoundManager.PlaySound(SoundType.ButtonPressed, 1f, 1f);
                m_RedColor = false;
                m_GreenColor = true;
                m_YellowColor = false;
                m_BlueColor = false;

                m_TickRed.SetActive(false);
                m_TickGreen.SetActive(true);
                m_TickYellow.SetActive(false);
                m_TickBlue.SetActive(false);

                redGlowObj.SetActive(false);
                greenGlowObj.SetActive(true);
                blueGlowObj.SetActive(false);
                yellowGlowObj.SetActive(false);

                GameSettings.m_playerColor = CPlayer.PawnColor.green;
            }
        }

        public void OnYellowPawnClick()
        {
            CGameFSM.Instance.DataManager.LogSwrveAction("action.comp.yellowclick");
            if (!m_YellowColor)
            {
                CGameFSM.Instance.m_SoundManager.PlaySound(SoundType.ButtonPressed, 1f, 1f);
                m_RedColor = false;
                m_GreenColor = false;
                m_YellowColor = true;
                m_BlueColor = false;
                m_TickRed.SetActive(false);
                m_TickGreen.SetActive(false);
                m_TickYellow.SetActive(true);
                m_TickBlue.SetActive(false);

                redGlowObj.SetActive(false);
                greenGlowObj.SetActive(false);
                blueGlowObj.SetActive(false);
                yellowGlowObj.SetActive(true);

                GameSettings.m_playerColor = CPlayer.PawnColor.Yellow;
            }
        }

        public void OnBluePawnClick()
        {
            CGameFSM.Instance.DataManager.LogSwrveAction("action.comp.blueclick");
            if (!m_BlueColor)
            {
                CGameFSM.Instance.m_SoundManager.PlaySound(SoundType.ButtonPressed, 1f, 1f);
                m_RedColor = false;
                m_GreenColor = false;
                m_YellowColor = false;
                m_BlueColor = true;
                m_TickRed.SetActive(false);
                m_TickGreen.SetActive(false);
                m_TickYellow.SetActive(false);
                m_TickBlue.SetActive(true);

                redGlowObj.SetActive(false);
                greenGlowObj.SetActive(false);
                blueGlowObj.SetActive(true);
                yellowGlowObj.SetActive(false);

                GameSettings.m_playerColor = CPlayer.PawnColor.blue;
            }
        }

        /// <summary>
        /// Switches to two players. The ticks, green highlight, text colors and
        /// GameSettings.m_NoOfPlayer only change when two players was not already selected.
        /// </summary>
        public void OnTwoPlayerClick()
        {
            CGameFSM.Instance.DataManager.LogSwrveAction("action.comp.twoplyclick");
            if (!m_TwoPlayer)
            {
                CGameFSM.Instance.m_SoundManager.PlaySound(SoundType.ButtonPressed, 1f, 1f);
                m_TwoPlayer = true;
                m_FourPlayer = false;
                m_TickTwoPlayer.SetActive(true);
                m_TickFourPlayer.SetActive(false);

                GameSettings.m_NoOfPlayer = GameSettings.NoOfPlayer.TwoPlayer;

                greenObj2P.SetActive(true);
                greenObj4P.SetActive(false);
                m_2p.color = new Color(255f, 255f, 255f, 255f);
                m_4p.GetComponent<Text>().color = new Color32(0,196,202,255);
            }
        }

        /// <summary>
        /// Mirror of OnTwoPlayerClick: it selects four players and moves the highlight and text
        /// colors to the 4P option.
        /// </summary>
        public void OnFourPlayerClick()
        {
            CGameFSM.Instance.DataManager.LogSwrveAction("action.comp.fourplyclick");
            if (!m_FourPlayer)
            {
                CGameFSM.Instance.m_SoundManager.PlaySound(SoundType.ButtonPressed, 1f, 1f);
                m_TwoPlayer = false;
                m_FourPlayer = true;
                m_TickTwoPlayer.SetActive(false);
                m_TickFourPlayer.SetActive(true);

                GameSettings.m_NoOfPlayer = GameSettings.NoOfPlayer.FourPlayer;

                greenObj2P.SetActive(false);
                greenObj4P.SetActive(true);
                m_2p.GetComponent<Text>().color = new Color32(0,196,202,255);
                m_4p.color = new Color(255f, 255f, 255f, 255f);
            }
        }

        /// <summary>
        /// Changes page straight away, without the exit animation or the ChangePage guard.
        /// </summary>
        public void OnCoinPlusClick()
        {
            CGameFSM.Instance.DataManager.LogSwrveAction("action.comp.costore_click");
            CGameFSM.Instance.m_SoundManager.PlaySound(SoundType.ButtonPressed, 1f, 1f);
            CGameFSM.Instance.ChangeToMoreCoinsMenu();
        }
        /// <summary>
        /// Like OnCoinPlusClick, this skips the exit animation and the ChangePage guard and goes to
        /// the MoreBoards menu page.
        /// </summary>
        public void OnReRollPlusClick()
        {
            CGameFSM.Instance.DataManager.LogSwrveAction("action.comp.restore_click");
            CGameFSM.Instance.m_SoundManager.PlaySound(SoundType.ButtonPressed, 1f, 1f);

            CGameFSM.Instance.ChangeToMoreBoardsMenu();
        }

        /// <summary>
        /// Has no already-selected check, so it plays the sound and logs on every click. It does
        /// not toggle m_NormalSpeedLudotab or m_NormalClassictab; only Init's saved-order branch
        /// does that.
        /// </summary>
        public void OnSpeedLudoClick()
        {
            CGameFSM.Instance.m_SoundManager.PlaySound(SoundType.ButtonPressed, 1f, 1f);
            CGameFSM.Instance.DataManager.LogSwrveAction("action.comp.speedludoclick");
            CGameFSM.Instance.speedLudoIsOn = true;
            m_classic.GetComponent<Text>().color = new Color32(0,196,202,255);
            m_speed.color = new Color(255f, 255f, 255f, 255f);

        }

        /// <summary>
        /// Shows the speed popup page and asks DataManager to hide the named banner ad.
        /// OnClassicQMarkClick shows its rules page without hiding any ad.
        /// </summary>
        public void OnSpluQMarkClick()
        {
            CGameFSM.Instance.m_SoundManager.PlaySound(SoundType.ButtonPressed, 1f, 1f);
            RI_UIManager.Instance.ShowPage(RI_UIPage.EUIPageId.SPEED_LUDO_POPUP_PAGE);
            CGameFSM.Instance.DataManager.LogSwrveAction("action.comp.speedludoqmarkclick");
            CGameFSM.Instance.DataManager.hideAd("ludo_ingame_banner");
        }

        public void OnClassicQMarkClick()
        {
            CGameFSM.Instance.m_SoundManager.PlaySound(SoundType.ButtonPressed, 1f, 1f);
            CGameFSM.Instance.DataManager.LogSwrveAction("action.comp.classicludoqmarkclick");

            RI_UIManager.Instance.ShowPage(RI_UIPage.EUIPageId.CLASSIC_RULE_PAGE);
        }
        /// <summary>
        /// Resets speedLudoIsOn and the text colors on every click, including when classic is
        /// already selected.
        /// </summary>
        public void OnClassicClick()
        {
            CGameFSM.Instance.m_SoundManager.PlaySound(SoundType.ButtonPressed, 1f, 1f);
            CGameFSM.Instance.DataManager.LogSwrveAction("action.comp.classicludoclick");
            CGameFSM.Instance.speedLudoIsOn = false;
            m_speed.GetComponent<Text>().color = new Color32(0,196,202,255);
            m_classic.color = new Color(255f, 255f, 255f, 255f);
        }
    }
}
