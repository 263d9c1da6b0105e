/*
 * A stored mail rule with its position in OrderId order, type, direction and user scope, flags
 * saying whether conditions, exceptions and secondary actions exist, an optional schedule, and a
 * single primary action with its data and description.
 */
using System;
using QuariTo.Common;
using QuariTo.Data.Common;

namespace QuariTo.AlbeNix.Email.Data.Common {
	public interface IRule: ITableRecord {
		IInstallation Installation { get; }

		int OrderId { get; set; }

		IAdminFolder Folder { get; set; }
		string Name { get; set; }
		string Description { get; set; }
		string RuleDescription { get; set; }

		RuleTypeEnum Type { get; set; }
		bool Enabled { get; set; }
		bool ProcessNext { get; set; }

		bool AllUsers { get; set; }
		bool HasUserExclude { get; set; }
		RuleDirectionEnum Direction { get; set; }

		/// <summary>
		/// Conditions and exceptions each have their own operator for combining them, and both use
		/// ConditionOperatorEnum.
		/// </summary>
		bool HasConditions { get; set; }
		ConditionOperatorEnum ConditionOperator { get; set; }

		bool HasExceptions { get; set; }
		ConditionOperatorEnum ExceptionOperator { get; set; }

		ISchedule Schedule { get; set; }

		RuleActionEnum PrimaryAction { get; set; }
		string PrimaryActionData { get; set; }
		string PrimaryActionDataDescription { get; set; }
		bool HasSecondaryActions { get; set; }

		bool Log { get; set; }

		IUserModification Created { get; }
		IUserModification LastModified { get; }
	}
}
