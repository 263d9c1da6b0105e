/*
 * Wizard page that asks whether greylisting is on. Init reports the title and description from
 * resources and checks Enable, so Enable is preselected every time the page is initialized, even
 * though the designer checks Disable. ValidateData saves the choice into the "PPE_GREYLIST"
 * setting, first creating a default Greylist setting if none exists. GetNextStep then picks the
 * next page from the license type and whether the PPEDirAuth component is installed. Every method
 * catches its own exceptions and shows them in a dialog.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using Xceed.Editors;
using Xceed.Grid;
using Xceed.Grid.Collections;
using QuariTo.Common;
using QuariTo.Data.Common;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Common;
using QuariTo.ActiveDirectory;
using QuariTo.AlbeNix.Email.Resources;

namespace QuariTo.AlbeNix.Email.Admin.Common
{
    /// <summary>
    /// ucStep_Config_Greylist2 Class
    /// </summary>
    public class ucStep_Config_Greylist2 : ucBaseWizard
    {
        /// <summary>
        /// The disable radio button.
        /// </summary>
        private System.Windows.Forms.RadioButton radioDisable;

        /// <summary>
        /// The enable radio button.
        /// </summary>
        private System.Windows.Forms.RadioButton radioEnable;

        /// <summary>
        /// The panel description.
        /// </summary>
        private WinPanel panelDesc;

        /// <summary>
        /// Hidden picture that only supplies the images Init reports to the wizard.
        /// </summary>
        private PictureBox picCaption;

        /// <summary>
        /// The label text is replaced from resources in the constructor.
        /// </summary>
        private Label lblDesc;

        /// <summary>
        /// The designer components.
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Initializes a new instance of the <see cref="ucStep_Config_Greylist2"/> class.
        /// </summary>
        public ucStep_Config_Greylist2()
            : base()
        {
            // Exceptions from building the controls or loading texts are shown in a dialog, and
            // construction still completes.
            try
            {

                InitializeComponent();

                FontUtils.UpdateFont(this);


                // These assignments must follow InitializeComponent; they overwrite the designer
                // placeholders "label1", "enable" and "disable".
                this.lblDesc.Text = ResourceUtils.GetString("PP4_CONFIG_WIZARD_STEPGREYLIST_LBLDESC");
                this.radioEnable.Text = ResourceUtils.GetString("PP4_CONFIG_WIZARD_STEPGREYLIST_CHKENABLE");
                this.radioDisable.Text = ResourceUtils.GetString("PP4_CONFIG_WIZARD_STEPGREYLIST_CHKDISABLE");
            }
            catch (Exception ex)
            {
                frmException f = new frmException(ex);
                f.ShowDialog();
            }
        }

        /// <summary>
        /// Cleans up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components is never assigned in InitializeComponent, so the null check below is what
            // avoids a throw.
            try
            {

                if (disposing)
                {
                    if (components != null)
                    {
                        components.Dispose();
                    }
                }
                base.Dispose(disposing);
            }
            catch (Exception ex)
            {
                frmException f = new frmException(ex);
                f.ShowDialog();
            }
        }


        /// <summary>
        /// Initializes the step. Returns the captions and images to display on the wizard.
        /// </summary>
        /// <param name="Title">The title.</param>
        /// <param name="TitleDesc">The title desc.</param>
        /// <param name="WizardImage">The wizard image.</param>
        /// <param name="PropertiesImage">The properties image.</param>
        /// <param name="StepIndex">Index of the step.</param>
        /// <param name="StepCount">The step count.</param>
        public override void Init(out String Title, out String TitleDesc, out String InformationText, out Image WizardImage, out Image PropertiesImage, out Int32 StepIndex, out Int32 StepCount, out Boolean EnableBack, out Boolean EnableNext)
        {
            StepIndex = -1;
            StepCount = 0;

            Title = ResourceUtils.GetString("PP4_CONFIG_WIZARD_STEPGREYLIST_TITLE");
            TitleDesc = ResourceUtils.GetString("PP4_CONFIG_WIZARD_STEPGREYLIST_TITLEDESC");
            InformationText = "";
            WizardImage = picCaption.Image;
            PropertiesImage = picCaption.Image;
            EnableBack = false;
            EnableNext = true;

            // Both radio buttons sit directly on this control, so checking Enable clears the
            // designer's default Disable selection. Because this runs on every Init, an earlier
            // choice is not kept.
            try
            {
                this.radioEnable.Checked = true;
            }
            catch (Exception ex)
            {
                frmException f = new frmException(ex);
                f.ShowDialog();
            }
        }

        /// <summary>
        /// Validates the step's data.
        /// </summary>
        /// <param name="ShowMessages">if set to <c>true</c> [show messages].</param>
        public override Boolean ValidateData(Boolean ShowMessages)
        {

            // Any failure while saving is shown in a dialog, and the method still returns true, so
            // this step never blocks moving on.
            try
            {
                // The settings table is disposed as soon as the update below has been written.
                using (QuariTo.AlbeNix.Email.Data.Common.TableSettings ts = new QuariTo.AlbeNix.Email.Data.Common.TableSettings(Installation, Installation.AlbeNixComputer.Pipes.Configuration))
                {
                    ISetting s = ts.GetSettingByName("PPE_GREYLIST");

                    // When no setting exists yet, a Greylist for this computer is created and
                    // stored first, so s is not null for the lines below.
                    if (s == null)
                    {
                        QuariTo.AlbeNix.Email.Data.Common.Computer lc = new QuariTo.AlbeNix.Email.Data.Common.Computer(Installation.Computer);
                        Greylist gl = new Greylist(lc, false, null);
                        s = ts.UpdateSetting(Installation.User, SettingTypeEnum.Greylist, "PPE_GREYLIST", SettingVersionEnum.V1, gl);
                    }

                    IGreylist glc = s.Data as IGreylist;
                    // Choosing Disable stores false here; choosing Enable stores true.
                    glc.Enable = this.radioEnable.Checked;

                    // glc and s.Data refer to the same object, so writing back s.Data with its
                    // existing type, name and version saves the Enable value just set.
                    ts.UpdateSetting(Installation.User, s.Type, s.Name, s.Version, s.Data);
                }
            }
            catch (Exception ex)
            {
                frmException f = new frmException(ex);
                f.ShowDialog();
            }
            return true;
        }

        /// <summary>
        /// Gets the next ucBaseWizard.
        /// </summary>
        public override ucBaseWizard GetNextStep()
        {
            try
            {
                // The order of checks matters: a SERVER license always goes to the completion
                // page, even when PPEDirAuth is installed. For other licenses, the SISA page
                // follows only if PPEDirAuth is installed, and otherwise the completion page does.
                LicenseApplicationTypeEnum type = Installation.License.Application;

                if (type == LicenseApplicationTypeEnum.SERVER)
                {
                    return new ucStep_Config_Complete();
                }
                else if (ProductInformation.AlbeNixComponentInstalled(Installation.Computer, AlbeNixComponentEnum.PPEDirAuth))
                {
                    return new ucStep_Config_SISA();
                }
                else
                {
                    return new ucStep_Config_Complete();
                }
            }
            catch (Exception ex)
            {
                frmException f = new frmException(ex);
                f.ShowDialog();
            }
            // Null is reached only after an exception has been shown.
            return null;
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucStep_Config_Greylist2));
            this.radioDisable = new System.Windows.Forms.RadioButton();
            this.radioEnable = new System.Windows.Forms.RadioButton();
            this.panelDesc = new Xceed.Editors.WinPanel();
            this.lblDesc = new System.Windows.Forms.Label();
            this.picCaption = new System.Windows.Forms.PictureBox();
            this.panelDesc.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picCaption)).BeginInit();
            this.SuspendLayout();
            // 
            // radioDisable
            // 
            this.radioDisable.Checked = true;
            this.radioDisable.Dock = System.Windows.Forms.DockStyle.Top;
            this.radioDisable.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.radioDisable.Location = new System.Drawing.Point(0, 133);
            this.radioDisable.Name = "radioDisable";
            this.radioDisable.Size = new System.Drawing.Size(576, 20);
            this.radioDisable.TabIndex = 1;
            this.radioDisable.TabStop = true;
            this.radioDisable.Text = "disable";
            // 
            // radioEnable
            // 
            this.radioEnable.Dock = System.Windows.Forms.DockStyle.Top;
            this.radioEnable.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.radioEnable.Location = new System.Drawing.Point(0, 113);
            this.radioEnable.Name = "radioEnable";
            this.radioEnable.Size = new System.Drawing.Size(576, 20);
            this.radioEnable.TabIndex = 0;
            this.radioEnable.Text = "enable";
            // 
            // panelDesc
            // 
            this.panelDesc.Controls.Add(this.lblDesc);
            this.panelDesc.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelDesc.Location = new System.Drawing.Point(0, 0);
            this.panelDesc.Name = "panelDesc";
            this.panelDesc.Size = new System.Drawing.Size(576, 113);
            this.panelDesc.TabIndex = 2;
            this.panelDesc.UIStyle = Xceed.UI.UIStyle.Standard;
            // 
            // lblDesc
            // 
            this.lblDesc.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblDesc.Location = new System.Drawing.Point(0, 0);
            this.lblDesc.Name = "lblDesc";
            this.lblDesc.Size = new System.Drawing.Size(576, 113);
            this.lblDesc.TabIndex = 0;
            this.lblDesc.Text = "label1";
            // 
            // picCaption
            // 
            this.picCaption.Image = ((System.Drawing.Image)(resources.GetObject("picCaption.Image")));
            this.picCaption.Location = new System.Drawing.Point(12, 244);
            this.picCaption.Name = "picCaption";
            this.picCaption.Size = new System.Drawing.Size(28, 32);
            this.picCaption.TabIndex = 9;
            this.picCaption.TabStop = false;
            this.picCaption.Visible = false;
            // 
            // ucStep_Config_Greylist2
            // 
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.radioDisable);
            this.Controls.Add(this.picCaption);
            this.Controls.Add(this.radioEnable);
            this.Controls.Add(this.panelDesc);
            this.Font = new System.Drawing.Font("Verdana", 8.25F);
            this.Name = "ucStep_Config_Greylist2";
            this.Size = new System.Drawing.Size(576, 288);
            this.panelDesc.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picCaption)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
