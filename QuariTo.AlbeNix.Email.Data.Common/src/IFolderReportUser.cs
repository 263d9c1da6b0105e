/*
 * Read-only table record linking a folder report to one licensed user with a rule user scope.
 */
using QuariTo.Data.Common;

namespace QuariTo.AlbeNix.Email.Data.Common
	{
	public interface IFolderReportUser : ITableRecord
		{
		IFolderReport FolderReport { get; }
		ILicensedUser User { get; }
		RuleUserScopeEnum Scope { get; }
		}
	}
