/*
 * One emoji button tied to a board side: it can open the emoji window for that side, or send its
 * emoji to that side's player when the user holds at least m_value coins.
 */
using UnityEngine;
using UnityEngine.UI;

public class CChatEmoji : MonoBehaviour {
	public int m_ID;
	public string m_strWord;

	public Text m_strText;
	public Sprite m_sprite;

	public CLudoBoardSide m_myside;
	public Text m_strCoinText;
	public int m_value;
	public GameObject m_AnimatedObject;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void SendEmoji()
	{
		if(CGameFSM.Instance.DataManager.m_userProfile.m_Coins>=m_value)
		{
			LudoChatManager.Instance.SendEmojiMessage(this,0,m_myside.m_player);
			CGameFSM.Instance.DataManager.m_userProfile.setUserCurrency(-m_value);
		}
		else
		{
			Debug.Log("User not have sufficient coins");
		}
		// The page switch back to the HUD runs whether or not the emoji was sent.
		RI_UIManager.Instance.ShowPage(RI_UIPage.EUIPageId.CHAT_HUD);
		RI_UIManager.Instance.HidePage(RI_UIPage.EUIPageId.CHAT_EMOJIWINDOW);
	}

	public void OpenEmojiChatWindow()
	{
		CEmojiChatWindowPage emojiChatPage = (CEmojiChatWindowPage)RI_UIManager.Instance.GetPageByEnum(RI_UIPage.EUIPageId.CHAT_EMOJIWINDOW);
		// Hands the window this button's side before the pages are swapped.
		emojiChatPage.m_selectedLudoside = m_myside;

		RI_UIManager.Instance.HidePage(RI_UIPage.EUIPageId.CHAT_HUD);
		RI_UIManager.Instance.ShowPage(RI_UIPage.EUIPageId.CHAT_EMOJIWINDOW);
	}
}
