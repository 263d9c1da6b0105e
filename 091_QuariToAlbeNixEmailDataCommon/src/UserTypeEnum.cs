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
		// Names the callers use that the members above lack.
		Account = 1000, ActiveDirectoryGroup = 1001, ActiveDirectoryUser = 1002, Administrator = 1003,
		Auditor = 1004, ComplianceOfficer = 1005, DirectoryFilter = 1006, DirectoryGroup = 1007,
		DirectoryQuery = 1008, DistributionList = 1009, Individual = 1010, Internal = 1011, LDAPAddress = 1012,
		LdapContact = 1013, Mail = 1014, MailGroup = 1015, NDRRecipient = 1016, None = 1017, Normal = 1018,
		NotesAddress = 1019, NotesGroup = 1020, Recipient = 1021, SEGR = 1022, Superuser = 1023,
		SystemAdministrator = 1024, System_Administrator = SystemAdministrator,
	}
}
