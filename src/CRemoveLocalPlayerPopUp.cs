/*
 * Confirmation popup for removing one local player. CRemovePlayerStrip sets m_player and
 * m_PawnSprite, shows this page and then calls setImage. Yes removes the player through CGameFSM
 * and marks it disconnected. It then returns to the player list when more than two players remain,
 * or otherwise clears the pause flag and closes. No returns to the list.
 */
using UnityEngine;
using UnityEngine.UI;

public class CRemoveLocalPlayerPopUp : RI_UIPage
{
	public Image m_Pawn;

	public Sprite m_PawnSprite;

	public CPlayer m_player;

	#region PAGE // METHODS

	public override void Init()
	{

		base.Init();
	}

	public void setImage()
	{
		m_Pawn.sprite = m_PawnSprite;
	}

	#endregion


	#region PAGE //Buttons
	public void YesClick()
	{
		CGameFSM	.Instance
					.m_SoundManager
					.PlaySound( SoundType.ButtonPressed , 1.0f, 1.0f );

		CGameFSM.Instance.RemovePlayerLocalMultiplayer(m_player.myId);
		m_player.m_Connected = false;

	    

		if (CGameFSM.Instance.playersRemainingCount > 2)
		{
			RI_UIManager.Instance.HidePage(RI_UIPage.EUIPageId.REMOVE_LOCAL_PLAYER_POPUP);
			RI_UIManager.Instance.ShowPage(RI_UIPage.EUIPageId.REMOVE_LOCAL_PLAYER);
		}
		else
		{
			GameSettings.pauseGame = false;
			RI_UIManager.Instance.HidePage(RI_UIPage.EUIPageId.REMOVE_LOCAL_PLAYER_POPUP);
		}

	}

	public void NoClick()
	{

		CGameFSM	.Instance
					.m_SoundManager
					.PlaySound( SoundType.ButtonPressed , 1.0f, 1.0f );

		RI_UIManager.Instance.HidePage(RI_UIPage.EUIPageId.REMOVE_LOCAL_PLAYER_POPUP);
		RI_UIManager.Instance.ShowPage(RI_UIPage.EUIPageId.REMOVE_LOCAL_PLAYER);
	}

	#endregion

}
