/*
 * Handles the three buttons of the login prompt. Each button picks a route from two CGameFSM
 * flags, checking fbPopupFromPWF first, then fbPopupFromONMU, else the profile route. It logs
 * route-specific events, moves to the play-with-friend or multiplayer menu, and finally clears
 * both flags so the next prompt starts with neither set.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class CFBBonusScreenPage : RI_UIPage {
    public Text m_Bonus;


    public CFBBonusScreenPage () {

    }

    /// <summary>
    /// loginFB is called before routing, and the routing that follows does not depend on its
    /// outcome within this method.
    /// </summary>
    public void OnLogInClick() {
		CGameFSM.Instance.m_SoundManager.PlaySound (SoundType.ButtonPressed, 1f, 1f);
		RI_UIManager.Instance.HidePage (RI_UIPage.EUIPageId.FB_LOGIN_PAGE);


		CGameFSM.Instance.DataManager.loginFB ();
		//if fb from pwf
		if (CGameFSM.Instance.fbPopupFromPWF) 
		{		
		CGameFSM.Instance.DataManager.LogSwrveAction ("action.fblog_pwif.click",null);
		Dictionary <string,object> eventData = new Dictionary<string, object>();
		eventData.Add ("level", CGameFSM.Instance.DataManager.m_userProfile.m_Level+1);
		eventData.Add ("context", CGameFSM.Instance.DataManager.m_userProfile.m_Coins);
		eventData.Add ("tier1", CGameFSM.Instance.DataManager.m_userProfile.m_noOfReroll);
		CGameFSM.Instance.DataManager.LogSwrveAction("action.pwif.click", eventData);

		// The game mode is set before the state change, so the target menu sees PLAY_WITH_FRIEND.
		CGameFSM.Instance.CurrentGameMode = CGameFSM.EGameMode.PLAY_WITH_FRIEND;
		CGameFSM.Instance.ChangeToPlayWithFriend ();
		}//if fb from onmu
		else if (CGameFSM.Instance.fbPopupFromONMU) 
		{		
		CGameFSM.Instance.DataManager.LogSwrveAction ("action.fblog_onmu.click",null);
		Dictionary <string,object> eventData = new Dictionary<string, object> ();
		eventData.Add ("level", CGameFSM.Instance.DataManager.m_userProfile.m_Level+1);
		eventData.Add ("context", CGameFSM.Instance.DataManager.m_userProfile.m_Coins);
		eventData.Add ("tier1", CGameFSM.Instance.DataManager.m_userProfile.m_noOfReroll);
		CGameFSM.Instance.DataManager.LogSwrveAction("action.onmu.click", eventData);

		CGameFSM.Instance.CurrentGameMode = CGameFSM.EGameMode.MULTI_PLAYER;
		CGameFSM.Instance.ChangeToMultiPlayerMenu ();
		}
		else
		{
		// With no flag set, the prompt came from the profile; only the event, click sound and page
		// hide happen.
		CGameFSM.Instance.DataManager.LogSwrveAction ("action.fblog_profile.click",null);
		CGameFSM.Instance.m_SoundManager.PlaySound (SoundType.ButtonPressed, 1f, 1f);
		RI_UIManager.Instance.HidePage (RI_UIPage.EUIPageId.FB_LOGIN_PAGE);
		}
		CGameFSM.Instance.fbPopupFromPWF = false;
		CGameFSM.Instance.fbPopupFromONMU = false;
    }

    /// <summary>
    /// Mirrors OnLogInClick without calling loginFB. It logs the no-thanks event names, and the
    /// routed branches play no click sound.
    /// </summary>
    public void OnNoThanksClick() {

		RI_UIManager.Instance.HidePage (RI_UIPage.EUIPageId.FB_LOGIN_PAGE);

		if (CGameFSM.Instance.fbPopupFromPWF) 
		{	
		CGameFSM.Instance.DataManager.LogSwrveAction ("action.fbnothanks_pwif.click",null);
		Dictionary <string,object> eventData = new Dictionary<string, object>();
		eventData.Add ("level", CGameFSM.Instance.DataManager.m_userProfile.m_Level+1);
		eventData.Add ("context", CGameFSM.Instance.DataManager.m_userProfile.m_Coins);
		eventData.Add ("tier1", CGameFSM.Instance.DataManager.m_userProfile.m_noOfReroll);
		CGameFSM.Instance.DataManager.LogSwrveAction("action.pwif.click", eventData);

		CGameFSM.Instance.CurrentGameMode = CGameFSM.EGameMode.PLAY_WITH_FRIEND;
		CGameFSM.Instance.ChangeToPlayWithFriend ();
		}//if fb from onmu
		else if(CGameFSM.Instance.fbPopupFromONMU)
		{
		CGameFSM.Instance.DataManager.LogSwrveAction ("action.fbnothanks_onmu.click",null);
		Dictionary <string,object> eventData = new Dictionary<string, object> ();
		eventData.Add ("level", CGameFSM.Instance.DataManager.m_userProfile.m_Level+1);
		eventData.Add ("context", CGameFSM.Instance.DataManager.m_userProfile.m_Coins);
		eventData.Add ("tier1", CGameFSM.Instance.DataManager.m_userProfile.m_noOfReroll);
		CGameFSM.Instance.DataManager.LogSwrveAction("action.onmu.click", eventData);

		CGameFSM.Instance.CurrentGameMode = CGameFSM.EGameMode.MULTI_PLAYER;
		CGameFSM.Instance.ChangeToMultiPlayerMenu ();			
		}
		else
		{
		CGameFSM.Instance.DataManager.LogSwrveAction ("action.fbnothanks_profile.click",null);
		CGameFSM.Instance.m_SoundManager.PlaySound (SoundType.ButtonPressed, 1f, 1f);
		RI_UIManager.Instance.HidePage (RI_UIPage.EUIPageId.FB_LOGIN_PAGE);

		}
		CGameFSM.Instance.fbPopupFromPWF = false;
		CGameFSM.Instance.fbPopupFromONMU = false;

    }

	/// <summary>
	/// Routes like the other buttons but sets no CurrentGameMode and logs no pwif/onmu click
	/// events. It reuses the same event names as the login button.
	/// </summary>
	public void OnBackClick()
	{
		CGameFSM.Instance.m_SoundManager.PlaySound (SoundType.ButtonPressed, 1f, 1f);
		RI_UIManager.Instance.HidePage (RI_UIPage.EUIPageId.FB_LOGIN_PAGE);

		if (CGameFSM.Instance.fbPopupFromPWF) 
		{
		CGameFSM.Instance.DataManager.LogSwrveAction ("action.fblog_pwif.click",null);

		CGameFSM.Instance.ChangeToPlayWithFriend ();
		}//if fb from onmu
		else if (CGameFSM.Instance.fbPopupFromONMU) 
		{
		CGameFSM.Instance.DataManager.LogSwrveAction ("action.fblog_onmu.click",null);

		CGameFSM.Instance.ChangeToMultiPlayerMenu ();
		}
		else
		{
		CGameFSM.Instance.DataManager.LogSwrveAction ("action.fblog_profile.click",null);
		CGameFSM.Instance.m_SoundManager.PlaySound (SoundType.ButtonPressed, 1f, 1f);
		RI_UIManager.Instance.HidePage (RI_UIPage.EUIPageId.FB_LOGIN_PAGE);
		}
		// Clearing both flags on every path keeps a stale origin from steering the next prompt.
		CGameFSM.Instance.fbPopupFromPWF = false;
		CGameFSM.Instance.fbPopupFromONMU = false;
	}

}
