/*
 * Reconnected state of the in-game state machine. It only registers StateEvents.ReconnectedState
 * and passes every other hook on to the base class.
 */
using UnityEngine;
using UnityEngine.UI;

public class ReconnectedGameState : CInGameState
{
	public ReconnectedGameState()
	{

	}

	public override void Init()
	{ 
		base.Init();
	}

	public override void Initialize()
	{
		base.Initialize();
		m_stateEvent = StateEvents.ReconnectedState;
	}

	public override void OnEnter()
	{
		base.OnEnter();
	}

    public override void OnExit()
	{
		base.OnExit();
	}

	public override void GameUpdate(float a_fDeltaTime)
	{
		base.GameUpdate(a_fDeltaTime);
	}
}
