/*
 * Redemption acknowledgement page. Its OK button hides the page, then goes to the main menu when
 * the current state event is RESULT, or to the profile page from any other state.
 */
using UnityEngine;

public class CRedemptionConformationMsgPage : RI_UIPage
{

    #region PAGE // METHODS

    public override void Init()
    {

        base.Init();
    }
    #endregion


    #region PAGE //Buttons
    public void OnOkClick()
    {

        if(CGameFSM.Instance.CurrentState.m_stateEvent == CGameState.StateEvents.RESULT)
        {
            RI_UIManager.Instance.HidePage(RI_UIPage.EUIPageId.REDEMPTION_CONFORMATION_MESSAGE_PAGE);
            CGameFSM.Instance.ChangeToMainMenu();
        }
        else
        {
            RI_UIManager.Instance.HidePage(RI_UIPage.EUIPageId.REDEMPTION_CONFORMATION_MESSAGE_PAGE);

            CGameFSM.Instance.ChangeToProfilePage();
        }
    }
    #endregion

}
