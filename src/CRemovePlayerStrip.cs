/*
 * One row of the remove-player list, filled in by CRemoveLocalPlayer.Init with a pawn image, name,
 * player reference and two hide overlays.
 */
using UnityEngine;
using UnityEngine.UI;

public class CRemovePlayerStrip : MonoBehaviour
{
	public Image m_pawn;

	public Text m_playerName;

	public CPlayer m_player;

	public Image HideName;

	public Image Hideclose;

	public void OnCloseClick()
	{

		Debug.Log("On Close Click " + m_playerName);

		if(m_player.m_Connected)
		{
			// The Hideclose overlay acts as the lock: only a connected player whose overlay is
			// inactive can be removed.
			if (!Hideclose.gameObject.activeSelf)
			{
			

				CGameFSM	.Instance
							.m_SoundManager
							.PlaySound( SoundType.ButtonPressed , 1.0f, 1.0f );

				RI_UIManager.Instance.HidePage(RI_UIPage.EUIPageId.REMOVE_LOCAL_PLAYER);



				// The popup's fields are set before it is shown and setImage is called after, so
				// the image uses the sprite copied here.
				CRemoveLocalPlayerPopUp remove = (CRemoveLocalPlayerPopUp)RI_UIManager.Instance.GetPagebyID(RI_UIPage.EUIPageId.REMOVE_LOCAL_PLAYER_POPUP);
				remove.m_player = this.m_player;

				remove.m_PawnSprite = this.m_pawn.sprite; 

				RI_UIManager.Instance.ShowPage(RI_UIPage.EUIPageId.REMOVE_LOCAL_PLAYER_POPUP);

				remove.setImage();
			}



        }
    }
}
