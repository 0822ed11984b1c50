// Stand-in for Photon PUN classic: the turn manager component and its listener. SendMove hands the
// move to the sender's own listener at once (PUN calls it locally, since the server does not echo
// events to their sender) and, through the server, to every other client in the room; BeginTurn
// likewise starts the turn here and on the others. Outside a room (also while disconnected) neither
// goes anywhere.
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
        PhotonClient.Send(new PhotonMessage { Op = "turn", Turn = turn });
        PhotonClient.Enqueue(() => Received(true, null, turn, null, false));
    }

    /// <summary>
    /// Sends a move of this turn (outside a room, nothing). finished=true ends the player's turn: the listeners get
    /// OnPlayerFinished instead of OnPlayerMove (and OnTurnCompleted once every player in the room
    /// has finished), and further moves in this turn are refused.
    /// </summary>
    public void SendMove(object move, bool finished)
    {
        PhotonPlayer sender = PhotonNetwork.player;
        if (PhotonNetwork.room == null)
        {
            return;
        }
        if (finishedPlayers.Contains(sender.ID))
        {
            Debug.LogWarning("Can't SendMove. Turn is finished by this player.");
            return;
        }

        int turn = Turn;
        PhotonClient.Send(new PhotonMessage { Op = "move", Turn = turn, Move = PhotonMessage.Encode(move), Finished = finished });
        Received(false, sender, turn, move, finished);
    }

    // A turn begun or a move sent, here or by another client in the room.
    internal void Received(bool turnBegins, PhotonPlayer sender, int turn, object move, bool finished)
    {
        Room room = PhotonNetwork.room;
        if (this == null || TurnManagerListener == null)
        {
            return;
        }
        if (turnBegins)
        {
            isOverCallProcessed = false;
            finishedPlayers.Clear();
            if (room != null && room.turn != turn)
            {
                room.turn = turn;
                room.turnStart = Time.time;
            }
            TurnManagerListener.OnTurnBegins(turn);
            return;
        }
        if (!finished)
        {
            TurnManagerListener.OnPlayerMove(sender, turn, move);
            return;
        }

        finishedPlayers.Add(sender.ID);
        TurnManagerListener.OnPlayerFinished(sender, turn, move);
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
