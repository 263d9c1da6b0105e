namespace QuariTo.AlbeNix.Email.Admin.Component
{
    public partial class ucCondRecipientCount
    {
        private System.Windows.Forms.PictureBox picCategory;
        private System.Windows.Forms.PictureBox picCaption;

        private System.ComponentModel.Container components = null;
        private System.Windows.Forms.Panel panelOptions;
        private System.Windows.Forms.Panel panelOptionsTop;
        private System.Windows.Forms.Panel panelValue1;
        private System.Windows.Forms.Label lblNoRecipients;
        private Xceed.Editors.WinButton btnSep;
        private Xceed.Editors.WinNumericTextBox txtValue1;
        private Xceed.Editors.WinButton btnAnd;
        private Xceed.Editors.WinNumericTextBox txtValue2;
        private Xceed.Editors.WinComboBox comboOperator;
        private Xceed.Editors.WinButton btnOperatorDropDown;
        private QuariTo.AlbeNix.Email.Data.Common.ICondition _condition;
        private System.Windows.Forms.RadioButton radioCountToCc;
        private System.Windows.Forms.RadioButton radioRecipients;
        private QuariTo.AlbeNix.Email.Admin.Common.IAlbeNixEmailComponent _component;

    }
}
