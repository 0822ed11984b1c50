/*
 * Single-method contract that takes a PhotonStream and a PhotonMessageInfo for view serialization.
 */
using UnityEngine;

public interface IPunObservable
{
    void OnPhotonSerializeView(PhotonStream stream, PhotonMessageInfo info);
}
