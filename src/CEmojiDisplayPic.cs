/*
 * Holds an emoji button's image, ID, selection marker and owning page; a click only logs the ID.
 */
using UnityEngine;
using UnityEngine.UI;

public class CEmojiDisplayPic : MonoBehaviour
{
    public Image  m_chooseEmojiPic;
    public int m_EmojiID;
    public Image m_Selected;
    public CEmojiChatWindowPage page;

    public void OnEmojiPicClick()
    {
        Debug.Log("******* On Avatar Pic Click ********** " +m_EmojiID);
    }
}
