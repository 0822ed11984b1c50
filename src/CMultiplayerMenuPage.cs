/*
 * Runs the multiplayer setup screen, where the player picks a pawn colour and a two- or
 * four-player game. Init clears the four corner name labels and resets both the toggles and
 * GameSettings to red and two players. Each update then keeps the toggles mutually exclusive and
 * copies the current choice into GameSettings. Next goes to matchmaking and Back goes to the main
 * menu.
 */
using UnityEngine;
using UnityEngine.UI;

public class CMultiplayerMenuPage : RI_UIPage
{
    public Toggle redToggle;
    public Toggle greenToggle;
    public Toggle yellowToggle;
    public Toggle blueToggle;

    public Toggle twoPLayerToggle;
    public Toggle fourPlayerToggle;

    public override void Init()
    {
        // Set to a single space rather than left with names from an earlier game.
        CGameFSM.Instance.playerNameLB.text = " ";
        CGameFSM.Instance.playerNameLT.text = " ";
        CGameFSM.Instance.playerNameRT.text = " ";
        CGameFSM.Instance.playerNameRB.text = " ";

        redToggle.isOn = true;
        greenToggle.isOn = false;
        yellowToggle.isOn = false;
        blueToggle.isOn = false;

        twoPLayerToggle.isOn = true;
        fourPlayerToggle.isOn = false;

        // Matches GameSettings to the toggles set above, so the first update finds nothing to
        // change.
        GameSettings.m_playerColor = CPlayer.PawnColor.Red;
        GameSettings.m_NoOfPlayer = GameSettings.NoOfPlayer.TwoPlayer;
    }
	
	protected override void OnGameUpdate( float a_fDeltaTime )
	{
		base.OnGameUpdate( a_fDeltaTime );
        // Emulates a radio group by polling. A toggle that is on and is not the current choice was
        // just switched on, so it wins and turns the others off.
        if (redToggle.isOn && GameSettings.m_playerColor != CPlayer.PawnColor.Red)
        {
            GameSettings.m_playerColor = CPlayer.PawnColor.Red;
            greenToggle.isOn = false;
            yellowToggle.isOn = false;
            blueToggle.isOn = false;
        }
        if (greenToggle.isOn && GameSettings.m_playerColor != CPlayer.PawnColor.green)
        {
            GameSettings.m_playerColor = CPlayer.PawnColor.green;
            redToggle.isOn = false;
            yellowToggle.isOn = false;
            blueToggle.isOn = false;
        }
        if (yellowToggle.isOn && GameSettings.m_playerColor != CPlayer.PawnColor.Yellow)
        {
            GameSettings.m_playerColor = CPlayer.PawnColor.Yellow;
            redToggle.isOn = false;
            greenToggle.isOn = false;
            blueToggle.isOn = false;
        }
        // Turning the current choice off changes nothing here, so GameSettings keeps the last
        // colour that was switched on.
        if (blueToggle.isOn && GameSettings.m_playerColor != CPlayer.PawnColor.blue)
        {
            redToggle.isOn = false;
            greenToggle.isOn = false;
            yellowToggle.isOn = false;
            GameSettings.m_playerColor = CPlayer.PawnColor.blue;
        }

        // Same rule for player count.
        if (twoPLayerToggle.isOn && GameSettings.m_NoOfPlayer != GameSettings.NoOfPlayer.TwoPlayer)
        {
            fourPlayerToggle.isOn = false;
            GameSettings.m_NoOfPlayer = GameSettings.NoOfPlayer.TwoPlayer;
        }

        if (fourPlayerToggle.isOn && GameSettings.m_NoOfPlayer != GameSettings.NoOfPlayer.FourPlayer)
        {
            twoPLayerToggle.isOn = false;
            GameSettings.m_NoOfPlayer = GameSettings.NoOfPlayer.FourPlayer;
        }
    }

    public void OnNextClick()
    {
        Debug.Log("OnNextClick CMultiplayerMenuPage");
        CGameFSM.Instance.ChangeToMatchMakingMenu();
    }

    public void OnBackClick()
    {
        CGameFSM.Instance.ChangeToMainMenu();
    }
}
