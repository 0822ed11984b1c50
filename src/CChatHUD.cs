/*
 * Chat overlay that shows an emoji button beside three board positions and keeps each button
 * visible only while the player at that position is connected. Init first binds each side from the
 * gameplay state to the button for its board position, then hides all three and re-shows those
 * whose player is connected. OnGameUpdate repeats the visibility pass every frame so connection
 * changes are reflected. The bottom-left word-chat button is not touched by these passes and
 * instead opens the word window through OpenWordChatWindow.
 */
using UnityEngine;
using UnityEngine.UI;

public class CChatHUD : RI_UIPage {

	public GameObject m_LeftBottomWordChat;
	public GameObject m_LeftTopWordEmoji;
	public GameObject m_RightTopWordEmoji;
	public GameObject m_RightBottomWordEmoji;


	public override void Init ()
	{
		base.Init ();
		// Only Left_Top, Right_Top and Right_Bottom have buttons; a side at any other position is
		// skipped, and a side without a player leaves the button's previous binding in place.
		foreach(CLudoBoardSide side in CGameFSM.Instance.InGameFSM.m_gameplayState.m_lstOfLudoSide)
		{
			if(side!=null && side.m_player!=null)
			{
				switch(side.m_player.m_PlayerBoardPosition)
				{	
					case CPlayer.PlayerBoardPosition.Left_Top:
					{
						m_LeftTopWordEmoji.GetComponent<CChatEmoji>().m_myside = side;
					}
					break;

					case CPlayer.PlayerBoardPosition.Right_Top:
					{
						m_RightTopWordEmoji.GetComponent<CChatEmoji>().m_myside = side;
					}
					break;

					case CPlayer.PlayerBoardPosition.Right_Bottom:
					{
						m_RightBottomWordEmoji.GetComponent<CChatEmoji>().m_myside = side;
					}
					break;
				}
			}
		}

		// Hiding all three first means a position with no side in the list, or whose player is
		// absent, stays hidden after the pass below.
		m_LeftTopWordEmoji.SetActive(false);
		m_RightTopWordEmoji.SetActive(false);
		m_RightBottomWordEmoji.SetActive(false);

		{
			foreach(CLudoBoardSide side in CGameFSM.Instance.InGameFSM.m_gameplayState.m_lstOfLudoSide)
			{
				if(side.m_player!=null)
				{
					if(side.m_player.m_Connected)
					{	
						Debug.Log("Connected "+side.m_player.m_PlayerBoardPosition);
						switch(side.m_player.m_PlayerBoardPosition)
						{	
							case CPlayer.PlayerBoardPosition.Left_Top:
							{
								// A button is shown only if the side bound to it still has a
								// player; for example a connected Right_Top player with a bound
								// side shows m_RightTopWordEmoji.
								if(m_LeftTopWordEmoji.GetComponent<CChatEmoji>().m_myside.m_player!=null)
								{
									m_LeftTopWordEmoji.SetActive(true);
								}
								else
								{
									m_LeftTopWordEmoji.SetActive(false);
								}
							}
							break;
	
							case CPlayer.PlayerBoardPosition.Right_Top:
							{
								if(m_RightTopWordEmoji.GetComponent<CChatEmoji>().m_myside.m_player!=null)
								{
									m_RightTopWordEmoji.SetActive(true);
								}
								else
								{
									m_RightTopWordEmoji.SetActive(false);
								}
							}
							break;

							case CPlayer.PlayerBoardPosition.Right_Bottom:
							{
								if(m_RightBottomWordEmoji.GetComponent<CChatEmoji>().m_myside.m_player!=null)
								{
									m_RightBottomWordEmoji.SetActive(true);
								}
								else
								{
									m_RightBottomWordEmoji.SetActive(false);
								}
							}
							break;
						}
					}
					else
					{
						// A disconnected player always hides the button for its position.
						Debug.Log(side.m_player.m_PlayerBoardPosition);
						switch(side.m_player.m_PlayerBoardPosition)
						{	
							case CPlayer.PlayerBoardPosition.Left_Top:
							{
								m_LeftTopWordEmoji.SetActive(false);
							}
							break;
							
							case CPlayer.PlayerBoardPosition.Right_Top:
							{
								m_RightTopWordEmoji.SetActive(false);
							}
							break;
							
							case CPlayer.PlayerBoardPosition.Right_Bottom:
							{
								m_RightBottomWordEmoji.SetActive(false);
							}
							break;
						}
					}
				}
			}		
		}
	}
	/// <summary>
	/// Unlike Init this does not hide the buttons first, so a button whose side drops out of the
	/// list keeps its last visibility.
	/// </summary>
	protected override void OnGameUpdate (float a_fDeltaTime)
	{
		base.OnGameUpdate (a_fDeltaTime);

		foreach(CLudoBoardSide side in CGameFSM.Instance.InGameFSM.m_gameplayState.m_lstOfLudoSide)
		{
			// The list is read again on every frame, so it must be populated before this page
			// starts updating.
			if(side.m_player!=null)
			{
				if(side.m_player.m_Connected)
				{
					switch(side.m_player.m_PlayerBoardPosition)
					{	
						case CPlayer.PlayerBoardPosition.Left_Top:
						{
							if(m_LeftTopWordEmoji.GetComponent<CChatEmoji>().m_myside.m_player!=null)
							{
								m_LeftTopWordEmoji.SetActive(true);
							}
							else
							{
								m_LeftTopWordEmoji.SetActive(false);
							}
						}
						break;
						
						case CPlayer.PlayerBoardPosition.Right_Top:
						{
							if(m_RightTopWordEmoji.GetComponent<CChatEmoji>().m_myside.m_player!=null)
							{
								m_RightTopWordEmoji.SetActive(true);
							}
							else
							{
								m_RightTopWordEmoji.SetActive(false);
							}
						}
						break;
						
						case CPlayer.PlayerBoardPosition.Right_Bottom:
						{
							if(m_RightBottomWordEmoji.GetComponent<CChatEmoji>().m_myside.m_player!=null)
							{
								m_RightBottomWordEmoji.SetActive(true);
							}
							else
							{
								m_RightBottomWordEmoji.SetActive(false);
							}
						}
						break;
					}
				}
				else
				{
					switch(side.m_player.m_PlayerBoardPosition)
					{	
						case CPlayer.PlayerBoardPosition.Left_Top:
						{
							m_LeftTopWordEmoji.SetActive(false);
						}
						break;
						
						case CPlayer.PlayerBoardPosition.Right_Top:
						{
							m_RightTopWordEmoji.SetActive(false);
						}
						break;
						
						case CPlayer.PlayerBoardPosition.Right_Bottom:
						{
							m_RightBottomWordEmoji.SetActive(false);
						}
						break;
					}
				}
			}
		}	
	}

	public void OpenWordChatWindow()
	{
		// The HUD is hidden while the word window is open; CChatWord.SendWordMessage reverses this
		// swap.
		RI_UIManager.Instance.HidePage(RI_UIPage.EUIPageId.CHAT_HUD);
		RI_UIManager.Instance.ShowPage(RI_UIPage.EUIPageId.CHAT_WORDWINDOW);
	}

}
