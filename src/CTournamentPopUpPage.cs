/*
 * Back handler: plays the button-press sound, then hides the tournament popup page.
 */
using UnityEngine;

public class CTournamentPopUpPage : RI_UIPage {

	public void OnBackClick()
    {
        CGameFSM.Instance.m_SoundManager.PlaySound(SoundType.ButtonPressed, 1, 1);
        RI_UIManager.Instance.HidePage(RI_UIPage.EUIPageId.TOURNAMENT_POPUP_PAGE);
    }
}
