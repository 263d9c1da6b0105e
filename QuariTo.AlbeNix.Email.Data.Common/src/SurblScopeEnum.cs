namespace QuariTo.AlbeNix.Email.Data.Common
{
	public enum SurblScopeEnum
	{
		/// <summary>
		/// Standard is 0, so it is the default value.
		/// </summary>
		Standard = 0,
		// Names the callers use for the members above.
		All = Standard, Both = Standard, HeaderBody = Standard,
	}
}
