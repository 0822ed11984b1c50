// Stand-in for Photon's game server (its rules, for PUN classic): the rooms by name in their
// lobbies, their players and properties, for every peer connected to it. One copy serves both ways:
// compiled into Stubs as the in-process server (one peer, PhotonClient) and linked into the server
// program stubs/PhotonCloud (peers over a local socket). Peers talk in PhotonMessage; property
// values travel as typed text (PhotonMessage.Encode). No engine types: the time is passed in.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Text.RegularExpressions;

/// <summary>An operation of a peer or an event to it; one JSON line on a socket. Unused fields stay empty.</summary>
public sealed class PhotonMessage
{
    public string Op;
    public string Room;
    public string Lobby;
    public int LobbyType;
    public string Filter;
    public int MaxPlayers;
    public int PlayerTtl;
    public bool IsOpen;
    public bool IsVisible;
    public string[] Listed;
    public Dictionary<string, string> Props;
    public Dictionary<string, string> PlayerProps;
    public int Actor;
    public int Master;
    public int Turn;
    public string UserId;
    public string Nick;
    public string Move;
    public bool Finished;
    public bool Inactive;
    public short Code;
    public string Text;
    public PhotonMessage[] Players;

    static readonly JsonSerializerOptions json = new JsonSerializerOptions { IncludeFields = true, DefaultIgnoreCondition = JsonIgnoreCondition.WhenWritingDefault };

    /// <summary>The message as its line on a socket.</summary>
    public string ToLine()
    {
        return JsonSerializer.Serialize(this, json);
    }

    public static PhotonMessage FromLine(string line)
    {
        return JsonSerializer.Deserialize<PhotonMessage>(line, json);
    }

    /// <summary>A property value as text that keeps its type: "i:5", "s:CL", ...</summary>
    public static string Encode(object value)
    {
        CultureInfo c = CultureInfo.InvariantCulture;
        if (value is int) return "i:" + ((int)value).ToString(c);
        if (value is bool) return "b:" + value;
        if (value is byte) return "y:" + ((byte)value).ToString(c);
        if (value is long) return "l:" + ((long)value).ToString(c);
        if (value is float) return "f:" + ((float)value).ToString("R", c);
        if (value is double) return "d:" + ((double)value).ToString("R", c);
        return value == null ? null : "s:" + value;
    }

    public static object Decode(string text)
    {
        if (text == null) return null;
        CultureInfo c = CultureInfo.InvariantCulture;
        string v = text.Substring(2);
        switch (text[0])
        {
            case 'i': return int.Parse(v, c);
            case 'b': return bool.Parse(v);
            case 'y': return byte.Parse(v, c);
            case 'l': return long.Parse(v, c);
            case 'f': return float.Parse(v, c);
            case 'd': return double.Parse(v, c);
            default: return v;
        }
    }
}

public sealed class PhotonRooms
{
    // Photon's error codes, sent as codeAndMsg[0] of the failure callbacks.
    const short InvalidOperation = -2;
    const short GameIdAlreadyExists = 32766;
    const short GameFull = 32765;
    const short GameClosed = 32764;
    const short NoRandomMatchFound = 32760;
    const short GameDoesNotExist = 32758;
    const short JoinFailedFoundInactiveJoiner = 32749;
    const short JoinFailedWithRejoinerNotFound = 32748;

    /// <summary>A connected client: what it is sent goes through Send.</summary>
    public sealed class Peer
    {
        public Action<PhotonMessage> Send;
        internal string UserId;
        internal ServerRoom Room;
        internal Seat Seat;
    }

    internal sealed class Seat
    {
        public int Id;
        public string Nick, UserId;
        public Dictionary<string, string> Props = new Dictionary<string, string>();
        public bool Inactive;
        public double Until;
        public Peer Peer;
    }

    internal sealed class ServerRoom
    {
        public string Name, Lobby;
        public int LobbyType, MaxPlayers, PlayerTtl, NextActor = 1, Master, Turn;
        public bool IsOpen = true, IsVisible = true;
        public Dictionary<string, string> Props = new Dictionary<string, string>();
        public string[] Listed;
        // Active players and those who dropped out and may still rejoin (Inactive), by actor number.
        public readonly List<Seat> Seats = new List<Seat>();

        public int Active { get { return Seats.FindAll(s => !s.Inactive).Count; } }
        public bool IsFull { get { return MaxPlayers != 0 && Seats.Count >= MaxPlayers; } }
        public Seat Inactive(string userId) { return Seats.Find(s => s.Inactive && userId != null && s.UserId == userId); }
    }

    internal readonly List<ServerRoom> rooms = new List<ServerRoom>();
    int idCounter;

