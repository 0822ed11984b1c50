/*
 * Menu states for the game's state machine, each one a CGameState subclass. Initialize calls the
 * base first and then stores the state's StateEvents value in m_stateEvent. OnEnter and OnExit
 * call the base and then show or hide the state's UI page. Most states also poll Escape in
 * GameUpdate. A per-instance doonce flag drops further presses until a LeanTween delayed callback
 * fires, and that callback resets the flag and then either closes an open popup or asks GameFSM to
 * switch state.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class CBoardSelectionState : CGameState
{
    //////////////////////////////////////////////////////////////////////////

    public CBoardSelectionState() { }

    //////////////////////////////////////////////////////////////////////////

    public override void Initialize()
    {
        base.Initialize();

        // This is set after base.Initialize, so if the base also sets m_stateEvent, this state's
        // value is the one that remains.
        m_stateEvent = StateEvents.BOARDSELECTIONMENU;
    }

    //////////////////////////////////////////////////////////////////////////

    public override void OnEnter()
    {
        base.OnEnter();

        // This state has no GameUpdate override, so it does not handle Escape itself.
        UIManager.ShowPage(RI_UIPage.EUIPageId.BOARD_SELECTION_PAGE);
    }

    //////////////////////////////////////////////////////////////////////////

    public override void OnExit()
    {
        base.OnExit();
        UIManager.HidePage(RI_UIPage.EUIPageId.BOARD_SELECTION_PAGE);
    }

    //////////////////////////////////////////////////////////////////////////

}

//////////////////////////////////////////////////////////////////////////

public class CComputerMenuState : CGameState
{
    //////////////////////////////////////////////////////////////////////////
    private bool doonce = true;
    //////////////////////////////////////////////////////////////////////////
    public CComputerMenuState() { }

    //////////////////////////////////////////////////////////////////////////
    public override void Initialize()
    {
        base.Initialize();

        m_stateEvent = StateEvents.COMPUTERMENU;
    }

    //////////////////////////////////////////////////////////////////////////
    public override void OnEnter()
    {
        base.OnEnter();

        UIManager.ShowPage(RI_UIPage.EUIPageId.COMPUTERMENU_PAGE);
    }

    //////////////////////////////////////////////////////////////////////////
    public override void OnExit()
    {
        base.OnExit();
        // GetPagebyID returns the page for this ID, and the cast expects an
        // ELNONEX.CComputerMenuPage. A page of another type makes the cast throw
        // InvalidCastException.
        ELNONEX.CComputerMenuPage menuPage = (ELNONEX.CComputerMenuPage)UIManager.GetPagebyID(RI_UIPage.EUIPageId.COMPUTERMENU_PAGE);
        // The exit animation is started before HidePage runs for the same page.
        menuPage.PlayExitAnimation();

        UIManager.HidePage(RI_UIPage.EUIPageId.COMPUTERMENU_PAGE);
    }

    //////////////////////////////////////////////////////////////////////////

    public override void GameUpdate(float a_fDeltaTime)
    {
        base.GameUpdate(a_fDeltaTime);
        // GetKeyUp is true only on the frame the key is released. With doonce cleared, every
        // release during the next second is ignored.
        if (Input.GetKeyUp(KeyCode.Escape) && doonce)
        {
            doonce = false;
            // The work runs one second later, not on the press frame.
            LeanTween.delayedCall(1, () =>
            {
                doonce = true;
                // The two popup pages are looked up when the callback runs, so their state one
                // second after the press decides what happens.
                CSpeedLudoPopUpPage speedLudoPopUpPage = (CSpeedLudoPopUpPage)RI_UIManager.Instance.GetPagebyID(RI_UIPage.EUIPageId.SPEED_LUDO_POPUP_PAGE);
                CClassicRulePage classicRulePage = (CClassicRulePage)RI_UIManager.Instance.GetPagebyID(RI_UIPage.EUIPageId.CLASSIC_RULE_PAGE);
                // If either popup is open, both are hidden and the state stays. Only with both
                // closed does Escape log the event and go to the main menu.
                if (speedLudoPopUpPage.Active || classicRulePage.Active)
                {
                    RI_UIManager.Instance.HidePage(RI_UIPage.EUIPageId.SPEED_LUDO_POPUP_PAGE);
                    RI_UIManager.Instance.HidePage(RI_UIPage.EUIPageId.CLASSIC_RULE_PAGE);
                }
                else
                {
                    Dictionary<string, object> dictClick = new Dictionary<string, object>();
                    // The stored level plus one is sent, so a stored m_Level of 4 is logged as 5.
                    dictClick.Add("level", CGameFSM.Instance.DataManager.m_userProfile.m_Level + 1);
                    dictClick.Add("context", CGameFSM.Instance.DataManager.m_userProfile.m_Coins);
                    dictClick.Add("tier1", "lomu");
                    // The action is logged before the state change is requested.
                    CGameFSM.Instance.DataManager.LogSwrveAction("action.back_to_main_menu", dictClick);
                    GameFSM.ChangeToMainMenu();
                }
            });
        }
    }
}

//////////////////////////////////////////////////////////////////////////

public class CCreateRoomState : CGameState
{
    //////////////////////////////////////////////////////////////////////////
    private bool doonce = true;
    //////////////////////////////////////////////////////////////////////////

    public CCreateRoomState() { }

    //////////////////////////////////////////////////////////////////////////
    public override void Initialize()
    {
        base.Initialize();

        // This state uses the JOINPAGE event and shows JOIN_PAGE.
        m_stateEvent = StateEvents.JOINPAGE;
    }

    //////////////////////////////////////////////////////////////////////////
    public override void OnEnter()
    {
        base.OnEnter();

        UIManager.ShowPage(RI_UIPage.EUIPageId.JOIN_PAGE);
    }

    //////////////////////////////////////////////////////////////////////////
    public override void OnExit()
    {
        base.OnExit();

        UIManager.HidePage(RI_UIPage.EUIPageId.JOIN_PAGE);
    }

    //////////////////////////////////////////////////////////////////////////

    public override void GameUpdate(float a_fDeltaTime)
    {
        base.GameUpdate(a_fDeltaTime);

        // The same one-press-per-second guard as the other menus. Here the callback leads to the
        // play-with-friend state.
        if (Input.GetKeyUp(KeyCode.Escape) && doonce)
        {
            doonce = false;
            LeanTween.delayedCall(1, () =>
            {
                doonce = true;
                GameFSM.ChangeToPlayWithFriend();
            });
        }
    }
}

//////////////////////////////////////////////////////////////////////////

public class CDoubleDiceMenuState : CGameState
{
    //////////////////////////////////////////////////////////////////////////
    private bool doonce = true;
    //////////////////////////////////////////////////////////////////////////

    public CDoubleDiceMenuState() { }

    //////////////////////////////////////////////////////////////////////////

    public override void Initialize()
    {
        base.Initialize();

        m_stateEvent = StateEvents.DOUBLEDICEMENU;
    }

    //////////////////////////////////////////////////////////////////////////

    public override void OnEnter()
    {
        base.OnEnter();
        UIManager.ShowPage(RI_UIPage.EUIPageId.DOUBLEDICEMENU_PAGE);
    }

    //////////////////////////////////////////////////////////////////////////

    public override void OnExit()
    {
        base.OnExit();
        UIManager.HidePage(RI_UIPage.EUIPageId.DOUBLEDICEMENU_PAGE);
    }

    //////////////////////////////////////////////////////////////////////////

    public override void GameUpdate(float a_fDeltaTime)
    {
        base.GameUpdate(a_fDeltaTime);

        // No popup check here: any Escape release while doonce is set leads to the main menu.
        if (Input.GetKeyUp(KeyCode.Escape) && doonce)
        {
            doonce = false;
            LeanTween.delayedCall(1, () =>
            {
                doonce = true;
                // Back here returns to the main menu after one second.
                GameFSM.ChangeToMainMenu();
            });
        }
    }
}

//////////////////////////////////////////////////////////////////////////

public class CEditProfileMenuState : CGameState
{
    //////////////////////////////////////////////////////////////////////////
    private bool doonce = true;
    //////////////////////////////////////////////////////////////////////////
    public CEditProfileMenuState() { }

    //////////////////////////////////////////////////////////////////////////

    public override void Initialize()
    {
        base.Initialize();

        m_stateEvent = StateEvents.EDITPROFILEMENU;
    }

    //////////////////////////////////////////////////////////////////////////
    public override void OnEnter()
    {
        base.OnEnter();

        UIManager.ShowPage(RI_UIPage.EUIPageId.EDITPROFILEMENU_PAGE);
    }

    //////////////////////////////////////////////////////////////////////////
    public override void OnExit()
    {
        base.OnExit();

        UIManager.HidePage(RI_UIPage.EUIPageId.EDITPROFILEMENU_PAGE);
    }

    //////////////////////////////////////////////////////////////////////////
    public override void GameUpdate(float a_fDeltaTime)
    {
        base.GameUpdate(a_fDeltaTime);

        // Both doonce and the key release are checked before the three page lookups, so the
        // lookups run only once per accepted press.
        if (Input.GetKeyUp(KeyCode.Escape) && doonce)
        {
            CFBBonusScreenPage FBpage = (CFBBonusScreenPage)RI_UIManager.Instance.GetPagebyID(RI_UIPage.EUIPageId.FB_LOGIN_PAGE);
            CFBLoginSuccessfulPage FBLoginSuccesspage = (CFBLoginSuccessfulPage)RI_UIManager.Instance.GetPagebyID(RI_UIPage.EUIPageId.FB_LOGIN_SUCCESSFUL_PAGE);
            CNoInternetConnectionPage errorPage = (CNoInternetConnectionPage)RI_UIManager.Instance.GetPagebyID(RI_UIPage.EUIPageId.NO_INTERNET_PAGE);
            // The checks run in a fixed order: FB_LOGIN_PAGE, then FB_LOGIN_SUCCESSFUL_PAGE, then
            // NO_INTERNET_PAGE. Only the first active page is hidden, so with two open, one Escape
            // closes just the first.
            if (FBpage.Active)
            {
                doonce = false;
                // Closing an overlay re-arms Escape after 0.1 s, while leaving the state waits a
                // full second.
                LeanTween.delayedCall(0.1f, () =>
                {
                    doonce = true;
                    RI_UIManager.Instance.HidePage(RI_UIPage.EUIPageId.FB_LOGIN_PAGE);
                });
            }
            else if (FBLoginSuccesspage.Active)
            {
                doonce = false;
                LeanTween.delayedCall(0.1f, () =>
                {
                    doonce = true;
                    RI_UIManager.Instance.HidePage(RI_UIPage.EUIPageId.FB_LOGIN_SUCCESSFUL_PAGE);
                });
            }
            else if (errorPage.Active)
            {
                doonce = false;
                LeanTween.delayedCall(0.1f, () =>
                {
                    doonce = true;
                    RI_UIManager.Instance.HidePage(RI_UIPage.EUIPageId.NO_INTERNET_PAGE);
                });
            }
            else
            {
                // With none of the three pages active, Escape leads to the profile page after one
                // second.
                doonce = false;
                LeanTween.delayedCall(1, () =>
                {
                    doonce = true;
                    GameFSM.ChangeToProfilePage();
                });
            }
        }
    }
}
//////////////////////////////////////////////////////////////////////////
public class CPlayMenuState : CGameState
{
    //////////////////////////////////////////////////////////////////////////
    private bool doonce = true;
    //////////////////////////////////////////////////////////////////////////
    public CPlayMenuState() { }

    //////////////////////////////////////////////////////////////////////////

    public override void Initialize()
    {
        base.Initialize();

        // This state uses the EXITSCREENPAGE event.
        m_stateEvent = StateEvents.EXITSCREENPAGE;
    }

    //////////////////////////////////////////////////////////////////////////
    public override void OnEnter()
    {
        base.OnEnter();
        // The page is shown through CGameFSM.Instance.ShowExitScreen rather than
        // UIManager.ShowPage, but OnExit hides EXITSCREENPAGE_PAGE directly through UIManager.
        CGameFSM.Instance.ShowExitScreen();
    }

    //////////////////////////////////////////////////////////////////////////
    public override void OnExit()
    {
        base.OnExit();

        UIManager.HidePage(RI_UIPage.EUIPageId.EXITSCREENPAGE_PAGE);
    }

    //////////////////////////////////////////////////////////////////////////
    public override void GameUpdate(float a_fDeltaTime)
    {
        base.GameUpdate(a_fDeltaTime);
        // Escape here calls GameFSM.ChangeToExitScreenPage one second after the release, with the
        // same doonce guard.
        if (Input.GetKeyUp(KeyCode.Escape) && doonce)
        {
            doonce = false;
            LeanTween.delayedCall(1, () =>
            {
                doonce = true;
                GameFSM.ChangeToExitScreenPage();
            });
        }
    }
}
//////////////////////////////////////////////////////////////////////////
