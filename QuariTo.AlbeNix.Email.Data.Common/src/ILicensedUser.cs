/*
 * Table record for a directory account known to an installation, with names, a guid, an email
 * address, a path, credentials and option flags. Its methods reach into the directory:
 * GetDirectoryEntry and GetLdapObject return directory objects. Proxy addresses come through
 * TryGetProxyAddresses, which reports success as a bool, and through plain and Safe getters.
 * GetMembers and GetMembersSafe list members and recurse when asked.
 */
using QuariTo.Data.Common;

namespace QuariTo.AlbeNix.Email.Data.Common
	{
	public interface ILicensedUser : ITableRecord
		{
		IInstallation Installation { get; }
		IAdminFolder Folder { get; set; }
		UserTypeEnum Type { get; set; }
		string Name { get; set; }
		string TypeString { get; }
		string PreWin2000Name { get; }
		string AccountName { get; set; }
		System.Guid Guid { get; }
		string EmailAddress { get; set; }
		UserPathTypeEnum PathType { get; }
		QuariTo.ActiveDirectory.ILdapCredentials Credentials { get; set; }
		string Path { get; set; }
		UserOptionsEnum Options { get; set; }
		IUserModification Created { get; }
		IUserModification LastModified { get; }

		bool IsLicensedUser { get; }
		System.DirectoryServices.DirectoryEntry GetDirectoryEntry();
		QuariTo.ActiveDirectory.ILdapObject GetLdapObject();
		bool TryGetProxyAddresses(out IRecipientList procyAddresses);
		IRecipientList GetProxyAddresses();
		IRecipientList GetProxyAddressesSafe();
		System.Collections.Generic.List<ILicensedUser> GetMembers(bool recursive);
		System.Collections.Generic.List<ILicensedUser> GetMembersSafe(bool recursive);
		}
	}
