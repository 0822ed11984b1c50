/*
 * Shows the weekly tournament menu page while the state is active. Escape, after a one-second
 * delay guarded by doonce, closes the tournament info popup if it is open. Otherwise it hides the
 * no-internet page and goes to the main menu.
 */
using UnityEngine;

public class CWeekTourMenuState : CGameState
{
    bool doonce=true;
    #region Constructors
    public CWeekTourMenuState() { }
    #endregion
    #region Virtual Functions
    public override void Initialize()
    {
        base.Initialize();

        m_stateEvent = CGameState.StateEvents.WEEKTOURMENU;

    }

    public override void OnEnter()
    {
        base.OnEnter();

        UIManager.ShowPage(RI_UIPage.EUIPageId.WEEKLYTOURMENU_PAGE);
        // The standings are asked for again each time the tournament menu opens.
        GameFSM.DataManager.RefreshLeaderBoard();
    }
    
    public override void OnExit()
    {
        base.OnExit();

        UIManager.HidePage(RI_UIPage.EUIPageId.WEEKLYTOURMENU_PAGE);
    }

    public override void GameUpdate (float a_fDeltaTime)
    {
        base.GameUpdate (a_fDeltaTime);
        if (Input.GetKeyUp (KeyCode.Escape)  && doonce) {
            doonce=false;
            LeanTween.delayedCall(1f, () => {
                doonce=true;
                CTournamentInfoPage  pupupPage= (CTournamentInfoPage)RI_UIManager.Instance.GetPagebyID (RI_UIPage.EUIPageId.TOURNAMENT_INFO_PAGE);
                CNoInternetConnectionPage   NoInternetPage= (CNoInternetConnectionPage)RI_UIManager.Instance.GetPagebyID (RI_UIPage.EUIPageId.NO_INTERNET_PAGE);

                // Pages are checked when the delay ends. An open info popup is closed alone, and
                // the menu stays.
                if(pupupPage.Active){
                    RI_UIManager.Instance.HidePage (RI_UIPage.EUIPageId.TOURNAMENT_INFO_PAGE);
                }else{
                    RI_UIManager.Instance.HidePage (RI_UIPage.EUIPageId.NO_INTERNET_PAGE);
                    GameFSM.ChangeToMainMenu();
                }
            });

        }
    }
    #endregion
}
