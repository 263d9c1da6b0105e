/*
 * Web-side lookups for an installation: a user's permissions, which are then passed in to select
 * monitoring folders and folder permissions, along with system parameters read with typed
 * defaults, web options and a licensing check.
 */
using QuariTo.Common;

namespace QuariTo.AlbeNix.Email.Data.Common {
	public interface IWebManagerFunctions {
		IWebManagerUserPermissions GetUserPermissions(int installationId, IDomainUser user);

		ISimpleMonitoringFolderList GetFolders(int installationId, IWebManagerUserPermissions permissions, bool allowIfNotFound);

		ISimpleAdminPermission GetPermissions(int installationId, int monitoringFolderId, IWebManagerUserPermissions permissions, bool allowIfNotFound);

		/// <summary>
		/// The four GetSystemParameter overloads differ only in the type of def, which also sets
		/// the type of the result.
		/// </summary>
		bool GetSystemParameter(int installationId, string name, bool def);
		int GetSystemParameter(int installationId, string name, int def);
		string[] GetSystemParameter(int installationId, string name, string[] def);
		string GetSystemParameter(int installationId, string name, string def);

		IWebManagerOptions GetWebManagerOptions(int installationId);

		bool UserIsLicensed(int installationId, IEmailAddress emailAddress);
	}
}
