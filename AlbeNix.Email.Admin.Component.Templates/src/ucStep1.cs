/*
 * Drives the first page of a three-step wizard for creating templates. The user picks a template
 * kind: email, tag, or disclaimer, where a disclaimer is either standard or stationary. Init hides
 * choices the license does not allow, creates a default template in the inherited ItemDataList if
 * there is none, and checks the radio button for its type. ValidateData writes the chosen type
 * back to that template, and GetNextStep builds the matching step-two page. Every public entry
 * point catches exceptions and shows them in a modal frmException dialog instead of rethrowing
 * them.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Text;
using Xceed.Grid;
using QuariTo.Editor;
using QuariTo.Common;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Resources;
using QuariTo.Data.Common;
using QuariTo.AlbeNix.Email.Admin.Common;

namespace QuariTo.AlbeNix.Email.Admin.Component
{
	public class ucStep1 : QuariTo.AlbeNix.Email.Admin.Common.ucBaseWizard
	{
		private System.Windows.Forms.Panel panelNotificationDesc;
		private System.Windows.Forms.Panel panelNotificationDescLeft;
		private System.Windows.Forms.Panel panelTagDescLeft;
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.RadioButton radioTag;
		private System.Windows.Forms.Label lblTag;
		private System.Windows.Forms.RadioButton radioEmail;
		private System.Windows.Forms.Label lblEmail;
		private System.Windows.Forms.RadioButton radioDisclaimer;
		private System.Windows.Forms.Label lblDisclaimer;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Panel panelTagDesc;
		private System.Windows.Forms.PictureBox picCaption;
		private System.Windows.Forms.Panel panelDisclaimerType;
		/// <summary>
		/// radioStandard and radioStationary sit in panelDisclaimerType, so they form a radio group
		/// separate from the email, tag and disclaimer buttons, which share the control itself as
		/// their container.
		/// </summary>
		private System.Windows.Forms.RadioButton radioStationary;
		private System.Windows.Forms.RadioButton radioStandard;
		private System.Windows.Forms.Panel panel3;
		private System.Windows.Forms.Panel panelDisclaimers;

    /// <summary>
    /// InitializeComponent must run before the lines below, because they set texts on the controls
    /// it creates and replace the designer's placeholder strings with resource strings.
    /// </summary>
    public ucStep1():base()
		{
      try
      {
        // This call is required by the Windows.Forms Designer.
        InitializeComponent();
        FontUtils.UpdateFont( this );
        // Restores a stored size for this control, keyed by the executing assembly; Dispose saves
        // it back.
        LayoutUtils.LoadControlSize( System.Reflection.Assembly.GetExecutingAssembly(), this );

        // resources
        this.radioEmail.Text = ResourceUtils.GetString( "PP4_TEMPLATES_WIZARD_STEP1_RADIOEMAIL" );
        this.lblEmail.Text = ResourceUtils.GetString( "PP4_TEMPLATES_WIZARD_STEP1_LBLEMAILDESC" );
        this.radioTag.Text = ResourceUtils.GetString( "PP4_TEMPLATES_WIZARD_STEP1_RADIOTAG" );
        this.lblTag.Text = ResourceUtils.GetString( "PP4_TEMPLATES_WIZARD_STEP1_LBLTAGDESC" );
        this.radioDisclaimer.Text = ResourceUtils.GetString( "PP4_TEMPLATES_WIZARD_STEP1_RADIODISCLAIMER" );
        this.lblDisclaimer.Text = ResourceUtils.GetString( "PP4_TEMPLATES_WIZARD_STEP1_LBLDISCLAIMERDESC" );
        this.radioStandard.Text = ResourceUtils.GetString( "PP4_TEMPLATES_WIZARD_STEP1_RADIODISCLAIMER_STANDARD" );
        this.radioStationary.Text = ResourceUtils.GetString( "PP4_TEMPLATES_WIZARD_STEP1_RADIODISCLAIMER_STATIONARY" );
      }
      catch( Exception exc )
      {
			  // The error is only displayed, so a control can be constructed with some labels
			  // still showing placeholder text.
			  frmException frmDlg = new frmException(exc);
			  frmDlg.ShowDialog();
      }
		}


		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
      try
      {
		    if( disposing )
		    {
          // Runs only on explicit disposal, before the container components are released.
          LayoutUtils.SaveControlSize( System.Reflection.Assembly.GetExecutingAssembly(), this );
          if(components != null)
          {
            components.Dispose();
          }
        }
        base.Dispose( disposing );
      }
      catch( Exception exc )
      {
			  frmException frmDlg = new frmException(exc);
			  frmDlg.ShowDialog();
      }
		}

    public override void Init(out string Title, out string TitleDesc, out string InformationText, out Image WizardImage, out Image PropertiesImage, out int StepIndex, out int StepCount, out bool EnableBack, out bool EnableNext)
    {
      // All out parameters are assigned before the try block so they hold values even if the
      // license lookup below throws. Back is disabled because this is step 1 of 3.
      StepIndex=1;
      StepCount=3;
      Title=QuariTo.AlbeNix.Email.Resources.ResourceUtils.GetString("PP4_TEMPLATES_WIZARD_STEP1_TITLE");
      TitleDesc=QuariTo.AlbeNix.Email.Resources.ResourceUtils.GetString("PP4_TEMPLATES_WIZARD_STEP1_TITLEDESC");
      InformationText="";
      WizardImage = picCaption.Image;
      PropertiesImage = picCaption.Image;
      EnableBack=false;
      EnableNext=true;

      try
      {
        // AddressBook, RelayFilter and InboundFilter hide the disclaimer choice, and ArchiveFilter
        // hides the tag choice. Notification hides both, leaving only email; any other application
        // value shows all three.
        switch(Folder.Component.Installation.License.Application)
        {
          case LicenseApplicationTypeEnum.AddressBook:
          case LicenseApplicationTypeEnum.RelayFilter:
          case LicenseApplicationTypeEnum.InboundFilter:
            radioDisclaimer.Visible=false;
            panelDisclaimers.Visible=false;
            panelDisclaimerType.Visible=false;
            break;
          case LicenseApplicationTypeEnum.ArchiveFilter:
            radioTag.Visible=false;
            panelTagDesc.Visible=false;
            break;
          case LicenseApplicationTypeEnum.Notification:
            radioDisclaimer.Visible=false;
            panelDisclaimers.Visible=false;
            panelDisclaimerType.Visible=false;
            radioTag.Visible=false;
            panelTagDesc.Visible=false;
            break;
        }
        if( this.ItemDataList.Object == null )
        {
          // A template is built only when none exists yet. The preset is parsed case-sensitively,
          // and a null or empty preset gives Email. An unknown preset name throws in Enum.Parse,
          // which the catch below turns into a dialog.
          this.ItemDataList.Object = new TableTemplate.Template( Folder.Installation, Folder, -1, "", "", ( !string.IsNullOrEmpty( this.ItemDataList.Preset ) ) ? (TemplateTypeEnum)Enum.Parse( typeof( TemplateTypeEnum ), this.ItemDataList.Preset, false ) : TemplateTypeEnum.Email, PredefinedTemplateTypeEnum.Custom, null, TemplateFormatEnum.Text, Encoding.Default, Encoding.Default, Encoding.Default, Encoding.Default, "", "", "", "", new AttachmentNameList(""), new UserModification( Installation.User, DateTime.Now ), new UserModification( Installation.User, DateTime.Now ) );
        }
        // Both the main and the subtype button are checked for disclaimers. Checking
        // radioDisclaimer raises CheckedChanged, which enables the subtype panel. Any other type
        // leaves the designer defaults in place.
        switch(((ITemplate)this.ItemDataList.Object).Type)
        {
          case TemplateTypeEnum.Email:
            radioEmail.Checked=true;
            break;
          case TemplateTypeEnum.Tag:
            radioTag.Checked=true;
            break;
          case TemplateTypeEnum.DisclaimerStandard:
            radioDisclaimer.Checked=true;
            radioStandard.Checked=true;
            break;
          case TemplateTypeEnum.DisclaimerStationary:
            radioDisclaimer.Checked=true;
            radioStationary.Checked=true;
            break;
        }
      }
      catch( Exception exc )
      {
			  frmException frmDlg = new frmException(exc);
			  frmDlg.ShowDialog();
      }
    }


    /// <summary>
    /// Only the first checked branch below sets the type. With ShowMessages false it returns the
    /// same result without showing a message box, and any exception yields false.
    /// </summary>
    public override bool ValidateData(bool ShowMessages)
    {
      try
      {
        if( radioEmail.Checked )
        {
          ((ITemplate)this.ItemDataList.Object).Type = TemplateTypeEnum.Email;
        }
        else if( radioTag.Checked )
        {
          ((ITemplate)this.ItemDataList.Object).Type = TemplateTypeEnum.Tag;
        }
        else if( ( radioDisclaimer.Checked ) && ( radioStandard.Checked ) )
        {
          ((ITemplate)this.ItemDataList.Object).Type = TemplateTypeEnum.DisclaimerStandard;
        }
        else if( ( radioDisclaimer.Checked ) && ( radioStationary.Checked ) )
        {
          ((ITemplate)this.ItemDataList.Object).Type = TemplateTypeEnum.DisclaimerStationary;
        }
        // For example, when no main choice is checked, a message is shown (if allowed) and the
        // step does not advance.
        if( !( radioEmail.Checked ) && !( radioTag.Checked ) && !( radioDisclaimer.Checked ) )
        {
          if(ShowMessages)
            MessageBox.Show(this.FindForm(), ResourceUtils.GetString("PP4_TEMPLATES_WIZARD_STEP1_VALIDATION_NOTEMPLATESELECTED"), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
          return false;
        }
        // radioStandard starts checked in the designer, so this case needs both subtype buttons to
        // be unchecked.
        if( ( radioDisclaimer.Checked ) && !( radioStandard.Checked ) && !( radioStationary.Checked ) )
        {
          if(ShowMessages)
            MessageBox.Show(this.FindForm(), ResourceUtils.GetString("PP4_TEMPLATES_WIZARD_STEP1_VALIDATION_NODISCLAIMERTEMPLATESELECTED"), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
          return false;
        }
      }
      catch( Exception exc )
      {
			  frmException frmDlg = new frmException(exc);
			  frmDlg.ShowDialog();
			  return false;
      }

      return true;
    }


    /// <summary>
    /// Each call returns a fresh step-two page for the checked choice. A disclaimer with Standard
    /// unchecked always goes to the stationary page, regardless of whether radioStationary is
    /// checked.
    /// </summary>
    public override ucBaseWizard GetNextStep()
    {
      try
      {
        if( radioEmail.Checked )
        {
          return new ucStep2_email();
        }
        else if( radioTag.Checked )
        {
          return new ucStep2_tag();
        }
        else if( radioDisclaimer.Checked )
        {
          if(radioStandard.Checked)
            return new ucStep2_disclaimer();
          else
            return new ucStep2_stationary();
              }
      }
      catch( Exception exc )
      {
		    frmException frmDlg = new frmException(exc);
		    frmDlg.ShowDialog();
      }

      // Reached when no choice is checked or an exception occurred.
      return null;
    }

    private void radioDisclaimer_CheckedChanged(object sender, System.EventArgs e)
    {
      // panelDisclaimerType starts disabled, so the subtype can be changed only while the
      // disclaimer choice is selected.
      panelDisclaimerType.Enabled=radioDisclaimer.Checked;
    }


		#region [ ..... Generated code ..... ]

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucStep1));
			this.radioEmail = new System.Windows.Forms.RadioButton();
			this.panelNotificationDesc = new System.Windows.Forms.Panel();
			this.lblEmail = new System.Windows.Forms.Label();
			this.panelNotificationDescLeft = new System.Windows.Forms.Panel();
			this.radioTag = new System.Windows.Forms.RadioButton();
			this.panelTagDesc = new System.Windows.Forms.Panel();
			this.lblTag = new System.Windows.Forms.Label();
			this.panelTagDescLeft = new System.Windows.Forms.Panel();
			this.radioDisclaimer = new System.Windows.Forms.RadioButton();
			this.panelDisclaimers = new System.Windows.Forms.Panel();
			this.lblDisclaimer = new System.Windows.Forms.Label();
			this.panel2 = new System.Windows.Forms.Panel();
			this.picCaption = new System.Windows.Forms.PictureBox();
			this.panelDisclaimerType = new System.Windows.Forms.Panel();
			this.radioStationary = new System.Windows.Forms.RadioButton();
			this.radioStandard = new System.Windows.Forms.RadioButton();
			this.panel3 = new System.Windows.Forms.Panel();
			this.panelNotificationDesc.SuspendLayout();
			this.panelTagDesc.SuspendLayout();
			this.panelDisclaimers.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.picCaption)).BeginInit();
			this.panelDisclaimerType.SuspendLayout();
			this.SuspendLayout();
			// 
			// radioEmail
			// 
			this.radioEmail.Dock = System.Windows.Forms.DockStyle.Top;
			this.radioEmail.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.radioEmail.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.radioEmail.Location = new System.Drawing.Point( 0, 0 );
			this.radioEmail.Name = "radioEmail";
			this.radioEmail.Size = new System.Drawing.Size( 420, 20 );
			this.radioEmail.TabIndex = 0;
			this.radioEmail.Text = "email";
			// 
			// panelNotificationDesc
			// 
			this.panelNotificationDesc.Controls.AddRange( new System.Windows.Forms.Control[] {
																												this.lblEmail,
																												this.panelNotificationDescLeft} );
			this.panelNotificationDesc.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelNotificationDesc.Location = new System.Drawing.Point( 0, 20 );
			this.panelNotificationDesc.Name = "panelNotificationDesc";
			this.panelNotificationDesc.Size = new System.Drawing.Size( 420, 32 );
			this.panelNotificationDesc.TabIndex = 1;
			// 
			// lblEmail
			// 
			this.lblEmail.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblEmail.Location = new System.Drawing.Point(12, 0);
			this.lblEmail.Name = "lblEmail";
			this.lblEmail.Size = new System.Drawing.Size(408, 32);
			this.lblEmail.TabIndex = 1;
			this.lblEmail.Text = "PP4_TEMPLATES_WIZARD_STEP1_LBLURLDESC";
			// 
			// panelNotificationDescLeft
			// 
			this.panelNotificationDescLeft.Dock = System.Windows.Forms.DockStyle.Left;
			this.panelNotificationDescLeft.Location = new System.Drawing.Point(0, 0);
			this.panelNotificationDescLeft.Name = "panelNotificationDescLeft";
			this.panelNotificationDescLeft.Size = new System.Drawing.Size(12, 32);
			this.panelNotificationDescLeft.TabIndex = 0;
			// 
			// radioTag
			// 
			this.radioTag.Dock = System.Windows.Forms.DockStyle.Top;
			this.radioTag.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.radioTag.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.radioTag.Location = new System.Drawing.Point( 0, 52 );
			this.radioTag.Name = "radioTag";
			this.radioTag.Size = new System.Drawing.Size( 420, 20 );
			this.radioTag.TabIndex = 2;
			this.radioTag.Text = "tag";
			// 
			// panelTagDesc
			// 
			this.panelTagDesc.Controls.AddRange( new System.Windows.Forms.Control[] {
																												this.lblTag,
																												this.panelTagDescLeft} );
			this.panelTagDesc.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelTagDesc.Location = new System.Drawing.Point( 0, 72 );
			this.panelTagDesc.Name = "panelTagDesc";
			this.panelTagDesc.Size = new System.Drawing.Size( 420, 32 );
			this.panelTagDesc.TabIndex = 3;
			// 
			// lblTag
			// 
			this.lblTag.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblTag.Location = new System.Drawing.Point(12, 0);
			this.lblTag.Name = "lblTag";
			this.lblTag.Size = new System.Drawing.Size(408, 32);
			this.lblTag.TabIndex = 1;
			this.lblTag.Text = "PP30_FILTERS_WIZARD_STEP1_LBLATTACHDESC";
			// 
			// panelTagDescLeft
			// 
			this.panelTagDescLeft.Dock = System.Windows.Forms.DockStyle.Left;
			this.panelTagDescLeft.Location = new System.Drawing.Point(0, 0);
			this.panelTagDescLeft.Name = "panelTagDescLeft";
			this.panelTagDescLeft.Size = new System.Drawing.Size(12, 32);
			this.panelTagDescLeft.TabIndex = 0;
			// 
			// radioDisclaimer
			// 
			this.radioDisclaimer.Dock = System.Windows.Forms.DockStyle.Top;
			this.radioDisclaimer.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.radioDisclaimer.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.radioDisclaimer.Location = new System.Drawing.Point( 0, 104 );
			this.radioDisclaimer.Name = "radioDisclaimer";
			this.radioDisclaimer.Size = new System.Drawing.Size( 420, 20 );
			this.radioDisclaimer.TabIndex = 9;
			this.radioDisclaimer.Text = "disclaimer";
			this.radioDisclaimer.CheckedChanged += new System.EventHandler(this.radioDisclaimer_CheckedChanged);
			// 
			// panelDisclaimers
			// 
			this.panelDisclaimers.Controls.AddRange( new System.Windows.Forms.Control[] {
																													this.lblDisclaimer,
																													this.panel2} );
			this.panelDisclaimers.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelDisclaimers.Location = new System.Drawing.Point( 0, 124 );
			this.panelDisclaimers.Name = "panelDisclaimers";
			this.panelDisclaimers.Size = new System.Drawing.Size( 420, 32 );
			this.panelDisclaimers.TabIndex = 10;
			// 
			// lblDisclaimer
			// 
			this.lblDisclaimer.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblDisclaimer.Location = new System.Drawing.Point(12, 0);
			this.lblDisclaimer.Name = "lblDisclaimer";
			this.lblDisclaimer.Size = new System.Drawing.Size(408, 32);
			this.lblDisclaimer.TabIndex = 1;
			this.lblDisclaimer.Text = "PP30_FILTERS_WIZARD_STEP1_LBLATTACHDESC";
			// 
			// panel2
			// 
			this.panel2.Dock = System.Windows.Forms.DockStyle.Left;
			this.panel2.Location = new System.Drawing.Point(0, 0);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(12, 32);
			this.panel2.TabIndex = 0;
			// 
			// picCaption
			// 
			this.picCaption.Image = ((System.Drawing.Image)(resources.GetObject("picCaption.Image")));
			this.picCaption.Location = new System.Drawing.Point(16, 216);
			this.picCaption.Name = "picCaption";
			this.picCaption.Size = new System.Drawing.Size(28, 32);
			this.picCaption.TabIndex = 11;
			this.picCaption.TabStop = false;
			this.picCaption.Visible = false;
			// 
			// panelDisclaimerType
			// 
			this.panelDisclaimerType.Controls.AddRange( new System.Windows.Forms.Control[] {
																												this.radioStationary,
																												this.radioStandard,
																												this.panel3} );
			this.panelDisclaimerType.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelDisclaimerType.Enabled = false;
			this.panelDisclaimerType.Location = new System.Drawing.Point( 0, 156 );
			this.panelDisclaimerType.Name = "panelDisclaimerType";
			this.panelDisclaimerType.Size = new System.Drawing.Size( 420, 54 );
			this.panelDisclaimerType.TabIndex = 12;
			// 
			// radioStationary
			// 
			this.radioStationary.Dock = System.Windows.Forms.DockStyle.Top;
			this.radioStationary.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.radioStationary.Location = new System.Drawing.Point(12, 20);
			this.radioStationary.Name = "radioStationary";
			this.radioStationary.Size = new System.Drawing.Size(408, 20);
			this.radioStationary.TabIndex = 11;
			this.radioStationary.Text = "stationary";
			// 
			// radioStandard
			// 
			this.radioStandard.Checked = true;
			this.radioStandard.Dock = System.Windows.Forms.DockStyle.Top;
			this.radioStandard.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.radioStandard.Location = new System.Drawing.Point(12, 0);
			this.radioStandard.Name = "radioStandard";
			this.radioStandard.Size = new System.Drawing.Size(408, 20);
			this.radioStandard.TabIndex = 10;
			this.radioStandard.TabStop = true;
			this.radioStandard.Text = "standard";
			// 
			// panel3
			// 
			this.panel3.Dock = System.Windows.Forms.DockStyle.Left;
			this.panel3.Location = new System.Drawing.Point(0, 0);
			this.panel3.Name = "panel3";
			this.panel3.Size = new System.Drawing.Size(12, 54);
			this.panel3.TabIndex = 0;
			// 
			// ucStep1
			// 
			this.BackColor = System.Drawing.SystemColors.Window;
			this.Controls.AddRange( new System.Windows.Forms.Control[] {
																		 this.panelDisclaimerType,
																		 this.picCaption,
																		 this.panelDisclaimers,
																		 this.radioDisclaimer,
																		 this.panelTagDesc,
																		 this.radioTag,
																		 this.panelNotificationDesc,
																		 this.radioEmail} );
			this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Name = "ucStep1";
			this.Size = new System.Drawing.Size(420, 284);
			this.panelNotificationDesc.ResumeLayout(false);
			this.panelTagDesc.ResumeLayout(false);
			this.panelDisclaimers.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.picCaption)).EndInit();
			this.panelDisclaimerType.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
