/*
 * Quit-confirmation page. Showing it displays a native ad. No hides the ad and the page and clears
 * the pause flag; Yes hides the ad and exits the application.
 */
using UnityEngine;
using UnityEngine.UI;

public class CQuitPage : RI_UIPage
{

	#region PAGE // METHODS

	

	public override void Init()
	{


		
		base.Init();
		
		Debug.Log("Quit PAge");
		CGameFSM.Instance.DataManager.displayAd("ludo_quit_nativeadvance");
	}
	#endregion


	#region PAGE //Buttons
	public void OnNoClick()
	{
		// Clears the global pause flag so the game is no longer marked paused once the player
		// cancels quitting.
		GameSettings.pauseGame = false;
		CGameFSM	.Instance
					.m_SoundManager
					.PlaySound( SoundType.ButtonPressed , 1.0f, 1.0f );
		CGameFSM.Instance.DataManager.hideAd("ludo_quit_nativeadvance");
		RI_UIManager.Instance.HidePage(RI_UIPage.EUIPageId.QUIT_PAGE);
	}

	public void OnYesClick()
	{
		CGameFSM	.Instance
					.m_SoundManager
					.PlaySound( SoundType.ButtonPressed , 1.0f, 1.0f );
		CGameFSM.Instance.DataManager.hideAd("ludo_quit_nativeadvance");
		Debug.Log("Quit Game");
		Application.Quit();
	}

	public override void PlayEntryAnimation()
	{
		base.PlayEntryAnimation();
	}

	#endregion

}
