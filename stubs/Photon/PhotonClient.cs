// Stand-in for Photon PUN classic: the client's connection to the game server, whose rules are
// PhotonRooms. Without the setting PHOTON_SERVER the server is in this process (one peer, each
// operation answered on a later frame, Engine.Later); with PHOTON_SERVER=localhost:<port> it is the
// program stubs/PhotonCloud, reached over a local socket (a JSON line a message, read on a thread
// and applied on the engine's frame). The client keeps the room it is in as the server tells it
// and calls PUN's callbacks by name on the live Photon.PunBehaviour objects.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using ExitGames.Client.Photon;
using UnityEngine;

internal enum PhotonClientState
{
    Disconnected,
    Connecting,
    ConnectedToMaster,
    Joining,
    Joined,
    Leaving,
}

internal static class PhotonClient
{
    internal static PhotonClientState state;
    internal static PhotonPlayer localPlayer = new PhotonPlayer(true, -1);
    internal static Room currentRoom;
    /// <summary>The in-process server (empty while the client is on a remote one).</summary>
    internal static PhotonRooms server = new PhotonRooms();

    // The connection: a peer of the in-process server, or a socket. Messages of an older one are dropped.
    sealed class Link
    {
        public PhotonRooms.Peer peer;
        public TcpClient socket;
        public StreamWriter writer;
    }

    static Link link;
    // Bumped whenever the connection drops, so a failure to connect of an older connection is dropped.
    static int session;
    static readonly ConcurrentQueue<KeyValuePair<Link, PhotonMessage>> inbox = new ConcurrentQueue<KeyValuePair<Link, PhotonMessage>>();
    static readonly Dictionary<string, MethodInfo> methodCache = new Dictionary<string, MethodInfo>();

    // ---------------------------------------------------------------- frames and reset

    internal static void Hook()
    {
        // Removing first keeps exactly one subscription, also if the engine dropped its handlers.
        Engine.Frame -= OnFrame;
        Engine.Frame += OnFrame;
        Engine.Resetting -= OnResetting;
        Engine.Resetting += OnResetting;
    }

    /// <summary>Runs the action on a later frame (Engine.Later, after this client's Frame handler), never inside the current call.</summary>
    internal static void Enqueue(Action action)
    {
        Hook();
        Engine.Later(action);
    }

    static void OnFrame()
    {
        KeyValuePair<Link, PhotonMessage> item;
        while (inbox.TryDequeue(out item))
        {
            if (item.Key != link)
            {
                continue;
            }
            if (item.Value == null)
            {
                LoseConnection(DisconnectCause.DisconnectByServerTimeout);
            }
            else
            {
                Apply(item.Value);
            }
        }
        server.Tick(Time.realtimeSinceStartup);
    }

    static void OnResetting()
    {
        Close(link);
        link = null;
        inbox.Clear();
        server = new PhotonRooms();
        currentRoom = null;
        state = PhotonClientState.Disconnected;
        session++;
        localPlayer = new PhotonPlayer(true, -1);
        PhotonNetwork.RefuseConnections = false;
        PhotonNetwork.BackgroundTimeout = 60f;
        PhotonNetwork.EnableLobbyStatistics = false;
    }

    // ---------------------------------------------------------------- callbacks

    /// <summary>Calls the named PUN callback (no argument) on every live PunBehaviour.</summary>
    internal static void Raise(string callback)
    {
        RaiseOn(callback, false, null);
    }

    /// <summary>Calls the named PUN callback with one argument (an object[] stays one argument).</summary>
    internal static void Raise(string callback, object arg)
    {
        RaiseOn(callback, true, arg);
    }

    static void RaiseOn(string callback, bool hasArg, object arg)
    {
        Photon.PunBehaviour[] targets = UnityEngine.Object.FindObjectsOfType<Photon.PunBehaviour>();
        foreach (Photon.PunBehaviour target in targets)
        {
            if (target == null)
            {
                continue;
            }
            MethodInfo method = FindCallback(target.GetType(), callback, hasArg);
            if (method == null)
            {
                continue;
            }
            ParameterInfo[] parameters = method.GetParameters();
            if (parameters.Length == 1 && arg != null && !parameters[0].ParameterType.IsInstanceOfType(arg))
            {
                continue;
            }
            object[] args = parameters.Length == 1 ? new object[] { arg } : null;
            try
            {
                method.Invoke(target, args);
            }
            catch (TargetInvocationException e)
            {
                // As in Unity, a callback's exception is logged and the others still run.
                Debug.LogException(e.InnerException);
            }
        }
    }

