/// <summary>
/// Three log levels, from ErrorsOnly (0) to Full (2).
/// </summary>
public enum PhotonLogLevel
{
    ErrorsOnly,
    Informational,
    Full
}
