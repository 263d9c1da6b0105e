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
		// Any answer (the engine's Shortcut), or an answer within the stored mask.
		All = AnyResult, Any = AnyResult, Default = AnyResult, Shortcut = AnyResult, Mask = Standard, Specific = Standard,
	}
}
