// Stand-in for Photon PUN classic (in-process server for one client): ExitGames' Hashtable,
// the property table of rooms and players, a Dictionary<object, object> as in the real library.
using System.Collections.Generic;

namespace ExitGames.Client.Photon
{
    public class Hashtable : Dictionary<object, object>
    {
    }
}
