// Stand-in for Photon PUN classic: the types named by the
// game's IPunObservable. Nothing is ever serialized through them (the game has no PhotonView).
public class PhotonStream
{
}

public struct PhotonMessageInfo
{
}
