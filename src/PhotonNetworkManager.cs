using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System.Linq;
using System;

/// <summary>
/// Inherits PunBehaviour to receive connection and room callbacks, and implements
/// IPunTurnManagerCallbacks so the PunTurnManager added in Start hands every SendMove message,
/// including this client's own, to OnPlayerMove.
/// </summary>
public class PhotonNetworkManager : Photon.PunBehaviour, IPunTurnManagerCallbacks
{
    #region GameData 

    /// <summary>
    /// A move that arrives while another move is still animating (CGameFSM.Instance.moveIsOn is
    /// true) is queued as a MoveData in moveData, so it is kept until it can be played rather than
    /// applied at once.
    /// </summary>
    public class MoveData
    {
        /// <summary>
        /// Dice value parsed from the incoming "Move" or "MasterSentMove" message.
        /// </summary>
        public int diceNO;
        /// <summary>
        /// Pawn index parsed from the same message.
        /// </summary>
        public int pawnID;
        /// <summary>
        /// Index of the seat in InGameFSM.m_lstOfPlayers whose exactPhotonId matched the mover; it
        /// stays 0 when no seat matched.
        /// </summary>
        public int currentIndexId;
        /// <summary>
        /// For "Move" this is the sender's actor ID; for "MasterSentMove" it is whatever
        /// masterSentPhotonId held when the move was queued, not the ID carried in the message.
        /// </summary>
        public int photonId;
    }

    /// <summary>
    /// Queue of deferred moves, created in Start, appended by OnPlayerMove and cleared when a "Rej"
    /// snapshot addressed to this client is applied.
    /// </summary>
    public List<MoveData> moveData;
    /// <summary>
    /// Photon actor ID of the local player, set in OnJoinedRoom. It is -1 before that, which
    /// GetMyId reports in the log; MakeTurn indexes myTurn with myPlayerId - 1.
    /// </summary>
    private int myPlayerId = -1;

    /// <summary>
    /// Serializable, so Unity can show the list in the Inspector. Only name, avatarId and
    /// exactPhotonId are filled in here, from a player's "name" and "picid" custom properties and
    /// the player's actor ID.
    /// </summary>
    [Serializable]
    public class PlayerConnectedData
    {
        public string name = "Guest";
        public string avatarId = "0";
        public int xp;
        public int coins;
        public int exactPhotonId;
    }

    /// <summary>
    /// Filled only in MULTI_PLAYER mode, by OnJoinedRoom (local player first, then everyone already
    /// in the room) and by OnPhotonPlayerConnected. Cleared in CreatingRoom; an entry is removed
    /// when its player sends "leavingMM".
    /// </summary>
    public List<PlayerConnectedData> m_lstOfConnectedPlayers;
    #endregion

    #region UI DATA 

    /// <summary>
    /// Shown only when running inside the Unity editor; Start decides this.
    /// </summary>
    public GameObject tempDisplayObj;
    /// <summary>
    /// Refreshed every frame in Update, and in OnConnectedToMaster, with
    /// PhotonNetwork.countOfPlayersOnMaster.
    /// </summary>
    public UnityEngine.UI.Text numPLayersOnlineText;
    UnityEngine.UI.Text connectText;
    /// <summary>
    /// Set by IWantToLeave just before the client leaves on purpose; OnDisconnectedFromPhoton
    /// resets it.
    /// </summary>
    public bool dontCheckForRejoin = false;

    #endregion

    #region PhotonData 
    int playerDiceNo;
    [HideInInspector]
    public int[] turnSequence = new int[4] { 1, 2, 3, 4 };
    string[] playerColorsArray = new string[4] { "none", "none", "none", "none" };
    /// <summary>
    /// Raised when the room fills up during matchmaking; lowered again if a player drops out before
    /// the match is locked in.
    /// </summary>
    public bool loadGame = false;
    /// <summary>
    /// Pawn index of the most recent remote move applied at once; -1 until a move arrives.
    /// </summary>
    public int pawnIdToMove = -1;
    /// <summary>
    /// Set by no code in this class; other objects can read or write it.
    /// </summary>
    public bool dataReceived = false;


    /// <summary>
    /// Created in Start. Every outgoing message goes through its SendMove.
    /// </summary>
    PunTurnManager turnManager;
    /// <summary>
    /// Dice value of the remote move being applied. "Move", "MasterSentMove" and "Rej" messages
    /// write it, and MakeTurn rolls into it.
    /// </summary>
    public int diceNo;
    /// <summary>
    /// Turns on when a match starts or a remote move arrives; StartTimer and StopTimer also zero
    /// timeCounter.
    /// </summary>
    bool startTimer = false;
    /// <summary>
    /// Raised when a remote move or a rejoin snapshot has been applied, so the gameplay side can
    /// run the turn.
    /// </summary>
    public bool triggerTurn = false;
    float timeCounter = 0.0f;
    public bool noInternetConnection;
    /// <summary>
    /// Five slots indexed by actor ID minus one; only slot 0 starts true, so MakeTurn rolls once
    /// for actor 1 and does nothing for any other actor.
    /// </summary>
    private bool[] myTurn = new bool[5] { true, false, false, false, false };
    private int playerTurnId = -1;
    /// <summary>
    /// Set when a player joins during GAMEPLAY. While it is set, IsPlayerActive returns false, and
    /// the master's next SendMoveMessage sends rejoin snapshots in place of the move.
    /// </summary>
    private bool somePlayerReconnected = false;
    /// <summary>
    /// Number of valid entries in rejoinPlayerPhotonId. OnPhotonPlayerConnected increments it and
    /// SendMoveMessage resets it.
    /// </summary>
    int rejoinPlayerDataCount = 0;
    /// <summary>
    /// Actor IDs of players who joined mid-game and still need a snapshot; the array has three
    /// slots.
    /// </summary>
    int[] rejoinPlayerPhotonId = new int[3];
    /// <summary>
    /// Set on the master when another client sends "ReqMas". Cleared when a rejoin snapshot is
    /// applied.
    /// </summary>
    public bool requestReceivedForMasterToTriggerTurn = false;
    public bool tryToAttemptRejoin;  
    /// <summary>
    /// Records that a join was requested while the client was not connectedAndReady.
    /// OnConnectedToMaster clears it and repeats the join for the current mode.
    /// </summary>
    bool callJoinRoom = false;
    int forcedMoveTime = 10;
    int attempToJoinRandom = 0;
    /// <summary>
    /// Cleared on the first failed connection attempt.
    /// </summary>
    bool doNotShowPopUp = true;
    /// <summary>
    /// Set by OnJoinedRoom while rejoinRoom is true. Update's retry countdown stops as soon as it
    /// is set.
    /// </summary>
    public bool roomRejoined;
    public bool turnEnd;
    /// <summary>
    /// While true, OnConnectedToMaster calls ReJoinRoom and skips its normal flow, and Update
    /// blinks the no-connection icon and counts retries. It is cleared when the retries run out or
    /// when a rejoin snapshot has been applied.
    /// </summary>
    public bool rejoinRoom;
    /// <summary>
    /// Seconds since the last rejoin attempt; Update compares it with 5.
    /// </summary>
    public float reJoinCounter;
    /// <summary>
    /// Blink phase of the no-connection icon, in seconds, wrapping at 0.6.
    /// </summary>
    public float noConnectionExclamationCounter;
    /// <summary>
    /// Actor ID carried by the last "MasterSentMove" that was applied at once.
    /// </summary>
    public int masterSentPhotonId = 0;
    /// <summary>
    /// Name of the room last joined, used by ReJoinRoom. It is reset to "NoRoom" before a
    /// friend-room join and replaced in OnJoinedRoom.
    /// </summary>
    public string roomName = "NoRoom";
    /// <summary>
    /// Rejoin attempts left; Update decrements it each time 5 seconds pass without roomRejoined and
    /// abandons the rejoin when it reaches 0.
    /// </summary>
    public int attempToReJoin = 3;

    #endregion

    #region PRIVATE VARIABLES

    /// <summary>
    /// Actor IDs plus bot IDs, sorted by CreateMyIds.
    /// </summary>
    public List<int> m_lstofSortedList;
    #endregion


    #region STATE MACHINE FUNCTIONS

    /// <summary>
    /// Sets up the turn manager, the move queue and the background timeout. It must run before any
    /// SendMove call, because turnManager is only created here.
    /// </summary>
    void Start()
    {
        if (UnityEngine.Application.isEditor)
        {
            tempDisplayObj.SetActive(true);
        }
        else
        {
            tempDisplayObj.SetActive(false);
        }

        // The PunTurnManager is added at runtime and given this object as its listener, which is
        // how OnPlayerMove and the other turn callbacks get called. TurnDuration is 10 seconds.
        turnManager = this.gameObject.AddComponent<PunTurnManager>();
        turnManager.TurnManagerListener = this;
        turnManager.TurnDuration = 10f;

        moveData = new List<MoveData>();
        moveData.Clear();

        // PUN keeps the connection alive for up to 10 seconds while the app is in the background.
        PhotonNetwork.BackgroundTimeout = 10f;
        m_lstOfConnectedPlayers = new List<PlayerConnectedData>();
    }
    #endregion

    #region PHOTON NETWORK
    /// <summary>
    /// Returns -1 when the client is not in a room, which keeps it apart from a real player count.
    /// </summary>
    public int GetPlayerCountsConnected()
    {
        if (PhotonNetwork.room != null)
        {
            return PhotonNetwork.room.PlayerCount;
        }

        return -1;
    }

