/*
 * Edits the filesystem path of a monitored folder as step 1 of the four-step wizard, and also
 * serves as a properties page for an existing folder. The folder being edited sits in the base
 * class's ItemDataList.Object. On the first visit Init creates a default folder there if none
 * exists, then shows its path. ValidateData writes the text back into that object. Then, on the
 * local machine, it checks whether the directory exists and offers to create it. In properties
 * mode, LoadPropertyData installs an existing folder before editing. SavePropertyData then
 * refreshes the tree node and writes the folder through TableMonitoringFolder.
 */
#region Using namespaces

using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using QuariTo.Data.Common;
using QuariTo.Common;

using QuariTo.AlbeNix.Email.Admin.Common;
using QuariTo.AlbeNix.Email.Resources;
using QuariTo.AlbeNix.Email.Data.Common;

#endregion

namespace QuariTo.AlbeNix.Email.Admin.Component
{
	/// <summary>
	/// Summary description for ucStep1.
	/// </summary>
	public class ucStep1 : ucBaseWizard
	{
		/// <summary>
		/// Hosts btnPath as a child docked on its right. The designer limits the text to 250
		/// characters.
		/// </summary>
		private Xceed.Editors.WinTextBox txtPath;
		#region Member variables

		private System.ComponentModel.Container components = null;
		#endregion

		#region Construction
		public ucStep1() 
		{
			try
			{
				// This call is required by the Windows Form Designer.
				InitializeComponent();
				
				// Update the Font according to the current Font settings in the Windows Configuration.
				FontUtils.UpdateFont(this);

				// Load user Size
				LayoutUtils.LoadControlSize(System.Reflection.Assembly.GetExecutingAssembly(), this);

				// Update culture
				lblPath.Text	= ResourceUtils.GetString("PP4_FOLDERS_WIZARD_STEP1_LBLPATH");
				// Replaces the designer text "..." with the localized browse caption.
				btnPath.Text	= ResourceUtils.GetString("BTN_BROWSE");
			}
			catch (Exception exc)
			{
				frmException ExceptionForm = new frmException(exc);
				ExceptionForm.ShowDialog();
			}
		}

		#endregion

		#region Dispose
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			try
			{
				if(disposing)
				{
					// Save user Size
					LayoutUtils.SaveControlSize(System.Reflection.Assembly.GetExecutingAssembly(), this);

					if(components != null)
					{
						components.Dispose();
					}
				}
				base.Dispose( disposing );
			}
			catch (Exception exc)
			{
				frmException ExceptionForm = new frmException(exc);
				ExceptionForm.ShowDialog();				
			}
		}
		#endregion
	
