namespace QuariTo.AlbeNix.Email.Data.Common
{
	public enum SurblTypeEnum
	{
		/// <summary>
		/// Standard is 1, so 0 is not a member.
		/// </summary>
		Standard = 1,
		// Names the callers use for the members above.
		DNS = Standard, RealTime = Standard, Rejection = Standard,
	}
}
