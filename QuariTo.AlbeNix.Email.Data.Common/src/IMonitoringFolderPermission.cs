/*
 * Permission record for a monitoring folder, with an untyped User alongside a UserType.
 */
using QuariTo.Data.Common;

namespace QuariTo.AlbeNix.Email.Data.Common
	{
	public interface IMonitoringFolderPermission : ISimpleAdminPermission, ITableRecord
		{
		IInstallation Installation { get; }
		MonitoringFolderPermissionUserTypeEnum UserType { get; set; }
		IMonitoringFolder Folder { get; }
		object User { get; }
		}
	}
