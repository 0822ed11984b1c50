/*
 * Runs the host side of a play-with-friends lobby. Init blanks the three opponent slots and, only
 * when the network manager reports a connection, picks a random numeric code, shows it, counts one
 * player and asks the network manager to create a room named by that code. It then fills in the
 * local player's name, font and picture from the saved profile. Each connected frame, Update reads
 * shared CGameFSM state: it starts the game when startPlayWithFriend is raised, enables Play only
 * while more than one player is counted, and redraws the opponent slots from idListDisplay. The
 * Play, Share and Back buttons pass control to the network manager, DataManager and CGameFSM page
 * changes.
 */
using UnityEngine;
using UnityEngine.UI;
using CodeStage.AntiCheat.ObscuredTypes;

public class CCreateMenuPage : RI_UIPage
{
    /// <summary>
    /// Holds the Button whose interactable flag Update recalculates every connected frame.
    /// </summary>
    public GameObject playButtonObj;

    public Image playerPicSprite;

    /// <summary>
    /// Opponent slots 1 to 3 are filled from idListDisplay entries 1 to 3. Entry 0 is never drawn
    /// on this page.
    /// </summary>
    public Image opponentPic1;
    public Image opponentPic2;
    public Image opponentPic3;

    public Text opponentName1;
    public Text opponentName2;
    public Text opponentName3;

    public Text m_NoOfPlayerOnline;
    public Text m_PlayerProfileName;

    public Text m_TimeLeft;

    /// <summary>
    /// Shows the numeric room code that Init generates.
    /// </summary>
    public Text shareCodeText;


    private bool doOnceInit = true;
    public override void Init()
    {
        // A blank name with avatar 0 marks an empty slot. AssigningNamesAndPic uses the same
        // placeholder when the count is 1.
        opponentName1.text = " ";
        opponentPic1.GetComponent<Image>().sprite = CGameFSM.Instance.m_lstOfAvatar[0];

        opponentName2.text = " ";
        opponentPic2.GetComponent<Image>().sprite = CGameFSM.Instance.m_lstOfAvatar[0];

        opponentName3.text = " ";
        opponentPic3.GetComponent<Image>().sprite = CGameFSM.Instance.m_lstOfAvatar[0];

        // Play starts disabled. Update enables it once numberOfPlayersPWF is above 1.
        playButtonObj.GetComponent<Button>().interactable = false;

        if (CGameFSM.Instance.photonNetworkManager.IsConnected())
        {
            // Unity's integer Random.Range excludes the upper bound, so the code is 0 to 9998. It
            // is shown without padding, so 42 appears as "42".
            int randomNumber = Random.Range(0, 9999);
            shareCodeText.text = randomNumber.ToString();
            // The host counts as the first player. Update compares this counter with 1, and
            // AssigningNamesAndPic switches on it.
            CGameFSM.Instance.numberOfPlayersPWF = 1;

            // The same string is stored as the room name so OnShareButtonClicked can put it into
            // the share text.
            CGameFSM.Instance.playWithFriendsRoomName = randomNumber.ToString();
            // When not connected, none of this block runs, so shareCodeText and
            // playWithFriendsRoomName keep their previous values.
            CGameFSM.Instance.photonNetworkManager.CreateRoomPlayWithFriends(CGameFSM.Instance.playWithFriendsRoomName);
        }
        // With a saved FB_ID key, the picture is DataManager's Facebook sprite and the font is
        // always semibold English. Otherwise the font follows the sound manager's language flag
        // and the picture comes from the profile picture ID.
        if (ObscuredPrefs.HasKey("FB_ID"))
        {
            playerPicSprite.gameObject.SetActive(true);
            playerPicSprite.GetComponent<Image>().sprite = CGameFSM.Instance.DataManager.m_FBSprite;
            m_PlayerProfileName.text = CGameFSM.Instance.DataManager.m_userProfile.GetPlayerName(CGameFSM.Instance.DataManager.m_userProfile.m_strPlayerName);
            m_PlayerProfileName.font = CGameFSM.Instance.SemiBoldEnglish;
        }
        else
        {
            if (CGameSoundManager.s_SoundManager.m_Englishlang)
                m_PlayerProfileName.font = CGameFSM.Instance.SemiBoldEnglish;
            else
                m_PlayerProfileName.font = CGameFSM.Instance.Hindi;
            m_PlayerProfileName.text = CGameFSM.Instance.DataManager.m_userProfile.GetPlayerName(CGameFSM.Instance.DataManager.m_userProfile.m_strPlayerName);
            playerPicSprite.gameObject.SetActive(true);
            playerPicSprite.GetComponent<Image>().sprite = CGameFSM.Instance.GetProfilePicForID(CGameFSM.Instance.DataManager.m_userProfile.m_ProfilePictureID);
        }

        // Clears the disconnected flags for seats 0 to 3, the four seats that
        // AssigningNamesAndPic's largest count covers.
        for (int i = 0; i < 4; i++)
            CGameFSM.Instance.playerDisconnected[i] = false;

        Debug.Log("Play with Friends Init");
        base.Init();
        doOnceInit = true;
    }

