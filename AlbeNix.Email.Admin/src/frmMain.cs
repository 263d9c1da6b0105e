/*
 * Main administration window. A tree on the left has a root node, with one child per installation
 * of each locally registered computer, and the right panel shows a task view for the selected
 * node. Construction sets the menu texts and visibility, then builds the tree and auto-connects
 * installations where asked. Each selection passes a new pane to SwitchTaskView, which checks
 * folder permissions, installs the pane with its toolbar and context menu, and removes the old
 * pane. Menu commands find the installation from the selected node's Tag; closing disconnects them
 * all.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using System.Resources;
using System.Security.Principal;
using Xceed.SmartUI;
using Xceed.SmartUI.Controls.MenuBar;
using Xceed.SmartUI.Controls.TreeView;
using Xceed.SmartUI.Controls.StatusBar;
using Xceed.SmartUI.Controls.ToolBar;
using QuariTo.Common;
using QuariTo.Data.Common;
using QuariTo.Licenses;
using QuariTo.Registry;
using QuariTo.AlbeNix.Email.Admin.Common;
using QuariTo.AlbeNix.Email.Admin.Component.Support;
using QuariTo.AlbeNix.Email.Admin.Support;
using QuariTo.AlbeNix.Email.Common;
using QuariTo.AlbeNix.Email.Common.Settings;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Resources;
using MenuItem = Xceed.SmartUI.Controls.MenuBar.MenuItem;

namespace QuariTo.AlbeNix.Email.Admin
{
    /// <summary>
    /// The form keeps no task logic of its own. Each pane in panelClient comes from a taskpad or
    /// tasklist, and the form only handles tree selection, permissions, the toolbar, the status bar
    /// and the context menu around it.
    /// </summary>
    public class frmMain : Form
    {
        private System.Windows.Forms.Splitter splitterMain;
        private Xceed.SmartUI.Controls.StatusBar.SmartStatusBar sbMain;
        private Xceed.SmartUI.Controls.StatusBar.SpringPanel sbMessage;
        private Xceed.SmartUI.Controls.StatusBar.ProgressPanel sbProgress;
        /// <summary>
        /// Created once in Init and handed to every computer, installation, component and folder
        /// pane that DoTreeviewSelection builds, so their background work can report through
        /// StatusBarUpdate.
        /// </summary>
        private StatusBarUpdateEventHandler StatusbarEventHandler;
        public Xceed.SmartUI.Controls.TreeView.SmartTreeView tvMain;
        private System.Windows.Forms.Panel panelClient;
        private System.Windows.Forms.Panel panelClientParent;
        /// <summary>
        /// A zero-size menu bar, hidden by Init, whose single popup item serves as the tree's
        /// context menu; each new pane refills that popup through UpdateContextMenu.
        /// </summary>
        private SmartMenuBar contextMenuNew;
        private PopupMenuItem contextMenuPopup;
        /// <summary>
        /// A one-shot flag. It is set when SwitchTaskView puts the selection back on _lastNode
        /// after a refused validation, so the selection change that this causes is ignored once
        /// instead of building another pane.
        /// </summary>
        private bool _skipTaskSwitch = false;
        /// <summary>
        /// The node whose pane is currently shown, kept as the return target when the current
        /// tasklist refuses to be left.
        /// </summary>
        private Xceed.SmartUI.Controls.TreeView.Node _lastNode;
        private System.Windows.Forms.Panel panelLeft;
        private Xceed.SmartUI.Controls.MenuBar.SmartMenuBar smartMenuBar1;
        private Xceed.SmartUI.Controls.MenuBar.MainMenuItem menuItemFile;
        private MenuItem menuItemExit;
        private MainMenuItem menuItemSecurity;
        private MenuItem menuItemUsers;
        private MenuItem menuItemLicenses;
        private MainMenuItem menuItemAdvanced;
        private MenuItem menuItemConfig;
        private MenuItem menuItemSysParams;
        private MainMenuItem menuItemHelp;
        private MenuItem menuItemContents;
        private SeparatorMenuItem menuItemSep1;
        private MenuItem menuItemAbout;
        private ImageList imagelistMain;
        private Xceed.SmartUI.Controls.ToolBar.SmartToolBar tbMain;
        private System.ComponentModel.IContainer components;
        private SeparatorMenuItem menuItemSep2;
        private MenuItem menuItemSupport;
        private Xceed.SmartUI.Controls.StatusBar.Panel sbItemCount;
        private MenuItem menuItemImport;
        private MenuItem menuItemExport;
        private SeparatorMenuItem menuItemFileSep1;
        private ImageList imagelistLogo;
        private System.Windows.Forms.Panel panelMenuBar;
        private PictureBox picLogo;
        private Xceed.SmartUI.Controls.StatusBar.Panel panel1;
        private MainMenuItem mainMenuItem1;
        private MenuItem menuItemDebug;
        private MainMenuItem mainMenuItem2;
        
        #region ************************************************ FORM/COMPONENT ************************************************
        /// <summary>
        /// The order matters. Settings are applied before texts and menu visibility. The startup
        /// progress form is closed before CreateNodes, because CreateNode opens its own progress
        /// form. A failed auto-connect shows a logon-failed message and the other installations
        /// still get their nodes.
        /// </summary>
        public frmMain(ProgressForm progressform, ConnectionOptionsEnum options)
        {
            try
            {
                InitializeComponent();
                // Restores the saved window size at once; Dispose saves the size back when the
                // form is disposed.
                LayoutUtils.LoadControlSize(System.Reflection.Assembly.GetExecutingAssembly(), this);
                Init();
                SetTexts();
                SetVisibleOptions();
                progressform.CloseAndDispose();
                CreateNodes(options);
            }
            catch (ComponentLoadException cex)
            {
                // ComponentLoadException and PermissionException carry the installation, so its
                // name goes into the logon-failed message.
                MessageBox.Show(this.FindForm(), ResourceUtils.GetString("PP_COMPUTERPAD_TASKPAD_LOGON_ERR_LOGONFAILED", cex.Installation.Name, cex.Message), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (PermissionException pex)
            {
                MessageBox.Show(this.FindForm(), ResourceUtils.GetString("PP_COMPUTERPAD_TASKPAD_LOGON_ERR_LOGONFAILED", pex.Installation.Name, pex.Message), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (ConnectionFailedException cfex)
            {
                // CreateNode builds ConnectionFailedException with a null computer, so this branch
                // fills in the literal name localhost; for example a failed service start is
                // reported under localhost.
                MessageBox.Show(this.FindForm(), ResourceUtils.GetString("PP_COMPUTERPAD_TASKPAD_LOGON_ERR_LOGONFAILED", (cfex.Computer != null ? cfex.Computer.Name : "localhost"), cfex.Message), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception e)
            {
                // Any other failure shows the exception dialog; the exception stops here, so the
                // form object is still created and returned to its caller.
                frmException frm = new frmException(e);
                frm.ShowDialog();
            }
        }

        /// <summary>
        /// The layout is saved only on an explicit dispose, while the controls still exist and
        /// before the designer container releases them.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                LayoutUtils.SaveControlSize(System.Reflection.Assembly.GetExecutingAssembly(), this);

                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Any exception raised while the base class handles a window message is discarded here and
        /// never reaches the application's message loop.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            try
            {
                base.WndProc(ref m);
            }
            catch 
            {
            }
        }

        #endregion

        #region ************************************************ INIT/LAYOUT ************************************************
        /// <summary>
        /// Runs once, right after InitializeComponent and before SetTexts. It passes the product
        /// type name from settings to Stamp.SetStamp and creates the status bar delegate that the
        /// panes will receive.
        /// </summary>
        private void Init()
        {
            Stamp.SetStamp(Settings.Default.ProductTypeName);

            StatusbarEventHandler = new StatusBarUpdateEventHandler(StatusBarUpdate);

            // The context menu host is undocked and shrunk to zero size at the origin so it takes
            // no room on the form; ShowContextMenu later re-parents it to the tree, moves it and
            // opens its popup.
            contextMenuNew.Visible = false;
            contextMenuNew.Dock = DockStyle.None;
            contextMenuNew.Left = 0;
            contextMenuNew.Top = 0;
            contextMenuNew.Width = 0;
            contextMenuNew.Height = 0;

            contextMenuPopup.FitHeightToLayout = false;
            contextMenuPopup.FitWidthToLayout = false;
            contextMenuPopup.Visible = false;
        }

        private void SetTexts()
        {
            // The layout key is checked before the saved control size is loaded again and the font
            // is applied; after that, every designer placeholder text is replaced with its
            // resource string.
            LayoutUtils.CheckLayoutKeyExists();
            LayoutUtils.LoadControlSize(System.Reflection.Assembly.GetExecutingAssembly(), this);
            FontUtils.UpdateFont(this);

            this.Text = ResourceUtils.GetString("FRM_MAINFORM_CAPTION");
            
            menuItemFile.Text = ResourceUtils.GetString("FRM_MAINFORM_MENU_FILE");
            menuItemImport.Text = ResourceUtils.GetString("FRM_MAINFORM_MENU_IMPORTCONFIG");
            menuItemExport.Text = ResourceUtils.GetString("FRM_MAINFORM_MENU_EXPORTCONFIG");
            menuItemExit.Text = ResourceUtils.GetString("FRM_MAINFORM_MENU_FILE_EXIT");
            
            menuItemHelp.Text = ResourceUtils.GetString("FRM_MAINFORM_MENU_HELP");
            menuItemContents.Text = ResourceUtils.GetString("FRM_MAINFORM_MENU_HELP_CONTENTS");
            menuItemSupport.Text = ResourceUtils.GetString("FRM_MAINFORM_MENU_SUPPORT");
            menuItemDebug.Text = ResourceUtils.GetString("FRM_MAINFORM_MENU_DEBUG");
            menuItemAbout.Text = ResourceUtils.GetString("FRM_MAINFORM_MENU_HELP_ABOUT");
            
            menuItemSecurity.Text = ResourceUtils.GetString("FRM_MAINFORM_MENU_SECURITY");
            menuItemUsers.Text = ResourceUtils.GetString("FRM_MAINFORM_MENU_USERSECURITY");
            menuItemLicenses.Text = ResourceUtils.GetString("FRM_MAINFORM_MENU_LICENSES");
            
            menuItemAdvanced.Text = ResourceUtils.GetString("FRM_MAINFORM_MENU_ADVANCED");
            menuItemConfig.Text = ResourceUtils.GetString("FRM_MAINFORM_MENU_CONFIG");
            menuItemSysParams.Text = ResourceUtils.GetString("FRM_MAINFORM_MENU_SYSPARAMS");
            
        }

        /// <summary>
        /// Called during construction and after every tree selection, because the admin check and
        /// the Debug item both depend on the installation behind the currently selected node.
        /// </summary>
        private void SetVisibleOptions()
        {
            // The product type is parsed from its name in settings; Enum.Parse throws when that
            // name is not a ProductTypeEnum member.
            bool bComponentInstalled = ProductInformation.AlbeNixComponentInstalled((ProductTypeEnum)Enum.Parse(typeof(ProductTypeEnum), Settings.Default.ProductTypeName), AlbeNixComponentEnum.Admin);
            // Show Support menu item, only if product is supported
            menuItemSep1.Visible = bComponentInstalled;
            menuItemSupport.Visible = bComponentInstalled;

            // Admin rights need a selected node that resolves to a connected installation whose
            // user is an administrator. During construction the tree is still empty, so
            // Installation is null and every admin-only item starts hidden.
            bool admin = false;
            if ((this.Installation != null) && (this.Installation.Connected))
                if (this.Installation.User.IsAdministrator)
                    admin = true;
            menuItemSecurity.Visible = admin;
            menuItemAdvanced.Visible = admin;
            // Licenses is only disabled rather than hidden, but its parent Security menu is hidden
            // in the same case, so the item can be reached only when it is enabled.
            menuItemLicenses.Enabled = admin;
            menuItemImport.Visible = admin;
            menuItemExport.Visible = admin;
            menuItemFileSep1.Visible = admin;
            // The && chain is evaluated left to right, so GetSystemParameter for SYS_V9_TEST runs
            // only once admin is true, and admin is true only when Installation is not null.
            menuItemDebug.Visible = (bComponentInstalled && admin && Installation.GetSystemParameter("SYS_V9_TEST", false));
        }
        #endregion

        #region ************************************************ NODE/COMPONENT CREATION ************************************************
        /// <summary>
        /// Adds the root node with image 0, expanded. Below it go the installation nodes of every
        /// computer registered locally for the product type. The root is then selected, which
        /// through tvMain_SelectedItemChanged shows the main taskpad, since the root's Tag is null.
        /// </summary>
        private void CreateNodes(ConnectionOptionsEnum options)
        {
            Node node = new Node(ResourceUtils.GetString("FRM_MAINFORM_ROOTNODE_CAPTION"), 0);
            node.Expanded = true;

            tvMain.Items.Add(node);

            // Only the configuration pipe name is passed; the other three pipe names are null.
            foreach (IAlbeNixEmailComputer c in AlbeNixEmailComputer.GetLocalComputerRegistrations((ProductTypeEnum)Enum.Parse(typeof(ProductTypeEnum), Settings.Default.ProductTypeName), node, new AlbeNixEmailPipeNames(Settings.Default.ConfigurationPipeName, null, null, null), Program.log))
            {
                Program.log.InfoFormat("Creating computer node '{0}'", c.Name);
                // The caller's connection options apply only to the local computer. Remote
                // registrations always get None, so they connect only when their installation's
                // own AutoConnect flag is set.
                CreateNode(c, node, (c.IsLocal ? options : ConnectionOptionsEnum.None));
            }
            
            tvMain.SelectedItem = node;
        }

        /// <summary>
        /// Adds one node per installation of computer c directly under rn and returns rn, not the
        /// new nodes. Each node's Tag holds the AlbeNixEmailInstallation built for it, which the
        /// Installation property, the menu handlers and DoTreeviewSelection later read back.
        /// </summary>
        public Node CreateNode(IAlbeNixEmailComputer c, Node rn, ConnectionOptionsEnum options)
        {
            try
            {
                // One progress form covers the service start and every auto-connect of this
                // computer; using disposes it when the loop ends or throws.
                using (ProgressForm pf = new ProgressForm(ResourceUtils.GetString("PP_COMPUTERPAD_TASKPAD_LOGON_WAITFORSTART"), false))
                {
                    // On a non-cluster machine the local data manager service is started if it is
                    // not running, waiting up to one minute (TimeSpan 0,1,0). Remote computers and
                    // cluster installs are left as they are.
                    if ((!RegistryAccess.GetLMValue((ProductTypeEnum)Enum.Parse(typeof(ProductTypeEnum), Settings.Default.ProductTypeName), "IsCluster", false)) && (c.IsLocal) && (!ServiceUtils.ServiceIsStarted(c, Settings.Default.DataManagerServiceName)))
                        ServiceUtils.StartService(c, Settings.Default.DataManagerServiceName, new TimeSpan(0, 1, 0));

                    Node n;
                    IAlbeNixEmailInstallation installation;
                    foreach (IInstallation ii in c.Installations)
                    {
                        Program.log.InfoFormat("Creating installation node '{0}'", ii.Name);
                        n = new Node();
                        installation=new AlbeNixEmailInstallation(ii, n, c.AdministratorPermissions);
                        // Local installations are labelled with the installation name; remote ones
                        // are labelled with the computer's display name. Image index 1 marks
                        // installation nodes.
                        n.Text = (c.IsLocal ? installation.Name : c.DisplayName);
                        n.ImageIndex = 1;
                        // With mnemonics off, an ampersand in a name is shown literally instead of
                        // becoming an access key.
                        n.UseMnemonic = false;
                        n.Tag = installation;
                        rn.Items.Add(n);

                        // Connects as the current Windows account with an empty password when the
                        // installation is set to auto-connect, or when the caller asked for
                        // AutoLogin for this computer.
                        if ((installation.AutoConnect) || (options == ConnectionOptionsEnum.AutoLogin))
                        {
                            Program.log.InfoFormat("Auto-connecting to installation '{0}'", c.Name);
                            try
                            {
                                installation.Connect(pf, new Credentials(CredentialsTypeEnum.Windows, WindowsIdentity.GetCurrent().Name, ""), options);
                            }
                            catch (Exception ex)
                            {
                                // A failed auto-connect leaves this installation disconnected
                                // and the other installations still get their nodes.
                                Program.log.Error("Failed to connect", ex);
                                installation.Disconnect();
                                MessageBox.Show(pf, ResourceUtils.GetString("PP_COMPUTERPAD_TASKPAD_LOGON_ERR_LOGONFAILED", installation.Name, ex.Message), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                        }
                    }
                }
            }
            catch (ComponentLoadException ex)
            {
                // Connect failures are handled inside the loop, so these catches only see errors
                // from the service start, the installation list or the building of an
                // installation; load and permission errors go back to the constructor, which names
                // the installation.
                Program.log.Error("Component load error", ex);
                throw ex;
            }
            catch (PermissionException perm)
            {
                Program.log.Error("Permissions error", perm);
                throw perm;
            }
            catch (Exception ex)
            {
                Program.log.Error("Failed to connect", ex);
                // Anything else becomes a ConnectionFailedException without a computer; the
                // constructor reports it under the name localhost.
                throw new ConnectionFailedException(null, ex.Message);
            }

            return rn;
        }
        #endregion

        #region ************************************************ BACKGROUND UPDATE HANDLERS ************************************************
		// called by framework when object status has been updated
		private void StatusBarUpdate(Object sender, StatusBarUpdateEventArgs e) {
			// Forwards directly to DoStatusbarUpdate, which caps the progress at 100 and pumps
			// messages so the change shows at once.
			this.DoStatusbarUpdate(e);
		}
		
		// called when user selects an object from the tree view
		private void tvMain_SelectedItemChanged(object sender, System.EventArgs e)
		{
			if (this.tvMain.SelectedItem != null)
				// new target needed
				this.DoTreeviewSelection(this.tvMain.SelectedItem);
            // Runs after DoTreeviewSelection, which also calls it, and also on its own when the
            // selection has become null.
            SetVisibleOptions();
		}
        /// <summary>
        /// A right-click first selects the node under the pointer, so that node's pane is built and
        /// refills contextMenuPopup before the menu opens at the pointer position.
        /// </summary>
        private void tvMain_MouseUp(object sender, MouseEventArgs e)
        {
            System.Drawing.Point pt;
            Xceed.SmartUI.Controls.TreeView.Node t;

            try
            {
                if (e.Button != System.Windows.Forms.MouseButtons.Right)
                    return;

                pt = new System.Drawing.Point(e.X, e.Y);
                // GetItemAtPoint returns null over empty space, and then no menu opens; every item
                // in this tree is created as a Node.
                t = (Xceed.SmartUI.Controls.TreeView.Node)this.tvMain.GetItemAtPoint(pt);
                if (t != null)
                {
                    tvMain.SelectedItem = t;
                    ShowContextMenu(pt);
                }
            }
            catch (Exception exception)
            {
                frmException f = new frmException(exception);
                f.ShowDialog();
            }
        }       
        /// <summary>
        /// The Apps key has no pointer position, so the context menu opens at the bottom-left
        /// corner of the selected node's bounds.
        /// </summary>
        private void tvMain_KeyUp(object sender, KeyEventArgs e)
        {
            Point pt;
            try
            {
                if ((e.KeyCode == System.Windows.Forms.Keys.Apps) && (tvMain.SelectedItem != null))
                {
                    pt = new Point(tvMain.SelectedItem.Bounds.Left, tvMain.SelectedItem.Bounds.Bottom);
                    ShowContextMenu(pt);
                }
            }
            catch (Exception exception)
            {
                frmException f = new frmException(exception);
                f.ShowDialog();
            }
        }      
		// called when user double-clicks an object in the tree view - this is used for expanding/collapsing nodes
        private void tvMain_ItemDoubleClick(object sender, SmartItemEventArgs e)
        {
            // Only nodes with children toggle between expanded and collapsed; a double-click on a
            // leaf does nothing.
            if ((e.Item is Node) && ((e.Item as Node).Items.Count > 0))
                (e.Item as Node).Expanded = !(e.Item as Node).Expanded;
        }
        #endregion

        #region ************************************************ MENU CLICK HANDLERS ************************************************
        /// <summary>
        /// Like the other menu handlers, this one works on the installation behind the selected
        /// node and returns without a message when there is none. Any failure goes to the exception
        /// dialog.
        /// </summary>
        private void menuItemUsers_Click(object sender, SmartItemClickEventArgs e)
        {
            try
            {
                if (this.Installation == null)
                    return;
                Installation.ShowUserSecurityDialog(this);

            }
            catch (Exception exception)
            {
                frmException f = new frmException(exception);
                f.ShowDialog();
            }
        }

        /// <summary>
        /// Only a Reload answer from the licensing dialog causes work. The remote objects are
        /// refreshed, the installation is disconnected and then reconnected with its stored
        /// credentials and no options, each step under its own progress form.
        /// </summary>
        private void menuItemLicenses_Click(object sender, SmartItemClickEventArgs e)
        {
            try
            {
                if (this.Installation == null)
                    return;
                if (Installation.ShowLicensingDialog(this) != ReloadInstallationEnum.Reload)
                    return;

                using (ProgressForm pf = new ProgressForm(this, ResourceUtils.GetString("PROGRESSFORM_TITLEDESC"), false))
                {
                    Installation.RefreshRemoteObjects();
                }

                Installation.Disconnect();

                using (ProgressForm pf = new ProgressForm(this, ResourceUtils.GetString("PP_COMPUTERPAD_TASKPAD_LOGON_WAITFORSTART"), false))
                {
                    Installation.Connect(pf, Installation.Credentials, ConnectionOptionsEnum.None);
                }
            }
            catch (Exception exception)
            {
                frmException f = new frmException(exception);
                f.ShowDialog();
            }
        }

        private void menuItemConfig_Click(object sender, SmartItemClickEventArgs e)
        {
            try
            {
                if (this.Installation == null)
                    return;
                // The configuration dialog runs modally on the resolved installation, with this
                // form as owner.
                Installation.ShowConfigurationDialog(this);

            }
            catch (Exception exception)
            {
                frmException f = new frmException(exception);
                f.ShowDialog();
            }
        }
        private void menuItemSysParams_Click(object sender, SmartItemClickEventArgs e)
        {
            try
            {
                if (this.Installation == null)
                    return;
                // The system parameters dialog runs modally on the resolved installation, with
                // this form as owner.
                Installation.ShowSystemParametersDialog(this);
            }
            catch (Exception exception)
            {
                frmException f = new frmException(exception);
                f.ShowDialog();
            }
        }

        private void menuItemAbout_Click(object sender, SmartItemClickEventArgs e)
        {
            try
            {
                // The about form is shown modally over this form and disposed by using.
                using (frmAbout frm = new frmAbout())
                    frm.ShowDialog(this);

            }
            catch (Exception exception)
            {
                frmException f = new frmException(exception);
                f.ShowDialog();
            }
        }

        private void menuItemContents_Click(object sender, SmartItemClickEventArgs e)
        {
            try
            {
                // Picks a quick-tips page from the license application type; for example
                // AlbeNix46S opens PPSQuickTips.htm. Each listed case returns, so with no
                // installation or an unlisted type the code falls through to the help index.
                if (this.Installation != null)
                    switch (Installation.License.Application)
                    {
                        case LicenseApplicationTypeEnum.AlbeNix40:
                        case LicenseApplicationTypeEnum.AlbeNix45:
                        case LicenseApplicationTypeEnum.AlbeNix461:
                            HelpUtils.ShowHelp(this, "PPDQuickTips.htm");
                            return;

                        case LicenseApplicationTypeEnum.AlbeNix46S:
                            HelpUtils.ShowHelp(this, "PPSQuickTips.htm");
                            return;

                        case LicenseApplicationTypeEnum.AlbeNix6Live:
                        case LicenseApplicationTypeEnum.AlbeNix6Plus:
                        case LicenseApplicationTypeEnum.AlbeNix6PlusM:
                            HelpUtils.ShowHelp(this, "PPTQuickTips.htm");
                            return;

                        case LicenseApplicationTypeEnum.AlbeNix46M:
                            HelpUtils.ShowHelp(this, "PPMQuickTips.htm");
                            return;

                    }
                HelpUtils.ShowHelpIndex(this);
            }
            catch (Exception exception)
            {
                frmException f = new frmException(exception);
                f.ShowDialog();
            }
        }
        private void menuItemExit_Click(object sender, SmartItemClickEventArgs e)
        {
            // Close raises Closing, where every installation node is disconnected.
            Close();
        }
        private void menuItemSupport_Click(object sender, SmartItemClickEventArgs e)
        {
            try
            {
                // The support form is shown modally over this form and disposed by using.
                using (frmSupport frm = new frmSupport())
                    frm.ShowDialog(this);
            }
            catch (Exception exception)
            {
                frmException f = new frmException(exception);
                f.ShowDialog();
            }
        }

        /// <summary>
        /// Finds the installation whether the selected node is an installation, a component or a
        /// folder, and opens the debug dialog for it; any other Tag opens nothing.
        /// </summary>
        private void menuItemDebug_Click(object sender, SmartItemClickEventArgs e)
        {
            try
            {
                if (tvMain.SelectedItem.Tag != null)
                {
                    IAlbeNixEmailInstallation AlbeNixInstallation = null;
                    if (tvMain.SelectedItem.Tag is IAlbeNixEmailInstallation)
                        AlbeNixInstallation = (IAlbeNixEmailInstallation)tvMain.SelectedItem.Tag;
                    else if (tvMain.SelectedItem.Tag is IAlbeNixEmailComponent)
                        AlbeNixInstallation = (tvMain.SelectedItem.Tag as IAlbeNixEmailComponent).Installation;
                    else if (tvMain.SelectedItem.Tag is IAlbeNixEmailFolder)
                        AlbeNixInstallation = (tvMain.SelectedItem.Tag as IAlbeNixEmailFolder).Component.Installation;
                    if (AlbeNixInstallation != null)
                    {
                        using (frmDebug frm = new frmDebug(AlbeNixInstallation))
                        {
                            // Settings are loaded under a wait cursor before the dialog is shown
                            // modally.
                            using (SleepCursor sc = new SleepCursor(this))
                                frm.LoadSettings();
                            
                            frm.ShowDialog(this);
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                frmException f = new frmException(exception);
                f.ShowDialog();
            }
        }
        /// <summary>
        /// Imports a configuration file into the selected node's installation. This happens only
        /// after Yes to the edition-dependent warning; No and Cancel both stop it.
        /// </summary>
        private void menuItemImport_Click(object sender, SmartItemClickEventArgs e)
        {
            if (tvMain.SelectedItem.Tag != null)
            {
                IAlbeNixEmailInstallation AlbeNixInstallation = null;
                if (tvMain.SelectedItem.Tag is IAlbeNixEmailInstallation)
                    AlbeNixInstallation = (IAlbeNixEmailInstallation)tvMain.SelectedItem.Tag;
                else if (tvMain.SelectedItem.Tag is IAlbeNixEmailComponent)
                    AlbeNixInstallation = (tvMain.SelectedItem.Tag as IAlbeNixEmailComponent).Installation;
                else if (tvMain.SelectedItem.Tag is IAlbeNixEmailFolder)
                    AlbeNixInstallation = (tvMain.SelectedItem.Tag as IAlbeNixEmailFolder).Component.Installation;
                if (AlbeNixInstallation != null)
                {
                    // The editions AlbeNix, PolicyArchive and PolicyDiscovery get the EX2K7
                    // wording of the confirmation; every other edition gets the plain wording.
                    string sMessage = AlbeNixInstallation.AlbeNixEdition == AlbeNixEditionEnum.AlbeNix || AlbeNixInstallation.AlbeNixEdition == AlbeNixEditionEnum.PolicyArchive || AlbeNixInstallation.AlbeNixEdition == AlbeNixEditionEnum.PolicyDiscovery ? ResourceUtils.GetString("ALBENIXCONFIG_IMPORTEXPORT_IMPORT_CONFIRMATION_EX2K7") : ResourceUtils.GetString("ALBENIXCONFIG_IMPORTEXPORT_IMPORT_CONFIRMATION");
                    if (MessageBox.Show(this.FindForm(), sMessage, ResourceUtils.GetString("MSGBOX_CONFIRM_CAPTION"), MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning) == DialogResult.Yes)
                    {
                        using (OpenFileDialog fd = new OpenFileDialog())
                        {
                            fd.CheckPathExists = true;
                            fd.Filter = ResourceUtils.GetString("ALBENIXCONFIG_IMPORTEXPORT_FILTER");
                            fd.Multiselect = false;
                            fd.ShowReadOnly = false;
                            fd.Title = ResourceUtils.GetString("ALBENIXCONFIG_IMPORTEXPORT_TITLE");
                            if (fd.ShowDialog(FindForm()) == DialogResult.OK)
                            {
                                // The selection moves to the root node before the installation is
                                // disconnected, so the tree no longer points at a node of the
                                // installation being replaced.
                                tvMain.Items[0].Select();

                                AlbeNixInstallation.Disconnect();

                                // DoEvents lets the window handle pending messages from the
                                // selection change and disconnect before the import holds the UI
                                // thread.
                                Application.DoEvents();
                                try
                                {
                                    using (ProgressForm pf = new ProgressForm(this.FindForm(), ResourceUtils.GetString("PROGRESSFORM_DEFAULT_IMPORTING"), false))
                                        AlbeNixInstallation.Import(fd.FileName);
                                }
                                catch (Exception ex)
                                {
                                    MessageBox.Show(this.FindForm(), ResourceUtils.GetString("ALBENIXCONFIG_IMPORTEXPORT_FAILEDTOIMPORT", ex.Message), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                                }
                                // Reconnects with the stored credentials whether or not the import
                                // succeeded; a failed import only shows an error message.
                                using (ProgressForm pf = new ProgressForm(this, ResourceUtils.GetString("PP_COMPUTERPAD_TASKPAD_LOGON_WAITFORSTART"), false))
                                {
                                    AlbeNixInstallation.Connect(pf, AlbeNixInstallation.Credentials, ConnectionOptionsEnum.None);
                                }
                            }
                            fd.Dispose();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Writes the selected installation's configuration to a file after the same
        /// edition-dependent confirmation. Unlike import, the installation stays connected the
        /// whole time.
        /// </summary>
        private void menuItemExport_Click(object sender, SmartItemClickEventArgs e)
        {
            if (tvMain.SelectedItem.Tag != null)
            {
                IAlbeNixEmailInstallation AlbeNixInstallation = null;
                if (tvMain.SelectedItem.Tag is IAlbeNixEmailInstallation)
                    AlbeNixInstallation = (IAlbeNixEmailInstallation)tvMain.SelectedItem.Tag;
                else if (tvMain.SelectedItem.Tag is IAlbeNixEmailComponent)
                    AlbeNixInstallation = (tvMain.SelectedItem.Tag as IAlbeNixEmailComponent).Installation;
                else if (tvMain.SelectedItem.Tag is IAlbeNixEmailFolder)
                    AlbeNixInstallation = (tvMain.SelectedItem.Tag as IAlbeNixEmailFolder).Component.Installation;
                if (AlbeNixInstallation != null)
                {
                    string sMessage = AlbeNixInstallation.AlbeNixEdition == AlbeNixEditionEnum.AlbeNix || AlbeNixInstallation.AlbeNixEdition == AlbeNixEditionEnum.PolicyArchive || AlbeNixInstallation.AlbeNixEdition == AlbeNixEditionEnum.PolicyDiscovery ? ResourceUtils.GetString("ALBENIXCONFIG_IMPORTEXPORT_EXPORT_CONFIRMATION_EX2K7") : ResourceUtils.GetString("ALBENIXCONFIG_IMPORTEXPORT_EXPORT_CONFIRMATION");
                    if (MessageBox.Show(this.FindForm(), sMessage, ResourceUtils.GetString("MSGBOX_CONFIRM_CAPTION"), MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning) == DialogResult.Yes)
                    {
                        using (SaveFileDialog fd = new SaveFileDialog())
                        {
                            fd.CheckPathExists = true;
                            // The suggested file name is a resource format filled with the
                            // installation name, and OverwritePrompt asks before an existing file
                            // is replaced.
                            fd.FileName = ResourceUtils.GetString("ALBENIXCONFIG_IMPORTEXPORT_FILENAME", AlbeNixInstallation.Name);
                            fd.Filter = ResourceUtils.GetString("ALBENIXCONFIG_IMPORTEXPORT_FILTER");
                            fd.OverwritePrompt = true;
                            fd.Title = ResourceUtils.GetString("ALBENIXCONFIG_IMPORTEXPORT_TITLE");
                            if (fd.ShowDialog(this.FindForm()) == DialogResult.OK)
                            {
                                try
                                {
                                    using (ProgressForm pf = new ProgressForm(this.FindForm(), ResourceUtils.GetString("PROGRESSFORM_DEFAULT_EXPORTING"), false))
                                        AlbeNixInstallation.Export(fd.FileName);
                                }
                                catch (Exception ex)
                                {
                                    MessageBox.Show(this.FindForm(), ResourceUtils.GetString("ALBENIXCONFIG_IMPORTEXPORT_FAILEDTOEXPORT", ex.Message), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                                }
                            }
                        }
                    }
                }
            }
        }
        #endregion

        #region ************************************************ PRIVATE HELPER METHODS ************************************************
        /// <summary>
        /// The computer of the selected node's installation, or null when no installation can be
        /// found from the selection.
        /// </summary>
        private IAlbeNixEmailComputer Computer
        {
            get
            {
                if (this.Installation != null)
                    return Installation.AlbeNixComputer;
                return null;
            }
        }

        /// <summary>
        /// Finds the installation from the selected node's Tag: directly for an installation node,
        /// through the Installation member for components and folders. Returns null with no
        /// selection or with any other Tag, such as the root's null Tag.
        /// </summary>
        private IAlbeNixEmailInstallation Installation
        {
            get
            {
                IAlbeNixEmailInstallation installation = null;
                if (tvMain.SelectedItem == null)
                    installation = null;
                else if (tvMain.SelectedItem.Tag is IAlbeNixEmailInstallation)
                    installation = (IAlbeNixEmailInstallation)tvMain.SelectedItem.Tag;
                else if (tvMain.SelectedItem.Tag is IAlbeNixEmailComponent)
                    installation = (tvMain.SelectedItem.Tag as IAlbeNixEmailComponent).Installation;
                else if (tvMain.SelectedItem.Tag is IAlbeNixEmailFolder)
                    installation = (IAlbeNixEmailInstallation)(tvMain.SelectedItem.Tag as IAlbeNixEmailFolder).Installation;
                return installation;
            }
        }

        /// <summary>
        /// Keeps the top panel exactly as tall as the menu bar each time the form is resized.
        /// </summary>
        private void frmMain_SizeChanged(object sender, System.EventArgs e)
        {
            this.panelMenuBar.Height = this.smartMenuBar1.Height;
        }

        /// <summary>
        /// Draws a one-pixel line along the logo's bottom edge in the colour that
        /// DrawingUtils.GetColor reports for the menu bar at point (1, height - 1), so the logo
        /// lines up with the menu bar's lower edge.
        /// </summary>
        private void picLogo_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            // Black means "not sampled yet", so the colour is read on the first paint and cached
            // in LogoLineColor; if the read colour is itself black, it is read again on each
            // paint.
            if (LogoLineColor == Color.Black)
                LogoLineColor = DrawingUtils.GetColor(this.smartMenuBar1, new Point(1, this.smartMenuBar1.Size.Height - 1));
            e.Graphics.DrawLine(new Pen(LogoLineColor, 1), 0, picLogo.Height - 1, picLogo.Width, picLogo.Height - 1);
        }

        private Color LogoLineColor = Color.Black;

        private void picLogo_Click(object sender, System.EventArgs e)
        {
            try
            {
                System.Diagnostics.Process.Start("iexplore.exe", "http://www.quarito.com");
            }
            catch
            {
            }
        }

        /// <summary>
        /// Lets other code show or hide the Security and Advanced menus; the next SetVisibleOptions
        /// call sets both again from the admin check.
        /// </summary>
        public void UpdateMenuBar(bool ShowMenuItems)
        {
            this.menuItemSecurity.Visible = ShowMenuItems;
            this.menuItemAdvanced.Visible = ShowMenuItems;
        }

        #region ************************************************ CONTEXT MENU ************************************************
        /// <summary>
        /// Opens the tree's context menu at pt, given in tree coordinates. The hidden host bar is
        /// parented to the tree, reset to zero size, moved to pt, and its popup is opened there.
        /// </summary>
        private void ShowContextMenu(Point pt)
        {
            try
            {
                // Nothing opens when the current pane put no items into the popup.
                if (contextMenuPopup.Items.Count > 0)
                {
                    //parent the context menu to the treeview
                    contextMenuNew.Parent = tvMain;

                    //reset the context menu size and position
                    contextMenuNew.Left = 0;
                    contextMenuNew.Top = 0;
                    contextMenuNew.Width = 0;
                    contextMenuNew.Height = 0;
                    contextMenuPopup.FitHeightToLayout = false;
                    contextMenuPopup.FitWidthToLayout = false;
                    contextMenuPopup.Visible = false;

                    //position the context menu
                    contextMenuNew.Left = pt.X;
                    contextMenuNew.Top = pt.Y;

                    // The loop only checks that at least one item is visible; OpenDropDown runs at
                    // most once because break ends the loop.
                    foreach (SmartItem item in contextMenuPopup.Items)
                    {
                        if (item.Visible)
                        {
                            //open the context menu
                            contextMenuPopup.OpenDropDown();
                            break;
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                frmException f = new frmException(exception);
                f.ShowDialog();
            }
        }
        #endregion

        #region ************************************************ OTHER METHODS ************************************************
        /// <summary>
        /// Shows the action text and item count and sets the progress bar, capping higher values;
        /// for example a progress of 130 is shown as 100.
        /// </summary>
        private void DoStatusbarUpdate(StatusBarUpdateEventArgs e)
        {
            this.sbMessage.Text = e.Action;
            this.sbItemCount.Text = e.ItemCount;
            this.sbProgress.Value = (e.Progress > 100 ? 100 : e.Progress);
            // DoEvents repaints at once, so updates raised during long work on the UI thread can
            // be seen while that work runs.
            Application.DoEvents();
        }

        /// <summary>
        /// Clears the status bar, then picks a pane by the node's Tag type: the main taskpad for
        /// the untagged root, new computer or installation taskpads, or the pane that a component
        /// or folder supplies.
        /// </summary>
        private void DoTreeviewSelection(SmartItem si)
        {
            DoStatusbarUpdate(new StatusBarUpdateEventArgs("", "", 0));

            if (si.Tag == null)
            {
                SwitchTaskView(new ucMainTaskpad(tvMain), null);
            }
            else if (si.Tag is IAlbeNixEmailComputer)
            {
                SwitchTaskView(new ucComputerTaskpad((IAlbeNixEmailComputer)si.Tag, StatusbarEventHandler), null);
            }
            else if (si.Tag is IAlbeNixEmailInstallation) 
            {
                SwitchTaskView(new ucInstallationTaskpad((IAlbeNixEmailInstallation)si.Tag, StatusbarEventHandler), null);
            }
            else if (si.Tag is IAlbeNixEmailComponent)
            {
                // A component passes its parent folder and a folder passes itself, so
                // SwitchTaskView checks permissions against that folder; the other panes pass null
                // and keep the default permission.
                SwitchTaskView((si.Tag as IAlbeNixEmailComponent).GetDefaultTaskpad(StatusbarEventHandler, (IAlbeNixEmailComponent)si.Tag), (si.Tag as IAlbeNixEmailComponent).ParentFolder);
            }
            else if (si.Tag is IAlbeNixEmailFolder)
            {
                SwitchTaskView((si.Tag as IAlbeNixEmailFolder).Component.GetDefaultTasklist(StatusbarEventHandler, (IAlbeNixEmailFolder)si.Tag), (IAlbeNixEmailFolder)si.Tag);           
            }
            // Menu visibility follows the new selection, because the admin check reads the
            // installation behind it.
            SetVisibleOptions();
        }
        #endregion

        #region ************************************************ TASKPAD/TASKLIST SWITCHER ************************************************
        /// <summary>
        /// Puts newTaskview into panelClient in place of the current pane, after the current
        /// tasklist agrees to be left and the folder permission allows viewing.
        /// </summary>
        private void SwitchTaskView(Control newTaskview, IAlbeNixEmailFolder folder)
        {
            // Uses up the flag set below: the selection change caused by going back to _lastNode
            // must not validate again or build another pane.
            if (this._skipTaskSwitch)
            {
                this._skipTaskSwitch = false;
                return;
            }

            this.Cursor = Cursors.WaitCursor;
            try
            {
                // A tasklist can refuse to be left. When ValidateInformation(true) fails, the
                // selection goes back to _lastNode, the flag stops the switch that follows, and
                // the prepared newTaskview is never added.
                if (this._lastNode != null)
                {
                    if (this.panelClient.Controls.Count > 0)
                    {
                        if (this.panelClient.Controls[0] is ucBaseTasklist)
                            if (!(this.panelClient.Controls[0] as ucBaseTasklist).ValidateInformation(true))
                            {
                                this._skipTaskSwitch = true;
                                tvMain.SelectedItem = _lastNode;
                                return;
                            }
                    }
                }

                // Stored only after validation has passed, so a refused switch keeps the old node
                // as the return target.
                this._lastNode = (Node)tvMain.SelectedItem;

                // This default permission object is used as is for panes without a folder. For a
                // folder, monitoring folders read the user's monitoring permissions and all others
                // read admin permissions by user id without any cache, each through the
                // configuration pipe.
                ISimpleAdminPermission p = new QuariTo.AlbeNix.Email.Data.Common.TableAdminPermission.SimpleAdminPermission(true);

                if (folder != null)
                {
                    if (folder is IAlbeNixEmailMonitoringFolder)
                    {
                        using (QuariTo.AlbeNix.Email.Data.Common.TableMonitoringFolderPermissions t = new QuariTo.AlbeNix.Email.Data.Common.TableMonitoringFolderPermissions(folder.Installation, (folder.Installation as IAlbeNixEmailInstallation).AlbeNixComputer.Pipes.Configuration))
                            p = t.GetMonitoringPermissionsByFolderIDAndUser(folder.Id, (folder.Installation as IAlbeNixEmailInstallation).User, true);
                    }
                    else
                    {
                        using (QuariTo.AlbeNix.Email.Data.Common.TableAdminPermission t = new QuariTo.AlbeNix.Email.Data.Common.TableAdminPermission(folder.Installation, (folder.Installation as IAlbeNixEmailInstallation).AlbeNixComputer.Pipes.Configuration))
                            p = t.GetAdminPermissionsByFolderIDAndAdminUserId(folder.Id, (folder.Installation as IAlbeNixEmailInstallation).User.Id, AdminPermissionOptionsEnum.DoNotUseAnyCache);
                    }
                }
                // Without View permission the prepared pane is replaced by a new ucForbidden pane.
                if (!p.View)
                    newTaskview = new ucForbidden();
                // Taskpads and tasklists are set up the same way before they are shown:
                // permissions, LeftControl and folder first, then the content is cleared, security
                // applied and the shared context popup refilled.
                if (newTaskview is ucBaseTaskpad)
                {
                    (newTaskview as ucBaseTaskpad).Permissions = p;
                    (newTaskview as ucBaseTaskpad).LeftControl = false;
                    (newTaskview as ucBaseTaskpad).Folder = folder;
                    (newTaskview as ucBaseTaskpad).ClearInformation();
                    (newTaskview as ucBaseTaskpad).UpdateSecurity();
                    (newTaskview as ucBaseTaskpad).UpdateContextMenu(contextMenuPopup);
                }
                else if (newTaskview is ucBaseTasklist)
                {
                    (newTaskview as ucBaseTasklist).Permissions = p;
                    (newTaskview as ucBaseTasklist).LeftControl = false;
                    (newTaskview as ucBaseTasklist).Folder = folder;
                    (newTaskview as ucBaseTasklist).ClearInformation();
                    (newTaskview as ucBaseTasklist).UpdateSecurity();
                    (newTaskview as ucBaseTasklist).UpdateContextMenu(contextMenuPopup);
                }
                // The new pane is added first, so panelClient is never empty. The loop below then
                // removes the older panes from the front until only the new pane remains.
                newTaskview.Dock = DockStyle.Fill;
                panelClient.Controls.Add(newTaskview);

                // Each older taskpad or tasklist is told it is leaving and marked LeftControl
                // before it is removed.
                while (panelClient.Controls.Count > 1)
                {
                    if (panelClient.Controls[0] is ucBaseTaskpad)
                    {
                        (panelClient.Controls[0] as ucBaseTaskpad).Leaving();
                        (panelClient.Controls[0] as ucBaseTaskpad).LeftControl = true;
                    }
                    else if (panelClient.Controls[0] is ucBaseTasklist)
                    {
                        (panelClient.Controls[0] as ucBaseTasklist).Leaving();
                        (panelClient.Controls[0] as ucBaseTasklist).LeftControl = true;
                    }
                    Control oldTaskview = panelClient.Controls[0];
                    panelClient.Controls.RemoveAt(0);
                    // The console's own panes are made anew on each selection and released here.
                    // A component keeps its task view and returns it again, so that one stays.
                    if (oldTaskview is ucMainTaskpad || oldTaskview is ucComputerTaskpad || oldTaskview is ucInstallationTaskpad || oldTaskview is ucForbidden)
                        oldTaskview.Dispose();
                }

                // The toolbar is cleared and refilled by the new pane between SuspendUpdate and
                // ResumeUpdate, so it is rebuilt in one go; a pane of another type leaves it
                // empty.
                this.tbMain.SuspendUpdate();
                this.tbMain.Items.Clear();
                if (newTaskview is ucBaseTaskpad)
                    (newTaskview as ucBaseTaskpad).UpdateToolbar(this.tbMain);
                else if (newTaskview is ucBaseTasklist)
                    (newTaskview as ucBaseTasklist).UpdateToolbar(this.tbMain);
                this.tbMain.ResumeUpdate();
                this.tbMain.Refresh();

                // DoEvents lets the new pane and toolbar paint before UpdateInformation loads the
                // content.
                Application.DoEvents();

                if (newTaskview is ucBaseTaskpad)
                    (newTaskview as ucBaseTaskpad).UpdateInformation();
                else if (newTaskview is ucBaseTasklist)
                    (newTaskview as ucBaseTasklist).UpdateInformation();
            }
            finally
            {
                // The finally resets the cursor on every exit, including the early return after a
                // refused switch.
                this.Cursor = Cursors.Default;
            }
        }
        #endregion

        /// <summary>
        /// On closing, disconnects the installation behind each child of tvMain.Items[0], the root
        /// node that CreateNodes adds first.
        /// </summary>
        private void frmMain_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            foreach (Node n in tvMain.Items[0].Items)
            {
                (n.Tag as IAlbeNixEmailInstallation).Disconnect();
            }
        }

        /// <summary>
        /// Designer layout. The top panel holds the menu bar with the logo docked to its right, and
        /// the hidden context menu bar, toolbar and status bar follow. The tree sits in the left
        /// panel, then a splitter, and panelClient sits inside a coloured parent with one-pixel
        /// padding, which gives the pane a thin border. It also wires the tree, menu, logo, resize
        /// and closing events.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMain));
            this.smartMenuBar1 = new Xceed.SmartUI.Controls.MenuBar.SmartMenuBar(this.components);
            this.menuItemFile = new Xceed.SmartUI.Controls.MenuBar.MainMenuItem("FILE");
            this.menuItemImport = new Xceed.SmartUI.Controls.MenuBar.MenuItem("menuItemImport");
            this.menuItemExport = new Xceed.SmartUI.Controls.MenuBar.MenuItem("menuItemExport");
            this.menuItemFileSep1 = new Xceed.SmartUI.Controls.MenuBar.SeparatorMenuItem();
            this.menuItemExit = new Xceed.SmartUI.Controls.MenuBar.MenuItem("EXIT");
            this.menuItemSecurity = new Xceed.SmartUI.Controls.MenuBar.MainMenuItem("menuItemSecurity");
            this.menuItemUsers = new Xceed.SmartUI.Controls.MenuBar.MenuItem("menuItemUsers");
            this.menuItemLicenses = new Xceed.SmartUI.Controls.MenuBar.MenuItem("menuItemLicenses");
            this.menuItemAdvanced = new Xceed.SmartUI.Controls.MenuBar.MainMenuItem("menuItemAdvanced");
            this.menuItemConfig = new Xceed.SmartUI.Controls.MenuBar.MenuItem("menuItemConfig");
            this.menuItemSysParams = new Xceed.SmartUI.Controls.MenuBar.MenuItem("menuItemSysParams");
            this.menuItemHelp = new Xceed.SmartUI.Controls.MenuBar.MainMenuItem("HELP");
            this.menuItemContents = new Xceed.SmartUI.Controls.MenuBar.MenuItem("CONTENTS");
            this.menuItemSep1 = new Xceed.SmartUI.Controls.MenuBar.SeparatorMenuItem();
            this.menuItemSupport = new Xceed.SmartUI.Controls.MenuBar.MenuItem("menuItemSupport");
            this.menuItemSep2 = new Xceed.SmartUI.Controls.MenuBar.SeparatorMenuItem();
            this.menuItemAbout = new Xceed.SmartUI.Controls.MenuBar.MenuItem("ABOUT");
            this.mainMenuItem1 = new Xceed.SmartUI.Controls.MenuBar.MainMenuItem("mainMenuItem1");
            this.panelLeft = new System.Windows.Forms.Panel();
            this.tvMain = new Xceed.SmartUI.Controls.TreeView.SmartTreeView(this.components);
            this.imagelistMain = new System.Windows.Forms.ImageList(this.components);
            this.tbMain = new Xceed.SmartUI.Controls.ToolBar.SmartToolBar(this.components);
            this.splitterMain = new System.Windows.Forms.Splitter();
            this.sbMain = new Xceed.SmartUI.Controls.StatusBar.SmartStatusBar(this.components);
            this.sbMessage = new Xceed.SmartUI.Controls.StatusBar.SpringPanel();
            this.sbItemCount = new Xceed.SmartUI.Controls.StatusBar.Panel();
            this.sbProgress = new Xceed.SmartUI.Controls.StatusBar.ProgressPanel();
            this.panelClient = new System.Windows.Forms.Panel();
            this.panelClientParent = new System.Windows.Forms.Panel();
            this.contextMenuNew = new Xceed.SmartUI.Controls.MenuBar.SmartMenuBar(this.components);
            this.contextMenuPopup = new Xceed.SmartUI.Controls.MenuBar.PopupMenuItem("contextmenu");
            this.imagelistLogo = new System.Windows.Forms.ImageList(this.components);
            this.panelMenuBar = new System.Windows.Forms.Panel();
            this.picLogo = new System.Windows.Forms.PictureBox();
            this.panel1 = new Xceed.SmartUI.Controls.StatusBar.Panel();
            this.mainMenuItem2 = new Xceed.SmartUI.Controls.MenuBar.MainMenuItem("mainMenuItem2");
            this.menuItemDebug = new Xceed.SmartUI.Controls.MenuBar.MenuItem("menuItemDebug");
            ((System.ComponentModel.ISupportInitialize)(this.smartMenuBar1)).BeginInit();
            this.panelLeft.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tvMain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbMain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sbMain)).BeginInit();
            this.panelClientParent.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.contextMenuNew)).BeginInit();
            this.panelMenuBar.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picLogo)).BeginInit();
            this.SuspendLayout();
            // 
            // smartMenuBar1
            // 
            this.smartMenuBar1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.smartMenuBar1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.smartMenuBar1.Items.AddRange(new Xceed.SmartUI.SmartItem[] {
            this.menuItemFile,
            this.menuItemSecurity,
            this.menuItemAdvanced,
            this.menuItemHelp});
            this.smartMenuBar1.Location = new System.Drawing.Point(0, 0);
            this.smartMenuBar1.Name = "smartMenuBar1";
            this.smartMenuBar1.Size = new System.Drawing.Size(683, 24);
            this.smartMenuBar1.TabIndex = 0;
            this.smartMenuBar1.Text = "smartMenuBar1";
            this.smartMenuBar1.UIStyle = Xceed.SmartUI.UIStyle.UIStyle.XPTheme;
            // 
            // menuItemFile
            // 
            this.menuItemFile.Items.AddRange(new Xceed.SmartUI.SmartItem[] {
            this.menuItemImport,
            this.menuItemExport,
            this.menuItemFileSep1,
            this.menuItemExit});
            this.menuItemFile.Name = "menuItemFile";
            this.menuItemFile.Text = "FILE";
            // 
            // menuItemImport
            // 
            this.menuItemImport.Image = ((System.Drawing.Image)(resources.GetObject("menuItemImport.Image")));
            this.menuItemImport.Name = "menuItemImport";
            this.menuItemImport.Text = "menuItemImport";
            this.menuItemImport.Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.menuItemImport_Click);
            // 
            // menuItemExport
            // 
            this.menuItemExport.Image = ((System.Drawing.Image)(resources.GetObject("menuItemExport.Image")));
            this.menuItemExport.Name = "menuItemExport";
            this.menuItemExport.Text = "menuItemExport";
            this.menuItemExport.Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.menuItemExport_Click);
            // 
            // menuItemFileSep1
            // 
            this.menuItemFileSep1.Name = "menuItemFileSep1";
            // 
            // menuItemExit
            // 
            this.menuItemExit.Name = "menuItemExit";
            this.menuItemExit.Text = "EXIT";
            this.menuItemExit.Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.menuItemExit_Click);
            // 
            // menuItemSecurity
            // 
            this.menuItemSecurity.Items.AddRange(new Xceed.SmartUI.SmartItem[] {
            this.menuItemUsers,
            this.menuItemLicenses});
            this.menuItemSecurity.Name = "menuItemSecurity";
            this.menuItemSecurity.Text = "menuItemSecurity";
            // 
            // menuItemUsers
            // 
            this.menuItemUsers.Image = ((System.Drawing.Image)(resources.GetObject("menuItemUsers.Image")));
            this.menuItemUsers.Name = "menuItemUsers";
            this.menuItemUsers.Text = "menuItemUsers";
            this.menuItemUsers.Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.menuItemUsers_Click);
            // 
            // menuItemLicenses
            // 
            this.menuItemLicenses.Image = ((System.Drawing.Image)(resources.GetObject("menuItemLicenses.Image")));
            this.menuItemLicenses.Name = "menuItemLicenses";
            this.menuItemLicenses.Text = "menuItemLicenses";
            this.menuItemLicenses.Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.menuItemLicenses_Click);
            // 
            // menuItemAdvanced
            // 
            this.menuItemAdvanced.Items.AddRange(new Xceed.SmartUI.SmartItem[] {
            this.menuItemConfig,
            this.menuItemSysParams});
            this.menuItemAdvanced.Name = "menuItemAdvanced";
            this.menuItemAdvanced.Text = "menuItemAdvanced";
            // 
            // menuItemConfig
            // 
            this.menuItemConfig.Image = ((System.Drawing.Image)(resources.GetObject("menuItemConfig.Image")));
            this.menuItemConfig.Name = "menuItemConfig";
            this.menuItemConfig.Text = "menuItemConfig";
            this.menuItemConfig.Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.menuItemConfig_Click);
            // 
            // menuItemSysParams
            // 
            this.menuItemSysParams.Image = ((System.Drawing.Image)(resources.GetObject("menuItemSysParams.Image")));
            this.menuItemSysParams.Name = "menuItemSysParams";
            this.menuItemSysParams.Text = "menuItemSysParams";
            this.menuItemSysParams.Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.menuItemSysParams_Click);
            // 
            // menuItemHelp
            // 
            this.menuItemHelp.Items.AddRange(new Xceed.SmartUI.SmartItem[] {
            this.menuItemContents,
            this.menuItemSep1,
            this.menuItemSupport,this.menuItemDebug,
            this.menuItemSep2,
            this.menuItemAbout});
            this.menuItemHelp.Name = "menuItemHelp";
            this.menuItemHelp.Text = "HELP";
            // 
            // menuItemContents
            // 
            this.menuItemContents.Image = ((System.Drawing.Image)(resources.GetObject("menuItemContents.Image")));
            this.menuItemContents.Name = "menuItemContents";
            this.menuItemContents.Text = "CONTENTS";
            this.menuItemContents.Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.menuItemContents_Click);
            // 
            // menuItemSep1
            // 
            this.menuItemSep1.Name = "menuItemSep1";
            // 
            // menuItemSupport
            // 
            this.menuItemSupport.Image = ((System.Drawing.Image)(resources.GetObject("menuItemSupport.Image")));
            this.menuItemSupport.Name = "menuItemSupport";
            this.menuItemSupport.Text = "menuItemSupport";
            this.menuItemSupport.Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.menuItemSupport_Click);
            // 
            // menuItemSep2
            // 
            this.menuItemSep2.Name = "menuItemSep2";
            // 
            // menuItemAbout
            // 
            this.menuItemAbout.Image = ((System.Drawing.Image)(resources.GetObject("menuItemAbout.Image")));
            this.menuItemAbout.Name = "menuItemAbout";
            this.menuItemAbout.Text = "ABOUT";
            this.menuItemAbout.Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.menuItemAbout_Click);
            // 
            // mainMenuItem1
            // 
            this.mainMenuItem1.Image = ((System.Drawing.Image)(resources.GetObject("mainMenuItem1.Image")));
            this.mainMenuItem1.Name = "mainMenuItem1";
            this.mainMenuItem1.Text = "mainMenuItem1";
            // 
            // panelLeft
            // 
            this.panelLeft.Controls.Add(this.tvMain);
            this.panelLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelLeft.Location = new System.Drawing.Point(0, 74);
            this.panelLeft.Name = "panelLeft";
            this.panelLeft.Size = new System.Drawing.Size(212, 426);
            this.panelLeft.TabIndex = 1;
            // 
            // tvMain
            // 
            this.tvMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvMain.ItemsImageList = this.imagelistMain;
            this.tvMain.Location = new System.Drawing.Point(0, 0);
            this.tvMain.Name = "tvMain";
            this.tvMain.Size = new System.Drawing.Size(212, 426);
            this.tvMain.TabIndex = 1;
            this.tvMain.Text = "tvMain";
            this.tvMain.MouseUp += new System.Windows.Forms.MouseEventHandler(this.tvMain_MouseUp);
            this.tvMain.SelectedItemChanged += new System.EventHandler(this.tvMain_SelectedItemChanged);
            this.tvMain.KeyUp += new System.Windows.Forms.KeyEventHandler(this.tvMain_KeyUp);
            this.tvMain.ItemDoubleClick += new Xceed.SmartUI.SmartItemEventHandler(this.tvMain_ItemDoubleClick);
            // 
            // imagelistMain
            // 
            this.imagelistMain.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imagelistMain.ImageStream")));
            this.imagelistMain.TransparentColor = System.Drawing.Color.Magenta;
            this.imagelistMain.Images.SetKeyName(0, "");
            this.imagelistMain.Images.SetKeyName(1, "");
            this.imagelistMain.Images.SetKeyName(2, "");
            this.imagelistMain.Images.SetKeyName(3, "");
            this.imagelistMain.Images.SetKeyName(4, "");
            // 
            // tbMain
            // 
            this.tbMain.Location = new System.Drawing.Point(0, 48);
            this.tbMain.Name = "tbMain";
            this.tbMain.Size = new System.Drawing.Size(742, 26);
            this.tbMain.TabIndex = 2;
            this.tbMain.Text = "tbMain";
            // 
            // splitterMain
            // 
            this.splitterMain.Location = new System.Drawing.Point(212, 74);
            this.splitterMain.MinSize = 100;
            this.splitterMain.Name = "splitterMain";
            this.splitterMain.Size = new System.Drawing.Size(2, 426);
            this.splitterMain.TabIndex = 4;
            this.splitterMain.TabStop = false;
            // 
            // sbMain
            // 
            this.sbMain.Items.AddRange(new Xceed.SmartUI.SmartItem[] {
            this.sbMessage,
            this.sbItemCount,
            this.sbProgress});
            this.sbMain.Location = new System.Drawing.Point(0, 500);
            this.sbMain.Name = "sbMain";
            this.sbMain.Size = new System.Drawing.Size(742, 23);
            this.sbMain.TabIndex = 5;
            this.sbMain.Text = "sbMain";
            // 
            // sbMessage
            // 
            this.sbMessage.Name = "sbMessage";
            // 
            // sbItemCount
            // 
            this.sbItemCount.Name = "sbItemCount";
            // 
            // sbProgress
            // 
            this.sbProgress.Name = "sbProgress";
            // 
            // panelClient
            // 
            this.panelClient.BackColor = System.Drawing.SystemColors.Window;
            this.panelClient.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelClient.Location = new System.Drawing.Point(1, 1);
            this.panelClient.Name = "panelClient";
            this.panelClient.Padding = new System.Windows.Forms.Padding(1, 1, 1, 1);
            this.panelClient.Size = new System.Drawing.Size(526, 424);
            this.panelClient.TabIndex = 6;
            // 
            // panelClientParent
            // 
            this.panelClientParent.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(123)))), ((int)(((byte)(158)))), ((int)(((byte)(189)))));
            this.panelClientParent.Controls.Add(this.panelClient);
            this.panelClientParent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelClientParent.Location = new System.Drawing.Point(214, 74);
            this.panelClientParent.Name = "panelClientParent";
            this.panelClientParent.Padding = new System.Windows.Forms.Padding(1, 1, 1, 1);
            this.panelClientParent.Size = new System.Drawing.Size(528, 426);
            this.panelClientParent.TabIndex = 7;
            // 
            // contextMenuNew
            // 
            this.contextMenuNew.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.contextMenuNew.Items.AddRange(new Xceed.SmartUI.SmartItem[] {
            this.contextMenuPopup});
            this.contextMenuNew.Location = new System.Drawing.Point(0, 24);
            this.contextMenuNew.Name = "contextMenuNew";
            this.contextMenuNew.Size = new System.Drawing.Size(742, 24);
            this.contextMenuNew.TabIndex = 8;
            this.contextMenuNew.Text = "contextMenuNew";
            this.contextMenuNew.UIStyle = Xceed.SmartUI.UIStyle.UIStyle.XPTheme;
            // 
            // contextMenuPopup
            // 
            this.contextMenuPopup.Name = "contextMenuPopup";
            this.contextMenuPopup.Text = "contextmenu";
            // 
            // imagelistLogo
            // 
            this.imagelistLogo.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imagelistLogo.ImageStream")));
            this.imagelistLogo.TransparentColor = System.Drawing.Color.Transparent;
            this.imagelistLogo.Images.SetKeyName(0, "");
            // 
            // panelMenuBar
            // 
            this.panelMenuBar.Controls.Add(this.smartMenuBar1);
            this.panelMenuBar.Controls.Add(this.picLogo);
            this.panelMenuBar.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelMenuBar.Location = new System.Drawing.Point(0, 0);
            this.panelMenuBar.Name = "panelMenuBar";
            this.panelMenuBar.Size = new System.Drawing.Size(742, 24);
            this.panelMenuBar.TabIndex = 9;
            // 
            // picLogo
            // 
            this.picLogo.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picLogo.Dock = System.Windows.Forms.DockStyle.Right;
            this.picLogo.Image = ((System.Drawing.Image)(resources.GetObject("picLogo.Image")));
            this.picLogo.Location = new System.Drawing.Point(683, 0);
            this.picLogo.Name = "picLogo";
            this.picLogo.Size = new System.Drawing.Size(59, 24);
            this.picLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.picLogo.TabIndex = 1;
            this.picLogo.TabStop = false;
            this.picLogo.Click += new System.EventHandler(this.picLogo_Click);
            this.picLogo.Paint += new System.Windows.Forms.PaintEventHandler(this.picLogo_Paint);
            // 
            // panel1
            // 
            this.panel1.FitHeightToLayout = false;
            this.panel1.Image = ((System.Drawing.Image)(resources.GetObject("panel1.Image")));
            this.panel1.Name = "panel1";
            // 
            // mainMenuItem2
            // 
            this.mainMenuItem2.Name = "mainMenuItem2";
            this.mainMenuItem2.Text = "mainMenuItem2";
            // 
            // menuItemDebug
            // 
            this.menuItemDebug.Image = global::QuariTo.AlbeNix.Email.Admin.Properties.Resources.Technical_Support_Configuration;
            this.menuItemDebug.Name = "menuItemDebug";
            this.menuItemDebug.Text = "menuItemDebug";
            this.menuItemDebug.Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.menuItemDebug_Click);
            // 
            // frmMain
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.ClientSize = new System.Drawing.Size(742, 523);
            this.Controls.Add(this.panelClientParent);
            this.Controls.Add(this.splitterMain);
            this.Controls.Add(this.panelLeft);
            this.Controls.Add(this.tbMain);
            this.Controls.Add(this.sbMain);
            this.Controls.Add(this.contextMenuNew);
            this.Controls.Add(this.panelMenuBar);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MinimumSize = new System.Drawing.Size(700, 550);
            this.Name = "frmMain";
            this.Text = "ALBENIX";
            this.SizeChanged += new System.EventHandler(this.frmMain_SizeChanged);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.frmMain_Closing);
            ((System.ComponentModel.ISupportInitialize)(this.smartMenuBar1)).EndInit();
            this.panelLeft.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tvMain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbMain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sbMain)).EndInit();
            this.panelClientParent.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.contextMenuNew)).EndInit();
            this.panelMenuBar.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picLogo)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
