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

		private Xceed.SmartUI.Controls.ToolBar.SmartToolBar smartToolBar1;
		private Xceed.SmartUI.Controls.ToolBar.Tool toolNewFolder;
		private Xceed.SmartUI.Controls.ToolBar.Tool toolFolderProperties;
		private Xceed.SmartUI.Controls.ToolBar.SeparatorTool toolSep1;
		private Xceed.SmartUI.Controls.ToolBar.Tool toolHelp;

		private Xceed.SmartUI.Controls.MenuBar.SmartMenuBar contextMenuBar;
		private Xceed.SmartUI.Controls.MenuBar.MainMenuItem contextMenuParent;
		private Xceed.SmartUI.Controls.MenuBar.MenuItem contextMenuNewFolder;
		private Xceed.SmartUI.Controls.MenuBar.MenuItem contextMenuComponentProperties;
		private Xceed.SmartUI.Controls.MenuBar.SeparatorMenuItem contextMenuSep1;
		private System.Windows.Forms.Panel panelLeft2;
		private System.Windows.Forms.Panel panelRight;
		private System.Windows.Forms.Panel panelTopLine;
		private System.Windows.Forms.Label lblDesc;
		private Xceed.SmartUI.Controls.MenuBar.MenuItem contextMenuHelp;

		#endregion

		public ucDefTaskpad(StatusBarUpdateEventHandler StatusbarEventHandler)
		{
			try
			{
				InitializeComponent();
				FontUtils.UpdateFont(this);
				LayoutUtils.LoadControlSize(System.Reflection.Assembly.GetExecutingAssembly(), this);

				StatusBarEvent = StatusbarEventHandler;

				lblCaption.Text = ResourceUtils.GetString("PP4_RULES_COMPONENT_NAME");
				lblDesc.Text = ResourceUtils.GetString("PP4_RULES_COMPONENT_DESC");


				contextMenuNewFolder.Text = ResourceUtils.GetString("ALLFORMS_MENU_NEWFOLDER");
				contextMenuComponentProperties.Text = ResourceUtils.GetString("ALLFORMS_MENU_COMPONENTPROPERTIES");
				contextMenuHelp.Text = ResourceUtils.GetString("ALLFORMS_MENU_HELP");

				toolNewFolder.ToolTipText = ResourceUtils.GetString("ALLFORMS_TOOLTIP_NEWFOLDER");
				toolFolderProperties.ToolTipText = ResourceUtils.GetString("ALLFORMS_TOOLTIP_COMPONENTPROPERTIES");

			}
			catch (Exception e)
			{
				// Constructor failures are shown to the user instead of being thrown, so the
				// taskpad may be created only partly initialised.
				frmException fe = new frmException(e);
				fe.ShowDialog();
			}
		}

		protected override void Dispose(bool disposing)
		{
			try
			{
				if (disposing)
				{
					// The control size is saved while the child controls still exist, before the
					// base class disposes them.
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

		public override void UpdateSecurity() 
		{
			try
			{
				// Toolbar items for folder management are shown only to owners. toolHelp stays
				// hidden because the designer sets it that way.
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

		public override void UpdateToolbar(SmartToolBar toolbar) 
		{
			try
			{
				for (int i = 0; i < smartToolBar1.Items.Count; i++)
				{
					// Items are appended to the host toolbar without clearing it first. The host
					// must reset it between taskpads, or the items will repeat.
					toolbar.Items.Add(smartToolBar1.Items[i]);
				}
			}
			catch (Exception e)
			{
				frmException fe = new frmException(e);
				fe.ShowDialog();
			}
		}

		public override void UpdateContextMenu(PopupMenuItem contextMenu) 
		{
			try
			{
				// The shared context menu is cleared first, so only this taskpad's items appear.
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
		
		public override void PoppingContextMenu() 
		{
			try
			{
				contextMenuNewFolder.Visible = Permissions.Owner;
				contextMenuComponentProperties.Visible = Permissions.Owner;
				// The separator and Help entries are always hidden here, whatever the user's
				// permissions.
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

		#region New / show folder properties

		private void contextMenuNewFolder_Click(object sender, SmartItemClickEventArgs e)
		{
			try
			{
				// The owner check is repeated because the toolbar and context menu items share
				// this handler, and the click can arrive after permissions change.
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
				// false is passed here, while folder creation passes true.
				if (Permissions.Owner)
				{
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

		#region Help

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
			this.panelTop.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.smartToolBar1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.contextMenuBar)).BeginInit();
			this.panelTopLine.SuspendLayout();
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
			// ucDefTaskpad
			// 
			this.BackColor = System.Drawing.SystemColors.Window;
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
			this.ResumeLayout(false);
		}
		#endregion
	}
}
