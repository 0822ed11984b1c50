using UnityEngine;
using System.Collections.Generic;
using System.Xml.Serialization;
using System;
using com.shephertz.app42.paas.sdk.csharp;
using com.shephertz.app42.paas.sdk.csharp.storage;

[Serializable]
public class CLevelProgression {
	public List<CLevelData> 	ListOfLevel;
	public List<CModeXPData>	ListOfMode;
	
	/// <summary>
	/// Returns the first entry for the mode, or null when the mode is absent or the list is empty.
	/// </summary>
	public CModeXPData GetModeXPData(CGameFSM.EGameMode a_GameMode) {
		foreach (CModeXPData xpData in ListOfMode) {
			if(xpData.GameMode == a_GameMode) {
				return xpData;
			}
		}
		
		// if code does not exist, preventive.
		return null;
	}
}

[Serializable]
public class CLevelData {
	public int 	LevelNo;
	public int 	XP;
}

[Serializable]
public class CModeXPData {
	public CGameFSM.EGameMode	GameMode;
	public int					PawnKillXP;
	public int					PawnHomeXP;
	public int					WinXP;
	public int					LoseXP;

	// these refer to self, the humans, and we need to 
	// improve this over time such that 
	// computer has:
	// - less chance to roll a six at home. 
	// - less chance tto roll a six at zone, or opponent at home
	
	// - less chance to kill
	// - less chance to be stucked_by_safe_tile
	// - less chance to be stucked_by_home
	
	// lower values give more chance to self than computer.
	
	public int				probabilityOfSixForPawnsAtHome 						= 15;
	public int				probabilityOfSixForOpponentAtZone					= 15;
	
	public int				probabilityOfKill									= 15;
	// stuck cases for self are computed instantly..

	public int				probabilityOfSafeTile								= 2;
	public int				probabilityOfHomeTile								= 2;

	
	// these refer to computer, and AI improvement
	// - more chance to roll a six at home 
	// - more chance tto roll a six at zone, or opponent at home

	// - more chance to kill
	// - more chance to be stucked_by_safe_tile
	// - more chance to be stucked_by_home

	// higher values give more chance to self than computer.
	public int				probabilityOfSixForPawnsAtHomeOpponent				= 5;
	public int				probabilityOfSixForOpponentAtZoneOpponent			= 5;
	
	public int				probabilityOfKillOpponent							= 5;

	public int				probabilityOfSafeTileOpponent						= 2;
	public int				probabilityOfHomeTileOpponent						= 2;

	
	/// <summary>
	/// Base chances for a six, 20 for self and 10 for the opponent, before the adjustments above.
	/// </summary>
	public int				defaultProbabilityForSix							= 20;
	public int				defaultProbabilityForSixOpponent					= 10;
}
