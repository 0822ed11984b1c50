/*
 * Plays the click sound, saves the current user profile under the "PlayerProfile" key with
 * SerializedSave, and closes the page.
 */
using UnityEngine;
using UnityEngine.UI;

public class CFBLoginSuccessfulPage : RI_UIPage {

    public CFBLoginSuccessfulPage () {
        
    }

    public void GiveRewards() {
        CGameFSM.Instance.m_SoundManager.PlaySound (SoundType.ButtonPressed, 1f, 1f);

        SerializedSave.Save("PlayerProfile", CGameFSM.Instance.DataManager.m_userProfile);
        RI_UIManager.Instance.HidePage (RI_UIPage.EUIPageId.FB_LOGIN_SUCCESSFUL_PAGE);
    }
}
