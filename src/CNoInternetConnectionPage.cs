/*
 * Closes the no-connection popup: OnOkClick hides the chat windows, returns to the main menu when
 * the state is main menu or an online menu page is open, then hides itself.
 */
using UnityEngine;
using UnityEngine.UI;

public class CNoInternetConnectionPage : RI_UIPage
{
	public override void Init()
	{
		//Call Base Class Functionality
		base.Init();

	}
	
	protected override void OnGameUpdate( float a_fDeltaTime )
	{
	
		base.OnGameUpdate( a_fDeltaTime );

    }


    public void OnOkClick()
	{
		CGameFSM.Instance.m_SoundManager.PlaySound(SoundType.ButtonPressed);

        RI_UIManager.Instance.HidePage(RI_UIPage.EUIPageId.CHAT_EMOJIWINDOW);
        RI_UIManager.Instance.HidePage(RI_UIPage.EUIPageId.CHAT_WORDWINDOW);
        RI_UIManager.Instance.HidePage(RI_UIPage.EUIPageId.CHAT_HUD);

        if (CGameFSM.Instance.CurrentState.m_stateEvent == CGameState.StateEvents.MAINMENU)
        {
            CGameFSM.Instance.ChangeToMainMenu();

        }
        // Any of these three pages being active sends the player back to the main menu, after the
        // state check above.
        if (RI_UIManager.Instance.GetPagebyID(RI_UIPage.EUIPageId.MULTIPLAYERMENU_PAGE).Active || RI_UIManager.Instance.GetPagebyID(RI_UIPage.EUIPageId.PLAYWITHFRIENDMENU_PAGE).Active || RI_UIManager.Instance.GetPagebyID(RI_UIPage.EUIPageId.WEEKLYTOURMENU_PAGE).Active)
        {
            CGameFSM.Instance.ChangeToMainMenu();
        }

        RI_UIManager.Instance.HidePage(RI_UIPage.EUIPageId.NO_INTERNET_PAGE);

    }
}
