/*
 * Settings sub-page that opens legal documents through Application.OpenURL, playing the button
 * sound on each click. Back returns to settings: from a paused game it plays the exit animation
 * and swaps pages after m_DelayExitTime, otherwise it calls CGameFSM.ChangeToSettingMenu.
 */
using UnityEngine;

public class CInformationMenuPage : RI_UIPage {

    static System.Action os;

    /// <summary>
    /// The click handlers pass their own literal addresses and do not read these fields.
    /// </summary>
    public string GLOBALTERMSOFUSE = "http://legal.example/terms-of-use/english/";
    public string IndiaSupplementalTermstoGTOU = "http://legal.example/supplemental-gtou.html";
    public string GlobalPrivacyPolicy = "https://privacy.example/en/current-privacy-policy/India Addendum for Privacy Policy";
    public string AddemDumProPrivacyPolicy = "http://legal.example/addendum-to-global-privacy-policy.html";

    public override void PlayEntryAnimation()
    {
        base.PlayEntryAnimation();
    }

    public override void PlayExitAnimation()
    {
        base.PlayExitAnimation();
    }

    public void OnGlobalTermsClick()
    {
        Debug.Log("Global Terms Click");
        CGameFSM.Instance.m_SoundManager.PlaySound(SoundType.ButtonPressed);

        Application.OpenURL("http://legal.example/terms-of-use/english/");
    }
    public void OnIndiaSuppTermsClick()
    {
        Debug.Log("India Supplemental Terms Click");
        CGameFSM.Instance.m_SoundManager.PlaySound(SoundType.ButtonPressed);

        Application.OpenURL("http://legal.example/supplemental-gtou.html");
    }
    public void OnAddenDumPolicyClick()
    {
        Debug.Log("Addendum Privacy Click");
        CGameFSM.Instance.m_SoundManager.PlaySound(SoundType.ButtonPressed);

        Application.OpenURL("http://legal.example/addendum-to-global-privacy-policy.html");
    }

    public void OnGlobalPrivacyClick()
    {
        Debug.Log("Global Privacy Click");
        CGameFSM.Instance.m_SoundManager.PlaySound(SoundType.ButtonPressed);

        Application.OpenURL("https://privacy.example/en/current-privacy-policy/");
    }

    public void OnBackClick()
    {
        if (GameSettings.pauseGame == true)
        {
            PlayExitAnimation();
            CGameFSM.Instance.m_SoundManager.PlaySound(SoundType.ButtonPressed);

            // The page swap waits for the exit animation to finish, showing settings first and
            // then hiding this page.
            LeanTween.delayedCall(m_DelayExitTime, () =>
            {
                RI_UIManager.Instance.ShowPage(EUIPageId.SETTINGMENU_PAGE);
                RI_UIManager.Instance.HidePage(EUIPageId.INFORMATIONMENU_PAGE);
            });
        }
        else
        {
            CGameFSM.Instance.m_SoundManager.PlaySound(SoundType.ButtonPressed);

            CGameFSM.Instance.ChangeToSettingMenu();
        }
    }
}
