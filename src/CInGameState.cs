/*
 * Base class for in-game states. Each state sets its event in Initialize, adds itself to
 * CInGameFSM's static list from Awake, and is later bound to the machine and registered under that
 * event by Init(fsm, event). Helpers pass transitions on to the bound machine, and
 * RevertBackToParent goes back to the parent state's event.
 */
using UnityEngine;

public class CInGameState : CState
{
    private CInGameFSM m_fsm;
    [HideInInspector]
    public CInGameState m_parentState; // HideInspector means it won't be visible in the Unity Editor..
    [HideInInspector]
    public StateEvents m_stateEvent;
    public PhotonNetworkManager m_PhotonNetworkManager;
    public enum StateEvents
    {
        None,
        CurrentTurn,
        RollDice,
        SelectPawn,
        MovePawn,
        SetupBoard,
        SkipCurrentRollDice,
        DisconnectedState,
        ReconnectedState,
        WaitState
    }

    public CInGameState(ref CInGameFSM a_fsm, CState a_ParentState)
    {
        SetFSM(a_fsm);
    }

    public CInGameState(ref CInGameFSM a_fsm)
    {
        SetFSM(a_fsm);
    }

    public CInGameState()
    {
    }

    void Awake()
    {
        // Initialize runs before AddState, so m_stateEvent is already set when the machine reads
        // TransitionEvent.
        Initialize();
        CInGameFSM.AddState(this);
    }
    public void SetFSM(CInGameFSM a_fsm)
    {
        m_fsm = a_fsm;
    }

    public CInGameFSM InGameFSM
    {
        get
        {
            return m_fsm;
        }
    }

    public CInGameFSM GetFSM()
    {
        return m_fsm;
    }

    public override void OnEnter()
    {
        base.OnEnter();
    }

    public override void OnExit()
    {
        base.OnExit();
    }

    public void TransitionTo(StateEvents a_stateEvent)
    {
        // m_fsm must already be bound by SetFSM or Init; until then it is null.
        m_fsm.TransitionTo(a_stateEvent);
    }

    public bool HasParent()
    {
        return m_parentState != null;
    }

    public virtual void Initialize()
    {

    }

    public void Init(CInGameFSM a_fsm)
    {
        SetFSM(a_fsm);
        Init();
    }

    public void Init(CInGameFSM a_fsm, StateEvents a_event)
    {
        Init(a_fsm);
        a_fsm.AddTransition(this, a_event);
    }

    public CInGameState RevertBackToParent()
    {
        // Returns null without any transition when there is no parent.
        if (m_parentState != null)
        {
            m_fsm.TransitionTo(m_parentState.m_stateEvent);
        }
        return m_parentState;
    }

    public CInGameState ParentState
    {
        get
        {
            return m_parentState;
        }

        set
        {
            m_parentState = value;
        }
    }

    public StateEvents TransitionEvent
    {
        get
        {
            return m_stateEvent;
        }

        protected set
        {
            m_stateEvent = value;
        }
    }
}
