using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Reflection;
using System.Windows.Forms;

using Xceed.SmartUI;
using Xceed.UI;
using Xceed.Grid;

using Xceed.SmartUI.Controls;
using Xceed.SmartUI.Controls.TreeView;

using Xceed.Editors;

using QuariTo.Data.Common;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Resources;
using QuariTo.AlbeNix.Email.Admin.Common;

namespace QuariTo.AlbeNix.Email.Admin.Common
{
    /// <summary>
    /// Wizard and property page that picks the generic action applied when an SPF check hard-fails,
    /// storing the chosen IGenericAction in txtCategory.Tag so the text box only shows its name.
    /// </summary>
    public class ucStep_SPF_HFail : ucBaseWizard
    {
        #region Controls
        private System.Windows.Forms.PictureBox picCaption;
        private System.Windows.Forms.Label lblCategory;
        private Xceed.Editors.WinTextBox txtCategory;
        private Xceed.Editors.WinButton btnCategory;
        private System.ComponentModel.Container components = null;

        #endregion Controls

#region Constructor/Destructor
        public ucStep_SPF_HFail()
        {
            try
            {
                // Font and saved layout size are applied after InitializeComponent, because they
                // act on the controls it creates.
                InitializeComponent();

                FontUtils.UpdateFont(this);
                LayoutUtils.LoadControlSize(Assembly.GetExecutingAssembly(), this);

                lblCategory.Text = ResourceUtils.GetString("PP4_CATEGORIES_STEP_CATEGORY_LBLCATEGORY");

                this.btnCategory.Text = ResourceUtils.GetString("BTN_BROWSE");
            }
            catch (Exception exc)
            {
                frmException fe = new frmException(exc);
                fe.ShowDialog();
            }
        }

        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing)
                {
                    // Saves the current size before the components are disposed so the next
                    // instance can restore it in the constructor.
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
                frmException fe = new frmException(exc);
                fe.ShowDialog();
            }
        }
#endregion Constructor/Destructor

#region Properties
#endregion Properties

