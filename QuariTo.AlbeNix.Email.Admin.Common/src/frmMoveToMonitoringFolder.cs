/*
 * Lets the user pick a destination monitoring folder from a tree copied from the source folder's
 * surrounding tree, then closes with OK once the choice passes validation. The constructor fills
 * the tree through FillFolderList, which calls CreateChildNodes recursively to copy only
 * monitoring-folder nodes. Selection changes swap node images using _lastItemSelected and enable
 * or disable OK. The OK button and node double-clicks share btnOK_Click: it rejects the source
 * folder itself and, if requested, a folder the installation user may not create in. After the
 * dialog returns OK, the caller reads DestinationFolder.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Xceed.Editors;
using Xceed.SmartUI;
using Xceed.SmartUI.Controls.TreeView;
using QuariTo.AlbeNix.Email.Common;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Resources;

namespace QuariTo.AlbeNix.Email.Admin.Common
{

    public class frmMoveToMonitoringFolder : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Panel panelClient;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel panelCaption_sep1;
        private System.Windows.Forms.Panel panelCaption_sep2;
        private System.Windows.Forms.Panel panelDesc;
        private System.Windows.Forms.PictureBox picCaption;
        private System.Windows.Forms.ImageList imagelistItems;
        private SmartTreeView treeviewItems;
        private Xceed.Editors.WinPanel panelButtons;
        private Xceed.Editors.WinButton btnOK;
        private System.Windows.Forms.Panel panelButtonsSep1;
        private Xceed.Editors.WinButton btnCancel;
        private Xceed.Editors.WinButton btnHelp;
        private Xceed.Editors.WinPanel panelButtonsTop1;
        private System.Windows.Forms.Panel panelButtonsTop2;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label lblTitleDesc;
        private System.Windows.Forms.Label lblTitle;
        private Xceed.Editors.WinPanel winPanel2;
        private System.Windows.Forms.Label lblItems;
        private System.Windows.Forms.ToolTip toolTip;

        /// <summary>
        /// The node whose image was last switched to index 1, so the next selection change can
        /// reset it to 0.
        /// </summary>
        private Node _lastItemSelected;
        private IAlbeNixEmailInstallation _installation;
        /// <summary>
        /// When true, btnOK_Click looks up the installation user's permissions on the destination
        /// and refuses it without the Create right.
        /// </summary>
        private bool _checkDestinationCreatePermission;
        /// <summary>
        /// The source folder: its Id is compared with the chosen destination, and the children of
        /// its Component.ParentNode are the roots copied into the tree.
        /// </summary>
        private IAlbeNixEmailFolder _folder;

        public frmMoveToMonitoringFolder(IAlbeNixEmailInstallation installation, IAlbeNixEmailFolder folder, bool CheckDestinationCreatePermission)
        {
            try
            {
                InitializeComponent();

                QuariTo.AlbeNix.Email.Resources.FontUtils.UpdateFont(this);
                // Restores the saved dialog size; Dispose stores it again through SaveControlSize.
                LayoutUtils.LoadControlSize(System.Reflection.Assembly.GetExecutingAssembly(), this);

                _folder = folder;
                _installation = installation;
                _checkDestinationCreatePermission = CheckDestinationCreatePermission;

                this.Text = ResourceUtils.GetString("FRM_MOVETOFOLDER_CAPTION");
                lblTitle.Text = ResourceUtils.GetString("FRM_MOVETOFOLDER_TITLE");
                lblTitleDesc.Text = ResourceUtils.GetString("FRM_MOVETOFOLDER_TITLEDESC");
                lblItems.Text = ResourceUtils.GetString("FRM_MOVETOFOLDER_LBLFOLDERS");

                btnOK.Text = ResourceUtils.GetString("BTN_OK");
                btnCancel.Text = ResourceUtils.GetString("BTN_CANCEL");
                btnHelp.Text = ResourceUtils.GetString("BTN_HELP");

                // Passing null preselects nothing during the build. The first root is selected
                // below instead, so the dialog opens with a destination chosen whenever at least
                // one folder was copied.
                FillFolderList(null);

                if (treeviewItems.Items.Count > 0)
                {
                    treeviewItems.SelectedItem = treeviewItems.Items[0];
                }
            }
            catch (Exception ex)
            {
                // Errors are shown in frmException rather than rethrown, so construction still
                // completes even if the tree could not be filled.
                frmException frm = new frmException(ex);
                frm.ShowDialog();
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing)
                {
                    // The size is saved while the form is still intact, before its components are
                    // disposed.
                    LayoutUtils.SaveControlSize(System.Reflection.Assembly.GetExecutingAssembly(), this);

                    if (components != null)
                    {
                        components.Dispose();
                    }
                }
                base.Dispose(disposing);
            }
            catch (Exception ex)
            {
                frmException frm = new frmException(ex);
                frm.ShowDialog();
            }
        }

        /// <summary>
        /// Reads the selected node's Tag and returns null when nothing is selected.
        /// CreateChildNodes sets Tag only to IAlbeNixEmailMonitoringFolder objects, so the cast
        /// holds for every node in this tree.
        /// </summary>
        public IAlbeNixEmailMonitoringFolder DestinationFolder
        {
            get
            {
                if (treeviewItems.SelectedItem != null)
                {
                    return (IAlbeNixEmailMonitoringFolder)treeviewItems.SelectedItem.Tag;
                }
                return null;
            }
        }


        #region Event-Handlers

        private void treeviewItems_SelectedItemChanged(object sender, EventArgs e)
        {
            try
            {
                if (_lastItemSelected != null)
                {
                    _lastItemSelected.ImageIndex = 0;
                }

                if (treeviewItems.SelectedItem != null)
                {
                    treeviewItems.SelectedItem.ImageIndex = 1;
                }

                // Stored after the image swap, so that the next change resets this node back to
                // image 0.
                _lastItemSelected = (Node)treeviewItems.SelectedItem;

                // Keeps OK disabled while no node is selected.
                btnOK.Enabled = treeviewItems.SelectedItem != null;
            }
            catch (Exception ex)
            {
                frmException frm = new frmException(ex);
                frm.ShowDialog();
            }
        }

        private void btnOK_Click(object sender, System.EventArgs e)
        {
            try
            {
                // With nothing selected the click does nothing, and the dialog stays open.
                if (DestinationFolder != null)
                {
                    // check whether user has selected the same folder as source folder
                    if (_folder.Id == DestinationFolder.Id)
                    {
                        MessageBox.Show(this, ResourceUtils.GetString("FRM_MOVETOFOLDER_VALIDATION_SOURCEANDDESTINATIONSAME"), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        return;
                    }

                    // check if user has create-right on destination folder
                    if (_checkDestinationCreatePermission)
                    {
                        // The permissions table is disposed as soon as the check ends, whether or
                        // not it passes.
                        using (TableMonitoringFolderPermissions table = new TableMonitoringFolderPermissions(_installation, _installation.AlbeNixComputer.Pipes.Configuration))
                        {
                            ISimpleAdminPermission mfp = table.GetMonitoringPermissionsByFolderIDAndUser(DestinationFolder.Id, _installation.User, true);

                            // A missing Create right shows an error naming the destination and
                            // leaves the dialog open for another choice.
                            if (!mfp.Create)
                            {
                                MessageBox.Show(this, ResourceUtils.GetString("FRM_MOVETOFOLDER_VALIDATION_NOCREATERIGHT", DestinationFolder.Name), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                return;
                            }
                        }
                    }

                    // This is reached only after both checks pass, so the caller sees OK only for
                    // a valid DestinationFolder.
                    DialogResult = DialogResult.OK;
                    this.Close();
                }
            }
            catch (Exception ex)
            {
                frmException frm = new frmException(ex);
                frm.ShowDialog();
            }
        }

        #endregion

        /// <summary>
        /// Clears the tree and rebuilds it from the children of the source's Component.ParentNode.
        /// These include the source folder's own node, which is why btnOK_Click rejects a
        /// destination equal to the source.
        /// </summary>
        private void FillFolderList(IAlbeNixEmailMonitoringFolder selectedFolder)
        {
            try
            {
                treeviewItems.Items.Clear();

                foreach (Node node in _folder.Component.ParentNode.Items)
                {
                    CreateChildNodes(node, null, selectedFolder);
                }
            }
            catch (Exception ex)
            {
                frmException frm = new frmException(ex);
                frm.ShowDialog();
            }
        }

        /// <summary>
        /// Copies CurrentNode under ParentNode, or as a root when ParentNode is null, then recurses
        /// into its children. A node whose Tag is not a monitoring folder is skipped together with
        /// its whole subtree. Example: roots A (folder, child B folder) and X (not a folder, child
        /// C folder) give the tree A &gt; B only; C is never visited.
        /// </summary>
        private void CreateChildNodes(Node CurrentNode, Node ParentNode, IAlbeNixEmailMonitoringFolder selectedFolder)
        {
            try
            {
                if (CurrentNode.Tag is IAlbeNixEmailMonitoringFolder)
                {
                    Node newNode = new Node();
                    // Shows an ampersand in a folder name literally instead of treating it as a
                    // mnemonic.
                    newNode.UseMnemonic = false;
                    newNode.Text = CurrentNode.Text;
                    // The copy shares the same Tag object, so DestinationFolder returns the folder
                    // object from the source tree.
                    newNode.Tag = CurrentNode.Tag;
                    // Image 0 marks unselected nodes; treeviewItems_SelectedItemChanged switches
                    // the selected node to 1.
                    newNode.ImageIndex = 0;
                    // Double-clicking a folder goes through the same validation as the OK button.
                    newNode.DoubleClick += new EventHandler(newNode_DoubleClick);

                    if (ParentNode == null)
                    {
                        treeviewItems.Items.Add(newNode);
                    }
                    else
                    {
                        ParentNode.Items.Add(newNode);
                    }

                    // Preselects the copy whose folder Id matches selectedFolder; with null,
                    // nothing is preselected here.
                    if (selectedFolder != null && selectedFolder.Id == (CurrentNode.Tag as IAlbeNixEmailMonitoringFolder).Id)
                    {
                        treeviewItems.SelectedItem = newNode;
                    }

                    foreach (Node childNode in CurrentNode.Items)
                    {
                        CreateChildNodes(childNode, newNode, selectedFolder);
                    }
                }
            }
            catch (Exception ex)
            {
                frmException frm = new frmException(ex);
                frm.ShowDialog();
            }
        }

        /// <summary>
        /// The node is passed on as sender, and btnOK_Click does not use it.
        /// </summary>
        private void newNode_DoubleClick(object sender, System.EventArgs e)
        {
            this.btnOK_Click(sender, e);
        }

        private void btnHelp_Click(object sender, System.EventArgs e)
        {
            // Opens the help topic for this folder-selection dialog.
            HelpUtils.ShowHelp(this, "SelectFolder.htm");
        }

        #region WinForms Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMoveToMonitoringFolder));
            this.panelDesc = new System.Windows.Forms.Panel();
            this.lblTitleDesc = new System.Windows.Forms.Label();
            this.lblTitle = new System.Windows.Forms.Label();
            this.picCaption = new System.Windows.Forms.PictureBox();
            this.panelCaption_sep1 = new System.Windows.Forms.Panel();
            this.panelCaption_sep2 = new System.Windows.Forms.Panel();
            this.panelClient = new System.Windows.Forms.Panel();
            this.treeviewItems = new Xceed.SmartUI.Controls.TreeView.SmartTreeView(this.components);
            this.imagelistItems = new System.Windows.Forms.ImageList(this.components);
            this.panel1 = new System.Windows.Forms.Panel();
            this.panelButtons = new Xceed.Editors.WinPanel();
            this.btnOK = new Xceed.Editors.WinButton();
            this.panelButtonsSep1 = new System.Windows.Forms.Panel();
            this.btnCancel = new Xceed.Editors.WinButton();
            this.btnHelp = new Xceed.Editors.WinButton();
            this.panelButtonsTop1 = new Xceed.Editors.WinPanel();
            this.panelButtonsTop2 = new System.Windows.Forms.Panel();
            this.winPanel2 = new Xceed.Editors.WinPanel();
            this.lblItems = new System.Windows.Forms.Label();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.panelDesc.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picCaption)).BeginInit();
            this.panelClient.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.treeviewItems)).BeginInit();
            this.panelButtons.SuspendLayout();
            this.winPanel2.SuspendLayout();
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
            this.panelDesc.Size = new System.Drawing.Size(360, 40);
            this.panelDesc.TabIndex = 5;
            // 
            // lblTitleDesc
            // 
            this.lblTitleDesc.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblTitleDesc.ForeColor = System.Drawing.Color.White;
            this.lblTitleDesc.Location = new System.Drawing.Point(32, 20);
            this.lblTitleDesc.Name = "lblTitleDesc";
            this.lblTitleDesc.Size = new System.Drawing.Size(328, 16);
            this.lblTitleDesc.TabIndex = 42;
            this.lblTitleDesc.Text = "[description]";
            // 
            // lblTitle
            // 
            this.lblTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblTitle.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.lblTitle.ForeColor = System.Drawing.Color.White;
            this.lblTitle.Location = new System.Drawing.Point(32, 0);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(328, 20);
            this.lblTitle.TabIndex = 43;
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
            this.panelCaption_sep1.Size = new System.Drawing.Size(360, 1);
            this.panelCaption_sep1.TabIndex = 2;
            // 
            // panelCaption_sep2
            // 
            this.panelCaption_sep2.BackColor = System.Drawing.Color.White;
            this.panelCaption_sep2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelCaption_sep2.Location = new System.Drawing.Point(0, 39);
            this.panelCaption_sep2.Name = "panelCaption_sep2";
            this.panelCaption_sep2.Size = new System.Drawing.Size(360, 1);
            this.panelCaption_sep2.TabIndex = 3;
            // 
            // panelClient
            // 
            this.panelClient.Controls.Add(this.treeviewItems);
            this.panelClient.Controls.Add(this.panel1);
            this.panelClient.Controls.Add(this.panelButtons);
            this.panelClient.Controls.Add(this.winPanel2);
            this.panelClient.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelClient.Location = new System.Drawing.Point(0, 40);
            this.panelClient.Name = "panelClient";
            this.panelClient.Padding = new System.Windows.Forms.Padding(10, 10, 10, 0);
            this.panelClient.Size = new System.Drawing.Size(360, 282);
            this.panelClient.TabIndex = 6;
            // 
            // treeviewItems
            // 
            this.treeviewItems.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeviewItems.ItemsImageList = this.imagelistItems;
            this.treeviewItems.Location = new System.Drawing.Point(10, 31);
            this.treeviewItems.Name = "treeviewItems";
            this.treeviewItems.Size = new System.Drawing.Size(340, 218);
            this.treeviewItems.TabIndex = 21;
            this.treeviewItems.Text = "treeviewItems";
            this.treeviewItems.SelectedItemChanged += new System.EventHandler(this.treeviewItems_SelectedItemChanged);
            // 
            // imagelistItems
            // 
            this.imagelistItems.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imagelistItems.ImageStream")));
            this.imagelistItems.TransparentColor = System.Drawing.Color.Magenta;
            this.imagelistItems.Images.SetKeyName(0, "");
            this.imagelistItems.Images.SetKeyName(1, "");
            // 
            // panel1
            // 
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(10, 249);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(340, 4);
            this.panel1.TabIndex = 23;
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
            this.panelButtons.Location = new System.Drawing.Point(10, 253);
            this.panelButtons.Name = "panelButtons";
            this.panelButtons.Size = new System.Drawing.Size(340, 29);
            this.panelButtons.TabIndex = 22;
            this.panelButtons.UIStyle = Xceed.UI.UIStyle.Office2003;
            // 
            // btnOK
            // 
            this.btnOK.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnOK.Location = new System.Drawing.Point(152, 5);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(92, 24);
            this.btnOK.TabIndex = 0;
            this.btnOK.Text = "BTN_OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // panelButtonsSep1
            // 
            this.panelButtonsSep1.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelButtonsSep1.Location = new System.Drawing.Point(244, 5);
            this.panelButtonsSep1.Name = "panelButtonsSep1";
            this.panelButtonsSep1.Size = new System.Drawing.Size(4, 24);
            this.panelButtonsSep1.TabIndex = 4;
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnCancel.Location = new System.Drawing.Point(248, 5);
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
            this.panelButtonsTop1.Size = new System.Drawing.Size(340, 4);
            this.panelButtonsTop1.TabIndex = 0;
            // 
            // panelButtonsTop2
            // 
            this.panelButtonsTop2.BackColor = System.Drawing.SystemColors.ControlDark;
            this.panelButtonsTop2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelButtonsTop2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelButtonsTop2.Location = new System.Drawing.Point(0, 0);
            this.panelButtonsTop2.Name = "panelButtonsTop2";
            this.panelButtonsTop2.Size = new System.Drawing.Size(340, 1);
            this.panelButtonsTop2.TabIndex = 1;
            // 
            // winPanel2
            // 
            this.winPanel2.Controls.Add(this.lblItems);
            this.winPanel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.winPanel2.Location = new System.Drawing.Point(10, 10);
            this.winPanel2.Name = "winPanel2";
            this.winPanel2.Size = new System.Drawing.Size(340, 21);
            this.winPanel2.TabIndex = 24;
            this.winPanel2.UIStyle = Xceed.UI.UIStyle.Office2003;
            // 
            // lblItems
            // 
            this.lblItems.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblItems.Location = new System.Drawing.Point(0, 0);
            this.lblItems.Name = "lblItems";
            this.lblItems.Size = new System.Drawing.Size(340, 21);
            this.lblItems.TabIndex = 11;
            this.lblItems.Text = "folders:";
            this.lblItems.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // frmMoveToMonitoringFolder
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(360, 337);
            this.ControlBox = false;
            this.Controls.Add(this.panelClient);
            this.Controls.Add(this.panelDesc);
            this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(320, 270);
            this.Name = "frmMoveToMonitoringFolder";
            this.Padding = new System.Windows.Forms.Padding(0, 0, 0, 15);
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "FRM_NEWFOLDER_CAPTION";
            this.panelDesc.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picCaption)).EndInit();
            this.panelClient.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.treeviewItems)).EndInit();
            this.panelButtons.ResumeLayout(false);
            this.winPanel2.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
