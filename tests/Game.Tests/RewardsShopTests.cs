using System;
using CodeStage.AntiCheat.ObscuredTypes;
using com.shephertz.app42.paas.sdk.csharp;
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;

/// <summary>Jobs 14-17 and 35: daily and hourly bonus, server rewards, rewarded ads, the shop.</summary>
public class RewardsShopTests
{
	/// <summary>
	/// Job 14 and its rule: the first start of a day shows the daily bonus page; collect credits day 1
	/// (100 coins) and saves it. A second start on the same day shows no daily bonus; a start on the
	/// next day shows day 2 (200 coins).
	/// </summary>
	[Fact]
	public void DailyBonusIsGivenOnceADay()
	{
		Flow.NewDataPath();
		Hand hand = Flow.Launch(out GameScene scene);
		CDailyBonusMenuPage page = scene.Page<CDailyBonusMenuPage>(RI_UIPage.EUIPageId.DAILYBONUSMENU_PAGE);
		Assert.True(page.Active);
		int coins = scene.Fsm.DataManager.m_userProfile.m_Coins;
		hand.Do("CDailyBonusMenuPage.CollectBonus");
		Assert.False(page.Active);
		Assert.Equal(coins + 100, scene.Fsm.DataManager.m_userProfile.m_Coins);

		Flow.Launch(out scene);
		Assert.False(scene.Page(RI_UIPage.EUIPageId.DAILYBONUSMENU_PAGE).Active);
		Assert.Equal(coins + 100, scene.Fsm.DataManager.m_userProfile.m_Coins);

		CDaliyBonusData daily = null;
		SerializedSave.Load<CDaliyBonusData>("DailyBonusData", ref daily, false);
		daily.LastBonusGivenTime = DateTime.Parse(daily.LastBonusGivenTime).AddDays(-1).ToString();
		SerializedSave.Save<CDaliyBonusData>("DailyBonusData", daily);
		hand = Flow.Launch(out scene);
		Assert.True(scene.Page(RI_UIPage.EUIPageId.DAILYBONUSMENU_PAGE).Active);
		hand.Do("CDailyBonusMenuPage.CollectBonus");
		Assert.Equal(coins + 300, scene.Fsm.DataManager.m_userProfile.m_Coins);
	}

	/// <summary>
	/// Job 15 and its rule: the hourly bonus button opens the page; with no claim yet collect credits the
	/// first bonus (50) and returns to the menu. Within NoOfHours (3) of a claim both claim buttons are
	/// off and a press of collect is refused (the coins stay); once it has passed they are on and the
	/// next bonus (100) is given.
	/// </summary>
	[Fact]
	public void HourlyBonusIsGivenOnceInItsHours()
	{
		Hand hand = Flow.ToMainMenu(out GameScene scene);
		CPlayerProfile profile = scene.Fsm.DataManager.m_userProfile;
		int coins = profile.m_Coins;
		CHourlyBonusMenuPage page = scene.Page<CHourlyBonusMenuPage>(RI_UIPage.EUIPageId.HOURLYBONUSMENU_PAGE);
		hand.Do("CMainMenuPage.OnHouBonusClick");
		hand.Wait(1f);
		Assert.IsType<CHourlyBonusMenuState>(scene.Fsm.CurrentState);
		Assert.True(page.m_CollectButton.interactable);
		hand.Do("CHourlyBonusMenuPage.collectBonus");
		hand.Wait(0.5f);
		Assert.IsType<CMainMenuState>(scene.Fsm.CurrentState);
		Assert.Equal(coins + 50, profile.m_Coins);
		Assert.False(scene.Fsm.m_showHourlyBonus);

		hand.Do("CMainMenuPage.OnHouBonusClick");
		hand.Wait(1f);
		Assert.False(page.m_CollectButton.interactable);
		Assert.False(page.m_WatchAdButton.interactable);
		hand.Do("CHourlyBonusMenuPage.collectBonus");
		Assert.Equal(coins + 50, profile.m_Coins);
		hand.Do("CHourlyBonusMenuPage.CloseDBPage");
		hand.Wait(1f);

		CHourlyBonusData hourly = null;
		SerializedSave.Load<CHourlyBonusData>("HourlyBonusData", ref hourly, false);
		hourly.LastDeviceTime = DateTime.UtcNow.AddHours(-3.1).ToString(); // the last claim 3.1 hours ago
		SerializedSave.Save<CHourlyBonusData>("HourlyBonusData", hourly);
		hand.Do("CMainMenuPage.OnHouBonusClick");
		hand.Wait(1f);
		Assert.True(page.m_CollectButton.interactable);
		hand.Do("CHourlyBonusMenuPage.collectBonus");
		Assert.Equal(coins + 150, profile.m_Coins);
	}

