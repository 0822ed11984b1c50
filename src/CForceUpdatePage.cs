/*
 * The single OK button plays the click sound and opens the app's store page; the page itself stays
 * open.
 */
using UnityEngine;
using UnityEngine.UI;

public class CForceUpdatePage : RI_UIPage
{
    public void OnOkButtonClick()
    {
        CGameFSM.Instance.m_SoundManager.PlaySound(SoundType.ButtonPressed, 1f, 1f);
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.brivilia.ludochampion");
    }
}
