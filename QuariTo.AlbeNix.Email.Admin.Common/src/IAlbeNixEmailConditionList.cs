/*
 * Contract for an installation's condition collection: add singly or in ranges, look up by
 * RuleConditionEnum, and set selections from rule or mail backup conditions.
 */
using System.Collections.Generic;
using QuariTo.AlbeNix.Email.Data.Common;

namespace QuariTo.AlbeNix.Email.Admin.Common
{
    public interface IAlbeNixEmailConditionList
    {
        IEnumerable<ICondition> Items { get; }

        void AddCondition(ICondition condition);

        void AddConditionRange(IEnumerable<ICondition> conditions);

        ICondition GetCondition(RuleConditionEnum condition);

        void ResetSelections();

        bool AnyConditionSelected();

        bool AnyExceptionSelected();

        void SetSelection(IRuleCondition condition);

        void SetSelection(IMailBackupCondition condition);
    }
}
