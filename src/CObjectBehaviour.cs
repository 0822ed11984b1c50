/*
 * Base for Unity components that an outside game loop drives through IGameUpdater's three update
 * calls. Each call goes through one of three delegates, which point either at private no-op
 * methods or at the virtual On* hooks. DoStart moves the object from Idle to Updating and points
 * the delegates at the hooks. DoStop runs OnStop and points them back at the no-ops. Subclass
 * hooks run only between a successful DoStart and the next DoStop.
 */
using UnityEngine;

public abstract class CObjectBehaviour : MonoBehaviour, IGameUpdater
{
    //////////////////////////////////////////////////////////////////////////

    public CObjectBehaviour()
    {
        // Until DoStart succeeds, all three update calls land on no-ops, so the loop can tick an
        // unstarted object without reaching subclass code.
        m_dgUpdateFunction = DoNotUpdateBehaviour;
        m_dgLateUpdateFunction = DoNotLateUpdateBehaviour;
        m_dgFixUpdateFunction = DoNotFixUpdateBehaviour;
    }

    //////////////////////////////////////////////////////////////////////////
    // IGameUpdater interface

    public void GameUpdate(float a_fDeltaTime)
    {
        // One delegate call with no state test; which method runs depends on the last DoStart or
        // DoStop.
        m_dgUpdateFunction(a_fDeltaTime);
    }

    //////////////////////////////////////////////////////////////////////////

    public void LateGameUpdate(float a_fDeltaTime)
    {
        m_dgLateUpdateFunction(a_fDeltaTime);
    }

    //////////////////////////////////////////////////////////////////////////

    public void FixGameUpdate(float a_fDeltaTime)
    {
        m_dgFixUpdateFunction(a_fDeltaTime);
    }

    //////////////////////////////////////////////////////////////////////////

    public void DoStart()
    {
        // Only an Idle object starts, and the state field defaults to Idle (0). A second DoStart,
        // or one made while stopping, does nothing.
        if (GameBehaviourState.Idle == m_eStateInternal)
        {
            // A subclass that returns false leaves the object Idle with no-op updates, so DoStart
            // can be tried again later.
            if (IsValid())
            {
                m_eStateInternal = GameBehaviourState.Initializing;

                // If OnStart throws, the state stays Initializing and the delegates stay no-ops,
                // and after that neither DoStart nor DoStop acts.
                OnStart();

                m_eStateInternal = GameBehaviourState.Updating;
                // The delegates switch only after OnStart returns, so no update hook runs during
                // initialization.
                m_dgUpdateFunction = OnGameUpdate;
                m_dgLateUpdateFunction = OnLateGameUpdate;
                m_dgFixUpdateFunction = OnFixGameUpdate;
            }
        }
    }

    //////////////////////////////////////////////////////////////////////////

    public void DoStop()
    {
        // Only an Updating object stops; a call while Idle or mid-start is ignored.
        if (GameBehaviourState.Updating == m_eStateInternal)
        {
            m_eStateInternal = GameBehaviourState.Deinitializing;

            // OnStop runs while the delegates still point at the hooks; they are reset only
            // afterwards.
            OnStop();

            m_dgUpdateFunction = DoNotUpdateBehaviour;
            m_dgLateUpdateFunction = DoNotLateUpdateBehaviour;
            m_dgFixUpdateFunction = DoNotFixUpdateBehaviour;

            // Back to Idle, so a later DoStart can restart the object.
            m_eStateInternal = GameBehaviourState.Idle;
        }
    }

    //////////////////////////////////////////////////////////////////////////

    public virtual bool IsValid()
    {
        // The default lets every DoStart go ahead.
        return true;
    }

    //////////////////////////////////////////////////////////////////////////

    public virtual void Display() { }

    //////////////////////////////////////////////////////////////////////////

    protected virtual void OnGameUpdate(float a_fDeltaTime) { }

    //////////////////////////////////////////////////////////////////////////

    protected virtual void OnLateGameUpdate(float a_fDeltaTime) { }

    //////////////////////////////////////////////////////////////////////////

    protected virtual void OnFixGameUpdate(float a_fDeltaTime) { }

    //////////////////////////////////////////////////////////////////////////

    protected virtual void OnStart() { }

    //////////////////////////////////////////////////////////////////////////

    protected virtual void OnStop() { }

    //////////////////////////////////////////////////////////////////////////
    // Private methods

    private void DoNotUpdateBehaviour(float a_fDeltaTime) { }

    //////////////////////////////////////////////////////////////////////////

    private void DoNotLateUpdateBehaviour(float a_fDeltaTime) { }

    //////////////////////////////////////////////////////////////////////////

    private void DoNotFixUpdateBehaviour(float a_fDeltaTime) { }

    //////////////////////////////////////////////////////////////////////////

    public void Log(string a_message)
    {
    }

    //////////////////////////////////////////////////////////////////////////

    public void LogWarning(string a_warning)
    {
    }

    //////////////////////////////////////////////////////////////////////////
    // Private members, structures and functions
    private delegate void UpdateFunction(float a_fDeltaTime);

    //////////////////////////////////////////////////////////////////////////

    private enum GameBehaviourState
    {
        Idle = 0,
        Initializing = 1,
        Updating = 2,
        Deinitializing = 3
    }

    //////////////////////////////////////////////////////////////////////////

    private GameBehaviourState m_eStateInternal;
    private UpdateFunction m_dgUpdateFunction;
    private UpdateFunction m_dgLateUpdateFunction;
    private UpdateFunction m_dgFixUpdateFunction;
}
