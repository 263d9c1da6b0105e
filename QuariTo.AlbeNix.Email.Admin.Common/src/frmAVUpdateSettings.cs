/*
 * Edits the automatic update schedule kept in the global settings table. The constructor reads the
 * "PPE_KAV_UPDATE" setting into the enable checkbox, interval number, unit combo and time box. The
 * OK handler checks the input and then writes the same schedule into both "PPE_KAV_UPDATE" and
 * "PPE_BD_UPDATE", keeping each setting's own LastUpdated. The unit combo and
 * TimeSpanExOperatorEnum differ by a fixed offset of 2 in both directions. The time box is shown
 * only for the unit whose index plus 2 equals Day.
 */
#region // using...
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;

using QuariTo.AlbeNix.Email.Resources;
using QuariTo.AlbeNix.Email.Data;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.Common;

using Xceed.Editors;
using Xceed.UI;

#endregion

namespace QuariTo.AlbeNix.Email.Admin.Common
{
  /// <summary>
	/// Summary description for frmAVUpdateSettings.
	/// </summary>
  public class frmAVUpdateSettings : System.Windows.Forms.Form
  {
    private System.Windows.Forms.Panel panelTop;
    private System.Windows.Forms.PictureBox picCaption;
    private System.Windows.Forms.Panel panelCaption_sep1;
    private System.Windows.Forms.Panel panelCaption_sep2;
    private System.Windows.Forms.Panel panel1;
    private System.Windows.Forms.Panel panel2;
    private System.ComponentModel.Container components;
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
    private System.Windows.Forms.Label lblAt;
    private Xceed.Editors.WinTextBox txtTime1;

    #region // constructor / dispose...
    /// <summary>
    /// Supplies the computer and configuration pipe used to open the settings table, and the User
    /// that writes are made as.
    /// </summary>
    private IAlbeNixEmailInstallation _installation;

