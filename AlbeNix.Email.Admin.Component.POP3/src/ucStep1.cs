// File:	ucStep1.CS
// Date:	15.07.2004
// Desc:	Step #1 of 2 in the Pop3 Properties (wizard)

using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Reflection;
using Xceed.SmartUI;
using Xceed.SmartUI.UIStyle;
using Xceed.UI;
using QuariTo.Common;
using QuariTo.AlbeNix.Email.Admin.Common;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Resources;
using QuariTo.POP3;


namespace QuariTo.AlbeNix.Email.Admin.Component
{
	/// <summary>
	/// Step #1 of 2 in the Pop3 Properties (wizard)
	/// </summary>
	public class ucStep1 : ucBaseWizard
	{
		/// <summary>
		/// Designer container released in Dispose; InitializeComponent never assigns it, so it
		/// stays null and the null check there skips it.
		/// </summary>
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Never shown (Visible is false); it only supplies the image that Init returns as both
		/// WizardImage and PropertiesImage.
		/// </summary>
		private System.Windows.Forms.PictureBox picCaption;
		private Xceed.Editors.WinTextBox txtServer;
		/// <summary>
		/// Docked to the right inside txtServer, so host and port share one row; its designer
		/// MaxLength of 5 matches the 99999 ceiling in txtPort_Validating.
		/// </summary>
		private Xceed.Editors.WinNumericTextBox txtPort;
		private Xceed.Editors.WinPanel winPanel1;
		private System.Windows.Forms.Label lblServer;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Label lblUser;
		private System.Windows.Forms.Panel panel4;
		private System.Windows.Forms.Label lblPassword;
		private Xceed.Editors.WinTextBox txtUsername;
		private Xceed.Editors.WinTextBox txtPassword;
		private System.Windows.Forms.Panel panel23;
		private System.Windows.Forms.Panel panel24;
		private Xceed.Editors.WinButton btnTest;
		private Xceed.Editors.WinPanel winPanel2;
		private Xceed.Editors.WinPanel winPanel3;
		private System.Windows.Forms.Label lblForward;
		private Xceed.Editors.WinTextBox txtTo;
		private Xceed.Editors.WinButton btnTo;
		private Xceed.Editors.WinCheckBox chkHeadDest;
		private System.Windows.Forms.Panel panel1;
		private Xceed.Editors.WinCheckBox chkTag;
		private Xceed.Editors.WinPanel winPanel4;
		private Xceed.Editors.WinPanel winPanel5;
		/// <summary>
		/// Read-only display of the chosen template's name; its Tag property carries the ITemplate
		/// object itself, which ValidateData copies back onto the POP3 entry.
		/// </summary>
		private Xceed.Editors.WinTextBox txtTemplate;
		private Xceed.Editors.WinButton btnTemplate;
		private System.Windows.Forms.Panel panel3;
		private Xceed.Editors.WinPanel winPanel6;
		/// <summary>
		/// Polling interval in whole minutes; Init fills it from ScheduleInterval and ValidateData
		/// turns it back into a TimeSpan.
		/// </summary>
		private Xceed.Editors.WinNumericTextBox txtMin;
		private System.Windows.Forms.Panel panel5;
		private Xceed.Editors.WinCheckBox chkLeave;
		private Xceed.Editors.WinPanel winPanel7;
		private System.Windows.Forms.Label lblMinutes;
		private System.Windows.Forms.Label lblInterval;

