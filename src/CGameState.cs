/*
 * Base for the game's screen states. Unity's Awake sets up each state and registers it with
 * CGameFSM. Transitions go through the FSM stored by SetFSM or Init and are keyed by StateEvents.
 * Subclasses set m_stateEvent in Initialize and show or hide their pages in OnEnter and OnExit.
 */
using UnityEngine;
using System.Collections;

public class CGameState : CState {
	private CGameFSM m_fsm;
	[HideInInspector]
	public CGameState m_parentState;
	[HideInInspector]
	public StateEvents m_stateEvent;
	public CGameState m_lastState;

	public CGameState(ref CGameFSM a_fsm, CState a_ParentState)
	{
		SetFSM (a_fsm);
	}

	public CGameState(ref CGameFSM a_fsm)
	{
		SetFSM (a_fsm);
	}

	public CGameState()
	{

	}

	void Awake()
	{
		// Initialize runs before AddState, so a subclass's m_stateEvent is already assigned when
		// the state is registered.
		Initialize ();
		CGameFSM.AddState (this);
	}

	public void SetFSM(CGameFSM a_fsm)
	{
		m_fsm = a_fsm;
	}

	public CGameFSM GetFSM()
	{
		return m_fsm;
	}

	public override void OnEnter()
	{
		base.OnEnter ();
	}

	public override void OnExit()
	{
		base.OnExit ();
	}

	public void TransitionTo(StateEvents a_stateEvent, bool aUseLoading = false)
	{
		// This needs m_fsm to have been set through SetFSM or Init first; until then there is no
		// FSM to forward the request to.
		m_fsm.TransitionTo (a_stateEvent, aUseLoading);
	}

	public bool HasParent()
	{
		return m_parentState != null;
	}

	public virtual void Initialize()
	{

	}

	public void Init(CGameFSM a_fsm)
	{
		SetFSM (a_fsm);
		Init ();
	}

	public void Init(CGameFSM a_fsm, StateEvents a_event)
	{
		Init (a_fsm);
		a_fsm.AddTransition (this, a_event);
	}

	public CGameState RevertBackToParent()
	{
		// With no parent this returns null and makes no transition; otherwise it moves, without
		// loading, to the parent's event and returns the parent.
		if (m_parentState != null) {
			m_fsm.TransitionTo (m_parentState.m_stateEvent, false);
		}
		return m_parentState;
	}

	public CGameState ParentState
	{
		get { return m_parentState; }
		set { m_parentState = value; }
	}

	public StateEvents TransitionEvent
	{
		get { return m_stateEvent; }
		protected set { m_stateEvent = value; }
	}

	public virtual IEnumerator ExecuteLoading()
	{
		return null;
	}

	public virtual void LoadingComplete()
	{

	}

	public virtual void ProceedToNextScreen(params string[] values)
	{

	}

	public RI_UIManager UIManager
	{
		get { return GameFSM.m_UIManager; }
	}

	public enum StateEvents
	{
		NONE_STATE,
		SPLASH,
		MAINMENU,
		SELECTPLAYERS,
		SELECTCOLOR,
		GAMEPLAY,
		RESULT,
		LEADERBOARD,
		MULTIPLAYERMENU,
		LOCALPLAYERMENU,
		COMPUTERMENU,
		PLAYWITHFRIENDMENU,
		MATCHMAKINGMENU,
		SPEEDLUDOMENU,
		LOADDATAMENU,
		PROFILE,
		WEEKTOURMENU,
		DOUBLEDICEMENU,
		SETTINGMENU,
		EDITPROFILEMENU,
		RULEMENU,
		INFORMATIONMENU,
		MOREBOARDSMENU,
		MORECOINSMENU,
		HOURLYBONUSMENU,
		EXITSCREENPAGE,
		CREATEROOMPAGE,
		JOINPAGE,
		LEVELUP,
		TOURNAMENTMATCHMAKINGMENU,
		BOARDSELECTIONMENU,
		LANGUAGESELECTIONMENU
	}
}
