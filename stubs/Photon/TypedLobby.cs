// Stand-in for Photon PUN classic: a lobby, named and typed.
// Rooms live in one lobby; a null lobby, or one with no name, is the default lobby.
public class TypedLobby
{
    public string Name;
    public LobbyType Type;

    public TypedLobby(string name, LobbyType type)
    {
        Name = name;
        Type = type;
    }
}
