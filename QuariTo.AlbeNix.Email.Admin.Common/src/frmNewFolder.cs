/*
 * A modal dialog that creates a child admin folder under an existing email folder and adds a
 * matching node to the tree. The constructor keeps the parent folder, its installation and a focus
 * flag, localizes the captions and restores the saved form size, which Dispose saves back. OK
 * checks the name, creates the folder through TableAdminFolder, then builds the tree node and
 * folder wrapper that callers read from NewFolder. Exceptions in the constructor, Dispose and OK
 * handler are shown in an exception dialog rather than thrown.
 */
namespace QuariTo.AlbeNix.Email.Admin.Common
{
    using System;
    using System.Data;
    using System.Drawing;
    using System.ComponentModel;
    using System.Windows.Forms;

    using System.Text;
    using System.Reflection;
    using System.Resources;

    using Xceed.Grid;
    using Xceed.SmartUI;
    using Xceed.SmartUI.Controls.TreeView;

using System.Windows.Forms;


using QuariTo.AlbeNix.Email.Resources;
using QuariTo.AlbeNix.Email.Data.Common;

    public class frmNewFolder : System.Windows.Forms.Form
    {
        #region " Windows Form Designer generated code "

        private System.Windows.Forms.Panel panelClient;
        private System.Windows.Forms.Label lblName;
        private System.Windows.Forms.Panel panelSep2;
        private System.Windows.Forms.Label lblFolderDesc;
		private System.Windows.Forms.Panel panelSep3;



        private System.ComponentModel.Container components = null;

        private System.Windows.Forms.Panel panelCaption_sep1;
        private System.Windows.Forms.Panel panelCaption_sep2;
        private System.Windows.Forms.Panel panelDesc;
        private Xceed.Editors.WinPanel panelButtons;
        private Xceed.Editors.WinButton btnOK;
        private System.Windows.Forms.Panel panelButtonsSep1;
        private Xceed.Editors.WinButton btnCancel;
        private Xceed.Editors.WinButton btnHelp;
        private Xceed.Editors.WinPanel panelButtonsTop1;
        private System.Windows.Forms.Panel panelButtonsTop2;
        
        private Xceed.Editors.WinTextBox txtName;
        private Xceed.Editors.WinTextBox txtFolderDesc;

        /// <summary>
        /// folder is dereferenced at once, so a null folder raises an exception here; it is caught
        /// and shown, and the form is left only partly set up.
        /// </summary>
        public frmNewFolder( IAlbeNixEmailFolder folder, bool focusOnNode)
        {
            try
            {
                //
                // Required for Windows Form Designer support
                //
                InitializeComponent();

                _folder = folder;
                _installation = (IAlbeNixEmailInstallation )folder.Installation;
                _focusOnNode = focusOnNode;
                AlbeNix.Email.Resources.FontUtils.UpdateFont(this);

                // Restores the size that Dispose stores with SaveControlSize, so the dialog
                // reopens at its last size.
                LayoutUtils.LoadControlSize(Assembly.GetExecutingAssembly(), this);
                
                this.Text = ResourceUtils.GetString("FRM_NEWFOLDER_CAPTION");
                lblTitle.Text = ResourceUtils.GetString("FRM_NEWFOLDER_TITLE");
					 lblTitleDesc.Text = ResourceUtils.GetString("FRM_NEWFOLDER_TITLEDESC");
                lblName.Text = ResourceUtils.GetString("FRM_NEWFOLDER_LBLFOLDERNAME");
                lblFolderDesc.Text = ResourceUtils.GetString("FRM_NEWFOLDER_LBLFOLDERDESC");
                this.btnOK.Text = ResourceUtils.GetString("BTN_OK");
                this.btnCancel.Text = ResourceUtils.GetString("BTN_CANCEL");
                this.btnHelp.Text = ResourceUtils.GetString("BTN_HELP");
                this.txtName.Text = ResourceUtils.GetString("FRM_NEWFOLDER_DEFAULTNAME");
                // Selecting the default name lets the user's first keystroke replace it.
                this.txtName.TextBoxArea.SelectAll();
            }
            catch(Exception ex)
            {
                frmException frm = new frmException(ex);
                frm.ShowDialog();
            }            
        }
        
