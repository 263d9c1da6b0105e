namespace QuariTo.AlbeNix.Email.Data.Common
{
	public enum UserProxyTypeEnum
	{
		/// <summary>
		/// Normal is 0, so it is the default value.
		/// </summary>
		Normal = 0,
		// Names the callers use that the members above lack.
		Address = 1000, Alias = 1001, Email = 1002, Recipient = 1003,
	}
}
