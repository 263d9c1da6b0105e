/*
 * Directory sources for rule users; many aliases share values, Other follows Office365 so equals
 * 6, and None is -1.
 */
namespace QuariTo.AlbeNix.Signatures.Common
{
	public enum UserPathTypeEnum
	{
		Manual = 0,
		ActiveDirectory = 1,
		Exchange55 = 2,
		Domino = 3,
		GoogleApps = 4,
		Office365 = 5,
		Other,
		LDAP = ActiveDirectory,
		Ldap = ActiveDirectory,
		DEFAULT = ActiveDirectory,
		Google_Apps = GoogleApps,
		Office_365 = Office365,
		Config = Office365,
		Internal = Manual,
		CUSTOM = Manual,
		UserList = Manual,
		None = -1,
	}
}
