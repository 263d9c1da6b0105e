/*
 * Builds the taskpad panel for the folders monitoring component, with a caption, a description and
 * an options link. Its own toolbar and context menu bar are hidden, and their items are handed to
 * a host through UpdateToolbar and UpdateContextMenu. Permissions.Owner sets the visibility of the
 * new-folder and properties actions: UpdateSecurity sets it for the toolbar tools, and
 * PoppingContextMenu sets it for the menu items. Each toolbar tool and its matching menu item
 * share one click handler. The control's size is restored from saved layout at construction and
 * saved again on disposal.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Xceed.UI;
using Xceed.Grid;
using Xceed.Editors;
using Xceed.SmartUI;
using Xceed.SmartUI.UIStyle;
using Xceed.SmartUI.Controls.ToolBar;
using Xceed.SmartUI.Controls.MenuBar;
using QuariTo.Common;
using QuariTo.Data.Common;
using QuariTo.AlbeNix.Email.Resources;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Admin.Common;
using QuariTo.AlbeNix.Email.Monitoring.Folders;


namespace QuariTo.AlbeNix.Email.Admin.Component
{
	public class ucDefTaskpad : ucBaseTaskpad
	{

		// --------------------------------------------------------------------------------
		// Private Class Variables
		// --------------------------------------------------------------------------------

		private IContainer components = null;
		private Panel panelTop;
		internal Label lblCaption;
		internal PictureBox picCaption;
		/// <summary>
		/// Never shown in place; it only holds the tools that UpdateToolbar copies onto the host
		/// toolbar.
		/// </summary>
		private SmartToolBar smartToolBar1;
		private Xceed.SmartUI.Controls.ToolBar.Tool toolNewFolder;
		private Xceed.SmartUI.Controls.ToolBar.Tool toolFolderProperties;
		private SmartMenuBar contextMenuBar;
		/// <summary>
		/// Holds the menu items that UpdateContextMenu moves into the host's popup menu.
		/// </summary>
		private MainMenuItem contextMenuParent;
		private Xceed.SmartUI.Controls.MenuBar.MenuItem contextMenuNewFolder;
		private Panel panelLeft2;
		private Panel panelRight;
		private Panel panel1;
		private Label lblDesc;
		private WinPanel panelGroupOptions;
		private WinPanel winPanel1;
		private WinPanel panelOptionsMain;
		private WinPanel panelFields;
		private LinkLabel linkOptions;
		private WinButton btnOptions;
		private Label lblGroupOptions;
		private Panel panel2;
		private System.Windows.Forms.PictureBox pictureBox1;
		private Xceed.SmartUI.Controls.MenuBar.MenuItem contextMenuComponentProperties;


		public ucDefTaskpad(StatusBarUpdateEventHandler StatusbarEventHandler)
		{
			try
			{
				// ----------------------
				// Window and Font Setup
				// ----------------------

				InitializeComponent();

				FontUtils.UpdateFont(this);
				// Restores a saved size for this control, keyed by the executing assembly; Dispose
				// writes the size back with SaveControlSize.
				LayoutUtils.LoadControlSize(System.Reflection.Assembly.GetExecutingAssembly(),this);
		

				// Kept so the base taskpad can raise status bar updates to the host.
				this.StatusBarEvent = StatusbarEventHandler;


				// --------------
				// Localization
				// --------------

				this.lblCaption.Text = ResourceUtils.GetString("PP4_FOLDERS_TASKPAD_LBLCAPTION");
				// Replaces the placeholder text the designer assigns, so every visible string
				// comes from resources.
				this.lblDesc.Text = ResourceUtils.GetString("PP4_FOLDERS_COMPONENT_DESC");
				this.lblGroupOptions.Text = ResourceUtils.GetString("PP4_FOLDERS_TASKPAD_GROUPOPTIONS");
				this.linkOptions.Text = ResourceUtils.GetString("PP4_FOLDERS_TASKPAD_LINKOPTIONS");
				contextMenuNewFolder.Text = ResourceUtils.GetString("ALLFORMS_MENU_NEWFOLDER");
				contextMenuComponentProperties.Text = ResourceUtils.GetString("ALLFORMS_MENU_COMPONENTPROPERTIES");
				toolNewFolder.ToolTipText = ResourceUtils.GetString("ALLFORMS_TOOLTIP_NEWFOLDER");
				toolFolderProperties.ToolTipText = ResourceUtils.GetString("ALLFORMS_TOOLTIP_COMPONENTPROPERTIES");

			}
			catch (Exception f)
			{
				frmException fE = new frmException(f);
				fE.ShowDialog();
			}
		}



		// --------------------------------------------------------------------------------
		// id=dispose, ver=3.0.0 (26-Sep-2006)
		// --------------------------------------------------------------------------------

		protected override void Dispose( bool disposing )
		{
			try 
			{
				if (disposing) 
				{
					// Runs only on an explicit Dispose, so the layout is saved while the control
					// and its size are still valid, before the components are released.
					LayoutUtils.SaveControlSize(System.Reflection.Assembly.GetExecutingAssembly(),this);
					if (components != null) 
					{
						components.Dispose();
					}
				}
				base.Dispose( disposing );
			}
			catch (Exception f) 
			{
				frmException fE = new frmException(f);
				fE.ShowDialog();
			}
		}




		// --------------------------------------------------------------------------------
		// id=updatepermissions, ver=3.0.0 (26-Sep-2006)
		// --------------------------------------------------------------------------------

		public override void UpdateSecurity()
		{			
			try
			{
				// ------------------
				// Toolbar & Menubar
				// ------------------

				toolNewFolder.Visible = Permissions.Owner;
				// Only the toolbar tools are set here; the context menu items get the same rule
				// each time the menu pops up.
				toolFolderProperties.Visible = Permissions.Owner;
			}
			catch (Exception fX)
			{
				frmException fE = new frmException(fX);
				fE.ShowDialog();
			}
		}


		public override void UpdateToolbar(SmartToolBar toolbar)
		{			
			try
			{
				// The host toolbar is not cleared first, unlike the host context menu in
				// UpdateContextMenu.
				for (int i=0; i<smartToolBar1.Items.Count; i++)
				{
					toolbar.Items.Add(smartToolBar1.Items[i]);
				}
			}
			catch (Exception fX)
			{
				frmException fE = new frmException(fX);
				fE.ShowDialog();
			}
		}


		public override void UpdateContextMenu(PopupMenuItem contextMenu)
		{		
			try
			{
				// Clearing first leaves the shared popup with only this taskpad's items.
				contextMenu.Items.Clear();

				for (int i=0; i<contextMenuParent.Items.Count; i++)
				{
					contextMenu.Items.Add(contextMenuParent.Items[i]);
				}
			}
			catch (Exception fX)
			{
				frmException fE = new frmException(fX);
				fE.ShowDialog();
			}
		}


		public override void PoppingContextMenu()
		{
			try
			{
				// Checked again on every popup, so a change in permissions shows up the next time
				// the menu opens.
				contextMenuNewFolder.Visible = Permissions.Owner;
				contextMenuComponentProperties.Visible = Permissions.Owner;
			}
			catch (Exception fX)
			{
				frmException fE = new frmException(fX);
				fE.ShowDialog();
			}
		}



		// --------------------------------------------------------------------------------
		// id=updateinformation, ver=3.0.0 (26-Sep-2006)
		// --------------------------------------------------------------------------------

		public override void UpdateInformation()
		{
		}



		// ------------------------
		// Toolbar event handlers
		// ------------------------

		private void contextMenuNewFolder_Click(object sender, SmartItemClickEventArgs e)
		{			
			try
			{
				if (Permissions.Owner)
				{
					// Guards against re-entry, such as a second click arriving while the wizard
					// from the first click is still open.
					if (Loading == true)
						return;

					Loading = true;
					try
					{

					// Owner lets the click through, but the wizard also needs Create; an owner
					// without Create gets no response.
					if (Permissions.Create)
					{
						if (Folder.NewItemWizard(ResourceUtils.GetString("PP4_FOLDERS_WIZARD_CAPTION"), "", "", false))
						{
							// Remote objects are refreshed only when the wizard reports success,
							// so a cancelled wizard causes no reload.
							Folder.Component.RefreshRemoteObjects();
						}
					}

					}
					finally
					{
						// Runs even if the wizard throws, so later clicks are not blocked for
						// good.
						Loading = false;
					}
				}
			}
			catch (Exception fX)
			{
				frmException fE = new frmException(fX);
				fE.ShowDialog();
			}
		}

		private void contextMenuComponentProperties_Click(object sender, SmartItemClickEventArgs e)
		{
			try
			{
				if (Permissions.Owner)
				{
					// The hosting form is passed as the owner of the properties dialog.
					Folder.FolderProperties(this.FindForm(),false);
				}
			}
			catch (Exception fX)
			{
				frmException fE = new frmException(fX);
				fE.ShowDialog();
			}
		}

		private void toolHelp_Click(object sender, Xceed.SmartUI.SmartItemClickEventArgs e)
		{
		
		}

		private void menuHelp_Click(object sender, System.EventArgs e)
		{
		
		}



		private void linkOptions_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			// The link and the button open the same dialog.
			btnOptions_Click(sender,new EventArgs());
		}

		private void btnOptions_Click(object sender, System.EventArgs e)
		{
			try
			{
				// The using block keeps the settings table open for the whole modal dialog and
				// disposes it only after the dialog closes.
				using (TableSettings tableSettings = new TableSettings(this.Installation,this.Installation.AlbeNixComputer.Pipes.Configuration))
				{

					ISetting originalSetting = tableSettings.GetSettingByName("PPE_MONITORING_FOLDER_DISPLAY");
					// On first use no display setting exists yet, so a user preference is created
					// with default paging values and passed to the dialog instead of null.
					if (originalSetting == null)
					{	
						originalSetting = tableSettings.UpdateSetting(Installation.User,SettingTypeEnum.UserPreference,"PPE_MONITORING_FOLDER_DISPLAY",SettingVersionEnum.v1,new MonitoringFolderDisplaySettings(MonitoringFolderPagingEnum.Secured,100));
					}


					// Opens a properties wizard with two steps, folder options and then the
					// modified step, that edits the display setting.
					this.Folder.ItemProperties
						(
						this.FindForm(),
						new Admin.Common.ucBaseWizard[] {new ucStep_FolderOptions(),new Admin.Common.ucStepModified()},

						originalSetting,
						
						ResourceUtils.GetString("PP4_FOLDERS_OPTIONS_PROPERTIES_CAPTION"), 
						ResourceUtils.GetString("PP4_FOLDERS_OPTIONS_PROPERTIES_LBLTITLE"),
						ResourceUtils.GetString("PP4_FOLDERS_OPTIONS_PROPERTIES_LBLTITLEDESC"), 
						"", 

						"",
						false
						);
				}

			}
			catch (Exception fX)
			{
				frmException fE = new frmException(fX);
				fE.ShowDialog();
			}
		}












		// --------------------------------------------------------------------------------
		#region Component Designer generated code
		// --------------------------------------------------------------------------------



		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ucDefTaskpad));
			this.panelTop = new System.Windows.Forms.Panel();
			this.lblCaption = new System.Windows.Forms.Label();
			this.picCaption = new System.Windows.Forms.PictureBox();
			this.smartToolBar1 = new Xceed.SmartUI.Controls.ToolBar.SmartToolBar(this.components);
			this.toolFolderProperties = new Xceed.SmartUI.Controls.ToolBar.Tool();
			this.toolNewFolder = new Xceed.SmartUI.Controls.ToolBar.Tool();
			this.contextMenuBar = new Xceed.SmartUI.Controls.MenuBar.SmartMenuBar(this.components);
			this.contextMenuParent = new Xceed.SmartUI.Controls.MenuBar.MainMenuItem("contextMenuParent");
			this.contextMenuNewFolder = new Xceed.SmartUI.Controls.MenuBar.MenuItem("contextMenuNewFolder");
			this.contextMenuComponentProperties = new Xceed.SmartUI.Controls.MenuBar.MenuItem("contextMenuComponentProperties");
			this.panelLeft2 = new System.Windows.Forms.Panel();
			this.panelRight = new System.Windows.Forms.Panel();
			this.panel1 = new System.Windows.Forms.Panel();
			this.lblDesc = new System.Windows.Forms.Label();
			this.panelGroupOptions = new Xceed.Editors.WinPanel();
			this.winPanel1 = new Xceed.Editors.WinPanel();
			this.panelOptionsMain = new Xceed.Editors.WinPanel();
			this.panelFields = new Xceed.Editors.WinPanel();
			this.linkOptions = new System.Windows.Forms.LinkLabel();
			this.btnOptions = new Xceed.Editors.WinButton();
			this.lblGroupOptions = new System.Windows.Forms.Label();
			this.panel2 = new System.Windows.Forms.Panel();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.panelTop.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.smartToolBar1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.contextMenuBar)).BeginInit();
			this.panel1.SuspendLayout();
			this.panelGroupOptions.SuspendLayout();
			this.winPanel1.SuspendLayout();
			this.panelOptionsMain.SuspendLayout();
			this.panelFields.SuspendLayout();
			this.SuspendLayout();
			// 
			// panelTop
			// 
			this.panelTop.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(15)), ((System.Byte)(48)), ((System.Byte)(99)));
			this.panelTop.Controls.Add(this.lblCaption);
			this.panelTop.Controls.Add(this.picCaption);
			this.panelTop.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelTop.Location = new System.Drawing.Point(0, 51);
			this.panelTop.Name = "panelTop";
			this.panelTop.Size = new System.Drawing.Size(568, 40);
			this.panelTop.TabIndex = 12;
			// 
			// lblCaption
			// 
			this.lblCaption.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblCaption.Font = new System.Drawing.Font("Trebuchet MS", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblCaption.ForeColor = System.Drawing.Color.White;
			this.lblCaption.Location = new System.Drawing.Point(40, 0);
			this.lblCaption.Name = "lblCaption";
			this.lblCaption.Size = new System.Drawing.Size(528, 40);
			this.lblCaption.TabIndex = 1;
			this.lblCaption.Text = "PP30_FILTERS_TASKPAD_LBLCAPTION";
			this.lblCaption.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblCaption.UseMnemonic = false;
			// 
			// picCaption
			// 
			this.picCaption.Dock = System.Windows.Forms.DockStyle.Left;
			this.picCaption.Image = ((System.Drawing.Image)(resources.GetObject("picCaption.Image")));
			this.picCaption.Location = new System.Drawing.Point(0, 0);
			this.picCaption.Name = "picCaption";
			this.picCaption.Size = new System.Drawing.Size(40, 40);
			this.picCaption.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.picCaption.TabIndex = 0;
			this.picCaption.TabStop = false;
			// 
			// smartToolBar1
			// 
			this.smartToolBar1.Items.AddRange(new object[] {
																this.toolFolderProperties,
																this.toolNewFolder});
			this.smartToolBar1.Location = new System.Drawing.Point(0, 24);
			this.smartToolBar1.Name = "smartToolBar1";
			this.smartToolBar1.Size = new System.Drawing.Size(568, 27);
			this.smartToolBar1.TabIndex = 28;
			this.smartToolBar1.Text = "smartToolBar1";
			this.smartToolBar1.UIStyle = Xceed.SmartUI.UIStyle.UIStyle.XP;
			this.smartToolBar1.Visible = false;
			// 
			// toolFolderProperties
			// 
			this.toolFolderProperties.Image = ((System.Drawing.Image)(resources.GetObject("toolFolderProperties.Image")));
			this.toolFolderProperties.Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.contextMenuComponentProperties_Click);
			// 
			// toolNewFolder
			// 
			this.toolNewFolder.Image = ((System.Drawing.Image)(resources.GetObject("toolNewFolder.Image")));
			this.toolNewFolder.Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.contextMenuNewFolder_Click);
			// 
			// contextMenuBar
			// 
			this.contextMenuBar.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.contextMenuBar.Items.AddRange(new object[] {
																this.contextMenuParent});
			this.contextMenuBar.Location = new System.Drawing.Point(0, 0);
			this.contextMenuBar.Name = "contextMenuBar";
			this.contextMenuBar.Size = new System.Drawing.Size(568, 24);
			this.contextMenuBar.TabIndex = 30;
			this.contextMenuBar.Text = "contextMenuBar";
			this.contextMenuBar.UIStyle = Xceed.SmartUI.UIStyle.UIStyle.Professional;
			this.contextMenuBar.Visible = false;
			// 
			// contextMenuParent
			// 
			this.contextMenuParent.Items.AddRange(new object[] {
																   this.contextMenuNewFolder,
																   this.contextMenuComponentProperties});
			this.contextMenuParent.Text = "contextMenuParent";
			// 
			// contextMenuNewFolder
			// 
			this.contextMenuNewFolder.Image = ((System.Drawing.Image)(resources.GetObject("contextMenuNewFolder.Image")));
			this.contextMenuNewFolder.Text = "contextMenuNewFolder";
			this.contextMenuNewFolder.Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.contextMenuNewFolder_Click);
			// 
			// contextMenuComponentProperties
			// 
			this.contextMenuComponentProperties.Image = ((System.Drawing.Image)(resources.GetObject("contextMenuComponentProperties.Image")));
			this.contextMenuComponentProperties.Text = "contextMenuComponentProperties";
			this.contextMenuComponentProperties.Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.contextMenuComponentProperties_Click);
			// 
			// panelLeft2
			// 
			this.panelLeft2.Dock = System.Windows.Forms.DockStyle.Left;
			this.panelLeft2.Location = new System.Drawing.Point(0, 91);
			this.panelLeft2.Name = "panelLeft2";
			this.panelLeft2.Size = new System.Drawing.Size(8, 329);
			this.panelLeft2.TabIndex = 66;
			// 
			// panelRight
			// 
			this.panelRight.Dock = System.Windows.Forms.DockStyle.Right;
			this.panelRight.Location = new System.Drawing.Point(560, 91);
			this.panelRight.Name = "panelRight";
			this.panelRight.Size = new System.Drawing.Size(8, 329);
			this.panelRight.TabIndex = 67;
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.lblDesc);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel1.DockPadding.All = 5;
			this.panel1.Location = new System.Drawing.Point(8, 91);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(552, 52);
			this.panel1.TabIndex = 70;
			// 
			// lblDesc
			// 
			this.lblDesc.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblDesc.Location = new System.Drawing.Point(5, 5);
			this.lblDesc.Name = "lblDesc";
			this.lblDesc.Size = new System.Drawing.Size(542, 42);
			this.lblDesc.TabIndex = 0;
			this.lblDesc.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// panelGroupOptions
			// 
			this.panelGroupOptions.Controls.Add(this.winPanel1);
			this.panelGroupOptions.Controls.Add(this.panel2);
			this.panelGroupOptions.Controls.Add(this.pictureBox1);
			this.panelGroupOptions.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelGroupOptions.DockPadding.All = 5;
			this.panelGroupOptions.Location = new System.Drawing.Point(8, 143);
			this.panelGroupOptions.Name = "panelGroupOptions";
			this.panelGroupOptions.Size = new System.Drawing.Size(552, 61);
			this.panelGroupOptions.TabIndex = 92;
			// 
			// winPanel1
			// 
			this.winPanel1.Controls.Add(this.panelOptionsMain);
			this.winPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.winPanel1.Location = new System.Drawing.Point(5, 12);
			this.winPanel1.Name = "winPanel1";
			this.winPanel1.Size = new System.Drawing.Size(542, 44);
			this.winPanel1.TabIndex = 88;
			this.winPanel1.UIStyle = Xceed.UI.UIStyle.OfficeXP;
			// 
			// panelOptionsMain
			// 
			this.panelOptionsMain.Controls.Add(this.panelFields);
			this.panelOptionsMain.Controls.Add(this.lblGroupOptions);
			this.panelOptionsMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelOptionsMain.Location = new System.Drawing.Point(0, 0);
			this.panelOptionsMain.Name = "panelOptionsMain";
			this.panelOptionsMain.Size = new System.Drawing.Size(542, 44);
			this.panelOptionsMain.TabIndex = 88;
			// 
			// panelFields
			// 
			this.panelFields.Controls.Add(this.linkOptions);
			this.panelFields.Controls.Add(this.btnOptions);
			this.panelFields.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelFields.DockPadding.All = 2;
			this.panelFields.Location = new System.Drawing.Point(0, 16);
			this.panelFields.Name = "panelFields";
			this.panelFields.Size = new System.Drawing.Size(542, 26);
			this.panelFields.TabIndex = 7;
			// 
			// linkOptions
			// 
			this.linkOptions.ActiveLinkColor = System.Drawing.SystemColors.ControlText;
			this.linkOptions.Dock = System.Windows.Forms.DockStyle.Fill;
			this.linkOptions.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
			this.linkOptions.LinkColor = System.Drawing.SystemColors.ControlText;
			this.linkOptions.Location = new System.Drawing.Point(32, 2);
			this.linkOptions.Name = "linkOptions";
			this.linkOptions.Size = new System.Drawing.Size(508, 22);
			this.linkOptions.TabIndex = 94;
			this.linkOptions.TabStop = true;
			this.linkOptions.Text = "options";
			this.linkOptions.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.linkOptions.VisitedLinkColor = System.Drawing.SystemColors.ControlText;
			this.linkOptions.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkOptions_LinkClicked);
			// 
			// btnOptions
			// 
			this.btnOptions.CanSelect = false;
			this.btnOptions.Dock = System.Windows.Forms.DockStyle.Left;
			this.btnOptions.Image = ((System.Drawing.Image)(resources.GetObject("btnOptions.Image")));
			this.btnOptions.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnOptions.Location = new System.Drawing.Point(2, 2);
			this.btnOptions.Margins = new Xceed.Editors.Margins(7, 0, 0, 0);
			this.btnOptions.Name = "btnOptions";
			this.btnOptions.Size = new System.Drawing.Size(30, 22);
			this.btnOptions.TabIndex = 6;
			this.btnOptions.TabStop = false;
			this.btnOptions.Click += new System.EventHandler(this.btnOptions_Click);
			// 
			// lblGroupOptions
			// 
			this.lblGroupOptions.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblGroupOptions.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblGroupOptions.Location = new System.Drawing.Point(0, 0);
			this.lblGroupOptions.Name = "lblGroupOptions";
			this.lblGroupOptions.Size = new System.Drawing.Size(542, 16);
			this.lblGroupOptions.TabIndex = 0;
			this.lblGroupOptions.Text = "options";
			// 
			// panel2
			// 
			this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel2.Location = new System.Drawing.Point(5, 7);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(542, 5);
			this.panel2.TabIndex = 90;
			// 
			// pictureBox1
			// 
			this.pictureBox1.Dock = System.Windows.Forms.DockStyle.Top;
			this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
			this.pictureBox1.Location = new System.Drawing.Point(5, 5);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(600, 2);
			this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.pictureBox1.TabIndex = 89;
			this.pictureBox1.TabStop = false;
			// 
			// ucDefTaskpad
			// 
			this.BackColor = System.Drawing.SystemColors.Window;
			this.Controls.Add(this.panelGroupOptions);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.panelRight);
			this.Controls.Add(this.panelLeft2);
			this.Controls.Add(this.panelTop);
			this.Controls.Add(this.smartToolBar1);
			this.Controls.Add(this.contextMenuBar);
			this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Name = "ucDefTaskpad";
			this.Size = new System.Drawing.Size(568, 420);
			this.panelTop.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.smartToolBar1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.contextMenuBar)).EndInit();
			this.panel1.ResumeLayout(false);
			this.panelGroupOptions.ResumeLayout(false);
			this.winPanel1.ResumeLayout(false);
			this.panelOptionsMain.ResumeLayout(false);
			this.panelFields.ResumeLayout(false);
			this.ResumeLayout(false);

		}


		#endregion


	}
}
