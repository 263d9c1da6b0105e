namespace QuariTo.AlbeNix.Email.Engine.Common
{
	/// <summary>
	/// Values 1, 2 and 8 follow the condition result bits, leaving 4 unused.
	/// </summary>
	public enum SecondaryActionResultEnum
	{
		Success = 1,
		Skipped = 2,
		Error = 8,
		// Names the secondary actions use.
		Fail = Error, Unknown = 0
	}
}
