/*
 * Countdown page that offers the current player a re-roll. Update drains the filler over waitTime
 * seconds, then moves the in-game state machine to pawn movement. OnGetAnotherChance stops the
 * countdown, spends one re-roll from the profile and sends the count over the network. It then
 * resets the dice odds, lets the same player roll again and saves the profile.
 */
using UnityEngine;
using UnityEngine.UI;

public class CSkipCurrentDiceRollPage : RI_UIPage 
{
	public Image m_Filler;	
	float timer;
	bool m_showTimer;
	public Text m_rerollCount;

	float waitTime = 1.5f;
	
	public override void Init()
	{
		base.Init ();
		m_showTimer = true;
		m_rerollCount.text = CGameFSM.Instance.DataManager.m_userProfile.m_noOfReroll.ToString();
	}
	
	public override void DeInit()
	{
		base.DeInit ();
		timer = 0.0f;
		m_showTimer = false;
	}
	
	void Update () 
	{
		if (m_showTimer)
		{
			timer += Time.deltaTime;
			// The fill goes from 1 down to 0; at 0.75 s it is 1 - 0.75 / 1.5 = 0.5.
			float fillamount = timer / waitTime;
			m_Filler.fillAmount = 1.0f - fillamount;
			
			if (timer >= waitTime) 
			{
				CInGameFSM.InGameFSM.TransitionTo (CInGameState.StateEvents.MovePawn);
			}
		}
	}

	public void OnGetAnotherChance()
	{
		m_showTimer = false;
			CGameFSM.Instance.reRollUsedCounter++;
			CGameFSM.Instance.InGameFSM.CurrentPlayer.m_reRollUsed++;
			Debug.Log("Reroll Used");
			CGameFSM.Instance.photonNetworkManager.SendRerollUsedMessage(CGameFSM.Instance.InGameFSM.CurrentPlayer.m_reRollUsed);
			CGameFSM.Instance.reRollUsed = false;
			CGameFSM.Instance.DataManager.m_userProfile.setUserRerolls(-1);
			
			SwrveComponent.Instance.SDK.Purchase("Re-Roll", "ReRolls", 1, 1);

			m_rerollCount.text = CGameFSM.Instance.DataManager.m_userProfile.m_noOfReroll.ToString();
			Debug.Log("Resetting Dice Probability here 2");
			CGameFSM.Instance.InGameFSM.CurrentPlayer.m_lstOfdice[0].resetDicePercent();
			// Five faces weigh 16 each, and the sixth takes its weight from the player's
			// difficulty.
			CGameFSM.Instance.InGameFSM.CurrentPlayer.diceProbability = new int[]{16,16,16,16,16,CGameFSM.Instance.InGameFSM.CurrentPlayer.m_difficulty.defaultProbabilityofSix};
			CInGameFSM.InGameFSM.ChangeToSameCurrentUser();

		CGameFSM.Instance.m_SoundManager.PlaySound(SoundType.ButtonPressed,1.0f,1.0f);
		SerializedSave.Save<CPlayerProfile>("PlayerProfile",CGameFSM.Instance.DataManager.m_userProfile);		
	}

}
