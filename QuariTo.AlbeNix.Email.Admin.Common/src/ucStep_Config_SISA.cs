/*
 * Provides one wizard page that turns the mail-server integration on or off, picks an Exchange
 * version and an override server name, and can test synchronisation for chosen users. Init fills
 * the controls from a system parameter, the detected mail-server version and a registry value on
 * the target computer. ValidateData writes them back, and GetNextStep hands over to the completion
 * step. The radio buttons enable panelServer, and the version combo hides or shows the server
 * field. The test button saves through ValidateData first, then connects to a remote Modifier and
 * runs TestSync for users picked in a selection dialog.
 */
namespace QuariTo.AlbeNix.Email.Admin.Common
{
  using System;
  using System.Collections.Generic;
  using System.Text;
  using System.Windows.Forms;
  using System.Drawing;
  using System.Data;
  using QuariTo.Common;
  using QuariTo.AlbeNix.Email.Common;
  using QuariTo.AlbeNix.Email.Common.Settings;
  using Resources;
  using Xceed.Editors;

  /// <summary>
  /// Overrides the ucBaseWizard hooks Init, ValidateData and GetNextStep, which hold all the
  /// loading, saving and navigation logic of this page.
  /// </summary>
  public class ucStep_Config_SISA : ucBaseWizard
  {
    private System.Windows.Forms.RadioButton radioDisable;
    private System.Windows.Forms.RadioButton radioEnable;
    private WinPanel panelOptions;
    private PictureBox picCaption;
    private Label lblDesc;
    /// <summary>
    /// Holds the version combo, server field and test button, so disabling it also disables btnTest
    /// while the integration is switched off.
    /// </summary>
    private Panel panelServer;
    private Label lblVersion;
    private Label lblServer;
    /// <summary>
    /// Spacer 4 pixels high that separates the version combo from the server label in the
    /// top-docked stack.
    /// </summary>
    private Panel panel2;
    private WinComboBox comboVersion;
    /// <summary>
    /// Serves as the drop-down button of comboVersion, docked inside it on the right.
    /// </summary>
    private WinButton btnScope;
    /// <summary>
    /// Docked right at 251 pixels wide, so the top-docked controls in panelServer are squeezed into
    /// the remaining 221-pixel column.
    /// </summary>
    private Panel panel1;
    private WinTextBox txtServer;
    private WinButton btnTest;
    private System.ComponentModel.Container components = null;

    /// <summary>
    /// Wizard page that switches the mail-server integration on or off and stores the Exchange
    /// version and server override in the registry of the target computer.
    /// </summary>
    public ucStep_Config_SISA()
    {
      // Errors here are shown in frmException and not rethrown, so the page is still created even
      // if a resource string cannot be loaded.
      try
      {
        // Must run first, because every control set below is created here.
        this.InitializeComponent();

        //
        // Fonts
        //
        FontUtils.UpdateFont(this);

        // The resource strings replace the placeholder texts set in InitializeComponent.
        lblDesc.Text = ResourceUtils.GetString("PP4_CONFIG_WIZARD_STEPSISA_LBLDESC");
        radioEnable.Text = ResourceUtils.GetString("PP4_CONFIG_WIZARD_STEPSISA_CHKENABLE");
        radioDisable.Text = ResourceUtils.GetString("PP4_CONFIG_WIZARD_STEPSISA_CHKDISABLE");
        lblVersion.Text = ResourceUtils.GetString("PP4_CONFIG_WIZARD_STEPSISA_TXTVERSION");
        // The order of these items is the index used by Init and ValidateData (0 = 2003, 1 = 2007,
        // 2 = 2010, 3 = 2013), so adding or reordering items must update both switches.
        comboVersion.Items.Add(ResourceUtils.GetString("PP4_CONFIG_WIZARD_STEPSISA_COMBOVERSION_EX2003"));
        comboVersion.Items.Add(ResourceUtils.GetString("PP4_CONFIG_WIZARD_STEPSISA_COMBOVERSION_EX2007"));
        comboVersion.Items.Add(ResourceUtils.GetString("PP4_CONFIG_WIZARD_STEPSISA_COMBOVERSION_EX2010"));
        comboVersion.Items.Add(ResourceUtils.GetString("PP4_CONFIG_WIZARD_STEPSISA_COMBOVERSION_EX2013"));
        lblServer.Text = ResourceUtils.GetString("PP4_CONFIG_WIZARD_STEPSISA_LBLSERVER");
        // Reuses a resource key from another wizard for the test button caption.
        btnTest.Text = ResourceUtils.GetString("PP4_POP3_WIZARD_STEP1_BTNTEST");
      }
      catch (Exception ex)
      {
        frmException fe = new frmException(ex);
        fe.ShowDialog();
      }
    }

