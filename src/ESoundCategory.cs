/// <summary>
/// Two sound categories: SFX is 0 and MUSIC is 1.
/// </summary>
public enum ESoundCategory
{
	SFX,
	MUSIC
}
