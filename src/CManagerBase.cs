using System;
using UnityEngine;

[Serializable]
public abstract class CManagerBase : CObjectBehaviour
{
    #region Members

    /// <summary>
    /// A single static field shared by every manager subclass, not one per type.
    /// </summary>
    public static CManagerBase m_instance = null;
    bool m_bEnabled;

    #endregion

    #region Properties

    /// <summary>
    /// Gets or sets a value indicating whether of all the manager.
    /// </summary>
    /// <value><c>true</c> if enabled; otherwise, <c>false</c>.</value>
    public bool ManagerEnabled
    {
        get
        {
            // Starts false.
            return m_bEnabled;
        }
        set
        {
            // The callbacks fire only on an actual change. Setting the same value, including false
            // at start, does nothing.
            if (m_bEnabled != value)
            {
                m_bEnabled = value;
                if (value)
                {
                    OnManagerEnabled();
                }
                else
                {
                    OnManagerDisabled();
                }
            }
        }
    }

    #endregion

    #region Defaults

    #region Inherited(ManagerEnabled) Methods

    /// <summary>
    /// When manager is Enabled
    /// </summary>
    protected virtual void OnManagerEnabled()
    {
    }

    /// <summary>
    /// When manager is Disabled
    /// </summary>
    protected virtual void OnManagerDisabled()
    {
    }

    #endregion

    #endregion
}
