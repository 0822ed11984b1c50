// Stand-in for Photon PUN classic: why a connection failed or
// was lost. Only the causes this stand-in raises are held, with PUN's numbers.
public enum DisconnectCause
{
    ExceptionOnConnect = 1023,
    DisconnectByClientTimeout = 1040,
    DisconnectByServerTimeout = 1041,
}
