/*
 * Back-button handlers for the menu pages, each closing one page and opening the page it leads
 * back to through the shared CGameInteractions reference in game. Every handler does nothing when
 * game is unassigned; otherwise it logs, hides its own page first and then shows the destination.
 * Most handlers return to the main menu, while the information and rule pages go back to settings
 * and the edit-profile back button goes to the player profile page.
 */
using UnityEngine;
using UnityEngine.UI;

public class CBackClickScript : MonoBehaviour
{
    /// <summary>
    /// Must be assigned in the scene; while it is null every handler below silently does nothing,
    /// not even logging.
    /// </summary>
    public CGameInteractions game;


    public void OnComputerBackClick()
    {
        if (game != null)
        {
            Debug.Log(" BackClick");
            game.HideVSCompMenuPage();
            game.ShowMainMenuPage();
        }
    }

    public void OnDoubleDiceBackClick()
    {
        if (game != null)
        {
            Debug.Log(" BackClick");
            game.HideDoubleDiceMenuPage();
            game.ShowMainMenuPage();
        }
    }

    /// <summary>
    /// Unlike most handlers, this one returns to the player profile page instead of the main menu.
    /// </summary>
    public void OnEditProfBackClick()
    {
        if (game != null)
        {
            Debug.Log(" BackClick");
            game.HideEditProfMenuPage();
            game.ShowPlayerProfMenuPage();
        }
    }

    public void OnHourBonusBackClick()
    {
        if (game != null)
        {
            Debug.Log(" BackClick");
            game.HideHouBonusMenuPage();
            game.ShowMainMenuPage();
        }
    }
    /// <summary>
    /// The information handler returns to the settings page rather than the main menu.
    /// </summary>
    public void OnInformartionBackClick()
    {
        if (game != null)
        {
            Debug.Log(" BackClick");
            game.HideInformationgMenuPage();
            game.ShowSettingMenuPage();
        }
    }

    public void OnLocalBackClick()
    {
        if (game != null)
        {
            Debug.Log(" BackClick");
            game.HideLocalMenuPage();
            game.ShowMainMenuPage();
        }
    }

    public void OnMboardBackClick()
    {
        if (game != null)
        {
            Debug.Log(" BackClick");
            game.HideMboardMenuPage();
            game.ShowMainMenuPage();
        }
    }

    public void OnMCoinsBackClick()
    {
        if (game != null)
        {
            Debug.Log(" BackClick");
            game.HideMcoinsMenuPage();
            game.ShowMainMenuPage();
        }
    }
    public void OnOnlineBackClick()
    {
        if (game != null)
        {
            Debug.Log(" BackClick");
            game.HideOnlineMenuPage();
            game.ShowMainMenuPage();
        }
    }

    public void OnPlayerProfBackClick()
    {
        if (game != null)
        {
            Debug.Log(" BackClick");
            game.HidePlayerProfMenuPage();
            game.ShowMainMenuPage();
        }
    }

    public void OnPWFBackClick()
    {
        if (game != null)
        {
            Debug.Log(" BackClick");
            game.HidePWFMenuPage();
            game.ShowMainMenuPage();
        }
    }
    /// <summary>
    /// Like the information handler, this returns to settings rather than the main menu.
    /// </summary>
    public void OnRuleBackClick()
    {
        if (game != null)
        {
            Debug.Log(" BackClick");
            game.HideRulegMenuPage();
            game.ShowSettingMenuPage();
        }
    }

    public void OnSettingBackClick()
    {
        if (game != null)
        {
            Debug.Log(" BackClick");
            game.HideSettingMenuPage();
            game.ShowMainMenuPage();
        }
    }
    public void OnSpeedBackClick()
    {
        if (game != null)
        {
            Debug.Log(" BackClick");
            game.HideSpeedMenuPage();
            game.ShowMainMenuPage();
        }
    }
    public void OnWeekTourBackClick()
    {
        if (game != null)
        {
            Debug.Log(" BackClick");
            game.HideWeekTourMenuPage();
            game.ShowMainMenuPage();
        }
    }
    /// <summary>
    /// Closes the same edit-profile page as OnEditProfBackClick but lands on the main menu rather
    /// than the player profile page.
    /// </summary>
    public void OnContinueClick()
    {
        if (game != null)
        {
            Debug.Log(" BackClick");
            game.HideEditProfMenuPage();
            game.ShowMainMenuPage();
        }
    }

    public void OnPlayBackClick()
    {
        if (game != null)
        {
            Debug.Log(" BackClick");
            game.HidePlayMenuPage();
            game.ShowMainMenuPage();
        }
    }

    // Update is called once per frame
    public void Update()
    {

    }
}
