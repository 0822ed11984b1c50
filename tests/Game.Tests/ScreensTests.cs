using System;
using System.Collections.Generic;
using System.IO;
using CodeStage.AntiCheat.ObscuredTypes;
using com.shephertz.app42.paas.sdk.csharp;
using UnityEngine;
using Xunit;

/// <summary>Boards, redemption, level-up, settings and language, rules, replay, quit, force update, share, links.</summary>
public class ScreensTests
{
	/// <summary>Job 18: the board list offers the bundle; its download fails, and the next game uses the built-in board.</summary>
	[Fact]
	public void BoardClickTriesTheDownloadAndTheGameKeepsItsBoard()
	{
		Hand hand = Flow.ToMainMenu(out GameScene scene);
		hand.Do("CGameFSM.ChangeToBoardsSelectionMenu");
		hand.Wait(1f);
		CBoardSelectionPage page = scene.Page<CBoardSelectionPage>(RI_UIPage.EUIPageId.BOARD_SELECTION_PAGE);
		Assert.True(page.Active);
		CBoardScript board = Assert.Single(page.m_lstOfBoards);
		Assert.Equal("ludoboard1", board.boardAssetBundleName);

		string printed = Flow.Printed(() => { hand.Do("CBoardScript.OnBoardClick"); hand.Wait(2f); });
		Assert.Contains("Failed downloading bundle ludoboard1", printed);
		Assert.False(board.m_SelecedImage.gameObject.activeSelf); // not downloaded: no marker
		Assert.Null(AssetDownloadManager.assetDownloadManager.objDownloaded);

		hand.Do("CBoardSelectionPage.CloseWindow");
		hand.Wait(1f);
		Flow.StartGame(hand, "OnComputerClick");
		Assert.IsType<CGamePlayState>(scene.Fsm.CurrentState);
		Assert.Equal(scene.GamePlay.m_BoardPrefab.name + "(Clone)", scene.GamePlay.board.name);
	}

	/// <summary>Job 20: a number, the code by SMS, the right code saves it; with no cash won a redemption fails and
	/// stores nothing; with cash won (a server reward) it is stored and then shown as pending.</summary>
	[Fact]
	public void RedemptionVerifiesTheNumberStoresItAndShowsItPending()
	{
		Hand hand = Flow.ToMainMenu(out GameScene scene);
		hand.Do("CMainMenuPage.OnProfilePageClick");
		hand.Wait(1f);
		hand.Do("CPlayerProfileMenuPage.OnChangeMobClick");
		CMobileNoPopUpPage mobile = scene.Page<CMobileNoPopUpPage>(RI_UIPage.EUIPageId.MOBILE_NUMBER_POPUP);
		Assert.True(mobile.Active);
		mobile.inputObj.text = "9876543210";
		hand.Do("CMobileNoPopUpPage.OnOkClick");
		hand.Wait(1f);
		string code = WebServers.SmsGateway.LastCodeSentTo("9876543210");
		Assert.Equal(4, code.Length);
		mobile.enteredOTPNumber.text = code;
		hand.Do("CMobileNoPopUpPage.OnOkClick");
		hand.Wait(1f);
		Assert.Equal("9876543210", scene.Fsm.DataManager.m_userProfile.MobileNumber);
		CPlayerProfile saved = null;
		SerializedSave.Load<CPlayerProfile>("PlayerProfile", ref saved, false);
		Assert.Equal("9876543210", saved.MobileNumber);
		Assert.True(scene.Page(RI_UIPage.EUIPageId.REDEMPTION_CONFORMATION_MESSAGE_PAGE).Active);
		hand.Do("CRedemptionConformationMsgPage.OnOkClick");

		hand.Do("CPlayerProfileMenuPage.OnRedeemClick");
		hand.Wait(1f);
		hand.Do("CRedemptionConformationPage.OnYesClick");
		hand.Wait(1f);
		Assert.True(scene.Page(RI_UIPage.EUIPageId.REDEMPTION_FAILURE_MESSAGE_PAGE).Active); // no cash won
		hand.Do("CRedemptionFailureMsgPage.OnOkClick");

		string cash = "{\"ListOfRewardMessages\":[{\"uid\":\"" + scene.Fsm.DataManager.m_userProfile.uid + "\",\"RewardAmount\":500,\"RewardType\":1,\"RewardClaimed\":0}]}";
		App42API.BuildStorageService().UpdateDocumentByKeyValue(App42Manager.DATABASE, App42Manager.COLLECTION_REWARDCOLLECTOR, "ListOfRewardMessages", "[]", cash, null);
		scene.Fsm.m_App42Manager.GetRemoteData(App42Manager.COLLECTION_REWARDCOLLECTOR);
		hand.Wait(0.2f);
		hand.Do("CPlayerProfileMenuPage.OnRedeemClick");
		hand.Wait(1f);
		Assert.True(scene.Page(RI_UIPage.EUIPageId.REDEMPTION_CONFORMATION_PAGE).Active); // nothing pending yet
		hand.Do("CRedemptionConformationPage.OnYesClick");
		hand.Wait(1f);
		Assert.True(scene.Page(RI_UIPage.EUIPageId.REDEMPTION_CONFORMATION_MESSAGE_PAGE).Active);
		hand.Do("CRedemptionConformationMsgPage.OnOkClick");
		hand.Do("CPlayerProfileMenuPage.OnRedeemClick");
		hand.Wait(1f);
		Assert.True(scene.Page(RI_UIPage.EUIPageId.REDEMPTION_PENDING_MESSAGE_PAGE).Active);
	}

