/*
 * Shows a dialog for picking a directory container or organizational unit. The tree is read one
 * level at a time, either from the local domain's naming context or from the server typed in the
 * server box. FillADList adds a root node and its direct children, and gives each child a
 * placeholder so that it can be expanded. Expanding a node in newnode_ExpandedChanged swaps the
 * placeholder for a one-level read of that node. The constructor leaves the tree empty: it is
 * filled only when FillADList is called or the server text is validated. After the dialog closes
 * with OK, the caller reads SelectedDirectoryEntry.
 */
using System;
using System.Windows.Forms;
using QuariTo.ActiveDirectory;
using QuariTo.Common;
using QuariTo.AlbeNix.Email.Common;
using QuariTo.AlbeNix.Email.Common.Settings;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Resources;
using Xceed.SmartUI.Controls.TreeView;

namespace QuariTo.AlbeNix.Email.Admin.Common
{
    /// <summary>
    /// Dialog for selecting a container or organizational unit of the directory.
    /// </summary>
    public class frmBrowseForADRoot : Form
    {
        #region required controls
        /// <summary>
        /// Tree of directory nodes. Each real node's Tag holds its ILdapObject, and each
        /// placeholder's Tag holds the marker string.
        /// </summary>
        private Xceed.SmartUI.Controls.TreeView.SmartTreeView treeviewItems;
        private Panel panelCaption;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Panel panelCaption_Sep1;
        private System.Windows.Forms.Panel panelCaption_Sep2;
        private System.Windows.Forms.Panel panelClient;
        private System.Windows.Forms.Panel panelClientBottom;
        private Xceed.Editors.WinPanel panelButtons;
        private Xceed.Editors.WinButton btnOK;
        private Xceed.Editors.WinButton btnCancel;
        private System.Windows.Forms.Panel panelButtonsTop2;
        private System.Windows.Forms.Panel panelButtonsSep1;
        private Xceed.Editors.WinPanel panelButtonsTop1;
        private Xceed.Editors.WinButton btnHelp;
        private System.Windows.Forms.Label lblTitleDesc;
        private System.Windows.Forms.Label lblTitle;
        #endregion

        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Only fills in the server box and captions. A null computer leaves the server text empty,
        /// so the later read uses the local domain's naming context. When showServer is false, the
        /// label, text box and spacer are hidden, and reads use whatever computer name was passed
        /// in.
        /// </summary>
        public frmBrowseForADRoot(IComputer computer, ILdapCredentials credentials, bool showServer)
        {
            InitializeComponent();

            if (computer != null)
                txtServer.Text = computer.Name;
            // The computer is stored in Tag even when it is null. Reads use only the text, so
            // changing the text in the box wins over this object.
            txtServer.Tag = computer;

            // These credentials are handed to every LdapObject this dialog builds, from the root
            // down to each expanded child.
            _credentials = credentials;

            this.lblServer.Visible = showServer;
            this.txtServer.Visible = showServer;
            this.panelServerSep.Visible = showServer;

            this.Text = ResourceUtils.GetString("FRMBROWSEFORADROOT_CAPTION");
            this.lblTitle.Text = ResourceUtils.GetString("FRMBROWSEFORADROOT_TITLE");
            this.lblTitleDesc.Text = ResourceUtils.GetString("FRMBROWSEFORADROOT_TITLEDESC");

            this.lblServer.Text = ResourceUtils.GetString("FRMBROWSEFORADROOT_LBLSERVER");

            this.btnOK.Text = ResourceUtils.GetString("BTN_OK");
            this.btnCancel.Text = ResourceUtils.GetString("BTN_CANCEL");
            this.btnHelp.Text = ResourceUtils.GetString("BTN_HELP");
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The components container owns the tree view and the image list, because both were
            // built with it in InitializeComponent.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /////////////////////////////////////////////////////
        /// <summary>
        /// Gets the directory entry of the selected node
        /// </summary>
        /// <value>Selected directory entry, or null if nothing is selected</value>
        public System.DirectoryServices.DirectoryEntry SelectedDirectoryEntry
        {
            get
            {
                // Returns the entry of the LDAP object stored on the selected node, and null when
                // nothing is selected or the node has no Tag.
                if (treeviewItems.SelectedItem != null && treeviewItems.SelectedItem.Tag != null)
                    return (treeviewItems.SelectedItem.Tag as QuariTo.ActiveDirectory.ILdapObject).GetDirectoryEntry();
                return null;
            }
        }

        /// <summary>
        /// Initiates filling the ad tree of available conatiners and OUs.
        /// </summary>
        public void FillADList()
        {
            // Starts a fresh read from the root. Without first clearing the tree, another call
            // adds a second root node next to the existing one.
            FillADList(null, null);
        }

        /// <summary>
        /// Fills a specific node with ad-tree data.
        /// </summary>
        /// <param name="root">The directory object whose children are read.</param>
        /// <param name="parentnode">The parentnode.</param>
        private void FillADList(ILdapObject root, Node parentnode)
        {
            // Errors while reading are shown here, and a branch that cannot be read keeps its
            // placeholder so that it can be expanded again.
            try
            {
                // The wait cursor, suspended painting and DoEvents are undone in the finally
                // block, so they are reset even when a read fails.
                Cursor = Cursors.WaitCursor;
                treeviewItems.SuspendUpdate();
                Application.DoEvents();
                if (parentnode == null)
                {
                    // The root is the naming context of the local domain when the server box is
                    // empty. Otherwise it is the naming context of a Computer built from the typed
                    // name and the product type stored in settings. Enum.Parse throws if that
                    // setting names no member, and the catch below reports it.
                    if (root == null)
                    {
                        if (string.IsNullOrEmpty(txtServer.Text))
                            root = new QuariTo.ActiveDirectory.LdapObject(ActiveDirectoryAccess.GetNamingContext(), _credentials);
                        else
                        {
                            Computer computer = new QuariTo.AlbeNix.Email.Data.Common.Computer((ProductTypeEnum)Enum.Parse(typeof(ProductTypeEnum), Settings.Default.ProductTypeName), txtServer.Text, 0);
                            root = new QuariTo.ActiveDirectory.LdapObject(ActiveDirectoryAccess.GetNamingContext(computer), _credentials);
                        }
                    }
                    // The root node has no placeholder. Its children are read straight away by the
                    // search below, not through its expand handler.
                    Node node = new Node();
                    node.UseMnemonic = false;
                    node.Text = root.Path;
                    node.Tag = root;
                    node.ImageIndex = 0;
                    node.Expanded = false;
                    node.ExpandedChanged += new EventHandler(newnode_ExpandedChanged);
                    this.treeviewItems.Items.Add(node);
                    // The new root becomes the parent, so the search results below are added under
                    // it.
                    parentnode = (Node)node;
                    // If this raises ExpandedChanged, HasDummyNode finds no placeholder on the
                    // root, so the handler does not start a second read.
                    parentnode.Expanded = true;
                }
                // The filter matches only containers and organizational units. Other object
                // classes, such as users or groups, never show up in the tree.
                using (System.DirectoryServices.DirectorySearcher objSearcher = root.GetDirectorySearcher(root.Path, "(|(objectClass=container)(objectClass=organizationalUnit))"))
                {
                    // A nonzero PageSize turns on paged searching, so a level with more children
                    // than the server returns in one reply still arrives in full.
                    objSearcher.PageSize = 100000;
                    // OneLevel returns only the direct children of root. Deeper levels are read
                    // later, when their nodes are expanded.
                    objSearcher.SearchScope = System.DirectoryServices.SearchScope.OneLevel;
                    // Only these four attributes are requested; the loop reads nothing else.
                    objSearcher.PropertiesToLoad.Add("objectClass");
                    objSearcher.PropertiesToLoad.Add("cn");
                    objSearcher.PropertiesToLoad.Add("distinguishedName");
                    objSearcher.PropertiesToLoad.Add("ou");
                    using (System.DirectoryServices.SearchResultCollection results = objSearcher.FindAll())
                    foreach (System.DirectoryServices.SearchResult item in results)
                    {
                        Application.DoEvents();
                        // Results without a distinguishedName are skipped, because the child's
                        // LDAP object is built from it.
                        if (item.Properties.Contains("distinguishedName"))
                        {
                            // An ou value labels organizational units. Entries without one fall
                            // back to cn below, and entries with neither are not added.
                            if (item.Properties.Contains("ou"))
                            {
                                Node child = new Node();
                                child.UseMnemonic = false;
                                child.Text = item.Properties["ou"][0].ToString();
                                QuariTo.ActiveDirectory.ILdapObject ou = null;
                                if (string.IsNullOrEmpty(txtServer.Text))
                                    ou = new QuariTo.ActiveDirectory.LdapObject(item.Properties["distinguishedName"][0].ToString(), _credentials);
                                else
                                    ou = new QuariTo.ActiveDirectory.LdapObject(string.Format("LDAP://{0}/{1}", txtServer.Text, item.Properties["distinguishedName"][0].ToString()), _credentials);
                                child.Tag = ou;
                                child.ImageIndex = 0;
                                child.Expanded = false;
                                child.ExpandedChanged += new EventHandler(newnode_ExpandedChanged);
                                // The placeholder lets the child be expanded before its own
                                // children are known. Expanding it triggers the one-level read of
                                // that child.
                                CreateDummyNode(child);
                                parentnode.Items.Add(child);
                            }
                            else if (item.Properties.Contains("cn"))
                            {
                                Node child = new Node();
                                child.UseMnemonic = false;
                                child.Text = item.Properties["cn"][0].ToString();
                                QuariTo.ActiveDirectory.ILdapObject cn = null;
                                if (string.IsNullOrEmpty(txtServer.Text))
                                    cn = new QuariTo.ActiveDirectory.LdapObject(item.Properties["distinguishedName"][0].ToString(), _credentials);
                                else
                                    cn = new QuariTo.ActiveDirectory.LdapObject(string.Format("LDAP://{0}/{1}", txtServer.Text, item.Properties["distinguishedName"][0].ToString()), _credentials);
                                child.Tag = cn;
                                child.ImageIndex = 0;
                                child.Expanded = false;
                                child.ExpandedChanged += new EventHandler(newnode_ExpandedChanged);
                                CreateDummyNode(child);
                                parentnode.Items.Add(child);
                            }
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                // A failed expansion that added no children gets its placeholder back, so
                // expanding the node again retries.
                if (parentnode != null && parentnode.Items.Count == 0)
                    CreateDummyNode(parentnode);
                // The message is built from a resource format string and the exception text, and
                // it appears once for each failed read.
                MessageBox.Show(this, ResourceUtils.GetString("FRMBROWSEFORADROOT_ERR_READADNODE", ex.Message), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                this.Cursor = Cursors.Default;
                // This pairs with the SuspendUpdate above. Together with the caller's own suspend,
                // nested reads balance each suspend with a resume.
                treeviewItems.ResumeUpdate();
                Application.DoEvents();
            }
        }

        /// <summary>
        /// Adds a temporary node to the passed parentnode
        /// </summary>
        /// <param name="parentnode">Parentnode</param>
        private void CreateDummyNode(Node parentnode)
        {
            // Placeholder children have empty text and carry the marker string in Tag.
            // HasDummyNode and RemoveDummyNode recognise it only by that Tag.
            Node tempnode = new Node();
            tempnode.Text = "";
            // This marker must match the literals compared in RemoveDummyNode and HasDummyNode, or
            // placeholders are no longer found.
            tempnode.Tag = "~~REMOVE~~";
            tempnode.Expanded = false;

            parentnode.Items.Add(tempnode);
        }

        /// <summary>
        /// Removes a temporary node from a node
        /// </summary>
        /// <param name="parentnode">The node to remove temporary nodes from</param>
        private void RemoveDummyNode(Node parentnode)
        {
            // Removes only the first placeholder found. The break ends the enumeration right after
            // the collection changes, so the loop does not go on over the altered list.
            foreach (Node child in parentnode.Items)
            {
                if (child.Tag.ToString().Equals("~~REMOVE~~"))
                {
                    parentnode.Items.Remove(child);
                    break;
                }
            }
        }

        /// <summary>
        /// Checks if a node has a temporary node
        /// </summary>
        /// <param name="parentnode">The node to check</param>
        /// <returns>True if a temporary node was found</returns>
        private bool HasDummyNode(Node parentnode)
        {
            // A placeholder means the node has not been read yet, or its last read failed and
            // added nothing. A node already filled has none, so collapsing and expanding it again
            // does not query the directory a second time.
            foreach (Node child in parentnode.Items)
            {
                if (child.Tag.ToString().Equals("~~REMOVE~~"))
                    return true;
            }
            return false;
        }

        #region events

        /// <summary>
        /// Closes the dialog with OK if a node is selected.
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">Event args</param>
        private void btnOK_Click(object sender, EventArgs e)
        {
            // The OK button is also the form's AcceptButton, so pressing Enter with nothing
            // selected goes through this check and leaves the dialog open.
            if (treeviewItems.SelectedItem == null)
                return;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// Toggles the expansion of the double-clicked node.
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">Event args</param>
        private void treeviewItems_ItemDoubleClick(object sender, Xceed.SmartUI.SmartItemEventArgs e)
        {
            ((e.Item as Node)).Expanded = !((e.Item as Node)).Expanded;
        }

        /// <summary>
        /// Activates btnOK if a node is selected.
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">Event args</param>
        private void treeviewItems_SelectedItemChanged(object sender, EventArgs e)
        {
            // The button stays enabled exactly while the tree has a selection, which matches the
            // check in btnOK_Click.
            this.btnOK.Enabled = (treeviewItems.SelectedItem != null);
        }

        /// <summary>
        /// Adds child nodes when expanding a node
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">Event args</param>
        private void newnode_ExpandedChanged(object sender, EventArgs e)
        {
            // Runs for collapse as well as expand, but reads only when the node is now expanded
            // and still has its placeholder.
            try
            {
                this.treeviewItems.SuspendUpdate();
                if ((sender as Node).Expanded)
                {
                    if (HasDummyNode((Node)sender))
                    {
                        // The placeholder is removed before the read, so the node ends up holding
                        // only real children. If the read adds none, FillADList puts the
                        // placeholder back.
                        RemoveDummyNode((Node)sender);
                        FillADList((QuariTo.ActiveDirectory.ILdapObject)((sender as Node)).Tag, (Node)sender);
                    }
                }
                // This resume is not in a finally block. When an exception reaches the catch
                // below, this suspend is left without its resume.
                this.treeviewItems.ResumeUpdate();
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(this, ResourceUtils.GetString("FRMBROWSEFORADROOT_ERR_READADNODE", ex.Message), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Opens dialog for the selection of another DS server.
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">Event args</param>
        private void btnServer_Click(object sender, EventArgs e)
        {
            try
            {
                // The computer list is filled while a progress form is shown. The progress form is
                // disposed before the picker opens.
                using (frmSelectComputer dialog = new frmSelectComputer())
                {
                    using (ProgressForm progress = new ProgressForm(this.FindForm(), ResourceUtils.GetString("FRMADLOGIN_READCOMPUTERLIST_PROGRESS"), false))
                    {
                        dialog.FillDCList();
                    }
                    if (dialog.ShowDialog(this) == DialogResult.OK)
                    {
                        // Setting the text does not reload the tree by itself, so the reload that
                        // follows the text area's Validated event is run here as well.
                        txtServer.Text = dialog.ComputerName;
                        // The handler is called with the text box as sender and empty event args,
                        // just as a real Validated event would call it.
                        txtServer_TextBoxArea_Validated(txtServer, EventArgs.Empty);
                    }
                }
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(this, ResourceUtils.GetString("FRMADLOGIN_ERR_FILLCOMPUTERLIST", ex.Message), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Reloads the tree from the entered server, or from the local domain if none is entered.
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">Event args</param>
        private void txtServer_TextBoxArea_Validated(object sender, EventArgs e)
        {
            // Clearing first makes the new root replace the old tree rather than sit beside it,
            // since FillADList with no parent always adds a new root node.
            this.treeviewItems.Items.Clear();
            // Without a root, FillADList reads the entered server (or the local domain) itself and
            // shows an error that stops it.
            FillADList(null, null);
        }

        /// <summary>
        /// Show the help for this dialog
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">Event args</param>
        private void btnHelp_Click(object sender, EventArgs e)
        {
            // Opens the help page for this dialog, with this form as the owner.
            HelpUtils.ShowHelp(this, "SelectADRoot.htm");
        }
        #endregion

        #region Windows Form Designer generated code
        /// <summary>
        /// The server row: label, text box with its browse button, and the spacer under them. The
        /// constructor hides all three except the button, which sits inside the text box.
        /// </summary>
        private Panel panelServerSep;
        private Label lblServer;
        private Xceed.Editors.WinTextBox txtServer;
        private Xceed.Editors.WinButton btnServer;

        /// <summary>
        /// The credentials given to the constructor, used for every LDAP object created while
        /// browsing.
        /// </summary>
        private QuariTo.ActiveDirectory.ILdapCredentials _credentials;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resource = new System.ComponentModel.ComponentResourceManager(typeof(frmBrowseForADRoot));
            this.panelCaption = new System.Windows.Forms.Panel();
            this.lblTitleDesc = new System.Windows.Forms.Label();
            this.lblTitle = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.panelCaption_Sep1 = new System.Windows.Forms.Panel();
            this.panelCaption_Sep2 = new System.Windows.Forms.Panel();
            this.panelClient = new System.Windows.Forms.Panel();
            this.treeviewItems = new Xceed.SmartUI.Controls.TreeView.SmartTreeView(this.components);
            this.imagelistItems = new System.Windows.Forms.ImageList(this.components);
            this.panelServerSep = new System.Windows.Forms.Panel();
            this.txtServer = new Xceed.Editors.WinTextBox();
            this.btnServer = new Xceed.Editors.WinButton();
            this.lblServer = new System.Windows.Forms.Label();
            this.panelClientBottom = new System.Windows.Forms.Panel();
            this.panelButtons = new Xceed.Editors.WinPanel();
            this.btnOK = new Xceed.Editors.WinButton();
            this.panelButtonsSep1 = new System.Windows.Forms.Panel();
            this.btnCancel = new Xceed.Editors.WinButton();
            this.btnHelp = new Xceed.Editors.WinButton();
            this.panelButtonsTop1 = new Xceed.Editors.WinPanel();
            this.panelButtonsTop2 = new System.Windows.Forms.Panel();
            this.panelCaption.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.panelClient.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.treeviewItems)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtServer)).BeginInit();
            this.txtServer.SuspendLayout();
            this.panelButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelCaption
            // 
            this.panelCaption.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(15)), ((System.Byte)(48)), ((System.Byte)(99)));
            this.panelCaption.Controls.Add(this.lblTitleDesc);
            this.panelCaption.Controls.Add(this.lblTitle);
            this.panelCaption.Controls.Add(this.pictureBox1);
            this.panelCaption.Controls.Add(this.panelCaption_Sep1);
            this.panelCaption.Controls.Add(this.panelCaption_Sep2);
            this.panelCaption.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelCaption.Location = new System.Drawing.Point(0, 0);
            this.panelCaption.Name = "panelCaption";
            this.panelCaption.Size = new System.Drawing.Size(354, 40);
            this.panelCaption.TabIndex = 6;
            // 
            // lblTitleDesc
            // 
            this.lblTitleDesc.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblTitleDesc.ForeColor = System.Drawing.Color.White;
            this.lblTitleDesc.Location = new System.Drawing.Point(32, 20);
            this.lblTitleDesc.Name = "lblTitleDesc";
            this.lblTitleDesc.Size = new System.Drawing.Size(322, 16);
            this.lblTitleDesc.TabIndex = 8;
            this.lblTitleDesc.Text = "[description]";
            // 
            // lblTitle
            // 
            this.lblTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblTitle.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.lblTitle.ForeColor = System.Drawing.Color.White;
            this.lblTitle.Location = new System.Drawing.Point(32, 0);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(322, 20);
            this.lblTitle.TabIndex = 9;
            this.lblTitle.Text = "[PROPERTIES CAPTION]";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblTitle.UseMnemonic = false;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Dock = System.Windows.Forms.DockStyle.Left;
            this.pictureBox1.Image = ((System.Drawing.Image)(resource.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(0, 0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(32, 38);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            // 
            // panelCaption_Sep1
            // 
            this.panelCaption_Sep1.BackColor = System.Drawing.SystemColors.ControlDark;
            this.panelCaption_Sep1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelCaption_Sep1.Location = new System.Drawing.Point(0, 38);
            this.panelCaption_Sep1.Name = "panelCaption_Sep1";
            this.panelCaption_Sep1.Size = new System.Drawing.Size(354, 1);
            this.panelCaption_Sep1.TabIndex = 2;
            // 
            // panelCaption_Sep2
            // 
            this.panelCaption_Sep2.BackColor = System.Drawing.Color.White;
            this.panelCaption_Sep2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelCaption_Sep2.Location = new System.Drawing.Point(0, 39);
            this.panelCaption_Sep2.Name = "panelCaption_Sep2";
            this.panelCaption_Sep2.Size = new System.Drawing.Size(354, 1);
            this.panelCaption_Sep2.TabIndex = 3;
            // 
            // panelClient
            // 
            this.panelClient.Controls.Add(this.treeviewItems);
            this.panelClient.Controls.Add(this.panelServerSep);
            this.panelClient.Controls.Add(this.txtServer);
            this.panelClient.Controls.Add(this.lblServer);
            this.panelClient.Controls.Add(this.panelClientBottom);
            this.panelClient.Controls.Add(this.panelButtons);
            this.panelClient.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelClient.Location = new System.Drawing.Point(0, 40);
            this.panelClient.Name = "panelClient";
            this.panelClient.Padding = new System.Windows.Forms.Padding(10, 10, 10, 0);
            this.panelClient.Size = new System.Drawing.Size(354, 310);
            this.panelClient.TabIndex = 7;
            // 
            // treeviewItems
            // 
            this.treeviewItems.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeviewItems.ItemsImageList = this.imagelistItems;
            this.treeviewItems.Location = new System.Drawing.Point(10, 50);
            this.treeviewItems.Name = "treeviewItems";
            this.treeviewItems.Size = new System.Drawing.Size(334, 227);
            this.treeviewItems.TabIndex = 55;
            this.treeviewItems.Text = "treeviewItems";
            this.treeviewItems.SelectedItemChanged += new System.EventHandler(this.treeviewItems_SelectedItemChanged);
            this.treeviewItems.ItemDoubleClick += new Xceed.SmartUI.SmartItemEventHandler(this.treeviewItems_ItemDoubleClick);
            // 
            // imagelistItems
            // 
            this.imagelistItems.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resource.GetObject("imagelistItems.ImageStream")));
            this.imagelistItems.TransparentColor = System.Drawing.Color.Magenta;
            this.imagelistItems.Images.SetKeyName(0, "");
            // 
            // panelServerSep
            // 
            this.panelServerSep.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelServerSep.Location = new System.Drawing.Point(10, 46);
            this.panelServerSep.Name = "panelServerSep";
            this.panelServerSep.Size = new System.Drawing.Size(334, 4);
            this.panelServerSep.TabIndex = 103;
            // 
            // txtServer
            // 
            this.txtServer.Controls.Add(this.btnServer);
            this.txtServer.Dock = System.Windows.Forms.DockStyle.Top;
            this.txtServer.DropDownButton = null;
            this.txtServer.Location = new System.Drawing.Point(10, 26);
            this.txtServer.Name = "txtServer";
            this.txtServer.Size = new System.Drawing.Size(334, 20);
            this.txtServer.TabIndex = 104;
            this.txtServer.TextBoxArea.Name = "";
            this.txtServer.TextBoxArea.SelectOnFocus = true;
            this.txtServer.TextBoxArea.TabIndex = 0;
            this.txtServer.TextBoxArea.Validated += new System.EventHandler(this.txtServer_TextBoxArea_Validated);
            this.txtServer.UIStyle = Xceed.UI.UIStyle.Office2003;
            // 
            // btnServer
            // 
            this.btnServer.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnServer.Location = new System.Drawing.Point(308, 0);
            this.btnServer.Name = "btnServer";
            this.btnServer.Size = new System.Drawing.Size(24, 18);
            this.btnServer.TabIndex = 1;
            this.btnServer.Text = "...";
            this.btnServer.Click += new System.EventHandler(this.btnServer_Click);
            // 
            // lblServer
            // 
            this.lblServer.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblServer.Location = new System.Drawing.Point(10, 10);
            this.lblServer.Name = "lblServer";
            this.lblServer.Size = new System.Drawing.Size(334, 16);
            this.lblServer.TabIndex = 101;
            this.lblServer.Text = "server:";
            // 
            // panelClientBottom
            // 
            this.panelClientBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelClientBottom.Location = new System.Drawing.Point(10, 277);
            this.panelClientBottom.Name = "panelClientBottom";
            this.panelClientBottom.Size = new System.Drawing.Size(334, 4);
            this.panelClientBottom.TabIndex = 53;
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
            this.panelButtons.Location = new System.Drawing.Point(10, 281);
            this.panelButtons.Name = "panelButtons";
            this.panelButtons.Size = new System.Drawing.Size(334, 29);
            this.panelButtons.TabIndex = 100;
            this.panelButtons.UIStyle = Xceed.UI.UIStyle.Office2003;
            // 
            // btnOK
            // 
            this.btnOK.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnOK.Location = new System.Drawing.Point(146, 5);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(92, 24);
            this.btnOK.TabIndex = 0;
            this.btnOK.Text = "BTN_OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // panelButtonsSep1
            // 
            this.panelButtonsSep1.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelButtonsSep1.Location = new System.Drawing.Point(238, 5);
            this.panelButtonsSep1.Name = "panelButtonsSep1";
            this.panelButtonsSep1.Size = new System.Drawing.Size(4, 24);
            this.panelButtonsSep1.TabIndex = 4;
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnCancel.Location = new System.Drawing.Point(242, 5);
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
            this.panelButtonsTop1.Size = new System.Drawing.Size(334, 4);
            this.panelButtonsTop1.TabIndex = 0;
            // 
            // panelButtonsTop2
            // 
            this.panelButtonsTop2.BackColor = System.Drawing.SystemColors.ControlDark;
            this.panelButtonsTop2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelButtonsTop2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelButtonsTop2.Location = new System.Drawing.Point(0, 0);
            this.panelButtonsTop2.Name = "panelButtonsTop2";
            this.panelButtonsTop2.Size = new System.Drawing.Size(334, 1);
            this.panelButtonsTop2.TabIndex = 1;
            // 
            // frmBrowseForADRoot
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(354, 365);
            this.ControlBox = false;
            this.Controls.Add(this.panelClient);
            this.Controls.Add(this.panelCaption);
            this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(320, 200);
            this.Name = "frmBrowseForADRoot";
            this.Padding = new System.Windows.Forms.Padding(0, 0, 0, 15);
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "PP30_UTILS_FRMBROWSEFORADROOT_CAPTION";
            this.panelCaption.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.panelClient.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.treeviewItems)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtServer)).EndInit();
            this.txtServer.ResumeLayout(false);
            this.panelButtons.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
        /// <summary>
        /// Supplies the single image that every real node uses through ImageIndex 0.
        /// </summary>
        private ImageList imagelistItems;
    }
}
