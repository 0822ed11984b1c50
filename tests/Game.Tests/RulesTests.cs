using System;
using UnityEngine;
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
		Hand hand = ComputerGame.Start(out GameScene scene);
		CPlayer human = ComputerGame.Seat(0);
		Roll(hand, dice);

		if (dice == 6)
		{
			Assert.All(human.m_lstOfPawn, p => Assert.Equal(CPawn.PawnStatus.Select, p.m_PawnStatus));
			hand.Tap("pawn 2");
			Settle(hand);
			CPawn pawn = human.m_lstOfPawn[2];
			Assert.Equal(0, pawn.currentTileIndex);
			Assert.Same(TileAt(human, 0), pawn.CurrentTile);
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
	[InlineData(9, 3)]   // 12: the next side's left row, past its middle square
	[InlineData(48, 5)]  // 53: turns at 50 into the own home stretch
	[InlineData(52, 4)]  // 56: the centre
	public void MoveLandsOnTheRightTile(int from, int dice)
	{
		Hand hand = ComputerGame.Start(out GameScene scene);
		CPlayer human = ComputerGame.Seat(0);
		CPawn pawn = human.m_lstOfPawn[0];
		Put(pawn, from);
		Roll(hand, dice); // the only pawn that can move: it moves by itself
		Settle(hand);

		int to = from + dice;
		Assert.Equal(to, pawn.currentTileIndex);
		Assert.Same(TileAt(human, to), pawn.CurrentTile);
		Assert.Contains(pawn, pawn.CurrentTile.m_lstofPawn);
		Assert.Equal(to <= 50 ? (1 + to) % 52 : 100 + Math.Max(0, to - 52), pawn.globalTileIndex);
		Assert.Equal(to == 56 ? CPawn.PawnTileStatus.Reached : to > 50 ? CPawn.PawnTileStatus.OnSafeTile : CPawn.PawnTileStatus.OnNormalTile, pawn.m_PawnTileStatus);
	}

	[Fact]
	public void MovePastTheFinalTileIsNotOffered()
	{
		Hand hand = ComputerGame.Start(out GameScene scene);
		CPlayer human = ComputerGame.Seat(0);
		Put(human.m_lstOfPawn[0], 53);
		Put(human.m_lstOfPawn[1], 10);
		Roll(hand, 4);

		Assert.Equal(CPawn.PawnStatus.Idle, human.m_lstOfPawn[0].m_PawnStatus);
		Settle(hand); // pawn 1 is the only move: it is made by itself
		Assert.Equal(53, human.m_lstOfPawn[0].currentTileIndex);
		Assert.Equal(14, human.m_lstOfPawn[1].currentTileIndex);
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
		Hand hand = ComputerGame.Start(out GameScene scene);
		CPlayer human = ComputerGame.Seat(0), computer = ComputerGame.Seat(1);
		int to = safeTile ? 13 : 12; // global 14 (a start square) or 13
		CPawn mine = human.m_lstOfPawn[0], theirs = computer.m_lstOfPawn[0];
		Put(mine, to - 3);
		Put(theirs, to + 26); // the same square on the computer's track (its start is 26 squares on)
		Assert.Same(TileAt(human, to), theirs.CurrentTile);
		Assert.Equal(safeTile ? CTile.TileType.SafeTile : CTile.TileType.NormalTile, theirs.CurrentTile.m_TileType);
		Roll(hand, 3);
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

	[Theory]
	[InlineData(5, 1)]
	[InlineData(6, 0)]
	public void SixGivesAnotherTurn(int dice, int nextSeat)
	{
		Hand hand = ComputerGame.Start(out GameScene scene);
		CPlayer human = ComputerGame.Seat(0);
		Put(human.m_lstOfPawn[0], 10);
		Roll(hand, dice);
		if (dice == 6) hand.Tap("pawn 0"); // a six could also bring a pawn out: the human chooses
		Settle(hand);

		Assert.Equal(10 + dice, human.m_lstOfPawn[0].currentTileIndex);
		Assert.Equal(nextSeat, CInGameFSM.InGameFSM.currentTurnIndex);
		Assert.Equal(nextSeat, CInGameFSM.InGameFSM.CurrentPlayer.myId);
	}

	/// <summary>
	/// After two sixes in a row the weighted dice (CDice.getDiceNoByProbability and the streak rule
	/// after it) never give a third; the first two are forced through the seat's own weights. The
	/// pawns stand where no face gets a bonus.
	/// </summary>
	[Fact]
	public void DiceNeverGiveAThirdSixInARow()
	{
		Hand hand = ComputerGame.Start(out GameScene scene);
		CPlayer human = ComputerGame.Seat(0);
		foreach (CPawn p in human.m_lstOfPawn) Put(p, 1);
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
	[InlineData(false, 0)]
	[InlineData(false, 1)]
	[InlineData(true, 0)]
	[InlineData(true, 1)]
	public void SeatWithAllPawnsHomeIsRankedAndTheGameEnds(bool fourPlayers, int finisher)
	{
		Hand hand = ComputerGame.Start(out GameScene scene, fourPlayers);
		CPlayer seat = ComputerGame.Seat(finisher);
		for (int i = 0; i < 3; i++) Put(seat.m_lstOfPawn[i], 56);
		Put(seat.m_lstOfPawn[3], 55);
		seat.diceProbability = new[] { 100, 0, 0, 0, 0, 0 };
		Roll(hand, finisher == 0 ? 1 : 5); // seat 0: the last step; else nothing moves and the turn passes
		Assert.True(ComputerGame.WaitFor(hand, () => seat.winRank != -1, 20f), "never ranked");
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

	// ---------------------------------------------------------------- helpers

	/// <summary>Seat 0 rolls this number through the dice's debug button, until the roll is used.</summary>
	static void Roll(Hand hand, int n)
	{
		CDice dice = ComputerGame.Seat(0).m_lstOfdice[0];
		typeof(CDice).GetMethod(new[] { "", "OneClicked", "TwoClicked", "ThreeClicked", "FourClicked", "FiveClicked", "SixClicked" }[n]).Invoke(dice, null);
		Assert.True(ComputerGame.WaitFor(hand, () => !ComputerGame.HumanMayTapDice() && dice.m_DiceStatus != CDice.DiceStatus.Animating
			&& dice.m_DiceStatus != CDice.DiceStatus.Stop, 5f), "the dice did not stop");
		Assert.Equal(n, dice.diceNo);
	}

	/// <summary>One roll of the weighted dice, as a tap starts it; returns the number shown.</summary>
	static int RollOnce(Hand hand, CDice dice)
	{
		dice.ShowNormalDice();
		dice.OnDiceClickExecute(true);
		Assert.True(ComputerGame.WaitFor(hand, () => dice.m_DiceStatus == CDice.DiceStatus.End, 5f), "the dice did not stop");
		return dice.diceNo;
	}

	/// <summary>Until the move is over and someone's next roll is due.</summary>
	static void Settle(Hand hand)
	{
		Assert.True(ComputerGame.WaitFor(hand, () => CInGameFSM.InGameFSM.m_currentInGameState.m_stateEvent == CInGameState.StateEvents.RollDice
			&& !CInGameFSM.InGameFSM.CurrentPlayer.m_bAnyPawnIsMoveing, 10f), "the move did not end");
		hand.Wait(0.1f);
	}

	/// <summary>
	/// The square at a track index of the seat, read from the board's rows: 0-4 the own left row
	/// from its start, then per side ahead its right row, middle square and left row (13 squares),
	/// 51-55 the own home stretch and 56 the centre.
	/// </summary>
	static CTile TileAt(CPlayer seat, int t)
	{
		CLudoBoardSide side = seat.m_myside;
		if (t <= 4) return side.m_LeftRowTiles[4 - t];
		if (t <= 50)
		{
			int u = t - 5, r = u % 13;
			for (int i = 0; i <= u / 13; i++) side = side.m_NextSide;
			return r <= 5 ? side.m_RightRowTiles[r] : r == 6 ? side.m_MiddleRowTiles[5] : side.m_LeftRowTiles[12 - r];
		}
		return t <= 55 ? side.m_MiddleRowTiles[55 - t] : side.m_MiddleRowTiles[6];
	}

	/// <summary>Sets a pawn on the square at that track index, as the steps of CPawn.OnReach leave it.</summary>
	static void Put(CPawn pawn, int t)
	{
		CTile tile = TileAt(pawn.m_player != null ? pawn.m_player : Owner(pawn), t);
		pawn.CurrentTile.RemovePawnFromList(pawn);
		pawn.CurrentTile = tile;
		tile.AddPawnToList(pawn);
		pawn.currentTileIndex = t;
		pawn.globalTileIndex = t <= 50 ? (pawn.initialGlobalTileIndexVal + t) % 52 : 100 + Math.Max(0, t - 52);
		pawn.m_PawnTileStatus = tile.m_TileType == CTile.TileType.FinalTile ? CPawn.PawnTileStatus.Reached
			: tile.m_TileType == CTile.TileType.SafeTile ? CPawn.PawnTileStatus.OnSafeTile : CPawn.PawnTileStatus.OnNormalTile;
		pawn.transform.position = new Vector3(tile.transform.position.x, tile.transform.position.y, 15f);
		tile.setPawnScaleAndPosition();
	}

	static CPlayer Owner(CPawn pawn)
	{
		foreach (CPlayer p in CInGameFSM.InGameFSM.m_lstOfPlayers) if (p.m_lstOfPawn.Contains(pawn)) return p;
		return null;
	}
}
