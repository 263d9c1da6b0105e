namespace QuariTo.AlbeNix.Email.Data.Common
{
	public enum SurblTypeEnum
	{
		/// <summary>
		/// Standard is 1, so 0 is not a member.
		/// </summary>
		Standard = 1,
	}
}
