// Stand-in for Photon PUN classic (in-process server for one client): why a connection failed or
// was lost. Only the causes this stand-in raises are held, with PUN's numbers.
public enum DisconnectCause
{
    ExceptionOnConnect = 1023,
    DisconnectByClientTimeout = 1040,
}
