/*
 * A named string parameter stored for each installation, with records of its creation and last
 * change.
 */
using QuariTo.Common;
using QuariTo.Data.Common;

namespace QuariTo.AlbeNix.Email.Data.Common {
	public interface ISystemParameter: ITableRecord {
		#region Properties

		IInstallation Installation { get; }

		string Name { get; set; }
		string Value { get; set; }

		IUserModification Created { get; }
		IUserModification LastModified { get; }

		#endregion
	}
}
