// Stand-in for Photon PUN classic: the static client API. Operations are answered on a later frame
// by the game server (PhotonClient: in process, or the shared one named by PHOTON_SERVER), through
// PUN's callbacks. Besides PUN's members it offers three for tests: RefuseConnections,
// SimulateConnectionLoss() and ServerRooms.
using ExitGames.Client.Photon;

public static class PhotonNetwork
{
    static PhotonNetwork()
    {
        // Listen to the engine's frames and reset from the first use on.
        PhotonClient.Hook();
    }

    // Plain settings the game writes; nothing in this stand-in depends on them.
    public static float BackgroundTimeout = 60f;
    public static bool EnableLobbyStatistics;

    /// <summary>Test switch: while true, ConnectUsingSettings fails with OnFailedToConnectToPhoton (no internet). Cleared by Engine.Reset.</summary>
    public static bool RefuseConnections;

    /// <summary>Test call: the connection drops now (a shared server sees its socket closed). A player in a room stays there as inactive for the room's PlayerTtl (so ReJoinRoom works); OnConnectionFail and OnDisconnectedFromPhoton follow on a later frame.</summary>
    public static void SimulateConnectionLoss(DisconnectCause cause = DisconnectCause.DisconnectByClientTimeout)
    {
        PhotonClient.LoseConnection(cause);
    }

    /// <summary>Test access: the names of the rooms the in-process server holds now, in creation order.</summary>
    public static string[] ServerRooms
    {
        get { return PhotonClient.server.RoomNames; }
    }

    /// <summary>Connects to the master server; OnConnectedToMaster follows on a later frame. False (and no callback) unless disconnected.</summary>
    public static bool ConnectUsingSettings(string gameVersion)
    {
        return PhotonClient.Connect();
    }

    public static void Disconnect()
    {
        PhotonClient.Disconnect();
    }

    public static bool connected
    {
        get
        {
            PhotonClientState s = PhotonClient.state;
            return s != PhotonClientState.Disconnected && s != PhotonClientState.Connecting;
        }
    }

    /// <summary>True on the master server or in a room, when no operation is under way.</summary>
    public static bool connectedAndReady
    {
        get
        {
            PhotonClientState s = PhotonClient.state;
            return s == PhotonClientState.ConnectedToMaster || s == PhotonClientState.Joined;
        }
    }

    public static bool CreateRoom(string roomName, RoomOptions roomOptions, TypedLobby typedLobby)
    {
        return PhotonClient.CreateRoom(roomName, roomOptions, typedLobby);
    }

    public static bool JoinRoom(string roomName)
    {
        return PhotonClient.JoinRoom(roomName);
    }

    public static bool ReJoinRoom(string roomName)
    {
        return PhotonClient.ReJoinRoom(roomName);
    }

    /// <summary>Joins the first open, visible room of that lobby that has room and matches the expected properties and, in an SQL lobby, the filter.</summary>
    public static bool JoinRandomRoom(Hashtable expectedCustomRoomProperties, byte expectedMaxPlayers, MatchmakingMode matchingType, TypedLobby typedLobby, string sqlLobbyFilter)
    {
        return PhotonClient.JoinRandomRoom(expectedCustomRoomProperties, expectedMaxPlayers, typedLobby, sqlLobbyFilter);
    }

    public static bool LeaveRoom()
    {
        return PhotonClient.LeaveRoom();
    }

    /// <summary>The visible rooms, as a lobby lists them (only their lobby-listed properties).</summary>
    public static RoomInfo[] GetRoomList()
    {
        return PhotonClient.GetRoomList();
    }

    /// <summary>The room the local player is in, or null.</summary>
    public static Room room
    {
        get { return PhotonClient.currentRoom; }
    }

    /// <summary>The local player, never null.</summary>
    public static PhotonPlayer player
    {
        get { return PhotonClient.localPlayer; }
    }

    /// <summary>The players of the current room by actor number (the local one included); outside a room, the local player alone.</summary>
    public static PhotonPlayer[] playerList
    {
        get
        {
            if (PhotonClient.currentRoom == null)
            {
                return new PhotonPlayer[] { PhotonClient.localPlayer };
            }
            return PhotonClient.currentRoom.actors.ToArray();
        }
    }

    public static bool isMasterClient
    {
        get { return PhotonClient.IsMasterClient; }
    }

    public static int countOfRooms
    {
        get { return PhotonClient.server.RoomNames.Length; }
    }

    public static int countOfPlayersInRooms
    {
        get
        {
            return PhotonClient.server.PlayersInRooms;
        }
    }

    public static int countOfPlayersOnMaster
    {
        get { return connected && PhotonClient.currentRoom == null ? 1 : 0; }
    }

    public static int countOfPlayers
    {
        get { return countOfPlayersInRooms + countOfPlayersOnMaster; }
    }
}
