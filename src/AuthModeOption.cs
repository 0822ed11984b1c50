/// <summary>
/// Three authentication mode options, with implicit values 0 to 2.
/// </summary>
public enum AuthModeOption
{
    Auth,
    AuthOnce,
    AuthOnceWss
}
