using System;
using Xunit;

/// <summary>
/// The rules a game against the computer rests on (CPawnMove, CPawn, CDice, CGamePlayState), each
/// in a game started through the menus, with the pawns set on their tiles and the human's roll
/// forced through the dice's own debug buttons (CDice.OneClicked..SixClicked).
/// </summary>
public class RulesTests
{
	[Theory]
	[InlineData(5)]
	[InlineData(6)]
	public void PawnLeavesItsBaseOnlyOnSix(int dice)
	{
		Hand hand = Start(out GameScene scene);
		CPlayer human = Seat(0);
		Flow.Roll(hand, dice);

		if (dice == 6)
		{
			Assert.All(human.m_lstOfPawn, p => Assert.Equal(CPawn.PawnStatus.Select, p.m_PawnStatus));
			hand.Tap("pawn 2");
			Settle(hand);
			CPawn pawn = human.m_lstOfPawn[2];
			Assert.Equal(0, pawn.currentTileIndex);
			Assert.Same(Flow.TileAt(human, 0), pawn.CurrentTile);
			Assert.Equal(1, pawn.globalTileIndex);
			Assert.Equal(0, CInGameFSM.InGameFSM.currentTurnIndex); // the six: another roll
		}
		else
		{
			Settle(hand);
			Assert.Equal(1, CInGameFSM.InGameFSM.currentTurnIndex);
		}
		Assert.Equal(dice == 6 ? 3 : 4, human.m_lstOfPawn.FindAll(p => p.currentTileIndex == -1 && p.CurrentTile == p.HomeTile).Count);
	}

	/// <summary>Along the track, across a side, and through the turn into the home stretch and the centre.</summary>
	[Theory]
	[InlineData(3, 4)]   // 7: the next side's right row
	[InlineData(48, 5)]  // 53: turns at 50 into the own home stretch
	[InlineData(52, 4)]  // 56: the centre
	public void MoveLandsOnTheRightTile(int from, int dice)
	{
		Hand hand = Start(out GameScene scene);
		CPlayer human = Seat(0);
		CPawn pawn = human.m_lstOfPawn[0];
		Flow.Put(pawn, from);
		Flow.Roll(hand, dice); // the only pawn that can move: it moves by itself
		Settle(hand);

		int to = from + dice;
		Assert.Equal(to, pawn.currentTileIndex);
		Assert.Same(Flow.TileAt(human, to), pawn.CurrentTile);
		Assert.Contains(pawn, pawn.CurrentTile.m_lstofPawn);
		Assert.Equal(to <= 50 ? (1 + to) % 52 : 100 + Math.Max(0, to - 52), pawn.globalTileIndex);
		Assert.Equal(to == 56 ? CPawn.PawnTileStatus.Reached : to > 50 ? CPawn.PawnTileStatus.OnSafeTile : CPawn.PawnTileStatus.OnNormalTile, pawn.m_PawnTileStatus);
	}

	[Fact]
	public void MovePastTheFinalTileIsNotOffered()
	{
		Hand hand = Start(out GameScene scene);
		CPlayer human = Seat(0);
		Flow.Put(human.m_lstOfPawn[0], 53);
		Flow.Put(human.m_lstOfPawn[1], 10);
		Flow.Roll(hand, 4);

		Assert.Equal(CPawn.PawnStatus.Idle, human.m_lstOfPawn[0].m_PawnStatus);
		Settle(hand); // pawn 1 is the only move: it is made by itself
		Assert.Equal(53, human.m_lstOfPawn[0].currentTileIndex);
		Assert.Equal(14, human.m_lstOfPawn[1].currentTileIndex);
	}

