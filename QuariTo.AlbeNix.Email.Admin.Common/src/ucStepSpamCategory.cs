/*
 * Wizard page for choosing a spam category through a browse dialog, shown in a read-only text box.
 * The chosen IGenericAction lives in the text box's Tag and is exchanged with other steps through
 * ItemDataList.AdditionalObjects["GENERIC_ACTION"]. LoadPropertyData copies it into the Tag, and
 * ValidateData writes it back and refuses to continue while it is null. A second constructor sets
 * override fields and the icon. The control's size is restored from saved layout when it is built
 * and saved again when it is disposed.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Xceed.Grid;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Resources;
using System.Windows.Forms;
using System.Reflection;
using System.Drawing;

namespace QuariTo.AlbeNix.Email.Admin.Common
{
    public class ucStepSpamCategory : ucBaseWizard
    {
        private System.Windows.Forms.PictureBox picCaption;
        private System.Windows.Forms.Label lblCategory;
        /// <summary>
        /// Tag holds the selected IGenericAction; its text area is read-only, so the browse button
        /// is the only way to change the selection.
        /// </summary>
        private Xceed.Editors.WinTextBox txtCategory;
        private Xceed.Editors.WinButton btnCategory;

        private System.ComponentModel.Container components = null;

        public ucStepSpamCategory()
        {
            try
            {
                this.InitializeComponent();

                FontUtils.UpdateFont(this);

                // Restores the persisted size, paired with SaveControlSize in Dispose.
                LayoutUtils.LoadControlSize(System.Reflection.Assembly.GetExecutingAssembly(), this);


                lblCategory.Text = ResourceUtils.GetString("PP4_CATEGORIES_STEP_CATEGORY_LBLCATEGORY");
                btnCategory.Text = ResourceUtils.GetString("BTN_BROWSE");

            }
            catch (Exception ex)
            {
                frmException frmException = new frmException(ex);
                frmException.ShowDialog();
            }
        }
        /// <summary>
        /// The given icon replaces the designer image, so Init hands it out as both the wizard and
        /// the properties image.
        /// </summary>
        public ucStepSpamCategory(string OverrideTitle, string OverrideTitleDesc, Image OverrideIcon, string OverrrideInformationText)
        {
            try
            {
                this.InitializeComponent();

                FontUtils.UpdateFont(this);

                this.OverrideTitle = OverrideTitle;
                this.OverrideTitleDesc = OverrideTitleDesc;
                this.picCaption.Image = OverrideIcon;
                this.OverrrideInformationText = OverrrideInformationText;

                LayoutUtils.LoadControlSize(System.Reflection.Assembly.GetExecutingAssembly(), this);

                lblCategory.Text = ResourceUtils.GetString("PP4_CATEGORIES_STEP_CATEGORY_LBLCATEGORY");
                btnCategory.Text = ResourceUtils.GetString("BTN_BROWSE");
            }
            catch (Exception ex)
            {
                frmException frmException = new frmException(ex);
                frmException.ShowDialog();
            }
        }

        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing)
                {
                    // Size is saved only on an explicit dispose and before child components are
                    // released.
                    LayoutUtils.SaveControlSize(System.Reflection.Assembly.GetExecutingAssembly(), this);

                    if (components != null)
                    {
                        components.Dispose();
                    }
                }
                base.Dispose(disposing);
            }
            catch (Exception ex)
            {
                frmException frmException = new frmException(ex);
                frmException.ShowDialog();
            }
        }

        /// <summary>
        /// A single-step page (step 1 of 1) with both Back and Next enabled. Title and description
        /// always come from resources, and only InformationText uses the override field.
        /// </summary>
        public override void Init(out string Title, out string TitleDesc, out string InformationText, out Image WizardImage, out Image PropertiesImage, out int StepIndex, out int StepCount, out bool EnableBack, out bool EnableNext)
        {
            StepIndex = 1;
            StepCount = 1;
            Title = ResourceUtils.GetString("PP4_CATEGORIES_STEP_CATEGORY_TITLE");
            TitleDesc = ResourceUtils.GetString("PP4_CATEGORIES_STEP_CATEGORY_TITLEDESC");
            InformationText = OverrrideInformationText;
            WizardImage = picCaption.Image;
            PropertiesImage = picCaption.Image;
            EnableBack = true;
            EnableNext = true;
        }

        public override bool ValidateData(bool ShowMessages)
        {
            try
            {
                // The Tag is written back before the null check, so the shared list holds the
                // current selection, even an empty one, whether or not validation passes.
                this.ItemDataList.AdditionalObjects["GENERIC_ACTION"] = this.txtCategory.Tag;

                if (this.txtCategory.Tag == null)
                {
                    // The message appears only when ShowMessages is set, but the step is refused
                    // either way.
                    if (ShowMessages)
                    {
                        MessageBox.Show(this.FindForm(), ResourceUtils.GetString("PP4_CATEGORIES_STEP_CATEGORY_VALIDATION_NOCATEGORYSPECIFIED"), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    }
                    return false;
                }

            }
            catch (Exception ex)
            {
                frmException frmException = new frmException(ex);
                frmException.ShowDialog();
            }

            // Reached when a category is set, or after an exception has been shown in the dialog.
            return true;
        }

        public override bool LoadPropertyData(object Item)
        {
            try
            {
                // A non-null stored value must be an IGenericAction; otherwise the cast below
                // throws and the error is shown in the dialog.
                this.txtCategory.Tag = this.ItemDataList.AdditionalObjects["GENERIC_ACTION"];
                if (this.txtCategory.Tag != null)
                {
                    this.txtCategory.Text = ((IGenericAction)this.txtCategory.Tag).Name;
                }

            }
            catch (Exception ex)
            {
                frmException frmException = new frmException(ex);
                frmException.ShowDialog();
            }

            return true;
        }

        private void btnCategory_Click(object sender, System.EventArgs e)
        {
            using (frmSelectSpamCategory frm = new frmSelectSpamCategory(this.Installation))
            {
                // The wait cursor covers only the list fill and is reset before the modal dialog
                // opens.
                this.Cursor = Cursors.WaitCursor;

                // The current selection, possibly null, is passed to the dialog's list fill.
                frm.FillList((IGenericAction)this.txtCategory.Tag);

                this.Cursor = Cursors.Default;

                // Only OK updates the text and Tag; cancelling keeps the previous selection.
                if (frm.ShowDialog(this) == DialogResult.OK)
                {
                    this.txtCategory.Text = frm.SelectedAction.Name;
                    this.txtCategory.Tag = frm.SelectedAction;
                }
            }
        }

        #region Component Designer generated code
        
        /// <summary>
        ///required method for Designer support - do not modify 
        ///the contents of this method with the code editor
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucStepSpamCategory));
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
            this.txtCategory.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.btnCategory});
            this.txtCategory.Dock = System.Windows.Forms.DockStyle.Top;
            this.txtCategory.DropDownButton = null;
            this.txtCategory.Location = new System.Drawing.Point(0, 16);
            this.txtCategory.Name = "txtCategory";
            // 
            // txtCategory.TextBoxArea
            // 
            this.txtCategory.TextBoxArea.Name = "";
            this.txtCategory.TextBoxArea.ReadOnly = true;
            this.txtCategory.TextBoxArea.TabIndex = 0;
            this.txtCategory.TextBoxArea.TabStop = false;
            this.txtCategory.Size = new System.Drawing.Size(464, 20);
            this.txtCategory.TabIndex = 11;
            this.txtCategory.UIStyle = Xceed.UI.UIStyle.Office2003;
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
            // ucStepSpamCategory
            // 
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.txtCategory);
            this.Controls.Add(this.lblCategory);
            this.Controls.Add(this.picCaption);
            this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.Name = "ucStepSpamCategory";
            this.Size = new System.Drawing.Size(464, 296);
            ((System.ComponentModel.ISupportInitialize)(this.picCaption)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCategory)).EndInit();
            this.txtCategory.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
