/*
 * Asks the player to confirm a redemption. Yes plays the click sound, hides the page and then
 * calls AddRedemptionData on the data manager. No only plays the sound and hides the page, so
 * nothing is recorded.
 */
using UnityEngine;


public class CRedemptionConformationPage : RI_UIPage
{

    #region PAGE // METHODS

    public override void Init()
    {

        base.Init();
    }
    #endregion


    #region PAGE //Buttons
    public void OnYesClick()
    {
        CGameFSM.Instance
                    .m_SoundManager
                    .PlaySound(SoundType.ButtonPressed, 1.0f, 1.0f);

        RI_UIManager.Instance.HidePage(RI_UIPage.EUIPageId.REDEMPTION_CONFORMATION_PAGE);

        CGameFSM.Instance.DataManager.AddRedemptionData();
    }
	public void OnNoClick()
	{
        CGameFSM.Instance
                    .m_SoundManager
                    .PlaySound(SoundType.ButtonPressed, 1.0f, 1.0f);

        RI_UIManager.Instance.HidePage(RI_UIPage.EUIPageId.REDEMPTION_CONFORMATION_PAGE);
	}
	#endregion

}