		#region Init
		/// <summary>
		/// Init the content of this object
		/// </summary>
		/// <param name="StepIndex">StepIndex of this object</param>
		/// <param name="StepCount">Complete Index of the Wizard</param>
		/// <param name="EnableBack">EnableBack of the Wizard Buttonbar for current step</param>
		/// <param name="EnableNext">EnableNext of the Wizard Buttonbar for current step</param>
		public override void Init(out string Title, out string TitleDesc, out string InformationText, out Image WizardImage, out Image PropertiesImage, out int StepIndex, out int StepCount, out bool EnableBack, out bool EnableNext) 
		{
			// Step 1 of 4. Back is disabled here as well, so the welcome page cannot be reached
			// again from this point.
			StepIndex = 1;
			StepCount = 4;

			Title				= ResourceUtils.GetString("PP4_FOLDERS_WIZARD_STEP1_TITLE");
			TitleDesc			= ResourceUtils.GetString("PP4_FOLDERS_WIZARD_STEP1_TITLEDESC");
			InformationText		= "";
			WizardImage			= picCaption.Image;
			PropertiesImage		= picCaption.Image;

			EnableBack = false;
			EnableNext = true;
			try
			{
				// A folder already set, by LoadPropertyData or an earlier visit to this page, is
				// kept, so its edits survive.
				if (this.ItemDataList.Object == null)
				{
					// Default folder: Id -1, no parent, FileSystem type, empty name, description
					// and path. The folder action is disabled but preset to delete after 7 days.
					// Both Created and LastModified are stamped with Installation.User.
					this.ItemDataList.Object		=	new TableMonitoringFolder.MonitoringFolder(
																		Installation,
																		-1,							// Id
																		null,						// ParentFolder
																		MonitoringFolderTypeEnum.FileSystem,
																		"",							// Name
																		"",							// Description
																		"",							// Path
																		new FolderActionSettings(
																			false,									// Enabled
																			FolderActionTypeEnum.DeleteAfter,		// DeleteAfter
																			new TimeSpanEx(TimeSpanExOperatorEnum.Day, 7),					// Timespan
																			null),									// NumericalSize

																		null,							// Notification
																		false,							// ContainsSubfolder
																		null,							// RecipientScheme
																		false,							// ProcessingRule
																		null,							// ProcessingRuleValue
																		false,							// IncludeSubdirectories
																		null,							// IncludeFilters
																		new UserModification(Installation.User),			// Created
																		new UserModification(Installation.User));			// LastModified
				}

				// If Object is not an IMonitoringFolder, the as-cast yields null and reading Path
				// throws. The catch below shows that error, and the remaining control settings are
				// skipped.
				txtPath.Text		= (this.ItemDataList.Object as IMonitoringFolder).Path;
				// In properties mode the path is read-only.
				txtPath.Enabled =!this.PropertiesMode;

				// We show this button only if we are on the own machine
				btnPath.Visible		=	this.Computer.IsLocal;
				// The browse dialog lists folders on this machine, so a path picked there would
				// not fit a remote computer.
				btnPath.Enabled		=!	this.PropertiesMode;
			}
			catch (Exception exc)
			{
				frmException ExceptionForm = new frmException(exc);
				ExceptionForm.ShowDialog();				
			}
		}
		#endregion

		#region ValidateData
		/// <summary>
		/// Validates the data on the Client side
		/// </summary>
		/// <param name="ShowMessages">If true it shows the messages using a messagebox, otherwise silent
		/// </param>
		/// <returns>True if everything is ok, otherwise false</returns>
		public override bool ValidateData(bool ShowMessages) 
		{		
			// The text is stored before it is checked, so even an empty path that fails validation
			// overwrites the folder's stored path.
			try
			{
				(this.ItemDataList.Object as IMonitoringFolder).Path = txtPath.Text;

				// Only a truly empty text fails here; a path of spaces passes this check.
				if (txtPath.Text.Length == 0) 
				{
					if (ShowMessages)
					{
						MessageBox.Show(
							this.FindForm(),
							ResourceUtils.GetString("PP4_FOLDERS_WIZARD_STEP1_VALIDATION_NOPATHSPECIFIED"), 
							ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"),
							MessageBoxButtons.OK,
							MessageBoxIcon.Error);					
					}
					return false;
				}
				
				// if we are the local computer, we can create the directory
				if (this.Computer.IsLocal) 
				{
					// Errors from Exists or CreateDirectory are reported as a failure to create
					// the path, using the exception message, and validation fails.
					try 
					{
						if (!System.IO.Directory.Exists(txtPath.Text))
						{
							// With ShowMessages false, a missing directory is neither created nor
							// rejected, and validation succeeds.
							if (ShowMessages)
							{
								DialogResult Result = MessageBox.Show(
									this.FindForm(),
									ResourceUtils.GetString("PP4_FOLDERS_WIZARD_STEP1_VALIDATION_PATHDOESNOTEXIST"),
									ResourceUtils.GetString("MSGBOX_CONFIRM_CAPTION"),
									MessageBoxButtons.YesNoCancel,
									MessageBoxIcon.Question,
									MessageBoxDefaultButton.Button1);
	
								// Cancel keeps the user on this page. No accepts the missing path
								// without creating it. Yes creates it, together with any missing
								// parent directories.
								if(Result == DialogResult.Cancel)
								{
									return false;
								}
								else if(Result == DialogResult.Yes)
								{									
									System.IO.Directory.CreateDirectory(txtPath.Text);
								}
							}
						}
					} 
					catch (Exception exc)
					{
						if (ShowMessages)
						{
							MessageBox.Show(
								this.FindForm(),
								ResourceUtils.GetString("PP4_FOLDERS_WIZARD_STEP1_ERR_FAILEDTOCREATEPATH", exc.Message),
								ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"),
								MessageBoxButtons.OK,
								MessageBoxIcon.Error);					
						}
						return false;
					}
				}

			}
			catch (Exception exc)
			{
				// Errors outside the inner try are shown, and the method then still falls through
				// to return true.
				frmException ExceptionForm = new frmException(exc);
				ExceptionForm.ShowDialog();				
			}

			// Everything fine
			return true;
		}
		#endregion
		
