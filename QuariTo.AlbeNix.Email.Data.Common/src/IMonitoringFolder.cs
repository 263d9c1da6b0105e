/*
 * Table record for a monitoring folder in an installation, with a Parent reference forming a
 * hierarchy and a read-only FullName. It carries a path, folder action settings and a
 * notification. It also has three confirmation texts, for deliver, move and delete, each paired
 * with its own Has flag.
 */
using QuariTo.Data.Common;

namespace QuariTo.AlbeNix.Email.Data.Common
	{
	public interface IMonitoringFolder : ITableRecord
		{
		IInstallation Installation { get; }
		IMonitoringFolder Parent { get; }
		MonitoringFolderTypeEnum Type { get; set; }
		string Name { get; set; }
		string FullName { get; }
		string Description { get; set; }
		string Path { get; set; }
		IFolderActionSettings FolderAction { get; set; }
		INotification Notification { get; set; }
		bool HasDeliveryConfirmation { get; set; }
		string DeliveryConfirmation { get; set; }
		bool HasMoveConfirmation { get; set; }
		string MoveConfirmation { get; set; }
		bool HasDeleteConfirmation { get; set; }
		string DeleteConfirmation { get; set; }
		IUserModification Created { get; }
		IUserModification LastModified { get; }
		}
	}
