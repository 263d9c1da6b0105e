/*
 * Provides a wizard or property page where the administrator picks the generic action applied to
 * infected messages and stores that choice on the remote antivirus instance. The chosen
 * IGenericAction object is kept in txtCategory.Tag, and its name is shown in the read-only text
 * box. The browse button and LoadPropertyData both set the Tag and the text together. ValidateData
 * rejects a page whose Tag is still null, and SavePropertyData writes the Tag's Id back to the
 * instance. Exceptions in the constructor, Dispose and validation are shown in an exception dialog
 * instead of being rethrown.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Data;
using System.Reflection;
using System.Windows.Forms;

using Xceed.SmartUI.Controls;

using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Resources;
using QuariTo.AlbeNix.Email.Common.Settings;
using QuariTo.Common;

namespace QuariTo.AlbeNix.Email.Admin.Common
{
    /// <summary>
    /// Wizard step for selecting the action applied to infected messages.
    /// </summary>
    public class ucStep_Infected : ucBaseWizard
    {
        private PictureBox picCaption;
        private System.Windows.Forms.Label lblCategory;
        private Xceed.Editors.WinTextBox txtCategory;
        private Xceed.Editors.WinButton btnCategory;
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;
        /// <summary>
        /// Constructor
        /// </summary>
        public ucStep_Infected()
        {
            try
            {
                // This call is required by the Windows.Forms Designer.
                InitializeComponent();

                // Update the fonts
                FontUtils.UpdateFont(this);

                // Restores a saved size for this control. Dispose saves it again through
                // SaveControlSize, so the two calls form a pair.
                LayoutUtils.LoadControlSize(Assembly.GetExecutingAssembly(), this);

                // Resource strings replace the designer's placeholder texts, such as "specify
                // category:" and "...".
                this.lblCategory.Text = ResourceUtils.GetString("PP4_ANTIVIRUS_STEP_CATEGORY_LBLCATEGORY");
                this.btnCategory.Text = ResourceUtils.GetString("BTN_BROWSE");
            }
            catch (Exception exc)
            {
                frmException ch = new frmException(exc);
                ch.ShowDialog();
            }
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            try
            {
                // The size is saved and owned components are released only on an explicit Dispose,
                // not on a finalizer pass.
                if (disposing)
                {
                    LayoutUtils.SaveControlSize(Assembly.GetExecutingAssembly(), this);

                    if (components != null)
                        components.Dispose();
                }
                base.Dispose(disposing);
            }
            catch (Exception exc)
            {
                frmException ch = new frmException(exc);
                ch.ShowDialog();
            }
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucStep_Infected));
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
            // txtCategory.TextBoxArea
            // 
            this.txtCategory.TextBoxArea.Name = "";
            this.txtCategory.TextBoxArea.ReadOnly = true;
            this.txtCategory.TextBoxArea.TabIndex = 0;
            this.txtCategory.TextBoxArea.TabStop = false;
            this.txtCategory.UIStyle = Xceed.UI.UIStyle.WindowsXP;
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
            // ucStep_Infected
            // 
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.txtCategory);
            this.Controls.Add(this.lblCategory);
            this.Controls.Add(this.picCaption);
            this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "ucStep_Infected";
            this.Size = new System.Drawing.Size(464, 296);
            ((System.ComponentModel.ISupportInitialize)(this.picCaption)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCategory)).EndInit();
            this.txtCategory.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion

        #region methods
        /// <summary>
        /// Reports this page as step 1 of 1 with both Back and Next enabled. The hidden picCaption
        /// image is reused as the wizard and properties image, and there is no information text.
        /// </summary>
        public override void Init(out string Title, out string TitleDesc, out string InformationText, out System.Drawing.Image WizardImage, out System.Drawing.Image PropertiesImage, out int StepIndex, out int StepCount, out bool EnableBack, out bool EnableNext)
        {
            StepIndex = 1;
            StepCount = 1;
            Title = ResourceUtils.GetString("PP4_BITDEFENDER_WIZARD_ACTIONS_STEP_INFECTED_TITLE");
            TitleDesc = ResourceUtils.GetString("PP4_BITDEFENDER_WIZARD_ACTIONS_STEP_INFECTED_TITLEDESC");
            InformationText = "";
            WizardImage = this.picCaption.Image;
            PropertiesImage = this.picCaption.Image;
            EnableBack = true;
            EnableNext = true;
        }

        public override bool ValidateData(bool ShowMessages)
        {
            try
            {
                // Only the Tag counts as a selection. The text box is read-only and is filled only
                // together with the Tag, so a null Tag means no action has been chosen yet.
                if (this.txtCategory.Tag == null)
                {
                    if (ShowMessages)
                        MessageBox.Show(FindForm(), ResourceUtils.GetString("PP4_ANTIVIRUS_STEP_CATEGORY_VALIDATION_NOCATEGORYSPECIFIED"), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }
            catch (Exception exc)
            {
                frmException ch = new frmException(exc);
                ch.ShowDialog();
            }
            return true;
        }

        public override bool LoadPropertyData(object Item)
        {
            try
            {
                // Each call opens a fresh remote connection to the engine and looks up the
                // instance by the folder's installation id.
                IAntiVirusEngine engine = (IAntiVirusEngine)RemoteUtils.Connect(Installation.Computer, typeof(QuariTo.AlbeNix.Email.AntiVirus.BitDefenderAntiVirusEngine), Settings.Default.UseNetSecurity);
                IAntiVirusInstance instance = engine.GetInstance(Folder.Installation.Id);
                // When the instance has no action id, the text stays empty and the Tag stays null,
                // so ValidateData fails until the user browses.
                if (instance.InfectedGenericActionId.HasValue)
                {
                    using (TableGenericAction table = new TableGenericAction(Installation, Installation.AlbeNixComputer.Pipes.Configuration))
                    {
                        IGenericAction action = table.GetGenericActionByID(instance.InfectedGenericActionId.Value);
                        // When the stored id matches no action in the table, the page is left
                        // unselected in the same way.
                        if (action != null)
                        {
                            this.txtCategory.Text = action.Name;
                            this.txtCategory.Tag = action;
                        }
                    }
                }
                // LastModified is copied whether or not an action was found.
                this.ItemDataList.LastModified = instance.LastModified; // get lastmodified
            }
            catch (Exception exc)
            {
                // A connection failure is reported with the computer name and exception message,
                // and the method still returns true.
                MessageBox.Show(this.FindForm(), ResourceUtils.GetString("REMOTING_ERR_FAILEDTOCONNECT", Installation.Computer.Name, exc.Message), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return true;
            }

            return true;
        }

        public override bool SavePropertyData()
        {
            try
            {
                IAntiVirusEngine engine = (IAntiVirusEngine)RemoteUtils.Connect(Installation.Computer, typeof(QuariTo.AlbeNix.Email.AntiVirus.BitDefenderAntiVirusEngine), Settings.Default.UseNetSecurity);
                IAntiVirusInstance instance = engine.GetInstance(Folder.Installation.Id);
                // When the Tag is null, the Id access throws and lands in the catch below, which
                // returns false. Calling ValidateData first rejects that case with its own
                // message.
                instance.InfectedGenericActionId = (this.txtCategory.Tag as IGenericAction).Id;
            }
            catch (Exception exc)
            {
                MessageBox.Show(this.FindForm(), ResourceUtils.GetString("REMOTING_ERR_FAILEDTOCONNECT", Installation.Computer.Name, exc.Message), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            // Save reports success only when the remote write did not fail.
            return true;
        }
        #endregion

        #region event handlers
        private void btnCategory_Click(object sender, System.EventArgs e)
        {
            // The dialog is created and disposed per click. FillList receives the current
            // selection, and a wait cursor is shown while the list fills.
            using (frmSelectAntiVirusCategory dlg = new frmSelectAntiVirusCategory(Installation))
            {
                this.Cursor = Cursors.WaitCursor;
                dlg.FillList(this.txtCategory.Tag as IGenericAction);
                this.Cursor = Cursors.Default;
                // Cancelling keeps the previous selection in both the text and the Tag.
                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    this.txtCategory.Text = dlg.SelectedAction.Name;
                    this.txtCategory.Tag = dlg.SelectedAction;
                }
            }
        }
        #endregion
    }
}
