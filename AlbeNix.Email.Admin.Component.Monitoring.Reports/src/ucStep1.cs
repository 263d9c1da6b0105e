/*
 * Step one of a wizard that builds a folder report job, where the user picks between a user report
 * and an admin report with two radio buttons. The constructor applies fonts, restores the saved
 * control size and loads localized texts, and Dispose saves the size back. Init tells the wizard
 * host that this is step 1 of 6 with Back disabled. ValidateData requires a choice, creates a
 * default report object in the shared ItemDataList if none exists yet, and then sets its type from
 * the choice. GetNextStep branches on the same radio button to the user or admin second step, and
 * each method shows exceptions in a modal dialog instead of letting them propagate.
 */
namespace QuariTo.AlbeNix.Email.Admin.Component
{
	public class ucStep1 : QuariTo.AlbeNix.Email.Admin.Common.ucBaseWizard
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Panel panelClient;
		private Xceed.Grid.Editors.TextEditor textEditor1;
		private Xceed.Grid.Editors.TextEditor textEditor2;
		private Xceed.Grid.Viewers.NumericViewer numericViewer1;
		private Xceed.Grid.Editors.NumericEditor numericEditor1;
		private Xceed.Grid.Editors.TextEditor textEditor3;
		private Xceed.Grid.Editors.TextEditor textEditor4;
		private System.Windows.Forms.Panel panelAdmin;
		private System.Windows.Forms.Label lblAdmin;
		private System.Windows.Forms.Panel panelAdminLeft;
		private System.Windows.Forms.RadioButton radioAdmin;
		private System.Windows.Forms.Panel panelUser;
		private System.Windows.Forms.Label lblUser;
		private System.Windows.Forms.Panel panelUserLeft;
		/// <summary>
		/// Hidden picture box. Init passes its image to the wizard as both the wizard image and the
		/// properties image.
		/// </summary>
		private System.Windows.Forms.PictureBox picCaption;
		private System.Windows.Forms.RadioButton radioUser;
		/// -------------------------------------------------------------------
		/// <summary>
		/// .ctor
		/// </summary>
		/// -------------------------------------------------------------------
		public ucStep1 ()
		{
			try
			{
				InitializeComponent();
				// These calls run after InitializeComponent so that they override the designer's
				// font and size. LoadControlSize pairs with SaveControlSize in Dispose.
				QuariTo.AlbeNix.Email.Resources.FontUtils.UpdateFont(this);
				QuariTo.AlbeNix.Email.Admin.Common.LayoutUtils.LoadControlSize(System.Reflection.Assembly.GetExecutingAssembly(), this);
				// The designer texts are placeholders, and these resource strings replace them at
				// runtime.
				this.radioUser.Text = QuariTo.AlbeNix.Email.Resources.ResourceUtils.GetString("PP4_REPORTJOBS_WIZARD_STEP1_RADIOUSER");
				this.lblUser.Text = QuariTo.AlbeNix.Email.Resources.ResourceUtils.GetString("PP4_REPORTJOBS_WIZARD_STEP1_LBLUSERDESC");
				this.radioAdmin.Text = QuariTo.AlbeNix.Email.Resources.ResourceUtils.GetString("PP4_REPORTJOBS_WIZARD_STEP1_RADIOADMIN");
				this.lblAdmin.Text = QuariTo.AlbeNix.Email.Resources.ResourceUtils.GetString("PP4_REPORTJOBS_WIZARD_STEP1_LBLADMINDESC");
			}
			catch (System.Exception exc)
			{
				QuariTo.AlbeNix.Email.Admin.Common.frmException frm = new QuariTo.AlbeNix.Email.Admin.Common.frmException(exc);
				// After the dialog closes, the constructor still returns, so the control may be
				// only partly set up.
				frm.ShowDialog();			    
			}

		}
		protected override void Dispose( bool disposing )
		{
			try
			{
				if( disposing )
				{
					// The size is saved only when disposing managed resources, so the next
					// instance can restore it in its constructor.
					QuariTo.AlbeNix.Email.Admin.Common.LayoutUtils.SaveControlSize(System.Reflection.Assembly.GetExecutingAssembly(), this);
					if(components != null)
					{
						components.Dispose();
					}
				}
				base.Dispose( disposing );
			}
			catch (System.Exception exc)
			{
				QuariTo.AlbeNix.Email.Admin.Common.frmException frm = new QuariTo.AlbeNix.Email.Admin.Common.frmException(exc);
				frm.ShowDialog();			    
			}
		}
		#region ucBaseWizard Members
		public override void Init( out string Title, out string TitleDesc, out string InformationText, out System.Drawing.Image WizardImage, out System.Drawing.Image PropertiesImage, out int StepIndex, out int StepCount, out bool EnableBack, out bool EnableNext )
		{
			StepIndex = 1;
			// This is the fixed total that the wizard host shows for this report wizard.
			StepCount = 6;
			Title = QuariTo.AlbeNix.Email.Resources.ResourceUtils.GetString("PP4_REPORTJOBS_WIZARD_STEP1_TITLE");
			TitleDesc = QuariTo.AlbeNix.Email.Resources.ResourceUtils.GetString("PP4_REPORTJOBS_WIZARD_STEP1_TITLEDESC");
			InformationText = "";
			WizardImage = picCaption.Image;
			PropertiesImage = picCaption.Image;
			// Back is disabled because there is no earlier step.
			EnableBack = false;
			EnableNext = true;
		}
		public override bool ValidateData( bool ShowMessages )
		{
			try
			{
				// The designer checks neither radio button, so the user must make an explicit
				// choice before Next succeeds.
				if (!radioUser.Checked && !radioAdmin.Checked)
				{
					// Passing ShowMessages as false lets a caller test validity without showing
					// any dialog.
					if (ShowMessages) System.Windows.Forms.MessageBox.Show
							  ( this.FindForm()
							  , QuariTo.AlbeNix.Email.Resources.ResourceUtils.GetString("PP4_REPORTJOBS_WIZARD_STEP1_VALIDATION_NOTYPESELECTED")
							  , QuariTo.AlbeNix.Email.Resources.ResourceUtils.GetString("MSGBOX_INFORMATION_CAPTION")
							  , System.Windows.Forms.MessageBoxButtons.OK
							  , System.Windows.Forms.MessageBoxIcon.Information
							  );		
					return false;
				}
				// The report object is built only once. If the user picks User, clicks Next, comes
				// back and picks Admin, only Type changes below, and the empty recipient list and
				// the user subject and body from the first pass are kept.
				if (this.ItemDataList.Object == null)
				{
					// The defaults are daily generation with target 9:00 and end 17:00, Preview
					// send type, and PDF and CSV attachments with SendAlways. The sender comes
					// from SYS_EMAIL_FROM, defaulting to "". Admin reports take their recipients
					// from SYS_EMAIL_TO, while user reports start with an empty list.
					this.ItemDataList.Object = new QuariTo.AlbeNix.Email.Data.Common.TableFolderReport.FolderReport
						( this.Installation
						, this.Folder
						, -1
						, "" // Name
						, "" // ReportFormatName
						, "" // ReportDesignName
						, this.radioUser.Checked ? QuariTo.AlbeNix.Email.Data.Common.FolderReportTypeEnum.User : QuariTo.AlbeNix.Email.Data.Common.FolderReportTypeEnum.Admin // TypeEnum
						, true // Enabled
						, true // ShowChart
						, false // ShowAnalysisContainer
						, true // EnableLog
						, QuariTo.AlbeNix.Email.Data.Common.FolderReportGenerateIntervalEnum.Daily // GenerateInterval
						, new QuariTo.AlbeNix.Email.Data.Common.HourMinute(9, 0) // TargetHourMinute
						, new QuariTo.AlbeNix.Email.Data.Common.HourMinute(17, 0) // EndHourMinute
						, 1 // DaysOfMonth
						, new QuariTo.AlbeNix.Email.Data.Common.Weekdays("1111100") // DaysOfWeek
						, System.DateTime.MinValue // LastGenerateDateTime
						, QuariTo.AlbeNix.Email.Data.Common.FolderReportSendTypeEnum.Preview // SendType
						, new QuariTo.Common.EmailAddress(this.Installation.GetSystemParameter("SYS_EMAIL_FROM", "")) // SendFromAddress
						, this.radioUser.Checked ? new QuariTo.AlbeNix.Email.Data.Common.RecipientList() : new QuariTo.AlbeNix.Email.Data.Common.RecipientList(this.Installation.GetSystemParameter("SYS_EMAIL_TO", ""))// SendToAddressList
						, this.radioUser.Checked ? QuariTo.AlbeNix.Email.Resources.ResourceUtils.GetString("PP4_REPORTJOBS_WIZARD_STEP4_USER_DEFAULT_SUBJECT") : QuariTo.AlbeNix.Email.Resources.ResourceUtils.GetString("PP4_REPORTJOBS_WIZARD_STEP4_ADMIN_DEFAULT_SUBJECT") // SendSubject
						, this.radioUser.Checked ? QuariTo.AlbeNix.Email.Resources.ResourceUtils.GetString("PP4_REPORTJOBS_WIZARD_STEP4_USER_DEFBODY") : QuariTo.AlbeNix.Email.Resources.ResourceUtils.GetString("PP4_REPORTJOBS_WIZARD_STEP4_ADMIN_DEFBODY") // SendBody
						, QuariTo.AlbeNix.Email.Data.Common.FolderReportOptionsEnum.AttachPdf 
						| QuariTo.AlbeNix.Email.Data.Common.FolderReportOptionsEnum.SendAlways 
						| QuariTo.AlbeNix.Email.Data.Common.FolderReportOptionsEnum.AttachCsv // ReportOptions
						, "" // ReportIncludedFields
						, true // GenerateOwnReports
						, new QuariTo.AlbeNix.Email.Data.Common.UserModification(this.Installation.User, System.DateTime.Now) // UserCreated
						, new QuariTo.AlbeNix.Email.Data.Common.UserModification(this.Installation.User, System.DateTime.Now));// UserModified
				}
				(this.ItemDataList.Object as QuariTo.AlbeNix.Email.Data.Common.IFolderReport).Type = radioUser.Checked ? QuariTo.AlbeNix.Email.Data.Common.FolderReportTypeEnum.User : QuariTo.AlbeNix.Email.Data.Common.FolderReportTypeEnum.Admin;
				// Type is reassigned on every successful pass, so it always follows the latest
				// radio choice, even for an object created on an earlier visit.
				return true;
			}
			catch (System.Exception exc)
			{
				QuariTo.AlbeNix.Email.Admin.Common.frmException frm = new QuariTo.AlbeNix.Email.Admin.Common.frmException(exc);
				frm.ShowDialog();			    
			}
			// Reached only after an exception was shown to the user; returning false keeps the
			// wizard on this step because the report object may not have been set.
			return false;
		}
		#endregion
		#region ucBaseWizard Members
		public override QuariTo.AlbeNix.Email.Admin.Common.ucBaseWizard GetNextStep( )
		{
			try
			{
				// This reads the radio button directly rather than the report's Type. The two
				// agree once ValidateData has succeeded.
				if (this.radioUser.Checked)
				{
					// Every call creates a new step control, so state held by an earlier
					// second-step instance is not reused.
					return new QuariTo.AlbeNix.Email.Admin.Component.ucStep2_user();
				}
				else
				{
					return new QuariTo.AlbeNix.Email.Admin.Component.ucStep2_admin();
				}
			}
			catch (System.Exception exc)
			{
				QuariTo.AlbeNix.Email.Admin.Common.frmException frm = new QuariTo.AlbeNix.Email.Admin.Common.frmException(exc);
				frm.ShowDialog();			    
			}
			// Null is returned only after an exception has been shown to the user.
			return null;
		}
		#endregion
		#region " Windows Form Designer generated code "
		/// ----------------------------------------------------------------------------------------------------
		/// <summary>
		/// This method is required for Windows Form Designer support.
		/// Do not change the method contents inside the source code editor. 
		/// The Forms designer might need it to load.
		/// </summary>
		/// ----------------------------------------------------------------------------------------------------
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ucStep1));
			this.panelClient = new System.Windows.Forms.Panel();
			this.panelAdmin = new System.Windows.Forms.Panel();
			this.lblAdmin = new System.Windows.Forms.Label();
			this.panelAdminLeft = new System.Windows.Forms.Panel();
			this.radioAdmin = new System.Windows.Forms.RadioButton();
			this.panelUser = new System.Windows.Forms.Panel();
			this.lblUser = new System.Windows.Forms.Label();
			this.panelUserLeft = new System.Windows.Forms.Panel();
			this.radioUser = new System.Windows.Forms.RadioButton();
			this.textEditor1 = new Xceed.Grid.Editors.TextEditor();
			this.textEditor2 = new Xceed.Grid.Editors.TextEditor();
			this.numericViewer1 = new Xceed.Grid.Viewers.NumericViewer();
			this.numericEditor1 = new Xceed.Grid.Editors.NumericEditor();
			this.textEditor3 = new Xceed.Grid.Editors.TextEditor();
			this.textEditor4 = new Xceed.Grid.Editors.TextEditor();
			this.picCaption = new System.Windows.Forms.PictureBox();
			this.panelClient.SuspendLayout();
			this.panelAdmin.SuspendLayout();
			this.panelUser.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.textEditor1.TemplateControl)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.textEditor2.TemplateControl)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericEditor1.TemplateControl)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.textEditor3.TemplateControl)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.textEditor4.TemplateControl)).BeginInit();
			this.SuspendLayout();
			// 
			// panelClient
			// 
			this.panelClient.Controls.Add(this.picCaption);
			this.panelClient.Controls.Add(this.panelAdmin);
			this.panelClient.Controls.Add(this.radioAdmin);
			this.panelClient.Controls.Add(this.panelUser);
			this.panelClient.Controls.Add(this.radioUser);
			this.panelClient.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelClient.Location = new System.Drawing.Point(0, 0);
			this.panelClient.Name = "panelClient";
			this.panelClient.Size = new System.Drawing.Size(516, 296);
			this.panelClient.TabIndex = 0;
			// 
			// panelAdmin
			// 
			this.panelAdmin.Controls.Add(this.lblAdmin);
			this.panelAdmin.Controls.Add(this.panelAdminLeft);
			this.panelAdmin.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelAdmin.Location = new System.Drawing.Point(0, 72);
			this.panelAdmin.Name = "panelAdmin";
			this.panelAdmin.Size = new System.Drawing.Size(516, 32);
			this.panelAdmin.TabIndex = 23;
			// 
			// lblAdmin
			// 
			this.lblAdmin.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblAdmin.Location = new System.Drawing.Point(12, 0);
			this.lblAdmin.Name = "lblAdmin";
			this.lblAdmin.Size = new System.Drawing.Size(504, 32);
			this.lblAdmin.TabIndex = 1;
			this.lblAdmin.Text = "PP30_FILTERS_WIZARD_STEP1_LBLATTACHDESC";
			// 
			// panelAdminLeft
			// 
			this.panelAdminLeft.Dock = System.Windows.Forms.DockStyle.Left;
			this.panelAdminLeft.Location = new System.Drawing.Point(0, 0);
			this.panelAdminLeft.Name = "panelAdminLeft";
			this.panelAdminLeft.Size = new System.Drawing.Size(12, 32);
			this.panelAdminLeft.TabIndex = 0;
			// 
			// radioAdmin
			// 
			this.radioAdmin.Dock = System.Windows.Forms.DockStyle.Top;
			this.radioAdmin.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.radioAdmin.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.radioAdmin.Location = new System.Drawing.Point(0, 52);
			this.radioAdmin.Name = "radioAdmin";
			this.radioAdmin.Size = new System.Drawing.Size(516, 20);
			this.radioAdmin.TabIndex = 22;
			this.radioAdmin.Text = "admin";
			// 
			// panelUser
			// 
			this.panelUser.Controls.Add(this.lblUser);
			this.panelUser.Controls.Add(this.panelUserLeft);
			this.panelUser.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelUser.Location = new System.Drawing.Point(0, 20);
			this.panelUser.Name = "panelUser";
			this.panelUser.Size = new System.Drawing.Size(516, 32);
			this.panelUser.TabIndex = 21;
			// 
			// lblUser
			// 
			this.lblUser.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblUser.Location = new System.Drawing.Point(12, 0);
			this.lblUser.Name = "lblUser";
			this.lblUser.Size = new System.Drawing.Size(504, 32);
			this.lblUser.TabIndex = 1;
			this.lblUser.Text = "PP30_FILTERS_WIZARD_STEP1_LBLATTACHDESC";
			// 
			// panelUserLeft
			// 
			this.panelUserLeft.Dock = System.Windows.Forms.DockStyle.Left;
			this.panelUserLeft.Location = new System.Drawing.Point(0, 0);
			this.panelUserLeft.Name = "panelUserLeft";
			this.panelUserLeft.Size = new System.Drawing.Size(12, 32);
			this.panelUserLeft.TabIndex = 0;
			// 
			// radioUser
			// 
			this.radioUser.Dock = System.Windows.Forms.DockStyle.Top;
			this.radioUser.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.radioUser.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.radioUser.Location = new System.Drawing.Point(0, 0);
			this.radioUser.Name = "radioUser";
			this.radioUser.Size = new System.Drawing.Size(516, 20);
			this.radioUser.TabIndex = 20;
			this.radioUser.Text = "user";
			// 
			// textEditor1
			// 
			this.textEditor1.TemplateControl.BorderStyle = Xceed.Editors.EnhancedBorderStyle.None;
			this.textEditor1.TemplateControl.Controls.Add(this.textEditor1.TemplateControl.TextBoxArea);
			this.textEditor1.TemplateControl.DropDownButton = null;
			this.textEditor1.TemplateControl.Location = new System.Drawing.Point(0, 0);
			this.textEditor1.TemplateControl.Name = "";
			this.textEditor1.TemplateControl.TabIndex = 0;
			this.textEditor1.TemplateControl.TextBoxArea.Name = "";
			this.textEditor1.TemplateControl.TextBoxArea.SelectOnFocus = true;
			this.textEditor1.TemplateControl.TextBoxArea.TabIndex = 0;
			this.textEditor1.TemplateControl.TextPadding = new Xceed.Editors.Margins(2, 2, 0, 0);
			// 
			// textEditor2
			// 
			this.textEditor2.TemplateControl.BorderStyle = Xceed.Editors.EnhancedBorderStyle.None;
			this.textEditor2.TemplateControl.Controls.Add(this.textEditor2.TemplateControl.TextBoxArea);
			this.textEditor2.TemplateControl.DropDownButton = null;
			this.textEditor2.TemplateControl.Location = new System.Drawing.Point(0, 0);
			this.textEditor2.TemplateControl.Name = "";
			this.textEditor2.TemplateControl.TabIndex = 0;
			this.textEditor2.TemplateControl.TextBoxArea.Name = "";
			this.textEditor2.TemplateControl.TextBoxArea.SelectOnFocus = true;
			this.textEditor2.TemplateControl.TextBoxArea.TabIndex = 0;
			this.textEditor2.TemplateControl.TextPadding = new Xceed.Editors.Margins(2, 2, 0, 0);
			// 
			// numericEditor1
			// 
			this.numericEditor1.TemplateControl.AllowDropDown = false;
			this.numericEditor1.TemplateControl.BorderStyle = Xceed.Editors.EnhancedBorderStyle.None;
			this.numericEditor1.TemplateControl.Controls.Add(this.numericEditor1.TemplateControl.TextBoxArea);
			this.numericEditor1.TemplateControl.DropDownControl.CausesValidation = false;
			this.numericEditor1.TemplateControl.DropDownControl.Size = new System.Drawing.Size(135, 110);
			this.numericEditor1.TemplateControl.DropDownControl.TabIndex = 0;
			this.numericEditor1.TemplateControl.Location = new System.Drawing.Point(0, 0);
			this.numericEditor1.TemplateControl.Name = "";
			this.numericEditor1.TemplateControl.TabIndex = 0;
			this.numericEditor1.TemplateControl.TextBoxArea.Name = "";
			this.numericEditor1.TemplateControl.TextBoxArea.SelectOnFocus = true;
			this.numericEditor1.TemplateControl.TextBoxArea.TabIndex = 0;
			this.numericEditor1.TemplateControl.TextPadding = new Xceed.Editors.Margins(2, 2, 0, 0);
			// 
			// textEditor3
			// 
			this.textEditor3.TemplateControl.BorderStyle = Xceed.Editors.EnhancedBorderStyle.None;
			this.textEditor3.TemplateControl.Controls.Add(this.textEditor3.TemplateControl.TextBoxArea);
			this.textEditor3.TemplateControl.DropDownButton = null;
			this.textEditor3.TemplateControl.Location = new System.Drawing.Point(0, 0);
			this.textEditor3.TemplateControl.Name = "";
			this.textEditor3.TemplateControl.TabIndex = 0;
			this.textEditor3.TemplateControl.TextBoxArea.Name = "";
			this.textEditor3.TemplateControl.TextBoxArea.SelectOnFocus = true;
			this.textEditor3.TemplateControl.TextBoxArea.TabIndex = 0;
			this.textEditor3.TemplateControl.TextPadding = new Xceed.Editors.Margins(2, 2, 0, 0);
			// 
			// textEditor4
			// 
			this.textEditor4.TemplateControl.BorderStyle = Xceed.Editors.EnhancedBorderStyle.None;
			this.textEditor4.TemplateControl.Controls.Add(this.textEditor4.TemplateControl.TextBoxArea);
			this.textEditor4.TemplateControl.DropDownButton = null;
			this.textEditor4.TemplateControl.Location = new System.Drawing.Point(0, 0);
			this.textEditor4.TemplateControl.Name = "";
			this.textEditor4.TemplateControl.TabIndex = 0;
			this.textEditor4.TemplateControl.TextBoxArea.Name = "";
			this.textEditor4.TemplateControl.TextBoxArea.SelectOnFocus = true;
			this.textEditor4.TemplateControl.TextBoxArea.TabIndex = 0;
			this.textEditor4.TemplateControl.TextPadding = new Xceed.Editors.Margins(2, 2, 0, 0);
			// 
			// picCaption
			// 
			this.picCaption.Image = ((System.Drawing.Image)(resources.GetObject("picCaption.Image")));
			this.picCaption.Location = new System.Drawing.Point(244, 132);
			this.picCaption.Name = "picCaption";
			this.picCaption.Size = new System.Drawing.Size(28, 32);
			this.picCaption.TabIndex = 24;
			this.picCaption.TabStop = false;
			this.picCaption.Visible = false;
			// 
			// ucStep1
			// 
			this.BackColor = System.Drawing.SystemColors.Window;
			this.Controls.Add(this.panelClient);
			this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Name = "ucStep1";
			this.Size = new System.Drawing.Size(516, 296);
			this.panelClient.ResumeLayout(false);
			this.panelAdmin.ResumeLayout(false);
			this.panelUser.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.textEditor1.TemplateControl)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.textEditor2.TemplateControl)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericEditor1.TemplateControl)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.textEditor3.TemplateControl)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.textEditor4.TemplateControl)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
