/*
 * First page of a configuration wizard: it shows localized title, description and skip-checkbox
 * text and reports itself as step 0 of 3 with Back disabled. When Next is pressed, GetNextStep
 * picks a follow-up page from the license's application type, and for some types from whether the
 * SISA component is installed. It stores that page in the shared ItemDataList under
 * "CONFIG_COMPLETE_STEP" and sets its AdditionalInformation to "CONFIG_WIZARD". If no licensed
 * users exist, the Users component's first wizard step is returned instead, and the chosen page
 * stays stored in the list. Exceptions in construction, disposal and step selection are shown in
 * an exception dialog rather than thrown to the caller.
 */
using System;
using System.Text;
using Xceed.Grid;
using QuariTo.AlbeNix.Email.Common;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Resources;
using System.Windows.Forms;
using QuariTo.Registry;
using Drawing = System.Drawing;

namespace QuariTo.AlbeNix.Email.Admin.Common
{
    public class ucStep_Config_Welcome : ucBaseWizard
    {
        /// <summary>
        /// Hidden by the designer (Visible is false), though its text is still localized in the
        /// constructor.
        /// </summary>
        private Xceed.Editors.WinCheckBox chkSkip;
        private Xceed.Editors.WinPanel winPanel2;
        private System.Windows.Forms.Label lblDesc;
        private System.Windows.Forms.Label lblTitle;
        private Xceed.Editors.WinPanel winPanel1;
        private System.Windows.Forms.PictureBox pictureBox1;
        /// <summary>
        /// Hidden picture whose image Init hands out as both the wizard and the properties image.
        /// </summary>
        private System.Windows.Forms.PictureBox picCaption;

        private System.ComponentModel.Container components = null;

        public ucStep_Config_Welcome()
        {
            // Any exception is shown in a dialog and swallowed, so the control may come back only
            // partly initialized.
            try
            {
                InitializeComponent();

                FontUtils.UpdateFont(this);

                // Resource strings replace the designer's placeholder texts.
                lblTitle.Text = ResourceUtils.GetString("PP4_CONFIG_WIZARD_STEP0_LBLTITLE");
                lblDesc.Text = ResourceUtils.GetString("PP4_CONFIG_WIZARD_STEP0_LBLDESC");
                chkSkip.Text = ResourceUtils.GetString("PP4_CONFIG_WIZARD_STEP0_CHKSKIP");
            }
            catch(Exception ex)
            {
                frmException frmException = new frmException(ex);
                frmException.ShowDialog();
            }
        }
        
        protected override void Dispose( bool disposing )
        {
            try
            {
                if( disposing )
                {
                    if( components != null )
                        components.Dispose();
                }
                // Base disposal runs inside the try, so a failure there is shown in a dialog as
                // well.
                base.Dispose( disposing );
            }
            catch(Exception ex)
            {
                frmException frmException = new frmException(ex);
                frmException.ShowDialog();
            }
        }

        /// <summary>
        /// Title, description and information text are left empty; step 0 of 3 with Back off
        /// because this is the first page.
        /// </summary>
        public override void Init(out string Title, out string TitleDesc, out string InformationText, out Drawing.Image WizardImage, out Drawing.Image PropertiesImage, out int StepIndex, out int StepCount, out bool EnableBack, out bool EnableNext)
        {
            Title = "";
            TitleDesc = "";
            InformationText = "";
            WizardImage = picCaption.Image;
            PropertiesImage = picCaption.Image;
            StepIndex = 0;
            StepCount = 3;
            EnableBack = false;
            EnableNext = true;
        }
        /// <summary>
        /// Nothing on this page takes input, so validation always passes.
        /// </summary>
        public override bool ValidateData(bool ShowMessages)
        {
            return true;
        }