    /// <summary>
    /// Errors while disposing are also shown in frmException rather than passed to the caller.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      try
      {
        if (disposing && components != null)
        {
          components.Dispose();
        }
        base.Dispose(disposing);
      }
      catch (Exception ex)
      {
        frmException fe = new frmException(ex);
        fe.ShowDialog();
      }
    }

    /// <summary>
    /// Fills the page controls and returns the wizard header text and images. The back button is
    /// reported as disabled and the next button as enabled.
    /// </summary>
    public override void Init(out string Title, out string TitleDesc, out string InformationText, out Image WizardImage, out Image PropertiesImage, out int StepIndex, out int StepCount, out bool EnableBack, out bool EnableNext)
    {
      StepIndex = -1;
      StepCount = 0;
      Title = ResourceUtils.GetString("PP4_CONFIG_WIZARD_STEPSISA_TITLE");
      TitleDesc = ResourceUtils.GetString("PP4_CONFIG_WIZARD_STEPSISA_TITLEDESC");
      InformationText = "";
      // picCaption is hidden on the page and only serves as the source of both wizard images.
      WizardImage = picCaption.Image;
      PropertiesImage = picCaption.Image;
      EnableBack = false;
      EnableNext = true;

      try
      {
        // The designer checks radioDisable by default. The saved flag is shown, enabled when none
        // is saved yet, and panelServer follows it.
        radioEnable.Checked = Installation.GetSystemParameter("SYS_SISA_ENABLE", true);
        // Set directly as well as in radioEnable_CheckedChanged, because when the saved flag is
        // false the radio state does not change and no CheckedChanged event fires.
        panelServer.Enabled = radioEnable.Checked;

        // The selection comes from the detected version on Computer, which raises
        // comboVersion_SelectedItemChanged and so sets whether the server field is visible.
        switch (ProductInformation.GetMailServerVersion(Computer))
        {
          case MailServerVersionEnum.Exchange2003:
            comboVersion.SelectedIndex = 0;
            break;
          case MailServerVersionEnum.Exchange2007:
            comboVersion.SelectedIndex = 1;
            break;
          case MailServerVersionEnum.Exchange2010:
            comboVersion.SelectedIndex = 2;
            break;
          case MailServerVersionEnum.Exchange2013:
            comboVersion.SelectedIndex = 3;
            break;
          // For an unrecognised version, nothing is selected. ValidateData then writes no version,
          // and the server field stays hidden.
          default:
            comboVersion.SelectedIndex = -1;
            break;
        }

        // The registry connection lasts only for this block and is disposed at its end.
        using (QuariTo.Common.IRemoteRegistryAccess remotereg = QuariTo.Registry.RemoteRegistryAccess.Connect(Computer))
        {
          // The stored override is read with the local machine name as its default. An empty
          // stored value falls back to the target computer's name.
          txtServer.Text = remotereg.GetLMValue(Computer.ProductType, "SisaOverrideExchangeServer", Environment.MachineName);
          if (string.IsNullOrEmpty(txtServer.Text)) { txtServer.Text = Computer.Name; }
        }
      }
      catch (Exception ex)
      {
        frmException fe = new frmException(ex);
        fe.ShowDialog();
      }
    }

