// Stand-in for Photon PUN classic: a player. The local player
// (PhotonNetwork.player) is one object for the whole session; its ID is its actor number in the
// room it is in (1, 2, ... in join order) and -1 outside a room.
using ExitGames.Client.Photon;

public class PhotonPlayer
{
    readonly bool isLocal;
    readonly Hashtable customProperties = new Hashtable();

    internal PhotonPlayer(bool local, int id)
    {
        isLocal = local;
        ID = id;
        NickName = "";
    }

    public int ID { get; internal set; }
    public string NickName { get; internal set; }
    public string UserId { get; internal set; }
    public bool IsLocal { get { return isLocal; } }
    public bool IsInactive { get; internal set; }
    public Hashtable CustomProperties { get { return customProperties; } }

    /// <summary>Merged into the player's properties at once, also before joining a room; a null value removes its key. The local player's go to the room's others.</summary>
    public void SetCustomProperties(Hashtable propertiesToSet)
    {
        PhotonRooms.Merge(customProperties, propertiesToSet);
        if (isLocal)
        {
            PhotonClient.PlayerPropertiesChanged(propertiesToSet);
        }
    }

    public override string ToString()
    {
        return string.Format("#{0:00} '{1}'{2}", ID, NickName, IsInactive ? " (inactive)" : "");
    }
}
