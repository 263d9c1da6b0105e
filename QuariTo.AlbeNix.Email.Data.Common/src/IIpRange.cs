/*
 * Table record for an IP range rule, ordered by OrderId in an installation's folder. It has a
 * type, a scope, Enabled and ProcessNext flags, a linked generic action and a log flag.
 */
using QuariTo.Data.Common;

namespace QuariTo.AlbeNix.Email.Data.Common
	{
	public interface IIpRange : ITableRecord
		{
		IInstallation Installation { get; }
		IAdminFolder Folder { get; set; }
		int OrderId { get; set; }
		string Name { get; set; }
		string Description { get; set; }
		IpRangeTypeEnum Type { get; set; }
		IpRangeScopeEnum Scope { get; set; }
		bool Enabled { get; set; }
		bool ProcessNext { get; set; }
		IGenericAction GenericAction { get; set; }
		bool Log { get; set; }
		IUserModification Created { get; }
		IUserModification LastModified { get; }
		}
	}