    /// <summary>
    /// Writes the page settings to the target computer. ShowMessages is not read here.
    /// </summary>
    public override bool ValidateData(bool ShowMessages)
    {
      try
      {
        // The enable flag is always saved. The version and override are written only when the
        // integration is enabled, so disabling leaves the earlier registry values in place.
        Installation.SetSystemParameter("SYS_SISA_ENABLE", radioEnable.Checked);

        if (radioEnable.Checked) 
        {
          // Opened only when the integration is enabled, so switching it off touches only the
          // system parameter.
          using (QuariTo.Common.IRemoteRegistryAccess remotereg = QuariTo.Registry.RemoteRegistryAccess.Connect(Computer))
          {
            // There is no default branch, so any index outside 0 to 3 writes neither registry
            // value.
            switch (comboVersion.SelectedIndex)
            {
              // Exchange 2003 clears the override instead of keeping the typed server. This
              // matches the server field being hidden for index 0.
              case 0: // Exchange 2003
                remotereg.SetLMValue(Computer.ProductType, "SisaExchangeVersion", "2003");
                remotereg.SetLMValue(Computer.ProductType, "SisaOverrideExchangeServer", "");
                break;
              case 1: // Exchange 2007
                remotereg.SetLMValue(Computer.ProductType, "SisaExchangeVersion", "2007");
                remotereg.SetLMValue(Computer.ProductType, "SisaOverrideExchangeServer", txtServer.Text);
                break;
              case 2: // Exchange 2010
                remotereg.SetLMValue(Computer.ProductType, "SisaExchangeVersion", "2010");
                remotereg.SetLMValue(Computer.ProductType, "SisaOverrideExchangeServer", txtServer.Text);
                break;
              case 3: // Exchange 2013
                remotereg.SetLMValue(Computer.ProductType, "SisaExchangeVersion", "2013");
                remotereg.SetLMValue(Computer.ProductType, "SisaOverrideExchangeServer", txtServer.Text);
                break;
            }
          }
        }
      }
      catch (Exception ex)
      {
        frmException fe = new frmException(ex);
        fe.ShowDialog();
      }

      // Returns true even after an error, so the wizard always moves on. The error has already
      // been shown to the user.
      return true;
    }

    /// <summary>
    /// Always builds a new completion step; this page has no branch to other steps.
    /// </summary>
    public override ucBaseWizard GetNextStep()
    {
      try
      {
        return new ucStep_Config_Complete();
      }
      catch (Exception ex)
      {
        frmException fe = new frmException(ex);
        fe.ShowDialog();
      }

      // Reached only if creating the next step throws.
      return null;
    }

