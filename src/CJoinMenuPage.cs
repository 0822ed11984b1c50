/*
 * Runs the waiting-room page for a play-with-friends match. Init resets the three opponent slots
 * and the per-seat disconnect flags, fills in the local player's name, font and picture, and shows
 * the room code. Once the network manager reports a connection, Update polls each frame: it
 * consumes the shared start flag to enter the game, and it refreshes the opponent rows from the
 * network manager's connected count and display id list. OnBackClick sets a flag on the network
 * manager, leaves the room and returns to the friend-play screen.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using CodeStage.AntiCheat.ObscuredTypes;

/// <summary>
/// Name and picture rows for the local player and up to three opponents, all set from the singleton
/// game state machine and its network manager.
/// </summary>
public class CJoinMenuPage : RI_UIPage
{
    public Text m_RoomCode;
    public Text m_PlayerProfileName;
    public Image playerPicSprite;
    public Image opponentPic1;
    public Image opponentPic2;
    public Image opponentPic3;

    public Text opponentName1;
    public Text opponentName2;
    public Text opponentName3;

    /// <summary>
    /// Set to true by Init and cleared by Update on the first frame with a connection.
    /// </summary>
    bool doOnceInit = true;

    public override void Init()
    {
        // Blank opponent slots show a single space and the first avatar sprite until players join.
        opponentName1.text = " ";
        opponentPic1.GetComponent<Image>().sprite = CGameFSM.Instance.m_lstOfAvatar[0];
        opponentName2.text = " ";
        opponentPic2.GetComponent<Image>().sprite = CGameFSM.Instance.m_lstOfAvatar[0];
        opponentName3.text = " ";
        opponentPic3.GetComponent<Image>().sprite = CGameFSM.Instance.m_lstOfAvatar[0];

        // Clears the disconnected flag for all four seats so nothing carries over from an earlier
        // room.
        for (int i = 0; i < 4; i++)
        {
            CGameFSM.Instance.playerDisconnected[i] = false;
        }

        Debug.Log("Play with Friends Init");
        base.Init();

        doOnceInit = true;
        // When the FB_ID key is stored, the sprite kept in the data manager is shown and the
        // English semi-bold font is used whatever the language setting. Otherwise the font follows
        // the language flag and the picture comes from the stored profile picture ID.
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
            {
                m_PlayerProfileName.font = CGameFSM.Instance.SemiBoldEnglish;
            }
            else
            {
                m_PlayerProfileName.font = CGameFSM.Instance.Hindi;
            }
            m_PlayerProfileName.text = CGameFSM.Instance.DataManager.m_userProfile.GetPlayerName(CGameFSM.Instance.DataManager.m_userProfile.m_strPlayerName);
            playerPicSprite.gameObject.SetActive(true);
            playerPicSprite.GetComponent<Image>().sprite = CGameFSM.Instance.GetProfilePicForID(CGameFSM.Instance.DataManager.m_userProfile.m_ProfilePictureID);
        }

        // A pending share-invite room name takes priority and is used only once, because the flag
        // is cleared here. Otherwise the page shows the friend-play room name.
        if (CGameFSM.Instance.shareInviteJoinRoomOn)
        {
            CGameFSM.Instance.shareInviteJoinRoomOn = false;
            m_RoomCode.text = CGameFSM.Instance.shareInviteRoomName;
        }
        else
            m_RoomCode.text = CGameFSM.Instance.playWithFriendsRoomName;
    }

    /// <summary>
    /// Does nothing until the network manager reports a connection, so the start check and the
    /// opponent refresh only happen while connected.
    /// </summary>
    void Update()
    {
        if (CGameFSM.Instance.photonNetworkManager.IsConnected())
        {
            if (doOnceInit)
            {
                doOnceInit = false;
            }

            if (CGameFSM.Instance.startPlayWithFriend)
            {
                // The flag is cleared before the state change so the move into the game is
                // triggered only once.
                CGameFSM.Instance.startPlayWithFriend = false;
                CGameFSM.Instance.ChangeToInGameState();
            }

            // Runs every connected frame, so the opponent rows follow players joining and leaving
            // without any separate event.
            AssigningNamesAndPic();
        }
    }

    public void OnBackClick()
    {
        CGameFSM.Instance.m_SoundManager.PlaySound(SoundType.ButtonPressed);

        // The flag is set before LeaveRoom so it is already in place while the room is being left.
        CGameFSM.Instance.photonNetworkManager.dontCheckForRejoin = true;
        CGameFSM.Instance.photonNetworkManager.LeaveRoom();

        CGameFSM.Instance.ChangeToPlayWithFriend();
    }

    /// <summary>
    /// Fills opponent rows from idListDisplay indices 1 to 3, one row for each connected player
    /// beyond the first. Index 0 is never read here. A count of 1 blanks every row. Counts of 2, 3
    /// and 4 fill that many minus one rows and blank the rest. Any other count leaves the rows
    /// unchanged.
    /// </summary>
    void AssigningNamesAndPic()
    {
         if (CGameFSM.Instance.photonNetworkManager.GetPlayerCountsConnected() == 1)
         {
            opponentName1.text = " ";
            opponentPic1.GetComponent<Image>().sprite = CGameFSM.Instance.m_lstOfAvatar[0];

            opponentName2.text = " ";
            opponentPic2.GetComponent<Image>().sprite = CGameFSM.Instance.m_lstOfAvatar[0];

            opponentName3.text = " ";
            opponentPic3.GetComponent<Image>().sprite = CGameFSM.Instance.m_lstOfAvatar[0];
            return;
         }

         if (CGameFSM.Instance.photonNetworkManager.GetPlayerCountsConnected() == 2)
         {
             opponentName1.text = CGameFSM.Instance.photonNetworkManager.GetPlayerName(CGameFSM.Instance.photonNetworkManager.idListDisplay[1]);
             string opponentPicId = CGameFSM.Instance.photonNetworkManager.GetPlayerPicId(CGameFSM.Instance.photonNetworkManager.idListDisplay[1]);
             // A picture id longer than three characters gets the default avatar. A shorter one is
             // parsed into an ID, for example "12" gives 12. Text that does not parse leaves temp
             // at 0, so GetProfilePicForID(0) is used.
             if (opponentPicId.Length > 3)
             {
                 opponentPic1.GetComponent<Image>().sprite = CGameFSM.Instance.m_lstOfAvatar[0];
             }
             else
             {
                 int temp = 0;
                 Int32.TryParse(opponentPicId, out temp);
                 opponentPic1.GetComponent<Image>().sprite = CGameFSM.Instance.GetProfilePicForID(temp);
             }

             // Unused rows are cleared with an empty string here, not the single space Init and
             // the count-1 branch use.
             opponentName2.text = string.Empty;
             opponentPic2.GetComponent<Image>().sprite = CGameFSM.Instance.m_lstOfAvatar[0];

             opponentName3.text = string.Empty;
             opponentPic3.GetComponent<Image>().sprite = CGameFSM.Instance.m_lstOfAvatar[0];
         }
         // Same pattern as the two-player branch, extended to a second opponent from
         // idListDisplay[2].
         if (CGameFSM.Instance.photonNetworkManager.GetPlayerCountsConnected() == 3)
         {
             opponentName1.text = CGameFSM.Instance.photonNetworkManager.GetPlayerName(CGameFSM.Instance.photonNetworkManager.idListDisplay[1]);
             string opponentPicId = CGameFSM.Instance.photonNetworkManager.GetPlayerPicId(CGameFSM.Instance.photonNetworkManager.idListDisplay[1]);
             if (opponentPicId.Length > 3)
             {
                 opponentPic1.GetComponent<Image>().sprite = CGameFSM.Instance.m_lstOfAvatar[0];
             }
             else
             {
                 int temp = 0;
                 Int32.TryParse(opponentPicId, out temp);
                 opponentPic1.GetComponent<Image>().sprite = CGameFSM.Instance.GetProfilePicForID(temp);
             }

             opponentName2.text = CGameFSM.Instance.photonNetworkManager.GetPlayerName(CGameFSM.Instance.photonNetworkManager.idListDisplay[2]);
             opponentPicId = CGameFSM.Instance.photonNetworkManager.GetPlayerPicId(CGameFSM.Instance.photonNetworkManager.idListDisplay[2]);
             if (opponentPicId.Length > 3)
             {
                 opponentPic2.GetComponent<Image>().sprite = CGameFSM.Instance.m_lstOfAvatar[0];
             }
             else
             {
                 int temp = 0;
                 Int32.TryParse(opponentPicId, out temp);
                 opponentPic2.GetComponent<Image>().sprite = CGameFSM.Instance.GetProfilePicForID(temp);
             }

             opponentName3.text = string.Empty;
             opponentPic3.GetComponent<Image>().sprite = CGameFSM.Instance.m_lstOfAvatar[0];
         }
         // Full table: all three opponent rows come from idListDisplay[1] to [3], and none are
         // blanked.
         if (CGameFSM.Instance.photonNetworkManager.GetPlayerCountsConnected() == 4)
         {
             opponentName1.text = CGameFSM.Instance.photonNetworkManager.GetPlayerName(CGameFSM.Instance.photonNetworkManager.idListDisplay[1]);
             string opponentPicId = CGameFSM.Instance.photonNetworkManager.GetPlayerPicId(CGameFSM.Instance.photonNetworkManager.idListDisplay[1]);
             if (opponentPicId.Length > 3)
             {
                 opponentPic1.GetComponent<Image>().sprite = CGameFSM.Instance.m_lstOfAvatar[0];
             }
             else
             {
                 int temp = 0;
                 Int32.TryParse(opponentPicId, out temp);
                 opponentPic1.GetComponent<Image>().sprite = CGameFSM.Instance.GetProfilePicForID(temp);
             }

             opponentName2.text = CGameFSM.Instance.photonNetworkManager.GetPlayerName(CGameFSM.Instance.photonNetworkManager.idListDisplay[2]);
             opponentPicId = CGameFSM.Instance.photonNetworkManager.GetPlayerPicId(CGameFSM.Instance.photonNetworkManager.idListDisplay[2]);
             if (opponentPicId.Length > 3)
             {
                 opponentPic2.GetComponent<Image>().sprite = CGameFSM.Instance.m_lstOfAvatar[0];
             }
             else
             {
                 int temp = 0;
                 Int32.TryParse(opponentPicId, out temp);
                 opponentPic2.GetComponent<Image>().sprite = CGameFSM.Instance.GetProfilePicForID(temp);
             }

             opponentName3.text = CGameFSM.Instance.photonNetworkManager.GetPlayerName(CGameFSM.Instance.photonNetworkManager.idListDisplay[3]);
             opponentPicId = CGameFSM.Instance.photonNetworkManager.GetPlayerPicId(CGameFSM.Instance.photonNetworkManager.idListDisplay[3]);
             if (opponentPicId.Length > 3)
             {
                 opponentPic3.GetComponent<Image>().sprite = CGameFSM.Instance.m_lstOfAvatar[0];
             }
             else
             {
                 int temp = 0;
                 Int32.TryParse(opponentPicId, out temp);
                 opponentPic3.GetComponent<Image>().sprite = CGameFSM.Instance.GetProfilePicForID(temp);
             }
         }
    }
}
