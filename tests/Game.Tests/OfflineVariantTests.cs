using System;
using System.Collections.Generic;
using UnityEngine;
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
		StartLocal(hand, "CLocalPlayerMenuPage.OnThreePlayerClick", "CLocalPlayerMenuPage.YellowClick 0");
		CInGameFSM ig = scene.InGame;
		Assert.Equal(3, ig.m_lstOfPlayers.Count);
		Assert.Equal(CPlayer.PawnColor.Yellow, ig.m_lstOfPlayers[0].m_PawnColor);

		HashSet<int> rolledByHand = new HashSet<int>();
		while (!(scene.Fsm.CurrentState is CResultState) && hand.Clock < 3000f)
		{
			if (IsWaitingForRoll(ig)) { Assert.True(ig.IsLocalPlayerTurn); rolledByHand.Add(ig.CurrentPlayer.myId); }
			PlayTurn(hand, ig);
		}
		hand.Wait(1f);

		Assert.Equal(new HashSet<int> { 0, 1, 2 }, rolledByHand);
		CResultScreenPage result = (CResultScreenPage)Page(scene, RI_UIPage.EUIPageId.RESULT_PAGE);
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
		StartComputer(hand, speed: true);
		Assert.True(scene.Fsm.speedLudoIsOn);
		Assert.True(Page(scene, RI_UIPage.EUIPageId.SPEED_LUDO_POPUP_PAGE).Active);
		hand.Do("CSpeedLudoPopUpPage.OnOKClick");
		Assert.False(Page(scene, RI_UIPage.EUIPageId.SPEED_LUDO_POPUP_PAGE).Active);

		hand = Flow.Restart(out scene);
		StartComputer(hand, speed: true);
		Assert.False(Page(scene, RI_UIPage.EUIPageId.SPEED_LUDO_POPUP_PAGE).Active);

		hand = Flow.Restart(out scene);
		StartLocal(hand, "CLocalPlayerMenuPage.OnSpeedLudoClick");
		Assert.True(scene.Fsm.speedLudoIsOn);
		Assert.True(Page(scene, RI_UIPage.EUIPageId.SPEED_LUDO_POPUP_PAGE).Active);
	}

	/// <summary>Job 6: double dice, both dice shared by the seats; one or two dice from the HUD;
	/// a double six takes a pawn out of the base.</summary>
	[Fact]
	public void DoubleDiceLeavesTheBaseOnTwelve()
	{
		Hand hand = Flow.ToMainMenu(out GameScene scene);
		StartDoubleDice(hand);
		CInGameFSM ig = scene.InGame;
		Assert.True(Page(scene, RI_UIPage.EUIPageId.SPEEDLUDO_GAME_HUD).Active);
		Assert.Equal(2, ig.CurrentPlayer.m_lstOfdice.Count);
		Assert.Same(ig.m_lstOfPlayers[0].m_lstOfdice[1], ig.m_lstOfPlayers[1].m_lstOfdice[1]);

		hand.Do("CSpeedLudoGameHud.OneDiceClick");
		Assert.Equal(6, ig.m_NumberToMoveFromCage);
		Assert.False(ig.CurrentPlayer.m_lstOfdice[1].m_Active);
		hand.Do("CSpeedLudoGameHud.TwoDiceClick");
		Assert.Equal(12, ig.m_NumberToMoveFromCage);
		Assert.True(ig.CurrentPlayer.m_lstOfdice[1].m_Active);

		Roll(hand, ig, 6, 6);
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
		StartComputer(hand, speed: false);
		CInGameFSM ig = scene.InGame;
		RI_UIPage offer = Page(scene, RI_UIPage.EUIPageId.SKIPCURRENTDICEROLL_PAGE);

		Roll(hand, ig, 3);                        // nothing can leave the base
		Assert.True(offer.Active);
		hand.Wait(2f);
		Assert.False(offer.Active);
		Assert.Equal(rerolls, profile.m_noOfReroll);

		while (!(IsWaitingForRoll(ig) && ig.CurrentPlayer.myId == 0) && hand.Clock < 200f) hand.Step(); // the computer's turn
		Roll(hand, ig, 3);
		Assert.True(offer.Active);
		hand.Do("CSkipCurrentDiceRollPage.OnGetAnotherChance");
		hand.Wait(1f);
		Assert.False(offer.Active);
		Assert.Equal(rerolls - 1, profile.m_noOfReroll);
		Assert.True(IsWaitingForRoll(ig));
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
		StartLocal(hand, "CLocalPlayerMenuPage.OnThreePlayerClick");
		CInGameFSM ig = scene.InGame;
		CInGameHUDPage hud = (CInGameHUDPage)Page(scene, RI_UIPage.EUIPageId.IN_GAME_HUD_PAGE);
		Assert.True(hud.m_RemoveLocalPlayer.activeSelf);

		hand.Do("CInGameHUDPage.OnRemovePlayerClick");
		CRemoveLocalPlayer list = (CRemoveLocalPlayer)Page(scene, RI_UIPage.EUIPageId.REMOVE_LOCAL_PLAYER);
		CRemoveLocalPlayerPopUp ask = (CRemoveLocalPlayerPopUp)Page(scene, RI_UIPage.EUIPageId.REMOVE_LOCAL_PLAYER_POPUP);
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
			if (IsWaitingForRoll(ig) && (seats.Count == 0 || seats[seats.Count - 1] != ig.CurrentPlayer.myId)) seats.Add(ig.CurrentPlayer.myId);
			hand.Step();                           // nobody plays: the timer passes each turn
		}
		Assert.Equal(new[] { 0, 2, 0, 2 }, seats);
	}

	/// <summary>Job 30: pause stops the game (turn timer, board animation); the music and sound
	/// switches and the rules page answer; back resumes the timer where it stopped.</summary>
	[Fact]
	public void PauseStopsTheGameAndBackResumesIt()
	{
		Hand hand = Flow.ToMainMenu(out GameScene scene);
		StartLocal(hand);
		CInGameFSM ig = scene.InGame;
		CSkipTimer timer = (CSkipTimer)Page(scene, RI_UIPage.EUIPageId.SKIPTIMER_PAGE);
		hand.Wait(6f);
		hand.Do("CInGameHUDPage.OnPauseClick");
		CPauseMenuPage pause = (CPauseMenuPage)Page(scene, RI_UIPage.EUIPageId.PAUSE_PAGE);
		Assert.True(pause.Active);
		float left = timer.m_skipTime;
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
		Assert.True(Page(scene, RI_UIPage.EUIPageId.RULEMENU_PAGE).Active);
		hand.Do("CRuleMenuPage.OnBackClick");
		hand.Wait(1f);
		Assert.True(pause.Active);
		Assert.True(GameSettings.pauseGame);

		hand.Do("CPauseMenuPage.OnBackClick");
		hand.Wait(1f);
		Assert.False(pause.Active);
		Assert.True(ig.m_gameplayState.board.m_Animator.enabled);
		Assert.Equal(0, ig.CurrentPlayer.myId);
		hand.Wait(left);                          // the rest of the turn's time, not a new 10 s
		Assert.Equal(1, ig.CurrentPlayer.myId);
	}

	/// <summary>Job 27: in a local game an idle seat loses its turn after the skip timer's time.</summary>
	[Fact]
	public void IdleLocalSeatLosesItsTurn()
	{
		Hand hand = Flow.ToMainMenu(out GameScene scene);
		StartLocal(hand);
		CInGameFSM ig = scene.InGame;
		CSkipTimer timer = (CSkipTimer)Page(scene, RI_UIPage.EUIPageId.SKIPTIMER_PAGE);
		Assert.True(timer.Active);
		Assert.Equal(0, ig.CurrentPlayer.myId);
		hand.Wait(timer.m_totalTime - 1f);
		Assert.Equal(0, ig.CurrentPlayer.myId);
		hand.Wait(1.5f);
		Assert.Equal(1, ig.CurrentPlayer.myId);
		Assert.True(IsWaitingForRoll(ig) || ig.m_currentInGameState.m_stateEvent == CInGameState.StateEvents.RollDice);
	}

	// ---------------------------------------------------------------- rules

	/// <summary>Speed ludo ends on the first pawn home; the classic game goes on.</summary>
	[Theory]
	[InlineData(true)]
	[InlineData(false)]
	public void FirstPawnHomeEndsOnlySpeedLudo(bool speed)
	{
		Hand hand = Flow.ToMainMenu(out GameScene scene);
		StartComputer(hand, speed);
		if (speed) hand.Do("CSpeedLudoPopUpPage.OnOKClick");
		CInGameFSM ig = scene.InGame;
		CPawn pawn = ig.m_lstOfPlayers[0].m_lstOfPawn[0];
		Seat(pawn, 55);
		Roll(hand, ig, 1);
		hand.Wait(2f);                            // the re-roll offer runs out, the pawn moves alone
		for (int i = 0; i < 120 && pawn.currentTileIndex != 56; i++) { if (pawn.m_PawnStatus == CPawn.PawnStatus.Select) hand.Tap("pawn 0"); hand.Step(); }
		Assert.Equal(56, pawn.currentTileIndex);
		hand.Wait(6f);
		Assert.Equal(speed, scene.Fsm.CurrentState is CResultState);
		Assert.Equal(speed, Page(scene, RI_UIPage.EUIPageId.RESULT_PAGE).Active);
		if (speed) Assert.Equal(0, scene.Fsm.playerWinList[0]);
	}

	/// <summary>Double dice: two dice must make 12 to leave the base; after "one dice", a 6.</summary>
	[Theory]
	[InlineData(false, new[] { 6, 5 }, false)]
	[InlineData(true, new[] { 6 }, true)]
	public void DoubleDiceBaseExit(bool oneDie, int[] faces, bool leaves)
	{
		Hand hand = Flow.ToMainMenu(out GameScene scene);
		StartDoubleDice(hand);
		CInGameFSM ig = scene.InGame;
		if (oneDie) hand.Do("CSpeedLudoGameHud.OneDiceClick");
		Roll(hand, ig, faces);
		hand.Wait(0.5f);
		foreach (CPawn pawn in ig.m_lstOfPlayers[0].m_lstOfPawn)
			Assert.Equal(leaves, pawn.m_PawnStatus == CPawn.PawnStatus.Select);
		Assert.Equal(leaves ? 0 : 1, ig.CurrentPlayer.myId);
	}

	// ---------------------------------------------------------------- helpers

	static RI_UIPage Page(GameScene scene, RI_UIPage.EUIPageId id) { return scene.UI.GetPagebyID(id); }

	static void StartLocal(Hand hand, params string[] choices)
	{
		hand.Do("CMainMenuPage.OnLocalMultiPlayerClick");
		hand.Wait(2f);
		foreach (string c in choices) hand.Do(c);
		hand.Do("CLocalPlayerMenuPage.OnNextClick");
		hand.Wait(4f);
	}

	static void StartComputer(Hand hand, bool speed)
	{
		hand.Do("CMainMenuPage.OnComputerClick");
		hand.Wait(2f);
		if (speed) hand.Do("CComputerMenuPage.OnSpeedLudoClick");
		hand.Do("CComputerMenuPage.OnNextClick");
		hand.Wait(4f);
	}

	static void StartDoubleDice(Hand hand)
	{
		hand.Do("CMainMenuPage.OnDoubleDiceClick");
		hand.Wait(2f);
		hand.Do("CDoubleDiceMenuPage.OnNextClick");
		hand.Wait(4f);
	}

	static bool IsWaitingForRoll(CInGameFSM ig)
	{
		return ig.m_currentInGameState != null && ig.m_currentInGameState.m_stateEvent == CInGameState.StateEvents.RollDice
			&& ig.CurrentPlayer.m_lstOfdice[0].m_DiceStatus == CDice.DiceStatus.Idle;
	}

	/// <summary>A person's hand: tap the dice when it waits, else the first pawn that may move.</summary>
	static void PlayTurn(Hand hand, CInGameFSM ig)
	{
		if (IsWaitingForRoll(ig)) { hand.Tap("dice"); return; }
		if (ig.m_currentInGameState.m_stateEvent == CInGameState.StateEvents.MovePawn && !ig.CurrentPlayer.m_bAnyPawnIsMoveing)
			for (int n = 0; n < ig.CurrentPlayer.m_lstOfPawn.Count; n++)
				if (ig.CurrentPlayer.m_lstOfPawn[n].m_PawnStatus == CPawn.PawnStatus.Select) { hand.Tap("pawn " + n); return; }
		hand.Step();
	}

	static readonly string[] FaceButtons = { null, "OneClicked", "TwoClicked", "ThreeClicked", "FourClicked", "FiveClicked", "SixClicked" };

	/// <summary>Waits for the seat's roll, then rolls its active dice with the dice's own face
	/// buttons (a value for the local player's roll) and lets the roll end.</summary>
	static void Roll(Hand hand, CInGameFSM ig, params int[] faces)
	{
		for (int i = 0; i < 300 && !IsWaitingForRoll(ig); i++) hand.Step();
		Assert.True(IsWaitingForRoll(ig));
		for (int d = 0; d < faces.Length; d++)
			typeof(CDice).GetMethod(FaceButtons[faces[d]]).Invoke(ig.CurrentPlayer.m_lstOfdice[d], null);
		CPlayer seat = ig.CurrentPlayer;
		for (int i = 0; i < 300 && ig.CurrentPlayer == seat && ig.m_currentInGameState.m_stateEvent == CInGameState.StateEvents.RollDice; i++) hand.Step();
	}

	/// <summary>Puts a pawn on its own path's tile at that index, by the board's links.</summary>
	static void Seat(CPawn pawn, int index)
	{
		CTile tile = pawn.CurrentTile;
		tile.RemovePawnFromList(pawn);
		for (int i = pawn.currentTileIndex; i < index; i++)
			tile = (i == 50 ? tile.TurnTile : tile.NextTile).GetComponent<CTile>();
		pawn.globalTileIndex = index > 50 ? 100 + index - 52 : (pawn.globalTileIndex + index) % 52;
		pawn.currentTileIndex = index;
		pawn.CurrentTile = tile;
		pawn.m_PawnTileStatus = tile.m_TileType == CTile.TileType.SafeTile ? CPawn.PawnTileStatus.OnSafeTile : CPawn.PawnTileStatus.OnNormalTile;
		tile.AddPawnToList(pawn);
	}
}
