/// <summary>
/// Four synchronization modes, from Off (0) to UnreliableOnChange (3).
/// </summary>
public enum ViewSynchronization
{
    Off,
    ReliableDeltaCompressed,
    Unreliable,
    UnreliableOnChange
}
