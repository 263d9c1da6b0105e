/*
 * Main window of the signatures admin console. At construction it builds a tree with one root node
 * and, for each registered computer, a node for each installation, connecting those that
 * auto-connect. When a tree node is selected, the matching task pad or task list is docked into
 * the client panel, and the view fills the toolbar and context menu. Menu handlers act on the
 * installation derived from the selected node's Tag through the Installation property.
 * SetVisibleOptions re-evaluates menu visibility after each selection, and closing the form
 * disconnects every installation under the root.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using System.Security.Principal;

using Xceed.SmartUI;
using Xceed.SmartUI.Controls.MenuBar;
using Xceed.SmartUI.Controls.TreeView;
using Xceed.SmartUI.Controls.ToolBar;
using Xceed.SmartUI.Controls.StatusBar;

using QuariTo.Common;
using QuariTo.Licenses;
using QuariTo.Registry;

using QuariTo.AlbeNix.Signatures;
using QuariTo.AlbeNix.Signatures.Common;
using QuariTo.AlbeNix.Signatures.Data.Common;
using QuariTo.AlbeNix.Signatures.Resources;
using QuariTo.AlbeNix.Signatures.Admin.Common;
using QuariTo.AlbeNix.Signatures.Admin.Support;

using MenuItem = Xceed.SmartUI.Controls.MenuBar.MenuItem;
using Settings = QuariTo.AlbeNix.Signatures.Common.Settings;

using ProgressForm = QuariTo.AlbeNix.Email.Admin.Common.ProgressForm;
namespace QuariTo.AlbeNix.Signatures.Admin {
	/// <summary>
	/// Form hosting the tree on the left, the task view on the right, and the menus, toolbar and
	/// status bar that follow the selection.
	/// </summary>
	public class frmMain : Form {
        /// <summary>
        /// Black marks "not yet sampled": the first logo paint replaces it with a colour read from
        /// the menu bar. If the sampled colour is itself black, it is sampled again on each paint.
        /// </summary>
        private Color LogoLineColor = Color.Black;

        /// <summary>
        /// Created once in Init and passed to every task pad and task list, so they can report
        /// progress through StatusBarUpdate.
        /// </summary>
        private StatusBarUpdateEventHandler StatusbarEventHandler;

		/// <summary>
		/// One-shot flag. It is set when SwitchTaskView puts the old selection back, so the
		/// selection event that this raises skips the next switch, and the flag is then cleared.
		/// </summary>
		private bool _skipTaskSwitch;
		/// <summary>
		/// Node whose view is shown in panelClient. It is restored when the current task list
		/// refuses to be left.
		/// </summary>
		private Node _lastNode;

		#region Design

		private SmartMenuBar smartMenuBar1;
		private MainMenuItem menuItemFile;
		private MenuItem menuItemExit;
		private MainMenuItem menuItemHelp;
		private MenuItem menuItemContents;
		private SeparatorMenuItem menuItemSep1;
		private MenuItem menuItemAbout;
		private System.Windows.Forms.Panel panelLeft;
		private System.Windows.Forms.ImageList imagelistMain;
		private SmartToolBar tbMain;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Splitter splitterMain;
		private SmartStatusBar sbMain;
		private SpringPanel sbMessage;
		private ProgressPanel sbProgress;
		public SmartTreeView tvMain;
		private System.Windows.Forms.Panel panelClient;
		private System.Windows.Forms.Panel panelClientParent;
		/// <summary>
		/// Hidden menu bar whose single popup item serves as the tree's context menu. Task views
		/// refill the popup through UpdateContextMenu.
		/// </summary>
		private SmartMenuBar contextMenuNew;
		private PopupMenuItem contextMenuPopup;
		private MainMenuItem menuItemSecurity;
		private MenuItem menuItemUsers;
		private MenuItem menuItemLicenses;
		private MainMenuItem menuItemAdvanced;
		private MenuItem menuItemConfig;
		private MenuItem menuItemSysParams;
		private SeparatorMenuItem menuItemSep2;
		private MenuItem menuItemSupport;
		private Xceed.SmartUI.Controls.StatusBar.Panel sbItemCount;
		private System.Windows.Forms.ImageList imagelistLogo;
		private System.Windows.Forms.Panel panelMenuBar;
		private System.Windows.Forms.PictureBox picLogo;
		private Xceed.SmartUI.Controls.StatusBar.Panel panel1;
		private MainMenuItem mainMenuItem1;
        private MainMenuItem mainMenuItem2;
        #endregion

        #region Constructor

		/// <summary>
		/// The order matters: controls exist before Init and SetTexts use them. The progress form
		/// is closed before CreateNodes, so any auto-connect error box appears after it is gone.
		/// Errors are shown here and not rethrown, so the form is still created. If CreateNode
		/// throws, the remaining computers get no nodes and the root is not selected.
		/// </summary>
		public frmMain(ProgressForm progressform, ConnectionOptionsEnum options) {
            try {
				InitializeComponent();
				LayoutUtils.LoadControlSize(System.Reflection.Assembly.GetExecutingAssembly(), this);// size and location of the window

                Init();
                SetTexts();
				SetVisibleOptions();

				progressform.CloseAndDispose();

                CreateNodes(options);
            } catch(ComponentLoadException exc) {
                // Load and permission errors carry a message meant for the user, so it is shown as
                // is. Any other error is wrapped in the logon-failed text below.
                MessageBox.Show(this.FindForm(), exc.Message, ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            } catch(PermissionException exc) {
                MessageBox.Show(this.FindForm(), exc.Message, ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            } catch(Exception exc) {
                MessageBox.Show(this.FindForm(), ResourceUtils.GetString("PP_COMPUTERPAD_TASKPAD_AUTOCONNECT_ERR_LOGONFAILED", exc.Message), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion Constructor

		#region Clean up
		/// <summary>
		/// The window size and location are saved only on an explicit dispose (disposing true),
		/// before the designer components are released.
		/// </summary>
		protected override void Dispose( bool disposing ) {
			if(disposing) {
				LayoutUtils.SaveControlSize(System.Reflection.Assembly.GetExecutingAssembly(), this);// size and location of the window

				if(components != null) {
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		} // void Dispose

		/// <summary>
		/// Any exception thrown while the base class processes a window message is swallowed here,
		/// so it does not reach the message loop.
		/// </summary>
		protected override void WndProc(ref System.Windows.Forms.Message m) {
			try {
				base.WndProc(ref m);
			} catch {
			}
		} // void WndProc
		#endregion Clean up

		#region Windows Form Designer generated code
		/// <summary>
		/// Controls are added to the form fill-first. WinForms docks the last-added control first,
		/// so the menu panel takes the top edge, the tree panel takes the left, and
		/// panelClientParent fills the rest. Its one-pixel padding and coloured background draw a
		/// frame around panelClient.
		/// </summary>
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMain));
			this.smartMenuBar1 = new SmartMenuBar(this.components);
			this.menuItemFile = new MainMenuItem("FILE");
			this.menuItemExit = new MenuItem("EXIT");
			this.menuItemSecurity = new MainMenuItem("menuItemSecurity");
			this.menuItemUsers = new MenuItem("menuItemUsers");
			this.menuItemLicenses = new MenuItem("menuItemLicenses");
			this.menuItemAdvanced = new MainMenuItem("menuItemAdvanced");
			this.menuItemConfig = new MenuItem("menuItemConfig");
			this.menuItemSysParams = new MenuItem("menuItemSysParams");
			this.menuItemHelp = new MainMenuItem("HELP");
			this.menuItemContents = new MenuItem("CONTENTS");
			this.menuItemSep1 = new SeparatorMenuItem();
			this.menuItemSupport = new MenuItem("menuItemSupport");
			this.menuItemSep2 = new SeparatorMenuItem();
			this.menuItemAbout = new MenuItem("ABOUT");
			this.mainMenuItem1 = new MainMenuItem("mainMenuItem1");
			this.panelLeft = new System.Windows.Forms.Panel();
			this.tvMain = new SmartTreeView(this.components);
			this.imagelistMain = new System.Windows.Forms.ImageList(this.components);
			this.tbMain = new SmartToolBar(this.components);
			this.splitterMain = new System.Windows.Forms.Splitter();
			this.sbMain = new SmartStatusBar(this.components);
			this.sbMessage = new SpringPanel();
			this.sbItemCount = new Xceed.SmartUI.Controls.StatusBar.Panel();
			this.sbProgress = new ProgressPanel();
			this.panelClient = new System.Windows.Forms.Panel();
			this.panelClientParent = new System.Windows.Forms.Panel();
			this.contextMenuNew = new SmartMenuBar(this.components);
			this.contextMenuPopup = new PopupMenuItem("contextmenu");
			this.imagelistLogo = new System.Windows.Forms.ImageList(this.components);
			this.panelMenuBar = new System.Windows.Forms.Panel();
			this.picLogo = new System.Windows.Forms.PictureBox();
			this.panel1 = new Xceed.SmartUI.Controls.StatusBar.Panel();
			this.mainMenuItem2 = new MainMenuItem("mainMenuItem2");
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
			this.smartMenuBar1.Dock = DockStyle.Fill;
			this.smartMenuBar1.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.smartMenuBar1.Items.AddRange(new SmartItem[] {
				this.menuItemFile,
				this.menuItemSecurity,
				this.menuItemAdvanced,
				this.menuItemHelp});
			this.smartMenuBar1.Location = new Point(0, 0);
			this.smartMenuBar1.Name = "smartMenuBar1";
			this.smartMenuBar1.Size = new Size(683, 24);
			this.smartMenuBar1.TabIndex = 0;
			this.smartMenuBar1.Text = "smartMenuBar1";
			this.smartMenuBar1.UIStyle = (Xceed.SmartUI.UIStyle.UIStyle)2;
			// 
			// menuItemFile
			// 
			this.menuItemFile.Items.AddRange(new SmartItem[] {
				this.menuItemExit});
			this.menuItemFile.Name = "menuItemFile";
			this.menuItemFile.Text = "FILE";
			// 
			// menuItemExit
			// 
			this.menuItemExit.Name = "menuItemExit";
			this.menuItemExit.Text = "EXIT";
			this.menuItemExit.Click += new SmartItemClickEventHandler(this.menuItemExit_Click);
			// 
			// menuItemSecurity
			// 
			this.menuItemSecurity.Items.AddRange(new SmartItem[] {
				this.menuItemUsers,
				this.menuItemLicenses});
			this.menuItemSecurity.Name = "menuItemSecurity";
			this.menuItemSecurity.Text = "menuItemSecurity";
			// 
			// menuItemUsers
			// 
			this.menuItemUsers.Image = ((Image)(resources.GetObject("menuItemUsers.Image")));
			this.menuItemUsers.Name = "menuItemUsers";
			this.menuItemUsers.Text = "menuItemUsers";
			this.menuItemUsers.Click += new SmartItemClickEventHandler(this.menuItemUsers_Click);
			// 
			// menuItemLicenses
			// 
			this.menuItemLicenses.Image = ((Image)(resources.GetObject("menuItemLicenses.Image")));
			this.menuItemLicenses.Name = "menuItemLicenses";
			this.menuItemLicenses.Text = "menuItemLicenses";
			this.menuItemLicenses.Click += new SmartItemClickEventHandler(this.menuItemLicenses_Click);
			// 
			// menuItemAdvanced
			// 
			this.menuItemAdvanced.Items.AddRange(new SmartItem[] {
				this.menuItemConfig,
				this.menuItemSysParams});
			this.menuItemAdvanced.Name = "menuItemAdvanced";
			this.menuItemAdvanced.Text = "menuItemAdvanced";
			// 
			// menuItemConfig
			// 
			this.menuItemConfig.Image = ((Image)(resources.GetObject("menuItemConfig.Image")));
			this.menuItemConfig.Name = "menuItemConfig";
			this.menuItemConfig.Text = "menuItemConfig";
			this.menuItemConfig.Click += new SmartItemClickEventHandler(this.menuItemConfig_Click);
			// 
			// menuItemSysParams
			// 
			this.menuItemSysParams.Image = ((Image)(resources.GetObject("menuItemSysParams.Image")));
			this.menuItemSysParams.Name = "menuItemSysParams";
			this.menuItemSysParams.Text = "menuItemSysParams";
			this.menuItemSysParams.Click += new SmartItemClickEventHandler(this.menuItemSysParams_Click);
			// 
			// menuItemHelp
			// 
			this.menuItemHelp.Items.AddRange(new SmartItem[] {
				this.menuItemContents,
				this.menuItemSep1,
				this.menuItemSupport,
				this.menuItemSep2,
				this.menuItemAbout});
			this.menuItemHelp.Name = "menuItemHelp";
			this.menuItemHelp.Text = "HELP";
			// 
			// menuItemContents
			// 
			this.menuItemContents.Image = ((Image)(resources.GetObject("menuItemContents.Image")));
			this.menuItemContents.Name = "menuItemContents";
			this.menuItemContents.Text = "CONTENTS";
			this.menuItemContents.Click += new SmartItemClickEventHandler(this.menuItemContents_Click);
			// 
			// menuItemSep1
			// 
			this.menuItemSep1.Name = "menuItemSep1";
			// 
			// menuItemSupport
			// 
			this.menuItemSupport.Image = ((Image)(resources.GetObject("menuItemSupport.Image")));
			this.menuItemSupport.Name = "menuItemSupport";
			this.menuItemSupport.Text = "menuItemSupport";
			this.menuItemSupport.Click += new SmartItemClickEventHandler(this.menuItemSupport_Click);
			// 
			// menuItemSep2
			// 
			this.menuItemSep2.Name = "menuItemSep2";
			// 
			// menuItemAbout
			// 
			this.menuItemAbout.Image = ((Image)(resources.GetObject("menuItemAbout.Image")));
			this.menuItemAbout.Name = "menuItemAbout";
			this.menuItemAbout.Text = "ABOUT";
			this.menuItemAbout.Click += new SmartItemClickEventHandler(this.menuItemAbout_Click);
			// 
			// mainMenuItem1
			// 
			this.mainMenuItem1.Image = ((Image)(resources.GetObject("mainMenuItem1.Image")));
			this.mainMenuItem1.Name = "mainMenuItem1";
			this.mainMenuItem1.Text = "mainMenuItem1";
			// 
			// panelLeft
			// 
			this.panelLeft.Controls.Add(this.tvMain);
			this.panelLeft.Dock = DockStyle.Left;
			this.panelLeft.Location = new Point(0, 74);
			this.panelLeft.Name = "panelLeft";
			this.panelLeft.Size = new Size(212, 426);
			this.panelLeft.TabIndex = 1;
			// 
			// tvMain
			// 
			this.tvMain.Dock = DockStyle.Fill;
			this.tvMain.ItemsImageList = this.imagelistMain;
			this.tvMain.Location = new Point(0, 0);
			this.tvMain.Name = "tvMain";
			this.tvMain.Size = new Size(212, 426);
			this.tvMain.TabIndex = 1;
			this.tvMain.Text = "tvMain";
			this.tvMain.SelectedItemChanged += new EventHandler(this.tvMain_SelectedItemChanged);
			this.tvMain.ItemDoubleClick += new SmartItemEventHandler(this.tvMain_ItemDoubleClick);
			this.tvMain.KeyUp += new KeyEventHandler(this.tvMain_KeyUp);
			this.tvMain.MouseUp += new MouseEventHandler(this.tvMain_MouseUp);
			// 
			// imagelistMain
			// 
			this.imagelistMain.ImageStream = ((ImageListStreamer)(resources.GetObject("imagelistMain.ImageStream")));
			this.imagelistMain.TransparentColor = Color.Magenta;
			this.imagelistMain.Images.SetKeyName(0, "albenix_16_16_mask.PNG");
			this.imagelistMain.Images.SetKeyName(1, "");
			this.imagelistMain.Images.SetKeyName(2, "");
			this.imagelistMain.Images.SetKeyName(3, "");
			this.imagelistMain.Images.SetKeyName(4, "");
			this.imagelistMain.Images.SetKeyName(5, "albenix_16_16.ico");
			// 
			// tbMain
			// 
			this.tbMain.Location = new Point(0, 48);
			this.tbMain.Name = "tbMain";
			this.tbMain.Size = new Size(742, 26);
			this.tbMain.TabIndex = 2;
			this.tbMain.Text = "tbMain";
			// 
			// splitterMain
			// 
			this.splitterMain.Location = new Point(212, 74);
			this.splitterMain.MinSize = 100;
			this.splitterMain.Name = "splitterMain";
			this.splitterMain.Size = new Size(2, 426);
			this.splitterMain.TabIndex = 4;
			this.splitterMain.TabStop = false;
			// 
			// sbMain
			// 
			this.sbMain.Items.AddRange(new SmartItem[] {
				this.sbMessage,
				this.sbItemCount,
				this.sbProgress});
			this.sbMain.Location = new Point(0, 500);
			this.sbMain.Name = "sbMain";
			this.sbMain.Size = new Size(742, 23);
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
			this.panelClient.BackColor = SystemColors.Window;
			this.panelClient.Dock = DockStyle.Fill;
			this.panelClient.Location = new Point(1, 1);
			this.panelClient.Name = "panelClient";
			this.panelClient.Padding = new Padding(1);
			this.panelClient.Size = new Size(526, 424);
			this.panelClient.TabIndex = 6;
			// 
			// panelClientParent
			// 
			this.panelClientParent.BackColor = Color.FromArgb(((int)(((byte)(123)))), ((int)(((byte)(158)))), ((int)(((byte)(189)))));
			this.panelClientParent.Controls.Add(this.panelClient);
			this.panelClientParent.Dock = DockStyle.Fill;
			this.panelClientParent.Location = new Point(214, 74);
			this.panelClientParent.Name = "panelClientParent";
			this.panelClientParent.Padding = new Padding(1);
			this.panelClientParent.Size = new Size(528, 426);
			this.panelClientParent.TabIndex = 7;
			// 
			// contextMenuNew
			// 
			this.contextMenuNew.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.contextMenuNew.Items.AddRange(new SmartItem[] {
				this.contextMenuPopup});
			this.contextMenuNew.Location = new Point(0, 24);
			this.contextMenuNew.Name = "contextMenuNew";
			this.contextMenuNew.Size = new Size(742, 24);
			this.contextMenuNew.TabIndex = 8;
			this.contextMenuNew.Text = "contextMenuNew";
			this.contextMenuNew.UIStyle = (Xceed.SmartUI.UIStyle.UIStyle)2;
			// 
			// contextMenuPopup
			// 
			this.contextMenuPopup.Name = "contextMenuPopup";
			this.contextMenuPopup.Text = "contextmenu";
			// 
			// imagelistLogo
			// 
			this.imagelistLogo.ImageStream = ((ImageListStreamer)(resources.GetObject("imagelistLogo.ImageStream")));
			this.imagelistLogo.TransparentColor = Color.Transparent;
			this.imagelistLogo.Images.SetKeyName(0, "");
			// 
			// panelMenuBar
			// 
			this.panelMenuBar.Controls.Add(this.smartMenuBar1);
			this.panelMenuBar.Controls.Add(this.picLogo);
			this.panelMenuBar.Dock = DockStyle.Top;
			this.panelMenuBar.Location = new Point(0, 0);
			this.panelMenuBar.Name = "panelMenuBar";
			this.panelMenuBar.Size = new Size(742, 24);
			this.panelMenuBar.TabIndex = 9;
			// 
			// picLogo
			// 
			this.picLogo.Cursor = Cursors.Hand;
			this.picLogo.Dock = DockStyle.Right;
			this.picLogo.Image = ((Image)(resources.GetObject("picLogo.Image")));
			this.picLogo.Location = new Point(683, 0);
			this.picLogo.Name = "picLogo";
			this.picLogo.Size = new Size(59, 24);
			this.picLogo.SizeMode = PictureBoxSizeMode.CenterImage;
			this.picLogo.TabIndex = 1;
			this.picLogo.TabStop = false;
			this.picLogo.Click += new EventHandler(this.picLogo_Click);
			this.picLogo.Paint += new PaintEventHandler(this.picLogo_Paint);
			// 
			// panel1
			// 
			this.panel1.FitHeightToLayout = false;
			this.panel1.Image = ((Image)(resources.GetObject("panel1.Image")));
			this.panel1.Name = "panel1";
			// 
			// mainMenuItem2
			// 
			this.mainMenuItem2.Name = "mainMenuItem2";
			this.mainMenuItem2.Text = "mainMenuItem2";
			// 
			// frmMain
			// 
			this.AutoScaleMode = AutoScaleMode.None;
			this.BackColor = SystemColors.Window;
			this.ClientSize = new Size(742, 523);
			this.Controls.Add(this.panelClientParent);
			this.Controls.Add(this.splitterMain);
			this.Controls.Add(this.panelLeft);
			this.Controls.Add(this.tbMain);
			this.Controls.Add(this.sbMain);
			this.Controls.Add(this.contextMenuNew);
			this.Controls.Add(this.panelMenuBar);
			this.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
			this.KeyPreview = true;
			this.MinimumSize = new Size(700, 550);
			this.Name = "frmMain";
			this.Text = "ALBENIX";
			this.Closing += new CancelEventHandler(this.frmMain_Closing);
			this.SizeChanged += new EventHandler(this.frmMain_SizeChanged);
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
		} // void InitializeComponent
		#endregion Windows Form Designer generated code
		
		#region Initializations
		/// <summary>
		/// Hides the context menu bar, undocks it and collapses it to zero size, so it takes no
		/// room. Its popup opens only through ShowContextMenu.
		/// </summary>
		private void Init() {
			Stamp.SetStamp(Settings.CommonSettings.Default.ProductTypeName);
            StatusbarEventHandler = new StatusBarUpdateEventHandler(this.StatusBarUpdate);
			contextMenuNew.Visible = false;
			contextMenuNew.Dock = DockStyle.None;
			contextMenuNew.Left = 0;
			contextMenuNew.Top	= 0;
			contextMenuNew.Width = 0;
			contextMenuNew.Height = 0;
			contextMenuPopup.FitHeightToLayout = false;
			contextMenuPopup.FitWidthToLayout = false;
			contextMenuPopup.Visible = false;
		} // void Init

		/// <summary>
		/// Set texts of controls in the current language
		/// </summary>
		private void SetTexts() {
			// The layout key must exist before LoadControlSize reads the window size and location
			// from it.
			LayoutUtils.CheckLayoutKeyExists();
			// size and location of the window
			LayoutUtils.LoadControlSize(System.Reflection.Assembly.GetExecutingAssembly(), this);

			// set font(s) of overall appearance of an application			
			FontUtils.UpdateFont(this);

			// Resource strings replace the designer placeholder texts of the caption and of each
			// menu.
			this.Text = ResourceUtils.GetString("FRM_MAINFORM_CAPTION");
			menuItemFile.Text = ResourceUtils.GetString("FRM_MAINFORM_MENU_FILE");
			menuItemExit.Text	= ResourceUtils.GetString("FRM_MAINFORM_MENU_FILE_EXIT");
			menuItemHelp.Text = ResourceUtils.GetString("FRM_MAINFORM_MENU_HELP");
			menuItemContents.Text	= ResourceUtils.GetString("FRM_MAINFORM_MENU_HELP_CONTENTS");
			menuItemSupport.Text	= ResourceUtils.GetString("FRM_MAINFORM_MENU_SUPPORT");
			menuItemAbout.Text	= ResourceUtils.GetString("FRM_MAINFORM_MENU_HELP_ABOUT");
			menuItemSecurity.Text	= ResourceUtils.GetString("FRM_MAINFORM_MENU_SECURITY");
			menuItemUsers.Text	= ResourceUtils.GetString("FRM_MAINFORM_MENU_USERSECURITY");
			menuItemLicenses.Text	= ResourceUtils.GetString("FRM_MAINFORM_MENU_LICENSES");
			menuItemAdvanced.Text	= ResourceUtils.GetString("FRM_MAINFORM_MENU_ADVANCED");
			menuItemConfig.Text	= ResourceUtils.GetString("FRM_MAINFORM_MENU_CONFIG");
			menuItemSysParams.Text	= ResourceUtils.GetString("FRM_MAINFORM_MENU_SYSPARAMS");
		} // void SetTexts
		#endregion Initializations

		#region Set visible mainmenu and toolbar items
		/// <summary>
		/// Set visible mainmenu and toolbar items
		/// </summary>
		private void SetVisibleOptions() {
            // The Support item and its separator are shown only when the Console component is
            // installed.
            bool visibleSeparator = ProductInformation.AlbeNixComponentInstalled(ProductTypeEnum.PP_Signatures
                , AlbeNixComponentEnum.Console);
			menuItemSep1.Visible = visibleSeparator;
			menuItemSupport.Visible = visibleSeparator;

			// show the admin menuitems only when user has admin permissions
			bool adminVisible = false;
			// Installation is null for the root and computer nodes, so the admin menus are hidden
			// there. They show only for a connected installation whose user is an administrator.
			if (Installation != null && Installation.Connected && Installation.User.IsAdministrator) {
				adminVisible = true;
			}
			menuItemSecurity.Visible = adminVisible;
			menuItemAdvanced.Visible = adminVisible;
			// Licenses is also disabled, not just hidden with its Security parent. UpdateMenuBar
			// changes only the two top menus, and the next selection overrides it again.
			menuItemLicenses.Enabled = adminVisible;
		} // void SetVisibleOptions
		#endregion Set visible mainmenu and toolbar items

        #region Creation nodes
		/// <summary>
		/// Builds the root node (image 0) and, for each locally registered computer, adds its
		/// installation nodes under the root. Only the local computer receives the caller's
		/// connection options; remote ones get None, so they connect only if set to auto-connect.
		/// Selecting the root at the end raises SelectedItemChanged, which docks the main task pad.
		/// </summary>
		private void CreateNodes(ConnectionOptionsEnum options){
            Node rootNode = new Node(ResourceUtils.GetString("FRM_MAINFORM_ROOTNODE_CAPTION"), 0);
            rootNode.Expanded = true;
            tvMain.Items.Add(rootNode);
            foreach (IAlbeNixSignaturesComputer computer in AlbeNixSignaturesComputer.GetLocalComputerRegistrations(
                ProductTypeEnum.PP_Signatures, rootNode, new AlbeNixSignaturesPipeNames(Settings.CommonSettings.Default.ConfigurationPipeName), Program.log)) {
                Program.log.InfoFormat("Creating computer node '{0}'", computer.Name);
                CreateNode(computer, rootNode, computer.IsLocal ? options : ConnectionOptionsEnum.None); 
            }
            tvMain.SelectedItem = rootNode; 
        }

        /// <summary>
        /// Adds one node per installation of computer c under rn and returns rn itself, not a new
        /// node. The Tag of each node holds its installation object, which DoTreeviewSelection,
        /// Installation and frmMain_Closing all rely on.
        /// </summary>
        public Xceed.SmartUI.Controls.TreeView.Node CreateNode(IAlbeNixSignaturesComputer c, Node rn, ConnectionOptionsEnum options) {
            try {
                // The data manager service is started, waiting up to one minute, only when the
                // registry value IsCluster is false (the default) and the service is not already
                // running.
                if (!RegistryAccess.GetLMValue(ProductTypeEnum.PP_Signatures, "IsCluster", false) && 
                        !ServiceUtils.ServiceIsStarted(c, Settings.CommonSettings.Default.DataManagerServiceName)) {
                    ServiceUtils.StartService(c, Settings.CommonSettings.Default.DataManagerServiceName, new TimeSpan(0, 1, 0));
                }
                foreach (QuariTo.Data.Common.IInstallation i in c.Installations) {
                    Program.log.InfoFormat("Creating installation node '{0}'", i.Name);
                    Node n = new Node();
                    IAlbeNixSignaturesInstallation pi = new AlbeNixSignaturesInstallation(i, n, c.AdministratorPermissions);
                    n.Text = pi.Name;
                    // Image 1 marks installation nodes. UseMnemonic false shows an '&' in a name
                    // literally, instead of as an accelerator.
                    n.ImageIndex = 1;
                    n.UseMnemonic = false;
                    n.Tag = pi;
                    rn.Items.Add(n);

                    // A connection is made if the installation auto-connects or the caller asked
                    // to connect. For example, with options None, only installations with
                    // AutoConnect set are connected.
                    if (pi.AutoConnect || options == ConnectionOptionsEnum.Connect) {
                        Program.log.InfoFormat("Auto-connecting to installation '{0}'", c.Name);
                        try {
                            // Windows credentials with the current account name and an empty
                            // password.
                            pi.Connect(new QuariTo.Common.Credentials(QuariTo.Common.CredentialsTypeEnum.Windows
                                , WindowsIdentity.GetCurrent().Name, ""), options);
                        } catch (System.Exception connectExc) {
                            // A failed auto-connect leaves this installation disconnected and
                            // the other installations and computers still get their nodes.
                            Program.log.Error("Failed to connect", connectExc);
                            // Disconnect resets the installation, so its node remains in the tree
                            // in the disconnected state.
                            pi.Disconnect();
                            MessageBox.Show(this, connectExc is ComponentLoadException || connectExc is PermissionException ? connectExc.Message : ResourceUtils.GetString("PP_COMPUTERPAD_TASKPAD_AUTOCONNECT_ERR_LOGONFAILED", connectExc.Message), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                }
            } catch (ComponentLoadException exc) {
                Program.log.Error("Component load error", exc);
                // Load and permission errors are rethrown so the constructor shows their own
                // message. Any other error outside the auto-connect reaches the caller only as
                // ConnectionFailedException, and its detail stays in the log. Auto-connect errors
                // are shown above.
                throw exc;
            } catch (PermissionException exc) {
                Program.log.Error("Permissions error", exc);
                throw exc;
            } catch (System.Exception exc) {
                Program.log.Error("Failed to connect", exc);
                throw new ConnectionFailedException();
            }
            return rn;
        }

        #endregion

        #region Eventshandlers
		/// <summary>
		/// Delegate target handed to task views; it forwards to DoStatusbarUpdate.
		/// </summary>
		private void StatusBarUpdate(object sender, StatusBarUpdateEventArgs e) {
			DoStatusbarUpdate(e);
		} // void StatusBarUpdate

		/// <summary>
		/// A cleared selection switches no view. SetVisibleOptions runs here too, so the menus
		/// follow the selection either way.
		/// </summary>
		private void tvMain_SelectedItemChanged(object sender, EventArgs e) {
			// Show the correct panel when clicked on a item...
			if (this.tvMain.SelectedItem != null) {
				DoTreeviewSelection(this.tvMain.SelectedItem);
			}
			SetVisibleOptions();
		} // void tvMain_SelectedItemChanged

		/// <summary>
		/// Only the right button is handled. The node under the cursor is selected first, so the
		/// selection handler can refill the popup for that node. The point is in tree coordinates,
		/// which matches ShowContextMenu parenting the menu to the tree.
		/// </summary>
		private void tvMain_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e) {
			try {
				if (e.Button != MouseButtons.Right) {
					return;
				}
			
				Point pt = new Point(e.X, e.Y);
                Node node = (Node)tvMain.GetItemAtPoint(pt);
				if (node != null) {
					tvMain.SelectedItem = node;
					ShowContextMenu(pt);
				}
			} catch(Exception exc) {
				// show support information
				QuariTo.AlbeNix.Signatures.Admin.Common.frmException excform = new QuariTo.AlbeNix.Signatures.Admin.Common.frmException(exc, Installation.AlbeNixComputer);
				excform.ShowDialog();
			}
		} // void tvMain_MouseUp

		/// <summary>
		/// The Apps (context menu) key opens the menu at the bottom-left corner of the selected
		/// item.
		/// </summary>
		private void tvMain_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e) {
			try {
                if (e.KeyCode == Keys.Apps && tvMain.SelectedItem != null) {
					Point pt = new Point(tvMain.SelectedItem.Bounds.Left, tvMain.SelectedItem.Bounds.Bottom);
					ShowContextMenu(pt);
				}
			} catch(Exception exc) {
				// show support information
				QuariTo.AlbeNix.Signatures.Admin.Common.frmException excform = new QuariTo.AlbeNix.Signatures.Admin.Common.frmException(exc, Installation.AlbeNixComputer);
				excform.ShowDialog();
			}
		} // void tvMain_KeyUp

		/// <summary>
		/// Double-click toggles expansion, but only on nodes that have children.
		/// </summary>
		private void tvMain_ItemDoubleClick(object sender, SmartItemEventArgs e) {
			if(e.Item is Node && (e.Item as Node).Items.Count > 0) {
				(e.Item as Node).Expanded = !(e.Item as Node).Expanded;
			}
		} // void tvMain_ItemDoubleClick


		/// <summary>
		/// Like the other admin menu handlers, this acts on the selected node's installation and
		/// does nothing when there is none.
		/// </summary>
		private void menuItemUsers_Click(object sender, SmartItemClickEventArgs e) {
			try {
                if (Installation != null) {
                    Installation.ShowUserSecurityDialog(this);
                }
			} catch(Exception exc) {
				// show support information
				QuariTo.AlbeNix.Signatures.Admin.Common.frmException excform = new QuariTo.AlbeNix.Signatures.Admin.Common.frmException(exc, Installation.AlbeNixComputer);
				excform.ShowDialog();
			}
		} // void menuItemUsers_Click

		private void menuItemLicenses_Click(object sender, Xceed.SmartUI.SmartItemClickEventArgs e) {
			try {
                // When the licensing dialog asks for a reload, the remote objects are refreshed
                // while a progress form is shown. The installation is then reconnected with its
                // stored credentials and no connection options.
                if (Installation != null && Installation.ShowLicensingDialog(this) == ReloadInstallationEnum.Reload) {
                    using (ProgressForm progressForm = new ProgressForm(this, ResourceUtils.GetString("PROGRESSFORM_TITLEDESC"), false)) {
                        Installation.RefreshRemoteObjects();
                    }
                    Installation.Disconnect();
                    Installation.Connect(Installation.Credentials, ConnectionOptionsEnum.None);
                }
            } catch (Exception exc) {
                // show support information
                frmException excform = new frmException(exc, Installation.AlbeNixComputer);
                excform.ShowDialog();
            }
		} // void menuItemLicenses_Click

		private void menuItemConfig_Click(object sender, Xceed.SmartUI.SmartItemClickEventArgs e) {
			try {
                if (Installation != null) {
                    Installation.ShowConfigurationDialog(this);
                }
			} catch(Exception exc) {
				// show support information
				QuariTo.AlbeNix.Signatures.Admin.Common.frmException excform = new QuariTo.AlbeNix.Signatures.Admin.Common.frmException(exc, Installation.AlbeNixComputer);
				excform.ShowDialog();
			}
		} // void menuItemConfig_Click

		private void menuItemSysParams_Click(object sender, Xceed.SmartUI.SmartItemClickEventArgs e) {
			try {
                if (Installation != null) {
                    Installation.ShowSystemParametersDialog(this);
                }
			} catch(Exception exc) {
				// show support information
				QuariTo.AlbeNix.Signatures.Admin.Common.frmException excform = new QuariTo.AlbeNix.Signatures.Admin.Common.frmException(exc, Installation.AlbeNixComputer);
				excform.ShowDialog();
			}
		} // void menuItemSysParams_Click

		private void menuItemAbout_Click(object sender, Xceed.SmartUI.SmartItemClickEventArgs e) {
			try {
                using (frmAbout aboutbox = new frmAbout()) {
                    aboutbox.ShowDialog(this);
                }
			} catch(Exception exc) {
				// show support information
				QuariTo.AlbeNix.Signatures.Admin.Common.frmException excform = new QuariTo.AlbeNix.Signatures.Admin.Common.frmException(exc, Installation.AlbeNixComputer);
				excform.ShowDialog();
			}
		} // void menuItemAbout_Click

		/// <summary>
		/// With an installation selected, the quick tips page opens; otherwise the help index
		/// opens.
		/// </summary>
		private void menuItemContents_Click(object sender, Xceed.SmartUI.SmartItemClickEventArgs e) {
			try {
                if (Installation != null) {
                    HelpUtils.ShowHelp(this, "QuickTips.htm");
                } else {
                    HelpUtils.ShowHelpIndex(this);
                }
            } catch (Exception exc) {
				// show support information
				QuariTo.AlbeNix.Signatures.Admin.Common.frmException excform = new QuariTo.AlbeNix.Signatures.Admin.Common.frmException(exc, Installation.AlbeNixComputer);
				excform.ShowDialog();
			}
		} // void menuItemContents_Click

		private void menuItemExit_Click(object sender, Xceed.SmartUI.SmartItemClickEventArgs e) {
			// Closing raises frmMain_Closing, which disconnects the installations.
			this.Close();
		} // void menuItemExit_Click

		private void menuItemSupport_Click(object sender, Xceed.SmartUI.SmartItemClickEventArgs e) {
			try {
				using (frmSupport supportform = new frmSupport()) {
                    supportform.ShowDialog(this);
                }
			} catch(Exception exc) {
				// show support information
				QuariTo.AlbeNix.Signatures.Admin.Common.frmException excform = new QuariTo.AlbeNix.Signatures.Admin.Common.frmException(exc, Installation.AlbeNixComputer);
				excform.ShowDialog();
			}
		} // void menuItemSupport_Click	

		private void frmMain_SizeChanged(object sender, System.EventArgs e) {
			// the smartmenubar is created without width. On OnLayout the width is setted and this is not direct triggered for the panel.
			// so the height of the panel is taken from the SmartMenuBar
			this.panelMenuBar.Height = smartMenuBar1.Height;
		} // void frmMain_SizeChanged

		/// <summary>
		/// Draws a one-pixel line along the bottom of the logo in the colour of the menu bar's
		/// bottom row. For example, with a 24-pixel menu bar, the colour is read at (1, 23) and the
		/// line is drawn at y 23 of the 24-pixel logo.
		/// </summary>
		private void picLogo_Paint(object sender, System.Windows.Forms.PaintEventArgs e) {
			if (this.LogoLineColor == Color.Black) {
				this.LogoLineColor = DrawingUtils.GetColor(smartMenuBar1, new Point(1, smartMenuBar1.Size.Height-1));
			}
			e.Graphics.DrawLine(new Pen(this.LogoLineColor, 1), 0, this.picLogo.Height-1, this.picLogo.Width, this.picLogo.Height-1);
		} // void picLogo_Paint

		private void picLogo_Click(object sender, System.EventArgs e) {
			try {
				// Starts a browser on the vendor's web page. Any failure to start the process is
				// ignored.
				System.Diagnostics.Process.Start("iexplore.exe", "http://www.vendor.example");
			} catch {
			}
		} // void picLogo_Click

		/*
		 * This method is implemented for to accept a call from the last opened frmPermission dialog.
		 * It is to update the admin members on the frmMain with the accepted values.
		 * This is done if the AdminPermission is cancelled or the ConnectionInformation is saved.
		 * Before the admin members could be set to the current connected installation admin values.
		 */
		public void UpdateMenuBar(bool ShowMenuItems) {
			// Changes only visibility. The Licenses enabled state is left as SetVisibleOptions set
			// it.
			this.menuItemSecurity.Visible = ShowMenuItems;
			this.menuItemAdvanced.Visible = ShowMenuItems;
		} // void UpdateMenuBar

		/// <summary>
		/// Opens the popup only if it has items, and only if at least one of them is visible. The
		/// hidden bar is moved into the tree and reset to zero size, then placed at pt so the
		/// dropdown opens at that tree point.
		/// </summary>
		private void ShowContextMenu(Point pt) {
			try {
                if (contextMenuPopup.Items.Count > 0) {
					contextMenuNew.Parent = tvMain;
					contextMenuNew.Left = 0;
					contextMenuNew.Top= 0;
					contextMenuNew.Width = 0;
					contextMenuNew.Height = 0;
					contextMenuPopup.FitHeightToLayout = false;
					contextMenuPopup.FitWidthToLayout = false;
					contextMenuPopup.Visible = false;

					contextMenuNew.Left = pt.X;
					contextMenuNew.Top	= pt.Y;
					foreach(SmartItem btn in contextMenuPopup.Items) {
						if(btn.Visible) {
							contextMenuPopup.OpenDropDown();
							break;
						}
					}
				}
			} catch(Exception exc) {
				// show support information
				QuariTo.AlbeNix.Signatures.Admin.Common.frmException excform = new QuariTo.AlbeNix.Signatures.Admin.Common.frmException(exc, Installation.AlbeNixComputer);
				excform.ShowDialog();
			}
		} // void ShowContextMenu

        /// <summary>
        /// Assumes each child of the root carries an installation Tag, as CreateNode adds them.
        /// </summary>
        private void frmMain_Closing(object sender, CancelEventArgs e) {
            //kill all threads via disconnect
            foreach (Node n in tvMain.Items[0].Items) {
                (n.Tag as IAlbeNixSignaturesInstallation).Disconnect();
            }
        }
        #endregion

        #region Backend code
		/// <summary>
		/// Progress is capped at 100 (for example 130 shows as 100); lower values pass unchanged.
		/// DoEvents repaints the bar during work on the UI thread, so other queued events can run
		/// inside this call.
		/// </summary>
		private void DoStatusbarUpdate(StatusBarUpdateEventArgs e) {
			this.sbMessage.Text = e.Action;
			this.sbItemCount.Text = e.ItemCount;
			this.sbProgress.Value = e.Progress>100?100:e.Progress;
			Application.DoEvents();
		} // void DoStatusbarUpdate

		/// <summary>
		/// Clears the status bar, then picks the view from the node's Tag. No Tag means the root,
		/// which gets the main task pad. Computers and installations get their own task pads, with
		/// no folder. A component gets its default task pad, checked against its parent folder. A
		/// folder gets its component's default task list, checked against the folder itself. Tags
		/// of any other type switch nothing.
		/// </summary>
		private void DoTreeviewSelection(SmartItem si) {
            DoStatusbarUpdate(new StatusBarUpdateEventArgs("", "", 0)); //clear statusbar

			// when an item is selected, the result should only depend on the Tag of the Item
			if(si.Tag == null) {
				this.SwitchTaskView(new ucMainTaskpad(tvMain), null);
			} else if(si.Tag is IAlbeNixSignaturesComputer) {
                SwitchTaskView(new ucComputerTaskpad(si.Tag as IAlbeNixSignaturesComputer, StatusbarEventHandler), null);
			} else if(si.Tag is IAlbeNixSignaturesInstallation) {
                SwitchTaskView(new ucInstallationTaskpad(si.Tag as IAlbeNixSignaturesInstallation, StatusbarEventHandler), null);
            } else if (si.Tag is IAlbeNixSignaturesComponent) {
                SwitchTaskView((si.Tag as IAlbeNixSignaturesComponent).GetDefaultTaskpad(this.StatusbarEventHandler, (IAlbeNixSignaturesComponent)si.Tag),
                    (si.Tag as IAlbeNixSignaturesComponent).ParentFolder);
            } else if (si.Tag is IAlbeNixSignaturesFolder) {
                SwitchTaskView((si.Tag as IAlbeNixSignaturesFolder).Component.GetDefaultTasklist(this.StatusbarEventHandler, (IAlbeNixSignaturesFolder)si.Tag),
                    (IAlbeNixSignaturesFolder)si.Tag);
            } 
            SetVisibleOptions();
		} // void DoTreeviewSelection

		/// <summary>
		/// Changes between Taskviews on the based of the passed TaskView
		/// </summary>
		/// <param name="newTaskview">The new selected taskview.</param>
		private void SwitchTaskView(Control newTaskview, IAlbeNixSignaturesFolder folder) {
			// Swallows the one switch caused by restoring the selection below. This happens before
			// the wait cursor is set.
			if(_skipTaskSwitch) { _skipTaskSwitch=false; return; }

			this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
            try {
				// Check current view
				if (this._lastNode != null && panelClient.Controls.Count > 0 && panelClient.Controls[0] is ucBaseTasklist && !(panelClient.Controls[0] as ucBaseTasklist).ValidateInformation(true)) {
					this._skipTaskSwitch = true;
					tvMain.SelectedItem = _lastNode;
					return;
				}
				this._lastNode = (Node)tvMain.SelectedItem;
				
				// Without a folder, the view gets a permission object built with true and no
				// lookup is made. With a folder, the user's permissions on it are read over the
				// configuration pipe, honouring the folder hierarchy.
				ISimpleAdminPermission perm = new TableAdminPermission.SimpleAdminPermission(true);
				if (folder != null) {
					using (TableAdminPermission tap = new TableAdminPermission(folder.Installation, (folder.Installation as IAlbeNixSignaturesInstallation).AlbeNixComputer.Pipes.Configuration)) {
						// Get admin permissions for the user on this folder
                        perm = tap.GetAdminPermissionsByFolderIDAndAdminUserId(folder.Id, (folder.Installation as IAlbeNixSignaturesInstallation).User.Id, AdminPermissionOptionsEnum.HonorHierarchy);
					}
				}

				// If not view permisisons, show the forbidden view
				if (!perm.View) {
					// If the user lacks view permission, the requested view is replaced by the
					// forbidden view.
					newTaskview = new ucForbidden();
				}

				// SetInformation whether we only need to show permissions
				if (newTaskview is ucBaseTaskpad) {
					(newTaskview as ucBaseTaskpad).Permissions = perm;
					(newTaskview as ucBaseTaskpad).LeftControl = false;
					(newTaskview as ucBaseTaskpad).Folder = folder;
					(newTaskview as ucBaseTaskpad).ClearInformation();
					(newTaskview as ucBaseTaskpad).UpdateSecurity();
					(newTaskview as ucBaseTaskpad).UpdateContextMenu(contextMenuPopup);
				} else if (newTaskview is ucBaseTasklist) {
					(newTaskview as ucBaseTasklist).Permissions = perm;
					(newTaskview as ucBaseTasklist).LeftControl = false;
					(newTaskview as ucBaseTasklist).Folder = folder;
					(newTaskview as ucBaseTasklist).ClearInformation();
					(newTaskview as ucBaseTasklist).UpdateSecurity();
					(newTaskview as ucBaseTasklist).UpdateContextMenu(contextMenuPopup);
				}
				// Dock it in. Only the page that sholud be displayed will be placed in the
				// panelClient control.
				newTaskview.Dock = DockStyle.Fill;
				// The new view is added first, and older views are removed from index 0 until only
				// it remains. Each old view gets Leaving and LeftControl true before removal.
				panelClient.Controls.Add(newTaskview);

				while(panelClient.Controls.Count>1) {
					if (panelClient.Controls[0] is ucBaseTaskpad) {
						(panelClient.Controls[0] as ucBaseTaskpad).Leaving();
						(panelClient.Controls[0] as ucBaseTaskpad).LeftControl = true;
					} else if (panelClient.Controls[0] is ucBaseTasklist) {
						(panelClient.Controls[0] as ucBaseTasklist).Leaving();
						(panelClient.Controls[0] as ucBaseTasklist).LeftControl = true;
					}
					Control oldTaskview = panelClient.Controls[0];
					panelClient.Controls.RemoveAt(0);
					// The console's own panes are made anew on each selection and released here.
					// A component keeps its task view and returns it again, so that one stays.
					if (oldTaskview is ucSimpleTaskpad) oldTaskview.Dispose();
				}
				// The toolbar is cleared and refilled by the new view while updates are suspended.
				// Refresh and DoEvents paint it before UpdateInformation loads the view's data.
				this.tbMain.SuspendUpdate();
				this.tbMain.Items.Clear();
				if (newTaskview is ucBaseTaskpad) {
					(newTaskview as ucBaseTaskpad).UpdateToolbar(tbMain);
				} else if (newTaskview is ucBaseTasklist) {
					(newTaskview as ucBaseTasklist).UpdateToolbar(tbMain);
				}
                tbMain.ResumeUpdate();
				this.tbMain.Refresh();
				Application.DoEvents();
				if (newTaskview is ucBaseTaskpad) {
					(newTaskview as ucBaseTaskpad).UpdateInformation();
				} else if (newTaskview is ucBaseTasklist) {
					(newTaskview as ucBaseTasklist).UpdateInformation();
				}

			} finally {
                // Also runs on the early return after a failed validation, so the cursor never
                // stays as the wait cursor.
                this.Cursor = System.Windows.Forms.Cursors.Default;
            }
        } // void SwitchTaskView
		#endregion

		#region Properties
		/// <summary>
		/// Computer of the selected installation, or null when no installation is selected.
		/// </summary>
		private IAlbeNixSignaturesComputer Computer {
			get {
				if (Installation != null) {
					return Installation.AlbeNixComputer;
				} 
				return null;
			}
		} // IAlbeNixSignaturesComputer Computer

		/// <summary>
		/// Worked out again on every read from the selected node's Tag. An installation is used
		/// directly, and a component or folder yields its installation. The root, computers and any
		/// other Tag give null, which the menu handlers and SetVisibleOptions treat as "nothing to
		/// act on".
		/// </summary>
		private IAlbeNixSignaturesInstallation Installation {
			get {
				IAlbeNixSignaturesInstallation inst = null;

				if(tvMain.SelectedItem == null) {
					inst = null;
				} else if (tvMain.SelectedItem.Tag is IAlbeNixSignaturesInstallation) {
					inst = (IAlbeNixSignaturesInstallation)tvMain.SelectedItem.Tag;
				} else if (tvMain.SelectedItem.Tag is IAlbeNixSignaturesComponent) {
					inst = (tvMain.SelectedItem.Tag as IAlbeNixSignaturesComponent).Installation;
				} else if (tvMain.SelectedItem.Tag is IAlbeNixSignaturesFolder) {
					inst = (IAlbeNixSignaturesInstallation)(tvMain.SelectedItem.Tag as IAlbeNixSignaturesFolder).Installation;
				}
				return inst;
			} 
		} // IAlbeNixSignaturesInstallation Installation
		#endregion
	} // class frmMain
} // namespace QuariTo.AlbeNix.Signatures.Admin
