using System.Collections.Generic;
using Xunit;

/// <summary>
/// The offline variants from the main menu: local pass-and-play, speed ludo, double dice, re-roll,
/// removing a local player, pause and the turn timer.
/// </summary>
public class OfflineVariantTests
{
	// ---------------------------------------------------------------- jobs

	/// <summary>Job 2: three people on one device, every seat tapped by hand, to the ranking.</summary>
	[Fact]
	public void LocalPassAndPlayRunsToTheRanking()
	{
		Hand hand = Flow.ToMainMenu(out GameScene scene);
		Flow.StartGame(hand, "OnLocalMultiPlayerClick", "CLocalPlayerMenuPage.OnThreePlayerClick", "CLocalPlayerMenuPage.YellowClick 0");
		CInGameFSM ig = scene.InGame;
		Assert.Equal(3, ig.m_lstOfPlayers.Count);
		Assert.Equal(CPlayer.PawnColor.Yellow, ig.m_lstOfPlayers[0].m_PawnColor);

		Assert.Equal(new HashSet<int> { 0, 1, 2 }, Flow.PlayToResult(hand, scene));
		hand.Wait(1f);
		CResultScreenPage result = scene.Page<CResultScreenPage>(RI_UIPage.EUIPageId.RESULT_PAGE);
		Assert.True(result.Active);
		for (int place = 0; place < 3; place++)
			Assert.Equal(ig.m_lstOfPlayers[scene.Fsm.playerWinList[place]].name, result.m_playerName[place].text);
		Assert.Equal(new HashSet<int> { 0, 1, 2 }, new HashSet<int>(scene.Fsm.playerWinList[..3]));
	}

	/// <summary>Job 5: the speed toggle of a mode menu, and its rules popup once per mode.</summary>
	[Fact]
	public void SpeedLudoRulesPopupShowsOncePerMode()
	{
		Hand hand = Flow.ToMainMenu(out GameScene scene);
		Flow.StartGame(hand, "OnComputerClick", "CComputerMenuPage.OnSpeedLudoClick");
		Assert.True(scene.Fsm.speedLudoIsOn);
		Assert.True(scene.Page(RI_UIPage.EUIPageId.SPEED_LUDO_POPUP_PAGE).Active);
		hand.Do("CSpeedLudoPopUpPage.OnOKClick");
		Assert.False(scene.Page(RI_UIPage.EUIPageId.SPEED_LUDO_POPUP_PAGE).Active);

		hand = Flow.Restart(out scene);
		Flow.StartGame(hand, "OnComputerClick", "CComputerMenuPage.OnSpeedLudoClick");
		Assert.False(scene.Page(RI_UIPage.EUIPageId.SPEED_LUDO_POPUP_PAGE).Active);

		hand = Flow.Restart(out scene);
		Flow.StartGame(hand, "OnLocalMultiPlayerClick", "CLocalPlayerMenuPage.OnSpeedLudoClick");
		Assert.True(scene.Fsm.speedLudoIsOn);
		Assert.True(scene.Page(RI_UIPage.EUIPageId.SPEED_LUDO_POPUP_PAGE).Active);
	}

	/// <summary>Job 6: double dice, both dice shared by the seats; one or two dice from the HUD;
	/// a double six takes a pawn out of the base.</summary>
	[Fact]
	public void DoubleDiceLeavesTheBaseOnTwelve()
	{
		Hand hand = Flow.ToMainMenu(out GameScene scene);
		Flow.StartGame(hand, "OnDoubleDiceClick");
		CInGameFSM ig = scene.InGame;
		Assert.True(scene.Page(RI_UIPage.EUIPageId.SPEEDLUDO_GAME_HUD).Active);
		Assert.Equal(2, ig.CurrentPlayer.m_lstOfdice.Count);
		Assert.Same(ig.m_lstOfPlayers[0].m_lstOfdice[1], ig.m_lstOfPlayers[1].m_lstOfdice[1]);

		hand.Do("CSpeedLudoGameHud.OneDiceClick");
		Assert.Equal(6, ig.m_NumberToMoveFromCage);
		Assert.False(ig.CurrentPlayer.m_lstOfdice[1].m_Active);
		hand.Do("CSpeedLudoGameHud.TwoDiceClick");
		Assert.Equal(12, ig.m_NumberToMoveFromCage);
		Assert.True(ig.CurrentPlayer.m_lstOfdice[1].m_Active);

		Flow.Roll(hand, 6, 6);
		CPawn pawn = ig.m_lstOfPlayers[0].m_lstOfPawn[0];
		Assert.Equal(CPawn.PawnStatus.Select, pawn.m_PawnStatus);
		hand.Tap("pawn 0");
		hand.Wait(3f);
		Assert.Equal(0, pawn.currentTileIndex);
	}

