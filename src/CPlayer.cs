using UnityEngine;
using System;
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;



/// <summary>
/// Per-seat match state for one player: its pawns, dice, turn flags, dice-weighting counters and
/// chat or emoji usage.
/// </summary>
public class CPlayer : MonoBehaviour
{
	public enum ePlayerType
	{
		None,
		ComputerAI,
		Local,
		OnlinePlayer,
		FriendAsPlayer,
        BotAI
	}

	public enum PawnColor
	{
		None,
		Red,
		Yellow,
		blue,
		green
	}

	public enum PlayerBoardPosition{
		None,
		Left_Bottom,
		Left_Top,
		Right_Top,
		Right_Bottom
	}
	

	public int photonId =  -1, exactPhotonId =  -1, myId = -1, winRank  = -1;
	/// <summary>
	/// Pawn color of a player.
	/// </summary>
	public PawnColor m_PawnColor;

	public PlayerBoardPosition m_PlayerBoardPosition;
	/// <summary>
	/// Pawn of a player.
	/// </summary>
	public  List<CPawn>  m_lstOfPawn ;

	/// <summary>
	/// Turn decision of a player.
	/// </summary>
	public bool m_MyTurn ;

	/// <summary>
	/// graphic mark for which side a player board.
	/// </summary>
	public CLudoBoardSide m_myside;

	/// <summary>
	/// Dice for a player
	/// </summary>
	public CDice m_dice ;


	/// <summary>
	/// List of Random Dice For CPU computation of Greedy Algo
	/// </summary>
	public List<CDice> m_lstOfdice;


 

	/// <summary>
	/// All pawn reach at the final tile.
	/// </summary>
	public bool m_AllPawnReach ;

	/// <summary>
	/// If any pawn move is running -> true.
	/// </summary>
	public bool m_bAnyPawnIsMoveing ;



	public ePlayerType m_PlayerType = CPlayer.ePlayerType.None;



    #region Dice Probability Variables
    public int  wastedMoveCounter ;
	public int  sixNumberCounter ;
	
	public int lastDiceNo;
	public int sameDiceCount;

	/// <summary>
	/// Six weights, one per face, summing to 100; the last entry makes a six 20 in 100 against 16
	/// for each other face.
	/// </summary>
	public int[] diceProbability = {16,16,16,16,16,20};//total=100
    public int[] dicePercent = new int[6];//Based on this highest probability dice will be rolled.
	#endregion

	public CGameDifficulty m_difficulty;

	public Sprite myProfilePic;


    public Texture myFBPic;
	public bool m_Connected ;

	public int m_reRollUsed = 0;

    public int m_emojiUsedCounter = 0;

    public int m_chatUsedCounter = 0;

    public bool isBotOn = false;


    /// <summary>
    /// Returns pawn of a player that means to the pawn of their side.
    /// </summary>
    /// <returns> Returns pawn type </returns>
    /// <param name="a_pawn"> A_pawn.(unity object)</param>
    public CPawn GetPawn(CPawn a_pawn)
	{
		// Matches by reference, so this returns the same object passed in when it belongs to this
		// player, or null when it does not.
		foreach (CPawn t in m_lstOfPawn) {
			if (t == a_pawn) {
				return t;
			}
		}

		Debug.Log ("Pawn is not found");
		return null;
	}

	/// <summary>
	/// Returns the first pawn whose m_ID equals ID; null when none matches or the list is empty.
	/// </summary>
	public CPawn GetPlayerPawnByID(int ID)
	{
		foreach (CPawn t in m_lstOfPawn) {
			if (t.m_ID == ID) {
				return t;
			}
		}
		
		Debug.Log ("Pawn ID is not found");
		return null;
	}

	/// <summary>
	/// Determines whether this instance is all pawn reach final tile.
	/// </summary>
	/// <returns><c>true</c> if this instance is all pawn reach final tile; otherwise, <c>false</c>.</returns>
	public bool IsAllPawnReachFinalTile()
	{

		bool b = true;
		int n = 0;

		foreach (CPawn t in m_lstOfPawn) {		
			// Every pawn must have a CurrentTile here, or this throws.
			if(t.CurrentTile.m_TileType == CTile.TileType.FinalTile)
			{ 
				n++;				
			}		
		}
		if(CGameFSM.Instance.speedLudoIsOn)
		{
			// In the speed mode a single arrived pawn ends the race, so the remaining pawns are
			// hidden and marked Reached below.
			if (n >=1) {			

				m_AllPawnReach = true;
				// Only player 0 can set playerWon, and only while slot 0 of playerWinList is still
				// 0.
				if(myId == 0)
                {
					if(CGameFSM.Instance.playerWinList[0] == 0)
					{
						CGameFSM.Instance.playerWon = true;
					}

					foreach (CPawn t in m_lstOfPawn) 
					{
						// Pawns already Reached are skipped, so repeated calls leave them
						// untouched.
						if(t.m_PawnTileStatus == CPawn.PawnTileStatus.Reached)
                            continue;

						t.transform.gameObject.SetActive (false);
						t.m_PawnTileStatus = CPawn.PawnTileStatus.Reached;
					}

				} else
                {
					foreach (CPawn t in m_lstOfPawn) {
						if(t.m_PawnTileStatus == CPawn.PawnTileStatus.Reached)
							continue;                        
						t.transform.gameObject.SetActive (false);
						t.m_PawnTileStatus = CPawn.PawnTileStatus.Reached;
					}
				}
			}
			else
				b = false;
		}
		else{
			// With exactly four pawns, four on FinalTile means the whole side is home; pawns are
			// not hidden in this mode.
			if (n >=4) {
				m_AllPawnReach = true;
				if(myId == 0)
                {
                    if (CGameFSM.Instance.playerWinList[0] == 0)
                    {
                        CGameFSM.Instance.playerWon = true;
                    }
				}
			
			}
			else
				b = false;
		}



		return b;
	}	
			

		public void GetPawnStatus()
		{
						                                  
		}

}
