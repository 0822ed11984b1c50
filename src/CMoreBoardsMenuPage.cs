/*
 * Returns from the extra boards menu to the main menu, with a button sound.
 */
using UnityEngine;

public class CMoreBoardsMenuPage : RI_UIPage
{
    public void OnBackClick()
    {
        CGameFSM.Instance.m_SoundManager.PlaySound(SoundType.ButtonPressed, 1, 1);
        CGameFSM.Instance.ChangeToMainMenu();
    }
}
