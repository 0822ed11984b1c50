// Stand-in for Photon PUN classic: ExitGames' Hashtable,
// the property table of rooms and players, a Dictionary<object, object> as in the real library.
using System.Collections.Generic;

namespace ExitGames.Client.Photon
{
    public class Hashtable : Dictionary<object, object>
    {
    }
}
