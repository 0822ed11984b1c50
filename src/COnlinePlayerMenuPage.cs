/*
 * Drives the online multiplayer lobby page, where the player picks a pawn colour, two or four
 * players, classic or speed play and a bid room before starting matchmaking. Init resets all
 * choices to defaults (red, two players, classic, first room) and rebuilds the visible room list.
 * If a saved UI order exists, Init then replays it through the same click handlers a player would
 * use. Each selection handler writes the choice into GameSettings or CGameFSM and switches the
 * matching ticks, glows and label colours. The amount field is the selected room index shared by
 * the plus, minus and player-count handlers, and OnNextClick reads it last.
 */
using System;
using System.Collections.Generic;
using Photon;
using UnityEngine;
using UnityEngine.UI;
using I2.Loc;

/// <summary>
/// Menu page with state held in fields and in the global GameSettings and CGameFSM, so other
/// screens see the choices made here.
/// </summary>
public class COnlinePlayerMenuPage : RI_UIPage {

    public Text m_2pText;
    public Text m_4pText;
    public Text m_classicText;
    public Text m_speedText;
    public Text connectingMasterText;
    public Text Win;
    public GameObject greenObj2P;
    public GameObject greenObj4P;
    public GameObject redGlowObj;
    public GameObject greenGlowObj;
    public GameObject blueGlowObj;
    public GameObject yellowGlowObj;
    public GameObject m_SpeedLudoHighlightObj;
    public GameObject m_ClassicHighlightObj;
    public GameObject m_NormalSpeedLudotab;
    public GameObject m_NormalClassictab;


    /// <summary>
    /// Four colour flags and two player-count flags act as radio groups: each handler sets one flag
    /// in its group and clears the rest. The handlers skip all work when their own flag is already
    /// set.
    /// </summary>
    public bool m_FourPlayer;
    public bool m_GreenColor;
    public bool m_YellowColor;
    public bool m_BlueColor;

    public GameObject m_TickRed;
    public GameObject m_TickGreen;
    public GameObject m_TickYellow;
    public GameObject m_TickBlue;

    public bool m_TwoPlayer = true;
    public bool m_RedColor = true;

    public GameObject m_TickTwoPlayer;
    public GameObject m_TickFourPlayer;
    /// <summary>
    /// Seconds spent disconnected, summed in OnGameUpdate; only Init resets it to zero, so time
    /// keeps adding up across short reconnects.
    /// </summary>
    private float waitForNoInternetTimer;
    /// <summary>
    /// Lets OnGameUpdate hide the loading UI once per Init after the connection comes up.
    /// </summary>
    private bool doOnceInit = true;
    /// <summary>
    /// Index of the selected bid room, not a coin value; OnPlusClick and OnMinusClick wrap it
    /// within 0..listAmount.Count-1.
    /// </summary>
    private int amount = 0;
    public Text amountText;
    public Text WinAmountText;
    public Text m_AmountCoins;
    public Text m_AmountReRolls;

