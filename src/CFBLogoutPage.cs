/*
 * Confirmation dialog: Yes only calls logoutFB without closing the page, and No just hides it.
 */
using UnityEngine;
using UnityEngine.UI;

public class CFBLogoutPage : RI_UIPage {


    public CFBLogoutPage () {
        
    }

    public void OnYesClick() {
        CGameFSM.Instance.DataManager.logoutFB ();

    }

    public void OnNoClick() {
        
        RI_UIManager.Instance.HidePage (RI_UIPage.EUIPageId.FB_LOGOUT_PAGE);
    }
}
