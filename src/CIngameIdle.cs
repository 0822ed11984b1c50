/*
 * Idle state registered under None, so CInGameFSM.GameUpdate passes it no frame updates while it
 * is current.
 */
using UnityEngine;

public class CIngameIdle : CInGameState
{
    public override void Init()
    {
        base.Init();
    }

    public override void Initialize()
    {
        base.Initialize();
        m_stateEvent = CInGameState.StateEvents.None;
    }
}
