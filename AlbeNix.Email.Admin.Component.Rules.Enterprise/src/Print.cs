/*
 * A print rule action lets a user choose between printing to a printer with a copy count and
 * writing to a folder path. ActPrint holds the action's selection and its encoded data string. It
 * creates ucActPrint on first request as its editor. The data string is one letter followed by a
 * payload: "P" plus the number of copies, or "F" plus the path. SetData decodes that string into
 * the controls, and GetData encodes the controls back and returns a localized description.
 * UpdateDataDescription runs both calls in turn to normalize the data.
 */
using System.IO;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Admin.Common;
using QuariTo.AlbeNix.Email.Resources;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using System.Reflection;
using System.Resources;

namespace QuariTo.AlbeNix.Email.Admin.Component
{
	/// <summary>
	/// Editor control for the print action. Each radio button enables its own panel through its
	/// CheckedChanged handler: copies for the printer option, path for the file option.
	/// </summary>
	public class ucActPrint : ucBaseRuleDialog
	{
		private Container components;
		private System.Windows.Forms.PictureBox picCaption;
		private System.Windows.Forms.PictureBox picCategory;
		private System.Windows.Forms.Panel panelOptionsTop;
		private System.Windows.Forms.RadioButton radioPrint;
		private System.Windows.Forms.Panel panelPrinter;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Label lblNoCopies;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.RadioButton radioPrintToPDF;
		private System.Windows.Forms.Label lblPath;
		private System.Windows.Forms.Panel panelPath;
		private System.Windows.Forms.Panel panelEmail;
		private System.Windows.Forms.Panel panel4;
		private IAction _action;
        /// <summary>
        /// Set by SetData and read by ValidateSelection to check whether the installation's
        /// computer is local, so SetData has to run before validation.
        /// </summary>
        private IAlbeNixEmailComponent _component;
        private Xceed.Editors.WinNumericTextBox txtCopies;
        private Xceed.Editors.WinTextBox txtPath;
        private Xceed.Editors.WinButton btnPath;
		
		public ucActPrint(IAction action)
		{
			try
			{
				// Must run first, because the font, the saved size and the localized texts below
				// all change controls that are created here.
				InitializeComponent();

                Resources.FontUtils.UpdateFont(this);
                // The size restored here is the one Dispose saves, so the control reopens at the
                // size it last had.
                LayoutUtils.LoadControlSize(Assembly.GetExecutingAssembly(), this);

				_action = action;

				// Localized texts replace the placeholder texts set in InitializeComponent.
				radioPrint.Text = ResourceUtils.GetString("PP4_RULES_FRMPRINT_RADIOPRINTER");
				lblNoCopies.Text = ResourceUtils.GetString("PP4_RULES_FRMPRINT_LBLNOCOPIES");
				radioPrintToPDF.Text = ResourceUtils.GetString("PP4_RULES_FRMPRINT_RADIOPDF");
				lblPath.Text = ResourceUtils.GetString("PP4_RULES_FRMPRINT_LBLPATH");
				btnPath.Text = ResourceUtils.GetString("BTN_BROWSE");
			}
			catch (Exception exc)
			{
                // Errors are shown in a dialog instead of being thrown, so construction still
                // returns a control.
                frmException frm = new frmException(exc);
				frm.ShowDialog();
			}
		}
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void  Dispose(bool disposing)
		{
			try
			{
				if(disposing)
				{
                    // The size is saved only on an explicit dispose, and before the child
                    // components are released.
                    LayoutUtils.SaveControlSize(Assembly.GetExecutingAssembly(), this);
                    if (components != null)
					{
						components.Dispose();
					}
				}
				base.Dispose(disposing);
			}
            catch (Exception exc)
            {
                frmException frm = new frmException(exc);
                frm.ShowDialog();
            }
		}
		
		public override System.Drawing.Image CaptionImage
		{
			get
			{
				return picCaption.Image;
			}
		}
		public override System.Drawing.Image CategoryImage
		{
			get
			{
				return picCategory.Image;
			}
		}
		public override System.Drawing.Size MinimumSize 
		{
			get
			{
				return new Size(470, 250); 
			}
		}

