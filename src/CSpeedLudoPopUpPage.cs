/*
 * Speed Ludo notice popup: its OK button hides it, records per game mode that the popup was seen,
 * and shows a banner ad.
 */
using UnityEngine;
using UnityEngine.UI;

public class CSpeedLudoPopUpPage : RI_UIPage
{
	public override void Init()
	{
		base.Init ();
	}

	public void OnOKClick()
	{
		CGameFSM.Instance.m_SoundManager.PlaySound(SoundType.ButtonPressed,1.0f,1.0f);
		RI_UIManager.Instance.HidePage (EUIPageId.SPEED_LUDO_POPUP_PAGE);

		// These flags are written only during gameplay, and in local multiplayer the skip-timer
		// page is shown next.
		if(CGameFSM.Instance.CurrentState.m_stateEvent == CGameState.StateEvents.GAMEPLAY)
		{
			if(CGameFSM.Instance.CurrentGameMode == CGameFSM.EGameMode.COMPUTER)
			{
				PlayerPrefs.SetString( "ShowSpeedLudoComputerPopupOnce", "1" );
			}

			if(CGameFSM.Instance.CurrentGameMode == CGameFSM.EGameMode.LOCAL_PLAYER)
			{
				PlayerPrefs.SetString( "ShowSpeedLudoLocalMultiplayerPopupOnce", "1" );

				RI_UIManager.Instance.ShowPage (EUIPageId.SKIPTIMER_PAGE);
			}
		}
		CGameFSM.Instance.DataManager.displayAd("ludo_ingame_banner");
	}
}
