/*
 * A preset chat word button that picks its font from the language setting and, on click, returns
 * to the chat HUD and sends its word.
 */
using UnityEngine;
using UnityEngine.UI;


public class CChatWord : MonoBehaviour {
	public int m_ID;
	public string m_strWord;
	public Text m_UITextWord;

	// Use this for initialization
	void Start () {

		// Any non-English setting falls back to the Hindi font.
		if (CGameSoundManager.s_SoundManager.m_Englishlang)
		{
			
			m_UITextWord.font = CGameFSM.Instance.SemiBoldEnglish;
		}
		else
		{
			
			m_UITextWord.font = CGameFSM.Instance.Hindi;
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	public void SendWordMessage()
	{
		RI_UIManager.Instance.ShowPage(RI_UIPage.EUIPageId.CHAT_HUD);
		RI_UIManager.Instance.HidePage(RI_UIPage.EUIPageId.CHAT_WORDWINDOW);
		LudoChatManager.Instance.SendWordMessage(this,0);
	}
}