#region ucBaseWizard
        public override void Init(out string Title, out string TitleDesc, out string InformationText,
                        out Image WizardImage, out Image PropertiesImage,
                        out int StepIndex, out int StepCount,
                        out bool EnableBack, out bool EnableNext)
        {
            Title = ResourceUtils.GetString("PP4_ANTISPAM_WIZARD_SPF_STEP_TITLESPFHARDFAIL");
            TitleDesc = ResourceUtils.GetString("PP4_ANTISPAM_WIZARD_SPF_STEP_TITLEDESCSPFHARDFAIL");
            InformationText = ResourceUtils.GetString("PP4_ANTISPAM_WIZARD_SPF_STEP_HARDSPFINFORMATION");

            // picCaption is hidden and only serves as the source of the wizard and properties
            // images.
            WizardImage = this.picCaption.Image;
            PropertiesImage = picCaption.Image;

            // This page reports itself as step 1 of 1 in its own sequence.
            StepIndex = 1;
            StepCount = 1;

            EnableBack = true;
            EnableNext = true;

            try
            {
                // Assumes LoadPropertyData has already set ItemDataList.Object to an ISetting
                // whose Data is an ISPF; otherwise the cast yields null and the exception is shown
                // in the dialog.
                ISPF spf = (ItemDataList.Object as ISetting).Data as ISPF;
                // A null id means no hard-fail action is set yet, so the text box stays empty and
                // Tag stays null.
                if (spf.HardFailGenericActionId != null)
                {
                    using (TableGenericAction tbl = new TableGenericAction(Installation, Installation.AlbeNixComputer.Pipes.Configuration))
                    {
                       // Tag holds the full action object, not just its id; SavePropertyData reads
                       // Id back from it.
                       this.txtCategory.Tag = tbl.GetGenericActionByID((int)spf.HardFailGenericActionId); 
                       // The lookup may return null, for example when the stored id no longer
                       // matches an action; the text is then left blank.
                       if(this.txtCategory.Tag!= null)
                       {
                           this.txtCategory.Text = (txtCategory.Tag as IGenericAction).Name;
                       }     
                    }
                }
            }
            catch (Exception exc)
            {
                frmException fe = new frmException(exc);
                fe.ShowDialog();
            }
        }

        public override bool ValidateData(bool ShowMessages)
        {
            try
            {
                // A null Tag means no action has been chosen, which blocks the step. ShowMessages
                // false allows a silent check.
                if (txtCategory.Tag == null)
                {
                    if (ShowMessages == true)
                    {
                        MessageBox.Show(this.FindForm(), ResourceUtils.GetString("PP4_CATEGORIES_STEP_CATEGORY_VALIDATION_NOCATEGORYSPECIFIED"), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }

                    return false;
                }
            }
            catch (Exception exc)
            {
                frmException fe = new frmException(exc);
                fe.ShowDialog();
            }

            return true;
        }

        public override bool LoadPropertyData(object Item)
        {
            try
            {
                ItemDataList.Object = Item;
                // Keeps the setting's LastModified so the modified page in the same sequence can
                // show it.
                ItemDataList.LastModified = (ItemDataList.Object as QuariTo.AlbeNix.Email.Data.Common.ISetting).LastModified;
            }
            catch (Exception exc)
            {
                frmException fe = new frmException(exc);
                fe.ShowDialog();
            }

            return true;
        }

        public override bool SavePropertyData()
        {
            try
            {
                using (ProgressForm pf = new ProgressForm(this.FindForm(), ResourceUtils.GetString("PROGRESSFORM_DEFAULT_SAVING"), false))
                {
                    using (TableSettings table = new TableSettings(Installation, Installation.AlbeNixComputer.Pipes.Configuration))
                    {
                        ISetting setting = ItemDataList.Object as ISetting;
                       
                        (setting.Data as ISPF).HardFailGenericActionId = (txtCategory.Tag as IGenericAction).Id;  

                        // A null result from UpdateSetting is treated as a failed write.
                        if (table.UpdateSetting(Installation.User, setting.Type, setting.Name, setting.Version, setting.Data) == null)
                        {
                            // The progress form is hidden first so the error box is not covered by
                            // it.
                            pf.Hide();
                            MessageBox.Show(this.FindForm(), ResourceUtils.GetString("ALLFORMS_ERR_DB_WRITING","Failed to write SPF entry"), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            return false;
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                frmException fe = new frmException(exc);
                fe.ShowDialog();
                return false;
            }

            return true;
        }

        #endregion ucBaseWizard

#region Events
        private void btnCategory_Click(object sender, System.EventArgs e)
        {
            using (frmSelectSpamCategory dlg = new frmSelectSpamCategory(this.Installation))
            {
                this.Cursor = Cursors.WaitCursor;
                // The current selection is passed in so the dialog can start with it; the wait
                // cursor covers filling the list.
                dlg.FillList(txtCategory.Tag as IGenericAction);
                this.Cursor = Cursors.Default;

                if (dlg.ShowDialog(this) == DialogResult.OK)
                {         
                        // Text and Tag are changed only on OK, so cancelling keeps the earlier
                        // choice.
                        this.txtCategory.Text = dlg.SelectedAction.Name;
                        this.txtCategory.Tag = dlg.SelectedAction;
                }
            }
        }
        #endregion Events

        #region Designer Generated Code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucStep_SPF_HFail));
            this.picCaption = new System.Windows.Forms.PictureBox();
            this.lblCategory = new System.Windows.Forms.Label();
            this.txtCategory = new Xceed.Editors.WinTextBox();
            this.btnCategory = new Xceed.Editors.WinButton();
            ((System.ComponentModel.ISupportInitialize)(this.picCaption)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCategory)).BeginInit();
            this.txtCategory.SuspendLayout();
            this.SuspendLayout();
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
            // winTextBoxArea1
            // 
            this.txtCategory.TextBoxArea.Name = "";
            this.txtCategory.TextBoxArea.ReadOnly = true;
            this.txtCategory.TextBoxArea.TabIndex = 0;
            this.txtCategory.TextBoxArea.TabStop = false;
            this.txtCategory.UIStyle = Xceed.UI.UIStyle.Standard;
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
            // ucStep_SPF_HFail
            // 
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.txtCategory);
            this.Controls.Add(this.lblCategory);
            this.Controls.Add(this.picCaption);
            this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "ucStep_SPF_HFail";
            this.Size = new System.Drawing.Size(464, 296);
            ((System.ComponentModel.ISupportInitialize)(this.picCaption)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCategory)).EndInit();
            this.txtCategory.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion Designer Generated Code


    }
}
