/*
 * Drives the play-with-friends lobby screen. Init puts the shared CGameFSM and GameSettings state
 * back to red pawn, two players, classic mode and lobby 0. It then rebuilds DataManager.listAmount
 * from the rooms whose RoomVisible is 1, starts a network connection if needed, and replays any
 * saved m_UIOrder choices. The click handlers store the player's picks in GameSettings and
 * CGameFSM, and they create or join a room through photonNetworkManager. OnGameUpdate polls the
 * flags on CGameFSM each frame and turns them into page changes, button states and a two-second
 * error message. Those flags are startPlayWithFriend, joinRoomFailedPWF,
 * playWithFriendsNoSuffocinetCoins, numberOfPlayersPWF and roomName.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using I2.Loc;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class CPlayWithFriendMenuPage : RI_UIPage
{
	/// <summary>
	/// Player-count flags; Init resets them to two players together with GameSettings.m_NoOfPlayer.
	/// </summary>
	public bool m_TwoPlayer = true;
	public bool m_FourPlayer;

	/// <summary>
	/// The shown code keeps exactly one of the four colour flags true, and each pawn handler checks
	/// its own flag to skip reselecting the colour already chosen.
	/// </summary>
	public bool m_RedColor = true;

	public bool m_GreenColor;

	public bool m_YellowColor;

	public bool m_BlueColor;

	/// <summary>
	/// Tick marks shown on the selected pawn colour, switched together with the colour flags and
	/// glow objects.
	/// </summary>
	public GameObject m_TickRed;

	public GameObject m_TickGreen;

	public GameObject m_TickYellow;

	public GameObject m_TickBlue;

	/// <summary>
	/// Set while a join request is pending so OnGameUpdate does not re-enable the join button just
	/// because the code field has text; cleared by Init and when the error message times out.
	/// </summary>
	private bool makeJoinButtonOff;

	/// <summary>
	/// Raised by OnJoinClick; while it is set, OnGameUpdate moves to the join page as soon as
	/// roomName stops being "NoRoom". OnCreateClick clears it so creating a room does not trigger
	/// that switch.
	/// </summary>
	private bool joinButtonClick;

	/// <summary>
	/// While this page object is active, OnGameUpdate reveals player slots according to
	/// numberOfPlayersPWF.
	/// </summary>
	public GameObject createRoomPageObj;

	public GameObject joinRoomPageObj;

	/// <summary>
	/// Friend slots on the create-room page; Init hides them and OnGameUpdate only switches them
	/// on.
	/// </summary>
	public GameObject player1Obj;

	public GameObject player2Obj;

	public GameObject player3Obj;

	public GameObject playButtonObj;

	public GameObject mainJoinButtonObj;

	public GameObject mainCreateButtonObj;

	public GameObject joinRoomButtonObj;

	public GameObject redGlowObj;

	public GameObject greenGlowObj;

	public GameObject blueGlowObj;

	public GameObject yellowGlowObj;

	public Text shareCodeText;

	/// <summary>
	/// Carries the join error messages; a single space is written to blank it.
	/// </summary>
	public Text joinAndConnectedText;

	public Text connectingMasterText;

	public InputField inputObj;

	public GameObject classicHighlightObj;

	public GameObject speedHighlightObj;

	public Text m_classicText;

	public Text m_speedText;

	public GameObject m_NormalSpeedLudotab;

	public GameObject m_NormalClassictab;

	/// <summary>
	/// True until the first frame that sees a connection; that frame hides the loading page and
	/// enables the create button that Init disabled.
	/// </summary>
	private bool doOnceInit = true;

	/// <summary>
	/// Seconds accumulated while disconnected; only Init resets it, and the no-internet page needs
	/// more than 5.
	/// </summary>
	private float waitForNoInternetTimer;

	private bool tutorialPageOn;

	/// <summary>
	/// Seconds the current join error has been visible; the message is cleared after more than 2.
	/// </summary>
	private float noSSuchRoomtimeCounter;

	private bool showingNoSuchRoomTextOn;

	/// <summary>
	/// Index of the selected lobby passed to GetRoomData; the plus and minus handlers step it with
	/// wrap-around over listAmount.
	/// </summary>
	private int amount;

	public Text amountText;

	public Text WinAmountText;

	public Text Win;

	public Text m_AmountCoins;

	public Text m_AmountReRolls;

	/// <summary>
	/// Opens room creation only if the user's coins cover the selected lobby's RoomBidAmount,
	/// storing that lobby and its index in GameSettings first; otherwise shows the
	/// insufficient-coin page. For example, a bid of 500 with 400 coins shows
	/// NOT_SUFFICIENT_COIN_Page. The create action is logged in both cases.
	/// </summary>
	public void OnCreateClick()
	{
		joinButtonClick = false;
		CGameFSM.Instance.m_SoundManager.PlaySound(SoundType.ButtonPressed);
		if (CGameFSM.Instance.DataManager.GetRoomData(this.amount).RoomBidAmount <= CGameFSM.Instance.DataManager.m_userProfile.m_Coins)
		{
			GameSettings.bidRoomData = CGameFSM.Instance.DataManager.GetRoomData(this.amount);
			GameSettings.bidRoomDataCounter = amount;
			CGameFSM.Instance.ChangeToCreateRoomPage();
		}
		else
		{
			RI_UIManager.Instance.ShowPage(RI_UIPage.EUIPageId.NOT_SUFFICIENT_COIN_Page);
		}
		Dictionary<string, object> dictionary = new Dictionary<string, object>();
		// Level is reported as m_Level + 1.
		dictionary.Add("level", CGameFSM.Instance.DataManager.m_userProfile.m_Level + 1);
		dictionary.Add("tier2", CGameFSM.Instance.DataManager.m_userProfile.m_Coins);
		dictionary.Add("tier3", CGameFSM.Instance.DataManager.m_userProfile.m_noOfReroll);
		dictionary.Add("context", GameSettings.m_NoOfPlayer);
		dictionary.Add("tier4", CGameFSM.Instance.DataManager.GetRoomData(this.amount).RoomBidAmount);
		CGameFSM.Instance.DataManager.LogSwrveAction("action.pwif.createroom", dictionary);
	}

	/// <summary>
	/// Logs the join action, then stores the typed code as the room name and asks the network
	/// manager to join it. The result is not returned here; it arrives through CGameFSM flags that
	/// OnGameUpdate polls.
	/// </summary>
	public void OnJoinClick()
	{
		Dictionary<string, object> dictionary = new Dictionary<string, object>();
		dictionary.Add("level", CGameFSM.Instance.DataManager.m_userProfile.m_Level + 1);
		dictionary.Add("tier2", CGameFSM.Instance.DataManager.m_userProfile.m_Coins);
		dictionary.Add("tier3", CGameFSM.Instance.DataManager.m_userProfile.m_noOfReroll);
		dictionary.Add("context", GameSettings.m_NoOfPlayer);
		CGameFSM.Instance.DataManager.LogSwrveAction("action.pwif.joinroom", dictionary);
		if (inputObj.text != null)
		{
			CGameFSM.Instance.m_SoundManager.PlaySound(SoundType.ButtonPressed);
			CGameFSM.Instance.playWithFriendsRoomName = inputObj.text;
			// Keeps OnGameUpdate from turning the join button back on while this request is
			// pending.
			makeJoinButtonOff = true;
			joinRoomButtonObj.GetComponent<Button>().interactable = false;
			// Cleared before the request so that only a flag raised for this attempt shows the
			// insufficient-coins message.
			CGameFSM.Instance.playWithFriendsNoSuffocinetCoins = false;
			CGameFSM.Instance.photonNetworkManager.JoinPlayWithFriend(inputObj.text);
			joinButtonClick = true;
		}
	}

	public override void Init()
	{
		Win.text = ScriptLocalization.WinText + " " + ScriptLocalization.colonText;
		if (CGameSoundManager.s_SoundManager.m_Englishlang)
		{
			joinAndConnectedText.font = CGameFSM.Instance.SemiBoldEnglish;
			Win.font = CGameFSM.Instance.SemiBoldEnglish;
		}
		else
		{
			joinAndConnectedText.font = CGameFSM.Instance.Hindi;
			Win.font = CGameFSM.Instance.Hindi;
		}
		waitForNoInternetTimer = 0f;
		// The create/join explainer appears until CPlayWithFriend_CreateInfo.OnOKClick stores
		// ShowPWIFCreatePopupOnce; the banner ad is hidden while it is up.
		if (!PlayerPrefs.HasKey("ShowPWIFCreatePopupOnce"))
		{
			RI_UIManager.Instance.ShowPage(RI_UIPage.EUIPageId.CREATE_JOIN_POPUP_PAGE);
			CGameFSM.Instance.DataManager.hideAd("ludo_ingame_banner");
		}
		joinButtonClick = false;
		makeJoinButtonOff = false;
		// Emptied and refilled so repeated Init calls do not append the same rooms twice; only
		// rooms with RoomVisible equal to 1 are kept.
		if (CGameFSM.Instance.DataManager.listAmount != null && CGameFSM.Instance.DataManager.listAmount.Count > 0)
		{
			CGameFSM.Instance.DataManager.listAmount.Clear();
		}
		foreach (CBidRoomData listOfRoom in CGameFSM.Instance.DataManager.BidRooms.ListOfRooms)
		{
			if (1 == listOfRoom.RoomVisible)
			{
				CGameFSM.Instance.DataManager.listAmount.Add(listOfRoom);
			}
		}
		// "NoRoom" is the value OnGameUpdate compares roomName against to detect a successful
		// join; resetting it keeps an earlier room from triggering ChangeToJoinPage.
		CGameFSM.Instance.photonNetworkManager.roomName = "NoRoom";
		CGameFSM.Instance.speedLudoIsOn = false;
		amount = 0;
		amountText.text = CGameFSM.Instance.DataManager.GetRoomData(amount).RoomBidAmount.ToString();
		// Reward set 0 is shown for the two-player count; the saved-order branch below uses set 1
		// for any other count.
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
		GameSettings.m_playerColor = CPlayer.PawnColor.Red;
		GameSettings.m_NoOfPlayer = GameSettings.NoOfPlayer.TwoPlayer;
		CGameFSM.Instance.playerNameLB.text = " ";
		CGameFSM.Instance.playerNameLT.text = " ";
		CGameFSM.Instance.playerNameRT.text = " ";
		CGameFSM.Instance.playerNameRB.text = " ";
		// The local player's FB_ID goes into the LB seat and the other three seats are emptied.
		CGameFSM.Instance.playerFBID = ObscuredPrefs.GetString("FB_ID");
		CGameFSM.Instance.playerFBIDLB = CGameFSM.Instance.playerFBID;
		CGameFSM.Instance.playerFBIDLT = string.Empty;
		CGameFSM.Instance.playerFBIDRT = string.Empty;
		CGameFSM.Instance.playerFBIDRB = string.Empty;
		// Clears the disconnected flag for all four seats.
		for (int i = 0; i < 4; i++)
		{
			CGameFSM.Instance.playerDisconnected[i] = false;
		}
		Debug.Log("Play with Friends Init");
		base.Init();
		// When not connected, starts the connection and shows the loading page; OnGameUpdate hides
		// it on the first connected frame through doOnceInit.
		if (!CGameFSM.Instance.photonNetworkManager.IsConnected())
		{
			CGameFSM.Instance.photonNetworkManager.ConnectToPhoton();
			RI_UIManager.Instance.ShowPage(RI_UIPage.EUIPageId.LOADING_PAGE);
		}
		doOnceInit = true;
		createRoomPageObj.SetActive(false);
		joinRoomPageObj.SetActive(false);
		GameSettings.m_playerColor = CPlayer.PawnColor.Red;
		playButtonObj.SetActive(false);
		player1Obj.SetActive(false);
		player2Obj.SetActive(false);
		player3Obj.SetActive(false);
		inputObj.text = string.Empty;
		// Create waits for a connection and join waits for a typed code; OnGameUpdate enables each
		// one.
		mainCreateButtonObj.GetComponent<Button>().interactable = false;
		joinRoomButtonObj.GetComponent<Button>().interactable = false;
		m_AmountCoins.text = CGameFSM.Instance.DataManager.m_userProfile.m_Coins.ToString();
		m_AmountReRolls.text = CGameFSM.Instance.DataManager.m_userProfile.m_noOfReroll.ToString();
		classicHighlightObj.SetActive(true);
		speedHighlightObj.SetActive(false);
		redGlowObj.SetActive(true);
		greenGlowObj.SetActive(false);
		blueGlowObj.SetActive(false);
		yellowGlowObj.SetActive(false);
		joinAndConnectedText.text = " ";
		noSSuchRoomtimeCounter = 0f;
		showingNoSuchRoomTextOn = false;
		m_speedText.GetComponent<Text>().color = new Color32(0, 196, 202, byte.MaxValue);
		m_classicText.color = new Color(255f, 255f, 255f, 255f);
		// A saved UI order replays the last token colour, variation and lobby through the same
		// click handlers, so those clicks are logged too. Codes outside the listed cases fall back
		// to red and classic. The red handler does nothing beyond logging here, because the reset
		// above already selected red.
		if (GameFSM.DataManager.m_UIOrder != null)
		{
			switch (GameFSM.DataManager.m_UIOrder.playWithFriendMenuUIOrder.TokenColor)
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
			switch (GameFSM.DataManager.m_UIOrder.playWithFriendMenuUIOrder.SelectVariation)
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
			// SelectLobby is used as the lobby index as stored, with no check against
			// listAmount.Count.
			amount = GameFSM.DataManager.m_UIOrder.playWithFriendMenuUIOrder.SelectLobby;
			amountText.text = CGameFSM.Instance.DataManager.GetRoomData(amount).RoomBidAmount.ToString();
			// Reward set 0 for two players, set 1 for any other player count.
			if (GameSettings.m_NoOfPlayer == GameSettings.NoOfPlayer.TwoPlayer)
			{
				WinAmountText.text = CGameFSM.Instance.DataManager.GetRoomData(amount).ListOfRewards[0].ListOfRewards[0].ToString();
			}
			else
			{
				WinAmountText.text = CGameFSM.Instance.DataManager.GetRoomData(amount).ListOfRewards[1].ListOfRewards[0].ToString();
			}
		}
	}

	/// <summary>
	/// Runs every frame. While connected it handles, in order: the first-connection setup, the game
	/// start, revealing slots, the join-success switch, the join button state, the two join-error
	/// flags, and the error timeout. While disconnected it only counts time toward the no-internet
	/// page.
	/// </summary>
	protected override void OnGameUpdate(float a_fDeltaTime)
	{
		if (CGameFSM.Instance.photonNetworkManager.IsConnected())
		{
			if (doOnceInit)
			{
				RI_UIManager.Instance.HidePage(RI_UIPage.EUIPageId.LOADING_PAGE);
				doOnceInit = false;
				mainCreateButtonObj.GetComponent<Button>().interactable = true;
			}
			if (CGameFSM.Instance.startPlayWithFriend)
			{
				// The flag is cleared before the state change so the transition fires once.
				CGameFSM.Instance.startPlayWithFriend = false;
				CGameFSM.Instance.ChangeToInGameState();
			}
			if (createRoomPageObj.activeSelf)
			{
				// A count of 2 reveals one friend slot, 3 reveals two and 4 reveals all three, and
				// any of these shows the play button.
				if (2 == CGameFSM.Instance.numberOfPlayersPWF)
				{
					player1Obj.SetActive(true);
					playButtonObj.SetActive(true);
				}
				if (3 == CGameFSM.Instance.numberOfPlayersPWF)
				{
					player1Obj.SetActive(true);
					player2Obj.SetActive(true);
					playButtonObj.SetActive(true);
				}
				if (4 == CGameFSM.Instance.numberOfPlayersPWF)
				{
					player1Obj.SetActive(true);
					player2Obj.SetActive(true);
					player3Obj.SetActive(true);
					playButtonObj.SetActive(true);
				}
			}
			// A roomName other than "NoRoom" after a join click means the join succeeded.
			if (joinButtonClick && !(CGameFSM.Instance.photonNetworkManager.roomName == "NoRoom"))
			{
				CGameFSM.Instance.ChangeToJoinPage();
			}
			// The join button is live only with a non-empty code and no pending request; an empty
			// field always disables it.
			if (inputObj.text != string.Empty)
			{
				if (!makeJoinButtonOff)
				{
					joinRoomButtonObj.GetComponent<Button>().interactable = true;
				}
			}
			else
			{
				joinRoomButtonObj.GetComponent<Button>().interactable = false;
			}
			// Shows the insufficient-coins message, fills the code field with blanks, starts the
			// two-second timer and leaves the room. makeJoinButtonOff stays set, so the join
			// button stays off until the timeout.
			if (CGameFSM.Instance.playWithFriendsNoSuffocinetCoins)
			{
				CGameFSM.Instance.playWithFriendsNoSuffocinetCoins = false;
				joinAndConnectedText.text = ScriptLocalization.InsufficientCoinsText;
				inputObj.text = "  ";
				showingNoSuchRoomTextOn = true;
				noSSuchRoomtimeCounter = 0f;
				CGameFSM.Instance.photonNetworkManager.LeaveRoom();
			}
			// Same handling for a failed join, which is also logged; tier4 is added only when a
			// lobby was stored in GameSettings.bidRoomData.
			if (CGameFSM.Instance.joinRoomFailedPWF)
			{
				CGameFSM.Instance.joinRoomFailedPWF = false;
				joinAndConnectedText.text = ScriptLocalization.NosuchroomexistText;
				inputObj.text = "  ";
				showingNoSuchRoomTextOn = true;
				noSSuchRoomtimeCounter = 0f;
				Dictionary<string, object> dictionary = new Dictionary<string, object>();
				dictionary.Add("level", CGameFSM.Instance.DataManager.m_userProfile.m_Level + 1);
				if (GameSettings.bidRoomData != null)
				{
					dictionary.Add("tier4", GameSettings.bidRoomData.RoomBidAmount);
				}
				dictionary.Add("tier2", CGameFSM.Instance.DataManager.m_userProfile.m_Coins);
				CGameFSM.Instance.DataManager.LogSwrveAction("action.pwif.nosuchroom", dictionary);
			}
			// After more than 2 s the message and code are cleared and makeJoinButtonOff is
			// released, so typing a new code re-enables join. At 60 fps that is about the 121st
			// frame. The timer uses Time.deltaTime rather than a_fDeltaTime.
			if (showingNoSuchRoomTextOn)
			{
				noSSuchRoomtimeCounter += Time.deltaTime;
				if (noSSuchRoomtimeCounter > 2f)
				{
					noSSuchRoomtimeCounter = 0f;
					showingNoSuchRoomTextOn = false;
					inputObj.text = string.Empty;
					makeJoinButtonOff = false;
					joinAndConnectedText.text = " ";
				}
			}
		}
		else
		{
			waitForNoInternetTimer += Time.deltaTime;
			// The no-internet page needs all three conditions: it is not already active, more than
			// 5 s have passed disconnected, and the network manager reports noInternetConnection.
			// The loading page is hidden when it shows.
			if (!RI_UIManager.Instance.GetPagebyID(RI_UIPage.EUIPageId.NO_INTERNET_PAGE).Active && 5f < waitForNoInternetTimer && CGameFSM.Instance.photonNetworkManager.noInternetConnection)
			{
				RI_UIManager.Instance.ShowPage(RI_UIPage.EUIPageId.NO_INTERNET_PAGE);
				RI_UIManager.Instance.HidePage(RI_UIPage.EUIPageId.LOADING_PAGE);
			}
		}
	}

	/// <summary>
	/// Goes to the create-room page without the coin check done in OnCreateClick.
	/// </summary>
	public void OnNextClick()
	{
		Debug.Log("OnNextClick CMultiplayerMenuPage");
		CGameFSM.Instance.m_SoundManager.PlaySound(SoundType.ButtonPressed);
		CGameFSM.Instance.ChangeToCreateRoomPage();
	}

	public void OnBackClick()
	{
		CGameFSM.Instance.m_SoundManager.PlaySound(SoundType.ButtonPressed);
		Dictionary<string, object> dictionary = new Dictionary<string, object>();
		dictionary.Add("level", CGameFSM.Instance.DataManager.m_userProfile.m_Level + 1);
		dictionary.Add("context", CGameFSM.Instance.DataManager.m_userProfile.m_Coins);
		dictionary.Add("tier1", "pwif");
		CGameFSM.Instance.DataManager.LogSwrveAction("action.back_to_main_menu", dictionary);
		// Sets dontCheckForRejoin before leaving the room, then returns to the main menu.
		CGameFSM.Instance.photonNetworkManager.dontCheckForRejoin = true;
		CGameFSM.Instance.photonNetworkManager.LeaveRoom();
		CGameFSM.Instance.ChangeToMainMenu();
	}

	/// <summary>
	/// Asks the network manager to start the match; the move to the in-game state happens in
	/// OnGameUpdate when CGameFSM.startPlayWithFriend is raised.
	/// </summary>
	public void OnPlayButtonClicked()
	{
		CGameFSM.Instance.m_SoundManager.PlaySound(SoundType.ButtonPressed);
		CGameFSM.Instance.photonNetworkManager.StartPlayWithFriend();
	}

	/// <summary>
	/// Steps to the next lobby and wraps to 0 at listAmount.Count. With 3 lobbies, amount 2 becomes
	/// 3 and then 0. Reward set 0 is shown whatever the player count.
	/// </summary>
	public void OnPlusClick()
	{
		CGameFSM.Instance.DataManager.LogSwrveAction("action.pwif.lobpluclick");
		amount++;
		if (CGameFSM.Instance.DataManager.listAmount.Count <= amount)
		{
			amount = 0;
		}
		CGameFSM.Instance.m_SoundManager.PlaySound(SoundType.ButtonPressed);
		amountText.text = CGameFSM.Instance.DataManager.GetRoomData(amount).RoomBidAmount.ToString();
		WinAmountText.text = CGameFSM.Instance.DataManager.GetRoomData(amount).ListOfRewards[0].ListOfRewards[0].ToString();
	}

	/// <summary>
	/// Steps to the previous lobby and wraps from -1 to the last index. With 3 lobbies, 0 becomes
	/// 2.
	/// </summary>
	public void OnMinusClick()
	{
		CGameFSM.Instance.DataManager.LogSwrveAction("action.pwif.lobminusclick");
		amount--;
		if (-1 == amount)
		{
			amount = CGameFSM.Instance.DataManager.listAmount.Count - 1;
		}
		CGameFSM.Instance.m_SoundManager.PlaySound(SoundType.ButtonPressed);
		amountText.text = CGameFSM.Instance.DataManager.GetRoomData(amount).RoomBidAmount.ToString();
		WinAmountText.text = CGameFSM.Instance.DataManager.GetRoomData(amount).ListOfRewards[0].ListOfRewards[0].ToString();
	}

	/// <summary>
	/// Each pawn handler logs its click. If the colour is not already chosen, it plays the sound,
	/// makes its flag, tick and glow the only active ones, and writes the colour to
	/// GameSettings.m_playerColor.
	/// </summary>
	public void OnRedPawnClick()
	{
		CGameFSM.Instance.DataManager.LogSwrveAction("action.pwif.redclick");
		if (!m_RedColor)
		{
			CGameFSM.Instance.m_SoundManager.PlaySound(SoundType.ButtonPressed);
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
	/// Same pattern as the red handler, selecting green.
	/// </summary>
	public void OnGreenPawnClick()
	{
		CGameFSM.Instance.DataManager.LogSwrveAction("action.pwif.greenclick");
		if (!m_GreenColor)
		{
			CGameFSM.Instance.m_SoundManager.PlaySound(SoundType.ButtonPressed);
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

	/// <summary>
	/// Same pattern, selecting yellow.
	/// </summary>
	public void OnYellowPawnClick()
	{
		CGameFSM.Instance.DataManager.LogSwrveAction("action.pwif.yellowclick");
		if (!m_YellowColor)
		{
			CGameFSM.Instance.m_SoundManager.PlaySound(SoundType.ButtonPressed);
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

	/// <summary>
	/// Same pattern, selecting blue.
	/// </summary>
	public void OnBluePawnClick()
	{
		CGameFSM.Instance.DataManager.LogSwrveAction("action.pwif.blueclick");
		if (!m_BlueColor)
		{
			CGameFSM.Instance.m_SoundManager.PlaySound(SoundType.ButtonPressed);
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
	/// Logs the click and opens the coin store.
	/// </summary>
	public void OnCoinPlusClick()
	{
		CGameFSM.Instance.DataManager.LogSwrveAction("action.pwif.costore_click");
		CGameFSM.Instance.m_SoundManager.PlaySound(SoundType.ButtonPressed);
		CGameFSM.Instance.ChangeToMoreCoinsMenu();
	}

	/// <summary>
	/// Logs the click and opens the store reached through ChangeToMoreBoardsMenu.
	/// </summary>
	public void OnReRollPlusClick()
	{
		CGameFSM.Instance.DataManager.LogSwrveAction("action.pwif.restore_click");
		CGameFSM.Instance.m_SoundManager.PlaySound(SoundType.ButtonPressed);
		CGameFSM.Instance.ChangeToMoreBoardsMenu();
	}

	/// <summary>
	/// Turns speed mode off through CGameFSM.speedLudoIsOn and swaps the highlight and text colours
	/// to mark classic as chosen.
	/// </summary>
	public void OnClassicClick()
	{
		CGameFSM.Instance.m_SoundManager.PlaySound(SoundType.ButtonPressed);
		CGameFSM.Instance.speedLudoIsOn = false;
		classicHighlightObj.SetActive(true);
		speedHighlightObj.SetActive(false);
		m_speedText.GetComponent<Text>().color = new Color32(0, 196, 202, byte.MaxValue);
		m_classicText.color = new Color(255f, 255f, 255f, 255f);
	}

	/// <summary>
	/// Mirror of OnClassicClick: turns speed mode on and marks the speed tab as chosen.
	/// </summary>
	public void OnSpeedLudoClick()
	{
		CGameFSM.Instance.m_SoundManager.PlaySound(SoundType.ButtonPressed);
		CGameFSM.Instance.speedLudoIsOn = true;
		classicHighlightObj.SetActive(false);
		speedHighlightObj.SetActive(true);
		m_classicText.GetComponent<Text>().color = new Color32(0, 196, 202, byte.MaxValue);
		m_speedText.color = new Color(255f, 255f, 255f, 255f);
	}

	/// <summary>
	/// Shows the speed-mode rules popup and logs the click.
	/// </summary>
	public void OnSpluQMarkClick()
	{
		CGameFSM.Instance.m_SoundManager.PlaySound(SoundType.ButtonPressed);
		RI_UIManager.Instance.ShowPage(RI_UIPage.EUIPageId.SPEED_LUDO_POPUP_PAGE);
		CGameFSM.Instance.DataManager.LogSwrveAction("action.pwif.speedludoqmarkclick");
	}

	/// <summary>
	/// Shows the classic rules page and logs the click.
	/// </summary>
	public void OnClassicQMarkClick()
	{
		CGameFSM.Instance.m_SoundManager.PlaySound(SoundType.ButtonPressed);
		CGameFSM.Instance.DataManager.LogSwrveAction("action.pwif.classicludoqmarkclick");
		RI_UIManager.Instance.ShowPage(RI_UIPage.EUIPageId.CLASSIC_RULE_PAGE);
	}

	/// <summary>
	/// Reopens the join explainer page on request.
	/// </summary>
	public void OnJoinInfoClick()
	{
		CGameFSM.Instance.m_SoundManager.PlaySound(SoundType.ButtonPressed);
		CGameFSM.Instance.DataManager.LogSwrveAction("action.pwif.classicludoqmarkclick");
		RI_UIManager.Instance.ShowPage(RI_UIPage.EUIPageId.PLAYWITHFRIEND_JOIN_INFO_PAGE);
	}

	/// <summary>
	/// Reopens the create/join explainer page on request.
	/// </summary>
	public void OnCreateInfoClick()
	{
		CGameFSM.Instance.m_SoundManager.PlaySound(SoundType.ButtonPressed);
		CGameFSM.Instance.DataManager.LogSwrveAction("action.pwif.classicludoqmarkclick");
		RI_UIManager.Instance.ShowPage(RI_UIPage.EUIPageId.CREATE_JOIN_POPUP_PAGE);
	}
}
