using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

public class OnlineTests
{
	/// <summary>
	/// Job 3: main menu → FB popup (no thanks) → online menu, stake raised once (the second bid room),
	/// Next → matchmaking on the in-process server, a bot fills the seat, the game (the human taps dice
	/// and pawns) → result. The stake is taken at the start, the prize of the bid room paid by rank,
	/// the counters saved and the score submitted to the leaderboard.
	/// </summary>
	[Fact]
	public void OnlineMatchmakingWithStakePlaysToResult()
	{
		Hand hand = Online.ToOnlineMenu(out GameScene scene);
		CPlayerProfile profile = scene.Fsm.DataManager.m_userProfile;
		COnlinePlayerMenuPage menu = scene.Page<COnlinePlayerMenuPage>(RI_UIPage.EUIPageId.MULTIPLAYERMENU_PAGE);
		CBidRoomData room = scene.Fsm.DataManager.GetRoomData(1);
		int matches = profile.m_MultiPlayerMatchs_CL;
		hand.Do("COnlinePlayerMenuPage.OnPlusClick");
		Assert.Equal("" + room.RoomBidAmount, menu.amountText.text);
		hand.Do("COnlinePlayerMenuPage.OnNextClick");
		Assert.True(Flow.WaitFor(hand, () => scene.Fsm.CurrentState is CMatchMakingMenuState, 2f));
		int coins = profile.m_Coins;
		Assert.True(Flow.WaitFor(hand, Flow.MayTapDice, 60f), "no game");
		Assert.Equal(coins - room.RoomBidAmount, profile.m_Coins);
		Assert.True(CInGameFSM.InGameFSM.m_lstOfPlayers[1].isBotOn);

		Flow.PlayToResult(hand, scene);
		bool won = scene.Fsm.playerWinList[0] == 0;
		int prize = won ? room.ListOfRewards[0].ListOfRewards[0] : room.ListOfRewards[0].ListOfRewards[1];
		Assert.Equal(coins - room.RoomBidAmount + prize, profile.m_Coins);
		CPlayerProfile saved = new CPlayerProfile();
		SerializedSave.Load("PlayerProfile", ref saved);
		Assert.Equal(matches + 1, saved.m_MultiPlayerMatchs_CL);
		Assert.Equal(profile.m_Coins, saved.m_Coins);
		hand.Wait(3f);
		Assert.Equal(saved.m_MultiPlayerMatchs_CL_Win, Online.Score("LudoMultiplayerClassic", profile.uid));
	}

	/// <summary>
	/// Job 21: in an online game the word chosen in the word window and the emoji chosen in the emoji
	/// window appear as bubbles on the sender's side (seat 0); the emoji costs its coins. Rule: with
	/// fewer coins than its price the emoji is refused (no bubble, no coins taken).
	/// </summary>
	[Fact]
	public void ChatWordAndEmojiShowOnSendersSide()
	{
		Hand hand = Online.StartMatch(out GameScene scene);
		CPlayerProfile profile = scene.Fsm.DataManager.m_userProfile;
		Transform mine = CInGameFSM.InGameFSM.m_lstOfPlayers[0].m_myside.m_MessageParent;
		int before = mine.childCount;
		hand.Do("CChatHUD.OpenWordChatWindow");
		hand.Do("CChatWord.SendWordMessage");
		Assert.Equal(before + 1, mine.childCount);
		CWordMessage word = mine.GetChild(mine.childCount - 1).GetComponent<CWordMessage>();
		Assert.Equal(I2.Loc.ScriptLocalization.Get("ChatText1"), word.m_Message.text);

		int coins = profile.m_Coins;
		hand.Do("CChatEmoji.OpenEmojiChatWindow");
		hand.Do("CChatEmoji.SendEmoji");
		Assert.Equal(coins - 10, profile.m_Coins);
		Assert.NotNull(mine.GetChild(mine.childCount - 1).GetComponent<CEmojiMessage>());
		Assert.True(scene.Page(RI_UIPage.EUIPageId.CHAT_HUD).Active);

		int bubbles = mine.childCount;
		profile.m_Coins = 5;
		hand.Do("CChatEmoji.OpenEmojiChatWindow");
		hand.Do("CChatEmoji.SendEmoji");
		Assert.Equal(5, profile.m_Coins);
		Assert.Equal(bubbles, mine.childCount);
	}

