using System;
using UnityEngine;

/// <summary>
/// The active weekly tournament as seen on the shephertz server: gem entry fee, variation, players
/// and the cash prizes.
/// </summary>
[Serializable]
public class CTournament {
	public int							BaseValue;
	public string						CurrentLeaderboardID	= string.Empty;
	public GameSettings.Mode			Mode;
	public int							NoOfPlayer;
	public string						NumberOfMinutes			= string.Empty;	// gem watch-ad cooldown
	public CTournamentReward			RewardData;
	public string						TournamentMenuText		= string.Empty;
}

[Serializable]
public class CTournamentReward {
	public int							Winner;
	public int							RunnerUp;
	public int							Top5Per;
	public int							Top10Per;
	public int							Top25Per;
}
