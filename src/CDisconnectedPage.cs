using UnityEngine;
using UnityEngine.UI;


/// <summary>
/// Disconnection notice page; it only forwards lifecycle calls to RI_UIPage.
/// </summary>
public class CDisconnectedPage : RI_UIPage
{


    #region ML
    /// <summary>
    /// These are basically the same as start and awake, however we can control excatttly WHEN they will be called
    /// </summary>
    public override void Init()
    {
        base.Init();     
     
    }
    #endregion

    #region C API
    /// <summary>
    /// Called for the first time the SINGLE TIME the a page is Initialized
    /// </summary>
    public override void Initialize()
    {
        base.Initialize();

    }


    #region Fixed Update
    protected override void OnGameUpdate(float a_fDeltaTime)
    {
        base.OnGameUpdate(a_fDeltaTime);   
    }

    #endregion

  
    #endregion

    #region ButtonCallBacks

    #endregion
}
