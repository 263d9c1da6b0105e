/*
 * Edits a rule condition on an email's attachment count. It turns a compact string into an
 * operator, one or two whole-number bounds and an attachment-type choice, and turns those back
 * into a string. The host calls SetData to load a string, ValidateSelection to check the choices,
 * and GetData to get the encoded string and a readable description. The string is an operator
 * character (=, >, <, & or !), the first value, "|value2" for the two between kinds, and then
 * "|I", "|N" or "|N|I". The constructor, Dispose, SetData, GetData and ValidateSelection catch
 * exceptions and show them in a modal frmException dialog instead of rethrowing them.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;

using QuariTo.AlbeNix.Email.Admin.Common;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Resources;

namespace QuariTo.AlbeNix.Email.Admin.Component
{
    public class ucCondFileCount : ucBaseRuleDialog
    {
        private System.Windows.Forms.PictureBox picCategory;
        private System.Windows.Forms.PictureBox picCaption;
        private System.ComponentModel.Container components = null;
        private System.Windows.Forms.Panel panelOptions;
        private System.Windows.Forms.Panel panelOptionsTop;
        private System.Windows.Forms.Panel panelValue1;
        private System.Windows.Forms.Label lblNoRecipients;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private Xceed.Editors.WinComboBox comboCheck;
        private Xceed.Editors.WinButton btnCheck;
        private Xceed.Editors.WinPanel winPanel2;
        private System.Windows.Forms.Label lblCheck;
        private Xceed.Editors.WinComboBox comboOperator;
        private Xceed.Editors.WinButton btnOperatorDropDown;
        private Xceed.Editors.WinButton btnSep;
        private Xceed.Editors.WinNumericTextBox txtValue1;
        private Xceed.Editors.WinButton btnAnd;
        private Xceed.Editors.WinNumericTextBox txtValue2;

        private ICondition _condition = null;
        private IAlbeNixEmailComponent _component = null;

        public ucCondFileCount(ICondition condition)
        {
            try
            {
                // This call is required by the Windows.Forms Designer.
                InitializeComponent();
                FontUtils.UpdateFont(this);
                // Runs after InitializeComponent, because the controls must exist first. It pairs
                // with SaveControlSize in Dispose, and both pass this assembly.
                LayoutUtils.LoadControlSize(System.Reflection.Assembly.GetExecutingAssembly(), this);
                _condition = condition;

                lblNoRecipients.Text = ResourceUtils.GetString("PP4_RULES_CONDITIONS_FRMFILECOUNT_LBLFILECOUNT");

                // The order of these items fixes the indices 0 to 4 for =, >, <, & and !. SetData,
                // GetData and the "> 2" checks for the second value all depend on this order.
                comboOperator.Items.Add(ResourceUtils.GetString("ALLFORMS_COMBO_RANGE_LCASE_EQUALS"));
                comboOperator.Items.Add(ResourceUtils.GetString("ALLFORMS_COMBO_RANGE_LCASE_ISGREATERTHAN"));
                comboOperator.Items.Add(ResourceUtils.GetString("ALLFORMS_COMBO_RANGE_LCASE_ISLESSTHAN"));
                comboOperator.Items.Add(ResourceUtils.GetString("ALLFORMS_COMBO_RANGE_LCASE_ISBETWEEN"));
                comboOperator.Items.Add(ResourceUtils.GetString("ALLFORMS_COMBO_RANGE_LCASE_ISNOTBETWEEN"));

                btnAnd.Text = ResourceUtils.GetString("PP4_RULES_CONDITIONS_FRMFILECOUNT_LBLAND");

                lblCheck.Text = ResourceUtils.GetString("PP4_RULES_CONDITIONS_FRMFILECOUNT_LBLINCLUDE");
                // Indices 0, 1 and 2 mean all attachments, inline only and standard only. GetData
                // writes "|N|I", "|I" and "|N" for them.
                comboCheck.Items.Add(ResourceUtils.GetString("ALLFORMS_COMBO_RANGE_LCASE_ALLATTACHMANETS"));
                comboCheck.Items.Add(ResourceUtils.GetString("ALLFORMS_COMBO_RANGE_LCASE_INLINEATTACHMENTSONLY"));
                comboCheck.Items.Add(ResourceUtils.GetString("ALLFORMS_COMBO_RANGE_LCASE_STANDARDATTACHMENTSONLY"));
                // Runs after the localized text is assigned, because the label width has to fit
                // that text.
                FontUtils.EnsureControlWidth(lblNoRecipients);
            }
            catch (Exception ex)
            {
                // Construction goes on after the dialog closes, so the control may be only partly
                // set up.
                frmException oFrmException = new frmException(ex);
                oFrmException.ShowDialog();
            }
        }

        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing)
                {
                    // The size is saved only on an explicit dispose, before the child components
                    // and the base control are released.
                    LayoutUtils.SaveControlSize(System.Reflection.Assembly.GetExecutingAssembly(), this);
                    if (components != null)
                    {
                        components.Dispose();
                    }
                }
                base.Dispose(disposing);
            }
            catch (Exception ex)
            {
                frmException oFrmException = new frmException(ex);
                oFrmException.ShowDialog();
            }
        }

        public override System.Drawing.Image CaptionImage
        {
            get { return this.picCaption.Image; }
        }

        public override System.Drawing.Image CategoryImage
        {
            get { return this.picCategory.Image; }
        }

        public override System.Drawing.Size MinimumSize
        {
            // This fixed value overrides the base MinimumSize. It is taller than the 492x160 size
            // set by the designer.
            get { return new System.Drawing.Size(490, 220); }
        }

        public override void SetData(IAlbeNixEmailComponent component, string Data)
        {
            try
            {
                _component = component;

                string[] mySplit = null;

                // Resets every field first, so an empty Data string leaves Equals 0 with all
                // attachments selected.
                this.comboOperator.SelectedIndex = 0;
                this.txtValue1.Value = 0;
                this.txtValue2.Value = 0;
                this.comboCheck.SelectedIndex = 0;

                if (Data.Length > 0)
                {
                    // Only the first character picks the operator. Any other first character keeps
                    // the default operator and values, but the type suffix below is still read.
                    switch (Data.Substring(0, 1))
                    {
                        case "=":	//	Equals
                            this.comboOperator.SelectedIndex = 0;
                            mySplit = Data.Split("|".ToCharArray());
                            // Substring(1) drops the operator character from the first piece. For
                            // example, "<4|N" splits into "<4" and "N", which gives 4. A part that
                            // is not a number makes Convert.ToInt32 throw, and the catch below
                            // handles it.
                            this.txtValue1.Value = System.Convert.ToInt32(mySplit[0].Substring(1));
                            break;
                        case ">":	//	Greater than
                            this.comboOperator.SelectedIndex = 1;
                            mySplit = Data.Split("|".ToCharArray());
                            this.txtValue1.Value = System.Convert.ToInt32(mySplit[0].Substring(1));
                            break;
                        case "<":	//	Less than
                            this.comboOperator.SelectedIndex = 2;
                            mySplit = Data.Split("|".ToCharArray());
                            this.txtValue1.Value = System.Convert.ToInt32(mySplit[0].Substring(1));
                            break;
                        case "&":	//	Between
                            this.comboOperator.SelectedIndex = 3;
                            mySplit = Data.Split("|".ToCharArray());
                            this.txtValue1.Value = System.Convert.ToInt32(mySplit[0].Substring(1));
                            // Substring(0) takes the whole second piece. For example, "&2|5|I"
                            // gives 2 and 5. If there is no second piece, indexing throws after
                            // the operator and first value have already been set.
                            this.txtValue2.Value = System.Convert.ToInt32(mySplit[1].Substring(0));
                            break;
                        case "!":	//	Not Between
                            this.comboOperator.SelectedIndex = 4;
                            mySplit = Data.Split("|".ToCharArray());
                            this.txtValue1.Value = System.Convert.ToInt32(mySplit[0].Substring(1));
                            this.txtValue2.Value = System.Convert.ToInt32(mySplit[1].Substring(0));
                            break;
                    }

                    // Searches the whole string for the suffixes. "|I" alone means inline only and
                    // "|N" alone means standard only. Both or neither, as in "=3|N|I", means all
                    // attachments.
                    if (Data.IndexOf("|I") != -1 && Data.IndexOf("|N") == -1)
                        this.comboCheck.SelectedIndex = 1;
                    else if (Data.IndexOf("|I") == -1 && Data.IndexOf("|N") != -1)
                        this.comboCheck.SelectedIndex = 2;
                    else
                        this.comboCheck.SelectedIndex = 0;
                }
            }
            catch (Exception ex)
            {
                frmException oFrmException = new frmException(ex);
                oFrmException.ShowDialog();
            }
        }

        public override void GetData(out string Data, out string Description)
        {
            // Both out values are assigned before the try block, so the caller gets empty strings
            // when an exception is caught.
            Data = "";
            Description = "";
            
            try
            {
                // With no operator selected (-1), no case matches and Data holds only the type
                // suffix, such as "|N|I".
                switch (comboOperator.SelectedIndex)
                {
                    case 0:	//	Equals
                        Data = "=" + this.txtValue1.Value.ToString();
                        Description = this.comboOperator.Text + " " + this.txtValue1.Value.ToString();
                        break;
                    case 1:	//	Greater Than
                        Data = ">" + this.txtValue1.Value.ToString();
                        Description = this.comboOperator.Text + " " + this.txtValue1.Value.ToString();
                        break;
                    case 2:	//	Less Than
                        Data = "<" + this.txtValue1.Value.ToString();
                        Description = this.comboOperator.Text + " " + this.txtValue1.Value.ToString();
                        break;
                    case 3:	//	Between
                        // Between with 2 and 5 writes "&2|5". The description uses the combo text
                        // and the localized "and" text, but never includes the attachment type.
                        Data = "&" + this.txtValue1.Value.ToString() + "|" + this.txtValue2.Value.ToString();
                        Description = this.comboOperator.Text + " " + this.txtValue1.Value.ToString() + " " + this.btnAnd.Text + " " + this.txtValue2.Value.ToString();
                        break;
                    case 4:	//	Not Between
                        Data = "!" + this.txtValue1.Value.ToString() + "|" + this.txtValue2.Value.ToString();
                        Description = this.comboOperator.Text + " " + this.txtValue1.Value.ToString() + " " + this.btnAnd.Text + " " + this.txtValue2.Value.ToString();
                        break;
                }

                // The default case covers index 0 and an unselected combo, and writes both flags.
                switch (this.comboCheck.SelectedIndex)
                {
                    case 1:
                        Data += "|I";
                        break;
                    case 2:
                        Data += "|N";
                        break;
                    default:
                        Data += "|N|I";
                        break;
                }
            }
            catch (Exception ex)
            {
                frmException oFrmException = new frmException(ex);
                oFrmException.ShowDialog();
            }
        }

        public override bool ValidateSelection(bool ShowMessage)
        {
            try
            {

                // The checks run in order and stop at the first failure. A message is shown only
                // when ShowMessage is true.
                if (comboOperator.SelectedIndex == -1)
                {
                    if (ShowMessage) MessageBox.Show(this.FindForm(), ResourceUtils.GetString("PP4_RULES_CONDITIONS_FRMFILECOUNT_VALIDATION_NOOPTIONSPECIFIED"), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return false;
                }

                if (this.comboCheck.SelectedIndex == -1)
                {
                    if (ShowMessage) MessageBox.Show(this.FindForm(), ResourceUtils.GetString("PP4_RULES_CONDITIONS_FRMFILECOUNT_VALIDATION_NOTYPESPECIFIED"), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return false;
                }

                // Applies only to indices 3 and 4, the between kinds. Equal bounds pass: 3 and 3
                // is accepted, while 5 and 3 is rejected.
                if (this.comboOperator.SelectedIndex > 2 && System.Convert.ToInt32(this.txtValue1.Value) > System.Convert.ToInt32(this.txtValue2.Value))
                {
                    if (ShowMessage) MessageBox.Show(this.FindForm(), ResourceUtils.GetString("PP4_RULES_CONDITIONS_FRMFILECOUNT_VALIDATION_SIZE1LARGERTHANSIZE2"), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return false;
                }
            }
            catch (Exception ex)
            {
                // After the dialog closes, control falls through to return true.
                frmException oFrmException = new frmException(ex);
                oFrmException.ShowDialog();
            }
            return true;
        }

        private void ucCondFileSize_Resize(object sender, System.EventArgs e)
        {
            try
            {
                // panelOptions is docked left, so its height follows the control. At the designer
                // height of 160, the top spacer becomes 160 / 2 - 40 = 40 pixels, which moves the
                // rows down.
                this.panelOptionsTop.Height = this.panelOptions.Height / 2 - 40;
            }
            catch (Exception ex)
            {
                frmException oFrmException = new frmException(ex);
                oFrmException.ShowDialog();
            }
        }

        private void comboOperator_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // The "and" caption and the second value are enabled only for the between kinds
            // (indices 3 and 4).
            this.btnAnd.Enabled = this.comboOperator.SelectedIndex > 2;
            this.txtValue2.Enabled = this.comboOperator.SelectedIndex > 2;
        }

        private void comboOperator_TextBoxArea_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // The text area is read-only, so clicking anywhere on it opens or closes the list,
            // like the drop-down button does.
            this.comboOperator.DroppedDown = !this.comboOperator.DroppedDown;
        }

        private void comboCheck_TextBoxArea_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            this.comboCheck.DroppedDown = !this.comboCheck.DroppedDown;
        }

        private void txtValue1_TextBoxArea_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            // Blocks these keys so that only non-negative whole numbers can be typed, together
            // with MinValue 0. InitializeComponent also wires this handler to txtValue2.
            if (e.KeyChar == ',' || e.KeyChar == '.' || e.KeyChar == '-') e.Handled = true;
        }

        #region Component Designer generated code
        /// <summary>
        /// txtValue1, the "and" button and txtValue2 are children of comboOperator and are docked
        /// right. This puts the values on the same row as the operator inside the combo.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucCondFileCount));
            this.picCategory = new System.Windows.Forms.PictureBox();
            this.picCaption = new System.Windows.Forms.PictureBox();
            this.panelOptions = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.winPanel2 = new Xceed.Editors.WinPanel();
            this.comboCheck = new Xceed.Editors.WinComboBox();
            this.btnCheck = new Xceed.Editors.WinButton();
            this.lblCheck = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panelValue1 = new System.Windows.Forms.Panel();
            this.comboOperator = new Xceed.Editors.WinComboBox();
            this.btnOperatorDropDown = new Xceed.Editors.WinButton();
            this.btnSep = new Xceed.Editors.WinButton();
            this.txtValue1 = new Xceed.Editors.WinNumericTextBox();
            this.btnAnd = new Xceed.Editors.WinButton();
            this.txtValue2 = new Xceed.Editors.WinNumericTextBox();
            this.lblNoRecipients = new System.Windows.Forms.Label();
            this.panelOptionsTop = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.picCategory)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picCaption)).BeginInit();
            this.panelOptions.SuspendLayout();
            this.panel2.SuspendLayout();
            this.winPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comboCheck)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboCheck.DropDownControl)).BeginInit();
            this.comboCheck.SuspendLayout();
            this.panelValue1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comboOperator)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboOperator.DropDownControl)).BeginInit();
            this.comboOperator.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtValue1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtValue2)).BeginInit();
            this.SuspendLayout();
            // 
            // picCategory
            // 
            this.picCategory.Image = ((System.Drawing.Image)(resources.GetObject("picCategory.Image")));
            this.picCategory.Location = new System.Drawing.Point(4, 104);
            this.picCategory.Name = "picCategory";
            this.picCategory.Size = new System.Drawing.Size(20, 24);
            this.picCategory.TabIndex = 17;
            this.picCategory.TabStop = false;
            this.picCategory.Visible = false;
            // 
            // picCaption
            // 
            this.picCaption.Image = ((System.Drawing.Image)(resources.GetObject("picCaption.Image")));
            this.picCaption.Location = new System.Drawing.Point(28, 104);
            this.picCaption.Name = "picCaption";
            this.picCaption.Size = new System.Drawing.Size(20, 20);
            this.picCaption.TabIndex = 13;
            this.picCaption.TabStop = false;
            this.picCaption.Visible = false;
            // 
            // panelOptions
            // 
            this.panelOptions.Controls.Add(this.panel2);
            this.panelOptions.Controls.Add(this.picCategory);
            this.panelOptions.Controls.Add(this.picCaption);
            this.panelOptions.Controls.Add(this.panel1);
            this.panelOptions.Controls.Add(this.panelValue1);
            this.panelOptions.Controls.Add(this.panelOptionsTop);
            this.panelOptions.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelOptions.Location = new System.Drawing.Point(0, 0);
            this.panelOptions.Name = "panelOptions";
            this.panelOptions.Size = new System.Drawing.Size(428, 160);
            this.panelOptions.TabIndex = 18;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.winPanel2);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(0, 45);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(428, 20);
            this.panel2.TabIndex = 23;
            // 
            // winPanel2
            // 
            this.winPanel2.Controls.Add(this.comboCheck);
            this.winPanel2.Controls.Add(this.lblCheck);
            this.winPanel2.Dock = System.Windows.Forms.DockStyle.Left;
            this.winPanel2.Location = new System.Drawing.Point(0, 0);
            this.winPanel2.Name = "winPanel2";
            this.winPanel2.Size = new System.Drawing.Size(300, 20);
            this.winPanel2.TabIndex = 2;
            // 
            // comboCheck
            // 
            this.comboCheck.AllowFreeText = false;
            this.comboCheck.Columns.AddRange(new Xceed.Editors.ColumnInfo[] {
            new Xceed.Editors.ColumnInfo("Column1", typeof(string), 100, -1, Xceed.Editors.ColumnSortDirection.None, true)});
            this.comboCheck.Controls.Add(this.btnCheck);
            this.comboCheck.Dock = System.Windows.Forms.DockStyle.Fill;
            this.comboCheck.DropDownButton = this.btnCheck;
            // 
            // 
            // 
            this.comboCheck.DropDownControl.Size = new System.Drawing.Size(218, 48);
            this.comboCheck.DropDownControl.TabIndex = 0;
            this.comboCheck.DropDownResizable = false;
            this.comboCheck.Location = new System.Drawing.Point(56, 0);
            this.comboCheck.Name = "comboCheck";
            this.comboCheck.Size = new System.Drawing.Size(244, 20);
            this.comboCheck.TabIndex = 2;
            // 
            // 
            // 
            this.comboCheck.TextBoxArea.Cursor = System.Windows.Forms.Cursors.Default;
            this.comboCheck.TextBoxArea.HideCaret = true;
            this.comboCheck.TextBoxArea.Name = "";
            this.comboCheck.TextBoxArea.ReadOnly = true;
            this.comboCheck.TextBoxArea.SelectOnFocus = true;
            this.comboCheck.TextBoxArea.TabIndex = 0;
            this.comboCheck.TextBoxArea.MouseDown += new System.Windows.Forms.MouseEventHandler(this.comboCheck_TextBoxArea_MouseDown);
            this.comboCheck.UIStyle = Xceed.UI.UIStyle.Office2003;
            // 
            // btnCheck
            // 
            this.btnCheck.BackColor = System.Drawing.SystemColors.Control;
            this.btnCheck.ButtonType = new Xceed.Editors.ButtonType(Xceed.Editors.ButtonBackgroundImageType.TransparentFromParent, Xceed.Editors.ButtonImageType.DropDown);
            this.btnCheck.CanSelect = false;
            this.btnCheck.CausesValidation = false;
            this.btnCheck.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnCheck.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnCheck.Location = new System.Drawing.Point(226, 0);
            this.btnCheck.Name = "btnCheck";
            this.btnCheck.Size = new System.Drawing.Size(16, 18);
            this.btnCheck.TabIndex = 1;
            // 
            // lblCheck
            // 
            this.lblCheck.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblCheck.Location = new System.Drawing.Point(0, 0);
            this.lblCheck.Name = "lblCheck";
            this.lblCheck.Size = new System.Drawing.Size(56, 20);
            this.lblCheck.TabIndex = 2;
            this.lblCheck.Text = "check";
            this.lblCheck.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panel1
            // 
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 41);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(428, 4);
            this.panel1.TabIndex = 20;
            // 
            // panelValue1
            // 
            this.panelValue1.Controls.Add(this.comboOperator);
            this.panelValue1.Controls.Add(this.lblNoRecipients);
            this.panelValue1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelValue1.Location = new System.Drawing.Point(0, 20);
            this.panelValue1.Name = "panelValue1";
            this.panelValue1.Size = new System.Drawing.Size(428, 21);
            this.panelValue1.TabIndex = 18;
            // 
            // comboOperator
            // 
            this.comboOperator.AllowFreeText = false;
            this.comboOperator.Columns.AddRange(new Xceed.Editors.ColumnInfo[] {
            new Xceed.Editors.ColumnInfo("Column1", typeof(string), 100, -1, Xceed.Editors.ColumnSortDirection.None, true)});
            this.comboOperator.Controls.Add(this.btnOperatorDropDown);
            this.comboOperator.Controls.Add(this.btnSep);
            this.comboOperator.Controls.Add(this.txtValue1);
            this.comboOperator.Controls.Add(this.btnAnd);
            this.comboOperator.Controls.Add(this.txtValue2);
            this.comboOperator.Dock = System.Windows.Forms.DockStyle.Left;
            this.comboOperator.DropDownButton = this.btnOperatorDropDown;
            // 
            // 
            // 
            this.comboOperator.DropDownControl.Size = new System.Drawing.Size(128, 80);
            this.comboOperator.DropDownControl.TabIndex = 0;
            this.comboOperator.DropDownResizable = false;
            this.comboOperator.Location = new System.Drawing.Point(144, 0);
            this.comboOperator.Name = "comboOperator";
            this.comboOperator.Size = new System.Drawing.Size(230, 21);
            this.comboOperator.TabIndex = 3;
            // 
            // 
            // 
            this.comboOperator.TextBoxArea.Cursor = System.Windows.Forms.Cursors.Default;
            this.comboOperator.TextBoxArea.HideCaret = true;
            this.comboOperator.TextBoxArea.Name = "";
            this.comboOperator.TextBoxArea.ReadOnly = true;
            this.comboOperator.TextBoxArea.SelectOnFocus = true;
            this.comboOperator.TextBoxArea.TabIndex = 0;
            this.comboOperator.TextBoxArea.MouseDown += new System.Windows.Forms.MouseEventHandler(this.comboOperator_TextBoxArea_MouseDown);
            this.comboOperator.UIStyle = Xceed.UI.UIStyle.Office2003;
            this.comboOperator.SelectedIndexChanged += new System.EventHandler(this.comboOperator_SelectedIndexChanged);
            // 
            // btnOperatorDropDown
            // 
            this.btnOperatorDropDown.BackColor = System.Drawing.SystemColors.Control;
            this.btnOperatorDropDown.ButtonType = new Xceed.Editors.ButtonType(Xceed.Editors.ButtonBackgroundImageType.TransparentFromParent, Xceed.Editors.ButtonImageType.DropDown);
            this.btnOperatorDropDown.CanSelect = false;
            this.btnOperatorDropDown.CausesValidation = false;
            this.btnOperatorDropDown.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnOperatorDropDown.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnOperatorDropDown.Location = new System.Drawing.Point(112, 0);
            this.btnOperatorDropDown.Name = "btnOperatorDropDown";
            this.btnOperatorDropDown.Size = new System.Drawing.Size(16, 19);
            this.btnOperatorDropDown.TabIndex = 1;
            // 
            // btnSep
            // 
            this.btnSep.ButtonType = new Xceed.Editors.ButtonType(Xceed.Editors.ButtonBackgroundImageType.None, Xceed.Editors.ButtonImageType.None);
            this.btnSep.CanSelect = false;
            this.btnSep.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnSep.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSep.Location = new System.Drawing.Point(128, 0);
            this.btnSep.Name = "btnSep";
            this.btnSep.Size = new System.Drawing.Size(5, 19);
            this.btnSep.TabIndex = 5;
            this.btnSep.TabStop = false;
            // 
            // txtValue1
            // 
            this.txtValue1.AllowDropDown = false;
            this.txtValue1.BorderStyle = Xceed.Editors.EnhancedBorderStyle.None;
            this.txtValue1.DataType = typeof(int);
            this.txtValue1.Dock = System.Windows.Forms.DockStyle.Right;
            this.txtValue1.DropDownButton = null;
            // 
            // 
            // 
            this.txtValue1.DropDownControl.CausesValidation = false;
            this.txtValue1.DropDownControl.Size = new System.Drawing.Size(135, 110);
            this.txtValue1.DropDownControl.TabIndex = 0;
            this.txtValue1.Location = new System.Drawing.Point(133, 0);
            this.txtValue1.MinValue = 0;
            this.txtValue1.Name = "txtValue1";
            this.txtValue1.Size = new System.Drawing.Size(30, 19);
            this.txtValue1.TabIndex = 23;
            // 
            // 
            // 
            this.txtValue1.TextBoxArea.Name = "";
            this.txtValue1.TextBoxArea.SelectOnFocus = true;
            this.txtValue1.TextBoxArea.TabIndex = 0;
            this.txtValue1.TextBoxArea.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtValue1.TextBoxArea.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtValue1_TextBoxArea_KeyPress);
            this.txtValue1.TextPadding = new Xceed.Editors.Margins(0, 0, 2, 0);
            this.txtValue1.Value = 0;
            // 
            // btnAnd
            // 
            this.btnAnd.ButtonType = new Xceed.Editors.ButtonType(Xceed.Editors.ButtonBackgroundImageType.None, Xceed.Editors.ButtonImageType.None);
            this.btnAnd.CanSelect = false;
            this.btnAnd.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnAnd.Enabled = false;
            this.btnAnd.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAnd.Location = new System.Drawing.Point(163, 0);
            this.btnAnd.Name = "btnAnd";
            this.btnAnd.Size = new System.Drawing.Size(35, 19);
            this.btnAnd.TabIndex = 3;
            this.btnAnd.Text = "and";
            // 
            // txtValue2
            // 
            this.txtValue2.AllowDropDown = false;
            this.txtValue2.BorderStyle = Xceed.Editors.EnhancedBorderStyle.None;
            this.txtValue2.DataType = typeof(int);
            this.txtValue2.Dock = System.Windows.Forms.DockStyle.Right;
            this.txtValue2.DropDownButton = null;
            // 
            // 
            // 
            this.txtValue2.DropDownControl.CausesValidation = false;
            this.txtValue2.DropDownControl.Size = new System.Drawing.Size(135, 110);
            this.txtValue2.DropDownControl.TabIndex = 0;
            this.txtValue2.Location = new System.Drawing.Point(198, 0);
            this.txtValue2.MinValue = 0;
            this.txtValue2.Name = "txtValue2";
            this.txtValue2.Size = new System.Drawing.Size(30, 19);
            this.txtValue2.TabIndex = 24;
            // 
            // 
            // 
            this.txtValue2.TextBoxArea.Name = "";
            this.txtValue2.TextBoxArea.SelectOnFocus = true;
            this.txtValue2.TextBoxArea.TabIndex = 0;
            this.txtValue2.TextBoxArea.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtValue2.TextBoxArea.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtValue1_TextBoxArea_KeyPress);
            this.txtValue2.TextPadding = new Xceed.Editors.Margins(0, 2, 2, 2);
            this.txtValue2.Value = 0;
            // 
            // lblNoRecipients
            // 
            this.lblNoRecipients.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblNoRecipients.Location = new System.Drawing.Point(0, 0);
            this.lblNoRecipients.Name = "lblNoRecipients";
            this.lblNoRecipients.Size = new System.Drawing.Size(144, 21);
            this.lblNoRecipients.TabIndex = 0;
            this.lblNoRecipients.Text = "Total attachment count";
            this.lblNoRecipients.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panelOptionsTop
            // 
            this.panelOptionsTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelOptionsTop.Location = new System.Drawing.Point(0, 0);
            this.panelOptionsTop.Name = "panelOptionsTop";
            this.panelOptionsTop.Size = new System.Drawing.Size(428, 20);
            this.panelOptionsTop.TabIndex = 0;
            // 
            // ucCondFileCount
            // 
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.panelOptions);
            this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.Name = "ucCondFileCount";
            this.Size = new System.Drawing.Size(492, 160);
            this.Resize += new System.EventHandler(this.ucCondFileSize_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.picCategory)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picCaption)).EndInit();
            this.panelOptions.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.winPanel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.comboCheck.DropDownControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboCheck)).EndInit();
            this.comboCheck.ResumeLayout(false);
            this.panelValue1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.comboOperator.DropDownControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboOperator)).EndInit();
            this.comboOperator.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtValue1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtValue2)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