	/// <summary>The OTP check: a short number sends nothing; a wrong code is refused and the number is not saved.</summary>
	[Fact]
	public void ShortNumberAndWrongCodeAreRefused()
	{
		Hand hand = Flow.ToMainMenu(out GameScene scene);
		RI_UIManager.Instance.ShowPage(RI_UIPage.EUIPageId.MOBILE_NUMBER_POPUP);
		CMobileNoPopUpPage mobile = scene.Page<CMobileNoPopUpPage>(RI_UIPage.EUIPageId.MOBILE_NUMBER_POPUP);
		mobile.inputObj.text = "987654321";
		hand.Do("CMobileNoPopUpPage.OnOkClick");
		hand.Wait(1f);
		Assert.Empty(WebServers.SmsGateway.Sent);
		Assert.True(mobile.mobileNoPanel.activeSelf);
		Assert.Equal(I2.Loc.ScriptLocalization.InvalidMobileNumberText, mobile.statusMsg.text);

		mobile.inputObj.text = "9876543210";
		hand.Do("CMobileNoPopUpPage.OnOkClick");
		hand.Wait(1f);
		string code = WebServers.SmsGateway.LastCodeSentTo("9876543210");
		mobile.enteredOTPNumber.text = code == "1111" ? "2222" : "1111";
		hand.Do("CMobileNoPopUpPage.OnOkClick");
		hand.Wait(1f);
		Assert.True(mobile.Active);
		Assert.True(mobile.mobileNoPanel.activeSelf); // back to the number
		Assert.False(scene.Page(RI_UIPage.EUIPageId.REDEMPTION_CONFORMATION_MESSAGE_PAGE).Active);
		Assert.Equal("", scene.Fsm.DataManager.m_userProfile.MobileNumber);
	}

	/// <summary>Job 23 (and the result and level-up shares of job 36): a game that crosses a level ends on the level-up page.</summary>
	[Fact]
	public void AGameThatCrossesALevelShowsTheLevelUpPage()
	{
		Hand hand = Flow.ToMainMenu(out GameScene scene);
		Flow.StartGame(hand, "OnComputerClick");
		// The match ends with the human first and 70 XP earned on top of the 40 for the win: 110 >= 100 (level 1).
		GameSettings.CurrentMatchXP = 70;
		scene.Fsm.playerWinList[0] = 0;
		scene.InGame.CurrentPlayer = scene.InGame.m_lstOfPlayers[0];
		scene.Fsm.ChangeToResult();
		hand.Wait(3f);
		Assert.IsType<CResultState>(scene.Fsm.CurrentState);
		Assert.Equal(1, scene.Fsm.DataManager.m_userProfile.m_Level);
		Assert.Contains("Share: TitleText WonText 110 XPInLudoText", Flow.Printed(() => hand.Do("CResultScreenPage.OnShareButtonClick")));

		hand.Do("CResultScreenPage.OnMenuClick");
		hand.Wait(1f);
		CLevelUpPage levelUp = scene.Page<CLevelUpPage>(RI_UIPage.EUIPageId.LEVELUP_PAGE);
		Assert.IsType<CLevelUpState>(scene.Fsm.CurrentState);
		Assert.True(levelUp.Active);
		Assert.Equal("2", levelUp.m_LevelUpText.text);
		Assert.Contains("Share: TitleText LevelUpShareText TitleText. https://", Flow.Printed(() => hand.Do("CLevelUpPage.shareClicked")));
		hand.Do("CLevelUpPage.CloseLevelUpPage");
		hand.Wait(1f);
		Assert.IsType<CMainMenuState>(scene.Fsm.CurrentState);
		Assert.False(levelUp.Active);
	}