        public override ucBaseWizard GetNextStep()
        {
            try
            {
                this.ItemDataList.AdditionalInformation = "CONFIG_WIZARD";

                // Launchpad licenses lead to the reporting page. Archiving licenses, and antivirus
                // or anti-spam licenses alone or with archiving, lead to the archiving page.
                // Pipes-only and antivirus-plus-anti-spam licenses lead to the SISA page when that
                // component is installed, otherwise to the completion page, and any other type
                // also goes to the completion page.
                switch (Installation.License.Application)
                {
                    case LicenseApplicationTypeEnum.LaunchpadOnly:
                    case LicenseApplicationTypeEnum.LaunchpadAndPipes:
                        this.ItemDataList.AdditionalObjects.Add("CONFIG_COMPLETE_STEP", new ucStep_Config_Reporting());
                        break;

                    case LicenseApplicationTypeEnum.ArchivingOnly:
                    case LicenseApplicationTypeEnum.ArchivingAndPipes:
                        this.ItemDataList.AdditionalObjects.Add("CONFIG_COMPLETE_STEP", new ucStep_Config_Archiving());
                        break;

                    case LicenseApplicationTypeEnum.PipesOnly:
                        if (ProductInformation.AlbeNixComponentInstalled(Installation.Computer, AlbeNixComponentEnum.SISA))
                        {
                            this.ItemDataList.AdditionalObjects.Add("CONFIG_COMPLETE_STEP", new ucStep_Config_SISA());
                        }
                        else
                        {
                            this.ItemDataList.AdditionalObjects.Add("CONFIG_COMPLETE_STEP", new ucStep_Config_Complete());
                        }
                        break;

                    case LicenseApplicationTypeEnum.AntivirusOnly:
                    case LicenseApplicationTypeEnum.AntiSpamOnly:
                    case LicenseApplicationTypeEnum.ArchivingAndAntivirus:
                    case LicenseApplicationTypeEnum.ArchivingAndAntiSpam:
                        this.ItemDataList.AdditionalObjects.Add("CONFIG_COMPLETE_STEP", new ucStep_Config_Archiving());
                        break;

                    case LicenseApplicationTypeEnum.AntivirusAndAntiSpam:
                        if (ProductInformation.AlbeNixComponentInstalled(Installation.Computer, AlbeNixComponentEnum.SISA))
                        {
                            this.ItemDataList.AdditionalObjects.Add("CONFIG_COMPLETE_STEP", new ucStep_Config_SISA());
                        }
                        else
                        {
                            this.ItemDataList.AdditionalObjects.Add("CONFIG_COMPLETE_STEP", new ucStep_Config_Complete());
                        }
                        break;

                    default:
                        this.ItemDataList.AdditionalObjects.Add("CONFIG_COMPLETE_STEP", new ucStep_Config_Complete());
                        break;

                }

                // The table is disposed as soon as the licensed-user count has been read and a
                // page chosen.
                using (TableLicensedUser tLicensedUser = new TableLicensedUser(this.Installation, this.Installation.AlbeNixComputer.Pipes.Configuration))
                {
                    // With zero licensed users, user setup from the Users component comes before
                    // the page chosen above.
                    if (tLicensedUser.LicensedUserCount == 0)
                    {
                        return Installation.GetComponent("AlbeNix.Email.Admin.Component.Users.dll").FirstWizardStep(true);
                    }
                    else if (this.ItemDataList.AdditionalObjects.ContainsKey("CONFIG_COMPLETE_STEP"))
                    {
                        return (ucBaseWizard)this.ItemDataList.AdditionalObjects["CONFIG_COMPLETE_STEP"];
                    }
                    else
                    {
                        return new ucStep_Config_Complete();
                    }
                }
            }
            catch (Exception ex)
            {
                frmException frmException = new frmException(ex);
                frmException.ShowDialog();
            }
            // Reached only after an exception has been shown; the caller then gets no next step.
            return null;
        }

        #region Component Designer generated code
        
