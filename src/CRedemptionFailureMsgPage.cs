/*
 * Notice page whose only action is the OK button, which hides the redemption failure message page.
 */
using UnityEngine;

public class CRedemptionFailureMsgPage : RI_UIPage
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
        RI_UIManager.Instance.HidePage(RI_UIPage.EUIPageId.REDEMPTION_FAILURE_MESSAGE_PAGE);  
    }
    #endregion

}
