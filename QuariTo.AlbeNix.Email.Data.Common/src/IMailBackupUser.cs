/*
 * Table record naming a licensed user and a scope for mail backup.
 */
using QuariTo.Data.Common;

namespace QuariTo.AlbeNix.Email.Data.Common
	{
	public interface IMailBackupUser : ITableRecord
		{
		ILicensedUser User { get; }
		RuleUserScopeEnum Scope { get; }
		}
	}
