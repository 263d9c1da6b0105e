/*
 * A user control that shows a default taskpad page: a dark caption header, a localized
 * description, and an options group whose link and button both open a fields dialog for the
 * current Folder. It holds a hidden toolbar and a hidden menu bar whose items UpdateToolbar and
 * UpdateContextMenu copy into the host's toolbar and popup menu. UpdateSecurity and
 * PoppingContextMenu then show or enable those items from Permissions.Owner and Permissions.Edit.
 * The tools and the menu items share two click handlers, and every public member and handler shows
 * exceptions in frmException instead of letting them escape.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Reflection;

using QuariTo.AlbeNix.Email.Admin.Common;
using QuariTo.AlbeNix.Email.Resources;
using QuariTo.ActiveDirectory;

using Xceed.SmartUI;
using Xceed.SmartUI.Controls.MenuBar;
using Xceed.SmartUI.Controls.ToolBar;
using Xceed.Editors;
using Xceed.Grid;

namespace QuariTo.AlbeNix.Email.Admin.Component
{
	public class ucDefTaskpad : ucBaseTaskpad
	{
		#region Designer variables
		/// <summary>
		/// Owns the toolbar and the menu bar built in InitializeComponent; Dispose releases it.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Panel panelTop;
		internal System.Windows.Forms.Label lblCaption;
		internal System.Windows.Forms.PictureBox picCaption;
		/// <summary>
		/// Hidden; it only carries the two tools that UpdateToolbar hands to the host toolbar.
		/// </summary>
		private Xceed.SmartUI.Controls.ToolBar.SmartToolBar smartToolBar1;
		private Xceed.SmartUI.Controls.ToolBar.Tool toolNewFolder;
		private Xceed.SmartUI.Controls.ToolBar.Tool toolFolderProperties;
		/// <summary>
		/// Hidden; its single parent item holds the two entries that UpdateContextMenu copies into
		/// the host popup.
		/// </summary>
		private Xceed.SmartUI.Controls.MenuBar.SmartMenuBar contextMenuBar;
		private Xceed.SmartUI.Controls.MenuBar.MainMenuItem contextMenuParent;
		private Xceed.SmartUI.Controls.MenuBar.MenuItem contextMenuNewFolder;
		private Xceed.SmartUI.Controls.MenuBar.MenuItem contextMenuComponentProperties;
		private System.Windows.Forms.Panel panelLeft2;
		private System.Windows.Forms.Panel panelTopLine;
		private System.Windows.Forms.Label lblDesc;
		private Xceed.Editors.WinPanel winPanel1;
		private System.Windows.Forms.LinkLabel linkFields;
		private Xceed.Editors.WinButton btnFields;
		private System.Windows.Forms.Panel panel1;
		private Xceed.Editors.WinPanel panelGroupOptions;
		private Xceed.Editors.WinPanel panelOptionsMain;
		private Xceed.Editors.WinPanel panelFields;
		private System.Windows.Forms.Label lblGroupOptions;
		private System.Windows.Forms.Panel panelRight;
		private System.Windows.Forms.PictureBox pictureBox1;
		#endregion

		#region Constructor/Destructor
		
		/// <summary>
		/// InitializeComponent must run first because every later line writes to controls it
		/// creates; the resource strings then replace the designer placeholder texts. An exception
		/// is shown in frmException, and the control stays only partly set up.
		/// </summary>
		public ucDefTaskpad(StatusBarUpdateEventHandler StatusbarEventHandler)
		{
			try 
			{
				InitializeComponent();
			
				FontUtils.UpdateFont(this);
				// Dispose saves the size back with the same assembly and control.
				LayoutUtils.LoadControlSize(Assembly.GetExecutingAssembly(), this);

				this.StatusBarEvent = StatusbarEventHandler;

				this.lblCaption.Text = ResourceUtils.GetString("PP4_TEMPLATES_TASKPAD_LBLCAPTION");
				this.lblDesc.Text = ResourceUtils.GetString("PP4_TEMPLATES_COMPONENT_DESC");
				this.lblGroupOptions.Text = ResourceUtils.GetString("PP4_TEMPLATES_TASKPAD_GROUPOPTIONS");

				this.linkFields.Text = ResourceUtils.GetString("PP4_TEMPLATES_TASKPAD_LINKFIELD");

				this.contextMenuNewFolder.Text = ResourceUtils.GetString("ALLFORMS_MENU_NEWFOLDER");
				this.contextMenuComponentProperties.Text = ResourceUtils.GetString("ALLFORMS_MENU_COMPONENTPROPERTIES");

				this.toolNewFolder.ToolTipText = ResourceUtils.GetString("ALLFORMS_TOOLTIP_NEWFOLDER");
				this.toolFolderProperties.ToolTipText = ResourceUtils.GetString("ALLFORMS_TOOLTIP_COMPONENTPROPERTIES");
			}
			catch(Exception ex) 
			{ 
				frmException exForm = new frmException(ex); 
				exForm.ShowDialog();
			}
		}

		protected override void Dispose( bool disposing )
		{
			try
			{
				// The size is saved only on an explicit dispose, not during finalization.
				if(disposing)
				{
					LayoutUtils.SaveControlSize(Assembly.GetExecutingAssembly(), this);

					if (components != null) 
					{
						components.Dispose();
					}
				}
				base.Dispose(disposing);
			}
			catch(Exception ex) 
			{ 
				frmException exForm = new frmException(ex); 
				exForm.ShowDialog();
			}
		}
		#endregion

		#region Implemented from base
		/// <summary>
		/// The two flags are read separately, so a user with Edit but not Owner can open the fields
		/// dialog yet sees neither tool.
		/// </summary>
		public override void UpdateSecurity()
		{
			try
			{
				// On/Off Toolbar
				this.toolNewFolder.Visible = Permissions.Owner;
				this.toolFolderProperties.Visible = Permissions.Owner;

				// Enable/Disable fields
				this.linkFields.Enabled = Permissions.Edit;
				this.btnFields.Enabled = Permissions.Edit;
			}
			catch(Exception ex) 
			{ 
				frmException exForm = new frmException(ex); 
				exForm.ShowDialog();
			}
		}

		/// <summary>
		/// Inserts the component's tools in the toolbar's items.
		/// </summary>
		public override void UpdateToolbar(SmartToolBar toolbar)
		{
			try
			{
				// Items are added in their designer order: new folder, then folder properties.
				for(int i=0; i < this.smartToolBar1.Items.Count;i++)
				{
					toolbar.Items.Add(this.smartToolBar1.Items[i]);
				}
			}
			catch(Exception ex) 
			{ 
				frmException exForm = new frmException(ex); 
				exForm.ShowDialog();
			}
		}

		/// <summary>
		/// Inserts the component's menu items in the context menu's items.
		/// </summary>
		public override void UpdateContextMenu(Xceed.SmartUI.Controls.MenuBar.PopupMenuItem contextMenu)
		{
			try
			{
				// Clearing first leaves the popup with only this taskpad's two entries and none
				// left from earlier content.
				contextMenu.Items.Clear();

				for(int i = 0; i < this.contextMenuParent.Items.Count; i ++) 
				{
					contextMenu.Items.Add(this.contextMenuParent.Items[i]);
				}
			}
			catch(Exception ex) 
			{ 
				frmException exForm = new frmException(ex); 
				exForm.ShowDialog();
			}
		}

		/// <summary>
		/// Runs before the popup opens, so non-owners see neither copied entry.
		/// </summary>
		public override void PoppingContextMenu()
		{
			try
			{
				this.contextMenuNewFolder.Visible = Permissions.Owner;
				this.contextMenuComponentProperties.Visible = Permissions.Owner;
			}
			catch(Exception ex) 
			{ 
				frmException exForm = new frmException(ex); 
				exForm.ShowDialog();
			}
		}

		public override void UpdateInformation()
		{
			// Not used
		}

		#endregion

		#region Event Handling

		private void contextMenuNewFolder_Click(System.Object sender, Xceed.SmartUI.SmartItemClickEventArgs e)
		{
			try 
			{
				// This handler also serves toolNewFolder, and the check makes a click do nothing
				// for non-owners even if the item is visible.
				if(Permissions.Owner)
				{
					Folder.CreateNewFolderDialog(this.FindForm(), true);
				}
			}
			catch(Exception ex) 
			{ 
				frmException exForm = new frmException(ex); 
				exForm.ShowDialog();
			}
		}

		private void contextMenuComponentProperties_Click(System.Object sender, Xceed.SmartUI.SmartItemClickEventArgs e)
		{
			try 
			{
				// This handler is shared with toolFolderProperties and follows the same Owner
				// rule.
				if(Permissions.Owner)
				{
					Folder.FolderProperties(this.FindForm(), false);
				}
			}
			catch(Exception ex) 
			{ 
				frmException exForm = new frmException(ex); 
				exForm.ShowDialog();
			}
		}
		#endregion

		#region Fields

		private void linkFields_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			// The link forwards to the button handler so both open the same dialog.
			btnFields_Click(sender, new EventArgs());
		}

		private void btnFields_Click(object sender, System.EventArgs e)
		{
			try
			{
				// The using block disposes the dialog once the modal ShowDialog returns, and the
				// hosting form is its owner.
				using(frmFields fields = new frmFields(Folder))
				{
					// Refresh the values
					fields.FillList();
					fields.ShowDialog(this.FindForm());
				}
			}
			catch(Exception ex) 
			{ 
				frmException exForm = new frmException(ex); 
				exForm.ShowDialog();
			}
		}
		#endregion

		private void toolHelp_Click(object sender, Xceed.SmartUI.SmartItemClickEventArgs e)
		{
		}

		private void menuHelp_Click(object sender, System.EventArgs e)
		{
		}

		#region init comp

    /// <summary>
    /// The controls are docked in reverse order of addition, so contextMenuBar docks at y 0,
    /// smartToolBar1 below it at y 24, panelTop at y 50 and panelTopLine at y 90. The side panels
    /// take 8 pixels on each side of the 568-wide control, which leaves 552 for the content.
    /// </summary>
    private void InitializeComponent() {
      this.components = new System.ComponentModel.Container();
      System.Resources.ResourceManager resources = new System.Resources.ResourceManager( typeof(QuariTo.AlbeNix.Email.Admin.Component.ucDefTaskpad) );
      this.panelTop = new System.Windows.Forms.Panel();
      this.lblCaption = new System.Windows.Forms.Label();
      this.picCaption = new System.Windows.Forms.PictureBox();
      this.smartToolBar1 = new Xceed.SmartUI.Controls.ToolBar.SmartToolBar(this.components);
      this.toolNewFolder = new Xceed.SmartUI.Controls.ToolBar.Tool();
      this.toolFolderProperties = new Xceed.SmartUI.Controls.ToolBar.Tool();
      this.contextMenuBar = new Xceed.SmartUI.Controls.MenuBar.SmartMenuBar(this.components);
      this.contextMenuParent = new Xceed.SmartUI.Controls.MenuBar.MainMenuItem("contextMenuParent");
      this.contextMenuNewFolder = new Xceed.SmartUI.Controls.MenuBar.MenuItem("contextMenuNewFolder");
      this.contextMenuComponentProperties = new Xceed.SmartUI.Controls.MenuBar.MenuItem("contextMenuComponentProperties");
      this.panelLeft2 = new System.Windows.Forms.Panel();
      this.panelTopLine = new System.Windows.Forms.Panel();
      this.lblDesc = new System.Windows.Forms.Label();
      this.panelGroupOptions = new Xceed.Editors.WinPanel();
      this.winPanel1 = new Xceed.Editors.WinPanel();
      this.panelOptionsMain = new Xceed.Editors.WinPanel();
      this.panelFields = new Xceed.Editors.WinPanel();
      this.linkFields = new System.Windows.Forms.LinkLabel();
      this.btnFields = new Xceed.Editors.WinButton();
      this.lblGroupOptions = new System.Windows.Forms.Label();
      this.panel1 = new System.Windows.Forms.Panel();
      this.pictureBox1 = new System.Windows.Forms.PictureBox();
      this.panelRight = new System.Windows.Forms.Panel();
      this.panelTop.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.smartToolBar1)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.contextMenuBar)).BeginInit();
      this.panelTopLine.SuspendLayout();
      ((System.Windows.Forms.Control)(this.panelGroupOptions)).SuspendLayout();
      ((System.Windows.Forms.Control)(this.winPanel1)).SuspendLayout();
      ((System.Windows.Forms.Control)(this.panelOptionsMain)).SuspendLayout();
      ((System.Windows.Forms.Control)(this.panelFields)).SuspendLayout();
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
      this.smartToolBar1.Items.AddRange(
						 new Xceed.SmartUI.SmartItem[ 2 ] {this.toolNewFolder,this.toolFolderProperties} );
      this.smartToolBar1.Location = new System.Drawing.Point( 0, 24 );
      this.smartToolBar1.Name = "smartToolBar1";
      this.smartToolBar1.Size = new System.Drawing.Size( 568, 26 );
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
      // contextMenuBar
      // 
      this.contextMenuBar.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
      this.contextMenuBar.Items.AddRange(
						 new Xceed.SmartUI.SmartItem[ 1 ] {this.contextMenuParent} );
      this.contextMenuBar.Location = new System.Drawing.Point( 0, 0 );
      this.contextMenuBar.Name = "contextMenuBar";
      this.contextMenuBar.Size = new System.Drawing.Size( 568, 24 );
      this.contextMenuBar.TabIndex = 30;
      this.contextMenuBar.Text = "contextMenuBar";
      this.contextMenuBar.UIStyle = Xceed.SmartUI.UIStyle.UIStyle.Windows;
      this.contextMenuBar.Visible = false;
      // 
      // contextMenuParent
      // 
      this.contextMenuParent.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
      this.contextMenuParent.Items.AddRange(
						 new Xceed.SmartUI.SmartItem[ 2 ] {this.contextMenuNewFolder,
																			 this.contextMenuComponentProperties} );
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
      this.panelLeft2.Location = new System.Drawing.Point( 0, 90 );
      this.panelLeft2.Name = "panelLeft2";
      this.panelLeft2.Size = new System.Drawing.Size(8, 318);
      this.panelLeft2.TabIndex = 66;
      // 
      // panelTopLine
      // 
      this.panelTopLine.Controls.Add(this.lblDesc);
      this.panelTopLine.Dock = System.Windows.Forms.DockStyle.Top;
      this.panelTopLine.DockPadding.All = 5;
      this.panelTopLine.Location = new System.Drawing.Point( 8, 90 );
      this.panelTopLine.Name = "panelTopLine";
      this.panelTopLine.Size = new System.Drawing.Size(552, 52);
      this.panelTopLine.TabIndex = 67;
      //
      // lblDesc
      // 
      this.lblDesc.Dock = System.Windows.Forms.DockStyle.Fill;
      this.lblDesc.Location = new System.Drawing.Point( 5,5 );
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
      this.panelGroupOptions.Location = new System.Drawing.Point( 8, 142 );
      this.panelGroupOptions.Name = "panelGroupOptions";
      this.panelGroupOptions.Size = new System.Drawing.Size(552, 61);
      this.panelGroupOptions.TabIndex = 91;
      // 
      // winPanel1
      // 
      this.winPanel1.Controls.Add(this.panelOptionsMain);
      this.winPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
      this.winPanel1.Location = new System.Drawing.Point( 5, 12 );
      this.winPanel1.Name = "winPanel1";
      this.winPanel1.Size = new System.Drawing.Size(542, 44);
      this.winPanel1.TabIndex = 88;
      this.winPanel1.UIStyle = Xceed.UI.UIStyle.Windows;
      // 
      // panelOptionsMain
      // 
      this.panelOptionsMain.Controls.Add(this.panelFields);
      this.panelOptionsMain.Controls.Add(this.lblGroupOptions);
      this.panelOptionsMain.Dock = System.Windows.Forms.DockStyle.Fill;
      this.panelOptionsMain.Location = new System.Drawing.Point( 0, 0 );
      this.panelOptionsMain.Name = "panelOptionsMain";
      this.panelOptionsMain.Size = new System.Drawing.Size(542, 44);
      this.panelOptionsMain.TabIndex = 88;
      // 
      // panelFields
      // 
      this.panelFields.Controls.Add(this.linkFields);
      this.panelFields.Controls.Add(this.btnFields);
      this.panelFields.Dock = System.Windows.Forms.DockStyle.Top;
      this.panelFields.DockPadding.All = 2;
      this.panelFields.Location = new System.Drawing.Point( 0, 16 );
      this.panelFields.Name = "panelFields";
      this.panelFields.Size = new System.Drawing.Size(542, 26);
      this.panelFields.TabIndex = 7;
      // 
      // linkFields
      // 
      this.linkFields.ActiveLinkColor = System.Drawing.SystemColors.ControlText;
      this.linkFields.Dock = System.Windows.Forms.DockStyle.Fill;
      this.linkFields.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
      this.linkFields.LinkColor = System.Drawing.SystemColors.ControlText;
      this.linkFields.Location = new System.Drawing.Point( 32, 2 );
      this.linkFields.Name = "linkFields";
      this.linkFields.Size = new System.Drawing.Size(508, 22);
      this.linkFields.TabIndex = 94;
      this.linkFields.TabStop = true;
      this.linkFields.Text = "directory fields";
      this.linkFields.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.linkFields.VisitedLinkColor = System.Drawing.SystemColors.ControlText;
      this.linkFields.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkFields_LinkClicked);
      // 
      // btnFields
      // 
      this.btnFields.CanSelect = false;
      this.btnFields.Dock = System.Windows.Forms.DockStyle.Left;
      this.btnFields.Image = ((System.Drawing.Image)(resources.GetObject("btnFields.Image")));
      this.btnFields.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.btnFields.Location = new System.Drawing.Point( 2, 2 );
      this.btnFields.Margins = new Xceed.Editors.Margins( 7,0,0,0 );
      this.btnFields.Name = "btnFields";
      this.btnFields.Size = new System.Drawing.Size(30, 22);
      this.btnFields.TabIndex = 6;
      this.btnFields.TabStop = false;
      this.btnFields.Click += new System.EventHandler(this.btnFields_Click);
      // 
      // lblGroupOptions
      // 
      this.lblGroupOptions.Dock = System.Windows.Forms.DockStyle.Top;
      this.lblGroupOptions.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
      this.lblGroupOptions.Location = new System.Drawing.Point( 0, 0 );
      this.lblGroupOptions.Name = "lblGroupOptions";
      this.lblGroupOptions.Size = new System.Drawing.Size(542, 16);
      this.lblGroupOptions.TabIndex = 0;
      this.lblGroupOptions.Text = "options";
      // 
      // panel1
      // 
      this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
      this.panel1.Location = new System.Drawing.Point( 5, 7 );
      this.panel1.Name = "panel1";
      this.panel1.Size = new System.Drawing.Size(542, 5);
      this.panel1.TabIndex = 90;
      // 
      // pictureBox1
      // 
      this.pictureBox1.Dock = System.Windows.Forms.DockStyle.Top;
      this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
      this.pictureBox1.Location = new System.Drawing.Point( 5, 5 );
      this.pictureBox1.Name = "pictureBox1";
      this.pictureBox1.Size = new System.Drawing.Size(600, 2);
      this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
      this.pictureBox1.TabIndex = 89;
      this.pictureBox1.TabStop = false;
      // 
      // panelRight
      // 
      this.panelRight.Dock = System.Windows.Forms.DockStyle.Right;
      this.panelRight.Location = new System.Drawing.Point( 560, 90 );
      this.panelRight.Name = "panelRight";
      this.panelRight.Size = new System.Drawing.Size(8, 318);
      this.panelRight.TabIndex = 92;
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
      ((System.Windows.Forms.Control)(this.panelGroupOptions)).ResumeLayout(false);
      ((System.Windows.Forms.Control)(this.winPanel1)).ResumeLayout(false);
      ((System.Windows.Forms.Control)(this.panelOptionsMain)).ResumeLayout(false);
      ((System.Windows.Forms.Control)(this.panelFields)).ResumeLayout(false);
      this.ResumeLayout(false);
    }
		#endregion

	}
}
