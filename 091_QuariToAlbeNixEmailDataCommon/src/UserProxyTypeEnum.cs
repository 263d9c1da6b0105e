namespace QuariTo.AlbeNix.Email.Data.Common
{
	public enum UserProxyTypeEnum
	{
		/// <summary>
		/// Normal is 0, so it is the default value.
		/// </summary>
		Normal = 0,
	}
}
