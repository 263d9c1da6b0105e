/*
 * Mail backup settings: an enable flag, a name, a connection string, an auto-delete span, a
 * compression type and a user scope. Condition and exception flags each have their own combining
 * operator.
 */
using QuariTo.Common;

namespace QuariTo.AlbeNix.Email.Data.Common
	{
	public interface IMailBackup
		{
		bool Enable { get; set; }
		string Name { get; set; }
		string ConnectionString { get; set; }
		TimeSpanEx AutoDelete { get; set; }
		MailBackupCompressionTypeEnum Compression { get; set; }
		MailBackupUserScopeEnum UserScope { get; set; }
		bool HasConditions { get; set; }
		ConditionOperatorEnum ConditionOperator { get; set; }
		bool HasExceptions { get; set; }
		ConditionOperatorEnum ExceptionOperator { get; set; }
		}
	}