    /// <summary>
    /// Does nothing while disconnected, so the Play button and the slots keep their last state
    /// until the connection returns.
    /// </summary>
    private void Update()
    {
        if (CGameFSM.Instance.photonNetworkManager.IsConnected())
        {
            if (doOnceInit)
            {
                doOnceInit = false;
            }

            // startPlayWithFriend is a one-shot flag. Clearing it before ChangeToInGameState stops
            // the change from firing again on the next frame.
            if (CGameFSM.Instance.startPlayWithFriend)
            {
                CGameFSM.Instance.startPlayWithFriend = false;
                CGameFSM.Instance.ChangeToInGameState();
            }
            // This is recomputed every frame, so Play becomes disabled again if the count falls
            // back to 1.
            if (CGameFSM.Instance.numberOfPlayersPWF > 1)
            {
                playButtonObj.GetComponent<Button>().interactable = true;
            }
            else
            {
                playButtonObj.GetComponent<Button>().interactable = false;
            }

            // The slots are redrawn on every connected frame, not only when the count changes.
            AssigningNamesAndPic();
        }
    }
    /// <summary>
    /// Unlike OnBackClick, this does not call LeaveRoom before changing page.
    /// </summary>
    public void OnNextClick()
    {
        Debug.Log("OnNextClick CMultiplayerMenuPage");
        CGameFSM.Instance.m_SoundManager.PlaySound(SoundType.ButtonPressed, 1f, 1f);
        CGameFSM.Instance.ChangeToMatchMakingMenu();
    }

    public void OnBackClick()
    {
        CGameFSM.Instance.m_SoundManager.PlaySound(SoundType.ButtonPressed, 1f, 1f);
        // The flag is set before LeaveRoom is called, so it is already in place while the room is
        // being left.
        CGameFSM.Instance.photonNetworkManager.dontCheckForRejoin = true;
        CGameFSM.Instance.photonNetworkManager.LeaveRoom();
        CGameFSM.Instance.ChangeToPlayWithFriend();
    }

    /// <summary>
    /// Logs an event holding level as m_Level + 1, coins, rerolls, the player count and the bid
    /// room amount, and picks the event name from speedLudoIsOn. This method does not change page
    /// itself; Update switches to the game once startPlayWithFriend becomes true.
    /// </summary>
    public void OnPlayButtonClicked()
    {
        var adjustEvent = new System.Collections.Generic.Dictionary<string, object>();
        adjustEvent.Add("level", CGameFSM.Instance.DataManager.m_userProfile.m_Level + 1);
        adjustEvent.Add("tier2", CGameFSM.Instance.DataManager.m_userProfile.m_Coins);
        adjustEvent.Add("tier3", CGameFSM.Instance.DataManager.m_userProfile.m_noOfReroll);
        adjustEvent.Add("context", CGameFSM.Instance.numberOfPlayersPWF);
        adjustEvent.Add("tiert4", GameSettings.bidRoomData.RoomBidAmount);
        if (!CGameFSM.Instance.speedLudoIsOn)
            CGameFSM.Instance.DataManager.LogSwrveAction("action.pwif_cl.createroomplay", adjustEvent);
        else
            CGameFSM.Instance.DataManager.LogSwrveAction("action.pwif_sl.createroomplay", adjustEvent);

        CGameFSM.Instance.m_SoundManager.PlaySound(SoundType.ButtonPressed, 1f, 1f);
        CGameFSM.Instance.photonNetworkManager.StartPlayWithFriend();
    }

