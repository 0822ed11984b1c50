using System;
using System.IO;
using UnityEngine;
using Xunit;

public class ComputerGameTests
{
	/// <summary>
	/// Job 1: from the main menu through the computer menu's buttons into a two-player game; the human
	/// rolls by tapping the dice and moves by tapping a pawn (or the AI plays seat 0 with --auto) until
	/// the result page. The profile's match count and XP change and are saved; OnMenuClick then leads
	/// to the level-up page when the XP crossed a level, else to the main menu.
	/// </summary>
	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void GameAgainstComputerPlaysToResultAndSavesProfile(bool playAuto)
	{
		Flow.ToMainMenu(out GameScene scene, playAuto);
		StringWriter log = new StringWriter();
		Hand hand = new Hand(scene, log);
		CPlayerProfile profile = scene.Fsm.DataManager.m_userProfile;
		profile.m_XP = 95; // 5 short of level 1
		int matches = profile.m_ComputerMatchs_CL;

		hand.Do("CMainMenuPage.OnComputerClick");
		hand.Wait(2f);
		hand.Do("CComputerMenuPage.OnRedPawnClick");
		hand.Do("CComputerMenuPage.OnTwoPlayerClick");
		hand.Do("CComputerMenuPage.OnClassicClick");
		hand.Do("CComputerMenuPage.OnNextClick");
		int taps = 0;
		Assert.True(ComputerGame.WaitFor(hand, () =>
		{
			if (!playAuto && ComputerGame.HumanMayTapDice()) { hand.Tap("dice"); taps++; }
			int pawn = ComputerGame.HumanMayTapPawn();
			if (!playAuto && pawn >= 0) { hand.Tap("pawn " + pawn); taps++; }
			return scene.Fsm.CurrentState is CResultState;
		}, 1500f), "no result page");
		Assert.DoesNotContain("ERROR", log.ToString());
		Assert.Equal(playAuto, taps == 0);

		CResultScreenPage page = (CResultScreenPage)scene.UI.GetPagebyID(RI_UIPage.EUIPageId.RESULT_PAGE);
		Assert.True(page.Active);
		bool won = scene.Fsm.playerWinList[0] == 0;
		Assert.Equal(won, page.m_NormalWinScreen.activeSelf);
		Assert.Equal(!won, page.m_NormalLoseScreen.activeSelf);
		// XP counts only on the local player's turns (each pawn home, a win, a capture); with --auto no
		// seat is local, so it stays 0.
		int xp = GameSettings.CurrentMatchXP;
		CModeXPData rates = scene.Fsm.DataManager.LevelProgesion.ListOfMode.Find(m => m.GameMode == CGameFSM.EGameMode.COMPUTER);
		if (playAuto) Assert.Equal(0, xp);
		else Assert.True(won ? xp >= 4 * rates.PawnHomeXP + rates.WinXP : xp > 0, "match XP " + xp);
		Assert.Equal("" + xp, page.WIN_Mode_XPText.text);

		CPlayerProfile saved = new CPlayerProfile();
		SerializedSave.Load("PlayerProfile", ref saved);
		Assert.Equal(matches + 1, saved.m_ComputerMatchs_CL);
		Assert.Equal(95 + xp, saved.m_XP);
		Assert.Equal(95 + xp >= 100 ? 1 : 0, saved.m_Level);
		Assert.Equal("" + saved.m_Level, page.m_Level.text);

		hand.Do("CResultScreenPage.OnMenuClick");
		hand.Wait(2f);
		if (saved.m_Level > 0)
		{
			Assert.IsType<CLevelUpState>(scene.Fsm.CurrentState);
			hand.Do("CLevelUpPage.CloseLevelUpPage");
			hand.Wait(2f);
		}
		Assert.IsType<CMainMenuState>(scene.Fsm.CurrentState);
		Assert.Equal("" + (saved.m_Level + 1), ((ELNONEX.CMainMenuPage)scene.UI.GetPagebyID(RI_UIPage.EUIPageId.MAIN_MENU_PAGE)).m_Level.text);
	}
}

/// <summary>Small helpers for games against the computer, used by these tests and RulesTests.</summary>
public static class ComputerGame
{
	/// <summary>Main menu → computer menu (2 or 4 players) → the game, until seat 0 may roll.</summary>
	public static Hand Start(out GameScene scene, bool fourPlayers = false)
	{
		Hand hand = Flow.ToMainMenu(out scene);
		scene.Fsm.DataManager.m_userProfile.m_noOfReroll = 0; // no re-roll offer after each roll
		hand.Do("CMainMenuPage.OnComputerClick");
		hand.Wait(2f);
		if (fourPlayers) hand.Do("CComputerMenuPage.OnFourPlayerClick");
		hand.Do("CComputerMenuPage.OnNextClick");
		Assert.True(WaitFor(hand, HumanMayTapDice, 30f), "seat 0 never got the dice");
		return hand;
	}

	public static CPlayer Seat(int n) { return CInGameFSM.InGameFSM.m_lstOfPlayers[n]; }

	static CInGameState.StateEvents Step()
	{
		CInGameFSM ig = CInGameFSM.InGameFSM;
		return !(CGameFSM.Instance.CurrentState is CGamePlayState) || ig.m_currentInGameState == null || ig.CurrentPlayer == null
			? CInGameState.StateEvents.None : ig.m_currentInGameState.m_stateEvent;
	}

	/// <summary>Seat 0's turn, waiting for the dice tap.</summary>
	public static bool HumanMayTapDice()
	{
		CInGameFSM ig = CInGameFSM.InGameFSM;
		return Step() == CInGameState.StateEvents.RollDice && ig.CurrentPlayer.myId == 0 && CGameFSM.Instance.selectPawn
			&& ig.CurrentPlayer.m_lstOfdice[0].m_DiceStatus == CDice.DiceStatus.Idle;
	}

	/// <summary>The first pawn seat 0 may move now (waiting for a tap), or -1.</summary>
	public static int HumanMayTapPawn()
	{
		CInGameFSM ig = CInGameFSM.InGameFSM;
		CInGameState.StateEvents s = Step();
		if ((s != CInGameState.StateEvents.MovePawn && s != CInGameState.StateEvents.SkipCurrentRollDice)
			|| ig.CurrentPlayer.myId != 0 || !CGameFSM.Instance.selectPawn || ig.CurrentPlayer.m_bAnyPawnIsMoveing
			|| ig.CurrentPlayer.m_lstOfdice[0].m_DiceStatus != CDice.DiceStatus.End) return -1;
		for (int i = 0; i < ig.CurrentPlayer.m_lstOfPawn.Count; i++)
			if (ig.CurrentPlayer.m_lstOfPawn[i].m_PawnStatus == CPawn.PawnStatus.Select) return i;
		return -1;
	}

	/// <summary>Runs frames until the condition holds (checked before each frame) or the time is up.</summary>
	public static bool WaitFor(Hand hand, Func<bool> done, float seconds)
	{
		for (float t = 0; t < seconds; t += Hand.Dt)
		{
			if (done()) return true;
			hand.Step();
		}
		return done();
	}
}
