/*
 * Rule condition that doubles as an exception. Each side has its own constant, selected flag,
 * has-data flag, data, data description, reset method and description-update method. Licence and
 * rule-type checks, order, texts, the need-data flag and the editing UserControl are shared by
 * both sides.
 */
using System.Windows.Forms;

namespace QuariTo.AlbeNix.Email.Data.Common
{
    public interface ICondition
    {
        bool LicenseIsValid { get; }

        bool RuleTypeIsValid(RuleTypeEnum type);

        int OrderId { get; }

        string Category { get; }

        RuleConditionEnum ConditionConstant { get; }

        /// <summary>
        /// Both constants are RuleConditionEnum values, so one enum numbers conditions and
        /// exceptions alike.
        /// </summary>
        RuleConditionEnum ExceptionConstant { get; }

        string Name { get; }

        string Description { get; }

        bool ConditionSelected { get; set; }

        bool ExceptionSelected { get; set; }

        bool ConditionHasData { get; }

        bool ExceptionHasData { get; }

        string ConditionData { get; set; }

        string ConditionDataDescription { get; set; }

        string ExceptionData { get; set; }

        string ExceptionDataDescription { get; set; }

        string UnselectedDescription { get; }

        string SelectedDescription { get; }

        bool NeedData { get; }

        bool ArchivingCondition { get; }

        UserControl RuleDialog { get; }

        void ResetConditionSelection();

        void ResetExceptionSelection();

        void UpdateConditionDataDescription();

        void UpdateExceptionDataDescription();
    }
}
