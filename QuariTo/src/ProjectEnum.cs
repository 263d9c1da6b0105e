/// <summary>
/// Two project codes starting at 1, so the default 0 is no member.
/// </summary>
public enum ProjectEnum
{
	None = 1,
	Service = 2,
}
