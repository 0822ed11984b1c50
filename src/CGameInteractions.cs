/*
 * MonoBehaviour that boots RI_UIManager in Start, adjusts canvas scaling for wide screens, and
 * drives the manager's per-frame GameUpdate from Update. The Show and Hide methods each pass one
 * page id to the manager. Without an assigned UIManager, Start and Update do nothing, and the Show
 * and Hide methods, which don't check for null, cannot work.
 */
using UnityEngine;
using UnityEngine.UI;


public class CGameInteractions : MonoBehaviour
{
	public RI_UIManager UIManager;
    public GameObject canvas;
    public Camera camera;
    /// <summary>
    /// checkResolution runs first so the scaler is set before any page is shown. m_bGenuineStart is
    /// set before DoStart.
    /// </summary>
    public void Start()
    {
        checkResolution();
        if (UIManager != null) {
            UIManager.m_bGenuineStart = true;
            UIManager.DoStart();

            ShowMainMenuPage();
        }
    }

    /// <summary>
    /// An aspect of 2 or more, for example 2160x1080 giving 2.0, sets matchWidthOrHeight to 1 so
    /// the UI scales by height. Narrower screens keep the scaler's configured value.
    /// GetComponentInParent also searches the canvas object itself.
    /// </summary>
    private void checkResolution() {
        CanvasScaler canvasScaler = canvas.GetComponentInParent<CanvasScaler>();
        if (camera.aspect >= 2f) {
            canvasScaler.matchWidthOrHeight = 1f;
        }
    }

    private void Update() {
    
        // Feeds the frame's Time.deltaTime to the manager, which passes it on to its pages.
        if (UIManager != null) {
            UIManager.GameUpdate(Time.deltaTime);
        }
    }

    // main menu

    public void ShowMainMenuPage() {         
		        
		Debug.Log ("ShowMainMenuPage**************");
    }

    public void HideMainMenuPage() {
        UIManager.HidePage(RI_UIPage.EUIPageId.MAIN_MENU_PAGE);
    }

    // vs computer menu

    public void ShowVSCompMenuPage() {
        UIManager.ShowPage(RI_UIPage.EUIPageId.COMPUTERMENU_PAGE);
    }

    public void HideVSCompMenuPage() {
        UIManager.HidePage(RI_UIPage.EUIPageId.COMPUTERMENU_PAGE);
    }

    // local multiplayer menu

    public void ShowLocalMenuPage() {
         UIManager.ShowPage(RI_UIPage.EUIPageId.LOCALPLAYERMENU_PAGE);
    }

    public void HideLocalMenuPage() {
        UIManager.HidePage(RI_UIPage.EUIPageId.LOCALPLAYERMENU_PAGE);
    }

    // online multiplayer menu

    public void ShowOnlineMenuPage()
    {
        UIManager.ShowPage(RI_UIPage.EUIPageId.MULTIPLAYERMENU_PAGE);
    }

    public void HideOnlineMenuPage()
    {
        UIManager.HidePage(RI_UIPage.EUIPageId.MULTIPLAYERMENU_PAGE);
    }

	// PWF menu

	public void ShowPWFMenuPage()
	{
		UIManager.ShowPage(RI_UIPage.EUIPageId.PLAYWITHFRIENDMENU_PAGE);
	}

	public void HidePWFMenuPage()
	{
		UIManager.HidePage(RI_UIPage.EUIPageId.PLAYWITHFRIENDMENU_PAGE);
	}

    // speed ludo menu

    public void ShowSpeedMenuPage()
    {
        UIManager.ShowPage(RI_UIPage.EUIPageId.SPEEDLUDOMENU_PAGE);
    }

    public void HideSpeedMenuPage()
    {
        UIManager.HidePage(RI_UIPage.EUIPageId.SPEEDLUDOMENU_PAGE);
    }

	// double dice menu

	public void ShowDoubleDiceMenuPage()
	{
		UIManager.ShowPage(RI_UIPage.EUIPageId.DOUBLEDICEMENU_PAGE);
	}

