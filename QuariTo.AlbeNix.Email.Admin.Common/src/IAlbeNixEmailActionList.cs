/*
 * Contract for an installation's action collection: add actions singly or in ranges, look one up
 * by RuleSecondaryActionEnum, and set, test or clear selections.
 */
using System.Collections.Generic;
using QuariTo.AlbeNix.Email.Data.Common;

namespace QuariTo.AlbeNix.Email.Admin.Common
{
    public interface IAlbeNixEmailActionList
    {
        IEnumerable<IAction> DefaultSortedItems { get; }

        IEnumerable<IAction> CustomSortedItems { get; }

        void AddAction(IAction action);

        void AddActionRange(IEnumerable<IAction> actions);

        IAction GetAction(RuleSecondaryActionEnum action);

        void ResetSelections();

        bool AnyActionSelected();

        void SetSelection(IRuleAction action);
    }
}
