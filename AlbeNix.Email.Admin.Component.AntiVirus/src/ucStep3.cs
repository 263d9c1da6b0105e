/*
 * A wizard page, step 3 of 4, that edits the notification attached to the action held in
 * ItemDataList.Object as an IGenericAction. Init copies an existing notification into the sender
 * box and six receiver rows, and ValidateData builds a new Notification from those controls, or
 * stores null when no receiver is ticked. Each receiver row keeps its chosen ITemplate in its text
 * box's Tag and shows only the template's Name; the browse buttons open a picker and update both
 * together. The sender box packs sender and optional reply address as "sender^reply", and both
 * Init and ValidateData depend on that format. Most methods catch exceptions and show them in an
 * frmException dialog instead of passing them on.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;
using Xceed.Grid;
using Xceed.Editors;

using QuariTo.Common;
using QuariTo.AlbeNix.Email.Common;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Admin.Common;
using QuariTo.AlbeNix.Email.Resources;

namespace QuariTo.AlbeNix.Email.Admin.Component
{
	/// <summary>
	/// Wizard step for the notification settings of an action.
	/// </summary>
	public class ucStep3 : ucBaseWizard
	{
		#region Form Variables
		private System.Windows.Forms.PictureBox picCaption;
		private	System.ComponentModel.Container	components = null;
		private System.Windows.Forms.Label lblFrom;
		/// <summary>
		/// Holds the sender, and optionally "^" plus a reply address, which ValidateData splits
		/// apart again.
		/// </summary>
		private Xceed.Editors.WinTextBox txtFrom;
		private Xceed.Editors.WinButton btnFrom;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Panel panelAcceptRecipient;
		/// <summary>
		/// Read-only display: the real value is the ITemplate in Tag, and the text is just its
		/// Name, as in the other five template boxes.
		/// </summary>
		private Xceed.Editors.WinTextBox txtAcceptRecipient;
		private Xceed.Editors.WinButton btnAcceptRecipient;
		private System.Windows.Forms.Panel panelAcceptRecipientRight;
		private Xceed.Editors.WinCheckBox chkAcceptRecipient;
		private System.Windows.Forms.Panel panelAccept_Left_1;
		private System.Windows.Forms.Panel panelAcceptSender;
		private Xceed.Editors.WinTextBox txtAcceptSender;
		private Xceed.Editors.WinButton btnAcceptSender;
		private System.Windows.Forms.Panel panelAcceptSenderRight;
		private Xceed.Editors.WinCheckBox chkAcceptSender;
		private System.Windows.Forms.Panel panelAccept_Left1_Sep1;
		private System.Windows.Forms.Panel panelAcceptSep2;
		private System.Windows.Forms.Panel panelAcceptRecipientManager;
		private Xceed.Editors.WinTextBox txtAcceptRecipientManager;
		private Xceed.Editors.WinButton btnAcceptRecipientManager;
		private System.Windows.Forms.Panel panelAcceptRecipientManagerRight;
		private Xceed.Editors.WinCheckBox chkAcceptRecipientManager;
		private System.Windows.Forms.Panel panelAccept_Left_2;
		private System.Windows.Forms.Panel panelAcceptSenderManager;
		private Xceed.Editors.WinTextBox txtAcceptSenderManager;
		private Xceed.Editors.WinButton btnAcceptSenderManager;
		private System.Windows.Forms.Panel panelAcceptSenderManagerRight;
		private Xceed.Editors.WinCheckBox chkAcceptSenderManager;
		private System.Windows.Forms.Panel panelAccept_Left2_Sep1;
		private System.Windows.Forms.Panel panelAcceptSep1;
		private System.Windows.Forms.Panel panelAcceptOther;
		private Xceed.Editors.WinTextBox txtAcceptOther;
		private Xceed.Editors.WinButton btnAcceptOther;
		private System.Windows.Forms.Panel panelAcceptOtherRight2;
		private System.Windows.Forms.Panel panelAcceptOther_Sep1;
		private System.Windows.Forms.Panel panelAcceptOtherAddress;
		/// <summary>
		/// Editable free text of "other" addresses; ValidateData turns it into a RecipientList only
		/// when chkAcceptOther is ticked.
		/// </summary>
		private Xceed.Editors.WinTextBox txtAcceptOtherAddress;
		private Xceed.Editors.WinButton btnAcceptOtherAddress;
		private System.Windows.Forms.Panel panelAccept_Left_3;
		private System.Windows.Forms.Panel panelAcceptAdministrator;
		private Xceed.Editors.WinTextBox txtAcceptAdministrator;
		private Xceed.Editors.WinButton btnAcceptAdministrator;
		private System.Windows.Forms.Panel panelAcceptAdministratorRight;
		private Xceed.Editors.WinCheckBox chkAcceptAdministrator;
		private System.Windows.Forms.Panel panelAccept_Left3_Sep1;
		private Xceed.Editors.WinCheckBox chkAcceptOther;
		/// <summary>
		/// Each receiver row is one of these three containers, and the Resize handler sizes each
		/// row's left column from the container's width.
		/// </summary>
		private System.Windows.Forms.Panel panelAccept_1Ex;
		private System.Windows.Forms.Panel panelAccept_2Ex;
		private System.Windows.Forms.Panel panelAccept_3Ex;
		private System.Windows.Forms.Label lblTo;
		private Xceed.Grid.VisualGridElementStyle visualGridElementStyle2;
		#endregion

		#region Constructors and Destructors
		/// <summary>
		/// InitializeComponent must run first because every later line here uses the controls it
		/// creates.
		/// </summary>
		public ucStep3()
		{
			try
			{
				//
				// Required for Windows.Forms Class Composition Designer support
				//
				InitializeComponent();

                FontUtils.UpdateFont(this);

				// Initialize size
				LayoutUtils.LoadControlSize(Assembly.GetExecutingAssembly(), this);

				// Designer texts are placeholders; every caption is replaced with a resource
				// string here, and all browse buttons share the BTN_BROWSE text.
				lblFrom.Text = ResourceUtils.GetString("PP4_ANTISPAM_WIZARD_STEP_ACTION_LBLFROM");
				btnFrom.Text = ResourceUtils.GetString("BTN_BROWSE");

                lblTo.Text = ResourceUtils.GetString("PP4_ANTISPAM_WIZARD_STEP_ACTION_LBLTO");

				chkAcceptSender.Text = ResourceUtils.GetString("PP4_ANTISPAM_WIZARD_STEP_ACTION_CHKSENDER");
				btnAcceptSender.Text = ResourceUtils.GetString("BTN_BROWSE");
				
				chkAcceptSenderManager.Text = ResourceUtils.GetString("PP4_ANTISPAM_WIZARD_STEP_ACTION_CHKSENDERMANAGER");
				btnAcceptSenderManager.Text = ResourceUtils.GetString("BTN_BROWSE");

				chkAcceptAdministrator.Text = ResourceUtils.GetString("PP4_ANTISPAM_WIZARD_STEP_ACTION_CHKADMIN");
				btnAcceptAdministrator.Text = ResourceUtils.GetString("BTN_BROWSE");

				chkAcceptOther.Text = ResourceUtils.GetString("PP4_ANTISPAM_WIZARD_STEP_ACTION_CHKOTHER");
				btnAcceptOtherAddress.Text = ResourceUtils.GetString("BTN_BROWSE");
				btnAcceptOther.Text = ResourceUtils.GetString("BTN_BROWSE");

				chkAcceptRecipient.Text = ResourceUtils.GetString("PP4_ANTISPAM_WIZARD_STEP_ACTION_CHKRECIPIENT");
				btnAcceptRecipient.Text = ResourceUtils.GetString("BTN_BROWSE");
				
				chkAcceptRecipientManager.Text = ResourceUtils.GetString("PP4_ANTISPAM_WIZARD_STEP_ACTION_CHKRECIPIENTMANAGER");
				btnAcceptRecipientManager.Text = ResourceUtils.GetString("BTN_BROWSE");
			}

			catch (Exception ex)	
			{
				frmException frmE = new frmException(ex);
				frmE.ShowDialog();
			}
		}

		protected override void Dispose( bool disposing )
		{
			try
			{
				// The size is saved only on explicit disposal, matching the LoadControlSize call
				// in the constructor.
				if( disposing )
				{
					// Save	the	form size
					LayoutUtils.SaveControlSize(Assembly.GetExecutingAssembly(), this);

					if(components != null)
					{
						components.Dispose();
					}
				}

				base.Dispose( disposing );
			}

			catch (Exception ex)	
			{
				frmException frmE = new frmException(ex);
				frmE.ShowDialog();
			}
		}
		#endregion

		#region Wizard Methods
		/// <summary>
		/// Fills the wizard header for step 3 of 4, with both images taken from the hidden
		/// picCaption, then loads the action's notification into the controls.
		/// </summary>
		public override void Init(out string Title, out string TitleDesc, out string InformationText, out System.Drawing.Image WizardImage, out System.Drawing.Image PropertiesImage, out int StepIndex, out int StepCount, out bool EnableBack, out bool EnableNext)
		{
			Title = ResourceUtils.GetString("PP4_ANTISPAM_WIZARD_STEP_ACTION_LBLNOTIFICATIONTITLE");
			TitleDesc = ResourceUtils.GetString("PP4_ANTISPAM_WIZARD_STEP_ACTION_LBLNOTIFICATIONTITLEDESC");
			InformationText = "";
			WizardImage = picCaption.Image;
			PropertiesImage = picCaption.Image;
			StepIndex = 3;
			StepCount = 4;
			EnableBack = true;
			EnableNext = true;
			try
			{
				// The system-wide sender is only a default; it is overwritten below when the
				// action already has a notification.
				txtFrom.Text = Installation.GetSystemParameter("SYS_EMAIL_FROM", "" );

				if ((ItemDataList.Object as IGenericAction).Notification != null)
				{
					INotification notification = (ItemDataList.Object as IGenericAction).Notification;

					txtFrom.Text = notification.From.ToString();
					// With From "a@x" and ReplyTo "b@x" the box reads "a@x^b@x", the form that
					// ValidateData splits on '^'.
					if ((notification.ReplyTo) != null)
						txtFrom.Text += string.Format("^{0}", notification.ReplyTo.ToString());

					// For each flag that is set, the row is ticked, the template object goes to
					// Tag for ValidateData, and its Name goes to the visible text; rows whose flag
					// is false keep the designer's unticked state.
					if (notification.ToSender)
					{
						chkAcceptSender.Checked = true;
						txtAcceptSender.Tag     = notification.SenderTemplate;
						txtAcceptSender.Text    = notification.SenderTemplate.Name;
					}
					if (notification.ToSenderManager)
					{
						chkAcceptSenderManager.Checked	= true;
						txtAcceptSenderManager.Tag		= notification.SenderManagerTemplate;
						txtAcceptSenderManager.Text		= notification.SenderManagerTemplate.Name;
					}
					if (notification.ToRecipient)
					{
						chkAcceptRecipient.Checked = true;
						txtAcceptRecipient.Tag     = notification.RecipientTemplate;
						txtAcceptRecipient.Text    = notification.RecipientTemplate.Name;
					}
					if (notification.ToRecipientManager)
					{
						chkAcceptRecipientManager.Checked	= true;
						txtAcceptRecipientManager.Tag		= notification.RecipientManagerTemplate;
						txtAcceptRecipientManager.Text		= notification.RecipientManagerTemplate.Name;
					}
					if (notification.ToAdministrator)
					{
						chkAcceptAdministrator.Checked	= true;
						txtAcceptAdministrator.Tag		= notification.AdministratorTemplate;
						txtAcceptAdministrator.Text		= notification.AdministratorTemplate.Name;
					}
					// The other-receiver row also restores its address list into the separate
					// address box.
					if (notification.ToOther)
					{
						chkAcceptOther.Checked		= true;
						txtAcceptOther.Tag			= notification.OtherTemplate;
						txtAcceptOther.Text			= notification.OtherTemplate.Name;
						txtAcceptOtherAddress.Text	= notification.OtherEmail.ToString();
					}
				}
			}
			catch (Exception ex)	
			{
				frmException frmE = new frmException(ex);
				frmE.ShowDialog();
			}
		}

		/// <summary>
		/// Writes the notification back as Init reads it: none when no receiver is ticked, and
		/// the From box as the sender, then "^" and the reply address.
		/// </summary>
		public override bool ValidateData(bool ShowMessages)
		{
			// Any failure is shown in the exception dialog, and the method still returns true
			// below.
			try
			{
				// "a@x^b@x" splits into two parts, giving sender and reply; "a@x" gives one part,
				// so the reply is null; an empty box gives a single empty part that is passed to
				// EmailAddress.
				string[] from = txtFrom.Text.Split('^');
				(ItemDataList.Object as IGenericAction).Notification =
					!(chkAcceptSender.Checked || chkAcceptSenderManager.Checked || chkAcceptRecipient.Checked || chkAcceptRecipientManager.Checked || chkAcceptAdministrator.Checked || chkAcceptOther.Checked) ? null :
					new Notification(new EmailAddress(from[0]), from.Length > 1 ? new EmailAddress(from[1]) : null,
						chkAcceptSender.Checked, chkAcceptSender.Checked ? txtAcceptSender.Tag as ITemplate : null,
						chkAcceptSenderManager.Checked, chkAcceptSenderManager.Checked ? txtAcceptSenderManager.Tag as ITemplate : null,
						chkAcceptRecipient.Checked, chkAcceptRecipient.Checked ? txtAcceptRecipient.Tag as ITemplate : null,
						chkAcceptRecipientManager.Checked, chkAcceptRecipientManager.Checked ? txtAcceptRecipientManager.Tag as ITemplate : null,
						chkAcceptAdministrator.Checked, chkAcceptAdministrator.Checked ? txtAcceptAdministrator.Tag as ITemplate : null,
						chkAcceptOther.Checked, chkAcceptOther.Checked ? txtAcceptOther.Tag as ITemplate : null,
						chkAcceptOther.Checked ? new RecipientList(txtAcceptOtherAddress.Text) : null);
			}
			catch (Exception ex)
			{
				frmException frmE = new frmException(ex);
				frmE.ShowDialog();
			}
			// The step always reports itself valid, so moving on is never blocked here.
			return true;
		}

		/// <summary>
		/// Returns a new ucStep2 on each call, and returns null only when creating it throws.
		/// </summary>
		public override ucBaseWizard GetPrevStep()
		{
			try
			{
				return new ucStep2();
			}
			catch (Exception ex)	
			{
				frmException frmE = new frmException(ex);
				frmE.ShowDialog();
			}
			return null;
		}

		/// <summary>
		/// Returns a new ucStep4 on each call, and returns null only when creating it throws.
		/// </summary>
		public override ucBaseWizard GetNextStep()
		{
			try 
			{
				return new ucStep4();
			}
			catch (Exception ex)
			{
				frmException frmE = new frmException(ex);
				frmE.ShowDialog();
			}
			return null;
		}
		#endregion

		#region Local	Event Handlers
		private void ucStep3_Resize(object sender, System.EventArgs e)
		{
			try 
			{
				// Keeps the left column at half of each row; a 524-wide row gives a 262 left
				// column, and the right-hand controls take the rest because they dock to the
				// remaining space.
				panelAccept_Left_1.Width	= panelAccept_1Ex.Width/2;
				panelAccept_Left_2.Width	= panelAccept_2Ex.Width/2;
				panelAccept_Left_3.Width	= panelAccept_3Ex.Width/2;
			}
			catch (Exception ex)
			{
				frmException frmE = new frmException(ex);
				frmE.ShowDialog();
			}
		}

		/// <summary>
		/// Enabling the panel also enables the template box and browse button inside it, so a
		/// template can be picked only while its receiver is ticked.
		/// </summary>
		private void chkAcceptSender_CheckedChanged(object sender, System.EventArgs e)
		{
			panelAcceptSender.Enabled	= chkAcceptSender.Checked;
		}
		private void chkAcceptRecipient_CheckedChanged(object sender, System.EventArgs e)
		{
			panelAcceptRecipient.Enabled	= chkAcceptRecipient.Checked;
		}
		private void chkAcceptSenderManager_CheckedChanged(object sender, System.EventArgs e)
		{
			panelAcceptSenderManager.Enabled	= chkAcceptSenderManager.Checked;
		}
		private void chkAcceptRecipientManager_CheckedChanged(object sender, System.EventArgs e)
		{
			panelAcceptRecipientManager.Enabled	= chkAcceptRecipientManager.Checked;
		}
		private void chkAcceptAdministrator_CheckedChanged(object sender, System.EventArgs e)
		{
			panelAcceptAdministrator.Enabled	= chkAcceptAdministrator.Checked;
		}
		/// <summary>
		/// chkAcceptOther sits inside panelAcceptOtherAddress and must stay usable, so only the
		/// address box is toggled there, not its whole panel.
		/// </summary>
		private void chkAcceptOther_CheckedChanged(object sender, System.EventArgs e)
		{
			txtAcceptOtherAddress.Enabled	= chkAcceptOther.Checked;
			panelAcceptOther.Enabled	= chkAcceptOther.Checked;
		}

		/// <summary>
		/// The user picker is opened with false here, and its name-and-address result replaces the
		/// whole box, including any "^reply" part.
		/// </summary>
		private void btnFromBrowse_Click(object sender, System.EventArgs e)
		{
			using (frmSelectUser frmSU = new frmSelectUser(Component, false))
			{
				// The wait cursor covers only the list filling, not the time the dialog is open.
				using (new SleepCursor(FindForm()))
				{
					frmSU.FillList(true);
				}

				// If the dialog is cancelled, the current sender text is kept.
				if (frmSU.ShowDialog(FindForm()) == DialogResult.OK)
					txtFrom.Text = frmSU.SelectedNameAndAddresses;
			}
		}

		/// <summary>
		/// Opens the Email template picker with no folder and the current Tag; the other template
		/// buttons below follow the same pattern for their own box.
		/// </summary>
		private void btnAcceptSender_Click(object sender, System.EventArgs e)
		{
			using (frmSelectTemplate frmST = new frmSelectTemplate(Installation, TemplateTypeEnum.Email))
			{
				using (new SleepCursor(FindForm()))
				{
					frmST.FillList((IAlbeNixEmailFolder)null, (ITemplate)(txtAcceptSender.Tag));
				}

				// On OK, Text and Tag are updated together so the shown name always matches the
				// template that ValidateData saves.
				if (frmST.ShowDialog(this) == DialogResult.OK)
				{
					txtAcceptSender.Text    = frmST.SelectedTemplate.Name;
					txtAcceptSender.Tag     = frmST.SelectedTemplate;
				}
			}
		}

		/// <summary>
		/// Same picker flow as the sender row, applied to the recipient template box.
		/// </summary>
		private void btnAcceptRecipient_Click(object sender, System.EventArgs e)
		{
			using (frmSelectTemplate frmST = new frmSelectTemplate(Installation, TemplateTypeEnum.Email))
			{
				using (new SleepCursor(FindForm()))
				{
					frmST.FillList((IAlbeNixEmailFolder)null, (ITemplate)(txtAcceptRecipient.Tag));
				}

				if (frmST.ShowDialog(this) == DialogResult.OK)
				{
					txtAcceptRecipient.Text    = frmST.SelectedTemplate.Name;
					txtAcceptRecipient.Tag     = frmST.SelectedTemplate;
				}
			}
		}

		/// <summary>
		/// Same picker flow, applied to the sender manager template box.
		/// </summary>
		private void btnAcceptSenderManager_Click(object sender, System.EventArgs e)
		{
			using (frmSelectTemplate frmST = new frmSelectTemplate(Installation, TemplateTypeEnum.Email))
			{
				using (new SleepCursor(FindForm()))
				{
					frmST.FillList((IAlbeNixEmailFolder)null, (ITemplate)(txtAcceptSenderManager.Tag));
				}

				if (frmST.ShowDialog(this) == DialogResult.OK)
				{
					txtAcceptSenderManager.Text    = frmST.SelectedTemplate.Name;
					txtAcceptSenderManager.Tag     = frmST.SelectedTemplate;
				}
			}
		}

		/// <summary>
		/// Same picker flow, applied to the recipient manager template box.
		/// </summary>
		private void btnAcceptRecipientManager_Click(object sender, System.EventArgs e)
		{
			using (frmSelectTemplate frmST = new frmSelectTemplate(Installation, TemplateTypeEnum.Email))
			{
				using (new SleepCursor(FindForm()))
				{
					frmST.FillList((IAlbeNixEmailFolder)null, (ITemplate)(txtAcceptRecipientManager.Tag));
				}

				if (frmST.ShowDialog(this) == DialogResult.OK)
				{
					txtAcceptRecipientManager.Text    = frmST.SelectedTemplate.Name;
					txtAcceptRecipientManager.Tag     = frmST.SelectedTemplate;
				}
			}
		}

		/// <summary>
		/// Same picker flow, applied to the administrator template box.
		/// </summary>
		private void btnAcceptAdministrator_Click(object sender, System.EventArgs e)
		{
			using (frmSelectTemplate frmST = new frmSelectTemplate(Installation, TemplateTypeEnum.Email))
			{
				using (new SleepCursor(FindForm()))
				{
					frmST.FillList((IAlbeNixEmailFolder)null, (ITemplate)(txtAcceptAdministrator.Tag));
				}

				if (frmST.ShowDialog(this) == DialogResult.OK)
				{
					txtAcceptAdministrator.Text    = frmST.SelectedTemplate.Name;
					txtAcceptAdministrator.Tag     = frmST.SelectedTemplate;
				}
			}
		}

		/// <summary>
		/// Same picker flow, applied to the other receiver's template box, which is separate from
		/// its address box.
		/// </summary>
		private void btnAcceptOther_Click(object sender, System.EventArgs e)
		{
			using (frmSelectTemplate frmST = new frmSelectTemplate(Installation, TemplateTypeEnum.Email))
			{
				using (new SleepCursor(FindForm()))
				{
					frmST.FillList((IAlbeNixEmailFolder)null, (ITemplate)(txtAcceptOther.Tag));
				}

				if (frmST.ShowDialog(this) == DialogResult.OK)
				{
					txtAcceptOther.Text    = frmST.SelectedTemplate.Name;
					txtAcceptOther.Tag     = frmST.SelectedTemplate;
				}
			}
		}

		/// <summary>
		/// Unlike the sender browse, this opens the user picker with true and takes
		/// SelectedAddresses, which ValidateData later parses into a RecipientList.
		/// </summary>
		private void btnAcceptOtherAddress_Click(object sender, System.EventArgs e)
		{
			using (frmSelectUser frmSU = new frmSelectUser(Component, true))
			{
				using (new SleepCursor(FindForm()))
				{
					frmSU.FillList(true);
				}

				// The picked addresses replace the box's contents rather than being added to them.
				if (frmSU.ShowDialog(FindForm()) == DialogResult.OK)
					txtAcceptOtherAddress.Text = frmSU.SelectedAddresses;
			}
		}
		#endregion

		#region Windows Forms Designer generated code
		/// <summary>
		/// Docking is processed from the end of each AddRange list, so lblFrom, added last to the
		/// control, sits at the top and panelAccept_3Ex, added first, sits at the bottom; all
		/// receiver panels start disabled until their box is ticked.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucStep3));
			this.picCaption = new System.Windows.Forms.PictureBox();
			this.visualGridElementStyle2 = new Xceed.Grid.VisualGridElementStyle();
			this.lblFrom = new System.Windows.Forms.Label();
			this.txtFrom = new Xceed.Editors.WinTextBox();
			this.btnFrom = new Xceed.Editors.WinButton();
			this.panel1 = new System.Windows.Forms.Panel();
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
			this.panelAcceptSep2 = new System.Windows.Forms.Panel();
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
			this.panelAcceptSep1 = new System.Windows.Forms.Panel();
			this.panelAccept_3Ex = new System.Windows.Forms.Panel();
			this.panelAcceptOther = new System.Windows.Forms.Panel();
			this.txtAcceptOther = new Xceed.Editors.WinTextBox();
			this.btnAcceptOther = new Xceed.Editors.WinButton();
			this.panelAcceptOtherRight2 = new System.Windows.Forms.Panel();
			this.panelAcceptOther_Sep1 = new System.Windows.Forms.Panel();
			this.panelAcceptOtherAddress = new System.Windows.Forms.Panel();
			this.txtAcceptOtherAddress = new Xceed.Editors.WinTextBox();
			this.btnAcceptOtherAddress = new Xceed.Editors.WinButton();
			this.chkAcceptOther = new Xceed.Editors.WinCheckBox();
			this.panelAccept_Left_3 = new System.Windows.Forms.Panel();
			this.panelAcceptAdministrator = new System.Windows.Forms.Panel();
			this.txtAcceptAdministrator = new Xceed.Editors.WinTextBox();
			this.btnAcceptAdministrator = new Xceed.Editors.WinButton();
			this.panelAcceptAdministratorRight = new System.Windows.Forms.Panel();
			this.chkAcceptAdministrator = new Xceed.Editors.WinCheckBox();
			this.panelAccept_Left3_Sep1 = new System.Windows.Forms.Panel();
			this.lblTo = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.picCaption)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtFrom)).BeginInit();
			this.txtFrom.SuspendLayout();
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
			this.panelAccept_3Ex.SuspendLayout();
			this.panelAcceptOther.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.txtAcceptOther)).BeginInit();
			this.txtAcceptOther.SuspendLayout();
			this.panelAcceptOtherAddress.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.txtAcceptOtherAddress)).BeginInit();
			this.txtAcceptOtherAddress.SuspendLayout();
			this.panelAccept_Left_3.SuspendLayout();
			this.panelAcceptAdministrator.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.txtAcceptAdministrator)).BeginInit();
			this.txtAcceptAdministrator.SuspendLayout();
			this.SuspendLayout();
			// 
			// picCaption
			// 
			this.picCaption.Image = ((System.Drawing.Image)(resources.GetObject("picCaption.Image")));
			this.picCaption.Location = new System.Drawing.Point(492, 216);
			this.picCaption.Name = "picCaption";
			this.picCaption.Size = new System.Drawing.Size(36, 28);
			this.picCaption.TabIndex = 6;
			this.picCaption.TabStop = false;
			this.picCaption.Visible = false;
			// 
			// lblFrom
			// 
			this.lblFrom.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblFrom.Location = new System.Drawing.Point(0, 0);
			this.lblFrom.Name = "lblFrom";
			this.lblFrom.Size = new System.Drawing.Size(524, 16);
			this.lblFrom.TabIndex = 52;
			this.lblFrom.Text = "PP4_UTILS_FRMMONITORNOTIFICATION_LBLFROM";
			// 
			// txtFrom
			// 
			this.txtFrom.Controls.AddRange(new System.Windows.Forms.Control[] {
																				  this.btnFrom});
			this.txtFrom.Dock = System.Windows.Forms.DockStyle.Top;
			this.txtFrom.DropDownButton = null;
			this.txtFrom.Location = new System.Drawing.Point(0, 16);
			this.txtFrom.Name = "txtFrom";
			// 
			// txtFrom.TextBoxArea
			// 
			this.txtFrom.TextBoxArea.Name = "";
			this.txtFrom.TextBoxArea.SelectOnFocus = true;
			this.txtFrom.TextBoxArea.TabIndex = 0;
			this.txtFrom.Size = new System.Drawing.Size(524, 20);
			this.txtFrom.TabIndex = 53;
			this.txtFrom.UIStyle = Xceed.UI.UIStyle.OfficeXP;
			// 
			// btnFrom
			// 
			this.btnFrom.Dock = System.Windows.Forms.DockStyle.Right;
			this.btnFrom.Location = new System.Drawing.Point(498, 0);
			this.btnFrom.Name = "btnFrom";
			this.btnFrom.Size = new System.Drawing.Size(24, 18);
			this.btnFrom.TabIndex = 1;
			this.btnFrom.Text = "...";
			this.btnFrom.Click += new System.EventHandler(this.btnFromBrowse_Click);
			// 
			// panel1
			// 
			this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel1.Location = new System.Drawing.Point(0, 36);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(524, 4);
			this.panel1.TabIndex = 54;
			// 
			// panelAccept_1Ex
			// 
			this.panelAccept_1Ex.Controls.AddRange(new System.Windows.Forms.Control[] {
																						   this.panelAcceptRecipient,
																						   this.chkAcceptRecipient,
																						   this.panelAccept_Left_1});
			this.panelAccept_1Ex.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelAccept_1Ex.Location = new System.Drawing.Point(0, 56);
			this.panelAccept_1Ex.Name = "panelAccept_1Ex";
			this.panelAccept_1Ex.Size = new System.Drawing.Size(524, 42);
			this.panelAccept_1Ex.TabIndex = 55;
			// 
			// panelAcceptRecipient
			// 
			this.panelAcceptRecipient.Controls.AddRange(new System.Windows.Forms.Control[] {
																							   this.txtAcceptRecipient,
																							   this.panelAcceptRecipientRight});
			this.panelAcceptRecipient.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelAcceptRecipient.Enabled = false;
			this.panelAcceptRecipient.Location = new System.Drawing.Point(300, 22);
			this.panelAcceptRecipient.Name = "panelAcceptRecipient";
			this.panelAcceptRecipient.Size = new System.Drawing.Size(224, 20);
			this.panelAcceptRecipient.TabIndex = 44;
			// 
			// txtAcceptRecipient
			// 
			this.txtAcceptRecipient.Controls.AddRange(new System.Windows.Forms.Control[] {
																							 this.btnAcceptRecipient});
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
			this.txtAcceptRecipient.Size = new System.Drawing.Size(208, 20);
			this.txtAcceptRecipient.TabIndex = 65;
			this.txtAcceptRecipient.UIStyle = Xceed.UI.UIStyle.OfficeXP;
			// 
			// btnAcceptRecipient
			// 
			this.btnAcceptRecipient.Dock = System.Windows.Forms.DockStyle.Right;
			this.btnAcceptRecipient.Location = new System.Drawing.Point(182, 0);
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
			this.chkAcceptRecipient.Size = new System.Drawing.Size(224, 22);
			this.chkAcceptRecipient.TabIndex = 43;
			this.chkAcceptRecipient.Text = "recipient";
			this.chkAcceptRecipient.UIStyle = Xceed.UI.UIStyle.OfficeXP;
			this.chkAcceptRecipient.CheckedChanged += new System.EventHandler(this.chkAcceptRecipient_CheckedChanged);
			// 
			// panelAccept_Left_1
			// 
			this.panelAccept_Left_1.Controls.AddRange(new System.Windows.Forms.Control[] {
																							 this.panelAcceptSender,
																							 this.chkAcceptSender,
																							 this.panelAccept_Left1_Sep1});
			this.panelAccept_Left_1.Dock = System.Windows.Forms.DockStyle.Left;
			this.panelAccept_Left_1.Location = new System.Drawing.Point(0, 0);
			this.panelAccept_Left_1.Name = "panelAccept_Left_1";
			this.panelAccept_Left_1.Size = new System.Drawing.Size(300, 42);
			this.panelAccept_Left_1.TabIndex = 0;
			// 
			// panelAcceptSender
			// 
			this.panelAcceptSender.Controls.AddRange(new System.Windows.Forms.Control[] {
																							this.txtAcceptSender,
																							this.panelAcceptSenderRight});
			this.panelAcceptSender.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelAcceptSender.Enabled = false;
			this.panelAcceptSender.Location = new System.Drawing.Point(0, 22);
			this.panelAcceptSender.Name = "panelAcceptSender";
			this.panelAcceptSender.Size = new System.Drawing.Size(292, 20);
			this.panelAcceptSender.TabIndex = 43;
			// 
			// txtAcceptSender
			// 
			this.txtAcceptSender.Controls.AddRange(new System.Windows.Forms.Control[] {
																						  this.btnAcceptSender});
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
			// panelAcceptSep2
			// 
			this.panelAcceptSep2.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelAcceptSep2.Location = new System.Drawing.Point(0, 98);
			this.panelAcceptSep2.Name = "panelAcceptSep2";
			this.panelAcceptSep2.Size = new System.Drawing.Size(524, 4);
			this.panelAcceptSep2.TabIndex = 58;
			// 
			// panelAccept_2Ex
			// 
			this.panelAccept_2Ex.Controls.AddRange(new System.Windows.Forms.Control[] {
																						   this.panelAcceptRecipientManager,
																						   this.chkAcceptRecipientManager,
																						   this.panelAccept_Left_2});
			this.panelAccept_2Ex.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelAccept_2Ex.Location = new System.Drawing.Point(0, 102);
			this.panelAccept_2Ex.Name = "panelAccept_2Ex";
			this.panelAccept_2Ex.Size = new System.Drawing.Size(524, 42);
			this.panelAccept_2Ex.TabIndex = 59;
			// 
			// panelAcceptRecipientManager
			// 
			this.panelAcceptRecipientManager.Controls.AddRange(new System.Windows.Forms.Control[] {
																									  this.txtAcceptRecipientManager,
																									  this.panelAcceptRecipientManagerRight});
			this.panelAcceptRecipientManager.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelAcceptRecipientManager.Enabled = false;
			this.panelAcceptRecipientManager.Location = new System.Drawing.Point(300, 22);
			this.panelAcceptRecipientManager.Name = "panelAcceptRecipientManager";
			this.panelAcceptRecipientManager.Size = new System.Drawing.Size(224, 20);
			this.panelAcceptRecipientManager.TabIndex = 45;
			// 
			// txtAcceptRecipientManager
			// 
			this.txtAcceptRecipientManager.Controls.AddRange(new System.Windows.Forms.Control[] {
																									this.btnAcceptRecipientManager});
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
			this.txtAcceptRecipientManager.Size = new System.Drawing.Size(208, 20);
			this.txtAcceptRecipientManager.TabIndex = 66;
			this.txtAcceptRecipientManager.UIStyle = Xceed.UI.UIStyle.OfficeXP;
			// 
			// btnAcceptRecipientManager
			// 
			this.btnAcceptRecipientManager.Dock = System.Windows.Forms.DockStyle.Right;
			this.btnAcceptRecipientManager.Location = new System.Drawing.Point(182, 0);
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
			this.chkAcceptRecipientManager.Size = new System.Drawing.Size(224, 22);
			this.chkAcceptRecipientManager.TabIndex = 44;
			this.chkAcceptRecipientManager.Text = "recipient manager";
			this.chkAcceptRecipientManager.UIStyle = Xceed.UI.UIStyle.OfficeXP;
			this.chkAcceptRecipientManager.CheckedChanged += new System.EventHandler(this.chkAcceptRecipientManager_CheckedChanged);
			// 
			// panelAccept_Left_2
			// 
			this.panelAccept_Left_2.Controls.AddRange(new System.Windows.Forms.Control[] {
																							 this.panelAcceptSenderManager,
																							 this.chkAcceptSenderManager,
																							 this.panelAccept_Left2_Sep1});
			this.panelAccept_Left_2.Dock = System.Windows.Forms.DockStyle.Left;
			this.panelAccept_Left_2.Location = new System.Drawing.Point(0, 0);
			this.panelAccept_Left_2.Name = "panelAccept_Left_2";
			this.panelAccept_Left_2.Size = new System.Drawing.Size(300, 42);
			this.panelAccept_Left_2.TabIndex = 0;
			// 
			// panelAcceptSenderManager
			// 
			this.panelAcceptSenderManager.Controls.AddRange(new System.Windows.Forms.Control[] {
																								   this.txtAcceptSenderManager,
																								   this.panelAcceptSenderManagerRight});
			this.panelAcceptSenderManager.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelAcceptSenderManager.Enabled = false;
			this.panelAcceptSenderManager.Location = new System.Drawing.Point(0, 22);
			this.panelAcceptSenderManager.Name = "panelAcceptSenderManager";
			this.panelAcceptSenderManager.Size = new System.Drawing.Size(292, 20);
			this.panelAcceptSenderManager.TabIndex = 43;
			// 
			// txtAcceptSenderManager
			// 
			this.txtAcceptSenderManager.Controls.AddRange(new System.Windows.Forms.Control[] {
																								 this.btnAcceptSenderManager});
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
			// panelAcceptSep1
			// 
			this.panelAcceptSep1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelAcceptSep1.Location = new System.Drawing.Point(0, 144);
			this.panelAcceptSep1.Name = "panelAcceptSep1";
			this.panelAcceptSep1.Size = new System.Drawing.Size(524, 4);
			this.panelAcceptSep1.TabIndex = 60;
			// 
			// panelAccept_3Ex
			// 
			this.panelAccept_3Ex.Controls.AddRange(new System.Windows.Forms.Control[] {
																						   this.panelAcceptOther,
																						   this.panelAcceptOther_Sep1,
																						   this.panelAcceptOtherAddress,
																						   this.panelAccept_Left_3});
			this.panelAccept_3Ex.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelAccept_3Ex.Location = new System.Drawing.Point(0, 148);
			this.panelAccept_3Ex.Name = "panelAccept_3Ex";
			this.panelAccept_3Ex.Size = new System.Drawing.Size(524, 52);
			this.panelAccept_3Ex.TabIndex = 61;
			// 
			// panelAcceptOther
			// 
			this.panelAcceptOther.Controls.AddRange(new System.Windows.Forms.Control[] {
																						   this.txtAcceptOther,
																						   this.panelAcceptOtherRight2});
			this.panelAcceptOther.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelAcceptOther.Enabled = false;
			this.panelAcceptOther.Location = new System.Drawing.Point(300, 22);
			this.panelAcceptOther.Name = "panelAcceptOther";
			this.panelAcceptOther.Size = new System.Drawing.Size(224, 20);
			this.panelAcceptOther.TabIndex = 45;
			// 
			// txtAcceptOther
			// 
			this.txtAcceptOther.Controls.AddRange(new System.Windows.Forms.Control[] {
																						 this.btnAcceptOther});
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
			this.txtAcceptOther.Size = new System.Drawing.Size(208, 20);
			this.txtAcceptOther.TabIndex = 67;
			this.txtAcceptOther.UIStyle = Xceed.UI.UIStyle.OfficeXP;
			// 
			// btnAcceptOther
			// 
			this.btnAcceptOther.Dock = System.Windows.Forms.DockStyle.Right;
			this.btnAcceptOther.Location = new System.Drawing.Point(182, 0);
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
			// panelAcceptOther_Sep1
			// 
			this.panelAcceptOther_Sep1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelAcceptOther_Sep1.Location = new System.Drawing.Point(300, 20);
			this.panelAcceptOther_Sep1.Name = "panelAcceptOther_Sep1";
			this.panelAcceptOther_Sep1.Size = new System.Drawing.Size(224, 2);
			this.panelAcceptOther_Sep1.TabIndex = 46;
			// 
			// panelAcceptOtherAddress
			// 
			this.panelAcceptOtherAddress.Controls.AddRange(new System.Windows.Forms.Control[] {
																								  this.txtAcceptOtherAddress,
																								  this.chkAcceptOther});
			this.panelAcceptOtherAddress.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelAcceptOtherAddress.Location = new System.Drawing.Point(300, 0);
			this.panelAcceptOtherAddress.Name = "panelAcceptOtherAddress";
			this.panelAcceptOtherAddress.Size = new System.Drawing.Size(224, 20);
			this.panelAcceptOtherAddress.TabIndex = 44;
			// 
			// txtAcceptOtherAddress
			// 
			this.txtAcceptOtherAddress.Controls.AddRange(new System.Windows.Forms.Control[] {
																								this.btnAcceptOtherAddress});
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
			this.txtAcceptOtherAddress.Size = new System.Drawing.Size(144, 20);
			this.txtAcceptOtherAddress.TabIndex = 61;
			this.txtAcceptOtherAddress.UIStyle = Xceed.UI.UIStyle.OfficeXP;
			// 
			// btnAcceptOtherAddress
			// 
			this.btnAcceptOtherAddress.Dock = System.Windows.Forms.DockStyle.Right;
			this.btnAcceptOtherAddress.Location = new System.Drawing.Point(118, 0);
			this.btnAcceptOtherAddress.Name = "btnAcceptOtherAddress";
			this.btnAcceptOtherAddress.Size = new System.Drawing.Size(24, 18);
			this.btnAcceptOtherAddress.TabIndex = 1;
			this.btnAcceptOtherAddress.Text = "...";
			this.btnAcceptOtherAddress.Click += new System.EventHandler(this.btnAcceptOtherAddress_Click);
			// 
			// chkAcceptOther
			// 
			this.chkAcceptOther.Checked = false;
			this.chkAcceptOther.CheckState = System.Windows.Forms.CheckState.Unchecked;
			this.chkAcceptOther.Dock = System.Windows.Forms.DockStyle.Left;
			this.chkAcceptOther.Location = new System.Drawing.Point(0, 0);
			this.chkAcceptOther.Name = "chkAcceptOther";
			this.chkAcceptOther.Size = new System.Drawing.Size(80, 20);
			this.chkAcceptOther.TabIndex = 62;
			this.chkAcceptOther.Text = "other";
			this.chkAcceptOther.UIStyle = Xceed.UI.UIStyle.OfficeXP;
			this.chkAcceptOther.CheckedChanged += new System.EventHandler(this.chkAcceptOther_CheckedChanged);
			// 
			// panelAccept_Left_3
			// 
			this.panelAccept_Left_3.Controls.AddRange(new System.Windows.Forms.Control[] {
																							 this.panelAcceptAdministrator,
																							 this.chkAcceptAdministrator,
																							 this.panelAccept_Left3_Sep1});
			this.panelAccept_Left_3.Dock = System.Windows.Forms.DockStyle.Left;
			this.panelAccept_Left_3.Location = new System.Drawing.Point(0, 0);
			this.panelAccept_Left_3.Name = "panelAccept_Left_3";
			this.panelAccept_Left_3.Size = new System.Drawing.Size(300, 52);
			this.panelAccept_Left_3.TabIndex = 0;
			// 
			// panelAcceptAdministrator
			// 
			this.panelAcceptAdministrator.Controls.AddRange(new System.Windows.Forms.Control[] {
																								   this.txtAcceptAdministrator,
																								   this.panelAcceptAdministratorRight});
			this.panelAcceptAdministrator.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelAcceptAdministrator.Enabled = false;
			this.panelAcceptAdministrator.Location = new System.Drawing.Point(0, 22);
			this.panelAcceptAdministrator.Name = "panelAcceptAdministrator";
			this.panelAcceptAdministrator.Size = new System.Drawing.Size(292, 20);
			this.panelAcceptAdministrator.TabIndex = 43;
			// 
			// txtAcceptAdministrator
			// 
			this.txtAcceptAdministrator.Controls.AddRange(new System.Windows.Forms.Control[] {
																								 this.btnAcceptAdministrator});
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
			this.panelAccept_Left3_Sep1.Size = new System.Drawing.Size(8, 52);
			this.panelAccept_Left3_Sep1.TabIndex = 44;
			// 
			// lblTo
			// 
			this.lblTo.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblTo.Location = new System.Drawing.Point(0, 40);
			this.lblTo.Name = "lblTo";
			this.lblTo.Size = new System.Drawing.Size(524, 16);
			this.lblTo.TabIndex = 62;
			this.lblTo.Text = "to";
			// 
			// ucStep3
			// 
			this.BackColor = System.Drawing.SystemColors.Window;
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.panelAccept_3Ex,
																		  this.panelAcceptSep1,
																		  this.panelAccept_2Ex,
																		  this.panelAcceptSep2,
																		  this.panelAccept_1Ex,
																		  this.picCaption,
																		  this.lblTo,
																		  this.panel1,
																		  this.txtFrom,
																		  this.lblFrom});
			this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Name = "ucStep3";
			this.Size = new System.Drawing.Size(524, 260);
			this.Resize += new System.EventHandler(this.ucStep3_Resize);
			((System.ComponentModel.ISupportInitialize)(this.picCaption)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtFrom)).EndInit();
			this.txtFrom.ResumeLayout(false);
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
			this.panelAccept_3Ex.ResumeLayout(false);
			this.panelAcceptOther.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.txtAcceptOther)).EndInit();
			this.txtAcceptOther.ResumeLayout(false);
			this.panelAcceptOtherAddress.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.txtAcceptOtherAddress)).EndInit();
			this.txtAcceptOtherAddress.ResumeLayout(false);
			this.panelAccept_Left_3.ResumeLayout(false);
			this.panelAcceptAdministrator.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.txtAcceptAdministrator)).EndInit();
			this.txtAcceptAdministrator.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
