using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>The tests' shared steps: a start in a fresh data folder, the menus into a game, a person's taps in it.</summary>
public static class Flow
{
	public static string NewDataPath()
	{
		string dir = Path.Combine(Path.GetTempPath(), "ludo-test-" + Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(dir);
		Environment.SetEnvironmentVariable("GAME_DATA_PATH", dir);
		return dir;
	}

	/// <summary>A first run in a fresh data folder: splash, English on the language page, daily bonus closed.</summary>
	public static Hand ToMainMenu(out GameScene scene, bool playAuto = false)
	{
		NewDataPath();
		return Restart(out scene, playAuto);
	}

	/// <summary>A new start on the data folder already set (what a relaunch of the app sees), the daily bonus closed.</summary>
	public static Hand Restart(out GameScene scene, bool playAuto = false)
	{
		Hand hand = Launch(out scene, playAuto);
		if (scene.Page(RI_UIPage.EUIPageId.DAILYBONUSMENU_PAGE).Active)
			hand.Do("CDailyBonusMenuPage.CloseDBPage");
		hand.Wait(1f);
		return hand;
	}

	/// <summary>A start up to the main menu (English on a first run's language page), the daily bonus left as the game shows it.</summary>
	public static Hand Launch(out GameScene scene, bool playAuto = false)
	{
		scene = GameScene.Build(playAuto);
		Hand hand = new Hand(scene, TextWriter.Null);
		hand.Wait(3f);
		if (scene.Fsm.CurrentState is CLanguageSelectionMenuState)
		{
			hand.Do("CLanguageSelectionPage.OnEnglishClick");
			hand.Do("CLanguageSelectionPage.OnOkClick");
		}
		hand.Wait(2f);
		return hand;
	}

	public static RI_UIPage Page(this GameScene scene, RI_UIPage.EUIPageId id) { return scene.UI.GetPagebyID(id); }

	public static T Page<T>(this GameScene scene, RI_UIPage.EUIPageId id) where T : RI_UIPage { return (T)scene.UI.GetPagebyID(id); }

	/// <summary>What the game prints (Debug.Log, Application.OpenURL, the share sheet) while the action runs.</summary>
	public static string Printed(Action action)
	{
		TextWriter old = Console.Out;
		StringWriter w = new StringWriter();
		Console.SetOut(w);
		try { action(); }
		finally { Console.SetOut(old); }
		return w.ToString();
	}

	static readonly Dictionary<string, string> ModeMenus = new Dictionary<string, string> {
		{ "OnComputerClick", "CComputerMenuPage" }, { "OnLocalMultiPlayerClick", "CLocalPlayerMenuPage" }, { "OnDoubleDiceClick", "CDoubleDiceMenuPage" } };

	/// <summary>Main menu → the mode's menu, its choices, Next → the game's first seconds.</summary>
	public static void StartGame(Hand hand, string mainMenuButton, params string[] choices)
	{
		hand.Do("CMainMenuPage." + mainMenuButton);
		hand.Wait(2f);
		foreach (string c in choices) hand.Do(c);
		hand.Do(ModeMenus[mainMenuButton] + ".OnNextClick");
		hand.Wait(4f);
	}

	static CInGameState.StateEvents Step()
	{
		CInGameFSM ig = CInGameFSM.InGameFSM;
		return !(CGameFSM.Instance.CurrentState is CGamePlayState) || ig.m_currentInGameState == null || ig.CurrentPlayer == null
			? CInGameState.StateEvents.None : ig.m_currentInGameState.m_stateEvent;
	}

	static bool WaitsForRoll()
	{
		return Step() == CInGameState.StateEvents.RollDice && CInGameFSM.InGameFSM.CurrentPlayer.m_lstOfdice[0].m_DiceStatus == CDice.DiceStatus.Idle;
	}

	/// <summary>A local seat's turn, waiting for the dice tap.</summary>
	public static bool MayTapDice()
	{
		return WaitsForRoll() && CInGameFSM.InGameFSM.IsLocalPlayerTurn && CGameFSM.Instance.selectPawn;
	}

	/// <summary>The first pawn a local seat may move now (waiting for a tap), or -1.</summary>
	public static int MayTapPawn()
	{
		CInGameFSM ig = CInGameFSM.InGameFSM;
		CInGameState.StateEvents s = Step();
		if ((s != CInGameState.StateEvents.MovePawn && s != CInGameState.StateEvents.SkipCurrentRollDice)
			|| !ig.IsLocalPlayerTurn || !CGameFSM.Instance.selectPawn || ig.CurrentPlayer.m_bAnyPawnIsMoveing
			|| ig.CurrentPlayer.m_lstOfdice[0].m_DiceStatus != CDice.DiceStatus.End) return -1;
		return ig.CurrentPlayer.m_lstOfPawn.FindIndex(p => p.m_PawnStatus == CPawn.PawnStatus.Select);
	}

	/// <summary>A person taps the dice and a pawn for each local seat whenever it may, until the result page; returns the seats that rolled.</summary>
	public static HashSet<int> PlayToResult(Hand hand, GameScene scene)
	{
		HashSet<int> rolled = new HashSet<int>();
		Assert.True(WaitFor(hand, () =>
		{
			if (MayTapDice()) { rolled.Add(CInGameFSM.InGameFSM.CurrentPlayer.myId); hand.Tap("dice"); }
			int pawn = MayTapPawn();
			if (pawn >= 0) hand.Tap("pawn " + pawn);
			return scene.Fsm.CurrentState is CResultState;
		}, 3000f), "no result page");
		return rolled;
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

	static readonly string[] FaceButtons = { null, "OneClicked", "TwoClicked", "ThreeClicked", "FourClicked", "FiveClicked", "SixClicked" };

	/// <summary>Waits for the seat's roll, rolls its dice to these faces through the dice's own debug
	/// buttons (CDice.OneClicked..SixClicked) and lets the roll end.</summary>
	public static void Roll(Hand hand, params int[] faces)
	{
		Assert.True(WaitFor(hand, WaitsForRoll, 10f), "no roll due");
		CPlayer seat = CInGameFSM.InGameFSM.CurrentPlayer;
		for (int d = 0; d < faces.Length; d++)
			typeof(CDice).GetMethod(FaceButtons[faces[d]]).Invoke(seat.m_lstOfdice[d], null);
		WaitFor(hand, () => CInGameFSM.InGameFSM.CurrentPlayer != seat || Step() != CInGameState.StateEvents.RollDice, 10f);
	}

	/// <summary>
	/// The square at a track index of the seat, read from the board's rows: 0-4 the own left row
	/// from its start, then per side ahead its right row, middle square and left row (13 squares),
	/// 51-55 the own home stretch and 56 the centre.
	/// </summary>
	public static CTile TileAt(CPlayer seat, int t)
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

	/// <summary>Sets a pawn of the seat on the square at that track index, as the steps of CPawn.OnReach leave it.</summary>
	public static void Put(CPawn pawn, int t)
	{
		CTile tile = TileAt(CInGameFSM.InGameFSM.m_lstOfPlayers.Find(p => p.m_lstOfPawn.Contains(pawn)), t);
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
}
