/*
 * Final page of the configuration wizard. Init fills the title and description labels from
 * resources and reports empty captions, the hidden caption image, and a state where only Next is
 * enabled. ValidateData always accepts. GetNextStep runs when the user moves on: it picks a help
 * page by license application type, refreshes the installation's remote objects, and returns null
 * instead of another step.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using Xceed.Editors;
using QuariTo.Common;
using QuariTo.Data.Common;
using QuariTo.AlbeNix.Email.Common;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Resources;

namespace QuariTo.AlbeNix.Email.Admin.Common
{
    /// <summary>
    /// ucStep_Config_Complete Class
    /// </summary>
    public class ucStep_Config_Complete : ucBaseWizard
    {
        private WinPanel winPanel2;

        private Label lblDesc;

        private Label lblTitle;

        /// <summary>
        /// Panel docked left, 176 pixels wide, that holds the two pictures; winPanel2 fills the
        /// remaining width with the title and description labels.
        /// </summary>
        private WinPanel winPanel1;

        private PictureBox pictureBox1;

        /// <summary>
        /// This picture is never visible; it only serves as the source of the wizard and properties
        /// images that Init reports.
        /// </summary>
        private PictureBox picCaption;

        /// <summary>
        /// The designer components.
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Initializes a new instance of the <see cref="ucStep_Config_Complete"/> class.
        /// </summary>
        public ucStep_Config_Complete()
            : base()
        {
            // Any exception while building the controls or applying the font is shown in an
            // exception dialog instead of propagating, so the constructor still returns.
            try
            {

                InitializeComponent();

                // Runs only after InitializeComponent, once the child controls have been created.
                FontUtils.UpdateFont(this);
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
            try
            {

                if (disposing)
                {
                    // InitializeComponent never assigns components, so it stays null and this
                    // check keeps Dispose from throwing.
                    if (components != null)
                    {
                        components.Dispose();
                    }
                }
                // The base class is disposed whether disposing is true or false.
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
            // The label texts are set here rather than in the constructor, so they are reassigned
            // each time the step is initialized; the description resource receives the product
            // path symbol for the computer's product type as an extra argument.
            this.lblTitle.Text = ResourceUtils.GetString("PP4_CONFIG_WIZARD_STEPFINISH_LBLTITLE");
            this.lblDesc.Text = ResourceUtils.GetString("PP4_CONFIG_WIZARD_STEPFINISH_LBLDESC", ProductInformation.GetPath(Installation.Computer.ProductType, AlbeNixPathEnum.Symbol));
           
            // The wizard caption fields are left empty and the step index and count are both 0 for
            // this page.
            Title = "";
            TitleDesc = "";
            InformationText = "";
            // Both images come from the hidden picCaption.
            WizardImage = picCaption.Image;
            PropertiesImage = picCaption.Image;
            
            StepIndex = 0;
            StepCount = 0;
            EnableBack = false;
            // Back is disabled and Next is enabled, so from this page the user can only move
            // forward.
            EnableNext = true;
        }

     

        /// <summary>
        /// Validates the step's data.
        /// </summary>
        /// <param name="ShowMessages">if set to <c>true</c> [show messages].</param>
        public override Boolean ValidateData(Boolean ShowMessages)
        {
            // The page has no inputs, so there is nothing to check.
            return true;
        }

        /// <summary>
        /// Gets the next ucBaseWizard.
        /// </summary>
        public override ucBaseWizard GetNextStep()
        {
            // Help page by license type: cluster 1, 2 or N opens PPDQuickTips.htm; SERVER opens
            // PPSQuickTips.htm; remote cluster 1, 2 or 5 opens PPTQuickTips.htm; the manager opens
            // PPMQuickTips.htm; any other value opens the help index.
            switch (Installation.License.Application)
            {
                case LicenseApplicationTypeEnum.PPCLUSTER_1:
                case LicenseApplicationTypeEnum.PPCLUSTER_2:
                case LicenseApplicationTypeEnum.PPCLUSTER_N:
                    HelpUtils.ShowHelp(this, "PPDQuickTips.htm");
                    break;
                case LicenseApplicationTypeEnum.SERVER:
                    HelpUtils.ShowHelp(this, "PPSQuickTips.htm");
                    break;
                case LicenseApplicationTypeEnum.PPCLUSTERREMOTE_1:
                case LicenseApplicationTypeEnum.PPCLUSTERREMOTE_2:
                case LicenseApplicationTypeEnum.PPCLUSTERREMOTE_5:
                    HelpUtils.ShowHelp(this, "PPTQuickTips.htm");
                    break;
                case LicenseApplicationTypeEnum.PPCLUSTERMANAGER:
                    HelpUtils.ShowHelp(this, "PPMQuickTips.htm");
                    break;
                default:
                    HelpUtils.ShowHelpIndex(this);
                    break;
            }

            //reset all caches
            Installation.RefreshRemoteObjects();
            // Null is returned in place of a following step.
            return null;
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ucStep_Config_Complete));
            this.winPanel2 = new Xceed.Editors.WinPanel();
            this.lblDesc = new System.Windows.Forms.Label();
            this.lblTitle = new System.Windows.Forms.Label();
            this.winPanel1 = new Xceed.Editors.WinPanel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.picCaption = new System.Windows.Forms.PictureBox();
            this.winPanel2.SuspendLayout();
            this.winPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // winPanel2
            // 
            this.winPanel2.Controls.Add(this.lblDesc);
            this.winPanel2.Controls.Add(this.lblTitle);
            this.winPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.winPanel2.Location = new System.Drawing.Point(176, 0);
            this.winPanel2.Name = "winPanel2";
            this.winPanel2.Size = new System.Drawing.Size(280, 304);
            this.winPanel2.TabIndex = 28;
            this.winPanel2.UIStyle = Xceed.UI.UIStyle.Standard;
            // 
            // lblDesc
            // 
            this.lblDesc.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblDesc.Location = new System.Drawing.Point(0, 36);
            this.lblDesc.Name = "lblDesc";
            this.lblDesc.Size = new System.Drawing.Size(280, 268);
            this.lblDesc.TabIndex = 9;
            this.lblDesc.Text = "PP30_FILTERS_WIZARD_STEP0_LBLDESC";
            // 
            // lblTitle
            // 
            this.lblTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblTitle.Font = new System.Drawing.Font("Verdana", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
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
            this.winPanel1.Size = new System.Drawing.Size(176, 304);
            this.winPanel1.TabIndex = 30;
            this.winPanel1.UIStyle = Xceed.UI.UIStyle.Standard;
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
            // picCaption
            // 
            this.picCaption.Image = ((System.Drawing.Image)(resources.GetObject("picCaption.Image")));
            this.picCaption.Location = new System.Drawing.Point(12, 260);
            this.picCaption.Name = "picCaption";
            this.picCaption.Size = new System.Drawing.Size(28, 32);
            this.picCaption.TabIndex = 9;
            this.picCaption.TabStop = false;
            this.picCaption.Visible = false;
            // 
            // ucStep_Config_Complete
            // 
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.winPanel2);
            this.Controls.Add(this.winPanel1);
            this.Font = new System.Drawing.Font("Verdana", 8.25F);
            this.Name = "ucStep_Config_Complete";
            this.Size = new System.Drawing.Size(456, 304);
            this.winPanel2.ResumeLayout(false);
            this.winPanel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

    }
}
