/*
 * Shows and edits a folder's name and description as one wizard step. LoadPropertyData keeps the
 * passed folder in ItemDataList.Object and fills the two text boxes. ValidateData copies the box
 * contents back onto that object and rejects an empty name. SavePropertyData writes the object
 * through TableAdminFolder and renames its tree node. Init decides from
 * ItemDataList.AdditionalInformation whether the boxes can be edited, and the other methods all
 * read ItemDataList.Object, so LoadPropertyData has to fill it first.
 */
using System;
using System.CodeDom;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;
using System.ComponentModel;
using System.Data;

using Xceed.Editors;
using Xceed.SmartUI;
using Xceed.SmartUI.Controls;

using QuariTo.Common;
using QuariTo.AlbeNix.Signatures.Data.Common;
using QuariTo.Data.Common;
using QuariTo.AlbeNix.Signatures.Resources;

namespace QuariTo.AlbeNix.Signatures.Admin.Common
{
	/// <summary>
	/// Summary description for ucStepFolder.
	/// </summary>
	public class ucStepFolder : ucBaseWizard
	{
		private PictureBox picCaption;
		private Panel panelSpe6;
		private WinTextBox txtName;
		private Label lblName;
		private WinTextBox txtFolderDesc;
		private Label lblFolderDesc;

		private System.ComponentModel.Container components = null;

