/*
 * Keeps the list of pawns standing on one board tile and rearranges their transforms whenever that
 * list changes. AddPawnToList and RemovePawnFromList edit m_lstofPawn and then call
 * setPawnScaleAndPosition. That method picks a scale and a per-index offset from the pawn count
 * and writes each pawn's position through setScaleAndPosition. It then calls SetFinalTilePosition,
 * which overwrites that spread with fixed per-corner spots when the tile holds one to four pawns
 * that are all in the Reached status. A pawn's list index decides its slot, so adding or removing
 * one pawn can move every other pawn on the tile.
 */
using UnityEngine;
using System.Collections.Generic;

public class CTile : MonoBehaviour {

	/// <summary>
	/// Neither layout method reads the tile type, so home, normal, safe and final tiles all arrange
	/// their pawns by the same rules.
	/// </summary>
	public enum TileType {HomeTile, NormalTile, SafeTile, FinalTile};
	public TileType m_TileType = TileType.NormalTile;

	public float posX;
	public float posY;

	public GameObject NextTile;
	public GameObject PrevTile;
	public GameObject TurnTile;

	/// <summary>
	/// Pawns on this tile in the order they were added. A pawn's index is its slot in whichever
	/// layout applies. Only AddPawnToList creates the list when it is null; the other methods index
	/// into it directly.
	/// </summary>
	public List<CPawn> m_lstofPawn;
	
	//---Pawn scale and pawn position -----------
	
	//--Left Bottom---
	Vector3 LB_SinglePawnPos = new Vector3(0, 0.402f, 15.75f);
	/// <summary>
	/// Left-bottom slots for two to four finished pawns; slot N goes to list index N-1. These
	/// vectors are written straight to localPosition, not added to the tile's position, and all
	/// keep Z at 15.75. Example: with two finished pawns, index 0 goes to (0, 0.596) and index 1 to
	/// (0.438, 0.158).
	/// </summary>
	Vector3 LB_finalPos_01 = new Vector3(0, 0.596f, 15.75f);
	Vector3 LB_finalPos_02 = new Vector3(0.438f, 0.158f, 15.75f);
	Vector3 LB_finalPos_03 = new Vector3(-0.438f, 0.158f, 15.75f);
	Vector3 LB_finalPos_04 = new Vector3(0, 0.158f, 15.75f);
	

	//--Right Top---
	Vector3 RT_SinglePawnPos = new Vector3(0,1.66f, 15.75f);
	/// <summary>
	/// Right-top slots follow the same rules. Here the first slot sits below the other three (y
	/// 1.39 against 1.828), the reverse of the left-bottom set.
	/// </summary>
	Vector3 RT_finalPos_01 = new Vector3(0, 1.39f, 15.75f);
	Vector3 RT_finalPos_02 = new Vector3(-0.438f, 1.828f, 15.75f);
	Vector3 RT_finalPos_03 = new Vector3(0.438f, 1.828f, 15.75f);
	Vector3 RT_finalPos_04 = new Vector3(0, 1.828f, 15.75f);


	//--Right Bottom---
	Vector3 RB_SinglePawnPos = new Vector3(0.63f, 1.01f, 15.75f);
	/// <summary>
	/// In the right-bottom set, slots 02 to 04 share x 0.854 and differ only in Y. The first slot,
	/// at x 0.416, is closer to x 0 than the others.
	/// </summary>
	Vector3 RB_finalPos_01 = new Vector3(0.416f, 1.01f, 15.75f);
	Vector3 RB_finalPos_02 = new Vector3(0.854f, 1.448f, 15.75f);
	Vector3 RB_finalPos_03 = new Vector3(0.854f, 0.559f, 15.75f);
	Vector3 RB_finalPos_04 = new Vector3(0.854f, 1.01f, 15.75f);

	//--Left Top---
	Vector3 LT_SinglePawnPos = new Vector3(-0.63f, 1.01f, 15.75f);
	/// <summary>
	/// Left-top mirrors right-bottom in X. Its slots 02 and 03 have their Y values in the opposite
	/// order (0.551 then 1.448).
	/// </summary>
	Vector3 LT_finalPos_01 = new Vector3(-0.407f, 1.01f, 15.75f);
	Vector3 LT_finalPos_02 = new Vector3(-0.841f, 0.551f, 15.75f);
	Vector3 LT_finalPos_03 = new Vector3(-0.841f, 1.448f, 15.75f);
	Vector3 LT_finalPos_04 = new Vector3(-0.841f, 1.01f, 15.75f);

	/// <summary>
	/// Adds a pawn at most once, then rebuilds the whole tile layout. The layout is recomputed even
	/// when the pawn was already present, and in that case the pawn keeps its old index.
	/// </summary>
	public void AddPawnToList(CPawn pawn){
		// This is the only place that builds the list. RemovePawnFromList, RemoveAllPawnFromTile
		// and the layout methods expect it to exist already.
		if(m_lstofPawn == null){
			m_lstofPawn = new List<CPawn> ();
		}
		// Without this check a pawn added twice would fill two slots and raise the count, which
		// selects the layout case.
		if(!m_lstofPawn.Contains(pawn)){

			m_lstofPawn.Add(pawn);
		}

		//---Apply code to set scal
		setPawnScaleAndPosition ();
	}
	
	
	/// <summary>
	/// Removes the pawn if present and lays out the pawns that remain. Pawns after it shift down
	/// one index and so move to new slots. The removed pawn's own transform is left as it was.
	/// </summary>
	public void RemovePawnFromList(CPawn pawn){
		if(m_lstofPawn.Contains(pawn)){
			
			m_lstofPawn.Remove(pawn);
		}
		//---Apply code to set scal
		setPawnScaleAndPosition ();
	}
	
