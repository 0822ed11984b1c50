/*
 * Lists the local-multiplayer players as strips so one can be removed. Init fills strip i from
 * player i of the in-game player list, so the strip list needs at least as many entries as there
 * are players. Each strip gets the player's pawn sprite, name and CPlayer reference. Both hide
 * overlays are shown for the current player, for players with m_AllPawnReach set and for
 * disconnected players. That leaves close usable only for other connected players, because
 * CRemovePlayerStrip checks the Hideclose overlay before opening the removal popup.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine .UI;


public class CRemoveLocalPlayer : RI_UIPage
{

	#region PAGE // METHODS
	/// <summary>
	/// One strip per seat, matched to players by list index.
	/// </summary>
	public List<CRemovePlayerStrip> m_removeStrip;

	public override void Init()
	{
		base.Init();


		if(m_removeStrip != null)
		{
			for(int i=0;i< m_removeStrip.Count; i++)
			{

				// Every pawn is hidden first, so strips beyond the player count stay hidden. With
				// 3 players, strip 3 keeps its pawn off.
				m_removeStrip[i].m_pawn.gameObject.SetActive(false);
			}	
		}

		for (int i=0;i< GameFSM.InGameFSM.m_lstOfPlayers.Count ;i++)
		{
			CPlayer player = GameFSM.InGameFSM.m_lstOfPlayers[i];

			if(player.m_Connected)
			{
				if(!player.m_AllPawnReach)
				{
					m_removeStrip[i].m_pawn.sprite = GameFSM.InGameFSM.m_gameplayState.GetPawnColor(0,player.m_PawnColor).m_sprite;

					// Only this connected, still-playing branch switches the name font by
					// language; the other branches keep the strip's current font.
					if (CGameSoundManager.s_SoundManager.m_Englishlang)
					{
						m_removeStrip[i].m_playerName.font = CGameFSM.Instance.SemiBoldEnglish;
					}
					else
					{
						m_removeStrip[i].m_playerName.font = CGameFSM.Instance.Hindi;
					}

					m_removeStrip[i].m_playerName.text = player.name;

					m_removeStrip[i].m_player = player;


					if(player == GameFSM.InGameFSM.CurrentPlayer)
					{
						m_removeStrip[i].m_pawn.gameObject.SetActive(true);



						m_removeStrip[i].HideName.gameObject.SetActive(true);
						m_removeStrip[i].Hideclose.gameObject.SetActive(true);

					}
					else
					{

						m_removeStrip[i].m_pawn.gameObject.SetActive(true);

						m_removeStrip[i].HideName.gameObject.SetActive(false);
						m_removeStrip[i].Hideclose.gameObject.SetActive(false);

					}

				}
				else
				{
					

					m_removeStrip[i].m_pawn.sprite = GameFSM.InGameFSM.m_gameplayState.GetPawnColor(0,player.m_PawnColor).m_sprite;
					m_removeStrip[i].m_playerName.text = player.name;

					m_removeStrip[i].m_player = player;
					m_removeStrip[i].m_pawn.gameObject.SetActive(true);
					m_removeStrip[i].HideName.gameObject.SetActive(true);
					m_removeStrip[i].Hideclose.gameObject.SetActive(true);
				}
			}
			else
			{
				
				m_removeStrip[i].m_pawn.sprite = GameFSM.InGameFSM.m_gameplayState.GetPawnColor(0,player.m_PawnColor).m_sprite;
				m_removeStrip[i].m_playerName.text = player.name;

				m_removeStrip[i].m_player = player;
				m_removeStrip[i].m_pawn.gameObject.SetActive(true);
				m_removeStrip[i].HideName.gameObject.SetActive(true);
				m_removeStrip[i].Hideclose.gameObject.SetActive(true);
			}
		}
	}

	public override void DeInit()
	{
		base.DeInit();

		// Hides every strip's pawn again, matching the reset at the start of Init.
		for(int i=0;i< m_removeStrip.Count; i++)
		{

			m_removeStrip[i].m_pawn.gameObject.SetActive(false);
		}	
	}

	#endregion


	#region PAGE //Buttons
	public void closeButtonClick()
	{
		
		CGameFSM	.Instance
					.m_SoundManager
					.PlaySound( SoundType.ButtonPressed , 1.0f, 1.0f );

		RI_UIManager.Instance.HidePage(RI_UIPage.EUIPageId.REMOVE_LOCAL_PLAYER);
	}

	public void HomeButtonClick()
	{

		CGameFSM	.Instance
					.m_SoundManager
					.PlaySound( SoundType.ButtonPressed , 1.0f, 1.0f );

		RI_UIManager.Instance.HidePage(RI_UIPage.EUIPageId.REMOVE_LOCAL_PLAYER);

		GameSettings.pauseGame = false;

	}
	#endregion
}
