/*
 * Base component for a named state machine: each hook (Init, the per-frame, late and fixed updates
 * given a delta time, OnStart and OnStop) is an empty virtual method for subclasses to override.
 */
using UnityEngine;



public class CFSM : MonoBehaviour
{


    // Properties.
    public string m_FSMName;

    #region Virtual Methods

    /// <summary>
    /// All Instance FSM job processing
    /// </summary>
    public virtual void Init()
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
    public virtual void OnStart()
    {
    }
    public virtual void OnStop()
    {
       
    }

    #endregion
}
