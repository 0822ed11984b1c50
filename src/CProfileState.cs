/*
 * Shows the profile page on entry and hides it on exit. Each frame it maps the Escape key either
 * to closing whichever overlay page is active, checked in a fixed order, or to returning to the
 * main menu when none is. For most branches doonce blocks further Escape handling until the
 * delayed action runs, so one press closes one page.
 */
using UnityEngine;

public class CProfileState : CGameState
{
    /// <summary>
    /// True while Escape may be handled. It is cleared when a delayed action is scheduled and set
    /// again inside that delayed callback.
    /// </summary>
    bool doonce=true;
    #region Constructors
    public CProfileState() { }
    #endregion
    #region Virtual Functions
    public override void Init()
    {
        base.Init();
    }

    public override void Initialize()
    {

       base.Initialize();

        m_stateEvent = CGameState.StateEvents.PROFILE;

    }

    public override void OnEnter()
    {
        base.OnEnter();
        UIManager.ShowPage(RI_UIPage.EUIPageId.PROFILE_PAGE);

        // Initialize runs after ShowPage, so the page is refreshed on every entry to this state.
        UIManager.GetPagebyID(RI_UIPage.EUIPageId.PROFILE_PAGE).Initialize();
    }
    
    public override void OnExit()
    {
        base.OnExit();
        UIManager.HidePage(RI_UIPage.EUIPageId.PROFILE_PAGE);
    }

    public override void GameUpdate (float a_fDeltaTime)
    {
        base.GameUpdate (a_fDeltaTime);
        if (Input.GetKeyUp (KeyCode.Escape) && doonce) {
            // Each cast assumes the page ID maps to that page class; a mismatch throws
            // InvalidCastException.
            CFBBonusScreenPage  FB_Login = (CFBBonusScreenPage )RI_UIManager.Instance.GetPagebyID (RI_UIPage.EUIPageId.FB_LOGIN_PAGE);
            CFBLoginSuccessfulPage FB_SuccessfulLogin = (CFBLoginSuccessfulPage)RI_UIManager.Instance.GetPagebyID (RI_UIPage.EUIPageId.FB_LOGIN_SUCCESSFUL_PAGE);
            CNoInternetConnectionPage  InternetConnectionPage= (CNoInternetConnectionPage)RI_UIManager.Instance.GetPagebyID (RI_UIPage.EUIPageId.NO_INTERNET_PAGE);
            CMobileNoPopUpPage  MobileNoPopUpPage= (CMobileNoPopUpPage)RI_UIManager.Instance.GetPagebyID (RI_UIPage.EUIPageId.MOBILE_NUMBER_POPUP);
            CRedemptionPerviousPendingPage   PendingMsgPage= (CRedemptionPerviousPendingPage)RI_UIManager.Instance.GetPagebyID (RI_UIPage.EUIPageId.REDEMPTION_PENDING_MESSAGE_PAGE);
            CRedemptionConformationMsgPage   ConfirmMsgPage= (CRedemptionConformationMsgPage)RI_UIManager.Instance.GetPagebyID (RI_UIPage.EUIPageId.REDEMPTION_CONFORMATION_MESSAGE_PAGE);
            CRedemptionConformationPage   ConfirmPage= (CRedemptionConformationPage)RI_UIManager.Instance.GetPagebyID (RI_UIPage.EUIPageId.REDEMPTION_CONFORMATION_PAGE);
            CRedemptionFailureMsgPage   FailedPage= (CRedemptionFailureMsgPage)RI_UIManager.Instance.GetPagebyID (RI_UIPage.EUIPageId.REDEMPTION_FAILURE_MESSAGE_PAGE);
            CFBLogoutPage   FB_Logout= (CFBLogoutPage)RI_UIManager.Instance.GetPagebyID (RI_UIPage.EUIPageId.FB_LOGOUT_PAGE);

            // Only the first active page is closed, checked in this order: Facebook login, login
            // success, no internet, mobile number, logout, redemption confirmation, then pending
            // message. The login and internet pages close after 1 second; the mobile and logout
            // pages close after 0.1 seconds.
            if(FB_Login.Active){
                doonce=false;

                LeanTween.delayedCall(1f, () => {
                    doonce=true;
                    RI_UIManager.Instance.HidePage (RI_UIPage.EUIPageId.FB_LOGIN_PAGE);
                });
            }else if(FB_SuccessfulLogin.Active){
                doonce=false;

                LeanTween.delayedCall(1f, () => {
                    doonce=true;
                    RI_UIManager.Instance.HidePage (RI_UIPage.EUIPageId.FB_LOGIN_SUCCESSFUL_PAGE);
                });
            }else if(InternetConnectionPage.Active){
                doonce=false;

                LeanTween.delayedCall(1f, () => {
                    doonce=true;
                    RI_UIManager.Instance.HidePage (RI_UIPage.EUIPageId.NO_INTERNET_PAGE);
                });
            }else if(MobileNoPopUpPage.Active){
                doonce=false;

                LeanTween.delayedCall(0.1f, () => {
                    doonce=true;
                    RI_UIManager.Instance.HidePage (RI_UIPage.EUIPageId.MOBILE_NUMBER_POPUP);
                });
            }else if(FB_Logout.Active){
                doonce=false;

                LeanTween.delayedCall(0.1f, () => {
                    doonce=true;
                    RI_UIManager.Instance.HidePage (RI_UIPage.EUIPageId.FB_LOGOUT_PAGE);
                });
            }else if(ConfirmPage.Active){
                // The two redemption pages close at once without clearing doonce, so Escape is not
                // blocked afterwards.
                RI_UIManager.Instance.HidePage (RI_UIPage.EUIPageId.REDEMPTION_CONFORMATION_PAGE);
            }else if(PendingMsgPage.Active){
                RI_UIManager.Instance.HidePage (RI_UIPage.EUIPageId.REDEMPTION_PENDING_MESSAGE_PAGE);
            }else{
                // With no overlay open, the state machine goes to the main menu after 1 second.
                doonce=false;

                LeanTween.delayedCall(1f, () => {
                    doonce=true;
                    GameFSM.ChangeToMainMenu();
                });
            }
        }
       
    }
    #endregion
}
