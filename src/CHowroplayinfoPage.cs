using UnityEngine;

/// <summary>
/// Info page whose link buttons are left as empty handlers.
/// </summary>
public class CHowroplayinfoPage : RI_UIPage {

	public CHowroplayinfoPage()
	{

	}

    public void OnHowToPlayClick()
    {
    }
    public void OnTermsConditionClick()
    {
    }
    public void OnPrivacyPolicyClick()
    {
    }
    public void OnCodeofConductClick()
    {
    }
    public void OnFAQClick()
    {
    }
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