		public ucStepFolder()
		{
			// InitializeComponent has to run first, because the font update and the label texts
			// below act on the controls it creates.
			this.InitializeComponent();

			FontUtils.UpdateFont(this);

			// Resource strings replace the designer placeholders "name" and "desc".
			this.lblName.Text = ResourceUtils.GetString("FRM_FOLDERPROPERTIES_LBLFOLDERNAME");
			this.lblFolderDesc.Text = ResourceUtils.GetString("FRM_FOLDERPROPERTIES_LBLFOLDERDESC");
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		///	Initializes the wizard page
		///		Title -> Defines the page title
		///		TitleDesc -> Defines the page description
		///		InformationText -> defines the information text on the left side of the page
		///		WizardImage	-> Defines the image that is shown on the left side of the page
		///		StepIndex -> defines the index of this step
		///		StepCount -> defines the count of the total number of steps
		///		EnableBack -> defines if the back button is available (true) or disabled (false)
		///		EnableNext -> defines if the next button is available (true) or disabled (false)
		/// </summary>
		public override void Init(out string Title, out string TitleDesc, out string InformationText, out System.Drawing.Image WizardImage, out System.Drawing.Image PropertiesImage, out int StepIndex, out int StepCount, out bool EnableBack, out bool EnableNext)
		{
			Title = ResourceUtils.GetString("FRM_FOLDERPROPERTIES_LBLTITLE");
			TitleDesc = ResourceUtils.GetString("FRM_FOLDERPROPERTIES_LBLTITLEDESC");
			InformationText = "";
			WizardImage	= this.picCaption.Image;
			PropertiesImage	= this.picCaption.Image;
			StepIndex = 1;
			StepCount = 1;
			EnableBack = true;
			EnableNext = true;

			// Both boxes are enabled only when AdditionalInformation equals "CANEDIT" and are
			// disabled for any other value. If AdditionalInformation is null, Equals throws, the
			// error dialog is shown, and the boxes keep their current state.
			try
			{
				bool Value = this.ItemDataList.AdditionalInformation.Equals("CANEDIT");

				this.txtName.Enabled = Value;
				this.txtFolderDesc.Enabled = Value;
			}
			catch(Exception e)
			{
				frmException f = new frmException(e,this.Installation.AlbeNixComputer);
				f.ShowDialog();
			}
		}

		/// <summary>
		/// The box contents are copied onto the folder object before the check, so a rejected empty
		/// name is already on the object. An empty name is the only case that returns false.
		/// </summary>
		public override bool ValidateData(bool ShowMessages)
		{
			(this.ItemDataList.Object as IAdminFolder).Name = this.txtName.Text;
			(this.ItemDataList.Object as IAdminFolder).Description = this.txtFolderDesc.Text;
			if (string.IsNullOrEmpty(this.txtName.Text))
			{
				MessageBox.Show(this, ResourceUtils.GetString("FRM_NEWFOLDER_FOLDERNAMEEMPTY"), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"),MessageBoxButtons.OK, MessageBoxIcon.Stop);
				return false;
			}

			return true;
		}

		/// <summary>
		///	Loads the properties from the given folder
		/// </summary>
		public override bool LoadPropertyData(Object Item)
		{
			try
			{
				// A failed cast lands in the catch below, leaving ItemDataList unchanged, and the
				// method still returns true afterwards.
				IAdminFolder Folder = (IAdminFolder)Item;

				this.ItemDataList.Object = Folder;

				this.ItemDataList.Created = Folder.Created;
				this.ItemDataList.LastModified = Folder.LastModified;

				this.txtName.Text = Folder.Name;
				this.txtFolderDesc.Text = Folder.Description;
			}
			catch(Exception e)
			{
				frmException f = new frmException(e,this.Installation.AlbeNixComputer);
				f.ShowDialog();
			}

			return true;
		}

		/// <summary>
		///	Saves the folder properties
		/// </summary>
		public override bool SavePropertyData()
		{
			try
			{
				// The using block disposes the table even when UpdateAdminFolder throws.
				using (TableAdminFolder table = new TableAdminFolder(this.Installation, this.Installation.AlbeNixComputer.Pipes.Configuration))
				{
					table.UpdateAdminFolder(Installation.User, (IAdminFolder)this.ItemDataList.Object);
				}

				// For a signatures folder, the owning tree node (cast to SmartItem) takes the new
				// name so the tree shows it without a reload.
				if (this.ItemDataList.Object is IAlbeNixSignaturesFolder)
				{
					((SmartItem)((IAlbeNixSignaturesFolder)this.ItemDataList.Object).ParentNode).Text = this.txtName.Text;
				}

			}
			catch(Exception e)
			{
				// Save errors are reported here, and the method returns false.
				frmException f = new frmException(e,this.Installation.AlbeNixComputer);
				f.ShowDialog();
				return false;
			}

			return true;
		}

		#region Component Designer generated code

		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ucStepFolder));
			this.picCaption = new System.Windows.Forms.PictureBox();
			this.txtFolderDesc = new Xceed.Editors.WinTextBox();
			this.lblFolderDesc = new System.Windows.Forms.Label();
			this.panelSpe6 = new System.Windows.Forms.Panel();
			this.txtName = new Xceed.Editors.WinTextBox();
			this.lblName = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.txtFolderDesc)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtName)).BeginInit();
			this.SuspendLayout();
			// 
			// picCaption
			// 
			this.picCaption.Image = ((System.Drawing.Image)(resources.GetObject("picCaption.Image")));
			this.picCaption.Location = new System.Drawing.Point(8, 196);
			this.picCaption.Name = "picCaption";
			this.picCaption.Size = new System.Drawing.Size(24, 20);
			this.picCaption.TabIndex = 6;
			this.picCaption.TabStop = false;
			this.picCaption.Visible = false;
			// 
			// txtFolderDesc
			// 
			this.txtFolderDesc.Controls.Add(this.txtFolderDesc.TextBoxArea);
			this.txtFolderDesc.Dock = System.Windows.Forms.DockStyle.Top;
			this.txtFolderDesc.DropDownButton = null;
			this.txtFolderDesc.Location = new System.Drawing.Point(0, 56);
			this.txtFolderDesc.Name = "txtFolderDesc";
			this.txtFolderDesc.Size = new System.Drawing.Size(464, 60);
			this.txtFolderDesc.TabIndex = 47;
			this.txtFolderDesc.TextBoxArea.AcceptsReturn = true;
			this.txtFolderDesc.TextBoxArea.Multiline = true;
			this.txtFolderDesc.TextBoxArea.Name = "";
			this.txtFolderDesc.TextBoxArea.SelectOnFocus = true;
			this.txtFolderDesc.TextBoxArea.TabIndex = 0;
			this.txtFolderDesc.UIStyle = Xceed.UI.UIStyle.Office2003;
			// 
			// lblFolderDesc
			// 
			this.lblFolderDesc.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblFolderDesc.Location = new System.Drawing.Point(0, 40);
			this.lblFolderDesc.Name = "lblFolderDesc";
			this.lblFolderDesc.Size = new System.Drawing.Size(464, 16);
			this.lblFolderDesc.TabIndex = 48;
			this.lblFolderDesc.Text = "desc";
			// 
			// panelSpe6
			// 
			this.panelSpe6.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelSpe6.Location = new System.Drawing.Point(0, 36);
			this.panelSpe6.Name = "panelSpe6";
			this.panelSpe6.Size = new System.Drawing.Size(464, 4);
			this.panelSpe6.TabIndex = 41;
			// 
			// txtName
			// 
			this.txtName.Controls.Add(this.txtName.TextBoxArea);
			this.txtName.Dock = System.Windows.Forms.DockStyle.Top;
			this.txtName.DropDownButton = null;
			this.txtName.Location = new System.Drawing.Point(0, 16);
			this.txtName.Name = "txtName";
			this.txtName.Size = new System.Drawing.Size(464, 20);
			this.txtName.TabIndex = 43;
			this.txtName.TextBoxArea.Name = "";
			this.txtName.TextBoxArea.SelectOnFocus = true;
			this.txtName.TextBoxArea.TabIndex = 0;
			this.txtName.UIStyle = Xceed.UI.UIStyle.Office2003;
			// 
			// lblName
			// 
			this.lblName.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblName.Location = new System.Drawing.Point(0, 0);
			this.lblName.Name = "lblName";
			this.lblName.Size = new System.Drawing.Size(464, 16);
			this.lblName.TabIndex = 34;
			this.lblName.Text = "name";
			// 
			// ucStepFolder
			// 
			this.BackColor = System.Drawing.SystemColors.Window;
			this.Controls.Add(this.txtFolderDesc);
			this.Controls.Add(this.lblFolderDesc);
			this.Controls.Add(this.picCaption);
			this.Controls.Add(this.panelSpe6);
			this.Controls.Add(this.txtName);
			this.Controls.Add(this.lblName);
			this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Name = "ucStepFolder";
			this.Size = new System.Drawing.Size(464, 236);
			((System.ComponentModel.ISupportInitialize)(this.txtFolderDesc)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtName)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
