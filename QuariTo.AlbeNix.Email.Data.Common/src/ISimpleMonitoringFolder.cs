/*
 * A read-only monitoring folder node in a tree, with its parent, children, full name and
 * permissions, and optional confirmation texts for delivering, moving and deleting, each paired
 * with a Has flag.
 */
using QuariTo.Data.Common;

namespace QuariTo.AlbeNix.Email.Data.Common {
	public interface ISimpleMonitoringFolder {
		ISimpleMonitoringFolder Parent { get; }

		int InstallationId { get; }
		int Id { get; }
		string Name { get; }
		string FullName { get; }
		string Description { get; }
		ISimpleMonitoringFolderList Children { get; }
		ISimpleAdminPermission Permissions { get; }

		bool HasDeliveryConfirmation { get; }
		string DeliveryConfirmation { get; }

		bool HasMoveConfirmation { get; }
		string MoveConfirmation { get; }

		bool HasDeleteConfirmation { get; }
		string DeleteConfirmation { get; }

		IUserModification Created { get; }
		IUserModification LastModified { get; }
	}
}
