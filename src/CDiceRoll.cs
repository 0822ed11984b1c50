/*
 * Dice-roll state of the in-game machine, registered under the RollDice event. On entry it may
 * show the SPEED_LUDO_POPUP_PAGE or the skip-timer page. After a half-second LeanTween delay it
 * either rolls at once or, in MULTI_PLAYER_COMPUTER_AI mode, sets a random wait that GameUpdate
 * counts down before rolling. Each roll goes through RollDice1Clicked, which clicks every active
 * die of the current player, but only when the turn is not local or a move is forced.
 */
using UnityEngine;

public class CDiceRoll : CInGameState
{
    /// <summary>
    /// Seconds added up by GameUpdate since the AI wait was set; reset to 0 only in the
    /// MULTI_PLAYER_COMPUTER_AI branch of the delayed entry code.
    /// </summary>
    public float m_timer;
    /// <summary>
    /// OnEnter sets this true and only the MULTI_PLAYER_COMPUTER_AI branch clears it, so in every
    /// other mode GameUpdate never rolls the dice.
    /// </summary>
    private bool showAnimatedDice;
    private bool m_AITurn;
    /// <summary>
    /// LeanTween id of the pending delayed call from OnEnter, kept so OnExit can cancel it.
    /// </summary>
    private int m_delayedCallId = -1;

    /// <summary>
    /// Overwritten on each AI entry with Random.Range(2, 6), an int range that excludes 6, so the
    /// wait is 2 to 5 whole seconds.
    /// </summary>
    public float m_waittime = 5f;
    public float m_skipTime = 10f;
    public float m_totalTime = 10f;

    float m_skipTimeMultiplayer = 15f;
    float m_totalTimeMultiplayer = 15f;

    public override void Init()
    {
        base.Init();
    }

    public override void Initialize()
    {
        base.Initialize();
        m_stateEvent = StateEvents.RollDice;
    }
    public override void OnEnter()
    {
        showAnimatedDice = true;
        if (CGameFSM.Instance.CurrentGameMode == CGameFSM.EGameMode.COMPUTER)
        {
            // The popup shows only while this PlayerPrefs key is absent, and nothing here writes
            // the key; the in-game banner ad is hidden along with it.
            if (CGameFSM.Instance.speedLudoIsOn && !PlayerPrefs.HasKey("ShowSpeedLudoComputerPopupOnce"))
            {
                RI_UIManager.Instance.ShowPage(RI_UIPage.EUIPageId.SPEED_LUDO_POPUP_PAGE);
                CGameFSM.Instance.DataManager.hideAd("ludo_ingame_banner");
            }
            else if (CGameFSM.Instance.CurrentGameMode != CGameFSM.EGameMode.COMPUTER && CGameFSM.Instance.CurrentGameMode != CGameFSM.EGameMode.SPEEDLUDO)
            {
                RI_UIManager.Instance.ShowPage(RI_UIPage.EUIPageId.SKIPTIMER_PAGE);
            }
        }
        // LOCAL_PLAYER mode repeats the popup check with its own PlayerPrefs key and otherwise
        // shows the skip-timer page.
        if (CGameFSM.Instance.CurrentGameMode == CGameFSM.EGameMode.LOCAL_PLAYER)
        {

            if (CGameFSM.Instance.speedLudoIsOn && !PlayerPrefs.HasKey("ShowSpeedLudoLocalMultiplayerPopupOnce"))
            {

                RI_UIManager.Instance.ShowPage(RI_UIPage.EUIPageId.SPEED_LUDO_POPUP_PAGE);
                CGameFSM.Instance.DataManager.hideAd("ludo_ingame_banner");
            }
            else if (CGameFSM.Instance.CurrentGameMode != CGameFSM.EGameMode.COMPUTER && CGameFSM.Instance.CurrentGameMode != CGameFSM.EGameMode.SPEEDLUDO)
            {
                RI_UIManager.Instance.ShowPage(RI_UIPage.EUIPageId.SKIPTIMER_PAGE);
            }
        }

        // Everything below runs 0.5 seconds after entry; OnExit cancels it if a transition is made
        // during that half second.
        m_delayedCallId = LeanTween.delayedCall(0.5f, () =>
        {
            // base.OnEnter runs inside the delay, after the popup pages have been handled, not at
            // the moment of entry.
            base.OnEnter();

            CGameFSM.Instance.selectPawn = true;

            if (!CInGameFSM.InGameFSM.IsLocalPlayerTurn)
            {
                CGameFSM.Instance.reRollUsed = true;
            }
            CGameFSM.Instance.doOnceReRoll = true;
            // Both skip values are reset to their totals on every entry, so a value changed during
            // an earlier roll does not carry into this one.
            m_skipTime = m_totalTime;

            m_skipTimeMultiplayer = m_totalTimeMultiplayer;


            if (CGameFSM.Instance.CurrentGameMode == CGameFSM.EGameMode.MULTI_PLAYER_COMPUTER_AI)
            {
                m_timer = 0;
                m_waittime = Random.Range(2, 6);
                showAnimatedDice = false;
            }
            else
            {
                // Every other mode rolls at once, but RollDice1Clicked still does nothing on a
                // local turn unless forcedMove is set.
                RollDice1Clicked();
            }
            
        }).id;
    }

    public override void OnExit()
    {
        // Cancelling first stops the delayed body from rolling or setting shared flags after the
        // machine has moved to another state.
        LeanTween.cancel(m_delayedCallId);
        base.OnExit();
    }


    /// <summary>
    /// Example: with m_waittime 3 and a 0.02 s frame time, the roll fires around the 150th frame of
    /// a non-local AI turn, and setting showAnimatedDice true stops the counting.
    /// </summary>
    public override void GameUpdate(float a_fDeltaTime)
    {

        base.GameUpdate(a_fDeltaTime);
        if (!InGameFSM.IsLocalPlayerTurn)
            if (!showAnimatedDice)
            {
                m_timer += a_fDeltaTime;
                if (m_waittime <= m_timer)
                {
                    showAnimatedDice = true;
                    RollDice1Clicked();
                }
            }
    }

    public void RollDice1Clicked()
    {
        // Each active die gets OnDiceClickExecute(true); inactive dice are skipped.
        if (!InGameFSM.IsLocalPlayerTurn || CGameFSM.Instance.forcedMove)
        {
            if (CGameFSM.Instance.CurrentGameMode == CGameFSM.EGameMode.DOUBLE_DICE)
            {
                foreach (var dice in InGameFSM.CurrentPlayer.m_lstOfdice)
                {
                    if (dice.m_Active == true)
                    {
                        dice.OnDiceClickExecute(true);
                    }
                }
            }
            else
            {
                foreach (var dice in InGameFSM.CurrentPlayer.m_lstOfdice)
                {
                    if (dice.m_Active == true)
                    {
                        dice.OnDiceClickExecute(true);
                    }
                }
            }

            return;
        }
    }
}
