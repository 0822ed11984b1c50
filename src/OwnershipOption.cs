/// <summary>
/// Three ownership options: Fixed, Takeover and Request, valued 0 to 2.
/// </summary>
public enum OwnershipOption
{
    Fixed,
    Takeover,
    Request
}
