/*
 * End-of-match result page. Init clears the per-seat disconnect flags, the corner win and
 * disconnect labels, and the chat and other in-game pages. It then sets the result text from a
 * loaded match record, or from the live match, where it writes matchResult 1 for a win or 2 for a
 * loss. Initialize stamps the UTC end time, serializes m_matchData to JSON and uploads it in a
 * coroutine. The Menu button clears the replay settings and returns to the main menu.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;

public class CResultPage : RI_UIPage
{
	public Text winLoseText;

	#region PAGE // METHODS

	public override void Init()
	{

		base.Init();

		// Four entries, one per seat, as for the four corner labels below.
		for (int i = 0; i < 4; i++)
		{
			CGameFSM.Instance.playerDisconnected [i] = false;
		}

		CGameFSM.Instance.winTextLB.gameObject.transform.parent.gameObject.SetActive(false);
		CGameFSM.Instance.winTextLT.gameObject.transform.parent.gameObject.SetActive(false);
		CGameFSM.Instance.winTextRT.gameObject.transform.parent.gameObject.SetActive(false);
		CGameFSM.Instance.winTextRB.gameObject.transform.parent.gameObject.SetActive(false);

		RI_UIManager.Instance.HidePage(RI_UIPage.EUIPageId.CHAT_EMOJIWINDOW);
		RI_UIManager.Instance.HidePage(RI_UIPage.EUIPageId.CHAT_WORDWINDOW);
		RI_UIManager.Instance.HidePage(RI_UIPage.EUIPageId.CHAT_HUD);

		RI_UIManager.Instance.HidePage(RI_UIPage.EUIPageId.POPUP_BACK_PAGE);
		RI_UIManager.Instance.HidePage(RI_UIPage.EUIPageId.EXITSCREENPAGE_PAGE);
		RI_UIManager.Instance.HidePage(RI_UIPage.EUIPageId.SKIPTIMER_PAGE);

		CGameFSM.Instance.m_LBDisconnectedText.SetActive(false);
		CGameFSM.Instance.m_LTDisconnectedText.SetActive(false);
		CGameFSM.Instance.m_RTDisconnectedText.SetActive(false);
		CGameFSM.Instance.m_RBDisconnectedText.SetActive(false);

		if (GameSettings.fromLoadData)
		{
			// Codes 1, 2 and 3 map to won, lost and quit; any other value leaves the text
			// unchanged.
			switch (GameSettings.LoadedMatchData.matchResult)
			{
			case 1:
				winLoseText.text = "YOU WON.";
				break;
			case 2:
				winLoseText.text = "YOU LOSE.";
				break;
			case 3:
				winLoseText.text = "YOU QUIT.";
				break;
			}
		}
		else
		{
			if (CGameFSM.Instance.playerWon)
			{
				winLoseText.text = "YOU WON.";
				CGameFSM.Instance.m_matchData.matchResult = 1;
			}
			else
			{
				winLoseText.text = "YOU LOSE.";
				CGameFSM.Instance.m_matchData.matchResult = 2;
			}

			Debug.Log(CGameFSM.Instance.CurrentGameMode + " " + CGameFSM.Instance.playerWonByOppDisconnect);

			// For the three online modes, rejoin checking is switched off, and a win by opponent
			// disconnect overrides a loss. If playerWon is false but playerWonByOppDisconnect is
			// true, the page ends at YOU WON with matchResult 1. The flag is cleared so it does
			// not carry into the next match.
			if (CGameFSM.Instance.CurrentGameMode == CGameFSM.EGameMode.MULTI_PLAYER
			    || CGameFSM.Instance.CurrentGameMode == CGameFSM.EGameMode.PLAY_WITH_FRIEND
			    || CGameFSM.Instance.CurrentGameMode == CGameFSM.EGameMode.TOURNAMENT)
			{
				CGameFSM.Instance.photonNetworkManager.dontCheckForRejoin = true;
				if (CGameFSM.Instance.playerWonByOppDisconnect)
				{
					CGameFSM.Instance.playerWonByOppDisconnect = false;
					winLoseText.text = "YOU WON.";
					CGameFSM.Instance.m_matchData.matchResult = 1;
				}
			}
		}	
	}

	public override void Initialize()
	{
		base.Initialize();
		CGameFSM.Instance.m_matchData.matchEndTime = System.DateTime.UtcNow.ToString();
		string data = JsonUtility.ToJson(CGameFSM.Instance.m_matchData);
		Debug.Log(data);

		StartCoroutine(uploadMatchData(data));
	}

	IEnumerator uploadMatchData(string matchdata)
	{
		// Nothing is uploaded when replaying loaded data or in DOUBLE_DICE mode. The form sends
		// the first eight characters of the device identifier, the stored MatchID (0 if unset) and
		// the match JSON. A failed request is only logged.
		if (!GameSettings.fromLoadData &&
		    CGameFSM.Instance.CurrentGameMode != CGameFSM.EGameMode.DOUBLE_DICE)
		{
			WWWForm form = new WWWForm();

			form.AddField("uid", SystemInfo.deviceUniqueIdentifier.Substring(0, 8));
			form.AddField("umi", PlayerPrefs.GetInt("MatchID", 0));
			form.AddField("uso", matchdata);

			UnityEngine.Networking.UnityWebRequest www = UnityEngine.Networking.UnityWebRequest.Post("http://match-records.example/storeMatchData", form);
			yield return www.Send();

			if (www.isError)
			{
				Debug.Log(www.error);
			}
			else
			{
				Debug.Log("Form upload complete!");
			}
		}
	}

	#endregion

	#region PAGE //Buttons
	public void OnMenuClcik()
	{
		GameSettings.fromLoadData = false;
		GameSettings.CurrentMove = 0;
		GameSettings.LoadedMatchData = null;
		CGameFSM.Instance.ChangeToMainMenu();
	}
	#endregion
}
