/// <summary>
/// Two class codes starting at 1, so the default 0 names no member.
/// </summary>
public enum ClassEnum
{
	None = 1,
	DataCheckQueue = 2,
}
