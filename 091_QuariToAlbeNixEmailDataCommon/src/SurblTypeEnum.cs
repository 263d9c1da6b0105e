namespace QuariTo.AlbeNix.Email.Data.Common
{
	public enum SurblTypeEnum
	{
		/// <summary>
		/// Standard is 1, so 0 is not a member.
		/// </summary>
		Standard = 1,
		// Names the callers use that the members above lack.
		DNS = 1000, RealTime = 1001, Rejection = 1002,
	}
}
