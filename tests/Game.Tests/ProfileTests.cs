using CodeStage.AntiCheat.ObscuredTypes;
using com.shephertz.app42.paas.sdk.csharp;
using UnityEngine;
using Xunit;

/// <summary>Jobs 9-13: the profile page, edit profile, sign-in and sign-out, the login bonus, restore profile.</summary>
public class ProfileTests
{
	/// <summary>The main menu's FB icon, then the login page's log-in button; the answer comes on a later frame.</summary>
	static void LogIn(Hand hand)
	{
		hand.Do("CMainMenuPage.ShowFBPage");
		hand.Wait(0.2f);
		hand.Do("CFBBonusScreenPage.OnLogInClick");
		hand.Wait(0.5f);
	}

	/// <summary>Job 9: the profile button shows coins, level, XP and the per-mode wins and losses of the profile.</summary>
	[Fact]
	public void ProfilePageShowsTheProfilesCountsPerMode()
	{
		Hand hand = Flow.ToMainMenu(out GameScene scene);
		CPlayerProfile p = scene.Fsm.DataManager.m_userProfile;
		p.m_Coins = 1234; p.m_Level = 2; p.m_XP = 300;
		p.m_ComputerMatchs_CL = 5; p.m_ComputerMatchs_CL_Win = 3;
		p.m_ComputerMatchs_SL = 4; p.m_ComputerMatchs_SL_Win = 1;
		p.m_MultiPlayerMatchs_CL = 6; p.m_MultiPlayerMatchs_CL_Win = 2;
		p.m_PlayWithFriendsMatchs_SL = 2; p.m_PlayWithFriendsMatchs_SL_Win = 2;

		hand.Do("CMainMenuPage.OnProfilePageClick");
		hand.Wait(1f);

		Assert.IsType<CProfileState>(scene.Fsm.CurrentState);
		CPlayerProfileMenuPage page = scene.Page<CPlayerProfileMenuPage>(RI_UIPage.EUIPageId.PROFILE_PAGE);
		Assert.True(page.Active);
		Assert.Equal("1234", page.m_PlayerCoin.text);
		Assert.Equal("3", page.m_LevelText.text);
		Assert.Equal("300/450", page.m_PlayerXP.text); // ListOfLevel[2].XP in data/LevelProgression.json
		Assert.Equal(("3", "2"), (page.m_VSComputerWonText.text, page.m_VSComputerLoseText.text));
		Assert.Equal(("1", "3"), (page.m_VSComputerWon_SL_Text.text, page.m_VSComputerLose_SL_Text.text));
		Assert.Equal(("2", "4"), (page.m_VSMultiplayerWonText.text, page.m_VSMultiplayerloseText.text));
		Assert.Equal(("2", "0"), (page.m_VSFriendWon_SL_Text.text, page.m_VSFriendLose_SL_Text.text));
		Assert.Equal("8", page.m_GamesWonText.text);
		Assert.EndsWith(" 9", page.m_TotalLoseText.text);
	}

	/// <summary>Job 10: edit profile, pick avatar 3, save: the profile page shows it, and so does a new start.</summary>
	[Fact]
	public void ChosenAvatarIsSavedAndShownAfterRestart()
	{
		Hand hand = Flow.ToMainMenu(out GameScene scene);
		hand.Do("CMainMenuPage.OnProfilePageClick");
		hand.Wait(1f);
		hand.Do("CPlayerProfileMenuPage.OnEditProf");
		hand.Wait(1f);
		CEditProfileMenuPage edit = scene.Page<CEditProfileMenuPage>(RI_UIPage.EUIPageId.EDITPROFILEMENU_PAGE);
		Assert.True(edit.Active);
		Assert.Equal(scene.Fsm.m_lstOfAvatar.Count, edit.m_AllAvatars.Count);

		edit.m_AllAvatars[3].GetComponent<CProfDislaypic>().OnAvatarPicClick(); // the fourth avatar's button
		hand.Do("CEditProfileMenuPage.OnSaveProfile");
		hand.Wait(1f);
		Assert.IsType<CProfileState>(scene.Fsm.CurrentState);
		Assert.Same(scene.Fsm.m_lstOfAvatar[3], scene.Page<CPlayerProfileMenuPage>(RI_UIPage.EUIPageId.PROFILE_PAGE).m_ProfilePic.sprite);

		Flow.Restart(out scene);
		Assert.Equal(3, scene.Fsm.DataManager.m_userProfile.m_ProfilePictureID);
		ELNONEX.CMainMenuPage menu = scene.Page<ELNONEX.CMainMenuPage>(RI_UIPage.EUIPageId.MAIN_MENU_PAGE);
		Assert.Same(scene.Fsm.m_lstOfAvatar[3], menu.m_PicSprite.sprite);
	}

