/*
 * Tournament info popup whose close button plays the click sound and hides the page.
 */
using UnityEngine;
using UnityEngine.UI;

public class CTournamentInfoPage : RI_UIPage
{
	public override void Init()
	{
		base.Init ();
	}
	
	public void OnCloseClick()
	{
		CGameFSM.Instance.m_SoundManager.PlaySound(SoundType.ButtonPressed,1.0f,1.0f);
		RI_UIManager.Instance.HidePage (EUIPageId.TOURNAMENT_INFO_PAGE);

	}
}
