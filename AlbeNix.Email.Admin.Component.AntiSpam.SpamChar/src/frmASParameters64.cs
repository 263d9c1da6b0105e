/*
 * Shows an editable dialog for a list of spam-character parameters and hands the edited values
 * back. The constructor localizes the captions. For each parameter it builds a panel holding a
 * label and one editor chosen by the parameter's type, and stores the parameter object in the
 * editor's Tag. Reading Parameters walks those panels, writes each editor's contents back into its
 * parameter as a string, and returns the parameters.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using QuariTo.Common;
using QuariTo.AlbeNix.Email.Admin.Common;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Resources;

namespace QuariTo.AlbeNix.Email.Admin.Component
{
    public partial class frmASParameters64 : System.Windows.Forms.Form
    {
        /// <summary>
        /// Supplies the Code used to look up the localized parameter labels.
        /// </summary>
        private ISpamCharComponent _component;

        public frmASParameters64(ISpamCharComponent component, string ComponentName, string ComponentDesc, List<SpamCharParameter> paramList)
        {
            InitializeComponent();
            _component = component;
            this.Text = ComponentName;
            lblTitle.Text = ComponentName;
            lblTitleDesc.Text = ComponentDesc;
            btnOK.Text = ResourceUtils.GetString("BTN_OK");
            btnCancel.Text = ResourceUtils.GetString("BTN_CANCEL");
            btnHelp.Text = ResourceUtils.GetString("BTN_HELP");
            CreateParameterControls(paramList);
        }

        public List<SpamCharParameter> Parameters
        {
            get
            {
                List<SpamCharParameter> parameters = new List<SpamCharParameter>();
                // Panels are visited in the order they were added, so the result follows the
                // constructor's paramList. Each panel's label matches no branch and is skipped.
                foreach (Panel panel in panelParameters.Controls)
                {
                    foreach (Control control in panel.Controls)
                    {
                        // Each branch sets Value on the same parameter object that was passed in
                        // through Tag, so the caller's original list also changes. The break then
                        // stops at that panel's single editor.
                        if (control is TextBox)
                        {
                            (control.Tag as SpamCharParameter).Value = (control as TextBox).Text;
                            parameters.Add((SpamCharParameter)control.Tag);
                            break;
                        }
                        if (control is NumericUpDown)
                        {
                            (control.Tag as SpamCharParameter).Value = (control as NumericUpDown).Value.ToString();
                            parameters.Add((SpamCharParameter)control.Tag);
                            break;
                        }
                        // Booleans are stored as "1" or "0", the same form the constructor tests
                        // for.
                        if (control is CheckBox)
                        {
                            (control.Tag as SpamCharParameter).Value = (control as CheckBox).Checked ? "1" : "0";
                            parameters.Add((SpamCharParameter)control.Tag);
                            break;
                        }
                        // Dates are written back as a 14-digit string of year, month, day, hour,
                        // minute and second.
                        if (control is DateTimePicker)
                        {
                            (control.Tag as SpamCharParameter).Value = (control as DateTimePicker).Value.ToString("yyyyMMddHHmmss");
                            parameters.Add((SpamCharParameter)control.Tag);
                            break;
                        }
                    }
                }
                return parameters;
            }
        }

        private void CreateParameterControls(List<SpamCharParameter> paramList)
        {
            for (int i = 0; i < paramList.Count; i++)
            {
                SpamCharParameter parameter = paramList[i];
                Panel panel = new Panel();
                panel.Dock = DockStyle.Top;
                panel.Height = 40;

                Label label = new Label();
                label.Dock = DockStyle.Top;
                label.Height = 16;
                // The label is looked up by component code, the parameter's 1-based position and
                // its name; for example, the third parameter passes 3.
                label.Text = ResourceUtils.GetASString(_component.Code, i + 1, parameter.Name);
                panel.Controls.Add(label);

                Control editor = null;
                switch (parameter.Type)
                {
                    case SpamCharParameterTypeEnum.Number:
                        NumericUpDown numeric = new NumericUpDown();
                        // The bounds are set before Value, so a stored number outside 0 to 9999
                        // throws here, as does text that Convert.ToInt32 cannot parse.
                        numeric.Minimum = 0;
                        numeric.Maximum = 9999;
                        numeric.Value = Convert.ToInt32(parameter.Value);
                        numeric.DecimalPlaces = 0;
                        // Blocks the comma, period and minus keys so that only non-negative whole
                        // numbers can be typed.
                        numeric.KeyPress += new KeyPressEventHandler(frmASParameters64_KeyPress);
                        editor = numeric;
                        break;
                    case SpamCharParameterTypeEnum.Boolean:
                        CheckBox checkBox = new CheckBox();
                        // Only the exact string "1" checks the box; any other value, such as
                        // "true", leaves it cleared.
                        checkBox.Checked = parameter.Value.Equals("1");
                        editor = checkBox;
                        break;
                    case SpamCharParameterTypeEnum.Date:
                        DateTimePicker datePicker = new DateTimePicker();
                        datePicker.Format = DateTimePickerFormat.Short;
                        datePicker.Value = DateTimeUtils.StrDateToDate(parameter.Value);
                        editor = datePicker;
                        break;
                    default:
                        TextBox textBox = new TextBox();
                        textBox.Text = parameter.Value;
                        editor = textBox;
                        break;
                }
                editor.Dock = DockStyle.Top;
                editor.Height = 21;
                editor.Tag = parameter;
                panel.Controls.Add(editor);
                // Bringing the editor to the front makes it dock after the label, so the label
                // sits above the editor inside the 40-pixel panel.
                editor.BringToFront();

                panelParameters.Controls.Add(panel);
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Marks the dialog as accepted. Cancel closes the dialog through the DialogResult set
            // on btnCancel and the form's CancelButton.
            DialogResult = DialogResult.OK;
            Close();
        }

        private void btnHelp_Click(object sender, EventArgs e)
        {
            HelpUtils.ShowHelp(this, "ASCParameters.htm");
        }

        private void frmASParameters64_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == ',' || e.KeyChar == '.' || e.KeyChar == '-')
            {
                e.Handled = true;
            }
        }
    }
}