	/// <summary>The tournament page shows the standings stored when it opens (another player's wins too), one row a player each time.</summary>
	[Fact]
	public void TournamentPageShowsTheStandingsStoredWhenItOpens()
	{
		Hand hand = Flow.ToMainMenu(out GameScene scene);
		com.shephertz.app42.paas.sdk.csharp.App42API.BuildScoreBoardService().SaveUserScore(GameSettings.tournamentData.CurrentLeaderboardID, "uid-of-another-device", 3, null);
		hand.Do("CMainMenuPage.OnWeekTourClick");
		hand.Wait(1f);
		hand.Do("CRedemptionTermsConditionPage.OnIagreeClick");
		hand.Do("CRedemptionTermsConditionPage.OnOkClick");
		hand.Wait(3f);
		CWeekTourMenuPage page = scene.Page<CWeekTourMenuPage>(RI_UIPage.EUIPageId.WEEKLYTOURMENU_PAGE);
		Assert.Equal("3", Assert.Single(page.LeaderBoardPlayerData).Wins);
		Assert.Equal(1, page.tournamentLeaderboardParent.transform.childCount);

		hand.Do("CWeekTourMenuPage.OnBackClick");
		hand.Wait(2f);
		hand.Do("CMainMenuPage.OnWeekTourClick");
		hand.Wait(3f);
		Assert.Equal(1, page.tournamentLeaderboardParent.transform.childCount);
	}

