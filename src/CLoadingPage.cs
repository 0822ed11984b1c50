/*
 * Spins a loading indicator by rotating an image around Z in Unity's per-frame Update, at 200
 * degrees per second clockwise.
 */
using UnityEngine;
using UnityEngine.UI;

public class CLoadingPage : RI_UIPage
{
	public Image bg;
	public Image rotate;

    private float rotAngle = 0.0f;

    public override void Init()
	{
		base.Init();
	}

	/// <summary>
	/// Left empty and does not call the base method, so the page's game-update step does nothing.
	/// </summary>
	protected override void OnGameUpdate(float a_fDeltaTime)
	{

	}
	
	// Update is called once per frame
	void Update () 
	{
        rotAngle -= Time.deltaTime * 200f;
        // Keeps the angle in range. For example, -361 becomes -1.
        if (rotAngle < -360f)
        {
            rotAngle = 360f + rotAngle;
        }
        rotate.transform.rotation = Quaternion.Euler(0f, 0f, rotAngle);
    }
}