	/// <summary>Job 11: for a person (no Facebook account) the login is cancelled: no id, no bonus, no success page.</summary>
	[Fact]
	public void SignInIsCancelledForAPerson()
	{
		Hand hand = Flow.ToMainMenu(out GameScene scene);
		int coins = scene.Fsm.DataManager.m_userProfile.m_Coins;
		hand.Do("CMainMenuPage.ShowFBPage");
		Assert.True(scene.Page<CFBBonusScreenPage>(RI_UIPage.EUIPageId.FB_LOGIN_PAGE).Active);
		hand.Do("CFBBonusScreenPage.OnLogInClick");
		hand.Wait(0.5f);

		Assert.False(ObscuredPrefs.HasKey("FB_ID"));
		Assert.Equal(coins, scene.Fsm.DataManager.m_userProfile.m_Coins);
		Assert.False(scene.Page<CFBLoginSuccessfulPage>(RI_UIPage.EUIPageId.FB_LOGIN_SUCCESSFUL_PAGE).Active);
	}

	/// <summary>
	/// Jobs 11-12: with a test's signed-in user, the login stores id and name, the menu shows the name,
	/// the bonus the login page announces is credited and the success page appears; its button closes it.
	/// The data manager saved that profile: a new start reads it back.
	/// </summary>
	[Fact]
	public void SignInWithATestUserGivesNameIdBonusAndTheSuccessPage()
	{
		Hand hand = Flow.ToMainMenu(out GameScene scene);
		CShephertzDataManager dm = scene.Fsm.DataManager;
		int coins = dm.m_userProfile.m_Coins;
		Prime31.Facebook.SetSignedInUserForTest("fb-100", "Asha");
		string announced = scene.Page<CFBBonusScreenPage>(RI_UIPage.EUIPageId.FB_LOGIN_PAGE).m_Bonus.text;
		LogIn(hand);

		Assert.Equal("fb-100", ObscuredPrefs.GetString("FB_ID"));
		Assert.Equal("Asha", ObscuredPrefs.GetString("FB_NAME"));
		Assert.Equal("Asha", scene.Page<ELNONEX.CMainMenuPage>(RI_UIPage.EUIPageId.MAIN_MENU_PAGE).m_PlayerName.text);
		Assert.Equal(coins + int.Parse(announced), dm.m_userProfile.m_Coins);
		CFBLoginSuccessfulPage success = scene.Page<CFBLoginSuccessfulPage>(RI_UIPage.EUIPageId.FB_LOGIN_SUCCESSFUL_PAGE);
		Assert.True(success.Active);
		hand.Do("CFBLoginSuccessfulPage.GiveRewards");
		Assert.False(success.Active);

		Flow.Restart(out scene);
		CPlayerProfile again = scene.Fsm.DataManager.m_userProfile;
		Assert.NotSame(dm.m_userProfile, again);
		Assert.Equal((dm.m_userProfile.uid, "fb-100", "Asha", dm.m_userProfile.m_Coins, 1), (again.uid, again.FBId, again.m_strPlayerName, again.m_Coins, again.m_firstTimeBonusReceived));
	}