	/// <summary>
	/// Empties the list without calling setPawnScaleAndPosition, so the pawns keep the transforms
	/// from the last layout. The next AddPawnToList starts again from slot 0.
	/// </summary>
	public void RemoveAllPawnFromTile(){
		m_lstofPawn.Clear ();
	}
	
	
	/// <summary>
	/// Lays out every pawn from the current count. Each case hard-codes one offset per index: X
	/// spread between -0.15 and +0.15 of the tile's X, Y offset 0, and Z stepping down from 15 as
	/// the index rises. A count of 0 or above 16 matches no case and moves no pawn, but
	/// SetFinalTilePosition still runs afterwards.
	/// </summary>
	public void setPawnScaleAndPosition(){
		int pawnCountInTile = m_lstofPawn.Count;
		
		// Each case sets its own scale before any pawn is placed.
		float pawnScale = 0.4f;
		// Z for slot 0. setScaleAndPosition writes this Z as given rather than adding it to the
		// tile's Z.
		float pawnZPosition = 15f;
		switch (pawnCountInTile) {
		// One pawn: centred on the tile at scale 0.8.
		case 1:
			pawnScale = 0.8f;
			setScaleAndPosition(m_lstofPawn [0].gameObject, new Vector3 (0, 0, pawnZPosition) , new Vector3 (pawnScale, pawnScale, pawnScale));
			break;
		// Two pawns at scale 0.7, 0.05 either side of centre. With the tile at x 2, index 0 lands
		// at x 1.95, Z 15, and index 1 at x 2.05, Z 14.9.
		case 2:
			pawnScale = 0.7f;
			setScaleAndPosition(m_lstofPawn [0].gameObject, new Vector3 (0-0.05f, 0, pawnZPosition), new Vector3 (pawnScale, pawnScale, pawnScale));
			setScaleAndPosition(m_lstofPawn [1].gameObject, new Vector3 (0+0.05f, 0, pawnZPosition-0.1f), new Vector3 (pawnScale, pawnScale, pawnScale));
			break;
		// Three pawns at scale 0.6: X steps of 0.1 around the centre, Z 15, 14.9 and 14.8.
		case 3:
			pawnScale = 0.6f;
			setScaleAndPosition(m_lstofPawn [0].gameObject, new Vector3 (0-0.1f, 0, pawnZPosition), new Vector3 (pawnScale, pawnScale, pawnScale));
			setScaleAndPosition(m_lstofPawn [1].gameObject, new Vector3 (0, 0, pawnZPosition-0.1f), new Vector3 (pawnScale, pawnScale, pawnScale));
			setScaleAndPosition(m_lstofPawn [2].gameObject, new Vector3 (0+0.1f, 0, pawnZPosition-0.2f), new Vector3 (pawnScale, pawnScale, pawnScale));
			break;
		// Four pawns at scale 0.5. From this case on, the outer pawns sit at -0.15 and +0.15 and
		// the inner pawns fill the gap between them.
		case 4:
			pawnScale = 0.5f;
			setScaleAndPosition(m_lstofPawn [0].gameObject, new Vector3 (0-0.15f, 0, pawnZPosition), new Vector3 (pawnScale, pawnScale, pawnScale));
			setScaleAndPosition(m_lstofPawn [1].gameObject, new Vector3 (0-0.05f, 0, pawnZPosition-0.1f), new Vector3 (pawnScale, pawnScale, pawnScale));
			setScaleAndPosition(m_lstofPawn [2].gameObject, new Vector3 (0+0.05f, 0, pawnZPosition-0.2f), new Vector3 (pawnScale, pawnScale, pawnScale));
			setScaleAndPosition(m_lstofPawn [3].gameObject, new Vector3 (0+0.15f, 0, pawnZPosition- 0.3f), new Vector3 (pawnScale, pawnScale, pawnScale));
			break;
		// Five pawns at scale 0.45. X rises by 0.07 per index, from -0.15 to 0.13, and Z falls by
		// 0.1 per index to 14.6.
		case 5:
			pawnScale = 0.45f;
			setScaleAndPosition(m_lstofPawn[0].gameObject, new Vector3 (0-0.15f, 0, pawnZPosition), new Vector3 (pawnScale, pawnScale, pawnScale));
			setScaleAndPosition(m_lstofPawn[1].gameObject, new Vector3 (0-0.08f, 0, pawnZPosition-0.1f), new Vector3 (pawnScale, pawnScale, pawnScale));
			setScaleAndPosition(m_lstofPawn[2].gameObject, new Vector3 (0-0.01f, 0, pawnZPosition-0.2f), new Vector3 (pawnScale, pawnScale, pawnScale));
			setScaleAndPosition(m_lstofPawn[3].gameObject, new Vector3 (0+0.06f, 0, pawnZPosition-0.3f), new Vector3 (pawnScale, pawnScale, pawnScale));
			setScaleAndPosition(m_lstofPawn[4].gameObject, new Vector3 (0+0.13f, 0, pawnZPosition-0.4f), new Vector3 (pawnScale, pawnScale, pawnScale));
			break;
		// Six pawns and every larger count use scale 0.4. Six uses even X steps of 0.06 and Z
		// steps of 0.1, ending at Z 14.5.
		case 6:
			pawnScale = 0.4f;
			setScaleAndPosition(m_lstofPawn[0].gameObject, new Vector3 (0-0.15f, 0, pawnZPosition), new Vector3 (pawnScale, pawnScale, pawnScale));
			setScaleAndPosition(m_lstofPawn[1].gameObject, new Vector3 (0-0.09f, 0, pawnZPosition-0.1f), new Vector3 (pawnScale, pawnScale, pawnScale));
			setScaleAndPosition(m_lstofPawn[2].gameObject, new Vector3 (0-0.03f, 0, pawnZPosition-0.2f), new Vector3 (pawnScale, pawnScale, pawnScale));
			setScaleAndPosition(m_lstofPawn[3].gameObject, new Vector3 (0+0.03f, 0, pawnZPosition-0.3f), new Vector3 (pawnScale, pawnScale, pawnScale));
			setScaleAndPosition(m_lstofPawn[4].gameObject, new Vector3 (0+0.09f, 0, pawnZPosition-0.4f), new Vector3 (pawnScale, pawnScale, pawnScale));
			setScaleAndPosition(m_lstofPawn[5].gameObject, new Vector3 (0+0.15f, 0, pawnZPosition-0.5f), new Vector3 (pawnScale, pawnScale, pawnScale));
			break;
		// Seven pawns: indexes 0 to 4 match the six-pawn case. Index 5 moves to x 0.12, Z 14.55,
		// and index 6 takes the end spot at x 0.15, Z 14.5.
		case 7:
			pawnScale = 0.4f;
			setScaleAndPosition(m_lstofPawn[0].gameObject, new Vector3 (0-0.15f, 0, pawnZPosition), new Vector3 (pawnScale, pawnScale, pawnScale));
			setScaleAndPosition(m_lstofPawn[1].gameObject, new Vector3 (0-0.09f, 0, pawnZPosition-0.1f), new Vector3 (pawnScale, pawnScale, pawnScale));
			setScaleAndPosition(m_lstofPawn[2].gameObject, new Vector3 (0-0.03f, 0, pawnZPosition-0.2f), new Vector3 (pawnScale, pawnScale, pawnScale));
			setScaleAndPosition(m_lstofPawn[3].gameObject, new Vector3 (0+0.03f, 0, pawnZPosition-0.3f), new Vector3 (pawnScale, pawnScale, pawnScale));
			setScaleAndPosition(m_lstofPawn[4].gameObject, new Vector3 (0+0.09f, 0, pawnZPosition-0.4f), new Vector3 (pawnScale, pawnScale, pawnScale));
			setScaleAndPosition(m_lstofPawn[5].gameObject, new Vector3 (0+0.12f, 0, pawnZPosition-0.45f), new Vector3 (pawnScale, pawnScale, pawnScale));
			setScaleAndPosition(m_lstofPawn[6].gameObject, new Vector3 (0+0.15f, 0, pawnZPosition-0.5f), new Vector3 (pawnScale, pawnScale, pawnScale));
			break;
		// Eight pawns: same first five slots, then three slots bunched between x 0.11 and 0.15,
		// with Z 14.58, 14.55 and 14.5.
		case 8:
			pawnScale = 0.4f;
			setScaleAndPosition(m_lstofPawn[0].gameObject, new Vector3 (0-0.15f, 0, pawnZPosition), new Vector3 (pawnScale, pawnScale, pawnScale));
			setScaleAndPosition(m_lstofPawn[1].gameObject, new Vector3 (0-0.09f, 0, pawnZPosition-0.1f), new Vector3 (pawnScale, pawnScale, pawnScale));
			setScaleAndPosition(m_lstofPawn[2].gameObject, new Vector3 (0-0.03f, 0, pawnZPosition-0.2f), new Vector3 (pawnScale, pawnScale, pawnScale));
			setScaleAndPosition(m_lstofPawn[3].gameObject, new Vector3 (0+0.03f, 0, pawnZPosition-0.3f), new Vector3 (pawnScale, pawnScale, pawnScale));
			setScaleAndPosition(m_lstofPawn[4].gameObject, new Vector3 (0+0.09f, 0, pawnZPosition-0.4f), new Vector3 (pawnScale, pawnScale, pawnScale));
			setScaleAndPosition(m_lstofPawn[5].gameObject, new Vector3 (0+0.11f, 0, pawnZPosition-0.42f), new Vector3 (pawnScale, pawnScale, pawnScale));
			setScaleAndPosition(m_lstofPawn[6].gameObject, new Vector3 (0+0.13f, 0, pawnZPosition-0.45f), new Vector3 (pawnScale, pawnScale, pawnScale));
			setScaleAndPosition(m_lstofPawn[7].gameObject, new Vector3 (0+0.15f, 0, pawnZPosition-0.5f), new Vector3 (pawnScale, pawnScale, pawnScale));
			break;
		// Nine pawns: the left four slots step by only 0.02 in X (-0.15 to -0.09). The row then
		// jumps to x 0.03 and climbs in 0.03 steps to 0.15.
		case 9:
			pawnScale = 0.4f;
			setScaleAndPosition(m_lstofPawn[0].gameObject, new Vector3 (0-0.15f, 0, pawnZPosition), new Vector3 (pawnScale, pawnScale, pawnScale));
			setScaleAndPosition(m_lstofPawn[1].gameObject, new Vector3 (0-0.13f, 0, pawnZPosition-0.1f), new Vector3 (pawnScale, pawnScale, pawnScale));
			setScaleAndPosition(m_lstofPawn[2].gameObject, new Vector3 (0-0.11f, 0, pawnZPosition-0.2f), new Vector3 (pawnScale, pawnScale, pawnScale));
			setScaleAndPosition(m_lstofPawn[3].gameObject, new Vector3 (0-0.09f, 0, pawnZPosition-0.3f), new Vector3 (pawnScale, pawnScale, pawnScale));
			setScaleAndPosition(m_lstofPawn[4].gameObject, new Vector3 (0+0.03f, 0, pawnZPosition-0.4f), new Vector3 (pawnScale, pawnScale, pawnScale));
			setScaleAndPosition(m_lstofPawn[5].gameObject, new Vector3 (0+0.06f, 0, pawnZPosition-0.42f), new Vector3 (pawnScale, pawnScale, pawnScale));
			setScaleAndPosition(m_lstofPawn[6].gameObject, new Vector3 (0+0.09f, 0, pawnZPosition-0.45f), new Vector3 (pawnScale, pawnScale, pawnScale));
			setScaleAndPosition(m_lstofPawn[7].gameObject, new Vector3 (0+0.12f, 0, pawnZPosition-0.47f), new Vector3 (pawnScale, pawnScale, pawnScale));
			setScaleAndPosition(m_lstofPawn[8].gameObject, new Vector3 (0+0.15f, 0, pawnZPosition-0.5f), new Vector3 (pawnScale, pawnScale, pawnScale));
			break;
		// Ten pawns: as with nine, plus an extra slot at x -0.06, Z 14.65 inserted at index 4,
		// which pushes the right-hand group up one index.
		case 10:
			pawnScale = 0.4f;
			setScaleAndPosition(m_lstofPawn[0].gameObject, new Vector3 (0-0.15f, 0, pawnZPosition), new Vector3 (pawnScale, pawnScale, pawnScale));
			setScaleAndPosition(m_lstofPawn[1].gameObject, new Vector3 (0-0.13f, 0, pawnZPosition-0.1f), new Vector3 (pawnScale, pawnScale, pawnScale));
			setScaleAndPosition(m_lstofPawn[2].gameObject, new Vector3 (0-0.11f, 0, pawnZPosition-0.2f), new Vector3 (pawnScale, pawnScale, pawnScale));
			setScaleAndPosition(m_lstofPawn[3].gameObject, new Vector3 (0-0.09f, 0, pawnZPosition-0.3f), new Vector3 (pawnScale, pawnScale, pawnScale));
			setScaleAndPosition(m_lstofPawn[4].gameObject, new Vector3 (0-0.06f, 0, pawnZPosition-0.35f), new Vector3 (pawnScale, pawnScale, pawnScale));
			setScaleAndPosition(m_lstofPawn[5].gameObject, new Vector3 (0+0.03f, 0, pawnZPosition-0.4f), new Vector3 (pawnScale, pawnScale, pawnScale));
			setScaleAndPosition(m_lstofPawn[6].gameObject, new Vector3 (0+0.06f, 0, pawnZPosition-0.42f), new Vector3 (pawnScale, pawnScale, pawnScale));
			setScaleAndPosition(m_lstofPawn[7].gameObject, new Vector3 (0+0.09f, 0, pawnZPosition-0.45f), new Vector3 (pawnScale, pawnScale, pawnScale));
			setScaleAndPosition(m_lstofPawn[8].gameObject, new Vector3 (0+0.12f, 0, pawnZPosition-0.47f), new Vector3 (pawnScale, pawnScale, pawnScale));
			setScaleAndPosition(m_lstofPawn[9].gameObject, new Vector3 (0+0.15f, 0, pawnZPosition-0.5f), new Vector3 (pawnScale, pawnScale, pawnScale));
			break;
		// Eleven pawns: adds x -0.03 at index 5. Indexes 5 and 6 share Z 14.6 and differ only in
		// X.
		case 11:
			pawnScale = 0.4f;
			setScaleAndPosition(m_lstofPawn[0].gameObject, new Vector3 (0-0.15f, 0, pawnZPosition), new Vector3 (pawnScale, pawnScale, pawnScale));
			setScaleAndPosition(m_lstofPawn[1].gameObject, new Vector3 (0-0.13f, 0, pawnZPosition-0.1f), new Vector3 (pawnScale, pawnScale, pawnScale));
			setScaleAndPosition(m_lstofPawn[2].gameObject, new Vector3 (0-0.11f, 0, pawnZPosition-0.2f), new Vector3 (pawnScale, pawnScale, pawnScale));
			setScaleAndPosition(m_lstofPawn[3].gameObject, new Vector3 (0-0.09f, 0, pawnZPosition-0.3f), new Vector3 (pawnScale, pawnScale, pawnScale));
			setScaleAndPosition(m_lstofPawn[4].gameObject, new Vector3 (0-0.06f, 0, pawnZPosition-0.35f), new Vector3 (pawnScale, pawnScale, pawnScale));
			setScaleAndPosition(m_lstofPawn[5].gameObject, new Vector3 (0-0.03f, 0, pawnZPosition-0.4f), new Vector3 (pawnScale, pawnScale, pawnScale));
			setScaleAndPosition(m_lstofPawn[6].gameObject, new Vector3 (0+0.03f, 0, pawnZPosition-0.4f), new Vector3 (pawnScale, pawnScale, pawnScale));
			setScaleAndPosition(m_lstofPawn[7].gameObject, new Vector3 (0+0.06f, 0, pawnZPosition-0.42f), new Vector3 (pawnScale, pawnScale, pawnScale));
			setScaleAndPosition(m_lstofPawn[8].gameObject, new Vector3 (0+0.09f, 0, pawnZPosition-0.45f), new Vector3 (pawnScale, pawnScale, pawnScale));
			setScaleAndPosition(m_lstofPawn[9].gameObject, new Vector3 (0+0.12f, 0, pawnZPosition-0.47f), new Vector3 (pawnScale, pawnScale, pawnScale));
			setScaleAndPosition(m_lstofPawn[10].gameObject, new Vector3 (0+0.15f, 0, pawnZPosition-0.5f), new Vector3 (pawnScale, pawnScale, pawnScale));
			break;
		// Twelve pawns: after the first four, X runs in 0.03 steps from -0.06 through 0 to 0.15.
		// Each slot is a little lower in Z than the one before, ending at 14.5, so no two slots
		// share a Z.
		case 12:
			pawnScale = 0.4f;
			setScaleAndPosition(m_lstofPawn[0].gameObject, new Vector3 (0-0.15f, 0, pawnZPosition), new Vector3 (pawnScale, pawnScale, pawnScale));
			setScaleAndPosition(m_lstofPawn[1].gameObject, new Vector3 (0-0.13f, 0, pawnZPosition-0.1f), new Vector3 (pawnScale, pawnScale, pawnScale));
			setScaleAndPosition(m_lstofPawn[2].gameObject, new Vector3 (0-0.11f, 0, pawnZPosition-0.2f), new Vector3 (pawnScale, pawnScale, pawnScale));
			setScaleAndPosition(m_lstofPawn[3].gameObject, new Vector3 (0-0.09f, 0, pawnZPosition-0.3f), new Vector3 (pawnScale, pawnScale, pawnScale));
			setScaleAndPosition(m_lstofPawn[4].gameObject, new Vector3 (0-0.06f, 0, pawnZPosition-0.35f), new Vector3 (pawnScale, pawnScale, pawnScale));
			setScaleAndPosition(m_lstofPawn[5].gameObject, new Vector3 (0-0.03f, 0, pawnZPosition-0.38f), new Vector3 (pawnScale, pawnScale, pawnScale));
			setScaleAndPosition(m_lstofPawn[6].gameObject, new Vector3 (0+0.00f, 0, pawnZPosition-0.41f), new Vector3 (pawnScale, pawnScale, pawnScale));
			setScaleAndPosition(m_lstofPawn[7].gameObject, new Vector3 (0+0.03f, 0, pawnZPosition-0.43f), new Vector3 (pawnScale, pawnScale, pawnScale));
			setScaleAndPosition(m_lstofPawn[8].gameObject, new Vector3 (0+0.06f, 0, pawnZPosition-0.45f), new Vector3 (pawnScale, pawnScale, pawnScale));
			setScaleAndPosition(m_lstofPawn[9].gameObject, new Vector3 (0+0.09f, 0, pawnZPosition-0.47f), new Vector3 (pawnScale, pawnScale, pawnScale));
			setScaleAndPosition(m_lstofPawn[10].gameObject, new Vector3 (0+0.12f, 0, pawnZPosition-0.49f), new Vector3 (pawnScale, pawnScale, pawnScale));
			setScaleAndPosition(m_lstofPawn[11].gameObject, new Vector3 (0+0.15f, 0, pawnZPosition-0.5f), new Vector3 (pawnScale, pawnScale, pawnScale));
			break;
		// Thirteen pawns: the left side switches to 0.02 X steps down to -0.03. Index 3 gets Z
		// 14.72, just ahead of index 4 at 14.7.
		case 13:
			pawnScale = 0.4f;
			setScaleAndPosition(m_lstofPawn[0].gameObject, new Vector3 (0-0.15f, 0, pawnZPosition), new Vector3 (pawnScale, pawnScale, pawnScale));
			setScaleAndPosition(m_lstofPawn[1].gameObject, new Vector3 (0-0.13f, 0, pawnZPosition-0.1f), new Vector3 (pawnScale, pawnScale, pawnScale));
			setScaleAndPosition(m_lstofPawn[2].gameObject, new Vector3 (0-0.11f, 0, pawnZPosition-0.2f), new Vector3 (pawnScale, pawnScale, pawnScale));
			setScaleAndPosition(m_lstofPawn[3].gameObject, new Vector3 (0-0.09f, 0, pawnZPosition-0.28f), new Vector3 (pawnScale, pawnScale, pawnScale));
			setScaleAndPosition(m_lstofPawn[4].gameObject, new Vector3 (0-0.07f, 0, pawnZPosition-0.3f), new Vector3 (pawnScale, pawnScale, pawnScale));
			setScaleAndPosition(m_lstofPawn[5].gameObject, new Vector3 (0-0.05f, 0, pawnZPosition-0.35f), new Vector3 (pawnScale, pawnScale, pawnScale));
			setScaleAndPosition(m_lstofPawn[6].gameObject, new Vector3 (0-0.03f, 0, pawnZPosition-0.38f), new Vector3 (pawnScale, pawnScale, pawnScale));
			setScaleAndPosition(m_lstofPawn[7].gameObject, new Vector3 (0+0.00f, 0, pawnZPosition-0.41f), new Vector3 (pawnScale, pawnScale, pawnScale));
			setScaleAndPosition(m_lstofPawn[8].gameObject, new Vector3 (0+0.03f, 0, pawnZPosition-0.43f), new Vector3 (pawnScale, pawnScale, pawnScale));
			setScaleAndPosition(m_lstofPawn[9].gameObject, new Vector3 (0+0.06f, 0, pawnZPosition-0.45f), new Vector3 (pawnScale, pawnScale, pawnScale));
			setScaleAndPosition(m_lstofPawn[10].gameObject, new Vector3 (0+0.09f, 0, pawnZPosition-0.47f), new Vector3 (pawnScale, pawnScale, pawnScale));
			setScaleAndPosition(m_lstofPawn[11].gameObject, new Vector3 (0+0.12f, 0, pawnZPosition-0.49f), new Vector3 (pawnScale, pawnScale, pawnScale));
			setScaleAndPosition(m_lstofPawn[12].gameObject, new Vector3 (0+0.15f, 0, pawnZPosition-0.5f), new Vector3 (pawnScale, pawnScale, pawnScale));
			break;
		// Fourteen pawns: same left half as thirteen. From index 9 the right half uses 0.02 steps
		// (0.05, 0.07, 0.09) before 0.12 and 0.15.
		case 14:
			pawnScale = 0.4f;
			setScaleAndPosition(m_lstofPawn[0].gameObject, new Vector3 (0-0.15f, 0, pawnZPosition), new Vector3 (pawnScale, pawnScale, pawnScale));
			setScaleAndPosition(m_lstofPawn[1].gameObject, new Vector3 (0-0.13f, 0, pawnZPosition-0.1f), new Vector3 (pawnScale, pawnScale, pawnScale));
			setScaleAndPosition(m_lstofPawn[2].gameObject, new Vector3 (0-0.11f, 0, pawnZPosition-0.2f), new Vector3 (pawnScale, pawnScale, pawnScale));
			setScaleAndPosition(m_lstofPawn[3].gameObject, new Vector3 (0-0.09f, 0, pawnZPosition-0.28f), new Vector3 (pawnScale, pawnScale, pawnScale));
			setScaleAndPosition(m_lstofPawn[4].gameObject, new Vector3 (0-0.07f, 0, pawnZPosition-0.3f), new Vector3 (pawnScale, pawnScale, pawnScale));
			setScaleAndPosition(m_lstofPawn[5].gameObject, new Vector3 (0-0.05f, 0, pawnZPosition-0.35f), new Vector3 (pawnScale, pawnScale, pawnScale));
			setScaleAndPosition(m_lstofPawn[6].gameObject, new Vector3 (0-0.03f, 0, pawnZPosition-0.38f), new Vector3 (pawnScale, pawnScale, pawnScale));
			setScaleAndPosition(m_lstofPawn[7].gameObject, new Vector3 (0+0.00f, 0, pawnZPosition-0.41f), new Vector3 (pawnScale, pawnScale, pawnScale));
			setScaleAndPosition(m_lstofPawn[8].gameObject, new Vector3 (0+0.03f, 0, pawnZPosition-0.43f), new Vector3 (pawnScale, pawnScale, pawnScale));
			setScaleAndPosition(m_lstofPawn[9].gameObject, new Vector3 (0+0.05f, 0, pawnZPosition-0.45f), new Vector3 (pawnScale, pawnScale, pawnScale));
			setScaleAndPosition(m_lstofPawn[10].gameObject, new Vector3 (0+0.07f, 0, pawnZPosition-0.46f), new Vector3 (pawnScale, pawnScale, pawnScale));
			setScaleAndPosition(m_lstofPawn[11].gameObject, new Vector3 (0+0.09f, 0, pawnZPosition-0.47f), new Vector3 (pawnScale, pawnScale, pawnScale));
			setScaleAndPosition(m_lstofPawn[12].gameObject, new Vector3 (0+0.12f, 0, pawnZPosition-0.49f), new Vector3 (pawnScale, pawnScale, pawnScale));
			setScaleAndPosition(m_lstofPawn[13].gameObject, new Vector3 (0+0.15f, 0, pawnZPosition-0.5f), new Vector3 (pawnScale, pawnScale, pawnScale));
			break;
		// Fifteen pawns: the right end also moves to 0.02 steps, finishing at x 0.11, 0.13 and
		// 0.15 with Z 14.52, 14.51 and 14.5.
		case 15:
			pawnScale = 0.4f;
			setScaleAndPosition(m_lstofPawn[0].gameObject, new Vector3 (0-0.15f, 0, pawnZPosition), new Vector3 (pawnScale, pawnScale, pawnScale));
			setScaleAndPosition(m_lstofPawn[1].gameObject, new Vector3 (0-0.13f, 0, pawnZPosition-0.1f), new Vector3 (pawnScale, pawnScale, pawnScale));
			setScaleAndPosition(m_lstofPawn[2].gameObject, new Vector3 (0-0.11f, 0, pawnZPosition-0.2f), new Vector3 (pawnScale, pawnScale, pawnScale));
			setScaleAndPosition(m_lstofPawn[3].gameObject, new Vector3 (0-0.09f, 0, pawnZPosition-0.28f), new Vector3 (pawnScale, pawnScale, pawnScale));
			setScaleAndPosition(m_lstofPawn[4].gameObject, new Vector3 (0-0.07f, 0, pawnZPosition-0.3f), new Vector3 (pawnScale, pawnScale, pawnScale));
			setScaleAndPosition(m_lstofPawn[5].gameObject, new Vector3 (0-0.05f, 0, pawnZPosition-0.35f), new Vector3 (pawnScale, pawnScale, pawnScale));
			setScaleAndPosition(m_lstofPawn[6].gameObject, new Vector3 (0-0.03f, 0, pawnZPosition-0.38f), new Vector3 (pawnScale, pawnScale, pawnScale));
			setScaleAndPosition(m_lstofPawn[7].gameObject, new Vector3 (0+0.00f, 0, pawnZPosition-0.41f), new Vector3 (pawnScale, pawnScale, pawnScale));
			setScaleAndPosition(m_lstofPawn[8].gameObject, new Vector3 (0+0.03f, 0, pawnZPosition-0.43f), new Vector3 (pawnScale, pawnScale, pawnScale));
			setScaleAndPosition(m_lstofPawn[9].gameObject, new Vector3 (0+0.05f, 0, pawnZPosition-0.45f), new Vector3 (pawnScale, pawnScale, pawnScale));
			setScaleAndPosition(m_lstofPawn[10].gameObject, new Vector3 (0+0.07f, 0, pawnZPosition-0.46f), new Vector3 (pawnScale, pawnScale, pawnScale));
			setScaleAndPosition(m_lstofPawn[11].gameObject, new Vector3 (0+0.09f, 0, pawnZPosition-0.47f), new Vector3 (pawnScale, pawnScale, pawnScale));
			setScaleAndPosition(m_lstofPawn[12].gameObject, new Vector3 (0+0.11f, 0, pawnZPosition-0.48f), new Vector3 (pawnScale, pawnScale, pawnScale));
			setScaleAndPosition(m_lstofPawn[13].gameObject, new Vector3 (0+0.13f, 0, pawnZPosition-0.49f), new Vector3 (pawnScale, pawnScale, pawnScale));
			setScaleAndPosition(m_lstofPawn[14].gameObject, new Vector3 (0+0.15f, 0, pawnZPosition-0.5f), new Vector3 (pawnScale, pawnScale, pawnScale));
			break;
		// Sixteen pawns, the largest count handled. This matches the fifteen-pawn row except that
		// index 14 is squeezed in at x 0.14, Z 14.505, and the old last slot moves to index 15.
		case 16:
			pawnScale = 0.4f;
			setScaleAndPosition(m_lstofPawn[0].gameObject, new Vector3 (0-0.15f, 0, pawnZPosition), new Vector3 (pawnScale, pawnScale, pawnScale));
			setScaleAndPosition(m_lstofPawn[1].gameObject, new Vector3 (0-0.13f, 0, pawnZPosition-0.1f), new Vector3 (pawnScale, pawnScale, pawnScale));
			setScaleAndPosition(m_lstofPawn[2].gameObject, new Vector3 (0-0.11f, 0, pawnZPosition-0.2f), new Vector3 (pawnScale, pawnScale, pawnScale));
			setScaleAndPosition(m_lstofPawn[3].gameObject, new Vector3 (0-0.09f, 0, pawnZPosition-0.28f), new Vector3 (pawnScale, pawnScale, pawnScale));
			setScaleAndPosition(m_lstofPawn[4].gameObject, new Vector3 (0-0.07f, 0, pawnZPosition-0.3f), new Vector3 (pawnScale, pawnScale, pawnScale));
			setScaleAndPosition(m_lstofPawn[5].gameObject, new Vector3 (0-0.05f, 0, pawnZPosition-0.35f), new Vector3 (pawnScale, pawnScale, pawnScale));
			setScaleAndPosition(m_lstofPawn[6].gameObject, new Vector3 (0-0.03f, 0, pawnZPosition-0.38f), new Vector3 (pawnScale, pawnScale, pawnScale));
			setScaleAndPosition(m_lstofPawn[7].gameObject, new Vector3 (0+0.00f, 0, pawnZPosition-0.41f), new Vector3 (pawnScale, pawnScale, pawnScale));
			setScaleAndPosition(m_lstofPawn[8].gameObject, new Vector3 (0+0.03f, 0, pawnZPosition-0.43f), new Vector3 (pawnScale, pawnScale, pawnScale));
			setScaleAndPosition(m_lstofPawn[9].gameObject, new Vector3 (0+0.05f, 0, pawnZPosition-0.45f), new Vector3 (pawnScale, pawnScale, pawnScale));
			setScaleAndPosition(m_lstofPawn[10].gameObject, new Vector3 (0+0.07f, 0, pawnZPosition-0.46f), new Vector3 (pawnScale, pawnScale, pawnScale));
			setScaleAndPosition(m_lstofPawn[11].gameObject, new Vector3 (0+0.09f, 0, pawnZPosition-0.47f), new Vector3 (pawnScale, pawnScale, pawnScale));
			setScaleAndPosition(m_lstofPawn[12].gameObject, new Vector3 (0+0.11f, 0, pawnZPosition-0.48f), new Vector3 (pawnScale, pawnScale, pawnScale));
			setScaleAndPosition(m_lstofPawn[13].gameObject, new Vector3 (0+0.13f, 0, pawnZPosition-0.49f), new Vector3 (pawnScale, pawnScale, pawnScale));
			setScaleAndPosition(m_lstofPawn[14].gameObject, new Vector3 (0+0.14f, 0, pawnZPosition-0.495f), new Vector3 (pawnScale, pawnScale, pawnScale));
			// The last index always ends at x 0.15, Z 14.5 for counts four and above; only the
			// spacing of the slots in between changes with the count.
			setScaleAndPosition(m_lstofPawn[15].gameObject, new Vector3 (0+0.15f, 0, pawnZPosition-0.5f), new Vector3 (pawnScale, pawnScale, pawnScale));

			break;
			
		}

		// Runs after the spread so that finished pawns end up on their corner spots. If it ran
		// first, the spread written above would overwrite them.
		SetFinalTilePosition ();
	}
	
	
	/// <summary>
	/// Places one pawn relative to this tile. X and Y are the tile's world position plus the
	/// offset, and Z is the offset's Z. The result is written to localPosition, so it lands beside
	/// the tile when the pawn's parent space coincides with world space. Example: a tile at (2, 3,
	/// 1) with offset (-0.05, 0, 15) gives (1.95, 3, 15).
	/// </summary>
	void setScaleAndPosition(GameObject a_pawn , Vector3 a_position, Vector3 a_scale){
		Vector3 tilePos = gameObject.transform.position;
		tilePos.x += a_position.x;
		tilePos.y += a_position.y;
		// Z is replaced, not added, so the tile's own Z never reaches the pawn.
		tilePos.z = a_position.z;
		
		a_pawn.transform.localPosition = tilePos;
		a_pawn.transform.localScale = a_scale;
	}
	
	
	/// <summary>
	/// Replaces the spread layout for a tile holding one to four pawns that are all in the Reached
	/// status. If any pawn is not Reached, or the count is 0 or above 4, nothing changes and the
	/// spread from setPawnScaleAndPosition stays.
	/// </summary>
	void SetFinalTilePosition(){
		int pawnCountInTile = m_lstofPawn.Count;
		
		float pawnScale = 0.8f;

		switch (pawnCountInTile) {
		case 1:
			// One finished pawn goes to its corner's single spot at scale 0.8. That spot is a
			// fixed parent-relative vector, independent of where this tile is.
			if(m_lstofPawn[0].m_PawnTileStatus == CPawn.PawnTileStatus.Reached){
				pawnScale = 0.8f;
				// The corner comes from the pawn's player, reached through m_myside. A board
				// position outside these four cases leaves the pawn where the spread put it, but
				// the scale below is still applied.
				switch(m_lstofPawn[0].m_player.m_myside.m_player.m_PlayerBoardPosition){
				case CPlayer.PlayerBoardPosition.Left_Top:
					m_lstofPawn[0].gameObject.transform.localPosition = LT_SinglePawnPos;
					break;
				case CPlayer.PlayerBoardPosition.Left_Bottom:
					m_lstofPawn[0].gameObject.transform.localPosition = LB_SinglePawnPos;
					break;
				case CPlayer.PlayerBoardPosition.Right_Bottom:
					m_lstofPawn[0].gameObject.transform.localPosition = RB_SinglePawnPos;
					break;
				case CPlayer.PlayerBoardPosition.Right_Top:
					m_lstofPawn[0].gameObject.transform.localPosition = RT_SinglePawnPos;
					break;
				}
				// Applied after the corner switch, so the 0.8 scale holds whichever corner
				// matched.
				m_lstofPawn[0].gameObject.transform.localScale = new Vector3(pawnScale , pawnScale , pawnScale );
			}
			break;
		case 2:
			// Two finished pawns take slots 01 and 02 of the corner at scale 0.5. The corner is
			// read from pawn 0 only, so pawn 1 is placed from that same corner's table.
			if(m_lstofPawn[0].m_PawnTileStatus == CPawn.PawnTileStatus.Reached &&  m_lstofPawn[1].m_PawnTileStatus == CPawn.PawnTileStatus.Reached){
				pawnScale = 0.5f;
				switch(m_lstofPawn[0].m_player.m_myside.m_player.m_PlayerBoardPosition){
				case CPlayer.PlayerBoardPosition.Left_Top:
						m_lstofPawn[0].gameObject.transform.localPosition = LT_finalPos_01;
						m_lstofPawn[1].gameObject.transform.localPosition = LT_finalPos_02;
					break;
				case CPlayer.PlayerBoardPosition.Left_Bottom:
						m_lstofPawn[0].gameObject.transform.localPosition = LB_finalPos_01;
						m_lstofPawn[1].gameObject.transform.localPosition = LB_finalPos_02;
					break;
				case CPlayer.PlayerBoardPosition.Right_Bottom:
						m_lstofPawn[0].gameObject.transform.localPosition = RB_finalPos_01;
						m_lstofPawn[1].gameObject.transform.localPosition = RB_finalPos_02;
					break;
				case CPlayer.PlayerBoardPosition.Right_Top:
						m_lstofPawn[0].gameObject.transform.localPosition = RT_finalPos_01;
						m_lstofPawn[1].gameObject.transform.localPosition = RT_finalPos_02;
					break;
				}
				m_lstofPawn[0].gameObject.transform.localScale = new Vector3(pawnScale , pawnScale , pawnScale );
				m_lstofPawn[1].gameObject.transform.localScale = new Vector3(pawnScale , pawnScale , pawnScale );
			}
			break;
		case 3:
			// Three finished pawns take slots 01 to 03. Example for right-bottom: x 0.416, 0.854,
			// 0.854 with y 1.01, 1.448, 0.559.
			if(m_lstofPawn[0].m_PawnTileStatus == CPawn.PawnTileStatus.Reached &&  m_lstofPawn[1].m_PawnTileStatus == CPawn.PawnTileStatus.Reached && m_lstofPawn[2].m_PawnTileStatus == CPawn.PawnTileStatus.Reached){
				pawnScale = 0.5f; 
				switch(m_lstofPawn[0].m_player.m_myside.m_player.m_PlayerBoardPosition){
				case CPlayer.PlayerBoardPosition.Left_Top:
						m_lstofPawn[0].gameObject.transform.localPosition = LT_finalPos_01;
						m_lstofPawn[1].gameObject.transform.localPosition = LT_finalPos_02;
						m_lstofPawn[2].gameObject.transform.localPosition = LT_finalPos_03;
					break;
				case CPlayer.PlayerBoardPosition.Left_Bottom:
						m_lstofPawn[0].gameObject.transform.localPosition = LB_finalPos_01;
						m_lstofPawn[1].gameObject.transform.localPosition = LB_finalPos_02;
						m_lstofPawn[2].gameObject.transform.localPosition = LB_finalPos_03;
					break;
				case CPlayer.PlayerBoardPosition.Right_Bottom:
						m_lstofPawn[0].gameObject.transform.localPosition = RB_finalPos_01;
						m_lstofPawn[1].gameObject.transform.localPosition = RB_finalPos_02;
						m_lstofPawn[2].gameObject.transform.localPosition = RB_finalPos_03;
					break;
				case CPlayer.PlayerBoardPosition.Right_Top:
						m_lstofPawn[0].gameObject.transform.localPosition = RT_finalPos_01;
						m_lstofPawn[1].gameObject.transform.localPosition = RT_finalPos_02;
						m_lstofPawn[2].gameObject.transform.localPosition = RT_finalPos_03;
					break;
				}
				m_lstofPawn[0].gameObject.transform.localScale = new Vector3(pawnScale , pawnScale , pawnScale );
				m_lstofPawn[1].gameObject.transform.localScale = new Vector3(pawnScale , pawnScale , pawnScale );
				m_lstofPawn[2].gameObject.transform.localScale = new Vector3(pawnScale , pawnScale , pawnScale );
			}
			break;
		case 4:
			// Four finished pawns take all four slots. For left-top, slot 04 is (-0.841, 1.01),
			// between slots 02 and 03 in Y.
			if(m_lstofPawn[0].m_PawnTileStatus == CPawn.PawnTileStatus.Reached &&  
			   m_lstofPawn[1].m_PawnTileStatus == CPawn.PawnTileStatus.Reached && 
			   m_lstofPawn[2].m_PawnTileStatus == CPawn.PawnTileStatus.Reached &&
			   m_lstofPawn[3].m_PawnTileStatus == CPawn.PawnTileStatus.Reached){
				pawnScale = 0.5f; 
				switch(m_lstofPawn[0].m_player.m_myside.m_player.m_PlayerBoardPosition){
				case CPlayer.PlayerBoardPosition.Left_Top:
						m_lstofPawn[0].gameObject.transform.localPosition = LT_finalPos_01;
						m_lstofPawn[1].gameObject.transform.localPosition = LT_finalPos_02;
						m_lstofPawn[2].gameObject.transform.localPosition = LT_finalPos_03;
						m_lstofPawn[3].gameObject.transform.localPosition = LT_finalPos_04;
					break;
				case CPlayer.PlayerBoardPosition.Left_Bottom:
						m_lstofPawn[0].gameObject.transform.localPosition = LB_finalPos_01;
						m_lstofPawn[1].gameObject.transform.localPosition = LB_finalPos_02;
						m_lstofPawn[2].gameObject.transform.localPosition = LB_finalPos_03;
						m_lstofPawn[3].gameObject.transform.localPosition = LB_finalPos_04;
					break;
				case CPlayer.PlayerBoardPosition.Right_Bottom:
						m_lstofPawn[0].gameObject.transform.localPosition = RB_finalPos_01;
						m_lstofPawn[1].gameObject.transform.localPosition = RB_finalPos_02;
						m_lstofPawn[2].gameObject.transform.localPosition = RB_finalPos_03;
						m_lstofPawn[3].gameObject.transform.localPosition = RB_finalPos_04;
					break;
				case CPlayer.PlayerBoardPosition.Right_Top:
						m_lstofPawn[0].gameObject.transform.localPosition = RT_finalPos_01;
						m_lstofPawn[1].gameObject.transform.localPosition = RT_finalPos_02;
						m_lstofPawn[2].gameObject.transform.localPosition = RT_finalPos_03;
						m_lstofPawn[3].gameObject.transform.localPosition = RT_finalPos_04;
					break;
				}
				// Each of the four pawns gets scale 0.5 after the switch, so the size is set even
				// when no corner case matched.
				m_lstofPawn[0].gameObject.transform.localScale = new Vector3(pawnScale , pawnScale , pawnScale );
				m_lstofPawn[1].gameObject.transform.localScale = new Vector3(pawnScale , pawnScale , pawnScale );
				m_lstofPawn[2].gameObject.transform.localScale = new Vector3(pawnScale , pawnScale , pawnScale );
				m_lstofPawn[3].gameObject.transform.localScale = new Vector3(pawnScale , pawnScale , pawnScale );
			}
			break;
		}
	}
}
