/*
 * A rule-action editor control lets a user pick the sender address for notification mail and
 * choose which parties get notified, each with an e-mail template. The parties are sender,
 * recipient, their managers, administrators, and other addresses. SetData parses a pipe-separated
 * string of two-letter-prefixed tokens into the check boxes and text boxes. GetData writes the
 * same format back, with a readable description. ValidateSelection checks the choices before
 * saving, and TranslateData remaps template IDs inside a stored string. The chosen ITemplate lives
 * in each template text box's Tag, which is the state shared by the browse handlers, GetData and
 * ValidateSelection.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Reflection;
using System.Windows.Forms;

using Xceed.Editors;

using QuariTo.AlbeNix.Email.Admin.Common;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Resources;

namespace QuariTo.AlbeNix.Email.Admin.Component
{
	/// <summary>
	/// Rule action dialog for sending e-mail notifications.
	/// </summary>
   public class ucActEmailNotification : ucBaseRuleDialog
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// The form has three rows, each ending in Ex. Each row has a left column panel (Left_1,
		/// Left_2, Left_3) holding sender, sender manager or administrator. The other half holds
		/// recipient, recipient manager, or the other template and address. Resize keeps each left
		/// column at half the row width.
		/// </summary>
		private System.Windows.Forms.Panel panelAcceptOther;
		private System.Windows.Forms.Panel panelAcceptOtherRight2;
		private System.Windows.Forms.Panel panelAcceptOtherRight1;
		private System.Windows.Forms.Panel panelAccept_Left_3;
		private System.Windows.Forms.Panel panelAcceptAdministrator;
		private System.Windows.Forms.Panel panelAcceptAdministratorRight;

		private System.Windows.Forms.Panel panelAccept_Left3_Sep1;
		private System.Windows.Forms.PictureBox picCaption;
		public System.Windows.Forms.PictureBox picCategory;
		private System.Windows.Forms.Label lblFrom;
		private System.Windows.Forms.Panel panelAcceptRecipient;
		private System.Windows.Forms.Panel panelAcceptRecipientRight;
		private System.Windows.Forms.Panel panelAccept_Left_1;
		private System.Windows.Forms.Panel panelAcceptSender;
		private System.Windows.Forms.Panel panelAcceptSenderRight;
		private System.Windows.Forms.Panel panelAccept_Left1_Sep1;
		private System.Windows.Forms.Panel panelAcceptSep1;
		private System.Windows.Forms.Panel panelAcceptRecipientManager;
		private System.Windows.Forms.Panel panelAcceptRecipientManagerRight;
		private System.Windows.Forms.Panel panelAccept_Left_2;
		private System.Windows.Forms.Panel panelAcceptSenderManager;
		private System.Windows.Forms.Panel panelAcceptSenderManagerRight;
		private System.Windows.Forms.Panel panelAccept_Left2_Sep1;
		private System.Windows.Forms.Panel panelAcceptSep2;
		private System.Windows.Forms.Panel panelOptionsTop;
		/// <summary>
		/// The template boxes have a read-only, non-tab-stop text area, so their text and Tag
		/// change only through the browse buttons. txtFrom and txtAcceptOtherAddress are editable
		/// and select their text on focus.
		/// </summary>
		private Xceed.Editors.WinTextBox txtAcceptSender;
		private Xceed.Editors.WinButton btnAcceptSender;
		private Xceed.Editors.WinTextBox txtFrom;
		private Xceed.Editors.WinButton btnFrom;
		private Xceed.Editors.WinCheckBox chkAcceptSender;
		private Xceed.Editors.WinTextBox txtAcceptSenderManager;
		private Xceed.Editors.WinButton btnAcceptSenderManager;
		 private Xceed.Editors.WinCheckBox chkAcceptSenderManager;
		private Xceed.Editors.WinTextBox txtAcceptAdministrator;
		private Xceed.Editors.WinButton btnAcceptAdministrator;
		 private Xceed.Editors.WinCheckBox chkAcceptAdministrator;
		private Xceed.Editors.WinTextBox txtAcceptRecipient;
		private Xceed.Editors.WinButton btnAcceptRecipient;
		private Xceed.Editors.WinTextBox txtAcceptRecipientManager;
		private Xceed.Editors.WinButton btnAcceptRecipientManager;
		private Xceed.Editors.WinTextBox txtAcceptOtherAddress;
		private Xceed.Editors.WinButton btnAcceptOtherAddress;
		private Xceed.Editors.WinTextBox txtAcceptOther;
		private Xceed.Editors.WinButton btnAcceptOther;
		 private Xceed.Editors.WinCheckBox chkAcceptRecipient;
		 private Xceed.Editors.WinCheckBox chkAcceptRecipientManager;
		 private Xceed.Editors.WinCheckBox chkAcceptOther;
		private System.Windows.Forms.Panel panelAcceptOther_Sep1Ex;

		private System.Windows.Forms.Panel panelFrom_Sep1;
		private System.Windows.Forms.Panel panelAcceptOtherAddressEx;
		private System.Windows.Forms.Panel panelAccept_1Ex;
		private System.Windows.Forms.Panel panelAccept_2Ex;
		private System.Windows.Forms.Panel panelAccept_3Ex;
		private System.Windows.Forms.Label lblTo;

		private IAction _action;
      /// <summary>
      /// Set by SetData and dereferenced by every browse handler, so SetData has to run before any
      /// browse button is clicked.
      /// </summary>
      private IAlbeNixEmailComponent _component;

		public ucActEmailNotification(IAction action)
		{
			try
			{
			   // InitializeComponent must come first, because the font update, the saved-size load
			   // and the text assignments below all touch controls it creates. LoadControlSize
			   // pairs with SaveControlSize in Dispose.
			   InitializeComponent();
            FontUtils.UpdateFont(this);
            LayoutUtils.LoadControlSize(Assembly.GetExecutingAssembly(), this);
				_action = action;

            // The designer texts are placeholders that these resource strings replace; all seven
            // browse buttons share the same BTN_BROWSE string.
            lblFrom.Text = ResourceUtils.GetString("PP4_RULES_FRMSENDNOTIFICATION_LBLFROM");
            btnFrom.Text = ResourceUtils.GetString("BTN_BROWSE");
            lblTo.Text = ResourceUtils.GetString("PP4_RULES_FRMSENDNOTIFICATION_LBLTO");
            chkAcceptSender.Text = ResourceUtils.GetString("PP4_RULES_FRMSENDNOTIFICATION_CHKSENDER");
            chkAcceptRecipient.Text = ResourceUtils.GetString("PP4_RULES_FRMSENDNOTIFICATION_CHKRECIPIENT");
            chkAcceptSenderManager.Text = ResourceUtils.GetString("PP4_RULES_FRMSENDNOTIFICATION_CHKSENDERMANAGER");
            chkAcceptRecipientManager.Text = ResourceUtils.GetString("PP4_RULES_FRMSENDNOTIFICATION_CHKRECIPIENTMANAGER");
            chkAcceptAdministrator.Text = ResourceUtils.GetString("PP4_RULES_FRMSENDNOTIFICATION_CHKADMINISTRATOR");
            chkAcceptOther.Text = ResourceUtils.GetString("PP4_RULES_FRMSENDNOTIFICATION_CHKOTHER");
            btnAcceptSender.Text = ResourceUtils.GetString("BTN_BROWSE");
            btnAcceptRecipient.Text = ResourceUtils.GetString("BTN_BROWSE");
            btnAcceptSenderManager.Text = ResourceUtils.GetString("BTN_BROWSE");
            btnAcceptRecipientManager.Text = ResourceUtils.GetString("BTN_BROWSE");
            btnAcceptAdministrator.Text = ResourceUtils.GetString("BTN_BROWSE");
            btnAcceptOtherAddress.Text = ResourceUtils.GetString("BTN_BROWSE");
            btnAcceptOther.Text = ResourceUtils.GetString("BTN_BROWSE");
			}
			catch(Exception exp) 
			{
				// A failure here is shown in the exception dialog rather than thrown, so the
				// constructor returns and the control may be only partly set up.
				frmException exception = new frmException(exp);
				exception.ShowDialog();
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
               // Sizes are saved inside the disposing branch, before components and the base
               // control are released, while the child controls still exist.
               LayoutUtils.SaveControlSize(Assembly.GetExecutingAssembly(), this);
					if(components != null)
					{
						components.Dispose();
					}
				}
				base.Dispose( disposing );
			}
			catch(Exception exp) 
			{
				frmException exception = new frmException(exp);
				exception.ShowDialog();
			}
		}

		#region Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
         System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ucActEmailNotification));
         this.panelAccept_3Ex = new System.Windows.Forms.Panel();
         this.panelAcceptOther = new System.Windows.Forms.Panel();
         this.txtAcceptOther = new Xceed.Editors.WinTextBox();
         this.btnAcceptOther = new Xceed.Editors.WinButton();
         this.panelAcceptOtherRight2 = new System.Windows.Forms.Panel();
         this.panelAcceptOther_Sep1Ex = new System.Windows.Forms.Panel();
         this.panelAcceptOtherAddressEx = new System.Windows.Forms.Panel();
         this.txtAcceptOtherAddress = new Xceed.Editors.WinTextBox();
         this.btnAcceptOtherAddress = new Xceed.Editors.WinButton();
         this.panelAcceptOtherRight1 = new System.Windows.Forms.Panel();
         this.chkAcceptOther = new Xceed.Editors.WinCheckBox();
         this.panelAccept_Left_3 = new System.Windows.Forms.Panel();
         this.panelAcceptAdministrator = new System.Windows.Forms.Panel();
         this.txtAcceptAdministrator = new Xceed.Editors.WinTextBox();
         this.btnAcceptAdministrator = new Xceed.Editors.WinButton();
         this.panelAcceptAdministratorRight = new System.Windows.Forms.Panel();
         this.chkAcceptAdministrator = new Xceed.Editors.WinCheckBox();
         this.panelAccept_Left3_Sep1 = new System.Windows.Forms.Panel();
         this.picCaption = new System.Windows.Forms.PictureBox();
         this.picCategory = new System.Windows.Forms.PictureBox();
         this.lblFrom = new System.Windows.Forms.Label();
         this.panelAccept_1Ex = new System.Windows.Forms.Panel();
         this.panelAcceptRecipient = new System.Windows.Forms.Panel();
         this.txtAcceptRecipient = new Xceed.Editors.WinTextBox();
         this.btnAcceptRecipient = new Xceed.Editors.WinButton();
         this.panelAcceptRecipientRight = new System.Windows.Forms.Panel();
         this.chkAcceptRecipient = new Xceed.Editors.WinCheckBox();
         this.panelAccept_Left_1 = new System.Windows.Forms.Panel();
         this.panelAcceptSender = new System.Windows.Forms.Panel();
         this.txtAcceptSender = new Xceed.Editors.WinTextBox();
         this.btnAcceptSender = new Xceed.Editors.WinButton();
         this.panelAcceptSenderRight = new System.Windows.Forms.Panel();
         this.chkAcceptSender = new Xceed.Editors.WinCheckBox();
         this.panelAccept_Left1_Sep1 = new System.Windows.Forms.Panel();
         this.panelAcceptSep1 = new System.Windows.Forms.Panel();
         this.panelAccept_2Ex = new System.Windows.Forms.Panel();
         this.panelAcceptRecipientManager = new System.Windows.Forms.Panel();
         this.txtAcceptRecipientManager = new Xceed.Editors.WinTextBox();
         this.btnAcceptRecipientManager = new Xceed.Editors.WinButton();
         this.panelAcceptRecipientManagerRight = new System.Windows.Forms.Panel();
         this.chkAcceptRecipientManager = new Xceed.Editors.WinCheckBox();
         this.panelAccept_Left_2 = new System.Windows.Forms.Panel();
         this.panelAcceptSenderManager = new System.Windows.Forms.Panel();
         this.txtAcceptSenderManager = new Xceed.Editors.WinTextBox();
         this.btnAcceptSenderManager = new Xceed.Editors.WinButton();
         this.panelAcceptSenderManagerRight = new System.Windows.Forms.Panel();
         this.chkAcceptSenderManager = new Xceed.Editors.WinCheckBox();
         this.panelAccept_Left2_Sep1 = new System.Windows.Forms.Panel();
         this.panelFrom_Sep1 = new System.Windows.Forms.Panel();
         this.panelAcceptSep2 = new System.Windows.Forms.Panel();
         this.panelOptionsTop = new System.Windows.Forms.Panel();
         this.txtFrom = new Xceed.Editors.WinTextBox();
         this.btnFrom = new Xceed.Editors.WinButton();
         this.lblTo = new System.Windows.Forms.Label();
         this.panelAccept_3Ex.SuspendLayout();
         this.panelAcceptOther.SuspendLayout();
         ((System.ComponentModel.ISupportInitialize)(this.txtAcceptOther)).BeginInit();
         this.txtAcceptOther.SuspendLayout();
         this.panelAcceptOtherAddressEx.SuspendLayout();
         ((System.ComponentModel.ISupportInitialize)(this.txtAcceptOtherAddress)).BeginInit();
         this.txtAcceptOtherAddress.SuspendLayout();
         this.panelAcceptOtherRight1.SuspendLayout();
         this.panelAccept_Left_3.SuspendLayout();
         this.panelAcceptAdministrator.SuspendLayout();
         ((System.ComponentModel.ISupportInitialize)(this.txtAcceptAdministrator)).BeginInit();
         this.txtAcceptAdministrator.SuspendLayout();
         this.panelAccept_1Ex.SuspendLayout();
         this.panelAcceptRecipient.SuspendLayout();
         ((System.ComponentModel.ISupportInitialize)(this.txtAcceptRecipient)).BeginInit();
         this.txtAcceptRecipient.SuspendLayout();
         this.panelAccept_Left_1.SuspendLayout();
         this.panelAcceptSender.SuspendLayout();
         ((System.ComponentModel.ISupportInitialize)(this.txtAcceptSender)).BeginInit();
         this.txtAcceptSender.SuspendLayout();
         this.panelAccept_2Ex.SuspendLayout();
         this.panelAcceptRecipientManager.SuspendLayout();
         ((System.ComponentModel.ISupportInitialize)(this.txtAcceptRecipientManager)).BeginInit();
         this.txtAcceptRecipientManager.SuspendLayout();
         this.panelAccept_Left_2.SuspendLayout();
         this.panelAcceptSenderManager.SuspendLayout();
         ((System.ComponentModel.ISupportInitialize)(this.txtAcceptSenderManager)).BeginInit();
         this.txtAcceptSenderManager.SuspendLayout();
         ((System.ComponentModel.ISupportInitialize)(this.txtFrom)).BeginInit();
         this.txtFrom.SuspendLayout();
         this.SuspendLayout();
         // 
         // panelAccept_3Ex
         // 
         this.panelAccept_3Ex.Controls.Add(this.panelAcceptOther);
         this.panelAccept_3Ex.Controls.Add(this.panelAcceptOther_Sep1Ex);
         this.panelAccept_3Ex.Controls.Add(this.panelAcceptOtherAddressEx);
         this.panelAccept_3Ex.Controls.Add(this.panelAccept_Left_3);
         this.panelAccept_3Ex.Dock = System.Windows.Forms.DockStyle.Top;
         this.panelAccept_3Ex.Location = new System.Drawing.Point(0, 164);
         this.panelAccept_3Ex.Name = "panelAccept_3Ex";
         this.panelAccept_3Ex.Size = new System.Drawing.Size(600, 48);
         this.panelAccept_3Ex.TabIndex = 58;
         // 
         // panelAcceptOther
         // 
         this.panelAcceptOther.Controls.Add(this.txtAcceptOther);
         this.panelAcceptOther.Controls.Add(this.panelAcceptOtherRight2);
         this.panelAcceptOther.Dock = System.Windows.Forms.DockStyle.Top;
         this.panelAcceptOther.Enabled = false;
         this.panelAcceptOther.Location = new System.Drawing.Point(300, 22);
         this.panelAcceptOther.Name = "panelAcceptOther";
         this.panelAcceptOther.Size = new System.Drawing.Size(300, 20);
         this.panelAcceptOther.TabIndex = 45;
         // 
         // txtAcceptOther
         // 
         this.txtAcceptOther.Controls.Add(this.txtAcceptOther.TextBoxArea);
         this.txtAcceptOther.Controls.Add(this.btnAcceptOther);
         this.txtAcceptOther.Dock = System.Windows.Forms.DockStyle.Fill;
         this.txtAcceptOther.DropDownButton = null;
         this.txtAcceptOther.Location = new System.Drawing.Point(16, 0);
         this.txtAcceptOther.Name = "txtAcceptOther";
         // 
         // txtAcceptOther.TextBoxArea
         // 
         this.txtAcceptOther.TextBoxArea.Name = "";
         this.txtAcceptOther.TextBoxArea.ReadOnly = true;
         this.txtAcceptOther.TextBoxArea.TabIndex = 0;
         this.txtAcceptOther.TextBoxArea.TabStop = false;
         this.txtAcceptOther.Size = new System.Drawing.Size(284, 20);
         this.txtAcceptOther.TabIndex = 67;
         this.txtAcceptOther.UIStyle = Xceed.UI.UIStyle.OfficeXP;
         // 
         // btnAcceptOther
         // 
         this.btnAcceptOther.Dock = System.Windows.Forms.DockStyle.Right;
         this.btnAcceptOther.Location = new System.Drawing.Point(258, 0);
         this.btnAcceptOther.Name = "btnAcceptOther";
         this.btnAcceptOther.Size = new System.Drawing.Size(24, 18);
         this.btnAcceptOther.TabIndex = 1;
         this.btnAcceptOther.Text = "...";
         this.btnAcceptOther.Click += new System.EventHandler(this.btnAcceptOther_Click);
         // 
         // panelAcceptOtherRight2
         // 
         this.panelAcceptOtherRight2.Dock = System.Windows.Forms.DockStyle.Left;
         this.panelAcceptOtherRight2.Location = new System.Drawing.Point(0, 0);
         this.panelAcceptOtherRight2.Name = "panelAcceptOtherRight2";
         this.panelAcceptOtherRight2.Size = new System.Drawing.Size(16, 20);
         this.panelAcceptOtherRight2.TabIndex = 9;
         // 
         // panelAcceptOther_Sep1Ex
         // 
         this.panelAcceptOther_Sep1Ex.Dock = System.Windows.Forms.DockStyle.Top;
         this.panelAcceptOther_Sep1Ex.Location = new System.Drawing.Point(300, 20);
         this.panelAcceptOther_Sep1Ex.Name = "panelAcceptOther_Sep1Ex";
         this.panelAcceptOther_Sep1Ex.Size = new System.Drawing.Size(300, 2);
         this.panelAcceptOther_Sep1Ex.TabIndex = 46;
         // 
         // panelAcceptOtherAddressEx
         // 
         this.panelAcceptOtherAddressEx.Controls.Add(this.txtAcceptOtherAddress);
         this.panelAcceptOtherAddressEx.Controls.Add(this.panelAcceptOtherRight1);
         this.panelAcceptOtherAddressEx.Dock = System.Windows.Forms.DockStyle.Top;
         this.panelAcceptOtherAddressEx.Location = new System.Drawing.Point(300, 0);
         this.panelAcceptOtherAddressEx.Name = "panelAcceptOtherAddressEx";
         this.panelAcceptOtherAddressEx.Size = new System.Drawing.Size(300, 20);
         this.panelAcceptOtherAddressEx.TabIndex = 44;
         // 
         // txtAcceptOtherAddress
         // 
         this.txtAcceptOtherAddress.Controls.Add(this.txtAcceptOtherAddress.TextBoxArea);
         this.txtAcceptOtherAddress.Controls.Add(this.btnAcceptOtherAddress);
         this.txtAcceptOtherAddress.Dock = System.Windows.Forms.DockStyle.Top;
         this.txtAcceptOtherAddress.DropDownButton = null;
         this.txtAcceptOtherAddress.Enabled = false;
         this.txtAcceptOtherAddress.Location = new System.Drawing.Point(80, 0);
         this.txtAcceptOtherAddress.Name = "txtAcceptOtherAddress";
         // 
         // txtAcceptOtherAddress.TextBoxArea
         // 
         this.txtAcceptOtherAddress.TextBoxArea.Name = "";
         this.txtAcceptOtherAddress.TextBoxArea.SelectOnFocus = true;
         this.txtAcceptOtherAddress.TextBoxArea.TabIndex = 0;
         this.txtAcceptOtherAddress.Size = new System.Drawing.Size(220, 20);
         this.txtAcceptOtherAddress.TabIndex = 61;
         this.txtAcceptOtherAddress.UIStyle = Xceed.UI.UIStyle.OfficeXP;
         // 
         // btnAcceptOtherAddress
         // 
         this.btnAcceptOtherAddress.Dock = System.Windows.Forms.DockStyle.Right;
         this.btnAcceptOtherAddress.Location = new System.Drawing.Point(194, 0);
         this.btnAcceptOtherAddress.Name = "btnAcceptOtherAddress";
         this.btnAcceptOtherAddress.Size = new System.Drawing.Size(24, 18);
         this.btnAcceptOtherAddress.TabIndex = 1;
         this.btnAcceptOtherAddress.Text = "...";
         this.btnAcceptOtherAddress.Click += new System.EventHandler(this.btnAcceptOtherAddress_Click);
         // 
         // panelAcceptOtherRight1
         // 
         this.panelAcceptOtherRight1.Controls.Add(this.chkAcceptOther);
         this.panelAcceptOtherRight1.Dock = System.Windows.Forms.DockStyle.Left;
         this.panelAcceptOtherRight1.Location = new System.Drawing.Point(0, 0);
         this.panelAcceptOtherRight1.Name = "panelAcceptOtherRight1";
         this.panelAcceptOtherRight1.Size = new System.Drawing.Size(80, 20);
         this.panelAcceptOtherRight1.TabIndex = 10;
         // 
         // chkAcceptOther
         // 
         this.chkAcceptOther.Checked = false;
         this.chkAcceptOther.CheckState = System.Windows.Forms.CheckState.Unchecked;
         this.chkAcceptOther.Dock = System.Windows.Forms.DockStyle.Top;
         this.chkAcceptOther.Location = new System.Drawing.Point(0, 0);
         this.chkAcceptOther.Name = "chkAcceptOther";
         this.chkAcceptOther.Size = new System.Drawing.Size(80, 20);
         this.chkAcceptOther.TabIndex = 44;
         this.chkAcceptOther.Text = "Other(s):";
         this.chkAcceptOther.UIStyle = Xceed.UI.UIStyle.OfficeXP;
         this.chkAcceptOther.CheckedChanged += new System.EventHandler(this.chkAcceptOther_CheckedChanged);
         // 
         // panelAccept_Left_3
         // 
         this.panelAccept_Left_3.Controls.Add(this.panelAcceptAdministrator);
         this.panelAccept_Left_3.Controls.Add(this.chkAcceptAdministrator);
         this.panelAccept_Left_3.Controls.Add(this.panelAccept_Left3_Sep1);
         this.panelAccept_Left_3.Dock = System.Windows.Forms.DockStyle.Left;
         this.panelAccept_Left_3.Location = new System.Drawing.Point(0, 0);
         this.panelAccept_Left_3.Name = "panelAccept_Left_3";
         this.panelAccept_Left_3.Size = new System.Drawing.Size(300, 48);
         this.panelAccept_Left_3.TabIndex = 0;
         // 
         // panelAcceptAdministrator
         // 
         this.panelAcceptAdministrator.Controls.Add(this.txtAcceptAdministrator);
         this.panelAcceptAdministrator.Controls.Add(this.panelAcceptAdministratorRight);
         this.panelAcceptAdministrator.Dock = System.Windows.Forms.DockStyle.Top;
         this.panelAcceptAdministrator.Enabled = false;
         this.panelAcceptAdministrator.Location = new System.Drawing.Point(0, 22);
         this.panelAcceptAdministrator.Name = "panelAcceptAdministrator";
         this.panelAcceptAdministrator.Size = new System.Drawing.Size(292, 20);
         this.panelAcceptAdministrator.TabIndex = 43;
         // 
         // txtAcceptAdministrator
         // 
         this.txtAcceptAdministrator.Controls.Add(this.txtAcceptAdministrator.TextBoxArea);
         this.txtAcceptAdministrator.Controls.Add(this.btnAcceptAdministrator);
         this.txtAcceptAdministrator.Dock = System.Windows.Forms.DockStyle.Fill;
         this.txtAcceptAdministrator.DropDownButton = null;
         this.txtAcceptAdministrator.Location = new System.Drawing.Point(16, 0);
         this.txtAcceptAdministrator.Name = "txtAcceptAdministrator";
         // 
         // txtAcceptAdministrator.TextBoxArea
         // 
         this.txtAcceptAdministrator.TextBoxArea.Name = "";
         this.txtAcceptAdministrator.TextBoxArea.ReadOnly = true;
         this.txtAcceptAdministrator.TextBoxArea.TabIndex = 0;
         this.txtAcceptAdministrator.TextBoxArea.TabStop = false;
         this.txtAcceptAdministrator.Size = new System.Drawing.Size(276, 20);
         this.txtAcceptAdministrator.TabIndex = 63;
         this.txtAcceptAdministrator.UIStyle = Xceed.UI.UIStyle.OfficeXP;
         // 
         // btnAcceptAdministrator
         // 
         this.btnAcceptAdministrator.Dock = System.Windows.Forms.DockStyle.Right;
         this.btnAcceptAdministrator.Location = new System.Drawing.Point(250, 0);
         this.btnAcceptAdministrator.Name = "btnAcceptAdministrator";
         this.btnAcceptAdministrator.Size = new System.Drawing.Size(24, 18);
         this.btnAcceptAdministrator.TabIndex = 1;
         this.btnAcceptAdministrator.Text = "...";
         this.btnAcceptAdministrator.Click += new System.EventHandler(this.btnAcceptAdministrator_Click);
         // 
         // panelAcceptAdministratorRight
         // 
         this.panelAcceptAdministratorRight.Dock = System.Windows.Forms.DockStyle.Left;
         this.panelAcceptAdministratorRight.Location = new System.Drawing.Point(0, 0);
         this.panelAcceptAdministratorRight.Name = "panelAcceptAdministratorRight";
         this.panelAcceptAdministratorRight.Size = new System.Drawing.Size(16, 20);
         this.panelAcceptAdministratorRight.TabIndex = 9;
         // 
         // chkAcceptAdministrator
         // 
         this.chkAcceptAdministrator.Checked = false;
         this.chkAcceptAdministrator.CheckState = System.Windows.Forms.CheckState.Unchecked;
         this.chkAcceptAdministrator.Dock = System.Windows.Forms.DockStyle.Top;
         this.chkAcceptAdministrator.Location = new System.Drawing.Point(0, 0);
         this.chkAcceptAdministrator.Name = "chkAcceptAdministrator";
         this.chkAcceptAdministrator.Size = new System.Drawing.Size(292, 22);
         this.chkAcceptAdministrator.TabIndex = 42;
         this.chkAcceptAdministrator.Text = "administrators";
         this.chkAcceptAdministrator.UIStyle = Xceed.UI.UIStyle.OfficeXP;
         this.chkAcceptAdministrator.CheckedChanged += new System.EventHandler(this.chkAcceptAdministrator_CheckedChanged);
         // 
         // panelAccept_Left3_Sep1
         // 
         this.panelAccept_Left3_Sep1.Dock = System.Windows.Forms.DockStyle.Right;
         this.panelAccept_Left3_Sep1.Location = new System.Drawing.Point(292, 0);
         this.panelAccept_Left3_Sep1.Name = "panelAccept_Left3_Sep1";
         this.panelAccept_Left3_Sep1.Size = new System.Drawing.Size(8, 48);
         this.panelAccept_Left3_Sep1.TabIndex = 44;
         // 
         // picCaption
         // 
         this.picCaption.Image = ((System.Drawing.Image)(resources.GetObject("picCaption.Image")));
         this.picCaption.Location = new System.Drawing.Point(36, 256);
         this.picCaption.Name = "picCaption";
         this.picCaption.Size = new System.Drawing.Size(16, 24);
         this.picCaption.TabIndex = 1;
         this.picCaption.TabStop = false;
         this.picCaption.Visible = false;
         // 
         // picCategory
         // 
         this.picCategory.Image = ((System.Drawing.Image)(resources.GetObject("picCategory.Image")));
         this.picCategory.Location = new System.Drawing.Point(8, 256);
         this.picCategory.Name = "picCategory";
         this.picCategory.Size = new System.Drawing.Size(20, 24);
         this.picCategory.TabIndex = 0;
         this.picCategory.TabStop = false;
         this.picCategory.Visible = false;
         // 
         // lblFrom
         // 
         this.lblFrom.Dock = System.Windows.Forms.DockStyle.Top;
         this.lblFrom.Location = new System.Drawing.Point(0, 16);
         this.lblFrom.Name = "lblFrom";
         this.lblFrom.Size = new System.Drawing.Size(600, 16);
         this.lblFrom.TabIndex = 51;
         this.lblFrom.Text = "PP4_UTILS_FRMMONITORNOTIFICATION_LBLFROM";
         // 
         // panelAccept_1Ex
         // 
         this.panelAccept_1Ex.Controls.Add(this.panelAcceptRecipient);
         this.panelAccept_1Ex.Controls.Add(this.chkAcceptRecipient);
         this.panelAccept_1Ex.Controls.Add(this.panelAccept_Left_1);
         this.panelAccept_1Ex.Dock = System.Windows.Forms.DockStyle.Top;
         this.panelAccept_1Ex.Location = new System.Drawing.Point(0, 72);
         this.panelAccept_1Ex.Name = "panelAccept_1Ex";
         this.panelAccept_1Ex.Size = new System.Drawing.Size(600, 42);
         this.panelAccept_1Ex.TabIndex = 54;
         // 
         // panelAcceptRecipient
         // 
         this.panelAcceptRecipient.Controls.Add(this.txtAcceptRecipient);
         this.panelAcceptRecipient.Controls.Add(this.panelAcceptRecipientRight);
         this.panelAcceptRecipient.Dock = System.Windows.Forms.DockStyle.Fill;
         this.panelAcceptRecipient.Enabled = false;
         this.panelAcceptRecipient.Location = new System.Drawing.Point(300, 22);
         this.panelAcceptRecipient.Name = "panelAcceptRecipient";
         this.panelAcceptRecipient.Size = new System.Drawing.Size(300, 20);
         this.panelAcceptRecipient.TabIndex = 44;
         // 
         // txtAcceptRecipient
         // 
         this.txtAcceptRecipient.Controls.Add(this.txtAcceptRecipient.TextBoxArea);
         this.txtAcceptRecipient.Controls.Add(this.btnAcceptRecipient);
         this.txtAcceptRecipient.Dock = System.Windows.Forms.DockStyle.Fill;
         this.txtAcceptRecipient.DropDownButton = null;
         this.txtAcceptRecipient.Location = new System.Drawing.Point(16, 0);
         this.txtAcceptRecipient.Name = "txtAcceptRecipient";
         // 
         // txtAcceptRecipient.TextBoxArea
         // 
         this.txtAcceptRecipient.TextBoxArea.Name = "";
         this.txtAcceptRecipient.TextBoxArea.ReadOnly = true;
         this.txtAcceptRecipient.TextBoxArea.TabIndex = 0;
         this.txtAcceptRecipient.TextBoxArea.TabStop = false;
         this.txtAcceptRecipient.Size = new System.Drawing.Size(284, 20);
         this.txtAcceptRecipient.TabIndex = 65;
         this.txtAcceptRecipient.UIStyle = Xceed.UI.UIStyle.OfficeXP;
         // 
         // btnAcceptRecipient
         // 
         this.btnAcceptRecipient.Dock = System.Windows.Forms.DockStyle.Right;
         this.btnAcceptRecipient.Location = new System.Drawing.Point(258, 0);
         this.btnAcceptRecipient.Name = "btnAcceptRecipient";
         this.btnAcceptRecipient.Size = new System.Drawing.Size(24, 18);
         this.btnAcceptRecipient.TabIndex = 1;
         this.btnAcceptRecipient.Text = "...";
         this.btnAcceptRecipient.Click += new System.EventHandler(this.btnAcceptRecipient_Click);
         // 
         // panelAcceptRecipientRight
         // 
         this.panelAcceptRecipientRight.Dock = System.Windows.Forms.DockStyle.Left;
         this.panelAcceptRecipientRight.Location = new System.Drawing.Point(0, 0);
         this.panelAcceptRecipientRight.Name = "panelAcceptRecipientRight";
         this.panelAcceptRecipientRight.Size = new System.Drawing.Size(16, 20);
         this.panelAcceptRecipientRight.TabIndex = 9;
         // 
         // chkAcceptRecipient
         // 
         this.chkAcceptRecipient.Checked = false;
         this.chkAcceptRecipient.CheckState = System.Windows.Forms.CheckState.Unchecked;
         this.chkAcceptRecipient.Dock = System.Windows.Forms.DockStyle.Top;
         this.chkAcceptRecipient.Location = new System.Drawing.Point(300, 0);
         this.chkAcceptRecipient.Name = "chkAcceptRecipient";
         this.chkAcceptRecipient.Size = new System.Drawing.Size(300, 22);
         this.chkAcceptRecipient.TabIndex = 43;
         this.chkAcceptRecipient.Text = "recipient";
         this.chkAcceptRecipient.UIStyle = Xceed.UI.UIStyle.OfficeXP;
         this.chkAcceptRecipient.CheckedChanged += new System.EventHandler(this.chkAcceptRecipient_CheckedChanged);
         // 
         // panelAccept_Left_1
         // 
         this.panelAccept_Left_1.Controls.Add(this.panelAcceptSender);
         this.panelAccept_Left_1.Controls.Add(this.chkAcceptSender);
         this.panelAccept_Left_1.Controls.Add(this.panelAccept_Left1_Sep1);
         this.panelAccept_Left_1.Dock = System.Windows.Forms.DockStyle.Left;
         this.panelAccept_Left_1.Location = new System.Drawing.Point(0, 0);
         this.panelAccept_Left_1.Name = "panelAccept_Left_1";
         this.panelAccept_Left_1.Size = new System.Drawing.Size(300, 42);
         this.panelAccept_Left_1.TabIndex = 0;
         // 
         // panelAcceptSender
         // 
         this.panelAcceptSender.Controls.Add(this.txtAcceptSender);
         this.panelAcceptSender.Controls.Add(this.panelAcceptSenderRight);
         this.panelAcceptSender.Dock = System.Windows.Forms.DockStyle.Fill;
         this.panelAcceptSender.Enabled = false;
         this.panelAcceptSender.Location = new System.Drawing.Point(0, 22);
         this.panelAcceptSender.Name = "panelAcceptSender";
         this.panelAcceptSender.Size = new System.Drawing.Size(292, 20);
         this.panelAcceptSender.TabIndex = 43;
         // 
         // txtAcceptSender
         // 
         this.txtAcceptSender.Controls.Add(this.txtAcceptSender.TextBoxArea);
         this.txtAcceptSender.Controls.Add(this.btnAcceptSender);
         this.txtAcceptSender.Dock = System.Windows.Forms.DockStyle.Fill;
         this.txtAcceptSender.DropDownButton = null;
         this.txtAcceptSender.Location = new System.Drawing.Point(16, 0);
         this.txtAcceptSender.Name = "txtAcceptSender";
         // 
         // txtAcceptSender.TextBoxArea
         // 
         this.txtAcceptSender.TextBoxArea.Name = "";
         this.txtAcceptSender.TextBoxArea.ReadOnly = true;
         this.txtAcceptSender.TextBoxArea.TabIndex = 0;
         this.txtAcceptSender.TextBoxArea.TabStop = false;
         this.txtAcceptSender.Size = new System.Drawing.Size(276, 20);
         this.txtAcceptSender.TabIndex = 61;
         this.txtAcceptSender.UIStyle = Xceed.UI.UIStyle.OfficeXP;
         // 
         // btnAcceptSender
         // 
         this.btnAcceptSender.Dock = System.Windows.Forms.DockStyle.Right;
         this.btnAcceptSender.Location = new System.Drawing.Point(250, 0);
         this.btnAcceptSender.Name = "btnAcceptSender";
         this.btnAcceptSender.Size = new System.Drawing.Size(24, 18);
         this.btnAcceptSender.TabIndex = 1;
         this.btnAcceptSender.Text = "...";
         this.btnAcceptSender.Click += new System.EventHandler(this.btnAcceptSender_Click);
         // 
         // panelAcceptSenderRight
         // 
         this.panelAcceptSenderRight.Dock = System.Windows.Forms.DockStyle.Left;
         this.panelAcceptSenderRight.Location = new System.Drawing.Point(0, 0);
         this.panelAcceptSenderRight.Name = "panelAcceptSenderRight";
         this.panelAcceptSenderRight.Size = new System.Drawing.Size(16, 20);
         this.panelAcceptSenderRight.TabIndex = 9;
         // 
         // chkAcceptSender
         // 
         this.chkAcceptSender.Checked = false;
         this.chkAcceptSender.CheckState = System.Windows.Forms.CheckState.Unchecked;
         this.chkAcceptSender.Dock = System.Windows.Forms.DockStyle.Top;
         this.chkAcceptSender.Location = new System.Drawing.Point(0, 0);
         this.chkAcceptSender.Name = "chkAcceptSender";
         this.chkAcceptSender.Size = new System.Drawing.Size(292, 22);
         this.chkAcceptSender.TabIndex = 0;
         this.chkAcceptSender.Text = "sender";
         this.chkAcceptSender.UIStyle = Xceed.UI.UIStyle.OfficeXP;
         this.chkAcceptSender.CheckedChanged += new System.EventHandler(this.chkAcceptSender_CheckedChanged);
         // 
         // panelAccept_Left1_Sep1
         // 
         this.panelAccept_Left1_Sep1.Dock = System.Windows.Forms.DockStyle.Right;
         this.panelAccept_Left1_Sep1.Location = new System.Drawing.Point(292, 0);
         this.panelAccept_Left1_Sep1.Name = "panelAccept_Left1_Sep1";
         this.panelAccept_Left1_Sep1.Size = new System.Drawing.Size(8, 42);
         this.panelAccept_Left1_Sep1.TabIndex = 44;
         // 
         // panelAcceptSep1
         // 
         this.panelAcceptSep1.Dock = System.Windows.Forms.DockStyle.Top;
         this.panelAcceptSep1.Location = new System.Drawing.Point(0, 160);
         this.panelAcceptSep1.Name = "panelAcceptSep1";
         this.panelAcceptSep1.Size = new System.Drawing.Size(600, 4);
         this.panelAcceptSep1.TabIndex = 55;
         // 
         // panelAccept_2Ex
         // 
         this.panelAccept_2Ex.Controls.Add(this.panelAcceptRecipientManager);
         this.panelAccept_2Ex.Controls.Add(this.chkAcceptRecipientManager);
         this.panelAccept_2Ex.Controls.Add(this.panelAccept_Left_2);
         this.panelAccept_2Ex.Dock = System.Windows.Forms.DockStyle.Top;
         this.panelAccept_2Ex.Location = new System.Drawing.Point(0, 118);
         this.panelAccept_2Ex.Name = "panelAccept_2Ex";
         this.panelAccept_2Ex.Size = new System.Drawing.Size(600, 42);
         this.panelAccept_2Ex.TabIndex = 56;
         // 
         // panelAcceptRecipientManager
         // 
         this.panelAcceptRecipientManager.Controls.Add(this.txtAcceptRecipientManager);
         this.panelAcceptRecipientManager.Controls.Add(this.panelAcceptRecipientManagerRight);
         this.panelAcceptRecipientManager.Dock = System.Windows.Forms.DockStyle.Fill;
         this.panelAcceptRecipientManager.Enabled = false;
         this.panelAcceptRecipientManager.Location = new System.Drawing.Point(300, 22);
         this.panelAcceptRecipientManager.Name = "panelAcceptRecipientManager";
         this.panelAcceptRecipientManager.Size = new System.Drawing.Size(300, 20);
         this.panelAcceptRecipientManager.TabIndex = 45;
         // 
         // txtAcceptRecipientManager
         // 
         this.txtAcceptRecipientManager.Controls.Add(this.txtAcceptRecipientManager.TextBoxArea);
         this.txtAcceptRecipientManager.Controls.Add(this.btnAcceptRecipientManager);
         this.txtAcceptRecipientManager.Dock = System.Windows.Forms.DockStyle.Fill;
         this.txtAcceptRecipientManager.DropDownButton = null;
         this.txtAcceptRecipientManager.Location = new System.Drawing.Point(16, 0);
         this.txtAcceptRecipientManager.Name = "txtAcceptRecipientManager";
         // 
         // txtAcceptRecipientManager.TextBoxArea
         // 
         this.txtAcceptRecipientManager.TextBoxArea.Name = "";
         this.txtAcceptRecipientManager.TextBoxArea.ReadOnly = true;
         this.txtAcceptRecipientManager.TextBoxArea.TabIndex = 0;
         this.txtAcceptRecipientManager.TextBoxArea.TabStop = false;
         this.txtAcceptRecipientManager.Size = new System.Drawing.Size(284, 20);
         this.txtAcceptRecipientManager.TabIndex = 66;
         this.txtAcceptRecipientManager.UIStyle = Xceed.UI.UIStyle.OfficeXP;
         // 
         // btnAcceptRecipientManager
         // 
         this.btnAcceptRecipientManager.Dock = System.Windows.Forms.DockStyle.Right;
         this.btnAcceptRecipientManager.Location = new System.Drawing.Point(258, 0);
         this.btnAcceptRecipientManager.Name = "btnAcceptRecipientManager";
         this.btnAcceptRecipientManager.Size = new System.Drawing.Size(24, 18);
         this.btnAcceptRecipientManager.TabIndex = 1;
         this.btnAcceptRecipientManager.Text = "...";
         this.btnAcceptRecipientManager.Click += new System.EventHandler(this.btnAcceptRecipientManager_Click);
         // 
         // panelAcceptRecipientManagerRight
         // 
         this.panelAcceptRecipientManagerRight.Dock = System.Windows.Forms.DockStyle.Left;
         this.panelAcceptRecipientManagerRight.Location = new System.Drawing.Point(0, 0);
         this.panelAcceptRecipientManagerRight.Name = "panelAcceptRecipientManagerRight";
         this.panelAcceptRecipientManagerRight.Size = new System.Drawing.Size(16, 20);
         this.panelAcceptRecipientManagerRight.TabIndex = 9;
         // 
         // chkAcceptRecipientManager
         // 
         this.chkAcceptRecipientManager.Checked = false;
         this.chkAcceptRecipientManager.CheckState = System.Windows.Forms.CheckState.Unchecked;
         this.chkAcceptRecipientManager.Dock = System.Windows.Forms.DockStyle.Top;
         this.chkAcceptRecipientManager.Location = new System.Drawing.Point(300, 0);
         this.chkAcceptRecipientManager.Name = "chkAcceptRecipientManager";
         this.chkAcceptRecipientManager.Size = new System.Drawing.Size(300, 22);
         this.chkAcceptRecipientManager.TabIndex = 44;
         this.chkAcceptRecipientManager.Text = "recipient manager";
         this.chkAcceptRecipientManager.UIStyle = Xceed.UI.UIStyle.OfficeXP;
         this.chkAcceptRecipientManager.CheckedChanged += new System.EventHandler(this.chkAcceptRecipientManager_CheckedChanged);
         // 
         // panelAccept_Left_2
         // 
         this.panelAccept_Left_2.Controls.Add(this.panelAcceptSenderManager);
         this.panelAccept_Left_2.Controls.Add(this.chkAcceptSenderManager);
         this.panelAccept_Left_2.Controls.Add(this.panelAccept_Left2_Sep1);
         this.panelAccept_Left_2.Dock = System.Windows.Forms.DockStyle.Left;
         this.panelAccept_Left_2.Location = new System.Drawing.Point(0, 0);
         this.panelAccept_Left_2.Name = "panelAccept_Left_2";
         this.panelAccept_Left_2.Size = new System.Drawing.Size(300, 42);
         this.panelAccept_Left_2.TabIndex = 0;
         // 
         // panelAcceptSenderManager
         // 
         this.panelAcceptSenderManager.Controls.Add(this.txtAcceptSenderManager);
         this.panelAcceptSenderManager.Controls.Add(this.panelAcceptSenderManagerRight);
         this.panelAcceptSenderManager.Dock = System.Windows.Forms.DockStyle.Fill;
         this.panelAcceptSenderManager.Enabled = false;
         this.panelAcceptSenderManager.Location = new System.Drawing.Point(0, 22);
         this.panelAcceptSenderManager.Name = "panelAcceptSenderManager";
         this.panelAcceptSenderManager.Size = new System.Drawing.Size(292, 20);
         this.panelAcceptSenderManager.TabIndex = 43;
         // 
         // txtAcceptSenderManager
         // 
         this.txtAcceptSenderManager.Controls.Add(this.txtAcceptSenderManager.TextBoxArea);
         this.txtAcceptSenderManager.Controls.Add(this.btnAcceptSenderManager);
         this.txtAcceptSenderManager.Dock = System.Windows.Forms.DockStyle.Fill;
         this.txtAcceptSenderManager.DropDownButton = null;
         this.txtAcceptSenderManager.Location = new System.Drawing.Point(16, 0);
         this.txtAcceptSenderManager.Name = "txtAcceptSenderManager";
         // 
         // txtAcceptSenderManager.TextBoxArea
         // 
         this.txtAcceptSenderManager.TextBoxArea.Name = "";
         this.txtAcceptSenderManager.TextBoxArea.ReadOnly = true;
         this.txtAcceptSenderManager.TextBoxArea.TabIndex = 0;
         this.txtAcceptSenderManager.TextBoxArea.TabStop = false;
         this.txtAcceptSenderManager.Size = new System.Drawing.Size(276, 20);
         this.txtAcceptSenderManager.TabIndex = 62;
         this.txtAcceptSenderManager.UIStyle = Xceed.UI.UIStyle.OfficeXP;
         // 
         // btnAcceptSenderManager
         // 
         this.btnAcceptSenderManager.Dock = System.Windows.Forms.DockStyle.Right;
         this.btnAcceptSenderManager.Location = new System.Drawing.Point(250, 0);
         this.btnAcceptSenderManager.Name = "btnAcceptSenderManager";
         this.btnAcceptSenderManager.Size = new System.Drawing.Size(24, 18);
         this.btnAcceptSenderManager.TabIndex = 1;
         this.btnAcceptSenderManager.Text = "...";
         this.btnAcceptSenderManager.Click += new System.EventHandler(this.btnAcceptSenderManager_Click);
         // 
         // panelAcceptSenderManagerRight
         // 
         this.panelAcceptSenderManagerRight.Dock = System.Windows.Forms.DockStyle.Left;
         this.panelAcceptSenderManagerRight.Location = new System.Drawing.Point(0, 0);
         this.panelAcceptSenderManagerRight.Name = "panelAcceptSenderManagerRight";
         this.panelAcceptSenderManagerRight.Size = new System.Drawing.Size(16, 20);
         this.panelAcceptSenderManagerRight.TabIndex = 9;
         // 
         // chkAcceptSenderManager
         // 
         this.chkAcceptSenderManager.Checked = false;
         this.chkAcceptSenderManager.CheckState = System.Windows.Forms.CheckState.Unchecked;
         this.chkAcceptSenderManager.Dock = System.Windows.Forms.DockStyle.Top;
         this.chkAcceptSenderManager.Location = new System.Drawing.Point(0, 0);
         this.chkAcceptSenderManager.Name = "chkAcceptSenderManager";
         this.chkAcceptSenderManager.Size = new System.Drawing.Size(292, 22);
         this.chkAcceptSenderManager.TabIndex = 42;
         this.chkAcceptSenderManager.Text = "sender manager";
         this.chkAcceptSenderManager.UIStyle = Xceed.UI.UIStyle.OfficeXP;
         this.chkAcceptSenderManager.CheckedChanged += new System.EventHandler(this.chkAcceptSenderManager_CheckedChanged);
         // 
         // panelAccept_Left2_Sep1
         // 
         this.panelAccept_Left2_Sep1.Dock = System.Windows.Forms.DockStyle.Right;
         this.panelAccept_Left2_Sep1.Location = new System.Drawing.Point(292, 0);
         this.panelAccept_Left2_Sep1.Name = "panelAccept_Left2_Sep1";
         this.panelAccept_Left2_Sep1.Size = new System.Drawing.Size(8, 42);
         this.panelAccept_Left2_Sep1.TabIndex = 44;
         // 
         // panelFrom_Sep1
         // 
         this.panelFrom_Sep1.Dock = System.Windows.Forms.DockStyle.Top;
         this.panelFrom_Sep1.Location = new System.Drawing.Point(0, 52);
         this.panelFrom_Sep1.Name = "panelFrom_Sep1";
         this.panelFrom_Sep1.Size = new System.Drawing.Size(600, 4);
         this.panelFrom_Sep1.TabIndex = 53;
         // 
         // panelAcceptSep2
         // 
         this.panelAcceptSep2.Dock = System.Windows.Forms.DockStyle.Top;
         this.panelAcceptSep2.Location = new System.Drawing.Point(0, 114);
         this.panelAcceptSep2.Name = "panelAcceptSep2";
         this.panelAcceptSep2.Size = new System.Drawing.Size(600, 4);
         this.panelAcceptSep2.TabIndex = 57;
         // 
         // panelOptionsTop
         // 
         this.panelOptionsTop.Dock = System.Windows.Forms.DockStyle.Top;
         this.panelOptionsTop.Location = new System.Drawing.Point(0, 0);
         this.panelOptionsTop.Name = "panelOptionsTop";
         this.panelOptionsTop.Size = new System.Drawing.Size(600, 16);
         this.panelOptionsTop.TabIndex = 59;
         // 
         // txtFrom
         // 
         this.txtFrom.Controls.Add(this.txtFrom.TextBoxArea);
         this.txtFrom.Controls.Add(this.btnFrom);
         this.txtFrom.Dock = System.Windows.Forms.DockStyle.Top;
         this.txtFrom.DropDownButton = null;
         this.txtFrom.Location = new System.Drawing.Point(0, 32);
         this.txtFrom.Name = "txtFrom";
         // 
         // txtFrom.TextBoxArea
         // 
         this.txtFrom.TextBoxArea.Name = "";
         this.txtFrom.TextBoxArea.SelectOnFocus = true;
         this.txtFrom.TextBoxArea.TabIndex = 0;
         this.txtFrom.Size = new System.Drawing.Size(600, 20);
         this.txtFrom.TabIndex = 0;
         this.txtFrom.UIStyle = Xceed.UI.UIStyle.OfficeXP;
         // 
         // btnFrom
         // 
         this.btnFrom.Dock = System.Windows.Forms.DockStyle.Right;
         this.btnFrom.Location = new System.Drawing.Point(574, 0);
         this.btnFrom.Name = "btnFrom";
         this.btnFrom.Size = new System.Drawing.Size(24, 18);
         this.btnFrom.TabIndex = 1;
         this.btnFrom.Text = "...";
         this.btnFrom.Click += new System.EventHandler(this.btnFromBrowse_Click);
         // 
         // lblTo
         // 
         this.lblTo.Dock = System.Windows.Forms.DockStyle.Top;
         this.lblTo.Location = new System.Drawing.Point(0, 56);
         this.lblTo.Name = "lblTo";
         this.lblTo.Size = new System.Drawing.Size(600, 16);
         this.lblTo.TabIndex = 60;
         this.lblTo.Text = "to";
         // 
         // ucActEmailNotification
         // 
         this.BackColor = System.Drawing.SystemColors.Window;
         this.Controls.Add(this.panelAccept_3Ex);
         this.Controls.Add(this.panelAcceptSep1);
         this.Controls.Add(this.panelAccept_2Ex);
         this.Controls.Add(this.panelAcceptSep2);
         this.Controls.Add(this.panelAccept_1Ex);
         this.Controls.Add(this.lblTo);
         this.Controls.Add(this.panelFrom_Sep1);
         this.Controls.Add(this.picCategory);
         this.Controls.Add(this.picCaption);
         this.Controls.Add(this.txtFrom);
         this.Controls.Add(this.lblFrom);
         this.Controls.Add(this.panelOptionsTop);
         this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
         this.Name = "ucActEmailNotification";
         this.Size = new System.Drawing.Size(600, 296);
         this.Resize += new System.EventHandler(this.ucActPriMove_Resize);
         this.panelAccept_3Ex.ResumeLayout(false);
         this.panelAcceptOther.ResumeLayout(false);
         ((System.ComponentModel.ISupportInitialize)(this.txtAcceptOther)).EndInit();
         this.txtAcceptOther.ResumeLayout(false);
         this.panelAcceptOtherAddressEx.ResumeLayout(false);
         ((System.ComponentModel.ISupportInitialize)(this.txtAcceptOtherAddress)).EndInit();
         this.txtAcceptOtherAddress.ResumeLayout(false);
         this.panelAcceptOtherRight1.ResumeLayout(false);
         this.panelAccept_Left_3.ResumeLayout(false);
         this.panelAcceptAdministrator.ResumeLayout(false);
         ((System.ComponentModel.ISupportInitialize)(this.txtAcceptAdministrator)).EndInit();
         this.txtAcceptAdministrator.ResumeLayout(false);
         this.panelAccept_1Ex.ResumeLayout(false);
         this.panelAcceptRecipient.ResumeLayout(false);
         ((System.ComponentModel.ISupportInitialize)(this.txtAcceptRecipient)).EndInit();
         this.txtAcceptRecipient.ResumeLayout(false);
         this.panelAccept_Left_1.ResumeLayout(false);
         this.panelAcceptSender.ResumeLayout(false);
         ((System.ComponentModel.ISupportInitialize)(this.txtAcceptSender)).EndInit();
         this.txtAcceptSender.ResumeLayout(false);
         this.panelAccept_2Ex.ResumeLayout(false);
         this.panelAcceptRecipientManager.ResumeLayout(false);
         ((System.ComponentModel.ISupportInitialize)(this.txtAcceptRecipientManager)).EndInit();
         this.txtAcceptRecipientManager.ResumeLayout(false);
         this.panelAccept_Left_2.ResumeLayout(false);
         this.panelAcceptSenderManager.ResumeLayout(false);
         ((System.ComponentModel.ISupportInitialize)(this.txtAcceptSenderManager)).EndInit();
         this.txtAcceptSenderManager.ResumeLayout(false);
         ((System.ComponentModel.ISupportInitialize)(this.txtFrom)).EndInit();
         this.txtFrom.ResumeLayout(false);
         this.ResumeLayout(false);

		}
		#endregion
		/// <summary>
		/// picCaption and picCategory are hidden picture boxes that only carry images loaded from
		/// the resources for these two properties.
		/// </summary>
		public override Image CaptionImage
		{
			get
			{
				return picCaption.Image;
			}
		}

		public override Image CategoryImage
		{
			get
			{
				return picCategory.Image;
			}
		}

		/// <summary>
		/// This fixed 600 by 370 value is larger than the designer size of 600 by 296.
		/// </summary>
		public override Size MinimumSize
		{
			get
			{
				return new System.Drawing.Size(600, 370);
			}
		}
		
		#region Public Methods
      public override void SetData(IAlbeNixEmailComponent component, string Data)
		{
			try
			{
            // Everything is reset before parsing, so values from an earlier SetData call do not
            // survive into a string that lacks those tokens.
            _component = component;

				//first we must clear the data
				chkAcceptSender.Checked = false;
				// Unchecking fires each CheckedChanged handler, which leaves the matching panels
				// disabled until a token checks them again.
				chkAcceptRecipient.Checked = false;
				chkAcceptSenderManager.Checked = false;
				chkAcceptRecipientManager.Checked = false;
				chkAcceptAdministrator.Checked = false;
				chkAcceptOther.Checked = false;

				txtAcceptSender.Text = "";
				txtAcceptRecipient.Text = "";
				txtAcceptSenderManager.Text = "";
				txtAcceptRecipientManager.Text = "";
				txtAcceptAdministrator.Text = "";
				txtAcceptOther.Text = "";
				txtAcceptOtherAddress.Text = "";

				// A null Tag means no template is chosen; GetData skips such entries and
				// ValidateSelection rejects them when the box is checked.
				txtAcceptSender.Tag = null;
				txtAcceptRecipient.Tag = null;
				txtAcceptSenderManager.Tag = null;
				txtAcceptRecipientManager.Tag = null;
				txtAcceptAdministrator.Tag = null;
				txtAcceptOther.Tag = null;
				txtAcceptOtherAddress.Tag = null;

				// An empty string leaves every control in the cleared state; a null string throws
				// here and lands in the catch below.
				if (Data.Length > 0)
				{
               // One TableTemplate serves all template lookups for this string and is disposed
               // when parsing ends.
               using (TableTemplate templates = new TableTemplate(_component.Installation, _component.Installation.AlbeNixComputer.Pipes.Configuration))
					{
                  // For example, "FRname|AS12|AO7" gives the tokens "FRname", "AS12" and "AO7".
                  // txtFrom becomes "name", and the sender and other boxes get the templates with
                  // IDs 12 and 7.
                  string[] datas = Data.Split("|".ToCharArray());
                  foreach (string aData in datas)
                  {
                     ITemplate template = null;
                     // Tokens shorter than two characters are skipped, and a prefix that no case
                     // matches is ignored.
                     if (aData.Length > 1)
							{
								switch (aData.Substring(0, 2))
								{
									case "FR":
										txtFrom.Text = aData.Substring(2);
										break;
									// The box is checked even when no template has that ID; Tag
									// then stays null and ValidateSelection later reports the
									// entry as empty. A non-numeric ID makes Convert.ToInt32
									// throw, and the catch then abandons the remaining tokens.
									case "AS":
										chkAcceptSender.Checked = true;
										template = templates.GetTemplateByID(Convert.ToInt32(aData.Substring(2)));
										if (template != null)
										{
											txtAcceptSender.Text = template.Name;
											txtAcceptSender.Tag = template;
										}
										break;
									case "AR":
										chkAcceptRecipient.Checked = true;
										template = templates.GetTemplateByID(Convert.ToInt32(aData.Substring(2)));
										if (template != null)
										{
											txtAcceptRecipient.Text = template.Name;
											txtAcceptRecipient.Tag = template;
										}
										break;
									case "AM":
										chkAcceptSenderManager.Checked = true;
										template = templates.GetTemplateByID(Convert.ToInt32(aData.Substring(2)));
										if (template != null)
										{
											txtAcceptSenderManager.Text = template.Name;
											txtAcceptSenderManager.Tag = template;
										}
										break;
									case "AN":
										chkAcceptRecipientManager.Checked = true;
										template = templates.GetTemplateByID(Convert.ToInt32(aData.Substring(2)));
										if (template != null)
										{
											txtAcceptRecipientManager.Text = template.Name;
											txtAcceptRecipientManager.Tag = template;
										}
										break;
									case "AA":
										chkAcceptAdministrator.Checked = true;
										template = templates.GetTemplateByID(Convert.ToInt32(aData.Substring(2)));
										if (template != null)
										{
											txtAcceptAdministrator.Text = template.Name;
											txtAcceptAdministrator.Tag = template;
										}
										break;
									case "AO":
										chkAcceptOther.Checked = true;
										template = templates.GetTemplateByID(Convert.ToInt32(aData.Substring(2)));
										if (template != null)
										{
											txtAcceptOther.Text = template.Name;
											txtAcceptOther.Tag = template;
										}
										break;
									// The address is read whatever the AO token holds, although
									// GetData writes it only together with AO.
									case "AD":
										txtAcceptOtherAddress.Text = aData.Substring(2);
										break;
								}
							}
						}
					}
				}
			}
			catch (Exception exp)
			{
				frmException exception = new frmException(exp);
				exception.ShowDialog();
			}
		}

      public override void GetData(out string Data, out string Description)
		{
			// Both out values are assigned before the try, so the caller gets defined strings even
			// if an exception is caught midway.
			Data = "";
			Description = "";
			try
			{
				// The FR token is always written first, even when the from text is empty.
				Data = "FR" + txtFrom.Text;

				if (chkAcceptSender.Checked && txtAcceptSender.Tag != null)
				{
					// For example, from text "x", sender template 12 and administrator template 3
					// give "FRx|AS12|AA3". The description is the sender and administrator
					// resource strings joined by a comma and space.
					Data = Data + "|AS" + ((ITemplate)txtAcceptSender.Tag).Id.ToString();
					if (Description.Length > 0)
					{
						Description = Description + ", ";
					}
               Description = Description + ResourceUtils.GetString("PP4_RULES_FRMSENDNOTIFICATION_SENDER_DESC");
				}
				if (chkAcceptRecipient.Checked && txtAcceptRecipient.Tag != null)
				{
					Data = Data + "|AR" + ((ITemplate)txtAcceptRecipient.Tag).Id.ToString();
					if (Description.Length > 0)
					{
						Description = Description + ", ";
					}
               Description = Description + ResourceUtils.GetString("PP4_RULES_FRMSENDNOTIFICATION_RECIPIENT_DESC");
				}
				if (chkAcceptSenderManager.Checked && txtAcceptSenderManager.Tag != null)
				{
					Data = Data + "|AM" + ((ITemplate)txtAcceptSenderManager.Tag).Id.ToString();
					if (Description.Length > 0)
					{
						Description = Description + ", ";
					}
               Description = Description + ResourceUtils.GetString("PP4_RULES_FRMSENDNOTIFICATION_SENDERMANAGER_DESC");
				}
				if (chkAcceptRecipientManager.Checked && txtAcceptRecipientManager.Tag != null)
				{
					Data = Data + "|AN" + ((ITemplate)txtAcceptRecipientManager.Tag).Id.ToString();
					if (Description.Length > 0)
					{
						Description = Description + ", ";
					}
               Description = Description + ResourceUtils.GetString("PP4_RULES_FRMSENDNOTIFICATION_RECIPIENTMANAGER_DESC");
				}
				if (chkAcceptAdministrator.Checked && txtAcceptAdministrator.Tag != null)
				{
					Data = Data + "|AA" + ((ITemplate)txtAcceptAdministrator.Tag).Id.ToString();
					if (Description.Length > 0)
					{
						Description = Description + ", ";
					}
               Description = Description + ResourceUtils.GetString("PP4_RULES_FRMSENDNOTIFICATION_ADMINISTRATOR_DESC");
				}
				if (chkAcceptOther.Checked && txtAcceptOther.Tag != null)
				{
					// For the other entry, AD is written before AO, and the description uses the
					// typed address text rather than a resource string.
					Data = Data + "|AD" + txtAcceptOtherAddress.Text;
					Data = Data + "|AO" + ((ITemplate)txtAcceptOther.Tag).Id.ToString();
					if (Description.Length > 0)
					{
						Description = Description + ", ";
					}
					Description = Description + txtAcceptOtherAddress.Text;
				}
			}
			catch (Exception exp)
			{
				frmException exception = new frmException(exp);
				exception.ShowDialog();
			}
		}
		#endregion

		#region ValidateSelection
		public override bool ValidateSelection(bool ShowMessage)
		{
			try
			{
				// Checks run in a fixed order and the first failure returns false, so only one
				// message is shown per call. The order is from text, then at least one target,
				// then each target's template, then the other address.
				if (txtFrom.Text.Length == 0)
				{
					if (ShowMessage)
					{
                  MessageBox.Show(this.FindForm(), ResourceUtils.GetString("PP4_RULES_FRMSENDNOTIFICATION_VALIDATION_EMPTYFROM"), ResourceUtils.GetString("MSGBOX_INFORMATION_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					}
					txtFrom.Focus();
					return false;
				}
				else
				{
					// A from text without "@" is only a warning: answering Yes continues
					// validation. With ShowMessage false there is no prompt, so such text passes
					// this check.
					if (!txtFrom.Text.Contains("@"))
					{
						if (ShowMessage)
						{
                     if (MessageBox.Show(this, ResourceUtils.GetString("PP4_RULES_FRMSENDNOTIFICATION_VALIDATION_INVALIDFROM", txtFrom.Text), ResourceUtils.GetString("MSGBOX_EXCLAMATION_CAPTION"), MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) != DialogResult.Yes)
							{
								txtFrom.Focus();
								return false;
							}
						}
					}
				}

				// At least one target must be checked; having a from address alone is not enough.
				if (!chkAcceptSender.Checked && 
					!chkAcceptRecipient.Checked && 
					!chkAcceptSenderManager.Checked && 
					!chkAcceptRecipientManager.Checked && 
					!chkAcceptAdministrator.Checked && 
					!chkAcceptOther.Checked) 
				{
					if (ShowMessage)
					{
                  MessageBox.Show(this.FindForm(), ResourceUtils.GetString("PP4_RULES_FRMSENDNOTIFICATION_VALIDATION_NODATASELECTED"), ResourceUtils.GetString("MSGBOX_INFORMATION_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					}
					return false;
				}

				// Each checked target needs a template in its Tag; the text alone does not count,
				// because GetData writes IDs taken from the Tag.
				if (chkAcceptSender.Checked && txtAcceptSender.Tag == null)
				{
					if (ShowMessage)
					{
                  MessageBox.Show(this.FindForm(), ResourceUtils.GetString("PP4_RULES_FRMSENDNOTIFICATION_VALIDATION_ACCEPTSENDEREMPTY"), ResourceUtils.GetString("MSGBOX_INFORMATION_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					}
					return false;
				}
				if (chkAcceptRecipient.Checked && txtAcceptRecipient.Tag == null)
				{
					if (ShowMessage)
					{
                  MessageBox.Show(this.FindForm(), ResourceUtils.GetString("PP4_RULES_FRMSENDNOTIFICATION_VALIDATION_ACCEPTRECIPIENTEMPTY"), ResourceUtils.GetString("MSGBOX_INFORMATION_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					}
					return false;
				}
				if (chkAcceptSenderManager.Checked && txtAcceptSenderManager.Tag == null)
				{
					if (ShowMessage)
					{
                  MessageBox.Show(this.FindForm(), ResourceUtils.GetString("PP4_RULES_FRMSENDNOTIFICATION_VALIDATION_ACCEPTSENDERMANAGEREMPTY"), ResourceUtils.GetString("MSGBOX_INFORMATION_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					}
					return false;
				}
				if (chkAcceptRecipientManager.Checked && txtAcceptRecipientManager.Tag == null)
				{
					if (ShowMessage)
					{
                  MessageBox.Show(this.FindForm(), ResourceUtils.GetString("PP4_RULES_FRMSENDNOTIFICATION_VALIDATION_ACCEPTRECIPIENTMANAGEREMPTY"), ResourceUtils.GetString("MSGBOX_INFORMATION_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					}
					return false;
				}
				if (chkAcceptAdministrator.Checked && txtAcceptAdministrator.Tag == null)
				{
					if (ShowMessage)
					{
                  MessageBox.Show(this.FindForm(), ResourceUtils.GetString("PP4_RULES_FRMSENDNOTIFICATION_VALIDATION_ACCEPTADMINISTRATOREMPTY"), ResourceUtils.GetString("MSGBOX_INFORMATION_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					}
					return false;
				}
				if (chkAcceptOther.Checked && txtAcceptOther.Tag == null)
				{
					if (ShowMessage)
					{
                  MessageBox.Show(this.FindForm(), ResourceUtils.GetString("PP4_RULES_FRMSENDNOTIFICATION_VALIDATION_ACCEPTOTHEREMPTY"), ResourceUtils.GetString("MSGBOX_INFORMATION_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					}
					return false;
				}
				// The other target needs both a template and a non-empty address; the template is
				// checked first.
				if (chkAcceptOther.Checked && txtAcceptOtherAddress.Text.Length == 0)
				{
					if (ShowMessage)
					{
                  MessageBox.Show(this.FindForm(), ResourceUtils.GetString("PP4_RULES_FRMSENDNOTIFICATION_VALIDATION_ACCEPTOTHERADDRESSEMPTY"), ResourceUtils.GetString("MSGBOX_INFORMATION_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					}
					return false;
				}
			}
			catch (Exception exp)
			{
				frmException exception = new frmException(exp);
				exception.ShowDialog();
			}

			return true;
		}
		#endregion

		#region TranslateData
      public override bool TranslateData(IAdminFolder folder, Dictionary<string, Dictionary<int, int>> TranslateIDs, string OldData, out string NewData)
		{
			NewData = "";

         // TranslateIDs must hold an entry under this key, because the indexer below is used
         // without a presence check.
         string key = "PP4_TEMPLATES";
         string[] datas = OldData.Split("|".ToCharArray());
         foreach (string aData in datas)
			{
				// Empty tokens are dropped, so "AS1||AA2" is rebuilt as "AS1|AA2".
				if (aData.Length > 0)
				{
               int id = 0;
               // The text after the two-character prefix must parse as an integer. A token of
               // exactly two characters leaves an empty tail, fails the parse and is copied as it
               // is. The prefix itself is not checked.
               if (int.TryParse(aData.Substring(2), out id))
               {
                  if (id > 0)
                  {
                     // A positive ID found in the map is rewritten under its prefix; with the map
                     // {12 to 40}, "AS12" becomes "AS40".
                     if (TranslateIDs[key].ContainsKey(id))
                     {
                        if (NewData.Length > 0)
                        {
                           NewData = NewData + "|";
                        }
                        NewData = NewData + aData.Substring(0, 2) + TranslateIDs[key][id].ToString();
                     }
                     else
                     {
                        // A positive ID missing from the map is kept unchanged.
                        if (NewData.Length > 0)
                        {
                           NewData = NewData + "|";
                        }
                        NewData = NewData + aData;
                     }
                  }
                  else
                  {
                     if (NewData.Length > 0)
                     {
                        NewData = NewData + "|";
                     }
                     NewData = NewData + aData;
                  }
               }
               else
               {
                  if (NewData.Length > 0)
                  {
                     NewData = NewData + "|";
                  }
                  NewData = NewData + aData;
               }
            }
         }

			return true;
		}
		#endregion


		#region Resize
		private void ucActPriMove_Resize(object sender, System.EventArgs e)
		{
			try
			{
            // The top spacer takes half the control height minus 120; a height of 370 gives 65,
            // and the designer height of 296 gives 28.
            panelOptionsTop.Height = (this.Height / 2) - 120;
            // Each row is split into two equal columns; a row width of 600 gives a 300-wide left
            // column, matching the designer layout.
            panelAccept_Left_1.Width = panelAccept_1Ex.Width / 2;
            panelAccept_Left_2.Width = panelAccept_2Ex.Width / 2;
            panelAccept_Left_3.Width = panelAccept_3Ex.Width / 2;
			}
			catch(Exception exp) 
			{
				frmException exception = new frmException(exp);
				exception.ShowDialog();
			}
		}
		#endregion

		private void chkAcceptSender_CheckedChanged(object sender, System.EventArgs e)
		{
			panelAcceptSender.Enabled = chkAcceptSender.Checked;
		}

		private void chkAcceptRecipient_CheckedChanged(object sender, System.EventArgs e)
		{
			panelAcceptRecipient.Enabled = chkAcceptRecipient.Checked;
		}

		private void chkAcceptSenderManager_CheckedChanged(object sender, System.EventArgs e)
		{
			panelAcceptSenderManager.Enabled = chkAcceptSenderManager.Checked;
		}

		private void chkAcceptRecipientManager_CheckedChanged(object sender, System.EventArgs e)
		{
			panelAcceptRecipientManager.Enabled = chkAcceptRecipientManager.Checked;
		}

		private void chkAcceptAdministrator_CheckedChanged(object sender, System.EventArgs e)
		{
			panelAcceptAdministrator.Enabled = chkAcceptAdministrator.Checked;
		}

		private void chkAcceptOther_CheckedChanged(object sender, System.EventArgs e)
		{
			// The other target has two inputs, the editable address box and the template panel,
			// and both follow the check box.
			txtAcceptOtherAddress.Enabled = chkAcceptOther.Checked;
			panelAcceptOther.Enabled = chkAcceptOther.Checked;
		}

		private void btnFromBrowse_Click(object sender, System.EventArgs e)
		{
         // The users component is looked up by its file name; if it is missing, the exception is
         // thrown out of this click handler, which has no catch.
         IAlbeNixEmailComponent component = _component.Installation.GetComponent("AlbeNix.Email.Admin.Component.Users.dll");
         if (component == null)
         {
            throw new Exception("Users component not found");
         }
         using (frmSelectUser sf = new frmSelectUser(component, false))
         {
				// On OK the selection replaces the whole from text; Cancel leaves it unchanged.
				sf.FillList(true);
				if (sf.ShowDialog(this.FindForm()) == DialogResult.OK)
				{
					txtFrom.Text = sf.SelectedNameAndAddresses;
				}
			}
		}

		private void btnAcceptSender_Click(object sender, System.EventArgs e)
		{
         using (frmSelectTemplate sf = new frmSelectTemplate(_component.Installation, TemplateTypeEnum.Email))
         {
         	// The current Tag, or null when nothing is chosen, is passed to the selector. On OK
         	// both Text and Tag are replaced together so they stay in step; Cancel changes
         	// neither.
         	sf.FillList(null, (ITemplate)txtAcceptSender.Tag);
         	if (sf.ShowDialog(this) == DialogResult.OK)
         	{
         		txtAcceptSender.Text = sf.SelectedTemplate.Name;
         		txtAcceptSender.Tag = sf.SelectedTemplate;
         	}
         }
		}

		private void btnAcceptRecipient_Click(object sender, System.EventArgs e)
		{
         using (frmSelectTemplate sf = new frmSelectTemplate(_component.Installation, TemplateTypeEnum.Email))
         {
				sf.FillList(null, (ITemplate)txtAcceptRecipient.Tag);
				if (sf.ShowDialog(this) == DialogResult.OK)
				{
					txtAcceptRecipient.Text = sf.SelectedTemplate.Name;
					txtAcceptRecipient.Tag = sf.SelectedTemplate;
				}
			}
		}

		private void btnAcceptSenderManager_Click(object sender, System.EventArgs e)
		{
         using (frmSelectTemplate sf = new frmSelectTemplate(_component.Installation, TemplateTypeEnum.Email))
         {
				sf.FillList(null, (ITemplate)txtAcceptSenderManager.Tag);
				if (sf.ShowDialog(this) == DialogResult.OK)
				{
					txtAcceptSenderManager.Text = sf.SelectedTemplate.Name;
					txtAcceptSenderManager.Tag = sf.SelectedTemplate;
				}
			}
		}

		private void btnAcceptRecipientManager_Click(object sender, System.EventArgs e)
		{
         using (frmSelectTemplate sf = new frmSelectTemplate(_component.Installation, TemplateTypeEnum.Email))
         {
				sf.FillList(null, (ITemplate)txtAcceptRecipientManager.Tag);
				if (sf.ShowDialog(this) == DialogResult.OK)
				{
					txtAcceptRecipientManager.Text = sf.SelectedTemplate.Name;
					txtAcceptRecipientManager.Tag = sf.SelectedTemplate;
				}
			}
		}

		private void btnAcceptAdministrator_Click(object sender, System.EventArgs e)
		{
         using (frmSelectTemplate sf = new frmSelectTemplate(_component.Installation, TemplateTypeEnum.Email))
         {
				sf.FillList(null, (ITemplate)txtAcceptAdministrator.Tag);
				if (sf.ShowDialog(this) == DialogResult.OK)
				{
					txtAcceptAdministrator.Text = sf.SelectedTemplate.Name;
					txtAcceptAdministrator.Tag = sf.SelectedTemplate;
				}
			}
		}

		private void btnAcceptOther_Click(object sender, System.EventArgs e)
		{
         using (frmSelectTemplate sf = new frmSelectTemplate(_component.Installation, TemplateTypeEnum.Email))
         {
				sf.FillList(null, (ITemplate)txtAcceptOther.Tag);
				if (sf.ShowDialog(this) == DialogResult.OK)
				{
					txtAcceptOther.Text = sf.SelectedTemplate.Name;
					txtAcceptOther.Tag = sf.SelectedTemplate;
				}
			}
		}

		private void btnAcceptOtherAddress_Click(object sender, System.EventArgs e)
		{
         IAlbeNixEmailComponent component = _component.Installation.GetComponent("AlbeNix.Email.Admin.Component.Users.dll");
         if (component == null)
         {
            throw new Exception("Users component not found");
         }
         // This works like the from browse except for the second constructor argument, true here,
         // and the result replaces the other address text.
         using (frmSelectUser sf = new frmSelectUser(component, true))
         {
				sf.FillList(true);
				if (sf.ShowDialog(this.FindForm()) == DialogResult.OK)
				{
					txtAcceptOtherAddress.Text = sf.SelectedNameAndAddresses;
				}
			}
		}
	}
	#region Remarks
	// Hints for terms
	// 
	// FR: From address
	// AS: Accept Sender
	// AR: Accept Recipient
	// AD: Accept (Other) Address
	// AM: Accept Sender's Manager
	// AN: Accept Recipient's Manager
	// AA: Accept Administrator
	// AO: Accept Other
	#endregion
}