    public frmAVUpdateSettings(IAlbeNixEmailInstallation installation)
    {
      InitializeComponent();
      FontUtils.UpdateFont(this);

      _installation = installation;

      this.Text = ResourceUtils.GetString("FRMAUTOUPDATES_CAPTION");
      lblTitle.Text = ResourceUtils.GetString("FRMAUTOUPDATES_TITLE");
      lblTitleDesc.Text = ResourceUtils.GetString("FRMAUTOUPDATES_TITLEDESC");
      chkEnable.Text = ResourceUtils.GetString("FRMAUTOUPDATES_CHKENABLE");
      lblInterval.Text = ResourceUtils.GetString("FRMAUTOUPDATES_LBLCHECKFORUPDATESEVERY");

      comboInterval.Items.Add(ResourceUtils.GetString("ALLFORMS_COMBO_RANGE_HOURS"));
      comboInterval.Items.Add(ResourceUtils.GetString("ALLFORMS_COMBO_RANGE_DAYS"));
      comboInterval.Items.Add(ResourceUtils.GetString("ALLFORMS_COMBO_RANGE_WEEKS"));
      comboInterval.Items.Add(ResourceUtils.GetString("ALLFORMS_COMBO_RANGE_MONTHS"));

      lblAt.Text = ResourceUtils.GetString("FRMAUTOUPDATES_LBLAT");
      // Raw text holds only the four digits behind the "99:99" mask, so "0000" is the default
      // until a stored RunAt replaces it.
      txtTime1.TextBoxArea.RawText = "0000";

      btnOK.Text = ResourceUtils.GetString("BTN_OK");
      btnCancel.Text = ResourceUtils.GetString("BTN_CANCEL");
      btnHelp.Text = ResourceUtils.GetString("BTN_HELP");

      // This table is used only for reading and is disposed in the finally block, even if the cast
      // below throws.
      TableGlobalSettings table = new TableGlobalSettings(_installation.Computer,
                                                          _installation.AlbeNixComputer.Pipes.Configuration);
      try
      {
        // Only the KAV setting is read, and its values decide what both settings are later saved
        // as.
        IGlobalSetting setting = table.GetGlobalSettingByName("PPE_KAV_UPDATE");
        if (setting != null)
        {
          // If Data does not implement IUpdateSetting, the InvalidCastException leaves the
          // constructor, so the form is never created.
          IUpdateSetting avUpdateSetting = (IUpdateSetting)setting.Data;

          // When the value changes, the CheckedChanged handler sets panelInterval's state;
          // otherwise the panel keeps its designer default of disabled.
          this.chkEnable.Checked = avUpdateSetting.Enable;
          this.txtInterval.Value = avUpdateSetting.Interval.Value;
          // Operator minus 2 gives the combo index, so an operator value of 3 selects index 1.
          // Selecting fires SelectedItemChanged, which shows or hides the time box.
          this.comboInterval.SelectedIndex = Convert.ToInt32(avUpdateSetting.Interval.Operator) - 2;

          // A plain IUpdateSetting has no RunAt, so the time box keeps "0000".
          if (avUpdateSetting is IUpdateSettingEx)
            txtTime1.TextBoxArea.RawText = ((IUpdateSettingEx)avUpdateSetting).RunAt.ToString();
        }
      }
      finally
      {
        if (table != null)
          table.Dispose();
      }

      FontUtils.EnsureControlWidth(this.lblInterval);
    }

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if(disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
    #endregion

    #region // private methods...
    private void chkEnable_CheckedChanged(object sender, System.EventArgs e)
    {
      // The interval controls and the interval range check in btnOK_Click both apply only while
      // updates are enabled.
      panelInterval.Enabled = chkEnable.Checked;
    }

    private void btnOK_Click(object sender, System.EventArgs e)
    {
      if (chkEnable.Checked)
      {
        // While enabled, OK requires a count from 1 to 99 and a chosen unit. While disabled, the
        // interval is saved unchecked.
        if (Convert.ToInt32(txtInterval.Value) < 1 || Convert.ToInt32(txtInterval.Value) > 99 || comboInterval.SelectedIndex == -1)
        {
          MessageBox.Show(this, ResourceUtils.GetString("FRMAUTOUPDATES_VALIDATION_INVALIDINTERVAL"),
                               ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"),
                               MessageBoxButtons.OK, MessageBoxIcon.Stop);
          return;
        }
      }

      // make sure the textbox contains a valid time...
      if (!this.txtTime1.Visible || (this.txtTime1.TextBoxArea.RawText.Length != 4))
        this.txtTime1.TextBoxArea.RawText = "0000";

      // HourMinute is built from the four raw digits, and its hour must be 0–23 and its minutes
      // 0–59 before anything is saved.
      if (this.txtTime1.Visible)
      {
        HourMinute hm = new HourMinute(this.txtTime1.TextBoxArea.RawText);
        if (hm.Hour < 0 || hm.Hour > 23 || hm.Minutes < 0 || hm.Minutes > 59)
        {
          MessageBox.Show(this, ResourceUtils.GetString("FRMAUTOUPDATES_VALIDATION_INVALIDHOURMINUTE"),
                          ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"),
                          MessageBoxButtons.OK, MessageBoxIcon.Stop);
          return;
        }
      }
      

      // A fresh table is opened for the writes and disposed by the using block when both updates
      // finish or one throws.
      using (TableGlobalSettings table = new TableGlobalSettings(_installation.Computer,
                                                                 _installation.AlbeNixComputer.Pipes.Configuration))
      {
        IGlobalSetting setting = table.GetGlobalSettingByName("PPE_KAV_UPDATE");
        if (setting != null)
        {
          IUpdateSetting avUpdateSetting = (IUpdateSetting)setting.Data;

          // Type, Name and Version are passed back unchanged, and only Data is replaced. The
          // operator is SelectedIndex plus 2, the inverse of the constructor. With no unit
          // selected, which only passes the check when disabled, index -1 gives operator value 1.
          table.UpdateSetting(_installation.User,
                              setting.Type,
                              setting.Name,
                              setting.Version,
                              new UpdateSettingEx(this.chkEnable.Checked,
                                                  new TimeSpanEx((TimeSpanExOperatorEnum)(this.comboInterval.SelectedIndex + 2),
                                                                  Convert.ToInt32(this.txtInterval.Value)),
                                                  avUpdateSetting.LastUpdated,
                                                  new HourMinute(this.txtTime1.TextBoxArea.RawText)
                                                  )
                              );
        }


        // The BD setting gets the same schedule and time as the KAV setting. If it is missing, it
        // is skipped without a message.
        if ((setting = table.GetGlobalSettingByName("PPE_BD_UPDATE")) != null)
        {
          IUpdateSetting avUpdateSetting = (IUpdateSetting)setting.Data;

          table.UpdateSetting(_installation.User,
                              setting.Type,
                              setting.Name,
                              setting.Version,
                              new UpdateSettingEx(this.chkEnable.Checked,
                                                  new TimeSpanEx((TimeSpanExOperatorEnum)(this.comboInterval.SelectedIndex + 2),
                                                                  Convert.ToInt32(this.txtInterval.Value)),
                                                  avUpdateSetting.LastUpdated,
                                                  new HourMinute(this.txtTime1.TextBoxArea.RawText)
                                                  )
                              );
        }
      }

      // OK is set only after both writes succeed. An exception from UpdateSetting leaves the
      // dialog open.
      this.DialogResult = DialogResult.OK;
      this.Close();
    }

    private void btnHelp_Click(object sender, System.EventArgs e)
    {
      HelpUtils.ShowHelp(this, "AutomaticAVUpdates.htm");
    }

    private void comboInterval_TextBoxArea_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
    {
      // The combo's text area is read-only, so a click on it opens or closes the list instead of
      // placing a caret.
      comboInterval.DroppedDown = !comboInterval.DroppedDown;
    }

		private void txtInterval_TextBoxArea_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{ 
			// Swallowing these keys leaves only whole, non-negative digits to type into the
			// interval.
			if (e.KeyChar == ',' || e.KeyChar == '.' || e.KeyChar == '-')
			{
				e.Handled = true;
			}
		}

		/// <summary>
		/// Setting Cancel keeps focus in the box while the value is outside 1–999.
		/// </summary>
		private void txtInterval_Validating(object sender, CancelEventArgs e)
		{
			// Any exception while reading or unboxing Value is swallowed, and validation then lets
			// focus leave.
			try
			{
				int min = 1;
				int max = 999;
        if(
          ((int)(sender as WinNumericTextBox).Value < min)
          || 
          ((int)(sender as WinNumericTextBox).Value > max))
        {
          // don't display a message if we were blocked from the form any other way..
          if ((sender as WinNumericTextBox).Enabled)
          {
            MessageBox.Show(this.FindForm(), ResourceUtils.GetString("ALLFORMS_NUMERICVALUEINVALID", min.ToString(), max.ToString()), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Stop);
          }
          e.Cancel = true;
				}
			}
			catch(Exception)
			{
			}
		}

    /// <summary>
    /// Sets up the layout. panelInterval starts disabled, and lblAt and txtTime1 start hidden, so
    /// the constructor and the event handlers decide their final state.
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmAVUpdateSettings));
      this.panelTop = new System.Windows.Forms.Panel();
      this.lblTitleDesc = new System.Windows.Forms.Label();
      this.lblTitle = new System.Windows.Forms.Label();
      this.picCaption = new System.Windows.Forms.PictureBox();
      this.panelCaption_sep1 = new System.Windows.Forms.Panel();
      this.panelCaption_sep2 = new System.Windows.Forms.Panel();
      this.panel1 = new System.Windows.Forms.Panel();
      this.panelInterval = new System.Windows.Forms.Panel();
      this.txtTime1 = new Xceed.Editors.WinTextBox();
      this.lblAt = new System.Windows.Forms.Label();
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
      ((System.ComponentModel.ISupportInitialize)(this.picCaption)).BeginInit();
      this.panel1.SuspendLayout();
      this.panelInterval.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.txtTime1)).BeginInit();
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
      this.panelTop.Size = new System.Drawing.Size(455, 40);
      this.panelTop.TabIndex = 3;
      // 
      // lblTitleDesc
      // 
      this.lblTitleDesc.Dock = System.Windows.Forms.DockStyle.Top;
      this.lblTitleDesc.ForeColor = System.Drawing.Color.White;
      this.lblTitleDesc.Location = new System.Drawing.Point(32, 20);
      this.lblTitleDesc.Name = "lblTitleDesc";
      this.lblTitleDesc.Size = new System.Drawing.Size(423, 16);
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
      this.lblTitle.Size = new System.Drawing.Size(423, 20);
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
      this.panelCaption_sep1.Size = new System.Drawing.Size(455, 1);
      this.panelCaption_sep1.TabIndex = 2;
      // 
      // panelCaption_sep2
      // 
      this.panelCaption_sep2.BackColor = System.Drawing.Color.White;
      this.panelCaption_sep2.Dock = System.Windows.Forms.DockStyle.Bottom;
      this.panelCaption_sep2.Location = new System.Drawing.Point(0, 39);
      this.panelCaption_sep2.Name = "panelCaption_sep2";
      this.panelCaption_sep2.Size = new System.Drawing.Size(455, 1);
      this.panelCaption_sep2.TabIndex = 3;
      // 
      // panel1
      // 
      this.panel1.Controls.Add(this.panelInterval);
      this.panel1.Controls.Add(this.panel2);
      this.panel1.Controls.Add(this.chkEnable);
      this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
      this.panel1.Location = new System.Drawing.Point(0, 40);
      this.panel1.Name = "panel1";
      this.panel1.Padding = new System.Windows.Forms.Padding(10);
      this.panel1.Size = new System.Drawing.Size(455, 83);
      this.panel1.TabIndex = 9;
      // 
      // panelInterval
      // 
      this.panelInterval.Controls.Add(this.txtTime1);
      this.panelInterval.Controls.Add(this.lblAt);
      this.panelInterval.Controls.Add(this.comboInterval);
      this.panelInterval.Controls.Add(this.panel5);
      this.panelInterval.Controls.Add(this.txtInterval);
      this.panelInterval.Controls.Add(this.lblInterval);
      this.panelInterval.Dock = System.Windows.Forms.DockStyle.Top;
      this.panelInterval.Enabled = false;
      this.panelInterval.Location = new System.Drawing.Point(22, 34);
      this.panelInterval.Name = "panelInterval";
      this.panelInterval.Size = new System.Drawing.Size(423, 20);
      this.panelInterval.TabIndex = 5;
      // 
      // txtTime1
      // 
      this.txtTime1.Dock = System.Windows.Forms.DockStyle.Left;
      this.txtTime1.DropDownButton = null;
      this.txtTime1.Location = new System.Drawing.Point(327, 0);
      this.txtTime1.Name = "txtTime1";
      this.txtTime1.Size = new System.Drawing.Size(40, 20);
      this.txtTime1.TabIndex = 86;
      this.txtTime1.TextBoxArea.Mask = "99:99";
      this.txtTime1.TextBoxArea.Name = "";
      this.txtTime1.TextBoxArea.SelectOnFocus = true;
      this.txtTime1.TextBoxArea.TabIndex = 0;
      this.txtTime1.TextPadding = new Xceed.Editors.Margins(2, 2, 2, 2);
      this.txtTime1.UIStyle = Xceed.UI.UIStyle.Professional2003;
      this.txtTime1.Visible = false;
      // 
      // lblAt
      // 
      this.lblAt.Dock = System.Windows.Forms.DockStyle.Left;
      this.lblAt.Location = new System.Drawing.Point(292, 0);
      this.lblAt.Name = "lblAt";
      this.lblAt.Size = new System.Drawing.Size(35, 20);
      this.lblAt.TabIndex = 10;
      this.lblAt.Text = "at";
      this.lblAt.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      this.lblAt.Visible = false;
      // 
      // comboInterval
      // 
      this.comboInterval.AllowFreeText = false;
      this.comboInterval.Columns.AddRange(new Xceed.Editors.ColumnInfo[] {
                                                                            new Xceed.Editors.ColumnInfo("Column1", typeof(string), 100, -1, Xceed.Editors.ColumnSortDirection.None, true)});
      this.comboInterval.Controls.Add(this.dropDownButton1);
      this.comboInterval.Dock = System.Windows.Forms.DockStyle.Left;
      this.comboInterval.DropDownButton = this.dropDownButton1;
      this.comboInterval.DropDownControl.Size = new System.Drawing.Size(90, 64);
      this.comboInterval.DropDownControl.TabIndex = 0;
      this.comboInterval.DropDownResizable = false;
      this.comboInterval.Location = new System.Drawing.Point(200, 0);
      this.comboInterval.Name = "comboInterval";
      this.comboInterval.Size = new System.Drawing.Size(92, 20);
      this.comboInterval.TabIndex = 8;
      this.comboInterval.TextBoxArea.Cursor = System.Windows.Forms.Cursors.Default;
      this.comboInterval.TextBoxArea.HideCaret = true;
      this.comboInterval.TextBoxArea.Name = "";
      this.comboInterval.TextBoxArea.ReadOnly = true;
      this.comboInterval.TextBoxArea.SelectOnFocus = true;
      this.comboInterval.TextBoxArea.TabIndex = 0;
      this.comboInterval.TextBoxArea.MouseDown += new System.Windows.Forms.MouseEventHandler(this.comboInterval_TextBoxArea_MouseDown);
      this.comboInterval.UIStyle = Xceed.UI.UIStyle.Professional2003;
      this.comboInterval.SelectedItemChanged += new System.EventHandler(this.comboInterval_SelectedItemChanged);
      // 
      // dropDownButton1
      // 
      this.dropDownButton1.BackColor = System.Drawing.SystemColors.Control;
      this.dropDownButton1.ButtonType = new Xceed.Editors.ButtonType(Xceed.Editors.ButtonBackgroundImageType.Wide, Xceed.Editors.ButtonImageType.DropDown);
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
      this.txtInterval.DataType = typeof(System.Int32);
      this.txtInterval.Decimals = 0;
      this.txtInterval.DecimalSeparatorInputChars = new char[] {
                                                                 '\0'};
      this.txtInterval.Dock = System.Windows.Forms.DockStyle.Left;
      this.txtInterval.DropDownButton = null;
      this.txtInterval.DropDownControl.CausesValidation = false;
      this.txtInterval.DropDownControl.Size = new System.Drawing.Size(135, 110);
      this.txtInterval.DropDownControl.TabIndex = 0;
      this.txtInterval.Location = new System.Drawing.Point(160, 0);
      this.txtInterval.Name = "txtInterval";
      this.txtInterval.Size = new System.Drawing.Size(36, 20);
      this.txtInterval.TabIndex = 6;
      this.txtInterval.TextBoxArea.Name = "";
      this.txtInterval.TextBoxArea.SelectOnFocus = true;
      this.txtInterval.TextBoxArea.TabIndex = 0;
      this.txtInterval.TextBoxArea.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtInterval_TextBoxArea_KeyPress);
      this.txtInterval.UIStyle = Xceed.UI.UIStyle.Professional2003;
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
      this.chkEnable.Size = new System.Drawing.Size(435, 24);
      this.chkEnable.TabIndex = 0;
      this.chkEnable.Text = "enable";
      this.chkEnable.UIStyle = Xceed.UI.UIStyle.Professional2003;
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
      this.panelButtons.Location = new System.Drawing.Point(0, 123);
      this.panelButtons.Name = "panelButtons";
      this.panelButtons.Padding = new System.Windows.Forms.Padding(10, 0, 10, 0);
      this.panelButtons.Size = new System.Drawing.Size(455, 29);
      this.panelButtons.TabIndex = 13;
      this.panelButtons.UIStyle = Xceed.UI.UIStyle.Professional2003;
      // 
      // btnOK
      // 
      this.btnOK.Dock = System.Windows.Forms.DockStyle.Right;
      this.btnOK.Location = new System.Drawing.Point(257, 5);
      this.btnOK.Name = "btnOK";
      this.btnOK.Size = new System.Drawing.Size(92, 24);
      this.btnOK.TabIndex = 0;
      this.btnOK.Text = "BTN_OK";
      this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
      // 
      // panel3
      // 
      this.panel3.Dock = System.Windows.Forms.DockStyle.Right;
      this.panel3.Location = new System.Drawing.Point(349, 5);
      this.panel3.Name = "panel3";
      this.panel3.Size = new System.Drawing.Size(4, 24);
      this.panel3.TabIndex = 4;
      // 
      // btnCancel
      // 
      this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.btnCancel.Dock = System.Windows.Forms.DockStyle.Right;
      this.btnCancel.Location = new System.Drawing.Point(353, 5);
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
      this.panelButtonsTop1.Size = new System.Drawing.Size(435, 4);
      this.panelButtonsTop1.TabIndex = 0;
      // 
      // panelButtonsTop2
      // 
      this.panelButtonsTop2.BackColor = System.Drawing.SystemColors.ControlDark;
      this.panelButtonsTop2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.panelButtonsTop2.Dock = System.Windows.Forms.DockStyle.Top;
      this.panelButtonsTop2.Location = new System.Drawing.Point(10, 0);
      this.panelButtonsTop2.Name = "panelButtonsTop2";
      this.panelButtonsTop2.Size = new System.Drawing.Size(435, 1);
      this.panelButtonsTop2.TabIndex = 1;
      // 
      // frmAVUpdateSettings
      // 
      this.AcceptButton = this.btnOK;
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
      this.BackColor = System.Drawing.SystemColors.Window;
      this.CancelButton = this.btnCancel;
      this.ClientSize = new System.Drawing.Size(455, 167);
      this.ControlBox = false;
      this.Controls.Add(this.panel1);
      this.Controls.Add(this.panelTop);
      this.Controls.Add(this.panelButtons);
      this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.MinimumSize = new System.Drawing.Size(414, 167);
      this.Name = "frmAVUpdateSettings";
      this.Padding = new System.Windows.Forms.Padding(0, 0, 0, 15);
      this.ShowInTaskbar = false;
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      this.Text = "update settings";
      this.panelTop.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.picCaption)).EndInit();
      this.panel1.ResumeLayout(false);
      this.panelInterval.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.txtTime1)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.comboInterval.DropDownControl)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.comboInterval)).EndInit();
      this.comboInterval.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.txtInterval)).EndInit();
      this.panelButtons.ResumeLayout(false);
      this.ResumeLayout(false);

    }
    #endregion

    /// <summary>
    /// Shows the "at" label and the time box only when the selected unit maps to Day. With nothing
    /// selected, both are hidden and btnOK_Click saves "0000".
    /// </summary>
    private void comboInterval_SelectedItemChanged(object sender, EventArgs e)
    {
      bool enable = false;
      if ((comboInterval.SelectedIndex != -1) && (comboInterval.SelectedIndex + 2 == (int)TimeSpanExOperatorEnum.Day))
        enable = true;

      lblAt.Visible = enable;
      txtTime1.Visible = enable;
      txtTime1.BringToFront();
    }
  }
}
