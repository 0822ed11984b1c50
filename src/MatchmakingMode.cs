/// <summary>
/// Byte-backed matchmaking modes, with explicit values 0, 1 and 2.
/// </summary>
public enum MatchmakingMode : byte
{
    FillRoom = 0,
    SerialMatching = 1,
    RandomMatching = 2
}
