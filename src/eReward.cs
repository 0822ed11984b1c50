
/// <summary>
/// Values of the "RewardType" pref granted when a rewarded ad completes.
/// </summary>
public enum eReward {
	None,
	Coins,
	ReRolls,
	Gems
}
