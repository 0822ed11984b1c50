/*
 * Shows the speed ludo menu page while the state is active. On Escape, after one second, it logs a
 * back-to-main-menu analytics action tagged with the speed ludo source and the user's level and
 * coins, then goes to the main menu. doonce keeps repeated presses from queueing more than one
 * such action.
 */
using UnityEngine;

public class CSpeedLudoMenuState : CGameState
{
    bool doonce=true;
    #region Constructors
    public CSpeedLudoMenuState() { }
    #endregion
    #region Virtual Functions
    public override void Initialize()
    {
        base.Initialize();

        m_stateEvent = CGameState.StateEvents.SPEEDLUDOMENU;

    }

    public override void OnEnter()
    {
        base.OnEnter();

        UIManager.ShowPage(RI_UIPage.EUIPageId.SPEEDLUDOMENU_PAGE);
    }
    
    public override void OnExit()
    {
        base.OnExit();

        UIManager.HidePage(RI_UIPage.EUIPageId.SPEEDLUDOMENU_PAGE);
    }
    
    public override void GameUpdate (float a_fDeltaTime)
    {
        base.GameUpdate (a_fDeltaTime);
        if (Input.GetKeyUp (KeyCode.Escape)  && doonce) {
            doonce=false;
            LeanTween.delayedCall(1f, () => {
                doonce=true;
                System.Collections.Generic.Dictionary<string, object> hashtable;
                hashtable = new System.Collections.Generic.Dictionary<string, object>();
                // The level is sent as m_Level plus one; the splash state logs the same action
                // shape with its own tier1 value.
                hashtable.Add ("level", (CGameFSM.Instance.DataManager.m_userProfile.m_Level + 1));
                hashtable.Add ("context", CGameFSM.Instance.DataManager.m_userProfile.m_Coins);
                hashtable.Add ("tier1", "splu");
                CGameFSM.Instance.DataManager.LogSwrveAction ("action.back_to_main_menu", hashtable);
                GameFSM.ChangeToMainMenu ();
            });
        }
    }
    #endregion
}
