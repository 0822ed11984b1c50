/*
 * Page with no behaviour of its own: each override only forwards to the RI_UIPage base
 * implementation.
 */
using UnityEngine;


public class CReconnectedPage : RI_UIPage
{

    #region PAGE // METHODS

    public override void Init()
    {

        base.Init();
    }

    public override void Initialize()
    {
		base.Initialize();

    }

	protected override void OnGameUpdate(float a_fDeltaTime)
	{
		base.OnGameUpdate(a_fDeltaTime);
	}
	#endregion


}
