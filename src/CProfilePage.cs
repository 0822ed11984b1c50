/*
 * Shows the player name saved in PlayerPrefs under PlayerProfileName and lets the player edit it
 * in an input field that stays hidden until the edit button is pressed. Every change is copied
 * into CGameFSM.Instance.playerName.
 */
using UnityEngine;
using UnityEngine.UI;

public class CProfilePage : RI_UIPage
{
    public InputField _editName;
    public Text playerName;
	
	public override void Init()
	{
        _editName.gameObject.SetActive(false);
        playerName.text = PlayerPrefs.GetString("PlayerProfileName", string.Empty);
        // A missing or empty name falls back to Player, which is saved right away so later loads
        // find a value.
        if (playerName.text == string.Empty)
        {
            playerName.text = "Player";
            PlayerPrefs.SetString("PlayerProfileName", "Player");
        }
        CGameFSM.Instance.playerName = playerName.text;
	}

	protected override void OnGameUpdate(float a_fDeltaTime)
	{
		base.OnGameUpdate(a_fDeltaTime);
	}

    public void OnClickBack()
    {
        CGameFSM.Instance.ChangeToMainMenu();
    }

    public void OnClickEditName()
    {
        _editName.gameObject.SetActive(true);
    }

    public void OnClickEndEnteringName()
    {
        // The entered text is taken as it is; an empty entry is saved empty and becomes Player
        // again on the next Init.
        playerName.text = _editName.text;
        CGameFSM.Instance.playerName = playerName.text;
        _editName.gameObject.SetActive(false);
        PlayerPrefs.SetString("PlayerProfileName",CGameFSM.Instance.playerName);
    }
}
