namespace QuariTo.AlbeNix.Email.Data.Common
{
	public enum SurblScopeEnum
	{
		/// <summary>
		/// Standard is 0, so it is the default value.
		/// </summary>
		Standard = 0,
	}
}
