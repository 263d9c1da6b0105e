/*
 * Four lookup source types numbered 1 to 4, used for IRecipientLookup.Type.
 */
namespace QuariTo.AlbeNix.Email.Data.Common {
	public enum RecipientLookupTypeEnum {
		ActiveDirectory = 1,
		Exchange5_5 = 2,
		GenericLDAP = 3,
		Filter = 4,
		// Names the callers use for the members above.
		AD = ActiveDirectory, ActiveDirectoryServer2003andGreater = ActiveDirectory, EX55 = Exchange5_5, Exchange55 = Exchange5_5, IIS = Filter,
		LDAPFilter = Filter, LDAPServerNotAD = GenericLDAP, Other = GenericLDAP, OtherLDAP = GenericLDAP,
	}
}
