/*
 * Redemption terms page. The I-agree button toggles m_Iagree and shows or hides the two indicator
 * objects with it, and OK acts on that flag. With agreement, OK stores ShowTermsandCond = 1 in
 * ObscuredPrefs and, only in the MAINMENU state, hides this page and opens the tournament on the
 * main menu page. Without agreement, OK hides this page and changes to the main menu.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class CRedemptionTermsConditionPage : RI_UIPage
{

    public GameObject greenObj;
    public GameObject checkmark;

    #region PAGE // METHODS
    bool m_Iagree;

    public override void Init()
    {

        base.Init();

        greenObj.SetActive(false);

        checkmark.SetActive(false);

    }
    #endregion


    #region PAGE //Buttons
    public void OnIagreeClick()
    {
        if (!m_Iagree)
        {
            greenObj.SetActive(true);

            checkmark.SetActive(true);

            m_Iagree = true;

        }
        else
        {
           
            m_Iagree = false;

            greenObj.SetActive(false);

            checkmark.SetActive(false);


        }
    }
    public void OnOkClick()
    {

        if (m_Iagree)
        {
            ObscuredPrefs.SetInt("ShowTermsandCond", 1);
            if (CGameFSM.Instance.CurrentState.m_stateEvent == CGameState.StateEvents.MAINMENU)
            {
                // The cast requires the MAIN_MENU_PAGE entry to be an ELNONEX.CMainMenuPage.
                // ShowTournament runs after the terms page is hidden.
                ELNONEX.CMainMenuPage TermPage = (ELNONEX.CMainMenuPage)RI_UIManager.Instance.GetPagebyID(RI_UIPage.EUIPageId.MAIN_MENU_PAGE);
                RI_UIManager.Instance.HidePage(RI_UIPage.EUIPageId.REDEMPTION_TERMS_CONDITION_PAGE);
                TermPage.ShowTournament();

            }
        }
        else
        {
            RI_UIManager.Instance.HidePage(RI_UIPage.EUIPageId.REDEMPTION_TERMS_CONDITION_PAGE);

            CGameFSM.Instance.ChangeToMainMenu();
        }
    }
    #endregion

    #region Update

    void Update()
    {

    }
    #endregion
}
