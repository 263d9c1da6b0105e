/*
 * Wizard step control that edits a folder report's sender, recipients, subject, body and
 * deliver/delete option flags, all taken from ItemDataList.Object as coe.IFolderReport. Init fills
 * the editors from the report and hooks the description click handler on the hosting form,
 * frmProperties in PropertiesMode and frmWizard otherwise. ValidateData writes the editors back to
 * the report and then checks them. GetPrevStep and GetNextStep unhook the handler and hand back
 * the neighbouring step. The two browse buttons open a user picker from the Users component and
 * refresh the description. The control size is loaded in the constructor and saved in Dispose, and
 * most methods show exceptions in frmException instead of rethrowing them.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Xceed.SmartUI.Controls.OptionList;
using Xceed.Editors;
using Xceed.Grid;
using QuariTo.Editor;
using ren = QuariTo.AlbeNix.Email.Resources;
using coe = QuariTo.AlbeNix.Email.Data.Common;
using cob = QuariTo.AlbeNix.Email.Admin.Common;

namespace QuariTo.AlbeNix.Email.Admin.Component
{
	/// <summary>
	/// Wizard step for the report message: sender, recipients, subject, body and the deliver/delete
	/// options. Step 4 of 6; the previous step is ucStep3 and the next is ucStep5.
	/// </summary>
	public class ucStep4_admin : cob.ucBaseWizard
	{
		private Xceed.SmartUI.Controls.OptionList.CheckBoxNode checkBoxNode1;
		private Xceed.SmartUI.Controls.OptionList.CheckBoxNode checkBoxNode2;
		private Xceed.SmartUI.Controls.OptionList.CheckBoxNode checkBoxNode3;
		private System.Windows.Forms.Label lblSubject;
		private Xceed.Editors.WinTextBox txtSubject;
		private Xceed.Editors.WinPanel panelRecipientsLeft;
		/// <summary>
		/// Holds the recipient text; btnTo is docked inside this box, and ValidateData turns the
		/// text into a coe.RecipientList.
		/// </summary>
		private Xceed.Editors.WinTextBox txtTo;
		private Xceed.Editors.WinButton btnTo;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Label lblFrom;
		/// <summary>
		/// Holds the sender text; btnFrom is docked inside it, and ValidateData builds a
		/// QuariTo.Common.EmailAddress from it.
		/// </summary>
		private Xceed.Editors.WinTextBox txtFrom;
		private Xceed.Editors.WinButton btnFrom;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Label lblTo;
		private System.Windows.Forms.PictureBox picCaption;
		private Xceed.Editors.WinCheckBox chkDeleteBlacklist;
		private Xceed.Editors.WinCheckBox chkDelete;
		private Xceed.Editors.WinCheckBox chkDeliverWhitelist;
		/// <summary>
		/// Each of the four option boxes maps to exactly one FolderReportOptionsEnum bit, both when
		/// read in Init and when written in ValidateData.
		/// </summary>
		private Xceed.Editors.WinCheckBox chkDeliver;
		private System.Windows.Forms.Label lblDeliverDeleteOptions;
		private System.Windows.Forms.Panel panel3;
		private System.Windows.Forms.Panel panel4;
		private System.Windows.Forms.Label lblBody;
		/// <summary>
		/// Multiline body editor; the designer limits its text area to 999 characters.
		/// </summary>
		private Xceed.Editors.WinTextBox txtBody;
		/// <summary>
		/// Disposed in Dispose only when it is not null.
		/// </summary>
		private System.ComponentModel.IContainer components;

		public ucStep4_admin()
		{
			// If layout or resource loading fails, the error is shown and the control keeps
			// whatever texts were set before the exception.
			try
			{
				// The font and the saved size are applied after InitializeComponent, so they
				// override the designer values.
				InitializeComponent();

				//Font
				ren::FontUtils.UpdateFont(this);

				//LoadControlSize
				cob::LayoutUtils.LoadControlSize(System.Reflection.Assembly.GetExecutingAssembly(), this);

				//Resources
				lblFrom.Text = ren::ResourceUtils.GetString("PP4_REPORTJOBS_WIZARD_STEP4_ADMIN_LBLFROM");
				lblTo.Text = ren::ResourceUtils.GetString("PP4_REPORTJOBS_WIZARD_STEP4_ADMIN_ADMINLBLTO");
				lblSubject.Text = ren::ResourceUtils.GetString("PP4_REPORTJOBS_WIZARD_STEP4_ADMIN_LBLSUBJECT");
				lblBody.Text = ren::ResourceUtils.GetString("PP4_REPORTJOBS_WIZARD_STEP4_ADMIN_LBLBODY");

				lblDeliverDeleteOptions.Text = ren::ResourceUtils.GetString("PP4_REPORTJOBS_WIZARD_STEP4_ADMIN_LBLDELIVERDELETEOPIONS");
				chkDeliver.Text = ren::ResourceUtils.GetString("PP4_REPORTJOBS_WIZARD_STEP4_ADMIN_CHKDELIVER");
				chkDeliverWhitelist.Text = ren::ResourceUtils.GetString("PP4_REPORTJOBS_WIZARD_STEP4_ADMIN_CHKDELIVERWHITELIST");
				chkDelete.Text = ren::ResourceUtils.GetString("PP4_REPORTJOBS_WIZARD_STEP4_ADMIN_CHKDELETE");
				chkDeleteBlacklist.Text = ren::ResourceUtils.GetString("PP4_REPORTJOBS_WIZARD_STEP4_ADMIN_CHKDELETEBLACKLIST");

				// Both browse buttons use the same resource key, which replaces the designer text
				// "..." on each.
				btnFrom.Text = ren::ResourceUtils.GetString("BTN_BROWSE");
				btnTo.Text = ren::ResourceUtils.GetString("BTN_BROWSE");
			}
			catch (Exception ex)
			{
				cob::frmException fr = new cob::frmException(ex);
				fr.ShowDialog();
			}
		}


		/// <summary>
		/// The control size is saved before components are disposed. The constructor loads the same
		/// size with the same assembly key.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			try
			{
				// When disposing is false, only base.Dispose runs, so the size is saved only on an
				// explicit dispose.
				if(disposing)
				{
					//Save control size
					cob::LayoutUtils.SaveControlSize(System.Reflection.Assembly.GetExecutingAssembly(), this);

					if(components != null)
					{
						components.Dispose();
					}
				}
				// base.Dispose runs inside the try, so an exception from it is shown in
				// frmException rather than propagated.
				base.Dispose(disposing);
			}
			catch (Exception ex)
			{
				cob::frmException fr = new cob::frmException(ex);
				fr.ShowDialog();
			}
		}


		/// <summary>
		/// Reports this step's header data through the out values, then loads the report into the
		/// editors. FindForm must return the form type that matches PropertiesMode, because the
		/// "as" cast result is used directly; a mismatch ends in an exception that the catch shows.
		/// </summary>
		public override void Init(out string Title, 
			out string TitleDesc,
			out string InformationText,
			out Image WizardImage,
			out Image PropertiesImage,
			out int StepIndex,
			out int StepCount,
			out bool EnableBack,
			out bool EnableNext)
		{
			//Wizard
			StepIndex = 4;
			// StepCount must agree with the other steps of this wizard.
			StepCount = 6;
			Title = ren::ResourceUtils.GetString("PP4_REPORTJOBS_WIZARD_STEP4_ADMIN_TITLE");
			TitleDesc = ren::ResourceUtils.GetString("PP4_REPORTJOBS_WIZARD_STEP4_ADMIN_TITLEDESC");
			// The description area is filled by UpdateRuleDescription, so no information text is
			// set here.
			InformationText = "";
			// picCaption is hidden and only serves as the image source for the wizard and
			// properties headers.
			WizardImage = picCaption.Image;
			PropertiesImage = picCaption.Image;
			EnableBack = true;
			EnableNext = true;

			// Init subscribes Description_RangeClick on the hosting form each time it runs.
			// GetPrevStep and GetNextStep remove it, so every way out of this step must
			// unsubscribe, or clicks would be handled more than once.
			try
			{
				//Description events
				if(PropertiesMode)
				{
					(FindForm() as cob::frmProperties).ShowDescription = true;
					(FindForm() as cob::frmProperties).DescriptionControl.RangeClick += new RangeClickEventHandler(ComponentFolderReportDescriptionUtils.Description_RangeClick);
				}
				else
				{
					(FindForm() as cob::frmWizard).ShowDescription = true;
					(FindForm() as cob::frmWizard).DescriptionControl.RangeClick += new RangeClickEventHandler(ComponentFolderReportDescriptionUtils.Description_RangeClick);
				}

				//Data
				txtFrom.Text = (ItemDataList.Object as coe.IFolderReport).SendFrom.ToString();
				// Recipients are shown in email form. This is the same text that ValidateData
				// parses back into a RecipientList.
				txtTo.Text = (ItemDataList.Object as coe.IFolderReport).SendTo.Format(coe.RecipientListTypeEnum.Email);
				// Subject and body are copied as they are; an empty or null value simply gives an
				// empty box.
				txtSubject.Text = (ItemDataList.Object as coe.IFolderReport).Subject;
				txtBody.Text = (ItemDataList.Object as coe.IFolderReport).Body;
				// Each box reflects one bit of the Options flags. Any nonzero AND result means the
				// bit is set.
				chkDeliver.Checked = ((int)(ItemDataList.Object as coe.IFolderReport).Options & (int)coe.FolderReportOptionsEnum.Deliver) > 0;
				// For example, if Options holds Deliver | Delete, chkDeliver and chkDelete are
				// checked and the whitelist and blacklist boxes are cleared.
				chkDeliverWhitelist.Checked = ((int)(ItemDataList.Object as coe.IFolderReport).Options & (int)coe.FolderReportOptionsEnum.DeliverWhitelist) > 0;
				chkDelete.Checked = ((int)(ItemDataList.Object as coe.IFolderReport).Options & (int)coe.FolderReportOptionsEnum.Delete) > 0;
				chkDeleteBlacklist.Checked = ((int)(ItemDataList.Object as coe.IFolderReport).Options & (int)coe.FolderReportOptionsEnum.DeleteBlacklist) > 0;
				
				// The description is refreshed with false here and with true after a user pick, so
				// the two calls differ only in that flag.
				UpdateRuleDescription(cob::RuleDescriptionTypeEnum.AdminRecipient, false);
			}
			catch (Exception ex)
			{
				cob::frmException fr = new cob::frmException(ex);
				fr.ShowDialog();
			}
		}



		/// <summary>
		/// Copies every editor into the report first, then checks sender, recipients, subject, body
		/// and options in that order, and returns false at the first failure. With ShowMessages
		/// false, no dialog appears; sender, recipient and option failures still return false,
		/// while an empty subject or body passes.
		/// </summary>
		public override bool ValidateData(bool ShowMessages)
		{
			try
			{
				//Data
				(ItemDataList.Object as coe.IFolderReport).SendFrom = new QuariTo.Common.EmailAddress(txtFrom.Text);
				(ItemDataList.Object as coe.IFolderReport).SendTo = new coe.RecipientList(txtTo.Text);
				(ItemDataList.Object as coe.IFolderReport).Subject = txtSubject.Text;
				(ItemDataList.Object as coe.IFolderReport).Body = txtBody.Text;
				(ItemDataList.Object as coe.IFolderReport).Options = coe.FolderReportOptionsEnum.None;
				// Options was reset to None just above, so each checked box ORs in its bit;
				// checking Deliver and DeleteBlacklist gives Deliver | DeleteBlacklist.
				if (chkDeliver.Checked) (ItemDataList.Object as coe.IFolderReport).Options |= coe.FolderReportOptionsEnum.Deliver;
				if (chkDeliverWhitelist.Checked) (ItemDataList.Object as coe.IFolderReport).Options |= coe.FolderReportOptionsEnum.DeliverWhitelist;
				if (chkDelete.Checked) (ItemDataList.Object as coe.IFolderReport).Options |= coe.FolderReportOptionsEnum.Delete;
				if (chkDeleteBlacklist.Checked) (ItemDataList.Object as coe.IFolderReport).Options |= coe.FolderReportOptionsEnum.DeleteBlacklist;


				//Validation
				if(txtFrom.Text.IndexOf("@") == -1)
				{
					// The sender fails when its text has no '@'; with ShowMessages false the step
					// is rejected without a message.
					if (ShowMessages) MessageBox.Show(FindForm(),
						ren::ResourceUtils.GetString("PP4_REPORTJOBS_WIZARD_STEP4_ADMIN_VALIDATION_NOFROMSELECTED"),
						ren::ResourceUtils.GetString("MSGBOX_INFORMATION_CAPTION"),
						MessageBoxButtons.OK,
						MessageBoxIcon.Asterisk);
					return false;
				}

				// The recipient text may hold several addresses. One '@' anywhere is enough to
				// pass this check.
				if(txtTo.Text.IndexOf("@") == -1)
				{
					if (ShowMessages) MessageBox.Show(FindForm(),
						ren::ResourceUtils.GetString("PP4_REPORTJOBS_WIZARD_STEP4_ADMIN_VALIDATION_NORECIPIENTSELECTED"),
						ren::ResourceUtils.GetString("MSGBOX_INFORMATION_CAPTION"),
						MessageBoxButtons.OK,
						MessageBoxIcon.Asterisk);
					return false;
				}

				if(txtSubject.Text.Length == 0)
				{
					// An empty subject is allowed only when the user answers Yes. No or Cancel
					// keeps the wizard on this step. When ShowMessages is false, the prompt is
					// skipped and the check passes.
					if (ShowMessages && MessageBox.Show(FindForm(),
						ren::ResourceUtils.GetString("PP4_REPORTJOBS_WIZARD_STEP4_ADMIN_VALIDATION_NOSUBJECT_CONFIRM"),
						ren::ResourceUtils.GetString("MSGBOX_CONFIRM_CAPTION"),
						MessageBoxButtons.YesNoCancel,
						MessageBoxIcon.Exclamation) != DialogResult.Yes) return false;
				}
		
				// An empty body follows the same rule as an empty subject: when messages are
				// shown, only a Yes answer lets the step pass.
				if(txtBody.Text.Length == 0)
				{
					if (ShowMessages && MessageBox.Show(FindForm(),
						ren::ResourceUtils.GetString("PP4_REPORTJOBS_WIZARD_STEP4_ADMIN_VALIDATION_NOBODY_CONFIRM"),
						ren::ResourceUtils.GetString("MSGBOX_CONFIRM_CAPTION"),
						MessageBoxButtons.YesNoCancel,
						MessageBoxIcon.Exclamation) != DialogResult.Yes) return false;
				}

				// At least one deliver or delete option must be chosen. The flags were already
				// stored above, so an empty set is saved even though the step is rejected.
				if(!(chkDeliver.Checked || chkDeliverWhitelist.Checked || chkDelete.Checked || chkDeleteBlacklist.Checked))
				{
					if (ShowMessages) MessageBox.Show(FindForm(),
						ren::ResourceUtils.GetString("PP4_REPORTJOBS_WIZARD_STEP4_ADMIN_VALIDATION_NOOPTIONSELECTED"),
						ren::ResourceUtils.GetString("MSGBOX_INFORMATION_CAPTION"),
						MessageBoxButtons.OK,
						MessageBoxIcon.Asterisk);
					return false;
				}
			}
			catch (Exception ex)
			{
				cob::frmException fr = new cob::frmException(ex);
				fr.ShowDialog();
				return false;
			}
			// If an exception is caught, it is shown and the step is rejected.
			return true;
		}

		
		/// <summary>
		/// Removes the description handler from the same form type that Init used, then returns a
		/// new ucStep3.
		/// </summary>
		public override cob::ucBaseWizard GetPrevStep()
		{
			try
			{
				//Remove desc events
				if(PropertiesMode) {(FindForm() as cob::frmProperties).DescriptionControl.RangeClick -= new RangeClickEventHandler(ComponentFolderReportDescriptionUtils.Description_RangeClick);}
				else {(FindForm() as cob::frmWizard).DescriptionControl.RangeClick -= new RangeClickEventHandler(ComponentFolderReportDescriptionUtils.Description_RangeClick);}

				// Returns null if unsubscribing throws.
				return new ucStep3();
			}
			catch (Exception ex)
			{
				cob::frmException fr = new cob::frmException(ex);
				fr.ShowDialog();
			}
			return null;
		}


		/// <summary>
		/// Removes the description handler from the same form type that Init used, then returns a
		/// new ucStep5; if that throws, the error is shown and null is returned.
		/// </summary>
		public override cob::ucBaseWizard GetNextStep()
		{
			try
			{
				//Remove desc events
				if(PropertiesMode) {(FindForm() as cob::frmProperties).DescriptionControl.RangeClick -= new RangeClickEventHandler(ComponentFolderReportDescriptionUtils.Description_RangeClick);}
				else {(FindForm() as cob::frmWizard).DescriptionControl.RangeClick -= new RangeClickEventHandler(ComponentFolderReportDescriptionUtils.Description_RangeClick);}

				return new ucStep5();
			}
			catch (Exception ex)
			{
				cob::frmException fr = new cob::frmException(ex);
				fr.ShowDialog();
			}
			return null;
		}

		/// <summary>
		/// Looks up the Users component by its DLL name and opens the user picker in single-select
		/// mode to choose the sender.
		/// </summary>
		private void btnFrom_Click(object sender, System.EventArgs e)
		{
			try
			{
				// The user picker needs the Users component. Without it an exception is raised,
				// and the catch below reports it.
				cob::IAlbeNixEmailComponent uesr = Installation.GetComponent("AlbeNix.Email.Admin.Component.Users.dll");
				// A missing component is turned into an exception so that the same error dialog
				// below reports it.
				if(uesr == null) throw new Exception("Users component not found");
				// False limits the picker to a single sender. The To button passes true so several
				// recipients can be chosen.
				using(cob::frmSelectUser fr = new cob::frmSelectUser(uesr, false))
				{
					// The list is filled under a wait cursor before the dialog opens.
					using(new QuariTo.Common.SleepCursor(FindForm())) {fr.FillList(true);}
					// The sender text changes only when the picker closes with OK; Cancel leaves
					// txtFrom as it was.
					if (fr.ShowDialog(FindForm()) == DialogResult.OK)
					{
						// The sender takes the name plus address. The To field below takes
						// addresses only.
						txtFrom.Text = fr.SelectedNameAndAddresses;
						// The description is refreshed right after the sender changes, with the
						// flag set to true.
						UpdateRuleDescription(cob::RuleDescriptionTypeEnum.AdminRecipient, true);
					}
				}
			}
			catch (Exception ex)
			{
				cob::frmException fr = new cob::frmException(ex);
				fr.ShowDialog();
			}
		}

		/// <summary>
		/// Same flow as btnFrom_Click, but the picker allows several users, and their addresses go
		/// into txtTo.
		/// </summary>
		private void btnTo_Click(object sender, System.EventArgs e)
		{
			try
			{
				//get users component
				cob::IAlbeNixEmailComponent uesr = Installation.GetComponent("AlbeNix.Email.Admin.Component.Users.dll");
				if(uesr == null) throw new Exception("Users component not found");
				// Passing true lets the picker return more than one recipient.
				using(cob::frmSelectUser fr = new cob::frmSelectUser(uesr, true))
				{
					using(new QuariTo.Common.SleepCursor(FindForm())) {fr.FillList(true);}
					
					if (fr.ShowDialog(FindForm()) == DialogResult.OK)
					{
						// Picking recipients replaces the whole To text instead of appending to
						// it.
						txtTo.Text = fr.SelectedAddresses;
						// The description is refreshed after the recipient text changes, with the
						// same flag as the sender pick.
						UpdateRuleDescription(cob::RuleDescriptionTypeEnum.AdminRecipient, true);
					}
				}
			}
			catch (Exception ex)
			{
				cob::frmException fr = new cob::frmException(ex);
				fr.ShowDialog();
			}
		}

		
		#region Designer generated code
		
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucStep4_admin));
			this.checkBoxNode1 = new Xceed.SmartUI.Controls.OptionList.CheckBoxNode("checkBoxNode1");
			this.checkBoxNode2 = new Xceed.SmartUI.Controls.OptionList.CheckBoxNode("checkBoxNode2");
			this.checkBoxNode3 = new Xceed.SmartUI.Controls.OptionList.CheckBoxNode("checkBoxNode3");
			this.panelRecipientsLeft = new Xceed.Editors.WinPanel();
			this.lblSubject = new System.Windows.Forms.Label();
			this.txtSubject = new Xceed.Editors.WinTextBox();
			this.lblTo = new System.Windows.Forms.Label();
			this.txtTo = new Xceed.Editors.WinTextBox();
			this.btnTo = new Xceed.Editors.WinButton();
			this.panel1 = new System.Windows.Forms.Panel();
			this.lblFrom = new System.Windows.Forms.Label();
			this.txtFrom = new Xceed.Editors.WinTextBox();
			this.btnFrom = new Xceed.Editors.WinButton();
			this.panel2 = new System.Windows.Forms.Panel();
			this.picCaption = new System.Windows.Forms.PictureBox();
			this.chkDeleteBlacklist = new Xceed.Editors.WinCheckBox();
			this.chkDelete = new Xceed.Editors.WinCheckBox();
			this.chkDeliverWhitelist = new Xceed.Editors.WinCheckBox();
			this.chkDeliver = new Xceed.Editors.WinCheckBox();
			this.lblDeliverDeleteOptions = new System.Windows.Forms.Label();
			this.panel3 = new System.Windows.Forms.Panel();
			this.panel4 = new System.Windows.Forms.Panel();
			this.lblBody = new System.Windows.Forms.Label();
			this.txtBody = new Xceed.Editors.WinTextBox();
			((System.ComponentModel.ISupportInitialize)(this.txtSubject)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtTo)).BeginInit();
			this.txtTo.SuspendLayout();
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
			this.lblSubject.Location = new System.Drawing.Point(0, 80);
			this.lblSubject.Name = "lblSubject";
			this.lblSubject.Size = new System.Drawing.Size(520, 16);
			this.lblSubject.TabIndex = 21;
			this.lblSubject.Text = "email subject:";
			// 
			// txtSubject
			// 
			this.txtSubject.Dock = System.Windows.Forms.DockStyle.Top;
			this.txtSubject.DropDownButton = null;
			this.txtSubject.Location = new System.Drawing.Point(0, 96);
			this.txtSubject.Name = "txtSubject";
			this.txtSubject.Size = new System.Drawing.Size(520, 20);
			this.txtSubject.TabIndex = 2;
			this.txtSubject.TextBoxArea.Name = "";
			this.txtSubject.TextBoxArea.SelectOnFocus = true;
			this.txtSubject.TextBoxArea.TabIndex = 0;
			this.txtSubject.UIStyle = Xceed.UI.UIStyle.Office2003;
			// 
			// lblTo
			// 
			this.lblTo.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblTo.Location = new System.Drawing.Point(0, 40);
			this.lblTo.Name = "lblTo";
			this.lblTo.Size = new System.Drawing.Size(520, 16);
			this.lblTo.TabIndex = 88;
			this.lblTo.Text = "to:";
			// 
			// txtTo
			// 
			this.txtTo.Controls.Add(this.btnTo);
			this.txtTo.Dock = System.Windows.Forms.DockStyle.Top;
			this.txtTo.DropDownButton = null;
			this.txtTo.Location = new System.Drawing.Point(0, 56);
			this.txtTo.Name = "txtTo";
			this.txtTo.Size = new System.Drawing.Size(520, 20);
			this.txtTo.TabIndex = 1;
			this.txtTo.TextBoxArea.Name = "";
			this.txtTo.TextBoxArea.SelectOnFocus = true;
			this.txtTo.TextBoxArea.TabIndex = 0;
			this.txtTo.UIStyle = Xceed.UI.UIStyle.Office2003;
			// 
			// btnTo
			// 
			this.btnTo.Dock = System.Windows.Forms.DockStyle.Right;
			this.btnTo.Location = new System.Drawing.Point(494, 0);
			this.btnTo.Name = "btnTo";
			this.btnTo.Size = new System.Drawing.Size(24, 18);
			this.btnTo.TabIndex = 1;
			this.btnTo.Text = "...";
			this.btnTo.Click += new System.EventHandler(this.btnTo_Click);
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
			this.txtFrom.Size = new System.Drawing.Size(520, 20);
			this.txtFrom.TabIndex = 0;
			this.txtFrom.TextBoxArea.Name = "";
			this.txtFrom.TextBoxArea.SelectOnFocus = true;
			this.txtFrom.TextBoxArea.TabIndex = 0;
			this.txtFrom.UIStyle = Xceed.UI.UIStyle.Office2003;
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
			// panel2
			// 
			this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel2.Location = new System.Drawing.Point(0, 76);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(520, 4);
			this.panel2.TabIndex = 93;
			// 
			// picCaption
			// 
			this.picCaption.Image = ((System.Drawing.Image)(resources.GetObject("picCaption.Image")));
			this.picCaption.Location = new System.Drawing.Point(472, 360);
			this.picCaption.Name = "picCaption";
			this.picCaption.Size = new System.Drawing.Size(28, 32);
			this.picCaption.TabIndex = 94;
			this.picCaption.TabStop = false;
			this.picCaption.Visible = false;
			// 
			// chkDeleteBlacklist
			// 
			this.chkDeleteBlacklist.Checked = false;
			this.chkDeleteBlacklist.CheckState = System.Windows.Forms.CheckState.Unchecked;
			this.chkDeleteBlacklist.Dock = System.Windows.Forms.DockStyle.Top;
			this.chkDeleteBlacklist.Location = new System.Drawing.Point(0, 284);
			this.chkDeleteBlacklist.Name = "chkDeleteBlacklist";
			this.chkDeleteBlacklist.Size = new System.Drawing.Size(520, 20);
			this.chkDeleteBlacklist.TabIndex = 7;
			this.chkDeleteBlacklist.Text = "delete + blacklist";
			this.chkDeleteBlacklist.UIStyle = Xceed.UI.UIStyle.Office2003;
			// 
			// chkDelete
			// 
			this.chkDelete.Checked = false;
			this.chkDelete.CheckState = System.Windows.Forms.CheckState.Unchecked;
			this.chkDelete.Dock = System.Windows.Forms.DockStyle.Top;
			this.chkDelete.Location = new System.Drawing.Point(0, 264);
			this.chkDelete.Name = "chkDelete";
			this.chkDelete.Size = new System.Drawing.Size(520, 20);
			this.chkDelete.TabIndex = 6;
			this.chkDelete.Text = "delete";
			this.chkDelete.UIStyle = Xceed.UI.UIStyle.Office2003;
			// 
			// chkDeliverWhitelist
			// 
			this.chkDeliverWhitelist.Checked = false;
			this.chkDeliverWhitelist.CheckState = System.Windows.Forms.CheckState.Unchecked;
			this.chkDeliverWhitelist.Dock = System.Windows.Forms.DockStyle.Top;
			this.chkDeliverWhitelist.Location = new System.Drawing.Point(0, 244);
			this.chkDeliverWhitelist.Name = "chkDeliverWhitelist";
			this.chkDeliverWhitelist.Size = new System.Drawing.Size(520, 20);
			this.chkDeliverWhitelist.TabIndex = 5;
			this.chkDeliverWhitelist.Text = "deliver + whitelist";
			this.chkDeliverWhitelist.UIStyle = Xceed.UI.UIStyle.Office2003;
			// 
			// chkDeliver
			// 
			this.chkDeliver.Checked = false;
			this.chkDeliver.CheckState = System.Windows.Forms.CheckState.Unchecked;
			this.chkDeliver.Dock = System.Windows.Forms.DockStyle.Top;
			this.chkDeliver.Location = new System.Drawing.Point(0, 224);
			this.chkDeliver.Name = "chkDeliver";
			this.chkDeliver.Size = new System.Drawing.Size(520, 20);
			this.chkDeliver.TabIndex = 4;
			this.chkDeliver.Text = "deliver";
			this.chkDeliver.UIStyle = Xceed.UI.UIStyle.Office2003;
			// 
			// lblDeliverDeleteOptions
			// 
			this.lblDeliverDeleteOptions.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblDeliverDeleteOptions.Location = new System.Drawing.Point(0, 208);
			this.lblDeliverDeleteOptions.Name = "lblDeliverDeleteOptions";
			this.lblDeliverDeleteOptions.Size = new System.Drawing.Size(520, 16);
			this.lblDeliverDeleteOptions.TabIndex = 99;
			this.lblDeliverDeleteOptions.Text = "show the following deliver/delete options:";
			// 
			// panel3
			// 
			this.panel3.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel3.Location = new System.Drawing.Point(0, 204);
			this.panel3.Name = "panel3";
			this.panel3.Size = new System.Drawing.Size(520, 4);
			this.panel3.TabIndex = 104;
			// 
			// panel4
			// 
			this.panel4.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel4.Location = new System.Drawing.Point(0, 116);
			this.panel4.Name = "panel4";
			this.panel4.Size = new System.Drawing.Size(520, 4);
			this.panel4.TabIndex = 105;
			// 
			// lblBody
			// 
			this.lblBody.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblBody.Location = new System.Drawing.Point(0, 120);
			this.lblBody.Name = "lblBody";
			this.lblBody.Size = new System.Drawing.Size(520, 16);
			this.lblBody.TabIndex = 106;
			this.lblBody.Text = "email message:";
			// 
			// txtBody
			// 
			this.txtBody.Dock = System.Windows.Forms.DockStyle.Top;
			this.txtBody.DropDownButton = null;
			this.txtBody.Location = new System.Drawing.Point(0, 136);
			this.txtBody.Name = "txtBody";
			this.txtBody.Size = new System.Drawing.Size(520, 68);
			this.txtBody.TabIndex = 3;
			this.txtBody.TextBoxArea.AcceptsReturn = true;
			this.txtBody.TextBoxArea.MaxLength = 999;
			this.txtBody.TextBoxArea.Multiline = true;
			this.txtBody.TextBoxArea.Name = "";
			this.txtBody.TextBoxArea.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.txtBody.TextBoxArea.SelectOnFocus = true;
			this.txtBody.TextBoxArea.TabIndex = 0;
			this.txtBody.UIStyle = Xceed.UI.UIStyle.Office2003;
			// 
			// ucStep4_admin
			// 
			this.BackColor = System.Drawing.SystemColors.Window;
			this.Controls.Add(this.chkDeleteBlacklist);
			this.Controls.Add(this.chkDelete);
			this.Controls.Add(this.chkDeliverWhitelist);
			this.Controls.Add(this.chkDeliver);
			this.Controls.Add(this.lblDeliverDeleteOptions);
			this.Controls.Add(this.panel3);
			this.Controls.Add(this.txtBody);
			this.Controls.Add(this.lblBody);
			this.Controls.Add(this.panel4);
			this.Controls.Add(this.picCaption);
			this.Controls.Add(this.txtSubject);
			this.Controls.Add(this.lblSubject);
			this.Controls.Add(this.panel2);
			this.Controls.Add(this.txtTo);
			this.Controls.Add(this.lblTo);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.txtFrom);
			this.Controls.Add(this.lblFrom);
			this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Name = "ucStep4_admin";
			this.Size = new System.Drawing.Size(520, 432);
			((System.ComponentModel.ISupportInitialize)(this.txtSubject)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtTo)).EndInit();
			this.txtTo.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.txtFrom)).EndInit();
			this.txtFrom.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.picCaption)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtBody)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion


	}
}
