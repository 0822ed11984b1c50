/*
 * Serializable record tying a pawn color to an ID and two sprites.
 */
using UnityEngine;

[System.Serializable]
public class CPawnColor 
{
	public int ID ;
	public CPlayer.PawnColor m_pawnColor ;
	public Sprite m_BaseSprite ;
	public Sprite m_sprite ;
}
