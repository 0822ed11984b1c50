// Stand-in for Photon PUN classic: the base of the game's
// Photon scripts. PUN calls its callbacks by name (the most-derived method, private ones
// included) on a later frame; see PhotonClient.Raise. Only the callbacks the game overrides are
// declared here; the others are found on the derived class by name.
using UnityEngine;

namespace Photon
{
    public class PunBehaviour : MonoBehaviour
    {
        public virtual void OnPhotonCreateRoomFailed(object[] codeAndMsg)
        {
        }

        public virtual void OnLobbyStatisticsUpdate()
        {
        }

        public virtual void OnPhotonPlayerConnected(PhotonPlayer newPlayer)
        {
        }

        public virtual void OnPhotonPlayerDisconnected(PhotonPlayer otherPlayer)
        {
        }

        public virtual void OnLeftRoom()
        {
        }

        public virtual void OnConnectionFail(DisconnectCause cause)
        {
        }
    }
}
