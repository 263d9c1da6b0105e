using System;
using System.Drawing;
using System.Resources;
using System.ComponentModel;
using System.Windows.Forms;
using Xceed.UI;
using Xceed.Editors;
using QuariTo.AlbeNix.Email.Resources;

namespace QuariTo.AlbeNix.Email.Admin.Common
{
  /// <summary>
  /// UI for SMTP failed event.
  /// </summary>
  public class ucStep_SMTP_Faill : ucBaseWizard
  {
    private System.Windows.Forms.PictureBox picCaption;
    private System.Windows.Forms.Label lblCategory;
    private Xceed.Editors.WinTextBox txtCategory;
    private Xceed.Editors.WinButton btnCategory;
    private System.ComponentModel.Container components = null;

    /// <summary>
    /// Creates a new ucStep_SMTP_Faill instance.
    /// </summary>
    public ucStep_SMTP_Faill()
    {
      try
      {
        // required for design support 
        InitializeComponent();
        QuariTo.AlbeNix.Email.Resources.FontUtils.UpdateFont(this);

        // restore the current form size to be able to set back the visibilty of the controls
        LayoutUtils.LoadControlSize(System.Reflection.Assembly.GetExecutingAssembly(), this);

        this.lblCategory.Text = ResourceUtils.GetString("PP4_CATEGORIES_STEP_CATEGORY_LBLCATEGORY");
        this.btnCategory.Text = ResourceUtils.GetString("BTN_BROWSE");
      }
      catch (Exception ex)
      {
        new frmException(ex).ShowDialog();
      }
    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      try
      {
        if (disposing)
        {
          // The size saved here is what the constructor's LoadControlSize restores.
          LayoutUtils.SaveControlSize(System.Reflection.Assembly.GetExecutingAssembly(), this);
          if (components != null)
            components.Dispose();
        }
        base.Dispose(disposing);
      }
      catch (Exception ex)
      {
        new frmException(ex).ShowDialog();
      }
    }

    /// <summary>
    /// Initialize all variables required.
    /// </summary>
    /// <param name="Title">Title to use.</param>
    /// <param name="TitleDesc">Title description to use.</param>
    /// <param name="InformationText">Information text to use.</param>
    /// <param name="WizardImage">Image to use for wizard pages.</param>
    /// <param name="PropertiesImage">Image to use for properties pages.</param>
    /// <param name="StepIndex">Current step in wizard.</param>
    /// <param name="StepCount">Number of steps the wizard has.</param>
    /// <param name="EnableBack">Enable "Back" button (true) or disable (false).</param>
    /// <param name="EnableNext">Enable "Next" button (true) or disable (false).</param>
    public override void Init(out string Title, out string TitleDesc, out string InformationText, out Image WizardImage, out Image PropertiesImage, out int StepIndex, out int StepCount, out bool EnableBack, out bool EnableNext)
    {
      // This is a single-step page, so index and count are both 1.
      StepIndex = 1;
      StepCount = 1;

      // The titles describe a failed connection to the sender's mail server, not a missing MX
      // record.
      Title = ResourceUtils.GetString("PP4_ANTISPAM_WIZARD_SENDERCALLOUT_STEP_TITLENOCONN");
      TitleDesc = ResourceUtils.GetString("PP4_ANTISPAM_WIZARD_SENDERCALLOUT_STEP_TITLEDESCNOCONN");
      InformationText = "";
      WizardImage = this.picCaption.Image;
      PropertiesImage = this.picCaption.Image;

      EnableBack = true;
      EnableNext = true;

      try
      {
        // The setting data is read as ISenderConnection here, where the MX page uses IMxLookup.
        // Only a stored id leads to a lookup, and with none the Tag stays null so validation
        // blocks the page.
        if (((ItemDataList.Object as Email.Data.Common.ISetting).Data as Email.Data.Common.ISenderConnection).GenericActionId.HasValue)
        {
          using (Email.Data.Common.TableGenericAction actions = new QuariTo.AlbeNix.Email.Data.Common.TableGenericAction(Installation, Installation.AlbeNixComputer.Pipes.Configuration))
          {
            // The Tag keeps the whole IGenericAction. Validation and saving both depend on it, and
            // the text box only mirrors its Name.
            this.txtCategory.Tag = actions.GetGenericActionByID(((ItemDataList.Object as Email.Data.Common.ISetting).Data as Email.Data.Common.ISenderConnection).GenericActionId.Value);
            // An id that matches no action leaves the Tag null, the same as having no category.
            if (this.txtCategory.Tag != null)
              this.txtCategory.Text = (this.txtCategory.Tag as Email.Data.Common.IGenericAction).Name;
          }
        }
      }
      catch (Exception ex)
      {
        new frmException(ex).ShowDialog();
      }
    }