		#region GetNextStep
		/// <summary>
		/// Gets the next step and returns it
		/// </summary>
		/// <returns>The next step as control</returns>
		public override ucBaseWizard GetNextStep() 
		{
			try
			{
				// The next step is always ucStep2.
				return new ucStep2();
			}
			catch (Exception exc)
			{
				frmException ExceptionForm = new frmException(exc);
				ExceptionForm.ShowDialog();				
			}
			return null;
		}
		#endregion
		
		#region LoadPropertyData
		/// <summary>
		/// Properties-mode entry point: the given item becomes the edited folder, and its Created
		/// and LastModified stamps are copied into ItemDataList. It returns true even when the item
		/// is not an IMonitoringFolder; Object is then already set before the failing cast throws.
		/// </summary>
		public override bool LoadPropertyData(object Item) 
		{
			try
			{
				this.ItemDataList.Object				= Item;
				this.ItemDataList.Created				= (Item as IMonitoringFolder).Created;
				this.ItemDataList.LastModified			= (Item as IMonitoringFolder).LastModified;				
			}
			catch (Exception exc)
			{
				frmException ExceptionForm = new frmException(exc);
				ExceptionForm.ShowDialog();				
			}
			return true;
		}
		#endregion

		#region SavePropertyData
		/// <summary>
		/// The tree node is renamed and re-tagged before the database write, so the node shows the
		/// edits even when the write fails.
		/// </summary>
		public override bool SavePropertyData() 
		{					
			try
			{
				(this.Folder.ParentNode).Text	= (this.ItemDataList.Object as IMonitoringFolder).Name;
				(this.Folder.ParentNode).Tag		= this.ItemDataList.Object;

				// The progress form stays up during the write and is hidden before the error box
				// so that it does not cover it.
				using(ProgressForm Form = new ProgressForm(this.FindForm(), ResourceUtils.GetString("PROGRESSFORM_DEFAULT_SAVING"), false))
				{
					using(TableMonitoringFolder Table = new TableMonitoringFolder(Installation, Installation.AlbeNixComputer.Pipes.Configuration))
					{
						if (!Table.UpdateMonitoringFolder(Installation.User, this.ItemDataList.Object as IMonitoringFolder))
						{
							Form.Hide();

							MessageBox.Show(
								this.FindForm(),
								ResourceUtils.GetString("ALLFORMS_ERR_DB_WRITING", "Failed to write folder entry"),
								ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"),
								MessageBoxButtons.OK,
								MessageBoxIcon.Error);						
							return false;  
						}
					}
				}
			}
			catch (Exception exc)
			{
				frmException ExceptionForm = new frmException(exc);
				ExceptionForm.ShowDialog();				
				// Unlike LoadPropertyData, an exception here makes the save report failure.
				return false;
			}
			return true;
		}
		#endregion
		
		#region Events

