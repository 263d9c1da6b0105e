/*
 * Shows a read-only wizard page with who created and who last modified an item, and when. The
 * constructor builds the controls, applies fonts and loads localized captions. The wizard then
 * calls Init, which returns the page's title, images and navigation settings and fills the four
 * text boxes from ItemDataList. ValidateData accepts every state, since nothing here is editable.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using QuariTo.AlbeNix.Email.Resources;

namespace QuariTo.AlbeNix.Email.Admin.Common
{
  public class ucStepModified : QuariTo.AlbeNix.Email.Admin.Common.ucBaseWizard
  {
    private System.Windows.Forms.PictureBox picCaption;
    private Xceed.Editors.WinPanel winPanel1;
    private System.Windows.Forms.Label lblCDate;
    private Xceed.Editors.WinTextBox txtCDate;
    private System.Windows.Forms.Panel panel1;
    private System.Windows.Forms.Label lblCUser;
    private Xceed.Editors.WinTextBox txtCUser;
    private System.Windows.Forms.Panel panel2;
    private System.Windows.Forms.Label lblLMDate;
    private Xceed.Editors.WinTextBox txtLMDate;
    private System.Windows.Forms.Panel panel3;
    private System.Windows.Forms.Label lblLMUser;
    private Xceed.Editors.WinTextBox txtLMUser;

    private System.ComponentModel.Container components = null;

    public ucStepModified()
    {
      // This call is required by the Windows.Forms Designer.
      InitializeComponent();
      // Runs after InitializeComponent so the controls it adjusts already exist.
      FontUtils.UpdateFont(this);

      // Replaces the resource-key placeholder captions with localized text.
      lblCDate.Text = ResourceUtils.GetString("ALLFORMS_LBLCDATE");
      lblCUser.Text = ResourceUtils.GetString("ALLFORMS_LBLCUSER");
      lblLMDate.Text = ResourceUtils.GetString("ALLFORMS_LBLLMDATE");
      lblLMUser.Text = ResourceUtils.GetString("ALLFORMS_LBLLMUSER");
    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      // Child components are released only on an explicit Dispose, not from a finalizer; the base
      // call runs either way.
      if (disposing)
      {
        if(components != null)
        {
          components.Dispose();
        }
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Every out value is set before the try block, so the wizard receives the title, images and
    /// navigation flags even when filling the fields throws.
    /// </summary>
    public override void Init(out string Title, out string TitleDesc, out string InformationText, out System.Drawing.Image WizardImage, out System.Drawing.Image PropertiesImage, out int StepIndex, out int StepCount, out bool EnableBack, out bool EnableNext)
    {  
      Title = ResourceUtils.GetString("ALLFORMS_TABMODIFIED");
      TitleDesc = ResourceUtils.GetString("ALLFORMS_TABMODIFIED");
      InformationText = "";
      WizardImage = picCaption.Image;
      PropertiesImage = picCaption.Image;
      // One step of one means a single page, with both Back and Next enabled.
      StepIndex = 1;
      StepCount = 1;
      EnableBack = true;
      EnableNext = true;
  
      try
      {
        // A missing Created record shows the unknown text for both user and date; the LastModified
        // block below follows the same rules.
        if (ItemDataList.Created != null)
        {
          txtCUser.Text = ItemDataList.Created.User.Name;
          // DateTime.MinValue marks an unset date. Any other value shows as short date, a space,
          // then long time, both in the current culture.
          if (ItemDataList.Created.Date != DateTime.MinValue)
          {
            txtCDate.Text = ItemDataList.Created.Date.ToShortDateString() + " " + ItemDataList.Created.Date.ToLongTimeString();
          }
          else
          {
            txtCDate.Text = ResourceUtils.GetString("ALLFORMS_DESC_UNKKNOWN");
          }
        }
        else
        { 
          txtCUser.Text = ResourceUtils.GetString("ALLFORMS_DESC_UNKKNOWN");
          txtCDate.Text = ResourceUtils.GetString("ALLFORMS_DESC_UNKKNOWN");
        }
        //modified
        if (ItemDataList.LastModified != null)
        {
          txtLMUser.Text = ItemDataList.LastModified.User.Name;
          if (ItemDataList.LastModified.Date != DateTime.MinValue)
          {
            txtLMDate.Text = ItemDataList.LastModified.Date.ToShortDateString() + " " + ItemDataList.LastModified.Date.ToLongTimeString();
          }
          else
          {
            txtLMDate.Text = ResourceUtils.GetString("ALLFORMS_DESC_UNKKNOWN");
          }
        }
        else
        { 
          txtLMUser.Text = ResourceUtils.GetString("ALLFORMS_DESC_UNKKNOWN");
          txtLMDate.Text = ResourceUtils.GetString("ALLFORMS_DESC_UNKKNOWN");
        }
      }
      catch (Exception x)
      {
        // Any error while filling the fields is shown in a modal dialog and swallowed, so Init
        // still returns; fields filled before the error keep their text.
        frmException f = new frmException(x);
        f.ShowDialog();
      }
    }

    /// <summary>
    /// Always valid: the page only displays data, and its text boxes are read-only.
    /// </summary>
    public override bool ValidateData(bool ShowMessages)
    {
      return true;
    }


    #region Component Designer generated code
    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ucStepModified));
      this.picCaption = new System.Windows.Forms.PictureBox();
      this.winPanel1 = new Xceed.Editors.WinPanel();
      this.txtLMUser = new Xceed.Editors.WinTextBox();
      this.lblLMUser = new System.Windows.Forms.Label();
      this.panel3 = new System.Windows.Forms.Panel();
      this.txtLMDate = new Xceed.Editors.WinTextBox();
      this.lblLMDate = new System.Windows.Forms.Label();
      this.panel2 = new System.Windows.Forms.Panel();
      this.txtCUser = new Xceed.Editors.WinTextBox();
      this.lblCUser = new System.Windows.Forms.Label();
      this.panel1 = new System.Windows.Forms.Panel();
      this.txtCDate = new Xceed.Editors.WinTextBox();
      this.lblCDate = new System.Windows.Forms.Label();
      this.winPanel1.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.txtLMUser)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.txtLMDate)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.txtCUser)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.txtCDate)).BeginInit();
      this.SuspendLayout();
      // 
      // picCaption
      // 
      this.picCaption.Image = ((System.Drawing.Image)(resources.GetObject("picCaption.Image")));
      this.picCaption.Location = new System.Drawing.Point(8, 196);
      this.picCaption.Name = "picCaption";
      this.picCaption.Size = new System.Drawing.Size(24, 20);
      this.picCaption.TabIndex = 6;
      this.picCaption.TabStop = false;
      this.picCaption.Visible = false;

      this.winPanel1.Controls.Add(this.txtLMUser);
      this.winPanel1.Controls.Add(this.lblLMUser);
      this.winPanel1.Controls.Add(this.panel3);
      this.winPanel1.Controls.Add(this.txtLMDate);
      this.winPanel1.Controls.Add(this.lblLMDate);
      this.winPanel1.Controls.Add(this.panel2);
      this.winPanel1.Controls.Add(this.txtCUser);
      this.winPanel1.Controls.Add(this.lblCUser);
      this.winPanel1.Controls.Add(this.panel1);
      this.winPanel1.Controls.Add(this.txtCDate);
      this.winPanel1.Controls.Add(this.lblCDate);

      this.winPanel1.Dock = System.Windows.Forms.DockStyle.Top;
      this.winPanel1.Location = new System.Drawing.Point(0, 0);
      this.winPanel1.Name = "winPanel1";
      this.winPanel1.Size = new System.Drawing.Size(464, 168);
      this.winPanel1.TabIndex = 60;
      this.winPanel1.UIStyle = Xceed.UI.UIStyle.Office2003;
      // 
      // txtLMUser
      // 
      this.txtLMUser.Controls.Add(this.txtLMUser.TextBoxArea);
      this.txtLMUser.Dock = System.Windows.Forms.DockStyle.Top;
      this.txtLMUser.DropDownButton = null;
      this.txtLMUser.Location = new System.Drawing.Point(0, 136);
      this.txtLMUser.Name = "txtLMUser";
      this.txtLMUser.Size = new System.Drawing.Size(464, 20);
      this.txtLMUser.TabIndex = 64;
      // 
      // txtLMUser.TextBoxArea
      // 
      this.txtLMUser.TextBoxArea.HideCaret = true;
      this.txtLMUser.TextBoxArea.Name = "";
      this.txtLMUser.TextBoxArea.ReadOnly = true;
      this.txtLMUser.TextBoxArea.SelectOnFocus = true;
      this.txtLMUser.TextBoxArea.TabIndex = 0;
      // 
      // lblLMUser
      // 
      this.lblLMUser.Dock = System.Windows.Forms.DockStyle.Top;
      this.lblLMUser.Location = new System.Drawing.Point(0, 120);
      this.lblLMUser.Name = "lblLMUser";
      this.lblLMUser.Size = new System.Drawing.Size(464, 16);
      this.lblLMUser.TabIndex = 63;
      this.lblLMUser.Text = "ALLFORMS_LBLLMUSER";
      //
      // panel3
      // 
      this.panel3.Dock = System.Windows.Forms.DockStyle.Top;
      this.panel3.Location = new System.Drawing.Point(0, 116);
      this.panel3.Name = "panel3";
      this.panel3.Size = new System.Drawing.Size(464, 4);
      this.panel3.TabIndex = 62;

      this.txtLMDate.Controls.Add(this.txtLMDate.TextBoxArea);
      this.txtLMDate.Dock = System.Windows.Forms.DockStyle.Top;
      this.txtLMDate.DropDownButton = null;
      this.txtLMDate.Location = new System.Drawing.Point(0, 96);
      this.txtLMDate.Name = "txtLMDate";
      this.txtLMDate.Size = new System.Drawing.Size(464, 20);
      this.txtLMDate.TabIndex = 61;
      // 
      // txtLMDate.TextBoxArea
      // 
      this.txtLMDate.TextBoxArea.HideCaret = true;
      this.txtLMDate.TextBoxArea.Name = "";
      this.txtLMDate.TextBoxArea.ReadOnly = true;
      this.txtLMDate.TextBoxArea.SelectOnFocus = true;
      this.txtLMDate.TextBoxArea.TabIndex = 0;
      // 
      // lblLMDate
      // 
      this.lblLMDate.Dock = System.Windows.Forms.DockStyle.Top;
      this.lblLMDate.Location = new System.Drawing.Point(0, 80);
      this.lblLMDate.Name = "lblLMDate";
      this.lblLMDate.Size = new System.Drawing.Size(464, 16);
      this.lblLMDate.TabIndex = 60;
      this.lblLMDate.Text = "ALLFORMS_LBLLMDATE";
      // 
      // panel2
      // 
      this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
      this.panel2.Location = new System.Drawing.Point(0, 76);
      this.panel2.Name = "panel2";
      this.panel2.Size = new System.Drawing.Size(464, 4);
      this.panel2.TabIndex = 59;

      this.txtCUser.Controls.Add(this.txtCUser.TextBoxArea);
      this.txtCUser.Dock = System.Windows.Forms.DockStyle.Top;
      this.txtCUser.DropDownButton = null;
      this.txtCUser.Location = new System.Drawing.Point(0, 56);
      this.txtCUser.Name = "txtCUser";
      this.txtCUser.Size = new System.Drawing.Size(464, 20);
      this.txtCUser.TabIndex = 58;
      // 
      // txtCUser.TextBoxArea
      // 
      this.txtCUser.TextBoxArea.HideCaret = true;
      this.txtCUser.TextBoxArea.Name = "";
      this.txtCUser.TextBoxArea.ReadOnly = true;
      this.txtCUser.TextBoxArea.SelectOnFocus = true;
      this.txtCUser.TextBoxArea.TabIndex = 0;
      // 
      // lblCUser
      // 
      this.lblCUser.Dock = System.Windows.Forms.DockStyle.Top;
      this.lblCUser.Location = new System.Drawing.Point(0, 40);
      this.lblCUser.Name = "lblCUser";
      this.lblCUser.Size = new System.Drawing.Size(464, 16);
      this.lblCUser.TabIndex = 57;
      this.lblCUser.Text = "ALLFORMS_LBLCUSER";
      //
      // panel1
      // 
      this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
      this.panel1.Location = new System.Drawing.Point(0, 36);
      this.panel1.Name = "panel1";
      this.panel1.Size = new System.Drawing.Size(464, 4);
      this.panel1.TabIndex = 56;

      this.txtCDate.Controls.Add(this.txtCDate.TextBoxArea);
      this.txtCDate.Dock = System.Windows.Forms.DockStyle.Top;
      this.txtCDate.DropDownButton = null;
      this.txtCDate.Location = new System.Drawing.Point(0, 16);
      this.txtCDate.Name = "txtCDate";
      this.txtCDate.Size = new System.Drawing.Size(464, 20);
      this.txtCDate.TabIndex = 55;
      // 
      // txtCDate.TextBoxArea
      // 
      this.txtCDate.TextBoxArea.HideCaret = true;
      this.txtCDate.TextBoxArea.Name = "";
      this.txtCDate.TextBoxArea.ReadOnly = true;
      this.txtCDate.TextBoxArea.SelectOnFocus = true;
      this.txtCDate.TextBoxArea.TabIndex = 0;
      // 
      // lblCDate
      // 
      this.lblCDate.Dock = System.Windows.Forms.DockStyle.Top;
      this.lblCDate.Location = new System.Drawing.Point(0, 0);
      this.lblCDate.Name = "lblCDate";
      this.lblCDate.Size = new System.Drawing.Size(464, 16);
      this.lblCDate.TabIndex = 54;
      this.lblCDate.Text = "ALLFORMS_LBLCDATE";
      //
      // ucStepModified
      //
      this.BackColor = System.Drawing.SystemColors.Window;
      this.Controls.Add(this.winPanel1);
      this.Controls.Add(this.picCaption);
      this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
      this.Name = "ucStepModified";
      this.Size = new System.Drawing.Size(464, 236);
      this.winPanel1.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.txtLMUser)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.txtLMDate)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.txtCUser)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.txtCDate)).EndInit();
      this.ResumeLayout(false);
    }
    #endregion

  }
}