    // The most-derived method of that name, private ones included; one with the argument if one is sent.
    static MethodInfo FindCallback(Type type, string callback, bool hasArg)
    {
        string key = type.FullName + ":" + callback + ":" + hasArg;
        MethodInfo found;
        if (methodCache.TryGetValue(key, out found))
        {
            return found;
        }
        for (Type t = type; t != null && found == null; t = t.BaseType)
        {
            foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
            {
                int count = m.GetParameters().Length;
                if (m.Name == callback && (count == 0 || (count == 1 && hasArg)))
                {
                    found = m;
                    if (count == (hasArg ? 1 : 0))
                    {
                        break;
                    }
                }
            }
        }
        methodCache[key] = found;
        return found;
    }

    // ---------------------------------------------------------------- connection

    internal static bool Connect()
    {
        if (state != PhotonClientState.Disconnected)
        {
            return false;
        }
        state = PhotonClientState.Connecting;
        link = Open();
        if (link != null)
        {
            Send(new PhotonMessage { Op = "connect", UserId = localPlayer.UserId });
            return true;
        }
        int s = session;
        Enqueue(() =>
        {
            if (s == session && state == PhotonClientState.Connecting)
            {
                state = PhotonClientState.Disconnected;
                session++;
                Raise("OnFailedToConnectToPhoton", DisconnectCause.ExceptionOnConnect);
            }
        });
        return true;
    }

    // A peer of the in-process server, or a socket to PHOTON_SERVER; null if refused.
    static Link Open()
    {
        if (PhotonNetwork.RefuseConnections)
        {
            return null;
        }
        Link l = new Link();
        string address = Environment.GetEnvironmentVariable("PHOTON_SERVER");
        if (string.IsNullOrEmpty(address))
        {
            l.peer = new PhotonRooms.Peer { Send = m => { if (link == l) Apply(m); } };
            return l;
        }
        try
        {
            int colon = address.LastIndexOf(':');
            l.socket = new TcpClient(address.Substring(0, colon), int.Parse(address.Substring(colon + 1)));
            l.socket.NoDelay = true;
            l.writer = new StreamWriter(l.socket.GetStream()) { AutoFlush = true };
            StreamReader reader = new StreamReader(l.socket.GetStream());
            new Thread(() => Read(l, reader)) { IsBackground = true }.Start();
            return l;
        }
        catch (Exception e)
        {
            Debug.LogWarning("Photon server " + address + ": " + e.Message);
            return null;
        }
    }

    // The socket's reader thread: it only queues; a null message tells the link is gone.
    static void Read(Link l, StreamReader reader)
    {
        try
        {
            string line;
            while ((line = reader.ReadLine()) != null)
            {
                inbox.Enqueue(new KeyValuePair<Link, PhotonMessage>(l, PhotonMessage.FromLine(line)));
            }
        }
        catch (Exception)
        {
        }
        inbox.Enqueue(new KeyValuePair<Link, PhotonMessage>(l, null));
    }

    /// <summary>An operation to the server: in process it is answered on a later frame.</summary>
    internal static void Send(PhotonMessage m)
    {
        Link l = link;
        if (l == null)
        {
            return;
        }
        if (l.peer != null)
        {
            Enqueue(() => { if (link == l) server.Handle(l.peer, m, Time.realtimeSinceStartup); });
            return;
        }
        try
        {
            l.writer.WriteLine(m.ToLine());
        }
        catch (Exception)
        {
            // The reader sees the socket gone.
        }
    }

    static void Close(Link l)
    {
        if (l != null && l.socket != null)
        {
            l.socket.Close();
        }
    }

    internal static void Disconnect()
    {
        if (state == PhotonClientState.Disconnected)
        {
            return;
        }
        DropConnection();
        Enqueue(() => Raise("OnDisconnectedFromPhoton"));
    }