    /// <summary>The rooms' names, in creation order.</summary>
    public string[] RoomNames { get { return rooms.ConvertAll(r => r.Name).ToArray(); } }

    public int PlayersInRooms
    {
        get
        {
            int n = 0;
            foreach (ServerRoom r in rooms) n += r.Active;
            return n;
        }
    }

    /// <summary>The visible rooms with players, as a lobby lists them: each a "listed" message with only its lobby-listed properties.</summary>
    public List<PhotonMessage> RoomList()
    {
        List<PhotonMessage> list = new List<PhotonMessage>();
        foreach (ServerRoom room in rooms)
        {
            if (!room.IsVisible || room.Active == 0) continue;
            PhotonMessage m = new PhotonMessage { Op = "listed", Room = room.Name, MaxPlayers = room.MaxPlayers, Actor = room.Seats.Count, IsOpen = room.IsOpen, IsVisible = true, Props = new Dictionary<string, string>() };
            foreach (string key in room.Listed)
                if (key != null && room.Props.ContainsKey(key)) m.Props[key] = room.Props[key];
            list.Add(m);
        }
        return list;
    }

    // ---------------------------------------------------------------- operations

    /// <summary>Answers one operation of the peer at that time (seconds on the server's clock).</summary>
    public void Handle(Peer peer, PhotonMessage m, double now)
    {
        switch (m.Op)
        {
            case "connect":
                peer.UserId = m.UserId ?? NewId();
                peer.Send(new PhotonMessage { Op = "connected", UserId = peer.UserId });
                break;
            case "create":
                if (FindRoom(m.Room) != null)
                {
                    Fail(peer, "OnPhotonCreateRoomFailed", GameIdAlreadyExists, "A game with the specified id already exist.");
                    return;
                }
                ServerRoom created = new ServerRoom
                {
                    Name = m.Room ?? NewId(), Lobby = LobbyOf(m), LobbyType = m.LobbyType,
                    MaxPlayers = m.MaxPlayers, PlayerTtl = m.PlayerTtl, Props = m.Props ?? new Dictionary<string, string>(), Listed = m.Listed ?? new string[0],
                };
                rooms.Add(created);
                Join(peer, created, created.NextActor++, m, "created");
                break;
            case "join":
            case "rejoin":
                ServerRoom room = FindRoom(m.Room);
                Seat seat = room == null ? null : room.Inactive(peer.UserId);
                if (room == null) JoinFailed(peer, GameDoesNotExist, "Game does not exist");
                else if (m.Op == "rejoin" && seat == null) JoinFailed(peer, JoinFailedWithRejoinerNotFound, "Found no inactive UserId in the room to rejoin.");
                else if (m.Op == "rejoin") { room.Seats.Remove(seat); Join(peer, room, seat.Id, m, "joined"); }
                else if (seat != null) JoinFailed(peer, JoinFailedFoundInactiveJoiner, "Found inactive UserId in the room; rejoin instead.");
                else if (!room.IsOpen) JoinFailed(peer, GameClosed, "Game closed");
                else if (room.IsFull) JoinFailed(peer, GameFull, "Game full");
                else Join(peer, room, room.NextActor++, m, "joined");
                break;
            case "random":
                JoinRandom(peer, m);
                break;
            case "leave":
                LeaveRoom(peer, false, now);
                peer.Send(new PhotonMessage { Op = "left" });
                break;
            case "setRoom":
                if (peer.Room == null) return;
                peer.Room.IsOpen = m.IsOpen;
                peer.Room.IsVisible = m.IsVisible;
                ToOthers(peer, new PhotonMessage { Op = "room", IsOpen = m.IsOpen, IsVisible = m.IsVisible });
                break;
            case "setPlayer":
                if (peer.Seat == null) return;
                Merge(peer.Seat.Props, m.PlayerProps);
                ToOthers(peer, new PhotonMessage { Op = "player", Actor = peer.Seat.Id, PlayerProps = m.PlayerProps });
                break;
            case "turn":
                if (peer.Room == null) return;
                peer.Room.Turn = m.Turn;
                ToOthers(peer, new PhotonMessage { Op = "turn", Turn = m.Turn });
                break;
            case "move":
                if (peer.Seat == null) return;
                ToOthers(peer, new PhotonMessage { Op = "move", Actor = peer.Seat.Id, Turn = m.Turn, Move = m.Move, Finished = m.Finished });
                break;
        }
    }

    /// <summary>The peer's connection is gone: a player in a room stays there as inactive if the room keeps seats (PlayerTtl).</summary>
    public void Drop(Peer peer, double now)
    {
        LeaveRoom(peer, true, now);
    }