	/// <summary>
	/// Job 11 and the bonus rule: the FB icon of a signed-in player opens the logout page, yes forgets the
	/// account; signing in again gives no second bonus and no success page.
	/// </summary>
	[Fact]
	public void SignOutForgetsTheAccountAndTheLoginBonusIsGivenOnce()
	{
		Hand hand = Flow.ToMainMenu(out GameScene scene);
		CShephertzDataManager dm = scene.Fsm.DataManager;
		Prime31.Facebook.SetSignedInUserForTest("fb-100", "Asha");
		LogIn(hand);
		hand.Do("CFBLoginSuccessfulPage.GiveRewards");
		int coins = dm.m_userProfile.m_Coins;

		hand.Do("CMainMenuPage.ShowFBPage");
		CFBLogoutPage logout = scene.Page<CFBLogoutPage>(RI_UIPage.EUIPageId.FB_LOGOUT_PAGE);
		Assert.True(logout.Active);
		hand.Do("CFBLogoutPage.OnYesClick");
		Assert.False(logout.Active);
		Assert.False(ObscuredPrefs.HasKey("FB_ID"));
		Assert.Equal("", dm.m_userProfile.FBId);

		LogIn(hand);
		Assert.Equal("fb-100", ObscuredPrefs.GetString("FB_ID"));
		Assert.Equal(coins, dm.m_userProfile.m_Coins);
		Assert.False(scene.Page<CFBLoginSuccessfulPage>(RI_UIPage.EUIPageId.FB_LOGIN_SUCCESSFUL_PAGE).Active);
	}

	/// <summary>
	/// Job 13: a profile stored for this Facebook id (another device's) differs from the local one: after the
	/// login the restore page offers both, and OK takes the one chosen, kept on the device for the next start.
	/// </summary>
	[Theory]
	[InlineData(true)]
	[InlineData(false)]
	public void RestorePageTakesTheChosenProfile(bool stored)
	{
		Hand hand = Flow.ToMainMenu(out GameScene scene);
		CShephertzDataManager dm = scene.Fsm.DataManager;
		CPlayerProfile other = new CPlayerProfile { uid = "other-device", FBId = "fb-7", m_strPlayerName = "Ravi", m_Coins = 9000, m_XP = 300, m_Level = 2 };
		App42API.BuildStorageService().InsertJSONDocument(App42Manager.DATABASE, App42Manager.COLLECTION_PROFILE, JsonUtility.ToJson(other), null);
		Prime31.Facebook.SetSignedInUserForTest("fb-7", "Ravi");
		LogIn(hand);
		hand.Do("CFBLoginSuccessfulPage.GiveRewards");
		int localCoins = dm.m_userProfile.m_Coins;
		hand.Wait(0.2f);

		CRestoreProfilePage restore = scene.Page<CRestoreProfilePage>(RI_UIPage.EUIPageId.RESTOREPROFILE_PAGE);
		Assert.True(restore.Active);
		Assert.Equal("9000", restore.m_CProfile01_oins.text);
		Assert.Equal(localCoins.ToString(), restore.m_Profile02_Coins.text);
		hand.Do(stored ? "CRestoreProfilePage.profile1Selected" : "CRestoreProfilePage.profile2Selected");
		hand.Do("CRestoreProfilePage.OnOKClick");

		Assert.False(restore.Active);
		Assert.Equal(stored ? 9000 : localCoins, dm.m_userProfile.m_Coins);
		Assert.Equal(stored ? 300 : 0, dm.m_userProfile.m_XP);
		Assert.Equal(5, dm.m_userProfile.m_Gems);

		Flow.Restart(out scene);
		Assert.Equal(stored ? 9000 : localCoins, scene.Fsm.DataManager.m_userProfile.m_Coins);
		Assert.Equal(stored ? 300 : 0, scene.Fsm.DataManager.m_userProfile.m_XP);
	}
}