    internal static void LoseConnection(DisconnectCause cause)
    {
        if (state == PhotonClientState.Disconnected)
        {
            return;
        }
        bool wasConnecting = state == PhotonClientState.Connecting;
        DropConnection();
        Enqueue(() =>
        {
            if (wasConnecting)
            {
                Raise("OnFailedToConnectToPhoton", cause);
                return;
            }
            Raise("OnConnectionFail", cause);
            Raise("OnDisconnectedFromPhoton");
        });
    }

    // The client is gone at once: a player in a room stays there as inactive if the room keeps seats
    // (PlayerTtl); a remote server sees the socket closed.
    static void DropConnection()
    {
        Link l = link;
        link = null;
        if (l != null && l.peer != null)
        {
            if (state == PhotonClientState.Leaving)
            {
                server.Handle(l.peer, new PhotonMessage { Op = "leave" }, Time.realtimeSinceStartup);
            }
            server.Drop(l.peer, Time.realtimeSinceStartup);
        }
        Close(l);
        currentRoom = null;
        localPlayer.ID = -1;
        state = PhotonClientState.Disconnected;
        session++;
    }

    // ---------------------------------------------------------------- rooms

    internal static bool CreateRoom(string roomName, RoomOptions options, TypedLobby lobby)
    {
        options = options ?? new RoomOptions();
        return Operation(new PhotonMessage
        {
            Op = "create", Room = roomName, MaxPlayers = options.MaxPlayers, PlayerTtl = options.PlayerTtl,
            Props = Encode(options.CustomRoomProperties), Listed = options.CustomRoomPropertiesForLobby,
        }, lobby);
    }

    internal static bool JoinRoom(string roomName)
    {
        return Operation(new PhotonMessage { Op = "join", Room = roomName }, null);
    }

    internal static bool ReJoinRoom(string roomName)
    {
        return Operation(new PhotonMessage { Op = "rejoin", Room = roomName }, null);
    }

    internal static bool JoinRandomRoom(Hashtable expectedProperties, byte expectedMaxPlayers, TypedLobby lobby, string sqlLobbyFilter)
    {
        return Operation(new PhotonMessage { Op = "random", Props = Encode(expectedProperties), MaxPlayers = expectedMaxPlayers, Filter = sqlLobbyFilter }, lobby);
    }

    internal static bool LeaveRoom()
    {
        if (currentRoom == null || state != PhotonClientState.Joined)
        {
            return false;
        }
        state = PhotonClientState.Leaving;
        Send(new PhotonMessage { Op = "leave" });
        return true;
    }

    internal static RoomInfo[] GetRoomList()
    {
        return server.RoomList().ConvertAll(m => new RoomInfo(m)).ToArray();
    }

    internal static bool IsMasterClient
    {
        get { return currentRoom != null && currentRoom.masterClientId == localPlayer.ID; }
    }

    /// <summary>
    /// Starts a room operation (false if none can start: operations are sent from the master server
    /// only, one at a time) with the local player's properties; its answer comes on a later frame.
    /// </summary>
    static bool Operation(PhotonMessage m, TypedLobby lobby)
    {
        if (state != PhotonClientState.ConnectedToMaster)
        {
            return false;
        }
        state = PhotonClientState.Joining;
        m.Lobby = lobby == null ? null : lobby.Name;
        m.LobbyType = lobby == null ? 0 : (int)lobby.Type;
        m.Nick = localPlayer.NickName;
        m.PlayerProps = Encode(localPlayer.CustomProperties);
        Send(m);
        return true;
    }

    internal static void RoomFlagsChanged(Room room)
    {
        if (room == currentRoom)
        {
            Send(new PhotonMessage { Op = "setRoom", IsOpen = room.IsOpen, IsVisible = room.IsVisible });
        }
    }

    internal static void PlayerPropertiesChanged(Hashtable properties)
    {
        if (currentRoom != null)
        {
            Send(new PhotonMessage { Op = "setPlayer", PlayerProps = Encode(properties) });
        }
    }

    // ---------------------------------------------------------------- the server's answers and events

