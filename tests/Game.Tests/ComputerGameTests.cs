using System.IO;
using Xunit;

public class ComputerGameTests
{
	/// <summary>
	/// Job 1: from the main menu through the computer menu's buttons into a two-player game; the human
	/// rolls by tapping the dice and moves by tapping a pawn (or the AI plays seat 0 with --auto: no
	/// seat is the person's) until the result page. The profile's match count and XP change and are
	/// saved; OnMenuClick then leads to the level-up page when the XP crossed a level, else to the main menu.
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

		Flow.StartGame(hand, "OnComputerClick", "CComputerMenuPage.OnRedPawnClick", "CComputerMenuPage.OnTwoPlayerClick", "CComputerMenuPage.OnClassicClick");
		Assert.Equal(playAuto ? new int[0] : new[] { 0 }, Flow.PlayToResult(hand, scene));
		Assert.DoesNotContain("ERROR", log.ToString());

		CResultScreenPage page = scene.Page<CResultScreenPage>(RI_UIPage.EUIPageId.RESULT_PAGE);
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
		Assert.Equal("" + (saved.m_Level + 1), page.m_Level.text);

		hand.Do("CResultScreenPage.OnMenuClick");
		hand.Wait(2f);
		if (saved.m_Level > 0)
		{
			Assert.IsType<CLevelUpState>(scene.Fsm.CurrentState);
			hand.Do("CLevelUpPage.CloseLevelUpPage");
			hand.Wait(2f);
		}
		Assert.IsType<CMainMenuState>(scene.Fsm.CurrentState);
		Assert.Equal("" + (saved.m_Level + 1), scene.Page<ELNONEX.CMainMenuPage>(RI_UIPage.EUIPageId.MAIN_MENU_PAGE).m_Level.text);
	}
}
