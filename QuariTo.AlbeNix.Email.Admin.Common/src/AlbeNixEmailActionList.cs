using System;
using System.Collections.Generic;

using QuariTo.AlbeNix.Email.Data.Common;

namespace QuariTo.AlbeNix.Email.Admin.Common
{
	/// <summary>
	/// The actions of all loaded components. DefaultSortedItems runs in DefaultOrderId order,
	/// CustomSortedItems in the OrderId order the user set for the current rule.
	/// </summary>
	public class AlbeNixEmailActionList : IAlbeNixEmailActionList
	{
		List<IAction> _actions;

		public AlbeNixEmailActionList()
		{
			_actions = new List<IAction>();
		}

		public IEnumerable<IAction> DefaultSortedItems
		{
			get { return Sorted(delegate(IAction a, IAction b) { return a.DefaultOrderId.CompareTo(b.DefaultOrderId); }); }
		}

		public IEnumerable<IAction> CustomSortedItems
		{
			get { return Sorted(delegate(IAction a, IAction b) { return a.OrderId.CompareTo(b.OrderId); }); }
		}

		List<IAction> Sorted(Comparison<IAction> comparison)
		{
			// A stable sort, so actions with equal order keep the order they were added in.
			List<IAction> list = new List<IAction>(_actions);
			List<int> index = new List<int>();
			for (int i = 0; i < list.Count; i++)
				index.Add(i);
			index.Sort(delegate(int x, int y) { int c = comparison(_actions[x], _actions[y]); return c != 0 ? c : x.CompareTo(y); });
			for (int i = 0; i < index.Count; i++)
				list[i] = _actions[index[i]];
			return list;
		}

		public void AddAction(IAction action)
		{
			_actions.Add(action);
		}

		public void AddActionRange(IEnumerable<IAction> actions)
		{
			foreach (IAction action in actions)
				this.AddAction(action);
		}

		public IAction GetAction(RuleSecondaryActionEnum action)
		{
			foreach (IAction item in _actions)
			{
				if (item.Constant == action)
					return item;
			}
			return null;
		}

		/// <summary>
		/// Clears every selection and puts the actions back into their default order.
		/// </summary>
		public void ResetSelections()
		{
			foreach (IAction item in _actions)
			{
				item.ResetSelection();
				item.OrderId = item.DefaultOrderId;
			}
		}

		public bool AnyActionSelected()
		{
			foreach (IAction item in _actions)
			{
				if (item.Selected)
					return true;
			}
			return false;
		}

		public void SetSelection(IRuleAction action)
		{
			foreach (IAction item in _actions)
			{
				if (action.Action == item.Constant)
				{
					item.Selected = true;
					item.OrderId = action.OrderId;
					item.Data = action.ActionData;
					item.UpdateDataDescription();
				}
			}
		}
	}
}
