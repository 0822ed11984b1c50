/*
 * Pre-game setup page for pawn colour and player count. Each choice updates the local bool flags,
 * shows the matching tick and writes GameSettings. Next and Back hand control to the game state
 * machine.
 */
using UnityEngine;
using UnityEngine.UI;

public class CSpeedLudoMenuPage : RI_UIPage 
{
	
	public bool m_TwoPlayer = true;
	public bool m_FourPlayer = false;
	public bool m_RedColor = true;
	public bool m_GreenColor = false;
	public bool m_YellowColor = false;
	public bool m_BlueColor = false;

	public GameObject m_TickRed;
	public GameObject m_TickGreen;
	public GameObject m_TickYellow;
	public GameObject m_TickBlue;
	public GameObject m_TickTwoPlayer;
	public GameObject m_TickFourPlayer;

	protected override void OnStart()
	{
		base.OnStart();
	}

	/// <summary>
	/// Every Init resets the page to red and two players and overwrites any earlier GameSettings
	/// choice, so reopening the page does not keep the last selection.
	/// </summary>
	public override void Init()
	{
		base.Init();  
		
		m_RedColor = true;
		m_GreenColor = false;
		m_YellowColor = false;
		m_BlueColor = false;
		
		m_TickRed.SetActive(true);
		m_TickGreen.SetActive(false);
		m_TickYellow.SetActive(false);
		m_TickBlue.SetActive(false);
		
		m_TwoPlayer = true;
		m_FourPlayer = false;
		
		m_TickTwoPlayer.SetActive(true);
		m_TickFourPlayer.SetActive(false);

		GameSettings.m_playerColor = CPlayer.PawnColor.Red;

		GameSettings.m_NoOfPlayer = GameSettings.NoOfPlayer.TwoPlayer;
	}

	/// <summary>
	/// Moves straight to the in-game state with whatever colour and player count GameSettings now
	/// hold.
	/// </summary>
	public void OnNextClick()
	{
		CGameFSM.Instance.ChangeToInGameState();
	}
	
	public void OnBackClick()
	{
		// Change to Main Menu
		CGameFSM.Instance.ChangeToMainMenu();

	}

	/// <summary>
	/// The guard makes a click on the colour already chosen do nothing; otherwise exactly one
	/// colour flag and one tick end up active. The other three colour handlers follow the same
	/// pattern.
	/// </summary>
	public void OnRedPawnClick()
	{
		if(!m_RedColor)
		{
			m_RedColor = true;
			m_GreenColor = false;
			m_YellowColor = false;
			m_BlueColor = false;
			m_TickRed.SetActive(true);
			m_TickGreen.SetActive(false);
			m_TickYellow.SetActive(false);
			m_TickBlue.SetActive(false);
			GameSettings.m_playerColor = CPlayer.PawnColor.Red;
		}
	}
	
	public void OnGreenPawnClick()
	{
		if(!m_GreenColor)
		{
			m_RedColor = false;
			m_GreenColor = true;
			m_YellowColor = false;
			m_BlueColor = false;
			m_TickRed.SetActive(false);
			m_TickGreen.SetActive(true);
			m_TickYellow.SetActive(false);
			m_TickBlue.SetActive(false);
			// Green and blue use lowercase enum members, unlike Red and Yellow.
			GameSettings.m_playerColor = CPlayer.PawnColor.green;
		}
	}
	
	public void OnYellowPawnClick()
	{
		if(!m_YellowColor)
		{
			m_RedColor = false;
			m_GreenColor = false;
			m_YellowColor = true;
			m_BlueColor = false;
			m_TickRed.SetActive(false);
			m_TickGreen.SetActive(false);
			m_TickYellow.SetActive(true);
			m_TickBlue.SetActive(false);
			GameSettings.m_playerColor = CPlayer.PawnColor.Yellow;
		}
	}

	public void OnBluePawnClick()
	{
		if(!m_BlueColor)
		{
			m_RedColor = false;
			m_GreenColor = false;
			m_YellowColor = false;
			m_BlueColor = true;
			m_TickRed.SetActive(false);
			m_TickGreen.SetActive(false);
			m_TickYellow.SetActive(false);
			m_TickBlue.SetActive(true);
			GameSettings.m_playerColor = CPlayer.PawnColor.blue;
		}
	}

	/// <summary>
	/// Two and four players exclude each other; clicking the current choice changes nothing.
	/// </summary>
	public void OnTwoPlayerClick()
	{
		if(!m_TwoPlayer)
		{
			m_TwoPlayer = true;
			m_FourPlayer = false;
			m_TickTwoPlayer.SetActive(true);
			m_TickFourPlayer.SetActive(false);
			GameSettings.m_NoOfPlayer = GameSettings.NoOfPlayer.TwoPlayer;
		}
	}

	public void OnFourPlayerClick()
	{
		if(!m_FourPlayer)
		{
			m_TwoPlayer = false;
			m_FourPlayer = true;
			m_TickTwoPlayer.SetActive(false);
			m_TickFourPlayer.SetActive(true);
			GameSettings.m_NoOfPlayer = GameSettings.NoOfPlayer.FourPlayer;
		}
	}
		
}