	/// <summary>Jobs 24 and 25: music, effects and Hindi chosen in the settings are kept across starts.</summary>
	[Fact]
	public void SettingsAndLanguageAreKeptAcrossStarts()
	{
		Hand hand = Flow.ToMainMenu(out GameScene scene);
		hand.Do("CMainMenuPage.OnSettingClick");
		hand.Wait(2f);
		hand.Do("CSettingMenuPage.OnMusicClick");
		hand.Do("CSettingMenuPage.OnSFXClick");
		hand.Do("CSettingMenuPage.OnLanguageClick");
		Assert.True(scene.Page(RI_UIPage.EUIPageId.LANGUAGE_SELECTION_PAGE).Active);
		hand.Do("CLanguageSelectionPage.OnHindiClick");
		hand.Do("CLanguageSelectionPage.OnOkClick");
		Assert.True(scene.Page(RI_UIPage.EUIPageId.SETTINGMENU_PAGE).Active); // back to the settings, not the main menu
		Assert.IsType<CSettingMenuState>(scene.Fsm.CurrentState);

		hand = Flow.Restart(out scene);
		Assert.IsType<CMainMenuState>(scene.Fsm.CurrentState); // no first-run language page
		CGameSoundManager sound = CGameSoundManager.s_SoundManager;
		Assert.False(sound.m_PlayMusic);
		Assert.False(sound.m_PlaySound);
		Assert.False(sound.m_Englishlang);
		Assert.Equal("Hindi", I2.Loc.LocalizationManager.CurrentLanguage);
		hand.Do("CMainMenuPage.OnSettingClick");
		hand.Wait(2f);
		CSettingMenuPage settings = scene.Page<CSettingMenuPage>(RI_UIPage.EUIPageId.SETTINGMENU_PAGE);
		Assert.True(settings.m_Offhandle.activeSelf && settings.m_SFXOffhandle.activeSelf);
		hand.Do("CSettingMenuPage.OnMusicClick");
		Assert.True(sound.m_PlayMusic && settings.m_Onhandle.activeSelf);
	}

	/// <summary>Job 26: the rules screen (back goes to the settings), the classic rules popup, the legal links.</summary>
	[Fact]
	public void RulesAndInformationPages()
	{
		Hand hand = Flow.ToMainMenu(out GameScene scene);
		hand.Do("CMainMenuPage.OnRuleClick");
		hand.Wait(2f);
		Assert.IsType<CRuleMenuState>(scene.Fsm.CurrentState);
		Assert.True(scene.Page(RI_UIPage.EUIPageId.RULEMENU_PAGE).Active);
		hand.Do("CRuleMenuPage.OnBackClick");
		Assert.IsType<CSettingMenuState>(scene.Fsm.CurrentState);
		hand.Wait(1f);
		hand.Do("CSettingMenuPage.OnInformationClick");
		hand.Wait(2f);
		Assert.IsType<CInformationMenuState>(scene.Fsm.CurrentState);
		string printed = Flow.Printed(() =>
		{
			foreach (string link in new[] { "OnGlobalTermsClick", "OnIndiaSuppTermsClick", "OnAddenDumPolicyClick", "OnGlobalPrivacyClick" })
				hand.Do("CInformationMenuPage." + link);
		});
		Assert.Equal(4, printed.Split("OpenURL: http").Length - 1);
		hand.Do("CInformationMenuPage.OnBackClick");
		hand.Wait(1f);
		hand.Do("CSettingMenuPage.OnBackClick");
		hand.Wait(2f);

		hand.Do("CMainMenuPage.OnComputerClick");
		hand.Wait(2f);
		hand.Do("CComputerMenuPage.OnClassicQMarkClick");
		RI_UIPage classic = scene.Page(RI_UIPage.EUIPageId.CLASSIC_RULE_PAGE);
		Assert.True(classic.Active);
		hand.Do("CClassicRulePage.OnBackClick");
		Assert.False(classic.Active);
		Assert.True(scene.Page(RI_UIPage.EUIPageId.COMPUTERMENU_PAGE).Active);
	}

