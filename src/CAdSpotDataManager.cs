/*
 * Serializable ad-spot configuration: the reward for watching an ad (type, amount, increment and
 * an hour value) plus a list of ad spots, each with a list of vendor ad IDs and an int visibility
 * flag.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using com.shephertz.app42.paas.sdk.csharp;
using com.shephertz.app42.paas.sdk.csharp.storage;
using CodeStage.AntiCheat.ObscuredTypes;

[Serializable]
public class CAdspotData {
	public int		WatchAdHours;
	public int		WatchAdRewardType; // (0-Coins, 1-Cash, 2-Gems)
	public int		WatchAdRewardAmount;
	public int 		WatchAdRewardAmountIncrement;
	public List<CAdspotItem> ListOfAdspotItem;
}

[Serializable]
public class CAdspotItem {
	public string 						AdspotID;
	public List<CAdSpotOrder>			AdAdspotVendorOrder;
	public int							Visible;
}

[Serializable]
public class CAdSpotOrder {
	public int							adId;
}
