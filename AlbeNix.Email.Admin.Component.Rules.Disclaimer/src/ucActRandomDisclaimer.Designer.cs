namespace QuariTo.AlbeNix.Email.Admin.Component
{
  using System;
  using System.Drawing;
  using System.Collections.Generic;
  using System.Windows.Forms;
  using System.Data.SqlClient;
  using System.Reflection;
  using QuariTo.Common;
  using QuariTo.AlbeNix.Email.Admin.Common;
  using QuariTo.AlbeNix.Email.Data.Common;
  using QuariTo.AlbeNix.Email.Resources;


  public class ucActRandomDisclaimer : ucBaseRuleDialog
  {
    private System.ComponentModel.Container components = null;
    private System.Windows.Forms.PictureBox picCaption;
    private System.Windows.Forms.PictureBox picCategory;
    private Xceed.Editors.WinTextBox txtTemplate;
    private Xceed.Editors.WinButton btnTemplate;
    private Label lblTemplate;
    private Xceed.Editors.WinPanel winPanelDisclaimer;
    private Xceed.Editors.WinPanel winPanelPosition;
    private Xceed.Editors.WinPanel winPanelPositionSep1;
    private Label lblPosition;
    private Xceed.Editors.WinComboBox comboPosition;
    private Xceed.Editors.WinButton btnPosition;
    private Xceed.Editors.WinPanel winPanelTemplate;
    private Xceed.Editors.WinCheckBox chkPlaceAboveOriginalMessage;
    private Xceed.Editors.WinCheckBox chkAvoidMultiple;
    private Xceed.Editors.WinCheckBox chkDontAdd;
    private Xceed.Editors.WinPanel winPanelOnlyAddLeft;
    private Xceed.Editors.WinTextBox txtDontAdd;
    private Xceed.Editors.WinButton btnDontAdd;
    private Xceed.Editors.WinPanel panelAttach;
    private Xceed.Editors.WinTextBox txtFilename;
    private Label lblFilename;
    private Xceed.Editors.WinPanel winPanelFormatSep1;
    private Xceed.Editors.WinPanel winPanelFormat;
    private Xceed.Editors.WinComboBox comboFormat;
    private Xceed.Editors.WinButton btnFormat;
    private Label lblFormat;
    private Xceed.Editors.WinPanel panelDontAdd;
    private System.Windows.Forms.Panel panelDisclaimerEx2;
    private System.Windows.Forms.Panel panelSignatureLeft;
    private Xceed.Editors.WinPanel panelSubjectCode;
    private Xceed.Editors.WinTextBox txtSubjectCode;
    private Xceed.Editors.WinPanel panelSubjectCodeLeft;
    private Xceed.Editors.WinPanel panelNotSubjectCode;
    private Xceed.Editors.WinTextBox txtNotSubjectCode;
    private Xceed.Editors.WinPanel panelNotSubjectCodeLeft;
    private System.Windows.Forms.GroupBox groupSubjectCodeEx;
    private Xceed.Editors.WinPanel winPanelSubjectCode;
    private System.Windows.Forms.RadioButton radioNotSubjectCode;
    private System.Windows.Forms.RadioButton radioSubjectCode;
    private System.Windows.Forms.Panel panelSubejctCodeLeft;
    private Xceed.Editors.WinCheckBox chkUseSubjectCode;
    private System.Windows.Forms.GroupBox groupDisclaimerSignatureEx3;
    private System.Windows.Forms.Panel panelOptionsTop;

    private IAction _action;
    private IAlbeNixEmailComponent _component;

    public ucActRandomDisclaimer(IAction action)
    {
      try
      {
        this.InitializeComponent();
        LayoutUtils.LoadControlSize(Assembly.GetExecutingAssembly(), this);

        _action = action;

        this.groupDisclaimerSignatureEx3.Text = ResourceUtils.GetString("PP4_RULES_FRMRANDOMDISCLAIMER_GROUPDISCLAIMER");
        this.lblTemplate.Text = ResourceUtils.GetString("PP4_RULES_FRMRANDOMDISCLAIMER_LBLTEMPLATE");
        this.btnTemplate.Text = ResourceUtils.GetString("BTN_BROWSE");
        this.chkPlaceAboveOriginalMessage.Text = ResourceUtils.GetString("PP4_RULES_FRMRANDOMDISCLAIMER_CHKPLACEABOVEORIGINAL");
        this.chkAvoidMultiple.Text = ResourceUtils.GetString("PP4_RULES_FRMRANDOMDISCLAIMER_CHKAVOIDMULTIPLE");

        this.lblPosition.Text = ResourceUtils.GetString("PP4_RULES_FRMRANDOMDISCLAIMER_LBLPOSITION");
        this.comboPosition.Items.Add(ResourceUtils.GetString("PP4_RULES_FRMRANDOMDISCLAIMER_COMBO_PREPEND"));
        this.comboPosition.Items.Add(ResourceUtils.GetString("PP4_RULES_FRMRANDOMDISCLAIMER_COMBO_APPEND"));
        this.comboPosition.Items.Add(ResourceUtils.GetString("PP4_RULES_FRMRANDOMDISCLAIMER_COMBO_ATTACH"));
        this.lblFormat.Text = ResourceUtils.GetString("PP4_RULES_FRMRANDOMDISCLAIMER_LBLFORMAT");
        this.comboFormat.Items.Add(ResourceUtils.GetString("PP4_RULES_FRMRANDOMDISCLAIMER_COMBO_PLAIN"));
        this.comboFormat.Items.Add(ResourceUtils.GetString("PP4_RULES_FRMRANDOMDISCLAIMER_COMBO_HTML"));
        this.lblFilename.Text = ResourceUtils.GetString("PP4_RULES_FRMRANDOMDISCLAIMER_LBLFILENAME");
        this.txtFilename.Text = ResourceUtils.GetString("PP4_RULES_FRMRANDOMDISCLAIMER_DEFAULTFILENAME");
        this.chkDontAdd.Text = ResourceUtils.GetString("PP4_RULES_FRMRANDOMDISCLAIMER_LBLDONTADD");
        this.btnDontAdd.Text = ResourceUtils.GetString("BTN_BROWSE");

        this.groupSubjectCodeEx.Text = ResourceUtils.GetString("PP4_RULES_FRMRANDOMDISCLAIMER_GROUPSUBJECTCODE");
        this.chkUseSubjectCode.Text = ResourceUtils.GetString("PP4_RULES_FRMRANDOMDISCLAIMER_CHKUSESUBJECTCODE");
        this.radioSubjectCode.Text = ResourceUtils.GetString("PP4_RULES_FRMRANDOMDISCLAIMER_RADIOSUBJECTCODE");
        this.radioNotSubjectCode.Text = ResourceUtils.GetString("PP4_RULES_FRMRANDOMDISCLAIMER_RADIOSUBJECTCODENOT");

        FontUtils.UpdateFont(this);
      }
      catch (Exception ex)
      {
        frmException exception = new frmException(ex);
        exception.ShowDialog();
      }
    }

    protected override void Dispose(bool disposing)
    {
      try
      {
        if (disposing)
        {
          LayoutUtils.SaveControlSize(Assembly.GetExecutingAssembly(), this);
          if (components != null)
          {
            components.Dispose();
          }
        }
        base.Dispose(disposing);
      }
      catch (Exception ex)
      {
        frmException exception = new frmException(ex);
        exception.ShowDialog();
      }
    }

    #region Overrides

    public override Image CaptionImage
    {
      get
      {
        return this.picCaption.Image;
      }
    }

    public override Image CategoryImage
    {
      get
      {
        return this.picCategory.Image;
      }
    }

    public override Size MinimumSize
    {
      get
      {
        return new Size(500, 440);
      }
    }

    public override void SetData(IAlbeNixEmailComponent component, string Data)
    {
      try
      {
        this._component = component;

        this.txtTemplate.Text = "";
        this.txtTemplate.Tag = null;
        this.comboPosition.SelectedIndex = 1;
        this.comboFormat.SelectedIndex = 0;
        this.txtFilename.Text = ResourceUtils.GetString("PP4_RULES_FRMRANDOMDISCLAIMER_DEFAULTFILENAME");
        this.chkAvoidMultiple.Checked = false;
        this.chkPlaceAboveOriginalMessage.Checked = false;
        this.chkDontAdd.Checked = false;
        this.txtDontAdd.Text = "";
        this.txtDontAdd.Tag = null;

        this.chkUseSubjectCode.Checked = false;
        this.radioSubjectCode.Checked = false;
        this.radioNotSubjectCode.Checked = false;
        this.txtSubjectCode.Text = "";
        this.txtNotSubjectCode.Text = "";

        if (Data.Length > 0)
        {
          string[] strOptions = Data.Split("|".ToCharArray());

          foreach(string strOption in strOptions)
          {
            if (strOption.Length > 0)
            {
              switch(strOption.Substring(0, 1))
              {
                case "R":
                {
                  using(TableAdminFolder table = new TableAdminFolder(_component.Installation,_component.Installation.AlbeNixComputer.Pipes.Configuration))
                  {
                    IAdminFolder folder = table.GetAdminFolderByID(Convert.ToInt32(strOption.Substring(1)));
                    if (folder != null)
                    {
                      this.txtTemplate.Text = folder.Name;
                      this.txtTemplate.Tag = folder;
                    }
                  }
                  break;
                }
                case "P":
                {
                  this.comboPosition.SelectedIndex = Convert.ToInt32(strOption.Substring(1));
                  break;
                }
                case "F":
                {
                  this.comboFormat.SelectedIndex = Convert.ToInt32(strOption.Substring(1));
                  break;
                }
                case "A":
                {
                  this.txtFilename.Text = strOption.Substring(1);
                  break;
                }
                case "M":
                {
                  this.chkAvoidMultiple.Checked = true;
                  break;
                }
                case "C":
                {
                  this.chkPlaceAboveOriginalMessage.Checked = true;
                  break;
                }
                case "O":
                {
                  using(TableTemplate table = new TableTemplate(_component.Installation,_component.Installation.AlbeNixComputer.Pipes.Configuration))
                  {
                    ITemplate template = table.GetTemplateByID(Convert.ToInt32(strOption.Substring(1)));
                    if (template!=null)
                    {
                      this.chkDontAdd.Checked = true;
                      this.txtDontAdd.Text = template.Name;
                      this.txtDontAdd.Tag = template;
                    }
                  }
                  break;
                }
                case "U":
                {
                  // use subject code
                  this.chkUseSubjectCode.Checked = true;
                  this.radioSubjectCode.Checked = true;
                  this.txtSubjectCode.Text = strOption.Substring(1);
                  break;
                }
                case "J":
                {
                  // not use subject code
                  this.chkUseSubjectCode.Checked = true;
                  this.radioNotSubjectCode.Checked = true;
                  this.txtNotSubjectCode.Text = strOption.Substring(1);
                  break;
                }
              }
            }
          }
        }
      }
      catch (Exception ex)
      {
        frmException exception = new frmException(ex);
        exception.ShowDialog();
      }
    }

    public override void GetData(out string Data, out string Description)
    {
      Data = "";
      Description = "";

      try
      {
        Data += "R" + (this.txtTemplate.Tag as IAdminFolder).Id.ToString();
        Data += "|P" + this.comboPosition.SelectedIndex.ToString();
        if (this.chkDontAdd.Checked)
        {
          Data += "|O" + (this.txtDontAdd.Tag as ITemplate).Id.ToString();
        }

        if (this.comboPosition.SelectedIndex == 2)
        {
          Data += "|F" + this.comboFormat.SelectedIndex.ToString();
          Data += "|A" + this.txtFilename.Text;
        }
        else
        {
          if (this.chkAvoidMultiple.Checked)
          {
            Data += "|M";
          }
          if (this.chkPlaceAboveOriginalMessage.Checked)
          {
            Data += "|C";
          }
        }

        Description += this.txtTemplate.Text;

        if (this.chkUseSubjectCode.Checked && radioSubjectCode.Checked)
        {
          Data += "|U" + this.txtSubjectCode.Text;
        }
        else if (this.chkUseSubjectCode.Checked && radioNotSubjectCode.Checked)
        {
          Data += "|J" + this.txtNotSubjectCode.Text;
        }
      }
      catch (Exception ex)
      {
        frmException exception = new frmException(ex);
        exception.ShowDialog();
      }
    }

    public override bool ValidateSelection(bool ShowMessage)
    {
      try
      {
        if (this.txtTemplate.Tag == null)
        {
          if (ShowMessage)
          {
            MessageBox.Show(FindForm(), ResourceUtils.GetString("PP4_RULES_FRMRANDOMDISCLAIMER_VALIDATION_NODATASPECIFIED"), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
          }
          return false;
        }
        if (this.comboPosition.SelectedIndex==-1)
        {
          if (ShowMessage)
          {
            MessageBox.Show(FindForm(), ResourceUtils.GetString("PP4_RULES_FRMRANDOMDISCLAIMER_VALIDATION_NOPOSITIONSPECIFIED"), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
          }
          return false;
        }
        if (this.comboPosition.SelectedIndex == 2 && this.comboFormat.SelectedIndex == -1)
        {
          if (ShowMessage)
          {
            MessageBox.Show(FindForm(), ResourceUtils.GetString("PP4_RULES_FRMRANDOMDISCLAIMER_VALIDATION_NOFORMATSELEECTED"), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
          }
          return false;
        }
        if (this.comboPosition.SelectedIndex == 2 && this.txtFilename.Text.Trim().Length == 0)
        {
          if (ShowMessage)
          {
            MessageBox.Show(FindForm(), ResourceUtils.GetString("PP4_RULES_FRMRANDOMDISCLAIMER_VALIDATION_NOATTACHFILENAMESPECIFIED"), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
          }
          return false;
        }
        // DONT ADD
        if (this.chkDontAdd.Checked && this.txtDontAdd.Tag == null)
        {
          if (ShowMessage)
          {
            MessageBox.Show(FindForm(), ResourceUtils.GetString("PP4_RULES_FRMRANDOMDISCLAIMER_VALIDATION_NODONTADDDISCLAIMERSELECTED"), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
          }
          return false;
        }
        // SUBJECT CODE
        if (this.chkUseSubjectCode.Checked && this.radioSubjectCode.Checked && this.txtSubjectCode.Text.Trim().Length==0)
        {
          if (ShowMessage)
          {
            MessageBox.Show(FindForm(), ResourceUtils.GetString("PP4_RULES_FRMRANDOMDISCLAIMER_VALIDATION_NOSUBJECTCODESPECIFIED"), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
          }
          return false;
        }
        if (this.chkUseSubjectCode.Checked && this.radioNotSubjectCode.Checked && this.txtNotSubjectCode.Text.Trim().Length==0)
        {
          if (ShowMessage)
          {
            MessageBox.Show(FindForm(), ResourceUtils.GetString("PP4_RULES_FRMRANDOMDISCLAIMER_VALIDATION_NOSUBJECTCODESPECIFIED"), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
          }
          return false;
        }
      }
      catch (Exception ex)
      {
        frmException exception = new frmException(ex);
        exception.ShowDialog();
      }      
      return true;
    }

    public override bool TranslateData(IAdminFolder folder, Dictionary<string, Dictionary<int, int>> TranslateIDs, string OldData, out string NewData)
    {
      NewData = "";
      string TableName = "PP4_ADMIN_FOLDERS";
      foreach(string strOption in OldData.Split("|".ToCharArray()))
      {
        if (strOption.Length>0)
        {
          int ID = 0;
          if (int.TryParse(strOption.Substring(1), out ID))
          {
            if (strOption.StartsWith("R") && ID>0)
            {
              if (TranslateIDs[TableName].ContainsKey(ID))
              {
                if (NewData.Length>0) NewData += "|";
                NewData += strOption.Substring(0, 1) + TranslateIDs[TableName][ID].ToString();
              }
              else
              {
                if (NewData.Length>0) NewData += "|";
                NewData += strOption;
              }
            }
            else
            {
              if (NewData.Length>0) NewData += "|";
              NewData += strOption;
            }
          }
          else
          {
            if (NewData.Length>0) NewData += "|";
            NewData += strOption;
          }
        }
      }
      return true;
    }
    #endregion

    private void ucActPriMove_Resize(object sender, EventArgs e)
    {
    }

    private void btnTemplate_Click(object sender, EventArgs e)
    {
      IAlbeNixEmailComponent templatecomponent = _component.Installation.GetComponent("AlbeNix.Email.Admin.Component.Templates.dll");
      if (templatecomponent == null) throw new Exception("Templates component not loaded.");

      using(frmSelectAdminFolder frm = new frmSelectAdminFolder(templatecomponent.ParentFolder, false))
      {
        if (frm.ShowDialog(this) == DialogResult.OK)
        {
          this.txtTemplate.Text = frm.DestinationFolder.Name;
          this.txtTemplate.Tag = frm.DestinationFolder;
        }
      }
    }

    private void comboPosition_SelectedIndexChanged(object sender, EventArgs e)
    {
      this.panelAttach.Enabled = (this.comboPosition.SelectedIndex == 2);
      this.chkAvoidMultiple.Enabled = (this.comboPosition.SelectedIndex != 2);
      this.chkPlaceAboveOriginalMessage.Enabled = (this.comboPosition.SelectedIndex != 2);
      if (!this.chkAvoidMultiple.Enabled) this.chkAvoidMultiple.Checked = false;
      if (!this.chkPlaceAboveOriginalMessage.Enabled) this.chkPlaceAboveOriginalMessage.Checked = false;
    }

    private void chkDontAdd_CheckedChanged(object sender, EventArgs e)
    {
      this.txtDontAdd.Enabled = this.chkDontAdd.Checked;
    }

    private void btnDontAdd_Click(object sender, EventArgs e)
    {
      using(frmSelectTemplate frmtemplate = new frmSelectTemplate(_component.Installation, TemplateTypeEnum.Disclaimer))
      {
        using (SleepCursor c = new SleepCursor(FindForm()))
        {
          frmtemplate.FillList(null, this.txtDontAdd.Tag as ITemplate);
        }
        if (frmtemplate.ShowDialog(this) == DialogResult.OK)
        {
          this.txtDontAdd.Text = frmtemplate.SelectedTemplate.Name;
          this.txtDontAdd.Tag = frmtemplate.SelectedTemplate;
        }
      }
    }

    private void comboPosition_TextBoxArea_MouseDown(object sender, MouseEventArgs e)
    {
      this.comboPosition.DroppedDown = !this.comboPosition.DroppedDown;
    }

    private void comboFormat_TextBoxArea_MouseDown(object sender, MouseEventArgs e)
    {
      this.comboFormat.DroppedDown = !this.comboFormat.DroppedDown;
    }

    private void chkUseSubjectCode_CheckedChanged(object sender, System.EventArgs e)
    {
      this.winPanelSubjectCode.Enabled = this.chkUseSubjectCode.Checked;
    }

    private void chkSubjectCode_CheckedChanged(object sender, System.EventArgs e)
    {
      this.txtSubjectCode.Enabled = this.radioSubjectCode.Checked;
    }

    private void chkNotSubjectCode_CheckedChanged(object sender, System.EventArgs e)
    {
      this.txtNotSubjectCode.Enabled = this.radioNotSubjectCode.Checked;
    }

    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucActRandomDisclaimer));
      this.picCaption = new System.Windows.Forms.PictureBox();
      this.picCategory = new System.Windows.Forms.PictureBox();
      this.txtTemplate = new Xceed.Editors.WinTextBox();
      this.btnTemplate = new Xceed.Editors.WinButton();
      this.lblTemplate = new System.Windows.Forms.Label();
      this.winPanelDisclaimer = new Xceed.Editors.WinPanel();
      this.panelAttach = new Xceed.Editors.WinPanel();
      this.txtFilename = new Xceed.Editors.WinTextBox();
      this.lblFilename = new System.Windows.Forms.Label();
      this.winPanelFormatSep1 = new Xceed.Editors.WinPanel();
      this.winPanelFormat = new Xceed.Editors.WinPanel();
      this.comboFormat = new Xceed.Editors.WinComboBox();
      this.btnFormat = new Xceed.Editors.WinButton();
      this.lblFormat = new System.Windows.Forms.Label();
      this.winPanelPositionSep1 = new Xceed.Editors.WinPanel();
      this.winPanelPosition = new Xceed.Editors.WinPanel();
      this.comboPosition = new Xceed.Editors.WinComboBox();
      this.btnPosition = new Xceed.Editors.WinButton();
      this.lblPosition = new System.Windows.Forms.Label();
      this.winPanelTemplate = new Xceed.Editors.WinPanel();
      this.chkPlaceAboveOriginalMessage = new Xceed.Editors.WinCheckBox();
      this.chkAvoidMultiple = new Xceed.Editors.WinCheckBox();
      this.chkDontAdd = new Xceed.Editors.WinCheckBox();
      this.panelDontAdd = new Xceed.Editors.WinPanel();
      this.txtDontAdd = new Xceed.Editors.WinTextBox();
      this.btnDontAdd = new Xceed.Editors.WinButton();
      this.winPanelOnlyAddLeft = new Xceed.Editors.WinPanel();
      this.panelDisclaimerEx2 = new System.Windows.Forms.Panel();
      this.panelSignatureLeft = new System.Windows.Forms.Panel();
      this.panelSubjectCode = new Xceed.Editors.WinPanel();
      this.txtSubjectCode = new Xceed.Editors.WinTextBox();
      this.panelSubjectCodeLeft = new Xceed.Editors.WinPanel();
      this.panelNotSubjectCode = new Xceed.Editors.WinPanel();
      this.txtNotSubjectCode = new Xceed.Editors.WinTextBox();
      this.panelNotSubjectCodeLeft = new Xceed.Editors.WinPanel();
      this.groupSubjectCodeEx = new System.Windows.Forms.GroupBox();
      this.winPanelSubjectCode = new Xceed.Editors.WinPanel();
      this.radioNotSubjectCode = new System.Windows.Forms.RadioButton();
      this.radioSubjectCode = new System.Windows.Forms.RadioButton();
      this.panelSubejctCodeLeft = new System.Windows.Forms.Panel();
      this.chkUseSubjectCode = new Xceed.Editors.WinCheckBox();
      this.groupDisclaimerSignatureEx3 = new System.Windows.Forms.GroupBox();
      this.panelOptionsTop = new System.Windows.Forms.Panel();
      ((System.ComponentModel.ISupportInitialize)(this.picCaption)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.picCategory)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.txtTemplate)).BeginInit();
      this.txtTemplate.SuspendLayout();
      this.winPanelDisclaimer.SuspendLayout();
      this.panelAttach.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.txtFilename)).BeginInit();
      this.winPanelFormat.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.comboFormat)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.comboFormat.DropDownControl)).BeginInit();
      this.comboFormat.SuspendLayout();
      this.winPanelPosition.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.comboPosition)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.comboPosition.DropDownControl)).BeginInit();
      this.comboPosition.SuspendLayout();
      this.panelDontAdd.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.txtDontAdd)).BeginInit();
      this.txtDontAdd.SuspendLayout();
      this.panelDisclaimerEx2.SuspendLayout();
      this.panelSubjectCode.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.txtSubjectCode)).BeginInit();
      this.panelNotSubjectCode.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.txtNotSubjectCode)).BeginInit();
      this.groupSubjectCodeEx.SuspendLayout();
      this.winPanelSubjectCode.SuspendLayout();
      this.groupDisclaimerSignatureEx3.SuspendLayout();
      this.SuspendLayout();
      // 
      // picCaption
      // 
      this.picCaption.Image = ((System.Drawing.Image)(resources.GetObject("picCaption.Image")));
      this.picCaption.Location = new System.Drawing.Point(17, 333);
      this.picCaption.Name = "picCaption";
      this.picCaption.Size = new System.Drawing.Size(20, 20);
      this.picCaption.TabIndex = 13;
      this.picCaption.TabStop = false;
      this.picCaption.Visible = false;
      // 
      // picCategory
      // 
      this.picCategory.Image = ((System.Drawing.Image)(resources.GetObject("picCategory.Image")));
      this.picCategory.Location = new System.Drawing.Point(56, 333);
      this.picCategory.Name = "picCategory";
      this.picCategory.Size = new System.Drawing.Size(20, 24);
      this.picCategory.TabIndex = 17;
      this.picCategory.TabStop = false;
      this.picCategory.Visible = false;
      // 
      // txtTemplate
      // 
      this.txtTemplate.Controls.Add(this.btnTemplate);
      this.txtTemplate.Dock = System.Windows.Forms.DockStyle.Top;
      this.txtTemplate.DropDownButton = null;
      this.txtTemplate.Location = new System.Drawing.Point(18, 15);
      this.txtTemplate.Name = "txtTemplate";
      this.txtTemplate.Size = new System.Drawing.Size(476, 20);
      this.txtTemplate.TabIndex = 0;
      this.txtTemplate.TextBoxArea.Name = "";
      this.txtTemplate.TextBoxArea.ReadOnly = true;
      this.txtTemplate.TextBoxArea.SelectOnFocus = true;
      this.txtTemplate.TextBoxArea.TabIndex = 0;
      this.txtTemplate.TextBoxArea.TabStop = false;
      this.txtTemplate.UIStyle = Xceed.UI.UIStyle.Office2003;
      // 
      // btnTemplate
      // 
      this.btnTemplate.Dock = System.Windows.Forms.DockStyle.Right;
      this.btnTemplate.Location = new System.Drawing.Point(450, 0);
      this.btnTemplate.Name = "btnTemplate";
      this.btnTemplate.Size = new System.Drawing.Size(24, 18);
      this.btnTemplate.TabIndex = 1;
      this.btnTemplate.Text = "...";
      this.btnTemplate.Click += new System.EventHandler(this.btnTemplate_Click);
      // 
      // lblTemplate
      // 
      this.lblTemplate.Dock = System.Windows.Forms.DockStyle.Top;
      this.lblTemplate.Location = new System.Drawing.Point(18, 0);
      this.lblTemplate.Name = "lblTemplate";
      this.lblTemplate.Size = new System.Drawing.Size(476, 15);
      this.lblTemplate.TabIndex = 86;
      this.lblTemplate.Text = "template:";
      // 
      // winPanelDisclaimer
      // 
      this.winPanelDisclaimer.Controls.Add(this.panelAttach);
      this.winPanelDisclaimer.Controls.Add(this.winPanelPositionSep1);
      this.winPanelDisclaimer.Controls.Add(this.winPanelPosition);
      this.winPanelDisclaimer.Dock = System.Windows.Forms.DockStyle.Top;
      this.winPanelDisclaimer.Location = new System.Drawing.Point(18, 39);
      this.winPanelDisclaimer.Name = "winPanelDisclaimer";
      this.winPanelDisclaimer.Size = new System.Drawing.Size(476, 35);
      this.winPanelDisclaimer.TabIndex = 1;
      // 
      // panelAttach
      // 
      this.panelAttach.Controls.Add(this.txtFilename);
      this.panelAttach.Controls.Add(this.lblFilename);
      this.panelAttach.Controls.Add(this.winPanelFormatSep1);
      this.panelAttach.Controls.Add(this.winPanelFormat);
      this.panelAttach.Dock = System.Windows.Forms.DockStyle.Fill;
      this.panelAttach.Location = new System.Drawing.Point(120, 0);
      this.panelAttach.Name = "panelAttach";
      this.panelAttach.Size = new System.Drawing.Size(356, 35);
      this.panelAttach.TabIndex = 7;
      // 
      // txtFilename
      // 
      this.txtFilename.Dock = System.Windows.Forms.DockStyle.Top;
      this.txtFilename.DropDownButton = null;
      this.txtFilename.Location = new System.Drawing.Point(120, 15);
      this.txtFilename.Name = "txtFilename";
      this.txtFilename.Size = new System.Drawing.Size(236, 20);
      this.txtFilename.TabIndex = 85;
      this.txtFilename.TextBoxArea.Name = "";
      this.txtFilename.TextBoxArea.SelectOnFocus = true;
      this.txtFilename.TextBoxArea.TabIndex = 0;
      this.txtFilename.UIStyle = Xceed.UI.UIStyle.Office2003;
      // 
      // lblFilename
      // 
      this.lblFilename.Dock = System.Windows.Forms.DockStyle.Top;
      this.lblFilename.Location = new System.Drawing.Point(120, 0);
      this.lblFilename.Name = "lblFilename";
      this.lblFilename.Size = new System.Drawing.Size(236, 15);
      this.lblFilename.TabIndex = 41;
      this.lblFilename.Text = "filename:";
      // 
      // winPanelFormatSep1
      // 
      this.winPanelFormatSep1.Dock = System.Windows.Forms.DockStyle.Left;
      this.winPanelFormatSep1.Location = new System.Drawing.Point(116, 0);
      this.winPanelFormatSep1.Name = "winPanelFormatSep1";
      this.winPanelFormatSep1.Size = new System.Drawing.Size(4, 35);
      this.winPanelFormatSep1.TabIndex = 4;
      // 
      // winPanelFormat
      // 
      this.winPanelFormat.Controls.Add(this.comboFormat);
      this.winPanelFormat.Controls.Add(this.lblFormat);
      this.winPanelFormat.Dock = System.Windows.Forms.DockStyle.Left;
      this.winPanelFormat.Location = new System.Drawing.Point(0, 0);
      this.winPanelFormat.Name = "winPanelFormat";
      this.winPanelFormat.Size = new System.Drawing.Size(116, 35);
      this.winPanelFormat.TabIndex = 1;
      // 
      // comboFormat
      // 
      this.comboFormat.AllowFreeText = false;
      this.comboFormat.Columns.AddRange(new Xceed.Editors.ColumnInfo[] {
            new Xceed.Editors.ColumnInfo("Column1", typeof(string), 100, -1, Xceed.Editors.ColumnSortDirection.None, true)});
      this.comboFormat.Controls.Add(this.btnFormat);
      this.comboFormat.Dock = System.Windows.Forms.DockStyle.Top;
      this.comboFormat.DropDownButton = this.btnFormat;
      this.comboFormat.DropDownControl.Size = new System.Drawing.Size(114, 32);
      this.comboFormat.DropDownControl.TabIndex = 0;
      this.comboFormat.DropDownResizable = false;
      this.comboFormat.Location = new System.Drawing.Point(0, 15);
      this.comboFormat.Name = "comboFormat";
      this.comboFormat.Size = new System.Drawing.Size(116, 20);
      this.comboFormat.TabIndex = 13;
      this.comboFormat.TextBoxArea.Cursor = System.Windows.Forms.Cursors.Default;
      this.comboFormat.TextBoxArea.HideCaret = true;
      this.comboFormat.TextBoxArea.Name = "";
      this.comboFormat.TextBoxArea.ReadOnly = true;
      this.comboFormat.TextBoxArea.SelectOnFocus = true;
      this.comboFormat.TextBoxArea.TabIndex = 0;
      this.comboFormat.TextBoxArea.MouseDown += new System.Windows.Forms.MouseEventHandler(this.comboFormat_TextBoxArea_MouseDown);
      this.comboFormat.UIStyle = Xceed.UI.UIStyle.Office2003;
      // 
      // btnFormat
      // 
      this.btnFormat.BackColor = System.Drawing.SystemColors.Control;
      this.btnFormat.ButtonType = new Xceed.Editors.ButtonType(Xceed.Editors.ButtonBackgroundImageType.DropDownList, Xceed.Editors.ButtonImageType.SpinDown);
      this.btnFormat.CanSelect = false;
      this.btnFormat.CausesValidation = false;
      this.btnFormat.Dock = System.Windows.Forms.DockStyle.Right;
      this.btnFormat.ForeColor = System.Drawing.SystemColors.ControlText;
      this.btnFormat.Location = new System.Drawing.Point(98, 0);
      this.btnFormat.Name = "btnFormat";
      this.btnFormat.Size = new System.Drawing.Size(16, 18);
      this.btnFormat.TabIndex = 1;
      // 
      // lblFormat
      // 
      this.lblFormat.Dock = System.Windows.Forms.DockStyle.Top;
      this.lblFormat.Location = new System.Drawing.Point(0, 0);
      this.lblFormat.Name = "lblFormat";
      this.lblFormat.Size = new System.Drawing.Size(116, 15);
      this.lblFormat.TabIndex = 11;
      this.lblFormat.Text = "format:";
      // 
      // winPanelPositionSep1
      // 
      this.winPanelPositionSep1.Dock = System.Windows.Forms.DockStyle.Left;
      this.winPanelPositionSep1.Location = new System.Drawing.Point(116, 0);
      this.winPanelPositionSep1.Name = "winPanelPositionSep1";
      this.winPanelPositionSep1.Size = new System.Drawing.Size(4, 35);
      this.winPanelPositionSep1.TabIndex = 1;
      // 
      // winPanelPosition
      // 
      this.winPanelPosition.Controls.Add(this.comboPosition);
      this.winPanelPosition.Controls.Add(this.lblPosition);
      this.winPanelPosition.Dock = System.Windows.Forms.DockStyle.Left;
      this.winPanelPosition.Location = new System.Drawing.Point(0, 0);
      this.winPanelPosition.Name = "winPanelPosition";
      this.winPanelPosition.Size = new System.Drawing.Size(116, 35);
      this.winPanelPosition.TabIndex = 0;
      // 
      // comboPosition
      // 
      this.comboPosition.AllowFreeText = false;
      this.comboPosition.Columns.AddRange(new Xceed.Editors.ColumnInfo[] {
            new Xceed.Editors.ColumnInfo("Column1", typeof(string), 100, -1, Xceed.Editors.ColumnSortDirection.None, true)});
      this.comboPosition.Controls.Add(this.btnPosition);
      this.comboPosition.Dock = System.Windows.Forms.DockStyle.Top;
      this.comboPosition.DropDownButton = this.btnPosition;
      this.comboPosition.DropDownControl.Size = new System.Drawing.Size(114, 48);
      this.comboPosition.DropDownControl.TabIndex = 0;
      this.comboPosition.DropDownResizable = false;
      this.comboPosition.Location = new System.Drawing.Point(0, 15);
      this.comboPosition.Name = "comboPosition";
      this.comboPosition.Size = new System.Drawing.Size(116, 20);
      this.comboPosition.TabIndex = 12;
      this.comboPosition.TextBoxArea.Cursor = System.Windows.Forms.Cursors.Default;
      this.comboPosition.TextBoxArea.HideCaret = true;
      this.comboPosition.TextBoxArea.Name = "";
      this.comboPosition.TextBoxArea.ReadOnly = true;
      this.comboPosition.TextBoxArea.SelectOnFocus = true;
      this.comboPosition.TextBoxArea.TabIndex = 0;
      this.comboPosition.TextBoxArea.MouseDown += new System.Windows.Forms.MouseEventHandler(this.comboPosition_TextBoxArea_MouseDown);
      this.comboPosition.UIStyle = Xceed.UI.UIStyle.Office2003;
      this.comboPosition.SelectedIndexChanged += new System.EventHandler(this.comboPosition_SelectedIndexChanged);
      // 
      // btnPosition
      // 
      this.btnPosition.BackColor = System.Drawing.SystemColors.Control;
      this.btnPosition.ButtonType = new Xceed.Editors.ButtonType(Xceed.Editors.ButtonBackgroundImageType.DropDownList, Xceed.Editors.ButtonImageType.SpinDown);
      this.btnPosition.CanSelect = false;
      this.btnPosition.CausesValidation = false;
      this.btnPosition.Dock = System.Windows.Forms.DockStyle.Right;
      this.btnPosition.ForeColor = System.Drawing.SystemColors.ControlText;
      this.btnPosition.Location = new System.Drawing.Point(98, 0);
      this.btnPosition.Name = "btnPosition";
      this.btnPosition.Size = new System.Drawing.Size(16, 18);
      this.btnPosition.TabIndex = 1;
      // 
      // lblPosition
      // 
      this.lblPosition.Dock = System.Windows.Forms.DockStyle.Top;
      this.lblPosition.Location = new System.Drawing.Point(0, 0);
      this.lblPosition.Name = "lblPosition";
      this.lblPosition.Size = new System.Drawing.Size(116, 15);
      this.lblPosition.TabIndex = 11;
      this.lblPosition.Text = "position:";
      // 
      // winPanelTemplate
      // 
      this.winPanelTemplate.Dock = System.Windows.Forms.DockStyle.Top;
      this.winPanelTemplate.Location = new System.Drawing.Point(18, 35);
      this.winPanelTemplate.Name = "winPanelTemplate";
      this.winPanelTemplate.Size = new System.Drawing.Size(476, 4);
      this.winPanelTemplate.TabIndex = 90;
      // 
      // chkPlaceAboveOriginalMessage
      // 
      this.chkPlaceAboveOriginalMessage.Checked = false;
      this.chkPlaceAboveOriginalMessage.CheckState = System.Windows.Forms.CheckState.Unchecked;
      this.chkPlaceAboveOriginalMessage.Dock = System.Windows.Forms.DockStyle.Top;
      this.chkPlaceAboveOriginalMessage.Location = new System.Drawing.Point(18, 74);
      this.chkPlaceAboveOriginalMessage.Name = "chkPlaceAboveOriginalMessage";
      this.chkPlaceAboveOriginalMessage.Size = new System.Drawing.Size(476, 20);
      this.chkPlaceAboveOriginalMessage.TabIndex = 2;
      this.chkPlaceAboveOriginalMessage.Text = "attempt to place above original message";
      this.chkPlaceAboveOriginalMessage.UIStyle = Xceed.UI.UIStyle.Office2003;
      // 
      // chkAvoidMultiple
      // 
      this.chkAvoidMultiple.Checked = false;
      this.chkAvoidMultiple.CheckState = System.Windows.Forms.CheckState.Unchecked;
      this.chkAvoidMultiple.Dock = System.Windows.Forms.DockStyle.Top;
      this.chkAvoidMultiple.Location = new System.Drawing.Point(18, 94);
      this.chkAvoidMultiple.Name = "chkAvoidMultiple";
      this.chkAvoidMultiple.Size = new System.Drawing.Size(476, 20);
      this.chkAvoidMultiple.TabIndex = 3;
      this.chkAvoidMultiple.Text = "avoid multiple disclaimers";
      this.chkAvoidMultiple.UIStyle = Xceed.UI.UIStyle.Office2003;
      // 
      // chkDontAdd
      // 
      this.chkDontAdd.Checked = false;
      this.chkDontAdd.CheckState = System.Windows.Forms.CheckState.Unchecked;
      this.chkDontAdd.Dock = System.Windows.Forms.DockStyle.Top;
      this.chkDontAdd.Location = new System.Drawing.Point(18, 114);
      this.chkDontAdd.Name = "chkDontAdd";
      this.chkDontAdd.Size = new System.Drawing.Size(476, 20);
      this.chkDontAdd.TabIndex = 4;
      this.chkDontAdd.Text = "only add disclaimer when the following template is found in the message:";
      this.chkDontAdd.UIStyle = Xceed.UI.UIStyle.Office2003;
      this.chkDontAdd.CheckedChanged += new System.EventHandler(this.chkDontAdd_CheckedChanged);
      // 
      // panelDontAdd
      // 
      this.panelDontAdd.Controls.Add(this.txtDontAdd);
      this.panelDontAdd.Controls.Add(this.winPanelOnlyAddLeft);
      this.panelDontAdd.Dock = System.Windows.Forms.DockStyle.Top;
      this.panelDontAdd.Location = new System.Drawing.Point(18, 134);
      this.panelDontAdd.Name = "panelDontAdd";
      this.panelDontAdd.Size = new System.Drawing.Size(476, 20);
      this.panelDontAdd.TabIndex = 5;
      // 
      // txtDontAdd
      // 
      this.txtDontAdd.Controls.Add(this.btnDontAdd);
      this.txtDontAdd.Dock = System.Windows.Forms.DockStyle.Top;
      this.txtDontAdd.DropDownButton = null;
      this.txtDontAdd.Enabled = false;
      this.txtDontAdd.Location = new System.Drawing.Point(16, 0);
      this.txtDontAdd.Name = "txtDontAdd";
      this.txtDontAdd.Size = new System.Drawing.Size(460, 20);
      this.txtDontAdd.TabIndex = 86;
      this.txtDontAdd.TextBoxArea.Name = "";
      this.txtDontAdd.TextBoxArea.ReadOnly = true;
      this.txtDontAdd.TextBoxArea.SelectOnFocus = true;
      this.txtDontAdd.TextBoxArea.TabIndex = 0;
      this.txtDontAdd.TextBoxArea.TabStop = false;
      this.txtDontAdd.UIStyle = Xceed.UI.UIStyle.Office2003;
      // 
      // btnDontAdd
      // 
      this.btnDontAdd.Dock = System.Windows.Forms.DockStyle.Right;
      this.btnDontAdd.Location = new System.Drawing.Point(434, 0);
      this.btnDontAdd.Name = "btnDontAdd";
      this.btnDontAdd.Size = new System.Drawing.Size(24, 18);
      this.btnDontAdd.TabIndex = 1;
      this.btnDontAdd.Text = "...";
      this.btnDontAdd.Click += new System.EventHandler(this.btnDontAdd_Click);
      // 
      // winPanelOnlyAddLeft
      // 
      this.winPanelOnlyAddLeft.Dock = System.Windows.Forms.DockStyle.Left;
      this.winPanelOnlyAddLeft.Location = new System.Drawing.Point(0, 0);
      this.winPanelOnlyAddLeft.Name = "winPanelOnlyAddLeft";
      this.winPanelOnlyAddLeft.Size = new System.Drawing.Size(16, 20);
      this.winPanelOnlyAddLeft.TabIndex = 2;
      // 
      // panelDisclaimerEx2
      // 
      this.panelDisclaimerEx2.Controls.Add(this.panelDontAdd);
      this.panelDisclaimerEx2.Controls.Add(this.chkDontAdd);
      this.panelDisclaimerEx2.Controls.Add(this.chkAvoidMultiple);
      this.panelDisclaimerEx2.Controls.Add(this.chkPlaceAboveOriginalMessage);
      this.panelDisclaimerEx2.Controls.Add(this.winPanelDisclaimer);
      this.panelDisclaimerEx2.Controls.Add(this.winPanelTemplate);
      this.panelDisclaimerEx2.Controls.Add(this.txtTemplate);
      this.panelDisclaimerEx2.Controls.Add(this.lblTemplate);
      this.panelDisclaimerEx2.Controls.Add(this.panelSignatureLeft);
      this.panelDisclaimerEx2.Dock = System.Windows.Forms.DockStyle.Top;
      this.panelDisclaimerEx2.Location = new System.Drawing.Point(3, 17);
      this.panelDisclaimerEx2.Name = "panelDisclaimerEx2";
      this.panelDisclaimerEx2.Size = new System.Drawing.Size(494, 158);
      this.panelDisclaimerEx2.TabIndex = 92;
      // 
      // panelSignatureLeft
      // 
      this.panelSignatureLeft.Dock = System.Windows.Forms.DockStyle.Left;
      this.panelSignatureLeft.Location = new System.Drawing.Point(0, 0);
      this.panelSignatureLeft.Name = "panelSignatureLeft";
      this.panelSignatureLeft.Size = new System.Drawing.Size(18, 158);
      this.panelSignatureLeft.TabIndex = 91;
      // 
      // panelSubjectCode
      // 
      this.panelSubjectCode.Controls.Add(this.txtSubjectCode);
      this.panelSubjectCode.Controls.Add(this.panelSubjectCodeLeft);
      this.panelSubjectCode.Dock = System.Windows.Forms.DockStyle.Top;
      this.panelSubjectCode.Location = new System.Drawing.Point(18, 20);
      this.panelSubjectCode.Name = "panelSubjectCode";
      this.panelSubjectCode.Size = new System.Drawing.Size(476, 20);
      this.panelSubjectCode.TabIndex = 96;
      this.panelSubjectCode.UIStyle = Xceed.UI.UIStyle.Office2003;
      // 
      // txtSubjectCode
      // 
      this.txtSubjectCode.Dock = System.Windows.Forms.DockStyle.Fill;
      this.txtSubjectCode.DropDownButton = null;
      this.txtSubjectCode.Enabled = false;
      this.txtSubjectCode.Location = new System.Drawing.Point(16, 0);
      this.txtSubjectCode.Name = "txtSubjectCode";
      this.txtSubjectCode.Size = new System.Drawing.Size(460, 20);
      this.txtSubjectCode.TabIndex = 4;
      this.txtSubjectCode.TextBoxArea.Name = "";
      this.txtSubjectCode.TextBoxArea.TabIndex = 0;
      // 
      // panelSubjectCodeLeft
      // 
      this.panelSubjectCodeLeft.Dock = System.Windows.Forms.DockStyle.Left;
      this.panelSubjectCodeLeft.Location = new System.Drawing.Point(0, 0);
      this.panelSubjectCodeLeft.Name = "panelSubjectCodeLeft";
      this.panelSubjectCodeLeft.Size = new System.Drawing.Size(16, 20);
      this.panelSubjectCodeLeft.TabIndex = 3;
      // 
      // panelNotSubjectCode
      // 
      this.panelNotSubjectCode.Controls.Add(this.txtNotSubjectCode);
      this.panelNotSubjectCode.Controls.Add(this.panelNotSubjectCodeLeft);
      this.panelNotSubjectCode.Dock = System.Windows.Forms.DockStyle.Top;
      this.panelNotSubjectCode.Location = new System.Drawing.Point(18, 60);
      this.panelNotSubjectCode.Name = "panelNotSubjectCode";
      this.panelNotSubjectCode.Size = new System.Drawing.Size(476, 20);
      this.panelNotSubjectCode.TabIndex = 99;
      this.panelNotSubjectCode.UIStyle = Xceed.UI.UIStyle.Office2003;
      // 
      // txtNotSubjectCode
      // 
      this.txtNotSubjectCode.Dock = System.Windows.Forms.DockStyle.Fill;
      this.txtNotSubjectCode.DropDownButton = null;
      this.txtNotSubjectCode.Enabled = false;
      this.txtNotSubjectCode.Location = new System.Drawing.Point(16, 0);
      this.txtNotSubjectCode.Name = "txtNotSubjectCode";
      this.txtNotSubjectCode.Size = new System.Drawing.Size(460, 20);
      this.txtNotSubjectCode.TabIndex = 4;
      this.txtNotSubjectCode.TextBoxArea.Name = "";
      this.txtNotSubjectCode.TextBoxArea.TabIndex = 0;
      // 
      // panelNotSubjectCodeLeft
      // 
      this.panelNotSubjectCodeLeft.Dock = System.Windows.Forms.DockStyle.Left;
      this.panelNotSubjectCodeLeft.Location = new System.Drawing.Point(0, 0);
      this.panelNotSubjectCodeLeft.Name = "panelNotSubjectCodeLeft";
      this.panelNotSubjectCodeLeft.Size = new System.Drawing.Size(16, 20);
      this.panelNotSubjectCodeLeft.TabIndex = 3;
      // 
      // groupSubjectCodeEx
      // 
      this.groupSubjectCodeEx.Controls.Add(this.winPanelSubjectCode);
      this.groupSubjectCodeEx.Controls.Add(this.chkUseSubjectCode);
      this.groupSubjectCodeEx.Dock = System.Windows.Forms.DockStyle.Top;
      this.groupSubjectCodeEx.Location = new System.Drawing.Point(0, 190);
      this.groupSubjectCodeEx.Name = "groupSubjectCodeEx";
      this.groupSubjectCodeEx.Size = new System.Drawing.Size(500, 125);
      this.groupSubjectCodeEx.TabIndex = 103;
      this.groupSubjectCodeEx.TabStop = false;
      this.groupSubjectCodeEx.Text = "subject code";
      // 
      // winPanelSubjectCode
      // 
      this.winPanelSubjectCode.Controls.Add(this.panelNotSubjectCode);
      this.winPanelSubjectCode.Controls.Add(this.radioNotSubjectCode);
      this.winPanelSubjectCode.Controls.Add(this.panelSubjectCode);
      this.winPanelSubjectCode.Controls.Add(this.radioSubjectCode);
      this.winPanelSubjectCode.Controls.Add(this.panelSubejctCodeLeft);
      this.winPanelSubjectCode.Dock = System.Windows.Forms.DockStyle.Top;
      this.winPanelSubjectCode.Enabled = false;
      this.winPanelSubjectCode.Location = new System.Drawing.Point(3, 37);
      this.winPanelSubjectCode.Name = "winPanelSubjectCode";
      this.winPanelSubjectCode.Size = new System.Drawing.Size(494, 84);
      this.winPanelSubjectCode.TabIndex = 105;
      // 
      // radioNotSubjectCode
      // 
      this.radioNotSubjectCode.Dock = System.Windows.Forms.DockStyle.Top;
      this.radioNotSubjectCode.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      this.radioNotSubjectCode.Location = new System.Drawing.Point(18, 40);
      this.radioNotSubjectCode.Name = "radioNotSubjectCode";
      this.radioNotSubjectCode.Size = new System.Drawing.Size(476, 20);
      this.radioNotSubjectCode.TabIndex = 103;
      this.radioNotSubjectCode.Text = "dont add when subject code is found";
      this.radioNotSubjectCode.CheckedChanged += new System.EventHandler(this.chkNotSubjectCode_CheckedChanged);
      // 
      // radioSubjectCode
      // 
      this.radioSubjectCode.Checked = true;
      this.radioSubjectCode.Dock = System.Windows.Forms.DockStyle.Top;
      this.radioSubjectCode.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      this.radioSubjectCode.Location = new System.Drawing.Point(18, 0);
      this.radioSubjectCode.Name = "radioSubjectCode";
      this.radioSubjectCode.Size = new System.Drawing.Size(476, 20);
      this.radioSubjectCode.TabIndex = 102;
      this.radioSubjectCode.TabStop = true;
      this.radioSubjectCode.Text = "only add when subject code is found";
      this.radioSubjectCode.CheckedChanged += new System.EventHandler(this.chkSubjectCode_CheckedChanged);
      // 
      // panelSubejctCodeLeft
      // 
      this.panelSubejctCodeLeft.Dock = System.Windows.Forms.DockStyle.Left;
      this.panelSubejctCodeLeft.Location = new System.Drawing.Point(0, 0);
      this.panelSubejctCodeLeft.Name = "panelSubejctCodeLeft";
      this.panelSubejctCodeLeft.Size = new System.Drawing.Size(18, 84);
      this.panelSubejctCodeLeft.TabIndex = 92;
      // 
      // chkUseSubjectCode
      // 
      this.chkUseSubjectCode.Checked = false;
      this.chkUseSubjectCode.CheckState = System.Windows.Forms.CheckState.Unchecked;
      this.chkUseSubjectCode.Dock = System.Windows.Forms.DockStyle.Top;
      this.chkUseSubjectCode.Location = new System.Drawing.Point(3, 17);
      this.chkUseSubjectCode.Name = "chkUseSubjectCode";
      this.chkUseSubjectCode.Size = new System.Drawing.Size(494, 20);
      this.chkUseSubjectCode.TabIndex = 104;
      this.chkUseSubjectCode.Text = "use subject code";
      this.chkUseSubjectCode.UIStyle = Xceed.UI.UIStyle.Office2003;
      this.chkUseSubjectCode.CheckedChanged += new System.EventHandler(this.chkUseSubjectCode_CheckedChanged);
      // 
      // groupDisclaimerSignatureEx3
      // 
      this.groupDisclaimerSignatureEx3.Controls.Add(this.panelDisclaimerEx2);
      this.groupDisclaimerSignatureEx3.Dock = System.Windows.Forms.DockStyle.Top;
      this.groupDisclaimerSignatureEx3.Location = new System.Drawing.Point(0, 10);
      this.groupDisclaimerSignatureEx3.Name = "groupDisclaimerSignatureEx3";
      this.groupDisclaimerSignatureEx3.Size = new System.Drawing.Size(500, 180);
      this.groupDisclaimerSignatureEx3.TabIndex = 104;
      this.groupDisclaimerSignatureEx3.TabStop = false;
      this.groupDisclaimerSignatureEx3.Text = "Disclaimer";
      // 
      // panelOptionsTop
      // 
      this.panelOptionsTop.Dock = System.Windows.Forms.DockStyle.Top;
      this.panelOptionsTop.Location = new System.Drawing.Point(0, 0);
      this.panelOptionsTop.Name = "panelOptionsTop";
      this.panelOptionsTop.Size = new System.Drawing.Size(500, 10);
      this.panelOptionsTop.TabIndex = 105;
      // 
      // ucActRandomDisclaimer
      // 
      this.BackColor = System.Drawing.SystemColors.Window;
      this.Controls.Add(this.groupSubjectCodeEx);
      this.Controls.Add(this.groupDisclaimerSignatureEx3);
      this.Controls.Add(this.picCaption);
      this.Controls.Add(this.picCategory);
      this.Controls.Add(this.panelOptionsTop);
      this.Font = new System.Drawing.Font("Verdana", 8.25F);
      this.Name = "ucActRandomDisclaimer";
      this.Size = new System.Drawing.Size(500, 367);
      this.Resize += new System.EventHandler(this.ucActPriMove_Resize);
      ((System.ComponentModel.ISupportInitialize)(this.picCaption)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.picCategory)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.txtTemplate)).EndInit();
      this.txtTemplate.ResumeLayout(false);
      this.winPanelDisclaimer.ResumeLayout(false);
      this.panelAttach.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.txtFilename)).EndInit();
      this.winPanelFormat.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.comboFormat.DropDownControl)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.comboFormat)).EndInit();
      this.comboFormat.ResumeLayout(false);
      this.winPanelPosition.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.comboPosition.DropDownControl)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.comboPosition)).EndInit();
      this.comboPosition.ResumeLayout(false);
      this.panelDontAdd.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.txtDontAdd)).EndInit();
      this.txtDontAdd.ResumeLayout(false);
      this.panelDisclaimerEx2.ResumeLayout(false);
      this.panelSubjectCode.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.txtSubjectCode)).EndInit();
      this.panelNotSubjectCode.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.txtNotSubjectCode)).EndInit();
      this.groupSubjectCodeEx.ResumeLayout(false);
      this.winPanelSubjectCode.ResumeLayout(false);
      this.groupDisclaimerSignatureEx3.ResumeLayout(false);
      this.ResumeLayout(false);

    }
  }
}
