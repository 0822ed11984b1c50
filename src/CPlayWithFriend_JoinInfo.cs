/*
 * Closes the join info popup, restores the banner ad only on the first close, and then marks
 * ShowPWIFJoinPopupOnce.
 */
using UnityEngine;

public class CPlayWithFriend_JoinInfo : RI_UIPage
{
	public override void Init()
	{
		base.Init();
	}

	public void OnOKClick()
	{
		CGameFSM.Instance.m_SoundManager.PlaySound(SoundType.ButtonPressed);
		RI_UIManager.Instance.HidePage(RI_UIPage.EUIPageId.PLAYWITHFRIEND_JOIN_INFO_PAGE);
		if (!PlayerPrefs.HasKey("ShowPWIFJoinPopupOnce"))
		{
			CGameFSM.Instance.DataManager.displayAd("ludo_ingame_banner");
		}
		PlayerPrefs.SetString("ShowPWIFJoinPopupOnce", "1");
	}
}
