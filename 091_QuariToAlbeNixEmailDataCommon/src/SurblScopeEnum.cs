namespace QuariTo.AlbeNix.Email.Data.Common
{
	public enum SurblScopeEnum
	{
		/// <summary>
		/// Standard is 0, so it is the default value.
		/// </summary>
		Standard = 0,
		// Names the callers use that the members above lack.
		All = 1000, Both = 1001, HeaderBody = 1002,
	}
}