	/// <summary>
	/// Jobs 7, 8, 22: weekly tournament. The terms page comes first (agreed once, then remembered), the
	/// tournament page shows the remote tournament (players, prizes, time left) and the player's row
	/// from the backend; Play opens tournament matchmaking in the tournament lobby. The tournament has
	/// no bots: with nobody joining, "no match found" after the 40 s search and back to the tournament
	/// page, the gem fee not taken (it is taken when a game starts).
	/// </summary>
	[Fact]
	public void WeeklyTournamentSearchesAndReturnsWithoutOpponent()
	{
		Hand hand = Flow.ToMainMenu(out GameScene scene);
		CPlayerProfile profile = scene.Fsm.DataManager.m_userProfile;
		profile.m_Gems = 3;
		hand.Do("CMainMenuPage.OnWeekTourClick");
		hand.Wait(1f);
		Assert.True(scene.Page(RI_UIPage.EUIPageId.REDEMPTION_TERMS_CONDITION_PAGE).Active);
		hand.Do("CRedemptionTermsConditionPage.OnIagreeClick");
		hand.Do("CRedemptionTermsConditionPage.OnOkClick");
		hand.Wait(3f);
		Assert.IsType<CWeekTourMenuState>(scene.Fsm.CurrentState);
		CWeekTourMenuPage page = scene.Page<CWeekTourMenuPage>(RI_UIPage.EUIPageId.WEEKLYTOURMENU_PAGE);
		Assert.Equal("2P", page.m_NoOfPlayersText.text);
		Assert.EndsWith(" 1000", page.m_MoneyReward_Rank1.text);
		Assert.Contains("ddText", page.m_EndTime.text);
		Assert.Equal(profile.m_strPlayerName, page.m_Leaderbo_MyRankUser.text);
		Assert.True(page.PlayButton.activeSelf);

		hand.Do("CWeekTourMenuPage.OnPlayClick");
		hand.Wait(2f);
		Assert.IsType<CTournamentMatchMakingState>(scene.Fsm.CurrentState);
		Assert.Equal("myLobbytour", ((TypedLobby)typeof(Room).GetField("lobby", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(PhotonNetwork.room)).Name);
		hand.Wait(41f);
		CTournamentMatchMakingPage search = scene.Page<CTournamentMatchMakingPage>(RI_UIPage.EUIPageId.TOURNAMENT_MATCHMAKING_PAGE);
		Assert.Equal(I2.Loc.ScriptLocalization.NoMatchFoundText, search.noMatchFound2Panel.text);
		hand.Wait(3f);
		Assert.IsType<CWeekTourMenuState>(scene.Fsm.CurrentState);
		Assert.Null(PhotonNetwork.room);
		Assert.Equal(3, profile.m_Gems);

		hand.Do("CWeekTourMenuPage.OnBackClick");
		hand.Wait(2f);
		hand.Do("CMainMenuPage.OnWeekTourClick");
		hand.Wait(2f);
		Assert.False(scene.Page(RI_UIPage.EUIPageId.REDEMPTION_TERMS_CONDITION_PAGE).Active);
		Assert.IsType<CWeekTourMenuState>(scene.Fsm.CurrentState);
	}

	/// <summary>
	/// Job 27: online, the human's seat stays idle; after the turn timer the master plays its turn, and
	/// each forced move marks one more life dot; the fifth removes the seat, which in a two-player
	/// game ends the match as a loss.
	/// </summary>
	[Fact]
	public void IdleSeatIsPlayedByMasterAndRemovedAfterFiveDots()
	{
		Hand hand = Online.StartMatch(out GameScene scene);
		CGameFSM fsm = scene.Fsm;
		Assert.Equal(0, fsm.numberOfRedDots[0]);
		Assert.False(Flow.WaitFor(hand, () => fsm.numberOfRedDots[0] > 0, 14f));
		Assert.True(Flow.WaitFor(hand, () => fsm.numberOfRedDots[0] == 1, 5f), "no forced move after the timer");
		Assert.True(fsm.isThisTurnMasterTriggeredTurn);
		Assert.True(Flow.WaitFor(hand, () => fsm.CurrentState is CResultState, 300f), "seat never removed");
		Assert.Equal(5, fsm.numberOfRedDots[0]);
		Assert.Equal(0, fsm.numberOfRedDots[1]);
		Assert.Equal(1, fsm.playerWinList[0]);
	}

	/// <summary>
	/// Job 27 with a friend whose Photon id (3: a player before them joined and left) is not their
	/// seat's number (2): their idle seat is removed after five dots too, and this side wins.
	/// </summary>
	[Fact]
	public void IdleFriendIsRemovedAfterFiveDotsWhateverTheirPhotonId()
	{
		Hand hand = Online.ToFriendsMenu(out GameScene scene);
		hand.Do("CPlayWithFriendMenuPage.OnCreateClick");
		hand.Wait(2f);
		string code = PhotonNetwork.room.Name;
		Dictionary<string, string> props = new Dictionary<string, string> { { "name", "s:Friend" }, { "picid", "s:1" }, { "xp", "i:0" }, { "coins", "i:500" } };
		Online.Peer(new PhotonMessage { Op = "connect" }, new PhotonMessage { Op = "join", Room = code, PlayerProps = props }, new PhotonMessage { Op = "leave" });
		PhotonRooms.Peer peer = Online.Peer(new PhotonMessage { Op = "connect" }, new PhotonMessage { Op = "join", Room = code, PlayerProps = props });
		CCreateMenuPage create = scene.Page<CCreateMenuPage>(RI_UIPage.EUIPageId.CREATEROOM_PAGE);
		Assert.True(Flow.WaitFor(hand, () => create.playButtonObj.GetComponent<UnityEngine.UI.Button>().interactable, 10f), "the friend never came");
		hand.Do("CCreateMenuPage.OnPlayButtonClicked");
		Assert.True(Flow.WaitFor(hand, () => scene.Fsm.CurrentState is CGamePlayState && CInGameFSM.InGameFSM.m_lstOfPlayers.Count == 2, 30f), "no match");
		CPlayer friend = CInGameFSM.InGameFSM.m_lstOfPlayers[1];
		Assert.Equal(3, friend.exactPhotonId);
		Assert.Equal(2, friend.photonId);

		// This side plays its turns; the friend's device asks the master for each forced move when its turn times out.
		Assert.True(Flow.WaitFor(hand, () =>
		{
			if (Flow.MayTapDice()) hand.Tap("dice");
			int pawn = Flow.MayTapPawn();
			if (pawn >= 0) hand.Tap("pawn " + pawn);
			if (scene.Fsm.waitingOtherPlayerRequest) Online.Send(peer, new PhotonMessage { Op = "move", Move = PhotonMessage.Encode("ReqMas~") });
			return scene.Fsm.CurrentState is CResultState;
		}, 400f), "the friend's seat never removed");
		Assert.Equal(5, scene.Fsm.numberOfRedDots[1]);
		Assert.Equal(0, scene.Fsm.playerWinList[0]);
	}

	/// <summary>
	/// Job 31 online: the HUD's back button opens the exit screen; Yes tells the others ("Dis~"),
	/// posts the match record (result 3) to the match-data server, goes to the main menu (nobody has
	/// finished yet) and leaves the room.
	/// </summary>
	[Fact]
	public void QuitOnlineMatchLeavesRoomAndPostsRecord()
	{
		Hand hand = Online.StartMatch(out GameScene scene);
		hand.Do("CInGameHUDPage.OnBackClick");
		Assert.True(scene.Page(RI_UIPage.EUIPageId.EXITSCREENPAGE_PAGE).Active);
		hand.Do("CExitScreenPage.OnYesClick");
		hand.Wait(2f);
		Assert.IsType<CMainMenuState>(scene.Fsm.CurrentState);
		string record = WebServers.MatchDataStore.Find(SystemInfo.deviceUniqueIdentifier.Substring(0, 8), "" + PlayerPrefs.GetInt("MatchID", 0));
		Assert.NotNull(record);
		Assert.Contains("\"matchResult\":3", record);
		hand.Wait(2f);
		Assert.Null(PhotonNetwork.room);
	}

	/// <summary>
	/// Job 34: with the network off (the host's `net off`) the online button leads to the online menu,
	/// which cannot connect: after 5 s the no-internet page shows. With the network on again, OK leads
	/// to the main menu and the online button connects: the menu is up, connected, the page gone. In a
	/// match, leaving the room while still playing ends the match as a forced loss (OnLeftRoom,
	/// loseByForce) on the result page.
	/// </summary>
	[Fact]
	public void LostConnectionShowsNoInternetAndReconnects()
	{
		Hand hand = Flow.ToMainMenu(out GameScene scene);
		RI_UIPage noInternet = scene.Page(RI_UIPage.EUIPageId.NO_INTERNET_PAGE);
		hand.Do("net off");
		hand.Do("CMainMenuPage.OnOnlineMultiplayerClick");
		hand.Wait(1f);
		hand.Do("CFBBonusScreenPage.OnNoThanksClick");
		hand.Wait(4f);
		Assert.IsType<CMultiPlayerMenuState>(scene.Fsm.CurrentState);
		Assert.False(noInternet.Active);
		hand.Wait(2f);
		Assert.True(noInternet.Active);

		hand.Do("net on");
		hand.Do("CNoInternetConnectionPage.OnOkClick");
		hand.Wait(2f);
		Assert.IsType<CMainMenuState>(scene.Fsm.CurrentState);
		hand.Do("CMainMenuPage.OnOnlineMultiplayerClick");
		hand.Wait(2f);
		Assert.IsType<CMultiPlayerMenuState>(scene.Fsm.CurrentState);
		Assert.True(PhotonNetwork.connectedAndReady);
		Assert.False(noInternet.Active);

		hand.Do("COnlinePlayerMenuPage.OnNextClick");
		Assert.True(Flow.WaitFor(hand, Flow.MayTapDice, 60f), "no game");
		PhotonNetwork.LeaveRoom();
		hand.Wait(2f);
		Assert.True(scene.Fsm.loseByForce);
		Assert.IsType<CResultState>(scene.Fsm.CurrentState);
	}

	/// <summary>
	/// Rule (job 3): an open room of stake 1 (the second bid room), classic, two players, made by
	/// PhotonNetworkManager.JoinRoomOnlineMultiplayer → CreatingRoom, stays on the server; then a
	/// player picks stake, mode and size on the online menu and presses Next: the SQL-lobby filter
	/// joins that room only for the same stake, mode and size, else a new room is made.
	/// </summary>
	[Theory]
	[InlineData(1, false, false, true)]
	[InlineData(2, false, false, false)]
	[InlineData(1, true, false, false)]
	[InlineData(1, false, true, false)]
	public void MatchmakingJoinsOnlyRoomOfSameStakeModeAndSize(int bid, bool speed, bool fourPlayers, bool joins)
	{
		Hand hand = Online.ToOnlineMenu(out GameScene scene);
		scene.Fsm.CurrentGameMode = CGameFSM.EGameMode.MULTI_PLAYER;
		scene.Fsm.bidAmountForOnline = GameSettings.bidRoomDataCounter = 1;
		GameSettings.bidRoomData = scene.Fsm.DataManager.GetRoomData(1);
		scene.Fsm.photonNetworkManager.JoinRoomOnlineMultiplayer();
		hand.Wait(1f);
		string first = PhotonNetwork.room.Name;
		// Another player joins that room and this client leaves it to them.
		Online.Peer(new PhotonMessage { Op = "connect" }, new PhotonMessage { Op = "join", Room = first });
		PhotonNetwork.LeaveRoom();
		hand.Wait(0.5f);

		for (int i = 0; i < bid; i++) hand.Do("COnlinePlayerMenuPage.OnPlusClick");
		if (speed) hand.Do("COnlinePlayerMenuPage.OnSpeedLudoClick");
		if (fourPlayers) hand.Do("COnlinePlayerMenuPage.OnFourPlayerClick");
		hand.Do("COnlinePlayerMenuPage.OnNextClick");
		hand.Wait(2f);
		Assert.IsType<CMatchMakingMenuState>(scene.Fsm.CurrentState);
		Assert.NotNull(PhotonNetwork.room);
		Assert.Equal(joins, first == PhotonNetwork.room.Name);
		Assert.Equal(joins ? 1 : 2, PhotonNetwork.ServerRooms.Length);
		ExitGames.Client.Photon.Hashtable props = PhotonNetwork.room.CustomProperties;
		Assert.Equal(bid, Convert.ToInt32(props["C0"]));
		Assert.Equal(speed ? "SL" : "CL", props["C1"]);
		Assert.Equal(fourPlayers ? 4 : 2, Convert.ToInt32(props["C2"]));
	}

	/// <summary>
	/// Rule (job 3): Next with fewer coins than the chosen stake shows the not-enough-coins page and
	/// stays on the online menu, with no room made.
	/// </summary>
	[Fact]
	public void TooFewCoinsForStakeShowsNotSufficientCoinPage()
	{
		Hand hand = Online.ToOnlineMenu(out GameScene scene);
		scene.Fsm.DataManager.m_userProfile.m_Coins = 99;
		hand.Do("COnlinePlayerMenuPage.OnNextClick");
		hand.Wait(2f);
		Assert.True(scene.Page(RI_UIPage.EUIPageId.NOT_SUFFICIENT_COIN_Page).Active);
		Assert.IsType<CMultiPlayerMenuState>(scene.Fsm.CurrentState);
		Assert.Null(PhotonNetwork.room);
		Assert.Equal(99, scene.Fsm.DataManager.m_userProfile.m_Coins);
	}

	/// <summary>Rule (job 4): Create with fewer coins than the chosen stake (the highest, 1000, on a
	/// first start) shows the not-enough-coins page and makes no room.</summary>
	[Fact]
	public void TooFewCoinsToCreateAFriendsRoomShowsNotSufficientCoinPage()
	{
		Hand hand = Online.ToFriendsMenu(out GameScene scene);
		hand.Do("CPlayWithFriendMenuPage.OnMinusClick");
		scene.Page<CPlayWithFriendMenuPage>(RI_UIPage.EUIPageId.PLAYWITHFRIENDMENU_PAGE).OnCreateClick();
		hand.Wait(1f);
		Assert.True(scene.Page(RI_UIPage.EUIPageId.NOT_SUFFICIENT_COIN_Page).Active);
		Assert.IsType<CPlayWithFriendMenuState>(scene.Fsm.CurrentState);
		Assert.Null(PhotonNetwork.room);
	}

	/// <summary>
	/// Jobs 4 and 36: play with friends. Create makes a room on the server whose code (up to 4 digits) the create
	/// page shows and the share button sends in the invite link; with nobody joined the play button
	/// stays off. Back leaves the room; joining an unknown code shows "no such room"; joining a
	/// friend's room by its code goes to the join page and waits there.
	/// </summary>
	[Fact]
	public void PlayWithFriendsCreateShareAndJoinByCode()
	{
		Hand hand = Online.ToFriendsMenu(out GameScene scene);
		Assert.IsType<CPlayWithFriendMenuState>(scene.Fsm.CurrentState);
		hand.Do("CPlayWithFriendMenuPage.OnCreateClick");
		hand.Wait(2f);
		CCreateMenuPage create = scene.Page<CCreateMenuPage>(RI_UIPage.EUIPageId.CREATEROOM_PAGE);
		Assert.True(create.Active);
		Assert.NotNull(PhotonNetwork.room);
		string code = PhotonNetwork.room.Name;
		Assert.Matches("^[0-9]{1,4}$", code);
		Assert.Equal(code, create.shareCodeText.text);
		string shared = Flow.Printed(() => hand.Do("CCreateMenuPage.OnShareButtonClicked"));
		Assert.Contains("Share: ", shared);
		Assert.Contains("friends.html?q=" + code, shared);
		Assert.False(create.playButtonObj.GetComponent<UnityEngine.UI.Button>().interactable);

		hand.Do("CCreateMenuPage.OnBackClick");
		hand.Wait(2f);
		Assert.Empty(PhotonNetwork.ServerRooms);
		CPlayWithFriendMenuPage menu = scene.Page<CPlayWithFriendMenuPage>(RI_UIPage.EUIPageId.PLAYWITHFRIENDMENU_PAGE);
		menu.inputObj.text = code;
		hand.Wait(0.1f);
		hand.Do("CPlayWithFriendMenuPage.OnJoinClick");
		hand.Wait(0.5f);
		Assert.Equal(I2.Loc.ScriptLocalization.NosuchroomexistText, menu.joinAndConnectedText.text);
		Assert.IsType<CPlayWithFriendMenuState>(scene.Fsm.CurrentState);

		hand.Wait(3f);
		Online.FriendsRoom("4321", 100);
		menu.inputObj.text = "4321";
		hand.Wait(0.1f);
		hand.Do("CPlayWithFriendMenuPage.OnJoinClick");
		hand.Wait(1f);
		Assert.Equal("4321", PhotonNetwork.room.Name);
		Assert.Equal(2, PhotonNetwork.player.ID);
		Assert.True(scene.Page(RI_UIPage.EUIPageId.JOIN_PAGE).Active);
	}

	/// <summary>
	/// Job 4 between two devices on the shared game server (stubs/PhotonCloud): this scene creates the
	/// friends' room, a second host as the friend types its code and joins, this one's play button
	/// comes on and Play starts the match on both.
	/// </summary>
	[Fact]
	public void FriendsMatchThroughSharedServerStartsOnBoth()
	{
		string bin = AppContext.BaseDirectory, address = Environment.GetEnvironmentVariable("PHOTON_SERVER");
		Process server = null, friend = null;
		System.Text.StringBuilder printed = new System.Text.StringBuilder();
		try
		{
			server = Online.Start(bin.Replace(Path.Combine("tests", "Game.Tests", "bin"), Path.Combine("stubs", "PhotonCloud", "bin")) + "PhotonCloud.dll 0");
			string listening = server.StandardOutput.ReadLine();
			Environment.SetEnvironmentVariable("PHOTON_SERVER", "localhost:" + listening.Substring(listening.LastIndexOf(':') + 1));
			Environment.SetEnvironmentVariable("GAME_SPEED", "5");
			string mine = Flow.NewDataPath();
			Flow.NewDataPath();
			friend = Online.Start(Path.Combine(bin, "Host.dll"));
			friend.OutputDataReceived += (o, e) => { lock (printed) printed.AppendLine(e.Data); };
			friend.BeginOutputReadLine();
			Func<string, bool> friendPrinted = text => { lock (printed) return printed.ToString().Contains(text); };
			Environment.SetEnvironmentVariable("GAME_DATA_PATH", mine);
			friend.StandardInput.WriteLine("wait 3\nCLanguageSelectionPage.OnEnglishClick\nCLanguageSelectionPage.OnOkClick\nwait 2\nCDailyBonusMenuPage.CloseDBPage\n"
				+ "CMainMenuPage.OnPlayWithFriendsClick\nwait 1\nCFBBonusScreenPage.OnNoThanksClick\nwait 2\nCPlayWithFriend_CreateInfo.OnOKClick");

			Hand hand = Online.ToFriendsMenu(out GameScene scene);
			hand.Do("CPlayWithFriendMenuPage.OnCreateClick");
			hand.Wait(1f);
			CCreateMenuPage create = scene.Page<CCreateMenuPage>(RI_UIPage.EUIPageId.CREATEROOM_PAGE);
			friend.StandardInput.WriteLine("type CPlayWithFriendMenuPage.inputObj " + create.shareCodeText.text + "\nwait 1\nCPlayWithFriendMenuPage.OnJoinClick\nwait 300");
			Assert.True(Flow.WaitFor(hand, () => create.playButtonObj.GetComponent<UnityEngine.UI.Button>().interactable, 60f), "the friend never came");
			// As a person would, Play once the friend is on the join page.
			Assert.True(Flow.WaitFor(hand, () => friendPrinted("page CJoinMenuPage"), 60f), "the friend never saw the room");
			hand.Do("CCreateMenuPage.OnPlayButtonClicked");
			Assert.True(Flow.WaitFor(hand, Flow.MayTapDice, 60f), "no match here");
			Assert.Equal(2, CInGameFSM.InGameFSM.m_lstOfPlayers.Count);
			Assert.True(Flow.WaitFor(hand, () => friendPrinted("state CGamePlayState"), 60f), "no match on the friend's side");
		}
		finally
		{
			Environment.SetEnvironmentVariable("PHOTON_SERVER", address);
			Environment.SetEnvironmentVariable("GAME_SPEED", null);
			foreach (Process p in new[] { friend, server })
				if (p != null && !p.HasExited) p.Kill(true);
		}
	}
}

/// <summary>Small helpers for the online jobs.</summary>
public static class Online
{
	/// <summary>Main menu → the online mode's button → the FB popup's no-thanks → the mode's menu.</summary>
	static Hand PastTheFBPopup(out GameScene scene, string mainMenuButton)
	{
		Hand hand = Flow.ToMainMenu(out scene);
		hand.Do("CMainMenuPage." + mainMenuButton);
		hand.Wait(1f);
		hand.Do("CFBBonusScreenPage.OnNoThanksClick");
		hand.Wait(2f);
		return hand;
	}