    /// <summary>Gives up the seats whose time to rejoin is over.</summary>
    public void Tick(double now)
    {
        foreach (ServerRoom room in rooms.ToArray())
        {
            foreach (Seat seat in room.Seats.FindAll(s => s.Inactive && s.Until <= now))
            {
                room.Seats.Remove(seat);
                AfterPlayerLeft(room, seat);
            }
        }
    }

    void JoinRandom(Peer peer, PhotonMessage m)
    {
        List<KeyValuePair<string, object>> filter = null;
        bool sql = m.LobbyType == 2 && !string.IsNullOrEmpty(m.Filter);
        if (sql)
        {
            filter = ParseSqlFilter(m.Filter);
            if (filter == null)
            {
                Fail(peer, "OnPhotonRandomJoinFailed", InvalidOperation, "SQL filter not understood: " + m.Filter);
                return;
            }
        }
        string lobby = LobbyOf(m);
        foreach (ServerRoom room in rooms)
        {
            if (room.Lobby != lobby || (lobby != null && room.LobbyType != m.LobbyType) || !room.IsOpen || !room.IsVisible || room.IsFull)
            {
                continue;
            }
            // A room whose players have all dropped out has nobody to play with; one that
            // keeps this user's own seat is for rejoining.
            if (room.Active == 0 || room.Inactive(peer.UserId) != null)
            {
                continue;
            }
            if (m.MaxPlayers != 0 && room.MaxPlayers != 0 && room.MaxPlayers != m.MaxPlayers)
            {
                continue;
            }
            if (!Matches(room, m.Props, null) || (sql && !Matches(room, null, filter)))
            {
                continue;
            }
            Join(peer, room, room.NextActor++, m, "joined");
            return;
        }
        Fail(peer, "OnPhotonRandomJoinFailed", NoRandomMatchFound, "No match found");
    }

    void Fail(Peer peer, string callback, short code, string message)
    {
        peer.Send(new PhotonMessage { Op = "failed", Text = callback, Code = code, Nick = message });
    }

    void JoinFailed(Peer peer, short code, string message)
    {
        Fail(peer, "OnPhotonJoinRoomFailed", code, message);
    }

    // The peer takes that seat; it is sent the room as it is now, the others the new player.
    void Join(Peer peer, ServerRoom room, int actor, PhotonMessage m, string answer)
    {
        Seat seat = new Seat { Id = actor, Nick = m.Nick, UserId = peer.UserId, Peer = peer, Props = m.PlayerProps ?? new Dictionary<string, string>() };
        room.Seats.Add(seat);
        room.Seats.Sort((a, b) => a.Id.CompareTo(b.Id));
        if (room.Master == 0 || room.Seats.Find(s => s.Id == room.Master && !s.Inactive) == null)
        {
            room.Master = actor;
        }
        peer.Room = room;
        peer.Seat = seat;
        PhotonMessage snapshot = new PhotonMessage
        {
            Op = answer, Room = room.Name, Lobby = room.Lobby, LobbyType = room.LobbyType, MaxPlayers = room.MaxPlayers, PlayerTtl = room.PlayerTtl,
            IsOpen = room.IsOpen, IsVisible = room.IsVisible, Props = room.Props, Listed = room.Listed, Actor = actor, Master = room.Master, Turn = room.Turn,
            Players = room.Seats.ConvertAll(Describe).ToArray(),
        };
        peer.Send(snapshot);
        ToOthers(peer, new PhotonMessage { Op = "entered", Players = new[] { Describe(seat) }, Master = room.Master });
    }

    // The lobby an operation names: null for the default one.
    static string LobbyOf(PhotonMessage m)
    {
        return string.IsNullOrEmpty(m.Lobby) && m.LobbyType == 0 ? null : m.Lobby;
    }

    static PhotonMessage Describe(Seat s)
    {
        return new PhotonMessage { Actor = s.Id, Nick = s.Nick, UserId = s.UserId, PlayerProps = s.Props, Inactive = s.Inactive };
    }

    void LeaveRoom(Peer peer, bool becomeInactive, double now)
    {
        ServerRoom room = peer.Room;
        Seat seat = peer.Seat;
        peer.Room = null;
        peer.Seat = null;
        if (room == null)
        {
            return;
        }
        if (becomeInactive && room.PlayerTtl != 0)
        {
            seat.Inactive = true;
            seat.Peer = null;
            seat.Until = room.PlayerTtl < 0 ? double.MaxValue : now + room.PlayerTtl / 1000.0;
            ToAll(room, new PhotonMessage { Op = "inactive", Actor = seat.Id });
            AfterPlayerLeft(room, null);
            return;
        }
        room.Seats.Remove(seat);
        AfterPlayerLeft(room, seat);
    }

