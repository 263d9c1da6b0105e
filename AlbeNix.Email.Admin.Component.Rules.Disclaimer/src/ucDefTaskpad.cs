/*
 * Provides the admin taskpad for the disclaimer component: a captioned page with one options group
 * whose link and button open the disclaimer position maps dialog. The constructor builds the
 * designer layout, applies fonts and the saved size, then fills captions, menu texts and tooltips
 * from resources. The host calls UpdateSecurity and PoppingContextMenu to show owner-only items,
 * and UpdateToolbar and UpdateContextMenu to move this control's hidden toolbar and menu items
 * into its own toolbar and menu. UpdateInformation makes sure the PPE_DISCLAIMER_POS_MAPS setting
 * exists and holds the body-section map, and btnMaps_Click later reads that setting for editing.
 * Most methods catch every exception and show it in frmException instead of letting it propagate.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using QuariTo.AlbeNix.Email.Admin.Common;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Resources;

using Xceed.SmartUI;
using Xceed.SmartUI.UIStyle;
using Xceed.SmartUI.Controls.MenuBar;
using Xceed.SmartUI.Controls.ToolBar;

using Tool = Xceed.SmartUI.Controls.ToolBar.Tool;
using ToolBarSeparator = Xceed.SmartUI.Controls.ToolBar.SeparatorTool;
using MenuItem = Xceed.SmartUI.Controls.MenuBar.MenuItem;
using MenuItemSeparator = Xceed.SmartUI.Controls.MenuBar.SeparatorMenuItem;

namespace QuariTo.AlbeNix.Email.Admin.Component
{
	public class ucDefTaskpad : ucBaseTaskpad
	{
		#region Designer code

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		private System.Windows.Forms.Panel panelTop;
		internal System.Windows.Forms.Label lblCaption;
		internal System.Windows.Forms.PictureBox picCaption;

		/// <summary>
		/// Hidden in the designer, this toolbar only serves as a container whose items
		/// UpdateToolbar adds to the host's toolbar.
		/// </summary>
		private Xceed.SmartUI.Controls.ToolBar.SmartToolBar smartToolBar1;
		private Xceed.SmartUI.Controls.ToolBar.Tool toolNewFolder;
		private Xceed.SmartUI.Controls.ToolBar.Tool toolFolderProperties;
		private Xceed.SmartUI.Controls.ToolBar.SeparatorTool toolSep1;
		private Xceed.SmartUI.Controls.ToolBar.Tool toolHelp;

		private Xceed.SmartUI.Controls.MenuBar.SmartMenuBar contextMenuBar;
		/// <summary>
		/// Parent of the four context menu items that UpdateContextMenu adds to the host's popup
		/// menu; contextMenuBar itself is hidden.
		/// </summary>
		private Xceed.SmartUI.Controls.MenuBar.MainMenuItem contextMenuParent;
		private Xceed.SmartUI.Controls.MenuBar.MenuItem contextMenuNewFolder;
		private Xceed.SmartUI.Controls.MenuBar.MenuItem contextMenuComponentProperties;
		private Xceed.SmartUI.Controls.MenuBar.SeparatorMenuItem contextMenuSep1;
		private System.Windows.Forms.Panel panelLeft2;
		private System.Windows.Forms.Panel panelRight;
		private System.Windows.Forms.Panel panelTopLine;
		private System.Windows.Forms.Label lblDesc;
		private Xceed.Editors.WinPanel panelGroupOptions;
        private Xceed.Editors.WinPanel winPanel1;
        private Xceed.Editors.WinPanel panelOptionsMain;
        private Xceed.Editors.WinPanel panelOrder;
        private System.Windows.Forms.Label lblGroupOptions;
        private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.LinkLabel linkMaps;
		private Xceed.Editors.WinButton btnMaps;
		private Xceed.SmartUI.Controls.MenuBar.MenuItem contextMenuHelp;

		#endregion

		/// <summary>
		/// InitializeComponent has to run first, because the font, size and text calls below all
		/// touch controls it creates. The handler is stored in the base class's StatusBarEvent.
		/// </summary>
		public ucDefTaskpad(StatusBarUpdateEventHandler StatusbarEventHandler)
		{
			try
			{
				InitializeComponent();
				FontUtils.UpdateFont(this);
				// Restores the size stored for this control under the executing assembly; Dispose
				// writes it back with SaveControlSize.
				LayoutUtils.LoadControlSize(System.Reflection.Assembly.GetExecutingAssembly(), this);

				StatusBarEvent = StatusbarEventHandler;

				lblCaption.Text = ResourceUtils.GetString("PP4_DISCLAIMERS_COMPONENT_NAME");
				lblDesc.Text = ResourceUtils.GetString("PP4_DISCLAIMERS_COMPONENT_DESC");

				lblGroupOptions.Text = ResourceUtils.GetString("PP4_RULES_TASKPAD_GROUPOPTION");
				linkMaps.Text = ResourceUtils.GetString("PP4_RULES_TASKPAD_LINKDISCLAIMERMAPS");

				contextMenuNewFolder.Text = ResourceUtils.GetString("ALLFORMS_MENU_NEWFOLDER");
				contextMenuComponentProperties.Text = ResourceUtils.GetString("ALLFORMS_MENU_COMPONENTPROPERTIES");
				contextMenuHelp.Text = ResourceUtils.GetString("ALLFORMS_MENU_HELP");

				toolNewFolder.ToolTipText = ResourceUtils.GetString("ALLFORMS_TOOLTIP_NEWFOLDER");
				toolFolderProperties.ToolTipText = ResourceUtils.GetString("ALLFORMS_TOOLTIP_COMPONENTPROPERTIES");

			}
			catch (Exception e)
			{
				frmException fe = new frmException(e);
				fe.ShowDialog();
			}
		}

		/// <summary>
		/// The size is saved only on an explicit dispose, and before the container components are
		/// released.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			try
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
			catch (Exception e)
			{
				frmException fe = new frmException(e);
				fe.ShowDialog();
			}
		}

		#region Update information

		/// <summary>
		/// Only owners see the new-folder and properties tools and their separator; toolHelp keeps
		/// the hidden state set in the designer.
		/// </summary>
		public override void UpdateSecurity() 
		{
			try
			{
				toolNewFolder.Visible = Permissions.Owner;
				toolFolderProperties.Visible = Permissions.Owner;
				toolSep1.Visible = Permissions.Owner;
				
			}
			catch (Exception e)
			{
				frmException fe = new frmException(e);
				fe.ShowDialog();
			}
		}

		/// <summary>
		/// Adds the same tool objects, in designer order, to the host toolbar. The target is not
		/// cleared first, unlike UpdateContextMenu.
		/// </summary>
		public override void UpdateToolbar(SmartToolBar toolbar) 
		{
			try
			{
				for (int i = 0; i < smartToolBar1.Items.Count; i++)
				{
					toolbar.Items.Add(smartToolBar1.Items[i]);
				}
			}
			catch (Exception e)
			{
				frmException fe = new frmException(e);
				fe.ShowDialog();
			}
		}

		/// <summary>
		/// The host menu is emptied and then refilled with the four items of contextMenuParent, so
		/// repeated calls do not stack duplicates.
		/// </summary>
		public override void UpdateContextMenu(PopupMenuItem contextMenu) 
		{
			try
			{
				contextMenu.Items.Clear();
				for (int i = 0; i < contextMenuParent.Items.Count; i++)
				{
					contextMenu.Items.Add(contextMenuParent.Items[i]);
				}
			}
			catch (Exception e)
			{
				frmException fe = new frmException(e);
				fe.ShowDialog();
			}
		}
		
		/// <summary>
		/// Runs before the menu shows: the separator and help entry are always hidden, and the two
		/// folder entries follow Permissions.Owner.
		/// </summary>
		public override void PoppingContextMenu() 
		{
			try
			{
				contextMenuNewFolder.Visible = Permissions.Owner;
				contextMenuComponentProperties.Visible = Permissions.Owner;
				contextMenuSep1.Visible = false;
				contextMenuHelp.Visible = false;
			}
			catch (Exception e)
			{
				frmException fe = new frmException(e);
				fe.ShowDialog();
			}
		}

		#endregion

		/// <summary>
		/// Loading stays true while the settings table is checked, so btnMaps_Click ignores clicks
		/// made during this work.
		/// </summary>
		public override void UpdateInformation()
		{
			try
			{
				Loading = true;
				
				using (TableSettings ttable = new TableSettings(Installation, Installation.AlbeNixComputer.Pipes.Configuration))
				{
					//Read the disclaimer position maps
					ISetting setting = null;
					// A setting that cannot be read is logged, deleted and treated as missing, so
					// the branch below rebuilds it with defaults.
					try
					{
						setting = ttable.GetSettingByName("PPE_DISCLAIMER_POS_MAPS");
					}
					catch (Exception re)
					{
						Installation.AlbeNixComputer.Log.Warn("Failed to read PPE_DISCLAIMER_POS_MAPS, recreating entry",re);
						ttable.DeleteSettingByName("PPE_DISCLAIMER_POS_MAPS");
						setting = null;
					}

					//When table settings doesnt exist, create one
					if (setting == null)
					{
						// Builds the default list of six maps, each with the four flags the
						// CustomDisclaimerPosition constructor takes, and stores it as a version
						// 1.0 setting of type Both.
						CustomDisclaimerPositions positions = new CustomDisclaimerPositions();
						positions.Items.Add(new CustomDisclaimerPosition("-----", true, false, true, false));
						positions.Items.Add(new CustomDisclaimerPosition("<HR", true, false, false, false));
						positions.Items.Add(new CustomDisclaimerPosition("<DIV STYLE='BORDER:NONE", true, false, false, false));
						positions.Items.Add(new CustomDisclaimerPosition("<BLOCKQUOTE dir=ltr", true, false, false, false));
						positions.Items.Add(new CustomDisclaimerPosition("_____", true, true, true, false));
						positions.Items.Add(new CustomDisclaimerPosition(@"<span id=""OLK_SRC_BODY_SECTION"">", true, false, false, false));
						setting = ttable.UpdateSetting(Installation.User, SettingTypeEnum.Both, "PPE_DISCLAIMER_POS_MAPS", SettingVersionEnum.Ver100, positions);
					}

					//fix for updaters: add the body section map to the existing maps when it is missing
					else if (!Installation.GetSystemParameter("$SYS_DISCLAIMER_POS_1", false))
					{
						bool isPresent = false;
						string mapToSearch = @"<span id=""OLK_SRC_BODY_SECTION"">";
						CustomDisclaimerPositions positions = (CustomDisclaimerPositions)setting.Data;
						foreach (CustomDisclaimerPosition position in positions.Items)
						{
							// The comparison ignores case, so a stored "<SPAN ID=..." entry also
							// counts as present.
							if (string.Compare(mapToSearch, position.Map, true) == 0)
							{
								isPresent = true;
							}
						}

						//record is not present
						if (!isPresent)
						{
							positions.Items.Add(new CustomDisclaimerPosition(mapToSearch, true, false, false, false));
							setting = ttable.UpdateSetting(Installation.User, SettingTypeEnum.Both, "PPE_DISCLAIMER_POS_MAPS", SettingVersionEnum.Ver100, positions);
						}

						// The flag is set whether or not the map had to be added, so the scan runs
						// at most once per system.
						Installation.SetSystemParameter("$SYS_DISCLAIMER_POS_1", true);
					}
				}

				Loading = false;
			}
			catch (Exception e)
			{
				frmException fe = new frmException(e);
				fe.ShowDialog();
			}
		}

		#region New / show folder properties

		/// <summary>
		/// Shared by the toolbar tool and the menu item. The owner check repeats the visibility
		/// rule, so a call from a non-owner does nothing.
		/// </summary>
		private void contextMenuNewFolder_Click(object sender, SmartItemClickEventArgs e)
		{
			try
			{
				if (Permissions.Owner)
				{
					Folder.CreateNewFolderDialog(FindForm(), true);
				}
			}
			catch (Exception ex)
			{
				frmException fe = new frmException(ex);
				fe.ShowDialog();
			}
		}

		private void contextMenuComponentProperties_Click(object sender, SmartItemClickEventArgs e)
		{
			try
			{
				if (Permissions.Owner)
				{
					// Passes false here, while the new-folder handler passes true to
					// CreateNewFolderDialog.
					Folder.FolderProperties(FindForm(), false);
				}
			}
			catch (Exception ex)
			{
				frmException fe = new frmException(ex);
				fe.ShowDialog();
			}
		}

		#endregion

		#region Maps

		/// <summary>
		/// Forwards to the button handler, so the link gets the same Loading guard and error
		/// dialog.
		/// </summary>
		private void linkMaps_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			btnMaps_Click(sender, new EventArgs());
		}

		/// <summary>
		/// Does nothing while UpdateInformation is running. A missing setting raises an exception,
		/// which the catch below shows to the user.
		/// </summary>
		private void btnMaps_Click(object sender, System.EventArgs e)
		{
			try
			{
				if (!Loading)
				{
					using (TableSettings ttable = new TableSettings(Installation, Installation.AlbeNixComputer.Pipes.Configuration))
					{
						//Read disclaimer map
						ISetting setting = ttable.GetSettingByName("PPE_DISCLAIMER_POS_MAPS");
						if (setting == null)
						{
							throw new Exception("Custom disclaimer position settings not found");
						}

						//Create the CAR list
						Control[] UserControlsCAR = new Control[2];
						// The dialog runs two steps in array order: the maps editor first, then
						// ucStepModified.
						UserControlsCAR[0] = new ucStepDisclaimerMaps();
						UserControlsCAR[1] = new ucStepModified();

						// Create an instance of the properties dialog box.
						bool lockModified = false;
						// The dialog gets the setting read above, together with the folder and a
						// 500x400 size. The lockModified value it returns is not used afterwards.
						frmProperties DialogbBox = new frmProperties(UserControlsCAR, 
							Folder,
							new Size(500, 400), 
							false, 
							setting, 
							ResourceUtils.GetString("PP4_RULES_STEPDISCLAIMERMAPS_PROPERTIES_CAPTION"), 
							ResourceUtils.GetString("PP4_RULES_STEPDISCLAIMERMAPS_PROPERTIES_LBLTITLE"), 
							ResourceUtils.GetString("PP4_RULES_STEPDISCLAIMERMAPS_PROPERTIES_LBLTITLEDESC"), 
							"", "", null, out lockModified);

						// The dialog is disposed in the finally block even if ShowDialog throws.
						try
						{
							// Display the form as a modal dialog box.
							DialogbBox.ShowDialog(FindForm());
						}
						finally
						{
							// Dispose of the dialog box.
							DialogbBox.Dispose();
						}
					}
				}
			}
			catch (Exception ex)
			{
				frmException fe = new frmException(ex);
				fe.ShowDialog();
			}
		}

		#endregion

		#region Help

		/// <summary>
		/// Has no body; toolHelp is hidden in the designer and also left hidden by UpdateSecurity.
		/// </summary>
		private void toolHelp_Click(object sender, SmartItemClickEventArgs e)
		{

		}

		private void menuHelp_Click(object sender, EventArgs e)
		{

		}

		#endregion

		#region Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ucDefTaskpad));
			this.panelTop = new System.Windows.Forms.Panel();
			this.lblCaption = new System.Windows.Forms.Label();
			this.picCaption = new System.Windows.Forms.PictureBox();
			this.smartToolBar1 = new Xceed.SmartUI.Controls.ToolBar.SmartToolBar(this.components);
			this.toolNewFolder = new Xceed.SmartUI.Controls.ToolBar.Tool();
			this.toolFolderProperties = new Xceed.SmartUI.Controls.ToolBar.Tool();
			this.toolSep1 = new Xceed.SmartUI.Controls.ToolBar.SeparatorTool();
			this.toolHelp = new Xceed.SmartUI.Controls.ToolBar.Tool();
			this.contextMenuBar = new Xceed.SmartUI.Controls.MenuBar.SmartMenuBar(this.components);
			this.contextMenuParent = new Xceed.SmartUI.Controls.MenuBar.MainMenuItem("contextMenuParent");
			this.contextMenuNewFolder = new Xceed.SmartUI.Controls.MenuBar.MenuItem("contextMenuNewFolder");
			this.contextMenuComponentProperties = new Xceed.SmartUI.Controls.MenuBar.MenuItem("contextMenuComponentProperties");
			this.contextMenuSep1 = new Xceed.SmartUI.Controls.MenuBar.SeparatorMenuItem();
			this.contextMenuHelp = new Xceed.SmartUI.Controls.MenuBar.MenuItem("contextMenuHelp");
			this.panelLeft2 = new System.Windows.Forms.Panel();
			this.panelRight = new System.Windows.Forms.Panel();
			this.panelTopLine = new System.Windows.Forms.Panel();
			this.lblDesc = new System.Windows.Forms.Label();
			this.panelGroupOptions = new Xceed.Editors.WinPanel();
            this.winPanel1 = new Xceed.Editors.WinPanel();
            this.panelOptionsMain = new Xceed.Editors.WinPanel();
            this.panelOrder = new Xceed.Editors.WinPanel();
			this.linkMaps = new System.Windows.Forms.LinkLabel();
			this.btnMaps = new Xceed.Editors.WinButton();
            this.lblGroupOptions = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.panelTop.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.smartToolBar1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.contextMenuBar)).BeginInit();
			this.panelTopLine.SuspendLayout();
            this.panelGroupOptions.SuspendLayout();
            this.winPanel1.SuspendLayout();
			this.panelOptionsMain.SuspendLayout();
            this.panelOrder.SuspendLayout();
			this.SuspendLayout();
			// 
			// panelTop
			// 
			this.panelTop.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(15)), ((System.Byte)(48)), ((System.Byte)(99)));
			this.panelTop.Controls.Add(this.lblCaption);
			this.panelTop.Controls.Add(this.picCaption);
			this.panelTop.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelTop.Location = new System.Drawing.Point(0, 50);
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
															   this.toolNewFolder,
															   this.toolFolderProperties,
															   this.toolSep1,
															   this.toolHelp});
			this.smartToolBar1.Location = new System.Drawing.Point(0, 24);
			this.smartToolBar1.Name = "smartToolBar1";
			this.smartToolBar1.Size = new System.Drawing.Size(568, 26);
			this.smartToolBar1.TabIndex = 28;
			this.smartToolBar1.Text = "smartToolBar1";
			this.smartToolBar1.Visible = false;
			// 
			// toolNewFolder
			// 
			this.toolNewFolder.Image = ((System.Drawing.Image)(resources.GetObject("toolNewFolder.Image")));
			this.toolNewFolder.Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.contextMenuNewFolder_Click);
			// 
			// toolFolderProperties
			// 
			this.toolFolderProperties.Image = ((System.Drawing.Image)(resources.GetObject("toolFolderProperties.Image")));
			this.toolFolderProperties.Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.contextMenuComponentProperties_Click);
			// 
			// toolSep1
			// 
			this.toolSep1.Visible = false;
			// 
			// toolHelp
			// 
			this.toolHelp.Image = ((System.Drawing.Image)(resources.GetObject("toolHelp.Image")));
			this.toolHelp.Visible = false;
			this.toolHelp.Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.toolHelp_Click);
			// 
			// contextMenuBar
			// 
			this.contextMenuBar.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.contextMenuBar.Items.AddRange(new object[] {
																this.contextMenuParent});
			this.contextMenuBar.Location = new System.Drawing.Point(0, 0);
			this.contextMenuBar.Name = "contextMenuBar";
			this.contextMenuBar.Size = new System.Drawing.Size(568, 24);
			this.contextMenuBar.TabIndex = 31;
			this.contextMenuBar.Text = "contextMenuBar";
			this.contextMenuBar.UIStyle = Xceed.SmartUI.UIStyle.UIStyle.Office2003;
			this.contextMenuBar.Visible = false;
			// 
			// contextMenuParent
			// 
			this.contextMenuParent.Items.AddRange(new object[] {
																   this.contextMenuNewFolder,
																   this.contextMenuComponentProperties,
																   this.contextMenuSep1,
																   this.contextMenuHelp});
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
			// contextMenuHelp
			// 
			this.contextMenuHelp.Image = ((System.Drawing.Image)(resources.GetObject("contextMenuHelp.Image")));
			this.contextMenuHelp.Text = "contextMenuHelp";
			// 
			// panelLeft2
			// 
			this.panelLeft2.Dock = System.Windows.Forms.DockStyle.Left;
			this.panelLeft2.Location = new System.Drawing.Point(0, 90);
			this.panelLeft2.Name = "panelLeft2";
			this.panelLeft2.Size = new System.Drawing.Size(8, 318);
			this.panelLeft2.TabIndex = 68;
			// 
			// panelRight
			// 
			this.panelRight.Dock = System.Windows.Forms.DockStyle.Right;
			this.panelRight.Location = new System.Drawing.Point(560, 90);
			this.panelRight.Name = "panelRight";
			this.panelRight.Size = new System.Drawing.Size(8, 318);
			this.panelRight.TabIndex = 94;
			// 
			// panelTopLine
			// 
			this.panelTopLine.Controls.Add(this.lblDesc);
			this.panelTopLine.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelTopLine.DockPadding.All = 5;
			this.panelTopLine.Location = new System.Drawing.Point(8, 90);
			this.panelTopLine.Name = "panelTopLine";
			this.panelTopLine.Size = new System.Drawing.Size(552, 52);
			this.panelTopLine.TabIndex = 95;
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
			this.panelGroupOptions.Controls.Add(this.panel1);
			this.panelGroupOptions.Controls.Add(this.pictureBox1);
			this.panelGroupOptions.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelGroupOptions.DockPadding.All = 5;
			this.panelGroupOptions.Location = new System.Drawing.Point(8, 142);
			this.panelGroupOptions.Name = "panelGroupOptions";
			this.panelGroupOptions.Size = new System.Drawing.Size(552, 61);
			this.panelGroupOptions.TabIndex = 96;
			// 
            // winPanel1
            // 
            this.winPanel1.Controls.Add(this.panelOptionsMain);
            this.winPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.winPanel1.Location = new System.Drawing.Point(5, 12);
            this.winPanel1.Name = "winPanel1";
            this.winPanel1.Size = new System.Drawing.Size(542, 44);
            this.winPanel1.TabIndex = 88;
            this.winPanel1.UIStyle = Xceed.UI.UIStyle.Office2003;
            // 
			// panelOptionsMain
			// 
			this.panelOptionsMain.Controls.Add(this.panelOrder);
			this.panelOptionsMain.Controls.Add(this.lblGroupOptions);
			this.panelOptionsMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelOptionsMain.Location = new System.Drawing.Point(0, 0);
			this.panelOptionsMain.Name = "panelOptionsMain";
			this.panelOptionsMain.Size = new System.Drawing.Size(542, 44);
			this.panelOptionsMain.TabIndex = 88;
			// 
            // panelOrder
            // 
            this.panelOrder.Controls.Add(this.linkMaps);
            this.panelOrder.Controls.Add(this.btnMaps);
            this.panelOrder.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelOrder.DockPadding.All = 2;
            this.panelOrder.Location = new System.Drawing.Point(0, 16);
            this.panelOrder.Name = "panelOrder";
            this.panelOrder.Size = new System.Drawing.Size(542, 26);
            this.panelOrder.TabIndex = 7;
            // 
			// linkMaps
			// 
			this.linkMaps.ActiveLinkColor = System.Drawing.SystemColors.ControlText;
			this.linkMaps.Dock = System.Windows.Forms.DockStyle.Fill;
			this.linkMaps.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
			this.linkMaps.LinkColor = System.Drawing.SystemColors.ControlText;
			this.linkMaps.Location = new System.Drawing.Point(32, 2);
			this.linkMaps.Name = "linkMaps";
			this.linkMaps.Size = new System.Drawing.Size(508, 22);
			this.linkMaps.TabIndex = 94;
			this.linkMaps.TabStop = true;
			this.linkMaps.Text = "disclaimer maps";
			this.linkMaps.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.linkMaps.VisitedLinkColor = System.Drawing.SystemColors.ControlText;
			this.linkMaps.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkMaps_LinkClicked);
			// 
			// btnMaps
			// 
			this.btnMaps.CanSelect = false;
			this.btnMaps.Dock = System.Windows.Forms.DockStyle.Left;
			this.btnMaps.Image = ((System.Drawing.Image)(resources.GetObject("btnMaps.Image")));
			this.btnMaps.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnMaps.Location = new System.Drawing.Point(2, 2);
			this.btnMaps.Margins = new Xceed.Editors.Margins(7, 0, 0, 0);
			this.btnMaps.Name = "btnMaps";
			this.btnMaps.Size = new System.Drawing.Size(30, 22);
			this.btnMaps.TabIndex = 6;
			this.btnMaps.TabStop = false;
			this.btnMaps.Click += new System.EventHandler(this.btnMaps_Click);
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
			// panel1
			// 
			this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel1.Location = new System.Drawing.Point(5, 7);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(542, 5);
			this.panel1.TabIndex = 90;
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
			this.Controls.Add(this.panelTopLine);
			this.Controls.Add(this.panelRight);
			this.Controls.Add(this.panelLeft2);
			this.Controls.Add(this.panelTop);
			this.Controls.Add(this.smartToolBar1);
			this.Controls.Add(this.contextMenuBar);
			this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Name = "ucDefTaskpad";
			this.Size = new System.Drawing.Size(568, 408);
			this.panelTop.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.smartToolBar1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.contextMenuBar)).EndInit();
			this.panelTopLine.ResumeLayout(false);
            this.panelGroupOptions.ResumeLayout(false);
            this.winPanel1.ResumeLayout(false);
			this.panelOptionsMain.ResumeLayout(false);
            this.panelOrder.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
