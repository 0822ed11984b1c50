/*
 * Closes the create/join explainer popup; on the first close it stores ShowPWIFCreatePopupOnce,
 * which stops the lobby's Init showing it again, and opens the join info page.
 */
using UnityEngine;

public class CPlayWithFriend_CreateInfo : RI_UIPage
{
	public override void Init()
	{
		base.Init();
	}

	public void OnOKClick()
	{
		Debug.Log("Create Info Page OK Click");
		CGameFSM.Instance.m_SoundManager.PlaySound(SoundType.ButtonPressed);
		RI_UIManager.Instance.HidePage(RI_UIPage.EUIPageId.CREATE_JOIN_POPUP_PAGE);
		if (!PlayerPrefs.HasKey("ShowPWIFCreatePopupOnce"))
		{
			PlayerPrefs.SetString("ShowPWIFCreatePopupOnce", "1");
			RI_UIManager.Instance.ShowPage(RI_UIPage.EUIPageId.PLAYWITHFRIEND_JOIN_INFO_PAGE);
		}
	}
}