	/// <summary>A six with one pawn caged and one that can step exactly into the centre: both are offered, neither moves by itself.</summary>
	[Fact]
	public void ExactMoveIntoTheCentreIsOfferedBesideTheCagedPawn()
	{
		Hand hand = Start(out GameScene scene);
		CPlayer human = Seat(0);
		Flow.Put(human.m_lstOfPawn[1], 50);
		Flow.Put(human.m_lstOfPawn[2], 56);
		Flow.Put(human.m_lstOfPawn[3], 56);
		Flow.Roll(hand, 6);
		hand.Wait(1f);

		Assert.Equal(-1, human.m_lstOfPawn[0].currentTileIndex);
		Assert.Equal(50, human.m_lstOfPawn[1].currentTileIndex);
		Assert.Equal(CPawn.PawnStatus.Select, human.m_lstOfPawn[0].m_PawnStatus);
		Assert.Equal(CPawn.PawnStatus.Select, human.m_lstOfPawn[1].m_PawnStatus);
	}

	/// <summary>
	/// The human's pawn lands on the computer's: on a normal square the computer's pawn goes back to
	/// its base and the human rolls again; on a safe square both stay and the turn passes.
	/// </summary>
	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void CaptureOnNormalTileSendsThePawnHomeAndGivesAnotherTurn(bool safeTile)
	{
		Hand hand = Start(out GameScene scene);
		CPlayer human = Seat(0), computer = Seat(1);
		int to = safeTile ? 13 : 12; // global 14 (a start square) or 13
		CPawn mine = human.m_lstOfPawn[0], theirs = computer.m_lstOfPawn[0];
		Flow.Put(mine, to - 3);
		Flow.Put(theirs, to + 26); // the same square on the computer's track (its start is 26 squares on)
		Assert.Same(Flow.TileAt(human, to), theirs.CurrentTile);
		Assert.Equal(safeTile ? CTile.TileType.SafeTile : CTile.TileType.NormalTile, theirs.CurrentTile.m_TileType);
		Flow.Roll(hand, 3);
		Settle(hand);

		Assert.Equal(to, mine.currentTileIndex);
		if (safeTile)
		{
			Assert.Equal(to + 26, theirs.currentTileIndex);
			Assert.Same(mine.CurrentTile, theirs.CurrentTile);
			Assert.Equal(1, CInGameFSM.InGameFSM.currentTurnIndex);
		}
		else
		{
			Assert.Equal(-1, theirs.currentTileIndex);
			Assert.Same(theirs.HomeTile, theirs.CurrentTile);
			Assert.Equal(27, theirs.globalTileIndex);
			Assert.Equal(0, CInGameFSM.InGameFSM.currentTurnIndex);
		}
	}

	/// <summary>
	/// After two sixes in a row the weighted dice (CDice.getDiceNoByProbability and the streak rule
	/// after it) never give a third; the first two are forced through the seat's own weights. The
	/// pawns stand where no face gets a bonus.
	/// </summary>
	[Fact]
	public void DiceNeverGiveAThirdSixInARow()
	{
		Hand hand = Start(out GameScene scene);
		CPlayer human = Seat(0);
		foreach (CPawn p in human.m_lstOfPawn) Flow.Put(p, 1);
		CGameFSM.Instance.selectPawn = false; // the rolls move nothing
		CDice dice = human.m_lstOfdice[0];
		for (int trial = 0; trial < 40; trial++)
		{
			for (int k = 0; k < 2; k++)
			{
				human.diceProbability = new[] { 0, 0, 0, 0, 0, 100 };
				Assert.Equal(6, RollOnce(hand, dice));
			}
			Assert.NotEqual(6, RollOnce(hand, dice));
		}
	}