    #region Component Designer generated code
    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucStep_Config_SISA));
      this.radioDisable = new System.Windows.Forms.RadioButton();
      this.radioEnable = new System.Windows.Forms.RadioButton();
      this.panelOptions = new Xceed.Editors.WinPanel();
      this.lblDesc = new System.Windows.Forms.Label();
      this.picCaption = new System.Windows.Forms.PictureBox();
      this.panelServer = new System.Windows.Forms.Panel();
      this.txtServer = new Xceed.Editors.WinTextBox();
      this.lblServer = new System.Windows.Forms.Label();
      this.panel2 = new System.Windows.Forms.Panel();
      this.comboVersion = new Xceed.Editors.WinComboBox();
      this.btnScope = new Xceed.Editors.WinButton();
      this.lblVersion = new System.Windows.Forms.Label();
      this.panel1 = new System.Windows.Forms.Panel();
      this.btnTest = new Xceed.Editors.WinButton();
      this.panelOptions.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.picCaption)).BeginInit();
      this.panelServer.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.txtServer)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.comboVersion)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.comboVersion.DropDownControl)).BeginInit();
      this.comboVersion.SuspendLayout();
      this.SuspendLayout();
      // 
      // radioDisable
      // 
      this.radioDisable.Checked = true;
      this.radioDisable.Dock = System.Windows.Forms.DockStyle.Top;
      this.radioDisable.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      this.radioDisable.Location = new System.Drawing.Point(0, 93);
      this.radioDisable.Name = "radioDisable";
      this.radioDisable.Size = new System.Drawing.Size(472, 20);
      this.radioDisable.TabIndex = 1;
      this.radioDisable.TabStop = true;
      this.radioDisable.Text = "disable";
      this.radioDisable.CheckedChanged += new System.EventHandler(this.radioEnable_CheckedChanged);
      // 
      // radioEnable
      // 
      this.radioEnable.Dock = System.Windows.Forms.DockStyle.Top;
      this.radioEnable.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      this.radioEnable.Location = new System.Drawing.Point(0, 73);
      this.radioEnable.Name = "radioEnable";
      this.radioEnable.Size = new System.Drawing.Size(472, 20);
      this.radioEnable.TabIndex = 0;
      this.radioEnable.Text = "enable";
      this.radioEnable.CheckedChanged += new System.EventHandler(this.radioEnable_CheckedChanged);
      // 
      // panelOptions
      // 
      this.panelOptions.Controls.Add(this.lblDesc);
      this.panelOptions.Controls.Add(this.picCaption);
      this.panelOptions.Dock = System.Windows.Forms.DockStyle.Top;
      this.panelOptions.Location = new System.Drawing.Point(0, 0);
      this.panelOptions.Name = "panelOptions";
      this.panelOptions.Size = new System.Drawing.Size(472, 73);
      this.panelOptions.TabIndex = 2;
      this.panelOptions.UIStyle = Xceed.UI.UIStyle.Standard;
      // 
      // lblDesc
      // 
      this.lblDesc.Dock = System.Windows.Forms.DockStyle.Fill;
      this.lblDesc.Location = new System.Drawing.Point(0, 0);
      this.lblDesc.Name = "lblDesc";
      this.lblDesc.Size = new System.Drawing.Size(472, 73);
      this.lblDesc.TabIndex = 0;
      this.lblDesc.Text = "label1";
      // 
      // picCaption
      // 
      this.picCaption.Image = ((System.Drawing.Image)(resources.GetObject("picCaption.Image")));
      this.picCaption.Location = new System.Drawing.Point(481, 17);
      this.picCaption.Name = "picCaption";
      this.picCaption.Size = new System.Drawing.Size(28, 32);
      this.picCaption.TabIndex = 9;
      this.picCaption.TabStop = false;
      this.picCaption.Visible = false;
      // 
      // panelServer
      // 
      this.panelServer.Controls.Add(this.btnTest);
      this.panelServer.Controls.Add(this.txtServer);
      this.panelServer.Controls.Add(this.lblServer);
      this.panelServer.Controls.Add(this.panel2);
      this.panelServer.Controls.Add(this.comboVersion);
      this.panelServer.Controls.Add(this.lblVersion);
      this.panelServer.Controls.Add(this.panel1);
      this.panelServer.Dock = System.Windows.Forms.DockStyle.Fill;
      this.panelServer.Location = new System.Drawing.Point(0, 113);
      this.panelServer.Name = "panelServer";
      this.panelServer.Padding = new System.Windows.Forms.Padding(0, 3, 0, 0);
      this.panelServer.Size = new System.Drawing.Size(472, 178);
      this.panelServer.TabIndex = 3;
      // 
      // txtServer
      // 
      this.txtServer.Dock = System.Windows.Forms.DockStyle.Top;
      this.txtServer.DropDownButton = null;
      this.txtServer.Location = new System.Drawing.Point(0, 59);
      this.txtServer.Name = "txtServer";
      this.txtServer.Size = new System.Drawing.Size(221, 20);
      this.txtServer.TabIndex = 108;
      // 
      // txtServer.TextBoxArea
      // 
      this.txtServer.TextBoxArea.Name = "";
      this.txtServer.TextBoxArea.SelectOnFocus = true;
      this.txtServer.TextBoxArea.TabIndex = 0;
      this.txtServer.UIStyle = Xceed.UI.UIStyle.Standard;
      // 
      // lblServer
      // 
      this.lblServer.Dock = System.Windows.Forms.DockStyle.Top;
      this.lblServer.Location = new System.Drawing.Point(0, 43);
      this.lblServer.Name = "lblServer";
      this.lblServer.Size = new System.Drawing.Size(221, 16);
      this.lblServer.TabIndex = 106;
      this.lblServer.Text = "exchange server:";
      // 
      // panel2
      // 
      this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
      this.panel2.Location = new System.Drawing.Point(0, 39);
      this.panel2.Name = "panel2";
      this.panel2.Size = new System.Drawing.Size(221, 4);
      this.panel2.TabIndex = 107;
      // 
      // comboVersion
      // 
      this.comboVersion.AllowFreeText = false;
      this.comboVersion.Columns.AddRange(new Xceed.Editors.ColumnInfo[] {
            new Xceed.Editors.ColumnInfo("Column1", typeof(string), 100, -1, Xceed.Editors.ColumnSortDirection.Ascending, true)});
      this.comboVersion.Controls.Add(this.btnScope);
      this.comboVersion.Dock = System.Windows.Forms.DockStyle.Top;
      this.comboVersion.DropDownButton = this.btnScope;
      // 
      // comboVersion.DropDownControl
      // 
      this.comboVersion.DropDownControl.Size = new System.Drawing.Size(296, 48);
      this.comboVersion.DropDownControl.TabIndex = 0;
      this.comboVersion.DropDownResizable = false;
      this.comboVersion.Location = new System.Drawing.Point(0, 19);
      this.comboVersion.Name = "comboVersion";
      this.comboVersion.Size = new System.Drawing.Size(221, 20);
      this.comboVersion.TabIndex = 104;
      // 
      // comboVersion.TextBoxArea
      // 
      this.comboVersion.TextBoxArea.Cursor = System.Windows.Forms.Cursors.Default;
      this.comboVersion.TextBoxArea.HideCaret = true;
      this.comboVersion.TextBoxArea.Name = "";
      this.comboVersion.TextBoxArea.ReadOnly = true;
      this.comboVersion.TextBoxArea.SelectOnFocus = true;
      this.comboVersion.TextBoxArea.TabIndex = 0;
      this.comboVersion.TextBoxArea.MouseDown += new System.Windows.Forms.MouseEventHandler(this.comboVersion_TextBoxArea_MouseDown);
      this.comboVersion.UIStyle = Xceed.UI.UIStyle.Standard;
      this.comboVersion.SelectedItemChanged += new System.EventHandler(this.comboVersion_SelectedItemChanged);
      this.comboVersion.SizeChanged += new System.EventHandler(this.comboVersion_SizeChanged);
      // 
      // btnScope
      // 
      this.btnScope.BackColor = System.Drawing.SystemColors.Control;
      this.btnScope.ButtonType = new Xceed.Editors.ButtonType(Xceed.Editors.ButtonBackgroundImageType.WinForms, Xceed.Editors.ButtonImageType.Combobox);
      this.btnScope.CanSelect = false;
      this.btnScope.CausesValidation = false;
      this.btnScope.Dock = System.Windows.Forms.DockStyle.Right;
      this.btnScope.ForeColor = System.Drawing.SystemColors.ControlText;
      this.btnScope.Location = new System.Drawing.Point(203, 0);
      this.btnScope.Name = "btnScope";
      this.btnScope.Size = new System.Drawing.Size(16, 18);
      this.btnScope.TabIndex = 1;
      // 
      // lblVersion
      // 
      this.lblVersion.Dock = System.Windows.Forms.DockStyle.Top;
      this.lblVersion.Location = new System.Drawing.Point(0, 3);
      this.lblVersion.Name = "lblVersion";
      this.lblVersion.Size = new System.Drawing.Size(221, 16);
      this.lblVersion.TabIndex = 103;
      this.lblVersion.Text = "exchange version:";
      // 
      // panel1
      // 
      this.panel1.Dock = System.Windows.Forms.DockStyle.Right;
      this.panel1.Location = new System.Drawing.Point(221, 3);
      this.panel1.Name = "panel1";
      this.panel1.Size = new System.Drawing.Size(251, 175);
      this.panel1.TabIndex = 105;
      // 
      // btnTest
      // 
      this.btnTest.Location = new System.Drawing.Point(3, 85);
      this.btnTest.Name = "btnTest";
      this.btnTest.Size = new System.Drawing.Size(102, 23);
      this.btnTest.TabIndex = 109;
      this.btnTest.Text = "test";
      this.btnTest.UIStyle = Xceed.UI.UIStyle.Standard;
      this.btnTest.Click += new System.EventHandler(this.btnTest_Click);
      // 
      // ucStep_Config_SISA
      // 
      this.BackColor = System.Drawing.SystemColors.Window;
      this.Controls.Add(this.panelServer);
      this.Controls.Add(this.radioDisable);
      this.Controls.Add(this.radioEnable);
      this.Controls.Add(this.panelOptions);
      this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.Name = "ucStep_Config_SISA";
      this.Size = new System.Drawing.Size(472, 291);
      this.panelOptions.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.picCaption)).EndInit();
      this.panelServer.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.txtServer)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.comboVersion.DropDownControl)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.comboVersion)).EndInit();
      this.comboVersion.ResumeLayout(false);
      this.ResumeLayout(false);

    }
    #endregion

    /// <summary>
    /// Wired to the text area in InitializeComponent, so clicks on the text open the list as well
    /// as clicks on btnScope.
    /// </summary>
    private void comboVersion_TextBoxArea_MouseDown(object sender, MouseEventArgs e)
    {
      // The text area is read-only, so a click anywhere on it opens or closes the list.
      comboVersion.DroppedDown = !comboVersion.DroppedDown;
    }

    private void comboVersion_SizeChanged(object sender, EventArgs e)
    {
      // Keeps the drop-down list as wide as the combo box and leaves its height unchanged.
      comboVersion.DropDownSize = new Size(comboVersion.Width, comboVersion.DropDownSize.Height);
    }

    /// <summary>
    /// Wired to CheckedChanged of both radio buttons, so it runs twice per switch; the result
    /// depends on radioEnable alone.
    /// </summary>
    private void radioEnable_CheckedChanged(object sender, EventArgs e)
    {
      panelServer.Enabled = radioEnable.Checked;
    }

    /// <summary>
    /// Raised both by the user and by Init setting SelectedIndex.
    /// </summary>
    private void comboVersion_SelectedItemChanged(object sender, EventArgs e)
    {
      // Index 0 (Exchange 2003) and -1 (no selection) hide the server override, and 1 to 3 show
      // it.
      lblServer.Visible = comboVersion.SelectedIndex > 0;
      txtServer.Visible = comboVersion.SelectedIndex > 0;
    }

    /// <summary>
    /// Reachable only while panelServer is enabled, so the ValidateData call below always runs with
    /// radioEnable checked and writes the version and override.
    /// </summary>
    private void btnTest_Click(object sender, EventArgs e)
    {
      try
      {
        // Saves the current choices first, so the test runs against the version and server shown
        // on the page rather than earlier registry values.
        ValidateData(false); // set the version information...

        // The user list control is loaded from the component assembly named here and disposed with
        // the dialog at the end of this block.
        using (frmSelectUser fsu = new frmSelectUser(Installation.GetComponent("AlbeNix.Email.Admin.Component.Users.dll"), false))
        {
          fsu.OverrideDescription(ResourceUtils.GetString("PP4_CONFIG_WIZARD_STEPSISA_SELECTUSER_TITLEDESC"));

          // The progress form is shown only while the user list loads and is disposed before the
          // selection dialog opens.
          using (ProgressForm pf = new ProgressForm(ResourceUtils.GetString("PROGRESSFORM_DEFAULT_LOADING"), false))
          {
            fsu.FillList(true);
          }

          // The dialog is owned by the wizard form, and only OK continues to the test; cancelling
          // ends the handler silently.
          if (fsu.ShowDialog(this.FindForm()) == DialogResult.OK)
          {
            using (ProgressForm pf = new ProgressForm(ResourceUtils.GetString("PP4_CONFIG_WIZARD_STEPSISA_VALIDATE_PROGRESS"), false))
            {
              QuariTo.Exchange.Sisa.Modifier m = null;

              try
              {
                using (QuariTo.Common.IRemoteRegistryAccess remotereg = QuariTo.Registry.RemoteRegistryAccess.Connect(Installation.Computer))
                {
                  // If no values are stored, the connection uses port 8072 and the target
                  // computer's name.
                  int port = remotereg.GetLMValue(Installation.Computer.ProductType, "SisaPort", 8072);
                  string ip = remotereg.GetLMValue(Installation.Computer.ProductType, "SisaIP", Installation.Computer.Name);
                  // Connects to the address and port read above. An object of another type makes
                  // the explicit cast throw, which the catch below reports as a connection
                  // failure.
                  m = (QuariTo.Exchange.Sisa.Modifier)RemoteUtils.Connect(new Data.Common.Computer(Installation.Computer.ProductType, ip, port), typeof(QuariTo.Exchange.Sisa.Modifier), Settings.Default.UseNetSecurity);
                }
              }
              catch (Exception ex)
              {
                // The progress form is hidden before the message box so it does not cover the
                // error.
                pf.Hide();
                // The message includes the target computer name and the exception text; returning
                // inside the using still disposes the progress form.
                MessageBox.Show(this.FindForm(), ResourceUtils.GetString("REMOTING_ERR_FAILEDTOCONNECT", Installation.Computer.Name, ex.Message), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
              }

              // TestSync returns false when synchronisation fails for the selected addresses.
              // Failure details are not reported here, only a generic message.
              if (m.TestSync(fsu.SelectedAddresses) == false)
              {
                pf.Hide();
                MessageBox.Show(this.FindForm(), ResourceUtils.GetString("PP4_CONFIG_WIZARD_STEPSISA_VALIDATE_FAILEDTOTEST"), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
              }
            }

            // Shown after the validation progress form has been disposed, so only the success
            // message remains on screen.
            MessageBox.Show(this.FindForm(), ResourceUtils.GetString("PP4_CONFIG_WIZARD_STEPSISA_VALIDATE_SUCCESS"), ResourceUtils.GetString("MSGBOX_INFORMATION_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Information);
          }
        }
      }
      catch (Exception ex)
      {
        // Any other failure, including loading the user list, ends up here with the exception
        // message.
        MessageBox.Show(this.FindForm(), ResourceUtils.GetString("PP4_CONFIG_WIZARD_STEPSISA_VALIDATE_ERROR", ex.Message), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
      }
    }
  }
}
