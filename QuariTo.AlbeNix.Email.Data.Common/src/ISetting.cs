/*
 * A read-only stored setting for an installation, holding its type, name, version, data as an
 * object and last change.
 */
using QuariTo.Data.Common;

namespace QuariTo.AlbeNix.Email.Data.Common {
	public interface ISetting: ITableRecord
	{
		#region Properties

		IInstallation Installation { get; }

		SettingTypeEnum Type { get; }
		string Name { get; }

		SettingVersionEnum Version { get; }
		object Data { get; }

		IUserModification LastModified { get; }

		#endregion
	}
}