    // The others hear of a player gone; the master role passes to the lowest active actor; a room with nobody left in it is removed.
    void AfterPlayerLeft(ServerRoom room, Seat gone)
    {
        int master = room.Master;
        if (room.Seats.Find(s => s.Id == room.Master && !s.Inactive) == null)
        {
            Seat first = room.Seats.Find(s => !s.Inactive);
            room.Master = first == null ? 0 : first.Id;
        }
        if (gone != null)
        {
            ToAll(room, new PhotonMessage { Op = "gone", Actor = gone.Id });
        }
        if (room.Master != master && room.Master != 0)
        {
            ToAll(room, new PhotonMessage { Op = "master", Master = room.Master });
        }
        if (room.Seats.Count == 0)
        {
            rooms.Remove(room);
        }
    }

    static void ToAll(ServerRoom room, PhotonMessage m)
    {
        foreach (Seat s in room.Seats.ToArray())
            if (s.Peer != null) s.Peer.Send(m);
    }

    static void ToOthers(Peer peer, PhotonMessage m)
    {
        foreach (Seat s in peer.Room.Seats.ToArray())
            if (s.Peer != null && s.Peer != peer) s.Peer.Send(m);
    }

    ServerRoom FindRoom(string name)
    {
        return rooms.Find(r => r.Name == name);
    }

    // ---------------------------------------------------------------- matchmaking

    static readonly Regex andSplit = new Regex(@"\s+AND\s+", RegexOptions.IgnoreCase);
    static readonly Regex term = new Regex(@"^\s*([A-Za-z_][A-Za-z0-9_]*)\s*=\s*(""[^""]*""|'[^']*'|[-+]?[0-9]+(\.[0-9]+)?)\s*$");

    /// <summary>Parses `key = value` terms joined by AND; values are numbers or quoted strings. Null if not understood.</summary>
    static List<KeyValuePair<string, object>> ParseSqlFilter(string filter)
    {
        List<KeyValuePair<string, object>> terms = new List<KeyValuePair<string, object>>();
        foreach (string part in andSplit.Split(filter.Trim()))
        {
            Match m = term.Match(part);
            if (!m.Success)
            {
                return null;
            }
            string text = m.Groups[2].Value;
            object value;
            if (text[0] == '"' || text[0] == '\'')
            {
                value = text.Substring(1, text.Length - 2);
            }
            else
            {
                value = double.Parse(text, NumberStyles.Float, CultureInfo.InvariantCulture);
            }
            terms.Add(new KeyValuePair<string, object>(m.Groups[1].Value, value));
        }
        return terms;
    }

    // The expected properties, or the SQL terms (only the properties the room lists in the lobby are known to the lobby's SQL).
    static bool Matches(ServerRoom room, Dictionary<string, string> expected, List<KeyValuePair<string, object>> filter)
    {
        List<KeyValuePair<string, object>> wanted = filter ?? new List<KeyValuePair<string, object>>();
        if (expected != null)
        {
            foreach (KeyValuePair<string, string> pair in expected) wanted.Add(new KeyValuePair<string, object>(pair.Key, PhotonMessage.Decode(pair.Value)));
        }
        foreach (KeyValuePair<string, object> t in wanted)
        {
            string value;
            if ((filter != null && Array.IndexOf(room.Listed, t.Key) < 0)
                || !room.Props.TryGetValue(t.Key, out value)
                || !ValuesEqual(PhotonMessage.Decode(value), t.Value))
            {
                return false;
            }
        }
        return true;
    }

    static bool ValuesEqual(object a, object b)
    {
        if (a == null || b == null)
        {
            return false;
        }
        if (IsNumber(a) && IsNumber(b))
        {
            return Convert.ToDouble(a, CultureInfo.InvariantCulture) == Convert.ToDouble(b, CultureInfo.InvariantCulture);
        }
        return a.Equals(b);
    }

    static bool IsNumber(object o)
    {
        return o is byte || o is int || o is long || o is float || o is double;
    }

    // ---------------------------------------------------------------- helpers

    // A GUID-shaped id the server hands out (user ids, names of unnamed rooms); counted, so runs repeat.
    string NewId()
    {
        idCounter++;
        return "00000000-0000-4000-8000-" + idCounter.ToString("x12");
    }

    /// <summary>Photon's property update: values are set, a null value removes its key.</summary>
    internal static void Merge<TKey, TValue>(Dictionary<TKey, TValue> target, Dictionary<TKey, TValue> source)
    {
        if (source == null)
        {
            return;
        }
        foreach (KeyValuePair<TKey, TValue> pair in source)
        {
            if (pair.Value == null)
            {
                target.Remove(pair.Key);
            }
            else
            {
                target[pair.Key] = pair.Value;
            }
        }
    }
}
