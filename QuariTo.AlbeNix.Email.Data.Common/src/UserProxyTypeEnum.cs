namespace QuariTo.AlbeNix.Email.Data.Common
{
	public enum UserProxyTypeEnum
	{
		/// <summary>
		/// Normal is 0, so it is the default value.
		/// </summary>
		Normal = 0,
		// Names the callers use for the members above.
		Address = Normal, Alias = Normal, Email = Normal, Recipient = Normal,
	}
}