	static List<int> Positions(GameScene scene)
	{
		List<int> at = new List<int>();
		foreach (CPlayer p in scene.InGame.m_lstOfPlayers)
			foreach (CPawn pawn in p.m_lstOfPawn) at.Add(pawn.currentTileIndex);
		return at;
	}

	/// <summary>Job 28: a quit match is posted to the match-data store; loading it by user and match id replays it to the same board, then the result page. A replay runs as a game against the computer, a three-player local match too.</summary>
	[Theory]
	[InlineData("OnComputerClick")]
	[InlineData("OnLocalMultiPlayerClick", "CLocalPlayerMenuPage.OnThreePlayerClick")]
	public void AQuitMatchIsStoredAndReplaysToTheSameBoard(string mode, params string[] choices)
	{
		Hand hand = Flow.ToMainMenu(out GameScene scene, playAuto: true);
		// Known dice: with some, the computer's roll in flight at the quit is recorded before the upload.
		UnityEngine.Random.InitState(1);
		Flow.StartGame(hand, mode, choices);
		hand.Wait(26f);
		// Quit at the start of a turn: every recorded move has finished.
		while (scene.InGame.m_currentInGameState.m_stateEvent != CInGameState.StateEvents.RollDice) hand.Step();
		List<int> atQuit = Positions(scene);
		int moves = scene.Fsm.m_matchData.totalMoves;
		hand.Do("CInGameHUDPage.OnBackClick");
		hand.Do("CExitScreenPage.OnYesClick");
		hand.Wait(1f);
		Assert.IsType<CMainMenuState>(scene.Fsm.CurrentState);
		string uid = SystemInfo.deviceUniqueIdentifier.Substring(0, 8), umi = "" + PlayerPrefs.GetInt("MatchID", 0);
		MatchData stored = JsonUtility.FromJson<MatchData>(WebServers.MatchDataStore.Find(uid, umi));
		Assert.Equal(3, stored.matchResult);
		Assert.Equal(moves, stored.totalMoves);

		hand.Do("CGameFSM.ChangeToLoadDataMenu");
		CLoadMatchData load = scene.Page<CLoadMatchData>(RI_UIPage.EUIPageId.LOADDATA_PAGE);
		load.m_UserIDfield.text = uid;
		load.m_MatchIDfield.text = umi;
		hand.Do("CLoadMatchData.LoadData");
		hand.Wait(5f);
		Assert.IsType<CGamePlayState>(scene.Fsm.CurrentState);
		hand.Do("CInGameHUDPage.OnPlayClick");
		for (int i = 0; i < 3000 && !scene.Fsm.loadGameOver; i++) hand.Step();
		Assert.True(scene.Fsm.loadGameOver);
		Assert.Equal(moves, GameSettings.CurrentMove);
		Assert.Equal(atQuit, Positions(scene));
		hand.Wait(4f);
		Assert.IsType<CResultState>(scene.Fsm.CurrentState);
		Assert.True(scene.Page(RI_UIPage.EUIPageId.RESULT_PAGE).Active);
	}

	/// <summary>Job 32: Escape on the main menu asks; No closes the question, Yes quits.</summary>
	[Fact]
	public void EscapeOnTheMainMenuAsksAndYesQuits()
	{
		Hand hand = Flow.ToMainMenu(out GameScene scene);
		RI_UIPage quit = scene.Page(RI_UIPage.EUIPageId.QUIT_PAGE);
		Engine.PressKey(KeyCode.Escape);
		hand.Wait(0.5f);
		Assert.True(quit.Active);
		hand.Do("CQuitPage.OnNoClick");
		Assert.False(quit.Active);
		Assert.False(Engine.QuitRequested);
		Engine.PressKey(KeyCode.Escape);
		hand.Wait(0.5f);
		hand.Do("CQuitPage.OnYesClick");
		Assert.True(Engine.QuitRequested);
	}

