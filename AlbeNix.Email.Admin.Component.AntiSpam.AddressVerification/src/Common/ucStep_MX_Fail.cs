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
  /// UI for MX lookup failed event.
  /// </summary>
  public class ucStep_MX_Fail : ucBaseWizard
  {
    private System.Windows.Forms.PictureBox picCaption;
    private System.Windows.Forms.Label lblCategory;
    private Xceed.Editors.WinTextBox txtCategory;
    private Xceed.Editors.WinButton btnCategory;
    private System.ComponentModel.Container components = null;

    /// <summary>
    /// Creates a new ucStep_MX_Fail instance.
    /// </summary>
    public ucStep_MX_Fail()
    {
      try
      {
        // required for design support 
        InitializeComponent();
        QuariTo.AlbeNix.Email.Resources.FontUtils.UpdateFont(this);

        // restore the current form size to be able to set back the visibilty of the controls
        LayoutUtils.LoadControlSize(System.Reflection.Assembly.GetExecutingAssembly(), this);

        // The label and browse button text come from the resource strings, replacing the designer
        // text "specify category:" and "...".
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
          // The control size is saved before the components go away, and the constructor restores
          // it on the next open.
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
      // This page is a one-step wizard of its own, so index and count are both 1.
      StepIndex = 1;
      StepCount = 1;

      Title = ResourceUtils.GetString("PP4_ANTISPAM_WIZARD_SENDERCALLOUT_STEP_TITLENOMXRECORD");
      TitleDesc = ResourceUtils.GetString("PP4_ANTISPAM_WIZARD_SENDERCALLOUT_STEP_TITLEDESCNOMXRECORD");
      InformationText = "";
      // The hidden picCaption only carries the header image for both wizard and properties mode.
      WizardImage = this.picCaption.Image;
      PropertiesImage = this.picCaption.Image;

      EnableBack = true;
      EnableNext = true;

      try
      {
        // Only a stored action id triggers a lookup. With no id, the Tag stays null and
        // ValidateData rejects the page until a category is browsed.
        if (((ItemDataList.Object as Email.Data.Common.ISetting).Data as Email.Data.Common.IMxLookup).GenericActionId.HasValue)
        {
          using (Email.Data.Common.TableGenericAction actions = new QuariTo.AlbeNix.Email.Data.Common.TableGenericAction(Installation, Installation.AlbeNixComputer.Pipes.Configuration))
          {
            // The Tag holds the selected IGenericAction object, not its id. ValidateData and
            // SavePropertyData read it from there, and the text box shows only the name.
            this.txtCategory.Tag = actions.GetGenericActionByID(((ItemDataList.Object as Email.Data.Common.ISetting).Data as Email.Data.Common.IMxLookup).GenericActionId.Value);
            // An id with no matching action leaves the Tag null, so the page behaves as if nothing
            // was chosen.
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
        // A missing category is the only rule checked. An exception here falls through to return
        // true.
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
        // LastModified is kept from the loaded setting. Init later reads the same object through
        // ItemDataList.Object, so this must run first.
        ItemDataList.LastModified = (ItemDataList.Object as Email.Data.Common.ISetting).LastModified;
      }
      catch (Exception ex)
      {
        new frmException(ex).ShowDialog();
      }
      // This returns true even when the cast or assignment above threw.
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

            (item.Data as Email.Data.Common.IMxLookup).GenericActionId = (this.txtCategory.Tag as Email.Data.Common.IGenericAction).Id;
            // A null result from UpdateSetting means the write failed. The progress form is hidden
            // first so the error box is not covered by it.
            if (tableSetting.UpdateSetting(Installation.User, item.Type, item.Name, item.Version, item.Data) == null)
            {
              progress.Hide();
              // The second argument is the text used when the resource key cannot be resolved.
              MessageBox.Show(FindForm(), ResourceUtils.GetString("ALLFORMS_ERR_DB_WRITING", "Failed to write MX entry"), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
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
        // The current Tag is passed so the list can start on the category already chosen. The wait
        // cursor covers the time spent filling the list.
        frmSelSpamCat.FillList((Email.Data.Common.IGenericAction)this.txtCategory.Tag);
        Cursor = Cursors.Default;

        // Text and Tag change only on OK, so cancelling keeps the earlier choice.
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
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucStep_MX_Fail));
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
      // ucStep_MX_Fail
      // 
      this.BackColor = System.Drawing.SystemColors.Window;
      this.Controls.Add(this.txtCategory);
      this.Controls.Add(this.lblCategory);
      this.Controls.Add(this.picCaption);
      this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
      this.Name = "ucStep_MX_Fail";
      this.Size = new System.Drawing.Size(464, 296);
      ((System.ComponentModel.ISupportInitialize)(this.picCaption)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.txtCategory)).EndInit();
      this.txtCategory.ResumeLayout(false);
      base.ResumeLayout(false);
    }
    #endregion
  }
}
