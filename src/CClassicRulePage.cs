/*
 * Rules page whose back button plays the click sound and hides just this page.
 */
using UnityEngine;

public class CClassicRulePage : RI_UIPage {
	

	public void OnBackClick()
	{
		CGameFSM.Instance.m_SoundManager.PlaySound(SoundType.ButtonPressed, 1f, 1f);
		Debug.Log("ddddddddddddddddddddddddd");
		RI_UIManager.Instance.HidePage(RI_UIPage.EUIPageId.CLASSIC_RULE_PAGE);
	}
}
