using System;
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>The backend: the remote configuration reaches the data manager through App42.</summary>
public class BackendTests
{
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
