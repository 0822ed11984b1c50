/*
 * UI page that draws a countdown ring at the current player's board corner and ends the turn when
 * time runs out. Init re-arms the one-shot sound flags and refills both countdowns, then setupSkip
 * picks the active corner and a random threshold for ending a bot's turn. Each frame, OnGameUpdate
 * counts down the local or the networked timer and passes the elapsed fraction to setTimer, which
 * fills the ring and plays warning sounds. On expiry, local mode calls the gameplay state's
 * after-dice-roll handler; networked modes force or request the move, set turnEnd and hide this
 * page.
 */
using UnityEngine;
using UnityEngine.UI;

public class CSkipTimer : RI_UIPage
{
    public GameObject leftLowerSkipTimer;
    public GameObject rightLowerSkipTimer;
    public GameObject leftUpperSkipTimer;
    public GameObject rightUpperSkipTimer;

    /// <summary>
    /// Selects the ring to drive: 1 left-bottom, 2 right-bottom, 3 left-top, 4 right-top, set by
    /// setupSkip. While it is 0, setTimer updates nothing.
    /// </summary>
    int activeSkip = 0;

    public float m_waittime = 5.0f;
    public float m_timer = 0.0f;

    /// <summary>
    /// Seconds left in local mode; it counts down from m_totalTime and is refilled in Init and
    /// after each expiry.
    /// </summary>
    public float m_skipTime = 10;
    public float m_totalTime = 10;

    //for Multiplayer
    float m_skipTimeMultiplayer = 15;
    /// <summary>
    /// Networked countdown for the multiplayer, play-with-friend and tournament modes.
    /// </summary>
    float m_totalTimeMultiplayer = 15;


    /// <summary>
    /// doonce lets the warning sound start once and doonce_TimeRunOut lets the final sound play
    /// once; only Init re-arms them.
    /// </summary>
    bool doonce = true;
    bool doonce_TimeRunOut = true;

    /// <summary>
    /// Remaining networked seconds at which the master ends a bot's turn; setupSkip rerolls it.
    /// </summary>
    float botTimeFoundRand = 2;

    public CSkipTimer()
    {
    }

    /// <summary>
    /// setupSkip reads the current player, so the turn must already be assigned when this runs.
    /// </summary>
    public override void Init()
    {
        base.Init();
        doonce = true;
        doonce_TimeRunOut = true;
        m_skipTime = m_totalTime;
        m_skipTimeMultiplayer = m_totalTimeMultiplayer;
        Debug.Log("INit Skip Timer");
        setupSkip();
    }

    public void setupSkip()
    {
        // Integer Random.Range excludes its maximum, so ran is 1 to 10. Values 1–6 (60%) give a
        // threshold of 13–14.7 s, 7–8 give 11–13 s and 9–10 give 9–11 s. Against the 15 s
        // networked timer, a bot's turn therefore ends after roughly 0.3 to 6 seconds.
        int ran = Random.Range(1, 11);

        botTimeFoundRand = Random.Range(13, 15);
        if (ran<=6)
        {
            botTimeFoundRand = Random.Range(13.0f, 14.7f);

        }
        else if(ran>6 && ran <=8)
        {
            botTimeFoundRand = Random.Range(11.0f, 13.0f);
        }
        else
        {
            botTimeFoundRand = Random.Range(9.0f, 11.0f);
        }

        // Only the current player's ring is shown, emptied to 0. An unmatched board position
        // leaves activeSkip and every ring unchanged.
        switch (CGameFSM.Instance.InGameFSM.CurrentPlayer.m_PlayerBoardPosition)
        {
            case CPlayer.PlayerBoardPosition.Left_Bottom:
                activeSkip = 1;
                leftLowerSkipTimer.GetComponent<Image>().fillAmount = 0.0f;
                leftLowerSkipTimer.SetActive(true);
                rightLowerSkipTimer.SetActive(false);
                leftUpperSkipTimer.SetActive(false);
                rightUpperSkipTimer.SetActive(false);
                break;

            case CPlayer.PlayerBoardPosition.Right_Bottom:
                activeSkip = 2;
				rightLowerSkipTimer.GetComponent<Image> ().fillAmount = 0.0f;
				leftLowerSkipTimer.SetActive (false);
				rightLowerSkipTimer.SetActive (true);
				leftUpperSkipTimer.SetActive (false);
                rightUpperSkipTimer.SetActive(false);
                break;

            case CPlayer.PlayerBoardPosition.Left_Top:
                activeSkip = 3;
				leftUpperSkipTimer.GetComponent<Image> ().fillAmount = 0.0f;
				leftLowerSkipTimer.SetActive (false);
				rightLowerSkipTimer.SetActive (false);
				leftUpperSkipTimer.SetActive (true);
                rightUpperSkipTimer.SetActive(false);
                break;

            case CPlayer.PlayerBoardPosition.Right_Top:
                activeSkip = 4;
                rightUpperSkipTimer.GetComponent<Image>().fillAmount = 0.0f;

                leftLowerSkipTimer.SetActive(false);
                rightLowerSkipTimer.SetActive(false);
                leftUpperSkipTimer.SetActive(false);
                rightUpperSkipTimer.SetActive(true);
                break;
        }
    }

