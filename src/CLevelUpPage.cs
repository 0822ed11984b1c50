/*
 * Shows a level-up popup whose number is the profile's stored level plus one, and refreshes it on
 * every game update. Closing it hides the page and returns to the main menu. Sharing passes
 * localized title and share text, plus a store link, to the data manager.
 */
using UnityEngine;
using UnityEngine.UI;
using I2.Loc;

public class CLevelUpPage : RI_UIPage
{
    public Text m_LevelUpText;

    public override void Init()
    {
        base.Init();
        // A stored m_Level of 4 is shown as "5".
        m_LevelUpText.text = string.Empty + (CGameFSM.Instance.DataManager.m_userProfile.m_Level + 1).ToString();
    }

    protected override void OnGameUpdate(float a_fDeltaTime)
    {
        base.OnGameUpdate(a_fDeltaTime);
        m_LevelUpText.text = string.Empty + (CGameFSM.Instance.DataManager.m_userProfile.m_Level + 1).ToString();
    }

    public void CloseLevelUpPage()
    {
        CGameFSM.Instance.m_SoundManager.PlaySound(SoundType.ButtonPressed);
        RI_UIManager.Instance.HidePage(RI_UIPage.EUIPageId.LEVELUP_PAGE);
        // The page is hidden first, then the state changes to the main menu.
        CGameFSM.Instance.ChangeToMainMenu();
    }

    public void shareClicked()
    {
        CGameFSM.Instance.DataManager.shareLink(ScriptLocalization.TitleText, ScriptLocalization.LevelUpShareText + " " + ScriptLocalization.TitleText + ". https://play.google.com/store/apps/details?id=com.example.ludogame&hl=en");
    }
}
