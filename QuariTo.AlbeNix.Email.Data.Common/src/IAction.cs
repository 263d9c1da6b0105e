/*
 * Contract for one rule action shown in a rule editor. It answers whether its licence and a given
 * RuleTypeEnum allow it, carries a settable order, Data with its description and a Selected flag,
 * and supplies a Windows Forms UserControl for editing. OrderId is settable, while DefaultOrderId
 * is read-only.
 */
using System.Windows.Forms;

namespace QuariTo.AlbeNix.Email.Data.Common
{
    public interface IAction
    {
        bool LicenseIsValid { get; }

        bool RuleTypeIsValid(RuleTypeEnum type);

        int OrderId { get; set; }

        int DefaultOrderId { get; }

        string Category { get; }

        RuleSecondaryActionEnum Constant { get; }

        string Name { get; }

        string Description { get; }

        string Data { get; set; }

        string DataDescription { get; set; }

        string UnselectedDescription { get; }

        string SelectedDescription { get; }

        bool NeedData { get; }

        bool Selected { get; set; }

        bool HasData { get; }

        void ResetSelection();

        UserControl RuleDialog { get; }

        void UpdateDataDescription();
    }
}
