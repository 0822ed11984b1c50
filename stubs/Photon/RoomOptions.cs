// Stand-in for Photon PUN classic: the options a room is
// created with. MaxPlayers 0 means no limit; the times are in milliseconds.
using ExitGames.Client.Photon;

public class RoomOptions
{
    public byte MaxPlayers;
    public int PlayerTtl;
    public int EmptyRoomTtl;
    public Hashtable CustomRoomProperties;
    public string[] CustomRoomPropertiesForLobby = new string[0];
}
