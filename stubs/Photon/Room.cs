// Stand-in for Photon PUN classic: RoomInfo (a room as listed by GetRoomList) and Room (the room the
// local player is in, PhotonNetwork.room, as the server told it: its players and properties).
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

    internal RoomInfo(PhotonMessage m)
    {
        name = m.Room;
        maxPlayers = (byte)m.MaxPlayers;
        playerCount = m.Actor;
        isOpen = m.IsOpen;
        isVisible = m.IsVisible;
        customProperties = PhotonClient.Decode(m.Props);
    }

    public string Name { get { return name; } }
    public byte MaxPlayers { get { return maxPlayers; } }
    public int PlayerCount { get { return playerCount; } }
    public Hashtable CustomProperties { get { return customProperties; } }
}

public class Room : RoomInfo
{
    // Active players and those who dropped out and may still rejoin (IsInactive), by actor number.
    internal readonly List<PhotonPlayer> actors = new List<PhotonPlayer>();
    internal readonly TypedLobby lobby;
    internal readonly string[] propertiesListedInLobby;
    internal int masterClientId;
    internal int turn;
    internal float turnStart;

    internal Room(PhotonMessage m) : base(m)
    {
        lobby = m.Lobby == null ? null : new TypedLobby(m.Lobby, (LobbyType)m.LobbyType);
        propertiesListedInLobby = m.Listed ?? new string[0];
        PlayerTtl = m.PlayerTtl;
        masterClientId = m.Master;
        turn = m.Turn;
    }

    public new int PlayerCount { get { return actors.Count; } }
    /// <summary>Set by a client, the flag goes to the server (and the room's other players).</summary>
    public bool IsOpen { get { return isOpen; } set { isOpen = value; PhotonClient.RoomFlagsChanged(this); } }
    public bool IsVisible { get { return isVisible; } set { isVisible = value; PhotonClient.RoomFlagsChanged(this); } }

    /// <summary>Milliseconds a player who drops out stays in the room, able to rejoin (-1: forever).</summary>
    public int PlayerTtl { get; set; }

    internal void SetFlags(bool open, bool visible)
    {
        isOpen = open;
        isVisible = visible;
    }

    internal PhotonPlayer Find(int id)
    {
        return actors.Find(p => p.ID == id);
    }
}
