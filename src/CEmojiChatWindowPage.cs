/*
 * Fills a chat window with one button for each emoji-type item in the chat manager's list, and
 * removes the buttons again in DeInit. Each button's CChatEmoji receives the item's ID, message,
 * value, sprite and animated object, plus the board side set in m_selectedLudoside. CloseWindow
 * shows the chat HUD before hiding this window.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class CEmojiChatWindowPage : RI_UIPage
{
	public GameObject m_Content;
	public GameObject m_EmojiPerfab;

    /// <summary>
    /// Must be set before Init, which reads its m_player for logging; a null side throws there.
    /// </summary>
    public CLudoBoardSide m_selectedLudoside;

    public List<GameObject> m_lstofObject;

    public override void Init()
    {
        base.Init();

		foreach(LudoChatItem chatItem in LudoChatManager.Instance.m_LudoChat.lstofChatItem) 
		{
			if (chatItem != null && chatItem.ChatType == LudoChatItem.eChatType.emoji)
			{
				GameObject buttonEmoji = GameObject.Instantiate (m_EmojiPerfab);
				// Assigning parent keeps the world transform, so z and scale are reset next.
				buttonEmoji.transform.parent = m_Content.transform;
				Vector3 pos = buttonEmoji.transform.localPosition;
				buttonEmoji.transform.localPosition = new Vector3 (pos.x, pos.y, 0);
				buttonEmoji.transform.localScale = new Vector3 (1, 1, 1);

                // The list is created lazily, on the first emoji item.
                if (m_lstofObject == null)
                    m_lstofObject = new List<GameObject>();

                m_lstofObject.Add(buttonEmoji);
                Debug.Log ("Emoji Text : " + chatItem.message);
                buttonEmoji.GetComponent<CChatEmoji> ().m_ID = chatItem.ID;
                buttonEmoji.GetComponent<CChatEmoji> ().m_strWord = chatItem.message;
				buttonEmoji.GetComponent<CChatEmoji>().m_strCoinText.text = chatItem.value.ToString();
                if (chatItem.sprite != null)
                {
                    buttonEmoji.GetComponent<Image> ().sprite = chatItem.sprite;
                    buttonEmoji.GetComponent<CChatEmoji> ().m_sprite = chatItem.sprite;
                }
                Debug.Log ("side " + m_selectedLudoside.m_player.m_PlayerBoardPosition);
                buttonEmoji.GetComponent<CChatEmoji>().m_myside = m_selectedLudoside;
				// Unity's object test skips items whose animated object is missing, leaving the
				// button's own value.
				if(chatItem.m_AnimatedObject)
					buttonEmoji.GetComponent<CChatEmoji>().m_AnimatedObject = chatItem.m_AnimatedObject;
			}
		}
    }

    public override void DeInit()
    {
        base.DeInit();
            
        foreach (GameObject g in m_lstofObject)
        {
            DestroyImmediate(g);
        }
        m_lstofObject.Clear();
    }

    public void CloseWindow()
    {
        CGameFSM.Instance.m_SoundManager.PlaySound(SoundType.ButtonPressed, 1f, 1f);
        RI_UIManager.Instance.ShowPage(EUIPageId.CHAT_HUD);
        RI_UIManager.Instance.HidePage(EUIPageId.CHAT_EMOJIWINDOW);
    }
}