	/// <summary>
	/// Job 35: the watch-ad buttons. For a person no ad fills: the daily and hourly bonus are given once,
	/// the menu and tournament ads give nothing. A test-made ad doubles the bonus, gives the menu's 100
	/// coins (data/AdSpotData.json) and the tournament's gem; it doubles the daily and hourly bonus's gems too.
	/// </summary>
	[Theory]
	[InlineData("daily", false, 100)]
	[InlineData("daily", true, 200)]
	[InlineData("hourly", false, 50)]
	[InlineData("hourly", true, 100)]
	[InlineData("menu", false, 0)]
	[InlineData("menu", true, 100)]
	[InlineData("gems", false, 0)]
	[InlineData("gems", true, 1)]
	[InlineData("daily gems", true, 4)]
	[InlineData("hourly gems", true, 100)]
	public void WatchAdButtonsRewardOnlyWhenAnAdIsWatched(string button, bool fill, int gain)
	{
		Flow.NewDataPath();
		if (button == "daily gems")
			SerializedSave.Save<CDaliyBonusData>("DailyBonusData", new CDaliyBonusData { BonusDay = 5, LastBonusGivenTime = DateTime.UtcNow.AddDays(-1).ToString() });
		Hand hand = Flow.Launch(out GameScene scene);
		CPlayerProfile profile = scene.Fsm.DataManager.m_userProfile;
		if (!button.StartsWith("daily")) hand.Do("CDailyBonusMenuPage.CloseDBPage");
		if (button == "hourly gems") scene.Fsm.DataManager.bonusdata.ListOfHourlyBonus[0].BonusType = "2"; // the server's configuration says 50 gems
		if (button.StartsWith("hourly")) { hand.Do("CMainMenuPage.OnHouBonusClick"); hand.Wait(1f); }
		if (button == "gems") { ObscuredPrefs.SetInt("ShowTermsandCond", 1); hand.Do("CMainMenuPage.OnWeekTourClick"); hand.Wait(1f); }
		bool gems = button.EndsWith("gems");
		int before = gems ? profile.m_Gems : profile.m_Coins;

		AudienceNetwork.RewardedVideoAd.FillForTest = fill;
		hand.Do(button.StartsWith("daily") ? "CDailyBonusMenuPage.OnClickWatchAd"
			: button.StartsWith("hourly") ? "CHourlyBonusMenuPage.OnClickWatchAd"
			: button == "menu" ? "CMainMenuPage.watchAdEarnCoinsClicked"
			: "CWeekTourMenuPage.OnWatchAdClick");
		hand.Wait(1f);
		Assert.Equal(before + gain, gems ? profile.m_Gems : profile.m_Coins);
	}

	/// <summary>Job 16: a server reward for this player (coins, gems) is credited once; another player's is not.</summary>
	[Fact]
	public void ServerRewardIsCreditedOnce()
	{
		Hand hand = Flow.ToMainMenu(out GameScene scene);
		CPlayerProfile profile = scene.Fsm.DataManager.m_userProfile;
		int coins = profile.m_Coins, gems = profile.m_Gems;
		string rewards = "{\"ListOfRewardMessages\":["
			+ "{\"uid\":\"" + profile.uid + "\",\"RewardAmount\":300,\"RewardType\":0,\"RewardClaimed\":0},"
			+ "{\"uid\":\"" + profile.uid + "\",\"RewardAmount\":2,\"RewardType\":2,\"RewardClaimed\":0},"
			+ "{\"uid\":\"someone-else\",\"RewardAmount\":999,\"RewardType\":0,\"RewardClaimed\":0}]}";
		App42API.BuildStorageService().UpdateDocumentByKeyValue(App42Manager.DATABASE, App42Manager.COLLECTION_REWARDCOLLECTOR, "ListOfRewardMessages", "[]", rewards, null);

		for (int i = 0; i < 2; i++)
		{
			scene.Fsm.m_App42Manager.GetRemoteData(App42Manager.COLLECTION_REWARDCOLLECTOR); // as each start asks
			hand.Wait(0.2f);
			Assert.Equal(coins + 300, profile.m_Coins);
			Assert.Equal(gems + 2, profile.m_Gems);
		}
	}

	/// <summary>
	/// Job 17: the coins button (tab 0) lists the coin packs and the boards button (tab 1) the re-roll packs
	/// of the remote store data; a buy fails unpaid and a test-made purchase credits the pack.
	/// </summary>
	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void ShopListsTheStoreAndCreditsOnlyAPaidPurchase(bool rerolls)
	{
		Hand hand = Flow.ToMainMenu(out GameScene scene);
		CShephertzDataManager dm = scene.Fsm.DataManager;
		hand.Do(rerolls ? "CMainMenuPage.OnMboardClick" : "CMainMenuPage.OnMcoinsClick");
		hand.Wait(1f);
		CMoreCoinsMenuPage shop = scene.Page<CMoreCoinsMenuPage>(RI_UIPage.EUIPageId.MORECOINMENU_PAGE);
		Assert.True(shop.Active);
		Assert.Equal(!rerolls, shop.m_CoinStore.activeSelf);
		var rows = rerolls ? shop.m_ReRollListShopItemGameObject : shop.m_CoinListShopItemGameObject;
		var items = rerolls ? dm.m_lstOfReRollItem : dm.m_lstOfStoreItem;
		Assert.Equal(rerolls ? 3 : 4, rows.Count); // data/ReRollStore.json, data/CoinStore.json
		Assert.Equal(rerolls ? "10" : "1000", rows[0].GetComponent<CShopItem>().m_CoinPack.text);
		Func<int> owned = () => rerolls ? dm.m_userProfile.m_noOfReroll : dm.m_userProfile.m_Coins;
		int before = owned();

		rows[0].GetComponent<CShopItem>().m_BuyButton.onClick.Invoke();
		hand.Wait(0.2f);
		Assert.Equal(before, owned());

		UnityPurchasing.SucceedNextPurchaseForTest(items[0].ItemIdentifier);
		rows[0].GetComponent<CShopItem>().m_BuyButton.onClick.Invoke();
		hand.Wait(0.2f);
		Assert.Equal(before + int.Parse(items[0].ItemValue), owned());
		Assert.Equal(owned().ToString(), (rerolls ? shop.m_RerollAmount : shop.m_CoinAmount).text);
	}
}
