namespace QuariTo.AlbeNix.Email.Data.Common
{
	public enum UserTypeEnum
	{
		User = 0,
		Group,
		Contact,
		PublicFolder,
		/// <summary>
		/// Value 4 is skipped; the members after Domain run on from 5 to 10.
		/// </summary>
		Domain = 5,
		LDAPQueryGroup,
		Postmaster,
		LDAPQuery,
		LDAPFilter,
		Other
	}
}
