// Stand-in for Photon PUN classic (in-process server for one client): the types named by the
// game's IPunObservable. Nothing is ever serialized through them (the game has no PhotonView).
public class PhotonStream
{
}

public struct PhotonMessageInfo
{
}