        protected override void Dispose( bool disposing )
        {
            try
            {
                if( disposing )
                {
                    // The size is saved only on an explicit dispose, before the components
                    // container is released.
                    LayoutUtils.SaveControlSize(Assembly.GetExecutingAssembly(), this);

					if(components != null)
					{
						components.Dispose();
					}
                }
                base.Dispose(disposing);
            }
            catch(Exception ex)
            {
                frmException frm = new frmException(ex);
                frm.ShowDialog();
            }
        }
		#endregion
        
        private void btnOK_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Only null or empty text is refused here; a name of spaces passes to the
                // duplicate check.
                if (string.IsNullOrEmpty(this.txtName.Text))
                {
                    MessageBox.Show( this, ResourceUtils.GetString( "FRM_NEWFOLDER_FOLDERNAMEEMPTY"), ResourceUtils.GetString( "MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    this.txtName.Focus();
                    return;
                }
                
                IAdminFolder x;

                using (TableAdminFolder t = new TableAdminFolder(_installation, _installation.AlbeNixComputer.Pipes.Configuration ))
                {
                        // On a duplicate, the error names the typed folder and the dialog stays
                        // open with focus on the name box.
                        if (t.AdminFolderExists( _folder, this.txtName.Text ) == true)
                        {
                                MessageBox.Show( this, ResourceUtils.GetString( "FRM_NEWFOLDER_FOLDEREXISTS", new object[] {this.txtName.Text}), ResourceUtils.GetString( "MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                                this.txtName.Focus();
                                return;
                        }
                    // The new record is stored under the parent folder before any tree change, so
                    // a failure here leaves the tree untouched.
                    x = t.AddAdminFolder( _installation.User, _folder, _folder.ComponentName, this.txtName.Text, this.txtFolderDesc.Text, true, true);
                
                    _folder.ParentNode.ParentSmartControl.ItemsImageList.Images.Add(_folder.Component.GetCustomIcon("FOLDER"));

                    // The image index is the last slot, which is the icon just added: a list of 5
                    // images grows to 6 and the node uses index 5. Each created folder adds one
                    // more image.
                    Node folderNode = new Node( this.txtName.Text,  this._folder.ParentNode.ParentSmartControl.ItemsImageList.Images.Count - 1);

                    _newFolder = new AlbeNixEmailFolder(_folder.Component, x, folderNode);
                    // The Tag links the tree node back to its folder wrapper.
                    folderNode.Tag = _newFolder;

                    _folder.ParentNode.Items.Add(folderNode);

                    if (_focusOnNode == true)
                    {
                        _folder.ParentNode.Expanded = true;
                        _folder.ParentNode.ParentSmartControl.SelectedItem = folderNode;
                    }
                }

                // OK is set only once every step has succeeded; after an exception the dialog
                // stays open, though NewFolder may already be set if the failure came after the
                // wrapper was made.
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
            catch(Exception ex)
            {
                frmException frm = new frmException(ex);
                frm.ShowDialog();
            }
        }
        
        private void btnHelp_Click(object sender, System.EventArgs e)
		{
			HelpUtils.ShowHelp(this, "NewFolder.htm");
		}
        
        private IAlbeNixEmailInstallation _installation;
        private IAlbeNixEmailFolder _folder;
        private bool _focusOnNode;
        private IAlbeNixEmailFolder _newFolder;
        
        /// <summary>
        /// Stays null until OK has got as far as building the wrapper.
        /// </summary>
        public IAlbeNixEmailFolder NewFolder
        {
            get
            {
                return _newFolder;
            }
        }

        private System.Windows.Forms.Label lblTitleDesc;
        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.PictureBox picCaption;

        /// <summary>
        /// The bracketed texts and resource keys set here are placeholders that the constructor
        /// replaces. The name box allows 50 characters and the description 100. Cancel closes the
        /// dialog only through its DialogResult and CancelButton, with no handler of its own.
        /// </summary>
        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmNewFolder));
            this.panelDesc = new System.Windows.Forms.Panel();
            this.lblTitleDesc = new System.Windows.Forms.Label();
            this.lblTitle = new System.Windows.Forms.Label();
            this.picCaption = new System.Windows.Forms.PictureBox();
            this.panelCaption_sep1 = new System.Windows.Forms.Panel();
            this.panelCaption_sep2 = new System.Windows.Forms.Panel();
            this.panelClient = new System.Windows.Forms.Panel();
            this.txtFolderDesc = new Xceed.Editors.WinTextBox();
            this.lblFolderDesc = new System.Windows.Forms.Label();
            this.panelSep2 = new System.Windows.Forms.Panel();
            this.txtName = new Xceed.Editors.WinTextBox();
            this.panelSep3 = new System.Windows.Forms.Panel();
            this.lblName = new System.Windows.Forms.Label();
            this.panelButtons = new Xceed.Editors.WinPanel();
            this.btnOK = new Xceed.Editors.WinButton();
            this.panelButtonsSep1 = new System.Windows.Forms.Panel();
            this.btnCancel = new Xceed.Editors.WinButton();
            this.btnHelp = new Xceed.Editors.WinButton();
            this.panelButtonsTop1 = new Xceed.Editors.WinPanel();
            this.panelButtonsTop2 = new System.Windows.Forms.Panel();
            this.panelDesc.SuspendLayout();
            this.panelClient.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtFolderDesc)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtName)).BeginInit();
            this.panelButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelDesc
            // 
            this.panelDesc.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(15)), ((System.Byte)(48)), ((System.Byte)(99)));
            this.panelDesc.Controls.Add(this.lblTitleDesc);
            this.panelDesc.Controls.Add(this.lblTitle);
            this.panelDesc.Controls.Add(this.picCaption);
            this.panelDesc.Controls.Add(this.panelCaption_sep1);
            this.panelDesc.Controls.Add(this.panelCaption_sep2);
            this.panelDesc.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelDesc.Location = new System.Drawing.Point(0, 0);
            this.panelDesc.Name = "panelDesc";
            this.panelDesc.Size = new System.Drawing.Size(312, 40);
            this.panelDesc.TabIndex = 5;
            // 
            // lblTitleDesc
            // 
            this.lblTitleDesc.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblTitleDesc.ForeColor = System.Drawing.Color.White;
            this.lblTitleDesc.Location = new System.Drawing.Point(32, 20);
            this.lblTitleDesc.Name = "lblTitleDesc";
            this.lblTitleDesc.Size = new System.Drawing.Size(280, 16);
            this.lblTitleDesc.TabIndex = 44;
            this.lblTitleDesc.Text = "[description]";
				// 
				// lblTitle
				// 
				this.lblTitle.Dock = System.Windows.Forms.DockStyle.Top;
				this.lblTitle.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
				this.lblTitle.ForeColor = System.Drawing.Color.White;
				this.lblTitle.Location = new System.Drawing.Point(32, 0);
				this.lblTitle.Name = "lblTitle";
				this.lblTitle.Size = new System.Drawing.Size(280, 20);
				this.lblTitle.TabIndex = 45;
				this.lblTitle.Text = "[PROPERTIES CAPTION]";
				this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
				this.lblTitle.UseMnemonic = false;
				// 
				// picCaption
				// 
				this.picCaption.Dock = System.Windows.Forms.DockStyle.Left;
				this.picCaption.Image = ((System.Drawing.Image)(resources.GetObject("picCaption.Image")));
				this.picCaption.Location = new System.Drawing.Point(0, 0);
				this.picCaption.Name = "picCaption";
				this.picCaption.Size = new System.Drawing.Size(32, 38);
				this.picCaption.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
				this.picCaption.TabIndex = 0;
				this.picCaption.TabStop = false;
				// 
				// panelCaption_sep1
				// 
				this.panelCaption_sep1.BackColor = System.Drawing.SystemColors.ControlDark;
				this.panelCaption_sep1.Dock = System.Windows.Forms.DockStyle.Bottom;
				this.panelCaption_sep1.Location = new System.Drawing.Point(0, 38);
				this.panelCaption_sep1.Name = "panelCaption_sep1";
				this.panelCaption_sep1.Size = new System.Drawing.Size(312, 1);
				this.panelCaption_sep1.TabIndex = 2;
				// 
				// panelCaption_sep2
				// 
				this.panelCaption_sep2.BackColor = System.Drawing.Color.White;
				this.panelCaption_sep2.Dock = System.Windows.Forms.DockStyle.Bottom;
				this.panelCaption_sep2.Location = new System.Drawing.Point(0, 39);
				this.panelCaption_sep2.Name = "panelCaption_sep2";
				this.panelCaption_sep2.Size = new System.Drawing.Size(312, 1);
				this.panelCaption_sep2.TabIndex = 3;
				// 
				// panelClient
				// 
				this.panelClient.Controls.Add(this.txtFolderDesc);
				this.panelClient.Controls.Add(this.lblFolderDesc);
				this.panelClient.Controls.Add(this.panelSep2);
				this.panelClient.Controls.Add(this.txtName);
				this.panelClient.Controls.Add(this.panelSep3);
				this.panelClient.Controls.Add(this.lblName);
				this.panelClient.Controls.Add(this.panelButtons);
				this.panelClient.Dock = System.Windows.Forms.DockStyle.Fill;
				this.panelClient.DockPadding.Left = 10;
				this.panelClient.DockPadding.Right = 10;
				this.panelClient.DockPadding.Top = 10;
				this.panelClient.Location = new System.Drawing.Point(0, 40);
				this.panelClient.Name = "panelClient";
				this.panelClient.Size = new System.Drawing.Size(312, 207);
				this.panelClient.TabIndex = 6;
				// 
				// txtFolderDesc
				// 
				this.txtFolderDesc.Controls.Add(this.txtFolderDesc.TextBoxArea);
				this.txtFolderDesc.Dock = System.Windows.Forms.DockStyle.Fill;
				this.txtFolderDesc.DropDownButton = null;
				this.txtFolderDesc.Location = new System.Drawing.Point(10, 66);
				this.txtFolderDesc.Name = "txtFolderDesc";
				this.txtFolderDesc.Size = new System.Drawing.Size(292, 108);
				this.txtFolderDesc.TabIndex = 1;
				// 
				// txtFolderDesc.TextBoxArea
				// 
				this.txtFolderDesc.TextBoxArea.AcceptsReturn = true;
				this.txtFolderDesc.TextBoxArea.MaxLength = 100;
				this.txtFolderDesc.TextBoxArea.Multiline = true;
				this.txtFolderDesc.TextBoxArea.Name = "";
				this.txtFolderDesc.TextBoxArea.SelectOnFocus = true;
				this.txtFolderDesc.TextBoxArea.TabIndex = 0;
				this.txtFolderDesc.UIStyle = Xceed.UI.UIStyle.Platform;
				// 
				// lblFolderDesc
				// 
				this.lblFolderDesc.Dock = System.Windows.Forms.DockStyle.Top;
				this.lblFolderDesc.Location = new System.Drawing.Point(10, 50);
				this.lblFolderDesc.Name = "lblFolderDesc";
				this.lblFolderDesc.Size = new System.Drawing.Size(292, 16);
				this.lblFolderDesc.TabIndex = 18;
				this.lblFolderDesc.Text = "FRM_NEWFOLDER_LBLFOLDERDESC";
				// 
				// panelSep2
				// 
				this.panelSep2.Dock = System.Windows.Forms.DockStyle.Top;
				this.panelSep2.Location = new System.Drawing.Point(10, 46);
				this.panelSep2.Name = "panelSep2";
				this.panelSep2.Size = new System.Drawing.Size(292, 4);
				this.panelSep2.TabIndex = 17;
				// 
				// txtName
				// 
				this.txtName.Controls.Add(this.txtName.TextBoxArea);
				this.txtName.Dock = System.Windows.Forms.DockStyle.Top;
				this.txtName.DropDownButton = null;
				this.txtName.Location = new System.Drawing.Point(10, 26);
				this.txtName.Name = "txtName";
				this.txtName.Size = new System.Drawing.Size(292, 20);
				this.txtName.TabIndex = 0;
				// 
				// txtName.TextBoxArea
				// 
				this.txtName.TextBoxArea.MaxLength = 50;
				this.txtName.TextBoxArea.Name = "";
				this.txtName.TextBoxArea.SelectOnFocus = true;
				this.txtName.TextBoxArea.TabIndex = 0;
				this.txtName.UIStyle = Xceed.UI.UIStyle.Platform;
				// 
				// panelSep3
				// 
				this.panelSep3.Dock = System.Windows.Forms.DockStyle.Bottom;
				this.panelSep3.Location = new System.Drawing.Point(10, 174);
				this.panelSep3.Name = "panelSep3";
				this.panelSep3.Size = new System.Drawing.Size(292, 4);
				this.panelSep3.TabIndex = 20;
				// 
				// lblName
				// 
				this.lblName.Dock = System.Windows.Forms.DockStyle.Top;
				this.lblName.Location = new System.Drawing.Point(10, 10);
				this.lblName.Name = "lblName";
				this.lblName.Size = new System.Drawing.Size(292, 16);
				this.lblName.TabIndex = 15;
				this.lblName.Text = "FRM_NEWFOLDER_LBLFOLDERNAME";
				// 
				// panelButtons
				// 
				this.panelButtons.Controls.Add(this.btnOK);
				this.panelButtons.Controls.Add(this.panelButtonsSep1);
				this.panelButtons.Controls.Add(this.btnCancel);
				this.panelButtons.Controls.Add(this.btnHelp);
				this.panelButtons.Controls.Add(this.panelButtonsTop1);
				this.panelButtons.Controls.Add(this.panelButtonsTop2);
				this.panelButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
				this.panelButtons.Location = new System.Drawing.Point(10, 178);
				this.panelButtons.Name = "panelButtons";
				this.panelButtons.Size = new System.Drawing.Size(292, 29);
				this.panelButtons.TabIndex = 2;
				this.panelButtons.UIStyle = Xceed.UI.UIStyle.Platform;
				// 
				// btnOK
				// 
				this.btnOK.Dock = System.Windows.Forms.DockStyle.Right;
				this.btnOK.Location = new System.Drawing.Point(104, 5);
				this.btnOK.Name = "btnOK";
				this.btnOK.Size = new System.Drawing.Size(92, 24);
				this.btnOK.TabIndex = 0;
				this.btnOK.Text = "BTN_OK";
				this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
				// 
				// panelButtonsSep1
				// 
				this.panelButtonsSep1.Dock = System.Windows.Forms.DockStyle.Right;
				this.panelButtonsSep1.Location = new System.Drawing.Point(196, 5);
				this.panelButtonsSep1.Name = "panelButtonsSep1";
				this.panelButtonsSep1.Size = new System.Drawing.Size(4, 24);
				this.panelButtonsSep1.TabIndex = 4;
				// 
				// btnCancel
				// 
				this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
				this.btnCancel.Dock = System.Windows.Forms.DockStyle.Right;
				this.btnCancel.Location = new System.Drawing.Point(200, 5);
				this.btnCancel.Name = "btnCancel";
				this.btnCancel.Size = new System.Drawing.Size(92, 24);
				this.btnCancel.TabIndex = 1;
				this.btnCancel.Text = "BTN_CANCEL";
				// 
				// btnHelp
				// 
				this.btnHelp.Dock = System.Windows.Forms.DockStyle.Left;
				this.btnHelp.Location = new System.Drawing.Point(0, 5);
				this.btnHelp.Name = "btnHelp";
				this.btnHelp.Size = new System.Drawing.Size(92, 24);
				this.btnHelp.TabIndex = 2;
				this.btnHelp.Text = "BTN_HELP";
				this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
				// 
				// panelButtonsTop1
				// 
				this.panelButtonsTop1.Dock = System.Windows.Forms.DockStyle.Top;
				this.panelButtonsTop1.Location = new System.Drawing.Point(0, 1);
				this.panelButtonsTop1.Name = "panelButtonsTop1";
				this.panelButtonsTop1.Size = new System.Drawing.Size(292, 4);
				this.panelButtonsTop1.TabIndex = 0;
				// 
				// panelButtonsTop2
				// 
				this.panelButtonsTop2.BackColor = System.Drawing.SystemColors.ControlDark;
				this.panelButtonsTop2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
				this.panelButtonsTop2.Dock = System.Windows.Forms.DockStyle.Top;
				this.panelButtonsTop2.Location = new System.Drawing.Point(0, 0);
				this.panelButtonsTop2.Name = "panelButtonsTop2";
				this.panelButtonsTop2.Size = new System.Drawing.Size(292, 1);
				this.panelButtonsTop2.TabIndex = 1;
				// 
				// frmNewFolder
				// 
				this.AcceptButton = this.btnOK;
				this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
				this.BackColor = System.Drawing.SystemColors.Window;
				this.CancelButton = this.btnCancel;
				this.ClientSize = new System.Drawing.Size(312, 262);
				this.ControlBox = false;
				this.Controls.Add(this.panelClient);
				this.Controls.Add(this.panelDesc);
				this.DockPadding.Bottom = 15;
				this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
				this.MaximizeBox = false;
				this.MinimizeBox = false;
				this.MinimumSize = new System.Drawing.Size(320, 270);
				this.Name = "frmNewFolder";
				this.ShowInTaskbar = false;
				this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
				this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
				this.Text = "FRM_NEWFOLDER_CAPTION";
				this.panelDesc.ResumeLayout(false);
				this.panelClient.ResumeLayout(false);
				((System.ComponentModel.ISupportInitialize)(this.txtFolderDesc)).EndInit();
				((System.ComponentModel.ISupportInitialize)(this.txtName)).EndInit();
				this.panelButtons.ResumeLayout(false);
				this.ResumeLayout(false);

        }
    }
}