	/// <summary>Job 33: the force-update page (as the data manager would show it) stays on Escape; OK opens the store.</summary>
	[Fact]
	public void ForceUpdateCannotBeDismissedAndOpensTheStore()
	{
		Hand hand = Flow.ToMainMenu(out GameScene scene);
		RI_UIManager.Instance.ShowPage(RI_UIPage.EUIPageId.FORCE_UPDATE_PAGE);
		RI_UIPage update = scene.Page(RI_UIPage.EUIPageId.FORCE_UPDATE_PAGE);
		Engine.PressKey(KeyCode.Escape);
		hand.Wait(0.5f);
		Assert.True(update.Active);
		Assert.False(scene.Page(RI_UIPage.EUIPageId.QUIT_PAGE).Active);
		Assert.Contains("OpenURL: https://play.google.com/store/apps/details?id=", Flow.Printed(() => hand.Do("CForceUpdatePage.OnOkButtonClick")));
		Assert.True(update.Active);
	}

	/// <summary>Job 37: a start from an invite link joins the friend's room and shows the join page.</summary>
	[Fact]
	public void AStartFromAnInviteLinkJoinsThatRoom()
	{
		Flow.NewDataPath();
		Engine.LaunchUrl = "https://www.boardgame.example/friends.html?q=4321";
		try
		{
			GameScene scene = GameScene.Build();
			Online.FriendsRoom("4321", 100);
			Hand hand = new Hand(scene, TextWriter.Null);
			hand.Wait(4f);
			Assert.Equal("4321", PhotonNetwork.room.Name);
			Assert.Equal(CGameFSM.EGameMode.PLAY_WITH_FRIEND, scene.Fsm.CurrentGameMode);
			Assert.True(scene.Page(RI_UIPage.EUIPageId.JOIN_PAGE).Active);
			Assert.Equal("4321", (scene.Page<CJoinMenuPage>(RI_UIPage.EUIPageId.JOIN_PAGE)).m_RoomCode.text);
		}
		finally { Engine.LaunchUrl = null; }
	}

	/// <summary>Job 37: a link to a room that is gone brings the main menu; the online button then
	/// reaches the online menu and stays there.</summary>
	[Fact]
	public void ARefusedInviteLinkLeavesOnlinePlayWorking()
	{
		Engine.LaunchUrl = "https://www.boardgame.example/friends.html?q=4321";
		try
		{
			Hand hand = Flow.ToMainMenu(out GameScene scene);
			hand.Wait(3f);
			Assert.IsType<CMainMenuState>(scene.Fsm.CurrentState);
			hand.Do("CMainMenuPage.OnOnlineMultiplayerClick");
			hand.Wait(1f);
			hand.Do("CFBBonusScreenPage.OnNoThanksClick");
			hand.Wait(3f);
			Assert.IsType<CMultiPlayerMenuState>(scene.Fsm.CurrentState);
			Assert.True(scene.Page(RI_UIPage.EUIPageId.MULTIPLAYERMENU_PAGE).Active);
		}
		finally { Engine.LaunchUrl = null; }
	}

	/// <summary>Job 37: a start from a notification (page id written by the push plug-in) opens that page once.</summary>
	[Fact]
	public void AStartFromANotificationOpensItsPage()
	{
		Flow.ToMainMenu(out GameScene scene);
		ObscuredPrefs.SetInt("PNPAGE_ID", 13); // a computer game, 2 players
		Flow.Restart(out scene);
		Assert.IsType<CGamePlayState>(scene.Fsm.CurrentState);
		Assert.False(ObscuredPrefs.HasKey("PNPAGE_ID"));
	}

	/// <summary>The tournament's page id while no tournament runs: the main menu, the id acted on once.</summary>
	[Fact]
	public void ATournamentNotificationWithNoTournamentRunningOpensTheMainMenu()
	{
		Flow.ToMainMenu(out GameScene scene);
		ObscuredPrefs.SetInt("PNPAGE_ID", 20);
		scene = GameScene.Build(false);
		Hand hand = new Hand(scene, TextWriter.Null);
		Assert.True(Flow.WaitFor(hand, () => GameSettings.tournamentData != null, 2f));
		GameSettings.tournamentData = null; // the server has no tournament this week
		hand.Wait(3f);
		Assert.IsType<CMainMenuState>(scene.Fsm.CurrentState);
		Assert.False(ObscuredPrefs.HasKey("PNPAGE_ID"));
	}
}