	/// <summary>Job 19: the re-roll offer after a human roll: unused it goes after its time; used,
	/// the same seat rolls again and one re-roll is spent and saved.</summary>
	[Fact]
	public void ReRollRollsAgainAndSpendsOne()
	{
		Hand hand = Flow.ToMainMenu(out GameScene scene);
		CPlayerProfile profile = scene.Fsm.DataManager.m_userProfile;
		int rerolls = profile.m_noOfReroll;
		Assert.True(rerolls > 0);
		Flow.StartGame(hand, "OnComputerClick");
		CInGameFSM ig = scene.InGame;
		RI_UIPage offer = scene.Page(RI_UIPage.EUIPageId.SKIPCURRENTDICEROLL_PAGE);

		Flow.Roll(hand, 3);                        // nothing can leave the base
		Assert.True(offer.Active);
		hand.Wait(2f);
		Assert.False(offer.Active);
		Assert.Equal(rerolls, profile.m_noOfReroll);

		Assert.True(Flow.WaitFor(hand, Flow.MayTapDice, 200f)); // after the computer's turn
		Flow.Roll(hand, 3);
		Assert.True(offer.Active);
		hand.Do("CSkipCurrentDiceRollPage.OnGetAnotherChance");
		hand.Wait(1f);
		Assert.False(offer.Active);
		Assert.Equal(rerolls - 1, profile.m_noOfReroll);
		Assert.True(Flow.MayTapDice());
		Assert.Equal(0, ig.CurrentPlayer.myId);
		CPlayerProfile saved = null;
		SerializedSave.Load("PlayerProfile", ref saved);
		Assert.Equal(rerolls - 1, saved.m_noOfReroll);
	}

	/// <summary>Job 29: remove a local player from the HUD; No keeps them, Yes removes them and
	/// their seat is skipped from then on.</summary>
	[Fact]
	public void RemovedLocalPlayerIsSkipped()
	{
		Hand hand = Flow.ToMainMenu(out GameScene scene);
		Flow.StartGame(hand, "OnLocalMultiPlayerClick", "CLocalPlayerMenuPage.OnThreePlayerClick");
		CInGameFSM ig = scene.InGame;
		CInGameHUDPage hud = scene.Page<CInGameHUDPage>(RI_UIPage.EUIPageId.IN_GAME_HUD_PAGE);
		Assert.True(hud.m_RemoveLocalPlayer.activeSelf);

		hand.Do("CInGameHUDPage.OnRemovePlayerClick");
		CRemoveLocalPlayer list = scene.Page<CRemoveLocalPlayer>(RI_UIPage.EUIPageId.REMOVE_LOCAL_PLAYER);
		CRemoveLocalPlayerPopUp ask = scene.Page<CRemoveLocalPlayerPopUp>(RI_UIPage.EUIPageId.REMOVE_LOCAL_PLAYER_POPUP);
		Assert.True(list.Active);
		Assert.True(GameSettings.pauseGame);
		Assert.Equal(ig.m_lstOfPlayers[1].name, list.m_removeStrip[1].m_playerName.text);

		list.m_removeStrip[1].OnCloseClick();
		Assert.True(ask.Active);
		hand.Do("CRemoveLocalPlayerPopUp.NoClick");
		Assert.True(list.Active);
		Assert.True(ig.m_lstOfPlayers[1].m_Connected);

		list.m_removeStrip[1].OnCloseClick();
		hand.Do("CRemoveLocalPlayerPopUp.YesClick");
		Assert.False(ask.Active);
		Assert.False(GameSettings.pauseGame);
		Assert.False(ig.m_lstOfPlayers[1].m_Connected);
		Assert.Equal(2, scene.Fsm.playersRemainingCount);
		hand.Wait(1f);
		Assert.False(hud.m_RemoveLocalPlayer.activeSelf);

		List<int> seats = new List<int>();
		while (seats.Count < 4 && hand.Clock < 400f)
		{
			if (Flow.MayTapDice() && (seats.Count == 0 || seats[seats.Count - 1] != ig.CurrentPlayer.myId)) seats.Add(ig.CurrentPlayer.myId);
			hand.Step();                           // nobody plays: the timer passes each turn
		}
		Assert.Equal(new[] { 0, 2, 0, 2 }, seats);
	}

