/*
 * Shows a dialog for the automatic update setting and saves the user's edit back. The constructor
 * reads the "PPE_UPDATE_SETTINGS" setting through TableSettings and fills the controls from it, or
 * from defaults of enabled, every one week. OK validates the interval, writes a new TimeSpanEx
 * into the same IUpdateSetting object and stores it as a user setting. The combo list index and
 * the TimeSpanEx operator are offset by two in both directions, so the four combo items must stay
 * in the order they are added.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Management;
using System.Windows.Forms;

using QuariTo.Common;
using QuariTo.Data.Common;
using QuariTo.Exchange.Sisa;
using QuariTo.AlbeNix.Email.Common;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Resources;

namespace QuariTo.AlbeNix.Email.Admin.Common
{
	public class frmUpdateSettings : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Panel panelTop;
		private System.Windows.Forms.PictureBox picCaption;
		private System.Windows.Forms.Panel panelCaption_sep1;
		private System.Windows.Forms.Panel panelCaption_sep2;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Panel panel2;
		private System.ComponentModel.Container components = null;

		private Xceed.Editors.WinPanel panelButtons;
		private Xceed.Editors.WinButton btnOK;
		private System.Windows.Forms.Panel panel3;
		private Xceed.Editors.WinButton btnCancel;
		private Xceed.Editors.WinButton btnHelp;

        private Xceed.Editors.WinPanel panelButtonsTop1;
        private System.Windows.Forms.Panel panelButtonsTop2;
        private Xceed.Editors.WinCheckBox chkEnable;
        private System.Windows.Forms.Label lblTitleDesc;
        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.Panel panel5;
        private Xceed.Editors.WinButton dropDownButton1;
        private System.Windows.Forms.Panel panelInterval;
        private Xceed.Editors.WinNumericTextBox txtInterval;
        private Xceed.Editors.WinComboBox comboInterval;
        private System.Windows.Forms.Label lblInterval;

		IAlbeNixEmailInstallation _installation = null;
		/// <summary>
		/// Created or loaded by the constructor, then changed in place and saved by btnOK_Click.
		/// </summary>
		IUpdateSetting _updateSetting = null;


		public frmUpdateSettings(IAlbeNixEmailInstallation installation)
		{
			InitializeComponent();
            FontUtils.UpdateFont(this);

			_installation = installation;

			// initialize the dialog
			this.Text					= ResourceUtils.GetString("FRMAUTOUPDATES_CAPTION");
			lblTitle.Text				= ResourceUtils.GetString("FRMAUTOUPDATES_TITLE");
            lblTitleDesc.Text			= ResourceUtils.GetString("FRMAUTOUPDATES_TITLEDESC");
			chkEnable.Text				= ResourceUtils.GetString("FRMAUTOUPDATES_CHKENABLE");
			lblInterval.Text			= ResourceUtils.GetString("FRMAUTOUPDATES_LBLCHECKFORUPDATESEVERY");
			comboInterval.Items.Add(ResourceUtils.GetString("ALLFORMS_COMBO_RANGE_HOURS"));
			comboInterval.Items.Add(ResourceUtils.GetString("ALLFORMS_COMBO_RANGE_DAYS"));
			comboInterval.Items.Add(ResourceUtils.GetString("ALLFORMS_COMBO_RANGE_WEEKS"));
			comboInterval.Items.Add(ResourceUtils.GetString("ALLFORMS_COMBO_RANGE_MONTHS"));
			btnOK.Text					= ResourceUtils.GetString("BTN_OK");
			btnCancel.Text 				= ResourceUtils.GetString("BTN_CANCEL");
			btnHelp.Text 				= ResourceUtils.GetString("BTN_HELP");

			// load the update settings
			using (TableSettings db = new TableSettings(_installation, _installation.AlbeNixComputer.Pipes.Configuration))
			{
				// A null result means nothing is stored yet, so defaults are built instead.
				ISetting settingUpdate = db.GetSettingByName("PPE_UPDATE_SETTINGS");
				if (settingUpdate != null)
				{
					_updateSetting = (IUpdateSetting)settingUpdate.Data;
				}
				else
				{
					// set defaults
					_updateSetting = new UpdateSetting(true, new TimeSpanEx(TimeSpanExOperatorEnum.Weeks, 1), DateTime.MinValue);
				}
			}

			// The designer starts panelInterval disabled. CheckedChanged fires only if this
			// actually turns the box on, so a stored false leaves the interval controls disabled.
			chkEnable.Checked = _updateSetting.Enable;
			txtInterval.Value = _updateSetting.Interval.Value;
			// The combo lists hours, days, weeks and months at indexes 0 to 3. A stored operator
			// whose numeric value is 2 therefore selects index 0, the hours entry.
			comboInterval.SelectedIndex = Convert.ToInt32(_updateSetting.Interval.Operator) - 2; //the first two operators are not in this list
			
			// to handle language-specific controls that may extend outside the bounds of the main control
			FontUtils.EnsureControlWidth(lblInterval);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}


		/// <summary>
		/// Besides greying the controls, this decides whether txtInterval_Validating shows its
		/// message, because that handler checks the field's Enabled state.
		/// </summary>
		private void chkEnable_CheckedChanged(object sender, System.EventArgs e)
		{
			panelInterval.Enabled = chkEnable.Checked;
		}

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			// validate any checked ranges
			if(chkEnable.Checked)
			{
				// This range is tighter than the 1 to 999 that txtInterval_Validating allows. A
				// value such as 150 passes the field check but is rejected here, and the dialog
				// stays open.
				if(Convert.ToInt32(txtInterval.Value) < 1 || Convert.ToInt32(txtInterval.Value) > 99 || comboInterval.SelectedIndex == -1)
				{
                    MessageBox.Show(this, ResourceUtils.GetString("FRMAUTOUPDATES_VALIDATION_INVALIDINTERVAL"), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
				}
			}

			// save the update settings
			_updateSetting.Enable 				= chkEnable.Checked;
            // This is the inverse of the constructor's mapping: index 2, the weeks entry, becomes
            // the operator value 4.
            _updateSetting.Interval       = new TimeSpanEx((TimeSpanExOperatorEnum)(comboInterval.SelectedIndex + 2), //the first two operators are not in this list
                Convert.ToInt32(txtInterval.Value));

			using (TableSettings db = new TableSettings(_installation, _installation.AlbeNixComputer.Pipes.Configuration))
			{
				// The setting is saved under the same name the constructor reads, so the next time
				// the dialog opens it shows this value.
				db.UpdateSetting(_installation.User, SettingTypeEnum.User, "PPE_UPDATE_SETTINGS", SettingVersionEnum.Version1, _updateSetting);
			}

			// Cancel needs no handler, because the designer gives btnCancel DialogResult.Cancel
			// and makes it the form's CancelButton.
			this.DialogResult = DialogResult.OK;
			this.Close();
		}

		private void btnHelp_Click(object sender, System.EventArgs e)
		{
			HelpUtils.ShowHelp(this, "AutomaticUpdates.htm");
		}

		/// <summary>
		/// The text area is read-only with a hidden caret, so clicking it opens or closes the list
		/// instead of placing a cursor.
		/// </summary>
		private void comboInterval_TextBoxArea_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
            comboInterval.DroppedDown = !comboInterval.DroppedDown;
		}

		private void txtInterval_TextBoxArea_KeyPress(object sender, KeyPressEventArgs e)
		{
			// Blocking separators and the minus sign means only whole, non-negative numbers can be
			// typed.
			if(e.KeyChar == ',' || e.KeyChar == '.' || e.KeyChar == '-')
			{
				e.Handled = true;
			}
		}

		/// <summary>
		/// Setting e.Cancel keeps focus in the field until the value is between 1 and 999. If Value
		/// cannot be cast to int, the empty catch lets validation pass.
		/// </summary>
		private void txtInterval_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			try
			{
				// make sure it is between min and max
				int min = 1;
				int max = 999;

				if((int)((Xceed.Editors.WinNumericTextBox)sender).Value < min || (int)((Xceed.Editors.WinNumericTextBox)sender).Value > max)
				{
					// only show an error when the control is still visible... this may be called multiple
					// times once the user clicks OK, because the form closes, but the change has not yet taken
					// effect.
					if(((Xceed.Editors.WinNumericTextBox)sender).Enabled == true)
					{
						Form frm = this.FindForm();
						MessageBox.Show(frm, ResourceUtils.GetString("ALLFORMS_NUMERICVALUEINVALID", min.ToString(), max.ToString()), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
					}

					e.Cancel = true;
				}
			}
			catch 
			{
			}
		}


        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmUpdateSettings));
            this.panelTop = new System.Windows.Forms.Panel();
            this.lblTitleDesc = new System.Windows.Forms.Label();
            this.lblTitle = new System.Windows.Forms.Label();
            this.picCaption = new System.Windows.Forms.PictureBox();
            this.panelCaption_sep1 = new System.Windows.Forms.Panel();
            this.panelCaption_sep2 = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panelInterval = new System.Windows.Forms.Panel();
            this.comboInterval = new Xceed.Editors.WinComboBox();
            this.dropDownButton1 = new Xceed.Editors.WinButton();
            this.panel5 = new System.Windows.Forms.Panel();
            this.txtInterval = new Xceed.Editors.WinNumericTextBox();
            this.lblInterval = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.chkEnable = new Xceed.Editors.WinCheckBox();
            this.panelButtons = new Xceed.Editors.WinPanel();
            this.btnOK = new Xceed.Editors.WinButton();
            this.panel3 = new System.Windows.Forms.Panel();
            this.btnCancel = new Xceed.Editors.WinButton();
            this.btnHelp = new Xceed.Editors.WinButton();
            this.panelButtonsTop1 = new Xceed.Editors.WinPanel();
            this.panelButtonsTop2 = new System.Windows.Forms.Panel();
            this.panelTop.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panelInterval.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comboInterval)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboInterval.DropDownControl)).BeginInit();
            this.comboInterval.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtInterval)).BeginInit();
            this.panelButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelTop
            // 
            this.panelTop.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(15)), ((System.Byte)(48)), ((System.Byte)(99)));
            this.panelTop.Controls.Add(this.lblTitleDesc);
            this.panelTop.Controls.Add(this.lblTitle);
            this.panelTop.Controls.Add(this.picCaption);
            this.panelTop.Controls.Add(this.panelCaption_sep1);
            this.panelTop.Controls.Add(this.panelCaption_sep2);
            this.panelTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelTop.Location = new System.Drawing.Point(0, 0);
            this.panelTop.Name = "panelTop";
            this.panelTop.Size = new System.Drawing.Size(414, 40);
            this.panelTop.TabIndex = 3;
            // 
            // lblTitleDesc
            // 
            this.lblTitleDesc.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblTitleDesc.ForeColor = System.Drawing.Color.White;
            this.lblTitleDesc.Location = new System.Drawing.Point(32, 20);
            this.lblTitleDesc.Name = "lblTitleDesc";
            this.lblTitleDesc.Size = new System.Drawing.Size(382, 16);
            this.lblTitleDesc.TabIndex = 52;
            this.lblTitleDesc.Text = "[description]";
            // 
            // lblTitle
            // 
            this.lblTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblTitle.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.lblTitle.ForeColor = System.Drawing.Color.White;
            this.lblTitle.Location = new System.Drawing.Point(32, 0);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(382, 20);
            this.lblTitle.TabIndex = 53;
            this.lblTitle.Text = "[PROPERTIES CAPTION]";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblTitle.UseMnemonic = false;
            // 
            // picCaption
            // 
            this.picCaption.Dock = System.Windows.Forms.DockStyle.Left;
            this.picCaption.Image = ((System.Drawing.Image)(resources.GetObject("picCaption.Image")));
            this.picCaption.Location = new System.Drawing.Point(0, 0);
            this.picCaption.Name = "picCaption";
            this.picCaption.Size = new System.Drawing.Size(32, 38);
            this.picCaption.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.picCaption.TabIndex = 0;
            this.picCaption.TabStop = false;
            // 
            // panelCaption_sep1
            // 
            this.panelCaption_sep1.BackColor = System.Drawing.SystemColors.ControlDark;
            this.panelCaption_sep1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelCaption_sep1.Location = new System.Drawing.Point(0, 38);
            this.panelCaption_sep1.Name = "panelCaption_sep1";
            this.panelCaption_sep1.Size = new System.Drawing.Size(414, 1);
            this.panelCaption_sep1.TabIndex = 2;
            // 
            // panelCaption_sep2
            // 
            this.panelCaption_sep2.BackColor = System.Drawing.Color.White;
            this.panelCaption_sep2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelCaption_sep2.Location = new System.Drawing.Point(0, 39);
            this.panelCaption_sep2.Name = "panelCaption_sep2";
            this.panelCaption_sep2.Size = new System.Drawing.Size(414, 1);
            this.panelCaption_sep2.TabIndex = 3;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.panelInterval);
            this.panel1.Controls.Add(this.panel2);
            this.panel1.Controls.Add(this.chkEnable);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.DockPadding.All = 10;
            this.panel1.Location = new System.Drawing.Point(0, 40);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(414, 83);
            this.panel1.TabIndex = 9;
            // 
            // panelInterval
            // 
            this.panelInterval.Controls.Add(this.comboInterval);
            this.panelInterval.Controls.Add(this.panel5);
            this.panelInterval.Controls.Add(this.txtInterval);
            this.panelInterval.Controls.Add(this.lblInterval);
            this.panelInterval.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelInterval.Enabled = false;
            this.panelInterval.Location = new System.Drawing.Point(22, 34);
            this.panelInterval.Name = "panelInterval";
            this.panelInterval.Size = new System.Drawing.Size(382, 20);
            this.panelInterval.TabIndex = 5;
            // 
            // comboInterval
            // 
            this.comboInterval.AllowFreeText = false;
            this.comboInterval.Columns.AddRange(new Xceed.Editors.ColumnInfo[] {
            new Xceed.Editors.ColumnInfo("Column1", typeof(string), 100, -1, Xceed.Editors.ColumnSortDirection.None, true)});
            this.comboInterval.Controls.Add(this.comboInterval.TextBoxArea);
            this.comboInterval.Controls.Add(this.dropDownButton1);
            this.comboInterval.Dock = System.Windows.Forms.DockStyle.Left;
            this.comboInterval.DropDownButton = this.dropDownButton1;
            // 
            // 
            // 
            this.comboInterval.DropDownControl.Size = new System.Drawing.Size(90, 32);
            this.comboInterval.DropDownControl.TabIndex = 0;
            this.comboInterval.DropDownResizable = false;
            this.comboInterval.Location = new System.Drawing.Point(200, 0);
            this.comboInterval.Name = "comboInterval";
            this.comboInterval.Size = new System.Drawing.Size(92, 20);
            this.comboInterval.TabIndex = 8;
            // 
            // comboInterval.TextBoxArea
            // 
            this.comboInterval.TextBoxArea.Cursor = System.Windows.Forms.Cursors.Default;
            this.comboInterval.TextBoxArea.HideCaret = true;
            this.comboInterval.TextBoxArea.Name = "";
            this.comboInterval.TextBoxArea.ReadOnly = true;
            this.comboInterval.TextBoxArea.SelectOnFocus = true;
            this.comboInterval.TextBoxArea.TabIndex = 0;
            this.comboInterval.TextBoxArea.MouseDown += new System.Windows.Forms.MouseEventHandler(this.comboInterval_TextBoxArea_MouseDown);
            this.comboInterval.UIStyle = Xceed.UI.UIStyle.System;
            // 
            // dropDownButton1
            // 
            this.dropDownButton1.BackColor = System.Drawing.SystemColors.Control;
            this.dropDownButton1.ButtonType = new Xceed.Editors.ButtonType(Xceed.Editors.ButtonBackgroundImageType.Combo, Xceed.Editors.ButtonImageType.ScrollDown);
            this.dropDownButton1.CanSelect = false;
            this.dropDownButton1.CausesValidation = false;
            this.dropDownButton1.Dock = System.Windows.Forms.DockStyle.Right;
            this.dropDownButton1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.dropDownButton1.Location = new System.Drawing.Point(74, 0);
            this.dropDownButton1.Name = "dropDownButton1";
            this.dropDownButton1.Size = new System.Drawing.Size(16, 18);
            this.dropDownButton1.TabIndex = 1;
            // 
            // panel5
            // 
            this.panel5.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel5.Location = new System.Drawing.Point(196, 0);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(4, 20);
            this.panel5.TabIndex = 7;
            // 
            // txtInterval
            // 
            this.txtInterval.AllowDropDown = false;
            this.txtInterval.Controls.Add(this.txtInterval.TextBoxArea);
            this.txtInterval.DataType = typeof(int);
            this.txtInterval.Decimals = 0;
            this.txtInterval.DecimalSeparatorInputChars = new char[1];
            this.txtInterval.Dock = System.Windows.Forms.DockStyle.Left;
            this.txtInterval.DropDownButton = null;
            // 
            // 
            // 
            this.txtInterval.DropDownControl.CausesValidation = false;
            this.txtInterval.DropDownControl.Size = new System.Drawing.Size(135, 110);
            this.txtInterval.DropDownControl.TabIndex = 0;
            this.txtInterval.Location = new System.Drawing.Point(160, 0);
            this.txtInterval.Name = "txtInterval";
            this.txtInterval.Size = new System.Drawing.Size(36, 20);
            this.txtInterval.TabIndex = 6;
            // 
            // txtInterval.TextBoxArea
            // 
            this.txtInterval.TextBoxArea.Name = "";
            this.txtInterval.TextBoxArea.SelectOnFocus = true;
            this.txtInterval.TextBoxArea.TabIndex = 0;
            this.txtInterval.TextBoxArea.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtInterval_TextBoxArea_KeyPress);
            this.txtInterval.UIStyle = Xceed.UI.UIStyle.System;
            this.txtInterval.Validating += new System.ComponentModel.CancelEventHandler(this.txtInterval_Validating);
            // 
            // lblInterval
            // 
            this.lblInterval.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblInterval.Location = new System.Drawing.Point(0, 0);
            this.lblInterval.Name = "lblInterval";
            this.lblInterval.Size = new System.Drawing.Size(160, 20);
            this.lblInterval.TabIndex = 0;
            this.lblInterval.Text = "Check for updates every:";
            this.lblInterval.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panel2
            // 
            this.panel2.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel2.Location = new System.Drawing.Point(10, 34);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(12, 39);
            this.panel2.TabIndex = 4;
            // 
            // chkEnable
            // 
            this.chkEnable.Checked = false;
            this.chkEnable.CheckState = System.Windows.Forms.CheckState.Unchecked;
            this.chkEnable.Dock = System.Windows.Forms.DockStyle.Top;
            this.chkEnable.Location = new System.Drawing.Point(10, 10);
            this.chkEnable.Name = "chkEnable";
            this.chkEnable.Size = new System.Drawing.Size(394, 24);
            this.chkEnable.TabIndex = 0;
            this.chkEnable.Text = "enable";
            this.chkEnable.UIStyle = Xceed.UI.UIStyle.System;
            this.chkEnable.CheckedChanged += new System.EventHandler(this.chkEnable_CheckedChanged);
            // 
            // panelButtons
            // 
            this.panelButtons.Controls.Add(this.btnOK);
            this.panelButtons.Controls.Add(this.panel3);
            this.panelButtons.Controls.Add(this.btnCancel);
            this.panelButtons.Controls.Add(this.btnHelp);
            this.panelButtons.Controls.Add(this.panelButtonsTop1);
            this.panelButtons.Controls.Add(this.panelButtonsTop2);
            this.panelButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelButtons.DockPadding.Left = 10;
            this.panelButtons.DockPadding.Right = 10;
            this.panelButtons.Location = new System.Drawing.Point(0, 123);
            this.panelButtons.Name = "panelButtons";
            this.panelButtons.Size = new System.Drawing.Size(414, 29);
            this.panelButtons.TabIndex = 13;
            this.panelButtons.UIStyle = Xceed.UI.UIStyle.System;
            // 
            // btnOK
            // 
            this.btnOK.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnOK.Location = new System.Drawing.Point(216, 5);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(92, 24);
            this.btnOK.TabIndex = 0;
            this.btnOK.Text = "BTN_OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // panel3
            // 
            this.panel3.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel3.Location = new System.Drawing.Point(308, 5);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(4, 24);
            this.panel3.TabIndex = 4;
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnCancel.Location = new System.Drawing.Point(312, 5);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(92, 24);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "BTN_CANCEL";
            // 
            // btnHelp
            // 
            this.btnHelp.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnHelp.Location = new System.Drawing.Point(10, 5);
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.Size = new System.Drawing.Size(92, 24);
            this.btnHelp.TabIndex = 2;
            this.btnHelp.Text = "BTN_HELP";
            this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
            // 
            // panelButtonsTop1
            // 
            this.panelButtonsTop1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelButtonsTop1.Location = new System.Drawing.Point(10, 1);
            this.panelButtonsTop1.Name = "panelButtonsTop1";
            this.panelButtonsTop1.Size = new System.Drawing.Size(394, 4);
            this.panelButtonsTop1.TabIndex = 0;
            // 
            // panelButtonsTop2
            // 
            this.panelButtonsTop2.BackColor = System.Drawing.SystemColors.ControlDark;
            this.panelButtonsTop2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelButtonsTop2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelButtonsTop2.Location = new System.Drawing.Point(10, 0);
            this.panelButtonsTop2.Name = "panelButtonsTop2";
            this.panelButtonsTop2.Size = new System.Drawing.Size(394, 1);
            this.panelButtonsTop2.TabIndex = 1;
            // 
            // frmUpdateSettings
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(414, 167);
            this.MinimumSize = new System.Drawing.Size(414, 167);
            this.ControlBox = false;
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panelTop);
            this.Controls.Add(this.panelButtons);
            this.DockPadding.Bottom = 15;
            this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmUpdateSettings";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "update settings";
            this.panelTop.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panelInterval.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.comboInterval.DropDownControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboInterval)).EndInit();
            this.comboInterval.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtInterval)).EndInit();
            this.panelButtons.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