    /// <summary>
    /// time is the elapsed fraction, from 0 at the start to 1 at expiry. Up to 0.75 it only sets
    /// the ring fill. Above that, the first call starts the running-out sound, and a later call
    /// above 0.99 stops it and plays the time-runs-out sound. Example: with the 10 s local timer
    /// the warning starts after 7.5 s.
    /// </summary>
    public void setTimer(float time)
    {
        if (time > 0.75f)
        {
            switch (activeSkip)
            {
                case 1:
                    leftLowerSkipTimer.GetComponent<Image>().fillAmount = time;
                    if (doonce)
                    {
                        doonce = false;
                        CGameFSM.Instance.m_SoundManager.PlaySound(SoundType.TimesRunningOut, 1.0f, 1.0f);
                    }
                    else if (time > 0.99f && doonce_TimeRunOut)
                    {
                        Debug.Log("Stop Sound " + time);
                        doonce_TimeRunOut = false;
                        CGameFSM.Instance.m_SoundManager.StopSound(SoundType.TimesRunningOut);
                        CGameFSM.Instance.m_SoundManager.PlaySound(SoundType.TimeRunsOut, 1.0f, 1.0f);
                    }
                    break;

                case 2:
                    rightLowerSkipTimer.GetComponent<Image>().fillAmount = time;
                    // Corners 2 to 4 play sounds only in local mode; corner 1 plays them in every
                    // mode.
                    if (CGameFSM.Instance.CurrentGameMode == CGameFSM.EGameMode.LOCAL_PLAYER)
                    {
                        if (doonce)
                        {
                            doonce = false;
                            CGameFSM.Instance.m_SoundManager.PlaySound(SoundType.TimesRunningOut, 1.0f, 1.0f);
                        }
                        else if (time > 0.99f && doonce_TimeRunOut)
                        {
                            Debug.Log("Stop Sound " + time);
                            doonce_TimeRunOut = false;
                            CGameFSM.Instance.m_SoundManager.StopSound(SoundType.TimesRunningOut);
                            CGameFSM.Instance.m_SoundManager.PlaySound(SoundType.TimeRunsOut, 1.0f, 1.0f);
                        }
                    }
                    break;

                case 3:
                    leftUpperSkipTimer.GetComponent<Image>().fillAmount = time;
                    if (CGameFSM.Instance.CurrentGameMode == CGameFSM.EGameMode.LOCAL_PLAYER)
                    {
                        if (doonce)
                        {
                            doonce = false;
                            CGameFSM.Instance.m_SoundManager.PlaySound(SoundType.TimesRunningOut, 1.0f, 1.0f);
                        }
                        else if (time > 0.99f && doonce_TimeRunOut)
                        {
                            Debug.Log("Stop Sound " + time);
                            doonce_TimeRunOut = false;
                            CGameFSM.Instance.m_SoundManager.StopSound(SoundType.TimesRunningOut);
                            CGameFSM.Instance.m_SoundManager.PlaySound(SoundType.TimeRunsOut, 1.0f, 1.0f);
                        }
                    }
                    break;

                case 4:
                    rightUpperSkipTimer.GetComponent<Image>().fillAmount = time;
                    if (CGameFSM.Instance.CurrentGameMode == CGameFSM.EGameMode.LOCAL_PLAYER)
                    {
                        if (doonce)
                        {
                            doonce = false;
                            CGameFSM.Instance.m_SoundManager.PlaySound(SoundType.TimesRunningOut, 1.0f, 1.0f);
                        }
                        else if (time > 0.99f && doonce_TimeRunOut)
                        {
                            Debug.Log("Stop Sound " + time);
                            doonce_TimeRunOut = false;
                            CGameFSM.Instance.m_SoundManager.StopSound(SoundType.TimesRunningOut);
                            CGameFSM.Instance.m_SoundManager.PlaySound(SoundType.TimeRunsOut, 1.0f, 1.0f);
                        }
                    }
                    break;
            }
        }
        else
        {
            switch (activeSkip)
            {
                case 1:
                    leftLowerSkipTimer.GetComponent<Image>().fillAmount = time;
                    break;

                case 2:
                    rightLowerSkipTimer.GetComponent<Image>().fillAmount = time;
                    break;

                case 3:
                    leftUpperSkipTimer.GetComponent<Image>().fillAmount = time;
                    break;

                case 4:
                    rightUpperSkipTimer.GetComponent<Image>().fillAmount = time;
                    break;
            }
        }
    }

