/*
 * A page with two input fields, a user ID and a match ID. It fetches a stored match over HTTP and
 * starts a game from the data. The user ID is kept in PlayerPrefs so the field is filled in next
 * time. The response is parsed as MatchData and copied into the static GameSettings before the
 * state machine moves into the game.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class CLoadMatchData : RI_UIPage
{
    public InputField m_UserIDfield;
    public InputField m_MatchIDfield;

    // Use this for initialization
    public override void Init()
    {
        base.Init();
        // Each Init call adds a listener to both fields. The handlers only write to the log.
        m_UserIDfield.onValueChange.AddListener((string a) =>
        {
            UserIDValueChangeCheck();
        });
        m_MatchIDfield.onValueChange.AddListener((string a) =>
        {
            MatchIDValueChangeCheck();
        });

        // Pre-fills the user ID with the value LoadData last saved, or leaves it empty if nothing
        // was saved.
        m_UserIDfield.text = PlayerPrefs.GetString("DEVICEIDSTRING", string.Empty);
    }

    public override void DeInit()
    {
        base.DeInit();
    }

    protected override void OnGameUpdate(float a_fDeltaTime)
    {
        base.OnGameUpdate(a_fDeltaTime);
    }

    public void UserIDValueChangeCheck()
    {
        Debug.Log("User ID Value Changed");
    }

    public void MatchIDValueChangeCheck()
    {
        Debug.Log("Match ID Value Changed");
    }
    
    public void LoadData()
    {
        // The user ID is saved before the request, so it is kept even if the fetch fails.
        PlayerPrefs.SetString("DEVICEIDSTRING", m_UserIDfield.text);

        StartCoroutine(GetDataForMatch());
    }

    IEnumerator GetDataForMatch()
    {
        // The two field values are joined into the query string as the uid and umi parameters.
        string url = "http://match-data.example/storeMatchData?uid=" + m_UserIDfield.text + "&umi=" + m_MatchIDfield.text;
        WWW www = new WWW(url);
        yield return www;
        // Errors are only logged. No page change happens and no settings are touched.
        if (!String.IsNullOrEmpty(www.error))
        {
            Debug.Log(www.error);
        }
        else
        {
            Debug.Log(www.text);
            CheckGameModeAndStartMode(www.text);
        }
    }

    private void CheckGameModeAndStartMode(string data)
    {
        // Processing continues only when JSON parsing returns an object.
        MatchData reply = JsonUtility.FromJson<MatchData>(data);
        if (reply != null)
        {
            GameSettings.m_PlayModeOn = true;

            GameSettings.fromLoadData = true;

            // The cast mode from the reply is then replaced with COMPUTER, so CurrentGameMode is
            // always set to COMPUTER here.
            CGameFSM.EGameMode mode = (CGameFSM.EGameMode)reply.gameMode;
			mode = CGameFSM.EGameMode.COMPUTER;
            CGameFSM.Instance.CurrentGameMode = mode;

            CPlayer.PawnColor color = (CPlayer.PawnColor)reply.colorID;

            int noOfPlayers = (int)reply.noOfPlayers;

            GameSettings.LoadedMatchData = reply;
            GameSettings.m_playerColor = color;

            // Player counts 0 to 4 map to the matching enum value. Any other count leaves
            // m_NoOfPlayer as it was.
            switch (noOfPlayers)
            {
                case 0:
                    GameSettings.m_NoOfPlayer = GameSettings.NoOfPlayer.None;
                    break;
                case 1:
                    GameSettings.m_NoOfPlayer = GameSettings.NoOfPlayer.OnePLayer;
                    break;
                case 2:
                    GameSettings.m_NoOfPlayer = GameSettings.NoOfPlayer.TwoPlayer;
                    break;
                case 3:
                    GameSettings.m_NoOfPlayer = GameSettings.NoOfPlayer.ThreePlayer;
                    break;
                case 4:
                    GameSettings.m_NoOfPlayer = GameSettings.NoOfPlayer.FourPlayer;
                    break;
            }

            Debug.Log(" Mode " + mode + "color " + color);
            
            // The starting turn comes from the first entry's playerID, so m_MatchData needs at
            // least one entry before the state change.
            CGameFSM.Instance.InGameFSM.m_gameplayState.currentTurnIndex = reply.m_MatchData[0].playerID;

            CGameFSM.Instance.ChangeToInGameState();
        }
    }
}