	/// <summary>Jobs 27 and 30: an idle local seat loses its turn after the skip timer's time; pause
	/// stops the game (turn timer, board animation); the music and sound switches and the rules page
	/// answer; back resumes the timer where it stopped.</summary>
	[Fact]
	public void PauseStopsTheGameAndBackResumesIt()
	{
		Hand hand = Flow.ToMainMenu(out GameScene scene);
		Flow.StartGame(hand, "OnLocalMultiPlayerClick");
		CInGameFSM ig = scene.InGame;
		CSkipTimer timer = scene.Page<CSkipTimer>(RI_UIPage.EUIPageId.SKIPTIMER_PAGE);
		hand.Wait(6f);
		hand.Do("CInGameHUDPage.OnPauseClick");
		CPauseMenuPage pause = scene.Page<CPauseMenuPage>(RI_UIPage.EUIPageId.PAUSE_PAGE);
		Assert.True(pause.Active);
		float left = timer.m_skipTime;
		Assert.InRange(timer.m_totalTime - left, 6f, 8f); // the turn's time ran from its start
		hand.Wait(15f);
		Assert.Equal(left, timer.m_skipTime);
		Assert.Equal(0, ig.CurrentPlayer.myId);
		Assert.False(ig.m_gameplayState.board.m_Animator.enabled);

		CGameSoundManager sound = CGameSoundManager.s_SoundManager;
		bool music = sound.m_PlayMusic, sfx = sound.m_PlaySound;
		hand.Do("CPauseMenuPage.OnMusicClick");
		hand.Do("CPauseMenuPage.OnSFXClick");
		Assert.NotEqual(music, sound.m_PlayMusic);
		Assert.NotEqual(sfx, sound.m_PlaySound);
		hand.Do("CPauseMenuPage.OnRuleClick");
		hand.Wait(1f);
		Assert.True(scene.Page(RI_UIPage.EUIPageId.RULEMENU_PAGE).Active);
		hand.Do("CRuleMenuPage.OnBackClick");
		hand.Wait(1f);
		Assert.True(pause.Active);
		Assert.True(GameSettings.pauseGame);

		hand.Do("CPauseMenuPage.OnBackClick");
		hand.Wait(1f);
		Assert.False(pause.Active);
		Assert.True(ig.m_gameplayState.board.m_Animator.enabled);
		hand.Wait(left - 1.5f);                   // the rest of the turn's time, not a new 10 s
		Assert.Equal(0, ig.CurrentPlayer.myId);
		hand.Wait(1f);
		Assert.Equal(1, ig.CurrentPlayer.myId);

		// A pause while the dice rolls holds the roll; back lets it finish and the move or next turn follow.
		CDice dice = ig.CurrentPlayer.m_lstOfdice[0];
		hand.Tap("dice");
		hand.Do("CInGameHUDPage.OnPauseClick");
		hand.Wait(3f);
		Assert.Equal(CDice.DiceStatus.Animating, dice.m_DiceStatus);
		Assert.Equal(CInGameState.StateEvents.RollDice, ig.m_currentInGameState.m_stateEvent);
		hand.Do("CPauseMenuPage.OnBackClick");
		Assert.True(Flow.WaitFor(hand, () => ig.m_currentInGameState.m_stateEvent != CInGameState.StateEvents.RollDice || ig.CurrentPlayer.myId != 1, 3f), "the roll never ended");
	}

	// ---------------------------------------------------------------- rules