	/// <summary>Main menu → play with friends (through the FB popup's no-thanks and the create/join info) → the friends' menu.</summary>
	public static Hand ToFriendsMenu(out GameScene scene)
	{
		Hand hand = PastTheFBPopup(out scene, "OnPlayWithFriendsClick");
		hand.Do("CPlayWithFriend_CreateInfo.OnOKClick");
		return hand;
	}

	/// <summary>Main menu → online multiplayer (through the FB popup's no-thanks) → connected menu.</summary>
	public static Hand ToOnlineMenu(out GameScene scene)
	{
		Hand hand = PastTheFBPopup(out scene, "OnOnlineMultiplayerClick");
		Assert.IsType<CMultiPlayerMenuState>(scene.Fsm.CurrentState);
		Assert.True(PhotonNetwork.connectedAndReady);
		return hand;
	}

	/// <summary>The online menu's first stake, two players, Next: the game with a bot, at seat 0's first roll.</summary>
	public static Hand StartMatch(out GameScene scene)
	{
		Hand hand = ToOnlineMenu(out scene);
		hand.Do("COnlinePlayerMenuPage.OnNextClick");
		Assert.True(Flow.WaitFor(hand, Flow.MayTapDice, 60f), "no game");
		return hand;
	}

	/// <summary>A friend's play-with-friends room on the server (as CreateRoomPlayWithFriends makes it), with the friend in it.</summary>
	public static void FriendsRoom(string code, int bid)
	{
		Peer(new PhotonMessage { Op = "connect" }, new PhotonMessage
		{
			Op = "create", Room = code, PlayerTtl = 10000,
			Props = new Dictionary<string, string> { { "bidamount", PhotonMessage.Encode(bid) }, { "gamemode", "s:CLASSIC" } },
			PlayerProps = new Dictionary<string, string> { { "name", "s:Friend" }, { "picid", "s:1" }, { "xp", "i:0" }, { "coins", "i:500" } },
		});
	}

