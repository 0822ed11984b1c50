/*
 * In-game HUD that switches between one-dice and two-dice play. Init applies
 * GameSettings.m_DiceSelected. The two click handlers write that setting back, together with the
 * number needed to release a pawn from the cage (6 or 12). Each path then calls setDiceProperty to
 * lay out the current player's dice. The bool flags and the two dice objects are always set as
 * opposite pairs.
 */
using UnityEngine;
using UnityEngine.UI;

public class CSpeedLudoGameHud : RI_UIPage {

	public bool m_1DiceSelected;
	public bool m_2DiceSelected;

	public GameObject m_1DiceObject;
	public GameObject m_2DiceObject;

	public override void Init()
	{
		base.Init();

		// Any value other than 2 falls back to one-dice mode.
		if(GameSettings.m_DiceSelected == 2)
		{
			m_2DiceSelected = true;
			m_2DiceObject.SetActive(true);
			m_1DiceSelected = false;
			m_1DiceObject.SetActive(false);
			setDiceProperty();
		}
		else
		{
			m_2DiceSelected = false;
			m_2DiceObject.SetActive(false);
			m_1DiceSelected = true;
			m_1DiceObject.SetActive(true);
			setDiceProperty();
		}
	}

	public void OneDiceClick()
	{
		// Only the choice of the player with id 0 is recorded in playerOneDiceSelected.
		if(CGameFSM.Instance.InGameFSM.CurrentPlayer.myId == 0)
		{
			CGameFSM.Instance.playerOneDiceSelected = true;
		}

		m_2DiceSelected = false;
		m_2DiceObject.SetActive(false);
		m_1DiceSelected = true;
		m_1DiceObject.SetActive(true);
		GameSettings.m_DiceSelected = 1;
		// The cage-release number is written to both the in-game state machine and its gameplay
		// state, so the two stay in step.
		CGameFSM.Instance.InGameFSM.m_gameplayState.m_NumberToMoveFromCage = 6;
		CGameFSM.Instance.InGameFSM.m_NumberToMoveFromCage = 6;
		setDiceProperty();
	}

	protected override void OnGameUpdate(float a_fDeltaTime)
	{
		base.OnGameUpdate(a_fDeltaTime);
	}

	public void TwoDiceClick()
	{
		if(CGameFSM.Instance.InGameFSM.CurrentPlayer.myId == 0)
		{
			CGameFSM.Instance.playerOneDiceSelected = false;
		}
		m_2DiceSelected = true;
		m_2DiceObject.SetActive(true);
		m_1DiceSelected = false;
		m_1DiceObject.SetActive(false);
		GameSettings.m_DiceSelected = 2;
		CGameFSM.Instance.InGameFSM.m_gameplayState.m_NumberToMoveFromCage = 12;
		CGameFSM.Instance.InGameFSM.m_NumberToMoveFromCage = 12;
		setDiceProperty();
	}

	/// <summary>
	/// Only the current player's dice are moved, and that player needs at least two entries in
	/// m_lstOfdice. One-dice mode parents die 0 to the single dice position and hides die 1.
	/// Two-dice mode parents each die to its own slot at 0.6 scale and marks both dice idle.
	/// </summary>
	void setDiceProperty()
	{
		foreach (CPlayer player in CGameFSM.Instance.InGameFSM.m_lstOfPlayers)
		{
			if(player == CGameFSM.Instance.InGameFSM.CurrentPlayer)
			{
				if(GameSettings.m_DiceSelected == 1)
				{
					player.m_lstOfdice[0].m_Active = true;
					player.m_lstOfdice[1].m_Active = false;
					player.m_lstOfdice[0].gameObject.transform.parent = player.m_myside.m_DicePos;
					player.m_lstOfdice[0].gameObject.transform.localPosition = Vector3.zero;
					player.m_lstOfdice[0].gameObject.transform.localScale = new Vector3(1.428571f,1.428571f,1);
					player.m_lstOfdice[1].gameObject.SetActive(false);
				}
				else
				{
					player.m_lstOfdice[0].gameObject.SetActive(true);
					player.m_lstOfdice[0].gameObject.transform.parent = player.m_myside.m_lstOfDicePos[0];
					player.m_lstOfdice[0].gameObject.transform.localPosition = Vector3.zero;
					player.m_lstOfdice[0].gameObject.transform.localScale = new Vector3(0.6f,0.6f,0.6f);
					player.m_lstOfdice[1].gameObject.SetActive(true);
					player.m_lstOfdice[1].gameObject.transform.parent = player.m_myside.m_lstOfDicePos[1];
					player.m_lstOfdice[1].gameObject.transform.localPosition = Vector3.zero;
					player.m_lstOfdice[1].gameObject.transform.localScale = new Vector3(0.6f,0.6f,0.6f);
					player.m_lstOfdice[0].m_Active = true;
					player.m_lstOfdice[1].m_Active = true;
					player.m_lstOfdice[0].m_DiceStatus = CDice.DiceStatus.Idle;
					player.m_lstOfdice[1].m_DiceStatus = CDice.DiceStatus.Idle;
				}
			}
		}
	}
}
