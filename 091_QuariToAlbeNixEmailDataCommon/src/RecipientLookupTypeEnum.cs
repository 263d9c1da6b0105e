namespace QuariTo.AlbeNix.Email.Data.Common {
	/// <summary>
	/// The kind of directory used for recipient lookup.
	/// </summary>
	public enum RecipientLookupTypeEnum {
		ActiveDirectory = 1,
		Exchange5_5 = 2,
		GenericLDAP = 3,
		Filter = 4,
		// Names the callers use that the members above lack.
		AD = 1000, ActiveDirectoryServer2003andGreater = 1001, EX55 = 1002, Exchange55 = Exchange5_5, IIS = 1003,
		LDAPFilter = 1004, LDAPServerNotAD = 1005, Other = 1006, OtherLDAP = 1007,
	}
}