    /// <summary>
    /// Validate all values in the wizard.
    /// </summary>
    /// <param name="ShowMessages">Show a message dialog if the validation fails.</param>
    /// <returns>True if validation succeeded, otherwise false.</returns>
    public override bool ValidateData(bool ShowMessages)
    {
      try
      {
        // Only the presence of a category is checked. If the check throws, the method still
        // returns true.
        if (this.txtCategory.Tag == null)
        {
          if (ShowMessages) MessageBox.Show(FindForm(), ResourceUtils.GetString("PP4_CATEGORIES_STEP_CATEGORY_VALIDATION_NOCATEGORYSPECIFIED"), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
          return false;
        }
      }
      catch (Exception ex)
      {
        new frmException(ex).ShowDialog();
      }
      return true;
    }

    /// <summary>
    /// Set the properties the wizard knows about, to the correct values in the interface.
    /// </summary>
    /// <param name="Item">Object of type ItemDataList in the wizard.</param>
    /// <returns>True if the items were set.</returns>
    public override bool LoadPropertyData(object Item)
    {
      try
      {
        ItemDataList.Object = Item;
        // The loaded item must be stored before Init, because Init reads ItemDataList.Object.
        ItemDataList.LastModified = (ItemDataList.Object as Email.Data.Common.ISetting).LastModified;
      }
      catch (Exception ex)
      {
        new frmException(ex).ShowDialog();
      }
      return true;
    }

    /// <summary>
    /// Save the properties the wizard knows about, from the interface.
    /// </summary>
    /// <returns>True if the properties were saved.</returns>
    public override bool SavePropertyData()
    {
      try
      {
        // show progress
        using (ProgressForm progress = new ProgressForm(FindForm(), ResourceUtils.GetString("PROGRESSFORM_DEFAULT_SAVING"), false))
        {
          using (Email.Data.Common.TableSettings tableSetting = new Email.Data.Common.TableSettings(base.Installation, Installation.AlbeNixComputer.Pipes.Configuration))
          {
            Email.Data.Common.ISetting item = (Email.Data.Common.ISetting)ItemDataList.Object;

            (item.Data as Email.Data.Common.ISenderConnection).GenericActionId = (this.txtCategory.Tag as Email.Data.Common.IGenericAction).Id;
            // UpdateSetting returns null on a failed write. The progress form is hidden so the
            // error message stays visible.
            if (tableSetting.UpdateSetting(Installation.User, item.Type, item.Name, item.Version, item.Data) == null)
            {
              progress.Hide();
              // The default text applies only when the resource key has no value.
              MessageBox.Show(FindForm(), ResourceUtils.GetString("ALLFORMS_ERR_DB_WRITING", "Failed to write SMTP callout entry"), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
              return false;
            }
          }
        }
      }
      catch (Exception ex)
      {
        new frmException(ex).ShowDialog();
        return false;
      }
      return true;
    }

    #region Buttons

    private void btnCategory_Click(object sender, EventArgs e)
    {
      using (frmSelectSpamCategory frmSelSpamCat = new frmSelectSpamCategory(base.Installation))
      {
        Cursor = Cursors.WaitCursor;
        // The current selection is passed in so the dialog can show it. The wait cursor lasts
        // while the list loads.
        frmSelSpamCat.FillList((Email.Data.Common.IGenericAction)this.txtCategory.Tag);
        Cursor = Cursors.Default;

        // The field is updated only when the dialog closes with OK.
        if (frmSelSpamCat.ShowDialog(this) == DialogResult.OK)
        {
          txtCategory.Text = frmSelSpamCat.SelectedAction.Name;
          txtCategory.Tag = frmSelSpamCat.SelectedAction;
        }
      }
    }

    #endregion

    #region Component Designer generated code
    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucStep_SMTP_Faill));
      this.picCaption = new System.Windows.Forms.PictureBox();
      this.lblCategory = new System.Windows.Forms.Label();
      this.txtCategory = new Xceed.Editors.WinTextBox();
      this.btnCategory = new Xceed.Editors.WinButton();
      ((System.ComponentModel.ISupportInitialize)(this.picCaption)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.txtCategory)).BeginInit();
      this.txtCategory.SuspendLayout();
      base.SuspendLayout();
      // 
      // picCaption
      // 
      this.picCaption.Image = ((System.Drawing.Image)(resources.GetObject("picCaption.Image")));
      this.picCaption.Location = new System.Drawing.Point(12, 256);
      this.picCaption.Name = "picCaption";
      this.picCaption.Size = new System.Drawing.Size(24, 20);
      this.picCaption.TabIndex = 6;
      this.picCaption.TabStop = false;
      this.picCaption.Visible = false;
      // 
      // lblCategory
      // 
      this.lblCategory.Dock = System.Windows.Forms.DockStyle.Top;
      this.lblCategory.Location = new System.Drawing.Point(0, 0);
      this.lblCategory.Name = "lblCategory";
      this.lblCategory.Size = new System.Drawing.Size(464, 16);
      this.lblCategory.TabIndex = 10;
      this.lblCategory.Text = "specify category:";
      // 
      // txtCategory
      // 
      this.txtCategory.Controls.Add(this.btnCategory);
      this.txtCategory.Dock = System.Windows.Forms.DockStyle.Top;
      this.txtCategory.DropDownButton = null;
      this.txtCategory.Location = new System.Drawing.Point(0, 16);
      this.txtCategory.Name = "txtCategory";
      this.txtCategory.Size = new System.Drawing.Size(464, 20);
      this.txtCategory.TabIndex = 11;
      // 
      // txtCategory.TextBoxArea
      // 
      this.txtCategory.TextBoxArea.Name = "";
      this.txtCategory.TextBoxArea.ReadOnly = true;
      this.txtCategory.TextBoxArea.TabIndex = 0;
      this.txtCategory.TextBoxArea.TabStop = false;
      this.txtCategory.UIStyle = Xceed.UI.UIStyle.System;
      // 
      // btnCategory
      // 
      this.btnCategory.Dock = System.Windows.Forms.DockStyle.Right;
      this.btnCategory.Location = new System.Drawing.Point(438, 0);
      this.btnCategory.Name = "btnCategory";
      this.btnCategory.Size = new System.Drawing.Size(24, 18);
      this.btnCategory.TabIndex = 1;
      this.btnCategory.Text = "...";
      this.btnCategory.Click += new System.EventHandler(this.btnCategory_Click);
      // 
      // ucStep_SMTP_Faill
      // 
      this.BackColor = System.Drawing.SystemColors.Window;
      this.Controls.Add(this.txtCategory);
      this.Controls.Add(this.lblCategory);
      this.Controls.Add(this.picCaption);
      this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
      this.Name = "ucStep_SMTP_Faill";
      this.Size = new System.Drawing.Size(464, 296);
      ((System.ComponentModel.ISupportInitialize)(this.picCaption)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.txtCategory)).EndInit();
      this.txtCategory.ResumeLayout(false);
      base.ResumeLayout(false);
    }
    #endregion
  }
}
