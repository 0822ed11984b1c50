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

    /// <summary>
    /// Resets to red and two players every time the page opens, and blanks the four name labels.
    /// </summary>
    public override void Init()
    {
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

        GameSettings.m_playerColor = CPlayer.PawnColor.Red;
        GameSettings.m_NoOfPlayer = GameSettings.NoOfPlayer.TwoPlayer;
    }
	
	protected override void OnGameUpdate( float a_fDeltaTime )
	{
		base.OnGameUpdate( a_fDeltaTime );
        // Emulates a radio group by polling. The checks run in order, so if several toggles are on
        // together the last one (blue) wins and turns the others off.
        if (redToggle.isOn)
        {
            GameSettings.m_playerColor = CPlayer.PawnColor.Red;
            greenToggle.isOn = false;
            yellowToggle.isOn = false;
            blueToggle.isOn = false;
        }
        if (greenToggle.isOn)
        {
            GameSettings.m_playerColor = CPlayer.PawnColor.green;
            redToggle.isOn = false;
            yellowToggle.isOn = false;
            blueToggle.isOn = false;
        }
        if (yellowToggle.isOn)
        {
            GameSettings.m_playerColor = CPlayer.PawnColor.Yellow;
            redToggle.isOn = false;
            greenToggle.isOn = false;
            blueToggle.isOn = false;
        }
        if (blueToggle.isOn)
        {
            redToggle.isOn = false;
            greenToggle.isOn = false;
            yellowToggle.isOn = false;
            GameSettings.m_playerColor = CPlayer.PawnColor.blue;
        }

        // Same rule for player count: if both are on, four players wins.
        if (twoPLayerToggle.isOn)
        {
            fourPlayerToggle.isOn = false;
            GameSettings.m_NoOfPlayer = GameSettings.NoOfPlayer.TwoPlayer;
        }

        if (fourPlayerToggle.isOn)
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
