using System;
using UnityEngine;

/// <summary>
/// One leaderboard row of the weekly tournament; picid is a facebook id or an avatar number.
/// </summary>
[Serializable]
public class CTournamentPlayerData {
	public string						name					= string.Empty;
	public string						picid					= string.Empty;
	public string						Wins					= string.Empty;
	public string						rank					= string.Empty;
}