	/// <summary>Speed ludo ends on the first pawn home; the classic game goes on.</summary>
	[Theory]
	[InlineData(true)]
	[InlineData(false)]
	public void FirstPawnHomeEndsOnlySpeedLudo(bool speed)
	{
		Hand hand = Flow.ToMainMenu(out GameScene scene);
		Flow.StartGame(hand, "OnComputerClick", speed ? new[] { "CComputerMenuPage.OnSpeedLudoClick" } : new string[0]);
		if (speed) hand.Do("CSpeedLudoPopUpPage.OnOKClick");
		CInGameFSM ig = scene.InGame;
		CPawn pawn = ig.m_lstOfPlayers[0].m_lstOfPawn[0];
		Flow.Put(pawn, 55);
		Flow.Roll(hand, 1);
		hand.Wait(2f);                            // the re-roll offer runs out, the pawn moves alone
		for (int i = 0; i < 120 && pawn.currentTileIndex != 56; i++) { if (pawn.m_PawnStatus == CPawn.PawnStatus.Select) hand.Tap("pawn 0"); hand.Step(); }
		Assert.Equal(56, pawn.currentTileIndex);
		hand.Wait(6f);
		Assert.Equal(speed, scene.Fsm.CurrentState is CResultState);
		Assert.Equal(speed, scene.Page(RI_UIPage.EUIPageId.RESULT_PAGE).Active);
		if (speed) Assert.Equal(0, scene.Fsm.playerWinList[0]);
	}

	/// <summary>Job 6, four seats: a computer pawn that its roll of 11 would take past home is not
	/// chosen for the capture or the safe square the roll points at; another pawn moves, play goes on.</summary>
	[Theory]
	[InlineData(48, true)]
	[InlineData(49, false)]                     // 49 + 11 points at a safe square
	public void DoubleDiceComputerSkipsAPawnThatCannotMove(int at, bool capture)
	{
		Hand hand = Flow.ToMainMenu(out GameScene scene);
		Flow.StartGame(hand, "OnDoubleDiceClick", "CDoubleDiceMenuPage.OnYellowPawnClick", "CDoubleDiceMenuPage.OnFourPlayerClick");
		CInGameFSM ig = scene.InGame;
		Flow.Roll(hand, 6, 5);
		Assert.True(Flow.WaitFor(hand, () => ig.CurrentPlayer.myId == 1, 10f));
		List<CPawn> pawns = ig.m_lstOfPlayers[1].m_lstOfPawn;
		Flow.Put(pawns[0], at);
		Flow.Put(pawns[1], 10);
		if (capture)
		{
			CPawn prey = ig.m_lstOfPlayers[0].m_lstOfPawn[0];
			Flow.Put(prey, (pawns[0].globalTileIndex + 11 - prey.initialGlobalTileIndexVal + 52) % 52);
		}
		UnityEngine.Random.InitState(9);             // the computer rolls 6 and 5
		Assert.True(Flow.WaitFor(hand, () => ig.CurrentPlayer.myId == 2, 20f), "seat 1's move never ended");
		Assert.Equal(at, pawns[0].currentTileIndex);
		Assert.Equal(21, pawns[1].currentTileIndex);
	}

	/// <summary>Double dice: two dice must make 12 to leave the base; after "one dice", a 6.</summary>
	[Theory]
	[InlineData(false, new[] { 6, 5 }, false)]
	[InlineData(true, new[] { 6 }, true)]
	public void DoubleDiceBaseExit(bool oneDie, int[] faces, bool leaves)
	{
		Hand hand = Flow.ToMainMenu(out GameScene scene);
		Flow.StartGame(hand, "OnDoubleDiceClick");
		CInGameFSM ig = scene.InGame;
		if (oneDie) hand.Do("CSpeedLudoGameHud.OneDiceClick");
		Flow.Roll(hand, faces);
		hand.Wait(0.5f);
		foreach (CPawn pawn in ig.m_lstOfPlayers[0].m_lstOfPawn)
			Assert.Equal(leaves, pawn.m_PawnStatus == CPawn.PawnStatus.Select);
		Assert.Equal(leaves ? 0 : 1, ig.CurrentPlayer.myId);
	}
}
