/*
 * Holds a serializable list of chat entries; each is a word or an emoji with an ID, a text, a
 * sprite and an optional animated prefab.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
[Serializable]
public class LudoChat {
    public List<LudoChatItem> lstofChatItem;

    /// <summary>
    /// Scans the list in order and returns the first entry whose ID matches, so any later
    /// duplicates are never reached. Returns null if no entry matches.
    /// </summary>
    public LudoChatItem GetChatByMessageID(int a_ID)
    {
        foreach (LudoChatItem item in lstofChatItem)
        {
            if (item.ID == a_ID)
            {
                return item;
            }
        }

        return null;
    }
    

}

[Serializable]
public class LudoChatItem
{
    public enum eChatType
    {
        word,
        emoji
    }
    
    public int ID;
    public eChatType ChatType;
    public string message;
    public Sprite sprite;
    public int value;
    public GameObject m_AnimatedObject;
}
