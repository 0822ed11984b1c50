/*
 * Passes a tap on an avatar tile, with its m_AvatarID, to the edit-profile page's changeProfilePic
 * after playing the button sound; when page is unset, the tap only logs.
 */
using UnityEngine;
using UnityEngine.UI;

public class CProfDislaypic : MonoBehaviour
{

    public Image m_chooseProfilePic;
    public int m_AvatarID;
    public Image m_Selected;
    public CEditProfileMenuPage page;
    public void OnAvatarPicClick()
    {
        Debug.Log("******* On Avatar Pic Click ********** " + m_AvatarID);
        if (page != null)
        {
            CGameFSM.Instance.m_SoundManager.PlaySound(SoundType.ButtonPressed, 1, 1);
            page.changeProfilePic(m_AvatarID);
        }
    }
}
