namespace QuariTo.AlbeNix.Email.Data.Common
{
	public enum SurblReturnTypeEnum
	{
		/// <summary>
		/// Standard follows on as 2.
		/// </summary>
		AnyResult = 1,
		Standard,
	}
}