    /// <summary>
    /// Starts matchmaking when the player can afford the selected room's bid, comparing
    /// RoomBidAmount with the current coin balance (equal is enough). Otherwise it opens the
    /// not-enough-coins page and logs that event.
    /// </summary>
    public void OnNextClick() {
        // Resets the search timer before any branch runs, so it starts from zero even when the
        // coin check fails.
        CGameFSM.Instance.timeTakenToSearchOpp = 0f;
        CGameFSM.Instance.m_SoundManager.PlaySound(SoundType.ButtonPressed, 1f, 1f);
        if (CGameFSM.Instance.DataManager.GetRoomData(amount).RoomBidAmount <= CGameFSM.Instance.DataManager.m_userProfile.m_Coins) {
            this.PlayExitAnimation();
            // The room, bid index and page change are applied only after the exit animation delay;
            // the room is looked up again with amount as it is when the callback runs.
            LeanTween.delayedCall(this.m_DelayExitTime, () => {
                GameSettings.bidRoomData = CGameFSM.Instance.DataManager.GetRoomData(amount);
                // The room index, not the bid value, goes into both bidAmountForOnline and
                // bidRoomDataCounter.
                CGameFSM.Instance.bidAmountForOnline = GameSettings.bidRoomDataCounter = amount;
                CGameFSM.Instance.ChangeToMatchMakingMenu();
                Dictionary<string, object> serverAttributes = new Dictionary<string, object>();
                serverAttributes.Add("level", CGameFSM.Instance.DataManager.m_userProfile.m_Level + 1);
                serverAttributes.Add("tier2", CGameFSM.Instance.DataManager.m_userProfile.m_Coins);
                serverAttributes.Add("tier3", CGameFSM.Instance.DataManager.m_userProfile.m_noOfReroll);
                serverAttributes.Add("context", GameSettings.m_NoOfPlayer);
                serverAttributes.Add("tier4", GameSettings.bidRoomData.RoomBidAmount);
                // The play event name depends on whether speed play is on, so the two variants are
                // logged as separate actions.
                if (CGameFSM.Instance.speedLudoIsOn == false) {
                    //Normal Ludo
                    CGameFSM.Instance.DataManager.LogSwrveAction("action.onmu_cl.play", serverAttributes);

                } else{
                    //Speed Ludo
                    CGameFSM.Instance.DataManager.LogSwrveAction("action.onmu_sl.play", serverAttributes);
                }
            });
        } else {
            RI_UIManager.Instance.ShowPage(RI_UIPage.EUIPageId.NOT_SUFFICIENT_COIN_Page);
            Dictionary<string, object> serverAttr = new Dictionary<string, object>();
            serverAttr.Add("level", CGameFSM.Instance.DataManager.m_userProfile.m_Level + 1);
            serverAttr.Add("context", GameSettings.m_NoOfPlayer);
            // On this page bidRoomData is assigned only on the enough-coins path, so here it can
            // be null or hold an earlier room; tier4 is added only when it is set.
            if (GameSettings.bidRoomData != null) {
                serverAttr.Add("tier4", GameSettings.bidRoomData.RoomBidAmount);
            }
            serverAttr.Add("tier2", CGameFSM.Instance.DataManager.m_userProfile.m_Coins);
            CGameFSM.Instance.DataManager.LogSwrveAction("action.onmu.nosuffcoin", serverAttr);
        }
    }

    /// <summary>
    /// Plays the exit animation, then after m_DelayExitTime logs the back action, tagged with this
    /// page's id, and returns to the main menu.
    /// </summary>
    public void OnBackClick() {
        this.PlayExitAnimation();
        CGameFSM.Instance.m_SoundManager.PlaySound(SoundType.ButtonPressed, 1f, 1f);
        LeanTween.delayedCall(this.m_DelayExitTime, () => {
            Dictionary<string, object> serverAttributes = new Dictionary<string, object>();
            serverAttributes.Add("level", CGameFSM.Instance.DataManager.m_userProfile.m_Level + 1);
            serverAttributes.Add("context", CGameFSM.Instance.DataManager.m_userProfile.m_Coins);
            serverAttributes.Add("tier1", "onmu");
            CGameFSM.Instance.DataManager.LogSwrveAction("action.back_to_main_menu", serverAttributes);
            CGameFSM.Instance.ChangeToMainMenu();
        });
    }

    protected override void OnStart() {
        base.OnStart();
    }

