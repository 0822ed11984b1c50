/*
 * Runs the in-game turn flow as a finite state machine whose states add themselves to a static
 * list from their Awake methods. Start stores the singleton, and Init indexes each listed state by
 * its event in a static dictionary. TransitionTo then exits the current state and enters the one
 * found by event. Each frame GameUpdate passes the update to the current state; in networked modes
 * it first reads and clears turn flags held on CGameFSM and its photonNetworkManager, which forces
 * a dice roll. IsLocalPlayerTurn decides, per game mode, whether the current turn counts as the
 * local player's.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public class CInGameFSM : CFSM
{
    /// <summary>
    /// Static, so it collects states from every Awake that runs before Start; nothing here clears
    /// it.
    /// </summary>
    private static List<CInGameState> m_lstGameStates;
    /// <summary>
    /// Set to the outgoing state on each transition, so it stays null until the second transition.
    /// </summary>
    public CInGameState m_previousInGameState;
    public CInGameState m_currentInGameState;
    public static CInGameFSM s_InGameFSM; // this will allow the sub-states to access the main FSM
    /// <summary>
    /// Hides the base member with new and creates the shared static dictionary on first use; Init
    /// later replaces it with a fresh one.
    /// </summary>
    public static new Dictionary<CInGameState.StateEvents, CInGameState> DictOfGameState
    {
        get
        {
            if (m_DictGameStates == null)
                m_DictGameStates = new Dictionary<CInGameState.StateEvents, CInGameState>();
            return m_DictGameStates;
        }
    }
    public static List<CInGameState> ListOfGameState
    {
        get
        {
            if (m_lstGameStates == null)
                m_lstGameStates = new List<CInGameState>();
            return m_lstGameStates;
        }
    }
    public static CInGameFSM InGameFSM
    {
        get { return s_InGameFSM; }
    }
    public override void Init()
    {
        base.Init();
        m_currentInGameState = null;
        // A fresh dictionary means a second call to Init does not hit duplicate keys left from the
        // earlier registration.
        m_DictGameStates = new Dictionary<CInGameState.StateEvents, CInGameState>();
        setupStates();
    }
    void setupStates()
    {
        // Each non-null state is bound to this machine and registered under its own
        // TransitionEvent, so every state must set m_stateEvent in Initialize before this runs.
        if (m_lstGameStates != null)
            foreach (var state in m_lstGameStates)
            {
                if (state != null)
                    InitialiseState(state, state.TransitionEvent);
            }
    }

    void InitialiseState(CInGameState a_state, CInGameState.StateEvents a_event)
    {
        a_state.Init(this, a_event);
    }
    public void AddTransition(CInGameState a_state, CInGameState.StateEvents a_stateEvent)
    {
        a_state.m_stateEvent = a_stateEvent;
        // Dictionary.Add throws ArgumentException if two states share an event, for example two
        // states both left at None.
        m_DictGameStates.Add(a_stateEvent, a_state);
    }

    /// <summary>
    /// The old state's OnExit runs before the new state's OnEnter; moving to the state that is
    /// already current exits and re-enters that same instance.
    /// </summary>
    private void TransitionTo(CInGameState a_state)
    {
        if (m_currentInGameState != null)
        {
            if (m_previousInGameState != null
                && m_currentInGameState != null)
            {
            }
            m_previousInGameState = m_currentInGameState;
            m_currentInGameState.OnExit();
        }
        m_currentInGameState = a_state;
        m_currentInGameState.OnEnter();
    }

    /// <summary>
    /// An event with no registered state is ignored, and the current state stays as it is.
    /// </summary>
    public virtual void TransitionTo(CInGameState.StateEvents a_stateEvent)
    {
        // Check if our list contains the FSM we want to transition to and then change!

        foreach (KeyValuePair<CInGameState.StateEvents, CInGameState> kp in m_DictGameStates)
        {
            if (kp.Key == a_stateEvent)
            {
                CInGameState stateToTransitionTo = kp.Value;
                TransitionTo(stateToTransitionTo);
                return;
            }
        }
    }

    public CInGameState GetCurrentState()
    {
        return m_currentInGameState;
    }

    /// <summary>
    /// The explicit cast throws InvalidCastException when the current state is not a STATE; a null
    /// current state returns null.
    /// </summary>
    public STATE GetCurrentState<STATE>() where STATE : CInGameState
    {
        return (STATE)m_currentInGameState;
    }

    public override void GameUpdate(float a_fDeltaTime)
    {
        base.GameUpdate(a_fDeltaTime);
        // States registered under None, such as the idle state, get no frame updates and no
        // network handling.
        if (m_currentInGameState != null && m_currentInGameState.m_stateEvent != CInGameState.StateEvents.None)
        {
            // While disconnected or reconnecting, pending turn flags are dropped and the current
            // state is not updated.
            if (CGameFSM.Instance.InGameFSM.m_currentInGameState.m_stateEvent == CInGameState.StateEvents.DisconnectedState
                                                                                || CGameFSM.Instance.InGameFSM.m_currentInGameState.m_stateEvent == CInGameState.StateEvents.ReconnectedState)
            {
                CGameFSM.Instance.photonNetworkManager.turnEnd = false;
                CGameFSM.Instance.masterTriggeredTurn = false;
                return;
            }
            if (CGameFSM.Instance.CurrentGameMode == CGameFSM.EGameMode.MULTI_PLAYER
                || CGameFSM.Instance.CurrentGameMode == CGameFSM.EGameMode.PLAY_WITH_FRIEND
                || CGameFSM.Instance.CurrentGameMode == CGameFSM.EGameMode.TOURNAMENT)
            {
                // From child to master
                if (CGameFSM.Instance.photonNetworkManager.triggerTurn)
                {
                    // The flag is cleared before OnDiceClick, so one request causes exactly one
                    // jump to RollDice.
                    CGameFSM.Instance.photonNetworkManager.triggerTurn = false;
                    Debug.Log("Trigger Turn AI Dice Click " + CGameFSM.Instance.photonNetworkManager.turnEnd);
                    OnDiceClick();
                }
                
                
                // From master
                if (CGameFSM.Instance.masterTriggeredTurn)
                {
                    Debug.Log("masterTriggeredTurn Loop " + CGameFSM.Instance.numberOfRedDots[0] + " " + currentTurnIndex);
                    CGameFSM.Instance.youCantMove = false;
                    CGameFSM.Instance.masterTriggeredTurn = false;
                    CGameFSM.Instance.isThisTurnMasterTriggeredTurn = true;
                    TransitionTo(CInGameState.StateEvents.CurrentTurn);
                    CGameFSM.Instance.PlayDotAnimation(currentTurnIndex, CGameFSM.Instance.numberOfRedDots[currentTurnIndex]);
                    CGameFSM.Instance.numberOfRedDots[currentTurnIndex]++;
                    CGameFSM.Instance.forcedMove = true;

                    OnDiceClick();
                }

                // Only the master client answers a request, and only once more than 0.5 s of
                // Time.deltaTime has built up; the counter resets to 0 when it fires.
                if (CGameFSM.Instance.photonNetworkManager.requestReceivedForMasterToTriggerTurn && CGameFSM.Instance.photonNetworkManager.IsMasterClient())
                {
                    mastersentmovetimecounter += Time.deltaTime;
                    if (mastersentmovetimecounter > 0.5f)
                    {
                        mastersentmovetimecounter = 0;
                        CGameFSM.Instance.photonNetworkManager.requestReceivedForMasterToTriggerTurn = false;
                        CGameFSM.Instance.youCantMove = false;
                        int a = -1;
                        int rndDiceNo = Random.Range(1, 6);
                        // Picks the last pawn in list order that is on the board and would stay
                        // below tile 56; a stays -1 if no pawn qualifies. Example: a roll of 3
                        // with pawns at -1, 10 and 54 gives 13 < 56 and 57 ≥ 56, so the pawn at 10
                        // is chosen.
                        foreach (var pawn in InGameFSM.CurrentPlayer.m_lstOfPawn)
                        {
                            if (pawn.currentTileIndex >= 0 && pawn.currentTileIndex + rndDiceNo < 56)
                            {
                                a = pawn.m_ID;
                            }
                        }
                        CGameFSM.Instance.isThisTurnMasterTriggeredTurn = true;
                        // When dontSetCurrentTurnFoprBot is set, the CurrentTurn transition is
                        // skipped once and the flag is cleared.
                        if (CGameFSM.Instance.dontSetCurrentTurnFoprBot == false) TransitionTo(CInGameState.StateEvents.CurrentTurn);
                        else
                        {
                            Debug.Log("PLEASE CHECK -------------------------------------------- IF GAME IS STUCK");
                            CGameFSM.Instance.dontSetCurrentTurnFoprBot = false;
                        }

                        #region Bot
                        
                        // Bot players are sent no message; other players are sent the roll and the
                        // chosen pawn id.
                        if (CurrentPlayer.isBotOn)
                        {
                        }
                        else CGameFSM.Instance.photonNetworkManager.SendOtherPlayerMessage(InGameFSM.CurrentPlayer.photonId, rndDiceNo, a);
                        #endregion

                        // The roll and pawn id are stored on the network manager before
                        // OnDiceClick enters RollDice.
                        CGameFSM.Instance.photonNetworkManager.diceNo = rndDiceNo;
                        CGameFSM.Instance.photonNetworkManager.pawnIdToMove = a;
                        CGameFSM.Instance.forcedMove = true;

                        OnDiceClick();
                        Debug.Log("Master Sent Move For Others - CurrentTurnIndex " + currentTurnIndex + " DiceNo " + rndDiceNo + " pawnId " + a);

                        // The red-dot count goes up only for players without isBotOn.
                        if (!CurrentPlayer.isBotOn )
                        {
                            CGameFSM.Instance.PlayDotAnimation(currentTurnIndex, CGameFSM.Instance.numberOfRedDots[currentTurnIndex]);
                            CGameFSM.Instance.numberOfRedDots[currentTurnIndex]++;
                        }
                    }
                }
                // Networked modes return here, so the A and B key checks below run only in other
                // modes.
                m_currentInGameState.GameUpdate(a_fDeltaTime);
                return;
            }
            m_currentInGameState.GameUpdate(a_fDeltaTime);
            if (Input.GetKeyDown(KeyCode.A))
            {
                // Pressing A or B plays the dot animation for player index 0 at counts 0 and 1.
                CGameFSM.Instance.PlayDotAnimation(0, 0);
            }
            if (Input.GetKeyDown(KeyCode.B))
            {
                CGameFSM.Instance.PlayDotAnimation(0, 1);
            }
        }
    }
    
    /// <summary>
    /// Seconds the master has waited on a pending trigger request; the value carries over from
    /// frame to frame.
    /// </summary>
    float mastersentmovetimecounter;

    public override void LateGameUpdate(float a_fDeltaTime)
    {
        base.LateGameUpdate(a_fDeltaTime);
        if (m_currentInGameState != null)
        {
            // Only update the current state:
            m_currentInGameState.LateGameUpdate(a_fDeltaTime);
        }
    }

    public STATE_TYPE GetStateByTransitionEvent<STATE_TYPE>(CInGameState.StateEvents a_transitionEvent) where STATE_TYPE : CInGameState
    {
        CInGameState retState = null;

        // Returns null for an unregistered event; a registered state of another type makes the
        // cast throw.
        if (m_DictGameStates.TryGetValue(a_transitionEvent, out retState))
        {
            return (STATE_TYPE)retState;
        }


        return null;
    }

    void Start()
    {
        // Runs in Start rather than Awake, because Unity runs every Awake before any Start, so all
        // states are in the static list when Init reads it.
        s_InGameFSM = this;
        Init();
    }

    /// <summary>
    /// Add States to the list of states
    /// Each State adds itself via the Awake method in the CInGameState class to this static list
    /// This is how the FSM gets information on all the states it should run
    /// </summary>
    /// <param name="a_state"></param>
    public static void AddState(CInGameState a_state)
    {
        // ListOfGameState is never null because the property creates it; null states are skipped.
        if (ListOfGameState != null && a_state != null)
        {
            ListOfGameState.Add(a_state);
        }
    }

    private static Dictionary<CInGameState.StateEvents, CInGameState> m_DictGameStates = null;
    public List<CPlayer> m_lstOfPlayers;
    public CPlayer CurrentPlayer;
    public CCurrentTurn m_currentTurn;
    /// <summary>
    /// Compared with LocalplayerIndex in IsLocalPlayerTurn and used to index numberOfRedDots.
    /// </summary>
    public int currentTurnIndex;
    public int m_diceNumber;
    public CGamePlayState m_gameplayState;
    public CPawnMove m_PawnMoveState;
    public int LocalplayerIndex;
	public int m_NumberToMoveFromCage = 6;

    public void OnDiceClick()
    {
        // The network timer is stopped before RollDice is entered, whichever path caused the roll.
        CGameFSM.Instance.photonNetworkManager.StopTimer();
        TransitionTo(CInGameState.StateEvents.RollDice);
    }

    public void OnPawnClick(GameObject _obj)
    {
        // Only pawns in Select status respond, and only while the current state reports MovePawn;
        // the cast needs the current state to be a CPawnMove.
        if (_obj.GetComponent<CPawn>().m_PawnStatus == CPawn.PawnStatus.Select)
        {
            CPawnMove pawnMoveState = this.GetCurrentState<CPawnMove>();
            if (pawnMoveState.m_stateEvent == CInGameState.StateEvents.MovePawn)
            {
                pawnMoveState.PawnIndexClicked(_obj);
            }
        }
    }

    public bool IsLocalPlayerTurn
    {
        get
        {
            // Automatic play or loaded data makes every turn count as non-local.
            if (CGameFSM.Instance.InGameFSM.m_gameplayState.m_playAuto || GameSettings.fromLoadData)
                return false;
            switch (CGameFSM.Instance.CurrentGameMode)
            {
                case CGameFSM.EGameMode.MULTI_PLAYER_COMPUTER_AI:
                    if (currentTurnIndex == LocalplayerIndex)
                        return true;
                    return false;
                case CGameFSM.EGameMode.COMPUTER:
                    if (currentTurnIndex == LocalplayerIndex)
                        return true;
                    return false;
                case CGameFSM.EGameMode.SPEEDLUDO:
                    if (currentTurnIndex == LocalplayerIndex)
                        return true;
                    return false;
                case CGameFSM.EGameMode.LOCAL_PLAYER:
                    // Every LOCAL_PLAYER turn counts as local.
                    return true;
                case CGameFSM.EGameMode.MULTI_PLAYER:
                case CGameFSM.EGameMode.PLAY_WITH_FRIEND:
                case CGameFSM.EGameMode.TOURNAMENT:
                    // Networked modes check the player's myId instead of the turn index; only myId
                    // 0 counts as local.
                    if (CurrentPlayer.myId == 0)
                        return true;
                    return false;
                case CGameFSM.EGameMode.DOUBLE_DICE:
                    if (currentTurnIndex == LocalplayerIndex)
                        return true;
                    return false;
                // Modes not listed count as local.
                default:
                    return true;
            }
        }
    }
    /// <summary>
    /// Resets each die to its normal look, then re-enters CurrentTurn, calling OnExit and OnEnter
    /// even when that state is already current.
    /// </summary>
    public void ChangeToSameCurrentUser()
    {
        foreach (var dice in CurrentPlayer.m_lstOfdice)
        {
            dice.ShowNormalDice();
        }
        TransitionTo(CInGameState.StateEvents.CurrentTurn);
    }
}
