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
		Other,
		// Names the callers use for the members above ("<LDAP://...>" entries are LDAP queries, "<>" the postmaster).
		Account = User, ActiveDirectoryUser = User, Individual = User, Internal = User, Mail = User, Normal = User,
		Recipient = User, ActiveDirectoryGroup = Group, DistributionList = Group, MailGroup = Group,
		DirectoryGroup = LDAPQueryGroup, DirectoryQuery = LDAPQuery, LdapContact = LDAPQuery,
		LDAPAddress = LDAPQuery, DirectoryFilter = LDAPFilter, NDRRecipient = Postmaster,
		// No member: Domino groups and addresses, which the rule engine resolves by these names.
		NotesAddress = 1019, NotesGroup = 1020,
	}
}