    public void OnShareButtonClicked()
    {
        Debug.Log("Share Button Clicked");
        CGameFSM.Instance.m_SoundManager.PlaySound(SoundType.ButtonPressed, 1f, 1f);
        // The room code is used twice: once after the localized share text and once as the q query
        // value at the end of the link.
        CGameFSM.Instance.DataManager.shareLink(I2.Loc.ScriptLocalization.TitleText, I2.Loc.ScriptLocalization.SharePlayText + CGameFSM.Instance.playWithFriendsRoomName + ". https://www.boardgame.example/friends.html?q=" + CGameFSM.Instance.playWithFriendsRoomName);
    }

    /// <summary>
    /// Fills the opponent slots according to numberOfPlayersPWF. With a count of n, slots 1 to n-1
    /// get the name and picture of idListDisplay[1] to idListDisplay[n-1], and the remaining slots
    /// are blanked. For example, a count of 3 fills slots 1 and 2 and clears slot 3. A count
    /// outside 1 to 4 matches no branch and leaves the slots as they were.
    /// </summary>
    void AssigningNamesAndPic()
    {
        if(CGameFSM.Instance.numberOfPlayersPWF == 1)
        {
            opponentName1.text = " ";
            opponentPic1.GetComponent<Image>().sprite = CGameFSM.Instance.m_lstOfAvatar[0];

            opponentName2.text = " ";
            opponentPic2.GetComponent<Image>().sprite = CGameFSM.Instance.m_lstOfAvatar[0];

            opponentName3.text = " ";
            opponentPic3.GetComponent<Image>().sprite = CGameFSM.Instance.m_lstOfAvatar[0];
        }
        if (CGameFSM.Instance.numberOfPlayersPWF == 2)
        {
            opponentName1.text = CGameFSM.Instance.photonNetworkManager.GetPlayerName(CGameFSM.Instance.photonNetworkManager.idListDisplay[1]);
            string pwfFriendID = CGameFSM.Instance.photonNetworkManager.GetPlayerPicId(CGameFSM.Instance.photonNetworkManager.idListDisplay[1]);
            // A picture ID longer than three characters is not parsed and shows avatar 0. Shorter
            // IDs are parsed as an integer profile picture ID.
            if (pwfFriendID.Length > 3)
            {
                opponentPic1.GetComponent<Image>().sprite = CGameFSM.Instance.m_lstOfAvatar[0];
            }
            else
            {
                int tokenPic = 0;
                // If parsing fails, TryParse leaves tokenPic at 0, so a short non-numeric ID such
                // as "ab" asks GetProfilePicForID for ID 0.
                int.TryParse(pwfFriendID, out tokenPic);
                opponentPic1.GetComponent<Image>().sprite = CGameFSM.Instance.GetProfilePicForID(tokenPic);
            }

            opponentName2.text = string.Empty;
            opponentPic2.GetComponent<Image>().sprite = CGameFSM.Instance.m_lstOfAvatar[0];

            opponentName3.text = string.Empty;
            opponentPic3.GetComponent<Image>().sprite = CGameFSM.Instance.m_lstOfAvatar[0];
        }
        if (CGameFSM.Instance.numberOfPlayersPWF == 3)
        {
            opponentName1.text = CGameFSM.Instance.photonNetworkManager.GetPlayerName(CGameFSM.Instance.photonNetworkManager.idListDisplay[1]);
            
            string pwfFriendID = CGameFSM.Instance.photonNetworkManager.GetPlayerPicId(CGameFSM.Instance.photonNetworkManager.idListDisplay[1]);
            if (pwfFriendID.Length > 3)
            {
                opponentPic1.GetComponent<Image>().sprite = CGameFSM.Instance.m_lstOfAvatar[0];
            }
            else
            {
                int tokenPic = 0;
                int.TryParse(pwfFriendID, out tokenPic);
                opponentPic1.GetComponent<Image>().sprite = CGameFSM.Instance.GetProfilePicForID(tokenPic);
            }

            // The second slot follows the same length test and parse fallback as the first,
            // reading idListDisplay[2].
            opponentName2.text = CGameFSM.Instance.photonNetworkManager.GetPlayerName(CGameFSM.Instance.photonNetworkManager.idListDisplay[2]);
            pwfFriendID = CGameFSM.Instance.photonNetworkManager.GetPlayerPicId(CGameFSM.Instance.photonNetworkManager.idListDisplay[2]);
            if (pwfFriendID.Length > 3)
            {
                opponentPic2.GetComponent<Image>().sprite = CGameFSM.Instance.m_lstOfAvatar[0];
            }
            else
            {
                int tokenPic = 0;
                int.TryParse(pwfFriendID, out tokenPic);
                opponentPic2.GetComponent<Image>().sprite = CGameFSM.Instance.GetProfilePicForID(tokenPic);
            }

            opponentName3.text = string.Empty;
            opponentPic3.GetComponent<Image>().sprite = CGameFSM.Instance.m_lstOfAvatar[0];
        }
        // Four players fill all three slots, so nothing is blanked in this branch.
        if (CGameFSM.Instance.numberOfPlayersPWF == 4)
        {
            opponentName1.text = CGameFSM.Instance.photonNetworkManager.GetPlayerName(CGameFSM.Instance.photonNetworkManager.idListDisplay[1]);

            string pwfFriendID = CGameFSM.Instance.photonNetworkManager.GetPlayerPicId(CGameFSM.Instance.photonNetworkManager.idListDisplay[1]);
            if (pwfFriendID.Length > 3)
            {
                opponentPic1.GetComponent<Image>().sprite = CGameFSM.Instance.m_lstOfAvatar[0];
            }
            else
            {
                int tokenPic = 0;
                int.TryParse(pwfFriendID, out tokenPic);
                opponentPic1.GetComponent<Image>().sprite = CGameFSM.Instance.GetProfilePicForID(tokenPic);
            }

            opponentName2.text = CGameFSM.Instance.photonNetworkManager.GetPlayerName(CGameFSM.Instance.photonNetworkManager.idListDisplay[2]);
            pwfFriendID = CGameFSM.Instance.photonNetworkManager.GetPlayerPicId(CGameFSM.Instance.photonNetworkManager.idListDisplay[2]);
            if (pwfFriendID.Length > 3)
            {
                opponentPic2.GetComponent<Image>().sprite = CGameFSM.Instance.m_lstOfAvatar[0];
            }
            else
            {
                int tokenPic = 0;
                int.TryParse(pwfFriendID, out tokenPic);
                opponentPic2.GetComponent<Image>().sprite = CGameFSM.Instance.GetProfilePicForID(tokenPic);
            }

            opponentName3.text = CGameFSM.Instance.photonNetworkManager.GetPlayerName(CGameFSM.Instance.photonNetworkManager.idListDisplay[3]);
            pwfFriendID = CGameFSM.Instance.photonNetworkManager.GetPlayerPicId(CGameFSM.Instance.photonNetworkManager.idListDisplay[3]);
            if (pwfFriendID.Length > 3)
            {
                opponentPic3.GetComponent<Image>().sprite = CGameFSM.Instance.m_lstOfAvatar[0];
            }
            else
            {
                int tokenPic = 0;
                int.TryParse(pwfFriendID, out tokenPic);
                opponentPic3.GetComponent<Image>().sprite = CGameFSM.Instance.GetProfilePicForID(tokenPic);
            }
        }
    }
}
