// Stand-in for Photon PUN classic (in-process server for one client): RoomInfo (a room as listed
// by GetRoomList) and Room (a room held by the server; PhotonNetwork.room is the one the local
// player is in).
using System.Collections.Generic;
using ExitGames.Client.Photon;

public class RoomInfo
{
    protected string name;
    protected byte maxPlayers;
    protected int playerCount;
    protected bool isOpen = true;
    protected bool isVisible = true;
    protected Hashtable customProperties = new Hashtable();

    internal RoomInfo()
    {
    }

    public string Name { get { return name; } }
    public byte MaxPlayers { get { return maxPlayers; } }
    public int PlayerCount { get { return playerCount; } }
    public Hashtable CustomProperties { get { return customProperties; } }

    internal void Fill(Room room)
    {
        name = room.Name;
        maxPlayers = room.MaxPlayers;
        playerCount = room.PlayerCount;
        isOpen = room.IsOpen;
        isVisible = room.IsVisible;
        customProperties = new Hashtable();
        foreach (string key in room.propertiesListedInLobby)
        {
            object value;
            if (key != null && room.CustomProperties.TryGetValue(key, out value))
            {
                customProperties[key] = value;
            }
        }
    }
}

public class Room : RoomInfo
{
    // Active players and those who dropped out and may still rejoin (IsInactive), by actor number.
    internal readonly List<PhotonPlayer> actors = new List<PhotonPlayer>();
    internal readonly TypedLobby lobby;
    internal readonly string[] propertiesListedInLobby;
    internal int nextActorNumber = 1;
    internal int masterClientId;
    internal int turn;
    internal float turnStart;

    internal Room(string roomName, RoomOptions options, TypedLobby typedLobby)
    {
        name = roomName;
        lobby = typedLobby;
        if (options == null)
        {
            options = new RoomOptions();
        }
        maxPlayers = options.MaxPlayers;
        PlayerTtl = options.PlayerTtl;
        PhotonServer.Merge(customProperties, options.CustomRoomProperties);
        propertiesListedInLobby = options.CustomRoomPropertiesForLobby ?? new string[0];
    }

    public new int PlayerCount { get { return actors.Count; } }
    public bool IsOpen { get { return isOpen; } set { isOpen = value; } }
    public bool IsVisible { get { return isVisible; } set { isVisible = value; } }

    /// <summary>Milliseconds a player who drops out stays in the room, able to rejoin (-1: forever).</summary>
    public int PlayerTtl { get; set; }

    internal int ActivePlayerCount
    {
        get
        {
            int n = 0;
            foreach (PhotonPlayer p in actors)
            {
                if (!p.IsInactive)
                {
                    n++;
                }
            }
            return n;
        }
    }

    internal PhotonPlayer FindInactive(string userId)
    {
        foreach (PhotonPlayer p in actors)
        {
            if (p.IsInactive && userId != null && p.UserId == userId)
            {
                return p;
            }
        }
        return null;
    }

    /// <summary>What a lobby shows of this room: its counts and only the properties listed in the lobby.</summary>
    internal RoomInfo ToRoomInfo()
    {
        RoomInfo info = new RoomInfo();
        info.Fill(this);
        return info;
    }
}
