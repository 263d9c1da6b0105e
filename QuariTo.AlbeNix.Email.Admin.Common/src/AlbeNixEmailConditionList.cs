/*
 * Holds the conditions of a rule editor, keyed and ordered by their OrderId, and maps stored rule
 * or mail-backup conditions onto them. Each ICondition has a condition side and an exception side,
 * and each side has its own constant, selection flag and data. Lookups match against both
 * constants, while selection updates and the Any checks work on one side at a time.
 */
using System;
using System.Collections.Generic;

using QuariTo.AlbeNix.Email.Data.Common;

namespace QuariTo.AlbeNix.Email.Admin.Common
{
	public class AlbeNixEmailConditionList : IAlbeNixEmailConditionList
	{
		/// <summary>
		/// Keyed by OrderId, so Items enumerates in ascending order; for example, ids 3, 1, 2 come
		/// back as 1, 2, 3.
		/// </summary>
		SortedList<int, ICondition> _conditions;

		public AlbeNixEmailConditionList()
		{
			_conditions = new SortedList<int, ICondition>();
		}

		public IEnumerable<ICondition> Items
		{
			get
			{
				return _conditions.Values;
			}
		}

		/// <summary>
		/// Adding a condition whose OrderId is already present makes SortedList throw
		/// ArgumentException.
		/// </summary>
		public void AddCondition(ICondition condition)
		{
			_conditions.Add(condition.OrderId, condition);
		}

		/// <summary>
		/// Stops at the first duplicate, and conditions added before it stay in the list.
		/// </summary>
		public void AddConditionRange(IEnumerable<ICondition> conditions)
		{
			foreach (ICondition condition in conditions)
			{
				this.AddCondition(condition);
			}
		}

		/// <summary>
		/// Returns the lowest-ordered item whose condition or exception constant matches, or null
		/// when none does.
		/// </summary>
		public ICondition GetCondition(RuleConditionEnum condition)
		{
			foreach (ICondition item in _conditions.Values)
			{
				if ((item.ConditionConstant == condition) || (item.ExceptionConstant == condition))
				{
					return item;
				}
			}
			return null;
		}

		public void ResetSelections()
		{
			foreach (ICondition item in _conditions.Values)
			{
				item.ResetConditionSelection();
				item.ResetExceptionSelection();
			}
		}

		public bool AnyConditionSelected()
		{
			foreach (ICondition item in _conditions.Values)
			{
				if (item.ConditionSelected)
				{
					return true;
				}
			}
			return false;
		}

		public bool AnyExceptionSelected()
		{
			foreach (ICondition item in _conditions.Values)
			{
				if (item.ExceptionSelected)
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Selects the matching side of every item whose constant equals the stored one, copies its
		/// data and refreshes the description. Selections already set stay as they are, and only
		/// ResetSelections clears them.
		/// </summary>
		public void SetSelection(IRuleCondition condition)
		{
			foreach (ICondition item in this.Items)
			{
				if (condition.Type == RuleConditionTypeEnum.Condition && condition.Condition == item.ConditionConstant)
				{
					item.ConditionSelected = true;
					item.ConditionData = condition.ConditionData;
					item.UpdateConditionDataDescription();
				}
				if (condition.Type == RuleConditionTypeEnum.Exception && condition.Condition == item.ExceptionConstant)
				{
					item.ExceptionSelected = true;
					item.ExceptionData = condition.ConditionData;
					item.UpdateExceptionDataDescription();
				}
			}
		}

		/// <summary>
		/// Uses the same matching as the rule overload, applied to mail-backup conditions.
		/// </summary>
		public void SetSelection(IMailBackupCondition condition)
		{
			foreach (ICondition item in this.Items)
			{
				if (condition.Type == RuleConditionTypeEnum.Condition && condition.Condition == item.ConditionConstant)
				{
					item.ConditionSelected = true;
					item.ConditionData = condition.ConditionData;
					item.UpdateConditionDataDescription();
				}
				if (condition.Type == RuleConditionTypeEnum.Exception && condition.Condition == item.ExceptionConstant)
				{
					item.ExceptionSelected = true;
					item.ExceptionData = condition.ConditionData;
					item.UpdateExceptionDataDescription();
				}
			}
		}
	}
}
