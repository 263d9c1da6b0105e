namespace QuariTo.AlbeNix.Signatures.Admin.Common 
{
	public enum LDAPSearchTypeEnum 
	{
		Users, 
		Groups, 
		OrganizationalUnits, 
		/// <summary>
		/// Custom is pinned to 9, so values 3 to 8 stay unused and stored numbers must not shift.
		/// </summary>
		Custom = 9 
	}

	public enum LDAPQueryMode 
	{
		Standard, 
		Advanced,
		// names the rule wizards use: picked directory objects, or a search filter
		Ldap = Standard,
		Browse = Standard,
		User = Standard,
		LDIF = Advanced,
		Search = Advanced,
		Custom = Advanced
	}

	public enum LDAPSearchConditionEnum 
	{
		Equals,
		StartsWith,
		EndsWith,
		Present,
		NotPresent,
		BeginsWith = StartsWith
	}
}
