/*
 * Shows the rules page while the state is active and hides it on exit. Escape returns to the
 * settings menu after one second, and doonce ignores further presses until that delayed call runs.
 */
using UnityEngine;

public class CRuleMenuState : CGameState
{
		bool doonce=true;
		public CGameInteractions game;
    #region Constructors
    public CRuleMenuState() { }
    #endregion
    #region Virtual Functions
    public override void Initialize()
    {
        base.Initialize();

        m_stateEvent = CGameState.StateEvents.RULEMENU;

    }

    public override void OnEnter()
    {
        base.OnEnter();

        UIManager.ShowPage(RI_UIPage.EUIPageId.RULEMENU_PAGE);
    }

    public override void OnExit()
    {
        base.OnExit();

        UIManager.HidePage(RI_UIPage.EUIPageId.RULEMENU_PAGE);
    }

    public override void GameUpdate (float a_fDeltaTime)
    {
        base.GameUpdate (a_fDeltaTime);
        if (Input.GetKeyUp (KeyCode.Escape) && doonce) {
            doonce=false;
            LeanTween.delayedCall(1f, () => {
                doonce=true;
                GameFSM.ChangeToSettingMenu ();
            });

			}
		}
    #endregion
}
