/*
 * Rules page back button: while the game is paused it animates out, then returns to the pause page
 * after the exit delay; otherwise the game state machine opens the settings menu.
 */
using UnityEngine;
using UnityEngine.UI;

public class CRuleMenuPage : RI_UIPage
{
	public override void PlayEntryAnimation()
	{
		base.PlayEntryAnimation ();
	}

	public void OnBackClick()
	{
		if(GameSettings.pauseGame)
		{
			PlayExitAnimation ();
			CGameFSM.Instance.m_SoundManager.PlaySound(SoundType.ButtonPressed,1.0f,1.0f);
			LeanTween.delayedCall(m_DelayExitTime, () => {
				RI_UIManager.Instance.ShowPage  (EUIPageId.PAUSE_PAGE);
				RI_UIManager.Instance.HidePage  (EUIPageId.RULEMENU_PAGE);
			});
		}
		else
		{
			CGameFSM.Instance.m_SoundManager.PlaySound(SoundType.ButtonPressed,1.0f,1.0f);
			CGameFSM.Instance.ChangeToSettingMenu ();
		}
	}
}
