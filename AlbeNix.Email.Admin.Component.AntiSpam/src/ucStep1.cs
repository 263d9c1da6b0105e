/*
 * Runs the first step of a three-step wizard that picks the primary action of an anti-spam generic
 * action: reject with a code and message, redirect to an address, move to a monitoring folder,
 * move to the junk folder, or identify only. Init reads the action held in the inherited
 * ItemDataList.Object into the controls, and creates a default Identify action if none is set.
 * ValidateData checks the inputs and writes the choice back to that object as a PrimaryAction
 * value plus a PrimaryActionData string. SavePropertyData then stores the object through
 * TableGenericAction. The radio handlers enable only the option panel that belongs to the checked
 * radio button.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Reflection;

using Xceed.Editors;

using QuariTo.AlbeNix.Email.Admin.Common;
using QuariTo.AlbeNix.Email.Common;
using QuariTo.Common;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Resources;

namespace QuariTo.AlbeNix.Email.Admin.Component
{
	public class ucStep1 : QuariTo.AlbeNix.Email.Admin.Common.ucBaseWizard
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components ;
		private Xceed.Editors.WinPanel winPanel1;
		private Xceed.Editors.WinPanel panelActionsLeft;
		private System.Windows.Forms.Panel panelIdentify;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.RadioButton radioIdentify;
		private System.Windows.Forms.Panel panelMove;
		private Xceed.Editors.WinCheckBox chkCR;
		private Xceed.Editors.WinTextBox txtFolder;
		private Xceed.Editors.WinButton btnFolder;
		private System.Windows.Forms.Label lblMoveToFolder;
		private System.Windows.Forms.Panel panel20;
		private System.Windows.Forms.RadioButton radioMove;
		private System.Windows.Forms.Panel panelRedirect;
		private Xceed.Editors.WinTextBox txtRedirect;
		private Xceed.Editors.WinButton btnRedirect;
		private System.Windows.Forms.Label lblRedirect;
		private System.Windows.Forms.Panel panel11;
		private System.Windows.Forms.RadioButton radioRedirect;
		private System.Windows.Forms.Panel panelReject;
		private Xceed.Editors.WinTextBox txtRejectMessage;
		private Xceed.Editors.WinNumericTextBox txtRejectCode;
		private System.Windows.Forms.Label lblReject;
		private System.Windows.Forms.Panel panel5;
		private System.Windows.Forms.RadioButton radioReject;
		private Xceed.Editors.WinCheckBox chkSkipFollowing;
		private System.Windows.Forms.RadioButton radioJunk;
		private System.Windows.Forms.PictureBox picCaption;
		private Xceed.Grid.VisualGridElementStyle visualGridElementStyle2;


		/// <summary>
		/// Sets the fonts, restores the saved control size and loads localized captions. The reject
		/// code starts at 550 here and in the designer. Errors are shown in frmException instead of
		/// being thrown to the caller.
		/// </summary>
		public ucStep1()
		{
			try
			{
				// This call is required by the Windows.Forms Designer.
				InitializeComponent();

				QuariTo.AlbeNix.Email.Resources.FontUtils.UpdateFont(this);

				LayoutUtils.LoadControlSize(Assembly.GetExecutingAssembly(), this);

				radioReject.Text = ResourceUtils.GetString("PP4_CATEGORIES_WIZARD_STEP1_RADIOREJECT");
				lblReject.Text = ResourceUtils.GetString("PP4_CATEGORIES_WIZARD_STEP1_LBLREJECT");
				txtRejectCode.Text = "550";
				txtRejectMessage.Text = ResourceUtils.GetString("PP4_CATEGORIES_WIZARD_STEP1_TXTDEFAULTREJECTMESSAGE");

				radioRedirect.Text = ResourceUtils.GetString("PP4_CATEGORIES_WIZARD_STEP1_RADIOREDIRECT");
				lblRedirect.Text = ResourceUtils.GetString("PP4_CATEGORIES_WIZARD_STEP1_LBLREDIRECT");

				radioMove.Text = ResourceUtils.GetString("PP4_CATEGORIES_WIZARD_STEP1_RADIOMOVE");
				lblMoveToFolder.Text = ResourceUtils.GetString("PP4_CATEGORIES_WIZARD_STEP1_LBLFOLDER");
				btnFolder.Text = ResourceUtils.GetString("BTN_BROWSE");
				chkCR.Text = ResourceUtils.GetString("PP4_CATEGORIES_WIZARD_STEP1_CHKCHALLENGERESPONSE");

				radioJunk.Text = ResourceUtils.GetString("PP4_CATEGORIES_WIZARD_STEP1_RADIOMOVETOSPAM");

				radioIdentify.Text = ResourceUtils.GetString("PP4_CATEGORIES_WIZARD_STEP1_RADIOIDENTIFY");
				chkSkipFollowing.Text = ResourceUtils.GetString("PP4_CATEGORIES_WIZARD_STEP1_CHKSKIPFOLLOWING");


			}
			catch (Exception error)
			{
				frmException errorMsg = new frmException(error);
				errorMsg.ShowDialog();
			}
		}

		#region Dispose
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			try
			{
				if( disposing )
				{
					// Stores the current size so that the LoadControlSize call in the constructor
					// can restore it the next time.
					LayoutUtils.SaveControlSize(Assembly.GetExecutingAssembly(), this);

					if(components != null)
					{
						components.Dispose();
					}
				}

				base.Dispose(disposing);
			}
			catch (Exception error)
			{
				frmException errorMsg = new frmException(error);
				errorMsg.ShowDialog();
			}
		}
		#endregion

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucStep1));
			this.visualGridElementStyle2 = new Xceed.Grid.VisualGridElementStyle();
			this.winPanel1 = new Xceed.Editors.WinPanel();
			this.panelActionsLeft = new Xceed.Editors.WinPanel();
			this.panelIdentify = new System.Windows.Forms.Panel();
			this.chkSkipFollowing = new Xceed.Editors.WinCheckBox();
			this.panel2 = new System.Windows.Forms.Panel();
			this.radioIdentify = new System.Windows.Forms.RadioButton();
			this.radioJunk = new System.Windows.Forms.RadioButton();
			this.panelMove = new System.Windows.Forms.Panel();
			this.chkCR = new Xceed.Editors.WinCheckBox();
			this.txtFolder = new Xceed.Editors.WinTextBox();
			this.btnFolder = new Xceed.Editors.WinButton();
			this.lblMoveToFolder = new System.Windows.Forms.Label();
			this.panel20 = new System.Windows.Forms.Panel();
			this.radioMove = new System.Windows.Forms.RadioButton();
			this.panelRedirect = new System.Windows.Forms.Panel();
			this.txtRedirect = new Xceed.Editors.WinTextBox();
			this.btnRedirect = new Xceed.Editors.WinButton();
			this.lblRedirect = new System.Windows.Forms.Label();
			this.panel11 = new System.Windows.Forms.Panel();
			this.radioRedirect = new System.Windows.Forms.RadioButton();
			this.panelReject = new System.Windows.Forms.Panel();
			this.txtRejectMessage = new Xceed.Editors.WinTextBox();
			this.txtRejectCode = new Xceed.Editors.WinNumericTextBox();
			this.lblReject = new System.Windows.Forms.Label();
			this.panel5 = new System.Windows.Forms.Panel();
			this.radioReject = new System.Windows.Forms.RadioButton();
			this.picCaption = new System.Windows.Forms.PictureBox();
			this.winPanel1.SuspendLayout();
			this.panelActionsLeft.SuspendLayout();
			this.panelIdentify.SuspendLayout();
			this.panelMove.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.txtFolder)).BeginInit();
			this.txtFolder.SuspendLayout();
			this.panelRedirect.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.txtRedirect)).BeginInit();
			this.txtRedirect.SuspendLayout();
			this.panelReject.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.txtRejectMessage)).BeginInit();
			this.txtRejectMessage.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.txtRejectCode)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.picCaption)).BeginInit();
			this.SuspendLayout();
			// 
			// winPanel1
			// 
			this.winPanel1.Controls.Add(this.panelActionsLeft);
			this.winPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.winPanel1.Location = new System.Drawing.Point(0, 0);
			this.winPanel1.Name = "winPanel1";
			this.winPanel1.Size = new System.Drawing.Size(416, 292);
			this.winPanel1.TabIndex = 4;
			this.winPanel1.UIStyle = Xceed.UI.UIStyle.System;
			// 
			// panelActionsLeft
			// 
			this.panelActionsLeft.Controls.Add(this.panelIdentify);
			this.panelActionsLeft.Controls.Add(this.radioIdentify);
			this.panelActionsLeft.Controls.Add(this.radioJunk);
			this.panelActionsLeft.Controls.Add(this.panelMove);
			this.panelActionsLeft.Controls.Add(this.radioMove);
			this.panelActionsLeft.Controls.Add(this.panelRedirect);
			this.panelActionsLeft.Controls.Add(this.radioRedirect);
			this.panelActionsLeft.Controls.Add(this.panelReject);
			this.panelActionsLeft.Controls.Add(this.radioReject);
			this.panelActionsLeft.Controls.Add(this.picCaption);
			this.panelActionsLeft.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelActionsLeft.Location = new System.Drawing.Point(0, 0);
			this.panelActionsLeft.Name = "panelActionsLeft";
			this.panelActionsLeft.Size = new System.Drawing.Size(416, 292);
			this.panelActionsLeft.TabIndex = 0;
			// 
			// panelIdentify
			// 
			this.panelIdentify.Controls.Add(this.chkSkipFollowing);
			this.panelIdentify.Controls.Add(this.panel2);
			this.panelIdentify.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelIdentify.Enabled = false;
			this.panelIdentify.Location = new System.Drawing.Point(0, 240);
			this.panelIdentify.Name = "panelIdentify";
			this.panelIdentify.Size = new System.Drawing.Size(416, 22);
			this.panelIdentify.TabIndex = 8;
			// 
			// chkSkipFollowing
			// 
			this.chkSkipFollowing.Checked = false;
			this.chkSkipFollowing.CheckState = System.Windows.Forms.CheckState.Unchecked;
			this.chkSkipFollowing.Dock = System.Windows.Forms.DockStyle.Top;
			this.chkSkipFollowing.Location = new System.Drawing.Point(12, 0);
			this.chkSkipFollowing.Name = "chkSkipFollowing";
			this.chkSkipFollowing.Size = new System.Drawing.Size(404, 20);
			this.chkSkipFollowing.TabIndex = 30;
			this.chkSkipFollowing.Text = "skip following checks";
			this.chkSkipFollowing.UIStyle = Xceed.UI.UIStyle.System;
			// 
			// panel2
			// 
			this.panel2.Dock = System.Windows.Forms.DockStyle.Left;
			this.panel2.Location = new System.Drawing.Point(0, 0);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(12, 22);
			this.panel2.TabIndex = 26;
			// 
			// radioIdentify
			// 
			this.radioIdentify.Dock = System.Windows.Forms.DockStyle.Top;
			this.radioIdentify.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.radioIdentify.Location = new System.Drawing.Point(0, 220);
			this.radioIdentify.Name = "radioIdentify";
			this.radioIdentify.Size = new System.Drawing.Size(416, 20);
			this.radioIdentify.TabIndex = 6;
			this.radioIdentify.Text = "identify only";
			this.radioIdentify.CheckedChanged += new System.EventHandler(this.radioIdentify_CheckedChanged);
			// 
			// radioJunk
			// 
			this.radioJunk.Dock = System.Windows.Forms.DockStyle.Top;
			this.radioJunk.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.radioJunk.Location = new System.Drawing.Point(0, 200);
			this.radioJunk.Name = "radioJunk";
			this.radioJunk.Size = new System.Drawing.Size(416, 20);
			this.radioJunk.TabIndex = 7;
			this.radioJunk.Text = "move to users junk e-mail folder";
			// 
			// panelMove
			// 
			this.panelMove.Controls.Add(this.chkCR);
			this.panelMove.Controls.Add(this.txtFolder);
			this.panelMove.Controls.Add(this.lblMoveToFolder);
			this.panelMove.Controls.Add(this.panel20);
			this.panelMove.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelMove.Enabled = false;
			this.panelMove.Location = new System.Drawing.Point(0, 140);
			this.panelMove.Name = "panelMove";
			this.panelMove.Size = new System.Drawing.Size(416, 60);
			this.panelMove.TabIndex = 5;
			// 
			// chkCR
			// 
			this.chkCR.Checked = false;
			this.chkCR.CheckState = System.Windows.Forms.CheckState.Unchecked;
			this.chkCR.Dock = System.Windows.Forms.DockStyle.Top;
			this.chkCR.Location = new System.Drawing.Point(12, 36);
			this.chkCR.Name = "chkCR";
			this.chkCR.Size = new System.Drawing.Size(404, 20);
			this.chkCR.TabIndex = 11;
			this.chkCR.Text = "send challenge/response";
			// 
			// txtFolder
			// 
			this.txtFolder.Controls.Add(this.btnFolder);
			this.txtFolder.Dock = System.Windows.Forms.DockStyle.Top;
			this.txtFolder.DropDownButton = null;
			this.txtFolder.Location = new System.Drawing.Point(12, 16);
			this.txtFolder.Name = "txtFolder";
			this.txtFolder.Size = new System.Drawing.Size(404, 20);
			this.txtFolder.TabIndex = 10;
			this.txtFolder.TextBoxArea.Name = "";
			this.txtFolder.TextBoxArea.ReadOnly = true;
			this.txtFolder.TextBoxArea.TabIndex = 0;
			this.txtFolder.TextBoxArea.TabStop = false;
			this.txtFolder.UIStyle = Xceed.UI.UIStyle.System;
			// 
			// btnFolder
			// 
			this.btnFolder.Dock = System.Windows.Forms.DockStyle.Right;
			this.btnFolder.Location = new System.Drawing.Point(378, 0);
			this.btnFolder.Name = "btnFolder";
			this.btnFolder.Size = new System.Drawing.Size(24, 18);
			this.btnFolder.TabIndex = 1;
			this.btnFolder.Text = "...";
			this.btnFolder.Click += new System.EventHandler(this.btnFolder_Click);
			// 
			// lblMoveToFolder
			// 
			this.lblMoveToFolder.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblMoveToFolder.Location = new System.Drawing.Point(12, 0);
			this.lblMoveToFolder.Name = "lblMoveToFolder";
			this.lblMoveToFolder.Size = new System.Drawing.Size(404, 16);
			this.lblMoveToFolder.TabIndex = 9;
			this.lblMoveToFolder.Text = "folder:";
			// 
			// panel20
			// 
			this.panel20.Dock = System.Windows.Forms.DockStyle.Left;
			this.panel20.Location = new System.Drawing.Point(0, 0);
			this.panel20.Name = "panel20";
			this.panel20.Size = new System.Drawing.Size(12, 60);
			this.panel20.TabIndex = 8;
			// 
			// radioMove
			// 
			this.radioMove.Dock = System.Windows.Forms.DockStyle.Top;
			this.radioMove.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.radioMove.Location = new System.Drawing.Point(0, 120);
			this.radioMove.Name = "radioMove";
			this.radioMove.Size = new System.Drawing.Size(416, 20);
			this.radioMove.TabIndex = 4;
			this.radioMove.Text = "move to folder";
			this.radioMove.CheckedChanged += new System.EventHandler(this.radioMove_CheckedChanged);
			// 
			// panelRedirect
			// 
			this.panelRedirect.Controls.Add(this.txtRedirect);
			this.panelRedirect.Controls.Add(this.lblRedirect);
			this.panelRedirect.Controls.Add(this.panel11);
			this.panelRedirect.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelRedirect.Enabled = false;
			this.panelRedirect.Location = new System.Drawing.Point(0, 80);
			this.panelRedirect.Name = "panelRedirect";
			this.panelRedirect.Size = new System.Drawing.Size(416, 40);
			this.panelRedirect.TabIndex = 3;
			// 
			// txtRedirect
			// 
			this.txtRedirect.Controls.Add(this.btnRedirect);
			this.txtRedirect.Dock = System.Windows.Forms.DockStyle.Top;
			this.txtRedirect.DropDownButton = null;
			this.txtRedirect.Location = new System.Drawing.Point(12, 16);
			this.txtRedirect.Name = "txtRedirect";
			this.txtRedirect.Size = new System.Drawing.Size(404, 20);
			this.txtRedirect.TabIndex = 84;
			this.txtRedirect.TextBoxArea.Name = "";
			this.txtRedirect.TextBoxArea.SelectOnFocus = true;
			this.txtRedirect.TextBoxArea.TabIndex = 0;
			this.txtRedirect.UIStyle = Xceed.UI.UIStyle.System;
			// 
			// btnRedirect
			// 
			this.btnRedirect.Dock = System.Windows.Forms.DockStyle.Right;
			this.btnRedirect.Location = new System.Drawing.Point(378, 0);
			this.btnRedirect.Name = "btnRedirect";
			this.btnRedirect.Size = new System.Drawing.Size(24, 18);
			this.btnRedirect.TabIndex = 1;
			this.btnRedirect.Text = "...";
			this.btnRedirect.Click += new System.EventHandler(this.btnRedirect_Click);
			// 
			// lblRedirect
			// 
			this.lblRedirect.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblRedirect.Location = new System.Drawing.Point(12, 0);
			this.lblRedirect.Name = "lblRedirect";
			this.lblRedirect.Size = new System.Drawing.Size(404, 16);
			this.lblRedirect.TabIndex = 9;
			this.lblRedirect.Text = "email address:";
			// 
			// panel11
			// 
			this.panel11.Dock = System.Windows.Forms.DockStyle.Left;
			this.panel11.Location = new System.Drawing.Point(0, 0);
			this.panel11.Name = "panel11";
			this.panel11.Size = new System.Drawing.Size(12, 40);
			this.panel11.TabIndex = 8;
			// 
			// radioRedirect
			// 
			this.radioRedirect.Dock = System.Windows.Forms.DockStyle.Top;
			this.radioRedirect.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.radioRedirect.Location = new System.Drawing.Point(0, 60);
			this.radioRedirect.Name = "radioRedirect";
			this.radioRedirect.Size = new System.Drawing.Size(416, 20);
			this.radioRedirect.TabIndex = 2;
			this.radioRedirect.Text = "redirect";
			this.radioRedirect.CheckedChanged += new System.EventHandler(this.radioRedirect_CheckedChanged);
			// 
			// panelReject
			// 
			this.panelReject.Controls.Add(this.txtRejectMessage);
			this.panelReject.Controls.Add(this.lblReject);
			this.panelReject.Controls.Add(this.panel5);
			this.panelReject.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelReject.Enabled = false;
			this.panelReject.Location = new System.Drawing.Point(0, 20);
			this.panelReject.Name = "panelReject";
			this.panelReject.Size = new System.Drawing.Size(416, 40);
			this.panelReject.TabIndex = 1;
			// 
			// txtRejectMessage
			// 
			this.txtRejectMessage.Controls.Add(this.txtRejectCode);
			this.txtRejectMessage.Dock = System.Windows.Forms.DockStyle.Top;
			this.txtRejectMessage.DropDownButton = null;
			this.txtRejectMessage.Location = new System.Drawing.Point(12, 16);
			this.txtRejectMessage.Name = "txtRejectMessage";
			this.txtRejectMessage.Size = new System.Drawing.Size(404, 20);
			this.txtRejectMessage.TabIndex = 3;
			this.txtRejectMessage.TextBoxArea.Name = "";
			this.txtRejectMessage.TextBoxArea.SelectOnFocus = true;
			this.txtRejectMessage.TextBoxArea.TabIndex = 0;
			// 
			// txtRejectCode
			// 
			this.txtRejectCode.AllowDropDown = false;
			this.txtRejectCode.BorderStyle = Xceed.Editors.EnhancedBorderStyle.None;
			this.txtRejectCode.DataType = typeof(int);
			this.txtRejectCode.Dock = System.Windows.Forms.DockStyle.Left;
			this.txtRejectCode.DropDownButton = null;
			this.txtRejectCode.DropDownControl.CausesValidation = false;
			this.txtRejectCode.DropDownControl.Size = new System.Drawing.Size(135, 110);
			this.txtRejectCode.DropDownControl.TabIndex = 0;
			this.txtRejectCode.Location = new System.Drawing.Point(0, 0);
			this.txtRejectCode.Name = "txtRejectCode";
			this.txtRejectCode.Size = new System.Drawing.Size(32, 18);
			this.txtRejectCode.TabIndex = 0;
			this.txtRejectCode.TextBoxArea.MaxLength = 3;
			this.txtRejectCode.TextBoxArea.Name = "";
			this.txtRejectCode.TextBoxArea.SelectOnFocus = true;
			this.txtRejectCode.TextBoxArea.TabIndex = 0;
			this.txtRejectCode.TextBoxArea.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.txtRejectCode.TextBoxArea.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtRejectCode_TextBoxArea_KeyPress);
			this.txtRejectCode.TextPadding = new Xceed.Editors.Margins(2, 0, 2, 2);
			this.txtRejectCode.Value = 550;
			this.txtRejectCode.Validating += new System.ComponentModel.CancelEventHandler(this.txtRejectCode_Validating);
			// 
			// lblReject
			// 
			this.lblReject.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblReject.Location = new System.Drawing.Point(12, 0);
			this.lblReject.Name = "lblReject";
			this.lblReject.Size = new System.Drawing.Size(404, 16);
			this.lblReject.TabIndex = 9;
			this.lblReject.Text = "specify reject code and message:";
			// 
			// panel5
			// 
			this.panel5.Dock = System.Windows.Forms.DockStyle.Left;
			this.panel5.Location = new System.Drawing.Point(0, 0);
			this.panel5.Name = "panel5";
			this.panel5.Size = new System.Drawing.Size(12, 40);
			this.panel5.TabIndex = 8;
			// 
			// radioReject
			// 
			this.radioReject.Dock = System.Windows.Forms.DockStyle.Top;
			this.radioReject.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.radioReject.Location = new System.Drawing.Point(0, 0);
			this.radioReject.Name = "radioReject";
			this.radioReject.Size = new System.Drawing.Size(416, 20);
			this.radioReject.TabIndex = 0;
			this.radioReject.Text = "delete";
			this.radioReject.CheckedChanged += new System.EventHandler(this.radioReject_CheckedChanged);
			// 
			// picCaption
			// 
			this.picCaption.Image = ((System.Drawing.Image)(resources.GetObject("picCaption.Image")));
			this.picCaption.Location = new System.Drawing.Point(352, 260);
			this.picCaption.Name = "picCaption";
			this.picCaption.Size = new System.Drawing.Size(28, 32);
			this.picCaption.TabIndex = 8;
			this.picCaption.TabStop = false;
			this.picCaption.Visible = false;
			// 
			// ucStep1
			// 
			this.BackColor = System.Drawing.SystemColors.Window;
			this.Controls.Add(this.winPanel1);
			this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Name = "ucStep1";
			this.Size = new System.Drawing.Size(416, 292);
			this.winPanel1.ResumeLayout(false);
			this.panelActionsLeft.ResumeLayout(false);
			this.panelIdentify.ResumeLayout(false);
			this.panelMove.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.txtFolder)).EndInit();
			this.txtFolder.ResumeLayout(false);
			this.panelRedirect.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.txtRedirect)).EndInit();
			this.txtRedirect.ResumeLayout(false);
			this.panelReject.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.txtRejectMessage)).EndInit();
			this.txtRejectMessage.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.txtRejectCode)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.picCaption)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		#region Wizard automation

		/// <summary>
		/// Reports this page as step 1 of 3, with Back disabled. It then loads the action object
		/// into the controls, choosing the radio button from PrimaryAction and decoding
		/// PrimaryActionData in the same format that ValidateData writes.
		/// </summary>
		public override void Init(out string Title, out string TitleDesc, out string InformationText, out Image WizardImage, out Image PropertiesImage, out int StepIndex, out int StepCount, out bool EnableBack, out bool EnableNext)
		{
			StepIndex = 1;
			StepCount = 3;

			Title = ResourceUtils.GetString("PP4_CATEGORIES_WIZARD_STEP1_TITLE");
			TitleDesc = ResourceUtils.GetString("PP4_CATEGORIES_WIZARD_STEP1_TITLEDESC");
			InformationText = "";
			WizardImage = picCaption.Image;
			PropertiesImage = picCaption.Image;
			EnableBack = false;
			EnableNext = true;

			try
			{
				// The junk-folder option is shown only when the server reports one particular
				// MailServerVersionEnum value.
				radioJunk.Visible = (ProductInformation.GetMailServerVersion(this.Installation.AlbeNixComputer) == MailServerVersionEnum.Mailtraq200x);
			
				// An object already set, for example by LoadPropertyData, is kept. Only an empty
				// slot gets a new action with id -1 and the Identify primary action, stamped as
				// created and modified by the current user now.
				if (ItemDataList.Object == null)
				{
					ItemDataList.Object = new TableGenericAction.GenericAction
						(this.Folder.Installation, this.Folder, -1, "", "", GenericActionTypeEnum.AntiSpam, GenericPrimaryActionEnum.Identify, "", false,
						null, false, null, false, new SCL(8), false, false, false, false,
						false, false, false, false, null, new UserModification(Installation.User, DateTime.Now), new UserModification(Installation.User, DateTime.Now));
				}

				switch ((ItemDataList.Object as IGenericAction).PrimaryAction)
				{
					case GenericPrimaryActionEnum.Delete:
						radioReject.Checked = true;
						// Delete data is a multi-value string: index 0 holds the reject code and
						// index 1 holds the message, matching the CreateMVString call in
						// ValidateData.
						txtRejectCode.Text = StringUtils.GetMVString((ItemDataList.Object as IGenericAction).PrimaryActionData, 0);
						txtRejectMessage.Text = StringUtils.GetMVString((ItemDataList.Object as IGenericAction).PrimaryActionData, 1);
						break;
					case GenericPrimaryActionEnum.Redirect:
						radioRedirect.Checked = true;
						txtRedirect.Text = (ItemDataList.Object as IGenericAction).PrimaryActionData;
						break;
					case GenericPrimaryActionEnum.MoveToFolder:
						radioMove.Checked = true;
						// Move data is the folder id with an optional "CR" suffix. For example,
						// "12CR" checks chkCR, and removing "CR" leaves 12 as the folder id to
						// look up.
						chkCR.Checked = (ItemDataList.Object as IGenericAction).PrimaryActionData.Contains("CR");

						using (TableMonitoringFolder table = new TableMonitoringFolder(this.Installation, this.Installation.AlbeNixComputer.Pipes.Configuration))
						{
							IMonitoringFolder folder = table.GetMonitoringFolderByID(Convert.ToInt32((ItemDataList.Object as IGenericAction).PrimaryActionData.Replace("CR", "")));
							// If no folder has that id, txtFolder.Tag stays null, so ValidateData
							// rejects the move option until a folder is picked again.
							if (folder != null)
							{
								txtFolder.Tag = folder;
								txtFolder.Text = folder.Name;
							}
						}
						break;
					case GenericPrimaryActionEnum.Identify:
						radioIdentify.Checked = true;
						// All the radio buttons share panelActionsLeft, so checking radioJunk here
						// clears radioIdentify. That is how stored Identify data containing "JUNK"
						// reopens as the junk option.
						radioJunk.Checked = (ItemDataList.Object as IGenericAction).PrimaryActionData.Contains("JUNK");
						chkSkipFollowing.Checked = (ItemDataList.Object as IGenericAction).PrimaryActionData.Contains("SKIP");
						break;
				}
			}
			catch (Exception error)
			{
				frmException errorMsg = new frmException(error);
				errorMsg.ShowDialog();
			}
		}



		/// <summary>
		/// Returns false on the first check that fails and shows its message only when ShowMessages
		/// is set. The chosen action is written into ItemDataList.Object before the later checks
		/// run, so the object is already updated even when one of those checks then returns false.
		/// </summary>
		public override bool ValidateData(bool ShowMessages)
		{
			try
			{
				// This check must come before the writes below, because the move branch reads Id
				// from txtFolder.Tag.
				if (radioMove.Checked && txtFolder.Tag == null)
				{
					if (ShowMessages)
					{
						MessageBox.Show(this.FindForm(), ResourceUtils.GetString("PP4_CATEGORIES_WIZARD_STEP1_VALIDATION_NOFOLDERSPECIFIED"), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
					}

					return false;
				}

				if (radioReject.Checked)
				{
					(ItemDataList.Object as IGenericAction).PrimaryAction = GenericPrimaryActionEnum.Delete;
					(ItemDataList.Object as IGenericAction).PrimaryActionData = StringUtils.CreateMVString(txtRejectCode.Text, txtRejectMessage.Text);
				}
				else if (radioRedirect.Checked)
				{
					(ItemDataList.Object as IGenericAction).PrimaryAction = GenericPrimaryActionEnum.Redirect;
					(ItemDataList.Object as IGenericAction).PrimaryActionData = txtRedirect.Text;
				}
				else if (radioMove.Checked)
				{
					(ItemDataList.Object as IGenericAction).PrimaryAction = GenericPrimaryActionEnum.MoveToFolder;
					(ItemDataList.Object as IGenericAction).PrimaryActionData = (txtFolder.Tag as IMonitoringFolder).Id + (chkCR.Checked ? "CR" : "");
				}
				else if (radioJunk.Checked)
				{
					(ItemDataList.Object as IGenericAction).PrimaryAction = GenericPrimaryActionEnum.Identify;
					(ItemDataList.Object as IGenericAction).PrimaryActionData = "JUNK";
				}
				else if (radioIdentify.Checked)
				{
					(ItemDataList.Object as IGenericAction).PrimaryAction = GenericPrimaryActionEnum.Identify;
					(ItemDataList.Object as IGenericAction).PrimaryActionData = (chkSkipFollowing.Checked ? "SKIP" : "");
				}

				// When no radio button is checked, none of the branches above ran and the object
				// is left unchanged.
				if (!radioReject.Checked && !radioRedirect.Checked && !radioMove.Checked && !radioIdentify.Checked && !radioJunk.Checked)
				{
					if (ShowMessages)
					{
						MessageBox.Show(this.FindForm(), ResourceUtils.GetString("PP4_CATEGORIES_WIZARD_STEP1_VALIDATION_NOACTIONSPECIFIED"), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
					}

					return false;
				}

				// Besides this zero check, the Validating handler keeps the code between 200 and
				// 599 while it is edited.
				if (radioReject.Checked && System.Convert.ToInt32(txtRejectCode.Value) == 0)
				{
					if (ShowMessages)
					{
						MessageBox.Show(this.FindForm(), ResourceUtils.GetString("PP4_CATEGORIES_WIZARD_STEP1_VALIDATION_NOERRORCODESPECIFIED"), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
					}

					return false;
				}

				if (radioReject.Checked && txtRejectMessage.Text.Length == 0)
				{
					if (ShowMessages)
					{
						MessageBox.Show(this.FindForm(), ResourceUtils.GetString("PP4_CATEGORIES_WIZARD_STEP1_VALIDATION_NOERRORMESSAGESPECIFIED"), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
					}

					return false;
				}

				// The reject message must pass StringUtils.Is7bit as well as being non-empty.
				if (radioReject.Checked && !StringUtils.Is7bit(txtRejectMessage.Text))
				{
					if (ShowMessages)
					{
						MessageBox.Show(this.FindForm(), ResourceUtils.GetString("PP4_CATEGORIES_WIZARD_STEP1_VALIDATION_INVALIDERRORMESSAGESPECIFIED"), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
					}

					return false;
				}

				if (radioRedirect.Checked && txtRedirect.Text.Length == 0)
				{
					if (ShowMessages)
					{
						MessageBox.Show(this.FindForm(), ResourceUtils.GetString("PP4_CATEGORIES_WIZARD_STEP1_VALIDATION_NOREDIRECTEMAILSPECIFIED"), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
					}

					return false;
				}

				// The redirect check only requires an "@" somewhere in the text, and the text may
				// hold several addresses chosen through btnRedirect.
				if (radioRedirect.Checked && txtRedirect.Text.IndexOf("@") == -1)
				{
					if (ShowMessages)
					{
						MessageBox.Show(this.FindForm(), ResourceUtils.GetString("PP4_CATEGORIES_WIZARD_STEP1_VALIDATION_INVALIDREDIRECTEMAILSPECIFIED"), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
					}

					return false;
				}
			}
			catch (Exception error)
			{
				frmException errorMsg = new frmException(error);
				errorMsg.ShowDialog();
			}

			return true;
		}

		public override QuariTo.AlbeNix.Email.Admin.Common.ucBaseWizard GetNextStep()
		{
			try
			{
				// Each call builds a new ucStep2. Null is returned only after an error has been
				// shown.
				return new ucStep2();
			}
			catch (Exception error)
			{
				frmException errorMsg = new frmException(error);
				errorMsg.ShowDialog();
			}

			return null;
		}


		public override bool LoadPropertyData(Object Item)
		{
			try
			{
				// Holds the item itself and copies its Created and LastModified stamps, so the
				// Init that follows displays this item rather than a new default.
				ItemDataList.Object = (IGenericAction)Item;
				ItemDataList.Created = (Item as IGenericAction).Created;
				ItemDataList.LastModified = (Item as IGenericAction).LastModified;
			}
			catch (Exception error)
			{
				frmException errorMsg = new frmException(error);
				errorMsg.ShowDialog();
			}

			return true;
		}

		public override bool SavePropertyData()
		{
			try
			{
				// The progress form stays up during the write and is hidden before any error box
				// so that it does not cover the message.
				using (ProgressForm progress = new ProgressForm(this.FindForm(), ResourceUtils.GetString("PROGRESSFORM_DEFAULT_SAVING"), false))
				{
					using (TableGenericAction tmTable = new TableGenericAction(Installation, Installation.AlbeNixComputer.Pipes.Configuration))
					{
						// A false result from UpdateGenericAction means the write was refused.
						// ItemDataList.Object is passed as it was left by ValidateData.
						if (!tmTable.UpdateGenericAction(this.Installation.User, ItemDataList.Object as IGenericAction))
						{
							progress.Hide();
							MessageBox.Show(FindForm(), ResourceUtils.GetString("ALLFORMS_ERR_DB_WRITING", "Failed to write anti-spam category entry"), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
							return false;
						}
					}
				}
			}
			catch (Exception error)
			{
				frmException errorMsg = new frmException(error);
				errorMsg.ShowDialog();
				return false;
			}

			// An exception is shown to the user and yields false, as does an
			// UpdateGenericAction refusal.
			return true;
		}

		#endregion

		private void radioReject_CheckedChanged(object sender, System.EventArgs e)
		{
			// Each option panel is enabled only while its radio button is checked, and all of them
			// start disabled in the designer.
			panelReject.Enabled = radioReject.Checked;
		}

		private void radioRedirect_CheckedChanged(object sender, System.EventArgs e)
		{
			panelRedirect.Enabled = radioRedirect.Checked;
		}

		private void radioMove_CheckedChanged(object sender, System.EventArgs e)
		{
			// Leaving the move option also clears chkCR, so picking it again starts without
			// challenge/response.
			panelMove.Enabled = radioMove.Checked;
			if (!panelMove.Enabled)
			{
				chkCR.Checked = false;
			}
		}

		private void radioIdentify_CheckedChanged(object sender, System.EventArgs e)
		{
			// Leaving the identify option also clears chkSkipFollowing, for the same reason as
			// chkCR above.
			panelIdentify.Enabled = radioIdentify.Checked;
			if (!panelIdentify.Enabled)
			{
				chkSkipFollowing.Checked = false;
			}
		}

		private void btnRedirect_Click(object sender, System.EventArgs e)
		{
			// The address picker comes from the Users component, found by its DLL name. If it is
			// missing, an exception is thrown, and this handler does not catch it.
			IAlbeNixEmailComponent usersComponent = Installation.GetComponent("AlbeNix.Email.Admin.Component.Users.dll");

			if (usersComponent == null)
				throw new Exception("Users component not found");

			using (frmSelectUser userForm = new frmSelectUser(usersComponent, true))
			{
				// A wait cursor shows while FillList fills the list and is reset before the dialog
				// opens.
				ParentForm.Cursor = Cursors.WaitCursor;
				userForm.FillList(true);
				ParentForm.Cursor = Cursors.Default;

				if (userForm.ShowDialog(this) == DialogResult.OK)
				{
					// The text is replaced by the selected addresses rather than added to.
					txtRedirect.Text = userForm.SelectedAddresses;
				}
			}
		}

		private void btnFolder_Click(object sender, System.EventArgs e)
		{
			// The folder component is looked up through Component.Installation, not through this
			// control's own Installation property.
			IAlbeNixEmailComponent monitoringFolderComponent = Component.Installation.GetComponent("AlbeNix.Email.Admin.Component.Monitoring.Folders.dll");

			if (monitoringFolderComponent == null)
				throw new Exception("Monitoring folder component not found");

			using (frmMoveToMonitoringFolder destinationForm = new frmMoveToMonitoringFolder(monitoringFolderComponent.Installation, monitoringFolderComponent.ParentFolder, false))
			{
				if (destinationForm.ShowDialog(this) == DialogResult.OK)
				{
					// The full folder tree path is shown, while Tag keeps the folder object whose
					// Id ValidateData stores. Init shows only folder.Name for a stored folder.
					txtFolder.Text = destinationForm.DestinationFolder.FolderTree;
					txtFolder.Tag = destinationForm.DestinationFolder;
				}
			}
		}

		private void txtRejectCode_TextBoxArea_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// Blocks the comma, the period and the minus sign so that only whole non-negative
			// numbers can be typed. The 3-character MaxLength limits the length.
			if (e.KeyChar == ',' || e.KeyChar == '.' || e.KeyChar == '-')
			{
				e.Handled = true;
			}
		}

		private void txtRejectCode_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			try
			{
				// A code is accepted only from 200 to 599. For example, 550 passes, while 199 or
				// 600 cancels the validation and keeps the focus in the box.
				int minimumNumber = 200;
				int maximumNumber = 599;

				if ((int)(sender as WinNumericTextBox).Value < minimumNumber || (int)(sender as WinNumericTextBox).Value > maximumNumber)
				{
					// A disabled box, including one inside the disabled reject panel, shows no
					// message but still cancels. Any exception, such as a Value that does not cast
					// to int, is ignored.
					if ((sender as WinNumericTextBox).Enabled)
						MessageBox.Show(this.FindForm(),
							ResourceUtils.GetString("ALLFORMS_NUMERICVALUEINVALID", minimumNumber.ToString(), maximumNumber.ToString()),
							ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"),
							MessageBoxButtons.OK,
							MessageBoxIcon.Error);

					e.Cancel = true;
				}
			}
			catch
			{
			}
		}
	}
}
