using System;
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>The backend: the data manager's profile across starts and the remote configuration through App42.</summary>
public class BackendTests
{
	/// <summary>
	/// A profile the data manager saved (here by the sign-in: id, name, bonus) is what SetUserData reads
	/// back in a new start, not a new guest profile.
	/// </summary>
	[Fact]
	public void ProfileSavedByTheDataManagerIsReadBackInANewStart()
	{
		Hand hand = Flow.ToMainMenu(out GameScene scene);
		CPlayerProfile first = scene.Fsm.DataManager.m_userProfile;
		Prime31.Facebook.SetSignedInUserForTest("fb-100", "Asha");
		hand.Do("CMainMenuPage.ShowFBPage");
		hand.Do("CFBBonusScreenPage.OnLogInClick");
		hand.Wait(0.5f);
		Assert.Equal("fb-100", first.FBId);

		Flow.Restart(out scene);
		CPlayerProfile again = scene.Fsm.DataManager.m_userProfile;
		Assert.NotSame(first, again);
		Assert.Equal((first.uid, "fb-100", "Asha", first.m_Coins, 1), (again.uid, again.FBId, again.m_strPlayerName, again.m_Coins, again.m_firstTimeBonusReceived));
	}

	/// <summary>The remote configuration in data/ reaches the data manager through the App42 requests of the start.</summary>
	[Fact]
	public void RemoteConfigurationFromDataReachesTheDataManager()
	{
		Flow.NewDataPath();
		GameScene scene = GameScene.Build();
		CShephertzDataManager dm = scene.Fsm.DataManager;
		Assert.Null(dm.GetRoomData(0)); // nothing built in: the rooms come from the server

		new Hand(scene, TextWriter.Null).Wait(0.2f);
		string dir = Path.Combine(AppContext.BaseDirectory, "data");
		CBidRooms rooms = JsonUtility.FromJson<CBidRooms>(File.ReadAllText(Path.Combine(dir, "BidRooms.json")));
		CBonusData bonus = JsonUtility.FromJson<CBonusData>(File.ReadAllText(Path.Combine(dir, "BonusData.json")));
		Assert.Equal(rooms.ListOfRooms[0].RoomBidAmount, dm.GetRoomData(0).RoomBidAmount);
		Assert.Equal(bonus.NoOfHours, dm.bonusdata.NoOfHours);
		Assert.Equal(bonus.ListOfDailyBonus[1].BonusAmount, dm.bonusdata.ListOfDailyBonus[1].BonusAmount);
	}
}