	/// <summary>
	/// A seat whose last pawn reaches the centre is ranked. Against the computer the game ends when
	/// the human (seat 0) finishes, even with three seats left, or when one seat is left; a computer
	/// seat finishing first in a four-player game is ranked 1 and play goes on.
	/// </summary>
	[Theory]
	[InlineData(false, 1)]
	[InlineData(true, 0)]
	[InlineData(true, 1)]
	public void SeatWithAllPawnsHomeIsRankedAndTheGameEnds(bool fourPlayers, int finisher)
	{
		Hand hand = Start(out GameScene scene, fourPlayers);
		CPlayer seat = Seat(finisher);
		for (int i = 0; i < 3; i++) Flow.Put(seat.m_lstOfPawn[i], 56);
		Flow.Put(seat.m_lstOfPawn[3], 55);
		seat.diceProbability = new[] { 100, 0, 0, 0, 0, 0 };
		Flow.Roll(hand, finisher == 0 ? 1 : 5); // seat 0: the last step; else nothing moves and the turn passes
		Assert.True(Flow.WaitFor(hand, () => seat.winRank != -1, 20f), "never ranked");
		hand.Wait(5f);

		Assert.Equal(1, seat.winRank);
		Assert.Equal(finisher, scene.Fsm.playerWinList[0]);
		bool ends = !fourPlayers || finisher == 0;
		Assert.Equal(ends, scene.Fsm.CurrentState is CResultState);
		if (ends)
		{
			CResultScreenPage page = (CResultScreenPage)scene.UI.GetPagebyID(RI_UIPage.EUIPageId.RESULT_PAGE);
			Assert.Equal(finisher == 0, page.m_NormalWinScreen.activeSelf);
			Assert.Equal(finisher != 0, page.m_NormalLoseScreen.activeSelf);
		}
		else
		{
			Assert.Equal("1", scene.Fsm.winTextLT.text);
			Assert.True(scene.Fsm.winTextLT.transform.parent.gameObject.activeSelf);
			Assert.Equal(3, scene.Fsm.playersRemainingCount);
		}
	}

	/// <summary>A bonus turn dropped because some seat has finished is not carried to the next seat's move.</summary>
	[Fact]
	public void ADroppedBonusTurnIsNotGivenToTheNextSeat()
	{
		Hand hand = Start(out GameScene scene, true);
		foreach (CPawn p in Seat(1).m_lstOfPawn) Flow.Put(p, 56);
		Flow.Put(Seat(0).m_lstOfPawn[0], 55);
		CPawn next = Seat(2).m_lstOfPawn[0];
		Flow.Put(next, 10);
		Seat(2).diceProbability = new[] { 100, 0, 0, 0, 0, 0 };
		Flow.Roll(hand, 1); // into the centre: a bonus, dropped as seat 1 has finished
		Assert.True(Flow.WaitFor(hand, () => CInGameFSM.InGameFSM.currentTurnIndex == 3, 30f), "seat 3 never got the turn");
		Assert.Equal(11, next.currentTileIndex);
	}

	// ---------------------------------------------------------------- helpers

	/// <summary>Main menu → computer menu (2 or 4 players) → the game, until seat 0 may roll; no re-roll offers.</summary>
	static Hand Start(out GameScene scene, bool fourPlayers = false)
	{
		Hand hand = Flow.ToMainMenu(out scene);
		scene.Fsm.DataManager.m_userProfile.m_noOfReroll = 0;
		Flow.StartGame(hand, "OnComputerClick", fourPlayers ? new[] { "CComputerMenuPage.OnFourPlayerClick" } : new string[0]);
		Assert.True(Flow.WaitFor(hand, Flow.MayTapDice, 30f), "seat 0 never got the dice");
		return hand;
	}

	static CPlayer Seat(int n) { return CInGameFSM.InGameFSM.m_lstOfPlayers[n]; }

	/// <summary>One roll of the weighted dice, as a tap starts it; returns the number shown.</summary>
	static int RollOnce(Hand hand, CDice dice)
	{
		dice.ShowNormalDice();
		dice.OnDiceClickExecute(true);
		Assert.True(Flow.WaitFor(hand, () => dice.m_DiceStatus == CDice.DiceStatus.End, 5f), "the dice did not stop");
		return dice.diceNo;
	}

	/// <summary>Until the move is over and someone's next roll is due.</summary>
	static void Settle(Hand hand)
	{
		Assert.True(Flow.WaitFor(hand, () => CInGameFSM.InGameFSM.m_currentInGameState.m_stateEvent == CInGameState.StateEvents.RollDice
			&& !CInGameFSM.InGameFSM.CurrentPlayer.m_bAnyPawnIsMoveing, 10f), "the move did not end");
		hand.Wait(0.1f);
	}
}
