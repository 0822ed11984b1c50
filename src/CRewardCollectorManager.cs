/*
 * Serializable list of reward entries, each tied to a uid and carrying messages, an amount, a
 * reward type coded as noted on its field, and an int claimed flag.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using com.shephertz.app42.paas.sdk.csharp;
using com.shephertz.app42.paas.sdk.csharp.storage;

[Serializable]
public class CRewardCollector {
	public List<CRewardCollectorData> 			ListOfRewardMessages;
}

[Serializable]
public class CRewardCollectorData {
	public string 						uid;
	public List<CRewardCollectorDataMessage> 			ListOfMessage;
	public int 							RewardAmount;
	public int 							RewardType; //(0-Coins, 1-Cash, 2-Gems)
	public int 							RewardClaimed;
}

[Serializable]
public class CRewardCollectorDataMessage {
	public string						message;
}