    /// <summary>
    /// Puts the page into its default state every time it is shown, then applies any stored UI
    /// order on top. The defaults must be set first because the click handlers act only when their
    /// flag changes.
    /// </summary>
    public override void Init() {
        base.Init();
        Win.text = ScriptLocalization.WinText + " " + ScriptLocalization.colonText;
        this.waitForNoInternetTimer = 0f;
        CGameFSM.Instance.numberOfBots = 0;
        // When Photon is not connected, the loading page is shown and a connect starts;
        // OnGameUpdate hides that page again once IsConnected turns true.
        if (!CGameFSM.Instance.photonNetworkManager.IsConnected()) {
            RI_UIManager.Instance.ShowPage(RI_UIPage.EUIPageId.LOADING_PAGE);
            CGameFSM.Instance.photonNetworkManager.ConnectToPhoton();
        }
        if (CGameSoundManager.s_SoundManager.m_Englishlang) {
            Win.font = CGameFSM.Instance.SemiBoldEnglish;
        } else {
            Win.font = CGameFSM.Instance.Hindi;
        }
        // Re-arms the one-time loading hide in OnGameUpdate for this showing of the page.
        doOnceInit = true;
        // The selected label is drawn white and the unselected one in the (0,196,202) colour; the
        // variation labels and the player-count labels follow the same scheme.
        this.m_2pText.color = new Color(255f, 255f, 255f, 255f);
        this.m_4pText.GetComponent<Text>().color = new Color32(0, 196, 202, 255);
        this.m_speedText.GetComponent<Text>().color = new Color32(0, 196, 202, 255);
        this.m_classicText.color = new Color(255f, 255f, 255f, 255f);
        greenObj2P.SetActive(true);
        greenObj4P.SetActive(false);
        this.m_SpeedLudoHighlightObj.SetActive(false);
        this.m_ClassicHighlightObj.SetActive(true);
        CGameFSM.Instance.speedLudoIsOn = false;

        // listAmount is rebuilt from scratch on each Init, keeping only rooms with RoomVisible ==
        // 1. For example, rooms with visibility 1, 0, 1 give a two-entry list, so the plus and
        // minus buttons cycle between two rooms.
        if (CGameFSM.Instance.DataManager.listAmount != null && CGameFSM.Instance.DataManager.listAmount.Count > 0) {
            CGameFSM.Instance.DataManager.listAmount.Clear();
        }

        foreach (CBidRoomData dataAmount in CGameFSM.Instance.DataManager.BidRooms.ListOfRooms) {
            if (dataAmount.RoomVisible == 1) {
                CGameFSM.Instance.DataManager.listAmount.Add(dataAmount);
            }
        }
        // Clears per-match data left from an earlier game: the rejoin flag, the four seat name
        // labels and the four disconnected flags.
        CGameFSM.Instance.photonNetworkManager.tryToAttemptRejoin = false;
        CGameFSM.Instance.playerNameLB.text = " ";
        CGameFSM.Instance.playerNameLT.text = " ";
        CGameFSM.Instance.playerNameRT.text = " ";
        CGameFSM.Instance.playerNameRB.text = " ";
        for (int i = 0; i < 4; i++) {
            CGameFSM.Instance.playerDisconnected[i] = false;
        }
        // Only the local player's seat (LB) gets the stored FB_ID; the other three seat ids are
        // emptied.
        CGameFSM.Instance.playerFBID = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetString("FB_ID");
        CGameFSM.Instance.playerFBIDLB = CGameFSM.Instance.playerFBID;
        CGameFSM.Instance.playerFBIDLT = string.Empty;
        CGameFSM.Instance.playerFBIDRT = string.Empty;
        CGameFSM.Instance.playerFBIDRB = string.Empty;

        // Room 0 is shown first, with the two-player reward (ListOfRewards[0]) because the default
        // is two players.
        amount = 0;
        amountText.text = CGameFSM.Instance.DataManager.GetRoomData(amount).RoomBidAmount.ToString();
        WinAmountText.text = CGameFSM.Instance.DataManager.GetRoomData(amount).ListOfRewards[0].ListOfRewards[0].ToString();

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

        // Writes the defaults into GameSettings so the match uses red and two players even if the
        // player changes nothing.
        GameSettings.m_playerColor = CPlayer.PawnColor.Red;
        GameSettings.m_NoOfPlayer = GameSettings.NoOfPlayer.TwoPlayer;

        m_AmountCoins.text = CGameFSM.Instance.DataManager.m_userProfile.m_Coins.ToString();
        m_AmountReRolls.text = CGameFSM.Instance.DataManager.m_userProfile.m_noOfReroll.ToString();

        redGlowObj.SetActive(true);
        greenGlowObj.SetActive(false);
        blueGlowObj.SetActive(false);
        yellowGlowObj.SetActive(false);

        // Replays a stored UI order through the click handlers. Each call plays a sound and logs
        // its click event, and values out of range fall back to red, two players or classic.
        if (GameFSM.DataManager.m_UIOrder != null) {
            switch (GameFSM.DataManager.m_UIOrder.onlineMultiplayerMenuUIOrder.TokenColor) {
                case 0:
                    // Because Init has already set m_RedColor, this call changes no state; it only
                    // plays the sound and logs the click.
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

            switch (GameFSM.DataManager.m_UIOrder.onlineMultiplayerMenuUIOrder.SelectPlayer) {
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

            // The normal tab objects are switched only here, so without a UI order they keep
            // whatever state they last had.
            switch (GameFSM.DataManager.m_UIOrder.onlineMultiplayerMenuUIOrder.SelectVariation) {
                case 0:
                    OnClassicClick();
                    this.m_NormalClassictab.gameObject.SetActive(true);
                    this.m_NormalSpeedLudotab.gameObject.SetActive(false);
                    break;
                case 1:
                    OnSpeedLudoClick();
                    this.m_NormalClassictab.gameObject.SetActive(false);
                    this.m_NormalSpeedLudotab.gameObject.SetActive(true);
                    break;
                default:
                    OnClassicClick();
                    this.m_NormalClassictab.gameObject.SetActive(true);
                    this.m_NormalSpeedLudotab.gameObject.SetActive(false);
                    break;
            }

            // SelectLobby is used as the room index as is, without the wrap that the plus and
            // minus buttons apply.
            this.amount = GameFSM.DataManager.m_UIOrder.onlineMultiplayerMenuUIOrder.SelectLobby;
            this.amountText.text = CGameFSM.Instance.DataManager.GetRoomData(amount).RoomBidAmount.ToString();
            // The win text follows the player count chosen by the replay above: reward set 0 for
            // two players, reward set 1 for four.
            if (GameSettings.m_NoOfPlayer == GameSettings.NoOfPlayer.TwoPlayer) {
                WinAmountText.text = CGameFSM.Instance.DataManager.GetRoomData(amount).ListOfRewards[0].ListOfRewards[0].ToString();
            } else {
                WinAmountText.text = CGameFSM.Instance.DataManager.GetRoomData(amount).ListOfRewards[1].ListOfRewards[0].ToString();
            }
        }
    }

    /// <summary>
    /// Polled each frame: it hides the loading UI once after the connection is made, or shows the
    /// no-internet page after a long enough disconnect.
    /// </summary>
    protected override void OnGameUpdate(float a_fDeltaTime) {
        if (CGameFSM.Instance.photonNetworkManager.IsConnected()) {
            if (doOnceInit) {
                connectingMasterText.transform.parent.gameObject.SetActive(false);
                RI_UIManager.Instance.HidePage(RI_UIPage.EUIPageId.LOADING_PAGE);
                doOnceInit = false;
            }
        } else {
            // Adds Time.deltaTime, not the a_fDeltaTime parameter.
            this.waitForNoInternetTimer += Time.deltaTime;
            // The no-internet page appears only when it is not already showing, more than 5
            // seconds of disconnected time have built up, and the network manager reports no
            // internet. The loading page is hidden at the same time.
            if (!RI_UIManager.Instance.GetPagebyID(RI_UIPage.EUIPageId.NO_INTERNET_PAGE).Active && this.waitForNoInternetTimer > 5f && CGameFSM.Instance.photonNetworkManager.noInternetConnection) {
                RI_UIManager.Instance.ShowPage(RI_UIPage.EUIPageId.NO_INTERNET_PAGE);
                RI_UIManager.Instance.HidePage(RI_UIPage.EUIPageId.LOADING_PAGE);
            }
        }
    }

    /// <summary>
    /// Selects red as the player's pawn colour. The sound and the log event happen on every click,
    /// while flags, ticks, glows and GameSettings change only if red was not already selected.
    /// </summary>
    public void OnRedPawnClick() {
        CGameFSM.Instance.m_SoundManager.PlaySound(SoundType.ButtonPressed, 1f, 1f);
        CGameFSM.Instance.DataManager.LogSwrveAction("action.onmu.redclick", null);
        if (m_RedColor == false) {
            m_RedColor = true;
            this.m_GreenColor = false;
            this.m_YellowColor = false;
            this.m_BlueColor = false;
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
    /// Green version of OnRedPawnClick; it stores CPlayer.PawnColor.green.
    /// </summary>
    public void OnGreenPawnClick() {
        CGameFSM.Instance.m_SoundManager.PlaySound(SoundType.ButtonPressed, 1f, 1f);
        CGameFSM.Instance.DataManager.LogSwrveAction("action.onmu.greenclick", null);
        if (m_GreenColor == false) {
            this.m_RedColor = false;
            m_GreenColor = true;
            this.m_YellowColor = false;
            this.m_BlueColor = false;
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

    /// <summary>
    /// Yellow version of OnRedPawnClick; it stores CPlayer.PawnColor.Yellow.
    /// </summary>
    public void OnYellowPawnClick() {
        CGameFSM.Instance.m_SoundManager.PlaySound(SoundType.ButtonPressed, 1f, 1f);
        CGameFSM.Instance.DataManager.LogSwrveAction("action.onmu.yellowclick", null);
        if (m_YellowColor == false) {
            this.m_RedColor = false;
            this.m_GreenColor = false;
            m_YellowColor = true;
            this.m_BlueColor = false;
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

    /// <summary>
    /// Blue version of OnRedPawnClick; it stores CPlayer.PawnColor.blue.
    /// </summary>
    public void OnBluePawnClick() {
        CGameFSM.Instance.m_SoundManager.PlaySound(SoundType.ButtonPressed, 1f, 1f);
        CGameFSM.Instance.DataManager.LogSwrveAction("action.onmu.blueclick", null);
        if (m_BlueColor == false) {
            this.m_RedColor = false;
            this.m_GreenColor = false;
            this.m_YellowColor = false;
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
    /// Switches to two players. The reward shown changes to set 0 of the current room, but only
    /// when two players was not already selected.
    /// </summary>
    public void OnTwoPlayerClick() {
        CGameFSM.Instance.m_SoundManager.PlaySound(SoundType.ButtonPressed, 1f, 1f);
        CGameFSM.Instance.DataManager.LogSwrveAction("action.onmu.twoplyclick", null);
        if (m_TwoPlayer == false) {
            m_TwoPlayer = true;
            m_FourPlayer = false;
            m_TickTwoPlayer.SetActive(true);
            m_TickFourPlayer.SetActive(false);
            GameSettings.m_NoOfPlayer = GameSettings.NoOfPlayer.TwoPlayer;

            WinAmountText.text = CGameFSM.Instance.DataManager.GetRoomData(amount).ListOfRewards[0].ListOfRewards[0].ToString();
            greenObj2P.SetActive(true);
            greenObj4P.SetActive(false);
            this.m_2pText.color = new Color(255f, 255f, 255f, 255f);
            this.m_4pText.GetComponent<Text>().color = new Color32(0, 196, 202, 255);
        }
    }

    /// <summary>
    /// Switches to four players and shows reward set 1 of the current room; it does nothing beyond
    /// the sound and log if four players is already selected.
    /// </summary>
    public void OnFourPlayerClick() {
        CGameFSM.Instance.m_SoundManager.PlaySound(SoundType.ButtonPressed, 1f, 1f);
        CGameFSM.Instance.DataManager.LogSwrveAction("action.onmu.fourplyclick", null);
        if (m_FourPlayer == false) {
            m_TwoPlayer = false;
            m_FourPlayer = true;
            m_TickTwoPlayer.SetActive(false);
            m_TickFourPlayer.SetActive(true);
            GameSettings.m_NoOfPlayer = GameSettings.NoOfPlayer.FourPlayer;

            WinAmountText.text = CGameFSM.Instance.DataManager.GetRoomData(amount).ListOfRewards[1].ListOfRewards[0].ToString();
            greenObj2P.SetActive(false);
            greenObj4P.SetActive(true);
            this.m_4pText.color = new Color(255f, 255f, 255f, 255f);
            this.m_2pText.GetComponent<Text>().color = new Color32(0, 196, 202, 255);
        }
    }

    /// <summary>
    /// Moves to the next room and wraps to the first. For example, with three visible rooms:
    /// 0→1→2→0.
    /// </summary>
    public void OnPlusClick() {
        CGameFSM.Instance.m_SoundManager.PlaySound(SoundType.ButtonPressed, 1f, 1f);
        CGameFSM.Instance.DataManager.LogSwrveAction("action.onmu.lobplusclick", null);
        amount++;
        // Count <= amount catches the step past the last index; with an empty list amount also
        // goes back to 0.
        if (CGameFSM.Instance.DataManager.listAmount.Count <= amount) {
            amount = 0;
        }
        amountText.text = CGameFSM.Instance.DataManager.GetRoomData(amount).RoomBidAmount.ToString();
        // The reward set is picked from the current player count, so the bid and reward stay
        // matched for the new room.
        if (GameSettings.m_NoOfPlayer == GameSettings.NoOfPlayer.TwoPlayer) {
            WinAmountText.text = CGameFSM.Instance.DataManager.GetRoomData(amount).ListOfRewards[0].ListOfRewards[0].ToString();
        } else {
            WinAmountText.text = CGameFSM.Instance.DataManager.GetRoomData(amount).ListOfRewards[1].ListOfRewards[0].ToString();
        }
    }

    /// <summary>
    /// Moves to the previous room and wraps to the last. For example, with three rooms, 0 becomes
    /// -1, which is then set to 2.
    /// </summary>
    public void OnMinusClick() {
        CGameFSM.Instance.m_SoundManager.PlaySound(SoundType.ButtonPressed, 1f, 1f);
        CGameFSM.Instance.DataManager.LogSwrveAction("action.onmu.lobminusclick", null);
        amount--;

        // Only -1 is checked, which is the single value one decrement below a valid index can
        // reach.
        if (amount == -1) {
            amount = CGameFSM.Instance.DataManager.listAmount.Count - 1;
        }
        amountText.text = CGameFSM.Instance.DataManager.GetRoomData(amount).RoomBidAmount.ToString();
        if (GameSettings.m_NoOfPlayer == GameSettings.NoOfPlayer.TwoPlayer) {
            WinAmountText.text = CGameFSM.Instance.DataManager.GetRoomData(amount).ListOfRewards[0].ListOfRewards[0].ToString();
        } else {
            WinAmountText.text = CGameFSM.Instance.DataManager.GetRoomData(amount).ListOfRewards[1].ListOfRewards[0].ToString();
        }

    }
    /// <summary>
    /// Logs the click and leaves for the coins store through the state machine, with no exit
    /// animation.
    /// </summary>
    public void OnCoinPlusClick() {
        CGameFSM.Instance.DataManager.LogSwrveAction("action.onmu.costore_click", null);
        CGameFSM.Instance.ChangeToMoreCoinsMenu();
    }
    /// <summary>
    /// Logs the click and leaves for the more-boards menu, with no exit animation.
    /// </summary>
    public void OnReRollPlusClick() {
        CGameFSM.Instance.DataManager.LogSwrveAction("action.onmu.restore_click", null);
        CGameFSM.Instance.ChangeToMoreBoardsMenu();
    }

    /// <summary>
    /// Turns on speed play. Unlike the colour and player handlers there is no guard, so it always
    /// reapplies the highlight and label colours. OnNextClick reads speedLudoIsOn to choose the
    /// event it logs.
    /// </summary>
    public void OnSpeedLudoClick() {
        CGameFSM.Instance.m_SoundManager.PlaySound(SoundType.ButtonPressed, 1f, 1f);
        CGameFSM.Instance.speedLudoIsOn = true;
        this.m_SpeedLudoHighlightObj.SetActive(true);
        this.m_ClassicHighlightObj.SetActive(false);
        this.m_classicText.GetComponent<Text>().color = new Color32(0, 196, 202, 255);
        this.m_speedText.color = new Color(255f, 255f, 255f, 255f);
    }

    /// <summary>
    /// Turns off speed play and highlights classic; like OnSpeedLudoClick it has no guard and
    /// always reapplies the visuals.
    /// </summary>
    public void OnClassicClick() {
        CGameFSM.Instance.m_SoundManager.PlaySound(SoundType.ButtonPressed, 1f, 1f);
        CGameFSM.Instance.speedLudoIsOn = false;
        this.m_SpeedLudoHighlightObj.SetActive(false);
        this.m_ClassicHighlightObj.SetActive(true);
        this.m_speedText.GetComponent<Text>().color = new Color32(0, 196, 202, 255);
        this.m_classicText.color = new Color(255f, 255f, 255f, 255f);
    }

    public override void PlayEntryAnimation() {
        base.PlayEntryAnimation();
    }

    public override void PlayExitAnimation() {
        base.PlayExitAnimation();
    }

    /// <summary>
    /// Opens the speed play help popup over this page and logs the click.
    /// </summary>
    public void OnSpluQMarkClick() {
        CGameFSM.Instance.m_SoundManager.PlaySound(SoundType.ButtonPressed, 1f, 1f);
        RI_UIManager.Instance.ShowPage(RI_UIPage.EUIPageId.SPEED_LUDO_POPUP_PAGE);
        CGameFSM.Instance.DataManager.LogSwrveAction("action.onmu.speedludoqmarkclick", null);
    }

    /// <summary>
    /// Opens the classic rules page over this page and logs the click.
    /// </summary>
    public void OnClassicQMarkClick() {
        CGameFSM.Instance.m_SoundManager.PlaySound(SoundType.ButtonPressed, 1f, 1f);
        CGameFSM.Instance.DataManager.LogSwrveAction("action.onmu.classicludoqmarkclick", null);
        RI_UIManager.Instance.ShowPage(RI_UIPage.EUIPageId.CLASSIC_RULE_PAGE);
    }


}