	/// <summary>Another player on the in-process server: a peer sending these operations (their answers dropped); returned to send more.</summary>
	public static PhotonRooms.Peer Peer(params PhotonMessage[] operations)
	{
		PhotonRooms.Peer peer = new PhotonRooms.Peer { Send = m => { } };
		Send(peer, operations);
		return peer;
	}

	public static void Send(PhotonRooms.Peer peer, params PhotonMessage[] operations)
	{
		PhotonRooms server = (PhotonRooms)typeof(Room).Assembly.GetType("PhotonClient").GetField("server", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
		foreach (PhotonMessage m in operations) server.Handle(peer, m, Time.realtimeSinceStartup);
	}

	/// <summary>Starts `dotnet` with these arguments, its standard input and output redirected (the environment is this process's).</summary>
	public static Process Start(string arguments)
	{
		ProcessStartInfo info = new ProcessStartInfo("dotnet", arguments) { RedirectStandardInput = true, RedirectStandardOutput = true, UseShellExecute = false };
		return Process.Start(info);
	}

	class Answer : com.shephertz.app42.paas.sdk.csharp.App42CallBack
	{
		public object Response;
		public void OnSuccess(object response) { Response = response; }
		public void OnException(Exception e) { Response = e; }
	}

	/// <summary>The user's score on that leaderboard, read back from the App42 stand-in (-1: none).</summary>
	public static double Score(string game, string user)
	{
		Answer a = new Answer();
		com.shephertz.app42.paas.sdk.csharp.App42API.BuildScoreBoardService().GetScoresByUser(game, user, a);
		for (int i = 0; i < 5 && a.Response == null; i++) Engine.Step(Hand.Dt);
		com.shephertz.app42.paas.sdk.csharp.game.Game g = a.Response as com.shephertz.app42.paas.sdk.csharp.game.Game;
		return g == null || g.GetScoreList().Count == 0 ? -1 : g.GetScoreList()[0].GetValue();
	}
}
