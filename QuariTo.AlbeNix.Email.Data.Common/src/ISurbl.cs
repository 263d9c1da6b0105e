/*
 * A stored lookup source with a folder, a position in OrderId order, type and scope, enabled and
 * ProcessNext flags, a host with credentials, and logging; LookupString takes a link and returns a
 * string.
 */
using QuariTo.Common;
using QuariTo.Data.Common;

namespace QuariTo.AlbeNix.Email.Data.Common {
	public interface ISurbl: ITableRecord {
		#region Properties

		IInstallation Installation { get; }

		IAdminFolder Folder { get; set; }
		int OrderId { get; set; }

		string Name { get; set; }
		string Description { get; set; }

		SurblTypeEnum Type { get; set; }
		SurblScopeEnum Scope { get; set; }


		bool Enabled { get; set; }
		bool ProcessNext { get; set; }

		string Host { get; set; }
		ICredentials Credentials { get; set; }

		bool Log { get; set; }

		IUserModification Created { get; }
		IUserModification LastModified { get; }
		#endregion

		string LookupString(string link);
	}
}
