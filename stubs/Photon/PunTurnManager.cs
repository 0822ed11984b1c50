// Stand-in for Photon PUN classic (in-process server for one client): the turn manager component
// and its listener. SendMove hands the move to the sender's own listener at once (PUN calls it
// locally, since the server does not echo events to their sender) and to every other client in
// the room; this server has no other client, so nobody else receives it.
using System.Collections.Generic;
using UnityEngine;

public interface IPunTurnManagerCallbacks
{
    void OnTurnBegins(int turn);
    void OnTurnCompleted(int turn);
    void OnPlayerMove(PhotonPlayer player, int turn, object move);
    void OnPlayerFinished(PhotonPlayer player, int turn, object move);
    void OnTurnTimeEnds(int turn);
}

public class PunTurnManager : MonoBehaviour
{
    public float TurnDuration = 20f;
    public IPunTurnManagerCallbacks TurnManagerListener;

    readonly HashSet<int> finishedPlayers = new HashSet<int>();
    bool isOverCallProcessed;

    /// <summary>The room's turn number (0 until BeginTurn; 0 outside a room).</summary>
    public int Turn
    {
        get { return PhotonNetwork.room != null ? PhotonNetwork.room.turn : 0; }
    }

    /// <summary>Starts the next turn: the room's turn number goes up and, on a later frame, every client's listener gets OnTurnBegins.</summary>
    public void BeginTurn()
    {
        Room room = PhotonNetwork.room;
        if (room == null)
        {
            return;
        }
        room.turn++;
        room.turnStart = Time.time;
        int turn = room.turn;
        PhotonServer.Enqueue(() =>
        {
            if (this == null)
            {
                return;
            }
            isOverCallProcessed = false;
            finishedPlayers.Clear();
            if (TurnManagerListener != null)
            {
                TurnManagerListener.OnTurnBegins(turn);
            }
        });
    }

    /// <summary>
    /// Sends a move of this turn. finished=true ends the player's turn: the listeners get
    /// OnPlayerFinished instead of OnPlayerMove (and OnTurnCompleted once every player in the room
    /// has finished), and further moves in this turn are refused.
    /// </summary>
    public void SendMove(object move, bool finished)
    {
        PhotonPlayer sender = PhotonNetwork.player;
        if (finishedPlayers.Contains(sender.ID))
        {
            Debug.LogWarning("Can't SendMove. Turn is finished by this player.");
            return;
        }

        int turn = Turn;
        if (TurnManagerListener == null)
        {
            return;
        }
        if (!finished)
        {
            TurnManagerListener.OnPlayerMove(sender, turn, move);
            return;
        }

        finishedPlayers.Add(sender.ID);
        TurnManagerListener.OnPlayerFinished(sender, turn, move);
        Room room = PhotonNetwork.room;
        if (room != null && turn > 0 && finishedPlayers.Count == room.PlayerCount)
        {
            TurnManagerListener.OnTurnCompleted(turn);
        }
    }

    void Update()
    {
        Room room = PhotonNetwork.room;
        if (room == null || room.turn <= 0 || isOverCallProcessed || TurnManagerListener == null)
        {
            return;
        }
        if (Time.time - room.turnStart >= TurnDuration)
        {
            isOverCallProcessed = true;
            TurnManagerListener.OnTurnTimeEnds(room.turn);
        }
    }
}
