/*
 * Wizard step page for an anti-virus generic action where the administrator picks what happens to
 * a matching message: reject, redirect to an address, move to a monitoring folder, or identify
 * only. Init puts a default action into the shared ItemDataList.Object when there is none, then
 * checks the radio button that matches its primary action. ValidateData writes the selection back
 * into that object before checking the extra data the choice needs, and GetNextStep hands over to
 * ucStep2. For editing an existing item, LoadPropertyData fills ItemDataList and SavePropertyData
 * writes the object through the generic action table. txtFolder.Tag carries the chosen folder
 * object, while txtFolder.Text only displays it.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Xceed.Editors;

namespace QuariTo.AlbeNix.Email.Admin.Component
{    
	/// <summary>
	/// First page of the action wizard; it shares ItemDataList.Object, Installation and Folder with
	/// the other steps through the base wizard class.
	/// </summary>
	public class ucStep1 : QuariTo.AlbeNix.Email.Admin.Common.ucBaseWizard
	{
		/// <summary>
		/// Designer container; Dispose releases it when it is not null.
		/// </summary>
		private System.ComponentModel.Container components = null;
		private Xceed.Editors.WinPanel winPanel1;
		private Xceed.Editors.WinPanel panelActionsLeft;
		private System.Windows.Forms.RadioButton radioIdentify;
		/// <summary>
		/// Holds the folder picker; it starts disabled and radioMove_CheckedChanged enables it only
		/// while radioMove is checked.
		/// </summary>
		private System.Windows.Forms.Panel panelMove;
		/// <summary>
		/// Its text area is read-only, so the folder can only be set by the browse button or by
		/// Init. Its Tag holds the IMonitoringFolder whose Id ValidateData stores.
		/// </summary>
		private Xceed.Editors.WinTextBox txtFolder;
		private Xceed.Editors.WinButton btnFolder;
		private System.Windows.Forms.Label lblMoveToFolder;
		/// <summary>
		/// Empty 12-pixel panel docked left that indents the folder label and box under their radio
		/// button.
		/// </summary>
		private System.Windows.Forms.Panel panel20;
		private System.Windows.Forms.RadioButton radioMove;
		/// <summary>
		/// Holds the redirect address box; it starts disabled and follows radioRedirect through
		/// radioRedirect_CheckedChanged.
		/// </summary>
		private System.Windows.Forms.Panel panelRedirect;
		/// <summary>
		/// Editable by hand, and btnRedirect_Click also replaces its text with the addresses picked
		/// in the user dialog.
		/// </summary>
		private Xceed.Editors.WinTextBox txtRedirect;
		private Xceed.Editors.WinButton btnRedirect;
		private System.Windows.Forms.Label lblRedirect;
		private System.Windows.Forms.Panel panel11;
		private System.Windows.Forms.RadioButton radioRedirect;
		private System.Windows.Forms.RadioButton radioReject;
		/// <summary>
		/// Hidden picture box whose image is the only source of the wizard and properties images
		/// that Init returns.
		/// </summary>
		private System.Windows.Forms.PictureBox picCaption;
		private Xceed.Grid.VisualGridElementStyle visualGridElementStyle2;

		/// <summary>
		/// InitializeComponent must run first, because the font, size and text steps after it act
		/// on the controls it creates. A failure is shown in the exception dialog and the control
		/// is still constructed.
		/// </summary>
		public ucStep1()
		{
			try
			{
				// This call is required by the Windows.Forms Designer.
				InitializeComponent();

				// update the fonts
				QuariTo.AlbeNix.Email.Resources.FontUtils.UpdateFont(this);

				// load control sizes
				QuariTo.AlbeNix.Email.Admin.Common.LayoutUtils.LoadControlSize(System.Reflection.Assembly.GetExecutingAssembly(),this);
				
				// language...
				radioReject.Text             = QuariTo.AlbeNix.Email.Resources.ResourceUtils.GetString("PP4_ANTIVIRUS_WIZARD_STEP1_RADIOREJECT");
				radioRedirect.Text           = QuariTo.AlbeNix.Email.Resources.ResourceUtils.GetString("PP4_ANTIVIRUS_WIZARD_STEP1_RADIOREDIRECT");
				lblRedirect.Text             = QuariTo.AlbeNix.Email.Resources.ResourceUtils.GetString("PP4_ANTIVIRUS_WIZARD_STEP1_LBLREDIRECT");
				radioMove.Text               = QuariTo.AlbeNix.Email.Resources.ResourceUtils.GetString("PP4_ANTIVIRUS_WIZARD_STEP1_RADIOMOVE");
				lblMoveToFolder.Text         = QuariTo.AlbeNix.Email.Resources.ResourceUtils.GetString("PP4_ANTIVIRUS_WIZARD_STEP1_LBLFOLDER");
				btnFolder.Text               = QuariTo.AlbeNix.Email.Resources.ResourceUtils.GetString("BTN_BROWSE");
				radioIdentify.Text           = QuariTo.AlbeNix.Email.Resources.ResourceUtils.GetString("PP4_ANTIVIRUS_WIZARD_STEP1_RADIOIDENTIFY");
			}
			// any exception, display exception dialog
			catch (Exception exc)
			{				
				// The pattern used throughout: show the exception in a modal dialog instead of
				// letting it leave the method.
				QuariTo.AlbeNix.Email.Admin.Common.frmException frmException = new QuariTo.AlbeNix.Email.Admin.Common.frmException(exc);
				frmException.ShowDialog();
			}
		}

		/// <summary>
		/// Control sizes are saved before base.Dispose, while the child controls still exist. This
		/// pairs with LoadControlSize in the constructor, which is keyed by the same executing
		/// assembly.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			try
			{
				if (disposing) 
				{
					// save control sizes
					QuariTo.AlbeNix.Email.Admin.Common.LayoutUtils.SaveControlSize(System.Reflection.Assembly.GetExecutingAssembly(),this);

					if (components != null)
					{
						components.Dispose();
					}
				}

				base.Dispose( disposing );
			}
			// any exception, display exception dialog
			catch (Exception exc)
			{
				QuariTo.AlbeNix.Email.Admin.Common.frmException frmException = new QuariTo.AlbeNix.Email.Admin.Common.frmException(exc);
				frmException.ShowDialog();
			}
		}

		#region ucBaseWizard implementation
		/// <summary>
		/// Every out value is assigned before the try block, so the caller receives a complete step
		/// description even if loading the action fails.
		/// </summary>
		public override void Init(out string Title, out string TitleDesc, out string InformationText, out System.Drawing.Image WizardImage, out System.Drawing.Image PropertiesImage, out int StepIndex, out int StepCount, out bool EnableBack, out bool EnableNext)
		{
			// This page is step 1 of the 4 steps the wizard reports.
			StepIndex		= 1;
			StepCount		= 4;
			Title			= QuariTo.AlbeNix.Email.Resources.ResourceUtils.GetString("PP4_ANTIVIRUS_WIZARD_STEP1_TITLE");
			TitleDesc		= QuariTo.AlbeNix.Email.Resources.ResourceUtils.GetString("PP4_ANTIVIRUS_WIZARD_STEP1_TITLEDESC");
			InformationText	= "";
			WizardImage		= this.picCaption.Image;
			PropertiesImage = this.picCaption.Image;
			// Back is disabled because there is no earlier step.
			EnableBack		= false;
			EnableNext		= true;

			try
			{				
				// if a new item is being created
				if (ItemDataList.Object == null) 
				{
					// instantiate a new one with blank/default values
					ItemDataList.Object = new QuariTo.AlbeNix.Email.Data.Common.TableGenericAction.GenericAction(
											 Folder.Installation, Folder, 
											 -1, 
											 "", "",
											 QuariTo.AlbeNix.Email.Data.Common.GenericActionTypeEnum.AntiVirusCategory,
											 QuariTo.AlbeNix.Email.Data.Common.GenericPrimaryActionEnum.Identify,
											 "",
											 false,
											 null,
											 false,
											 null,
											 false,
											 new QuariTo.AlbeNix.Email.Data.Common.SCL((Int16)8),
											 false,
											 false,
											 false,
											 false,
											 false,
											 false,
											 false,
											 false,
											 null,
											 new QuariTo.AlbeNix.Email.Data.Common.UserModification(Installation.User, DateTime.Now),
											 new QuariTo.AlbeNix.Email.Data.Common.UserModification(Installation.User, DateTime.Now));
				}
				
				// A new action defaults to Identify, so radioIdentify is checked for it. A primary
				// action not listed here leaves every radio unchecked, and ValidateData then
				// refuses to continue.
				switch ((ItemDataList.Object as QuariTo.AlbeNix.Email.Data.Common.IGenericAction).PrimaryAction)
				{
					// reject?
					case QuariTo.AlbeNix.Email.Data.Common.GenericPrimaryActionEnum.Reject:
						radioReject.Checked		= true;
						break;
					// redirect?
					case QuariTo.AlbeNix.Email.Data.Common.GenericPrimaryActionEnum.Redirect:
						radioRedirect.Checked = true;
						// For Redirect, PrimaryActionData holds the target address text.
						txtRedirect.Text = (ItemDataList.Object as QuariTo.AlbeNix.Email.Data.Common.IGenericAction).PrimaryActionData;
						break;
					// move?
					case QuariTo.AlbeNix.Email.Data.Common.GenericPrimaryActionEnum.MoveToFolder:
					{
						// Setting Checked raises radioMove_CheckedChanged, which enables
						// panelMove.
						radioMove.Checked		= true;

						// fill the folder (description)
						using (QuariTo.AlbeNix.Email.Data.Common.TableMonitoringFolder tableMonitoringFolder = new QuariTo.AlbeNix.Email.Data.Common.TableMonitoringFolder(Installation, Installation.AlbeNixComputer.Pipes.Configuration))
						{		
							// For MoveToFolder, PrimaryActionData holds the folder id as decimal
							// text, so "17" looks up folder 17. Text that is not a number makes
							// Convert.ToInt32 throw, which the catch below shows in a dialog.
							QuariTo.AlbeNix.Email.Data.Common.IMonitoringFolder monitoringFolder = tableMonitoringFolder.GetMonitoringFolderByID(Convert.ToInt32((ItemDataList.Object as QuariTo.AlbeNix.Email.Data.Common.IGenericAction).PrimaryActionData));
							
							// if the monitoring folder exists
							if (monitoringFolder != null)
							{
								// If no folder has that id, Tag stays null and the box stays
								// empty, so ValidateData later reports that no folder is chosen.
								txtFolder.Tag		= monitoringFolder;
								txtFolder.Text		= monitoringFolder.Name;
							}
						}	

						break;
					}
					// just identify
					case QuariTo.AlbeNix.Email.Data.Common.GenericPrimaryActionEnum.Identify:
						radioIdentify.Checked	= true;
						break;
				}
			}
			// any exception, display exception dialog
			catch (Exception exc)
			{
				QuariTo.AlbeNix.Email.Admin.Common.frmException frmException = new QuariTo.AlbeNix.Email.Admin.Common.frmException(exc);
				frmException.ShowDialog();
			}		
		}

		/// <summary>
		/// The checked choice is written into the shared object first, so the object follows the
		/// selection even when a later check fails. The checks then run in order: no choice, empty
		/// address, address without '@', move with no folder. With ShowMessages false, a failing
		/// check returns false without a message box.
		/// </summary>
		public override bool ValidateData(bool ShowMessages)
		{
			try
			{
				// specify the object 
				if (radioReject.Checked)
				{
					(ItemDataList.Object as QuariTo.AlbeNix.Email.Data.Common.IGenericAction).PrimaryAction		= QuariTo.AlbeNix.Email.Data.Common.GenericPrimaryActionEnum.Reject;
					(ItemDataList.Object as QuariTo.AlbeNix.Email.Data.Common.IGenericAction).PrimaryActionData	= "";
				}
				else if (radioRedirect.Checked)
				{
					(ItemDataList.Object as QuariTo.AlbeNix.Email.Data.Common.IGenericAction).PrimaryAction		= QuariTo.AlbeNix.Email.Data.Common.GenericPrimaryActionEnum.Redirect;
					(ItemDataList.Object as QuariTo.AlbeNix.Email.Data.Common.IGenericAction).PrimaryActionData	= txtRedirect.Text;
				}
				else if (radioMove.Checked)
				{
					(ItemDataList.Object as QuariTo.AlbeNix.Email.Data.Common.IGenericAction).PrimaryAction		= QuariTo.AlbeNix.Email.Data.Common.GenericPrimaryActionEnum.MoveToFolder;
					(ItemDataList.Object as QuariTo.AlbeNix.Email.Data.Common.IGenericAction).PrimaryActionData	= txtFolder.Tag != null ? (txtFolder.Tag as QuariTo.AlbeNix.Email.Data.Common.IMonitoringFolder).Id.ToString() : "";
				}
				else if (radioIdentify.Checked)
				{
					(ItemDataList.Object as QuariTo.AlbeNix.Email.Data.Common.IGenericAction).PrimaryAction		= QuariTo.AlbeNix.Email.Data.Common.GenericPrimaryActionEnum.Identify;
					(ItemDataList.Object as QuariTo.AlbeNix.Email.Data.Common.IGenericAction).PrimaryActionData	= "";
				}

				// Only reachable when Init met an unlisted primary action, because nothing in this
				// control unchecks every radio once one is checked.
				if (!radioReject.Checked && !radioRedirect.Checked && !radioMove.Checked && !radioIdentify.Checked)
				{
					if (ShowMessages)
					{
						System.Windows.Forms.MessageBox.Show(this.FindForm(), QuariTo.AlbeNix.Email.Resources.ResourceUtils.GetString("PP4_ANTIVIRUS_WIZARD_STEP1_VALIDATION_NOACTIONSPECIFIED"), QuariTo.AlbeNix.Email.Resources.ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
					}

					return false;
				}

				if (radioRedirect.Checked && txtRedirect.Text.Length == 0)
				{
					if (ShowMessages)
					{
						System.Windows.Forms.MessageBox.Show(this.FindForm(), QuariTo.AlbeNix.Email.Resources.ResourceUtils.GetString("PP4_ANTIVIRUS_WIZARD_STEP1_VALIDATION_NOREDIRECTEMAILSPECIFIED"), QuariTo.AlbeNix.Email.Resources.ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
					}

					return false;
				}

				// Only the presence of '@' is tested, so "a@b" passes and "admin" fails.
				if (radioRedirect.Checked && txtRedirect.Text.IndexOf("@") == -1)
				{
					if (ShowMessages)
					{
						System.Windows.Forms.MessageBox.Show(this.FindForm(), QuariTo.AlbeNix.Email.Resources.ResourceUtils.GetString("PP4_ANTIVIRUS_WIZARD_STEP1_VALIDATION_INVALIDREDIRECTEMAILSPECIFIED"), QuariTo.AlbeNix.Email.Resources.ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
					}

					return false;
				}

				// Tag, not the displayed text, decides whether a folder was chosen.
				if (radioMove.Checked && txtFolder.Tag == null)
				{
					if (ShowMessages)
					{
						System.Windows.Forms.MessageBox.Show(this.FindForm(), QuariTo.AlbeNix.Email.Resources.ResourceUtils.GetString("PP4_ANTIVIRUS_WIZARD_STEP1_VALIDATION_NOFOLDERSPECIFIED"), QuariTo.AlbeNix.Email.Resources.ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
					}

					return false;
				}

			}
			// any exception, display exception dialog
			catch (Exception exc)
			{
				QuariTo.AlbeNix.Email.Admin.Common.frmException frmException = new QuariTo.AlbeNix.Email.Admin.Common.frmException(exc);
				frmException.ShowDialog();
			}

			// Reached when every check passes, and also after an exception has been shown.
			return true;
		}

		/// <summary>
		/// A new ucStep2 is built on each call; if its construction throws, the error is shown and
		/// null is returned.
		/// </summary>
		public override QuariTo.AlbeNix.Email.Admin.Common.ucBaseWizard GetNextStep()
		{
			try
			{			
				return new ucStep2();
			}
			// any exception, display exception dialog
			catch (Exception exc)
			{
				QuariTo.AlbeNix.Email.Admin.Common.frmException frmException = new QuariTo.AlbeNix.Email.Admin.Common.frmException(exc);
				frmException.ShowDialog();
			}

			return null;
		}

		/// <summary>
		/// The cast throws when Item is not an IGenericAction; the catch shows it and the method
		/// still returns true. Created and LastModified are copied into ItemDataList along with the
		/// object.
		/// </summary>
		public override bool LoadPropertyData(object Item)
		{
			try
			{
				ItemDataList.Object			= (QuariTo.AlbeNix.Email.Data.Common.IGenericAction) Item;
				ItemDataList.Created		= (Item as QuariTo.AlbeNix.Email.Data.Common.IGenericAction).Created;
				ItemDataList.LastModified	= (Item as QuariTo.AlbeNix.Email.Data.Common.IGenericAction).LastModified;
			}
			// any exception, display exception dialog
			catch (Exception exc)
			{
				QuariTo.AlbeNix.Email.Admin.Common.frmException frmException = new QuariTo.AlbeNix.Email.Admin.Common.frmException(exc);
				frmException.ShowDialog();
			}

			return true;
		}		
		
		/// <summary>
		/// The progress form stays open during the write. It returns false when UpdateGenericAction
		/// reports failure or an exception occurs.
		/// </summary>
		public override bool SavePropertyData()
		{
			try
			{
				// display the progress form
				using (QuariTo.AlbeNix.Email.Admin.Common.ProgressForm progressForm = new QuariTo.AlbeNix.Email.Admin.Common.ProgressForm(FindForm(), QuariTo.AlbeNix.Email.Resources.ResourceUtils.GetString("PROGRESSFORM_DEFAULT_SAVING"), false))
				{				
					// update the category
					using (QuariTo.AlbeNix.Email.Data.Common.TableGenericAction tableGenericAction = new QuariTo.AlbeNix.Email.Data.Common.TableGenericAction(Installation, Installation.AlbeNixComputer.Pipes.Configuration))
					{
						// update the category
						if (!tableGenericAction.UpdateGenericAction(Installation.User, ItemDataList.Object as QuariTo.AlbeNix.Email.Data.Common.IGenericAction))
						{
							// The progress form is hidden first so the error box is not left
							// behind it.
							progressForm.Hide();
							System.Windows.Forms.MessageBox.Show(this.FindForm(), QuariTo.AlbeNix.Email.Resources.ResourceUtils.GetString("ALLFORMS_ERR_DB_WRITING", "Failed to write anti-spam category entry"), QuariTo.AlbeNix.Email.Resources.ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
							return false;
						}
					}
				}
			}
			// any exception, display exception dialog
			catch (Exception exc)
			{
				QuariTo.AlbeNix.Email.Admin.Common.frmException frmException = new QuariTo.AlbeNix.Email.Admin.Common.frmException(exc);
				frmException.ShowDialog();
				return false;
			}

			// An exception while saving is shown in the dialog and returns false, as does a
			// false result from UpdateGenericAction.
			return true;
		}
		#endregion

		#region component designer generated code
		private void radioReject_CheckedChanged(object sender, System.EventArgs e)
		{
		}

		private void radioRedirect_CheckedChanged(object sender, System.EventArgs e)
		{
			// All four radios share panelActionsLeft as parent, so checking another one unchecks
			// this one, and this handler then disables the panel.
			panelRedirect.Enabled = radioRedirect.Checked;
		}

		private void radioMove_CheckedChanged(object sender, System.EventArgs e)
		{
			panelMove.Enabled = radioMove.Checked;
		}

		/// <summary>
		/// Finds the users component by its DLL file name. The exception thrown when it is missing
		/// is not caught here, so it leaves the click handler.
		/// </summary>
		private void btnRedirect_Click(object sender, System.EventArgs e)
		{
			// search for component
			QuariTo.AlbeNix.Email.Admin.Common.IAlbeNixEmailComponent component = Installation.GetComponent("AlbeNix.Email.Admin.Component.Users.dll");
			
			// if the users component could not be found
			if (component == null)
			{
				throw new System.Exception("Users component not found");
			}
			
			// load form
			using (QuariTo.AlbeNix.Email.Admin.Common.frmSelectUser frmSelectUser = new QuariTo.AlbeNix.Email.Admin.Common.frmSelectUser(component, true))
			{				
				// The wait cursor covers only FillList, which fills the user list before the
				// dialog is shown.
				this.ParentForm.Cursor = Cursors.WaitCursor;
				frmSelectUser.FillList(true);
				this.ParentForm.Cursor = Cursors.Default;

				// show the form
				DialogResult dialogResult = frmSelectUser.ShowDialog(this);

				// if the user chose ok
				if (dialogResult == DialogResult.OK)
				{
					// set email address
					txtRedirect.Text = frmSelectUser.SelectedAddresses;
				}
			}
		}

		/// <summary>
		/// On OK, Text gets the folder's FolderTree path while Init shows only the folder Name. Tag
		/// gets the folder object that ValidateData reads.
		/// </summary>
		private void btnFolder_Click(object sender, System.EventArgs e)
		{
			// search for monitoring folder component
			QuariTo.AlbeNix.Email.Admin.Common.IAlbeNixEmailComponent component = Component.Installation.GetComponent("AlbeNix.Email.Admin.Component.Monitoring.Folders.dll");	
			
			// if the monitoring folder component could not be found
			if (component == null)
			{
				throw new System.Exception("Monitoring folder component not found");
			}
			
			// load form
			using (QuariTo.AlbeNix.Email.Admin.Common.frmMoveToMonitoringFolder frmMoveToMonitoringFolder = new QuariTo.AlbeNix.Email.Admin.Common.frmMoveToMonitoringFolder(component.Installation, component.ParentFolder, false))
			{
				// show it
				DialogResult dialogResult = frmMoveToMonitoringFolder.ShowDialog(this);
				
				// if the user chose
				if (dialogResult == DialogResult.OK)
				{			
					// Text and Tag are set together so the displayed folder and the stored id stay
					// in step.
					txtFolder.Text		= frmMoveToMonitoringFolder.DestinationFolder.FolderTree;			
					txtFolder.Tag		= frmMoveToMonitoringFolder.DestinationFolder;
				}
			}
		}

		/// <summary>
		/// Marking comma, period and minus as handled stops those characters from being typed, so
		/// no decimal or negative input can be entered.
		/// </summary>
		private void txtRejectCode_TextBoxArea_KeyPress(object sender, KeyPressEventArgs e)
		{
			// check the key
			if (e.KeyChar == ',' || e.KeyChar == '.' || e.KeyChar == '-')
			{
				// key not valid
				e.Handled = true;
			}
		}

		/// <summary>
		/// The accepted range is 200 to 599 inclusive, so 600 or 199 cancels leaving the box. The
		/// message appears only when the box is enabled, and any exception, such as a sender of
		/// another type, is ignored without cancelling.
		/// </summary>
		private void txtRejectCode_Validating(object sender, CancelEventArgs e)
		{
			try
			{
				// define min and max values
				int minValue = 200;
				int maxValue = 599;

				// make sure it's within defined boundaries
				if (((int)(sender as WinNumericTextBox).Value < minValue) || ((int)(sender as WinNumericTextBox).Value > maxValue))
				{
					// if the control is enabled, show the error message
					if ((sender as WinNumericTextBox).Enabled)
					{
						// message box			
						MessageBox.Show(this.FindForm(), QuariTo.AlbeNix.Email.Resources.ResourceUtils.GetString("ALLFORMS_NUMERICVALUEINVALID", minValue.ToString(), maxValue.ToString()), QuariTo.AlbeNix.Email.Resources.ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
					}

					// cancel
					e.Cancel = true;
				}
			}
				// if an exception occurs, ignore it
			catch (Exception)
			{
			}
		}

		#region InitializeComponent
		/// <summary>
		/// Controls docked Top stack in reverse of the order they are added, so radioReject, added
		/// last, sits at y=0 and radioIdentify at y=140. Keep that order when adding rows.
		/// </summary>
		private void InitializeComponent() 
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucStep1));
			this.visualGridElementStyle2 = new Xceed.Grid.VisualGridElementStyle();
			this.winPanel1 = new Xceed.Editors.WinPanel();
			this.panelActionsLeft = new Xceed.Editors.WinPanel();
			this.picCaption = new System.Windows.Forms.PictureBox();
			this.radioIdentify = new System.Windows.Forms.RadioButton();
			this.panelMove = new System.Windows.Forms.Panel();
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
			this.radioReject = new System.Windows.Forms.RadioButton();
			this.winPanel1.SuspendLayout();
			this.panelActionsLeft.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.picCaption)).BeginInit();
			this.panelMove.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.txtFolder)).BeginInit();
			this.txtFolder.SuspendLayout();
			this.panelRedirect.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.txtRedirect)).BeginInit();
			this.txtRedirect.SuspendLayout();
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
			this.winPanel1.UIStyle = Xceed.UI.UIStyle.Office2003;
			// 
			// panelActionsLeft
			// 
			this.panelActionsLeft.Controls.Add(this.picCaption);
			this.panelActionsLeft.Controls.Add(this.radioIdentify);
			this.panelActionsLeft.Controls.Add(this.panelMove);
			this.panelActionsLeft.Controls.Add(this.radioMove);
			this.panelActionsLeft.Controls.Add(this.panelRedirect);
			this.panelActionsLeft.Controls.Add(this.radioRedirect);
			this.panelActionsLeft.Controls.Add(this.radioReject);
			this.panelActionsLeft.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelActionsLeft.Location = new System.Drawing.Point(0, 0);
			this.panelActionsLeft.Name = "panelActionsLeft";
			this.panelActionsLeft.Size = new System.Drawing.Size(416, 292);
			this.panelActionsLeft.TabIndex = 0;
			// 
			// picCaption
			// 
			this.picCaption.Image = ((System.Drawing.Image)(resources.GetObject("picCaption.Image")));
			this.picCaption.Location = new System.Drawing.Point(307, 266);
			this.picCaption.Name = "picCaption";
			this.picCaption.Size = new System.Drawing.Size(28, 32);
			this.picCaption.TabIndex = 9;
			this.picCaption.TabStop = false;
			this.picCaption.Visible = false;
			// 
			// radioIdentify
			// 
			this.radioIdentify.Dock = System.Windows.Forms.DockStyle.Top;
			this.radioIdentify.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.radioIdentify.Location = new System.Drawing.Point(0, 140);
			this.radioIdentify.Name = "radioIdentify";
			this.radioIdentify.Size = new System.Drawing.Size(416, 20);
			this.radioIdentify.TabIndex = 6;
			this.radioIdentify.TabStop = true;
			this.radioIdentify.Text = "identify only";
			// 
			// panelMove
			// 
			this.panelMove.Controls.Add(this.txtFolder);
			this.panelMove.Controls.Add(this.lblMoveToFolder);
			this.panelMove.Controls.Add(this.panel20);
			this.panelMove.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelMove.Enabled = false;
			this.panelMove.Location = new System.Drawing.Point(0, 100);
			this.panelMove.Name = "panelMove";
			this.panelMove.Size = new System.Drawing.Size(416, 40);
			this.panelMove.TabIndex = 5;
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
			this.txtFolder.UIStyle = Xceed.UI.UIStyle.Office2003;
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
			this.panel20.Size = new System.Drawing.Size(12, 40);
			this.panel20.TabIndex = 8;
			// 
			// radioMove
			// 
			this.radioMove.Dock = System.Windows.Forms.DockStyle.Top;
			this.radioMove.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.radioMove.Location = new System.Drawing.Point(0, 80);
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
			this.panelRedirect.Location = new System.Drawing.Point(0, 40);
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
			this.txtRedirect.UIStyle = Xceed.UI.UIStyle.Office2003;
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
			this.radioRedirect.Location = new System.Drawing.Point(0, 20);
			this.radioRedirect.Name = "radioRedirect";
			this.radioRedirect.Size = new System.Drawing.Size(416, 20);
			this.radioRedirect.TabIndex = 2;
			this.radioRedirect.Text = "redirect";
			this.radioRedirect.CheckedChanged += new System.EventHandler(this.radioRedirect_CheckedChanged);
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
			// ucStep1
			// 
			this.BackColor = System.Drawing.SystemColors.Window;
			this.Controls.Add(this.winPanel1);
			this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Name = "ucStep1";
			this.Size = new System.Drawing.Size(416, 292);
			this.winPanel1.ResumeLayout(false);
			this.panelActionsLeft.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.picCaption)).EndInit();
			this.panelMove.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.txtFolder)).EndInit();
			this.txtFolder.ResumeLayout(false);
			this.panelRedirect.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.txtRedirect)).EndInit();
			this.txtRedirect.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
		
		#endregion
	}
}
