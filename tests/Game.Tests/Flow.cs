using System;
using System.IO;
using UnityEngine;

/// <summary>Starts the game's scene as the host does, in a fresh data folder, and walks it to the main menu.</summary>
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

	/// <summary>A new start on the data folder already set (what a relaunch of the app sees).</summary>
	public static Hand Restart(out GameScene scene, bool playAuto = false)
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
		if (scene.UI.GetPagebyID(RI_UIPage.EUIPageId.DAILYBONUSMENU_PAGE).Active)
			hand.Do("CDailyBonusMenuPage.CloseDBPage");
		hand.Wait(1f);
		return hand;
	}
}