    public bool IsConnected()
    {
        if (PhotonNetwork.connected)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Connects with the settings asset and a fixed game version string; clients using different
    /// version strings are not matched together. The outcome arrives through OnConnectedToMaster,
    /// or through OnFailedToConnectToPhoton.
    /// </summary>
    public void ConnectToPhoton()
    {
        Debug.Log("ConnectToPhoton");
        PhotonNetwork.ConnectUsingSettings("LanmenoV1");
    }

    /// <summary>
    /// codeAndMsg holds the error code at [0] and the message at [1]. If the failed join came from
    /// a share invite, the invite is flagged as pointing to no such room and the menu returns to
    /// the main page; joinRoomFailedPWF is set in every case.
    /// </summary>
    public virtual void OnPhotonJoinRoomFailed(object[] codeAndMsg)
    {
        Debug.Log("OnPhoton   JoinRoom     Failed " + " errorcode " + codeAndMsg[0].ToString() + " errormessage " + codeAndMsg[1].ToString());

        if (CGameFSM.Instance.shareInviteJoinRoomOn)
        {
            Debug.Log("OnPhoton   JoinRoom     Failed - SHARE INVITE NO SUCH ROOM");
            CGameFSM.Instance.shareInviteNoSuchRoom = true;
            CGameFSM.Instance.shareInviteJoinRoomOn = false;
            CGameFSM.Instance.ChangeToMainMenu();
        }

        CGameFSM.Instance.joinRoomFailedPWF = true;
    }


    /// <summary>
    /// Joins a known friend room by name. First it clears the display order, picks the picture ID
    /// (the "FB_ID" value stored in ObscuredPrefs if present, otherwise the profile picture ID),
    /// and publishes name, xp, coins and picid as player properties. The room's master reads
    /// "coins" from these in OnPhotonPlayerConnected. The result arrives in OnJoinedRoom or
    /// OnPhotonJoinRoomFailed.
    /// </summary>
    public void JoinPlayWithFriend(string _roomName)
    {
        idListDisplay[0] = 0;
        idListDisplay[1] = 0;
        idListDisplay[2] = 0;
        idListDisplay[3] = 0;

        if (CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.HasKey("FB_ID"))
        {
            CGameFSM.Instance.playerFBID = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetString("FB_ID");
        }
        else
        {
            CGameFSM.Instance.playerFBID = CGameFSM.Instance.DataManager.m_userProfile.m_ProfilePictureID.ToString();
        }

        ExitGames.Client.Photon.Hashtable customGameModeProperties = new ExitGames.Client.Photon.Hashtable();
        customGameModeProperties.Add("name", CGameFSM.Instance.DataManager.m_userProfile.m_strPlayerName);
        customGameModeProperties.Add("xp", CGameFSM.Instance.DataManager.m_userProfile.m_XP);
        customGameModeProperties.Add("coins", CGameFSM.Instance.DataManager.m_userProfile.m_Coins);
        customGameModeProperties.Add("picid", CGameFSM.Instance.playerFBID);

        // Setting the properties before JoinRoom means the other members can read them as soon as
        // this player shows up in the room.
        PhotonNetwork.player.SetCustomProperties(customGameModeProperties);

        // This placeholder stays in place until OnJoinedRoom stores the real room name.
        roomName = "NoRoom";

        PhotonNetwork.JoinRoom(_roomName);
    }

    /// <summary>
    /// In friend mode, a failed create leads to a reconnect and an immediate second create with the
    /// stored friend room name. Other modes only log the error.
    /// </summary>
    public override void OnPhotonCreateRoomFailed(object[] codeAndMsg)
    {
        Debug.Log("OnPhotonCreateRoomFailed  errorcode " + codeAndMsg[0].ToString() + " errormessage " + codeAndMsg[1].ToString());
        base.OnPhotonCreateRoomFailed(codeAndMsg);

        if (CGameFSM.Instance.CurrentGameMode == CGameFSM.EGameMode.PLAY_WITH_FRIEND)
        {
            ConnectToPhoton();
            CGameFSM.Instance.photonNetworkManager.CreateRoomPlayWithFriends(CGameFSM.Instance.playWithFriendsRoomName);
        }
    }
    /// <summary>
    /// //this function will be triggered by the creator of the room
    /// </summary>
    public void CreateRoomPlayWithFriends(string _roomname)
    {
        // Run by the player who creates a friend room. It publishes the same player properties as
        // JoinPlayWithFriend plus "bidamount". The room is only created when the client is
        // connectedAndReady; otherwise the call does nothing.
        idListDisplay[0] = 0;
        idListDisplay[1] = 0;
        idListDisplay[2] = 0;
        idListDisplay[3] = 0;

        if (CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.HasKey("FB_ID"))
        {
            CGameFSM.Instance.playerFBID = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetString("FB_ID");
        }
        else
        {
            CGameFSM.Instance.playerFBID = CGameFSM.Instance.DataManager.m_userProfile.m_ProfilePictureID.ToString();
        }

        ExitGames.Client.Photon.Hashtable customGameModeProperties = new ExitGames.Client.Photon.Hashtable();
        customGameModeProperties.Add("name", CGameFSM.Instance.DataManager.m_userProfile.m_strPlayerName);
        customGameModeProperties.Add("xp", CGameFSM.Instance.DataManager.m_userProfile.m_XP);
        customGameModeProperties.Add("coins", CGameFSM.Instance.DataManager.m_userProfile.m_Coins);
        customGameModeProperties.Add("picid", CGameFSM.Instance.playerFBID);
        customGameModeProperties.Add("bidamount", GameSettings.bidRoomData.RoomBidAmount);

        PhotonNetwork.player.SetCustomProperties(customGameModeProperties);

        if (PhotonNetwork.connectedAndReady)
        {
            RoomOptions roomOptions = new RoomOptions();
            // A player who disconnects stays in the room as inactive for 10,000 ms and can rejoin
            // during that time. EmptyRoomTtl 0 closes the room as soon as it is empty.
            roomOptions.PlayerTtl = 10000;
            roomOptions.EmptyRoomTtl = 0;
            // The count starts at 1 for the creator; the master adds one for each joiner who can
            // afford the bid.
            CGameFSM.Instance.numberOfPlayersPWF = 1;
            ExitGames.Client.Photon.Hashtable customGameOptions = new ExitGames.Client.Photon.Hashtable();
            // Joiners read "bidamount" and "gamemode" back in OnJoinedRoom to check their coins
            // and to set speedLudoIsOn.
            customGameOptions.Add("bidamount", GameSettings.bidRoomData.RoomBidAmount);
            if (CGameFSM.Instance.speedLudoIsOn)
            {
                customGameOptions.Add("gamemode", "SPEED");
            }
            else
            {
                customGameOptions.Add("gamemode", "CLASSIC");
            }

            roomOptions.CustomRoomProperties = customGameOptions;

            // CreateRoom returns false when the operation cannot be sent. In that case the client
            // reconnects and tries again 5 seconds later. Invoke finds
            // RetryCreateRoomPlayWithFriends by its name string, so renaming that method breaks
            // the retry.
            if (!PhotonNetwork.CreateRoom(_roomname, roomOptions, null))
            {
                Debug.Log("Create Room Failed");
                ConnectToPhoton();
                Invoke("RetryCreateRoomPlayWithFriends", 5f);
            }
        }
    }

    private void RetryCreateRoomPlayWithFriends()
    {
        // The retry uses CGameFSM.Instance.playWithFriendsRoomName, not the name passed to the
        // first attempt.
        CreateRoomPlayWithFriends(CGameFSM.Instance.playWithFriendsRoomName);
    }

    /// <summary>
    /// Creates a matchmaking room for online multiplayer after a random join found nothing. The
    /// room is advertised in the same SQL lobby that JoinRoomOnlineMultiplayer searches.
    /// </summary>
    private void CreatingRoom()
    {
        m_lstOfConnectedPlayers.Clear();
        string rndNum = SystemInfo.deviceUniqueIdentifier;
        string time = DateTime.UtcNow.Ticks.ToString();
        // The name is the last 5 characters of the device ID plus the last 7 digits of the current
        // UTC tick count. For example, an ID ending "a1b2c" and ticks ending "1234567" give
        // "a1b2c1234567". The device ID needs at least 5 characters for this Substring call.
        string _roomName = rndNum.Substring(rndNum.Length - 5) + time.Substring(time.Length - 7);

        Debug.Log("RoomName " + _roomName);

        RoomOptions roomOptions = new RoomOptions();
        // Players in matchmaking rooms get 20 seconds to rejoin, twice the friend-room value;
        // OnPhotonPlayerConnected lowers it to 10,000 ms once the room is full.
        roomOptions.PlayerTtl = 20000;
        roomOptions.EmptyRoomTtl = 0;

        string speedStr = "CL";

        if (CGameFSM.Instance.speedLudoIsOn)
        {
            speedStr = "SL";
        }

        // C0 is the bid amount, C1 is "CL" or "SL" depending on speedLudoIsOn, and C2 is the
        // player count. They are listed in CustomRoomPropertiesForLobby because a Photon SQL lobby
        // can only filter on properties named C0 to C9 that are exposed to the lobby.
        roomOptions.CustomRoomProperties = new ExitGames.Client.Photon.Hashtable() { { "C0", CGameFSM.Instance.bidAmountForOnline }, { "C1", speedStr }, { "C2", (int)GameSettings.m_NoOfPlayer } };
        roomOptions.CustomRoomPropertiesForLobby = new string[] { "C0", "C1", "C2" };
        // The lobby name and type must match the TypedLobby in JoinRoomOnlineMultiplayer, or the
        // filter will never see these rooms.
        TypedLobby typedLobby = new TypedLobby("myLobby", LobbyType.SqlLobby);
        PhotonNetwork.CreateRoom(_roomName, roomOptions, typedLobby);
    }

    // Client Function 
    public void JoinRoomOnlineMultiplayer()
    {
        // Resets the local player count to 1, publishes the player's properties and runs a
        // filtered random join. If no room matches, OnPhotonRandomJoinFailed creates one.
        CGameFSM.Instance.numberOfPlayersMultiplayer = 1;
        if (CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.HasKey("FB_ID"))
        {
            CGameFSM.Instance.playerFBID = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetString("FB_ID");
        }
        else
        {
            CGameFSM.Instance.playerFBID = CGameFSM.Instance.DataManager.m_userProfile.m_ProfilePictureID.ToString();
        }

        ExitGames.Client.Photon.Hashtable customGameModeProperties = new ExitGames.Client.Photon.Hashtable();
        customGameModeProperties.Add("name", CGameFSM.Instance.DataManager.m_userProfile.m_strPlayerName);
        customGameModeProperties.Add("xp", CGameFSM.Instance.DataManager.m_userProfile.m_XP);
        customGameModeProperties.Add("coins", CGameFSM.Instance.DataManager.m_userProfile.m_Coins);
        customGameModeProperties.Add("picid", CGameFSM.Instance.playerFBID);

        PhotonNetwork.player.SetCustomProperties(customGameModeProperties);

        TypedLobby typedLobby = new TypedLobby("myLobby", LobbyType.SqlLobby);
        // Example: bid 500, classic mode, four players gives the filter C0 = 500 AND C1 = "CL" AND
        // C2 = 4. The C1 value must match the string CreatingRoom writes for the same mode.
        string sqlLobbyFilter = "C0 = " + CGameFSM.Instance.bidAmountForOnline.ToString() + " AND C1 = \"" + "CL" + "\" AND C2 = " + (int)GameSettings.m_NoOfPlayer;

        if (CGameFSM.Instance.speedLudoIsOn)
        {
            sqlLobbyFilter = "C0 = " + CGameFSM.Instance.bidAmountForOnline.ToString() + " AND C1 = \"" + "SL" + "\" AND C2 = " + (int)GameSettings.m_NoOfPlayer;
        }

        Debug.Log("sqlLobbyFilter " + sqlLobbyFilter);
        if (PhotonNetwork.connectedAndReady)
        {
            // The player count is passed as the expected maximum, so only rooms of the same size
            // match.
            PhotonNetwork.JoinRandomRoom(null, (byte)GameSettings.m_NoOfPlayer, MatchmakingMode.RandomMatching, typedLobby, sqlLobbyFilter);
        }
        else
        {
            // If the client is not ready, the join is flagged and a connection is started;
            // OnConnectedToMaster will call this method again.
            callJoinRoom = true;
            ConnectToPhoton();
        }

    }

    /// <summary>
    /// Builds a tournament room the same way CreatingRoom does. It uses the "myLobbytour" lobby, so
    /// tournament rooms never mix with ordinary ones. C1 is "TCL" or "TSL", and C0 is the
    /// tournament base value, or 9 when there is no tournamentData.
    /// </summary>
    private void CreatingRoomTournament()
    {
        string rndNum = SystemInfo.deviceUniqueIdentifier;
        string time = DateTime.UtcNow.Ticks.ToString();
        string _roomName = rndNum.Substring(rndNum.Length - 5) + time.Substring(time.Length - 7);

        Debug.Log("RoomName " + _roomName);

        RoomOptions roomOptions = new RoomOptions();
        roomOptions.PlayerTtl = 10000;
        roomOptions.EmptyRoomTtl = 0;

        string speedStr = "TCL";

        if (CGameFSM.Instance.speedLudoIsOn)
        {
            speedStr = "TSL";
        }

        int _bidamountVal = 9;
        if (GameSettings.tournamentData != null)
        {
            _bidamountVal = GameSettings.tournamentData.BaseValue;
        }

        roomOptions.CustomRoomProperties = new ExitGames.Client.Photon.Hashtable() { { "C0", _bidamountVal }, { "C1", speedStr }, { "C2", (int)GameSettings.m_NoOfPlayer } };
        roomOptions.CustomRoomPropertiesForLobby = new string[] { "C0", "C1", "C2" };

        TypedLobby typedLobby = new TypedLobby("myLobbytour", LobbyType.SqlLobby);
        PhotonNetwork.CreateRoom(_roomName, roomOptions, typedLobby);
    }

    /// <summary>
    /// The tournament version of the random join. It publishes "gems" in place of "coins" and
    /// filters on the same C0, C1 and C2 values that CreatingRoomTournament writes.
    /// </summary>
    public void JoinRoomTournament()
    {
        if (CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.HasKey("FB_ID"))
        {
            CGameFSM.Instance.playerFBID = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetString("FB_ID");
        }
        else
        {
            CGameFSM.Instance.playerFBID = CGameFSM.Instance.DataManager.m_userProfile.m_ProfilePictureID.ToString();
        }

        ExitGames.Client.Photon.Hashtable customGameModeProperties = new ExitGames.Client.Photon.Hashtable();
        customGameModeProperties.Add("name", CGameFSM.Instance.DataManager.m_userProfile.m_strPlayerName);
        customGameModeProperties.Add("xp", CGameFSM.Instance.DataManager.m_userProfile.m_XP);
        customGameModeProperties.Add("gems", CGameFSM.Instance.DataManager.m_userProfile.m_Gems);
        customGameModeProperties.Add("picid", CGameFSM.Instance.playerFBID);

        PhotonNetwork.player.SetCustomProperties(customGameModeProperties);

        TypedLobby typedLobby = new TypedLobby("myLobbytour", LobbyType.SqlLobby);

        // This fallback of "9" matches CreatingRoomTournament's default, so clients without
        // tournamentData still find each other.
        string _bidamountVal = "9";
        if (GameSettings.tournamentData != null)
        {
            _bidamountVal = GameSettings.tournamentData.BaseValue.ToString();
        }

        string sqlLobbyFilter = "C0 = " + _bidamountVal + " AND C1 = \"" + "TCL" + "\" AND C2 = " + (int)GameSettings.m_NoOfPlayer;

        if (CGameFSM.Instance.speedLudoIsOn)
        {
            sqlLobbyFilter = "C0 = " + _bidamountVal + " AND C1 = \"" + "TSL" + "\" AND C2 = " + (int)GameSettings.m_NoOfPlayer;
        }

        Debug.Log("sqlLobbyFilter " + sqlLobbyFilter);

        if (PhotonNetwork.connectedAndReady)
        {
            PhotonNetwork.JoinRandomRoom(null, (byte)GameSettings.m_NoOfPlayer, MatchmakingMode.RandomMatching, typedLobby, sqlLobbyFilter);
        }
        else
        {
            callJoinRoom = true;
            ConnectToPhoton();
        }
    }

    /// <summary>
    /// Called when the filtered random join matched nothing. A ready client creates a room at once
    /// for its mode. An unready client reconnects and calls CreatingRoom after 5 seconds, whatever
    /// the current mode is.
    /// </summary>
    public virtual void OnPhotonRandomJoinFailed(object[] codeAndMsg)
    {
        Debug.Log("OnPhotonRandomJoinFailed");

        if (!PhotonNetwork.connectedAndReady)
        {
            ConnectToPhoton();
            Debug.Log("Not Connected");
            Invoke("CreatingRoom", 5f);
        }
        else
        {
            if (CGameFSM.Instance.CurrentGameMode == CGameFSM.EGameMode.TOURNAMENT)
            {
                CreatingRoomTournament();
            }
            else
            {
                CreatingRoom();
            }
        }
    }
    public bool IsMasterClient()
    {
        if (PhotonNetwork.isMasterClient)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Only raises CGameFSM.Instance.isMasterClientSwitched; the code that reacts to the switch
    /// reads that flag.
    /// </summary>
    void OnMasterClientSwitched(PhotonPlayer newMasterClient)
    {
        CGameFSM.Instance.isMasterClientSwitched = true;
        Debug.Log("OnMasterClientSwitched " + newMasterClient.ID);
    }

    /// <summary>
    /// Looks only at the first room in the list: it joins it if its MaxPlayers equals the
    /// configured count, then returns either way. For example, with two rooms where the first holds
    /// 2 players and the game is set to 4, nothing is joined. An empty list creates a new room.
    /// </summary>
    public virtual void OnReceivedRoomListUpdate()
    {
        RoomInfo[] rooms = PhotonNetwork.GetRoomList();
        Debug.Log("OnReceivedRoomListUpdate " + rooms.Length);
        if (rooms.Length > 0)
        {
            for (int i = 0; i < rooms.Length; i++)
            {
                Debug.Log("Room " + i + " " + rooms[i].Name + "\n");
                Debug.Log("Room " + i + " " + rooms[i].MaxPlayers + "\n");
                Debug.Log("Room " + i + " " + rooms[i].PlayerCount + "\n");

                if ((byte)GameSettings.m_NoOfPlayer == rooms[i].MaxPlayers)
                {
                    PhotonNetwork.JoinRoom(rooms[i].Name);
                }
                return;
            }
        }
        else
        {
            CreatingRoom();
        }
    }

    public void GetRoomList()
    {
    }

    /// <summary>
    /// Runs every time the client reaches the master server, so the order of the branches decides
    /// what a new connection does.
    /// </summary>
    public virtual void OnConnectedToMaster()
    {
        Debug.Log("OnConnectedToMaster");

        // A rejoin in progress takes priority: ReJoinRoom is called and nothing else runs.
        if (rejoinRoom)
        {
            Debug.Log("Attempt Rejoin After Connection");

            PhotonNetwork.ReJoinRoom(roomName);
            return;
        }

        noInternetConnection = false;
        // If a mode button was pressed while the no-internet page was showing, that mode's menu
        // opens now; the page is hidden either way and the click flag is cleared.
        if (CGameFSM.Instance.multiplayerClicked)
        {
            CGameFSM.Instance.multiplayerClicked = false;
            if (RI_UIManager.Instance.GetPagebyID(RI_UIPage.EUIPageId.NO_INTERNET_PAGE).Active == true)
            {
                CGameFSM.Instance.CurrentGameMode = CGameFSM.EGameMode.MULTI_PLAYER;
                CGameFSM.Instance.ChangeToMultiPlayerMenu();
            }
            RI_UIManager.Instance.HidePage(RI_UIPage.EUIPageId.NO_INTERNET_PAGE);
        }

        if (CGameFSM.Instance.tournamentClicked)
        {
            CGameFSM.Instance.tournamentClicked = false;

            if (RI_UIManager.Instance.GetPagebyID(RI_UIPage.EUIPageId.NO_INTERNET_PAGE).Active == true)
            {
                CGameFSM.Instance.CurrentGameMode = CGameFSM.EGameMode.TOURNAMENT;
                CGameFSM.Instance.ChangeToTournamentMenuPage();
            }
            RI_UIManager.Instance.HidePage(RI_UIPage.EUIPageId.NO_INTERNET_PAGE);
        }

        if (CGameFSM.Instance.playWithFriendsClicked)
        {
            if (RI_UIManager.Instance.GetPagebyID(RI_UIPage.EUIPageId.NO_INTERNET_PAGE).Active == true)
            {
                CGameFSM.Instance.CurrentGameMode = CGameFSM.EGameMode.PLAY_WITH_FRIEND;
                CGameFSM.Instance.ChangeToPlayWithFriend();
            }
            RI_UIManager.Instance.HidePage(RI_UIPage.EUIPageId.NO_INTERNET_PAGE);
            CGameFSM.Instance.playWithFriendsClicked = false;
        }


        // A join that was waiting for this connection is retried here. The return skips the lobby
        // statistics and the share-invite join below.
        if (callJoinRoom)
        {
            callJoinRoom = false;

            if (CGameFSM.Instance.CurrentGameMode == CGameFSM.EGameMode.MULTI_PLAYER)
            {
                JoinRoomOnlineMultiplayer();
            }
            if (CGameFSM.Instance.CurrentGameMode == CGameFSM.EGameMode.TOURNAMENT)
            {
                JoinRoomTournament();
            }

            return;
        }

        // Lobby statistics have to be enabled for OnLobbyStatisticsUpdate to get data.
        PhotonNetwork.EnableLobbyStatistics = true;
        Debug.Log(" " + PhotonNetwork.countOfPlayers + " " + PhotonNetwork.countOfPlayersInRooms + " " + PhotonNetwork.countOfPlayersOnMaster + " " + PhotonNetwork.countOfRooms);
        numPLayersOnlineText.text = PhotonNetwork.countOfPlayersOnMaster.ToString();


        /// <summary>
        /// ///SHARE GAME FUNCTIONALITY AFTER CONNECT TO PHOTON
        /// </summary>
        if (CGameFSM.Instance.shareInviteJoinRoomOn)
        {
            // A pending share invite switches to friend mode and joins the shared room. A failed
            // join ends in OnPhotonJoinRoomFailed.
            Debug.Log("Join Room SHARE INVITE " + CGameFSM.Instance.shareInviteRoomName);

            CGameFSM.Instance.CurrentGameMode = CGameFSM.EGameMode.PLAY_WITH_FRIEND;
            CGameFSM.Instance.photonNetworkManager.JoinPlayWithFriend(CGameFSM.Instance.shareInviteRoomName);
        }

    }

    public virtual void OnJoinedLobby()
    {
        Debug.Log("OnJoinedLobby ");
    }

    /// <summary>
    /// Broadcasts "Dis~" so every other client marks this actor as disconnected. It then waits 3
    /// seconds before leaving, which gives the message time to go out, and sets dontCheckForRejoin.
    /// </summary>
    public void IWantToLeave()
    {
        Debug.Log("IWantToLeave " + myPlayerId);
        string msg = "Dis~";
        turnManager.SendMove(msg, false);

        Invoke("LeaveRoom", 3f);
        dontCheckForRejoin = true;
    }

    public void LeaveRoom()
    {

        // Leaving is skipped when the client is not in a room.
        if (PhotonNetwork.room != null)
        {
            PhotonNetwork.LeaveRoom();
        }
    }

    public void DisconnectFromPhoton()
    {
        PhotonNetwork.Disconnect();
    }

    /// <summary>
    /// Run when bots fill out an online match. It builds a match ID and broadcasts the bot names
    /// and avatar IDs so every client creates the same bots. It then closes the room and sets the
    /// game to four players.
    /// </summary>
    public void StartOnlineMultiplayerBotGame()
    {
        string time = DateTime.UtcNow.Ticks.ToString();
        int randomNumber = UnityEngine.Random.Range(0, 100000);
        // The match ID is a random number from 0 to 99,999 followed by the last 7 digits of the
        // UTC ticks. For example, 4821 and ticks ending "1234567" give "48211234567".
        CGameFSM.Instance.matchId = randomNumber.ToString() + time.Substring(time.Length - 7);

        Debug.Log("!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!! " + CGameFSM.Instance.matchId);

        CGameFSM.Instance.playerNameLB.text = CGameFSM.Instance.DataManager.m_userProfile.m_strPlayerName;

        string msgs = " ";
        if (CGameFSM.Instance.numberOfBots == 1)
        {
            // Layout:
            // StOnMuBot~count~name1~name2~name3~bidRoomDataCounter~matchId~avatar1~avatar2~avatar3,
            // always 10 fields, with "none" in unused slots, because the receiver reads fixed
            // indexes 1 to 9. If numberOfBots is not 1, 2 or 3, msgs stays " ", which matches no
            // case on receipt.
            msgs = "StOnMuBot~" + CGameFSM.Instance.numberOfBots.ToString() +
            "~" + CGameFSM.Instance.m_lstOfBots[0].name +
           "~" + "none" +
           "~" + "none" +
           "~" + GameSettings.bidRoomDataCounter.ToString() +
           "~" + CGameFSM.Instance.matchId +
           "~" + CGameFSM.Instance.m_lstOfBots[0].avatarId +
           "~" + "none" +
           "~" + "none";
        }

        if (CGameFSM.Instance.numberOfBots == 2)
        {
            msgs = "StOnMuBot~" + CGameFSM.Instance.numberOfBots.ToString() +
           "~" + CGameFSM.Instance.m_lstOfBots[0].name +
           "~" + CGameFSM.Instance.m_lstOfBots[1].name +
           "~" + "none" +
           "~" + GameSettings.bidRoomDataCounter.ToString() +
           "~" + CGameFSM.Instance.matchId +
           "~" + CGameFSM.Instance.m_lstOfBots[0].avatarId +
           "~" + CGameFSM.Instance.m_lstOfBots[1].avatarId +
           "~" + "none";
        }

        if (CGameFSM.Instance.numberOfBots == 3)
        {
            msgs = "StOnMuBot~" + CGameFSM.Instance.numberOfBots.ToString() +
            "~" + CGameFSM.Instance.m_lstOfBots[0].name +
            "~" + CGameFSM.Instance.m_lstOfBots[1].name +
            "~" + CGameFSM.Instance.m_lstOfBots[2].name +
            "~" + GameSettings.bidRoomDataCounter.ToString() +
            "~" + CGameFSM.Instance.matchId +
            "~" + CGameFSM.Instance.m_lstOfBots[0].avatarId +
            "~" + CGameFSM.Instance.m_lstOfBots[1].avatarId +
            "~" + CGameFSM.Instance.m_lstOfBots[2].avatarId;
        }

        turnManager.SendMove(msgs, false);
        CGameFSM.Instance.startOnlineBotGame = true;

        if (PhotonNetwork.room != null)
        {
            // Closing and hiding the room stops matchmaking from putting anyone else in it.
            PhotonNetwork.room.IsOpen = false;
            PhotonNetwork.room.IsVisible = false;
        }

        Debug.Log("CGameFSM.Instance.numberOfPlayersPWF " + CGameFSM.Instance.numberOfBots);
        // Bot games always run as four-player games.
        GameSettings.m_NoOfPlayer = GameSettings.NoOfPlayer.FourPlayer;
    }

    /// <summary>
    /// //this function will trigger the game with photon ID broadcast
    /// </summary>
    public void StartPlayWithFriend()
    {
        // Run by the host of a friend room to start the match. It builds a match ID the same way
        // the bot path does and broadcasts the player count, the room tier counter and the match
        // ID. The receiver reads fields 1, 6 and 7; the four "none" slots keep those indexes in
        // place.
        string time = DateTime.UtcNow.Ticks.ToString();
        int randomNumber = UnityEngine.Random.Range(0, 100000);
        CGameFSM.Instance.matchId = randomNumber.ToString() + time.Substring(time.Length - 7);

        Debug.Log("!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!! " + CGameFSM.Instance.matchId);

        CGameFSM.Instance.playerNameLB.text = CGameFSM.Instance.DataManager.m_userProfile.m_strPlayerName;

        string msgs = "StPlWFnd~" + CGameFSM.Instance.numberOfPlayersPWF.ToString() +
               "~" + "none" +
               "~" + "none" +
               "~" + "none" +
               "~" + "none" +
               "~" + GameSettings.bidRoomDataCounter.ToString() +
               "~" + CGameFSM.Instance.matchId;
        turnManager.SendMove(msgs, false);
        CGameFSM.Instance.startPlayWithFriend = true;

        if (PhotonNetwork.room != null)
        {
            PhotonNetwork.room.IsOpen = false;
            PhotonNetwork.room.IsVisible = false;
        }

        Debug.Log("CGameFSM.Instance.numberOfPlayersPWF " + CGameFSM.Instance.numberOfPlayersPWF);

        // Only counts 2, 3 and 4 map to a NoOfPlayer value; any other count logs an error and
        // leaves m_NoOfPlayer unchanged.
        if (CGameFSM.Instance.numberOfPlayersPWF == 2)
        {
            GameSettings.m_NoOfPlayer = GameSettings.NoOfPlayer.TwoPlayer;
        }
        else if (CGameFSM.Instance.numberOfPlayersPWF == 3)
        {
            GameSettings.m_NoOfPlayer = GameSettings.NoOfPlayer.ThreePlayer;
        }
        else if (CGameFSM.Instance.numberOfPlayersPWF == 4)
        {
            GameSettings.m_NoOfPlayer = GameSettings.NoOfPlayer.FourPlayer;
        }
        else
        {
            Debug.Log("ERROR : PLAY WITH FRIEND");
        }
    }

    /// <summary>
    /// Called after EnableLobbyStatistics has been set in OnConnectedToMaster. It only logs the
    /// counts.
    /// </summary>
    public override void OnLobbyStatisticsUpdate()
    {
        Debug.Log("OnLobbyStatisticsUpdate");

        Debug.Log("countOfPlayers " + PhotonNetwork.countOfPlayers + "countOfPlayersInRooms "
        + PhotonNetwork.countOfPlayersInRooms + "countOfPlayersOnMaster "
        + PhotonNetwork.countOfPlayersOnMaster + "countOfRooms "
        + PhotonNetwork.countOfRooms);
    }

    /// <summary>
    /// Display order for up to four players. Each entry is an index into PhotonNetwork.playerList,
    /// and UpdateIdList moves the local player's index into slot 0. The two join methods zero it
    /// first.
    /// </summary>
    public int[] idListDisplay = new int[4];

    /// <summary>
    /// ///CHECK FOR REJOIN FUNCTION 
    /// </summary>
    public virtual void OnJoinedRoom()
    {
        // Handles both first joins and rejoins. Friend rooms first check that the player can
        // afford the bid. Matchmaking rooms record the players and start the match once the room
        // is full. The method ends by rebuilding the display order.
        Debug.Log(" UserID " + PhotonNetwork.player.UserId + " Photon ID " + PhotonNetwork.player.ID);
        // A friend-room joiner reads the room's "bidamount" and "gamemode". If coins fall short of
        // the bid, an analytics event is logged, playWithFriendsNoSuffocinetCoins is set, and the
        // method returns before roomName and myPlayerId are set. Example: a bid of 1000 and 800
        // coins takes that path.
        if (CGameFSM.Instance.CurrentGameMode == CGameFSM.EGameMode.PLAY_WITH_FRIEND)
        {
            ExitGames.Client.Photon.Hashtable testLocal = new ExitGames.Client.Photon.Hashtable();
            testLocal = PhotonNetwork.room.CustomProperties;
            object _bidamount;
            object _gamemode;
            testLocal.TryGetValue("bidamount", out _bidamount);
            testLocal.TryGetValue("gamemode", out _gamemode);
            int usr;
            // TryParse leaves usr at 0 when the value cannot be parsed, and 0 always passes the
            // coin check.
            int.TryParse(_bidamount.ToString(), out usr);
            if (usr <= CGameFSM.Instance.DataManager.m_userProfile.m_Coins)
            {
                if (_gamemode.ToString() == "SPEED")
                {
                    CGameFSM.Instance.speedLudoIsOn = true;
                }
                else
                {
                    CGameFSM.Instance.speedLudoIsOn = false;
                }
            }
            else
            {
                Dictionary<string, object> keyValuePairs = new Dictionary<string, object>();
                keyValuePairs.Clear();
                keyValuePairs.Add("level", CGameFSM.Instance.DataManager.m_userProfile.m_Level + 1);
                if (GameSettings.bidRoomData != null)
                {
                    keyValuePairs.Add("tier4", GameSettings.bidRoomData.RoomBidAmount);
                }
                keyValuePairs.Add("tier2", CGameFSM.Instance.DataManager.m_userProfile.m_Coins);
                CGameFSM.Instance.DataManager.LogSwrveAction("action.pwif.nosuffcoin", keyValuePairs);

                CGameFSM.Instance.playWithFriendsNoSuffocinetCoins = true;
                return;
            }
        }

        roomName = PhotonNetwork.room.Name;
        Debug.Log("Joined a Room " + roomName + "Bid Amount ");
        myPlayerId = PhotonNetwork.player.ID;
        CGameFSM.Instance.MyPhotonId = myPlayerId;

        // On a rejoin the method only marks roomRejoined. The board state comes later, from the
        // master's "Rej" snapshot.
        if (rejoinRoom)
        {
            roomRejoined = true;
            return;
        }

        if (CGameFSM.Instance.CurrentGameMode == CGameFSM.EGameMode.TOURNAMENT)
        {
            // Tournament rooms use the room name as the match ID. The player who fills the room
            // closes it and sets loadGame and startTimer.
            CGameFSM.Instance.matchId = roomName;
            Debug.Log("!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!! Tournament Matchid " + CGameFSM.Instance.matchId);
            if (PhotonNetwork.room.PlayerCount == (int)GameSettings.m_NoOfPlayer)
            {
                PhotonNetwork.room.IsOpen = false;
                PhotonNetwork.room.IsVisible = false;
                loadGame = true;
                startTimer = true;
                CGameFSM.Instance.matchFoundStopTimer = true;
                Debug.Log("Starting Game OnJoinedRoom tournament");
            }
            else
            {
                Debug.Log("Waiting for another player : tournament");
            }
        }

        if (CGameFSM.Instance.CurrentGameMode == CGameFSM.EGameMode.MULTI_PLAYER)
        {
            ExitGames.Client.Photon.Hashtable testLocal = new ExitGames.Client.Photon.Hashtable();
            testLocal = PhotonNetwork.player.CustomProperties;
            object _getName;
            object _getPicId;
            testLocal.TryGetValue("name", out _getName);
            testLocal.TryGetValue("picid", out _getPicId);

            // The local player is added first, so index 0 of m_lstOfConnectedPlayers is always
            // this client after a fresh join.
            PlayerConnectedData _tempPlayerData = new PlayerConnectedData();
            _tempPlayerData.name = _getName.ToString();
            _tempPlayerData.avatarId = _getPicId.ToString();
            _tempPlayerData.exactPhotonId = PhotonNetwork.player.ID;
            m_lstOfConnectedPlayers.Add(_tempPlayerData);

            //When the Client Connects the first time it will load all the player connected data
            for (int i = 0; i < PhotonNetwork.playerList.Length; i++)
            {
                if (PhotonNetwork.playerList[i].ID != PhotonNetwork.player.ID)
                {
                    ExitGames.Client.Photon.Hashtable temp = new ExitGames.Client.Photon.Hashtable();
                    temp = PhotonNetwork.playerList[i].CustomProperties;
                    object _getName2;
                    object _getPicId2;
                    temp.TryGetValue("name", out _getName2);
                    temp.TryGetValue("picid", out _getPicId2);

                    PlayerConnectedData dat = new PlayerConnectedData();
                    dat.name = _getName2.ToString();
                    dat.avatarId = _getPicId2.ToString();
                    dat.exactPhotonId = PhotonNetwork.playerList[i].ID;
                    m_lstOfConnectedPlayers.Add(dat);
                }
            }
            CGameFSM.Instance.matchId = roomName;

            Debug.Log("!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!! " + CGameFSM.Instance.matchId);

            // The last player to join sees the full count here, locks the room and starts the
            // load. Players who were already inside get the same result through
            // OnPhotonPlayerConnected.
            if (PhotonNetwork.room.PlayerCount == (int)GameSettings.m_NoOfPlayer)
            {
                PhotonNetwork.room.IsOpen = false;
                PhotonNetwork.room.IsVisible = false;
                loadGame = true;
                startTimer = true;
                CGameFSM.Instance.matchFoundStopTimer = true;
                Debug.Log("Starting Game OnJoinedRoom");
            }
            else
            {
                Debug.Log("Waiting for another player");
            }
        }

        // Share-invite joins move to the join page once the room is entered.
        if (CGameFSM.Instance.shareInviteJoinRoomOn)
        {
            Debug.Log("ShareInvite JoinRoom : Change To Join Page");
            CGameFSM.Instance.ChangeToJoinPage();
        }

        UpdateIdList();
    }

    public bool IsRejoiningOn()
    {
        return rejoinRoom;
    }

    /// <summary>
    /// Returns false for every ID while a mid-game reconnect is waiting for its snapshot. Otherwise
    /// it returns false only for a listed player that Photon marks inactive, for example one who
    /// dropped within PlayerTtl. An ID not in the list counts as active.
    /// </summary>
    public bool IsPlayerActive(int _photonId)
    {
        if (somePlayerReconnected)
        {
            return false;
        }

        for (int i = 0; i < PhotonNetwork.playerList.Length; i++)
        {
            Debug.Log("\n Photon ID " + PhotonNetwork.playerList[i].ID + " Active " + PhotonNetwork.playerList[i].IsInactive + " Local " + PhotonNetwork.playerList[i].IsLocal);
            if (PhotonNetwork.playerList[i].ID == _photonId)
            {
                return !PhotonNetwork.playerList[i].IsInactive;
            }
        }
        return true;
    }

    /// <summary>
    /// Every frame it refreshes the online count and, while rejoinRoom is set, blinks the
    /// no-connection icon and runs the rejoin countdown.
    /// </summary>
    void Update()
    {
        numPLayersOnlineText.text = PhotonNetwork.countOfPlayersOnMaster.ToString();
        // Pressing A logs the room list and each player's ID, inactive state, name and picture ID,
        // for debugging.
        if (Input.GetKeyDown(KeyCode.A))
        {
            RoomInfo[] rooms = PhotonNetwork.GetRoomList();
            Debug.Log("Players In Room " + PhotonNetwork.playerList.Length + " Room List " + rooms.Length);
            for (int g = 0; g < PhotonNetwork.GetRoomList().Length; g++)
            {
                Debug.Log(" Room Name " + rooms[g].Name);
                ExitGames.Client.Photon.Hashtable testLocal = new ExitGames.Client.Photon.Hashtable();
                testLocal = PhotonNetwork.room.CustomProperties;
                object bidAmount;
                testLocal.TryGetValue("bidamount", out bidAmount);
                int _ibidamount;
                int.TryParse(bidAmount.ToString(), out _ibidamount);
                Debug.Log("_ibidamount + " + _ibidamount);
            }

            for (int i = 0; i < PhotonNetwork.playerList.Length; i++)
            {
                Debug.Log("\n " + PhotonNetwork.playerList[i].ID + " photonid " + PhotonNetwork.playerList[i].UserId + " inactive " + PhotonNetwork.playerList[i].IsInactive + " IsLocal " + PhotonNetwork.playerList[i].IsLocal
                + " Name " + GetPlayerName(PhotonNetwork.playerList[i].ID) + " PicId " + GetPlayerPicId(PhotonNetwork.playerList[i].ID));
            }
        }
        if (rejoinRoom)
        {
            reJoinCounter += Time.deltaTime;
            noConnectionExclamationCounter += Time.deltaTime;

            // The icon is hidden for the first 0.3 s and shown for the next 0.3 s, then the phase
            // wraps, which makes it blink every 0.6 s.
            if (noConnectionExclamationCounter < 0.3f)
            {
                CGameFSM.Instance.noConnectionObj.gameObject.SetActive(false);
            }
            else if (noConnectionExclamationCounter < 0.6f)
            {
                CGameFSM.Instance.noConnectionObj.gameObject.SetActive(true);
            }
            else
            {
                noConnectionExclamationCounter = 0;
            }

            // Each 5 seconds without a rejoin uses up an attempt. With the default of 3,
            // reconnects are scheduled at about 5 s and 10 s, each running 5 s later, and at about
            // 15 s the count reaches 0 and rejoinRoom is cleared.
            if (!roomRejoined && reJoinCounter > 5f)
            {
                attempToReJoin--;
                if (attempToReJoin <= 0)
                {
                    rejoinRoom = false;
                    Debug.Log("Cant Reconnect");
                }
                else
                {
                    reJoinCounter = 0;
                    Invoke("AttemptReJoinRoom", 5f);
                }
            }
        }
    }

    /// <summary>
    /// Reconnecting leads to OnConnectedToMaster, which calls ReJoinRoom while rejoinRoom is still
    /// set.
    /// </summary>
    public void AttemptReJoinRoom()
    {
        ConnectToPhoton();
    }

    #endregion

    #region PhotonTURN

    /// <summary>
    /// Starts the local move timer from zero.
    /// </summary>
    public void StartTimer()
    {
        startTimer = true;
        timeCounter = 0.0f;
    }

    /// <summary>
    /// Stops the timer and zeroes timeCounter, so a later StartTimer begins clean.
    /// </summary>
    public void StopTimer()
    {
        startTimer = false;
        timeCounter = 0.0f;
    }

    /// <summary>
    /// Only the master client begins a turn on the turn manager; on other clients the call does
    /// nothing.
    /// </summary>
    public void StartTurn()
    {
        if (PhotonNetwork.isMasterClient)
        {
            turnManager.BeginTurn();
        }
    }

    // when a turn begins (only the active player will receive this callback), you can continue
    public void OnTurnBegins(int turn)
    {
        // Only logs the turn number.
        Debug.Log("OnTurnBegins() turn: " + turn);
    }


    // when a player made his move (this is called on all clients ing the room)
    public void OnTurnCompleted(int obj)
    {
        // Only logs the finished turn number.
        Debug.Log("OnTurnCompleted: " + obj);
    }
    /// <summary>
    /// Receives every SendMove string from every client, including this one. Each message is split
    /// on '~' and routed by its first token. Almost every case ignores messages whose sender is the
    /// local player. Each case reads fixed field positions, so the sender and the receiver must
    /// agree on the field order.
    /// </summary>
    public void OnPlayerMove(PhotonPlayer photonPlayer, int turn, object move)
    {
        string s = (string)move;
        string[] parsed_Data = s.Split('~');
        Debug.Log("OnPlayerMove: " + photonPlayer + " turn: " + turn + " action: " + move + "  " + parsed_Data[0]);

        switch (parsed_Data[0])
        {
            case "Move":
                int diceData = 0;
                int pawnID = 0;

                int.TryParse(parsed_Data[1], out diceData);
                int.TryParse(parsed_Data[2], out pawnID);

                // Remote moves only. The timer restarts either way. If a move is still animating,
                // this one is queued; otherwise diceNo, pawnIdToMove, triggerTurn and moveIsOn are
                // set so it plays at once. Format: Move~dice~pawn~moveDataCounter.
                if (photonPlayer.ID != myPlayerId)
                {
                    StartTimer();
                    Debug.Log("MoveisOn " + CGameFSM.Instance.moveIsOn);
                    if (CGameFSM.Instance.moveIsOn)
                    {
                        MoveData _tempMoveData = new MoveData();
                        _tempMoveData.diceNO = diceData;
                        _tempMoveData.pawnID = pawnID;

                        for (int i = 0; i < CGameFSM.Instance.InGameFSM.m_lstOfPlayers.Count; i++)
                        {
                            if (CGameFSM.Instance.InGameFSM.m_lstOfPlayers[i].exactPhotonId == photonPlayer.ID)
                            {
                                _tempMoveData.currentIndexId = i;
                                _tempMoveData.photonId = photonPlayer.ID;
                            }
                        }

                        moveData.Add(_tempMoveData);
                        Debug.Log("MoveisOn " + moveData.Count);
                    }
                    else
                    {
                        diceNo = diceData;
                        pawnIdToMove = pawnID;
                        triggerTurn = true;
                        CGameFSM.Instance.moveIsOn = true;
                    }
                }

                break;

            /// <summary>
            /// ///MASTER SENT MOVE OTHER DEVICES
            /// </summary>
            case "MasterSentMove":

                // Format: MasterSentMove~photonId~dice~pawn. The master sends this for a move that
                // belongs to the actor in field 1. When no move is animating, the values are
                // applied at once and masterTriggeredTurn is raised; otherwise the move is queued
                // under the matching seat.
                if (photonPlayer.ID != myPlayerId)
                {
                    int _photonId = 0;
                    int _diceNo = 0;
                    int _pawnId = 0;

                    int.TryParse(parsed_Data[1], out _photonId);
                    int.TryParse(parsed_Data[2], out _diceNo);
                    int.TryParse(parsed_Data[3], out _pawnId);

                    Debug.Log("MoveisOn MasterSentMove" + CGameFSM.Instance.moveIsOn);
                    if (CGameFSM.Instance.moveIsOn)
                    {
                        MoveData _tempMoveData = new MoveData();
                        _tempMoveData.diceNO = _diceNo;
                        _tempMoveData.pawnID = _pawnId;

                        for (int i = 0; i < CGameFSM.Instance.InGameFSM.m_lstOfPlayers.Count; i++)
                        {
                            if (CGameFSM.Instance.InGameFSM.m_lstOfPlayers[i].exactPhotonId == _photonId)
                            {
                                _tempMoveData.currentIndexId = i;
                                // The queued entry takes masterSentPhotonId as it stands now,
                                // which is the actor from the last move applied at once; the seat
                                // index comes from this message's actor ID.
                                _tempMoveData.photonId = masterSentPhotonId;
                            }
                        }
                        moveData.Add(_tempMoveData);
                        Debug.Log("MoveisOn " + moveData.Count);

                    }
                    else
                    {
                        StartTimer();
                        CGameFSM.Instance.masterTriggeredTurn = true;
                        CGameFSM.Instance.moveIsOn = true;
                        diceNo = _diceNo;
                        pawnIdToMove = _pawnId;
                        masterSentPhotonId = _photonId;
                    }
                    Debug.Log("Master MOve Received " + photonPlayer.ID + " " + myPlayerId);
                }
                break;

            case "leavingMM":
                // Drops the sender from the connected list when that player leaves matchmaking.
                if (photonPlayer.ID != myPlayerId)
                {
                    for (int i = 0; i < m_lstOfConnectedPlayers.Count; i++)
                    {
                        Debug.Log(m_lstOfConnectedPlayers[i].exactPhotonId + " @@@@@@@@@@@@@ " + photonPlayer.ID);
                        if (m_lstOfConnectedPlayers[i].exactPhotonId == photonPlayer.ID)
                        {
                            m_lstOfConnectedPlayers.Remove(m_lstOfConnectedPlayers[i]);
                        }
                    }
                    Debug.Log("Removing  Player from Connected List " + m_lstOfConnectedPlayers.Count);
                }
                break;

            case "Name":
                // "Name", "NameOt" and "NameOthers" only write to the log.
                if (photonPlayer.ID != myPlayerId)
                {
                    Debug.Log("NickName " + photonPlayer.NickName + " LB " + CGameFSM.Instance.playerNameLB.text + "LT " + CGameFSM.Instance.playerNameLT.text + " RT " + CGameFSM.Instance.playerNameRT.text + " RB " + CGameFSM.Instance.playerNameRB.text);
                }
                break;
            case "NameOt":
                if (photonPlayer.ID != myPlayerId)
                {
                    Debug.Log("Inside NameOT");

                }
                break;

            case "NameOthers":
                if (photonPlayer.ID != myPlayerId)
                {
                    Debug.Log("NickName " + photonPlayer.NickName + " LB " + CGameFSM.Instance.playerNameLB.text + "LT " + CGameFSM.Instance.playerNameLT.text + " RT " + CGameFSM.Instance.playerNameRT.text + " RB " + CGameFSM.Instance.playerNameRB.text);
                }
                break;

            case "ReRoll":
                // Copies the sender's reroll count into that player's seat, found by matching
                // exactPhotonId with the sender.
                if (photonPlayer.ID != myPlayerId)
                {
                    int _reRollData = 0;
                    int.TryParse(parsed_Data[1], out _reRollData);
                    for (int i = 0; i < CGameFSM.Instance.InGameFSM.m_lstOfPlayers.Count; i++)
                    {
                        if (CGameFSM.Instance.InGameFSM.m_lstOfPlayers[i].exactPhotonId == photonPlayer.ID)
                        {
                            CGameFSM.Instance.InGameFSM.m_lstOfPlayers[i].m_reRollUsed = _reRollData;
                        }
                    }
                }
                break;

            case "ReqMas":
                // Check for Master
                if (photonPlayer.ID != myPlayerId && IsMasterClient())
                {
                    requestReceivedForMasterToTriggerTurn = true;
                    CGameFSM.Instance.waitingOtherPlayerRequest = false;
                    Debug.Log("Req to Master Received " + photonPlayer.ID + " " + myPlayerId);
                }
                break;

            case "Ch":
                Debug.Log(photonPlayer.ID + " - " + myPlayerId);
                // Format: Ch~chatId. The chat ID and sender go into CGameFSM.Instance, then
                // LudoChatManager shows the message.
                if (photonPlayer.ID != myPlayerId)
                {
                    int.TryParse(parsed_Data[1], out CGameFSM.Instance.chatIdReceived);
                    CGameFSM.Instance.chatSenderPhotonId = photonPlayer.ID;
                    CGameFSM.Instance.chatReceived = true;
                    Debug.Log("Chat ");
                    LudoChatManager.Instance.ReceiveChatMessage(photonPlayer.ID, CGameFSM.Instance.chatIdReceived);
                }
                break;

            case "Em":
                Debug.Log(photonPlayer.ID + " - " + myPlayerId);
                // Format: Em~emojiId~targetActorId. The sender becomes emojiFromId.
                if (photonPlayer.ID != myPlayerId)
                {
                    int.TryParse(parsed_Data[1], out CGameFSM.Instance.emojiIdReceived);
                    int.TryParse(parsed_Data[2], out CGameFSM.Instance.emojiToId);
                    CGameFSM.Instance.emojiFromId = photonPlayer.ID;
                    CGameFSM.Instance.emojiReceived = true;
                    Debug.Log("ReceiveEmojiMessage");
                    LudoChatManager.Instance.ReceiveEmojiMessage(CGameFSM.Instance.emojiFromId, CGameFSM.Instance.emojiToId, CGameFSM.Instance.emojiIdReceived);
                }
                break;

            //g PlayWithFriend
            case "StPlWFnd":
                // A non-host client receiving the host's start message. It copies the player
                // count, looks up the host's bid-room tier from field 6 so both sides use the same
                // room data, and takes the match ID from field 7.
                if (photonPlayer.ID != myPlayerId)
                {
                    CGameFSM.Instance.startPlayWithFriend = true;
                    int.TryParse(parsed_Data[1], out CGameFSM.Instance.numberOfPlayersPWF);
                    int.TryParse(parsed_Data[6], out GameSettings.bidRoomDataCounter);
                    GameSettings.bidRoomData = CGameFSM.Instance.DataManager.GetRoomData(GameSettings.bidRoomDataCounter);
                    CGameFSM.Instance.matchId = parsed_Data[7];

                    Debug.Log("!!!!!!!!!!!!!!!!!!!!!!!!!!!! " + CGameFSM.Instance.matchId);

                    if (CGameFSM.Instance.numberOfPlayersPWF == 2)
                    {
                        GameSettings.m_NoOfPlayer = GameSettings.NoOfPlayer.TwoPlayer;
                    }
                    else if (CGameFSM.Instance.numberOfPlayersPWF == 3)
                    {
                        GameSettings.m_NoOfPlayer = GameSettings.NoOfPlayer.ThreePlayer;
                    }
                    else if (CGameFSM.Instance.numberOfPlayersPWF == 4)
                    {
                        GameSettings.m_NoOfPlayer = GameSettings.NoOfPlayer.FourPlayer;
                    }
                    else
                    {
                        Debug.Log("ERROR : PLAY WITH FRIEND");
                    }
                }

                break;

            //g OnlineBotGame
            case "StOnMuBot":
                // Builds one BotData per announced bot and appends it to m_lstOfBots. The list is
                // not cleared first. An avatar slot holding "none" parses to 0. Example: with one
                // bot, only _name1 and _botAvatarId1 are used and the loop runs once.
                if (photonPlayer.ID != myPlayerId)
                {
                    CGameFSM.Instance.startOnlineBotGame = true;
                    int.TryParse(parsed_Data[1], out CGameFSM.Instance.numberOfBots);
                    string _name1;
                    string _name2;
                    string _name3;
                    int _botAvatarId1 = 0;
                    int _botAvatarId2 = 0;
                    int _botAvatarId3 = 0;
                    _name1 = parsed_Data[2];
                    _name2 = parsed_Data[3];
                    _name3 = parsed_Data[4];


                    int.TryParse(parsed_Data[5], out GameSettings.bidRoomDataCounter);
                    GameSettings.bidRoomData = CGameFSM.Instance.DataManager.GetRoomData(GameSettings.bidRoomDataCounter);
                    CGameFSM.Instance.matchId = parsed_Data[6];

                    int.TryParse(parsed_Data[7], out _botAvatarId1);
                    int.TryParse(parsed_Data[8], out _botAvatarId2);
                    int.TryParse(parsed_Data[9], out _botAvatarId3);

                    for (int i = 0; i < CGameFSM.Instance.numberOfBots; i++)
                    {
                        CGameFSM.BotData _botDat = new CGameFSM.BotData();
                        if (i == 0)
                        {
                            _botDat.name = _name1;
                        }
                        if (i == 1)
                        {
                            _botDat.name = _name2;
                        }
                        if (i == 2)
                        {
                            _botDat.name = _name3;
                        }

                        if (i == 0)
                        {
                            _botDat.avatarId = _botAvatarId1;
                        }

                        if (i == 1)
                        {
                            _botDat.avatarId = _botAvatarId2;
                        }

                        if (i == 2)
                        {
                            _botDat.avatarId = _botAvatarId3;
                        }

                        CGameFSM.Instance.m_lstOfBots.Add(_botDat);
                    }


                    Debug.Log("!!!!!!!!!!!!!!!!!!!!!!!!!!!! " + CGameFSM.Instance.matchId);
                    GameSettings.m_NoOfPlayer = GameSettings.NoOfPlayer.FourPlayer;
                }
                break;

            //g GetRejoinData
            case "GetRej":
                // Another client is asking for this client's pawns. The reply is
                // Rej~requesterId~myId~p0~p1~p2~p3, with the four pawn positions from
                // GetAllPawnPositions.
                if (photonPlayer.ID != myPlayerId)
                {
                    CGameFSM.Instance.startPlayWithFriend = true;

                    int[] _allPawnValues = new int[4];
                    _allPawnValues = CGameFSM.Instance.GetAllPawnPositions(myPlayerId);

                    string sendMessage = "Rej~" + photonPlayer.ID + "~" + myPlayerId + "~" + _allPawnValues[0] + "~" + _allPawnValues[1] + "~" + _allPawnValues[2] + "~" + _allPawnValues[3];
                    turnManager.SendMove(sendMessage, false);
                }
                break;
            case "Dis":
                // Marks the sender as disconnected; IWantToLeave sends this message before a
                // deliberate leave.
                if (photonPlayer.ID != myPlayerId)
                {
                    CGameFSM.Instance.SetPlayerDisconnected(photonPlayer.ID);
                }
                break;

            //g RejoinData
            case "Rej":
                // Snapshot built by SendRejoinData: [1] dice, [2] pawn, [3] target actor, [4] turn
                // index, [5] count, [6-21] four pawns each for logical photonId 1 to 4, [22-25]
                // disconnected flags, [26-29] red-dot counts, [30] players remaining. That makes
                // 31 fields, which the guard below checks for.
                if (photonPlayer.ID != myPlayerId)
                {
                    if (parsed_Data.Length < 31)
                    {
                        break;
                    }
                    int _diceNo = 0;
                    int _pawnId = -1;
                    int.TryParse(parsed_Data[1], out _diceNo);
                    int.TryParse(parsed_Data[2], out _pawnId);
                    int _currentTurnPlayer = 0;
                    int.TryParse(parsed_Data[4], out _currentTurnPlayer);
                    // A turn index outside the seat list would later fail as a list index, so the
                    // snapshot is dropped.
                    if (_currentTurnPlayer < 0 || _currentTurnPlayer >= CGameFSM.Instance.InGameFSM.m_lstOfPlayers.Count)
                    {
                        break;
                    }

                    // Every client receives the snapshot, but only the client named in field 3
                    // applies it.
                    if (parsed_Data[3] == myPlayerId.ToString())
                    {
                        moveData.Clear();
                        CGameFSM.Instance.startPlayWithFriend = true;

                        int[] _individualPStatus = new int[4];

                        // Seat i takes pawn group i and is passed to SetPlayerAllPawnPositions as
                        // i + 1. In a two-player game only fields 6 to 13 are applied.
                        for (int i = 0; i < CGameFSM.Instance.InGameFSM.m_lstOfPlayers.Count; i++)
                        {
                            if (i == 0)
                            {
                                int.TryParse(parsed_Data[6], out _individualPStatus[0]);
                                int.TryParse(parsed_Data[7], out _individualPStatus[1]);
                                int.TryParse(parsed_Data[8], out _individualPStatus[2]);
                                int.TryParse(parsed_Data[9], out _individualPStatus[3]);
                            }
                            if (i == 1)
                            {
                                int.TryParse(parsed_Data[10], out _individualPStatus[0]);
                                int.TryParse(parsed_Data[11], out _individualPStatus[1]);
                                int.TryParse(parsed_Data[12], out _individualPStatus[2]);
                                int.TryParse(parsed_Data[13], out _individualPStatus[3]);
                            }
                            if (i == 2)
                            {
                                int.TryParse(parsed_Data[14], out _individualPStatus[0]);
                                int.TryParse(parsed_Data[15], out _individualPStatus[1]);
                                int.TryParse(parsed_Data[16], out _individualPStatus[2]);
                                int.TryParse(parsed_Data[17], out _individualPStatus[3]);
                            }
                            if (i == 3)
                            {
                                int.TryParse(parsed_Data[18], out _individualPStatus[0]);
                                int.TryParse(parsed_Data[19], out _individualPStatus[1]);
                                int.TryParse(parsed_Data[20], out _individualPStatus[2]);
                                int.TryParse(parsed_Data[21], out _individualPStatus[3]);

                            }
                            Debug.Log("Photon id Received Pawn Values " + (i + 1).ToString() + " " + _individualPStatus[0] + " " + _individualPStatus[1] + " " + _individualPStatus[2] + " " + _individualPStatus[3]);
                            CGameFSM.Instance.SetPlayerAllPawnPositions(i + 1, _individualPStatus);
                        }

                        // The turn index is replaced by the seat whose logical photonId equals the
                        // sender's actor ID; if no seat matches, the value from field 4 is kept.
                        for (int i = 0; i < CGameFSM.Instance.InGameFSM.m_lstOfPlayers.Count; i++)
                        {
                            if (CGameFSM.Instance.InGameFSM.m_lstOfPlayers[i].photonId == photonPlayer.ID)
                            {
                                _currentTurnPlayer = i;
                            }
                        }

                        CGameFSM.Instance.InGameFSM.currentTurnIndex = _currentTurnPlayer;
                        diceNo = _diceNo;
                        pawnIdToMove = _pawnId;

                        Debug.Log(parsed_Data[3] + " " + myPlayerId + "_currentTurnId " + _currentTurnPlayer + " " + diceNo + " " + pawnIdToMove);

                        // The turn state is applied after a 0.5 s LeanTween delay, after the pawn
                        // positions above. All pawns are snapped back onto their tiles, the
                        // in-game machine moves to CurrentTurn, the master-turn flags are cleared,
                        // and any rejoin in progress is ended.
                        LeanTween.delayedCall(0.5f, () =>
                        {
                            Debug.Log(parsed_Data[3] + " " + myPlayerId + "_currentTurnId " + CGameFSM.Instance.InGameFSM.currentTurnIndex);
                            CGameFSM.Instance.InGameFSM.CurrentPlayer = CGameFSM.Instance.InGameFSM.m_lstOfPlayers[CGameFSM.Instance.InGameFSM.currentTurnIndex];
                            CGameFSM.Instance.InGameFSM.m_currentTurn.currentPlayer = CGameFSM.Instance.InGameFSM.m_lstOfPlayers[CGameFSM.Instance.InGameFSM.currentTurnIndex];
                            CGameFSM.Instance.InGameFSM.m_gameplayState.currentTurnIndex = CGameFSM.Instance.InGameFSM.currentTurnIndex;

                            foreach (CPlayer player in CGameFSM.Instance.InGameFSM.m_lstOfPlayers)
                            {
                                foreach (CPawn pawn in player.m_lstOfPawn)
                                {
                                    pawn.CurrentTile.setPawnScaleAndPosition();
                                }
                            }

                            CGameFSM.Instance.InGameFSM.TransitionTo(CInGameState.StateEvents.CurrentTurn);
                            triggerTurn = true;
                            CGameFSM.Instance.moveIsOn = true;
                            CGameFSM.Instance.isThisTurnMasterTriggeredTurn = false;
                            CGameFSM.Instance.masterTriggeredTurn = false;
                            CGameFSM.Instance.photonNetworkManager.requestReceivedForMasterToTriggerTurn = false;

                            if (rejoinRoom)
                            {

                                rejoinRoom = false;
                                CGameFSM.Instance.noConnectionObj.gameObject.SetActive(false);
                                reJoinCounter = 0;
                                noInternetConnection = false;
                            }
                        });

                        // For each seat, its logical photonId n selects field 21 + n for the
                        // disconnected flag and field 25 + n for the red-dot count. The flags are
                        // "True" or "False" as written by bool.ToString. Example: a seat with
                        // photonId 3, field 24 "True" and field 28 "2" is marked disconnected, and
                        // its first two life dots turn red.
                        for (int i = 0; i < CGameFSM.Instance.InGameFSM.m_lstOfPlayers.Count; i++)
                        {
                            if (CGameFSM.Instance.InGameFSM.m_lstOfPlayers[i].photonId == 1)
                            {
                                bool _playerOff = false;
                                bool.TryParse(parsed_Data[22], out _playerOff);
                                if (!_playerOff)
                                {
                                    CGameFSM.Instance.playerDisconnected[i] = false;
                                }
                                else
                                {
                                    CGameFSM.Instance.playerDisconnected[i] = true;
                                }
                                int _redDotCount = 0;
                                int.TryParse(parsed_Data[26], out _redDotCount);
                                CGameFSM.Instance.numberOfRedDots[i] = _redDotCount;
                                // Colouring stops at the number of life dots that exist, so a
                                // count larger than lifeDot cannot index past the end.
                                for (int j = 0; j < CGameFSM.Instance.numberOfRedDots[i] && j < CGameFSM.Instance.InGameFSM.m_lstOfPlayers[i].m_myside.lifeDot.Count(); j++)
                                {
                                    CGameFSM.Instance.InGameFSM.m_lstOfPlayers[i].m_myside.lifeDot[j].GetComponent<SpriteRenderer>().materials[0].color = Color.red;
                                }
                            }
                            if (CGameFSM.Instance.InGameFSM.m_lstOfPlayers[i].photonId == 2)
                            {
                                bool _playerOff = false;
                                bool.TryParse(parsed_Data[23], out _playerOff);
                                if (!_playerOff)
                                {
                                    CGameFSM.Instance.playerDisconnected[i] = false;
                                }
                                else
                                {
                                    CGameFSM.Instance.playerDisconnected[i] = true;
                                }
                                int _redDotCount = 0;
                                int.TryParse(parsed_Data[27], out _redDotCount);
                                CGameFSM.Instance.numberOfRedDots[i] = _redDotCount;

                                for (int j = 0; j < CGameFSM.Instance.numberOfRedDots[i] && j < CGameFSM.Instance.InGameFSM.m_lstOfPlayers[i].m_myside.lifeDot.Count(); j++)
                                {
                                    CGameFSM.Instance.InGameFSM.m_lstOfPlayers[i].m_myside.lifeDot[j].GetComponent<SpriteRenderer>().materials[0].color = Color.red;
                                }
                            }
                            if (CGameFSM.Instance.InGameFSM.m_lstOfPlayers[i].photonId == 3)
                            {
                                bool _playerOff = false;
                                bool.TryParse(parsed_Data[24], out _playerOff);
                                if (!_playerOff)
                                {
                                    CGameFSM.Instance.playerDisconnected[i] = false;
                                }
                                else
                                {
                                    CGameFSM.Instance.playerDisconnected[i] = true;
                                }
                                int _redDotCount = 0;
                                int.TryParse(parsed_Data[28], out _redDotCount);
                                CGameFSM.Instance.numberOfRedDots[i] = _redDotCount;

                                for (int j = 0; j < CGameFSM.Instance.numberOfRedDots[i] && j < CGameFSM.Instance.InGameFSM.m_lstOfPlayers[i].m_myside.lifeDot.Count(); j++)
                                {
                                    CGameFSM.Instance.InGameFSM.m_lstOfPlayers[i].m_myside.lifeDot[j].GetComponent<SpriteRenderer>().materials[0].color = Color.red;
                                }
                            }
                            if (CGameFSM.Instance.InGameFSM.m_lstOfPlayers[i].photonId == 4)
                            {
                                bool _playerOff = false;
                                bool.TryParse(parsed_Data[25], out _playerOff);
                                if (!_playerOff)
                                {
                                    CGameFSM.Instance.playerDisconnected[i] = false;
                                }
                                else
                                {
                                    CGameFSM.Instance.playerDisconnected[i] = true;
                                }
                                int _redDotCount = 0;
                                int.TryParse(parsed_Data[29], out _redDotCount);
                                CGameFSM.Instance.numberOfRedDots[i] = _redDotCount;

                                for (int j = 0; j < CGameFSM.Instance.numberOfRedDots[i] && j < CGameFSM.Instance.InGameFSM.m_lstOfPlayers[i].m_myside.lifeDot.Count(); j++)
                                {
                                    CGameFSM.Instance.InGameFSM.m_lstOfPlayers[i].m_myside.lifeDot[j].GetComponent<SpriteRenderer>().materials[0].color = Color.red;
                                }
                            }
                        }

                        int.TryParse(parsed_Data[30], out CGameFSM.Instance.playersRemainingCount);
                    }
                }
                break;

        }

        Debug.Log("OnPlayerMove: " + photonPlayer + " turn: " + turn + " action: " + move);
    }

    // when a turn timed out
    public void OnTurnTimeEnds(int obj)
    {
        // Only logs; a timed-out turn does nothing else here.
        Debug.Log("OnTurnTimeEnds: Calling OnTurnCompleted");
    }

    /// <summary>
    /// Asks the master to trigger the move; only the master handles "ReqMas".
    /// </summary>
    public void SendMasterRequestToActivateMove()
    {
        string msgs = "ReqMas~";
        turnManager.SendMove(msgs, false);
        Debug.Log("Req Master To Trigger : " + msgs + " " + myPlayerId);
    }

    /// <summary>
    /// Sent by the master so other clients play a move for the actor given in _photonId; the field
    /// order matches the "MasterSentMove" parser.
    /// </summary>
    public void SendOtherPlayerMessage(int _photonId, int _diceNo, int _pawnId)
    {
        string msgs = "MasterSentMove~" + _photonId + "~" + _diceNo.ToString() + "~" + _pawnId.ToString();
        turnManager.SendMove(msgs, false);
        Debug.Log("Message : " + msgs + " " + myPlayerId);
    }

    /// <summary>
    /// Tells the others to drop this player from their connected lists while still in matchmaking.
    /// </summary>
    public void SendLeavingMatchmakingMessage()
    {
        string msgs = "leavingMM~";
        turnManager.SendMove(msgs, false);
        Debug.Log("Message : " + msgs + " " + myPlayerId);
    }

    /// <summary>
    /// Shares the local reroll count; receivers store it on this player's seat.
    /// </summary>
    public void SendRerollUsedMessage(int _reRollCount)
    {
        string sendMessage = "ReRoll~" + _reRollCount.ToString();
        turnManager.SendMove(sendMessage, false);
        Debug.Log("Reroll Message : " + sendMessage);
    }

    /// <summary>
    /// Broadcasts the local move. On the master, while reconnected players are waiting, one "Rej"
    /// snapshot is sent to each of them and the normal "Move" is not sent. Example: if actor 3 came
    /// back, SendRejoinData(dice, pawn, 3) goes out and no Move follows this time.
    /// </summary>
    public void SendMoveMessage(int _diceNo, int _pawnId)
    {
        bool rejoinOn = false;
        if (PhotonNetwork.isMasterClient && somePlayerReconnected)
        {
            rejoinOn = true;
            somePlayerReconnected = false;
            for (int i = 0; i < rejoinPlayerDataCount; i++)
            {
                SendRejoinData(_diceNo, _pawnId, rejoinPlayerPhotonId[i]);
            }
            rejoinPlayerDataCount = 0;
            rejoinPlayerPhotonId[0] = 0;
            rejoinPlayerPhotonId[0] = 0;
            rejoinPlayerPhotonId[0] = 0;
        }

        string sendMessage = "Nothing";
        if (!rejoinOn)
        {

            // GameSettings.moveDataCounter is appended as a fourth field; the "Move" parser reads
            // only fields 1 and 2.
            sendMessage = "Move~" + _diceNo.ToString() + "~" + _pawnId.ToString() + "~" + GameSettings.moveDataCounter.ToString();
            turnManager.SendMove(sendMessage, false);
        }
        Debug.Log("Message : " + sendMessage + " " + myPlayerId);
    }

    /// <summary>
    /// Counts the chat on seat 0, the local player. It then logs an analytics event named by mode
    /// and speed setting, with coins (or gems in tournaments) as tier2, and broadcasts "Ch~id".
    /// </summary>
    public void SendChatMessage(int _id)
    {
        CGameFSM.Instance.InGameFSM.m_lstOfPlayers[0].m_chatUsedCounter++;
        Dictionary<string, object> keyValuePairs = new Dictionary<string, object>();
        keyValuePairs.Add("level", CGameFSM.Instance.DataManager.m_userProfile.m_Level + 1);
        keyValuePairs.Add("tier3", _id);
        keyValuePairs.Add("context", GameSettings.m_NoOfPlayer);

        if (CGameFSM.Instance.CurrentGameMode == CGameFSM.EGameMode.MULTI_PLAYER)
        {
            keyValuePairs.Add("tier2", CGameFSM.Instance.DataManager.m_userProfile.m_Coins);
            if (!CGameFSM.Instance.speedLudoIsOn)
            {
                CGameFSM.Instance.DataManager.LogSwrveAction("action.onmu_cl.chattext", keyValuePairs);
            }
            else
            {
                CGameFSM.Instance.DataManager.LogSwrveAction("action.onmu_sl.chattext", keyValuePairs);
            }
        }
        else if (CGameFSM.Instance.CurrentGameMode == CGameFSM.EGameMode.PLAY_WITH_FRIEND)
        {
            keyValuePairs.Add("tier2", CGameFSM.Instance.DataManager.m_userProfile.m_Coins);
            if (!CGameFSM.Instance.speedLudoIsOn)
            {
                CGameFSM.Instance.DataManager.LogSwrveAction("action.pwif_cl.chattext", keyValuePairs);
            }
            else
            {
                CGameFSM.Instance.DataManager.LogSwrveAction("action.pwif_sl.chattext", keyValuePairs);
            }
        }
        else if (CGameFSM.Instance.CurrentGameMode == CGameFSM.EGameMode.TOURNAMENT)
        {
            keyValuePairs.Add("tier2", CGameFSM.Instance.DataManager.m_userProfile.m_Gems);
            if (!CGameFSM.Instance.speedLudoIsOn)
            {
                CGameFSM.Instance.DataManager.LogSwrveAction("action.tournament_cl.chattext", keyValuePairs);
            }
            else
            {
                CGameFSM.Instance.DataManager.LogSwrveAction("action.tournament_sl.chattext", keyValuePairs);
            }
        }

        string sendMessage = "Ch~" + _id.ToString();
        turnManager.SendMove(sendMessage, false);
        Debug.Log("Chat Message : " + _id);
    }

    /// <summary>
    /// Works like SendChatMessage for emojis. It adds the target's actor ID as a second field, so
    /// receivers know which player the emoji is aimed at.
    /// </summary>
    public void SendEmojiMessage(int _id, int _toPhotonId)
    {
        CGameFSM.Instance.InGameFSM.m_lstOfPlayers[0].m_emojiUsedCounter++;
        Dictionary<string, object> keyValuePairs = new Dictionary<string, object>();
        keyValuePairs.Add("level", CGameFSM.Instance.DataManager.m_userProfile.m_Level + 1);
        keyValuePairs.Add("tier3", _id);
        keyValuePairs.Add("context", GameSettings.m_NoOfPlayer);
        if (CGameFSM.Instance.CurrentGameMode == CGameFSM.EGameMode.MULTI_PLAYER)
        {
            keyValuePairs.Add("tier2", CGameFSM.Instance.DataManager.m_userProfile.m_Coins);
            if (!CGameFSM.Instance.speedLudoIsOn)
            {
                CGameFSM.Instance.DataManager.LogSwrveAction("action.onmu_cl.emoji", keyValuePairs);
            }
            else
            {
                CGameFSM.Instance.DataManager.LogSwrveAction("action.onmu_sl.emoji", keyValuePairs);
            }
        }
        else if (CGameFSM.Instance.CurrentGameMode == CGameFSM.EGameMode.PLAY_WITH_FRIEND)
        {
            keyValuePairs.Add("tier2", CGameFSM.Instance.DataManager.m_userProfile.m_Coins);
            if (!CGameFSM.Instance.speedLudoIsOn)
            {
                CGameFSM.Instance.DataManager.LogSwrveAction("action.pwif_cl.emoji", keyValuePairs);
            }
            else
            {
                CGameFSM.Instance.DataManager.LogSwrveAction("action.pwif_sl.emoji", keyValuePairs);
            }
        }
        else if (CGameFSM.Instance.CurrentGameMode == CGameFSM.EGameMode.TOURNAMENT)
        {
            keyValuePairs.Add("tier2", CGameFSM.Instance.DataManager.m_userProfile.m_Gems);
            if (!CGameFSM.Instance.speedLudoIsOn)
            {
                CGameFSM.Instance.DataManager.LogSwrveAction("action.tournament_cl.emoji", keyValuePairs);
            }
            else
            {
                CGameFSM.Instance.DataManager.LogSwrveAction("action.tournament_sl.emoji", keyValuePairs);
            }
        }

        string sendMessage = "Em~" + _id.ToString() + "~" + _toPhotonId.ToString();
        turnManager.SendMove(sendMessage, false);
        Debug.Log("Emoji Message : " + _id);
    }

    /// <summary>
    /// Lets a player roll once, using myTurn[myPlayerId - 1], so it requires an actor ID from 1 to
    /// 5. Random.Range with int bounds excludes the maximum, so the roll is 1 to 6. The "Dice"
    /// message is sent with finished set to true, which ends this player's turn on the turn
    /// manager.
    /// </summary>
    public void MakeTurn()
    {

        if (myTurn[myPlayerId - 1])
        {
            diceNo = UnityEngine.Random.Range(1, 7);

            string sendMessage = "Dice~" + diceNo.ToString();
            turnManager.SendMove(sendMessage, true);
            myTurn[myPlayerId - 1] = false;
        }
        else
        {
            Debug.Log("Not My Turn " + myPlayerId);
        }
    }
    #endregion

    #region Player Data 
    /// <summary>
    /// Logs when called before OnJoinedRoom, but still returns -1 in that case.
    /// </summary>
    public int GetMyId()
    {
        if (myPlayerId == -1)
        {
            Debug.Log("ID Not Generated");
        }
        return myPlayerId;
    }

    /// <summary>
    /// Searches the first PlayerCount entries of playerList by actor ID and returns that player's
    /// "picid" property. If nothing matches it returns the text "No ID Found", which callers have
    /// to check for.
    /// </summary>
    public string GetPlayerPicIdFromPhotonId(int _photonId)
    {
        for (int i = 0; i < PhotonNetwork.room.PlayerCount; i++)
        {
            if (PhotonNetwork.playerList[i].ID == _photonId)
            {
                ExitGames.Client.Photon.Hashtable testLocal = new ExitGames.Client.Photon.Hashtable();
                testLocal = PhotonNetwork.playerList[i].CustomProperties;
                object picId;
                testLocal.TryGetValue("picid", out picId);
                Debug.Log("GetPlayerNameFromPhotonId : PicId " + _photonId + " " + picId.ToString());
                return picId.ToString();
            }
        }
        Debug.Log("ERROR :NO PICID FOUND : PhotonId " + _photonId.ToString());
        return "No ID Found";
    }
    /// <summary>
    /// Looks up a player's "name" property by actor ID; it returns a single space when no one
    /// matches.
    /// </summary>
    public string GetPlayerNameFromPhotonId(int _photonId)
    {
        for (int i = 0; i < PhotonNetwork.room.PlayerCount; i++)
        {
            if (PhotonNetwork.playerList[i].ID == _photonId)
            {
                ExitGames.Client.Photon.Hashtable testLocal = new ExitGames.Client.Photon.Hashtable();
                testLocal = PhotonNetwork.playerList[i].CustomProperties;
                object name;
                testLocal.TryGetValue("name", out name);
                Debug.Log("GetPlayerNameFromPhotonId : Name " + _photonId + " " + name.ToString());
                return name.ToString();
            }
        }
        Debug.Log("ERROR :NO NAME FOUND");
        return " ";
    }
    /// <summary>
    /// Unlike the methods around it, the argument is an index into playerList, not an actor ID; an
    /// index of PlayerCount or more returns " ".
    /// </summary>
    public string GetPlayerName(int _playerListId)
    {
        if (PhotonNetwork.room != null)
        {
            for (int i = 0; i < PhotonNetwork.room.PlayerCount; i++)
            {
                if (i == _playerListId)
                {
                    ExitGames.Client.Photon.Hashtable testLocal = new ExitGames.Client.Photon.Hashtable();
                    testLocal = PhotonNetwork.playerList[i].CustomProperties;
                    object name;
                    testLocal.TryGetValue("name", out name);
                    return name.ToString();
                }
            }
        }

        Debug.Log("ERROR :NO NAME FOUND");
        return " ";
    }
    /// <summary>
    /// Returns the parsed "xp" of the player with this actor ID. It returns -1 when no one matches,
    /// or 0 when the value cannot be parsed.
    /// </summary>
    public int GetPlayerXP(int _photonId)
    {
        if (PhotonNetwork.room != null)
        {
            for (int i = 0; i < PhotonNetwork.room.PlayerCount; i++)
            {
                if (PhotonNetwork.playerList[i].ID == _photonId)
                {
                    ExitGames.Client.Photon.Hashtable testLocal = new ExitGames.Client.Photon.Hashtable();
                    testLocal = PhotonNetwork.playerList[i].CustomProperties;
                    object xp;
                    testLocal.TryGetValue("xp", out xp);
                    int intVal;
                    int.TryParse(xp.ToString(), out intVal);
                    return intVal;
                }
            }
        }
        Debug.Log("ERROR :NO XP FOUND");
        return -1;
    }

    /// <summary>
    /// Same lookup as GetPlayerXP but for "coins", with the same -1 and 0 results.
    /// </summary>
    public int GetPlayerCoins(int _photonId)
    {
        if (PhotonNetwork.room != null)
        {
            for (int i = 0; i < PhotonNetwork.room.PlayerCount; i++)
            {
                if (PhotonNetwork.playerList[i].ID == _photonId)
                {
                    ExitGames.Client.Photon.Hashtable testLocal = new ExitGames.Client.Photon.Hashtable();
                    testLocal = PhotonNetwork.playerList[i].CustomProperties;
                    object coins;
                    testLocal.TryGetValue("coins", out coins);
                    int intVal;
                    int.TryParse(coins.ToString(), out intVal);
                    return intVal;
                }
            }
        }
        Debug.Log("ERROR :NO COINS FOUND");
        return -1;
    }

    /// <summary>
    /// The argument is used as an index into playerList, so a value of 0 gives the first listed
    /// player, not actor 0.
    /// </summary>
    public string GetPlayerPicId(int _photonId)
    {
        if (PhotonNetwork.room != null)
        {
            for (int i = 0; i < PhotonNetwork.room.PlayerCount; i++)
            {
                if (i == _photonId)
                {
                    ExitGames.Client.Photon.Hashtable testLocal = new ExitGames.Client.Photon.Hashtable();
                    testLocal = PhotonNetwork.playerList[_photonId].CustomProperties;
                    object picId;
                    testLocal.TryGetValue("picid", out picId);
                    return picId.ToString();
                }
            }
        }
        Debug.Log("ERROR :NO PICID FOUND");
        return "No ID Found";
    }



    /// <summary>
    /// Copies each player's name and picture ID into the LB, LT, RT or RB slot for actor IDs 1 to
    /// 4. Players whose coins do not strictly exceed the bid are skipped; for example, with a bid
    /// of 500, a player with exactly 500 coins gets no slot. It requires bidRoomData and the
    /// "coins", "xp", "picid" and "name" properties to be set.
    /// </summary>
    private void SettingNameAndFBIdValues()
    {
        for (int i = 0; i < PhotonNetwork.room.PlayerCount; i++)
        {
            ExitGames.Client.Photon.Hashtable testLocal = new ExitGames.Client.Photon.Hashtable();
            testLocal = PhotonNetwork.playerList[i].CustomProperties;
            object _getCoins;
            object _getXp;
            object _getPicId;
            object _getName;
            testLocal.TryGetValue("coins", out _getCoins);
            testLocal.TryGetValue("xp", out _getXp);
            testLocal.TryGetValue("picid", out _getPicId);
            testLocal.TryGetValue("name", out _getName);

            int _temp1;
            int _temp2;
            int.TryParse(_getCoins.ToString(), out _temp1);
            int.TryParse(_getXp.ToString(), out _temp2);

            if (_temp1 > GameSettings.bidRoomData.RoomBidAmount)
            {
                if (PhotonNetwork.playerList[i].ID == 1)
                {
                    CGameFSM.Instance.playerNameLB.text = _getName.ToString();
                    CGameFSM.Instance.playerFBIDLB = _getPicId.ToString();
                }
                if (PhotonNetwork.playerList[i].ID == 2)
                {
                    CGameFSM.Instance.playerNameLT.text = _getName.ToString();
                    CGameFSM.Instance.playerFBIDLT = _getPicId.ToString();
                }
                if (PhotonNetwork.playerList[i].ID == 3)
                {
                    CGameFSM.Instance.playerNameRT.text = _getName.ToString();
                    CGameFSM.Instance.playerFBIDRT = _getPicId.ToString();
                }
                if (PhotonNetwork.playerList[i].ID == 4)
                {
                    CGameFSM.Instance.playerNameRB.text = _getName.ToString();
                    CGameFSM.Instance.playerFBIDRB = _getPicId.ToString();
                }
            }

            Debug.Log("@@@@@@@@@  Player " + PhotonNetwork.playerList[i].ID.ToString() + " " + _temp1 + " " + _temp2 + " " + _getPicId.ToString() + " " + _getName.ToString());
        }
    }

    /// <summary>
    /// During GAMEPLAY a join is treated as a reconnect, and the actor ID is stored for the
    /// master's next SendMoveMessage. Outside gameplay it updates the counts for the current mode
    /// and locks the room once it is full.
    /// </summary>
    public override void OnPhotonPlayerConnected(PhotonPlayer newPlayer)
    {
        if (CGameFSM.Instance.CurrentState.m_stateEvent == CGameState.StateEvents.GAMEPLAY)
        {
            somePlayerReconnected = true;
            // Only three slots exist, and the count is reset only by the master's SendMoveMessage.
            rejoinPlayerPhotonId[rejoinPlayerDataCount] = newPlayer.ID;
            rejoinPlayerDataCount++;
        }
        else
        {

            if (CGameFSM.Instance.CurrentGameMode == CGameFSM.EGameMode.PLAY_WITH_FRIEND)
            {
                UpdateIdList();
                // Only the master counts friend-room joiners, and only if they can afford the bid.
                // Example: with a bid of 1000, a joiner with 1200 coins raises the count from 1 to
                // 2. At 4 the room is closed and hidden.
                if (PhotonNetwork.isMasterClient)
                {
                    ExitGames.Client.Photon.Hashtable testLocal = new ExitGames.Client.Photon.Hashtable();
                    testLocal = newPlayer.CustomProperties;
                    object _coinsCheck;
                    testLocal.TryGetValue("coins", out _coinsCheck);
                    int _coinValue;
                    int.TryParse(_coinsCheck.ToString(), out _coinValue);

                    Debug.Log("Player Connected Data " + _coinValue + " " + GameSettings.bidRoomData.RoomBidAmount);

                    if (GameSettings.bidRoomData.RoomBidAmount <= _coinValue)
                    {
                        CGameFSM.Instance.numberOfPlayersPWF++;
                    }

                    if (CGameFSM.Instance.numberOfPlayersPWF >= 4)
                    {
                        PhotonNetwork.room.IsOpen = false;
                        PhotonNetwork.room.IsVisible = false;
                    }
                }
            }

            if (CGameFSM.Instance.CurrentGameMode == CGameFSM.EGameMode.MULTI_PLAYER)
            {
                ExitGames.Client.Photon.Hashtable testLocal = new ExitGames.Client.Photon.Hashtable();
                testLocal = newPlayer.CustomProperties;
                object _getName;
                object _getPicId;

                testLocal.TryGetValue("name", out _getName);
                testLocal.TryGetValue("picid", out _getPicId);

                PlayerConnectedData _tempPlayerData = new PlayerConnectedData();
                _tempPlayerData.name = _getName.ToString();
                _tempPlayerData.avatarId = _getPicId.ToString();
                _tempPlayerData.exactPhotonId = newPlayer.ID;
                // The new player is added to the connected list so matchmaking can show them
                // before the room is full.
                m_lstOfConnectedPlayers.Add(_tempPlayerData);

                UpdateIdList();
                if (PhotonNetwork.room.PlayerCount == (int)GameSettings.m_NoOfPlayer)
                {
                    CGameFSM.Instance.matchFoundStopTimer = true;
                    PhotonNetwork.room.IsOpen = false;
                    PhotonNetwork.room.IsVisible = false;
                    loadGame = true;
                    startTimer = true;
                    // Once the room is full, a player who drops out gets 10 seconds to rejoin in
                    // place of the 20 seconds set in CreatingRoom.
                    PhotonNetwork.room.PlayerTtl = 10000;
                }
                else
                {
                    Debug.Log("Waiting for another player");
                }
            }

            if (CGameFSM.Instance.CurrentGameMode == CGameFSM.EGameMode.TOURNAMENT)
            {
                UpdateIdList();
                if (PhotonNetwork.room.PlayerCount == (int)GameSettings.m_NoOfPlayer)
                {
                    CGameFSM.Instance.matchFoundStopTimer = true;
                    PhotonNetwork.room.IsOpen = false;
                    PhotonNetwork.room.IsVisible = false;
                    loadGame = true;
                    startTimer = true;
                }
                else
                {
                    Debug.Log("Tournament : Waiting for another player");
                }
            }
        }
        Debug.Log("Other player arrived " + CGameFSM.Instance.numberOfPlayersPWF + " " + newPlayer.NickName + " " + newPlayer.ID + " " + CGameFSM.Instance.CurrentState.m_stateEvent);
    }

    /// <summary>
    /// Only the master, and only during GAMEPLAY, builds the 31-field "Rej" snapshot for the actor
    /// in _oppPlayerId. Each seat's data goes into the slot named by its logical photonId 1 to 4.
    /// </summary>
    private void SendRejoinData(int _diceNo, int _pawnId, int _oppPlayerId)
    {
        Debug.Log("SendRejoinData " + CGameFSM.Instance.CurrentState.m_stateEvent + " " + PhotonNetwork.isMasterClient);
        if (CGameFSM.Instance.CurrentState.m_stateEvent == CGameState.StateEvents.GAMEPLAY && PhotonNetwork.isMasterClient)
        {
            bool _player1Off = false;
            bool _player2Off = false;
            bool _player3Off = false;
            bool _player4Off = false;
            // Seats that do not exist keep these defaults: not disconnected, 5 red dots, and pawn
            // positions of 0.
            int _reddotCountPlayer1 = 5;
            int _reddotCountPlayer2 = 5;
            int _reddotCountPlayer3 = 5;
            int _reddotCountPlayer4 = 5;

            int[] arrayA = new int[4];
            int[] arrayB = new int[4];
            int[] arrayC = new int[4];
            int[] arrayD = new int[4];
            for (int i = 0; i < CGameFSM.Instance.InGameFSM.m_lstOfPlayers.Count; i++)
            {
                if (CGameFSM.Instance.InGameFSM.m_lstOfPlayers[i].photonId == 1)
                {
                    _player1Off = CGameFSM.Instance.playerDisconnected[i];
                    _reddotCountPlayer1 = CGameFSM.Instance.numberOfRedDots[i];
                }
                if (CGameFSM.Instance.InGameFSM.m_lstOfPlayers[i].photonId == 2)
                {
                    _player2Off = CGameFSM.Instance.playerDisconnected[i];
                    _reddotCountPlayer2 = CGameFSM.Instance.numberOfRedDots[i];
                }
                if (CGameFSM.Instance.InGameFSM.m_lstOfPlayers[i].photonId == 3)
                {
                    _player3Off = CGameFSM.Instance.playerDisconnected[i];
                    _reddotCountPlayer3 = CGameFSM.Instance.numberOfRedDots[i];
                }
                if (CGameFSM.Instance.InGameFSM.m_lstOfPlayers[i].photonId == 4)
                {
                    _player4Off = CGameFSM.Instance.playerDisconnected[i];
                    _reddotCountPlayer4 = CGameFSM.Instance.numberOfRedDots[i];
                }
                // Copies currentTileIndex for pawns 0 to 3 of each seat, so every seat must hold
                // at least four pawns.
                for (int j = 0; j < 4; j++)
                {
                    if (CGameFSM.Instance.InGameFSM.m_lstOfPlayers[i].photonId == 1)
                    {
                        arrayA[j] = CGameFSM.Instance.InGameFSM.m_lstOfPlayers[i].m_lstOfPawn[j].currentTileIndex;
                    }
                    if (CGameFSM.Instance.InGameFSM.m_lstOfPlayers[i].photonId == 2)
                    {
                        arrayB[j] = CGameFSM.Instance.InGameFSM.m_lstOfPlayers[i].m_lstOfPawn[j].currentTileIndex;
                    }
                    if (CGameFSM.Instance.InGameFSM.m_lstOfPlayers[i].photonId == 3)
                    {
                        arrayC[j] = CGameFSM.Instance.InGameFSM.m_lstOfPlayers[i].m_lstOfPawn[j].currentTileIndex;
                    }
                    if (CGameFSM.Instance.InGameFSM.m_lstOfPlayers[i].photonId == 4)
                    {
                        arrayD[j] = CGameFSM.Instance.InGameFSM.m_lstOfPlayers[i].m_lstOfPawn[j].currentTileIndex;
                    }
                }
            }
            int _currentTurnPlayer = 0;
            _currentTurnPlayer = CGameFSM.Instance.InGameFSM.currentTurnIndex;
            // Fixed at 10 and written to field 5; the "Rej" parser does not read field 5.
            int currentPlayersCount = 10;
            //g SendRejoinData
            string sendMessage = "Rej~" + _diceNo.ToString() +
            "~" + _pawnId.ToString() +
            "~" + _oppPlayerId.ToString() + "~" + _currentTurnPlayer.ToString() + "~" + currentPlayersCount.ToString() +
            "~" + arrayA[0].ToString() +
            "~" + arrayA[1].ToString() +
            "~" + arrayA[2].ToString() +
            "~" + arrayA[3].ToString() +
            "~" + arrayB[0].ToString() +
            "~" + arrayB[1].ToString() +
            "~" + arrayB[2].ToString() +
            "~" + arrayB[3].ToString() +
            "~" + arrayC[0].ToString() +
            "~" + arrayC[1].ToString() +
            "~" + arrayC[2].ToString() +
            "~" + arrayC[3].ToString() +
            "~" + arrayD[0].ToString() +
            "~" + arrayD[1].ToString() +
            "~" + arrayD[2].ToString() +
            "~" + arrayD[3].ToString() +

             "~" + _player1Off.ToString() +
            "~" + _player2Off.ToString() +
            "~" + _player3Off.ToString() +
            "~" + _player4Off.ToString() +
            "~" + _reddotCountPlayer1.ToString() +
            "~" + _reddotCountPlayer2.ToString() +
            "~" + _reddotCountPlayer3.ToString() +
            "~" + _reddotCountPlayer4.ToString() +
            "~" + CGameFSM.Instance.playersRemainingCount;
            turnManager.SendMove(sendMessage, false);
        }
    }

    /// <summary>
    /// During GAMEPLAY the player is only marked as disconnected. Outside gameplay the friend-room
    /// count, the matchmaking page and the display order are updated.
    /// </summary>
    public override void OnPhotonPlayerDisconnected(PhotonPlayer otherPlayer)
    {
        if (CGameFSM.Instance.CurrentState.m_stateEvent == CGameState.StateEvents.GAMEPLAY)
        {
            Debug.Log("1 Other player disconnected! " + otherPlayer.ID + " " + CGameFSM.Instance.numberOfPlayersPWF);
            CGameFSM.Instance.SetPlayerDisconnected(otherPlayer.ID);
        }
        else
        {
            if (CGameFSM.Instance.CurrentGameMode == CGameFSM.EGameMode.PLAY_WITH_FRIEND)
            {
                object _coinsCheck;
                otherPlayer.CustomProperties.TryGetValue("coins", out _coinsCheck);
                int _coinValue;
                int.TryParse(Convert.ToString(_coinsCheck), out _coinValue);
                // On the master, the count only drops for a leaver who could afford the bid, which
                // mirrors the increment in OnPhotonPlayerConnected. Other clients always
                // decrement. Below 4, the master reopens and shows the room.
                if (!PhotonNetwork.isMasterClient || GameSettings.bidRoomData.RoomBidAmount <= _coinValue)
                {
                    CGameFSM.Instance.numberOfPlayersPWF--;
                }
                if (PhotonNetwork.isMasterClient && CGameFSM.Instance.numberOfPlayersPWF < 4)
                {
                    PhotonNetwork.room.IsOpen = true;
                    PhotonNetwork.room.IsVisible = true;
                }
            }

            if (CGameFSM.Instance.CurrentGameMode == CGameFSM.EGameMode.MULTI_PLAYER)
            {
                // Once a match or a bot game is under way, a leaver no longer affects matchmaking.
                // Otherwise loadGame is cleared and the matchmaking page is told that a player
                // left.
                if (CGameFSM.Instance.matchFoundStopTimer || CGameFSM.Instance.findingABot || CGameFSM.Instance.startOnlineBotGame)
                {
                    Debug.Log("MATCH FOUND - NOT REMOVING THE PLAYER DISCONNECTED " + CGameFSM.Instance.matchFoundStopTimer + " " + CGameFSM.Instance.findingABot + " " + CGameFSM.Instance.startOnlineBotGame);
                    return;
                }

                CGameFSM.Instance.photonNetworkManager.loadGame = false;
                RI_UIPage _tempMatchMaking;
                _tempMatchMaking = RI_UIManager.Instance.GetPagebyID(RI_UIPage.EUIPageId.MATCHMAKINGMENU_PAGE);
                CMatchMakingMenuPage _currentMatchMakingMenuPage = (CMatchMakingMenuPage)_tempMatchMaking;
                _currentMatchMakingMenuPage.InitPLayerLeft();
            }

            if (CGameFSM.Instance.CurrentGameMode == CGameFSM.EGameMode.TOURNAMENT)
            {
                // In tournaments, loadGame is cleared and the tournament matchmaking page is told,
                // with no match-found check first.
                CGameFSM.Instance.photonNetworkManager.loadGame = false;
                RI_UIPage _tempTournamentMatchMaking;
                _tempTournamentMatchMaking = RI_UIManager.Instance.GetPagebyID(RI_UIPage.EUIPageId.TOURNAMENT_MATCHMAKING_PAGE);
                CTournamentMatchMakingPage _currenttournamentMatchMakingMenuPage = (CTournamentMatchMakingPage)_tempTournamentMatchMaking;
                _currenttournamentMatchMakingMenuPage.InitPLayerLeft();
            }

            UpdateIdList();
            Debug.Log("Other player disconnected! " + otherPlayer.ID + " UmplayersPWF " + CGameFSM.Instance.numberOfPlayersPWF + " otherPlayer.UserId " + otherPlayer.UserId);
        }

    }

    /// <summary>
    /// Leaving the room during gameplay, for whatever reason, counts as a forced loss and opens the
    /// result screen.
    /// </summary>
    public override void OnLeftRoom()
    {
        Debug.Log("LeaveRoom ");

        if (CGameFSM.Instance.CurrentState.m_stateEvent == CGameState.StateEvents.GAMEPLAY)
        {
            CGameFSM.Instance.loseByForce = true;
            CGameFSM.Instance.ChangeToResult();
        }
    }

    /// <summary>
    /// Only sets noInternetConnection; the UI reacts through that flag.
    /// </summary>
    public override void OnConnectionFail(DisconnectCause cause)
    {
        Debug.Log("OnConnectionFail " + cause.ToString() + " InGameState " + CGameFSM.Instance.InGameFSM.m_currentInGameState.m_stateEvent);

        noInternetConnection = true;
    }
    /// <summary>
    /// Sets noInternetConnection and clears doNotShowPopUp on the first failure.
    /// </summary>
    void OnFailedToConnectToPhoton(DisconnectCause cause)
    {
        if (doNotShowPopUp)
        {
            doNotShowPopUp = false;
        }
        noInternetConnection = true;
        Debug.Log("OnFailedToConnectToPhoton " + cause.ToString());
    }

    /// <summary>
    /// A disconnect during gameplay logs an analytics event named by mode and speed. The tournament
    /// event uses the tournament base value and gems, where the other modes use the bid amount and
    /// coins. It also clears dontCheckForRejoin.
    /// </summary>
    void OnDisconnectedFromPhoton()
    {
        if (CGameFSM.Instance.CurrentState.m_stateEvent == CGameState.StateEvents.GAMEPLAY)
        {
            Dictionary<string, object> keyValuePairs = new Dictionary<string, object>();
            keyValuePairs.Add("level", CGameFSM.Instance.DataManager.m_userProfile.m_Level + 1);
            keyValuePairs.Add("tier3", CGameFSM.Instance.DataManager.m_userProfile.m_noOfReroll);
            keyValuePairs.Add("context", GameSettings.m_NoOfPlayer);

            if (CGameFSM.Instance.CurrentGameMode == CGameFSM.EGameMode.MULTI_PLAYER)
            {
                keyValuePairs.Add("tier4", GameSettings.bidRoomData.RoomBidAmount);
                keyValuePairs.Add("tier2", CGameFSM.Instance.DataManager.m_userProfile.m_Coins);
                if (!CGameFSM.Instance.speedLudoIsOn)
                {
                    CGameFSM.Instance.DataManager.LogSwrveAction("action.onmu_cl.disconnectedwhileplaying", keyValuePairs);
                }
                else
                {
                    CGameFSM.Instance.DataManager.LogSwrveAction("action.onmu_sl.disconnectedwhileplaying", keyValuePairs);
                }
            }
            else if (CGameFSM.Instance.CurrentGameMode == CGameFSM.EGameMode.PLAY_WITH_FRIEND)
            {
                keyValuePairs.Add("tier4", GameSettings.bidRoomData.RoomBidAmount);
                keyValuePairs.Add("tier2", CGameFSM.Instance.DataManager.m_userProfile.m_Coins);
                if (!CGameFSM.Instance.speedLudoIsOn)
                {
                    CGameFSM.Instance.DataManager.LogSwrveAction("action.pwif_cl.disconnectedwhileplaying", keyValuePairs);
                }
                else
                {
                    CGameFSM.Instance.DataManager.LogSwrveAction("action.pwif_sl.disconnectedwhileplaying", keyValuePairs);
                }
            }
            else if (CGameFSM.Instance.CurrentGameMode == CGameFSM.EGameMode.TOURNAMENT)
            {
                keyValuePairs.Add("tier4", GameSettings.tournamentData.BaseValue);
                keyValuePairs.Add("tier2", CGameFSM.Instance.DataManager.m_userProfile.m_Gems);
                if (!CGameFSM.Instance.speedLudoIsOn)
                {
                    CGameFSM.Instance.DataManager.LogSwrveAction("action.tournament_cl.disconnectedwhileplaying", keyValuePairs);
                }
                else
                {
                    CGameFSM.Instance.DataManager.LogSwrveAction("action.tournament_sl.disconnectedwhileplaying", keyValuePairs);
                }
            }
        }

        if (dontCheckForRejoin)
        {
            dontCheckForRejoin = false;
            Debug.Log("dontCheckForRejoin ");
        }

        Debug.Log("OnDisconnectedFromPhoton " + tryToAttemptRejoin + " m_stateEvent " + CGameFSM.Instance.CurrentState.m_stateEvent
         + "dontCheckForRejoin " + dontCheckForRejoin);
    }

    /// <summary>
    /// Only logs; finished turns are not handled here.
    /// </summary>
    public void OnPlayerFinished(PhotonPlayer photonPlayer, int turn, object move)
    {
        Debug.Log("OnPlayerFinished: " + photonPlayer + " turn: " + turn + " action: " + move + " ");
    }

    /// <summary>
    /// Rejoins the room named in roomName; unlike AttemptReJoinRoom, it does not reconnect first.
    /// </summary>
    public void ReJoinAttempt()
    {
        PhotonNetwork.ReJoinRoom(roomName);
    }

    /// <summary>
    /// Starts from the identity order 0..n-1 and swaps the local player's playerList index into
    /// slot 0. Example: with actor IDs [1, 2, 3] and this player at index 2, the result is [2, 1,
    /// 0]. Slots beyond the list length keep their old values.
    /// </summary>
    public void UpdateIdList()
    {
        int _temp;
        for (int i = 0; i < PhotonNetwork.playerList.Length; i++)
        {
            idListDisplay[i] = i;
            if (PhotonNetwork.playerList[i].ID == myPlayerId)
            {
                Debug.Log(" MyId " + i);
            }
        }

        if (PhotonNetwork.playerList.Length > 1)
        {
            if (PhotonNetwork.playerList[1].ID == myPlayerId)
            {
                _temp = idListDisplay[1];
                idListDisplay[1] = idListDisplay[0];
                idListDisplay[0] = _temp;
            }
        }
        if (PhotonNetwork.playerList.Length > 2)
        {
            if (PhotonNetwork.playerList[2].ID == myPlayerId)
            {
                _temp = idListDisplay[2];
                idListDisplay[2] = idListDisplay[0];
                idListDisplay[0] = _temp;
            }
        }
        if (PhotonNetwork.playerList.Length > 3)
        {
            if (PhotonNetwork.playerList[3].ID == myPlayerId)
            {
                _temp = idListDisplay[3];
                idListDisplay[3] = idListDisplay[0];
                idListDisplay[0] = _temp;
            }
        }
        Debug.Log("idListDisplay " + idListDisplay[0] + " " + idListDisplay[1] + " " + idListDisplay[2] + " " + idListDisplay[3]);
    }

    /// <summary>
    /// Sorted actor and bot IDs filled by CreateMyIds; the seat mapping reads it by position.
    /// </summary>
    public int[] sortedPhotonIds = new int[4];

    /// <summary>
    /// Seats the players. Seat 0 is always the local player; the local logical photonId is its rank
    /// in the sorted IDs plus one, and the other seats follow in rank order, wrapping around.
    /// Example with four players sorted [2, 5, 7, 9] and local actor 7: rank 2, seats get actors
    /// [7, 9, 2, 5] and photonIds [3, 4, 1, 2].
    /// </summary>
    public void CreateMyIds()
    {
        m_lstofSortedList = new List<int>();
        for (int i = 0; i < PhotonNetwork.playerList.Length; i++)
        {
            m_lstofSortedList.Add(PhotonNetwork.playerList[i].ID);
        }

        // Bot IDs start at 100, so they sort after any lower actor IDs, and every client produces
        // the same order.
        if (GameSettings.m_NoOfPlayer == GameSettings.NoOfPlayer.TwoPlayer && CGameFSM.Instance.numberOfBots == 1)
        {
            m_lstofSortedList.Add(100);
        }

        if (GameSettings.m_NoOfPlayer == GameSettings.NoOfPlayer.FourPlayer)
        {
            if (CGameFSM.Instance.numberOfBots == 1)
            {
                m_lstofSortedList.Add(100);
            }

            if (CGameFSM.Instance.numberOfBots == 2)
            {
                m_lstofSortedList.Add(100);
                m_lstofSortedList.Add(101);
            }

            if (CGameFSM.Instance.numberOfBots == 3)
            {
                m_lstofSortedList.Add(100);
                m_lstofSortedList.Add(101);
                m_lstofSortedList.Add(102);
            }
        }

        m_lstofSortedList.Sort();
        sortedPhotonIds = m_lstofSortedList.ToArray();
        Debug.Log("CreateMyIds " + (int)GameSettings.m_NoOfPlayer);
        int _myLocalId = -1;

        CGameFSM.Instance.InGameFSM.m_lstOfPlayers[0].exactPhotonId = myPlayerId;
        // sortedPhotonIds is read at every seat index, so it must hold at least as many IDs as
        // there are seats; if the local ID is not found, _myLocalId stays -1 and none of the
        // branches below runs.
        for (int i = 0; i < CGameFSM.Instance.InGameFSM.m_lstOfPlayers.Count; i++)
        {
            if (sortedPhotonIds[i] == myPlayerId)
            {
                _myLocalId = i;
            }
        }

        if (GameSettings.m_NoOfPlayer == GameSettings.NoOfPlayer.TwoPlayer)
        {
            // In two-player games the only question is whether the local player is ranked first or
            // second; the opponent gets the other ID and the other photonId.
            if (_myLocalId == 1)
            {
                CGameFSM.Instance.InGameFSM.m_lstOfPlayers[1].exactPhotonId = sortedPhotonIds[0];
                CGameFSM.Instance.InGameFSM.m_lstOfPlayers[1].photonId = 1;
                CGameFSM.Instance.InGameFSM.m_lstOfPlayers[0].photonId = 2;
            }
            else
            {
                CGameFSM.Instance.InGameFSM.m_lstOfPlayers[1].exactPhotonId = sortedPhotonIds[1];
                CGameFSM.Instance.InGameFSM.m_lstOfPlayers[1].photonId = 2;
                CGameFSM.Instance.InGameFSM.m_lstOfPlayers[0].photonId = 1;
            }
        }
        if (GameSettings.m_NoOfPlayer == GameSettings.NoOfPlayer.ThreePlayer)
        {
            if (_myLocalId == 0)
            {
                CGameFSM.Instance.InGameFSM.m_lstOfPlayers[1].exactPhotonId = sortedPhotonIds[1];
                CGameFSM.Instance.InGameFSM.m_lstOfPlayers[2].exactPhotonId = sortedPhotonIds[2];
                CGameFSM.Instance.InGameFSM.m_lstOfPlayers[0].photonId = 1;
                CGameFSM.Instance.InGameFSM.m_lstOfPlayers[1].photonId = 2;
                CGameFSM.Instance.InGameFSM.m_lstOfPlayers[2].photonId = 3;
            }
            if (_myLocalId == 1)
            {
                CGameFSM.Instance.InGameFSM.m_lstOfPlayers[1].exactPhotonId = sortedPhotonIds[2];
                CGameFSM.Instance.InGameFSM.m_lstOfPlayers[2].exactPhotonId = sortedPhotonIds[0];
                CGameFSM.Instance.InGameFSM.m_lstOfPlayers[0].photonId = 2;
                CGameFSM.Instance.InGameFSM.m_lstOfPlayers[1].photonId = 3;
                CGameFSM.Instance.InGameFSM.m_lstOfPlayers[2].photonId = 1;
            }
            if (_myLocalId == 2)
            {
                CGameFSM.Instance.InGameFSM.m_lstOfPlayers[1].exactPhotonId = sortedPhotonIds[0];
                CGameFSM.Instance.InGameFSM.m_lstOfPlayers[2].exactPhotonId = sortedPhotonIds[1];
                CGameFSM.Instance.InGameFSM.m_lstOfPlayers[0].photonId = 3;
                CGameFSM.Instance.InGameFSM.m_lstOfPlayers[1].photonId = 1;
                CGameFSM.Instance.InGameFSM.m_lstOfPlayers[2].photonId = 2;
            }
        }

        if (GameSettings.m_NoOfPlayer == GameSettings.NoOfPlayer.FourPlayer)
        {
            if (_myLocalId == 0)
            {
                CGameFSM.Instance.InGameFSM.m_lstOfPlayers[1].exactPhotonId = sortedPhotonIds[1];
                CGameFSM.Instance.InGameFSM.m_lstOfPlayers[2].exactPhotonId = sortedPhotonIds[2];
                CGameFSM.Instance.InGameFSM.m_lstOfPlayers[3].exactPhotonId = sortedPhotonIds[3];
                CGameFSM.Instance.InGameFSM.m_lstOfPlayers[0].photonId = 1;
                CGameFSM.Instance.InGameFSM.m_lstOfPlayers[1].photonId = 2;
                CGameFSM.Instance.InGameFSM.m_lstOfPlayers[2].photonId = 3;
                CGameFSM.Instance.InGameFSM.m_lstOfPlayers[3].photonId = 4;
            }
            if (_myLocalId == 1)
            {
                CGameFSM.Instance.InGameFSM.m_lstOfPlayers[1].exactPhotonId = sortedPhotonIds[2];
                CGameFSM.Instance.InGameFSM.m_lstOfPlayers[2].exactPhotonId = sortedPhotonIds[3];
                CGameFSM.Instance.InGameFSM.m_lstOfPlayers[3].exactPhotonId = sortedPhotonIds[0];
                CGameFSM.Instance.InGameFSM.m_lstOfPlayers[0].photonId = 2;
                CGameFSM.Instance.InGameFSM.m_lstOfPlayers[1].photonId = 3;
                CGameFSM.Instance.InGameFSM.m_lstOfPlayers[2].photonId = 4;
                CGameFSM.Instance.InGameFSM.m_lstOfPlayers[3].photonId = 1;
            }
            if (_myLocalId == 2)
            {
                CGameFSM.Instance.InGameFSM.m_lstOfPlayers[1].exactPhotonId = sortedPhotonIds[3];
                CGameFSM.Instance.InGameFSM.m_lstOfPlayers[2].exactPhotonId = sortedPhotonIds[0];
                CGameFSM.Instance.InGameFSM.m_lstOfPlayers[3].exactPhotonId = sortedPhotonIds[1];
                CGameFSM.Instance.InGameFSM.m_lstOfPlayers[0].photonId = 3;
                CGameFSM.Instance.InGameFSM.m_lstOfPlayers[1].photonId = 4;
                CGameFSM.Instance.InGameFSM.m_lstOfPlayers[2].photonId = 1;
                CGameFSM.Instance.InGameFSM.m_lstOfPlayers[3].photonId = 2;
            }
            if (_myLocalId == 3)
            {
                CGameFSM.Instance.InGameFSM.m_lstOfPlayers[1].exactPhotonId = sortedPhotonIds[0];
                CGameFSM.Instance.InGameFSM.m_lstOfPlayers[2].exactPhotonId = sortedPhotonIds[1];
                CGameFSM.Instance.InGameFSM.m_lstOfPlayers[3].exactPhotonId = sortedPhotonIds[2];
                CGameFSM.Instance.InGameFSM.m_lstOfPlayers[0].photonId = 4;
                CGameFSM.Instance.InGameFSM.m_lstOfPlayers[1].photonId = 1;
                CGameFSM.Instance.InGameFSM.m_lstOfPlayers[2].photonId = 2;
                CGameFSM.Instance.InGameFSM.m_lstOfPlayers[3].photonId = 3;
            }
        }

        for (int i = 0; i < CGameFSM.Instance.InGameFSM.m_lstOfPlayers.Count; i++)
        {
            Debug.Log("Player " + i + " ExactPhotonId " + CGameFSM.Instance.InGameFSM.m_lstOfPlayers[i].exactPhotonId + " photonId " + CGameFSM.Instance.InGameFSM.m_lstOfPlayers[i].exactPhotonId);
        }
    }

    #endregion

    /// <summary>
    /// Closes and hides the current room so matchmaking adds no one else; it does nothing when the
    /// client is not in a room.
    /// </summary>
    public void CloseTheRoom()
    {
        if (PhotonNetwork.room != null)
        {
            PhotonNetwork.room.IsOpen = false;
            PhotonNetwork.room.IsVisible = false;
        }
    }

}
