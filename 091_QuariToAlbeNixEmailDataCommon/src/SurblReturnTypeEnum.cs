namespace QuariTo.AlbeNix.Email.Data.Common
{
	public enum SurblReturnTypeEnum
	{
		/// <summary>
		/// Standard follows on as 2.
		/// </summary>
		AnyResult = 1,
		Standard,
		// Names the callers use that the members above lack.
		All = 1000, Any = 1001, Default = 1002, Mask = 1003, Shortcut = 1004, Specific = 1005,
	}
}
