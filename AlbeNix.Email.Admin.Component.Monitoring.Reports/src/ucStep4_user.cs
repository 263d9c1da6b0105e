/*
 * Edits the sender, subject, body and four deliver/delete option flags of the IFolderReport held
 * in ItemDataList.Object, as one page hosted in either a wizard or a properties form. Init copies
 * the report into the controls and hooks the host form's description click handler. ValidateData
 * writes the controls back and then checks them. GetPrevStep and GetNextStep unhook that handler
 * and return a new ucStep3 or ucStep5. The browse button fills the sender from a user picker taken
 * from the users component, and each of these methods shows its own exceptions in frmException
 * instead of passing them on.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Admin.Common;
using QuariTo.Common;
using QuariTo.AlbeNix.Email.Resources;


namespace QuariTo.AlbeNix.Email.Admin.Component{
	public class ucStep4_user : ucBaseWizard{
		private Xceed.SmartUI.Controls.OptionList.CheckBoxNode checkBoxNode1;
		private Xceed.SmartUI.Controls.OptionList.CheckBoxNode checkBoxNode2;
		private Xceed.SmartUI.Controls.OptionList.CheckBoxNode checkBoxNode3;
		private System.ComponentModel.Container components = null;

		private System.Windows.Forms.Label lblSubject;
		private Xceed.Editors.WinTextBox txtSubject;
		private Xceed.Editors.WinPanel panelRecipientsLeft;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Label lblFrom;
		private Xceed.Editors.WinTextBox txtFrom;
		private Xceed.Editors.WinButton btnFrom;
		/// <summary>
		/// Kept hidden; its only use is as the source of the image that Init passes to the host as
		/// both the wizard and the properties image.
		/// </summary>
		private System.Windows.Forms.PictureBox picCaption;
		private System.Windows.Forms.Panel panel2;
		/// <summary>
		/// The four option check boxes each map to one FolderReportOptionsEnum bit, read in Init
		/// and rebuilt in ValidateData.
		/// </summary>
		private Xceed.Editors.WinCheckBox chkDeliver;
		private Xceed.Editors.WinCheckBox chkDeliverWhitelist;
		private Xceed.Editors.WinCheckBox chkDelete;
		private Xceed.Editors.WinCheckBox chkDeleteBlacklist;
		private System.Windows.Forms.Label lblDeliverDeleteOptions;
		private System.Windows.Forms.Panel panel3;
		private System.Windows.Forms.Label lblBody;
		/// <summary>
		/// InitializeComponent makes this box multiline, with Enter allowed, a vertical scroll bar
		/// and input capped at 999 characters.
		/// </summary>
		private Xceed.Editors.WinTextBox txtBody;

		/// <summary>
		/// Any exception here is caught and shown in the error dialog, so constructing the page
		/// never throws to its caller.
		/// </summary>
		public ucStep4_user(){
			try{
				InitializeComponent();

				// The font is applied before the saved size is loaded, so the stored size wins
				// over any resize the font change causes.
				FontUtils.UpdateFont(this);
				LayoutUtils.LoadControlSize(System.Reflection.Assembly.GetExecutingAssembly(), this);

				// The resource strings replace the designer texts, which only serve as
				// placeholders at design time.
				this.lblFrom.Text                                 = ResourceUtils.GetString("PP4_REPORTJOBS_WIZARD_STEP4_USER_LBLFROM");
				this.lblSubject.Text                              = ResourceUtils.GetString("PP4_REPORTJOBS_WIZARD_STEP4_USER_LBLSUBJECT");
				this.lblBody.Text                                 = ResourceUtils.GetString("PP4_REPORTJOBS_WIZARD_STEP4_USER_LBLBODY");
				this.lblDeliverDeleteOptions.Text                 = ResourceUtils.GetString("PP4_REPORTJOBS_WIZARD_STEP4_USER_LBLDELIVERDELETEOPIONS");
				this.chkDeliver.Text                              = ResourceUtils.GetString("PP4_REPORTJOBS_WIZARD_STEP4_USER_CHKDELIVER");
				this.chkDeliverWhitelist.Text                     = ResourceUtils.GetString("PP4_REPORTJOBS_WIZARD_STEP4_USER_CHKDELIVERWHITELIST");
				this.chkDelete.Text                               = ResourceUtils.GetString("PP4_REPORTJOBS_WIZARD_STEP4_USER_CHKDELETE");
				this.chkDeleteBlacklist.Text                      = ResourceUtils.GetString("PP4_REPORTJOBS_WIZARD_STEP4_USER_CHKDELETEBLACKLIST");
				this.btnFrom.Text                                 = ResourceUtils.GetString("BTN_BROWSE");
			}catch(Exception ex){
				frmException frmException = new frmException(ex);
				frmException.ShowDialog();
			}
		}

		/// <summary>
		/// base.Dispose runs for both values of disposing; only saving the size and releasing
		/// components are limited to disposing being true.
		/// </summary>
		protected override void Dispose(bool disposing){
			try{
				if( disposing ){
					// The size is saved here as the counterpart of LoadControlSize in the
					// constructor, before the child components are released.
					LayoutUtils.SaveControlSize(System.Reflection.Assembly.GetExecutingAssembly(), this);

					if(components != null){
						components.Dispose();
					}
				}
				base.Dispose(disposing);
			}catch(Exception ex){
				frmException frmException = new frmException(ex);
				frmException.ShowDialog();
			}
		}

		#region Component Designer generated code
		/// <summary>
		/// All visible controls dock to the top, and a docked control added later is placed first,
		/// so they are added in reverse of their on-screen order. For example, lblFrom is added
		/// last and sits at y 0, while chkDeleteBlacklist is added first and ends lowest, at y 244.
		/// btnFrom is placed inside txtFrom, docked to its right edge.
		/// </summary>
		private void InitializeComponent(){
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ucStep4_user));
			this.checkBoxNode1 = new Xceed.SmartUI.Controls.OptionList.CheckBoxNode("checkBoxNode1");
			this.checkBoxNode2 = new Xceed.SmartUI.Controls.OptionList.CheckBoxNode("checkBoxNode2");
			this.checkBoxNode3 = new Xceed.SmartUI.Controls.OptionList.CheckBoxNode("checkBoxNode3");
			this.panelRecipientsLeft = new Xceed.Editors.WinPanel();
			this.lblSubject = new System.Windows.Forms.Label();
			this.txtSubject = new Xceed.Editors.WinTextBox();
			this.panel1 = new System.Windows.Forms.Panel();
			this.lblFrom = new System.Windows.Forms.Label();
			this.txtFrom = new Xceed.Editors.WinTextBox();
			this.btnFrom = new Xceed.Editors.WinButton();
			this.picCaption = new System.Windows.Forms.PictureBox();
			this.panel2 = new System.Windows.Forms.Panel();
			this.lblDeliverDeleteOptions = new System.Windows.Forms.Label();
			this.chkDeliver = new Xceed.Editors.WinCheckBox();
			this.chkDeliverWhitelist = new Xceed.Editors.WinCheckBox();
			this.chkDelete = new Xceed.Editors.WinCheckBox();
			this.chkDeleteBlacklist = new Xceed.Editors.WinCheckBox();
			this.panel3 = new System.Windows.Forms.Panel();
			this.lblBody = new System.Windows.Forms.Label();
			this.txtBody = new Xceed.Editors.WinTextBox();
			((System.ComponentModel.ISupportInitialize)(this.txtSubject)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtFrom)).BeginInit();
			this.txtFrom.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.picCaption)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtBody)).BeginInit();
			this.SuspendLayout();
			// 
			// checkBoxNode1
			// 
			this.checkBoxNode1.Name = "checkBoxNode1";
			this.checkBoxNode1.Text = "checkBoxNode1";
			// 
			// checkBoxNode2
			// 
			this.checkBoxNode2.Name = "checkBoxNode2";
			this.checkBoxNode2.Text = "checkBoxNode2";
			// 
			// checkBoxNode3
			// 
			this.checkBoxNode3.Name = "checkBoxNode3";
			this.checkBoxNode3.Text = "checkBoxNode3";
			// 
			// panelRecipientsLeft
			// 
			this.panelRecipientsLeft.Location = new System.Drawing.Point(0, 0);
			this.panelRecipientsLeft.Name = "panelRecipientsLeft";
			this.panelRecipientsLeft.Size = new System.Drawing.Size(40, 40);
			this.panelRecipientsLeft.TabIndex = 0;
			// 
			// lblSubject
			// 
			this.lblSubject.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblSubject.Location = new System.Drawing.Point(0, 40);
			this.lblSubject.Name = "lblSubject";
			this.lblSubject.Size = new System.Drawing.Size(520, 16);
			this.lblSubject.TabIndex = 21;
			this.lblSubject.Text = "email subject:";
			// 
			// txtSubject
			// 
			this.txtSubject.Dock = System.Windows.Forms.DockStyle.Top;
			this.txtSubject.DropDownButton = null;
			this.txtSubject.Location = new System.Drawing.Point(0, 56);
			this.txtSubject.Name = "txtSubject";
			// 
			// 
			// 
			this.txtSubject.TextBoxArea.Name = "";
			this.txtSubject.TextBoxArea.SelectOnFocus = true;
			this.txtSubject.TextBoxArea.TabIndex = 0;
			this.txtSubject.UIStyle = Xceed.UI.UIStyle.Flat;
			this.txtSubject.Size = new System.Drawing.Size(520, 20);
			this.txtSubject.TabIndex = 1;
			// 
			// panel1
			// 
			this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel1.Location = new System.Drawing.Point(0, 36);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(520, 4);
			this.panel1.TabIndex = 90;
			// 
			// lblFrom
			// 
			this.lblFrom.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblFrom.Location = new System.Drawing.Point(0, 0);
			this.lblFrom.Name = "lblFrom";
			this.lblFrom.Size = new System.Drawing.Size(520, 16);
			this.lblFrom.TabIndex = 91;
			this.lblFrom.Text = "from:";
			// 
			// txtFrom
			// 
			this.txtFrom.Controls.Add(this.btnFrom);
			this.txtFrom.Dock = System.Windows.Forms.DockStyle.Top;
			this.txtFrom.DropDownButton = null;
			this.txtFrom.Location = new System.Drawing.Point(0, 16);
			this.txtFrom.Name = "txtFrom";
			// 
			// 
			// 
			this.txtFrom.TextBoxArea.Name = "";
			this.txtFrom.TextBoxArea.SelectOnFocus = true;
			this.txtFrom.TextBoxArea.TabIndex = 0;
			this.txtFrom.UIStyle = Xceed.UI.UIStyle.Flat;
			this.txtFrom.Size = new System.Drawing.Size(520, 20);
			this.txtFrom.TabIndex = 0;
			// 
			// btnFrom
			// 
			this.btnFrom.Dock = System.Windows.Forms.DockStyle.Right;
			this.btnFrom.Location = new System.Drawing.Point(494, 0);
			this.btnFrom.Name = "btnFrom";
			this.btnFrom.Size = new System.Drawing.Size(24, 18);
			this.btnFrom.TabIndex = 1;
			this.btnFrom.Text = "...";
			this.btnFrom.Click += new System.EventHandler(this.btnFrom_Click);
			// 
			// picCaption
			// 
			this.picCaption.Image = ((System.Drawing.Image)(resources.GetObject("picCaption.Image")));
			this.picCaption.Location = new System.Drawing.Point(456, 272);
			this.picCaption.Name = "picCaption";
			this.picCaption.Size = new System.Drawing.Size(28, 32);
			this.picCaption.TabIndex = 92;
			this.picCaption.TabStop = false;
			this.picCaption.Visible = false;
			// 
			// panel2
			// 
			this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel2.Location = new System.Drawing.Point(0, 164);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(520, 4);
			this.panel2.TabIndex = 93;
			// 
			// lblDeliverDeleteOptions
			// 
			this.lblDeliverDeleteOptions.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblDeliverDeleteOptions.Location = new System.Drawing.Point(0, 168);
			this.lblDeliverDeleteOptions.Name = "lblDeliverDeleteOptions";
			this.lblDeliverDeleteOptions.Size = new System.Drawing.Size(520, 16);
			this.lblDeliverDeleteOptions.TabIndex = 94;
			this.lblDeliverDeleteOptions.Text = "show the following deliver/delete options:";
			// 
			// chkDeliver
			// 
			this.chkDeliver.Checked = false;
			this.chkDeliver.CheckState = System.Windows.Forms.CheckState.Unchecked;
			this.chkDeliver.Dock = System.Windows.Forms.DockStyle.Top;
			this.chkDeliver.Location = new System.Drawing.Point(0, 184);
			this.chkDeliver.Name = "chkDeliver";
			this.chkDeliver.UIStyle = Xceed.UI.UIStyle.Flat;
			this.chkDeliver.Size = new System.Drawing.Size(520, 20);
			this.chkDeliver.TabIndex = 3;
			this.chkDeliver.Text = "deliver";
			// 
			// chkDeliverWhitelist
			// 
			this.chkDeliverWhitelist.Checked = false;
			this.chkDeliverWhitelist.CheckState = System.Windows.Forms.CheckState.Unchecked;
			this.chkDeliverWhitelist.Dock = System.Windows.Forms.DockStyle.Top;
			this.chkDeliverWhitelist.Location = new System.Drawing.Point(0, 204);
			this.chkDeliverWhitelist.Name = "chkDeliverWhitelist";
			this.chkDeliverWhitelist.UIStyle = Xceed.UI.UIStyle.Flat;
			this.chkDeliverWhitelist.Size = new System.Drawing.Size(520, 20);
			this.chkDeliverWhitelist.TabIndex = 4;
			this.chkDeliverWhitelist.Text = "deliver + whitelist";
			// 
			// chkDelete
			// 
			this.chkDelete.Checked = false;
			this.chkDelete.CheckState = System.Windows.Forms.CheckState.Unchecked;
			this.chkDelete.Dock = System.Windows.Forms.DockStyle.Top;
			this.chkDelete.Location = new System.Drawing.Point(0, 224);
			this.chkDelete.Name = "chkDelete";
			this.chkDelete.UIStyle = Xceed.UI.UIStyle.Flat;
			this.chkDelete.Size = new System.Drawing.Size(520, 20);
			this.chkDelete.TabIndex = 5;
			this.chkDelete.Text = "delete";
			// 
			// chkDeleteBlacklist
			// 
			this.chkDeleteBlacklist.Checked = false;
			this.chkDeleteBlacklist.CheckState = System.Windows.Forms.CheckState.Unchecked;
			this.chkDeleteBlacklist.Dock = System.Windows.Forms.DockStyle.Top;
			this.chkDeleteBlacklist.Location = new System.Drawing.Point(0, 244);
			this.chkDeleteBlacklist.Name = "chkDeleteBlacklist";
			this.chkDeleteBlacklist.UIStyle = Xceed.UI.UIStyle.Flat;
			this.chkDeleteBlacklist.Size = new System.Drawing.Size(520, 20);
			this.chkDeleteBlacklist.TabIndex = 6;
			this.chkDeleteBlacklist.Text = "delete + blacklist";
			// 
			// panel3
			// 
			this.panel3.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel3.Location = new System.Drawing.Point(0, 76);
			this.panel3.Name = "panel3";
			this.panel3.Size = new System.Drawing.Size(520, 4);
			this.panel3.TabIndex = 99;
			// 
			// lblBody
			// 
			this.lblBody.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblBody.Location = new System.Drawing.Point(0, 80);
			this.lblBody.Name = "lblBody";
			this.lblBody.Size = new System.Drawing.Size(520, 16);
			this.lblBody.TabIndex = 100;
			this.lblBody.Text = "email message:";
			// 
			// txtBody
			// 
			this.txtBody.Dock = System.Windows.Forms.DockStyle.Top;
			this.txtBody.DropDownButton = null;
			this.txtBody.Location = new System.Drawing.Point(0, 96);
			this.txtBody.Name = "txtBody";
			// 
			// 
			// 
			this.txtBody.TextBoxArea.AcceptsReturn = true;
			this.txtBody.TextBoxArea.MaxLength = 999;
			this.txtBody.TextBoxArea.Multiline = true;
			this.txtBody.TextBoxArea.Name = "";
			this.txtBody.TextBoxArea.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.txtBody.TextBoxArea.SelectOnFocus = true;
			this.txtBody.TextBoxArea.TabIndex = 0;
			this.txtBody.UIStyle = Xceed.UI.UIStyle.Flat;
			this.txtBody.Size = new System.Drawing.Size(520, 68);
			this.txtBody.TabIndex = 2;
			// 
			// ucStep4_user
			// 
			this.BackColor = System.Drawing.SystemColors.Window;
			this.Controls.Add(this.chkDeleteBlacklist);
			this.Controls.Add(this.chkDelete);
			this.Controls.Add(this.chkDeliverWhitelist);
			this.Controls.Add(this.chkDeliver);
			this.Controls.Add(this.lblDeliverDeleteOptions);
			this.Controls.Add(this.panel2);
			this.Controls.Add(this.txtBody);
			this.Controls.Add(this.lblBody);
			this.Controls.Add(this.panel3);
			this.Controls.Add(this.picCaption);
			this.Controls.Add(this.txtSubject);
			this.Controls.Add(this.lblSubject);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.txtFrom);
			this.Controls.Add(this.lblFrom);
			this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Name = "ucStep4_user";
			this.Size = new System.Drawing.Size(520, 320);
			((System.ComponentModel.ISupportInitialize)(this.txtSubject)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtFrom)).EndInit();
			this.txtFrom.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.picCaption)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtBody)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion

		public override void Init(out string Title, out string TitleDesc, out string InformationText, out Image WizardImage, out Image PropertiesImage, out int StepIndex, out int StepCount, out bool EnableBack, out bool EnableNext){
			// This page reports itself as step 4 of 6 to the wizard frame.
			StepIndex = 4;
			StepCount = 6;
			
			// All out values are set before the try block. Because the catch lets Init return
			// normally, C# requires each one to be assigned on that path as well.
			Title           = ResourceUtils.GetString("PP4_REPORTJOBS_WIZARD_STEP4_USER_TITLE");
			TitleDesc       = ResourceUtils.GetString("PP4_REPORTJOBS_WIZARD_STEP4_USER_TITLEDESC");
			InformationText = ""; 
			WizardImage     = picCaption.Image;
			PropertiesImage = picCaption.Image;
			EnableBack      = true;
			EnableNext      = true;
			
			try{
				// PropertiesMode decides which host form the page sits in, so the cast must match
				// it. The handler added here is removed again in GetPrevStep and GetNextStep.
				if(this.PropertiesMode){
					(this.FindForm() as frmProperties).ShowDescription      = true;
					(this.FindForm() as frmProperties).DescriptionControl.RangeClick     += new QuariTo.Editor.RangeClickEventHandler(ComponentFolderReportDescriptionUtils.Description_RangeClick);
				}else{
					(this.FindForm() as frmWizard).ShowDescription      = true;
					(this.FindForm() as frmWizard).DescriptionControl.RangeClick     += new QuariTo.Editor.RangeClickEventHandler(ComponentFolderReportDescriptionUtils.Description_RangeClick);
				}

				// Each field reads straight from the report object, so the controls show whatever
				// the previous step or stored job left there.
				this.txtFrom.Text    = (this.ItemDataList.Object as IFolderReport).SendFrom.ToString();
				this.txtSubject.Text = (this.ItemDataList.Object as IFolderReport).Subject;
				this.txtBody.Text    = (this.ItemDataList.Object as IFolderReport).Body;
				// Each flag is tested on its own bit, so any mix of the four options maps onto the
				// four check boxes independently.
				this.chkDeliver.Checked          = ((this.ItemDataList.Object as IFolderReport).Options & FolderReportOptionsEnum.Deliver)          > 0;
				// For example, Options holding Deliver | DeleteBlacklist checks only chkDeliver
				// and chkDeleteBlacklist.
				this.chkDeliverWhitelist.Checked = ((this.ItemDataList.Object as IFolderReport).Options & FolderReportOptionsEnum.DeliverWhitelist) > 0;		
				this.chkDelete.Checked           = ((this.ItemDataList.Object as IFolderReport).Options & FolderReportOptionsEnum.Delete)           > 0;
				this.chkDeleteBlacklist.Checked  = ((this.ItemDataList.Object as IFolderReport).Options & FolderReportOptionsEnum.DeleteBlacklist)  > 0;

				// Passing false here is the initial fill. The browse button passes true after a
				// new sender is chosen.
				UpdateRuleDescription(RuleDescriptionTypeEnum.FolderReportFrom, false);
			}catch(Exception ex){
				frmException frmException = new frmException(ex);
				frmException.ShowDialog();
			}
		}

		/// <summary>
		/// The controls are written into the report before any check runs, so a page that fails
		/// validation still leaves the edited values on the object. The result is true only when
		/// every check passes. An exception, such as one raised while building the EmailAddress
		/// from the sender text, shows the error dialog and returns false.
		/// </summary>
		public override bool ValidateData(bool ShowMessages){
			try{
				(this.ItemDataList.Object as IFolderReport).SendFrom          = new EmailAddress(this.txtFrom.Text);
				(this.ItemDataList.Object as IFolderReport).Subject           = this.txtSubject.Text;
				(this.ItemDataList.Object as IFolderReport).Body              = this.txtBody.Text;
				(this.ItemDataList.Object as IFolderReport).Options           = FolderReportOptionsEnum.Nothing;
				// Options is cleared first and then rebuilt from the boxes, so unchecking a box
				// drops its bit. For example, with only chkDeliver and chkDelete checked, Options
				// ends as Deliver | Delete.
				if(this.chkDeliver.Checked)         (this.ItemDataList.Object as IFolderReport).Options |= FolderReportOptionsEnum.Deliver;
				if(this.chkDeliverWhitelist.Checked)(this.ItemDataList.Object as IFolderReport).Options |= FolderReportOptionsEnum.DeliverWhitelist;
				if(this.chkDelete.Checked)          (this.ItemDataList.Object as IFolderReport).Options |= FolderReportOptionsEnum.Delete;
				if(this.chkDeleteBlacklist.Checked) (this.ItemDataList.Object as IFolderReport).Options |= FolderReportOptionsEnum.DeleteBlacklist;

				// The sender check only looks for an "@" anywhere in the text, and it fails
				// whether or not messages are shown.
				if(!this.txtFrom.Text.Contains("@")){
					if(ShowMessages) MessageBox.Show(this.FindForm(), ResourceUtils.GetString("PP4_REPORTJOBS_WIZARD_STEP4_USER_VALIDATION_NOFROMSELECTED"), ResourceUtils.GetString("MSGBOX_INFORMATION_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Information);
					return false;					
				}
				
				if(String.IsNullOrEmpty(this.txtSubject.Text)){
					// Only Yes lets an empty subject through; No and Cancel both keep the user on
					// this page. With ShowMessages false, an empty subject is accepted silently.
					if(ShowMessages && MessageBox.Show(this.FindForm(), ResourceUtils.GetString("PP4_REPORTJOBS_WIZARD_STEP4_USER_VALIDATION_NOSUBJECT_CONFIRM"), ResourceUtils.GetString("MSGBOX_CONFIRM_CAPTION"), MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning) != DialogResult.Yes) return false;
				}
				
				if(String.IsNullOrEmpty(this.txtBody.Text)){
					// An empty body follows the same rule: only Yes continues, and without
					// messages it is accepted.
					if(ShowMessages && MessageBox.Show(this.FindForm(), ResourceUtils.GetString("PP4_REPORTJOBS_WIZARD_STEP4_USER_VALIDATION_NOBODY_CONFIRM"), ResourceUtils.GetString("MSGBOX_CONFIRM_CAPTION"), MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning) != DialogResult.Yes) return false;
				}

				// At least one release or delete action must be offered. This check fails even
				// when ShowMessages is false.
				if(!this.chkDeliver.Checked && !this.chkDeliverWhitelist.Checked && !this.chkDelete.Checked && !this.chkDeleteBlacklist.Checked){
					if(ShowMessages) MessageBox.Show(this.FindForm(), ResourceUtils.GetString("PP4_REPORTJOBS_WIZARD_STEP4_USER_VALIDATION_NOOPTIONSELECTED"), ResourceUtils.GetString("MSGBOX_INFORMATION_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Information);
					return false;										
				}
			}catch(Exception ex){
				frmException frmException = new frmException(ex);
				frmException.ShowDialog();
				// Returning false here makes an exception count as failed validation.
				return false;
			}
			return true;
		}

		public override ucBaseWizard GetPrevStep(){
			try{
				// The click handler is removed with the same static method that Init added.
				// Without this, each return to this page would add one more subscription.
				if(this.PropertiesMode){
					(this.FindForm() as frmProperties).DescriptionControl.RangeClick     -= new QuariTo.Editor.RangeClickEventHandler(ComponentFolderReportDescriptionUtils.Description_RangeClick);
				}else{
					(this.FindForm() as frmWizard).DescriptionControl.RangeClick     -= new QuariTo.Editor.RangeClickEventHandler(ComponentFolderReportDescriptionUtils.Description_RangeClick);
				}

				// A new ucStep3 is built on every call, so the previous page reloads its own state
				// when it is shown.
				return new ucStep3();
			}catch(Exception ex){
				frmException frmException = new frmException(ex);
				frmException.ShowDialog();
			}
			// Null is reached only after an exception has been shown.
			return null;
		}

		public override ucBaseWizard GetNextStep(){
			try{
				// This removal is the same as in GetPrevStep, so the handler count stays at one
				// whichever way the user leaves.
				if(this.PropertiesMode){
					(this.FindForm() as frmProperties).DescriptionControl.RangeClick     -= new QuariTo.Editor.RangeClickEventHandler(ComponentFolderReportDescriptionUtils.Description_RangeClick);
				}else{
					(this.FindForm() as frmWizard).DescriptionControl.RangeClick     -= new QuariTo.Editor.RangeClickEventHandler(ComponentFolderReportDescriptionUtils.Description_RangeClick);
				}

				// A new ucStep5 is built on every call.
				return new ucStep5();
			}catch(Exception ex){
				frmException frmException = new frmException(ex);
				frmException.ShowDialog();
			}
			// Null is reached only after an exception has been shown.
			return null;
		}

		#region Global user handling
		private void btnFrom_Click(object sender, System.EventArgs e){
			try{
				// The sender list comes from the users component. Without it, the exception is
				// shown in the error dialog and the field stays unchanged.
				IAlbeNixEmailComponent Component = this.Installation.GetComponent(@"AlbeNix.Email.Admin.Component.Users.dll");
				if(Component == null) throw new Exception("Users component not found");

				// The using block disposes the picker dialog once this handler is done with it,
				// whether the user chose OK or not.
				using(frmSelectUser frmSelectUser = new frmSelectUser(Component, false)){
					// The list is filled under the wait cursor. The cursor is restored before the
					// dialog opens, so the user does not pick a sender under it.
					using(SleepCursor SleepCursor = new SleepCursor(this.FindForm())){
						// The true argument is passed straight to FillList while the wait cursor
						// is shown.
						frmSelectUser.FillList(true);
					}

					if(frmSelectUser.ShowDialog(this.FindForm()) == DialogResult.OK){
						// The field is replaced only on OK; cancelling keeps the earlier sender
						// text.
						this.txtFrom.Text = frmSelectUser.SelectedNameAndAddresses;
						// The true argument marks this as an update after a new sender was chosen,
						// unlike the initial fill in Init.
						UpdateRuleDescription(RuleDescriptionTypeEnum.FolderReportFrom, true);
					}
				}
			}catch(Exception ex){
				frmException frmException = new frmException(ex);
				frmException.ShowDialog();
			}
		}
		#endregion
	}
}
