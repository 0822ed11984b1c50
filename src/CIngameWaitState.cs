/*
 * In-game state registered under WaitState that only logs its entry and exit, adding no frame
 * behaviour of its own.
 */
using UnityEngine;

public class CIngameWaitState : CInGameState
{
    public override void Init()
    {
        base.Init();
    }

    public override void Initialize()
    {
        base.Initialize();
        m_stateEvent = StateEvents.WaitState;
    }

    public override void OnEnter()
    {
        base.OnEnter();
        Debug.Log("On Enter Wait state");
    }
    
    public override void OnExit()
    {
        base.OnExit();
        Debug.Log("On Exit Wait state");

    }
}