    protected override void OnGameUpdate(float a_fDeltaTime)
    {
        base.OnGameUpdate(a_fDeltaTime);

        //for local play mode in local device
        if (CGameFSM.Instance.CurrentGameMode == CGameFSM.EGameMode.LOCAL_PLAYER && !GameSettings.pauseGame)
        {
            // The local countdown is frozen while the game is paused.
            m_skipTime -= a_fDeltaTime;

            // Example: 10 s total with 4 s left gives (10 - 4) / 10 = 0.6 fill.
            setTimer((m_totalTime - m_skipTime) / m_totalTime);

            // Expiry waits until no pawn of the current player is moving, so the countdown can
            // drop below zero and the fraction can pass 1.
            if (!CGameFSM.Instance.InGameFSM.CurrentPlayer.m_bAnyPawnIsMoveing && m_skipTime <= 0.0f)
            {
                CGameFSM.Instance.InGameFSM.m_gameplayState.setPlayerAfterDiceRoll();
                m_skipTime = m_totalTime;
                m_skipTimeMultiplayer = m_totalTimeMultiplayer;
            }
        }
        //for multiplayer game
        if (CGameFSM.Instance.CurrentGameMode == CGameFSM.EGameMode.MULTI_PLAYER || 
            CGameFSM.Instance.CurrentGameMode == CGameFSM.EGameMode.PLAY_WITH_FRIEND ||
            CGameFSM.Instance.CurrentGameMode == CGameFSM.EGameMode.TOURNAMENT)
        {
            // A frame delta above 2 s is replaced by 0.05 s, so one long frame cannot drain the
            // networked timer.
            if (a_fDeltaTime > 2.0f)
            {
                Debug.Log("ERRRRRRRRRRRRRRRRRRRRROOOR " + a_fDeltaTime);
                a_fDeltaTime = 0.05f;
            }
            m_skipTimeMultiplayer -= a_fDeltaTime;

            setTimer((m_totalTimeMultiplayer - m_skipTimeMultiplayer) / m_totalTimeMultiplayer);

            // Only the master client, and only for a bot-controlled current player, ends the turn
            // early once the remaining time reaches the random threshold. It flags itself to
            // trigger the turn, stops the network timer, sets turnEnd and hides this page. turnEnd
            // then blocks both this branch and the expiry branch for the rest of the turn.
            if (CGameFSM.Instance.InGameFSM.CurrentPlayer.isBotOn &&
                CGameFSM.Instance.photonNetworkManager.IsMasterClient() &&
                m_skipTimeMultiplayer <= botTimeFoundRand &&
                !CGameFSM.Instance.photonNetworkManager.turnEnd)
            {
                CGameFSM.Instance.photonNetworkManager.requestReceivedForMasterToTriggerTurn=true;
                CGameFSM.Instance.dontSetCurrentTurnFoprBot = true;
                Debug.Log("Hide Timer Page CPawnMove : YoucantMove " + 
                        CGameFSM.Instance.youCantMove + " " +
                        CGameFSM.Instance.InGameFSM.IsLocalPlayerTurn+" "+
                        CGameFSM.Instance.photonNetworkManager.IsMasterClient()+" "+
                        CGameFSM.Instance.photonNetworkManager.requestReceivedForMasterToTriggerTurn);
                CGameFSM.Instance.forcedMove = false;
                CGameFSM.Instance.photonNetworkManager.StopTimer();

                CGameFSM.Instance.photonNetworkManager.turnEnd = true;
                RI_UIManager.Instance.HidePage(RI_UIPage.EUIPageId.SKIPTIMER_PAGE);
            }

                // This is the networked expiry path. It also waits for moving pawns and runs only
                // if the turn has not already ended.
                if (!CGameFSM.Instance.InGameFSM.CurrentPlayer.m_bAnyPawnIsMoveing &&
                    m_skipTimeMultiplayer <= 0.0f &&
                    !CGameFSM.Instance.photonNetworkManager.turnEnd)
                {
                // Clamping at zero keeps the ring fraction at exactly 1.
                m_skipTimeMultiplayer = 0.0f;
                bool isCommandSend = false;
                // On this device's turn the move is forced: the master triggers it itself, and any
                // other client sends a request to the master. On another player's turn, the master
                // starts waiting for that player's request with a zeroed counter, and other
                // clients do nothing here.
                if (CGameFSM.Instance.InGameFSM.IsLocalPlayerTurn)
                {
                
                    CGameFSM.Instance.youCantMove = true;
                    if (CGameFSM.Instance.photonNetworkManager.IsMasterClient())
                    {
                        CGameFSM.Instance.photonNetworkManager.requestReceivedForMasterToTriggerTurn = true;

                        isCommandSend = true;
                    }
                    else
                    {
                        CGameFSM.Instance.photonNetworkManager.SendMasterRequestToActivateMove();
                        isCommandSend = true;
                        CGameFSM.Instance.moveIsOn = false;
                    }

                }
            else
                { 
                    if (CGameFSM.Instance.photonNetworkManager.IsMasterClient())
                    {
                        CGameFSM.Instance.waitingOtherPlayerRequest = true;
                        CGameFSM.Instance.waitingOtherPlayerRequestCounter = 0.0f;
                    }
                }

                Debug.Log("Hide Timer Page CPawnMove : YoucantMove " +
                CGameFSM.Instance.youCantMove + " " +
                CGameFSM.Instance.InGameFSM.IsLocalPlayerTurn + " " +
                CGameFSM.Instance.photonNetworkManager.IsMasterClient() + " " +
                CGameFSM.Instance.photonNetworkManager.requestReceivedForMasterToTriggerTurn);
                // Both branches finish the same way, stopping the network timer and setting
                // turnEnd, so this block runs once per turn.
                CGameFSM.Instance.forcedMove = false;
                CGameFSM.Instance.photonNetworkManager.StopTimer();
                CGameFSM.Instance.photonNetworkManager.turnEnd = true;

                RI_UIManager.Instance.HidePage(RI_UIPage.EUIPageId.SKIPTIMER_PAGE);

                Debug.Log("Turn End True");
            }
        }
    }
}
