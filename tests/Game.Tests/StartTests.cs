using System.IO;
using Xunit;

public class StartTests
{
	/// <summary>
	/// A first run: splash, the language screen (English chosen through its page's buttons), then the
	/// main menu showing the player's name, level and coins from the data manager's profile.
	/// </summary>
	[Fact]
	public void FirstRunReachesMainMenuWithTheProfile()
	{
		Flow.NewDataPath();
		GameScene scene = GameScene.Build();
		Hand hand = new Hand(scene, TextWriter.Null);
		hand.Wait(4f);

		Assert.IsType<CLanguageSelectionMenuState>(scene.Fsm.CurrentState);
		CLanguageSelectionPage language = scene.Page<CLanguageSelectionPage>(RI_UIPage.EUIPageId.LANGUAGE_SELECTION_PAGE);
		Assert.True(language.Active);
		language.OnEnglishClick();
		language.OnOkClick();
		hand.Wait(2f);

		Assert.IsType<CMainMenuState>(scene.Fsm.CurrentState);
		ELNONEX.CMainMenuPage menu = scene.Page<ELNONEX.CMainMenuPage>(RI_UIPage.EUIPageId.MAIN_MENU_PAGE);
		Assert.True(menu.Active);
		CPlayerProfile profile = scene.Fsm.DataManager.m_userProfile;
		Assert.False(string.IsNullOrEmpty(menu.m_PlayerName.text));
		Assert.Equal(profile.GetPlayerName(profile.m_strPlayerName), menu.m_PlayerName.text);
		Assert.Equal("" + (profile.m_Level + 1), menu.m_Level.text);
		Assert.Equal("" + profile.m_Coins, menu.m_Coins.text);
		Assert.False(menu.ChangePage); // its entry animation ended: the buttons answer
	}
}
