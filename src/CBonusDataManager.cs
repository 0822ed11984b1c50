/*
 * Serializable shapes for bonus configuration and per-player bonus tracking: CBonusData holds
 * daily and hourly bonus tables whose numbers arrive as strings, while the classes ending in Data
 * record the last bonus day or ID given and when, again as strings.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using com.shephertz.app42.paas.sdk.csharp;
using com.shephertz.app42.paas.sdk.csharp.storage;

[Serializable]
public class CBonusData {
	public string 					NoOfHours;
	public List<CDaliyBonus> 		ListOfDailyBonus;
	public List<CHourlyBonus> 		ListOfHourlyBonus;
}

[Serializable]
public class CDaliyBonus {
	public string					BonusDay;
	public string					BonusType;
	public string					BonusAmount;
}


[Serializable]
public class CHourlyBonus {
	public string					BonusID;
	public string					BonusType;
	public string					BonusAmount;
}

[Serializable]
public class CDaliyBonusData {
	/// <summary>
	/// An int here, unlike the string BonusDay in the configuration table, so callers must convert
	/// between the two.
	/// </summary>
	public int 					BonusDay;
	public string 				LastBonusGivenTime;
}

[Serializable]
public class CHourlyBonusData {
	public int 					HRBonusID;
	public string 				LastHRBonusGivenTime;
	public string				LastDeviceTime;
}

[Serializable]
public class CGemsBonusData {
	public string 				LastGemsBonusGivenTime;
	public string 				LastDeviceTime;
}
