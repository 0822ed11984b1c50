/*
 * Fills a chat window with one word button for each word-type chat item each time the page is
 * shown, and destroys them when it is hidden. Init instantiates the prefab under m_Content and
 * gives it the item's ID and localized text. DeInit destroys every created object. CloseWindow
 * plays a sound and swaps back to the chat HUD.
 */
using UnityEngine;
using System.Collections.Generic;
using I2.Loc;
public class CWordChatWindowPage : RI_UIPage {

    public GameObject m_Content;
    public GameObject m_WordPerfab;
    public CLudoBoardSide m_selectedLudoside;
    public List<GameObject> m_lstofObject;
    public override void Init()
    {
        base.Init();
        // Counts only word items, so the keys follow word order and not the position in the full
        // list; for example, the list [emoji, word, word] gives ChatText1 and ChatText2.
        int idx=0;
        foreach(LudoChatItem a_item in LudoChatManager.Instance.m_LudoChat.lstofChatItem)
        {
            if (a_item != null && a_item.ChatType == LudoChatItem.eChatType.word)
            {
                GameObject a_GameObject = (GameObject)GameObject.Instantiate(m_WordPerfab);
                // After reparenting, z is set to 0 and scale to one so entries lie flat in the
                // content area.
                a_GameObject.transform.parent = m_Content.transform;
                Vector3 pos = a_GameObject.transform.localPosition;
                a_GameObject.transform.localPosition = new Vector3(pos.x,pos.y,0);
                a_GameObject.transform.localScale = new Vector3(1f, 1f, 1f);
                // The list is created on first use.
                if (m_lstofObject == null)
                {
                    m_lstofObject = new List<GameObject>();
                }
                m_lstofObject.Add(a_GameObject);
                a_GameObject.GetComponent<CChatWord>().m_ID = a_item.ID;
                a_GameObject.GetComponent<CChatWord>().m_UITextWord.text = I2.Loc.ScriptLocalization.Get("ChatText" + (idx+1));
                a_GameObject.GetComponent<CChatWord>().m_strWord = I2.Loc.ScriptLocalization.Get("ChatText" + (idx + 1));
                idx++;
            }
        }
        
    }

    public override void DeInit()
    {
        base.DeInit();

        // Every created entry is destroyed and the list is cleared, so the next Init does not
        // duplicate them.
        foreach (GameObject a_GameObject in m_lstofObject)
        {
            GameObject.DestroyImmediate(a_GameObject);
        }
        m_lstofObject.Clear();
        
    }

    public void CloseWindow()
    {
        CGameFSM.Instance.m_SoundManager.PlaySound(SoundType.ButtonPressed, 1, 1);
        // The HUD is shown before this window is hidden.
        RI_UIManager.Instance.ShowPage(RI_UIPage.EUIPageId.CHAT_HUD);
        RI_UIManager.Instance.HidePage(RI_UIPage.EUIPageId.CHAT_WORDWINDOW);
    }
}
