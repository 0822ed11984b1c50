using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Server driven default selections of the menus.
/// </summary>
[Serializable]
public class CUIOrder {
	public CMainMenuUIOrder				mainMenuUIOrder;
	public CMenuUIOrder					computerMenuUIOrder;
	public CMenuUIOrder					localPlayerMenuUIOrder;
	public CMenuUIOrder					onlineMultiplayerMenuUIOrder;
	public CMenuUIOrder					playWithFriendMenuUIOrder;
}

[Serializable]
public class CMainMenuUIOrder {
	public List<int>					OptionOrder;	// 1 tournament, 2 single, 3 local multi, 4 online multi, 5 play with friend
}

[Serializable]
public class CMenuUIOrder {
	public int							TokenColor;		// 0 red, 1 green, 2 yellow, 3 blue
	public int							SelectPlayer;	// 0 two players, 1 four players
	public int							SelectVariation;	// 0 classic, 1 speed ludo
	public int							SelectLobby;
}