		public override void SetData(IAlbeNixEmailComponent component, string Data)
		{
			try
			{
                _component = component;

				// Defaults are set first, so empty data or data with an unknown first letter
				// leaves the printer option with one copy.
				radioPrint.Checked = true;
				txtCopies.Value = 1;
				radioPrintToPDF.Checked = false;
				txtPath.Text = "";
                // The browse button only appears when the computer is local. A computer that is
                // not an IAlbeNixEmailComputer makes the cast yield null, and the resulting
                // exception goes to the catch below.
                btnPath.Visible = (_component.Installation.Computer as IAlbeNixEmailComputer).IsLocal;//if remote do not provide available to browse local folders

				if (Data.Length > 0)
				{
					// The first letter picks the mode and the rest is the payload. For example,
					// "P3" selects the printer with 3 copies, and "FC:\Out" selects the file
					// option with path C:\Out. A non-numeric count such as "Px" makes
					// Convert.ToInt32 throw, which is caught below and leaves the printer default.
					switch(Data.Substring(0, 1))
					{
						case "P":
							radioPrint.Checked = true;
							txtCopies.Value = Convert.ToInt32(Data.Substring(1));
							break;
						case "F":
							radioPrintToPDF.Checked = true;
							txtPath.Text = Data.Substring(1);
							break;
					}
				}
			}
			catch (Exception exc)
			{
                frmException frm = new frmException(exc);
                frm.ShowDialog();
			}	
		}
		
		public override void GetData(out string Data, out string Description)
		{
			// Both outputs start empty, so a failure below still hands back empty strings.
			Data = "";
			Description = "";

			try
			{
				if (radioPrint.Checked)
				{
					// Two copies encode as "P2". Any state without the printer option checked
					// encodes as "F" plus the path text, even an empty path.
					Data = "P" + txtCopies.Value.ToString();
					Description = ResourceUtils.GetString("PP4_RULES_FRMPRINT_DESCRIPTION_PRINTER");
				}
				else
				{
					Data = "F" + txtPath.Text;
					Description = ResourceUtils.GetString("PP4_RULES_FRMPRINT_DESCRIPTION_PDF");
				}
			}
			catch (Exception exc)
			{
                frmException frm = new frmException(exc);
                frm.ShowDialog();
			}					
		}
		
		public override bool ValidateSelection(bool ShowMessage)
		{
			try
			{
				// The checks run in order: no option chosen, then an empty path, then a folder
				// check. Only the first failing check reports.
				if (!radioPrint.Checked && !radioPrintToPDF.Checked)
				{
					if (ShowMessage)
					{
						MessageBox.Show(FindForm(),
							ResourceUtils.GetString("PP4_RULES_FRMPRINT_VALIDATION_NOOPTIONSPECIFIED"),
							ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"),
							MessageBoxButtons.OK,
							MessageBoxIcon.Error);
					}
					return false;
				
				}
				else if (radioPrintToPDF.Checked && txtPath.Text.Length == 0)
				{
					if (ShowMessage)
					{
						MessageBox.Show(FindForm(),
							ResourceUtils.GetString("PP4_RULES_FRMPRINT_VALIDATION_NOPATHSPECIFIED"),
							ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"),
							MessageBoxButtons.OK,
							MessageBoxIcon.Error);
					}
					return false;
				}
                else if (radioPrintToPDF.Checked && (_component.Installation.Computer as IAlbeNixEmailComputer).IsLocal)
                {
                    try //see if we can create the specified folder on the local machine, ask for confirmation if we have to
                    {
                        // Validation creates a missing folder as a side effect.
                        if (!Directory.Exists(txtPath.Text))
                        {
                            Directory.CreateDirectory(txtPath.Text);
                        }
                    }
                    catch //could not create the folder
                    {
                        // If the folder can't be created, validation fails only when messages are
                        // shown and the user answers No. With ShowMessage false, or after a Yes,
                        // the path still passes.
                        if (ShowMessage)
                        {
                            if (MessageBox.Show(FindForm(),
                                ResourceUtils.GetString("PP4_RULES_FRMPRINT_VALIDATION_INVALIDPATH", txtPath.Text),
                                ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"),
                                MessageBoxButtons.YesNo,
                                MessageBoxIcon.Warning) == DialogResult.No)
                            {
                                return false;
                            }
                        }
                    }
                }
			}
			catch (Exception exc)
			{
                // An exception during validation is shown in a dialog, and the method then returns
                // true.
                frmException frm = new frmException(exc);
                frm.ShowDialog();
			}
			return true;
		}

