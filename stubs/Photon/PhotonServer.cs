// Stand-in for Photon PUN classic (in-process server for one client): the server and the client's
// connection in one. It holds the rooms by name, each in its lobby, answers the client's
// operations on a later frame (Engine.Later) and calls PUN's callbacks by
// name on the live Photon.PunBehaviour objects. Nobody else ever connects.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Text.RegularExpressions;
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

internal static class PhotonServer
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

    internal static PhotonClientState state;
    internal static PhotonPlayer localPlayer = new PhotonPlayer(true, -1);
    internal static Room currentRoom;
    internal static readonly List<Room> rooms = new List<Room>();

    // Bumped whenever the connection drops, so answers to operations of an older connection are dropped.
    static int session;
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

    /// <summary>Runs the action on a later frame (Engine.Later, after this server's Frame handler), never inside the current call.</summary>
    internal static void Enqueue(Action action)
    {
        Hook();
        Engine.Later(action);
    }

    static void OnFrame()
    {
        DropExpiredSeats();
    }

    static void OnResetting()
    {
        rooms.Clear();
        currentRoom = null;
        state = PhotonClientState.Disconnected;
        session++;
        localPlayer = new PhotonPlayer(true, -1);
        idCounter = 0;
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
        int s = session;
        Enqueue(() =>
        {
            if (s != session || state != PhotonClientState.Connecting)
            {
                return;
            }
            if (PhotonNetwork.RefuseConnections)
            {
                state = PhotonClientState.Disconnected;
                session++;
                Raise("OnFailedToConnectToPhoton", DisconnectCause.ExceptionOnConnect);
                return;
            }
            if (localPlayer.UserId == null)
            {
                localPlayer.UserId = NewId();
            }
            state = PhotonClientState.ConnectedToMaster;
            Raise("OnConnectedToMaster");
        });
        return true;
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

    // The client is gone at once: a player in a room stays there as inactive if the room keeps seats (PlayerTtl).
    static void DropConnection()
    {
        LeaveCurrentRoom(state != PhotonClientState.Leaving);
        state = PhotonClientState.Disconnected;
        session++;
    }

    // ---------------------------------------------------------------- rooms

    internal static bool CreateRoom(string roomName, RoomOptions options, TypedLobby lobby)
    {
        return Operation(() =>
        {
            string name = roomName ?? NewId();
            if (FindRoom(name) != null)
            {
                Fail("OnPhotonCreateRoomFailed", GameIdAlreadyExists, "A game with the specified id already exist.");
                return;
            }
            Room room = new Room(name, options, IsDefault(lobby) ? null : lobby);
            rooms.Add(room);
            Enter(room, room.nextActorNumber++);
            Raise("OnCreatedRoom");
            Raise("OnJoinedRoom");
        });
    }

    internal static bool JoinRoom(string roomName)
    {
        return Operation(() =>
        {
            Room room = RoomToJoin(roomName);
            if (room == null)
            {
                return;
            }
            if (room.FindInactive(localPlayer.UserId) != null)
            {
                JoinFailed(JoinFailedFoundInactiveJoiner, "Found inactive UserId in the room; rejoin instead.");
            }
            else if (!room.IsOpen)
            {
                JoinFailed(GameClosed, "Game closed");
            }
            else if (IsFull(room))
            {
                JoinFailed(GameFull, "Game full");
            }
            else
            {
                Join(room, room.nextActorNumber++);
            }
        });
    }

    internal static bool ReJoinRoom(string roomName)
    {
        return Operation(() =>
        {
            Room room = RoomToJoin(roomName);
            if (room == null)
            {
                return;
            }
            PhotonPlayer seat = room.FindInactive(localPlayer.UserId);
            if (seat == null)
            {
                JoinFailed(JoinFailedWithRejoinerNotFound, "Found no inactive UserId in the room to rejoin.");
                return;
            }
            room.actors.Remove(seat);
            Join(room, seat.ID);
        });
    }

    internal static bool JoinRandomRoom(Hashtable expectedProperties, byte expectedMaxPlayers, TypedLobby lobby, string sqlLobbyFilter)
    {
        return Operation(() =>
        {
            List<KeyValuePair<string, object>> filter = null;
            bool sql = lobby != null && lobby.Type == LobbyType.SqlLobby && !string.IsNullOrEmpty(sqlLobbyFilter);
            if (sql)
            {
                filter = ParseSqlFilter(sqlLobbyFilter);
                if (filter == null)
                {
                    Fail("OnPhotonRandomJoinFailed", InvalidOperation, "SQL filter not understood: " + sqlLobbyFilter);
                    return;
                }
            }
            foreach (Room room in rooms)
            {
                if (!SameLobby(room.lobby, lobby) || !room.IsOpen || !room.IsVisible || IsFull(room))
                {
                    continue;
                }
                // A room whose players have all dropped out has nobody to play with; one that
                // keeps this user's own seat is for rejoining.
                if (room.ActivePlayerCount == 0 || room.FindInactive(localPlayer.UserId) != null)
                {
                    continue;
                }
                if (expectedMaxPlayers != 0 && room.MaxPlayers != 0 && room.MaxPlayers != expectedMaxPlayers)
                {
                    continue;
                }
                if (!MatchesExpected(room, expectedProperties) || (sql && !MatchesFilter(room, filter)))
                {
                    continue;
                }
                Join(room, room.nextActorNumber++);
                return;
            }
            Fail("OnPhotonRandomJoinFailed", NoRandomMatchFound, "No match found");
        });
    }

    internal static bool LeaveRoom()
    {
        if (currentRoom == null || state != PhotonClientState.Joined)
        {
            return false;
        }
        state = PhotonClientState.Leaving;
        int s = session;
        Enqueue(() =>
        {
            if (s != session || state != PhotonClientState.Leaving)
            {
                return;
            }
            LeaveCurrentRoom(false);
            state = PhotonClientState.ConnectedToMaster;
            Raise("OnLeftRoom");
            // PUN goes back to the master server after leaving (no lobby: autoJoinLobby is off).
            Raise("OnConnectedToMaster");
        });
        return true;
    }

    internal static RoomInfo[] GetRoomList()
    {
        List<RoomInfo> list = new List<RoomInfo>();
        foreach (Room room in rooms)
        {
            if (room.IsVisible && room.ActivePlayerCount > 0)
            {
                list.Add(room.ToRoomInfo());
            }
        }
        return list.ToArray();
    }

    internal static bool IsMasterClient
    {
        get { return currentRoom != null && currentRoom.masterClientId == localPlayer.ID; }
    }

    /// <summary>
    /// Starts a room operation (false if none can start: operations are sent from the master server
    /// only, one at a time); its answer runs on a later frame, unless the connection dropped meanwhile.
    /// </summary>
    static bool Operation(Action answer)
    {
        if (state != PhotonClientState.ConnectedToMaster)
        {
            return false;
        }
        state = PhotonClientState.Joining;
        int s = session;
        Enqueue(() =>
        {
            if (s == session && state == PhotonClientState.Joining)
            {
                answer();
            }
        });
        return true;
    }

    static void Fail(string callback, short code, string message)
    {
        state = PhotonClientState.ConnectedToMaster;
        Raise(callback, new object[] { code, message });
    }

    static void JoinFailed(short code, string message)
    {
        Fail("OnPhotonJoinRoomFailed", code, message);
    }

    /// <summary>The room of that name, or null after failing the join (no such game).</summary>
    static Room RoomToJoin(string roomName)
    {
        Room room = FindRoom(roomName);
        if (room == null)
        {
            JoinFailed(GameDoesNotExist, "Game does not exist");
        }
        return room;
    }

    static void Join(Room room, int actorNumber)
    {
        Enter(room, actorNumber);
        Raise("OnJoinedRoom");
    }

    static void Enter(Room room, int actorNumber)
    {
        localPlayer.ID = actorNumber;
        localPlayer.IsInactive = false;
        room.actors.Add(localPlayer);
        room.actors.Sort((a, b) => a.ID.CompareTo(b.ID));
        if (room.masterClientId == 0 || FindActive(room, room.masterClientId) == null)
        {
            room.masterClientId = actorNumber;
        }
        currentRoom = room;
        state = PhotonClientState.Joined;
    }

    static void LeaveCurrentRoom(bool becomeInactive)
    {
        Room room = currentRoom;
        if (room == null)
        {
            return;
        }
        room.actors.Remove(localPlayer);
        if (becomeInactive && room.PlayerTtl != 0)
        {
            float until = room.PlayerTtl < 0 ? float.MaxValue : Time.realtimeSinceStartup + room.PlayerTtl / 1000f;
            room.actors.Add(localPlayer.InactiveCopy(until));
            room.actors.Sort((a, b) => a.ID.CompareTo(b.ID));
        }
        localPlayer.ID = -1;
        currentRoom = null;
        AfterPlayerLeft(room);
    }

    // The master role passes to the lowest active actor; a room with nobody left in it is removed.
    static void AfterPlayerLeft(Room room)
    {
        if (FindActive(room, room.masterClientId) == null)
        {
            room.masterClientId = 0;
            foreach (PhotonPlayer p in room.actors)
            {
                if (!p.IsInactive)
                {
                    room.masterClientId = p.ID;
                    break;
                }
            }
        }
        if (room.actors.Count == 0)
        {
            rooms.Remove(room);
        }
    }

    static void DropExpiredSeats()
    {
        float now = Time.realtimeSinceStartup;
        foreach (Room room in rooms.ToArray())
        {
            int removed = room.actors.RemoveAll(p => p.IsInactive && p.inactiveUntil <= now);
            if (removed > 0)
            {
                AfterPlayerLeft(room);
            }
        }
    }

    static PhotonPlayer FindActive(Room room, int id)
    {
        foreach (PhotonPlayer p in room.actors)
        {
            if (p.ID == id && !p.IsInactive)
            {
                return p;
            }
        }
        return null;
    }

    internal static Room FindRoom(string roomName)
    {
        foreach (Room room in rooms)
        {
            if (room.Name == roomName)
            {
                return room;
            }
        }
        return null;
    }

    static bool IsFull(Room room)
    {
        return room.MaxPlayers != 0 && room.PlayerCount >= room.MaxPlayers;
    }

    static bool IsDefault(TypedLobby lobby)
    {
        return lobby == null || (string.IsNullOrEmpty(lobby.Name) && lobby.Type == LobbyType.Default);
    }

    static bool SameLobby(TypedLobby a, TypedLobby b)
    {
        if (IsDefault(a) || IsDefault(b))
        {
            return IsDefault(a) && IsDefault(b);
        }
        return a.Name == b.Name && a.Type == b.Type;
    }

    // ---------------------------------------------------------------- matchmaking

    static bool MatchesExpected(Room room, Hashtable expected)
    {
        if (expected == null)
        {
            return true;
        }
        foreach (KeyValuePair<object, object> pair in expected)
        {
            object value;
            if (!room.CustomProperties.TryGetValue(pair.Key, out value) || !ValuesEqual(value, pair.Value))
            {
                return false;
            }
        }
        return true;
    }

    static readonly Regex andSplit = new Regex(@"\s+AND\s+", RegexOptions.IgnoreCase);
    static readonly Regex term = new Regex(@"^\s*([A-Za-z_][A-Za-z0-9_]*)\s*=\s*(""[^""]*""|'[^']*'|[-+]?[0-9]+(\.[0-9]+)?)\s*$");

    /// <summary>Parses `key = value` terms joined by AND; values are numbers or quoted strings. Null if not understood.</summary>
    internal static List<KeyValuePair<string, object>> ParseSqlFilter(string filter)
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

    // Only the properties the room lists in the lobby are known to the lobby's SQL.
    static bool MatchesFilter(Room room, List<KeyValuePair<string, object>> filter)
    {
        foreach (KeyValuePair<string, object> t in filter)
        {
            object value;
            if (Array.IndexOf(room.propertiesListedInLobby, t.Key) < 0
                || !room.CustomProperties.TryGetValue(t.Key, out value)
                || !ValuesEqual(value, t.Value))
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
        return o is byte || o is sbyte || o is short || o is ushort || o is int || o is uint
            || o is long || o is ulong || o is float || o is double || o is decimal;
    }

    // ---------------------------------------------------------------- helpers

    static int idCounter;

    // A GUID-shaped id the server hands out (user ids, names of unnamed rooms); counted, so runs repeat.
    static string NewId()
    {
        idCounter++;
        return "00000000-0000-4000-8000-" + idCounter.ToString("x12");
    }

    /// <summary>Photon's property update: values are set, a null value removes its key.</summary>
    internal static void Merge(Hashtable target, Hashtable source)
    {
        if (source == null)
        {
            return;
        }
        foreach (KeyValuePair<object, object> pair in source)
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