    static void Apply(PhotonMessage m)
    {
        switch (m.Op)
        {
            case "connected":
                if (state == PhotonClientState.Connecting)
                {
                    localPlayer.UserId = m.UserId;
                    state = PhotonClientState.ConnectedToMaster;
                    Raise("OnConnectedToMaster");
                }
                return;
            case "failed":
                if (state == PhotonClientState.Joining)
                {
                    state = PhotonClientState.ConnectedToMaster;
                    Raise(m.Text, new object[] { m.Code, m.Nick });
                }
                return;
            case "created":
            case "joined":
                if (state != PhotonClientState.Joining)
                {
                    return;
                }
                currentRoom = new Room(m);
                foreach (PhotonMessage p in m.Players)
                {
                    currentRoom.actors.Add(p.Actor == m.Actor ? localPlayer : Player(p));
                }
                localPlayer.ID = m.Actor;
                state = PhotonClientState.Joined;
                if (m.Op == "created")
                {
                    Raise("OnCreatedRoom");
                }
                Raise("OnJoinedRoom");
                return;
            case "left":
                if (state == PhotonClientState.Leaving)
                {
                    currentRoom = null;
                    localPlayer.ID = -1;
                    state = PhotonClientState.ConnectedToMaster;
                    Raise("OnLeftRoom");
                    // PUN goes back to the master server after leaving (no lobby: autoJoinLobby is off).
                    Raise("OnConnectedToMaster");
                }
                return;
        }
        Room room = currentRoom;
        if (room == null)
        {
            return;
        }
        PhotonPlayer other = room.Find(m.Actor);
        switch (m.Op)
        {
            case "entered":
                PhotonPlayer joined = Player(m.Players[0]);
                room.actors.RemoveAll(p => p.ID == joined.ID);
                room.actors.Add(joined);
                room.actors.Sort((a, b) => a.ID.CompareTo(b.ID));
                room.masterClientId = m.Master;
                Raise("OnPhotonPlayerConnected", joined);
                break;
            case "inactive":
                if (other != null)
                {
                    other.IsInactive = true;
                    Raise("OnPhotonPlayerActivityChanged", other);
                }
                break;
            case "gone":
                if (other != null)
                {
                    room.actors.Remove(other);
                    Raise("OnPhotonPlayerDisconnected", other);
                }
                break;
            case "master":
                room.masterClientId = m.Master;
                Raise("OnMasterClientSwitched", room.Find(m.Master));
                break;
            case "room":
                room.SetFlags(m.IsOpen, m.IsVisible);
                break;
            case "player":
                if (other != null)
                {
                    PhotonRooms.Merge(other.CustomProperties, Decode(m.PlayerProps));
                }
                break;
            case "turn":
            case "move":
                foreach (PunTurnManager manager in UnityEngine.Object.FindObjectsOfType<PunTurnManager>())
                {
                    manager.Received(m.Op == "turn", other ?? new PhotonPlayer(false, m.Actor), m.Turn, PhotonMessage.Decode(m.Move), m.Finished);
                }
                break;
        }
    }

    static PhotonPlayer Player(PhotonMessage p)
    {
        PhotonPlayer player = new PhotonPlayer(false, p.Actor);
        player.NickName = p.Nick ?? "";
        player.UserId = p.UserId;
        player.IsInactive = p.Inactive;
        PhotonRooms.Merge(player.CustomProperties, Decode(p.PlayerProps));
        return player;
    }

    // ---------------------------------------------------------------- properties

    internal static Dictionary<string, string> Encode(Hashtable table)
    {
        if (table == null)
        {
            return null;
        }
        Dictionary<string, string> d = new Dictionary<string, string>();
        foreach (KeyValuePair<object, object> pair in table)
        {
            d[pair.Key.ToString()] = PhotonMessage.Encode(pair.Value);
        }
        return d;
    }

    internal static Hashtable Decode(Dictionary<string, string> d)
    {
        Hashtable table = new Hashtable();
        if (d != null)
        {
            foreach (KeyValuePair<string, string> pair in d)
            {
                table[pair.Key] = PhotonMessage.Decode(pair.Value);
            }
        }
        return table;
    }
}