        #region private procedures
            private void ucActPriMove_Resize(object sender, EventArgs e)
            {
                try
                {
                    // The top spacer takes half the height minus 55, using integer division. At
                    // the designer height of 232 that is 116 - 55 = 61.
                    panelOptionsTop.Height = Height / 2 - 55;
                }
                catch (Exception exc)
                {
                    frmException frm = new frmException(exc);
                    frm.ShowDialog();
                }
            }
            private void radioPrint_CheckedChanged(object sender, System.EventArgs e)
            {
                // Both panels start disabled in the designer, so a panel becomes usable only when
                // its radio button is checked, for example by SetData.
                panelPrinter.Enabled = radioPrint.Checked;
            }

            private void radioPrintToPDF_CheckedChanged(object sender, System.EventArgs e)
            {
                panelPath.Enabled = radioPrintToPDF.Checked;
            }

            /// <summary>
            /// The chosen folder replaces the path text. Cancelling the dialog leaves the text
            /// unchanged.
            /// </summary>
            private void btnPath_Click(object sender, System.EventArgs e)
            {
                using (FolderBrowserDialog dlg = new FolderBrowserDialog())
                {
                    dlg.Description = ResourceUtils.GetString("PP4_RULES_FRMPRINT_BROWSEFOLDER_DESC");
                    if (dlg.ShowDialog(this) == DialogResult.OK)
                    {
                        txtPath.Text = dlg.SelectedPath;
                    }
                }
            }

            private void txtCopies_TextBoxArea_KeyPress(object sender, KeyPressEventArgs e)
            {
                // Swallowing comma, period and minus keys stops fractions and negative numbers
                // from being typed into the copy count.
                if (e.KeyChar == ',' || e.KeyChar == '.' || e.KeyChar == '-')
                { e.Handled = true; }
            }
        
            /// <summary>
            /// The copy count must be between 1 and 9, and setting Cancel keeps focus in the box.
            /// For example, 12 gets the message only while the box is enabled, but it is cancelled
            /// either way. An exception from the cast is swallowed, and then the value passes.
            /// </summary>
            private void txtCopies_Validating(object sender, System.ComponentModel.CancelEventArgs e)
            {
                try
                {
                    int min = 1;
                    int max = 9;

                    if ((int)(((Xceed.Editors.WinNumericTextBox)sender).Value) < min || (int)(((Xceed.Editors.WinNumericTextBox)sender).Value) > max)
                    {
                        if (((Xceed.Editors.WinNumericTextBox)sender).Enabled)
                        {
                            MessageBox.Show(FindForm(),
                                ResourceUtils.GetString("ALLFORMS_NUMERICVALUEINVALID", min.ToString(), max.ToString()),
                                ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"),
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Error);
                        }
                        e.Cancel = true;
                    }
                }
                catch 
                { /* No need to catch these exceptions*/ }
            }
        #endregion

