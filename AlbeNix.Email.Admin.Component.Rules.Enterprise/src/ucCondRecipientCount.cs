/*
 * Edits a mail rule condition that compares the recipient count with one number or a range, as a
 * user control inside a rule dialog. SetData turns a stored condition string (an operator
 * character and a value, or a value pair split by '|') into the operator combo and two numeric
 * boxes. GetData builds the same string plus a readable description back from those controls, and
 * ValidateSelection checks them first. The combo's item order is the shared key that links the
 * three methods. Most members catch exceptions and show them in an exception dialog instead of
 * rethrowing.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Reflection;

namespace QuariTo.AlbeNix.Email.Admin.Component
{
    /// <summary>
    /// Rule condition on the number of recipients.
    /// </summary>
    public partial class ucCondRecipientCount : QuariTo.AlbeNix.Email.Admin.Common.ucBaseRuleDialog
    {
 
        /// <summary>
        /// Builds the controls, applies fonts and the saved size, then fills captions and operators
        /// from resources; both radio buttons are hidden here even though the designer marks them
        /// checked.
        /// </summary>
        public ucCondRecipientCount(QuariTo.AlbeNix.Email.Data.Common.ICondition condition)
        {
            try 
            {
                InitializeComponent();
                QuariTo.AlbeNix.Email.Resources.FontUtils.UpdateFont(this);
                // Restores a previously stored size for this control; Dispose writes it back with
                // SaveControlSize.
                QuariTo.AlbeNix.Email.Admin.Common.LayoutUtils.LoadControlSize(System.Reflection.Assembly.GetExecutingAssembly(), this);
                _condition = condition;
                lblNoRecipients.Text = QuariTo.AlbeNix.Email.Resources.ResourceUtils.GetString("PP4_RULES_CONDITIONS_FRMRECIPIENTCOUNT_LBLRECIPIENTCOUNT");
                // These five items take indices 0 to 4, and SetData, GetData, ValidateSelection
                // and comboOperator_SelectedIndexChanged all switch on those indices, so adding or
                // reordering an item shifts every mapping.
                comboOperator.Items.Add(QuariTo.AlbeNix.Email.Resources.ResourceUtils.GetString("ALLFORMS_COMBO_RANGE_LCASE_EQUALS"));
                comboOperator.Items.Add(QuariTo.AlbeNix.Email.Resources.ResourceUtils.GetString("ALLFORMS_COMBO_RANGE_LCASE_ISGREATERTHAN"));
                comboOperator.Items.Add(QuariTo.AlbeNix.Email.Resources.ResourceUtils.GetString("ALLFORMS_COMBO_RANGE_LCASE_ISLESSTHAN"));
                comboOperator.Items.Add(QuariTo.AlbeNix.Email.Resources.ResourceUtils.GetString("ALLFORMS_COMBO_RANGE_LCASE_ISBETWEEN"));
                comboOperator.Items.Add(QuariTo.AlbeNix.Email.Resources.ResourceUtils.GetString("ALLFORMS_COMBO_RANGE_LCASE_ISNOTBETWEEN"));
                
                btnAnd.Text = QuariTo.AlbeNix.Email.Resources.ResourceUtils.GetString("PP4_RULES_CONDITIONS_FRMRECIPIENTCOUNT_LBLAND");
                radioRecipients.Visible = false;
                radioCountToCc.Visible = false;
            }
            catch (System.Exception exception)
            {
                QuariTo.AlbeNix.Email.Admin.Common.frmException exceptionForm = new QuariTo.AlbeNix.Email.Admin.Common.frmException(exception);
                exceptionForm.ShowDialog();
                
            }
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            
            try
            {
               // The size is saved only on an explicit dispose, before owned components are
               // released; base.Dispose sits inside the same try, after the save.
               if( disposing )
                {
                QuariTo.AlbeNix.Email.Admin.Common.LayoutUtils.SaveControlSize(System.Reflection.Assembly.GetExecutingAssembly(), this );
			
                    if (components != null)
                    {
                        components.Dispose();
                    }
                }
                    base.Dispose( disposing );
            }
            catch (System.Exception exception)
            {
                QuariTo.AlbeNix.Email.Admin.Common.frmException exceptionForm = new QuariTo.AlbeNix.Email.Admin.Common.frmException(exception);
                exceptionForm.ShowDialog();
                
            }
        }

        #region Implementation of IAlbeNixEmailRuleComponent
       
        public override System.Drawing.Image CaptionImage
        {
            get { return this.picCaption.Image; }
        }

        public override System.Drawing.Image CategoryImage
        {
            get { return this.picCategory.Image; } 
        }

        /// <summary>
        /// A fixed minimum of 460 by 240, larger than the designer size of 428 by 128.
        /// </summary>
        public override System.Drawing.Size MinimumSize
        {
            get { return (new System.Drawing.Size(460, 240)); }
        }

        /// <summary>
        /// Parses a condition string into the controls; for example "&amp;2|5" selects index 3 and
        /// sets the values to 2 and 5. An empty string, or one whose first character is not one of
        /// the five operators, leaves the defaults set below: equals, 0, 0.
        /// </summary>
        public override void SetData(QuariTo.AlbeNix.Email.Admin.Common.IAlbeNixEmailComponent component, string Data)
        {
            // Stored before the try, so the component is kept even when parsing fails.
            _component = component;
            try 
            {
                // Non-numeric text or a range without '|' throws inside this try; the dialog
                // appears, and fields already assigned keep their new values.
                string[] tmpData = null;
                comboOperator.SelectedIndex = 0;
                txtValue1.Value = 0;
                txtValue2.Value = 0;
                // "TOCC" is removed wherever it appears before the first character is read;
                // GetData never writes it back.
                Data = Data.Replace("TOCC", "");
                if (Data.Length > 0)
                {
                    switch (Data.Substring(0,1))
                    {
                        case "=" : 
                            comboOperator.SelectedIndex = 0;
                            txtValue1.Value = System.Convert.ToInt32(Data.Substring(1));
                            break;
                        case ">" : 
                            comboOperator.SelectedIndex = 1;
                            txtValue1.Value = System.Convert.ToInt32(Data.Substring(1));
                            break;
                        case "<" : 
                            comboOperator.SelectedIndex = 2;
                            txtValue1.Value = System.Convert.ToInt32(Data.Substring(1));
                            break;
                        case "&" : 
                            comboOperator.SelectedIndex = 3;
                            tmpData = Data.Split('|');
                            txtValue1.Value = System.Convert.ToInt32(tmpData[0].Substring(1));
                            // The second part has no operator prefix, so the whole piece is
                            // converted; "!1|10" splits into "!1" and "10", giving 1 and 10.
                            txtValue2.Value = System.Convert.ToInt32(tmpData[1].Substring(0));
                            break;
                        case "!" : 
                            comboOperator.SelectedIndex = 4;
                            tmpData = Data.Split('|');
                            txtValue1.Value = System.Convert.ToInt32(tmpData[0].Substring(1));
                            txtValue2.Value = System.Convert.ToInt32(tmpData[1].Substring(0));
                            break;
                        default : 
                            break;
                    }
                }
            }
            catch (System.Exception exception)
            {
                QuariTo.AlbeNix.Email.Admin.Common.frmException exceptionForm = new QuariTo.AlbeNix.Email.Admin.Common.frmException(exception);
                exceptionForm.ShowDialog();
                
            }
        }

        /// <summary>
        /// Serializes the chosen operator and values in the format SetData reads. With no valid
        /// selection, such as index -1, both outputs stay empty. Index 3 with 2 and 5 gives
        /// "&amp;2|5" and a description made of the combo text, 2, the "and" caption and 5.
        /// </summary>
        public override void GetData(out string Data, out string Description)
        {
            Data = "";
            Description = "";
            try 
            {
                // Single-value operators ignore txtValue2 even if it holds an earlier range value.
                switch (comboOperator.SelectedIndex)
                {
                    case 0 : 
                        Data = "=" + txtValue1.Value.ToString();
                        Description = comboOperator.Text + " " + txtValue1.Value.ToString();
                        break;
                    case 1 : 
                        Data = ">" + txtValue1.Value.ToString();
                        Description = comboOperator.Text + " " + txtValue1.Value.ToString();
                         break;
                    case 2 : 
                        Data = "<" + txtValue1.Value.ToString();
                        Description = comboOperator.Text + " " + txtValue1.Value.ToString();
                        break;
                    case 3 : 
                        Data = "&" + txtValue1.Value.ToString() + "|" + txtValue2.Value.ToString();
                        Description = comboOperator.Text + " " + txtValue1.Value.ToString() + " " + btnAnd.Text + " " + txtValue2.Value.ToString();
                        break;
                    case 4 : 
                        Data = "!" + txtValue1.Value.ToString() + "|" + txtValue2.Value.ToString();
                        Description = comboOperator.Text + " " + txtValue1.Value.ToString() + " " + btnAnd.Text + " " + txtValue2.Value.ToString();
                        break;
                    default : 
                        break;
                   }
                
            }
            catch (System.Exception exception)
            {
                QuariTo.AlbeNix.Email.Admin.Common.frmException exceptionForm = new QuariTo.AlbeNix.Email.Admin.Common.frmException(exception);
                exceptionForm.ShowDialog();
                
            }
 
       }

        /// <summary>
        /// Returns false when no operator is chosen, or when a range operator has a first value
        /// above the second. Equal bounds pass, so 3 and 3 is accepted. An exception shows the
        /// dialog and then falls through to return true.
        /// </summary>
        public override bool ValidateSelection(bool ShowMessage)
        {
            try 
            {
                if (comboOperator.SelectedIndex == -1)
                {
                    if (ShowMessage)
                    {
                        System.Windows.Forms.MessageBox.Show(base.FindForm(), QuariTo.AlbeNix.Email.Resources.ResourceUtils.GetString("PP4_RULES_CONDITIONS_FRMMSGISOFPRIORITY_VALIDATION_NOOPTIONSPECIFIED"), QuariTo.AlbeNix.Email.Resources.ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                    }
                    return false;
                }
                // Indices above 2 are the two range operators, the only ones that use txtValue2.
                if ((comboOperator.SelectedIndex > 2) && (System.Convert.ToInt32(txtValue1.Value) > System.Convert.ToInt32(txtValue2.Value)))
                {
                    if (ShowMessage)
                    {
                        System.Windows.Forms.MessageBox.Show(base.FindForm(), QuariTo.AlbeNix.Email.Resources.ResourceUtils.GetString("PP4_RULES_CONDITIONS_FRMRECIPIENTCOUNT_VALIDATION_SIZE1LARGERTHANSIZE2"), QuariTo.AlbeNix.Email.Resources.ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                    }
                    return false;
                }
                
            }
            catch (System.Exception exception)
            {
                QuariTo.AlbeNix.Email.Admin.Common.frmException exceptionForm = new QuariTo.AlbeNix.Email.Admin.Common.frmException(exception);
                exceptionForm.ShowDialog();
                
            }
            return true;
        }
        #endregion

        private void ucCondFileSize_Resize(object sender, System.EventArgs e)
        {
            try 
            {
                // Keeps the top spacer at half the options panel height minus 20, so the value row
                // sits near the middle; a height of 128 gives 44.
                panelOptionsTop.Height = (panelOptions.Height / 2) - 20;
            }
            catch (System.Exception exception)
            {
                QuariTo.AlbeNix.Email.Admin.Common.frmException exceptionForm = new QuariTo.AlbeNix.Email.Admin.Common.frmException(exception);
                exceptionForm.ShowDialog();
                
            }
        }

        /// <summary>
        /// The "and" caption and second value are enabled only for the range operators at indices 3
        /// and 4.
        /// </summary>
        private void comboOperator_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            btnAnd.Enabled = (comboOperator.SelectedIndex > 2);
            txtValue2.Enabled = (comboOperator.SelectedIndex > 2);
        }

        /// <summary>
        /// The text area is read-only, so a click on it opens or closes the list instead of placing
        /// a caret.
        /// </summary>
        private void comboOperator_TextBoxArea_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            comboOperator.DroppedDown = !comboOperator.DroppedDown;
        }

        /// <summary>
        /// Drops typed commas, periods and minus signs so only whole non-negative digits are
        /// entered by keyboard; the designer wires this handler to both value boxes.
        /// </summary>
        private void txtValue1_TextBoxArea_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            if ((e.KeyChar == ',') || (e.KeyChar == '.') || (e.KeyChar == '-'))
            {
                e.Handled = true;
            }
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucCondRecipientCount));
            this.picCategory = new System.Windows.Forms.PictureBox();
            this.picCaption = new System.Windows.Forms.PictureBox();
            this.panelOptions = new System.Windows.Forms.Panel();
            this.radioCountToCc = new System.Windows.Forms.RadioButton();
            this.radioRecipients = new System.Windows.Forms.RadioButton();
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
            this.picCategory.Location = new System.Drawing.Point(8, 101);
            this.picCategory.Name = "picCategory";
            this.picCategory.Size = new System.Drawing.Size(20, 24);
            this.picCategory.TabIndex = 17;
            this.picCategory.TabStop = false;
            this.picCategory.Visible = false;
            // 
            // picCaption
            // 
            this.picCaption.Image = ((System.Drawing.Image)(resources.GetObject("picCaption.Image")));
            this.picCaption.Location = new System.Drawing.Point(34, 105);
            this.picCaption.Name = "picCaption";
            this.picCaption.Size = new System.Drawing.Size(20, 20);
            this.picCaption.TabIndex = 13;
            this.picCaption.TabStop = false;
            this.picCaption.Visible = false;
            // 
            // panelOptions
            // 
            this.panelOptions.Controls.Add(this.radioCountToCc);
            this.panelOptions.Controls.Add(this.radioRecipients);
            this.panelOptions.Controls.Add(this.panelValue1);
            this.panelOptions.Controls.Add(this.panelOptionsTop);
            this.panelOptions.Controls.Add(this.picCategory);
            this.panelOptions.Controls.Add(this.picCaption);
            this.panelOptions.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelOptions.Location = new System.Drawing.Point(0, 0);
            this.panelOptions.Name = "panelOptions";
            this.panelOptions.Size = new System.Drawing.Size(438, 128);
            this.panelOptions.TabIndex = 18;
            // 
            // radioCountToCc
            // 
            this.radioCountToCc.Checked = true;
            this.radioCountToCc.Dock = System.Windows.Forms.DockStyle.Top;
            this.radioCountToCc.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.radioCountToCc.Location = new System.Drawing.Point(0, 62);
            this.radioCountToCc.Name = "radioCountToCc";
            this.radioCountToCc.Size = new System.Drawing.Size(438, 21);
            this.radioCountToCc.TabIndex = 20;
            this.radioCountToCc.TabStop = true;
            this.radioCountToCc.Text = "count to: and cc:";
            this.radioCountToCc.UseVisualStyleBackColor = true;
            // 
            // radioRecipients
            // 
            this.radioRecipients.Checked = true;
            this.radioRecipients.Dock = System.Windows.Forms.DockStyle.Top;
            this.radioRecipients.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.radioRecipients.Location = new System.Drawing.Point(0, 41);
            this.radioRecipients.Name = "radioRecipients";
            this.radioRecipients.Size = new System.Drawing.Size(438, 21);
            this.radioRecipients.TabIndex = 19;
            this.radioRecipients.TabStop = true;
            this.radioRecipients.Text = "count recipients";
            this.radioRecipients.UseVisualStyleBackColor = true;
            // 
            // panelValue1
            // 
            this.panelValue1.Controls.Add(this.comboOperator);
            this.panelValue1.Controls.Add(this.lblNoRecipients);
            this.panelValue1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelValue1.Location = new System.Drawing.Point(0, 20);
            this.panelValue1.Name = "panelValue1";
            this.panelValue1.Size = new System.Drawing.Size(438, 21);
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
            this.comboOperator.DropDownControl.Size = new System.Drawing.Size(128, 80);
            this.comboOperator.DropDownControl.TabIndex = 0;
            this.comboOperator.DropDownResizable = false;
            this.comboOperator.Location = new System.Drawing.Point(180, 0);
            this.comboOperator.Name = "comboOperator";
            this.comboOperator.Size = new System.Drawing.Size(230, 21);
            this.comboOperator.TabIndex = 2;
            this.comboOperator.TextBoxArea.Cursor = System.Windows.Forms.Cursors.Default;
            this.comboOperator.TextBoxArea.HideCaret = true;
            this.comboOperator.TextBoxArea.Name = "";
            this.comboOperator.TextBoxArea.ReadOnly = true;
            this.comboOperator.TextBoxArea.SelectOnFocus = true;
            this.comboOperator.TextBoxArea.TabIndex = 0;
            this.comboOperator.TextBoxArea.MouseDown += new System.Windows.Forms.MouseEventHandler(this.comboOperator_TextBoxArea_MouseDown);
            this.comboOperator.UIStyle = Xceed.UI.UIStyle.OfficeXP;
            this.comboOperator.SelectedIndexChanged += new System.EventHandler(this.comboOperator_SelectedIndexChanged);
            // 
            // btnOperatorDropDown
            // 
            this.btnOperatorDropDown.BackColor = System.Drawing.SystemColors.Control;
            this.btnOperatorDropDown.ButtonType = new Xceed.Editors.ButtonType(Xceed.Editors.ButtonBackgroundImageType.ComboDropDown, Xceed.Editors.ButtonImageType.ComboDropDown);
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
            this.btnSep.ButtonType = new Xceed.Editors.ButtonType(Xceed.Editors.ButtonBackgroundImageType.Auto, Xceed.Editors.ButtonImageType.Default);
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
            this.txtValue1.DataType = typeof(System.Int32);
            this.txtValue1.Dock = System.Windows.Forms.DockStyle.Right;
            this.txtValue1.DropDownButton = null;
            this.txtValue1.DropDownControl.CausesValidation = false;
            this.txtValue1.DropDownControl.Size = new System.Drawing.Size(135, 110);
            this.txtValue1.DropDownControl.TabIndex = 0;
            this.txtValue1.Location = new System.Drawing.Point(133, 0);
            this.txtValue1.Name = "txtValue1";
            this.txtValue1.Size = new System.Drawing.Size(30, 19);
            this.txtValue1.TabIndex = 23;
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
            this.btnAnd.ButtonType = new Xceed.Editors.ButtonType(Xceed.Editors.ButtonBackgroundImageType.Auto, Xceed.Editors.ButtonImageType.Default);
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
            this.txtValue2.DataType = typeof(System.Int32);
            this.txtValue2.Dock = System.Windows.Forms.DockStyle.Right;
            this.txtValue2.DropDownButton = null;
            this.txtValue2.DropDownControl.CausesValidation = false;
            this.txtValue2.DropDownControl.Size = new System.Drawing.Size(135, 110);
            this.txtValue2.DropDownControl.TabIndex = 0;
            this.txtValue2.Location = new System.Drawing.Point(198, 0);
            this.txtValue2.Name = "txtValue2";
            this.txtValue2.Size = new System.Drawing.Size(30, 19);
            this.txtValue2.TabIndex = 24;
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
            this.lblNoRecipients.Size = new System.Drawing.Size(180, 21);
            this.lblNoRecipients.TabIndex = 0;
            this.lblNoRecipients.Text = "Total recipient count";
            this.lblNoRecipients.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panelOptionsTop
            // 
            this.panelOptionsTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelOptionsTop.Location = new System.Drawing.Point(0, 0);
            this.panelOptionsTop.Name = "panelOptionsTop";
            this.panelOptionsTop.Size = new System.Drawing.Size(438, 20);
            this.panelOptionsTop.TabIndex = 0;
            // 
            // ucCondRecipientCount
            // 
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.panelOptions);
            this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.Name = "ucCondRecipientCount";
            this.Size = new System.Drawing.Size(428, 128);
            this.Resize += new System.EventHandler(this.ucCondFileSize_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.picCategory)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picCaption)).EndInit();
            this.panelOptions.ResumeLayout(false);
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
