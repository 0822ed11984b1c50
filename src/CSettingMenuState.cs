/*
 * Shows the settings page on entry and calls ChangeValue on it two seconds later. Escape schedules
 * a one-second delayed back action guarded by doonce. If the language selection page is open when
 * the delay ends, that page is hidden and the settings menu is entered again; otherwise the main
 * menu opens.
 */
using UnityEngine;

public class CSettingMenuState : CGameState
{
    bool doonce=true;
    #region Constructors
    public CSettingMenuState() { }
    #endregion
    #region Virtual Functions
    public override void Initialize()
    {
        base.Initialize();

        m_stateEvent = CGameState.StateEvents.SETTINGMENU;

    }

    public override void OnEnter()
    {
        base.OnEnter();

        UIManager.ShowPage(RI_UIPage.EUIPageId.SETTINGMENU_PAGE);

        // ChangeValue runs two seconds after entry, on the page fetched at that moment.
        LeanTween.delayedCall(2f, () =>{
            CSettingMenuPage SettingMenu=(CSettingMenuPage)UIManager.GetPagebyID(RI_UIPage.EUIPageId.SETTINGMENU_PAGE);
            SettingMenu.ChangeValue();
        });
    }
    
    public override void OnExit()
    {
        base.OnExit();
        
        UIManager.HidePage(RI_UIPage.EUIPageId.SETTINGMENU_PAGE);
    }
    
    public override void GameUpdate (float a_fDeltaTime)
    {
        base.GameUpdate (a_fDeltaTime);
        if (Input.GetKeyUp (KeyCode.Escape)  && doonce) {
            CLanguageSelectionPage LanguageSelectionPage=(CLanguageSelectionPage)RI_UIManager.Instance.GetPagebyID (RI_UIPage.EUIPageId.LANGUAGE_SELECTION_PAGE);
            doonce=false;

            LeanTween.delayedCall(1f, () => {
                doonce=true;
				// The Active flag is read when the delay ends, not when Escape was pressed.
				if(LanguageSelectionPage.Active == true){
                    Debug.Log("update");
                    RI_UIManager.Instance.HidePage (RI_UIPage.EUIPageId.LANGUAGE_SELECTION_PAGE);
                    GameFSM.ChangeToSettingMenu ();
                }else{
                    GameFSM.ChangeToMainMenu ();
                    Debug.Log("on back click");
                }
            });

        }
    }
    #endregion
}