        /// <summary>
        ///required method for Designer support - do not modify 
        ///the contents of this method with the code editor
        /// </summary>
        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ucStep_Config_Welcome));
            this.chkSkip = new Xceed.Editors.WinCheckBox();
            this.winPanel2 = new Xceed.Editors.WinPanel();
            this.lblDesc = new System.Windows.Forms.Label();
            this.lblTitle = new System.Windows.Forms.Label();
            this.winPanel1 = new Xceed.Editors.WinPanel();
            this.picCaption = new System.Windows.Forms.PictureBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            winPanel2.SuspendLayout();
            winPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // chkSkip
            // 
            this.chkSkip.Checked = false;
            this.chkSkip.CheckState = System.Windows.Forms.CheckState.Unchecked;
            this.chkSkip.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.chkSkip.Location = new System.Drawing.Point(0, 284);
            this.chkSkip.Name = "chkSkip";
            this.chkSkip.Size = new System.Drawing.Size(456, 20);
            this.chkSkip.TabIndex = 26;
            this.chkSkip.Text = "skip";
            this.chkSkip.UIStyle = Xceed.UI.UIStyle.Office2003;
            this.chkSkip.Visible = false;
            // 
            // winPanel2
            // 
            this.winPanel2.Controls.Add(this.lblDesc);
            this.winPanel2.Controls.Add(this.lblTitle);
            this.winPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.winPanel2.Location = new System.Drawing.Point(176, 0);
            this.winPanel2.Name = "winPanel2";
            this.winPanel2.Size = new System.Drawing.Size(280, 284);
            this.winPanel2.TabIndex = 28;
            this.winPanel2.UIStyle = Xceed.UI.UIStyle.Office2003;
            // 
            // lblDesc
            // 
            this.lblDesc.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblDesc.Location = new System.Drawing.Point(0, 36);
            this.lblDesc.Name = "lblDesc";
            this.lblDesc.Size = new System.Drawing.Size(280, 248);
            this.lblDesc.TabIndex = 9;
            this.lblDesc.Text = "PP30_FILTERS_WIZARD_STEP0_LBLDESC";
            // 
            // lblTitle
            // 
            this.lblTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblTitle.Font = new System.Drawing.Font("Verdana", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.lblTitle.Location = new System.Drawing.Point(0, 0);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(280, 36);
            this.lblTitle.TabIndex = 10;
            this.lblTitle.Text = "welcome";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // winPanel1
            // 
            this.winPanel1.Controls.Add(this.picCaption);
            this.winPanel1.Controls.Add(this.pictureBox1);
            this.winPanel1.Dock = System.Windows.Forms.DockStyle.Left;
            this.winPanel1.Location = new System.Drawing.Point(0, 0);
            this.winPanel1.Name = "winPanel1";
            this.winPanel1.Size = new System.Drawing.Size(176, 284);
            this.winPanel1.TabIndex = 29;
            this.winPanel1.UIStyle = Xceed.UI.UIStyle.Office2003;
            // 
            // picCaption
            // 
            this.picCaption.Image = ((System.Drawing.Image)(resources.GetObject("picCaption.Image")));
            this.picCaption.Location = new System.Drawing.Point(12, 224);
            this.picCaption.Name = "picCaption";
            this.picCaption.Size = new System.Drawing.Size(28, 32);
            this.picCaption.TabIndex = 9;
            this.picCaption.TabStop = false;
            this.picCaption.Visible = false;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Dock = System.Windows.Forms.DockStyle.Top;
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(0, 0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(176, 152);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureBox1.TabIndex = 1;
            this.pictureBox1.TabStop = false;
            // 
            // ucStep_Config_Welcome
            // 
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.winPanel2);
            this.Controls.Add(this.winPanel1);
            this.Controls.Add(this.chkSkip);
            this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.Name = "ucStep_Config_Welcome";
            this.Size = new System.Drawing.Size(456, 304);
            winPanel2.ResumeLayout(false);
            winPanel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