	public void HideDoubleDiceMenuPage()
	{
		UIManager.HidePage(RI_UIPage.EUIPageId.DOUBLEDICEMENU_PAGE);
	}

	// weekly tour menu

	public void ShowWeekTourMenuPage()
	{
		UIManager.ShowPage(RI_UIPage.EUIPageId.WEEKLYTOURMENU_PAGE);
	}

	public void HideWeekTourMenuPage()
	{
		UIManager.HidePage(RI_UIPage.EUIPageId.WEEKLYTOURMENU_PAGE);
	}

    // SETTINGS MENU

    

    public void ShowSettingMenuPage()
    {
		// The page's animator is enabled before ShowPage. Two seconds later the page is fetched
		// again by id and ChangeValue is called on it.
		CSettingMenuPage PAGE = (CSettingMenuPage) UIManager.GetPagebyID(RI_UIPage.EUIPageId.SETTINGMENU_PAGE);
		PAGE.m_PageAnimator.enabled = true;
		UIManager.ShowPage(RI_UIPage.EUIPageId.SETTINGMENU_PAGE);
		LeanTween.delayedCall(2,()=>{
			PAGE = (CSettingMenuPage) UIManager.GetPagebyID(RI_UIPage.EUIPageId.SETTINGMENU_PAGE);
			PAGE.ChangeValue();
		});
    }

    public void HideSettingMenuPage()
    {
        UIManager.HidePage(RI_UIPage.EUIPageId.SETTINGMENU_PAGE);
    }

	//information

	public void ShowInformationMenuPage()
	{
		UIManager.ShowPage(RI_UIPage.EUIPageId.INFORMATIONMENU_PAGE);
	}
	public void HideInformationgMenuPage()
	{
		UIManager.HidePage(RI_UIPage.EUIPageId.INFORMATIONMENU_PAGE);
	}

	//rule screen

	public void ShowRuleMenuPage()
	{
		UIManager.ShowPage(RI_UIPage.EUIPageId.RULEMENU_PAGE);
	}
	public void HideRulegMenuPage()
	{
		UIManager.HidePage(RI_UIPage.EUIPageId.RULEMENU_PAGE);
	}
	//hourly bonus page

	public void ShowHouBonusMenuPage()
	{
		UIManager.ShowPage(RI_UIPage.EUIPageId.HOURLYBONUSMENU_PAGE);
	}
	public void HideHouBonusMenuPage()
	{
		UIManager.HidePage(RI_UIPage.EUIPageId.HOURLYBONUSMENU_PAGE);
	}
	//more boards
	public void ShowMboardMenuPage()
	{
		UIManager.ShowPage(RI_UIPage.EUIPageId.MOREBOARDMENU_PAGE);
	}
	public void HideMboardMenuPage()
	{
		UIManager.HidePage(RI_UIPage.EUIPageId.MOREBOARDMENU_PAGE);
	}

	// more coins
	public void ShowMcoinsMenuPage()
	{
		UIManager.ShowPage(RI_UIPage.EUIPageId.MORECOINMENU_PAGE);
	}
	public void HideMcoinsMenuPage()
	{
		UIManager.HidePage(RI_UIPage.EUIPageId.MORECOINMENU_PAGE);
	}

	//edit profile
	public void ShowEditProfMenuPage()
	{
		UIManager.ShowPage(RI_UIPage.EUIPageId.EDITPROFILEMENU_PAGE);
	}
	public void HideEditProfMenuPage()
	{
		UIManager.HidePage(RI_UIPage.EUIPageId.EDITPROFILEMENU_PAGE);
	}

	// Player Profile Menu

	public void ShowPlayerProfMenuPage()
	{
		UIManager.ShowPage(RI_UIPage.EUIPageId.PROFILE_PAGE);
	}

	public void HidePlayerProfMenuPage()
	{
		UIManager.HidePage(RI_UIPage.EUIPageId.PROFILE_PAGE);
	}

	/// <summary>
	/// Hides the exit-screen page, whatever the method name suggests.
	/// </summary>
	public void HidePlayMenuPage()
	{
		UIManager.HidePage(RI_UIPage.EUIPageId.EXITSCREENPAGE_PAGE);
	}
}
