/*
 * A wizard step that shows and edits a folder's name and description. LoadPropertyData casts the
 * item to IAdminFolder, keeps it in ItemDataList and fills the two text boxes. Init supplies the
 * step's title, images and a one-of-one step count, and enables the boxes only when
 * ItemDataList.AdditionalInformation is "CANEDIT". ValidateData copies the box texts onto the
 * stored folder, and SavePropertyData writes it through TableAdminFolder, so both rely on the
 * folder stored by LoadPropertyData.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Resources;


namespace QuariTo.AlbeNix.Email.Admin.Common
{
	public class ucStepFolder : ucBaseWizard
	{
		/// <summary>
		/// Kept hidden; only its image is used, as both the wizard and properties image in Init.
		/// </summary>
		private System.Windows.Forms.PictureBox picCaption;
		private System.Windows.Forms.Panel panelSpe6;
        private Xceed.Editors.WinTextBox txtName;
		private System.Windows.Forms.Label lblName;
        private Xceed.Editors.WinTextBox txtFolderDesc;
		private System.Windows.Forms.Label lblFolderDesc;
		private System.ComponentModel.Container components = null;

		public ucStepFolder()
		{
			InitializeComponent();
			FontUtils.UpdateFont(this);
		    // Replaces the "name" and "desc" placeholder texts set by the designer.
		    lblName.Text = ResourceUtils.GetString("FRM_FOLDERPROPERTIES_LBLFOLDERNAME");
		    lblFolderDesc.Text = ResourceUtils.GetString("FRM_FOLDERPROPERTIES_LBLFOLDERDESC");
		}

		protected override void Dispose(bool disposing)
		{
			if(disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		// info
		public override void Init(out string Title, out string TitleDesc, out string InformationText, out System.Drawing.Image WizardImage, out System.Drawing.Image PropertiesImage, out int StepIndex, out int StepCount, out bool EnableBack, out bool EnableNext) 
		{
			Title = ResourceUtils.GetString("FRM_FOLDERPROPERTIES_LBLTITLE");
			TitleDesc = ResourceUtils.GetString("FRM_FOLDERPROPERTIES_LBLTITLEDESC");
			InformationText = "";
			WizardImage = picCaption.Image;
            PropertiesImage = picCaption.Image;
			StepIndex = 1;
			StepCount = 1;
			EnableBack = true;
			EnableNext = true;
			
			try
			{
                // If AdditionalInformation is null, Equals throws, the exception dialog is shown
                // and both boxes keep their current Enabled state.
                bool canEdit = ItemDataList.AdditionalInformation.Equals("CANEDIT");

                txtName.Enabled = canEdit;
                txtFolderDesc.Enabled = canEdit;

			}
			catch (Exception ex)
			{
				frmException ExceptionForm = new frmException(ex);
				ExceptionForm.ShowDialog();
			}
		}

		// check data
		public override bool ValidateData(bool ShowMessages) 
		{
            (ItemDataList.Object as IAdminFolder).Name = txtName.Text;
            (ItemDataList.Object as IAdminFolder).Description = txtFolderDesc.Text;

			// The texts are already written to the folder above, so an empty name reaches the
			// object even when this returns false.
			if (txtName.Text == null | txtName.Text == "")
			{
                MessageBox.Show(this, ResourceUtils.GetString("FRM_NEWFOLDER_FOLDERNAMEEMPTY"), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}

			return true;
		}

		public override bool LoadPropertyData(object Item) 
		{
			try
			{
                IAdminFolder Folder;

                // If Item is not an IAdminFolder the cast throws and is reported, but the method
                // still returns true.
                Folder = (IAdminFolder)Item;

				this.ItemDataList.Object = Folder;
				this.ItemDataList.Created = Folder.Created;
				this.ItemDataList.LastModified = Folder.LastModified;

				txtName.Text = Folder.Name;
                txtFolderDesc.Text = Folder.Description;

			}
			catch (Exception ex)
			{
				frmException ExceptionForm = new frmException(ex);
				ExceptionForm.ShowDialog();
			}
			return true;
		}

        public override bool SavePropertyData()
        {
            try
            {
                using (TableAdminFolder groupfolders = new TableAdminFolder(Installation, Installation.AlbeNixComputer.Pipes.Configuration))
                {
                    groupfolders.UpdateAdminFolder(Installation.User, (IAdminFolder)ItemDataList.Object);
                }

                // Keeps the parent node's caption in step with the new name.
                if(ItemDataList.Object is IAlbeNixEmailFolder)
                {
                    (ItemDataList.Object as IAlbeNixEmailFolder).ParentNode.Text = txtName.Text;
                }

            }
            catch (Exception ex)
            {
                frmException ExceptionForm = new frmException(ex);
                ExceptionForm.ShowDialog();
            }
            // Returns true even when the update threw and was only reported.
            return true;
	}


		#region Vom Komponenten-Designer generierter Code
	    /// <summary>
	    /// Every control docks Top, and the last one added is docked first, so they stack from the
	    /// top as name label, name box, spacer, description label, description box.
	    /// </summary>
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
            // 
            // txtFolderDesc
            // 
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
            // 
            // txtName
            // 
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
            this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.Name = "ucStepFolder";
            this.Size = new System.Drawing.Size(464, 236);

            ((System.ComponentModel.ISupportInitialize)(this.txtFolderDesc)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtName)).EndInit();
            this.ResumeLayout(false);
        }
		#endregion
	}
}
