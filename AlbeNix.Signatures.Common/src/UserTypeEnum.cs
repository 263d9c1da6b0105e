/*
 * Kinds of rule user entry; values skip 4, Other is 99, and aliases such as Unknown and LDIF share
 * LDAPQuery's value 8.
 */
namespace QuariTo.AlbeNix.Signatures.Common
{
	public enum UserTypeEnum
	{
		User = 0,
		Group = 1,
		Contact = 2,
		PublicFolder = 3,
		Domain = 5,
		LDAPQueryGroup = 6,
		Postmaster = 7,
		LDAPQuery = 8,
		LDAPFilter = 9,
		OrganizationalUnit = 10,
		Other = 99,
		LdapObject = 11,
		LocalUser = User,
		LocalGroup = Group,
		DynamicDistributionGroup = LDAPQueryGroup,
		LdapQuery = LDAPQuery,
		LDIF = LDAPQuery,
		Unknown = LDAPQuery,
		LdapFilter = LDAPFilter
	}
}