		#region Windows Form Designer generated code
		/// <summary>
		/// The top-docked controls are added in reverse order. This stacks them from the top as
		/// spacer, printer option, copies row, gap, file option, path block.
		/// </summary>
		private void InitializeComponent()
		{
			// Windows Form Designer generated code
			ResourceManager resources = new ResourceManager(typeof(ucActPrint));
            this.picCaption = new System.Windows.Forms.PictureBox();
            this.picCategory = new System.Windows.Forms.PictureBox();
            this.panelOptionsTop = new System.Windows.Forms.Panel();
            this.radioPrint = new System.Windows.Forms.RadioButton();
            this.panelPrinter = new System.Windows.Forms.Panel();
            this.txtCopies = new Xceed.Editors.WinNumericTextBox();
            this.lblNoCopies = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.radioPrintToPDF = new System.Windows.Forms.RadioButton();
            this.panelPath = new System.Windows.Forms.Panel();
            this.panelEmail = new System.Windows.Forms.Panel();
            this.txtPath = new Xceed.Editors.WinTextBox();
            this.btnPath = new Xceed.Editors.WinButton();
            this.lblPath = new System.Windows.Forms.Label();
            this.panel4 = new System.Windows.Forms.Panel();
            this.panelPrinter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtCopies)).BeginInit();
            this.panelPath.SuspendLayout();
            this.panelEmail.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtPath)).BeginInit();
            this.txtPath.SuspendLayout();
            this.SuspendLayout();
            // 
            // picCaption
            // 
            this.picCaption.Image = ((System.Drawing.Image)(resources.GetObject("picCaption.Image")));
            this.picCaption.Location = new System.Drawing.Point(36, 192);
            this.picCaption.Name = "picCaption";
            this.picCaption.Size = new System.Drawing.Size(20, 20);
            this.picCaption.TabIndex = 13;
            this.picCaption.TabStop = false;
            this.picCaption.Visible = false;
            // 
            // picCategory
            // 
            this.picCategory.Image = ((System.Drawing.Image)(resources.GetObject("picCategory.Image")));
            this.picCategory.Location = new System.Drawing.Point(8, 192);
            this.picCategory.Name = "picCategory";
            this.picCategory.Size = new System.Drawing.Size(20, 24);
            this.picCategory.TabIndex = 17;
            this.picCategory.TabStop = false;
            this.picCategory.Visible = false;
            // 
            // panelOptionsTop
            // 
            this.panelOptionsTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelOptionsTop.Location = new System.Drawing.Point(0, 0);
            this.panelOptionsTop.Name = "panelOptionsTop";
            this.panelOptionsTop.Size = new System.Drawing.Size(368, 16);
            this.panelOptionsTop.TabIndex = 25;
            // 
            // radioPrint
            // 
            this.radioPrint.Dock = System.Windows.Forms.DockStyle.Top;
            this.radioPrint.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.radioPrint.Location = new System.Drawing.Point(0, 16);
            this.radioPrint.Name = "radioPrint";
            this.radioPrint.Size = new System.Drawing.Size(368, 20);
            this.radioPrint.TabIndex = 26;
            this.radioPrint.Text = "print to printer";
            this.radioPrint.CheckedChanged += new System.EventHandler(this.radioPrint_CheckedChanged);
            // 
            // panelPrinter
            // 
            this.panelPrinter.Controls.Add(this.txtCopies);
            this.panelPrinter.Controls.Add(this.lblNoCopies);
            this.panelPrinter.Controls.Add(this.panel1);
            this.panelPrinter.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelPrinter.Enabled = false;
            this.panelPrinter.Location = new System.Drawing.Point(0, 36);
            this.panelPrinter.Name = "panelPrinter";
            this.panelPrinter.Size = new System.Drawing.Size(368, 20);
            this.panelPrinter.TabIndex = 27;
            // 
            // txtCopies
            // 
            this.txtCopies.AllowDropDown = false;
            this.txtCopies.Controls.Add(this.txtCopies.TextBoxArea);
            this.txtCopies.DataType = typeof(int);
            this.txtCopies.Dock = System.Windows.Forms.DockStyle.Left;
            this.txtCopies.DropDownButton = null;
            this.txtCopies.DropDownControl.CausesValidation = false;
            this.txtCopies.DropDownControl.Size = new System.Drawing.Size(135, 110);
            this.txtCopies.DropDownControl.TabIndex = 0;
            this.txtCopies.Location = new System.Drawing.Point(144, 0);
            this.txtCopies.Name = "txtCopies";
            this.txtCopies.Size = new System.Drawing.Size(36, 20);
            this.txtCopies.TabIndex = 31;
            txtCopies.TextBoxArea.Name = "";
            this.txtCopies.TextBoxArea.SelectOnFocus = true;
            this.txtCopies.TextBoxArea.TabIndex = 0;
            ((System.Windows.Forms.TextBox)(this.txtCopies.TextBoxArea)).TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtCopies.TextBoxArea.KeyPress += new System.Windows.Forms.KeyPressEventHandler(txtCopies_TextBoxArea_KeyPress);
            this.txtCopies.UIStyle = Xceed.UI.UIStyle.VisualStudio2003;
            this.txtCopies.Value = 1;
            this.txtCopies.Validating += new System.ComponentModel.CancelEventHandler(txtCopies_Validating);
            // 
            // lblNoCopies
            // 
            this.lblNoCopies.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblNoCopies.Location = new System.Drawing.Point(16, 0);
            this.lblNoCopies.Name = "lblNoCopies";
            this.lblNoCopies.Size = new System.Drawing.Size(128, 20);
            this.lblNoCopies.TabIndex = 1;
            this.lblNoCopies.Text = "number of copies:";
            this.lblNoCopies.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panel1
            // 
            this.panel1.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(16, 20);
            this.panel1.TabIndex = 0;
            // 
            // panel2
            // 
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(0, 56);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(368, 4);
            this.panel2.TabIndex = 28;
            // 
            // radioPrintToPDF
            // 
            this.radioPrintToPDF.Dock = System.Windows.Forms.DockStyle.Top;
            this.radioPrintToPDF.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.radioPrintToPDF.Location = new System.Drawing.Point(0, 60);
            this.radioPrintToPDF.Name = "radioPrintToPDF";
            this.radioPrintToPDF.Size = new System.Drawing.Size(368, 20);
            this.radioPrintToPDF.TabIndex = 29;
            this.radioPrintToPDF.Text = "print to pdf file";
            this.radioPrintToPDF.CheckedChanged += new System.EventHandler(this.radioPrintToPDF_CheckedChanged);
            // 
            // panelPath
            // 
            this.panelPath.Controls.Add(this.panelEmail);
            this.panelPath.Controls.Add(this.lblPath);
            this.panelPath.Controls.Add(this.panel4);
            this.panelPath.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelPath.Enabled = false;
            this.panelPath.Location = new System.Drawing.Point(0, 80);
            this.panelPath.Name = "panelPath";
            this.panelPath.Size = new System.Drawing.Size(368, 40);
            this.panelPath.TabIndex = 30;
            // 
            // panelEmail
            // 
            this.panelEmail.Controls.Add(this.txtPath);
            this.panelEmail.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelEmail.Location = new System.Drawing.Point(16, 16);
            this.panelEmail.Name = "panelEmail";
            this.panelEmail.Size = new System.Drawing.Size(352, 20);
            this.panelEmail.TabIndex = 29;
            // 
            // txtPath
            // 
            this.txtPath.Controls.Add(this.txtPath.TextBoxArea);
            this.txtPath.Controls.Add(this.btnPath);
            this.txtPath.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtPath.DropDownButton = null;
            this.txtPath.Location = new System.Drawing.Point(0, 0);
            this.txtPath.Name = "txtPath";
            this.txtPath.Size = new System.Drawing.Size(352, 20);
            this.txtPath.TabIndex = 1;
            this.txtPath.TextBoxArea.Name = "";
            this.txtPath.TextBoxArea.SelectOnFocus = true;
            this.txtPath.TextBoxArea.TabIndex = 0;
            this.txtPath.UIStyle = Xceed.UI.UIStyle.VisualStudio2003;
            // 
            // btnPath
            // 
            this.btnPath.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnPath.Location = new System.Drawing.Point(326, 0);
            this.btnPath.Name = "btnPath";
            this.btnPath.Size = new System.Drawing.Size(24, 18);
            this.btnPath.TabIndex = 1;
            this.btnPath.Text = "...";
            this.btnPath.Click += new System.EventHandler(this.btnPath_Click);
            // 
            // lblPath
            // 
            this.lblPath.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblPath.Location = new System.Drawing.Point(16, 0);
            this.lblPath.Name = "lblPath";
            this.lblPath.Size = new System.Drawing.Size(352, 16);
            this.lblPath.TabIndex = 0;
            this.lblPath.Text = "select path:";
            // 
            // panel4
            // 
            this.panel4.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel4.Location = new System.Drawing.Point(0, 0);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(16, 40);
            this.panel4.TabIndex = 30;
            // 
            // ucActPrint
            // 
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.panelPath);
            this.Controls.Add(this.radioPrintToPDF);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panelPrinter);
            this.Controls.Add(this.radioPrint);
            this.Controls.Add(this.panelOptionsTop);
            this.Controls.Add(this.picCategory);
            this.Controls.Add(this.picCaption);
            this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.Name = "ucActPrint";
            this.Size = new System.Drawing.Size(368, 232);
            this.Resize += new System.EventHandler(this.ucActPriMove_Resize);
            this.panelPrinter.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtCopies)).EndInit();
            this.panelPath.ResumeLayout(false);
            this.panelEmail.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtPath)).EndInit();
            this.txtPath.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion
	}

	/// <summary>
	/// Describes the print action to the rules engine and owns its editor and its current data.
	/// </summary>
	public class ActPrint : IAction
	{
		private int _defOrderId;
		private int _orderId;
		private string _category;
		private RuleSecondaryActionEnum _constant;
		private string _name;
		private string _description;
		private bool _selected;
		private string _data;
		private string _dataDescription;
		private string _unselectedDescription;
		private string _selectedDescription;
		private bool _needData;
		private System.Windows.Forms.UserControl _ruleDialog;
        bool _LicenseIsValid;
        IAlbeNixEmailComponent _component;
		
		public ActPrint(IAlbeNixEmailComponent component)
		{
            _component = component;
            // The license is valid only for these four application types.
            _LicenseIsValid = component.Installation.License.Application  == LicenseApplicationTypeEnum.MAILMEMEA || 
                              component.Installation.License.Application  == LicenseApplicationTypeEnum.MAILENMEA ||
                              component.Installation.License.Application  == LicenseApplicationTypeEnum.ADKPP ||
                              component.Installation.License.Application  == LicenseApplicationTypeEnum.QMS;
			// The enum value serves as both the current and the default order. ResetSelection
			// restores the current order from the default.
			_orderId = (int)RuleSecondaryActionEnum.Print;
			_defOrderId = _orderId;
            _category = ResourceUtils.GetString("PP4_RULES_ACTIONS_CATEGORY_DUPLICATION");
			_constant = RuleSecondaryActionEnum.Print;
            _name = ResourceUtils.GetString("PP4_RULES_ACTIONS_PRINT_NAME");
            _description = ResourceUtils.GetString("PP4_RULES_ACTIONS_PRINT_DESC");
            _unselectedDescription = ResourceUtils.GetString("PP4_RULES_ACTIONS_PRINT_UNSELECTED_DESC");
            _selectedDescription = ResourceUtils.GetString("PP4_RULES_ACTIONS_PRINT_SELECTED_DESC");
			_needData = true;
			_ruleDialog = null;
			// Puts the action in its cleared state: unselected, with no data.
			ResetSelection();
		}
		public bool RuleTypeIsValid(RuleTypeEnum type)
		{
			// The action applies only to attachment, message and MIME part rules.
			return(type == RuleTypeEnum.Attachment ||
					type == RuleTypeEnum.Message ||
					type == RuleTypeEnum.MimePart);
		}
		public System.Windows.Forms.UserControl RuleDialog
		{
			get
			{	
				// Created once on first access, then reused, so later calls see the same control
				// and its state.
				if (_ruleDialog == null)
				{
					_ruleDialog = new ucActPrint(this);
				}
				return _ruleDialog;			
			}
		}
		public int OrderId
		{
			get 
			{
				return _orderId;
			}
			set 
			{
				_orderId = value;
			}
		}
		public int DefaultOrderId
		{
			get
			{
				return _defOrderId;
			}
		}

        public bool LicenseIsValid
        {
            get
            {
                return _LicenseIsValid;
            }
        }

		public string Category
		{
			get
			{
				return _category;
			}
		}
		public RuleSecondaryActionEnum Constant
		{
			get
			{
				return _constant;
			}
		}
		public string Name
		{
			get
			{
				return _name;
			}
		}
		public string Description
		{
			get
			{
				return _description;
			}
		}
		public bool Selected
		{
			get
			{
				return _selected;
			}
			set
			{
				_selected = value;
			}
		}
		public bool HasData
		{
			get
			{
				// An empty string counts as no data, the same as null.
				return (_data != null && _data.Length > 0);
			}
		}
		public string Data
		{
			get
			{
				return _data;
			}
			set
			{
				_data = value;
			}
		}
		public string DataDescription
		{
			get
			{
				return _dataDescription;
			}
			set
			{
				_dataDescription = value;
			}	
		}
		public string UnselectedDescription
		{
			get
			{
				return _unselectedDescription;
			}
		}
		public string SelectedDescription
		{
			get
			{
				return _selectedDescription;
			}
		}
		public bool NeedData
		{
			get
			{
				return _needData;
			}
		}
		/// <summary>
		/// Clears the selection and the data, and puts the order back to the default from the
		/// constructor.
		/// </summary>
		public void ResetSelection()
		{
			_selected = false;
			_data = "";
			_dataDescription = "";	
			_orderId = _defOrderId;
		}
		/// <summary>
		/// Runs the data through the editor to re-encode it and refresh its description. For
		/// example, "P2" stays "P2" and gets the printer description, while empty data comes back
		/// as "P1" because of the defaults in SetData.
		/// </summary>
		public void UpdateDataDescription()
		{
			((ucBaseRuleDialog)RuleDialog).SetData(_component, _data);
			((ucBaseRuleDialog)RuleDialog).GetData(out _data, out _dataDescription);
		}
	}	

}
