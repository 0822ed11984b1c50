/*
 * Base component for one state of the game state machine, reached through CGameFSM.Instance; each
 * lifecycle hook is an empty virtual method for subclasses, and ToString always returns "State".
 */
using UnityEngine;

public class CState : MonoBehaviour
{
    public CGameFSM GameFSM
    {
        get { return CGameFSM.Instance; }
    }
    [HideInInspector]
    public string m_stateName= "State";

    public virtual void Init()
    {

    }
    public virtual void OnEnter()
    {

    }
    public virtual void GameUpdate(float a_fDeltaTime)
    {
    }
    public virtual void LateGameUpdate(float a_fDeltaTime)
    {

    }
    public virtual void FixGameUpdate(float a_fDeltaTime)
    {

    }
    public virtual void OnExit()
    {

    }
    public override string ToString()
    {
        return "State";
    }
}