		/// <summary>
		/// Only OK copies the chosen folder into txtPath; cancelling leaves the text unchanged. The
		/// using block disposes the dialog either way.
		/// </summary>
		private void btnPath_Click(object sender, System.EventArgs e)
		{			
			using (FolderBrowserDialog Dialog = new FolderBrowserDialog())
			{				
				Dialog.Description = ResourceUtils.GetString("PP4_FOLDERS_WIZARD_STEP1_BROWSEFOLDER_DESC");
				if (Dialog.ShowDialog(this) == DialogResult.OK)
					txtPath.Text = Dialog.SelectedPath;

			}
		}
		#endregion
		#region Designer generated code
		private System.Windows.Forms.Label lblPath;
		/// <summary>
		/// Hidden image holder whose image Init passes out as both the wizard image and the
		/// properties image.
		/// </summary>
		private System.Windows.Forms.PictureBox picCaption;
		private Xceed.Editors.WinButton btnPath;
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucStep1));
			this.lblPath = new System.Windows.Forms.Label();
			this.txtPath = new Xceed.Editors.WinTextBox();
			this.btnPath = new Xceed.Editors.WinButton();
			this.picCaption = new System.Windows.Forms.PictureBox();
			((System.ComponentModel.ISupportInitialize)(this.txtPath)).BeginInit();
			this.txtPath.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.picCaption)).BeginInit();
			this.SuspendLayout();
			// 
			// lblPath
			// 
			this.lblPath.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblPath.Location = new System.Drawing.Point(0, 0);
			this.lblPath.Name = "lblPath";
			this.lblPath.Size = new System.Drawing.Size(464, 16);
			this.lblPath.TabIndex = 10;
			this.lblPath.Text = "path:";
			// 
			// txtPath
			// 
			this.txtPath.Controls.Add(this.btnPath);
			this.txtPath.Dock = System.Windows.Forms.DockStyle.Top;
			this.txtPath.DropDownButton = null;
			this.txtPath.Location = new System.Drawing.Point(0, 16);
			this.txtPath.Name = "txtPath";
			this.txtPath.Size = new System.Drawing.Size(464, 20);
			this.txtPath.TabIndex = 11;
			this.txtPath.TextBoxArea.MaxLength = 250;
			this.txtPath.TextBoxArea.Name = "";
			this.txtPath.TextBoxArea.SelectOnFocus = true;
			this.txtPath.TextBoxArea.TabIndex = 0;
			this.txtPath.UIStyle = Xceed.UI.UIStyle.Office2003;
			// 
			// btnPath
			// 
			this.btnPath.Dock = System.Windows.Forms.DockStyle.Right;
			this.btnPath.Location = new System.Drawing.Point(438, 0);
			this.btnPath.Name = "btnPath";
			this.btnPath.Size = new System.Drawing.Size(24, 18);
			this.btnPath.TabIndex = 1;
			this.btnPath.Text = "...";
			this.btnPath.Click += new System.EventHandler(this.btnPath_Click);
			// 
			// picCaption
			// 
			this.picCaption.Image = ((System.Drawing.Image)(resources.GetObject("picCaption.Image")));
			this.picCaption.Location = new System.Drawing.Point(8, 140);
			this.picCaption.Name = "picCaption";
			this.picCaption.Size = new System.Drawing.Size(28, 32);
			this.picCaption.TabIndex = 12;
			this.picCaption.TabStop = false;
			this.picCaption.Visible = false;
			// 
			// ucStep1
			// 
			this.BackColor = System.Drawing.SystemColors.Window;
			this.Controls.Add(this.picCaption);
			this.Controls.Add(this.txtPath);
			this.Controls.Add(this.lblPath);
			this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Name = "ucStep1";
			this.Size = new System.Drawing.Size(464, 224);
			((System.ComponentModel.ISupportInitialize)(this.txtPath)).EndInit();
			this.txtPath.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.picCaption)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion	
	}
}