		/// <summary>
		/// Standard constructor
		/// </summary>
		public ucStep1()
		{
			// Any failure while building or localizing the control is shown in frmException, and
			// construction still completes with whatever was set before the error.
			try
			{
				// Init Windows controls
				InitializeComponent();

				// Update fonts on controls
				FontUtils.UpdateFont(this);

				// Load control sizes
				LayoutUtils.LoadControlSize(System.Reflection.Assembly.GetExecutingAssembly(), this);
				
				// Initiate tekst from recources
				lblServer.Text = ResourceUtils.GetString("PP4_POP3_WIZARD_STEP1_LBLHOST");
				btnTest.Text = ResourceUtils.GetString("BTN_TEST");
				lblUser.Text = ResourceUtils.GetString("PP4_POP3_WIZARD_STEP1_LBLUSERNAME");
				lblPassword.Text = ResourceUtils.GetString("PP4_POP3_WIZARD_STEP1_LBLPASSWORD");
				chkTag.Text = ResourceUtils.GetString("PP4_POP3_WIZARD_STEP1_CHKADDTAG");
				lblForward.Text = ResourceUtils.GetString("PP4_POP3_WIZARD_STEP1_LBLDESTINATION");
				chkHeadDest.Text = ResourceUtils.GetString("PP4_POP3_WIZARD_STEP1_CHKHEADDEST");
				lblInterval.Text = ResourceUtils.GetString("PP4_POP3_WIZARD_STEP1_LBLSCHEDULE");
				lblMinutes.Text = ResourceUtils.GetString("PP4_POP3_WIZARD_STEP1_LBLMINUTES");
				chkLeave.Text = ResourceUtils.GetString("PP4_POP3_WIZARD_STEP1_CHKLEAVECOPY");
				btnTest.Text = ResourceUtils.GetString("PP4_POP3_WIZARD_STEP1_BTNTEST");

				// Runs after lblInterval receives its resource text, so it works on the localized
				// string rather than the designer placeholder.
				FontUtils.EnsureControlWidth(lblInterval);
			}
			catch(Exception exc)
			{
				frmException frm = new frmException(exc);
				frm.ShowDialog();
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			try
			{
				// Save control sizes
				if (disposing)
				{
					// Saves sizes before child components are released, pairing with
					// LoadControlSize in the constructor so the next instance restores them.
					LayoutUtils.SaveControlSize(System.Reflection.Assembly.GetExecutingAssembly(), this);

					if (components != null) 
					{
						components.Dispose();
					}
				}
				// Called for both disposing values; only the size saving and component cleanup
				// depend on disposing being true.
				base.Dispose( disposing );
			}
			catch(Exception exc)
			{
				frmException frm = new frmException(exc);
				frm.ShowDialog();
			}
		}

		#region Wizard overrides
		/// <summary>
		/// Initiates the settings for the control. Overriden from subclass
		/// </summary>
		/// <param name="Title"></param>
		/// <param name="TitleDesc"></param>
		/// <param name="InformationText"></param>
		/// <param name="WizardImage"></param>
		/// <param name="PropertiesImage"></param>
		/// <param name="StepIndex"></param>
		/// <param name="StepCount"></param>
		/// <param name="EnableBack"></param>
		/// <param name="EnableNext"></param>
		public override void Init(out string Title, out string TitleDesc, out string InformationText, out Image WizardImage, out Image PropertiesImage, out int StepIndex, out int StepCount, out bool EnableBack, out bool EnableNext)
		{
			// First of two steps, so Back is disabled and Next enabled; GetNextStep supplies the
			// second step.
			StepIndex = 1;
			StepCount = 2;
			Title = ResourceUtils.GetString("PP4_POP3_WIZARD_STEP1_TITLE");
			TitleDesc = ResourceUtils.GetString("PP4_POP3_WIZARD_STEP1_TITLEDESC");
			InformationText = "";
			WizardImage = picCaption.Image;
			PropertiesImage = picCaption.Image;
			EnableBack = false;
			EnableNext = true;

			try
			{
				// When LoadPropertyData has stored an object first, its values are shown;
				// otherwise a fresh Pop3 entry is built here from fixed defaults, so Init always
				// has an object to read.
				if (ItemDataList.Object == null)
				{
					ItemDataList.Object = new TablePop3.Pop3(Folder.Installation, Folder, -1, "", "", Pop3TypeEnum.RecipientOnly, Pop3ScopeEnum.ExchangeOnly, true, "", (short)110, null, true, null, true, new TimeSpan(0,60,0), null, false, DateTime.MinValue, true, 0, "", 0, true, new UserModification(Installation.User, DateTime.Now), new UserModification(Installation.User, DateTime.Now));				
				}

				// Load fields into control
				txtServer.Text = (ItemDataList.Object as IPop3).Host;
				txtPort.Value = (ItemDataList.Object as IPop3).Port;
				// A null Credentials object yields empty user and password fields instead of an
				// exception.
				txtUsername.Text = (ItemDataList.Object as IPop3).Credentials != null ? (ItemDataList.Object as IPop3).Credentials.UserName : "";
				txtPassword.Text = (ItemDataList.Object as IPop3).Credentials != null ? (ItemDataList.Object as IPop3).Credentials.Password : "";
				txtTo.Text = (ItemDataList.Object as IPop3).Recipient != null ? (ItemDataList.Object as IPop3).Recipient.ToString() : "";
				chkHeadDest.Checked =(ItemDataList.Object as IPop3).ExtractHeader;
				// A null Tag leaves the box unchecked and the template field untouched; only a
				// non-null Tag fills both its name and the object.
				chkTag.Checked = (ItemDataList.Object as IPop3).Tag != null;
				if (chkTag.Checked)
				{
					txtTemplate.Text = (ItemDataList.Object as IPop3).Tag.Name;
					txtTemplate.Tag = (ItemDataList.Object as IPop3).Tag;
				}
				// TotalMinutes is a double and Convert.ToInt32 rounds to the nearest integer with
				// ties to even, so 60 minutes shows 60 and 2.5 minutes would show 2.
				txtMin.Value = Convert.ToInt32((ItemDataList.Object as IPop3).ScheduleInterval.TotalMinutes);
				chkLeave.Checked = (ItemDataList.Object as IPop3).LeaveOnServer;
			}
			catch(Exception exc)
			{
				frmException frm = new frmException(exc);
				frm.ShowDialog();
			}		
		}

		/// <summary>
		/// Validates the data on the control. Overriden from subclass
		/// </summary>
		/// <param name="ShowMessages"></param>
		public override bool ValidateData(bool ShowMessages)
		{
			// All control values are written onto the shared ItemDataList.Object before any check
			// runs, so the entry carries the edited values even when a check below returns false.
			// A port above 32767 makes Convert.ToInt16 throw OverflowException, which the catch
			// reports through frmException.
			try
			{
				// Apply fields on form
				(ItemDataList.Object as IPop3).Host = txtServer.Text;
				(ItemDataList.Object as IPop3).Port = Convert.ToInt16(txtPort.Value);
				(ItemDataList.Object as IPop3).Credentials = new Credentials(CredentialsTypeEnum.UsernamePassword, txtUsername.Text, txtPassword.Text);
				(ItemDataList.Object as IPop3).Recipient = new EmailAddress(txtTo.Text);
				(ItemDataList.Object as IPop3).ExtractHeader = chkHeadDest.Checked;
				(ItemDataList.Object as IPop3).Tag = chkTag.Checked ? (ITemplate)txtTemplate.Tag : null;
				(ItemDataList.Object as IPop3).ScheduleInterval = new TimeSpan(0,Convert.ToInt32(txtMin.Value),0);
				(ItemDataList.Object as IPop3).LeaveOnServer = chkLeave.Checked;
				
				// Validate required fields
				if (txtServer.Text.Length == 0)
				{
					// Each check fails only when ShowMessages is true; with it false, an empty
					// field still passes through to the next check.
					if (ShowMessages)
					{
						MessageBox.Show(FindForm(), ResourceUtils.GetString("PP4_POP3_WIZARD_STEP1_VALIDATION_NOHOSTSPECIFIED"), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
						return false;
					}
				}
				if (txtUsername.Text.Length == 0)
				{
					if (ShowMessages)
					{
						MessageBox.Show(FindForm(), ResourceUtils.GetString("PP4_POP3_WIZARD_STEP1_VALIDATION_NOUSERSPECIFIED"), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
						return false;
					}
				}
				if (txtPassword.Text.Length == 0)
				{
					if (ShowMessages)
					{
						MessageBox.Show(FindForm(), ResourceUtils.GetString("PP4_POP3_WIZARD_STEP1_VALIDATION_NOPASSWORDSPECIFIED"), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
						return false;
					}
				}
				if (txtTo.Text.Length == 0)
				{
					if (ShowMessages)
					{
						MessageBox.Show(FindForm(), ResourceUtils.GetString("PP4_POP3_WIZARD_STEP1_VALIDATION_NODESTINATIONSPECIFIED"), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
						return false;
					}
				}
				// txtMin_Validating already limits the box to 1..9999, but this check also covers
				// a zero that never went through that event.
				if (Convert.ToInt32(txtMin.Value)==0)
				{
					if (ShowMessages)
					{
						MessageBox.Show(FindForm(), ResourceUtils.GetString("PP4_POP3_WIZARD_STEP1_VALIDATION_INVALIDINTERVALSPECIFIED"), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
						return false;
					}
				}
				// The tag option needs a template object in txtTemplate.Tag, which is set only by
				// Init or btnTag_Click.
				if ((chkTag.Checked) && (txtTemplate.Tag == null))
				{
					if (ShowMessages)
					{
						MessageBox.Show(FindForm(), ResourceUtils.GetString("PP4_POP3_WIZARD_STEP1_VALIDATION_NOTAGSPECIFIED"), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
						return false;
					}
				}
				// An address without an @ is not rejected outright: the user is asked, and only
				// Yes continues, while No or Cancel return false. With ShowMessages false, the &&
				// short-circuits, no dialog appears, and the method falls through to true.
				if (txtTo.Text.IndexOf("@")==-1 )
				{

					if (ShowMessages && 
						MessageBox.Show(FindForm(), 
							ResourceUtils.GetString("PP4_POP3_WIZARD_STEP1_VALIDATION_INVALIDDESTINATIONSPECIFIED", new object[]{txtTo.Text}), 
							ResourceUtils.GetString("MSGBOX_INFORMATION_CAPTION"), MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question) != DialogResult.Yes)
					{return false;}
				}
			
			}
			catch(Exception exc)
			{
				frmException frm = new frmException(exc);
				frm.ShowDialog();
			}		
			// Reached when all checks pass, and also after an exception has been caught and shown
			// above.
			return true;
		}

		/// <summary>
		/// Return next control in wizard. Overriden from subclass
		/// </summary>
		/// <returns></returns>
		public override ucBaseWizard GetNextStep()
		{
			// Each call builds a new ucStep2; on failure the error is shown and null is returned
			// instead.
			ucBaseWizard NextControl;
			try
			{
				// Initiate and return next step
				// Step 2 - UI
				NextControl = new ucStep2();
				return NextControl;
			}
			catch(Exception exc)
			{
				frmException frm = new frmException(exc);
				frm.ShowDialog();
				return null;
			}		
		}

		/// <summary>
		/// This method loads new data into the control. Overriden from subclass
		/// </summary>
		/// <param name="Item"></param>
		public override bool LoadPropertyData(object Item)
		{
			// A non-IPop3 item throws InvalidCastException here. A null item is stored as null,
			// and the next line then throws NullReferenceException. Both are caught, and the
			// method still returns true.
			try
			{
				// Store Item objects
				ItemDataList.Object = (IPop3)Item;

				// Reuse common fields
				ItemDataList.Created = (Item as IPop3).Created;
				// The timestamps are copied onto ItemDataList so they sit beside the object being
				// edited.
				ItemDataList.LastModified = (Item as IPop3).LastModified;
			}
			catch(Exception exc)
			{
				frmException frm = new frmException(exc);
				frm.ShowDialog();
			}
			return true;
		}



		/// <summary>
		/// This method stores the edited properties. Overriden from subclass
		/// </summary>
		public override bool SavePropertyData()
		{
			// Both using blocks dispose the progress form and the table, even on the early return
			// false.
			try
			{
				// Save data to database, using a temporary connection
				using(ProgressForm frm = new ProgressForm(FindForm(), ResourceUtils.GetString("PROGRESSFORM_DEFAULT_SAVING"), false))
				using(TablePop3 TablePop3 = new TablePop3(Installation, Installation.AlbeNixComputer.Pipes.Configuration))
				{
					// Write
					if (!(TablePop3.UpdatePop3(Installation.User, (IPop3)ItemDataList.Object)))
					{
						// Hides the progress form first so the error box is not left behind it.
						frm.Hide();
						MessageBox.Show(FindForm(), ResourceUtils.GetString("ALLFORMS_ERR_DB_WRITING", new object[]{"Failed to write POP3 entry"}), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
						return false;
					}
				}
			}
			catch(Exception exc)
			{
				// An exception anywhere in the save also reports failure to the wizard by
				// returning false.
				frmException frm = new frmException(exc);
				frm.ShowDialog();
				return false;
			}

			// Success
			return true;
		}



		#endregion

		#region Wizard events

		private void chkTag_CheckedChanged(object sender, System.EventArgs e)
		{
			// Turns the template picker on or off together with the tag option; txtTemplate starts
			// disabled in the designer.
			txtTemplate.Enabled = chkTag.Checked;
		}
		/// <summary>
		/// Repeats ValidateData's host, user and password checks in the same order, but always
		/// shows the message and stops at the first empty field.
		/// </summary>
		private void btnTest_Click(object sender, System.EventArgs e)
		{
			//create pop client and connect to pop server
			if (txtServer.Text.Length == 0)
			{
				MessageBox.Show(FindForm(), ResourceUtils.GetString("PP4_POP3_WIZARD_STEP1_VALIDATION_NOHOSTSPECIFIED"), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			if (txtUsername.Text.Length == 0)
			{
				MessageBox.Show(FindForm(), ResourceUtils.GetString("PP4_POP3_WIZARD_STEP1_VALIDATION_NOUSERSPECIFIED"), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			if (txtPassword.Text.Length == 0)
			{
				MessageBox.Show(FindForm(), ResourceUtils.GetString("PP4_POP3_WIZARD_STEP1_VALIDATION_NOPASSWORDSPECIFIED"), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}

			try
			{
				using (QuariTo.AlbeNix.Email.Admin.Common.ProgressForm frm = new QuariTo.AlbeNix.Email.Admin.Common.ProgressForm(FindForm(), ResourceUtils.GetString("PP4_POP3_WIZARD_STEP1_TEST_PROGRESS"), false))
				{
					// Success means this constructor returned without throwing, using APOP
					// authentication with the typed host, port, user and password. Any exception's
					// Message is put into the failure text below.
					QuariTo.POP3.POPClient popClient = 
						new QuariTo.POP3.POPClient(txtServer.Text, Convert.ToInt32(txtPort.Value), txtUsername.Text,  txtPassword.Text, 
						QuariTo.POP3.AuthenticationMethod.APOP);

				}
				// Shown after the progress form's using block has closed it.
				MessageBox.Show(FindForm(), ResourceUtils.GetString("PP4_POP3_WIZARD_STEP1_TEST_SUCCESSFUL"), ResourceUtils.GetString("MSGBOX_INFORMATION_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			}
			catch(Exception exc)
			{
				MessageBox.Show(FindForm(), ResourceUtils.GetString("PP4_POP3_WIZARD_STEP1_TEST_FAILED", new object[]{exc.Message}), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
			}

			
		}

		private void btnTo_Click(object sender, System.EventArgs e)
		{
			try
			{
				// The user picker is looked up by its DLL name; a missing component becomes an
				// exception, which is shown through frmException.
				IAlbeNixEmailComponent Component = Installation.GetComponent("AlbeNix.Email.Admin.Component.Users.dll");
				if (Component==null)
				{
					throw new Exception("Users component not found");
				}
			
				//show users
				using(frmSelectUser frm = new frmSelectUser(Component,false))
				{
					this.Cursor = Cursors.WaitCursor;
					// The wait cursor covers list filling only, before the dialog opens.
					frm.FillList(true);
					this.Cursor = Cursors.Default;
					if (frm.ShowDialog(FindForm()) == DialogResult.OK )
					{
						// Replaces the whole destination field with the picker's selected
						// addresses.
						txtTo.Text = frm.SelectedAddresses;
					}
				}
			}
			catch(Exception exc)
			{
				QuariTo.AlbeNix.Email.Admin.Common.frmException frm = new QuariTo.AlbeNix.Email.Admin.Common.frmException(exc);
				frm.ShowDialog();
			}
		}

		/// <summary>
		/// Unlike the other button handlers it has no try/catch, so exceptions propagate to the
		/// caller. The current template is passed into FillList along with the folder.
		/// </summary>
		private void btnTag_Click(object sender, System.EventArgs e)
		{
			using (frmSelectTemplate frm = new frmSelectTemplate(this.Installation, TemplateTypeEnum.Tag))
			{
				// Sets the cursor on ParentForm, whereas btnTo_Click sets it on this control.
				ParentForm.Cursor = Cursors.WaitCursor;
				frm.FillList(this.Folder, (ITemplate)txtTemplate.Tag);
				ParentForm.Cursor = Cursors.Default;
				if (frm.ShowDialog(FindForm()) == DialogResult.OK )
				{
					// Name and object are stored together, keeping the displayed name and the Tag
					// read by ValidateData in step.
					txtTemplate.Text = frm.SelectedTemplate.Name;
					txtTemplate.Tag = frm.SelectedTemplate;
				}
			}
		}

		/// <summary>
		/// Integer division keeps the left column at a third of the width; at the designer width of
		/// 644 it becomes 214, and winPanel3 fills the remaining 430.
		/// </summary>
		private void winPanel2_Resize(object sender, System.EventArgs e)
		{
			// keep the left panel at a third of the total width
			winPanel1.Width = winPanel2.Width / 3;
		}

		/// <summary>
		/// Also attached to txtMin's text area, so both numeric boxes drop comma, period and minus
		/// keys. Setting Handled discards the key, and every other key passes through.
		/// </summary>
		private void txtPort_TextBoxArea_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// Filter out decimal separators and the minus sign
			if (e.KeyChar==',' || e.KeyChar=='.' || e.KeyChar== '-' )
			{
				e.Handled = true;
			}		
		}

		/// <summary>
		/// Setting Cancel keeps focus in the box until the value is within 1..99999. Any exception
		/// while reading or unboxing Value is swallowed, leaving Cancel false.
		/// </summary>
		private void txtPort_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Min/max valildation
			try
			{
				// Calculate min/max
				int Min = 1 ;
				int Max = 99999 ;

				// Validate - show message only if control is enabled
				if ((int)(((Xceed.Editors.WinNumericTextBox)sender).Value) < Min || (int)(((Xceed.Editors.WinNumericTextBox)sender).Value) > Max)
				{
					// The message is shown only for an enabled box, but Cancel is set in either
					// case.
					if (((Xceed.Editors.WinNumericTextBox)sender).Enabled)
					{
						MessageBox.Show(FindForm(), ResourceUtils.GetString("ALLFORMS_NUMERICVALUEINVALID", new object[]{Min.ToString(), Max.ToString()}), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
					}
					e.Cancel = true;
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// Same pattern as txtPort_Validating with a 1..9999 minute range; 9999 minutes is about
		/// 166.65 hours.
		/// </summary>
		private void txtMin_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Min/max valildation
			try
			{
				// Calculate min/max
				int Min = 1 ;
				int Max = 9999 ;

				// Validate - show message only if control is enabled
				if ((int)(((Xceed.Editors.WinNumericTextBox)sender).Value) < Min || (int)(((Xceed.Editors.WinNumericTextBox)sender).Value) > Max)
				{
					// As for the port, the message depends on Enabled while the cancel does not.
					if (((Xceed.Editors.WinNumericTextBox)sender).Enabled)
					{
						MessageBox.Show(FindForm(), ResourceUtils.GetString("ALLFORMS_NUMERICVALUEINVALID", new object[]{Min.ToString(), Max.ToString()}), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
					}
					e.Cancel = true;
				}
			}
			catch
			{
			}		
		}
		#endregion

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ucStep1));
			this.picCaption = new System.Windows.Forms.PictureBox();
			this.txtServer = new Xceed.Editors.WinTextBox();
			this.txtPort = new Xceed.Editors.WinNumericTextBox();
			this.winPanel1 = new Xceed.Editors.WinPanel();
			this.panel24 = new System.Windows.Forms.Panel();
			this.btnTest = new Xceed.Editors.WinButton();
			this.panel23 = new System.Windows.Forms.Panel();
			this.txtPassword = new Xceed.Editors.WinTextBox();
			this.lblPassword = new System.Windows.Forms.Label();
			this.panel4 = new System.Windows.Forms.Panel();
			this.txtUsername = new Xceed.Editors.WinTextBox();
			this.lblUser = new System.Windows.Forms.Label();
			this.panel2 = new System.Windows.Forms.Panel();
			this.lblServer = new System.Windows.Forms.Label();
			this.winPanel2 = new Xceed.Editors.WinPanel();
			this.winPanel3 = new Xceed.Editors.WinPanel();
			this.chkLeave = new Xceed.Editors.WinCheckBox();
			this.panel5 = new System.Windows.Forms.Panel();
			this.winPanel6 = new Xceed.Editors.WinPanel();
			this.lblMinutes = new System.Windows.Forms.Label();
			this.txtMin = new Xceed.Editors.WinNumericTextBox();
			this.lblInterval = new System.Windows.Forms.Label();
			this.panel3 = new System.Windows.Forms.Panel();
			this.winPanel4 = new Xceed.Editors.WinPanel();
			this.txtTemplate = new Xceed.Editors.WinTextBox();
			this.btnTemplate = new Xceed.Editors.WinButton();
			this.winPanel5 = new Xceed.Editors.WinPanel();
			this.chkTag = new Xceed.Editors.WinCheckBox();
			this.panel1 = new System.Windows.Forms.Panel();
			this.chkHeadDest = new Xceed.Editors.WinCheckBox();
			this.txtTo = new Xceed.Editors.WinTextBox();
			this.btnTo = new Xceed.Editors.WinButton();
			this.lblForward = new System.Windows.Forms.Label();
			this.winPanel7 = new Xceed.Editors.WinPanel();
			((System.ComponentModel.ISupportInitialize)(this.txtServer)).BeginInit();
			this.txtServer.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.txtPort)).BeginInit();
			this.winPanel1.SuspendLayout();
			this.panel24.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.txtPassword)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtUsername)).BeginInit();
			this.winPanel2.SuspendLayout();
			this.winPanel3.SuspendLayout();
			this.winPanel6.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.txtMin)).BeginInit();
			this.winPanel4.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.txtTemplate)).BeginInit();
			this.txtTemplate.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.txtTo)).BeginInit();
			this.txtTo.SuspendLayout();
			this.SuspendLayout();
			// 
			// picCaption
			// 
			this.picCaption.Image = ((System.Drawing.Image)(resources.GetObject("picCaption.Image")));
			this.picCaption.Location = new System.Drawing.Point(12, 220);
			this.picCaption.Name = "picCaption";
			this.picCaption.Size = new System.Drawing.Size(28, 32);
			this.picCaption.TabIndex = 17;
			this.picCaption.TabStop = false;
			this.picCaption.Visible = false;
			// 
			// txtServer
			// 
			this.txtServer.Controls.Add(this.txtServer.TextBoxArea);
			this.txtServer.Controls.Add(this.txtPort);
			this.txtServer.Dock = System.Windows.Forms.DockStyle.Top;
			this.txtServer.DropDownButton = null;
			this.txtServer.Location = new System.Drawing.Point(0, 16);
			this.txtServer.Name = "txtServer";
			this.txtServer.Size = new System.Drawing.Size(196, 20);
			this.txtServer.TabIndex = 18;
			this.txtServer.TextBoxArea.MaxLength = 100;
			this.txtServer.TextBoxArea.Name = "";
			this.txtServer.TextBoxArea.SelectOnFocus = true;
			this.txtServer.TextBoxArea.TabIndex = 0;
			this.txtServer.UIStyle = Xceed.UI.UIStyle.WindowsClassic;
			// 
			// txtPort
			// 
			this.txtPort.AllowDropDown = false;
			this.txtPort.BorderStyle = Xceed.Editors.EnhancedBorderStyle.None;
			this.txtPort.Controls.Add(this.txtPort.TextBoxArea);
			this.txtPort.DataType = typeof(int);
			this.txtPort.Dock = System.Windows.Forms.DockStyle.Right;
			this.txtPort.DropDownButton = null;
			this.txtPort.DropDownControl.CausesValidation = false;
			this.txtPort.DropDownControl.Size = new System.Drawing.Size(135, 110);
			this.txtPort.DropDownControl.TabIndex = 0;
			this.txtPort.Location = new System.Drawing.Point(154, 0);
			this.txtPort.Name = "txtPort";
			this.txtPort.Size = new System.Drawing.Size(40, 18);
			this.txtPort.TabIndex = 19;
			this.txtPort.TextBoxArea.MaxLength = 5;
			this.txtPort.TextBoxArea.Name = "";
			this.txtPort.TextBoxArea.SelectOnFocus = true;
			this.txtPort.TextBoxArea.TabIndex = 0;
			this.txtPort.TextBoxArea.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.txtPort.TextBoxArea.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtPort_TextBoxArea_KeyPress);
			this.txtPort.TextPadding = new Xceed.Editors.Margins(2, 2, 2, 2);
			this.txtPort.Value = 110;
			this.txtPort.Validating += new System.ComponentModel.CancelEventHandler(this.txtPort_Validating);
			// 
			// winPanel1
			// 
			this.winPanel1.Controls.Add(this.panel24);
			this.winPanel1.Controls.Add(this.panel23);
			this.winPanel1.Controls.Add(this.txtPassword);
			this.winPanel1.Controls.Add(this.lblPassword);
			this.winPanel1.Controls.Add(this.panel4);
			this.winPanel1.Controls.Add(this.txtUsername);
			this.winPanel1.Controls.Add(this.lblUser);
			this.winPanel1.Controls.Add(this.panel2);
			this.winPanel1.Controls.Add(this.txtServer);
			this.winPanel1.Controls.Add(this.lblServer);
			this.winPanel1.Dock = System.Windows.Forms.DockStyle.Left;
			this.winPanel1.Location = new System.Drawing.Point(0, 0);
			this.winPanel1.Name = "winPanel1";
			this.winPanel1.Size = new System.Drawing.Size(196, 176);
			this.winPanel1.TabIndex = 19;
			this.winPanel1.UIStyle = Xceed.UI.UIStyle.WindowsClassic;
			// 
			// panel24
			// 
			this.panel24.Controls.Add(this.btnTest);
			this.panel24.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel24.Location = new System.Drawing.Point(0, 120);
			this.panel24.Name = "panel24";
			this.panel24.Size = new System.Drawing.Size(196, 24);
			this.panel24.TabIndex = 26;
			// 
			// btnTest
			// 
			this.btnTest.Dock = System.Windows.Forms.DockStyle.Left;
			this.btnTest.Location = new System.Drawing.Point(0, 0);
			this.btnTest.Name = "btnTest";
			this.btnTest.Size = new System.Drawing.Size(120, 24);
			this.btnTest.TabIndex = 0;
			this.btnTest.Text = "test";
			this.btnTest.Click += new System.EventHandler(this.btnTest_Click);
			// 
			// panel23
			// 
			this.panel23.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel23.Location = new System.Drawing.Point(0, 116);
			this.panel23.Name = "panel23";
			this.panel23.Size = new System.Drawing.Size(196, 4);
			this.panel23.TabIndex = 25;
			// 
			// txtPassword
			// 
			this.txtPassword.Controls.Add(this.txtPassword.TextBoxArea);
			this.txtPassword.Dock = System.Windows.Forms.DockStyle.Top;
			this.txtPassword.DropDownButton = null;
			this.txtPassword.Location = new System.Drawing.Point(0, 96);
			this.txtPassword.Name = "txtPassword";
			this.txtPassword.Size = new System.Drawing.Size(196, 20);
			this.txtPassword.TabIndex = 24;
			this.txtPassword.TextBoxArea.Name = "";
			this.txtPassword.TextBoxArea.PasswordChar = '*';
			this.txtPassword.TextBoxArea.SelectOnFocus = true;
			this.txtPassword.TextBoxArea.TabIndex = 0;
			// 
			// lblPassword
			// 
			this.lblPassword.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblPassword.Location = new System.Drawing.Point(0, 80);
			this.lblPassword.Name = "lblPassword";
			this.lblPassword.Size = new System.Drawing.Size(196, 16);
			this.lblPassword.TabIndex = 23;
			this.lblPassword.Text = "password:";
			// 
			// panel4
			// 
			this.panel4.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel4.Location = new System.Drawing.Point(0, 76);
			this.panel4.Name = "panel4";
			this.panel4.Size = new System.Drawing.Size(196, 4);
			this.panel4.TabIndex = 22;
			// 
			// txtUsername
			// 
			this.txtUsername.Controls.Add(this.txtUsername.TextBoxArea);
			this.txtUsername.Dock = System.Windows.Forms.DockStyle.Top;
			this.txtUsername.DropDownButton = null;
			this.txtUsername.Location = new System.Drawing.Point(0, 56);
			this.txtUsername.Name = "txtUsername";
			this.txtUsername.Size = new System.Drawing.Size(196, 20);
			this.txtUsername.TabIndex = 21;
			this.txtUsername.TextBoxArea.Name = "";
			this.txtUsername.TextBoxArea.SelectOnFocus = true;
			this.txtUsername.TextBoxArea.TabIndex = 0;
			// 
			// lblUser
			// 
			this.lblUser.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblUser.Location = new System.Drawing.Point(0, 40);
			this.lblUser.Name = "lblUser";
			this.lblUser.Size = new System.Drawing.Size(196, 16);
			this.lblUser.TabIndex = 20;
			this.lblUser.Text = "user name:";
			// 
			// panel2
			// 
			this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel2.Location = new System.Drawing.Point(0, 36);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(196, 4);
			this.panel2.TabIndex = 19;
			// 
			// lblServer
			// 
			this.lblServer.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblServer.Location = new System.Drawing.Point(0, 0);
			this.lblServer.Name = "lblServer";
			this.lblServer.Size = new System.Drawing.Size(196, 16);
			this.lblServer.TabIndex = 11;
			this.lblServer.Text = "pop3 server name and port:";
			// 
			// winPanel2
			// 
			this.winPanel2.Controls.Add(this.winPanel3);
			this.winPanel2.Controls.Add(this.winPanel1);
			this.winPanel2.Dock = System.Windows.Forms.DockStyle.Top;
			this.winPanel2.Location = new System.Drawing.Point(0, 0);
			this.winPanel2.Name = "winPanel2";
			this.winPanel2.Size = new System.Drawing.Size(644, 176);
			this.winPanel2.TabIndex = 20;
			this.winPanel2.UIStyle = Xceed.UI.UIStyle.WindowsClassic;
			this.winPanel2.Resize += new System.EventHandler(this.winPanel2_Resize);
			// 
			// winPanel3
			// 
			this.winPanel3.Controls.Add(this.chkLeave);
			this.winPanel3.Controls.Add(this.panel5);
			this.winPanel3.Controls.Add(this.winPanel6);
			this.winPanel3.Controls.Add(this.panel3);
			this.winPanel3.Controls.Add(this.winPanel4);
			this.winPanel3.Controls.Add(this.chkTag);
			this.winPanel3.Controls.Add(this.panel1);
			this.winPanel3.Controls.Add(this.chkHeadDest);
			this.winPanel3.Controls.Add(this.txtTo);
			this.winPanel3.Controls.Add(this.lblForward);
			this.winPanel3.Controls.Add(this.winPanel7);
			this.winPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
			this.winPanel3.Location = new System.Drawing.Point(196, 0);
			this.winPanel3.Name = "winPanel3";
			this.winPanel3.Size = new System.Drawing.Size(448, 176);
			this.winPanel3.TabIndex = 22;
			// 
			// chkLeave
			// 
			this.chkLeave.Checked = false;
			this.chkLeave.CheckState = System.Windows.Forms.CheckState.Unchecked;
			this.chkLeave.Dock = System.Windows.Forms.DockStyle.Top;
			this.chkLeave.Location = new System.Drawing.Point(8, 128);
			this.chkLeave.Name = "chkLeave";
			this.chkLeave.Size = new System.Drawing.Size(440, 20);
			this.chkLeave.TabIndex = 92;
			this.chkLeave.Text = "attempt to extract from headers";
			// 
			// panel5
			// 
			this.panel5.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel5.Location = new System.Drawing.Point(8, 124);
			this.panel5.Name = "panel5";
			this.panel5.Size = new System.Drawing.Size(440, 4);
			this.panel5.TabIndex = 91;
			// 
			// winPanel6
			// 
			this.winPanel6.Controls.Add(this.lblMinutes);
			this.winPanel6.Controls.Add(this.txtMin);
			this.winPanel6.Controls.Add(this.lblInterval);
			this.winPanel6.Dock = System.Windows.Forms.DockStyle.Top;
			this.winPanel6.Location = new System.Drawing.Point(8, 104);
			this.winPanel6.Name = "winPanel6";
			this.winPanel6.Size = new System.Drawing.Size(440, 20);
			this.winPanel6.TabIndex = 90;
			// 
			// lblMinutes
			// 
			this.lblMinutes.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblMinutes.Location = new System.Drawing.Point(228, 0);
			this.lblMinutes.Name = "lblMinutes";
			this.lblMinutes.Size = new System.Drawing.Size(212, 20);
			this.lblMinutes.TabIndex = 92;
			this.lblMinutes.Text = "minutes";
			this.lblMinutes.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtMin
			// 
			this.txtMin.Controls.Add(this.txtMin.TextBoxArea);
			this.txtMin.DataType = typeof(int);
			this.txtMin.Dock = System.Windows.Forms.DockStyle.Left;
			this.txtMin.DropDownButton = null;
			this.txtMin.DropDownControl.CausesValidation = false;
			this.txtMin.DropDownControl.Size = new System.Drawing.Size(135, 110);
			this.txtMin.DropDownControl.TabIndex = 0;
			this.txtMin.Location = new System.Drawing.Point(192, 0);
			this.txtMin.Name = "txtMin";
			this.txtMin.Size = new System.Drawing.Size(36, 20);
			this.txtMin.TabIndex = 91;
			this.txtMin.TextBoxArea.Name = "";
			this.txtMin.TextBoxArea.SelectOnFocus = true;
			this.txtMin.TextBoxArea.TabIndex = 0;
			this.txtMin.TextBoxArea.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.txtMin.TextBoxArea.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtPort_TextBoxArea_KeyPress);
			this.txtMin.Value = 60;
			this.txtMin.Validating += new System.ComponentModel.CancelEventHandler(this.txtMin_Validating);
			// 
			// lblInterval
			// 
			this.lblInterval.Dock = System.Windows.Forms.DockStyle.Left;
			this.lblInterval.Location = new System.Drawing.Point(0, 0);
			this.lblInterval.Name = "lblInterval";
			this.lblInterval.Size = new System.Drawing.Size(192, 20);
			this.lblInterval.TabIndex = 0;
			this.lblInterval.Text = "Check for new messages every";
			this.lblInterval.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// panel3
			// 
			this.panel3.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel3.Location = new System.Drawing.Point(8, 100);
			this.panel3.Name = "panel3";
			this.panel3.Size = new System.Drawing.Size(440, 4);
			this.panel3.TabIndex = 89;
			// 
			// winPanel4
			// 
			this.winPanel4.Controls.Add(this.txtTemplate);
			this.winPanel4.Controls.Add(this.winPanel5);
			this.winPanel4.Dock = System.Windows.Forms.DockStyle.Top;
			this.winPanel4.Location = new System.Drawing.Point(8, 80);
			this.winPanel4.Name = "winPanel4";
			this.winPanel4.Size = new System.Drawing.Size(440, 20);
			this.winPanel4.TabIndex = 88;
			// 
			// txtTemplate
			// 
			this.txtTemplate.Controls.Add(this.txtTemplate.TextBoxArea);
			this.txtTemplate.Controls.Add(this.btnTemplate);
			this.txtTemplate.Dock = System.Windows.Forms.DockStyle.Top;
			this.txtTemplate.DropDownButton = null;
			this.txtTemplate.Enabled = false;
			this.txtTemplate.Location = new System.Drawing.Point(20, 0);
			this.txtTemplate.Name = "txtTemplate";
			this.txtTemplate.Size = new System.Drawing.Size(420, 20);
			this.txtTemplate.TabIndex = 90;
			this.txtTemplate.TextBoxArea.Name = "";
			this.txtTemplate.TextBoxArea.ReadOnly = true;
			this.txtTemplate.TextBoxArea.TabIndex = 0;
			this.txtTemplate.TextBoxArea.TabStop = false;
			this.txtTemplate.UIStyle = Xceed.UI.UIStyle.WindowsClassic;
			// 
			// btnTemplate
			// 
			this.btnTemplate.Dock = System.Windows.Forms.DockStyle.Right;
			this.btnTemplate.Location = new System.Drawing.Point(394, 0);
			this.btnTemplate.Name = "btnTemplate";
			this.btnTemplate.Size = new System.Drawing.Size(24, 18);
			this.btnTemplate.TabIndex = 1;
			this.btnTemplate.Text = "...";
			this.btnTemplate.Click += new System.EventHandler(this.btnTag_Click);
			// 
			// winPanel5
			// 
			this.winPanel5.Dock = System.Windows.Forms.DockStyle.Left;
			this.winPanel5.Location = new System.Drawing.Point(0, 0);
			this.winPanel5.Name = "winPanel5";
			this.winPanel5.Size = new System.Drawing.Size(20, 20);
			this.winPanel5.TabIndex = 89;
			// 
			// chkTag
			// 
			this.chkTag.Checked = false;
			this.chkTag.CheckState = System.Windows.Forms.CheckState.Unchecked;
			this.chkTag.Dock = System.Windows.Forms.DockStyle.Top;
			this.chkTag.Location = new System.Drawing.Point(8, 60);
			this.chkTag.Name = "chkTag";
			this.chkTag.Size = new System.Drawing.Size(440, 20);
			this.chkTag.TabIndex = 87;
			this.chkTag.Text = "add tag";
			this.chkTag.CheckedChanged += new System.EventHandler(this.chkTag_CheckedChanged);
			// 
			// panel1
			// 
			this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel1.Location = new System.Drawing.Point(8, 56);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(440, 4);
			this.panel1.TabIndex = 86;
			// 
			// chkHeadDest
			// 
			this.chkHeadDest.Checked = false;
			this.chkHeadDest.CheckState = System.Windows.Forms.CheckState.Unchecked;
			this.chkHeadDest.Dock = System.Windows.Forms.DockStyle.Top;
			this.chkHeadDest.Location = new System.Drawing.Point(8, 36);
			this.chkHeadDest.Name = "chkHeadDest";
			this.chkHeadDest.Size = new System.Drawing.Size(440, 20);
			this.chkHeadDest.TabIndex = 85;
			this.chkHeadDest.Text = "attempt to extract from headers";
			this.chkHeadDest.CheckedChanged += new System.EventHandler(this.chkTag_CheckedChanged);
			// 
			// txtTo
			// 
			this.txtTo.Controls.Add(this.txtTo.TextBoxArea);
			this.txtTo.Controls.Add(this.btnTo);
			this.txtTo.Dock = System.Windows.Forms.DockStyle.Top;
			this.txtTo.DropDownButton = null;
			this.txtTo.Location = new System.Drawing.Point(8, 16);
			this.txtTo.Name = "txtTo";
			this.txtTo.Size = new System.Drawing.Size(440, 20);
			this.txtTo.TabIndex = 84;
			this.txtTo.TextBoxArea.Name = "";
			this.txtTo.TextBoxArea.SelectOnFocus = true;
			this.txtTo.TextBoxArea.TabIndex = 0;
			this.txtTo.UIStyle = Xceed.UI.UIStyle.WindowsClassic;
			// 
			// btnTo
			// 
			this.btnTo.Dock = System.Windows.Forms.DockStyle.Right;
			this.btnTo.Location = new System.Drawing.Point(414, 0);
			this.btnTo.Name = "btnTo";
			this.btnTo.Size = new System.Drawing.Size(24, 18);
			this.btnTo.TabIndex = 1;
			this.btnTo.Text = "...";
			this.btnTo.Click += new System.EventHandler(this.btnTo_Click);
			// 
			// lblForward
			// 
			this.lblForward.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblForward.Location = new System.Drawing.Point(8, 0);
			this.lblForward.Name = "lblForward";
			this.lblForward.Size = new System.Drawing.Size(440, 16);
			this.lblForward.TabIndex = 22;
			this.lblForward.Text = "forward all message(s) to:";
			// 
			// winPanel7
			// 
			this.winPanel7.Dock = System.Windows.Forms.DockStyle.Left;
			this.winPanel7.Location = new System.Drawing.Point(0, 0);
			this.winPanel7.Name = "winPanel7";
			this.winPanel7.Size = new System.Drawing.Size(8, 176);
			this.winPanel7.TabIndex = 93;
			// 
			// ucStep1
			// 
			this.BackColor = System.Drawing.SystemColors.Window;
			this.Controls.Add(this.winPanel2);
			this.Controls.Add(this.picCaption);
			this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Name = "ucStep1";
			this.Size = new System.Drawing.Size(644, 308);
			((System.ComponentModel.ISupportInitialize)(this.txtServer)).EndInit();
			this.txtServer.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.txtPort)).EndInit();
			this.winPanel1.ResumeLayout(false);
			this.panel24.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.txtPassword)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtUsername)).EndInit();
			this.winPanel2.ResumeLayout(false);
			this.winPanel3.ResumeLayout(false);
			this.winPanel6.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.txtMin)).EndInit();
			this.winPanel4.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.txtTemplate)).EndInit();
			this.txtTemplate.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.txtTo)).EndInit();
			this.txtTo.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
