/*
 * Serializable bid-room configuration: each room has an ID, a bid amount, a re-roll value, an int
 * visibility flag and reward lists, one per player count, held in CRoomRewards.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using com.shephertz.app42.paas.sdk.csharp;
using com.shephertz.app42.paas.sdk.csharp.storage;

[Serializable]
public class CBidRooms {
	public List<CBidRoomData> ListOfRooms;
}


[Serializable]
public class CBidRoomData {
	
	public int							RoomID;
	
	public int							RoomBidAmount;
	
	public int							RoomReRollValue;
	
	public int							RoomVisible;
	
	public List<CRoomRewards>			ListOfRewards;
	
}


[Serializable]
public class CRoomRewards {
	
	public int							NoOfPlayers;
	
	public List<int>					ListOfRewards;
}
