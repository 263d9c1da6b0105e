/*
 * Builds a taskpad user control with a caption bar, a description, an options group and an import
 * group. The constructor localizes the text and restores saved control sizes. The host then calls
 * the overridden Update methods to apply permissions, lend its hidden toolbar and menu items, and
 * show the folder's name and description. The rule-order link and button share one handler, which
 * opens a modal dialog guarded by the inherited Loading flag. Most methods catch exceptions and
 * show them in an exception dialog instead of rethrowing them.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Xceed.SmartUI;

using QuariTo.AlbeNix.Email.Admin.Common;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Resources;
using Xceed.Editors;

namespace QuariTo.AlbeNix.Email.Admin.Component
{
	public class ucDefTaskpad : QuariTo.AlbeNix.Email.Admin.Common.ucBaseTaskpad
	{
		#region Component Designer variables
		/// <summary>
		/// Owns the toolbar and menu bar that are created with it, and is disposed in Dispose.
		/// </summary>
		private System.ComponentModel.IContainer components;

		private System.Windows.Forms.Panel panelTop;
		internal System.Windows.Forms.Label lblCaption;
		internal System.Windows.Forms.PictureBox picCaption;
		/// <summary>
		/// Never shown itself; its items are only a source that UpdateToolbar adds to the host's
		/// toolbar.
		/// </summary>
		private Xceed.SmartUI.Controls.ToolBar.SmartToolBar smartToolBar1;
		private Xceed.SmartUI.Controls.ToolBar.Tool toolFolderProperties;
		/// <summary>
		/// Hidden as well; the items under contextMenuParent are handed to the host's context menu
		/// by UpdateContextMenu.
		/// </summary>
		private Xceed.SmartUI.Controls.MenuBar.SmartMenuBar contextMenuBar;
		private Xceed.SmartUI.Controls.MenuBar.MainMenuItem contextMenuParent;
		private System.Windows.Forms.Panel panelLeft2;
		private System.Windows.Forms.Panel panelRight;
		private System.Windows.Forms.Panel panelTopLine;
		private System.Windows.Forms.Label lblDesc;
		private Xceed.Editors.WinPanel panelGroupOptions;
		private Xceed.Editors.WinPanel winPanel1;
		private Xceed.Editors.WinPanel panelOptionsMain;
		private Xceed.Editors.WinPanel panelOrder;
		private System.Windows.Forms.LinkLabel linkOrder;
		private Xceed.Editors.WinButton btnOrder;
		private System.Windows.Forms.Label lblGroupOptions;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.PictureBox pictureBox1;
		private Xceed.Editors.WinPanel panelImport;
		private Xceed.Editors.WinPanel winPanel3;
		private Xceed.Editors.WinPanel winPanel4;
		private Xceed.Editors.WinPanel winPanel5;
		private System.Windows.Forms.LinkLabel linkImport;
		private Xceed.Editors.WinButton btnImport;
		private System.Windows.Forms.Label lblGroupImport;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.PictureBox pictureBox2;
		private Xceed.SmartUI.Controls.MenuBar.MenuItem contextMenuComponentProperties;
		#endregion

		public ucDefTaskpad(StatusBarUpdateEventHandler StatusbarEventHandler)
		{
			try
			{
				// Must run first, because every later line touches controls it creates; if it
				// throws, the rest is skipped and the designer placeholder text stays.
				InitializeComponent();
				
				FontUtils.UpdateFont(this);
				// Restores the sizes that Dispose saves with SaveControlSize, keyed by this
				// assembly and this control.
				LayoutUtils.LoadControlSize(System.Reflection.Assembly.GetExecutingAssembly(),this);

				StatusBarEvent = StatusbarEventHandler;
				
				//Set Language

				lblCaption.Text = ResourceUtils.GetString("PP4_RULEPARENT_TASKPAD_LBLCAPTION");
				// The caption and description set here are only placeholders until
				// UpdateInformation replaces them with the folder's name and description.
				lblDesc.Text = ResourceUtils.GetString("PP4_RULEPARENT_TASKPAD_LBLDESC");

				contextMenuComponentProperties.Text = ResourceUtils.GetString("ALLFORMS_MENU_COMPONENTPROPERTIES");

				lblGroupOptions.Text = ResourceUtils.GetString("PP4_RULEPARENT_TASKPAD_GROUPOPTIONS");
				linkOrder.Text = ResourceUtils.GetString("PP4_RULEPARENT_TASKPAD_LBLRULEORDER");

				lblGroupImport.Text = ResourceUtils.GetString("PP4_RULEPARENT_TASKPAD_GROUPIMPORT");
				linkImport.Text = ResourceUtils.GetString("PP4_RULEPARENT_TASKPAD_LBLIMPORT");
					
				toolFolderProperties.ToolTipText = ResourceUtils.GetString("ALLFORMS_TOOLTIP_COMPONENTPROPERTIES");
			}
			catch(Exception ex)
			{
				frmException FormException = new frmException(ex);
				FormException.ShowDialog();
			}
		}

		#region Component Designer generated code

		#region Component Dispose
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			try
			{
				if(disposing)
				{
					// Runs only on an explicit dispose and before the components are released, so
					// the controls whose sizes are saved still exist.
					LayoutUtils.SaveControlSize(System.Reflection.Assembly.GetExecutingAssembly(),this);

					if(components != null)
					{
						components.Dispose();
					}
				}

				// This is inside the try, so if saving sizes or disposing the components throws,
				// base.Dispose is skipped.
				base.Dispose(disposing);
			}
			catch(Exception ex)
			{
				frmException FormException = new frmException(ex);
				FormException.ShowDialog();
			}
		}
		#endregion

		#region InitializeComponent
		/// <summary>
		/// Required method for Designer support.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucDefTaskpad));
			this.panelTop = new System.Windows.Forms.Panel();
			this.lblCaption = new System.Windows.Forms.Label();
			this.picCaption = new System.Windows.Forms.PictureBox();
			this.smartToolBar1 = new Xceed.SmartUI.Controls.ToolBar.SmartToolBar(this.components);
			this.toolFolderProperties = new Xceed.SmartUI.Controls.ToolBar.Tool();
			this.contextMenuBar = new Xceed.SmartUI.Controls.MenuBar.SmartMenuBar(this.components);
			this.contextMenuParent = new Xceed.SmartUI.Controls.MenuBar.MainMenuItem("contextMenuParent");
			this.contextMenuComponentProperties = new Xceed.SmartUI.Controls.MenuBar.MenuItem("contextMenuComponentProperties");
			this.panelLeft2 = new System.Windows.Forms.Panel();
			this.panelRight = new System.Windows.Forms.Panel();
			this.panelTopLine = new System.Windows.Forms.Panel();
			this.lblDesc = new System.Windows.Forms.Label();
			this.panelGroupOptions = new Xceed.Editors.WinPanel();
			this.winPanel1 = new Xceed.Editors.WinPanel();
			this.panelOptionsMain = new Xceed.Editors.WinPanel();
			this.panelOrder = new Xceed.Editors.WinPanel();
			this.linkOrder = new System.Windows.Forms.LinkLabel();
			this.btnOrder = new Xceed.Editors.WinButton();
			this.lblGroupOptions = new System.Windows.Forms.Label();
			this.panel1 = new System.Windows.Forms.Panel();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.panelImport = new Xceed.Editors.WinPanel();
			this.winPanel3 = new Xceed.Editors.WinPanel();
			this.winPanel4 = new Xceed.Editors.WinPanel();
			this.winPanel5 = new Xceed.Editors.WinPanel();
			this.linkImport = new System.Windows.Forms.LinkLabel();
			this.btnImport = new Xceed.Editors.WinButton();
			this.lblGroupImport = new System.Windows.Forms.Label();
			this.panel2 = new System.Windows.Forms.Panel();
			this.pictureBox2 = new System.Windows.Forms.PictureBox();
			this.panelTop.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.picCaption)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.smartToolBar1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.contextMenuBar)).BeginInit();
			this.panelTopLine.SuspendLayout();
			this.panelGroupOptions.SuspendLayout();
			this.winPanel1.SuspendLayout();
			this.panelOptionsMain.SuspendLayout();
			this.panelOrder.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			this.panelImport.SuspendLayout();
			this.winPanel3.SuspendLayout();
			this.winPanel4.SuspendLayout();
			this.winPanel5.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
			this.SuspendLayout();
			// 
			// panelTop
			// 
			this.panelTop.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(15)))), ((int)(((byte)(48)))), ((int)(((byte)(99)))));
			this.panelTop.Controls.Add(this.lblCaption);
			this.panelTop.Controls.Add(this.picCaption);
			this.panelTop.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelTop.Location = new System.Drawing.Point(0, 50);
			this.panelTop.Name = "panelTop";
			this.panelTop.Size = new System.Drawing.Size(608, 40);
			this.panelTop.TabIndex = 12;
			// 
			// lblCaption
			// 
			this.lblCaption.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblCaption.Font = new System.Drawing.Font("Trebuchet MS", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblCaption.ForeColor = System.Drawing.Color.White;
			this.lblCaption.Location = new System.Drawing.Point(40, 0);
			this.lblCaption.Name = "lblCaption";
			this.lblCaption.Size = new System.Drawing.Size(568, 40);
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
			this.smartToolBar1.Items.AddRange(new Xceed.SmartUI.SmartItem[] {
																				this.toolFolderProperties});
			this.smartToolBar1.Location = new System.Drawing.Point(0, 24);
			this.smartToolBar1.Name = "smartToolBar1";
			this.smartToolBar1.Size = new System.Drawing.Size(608, 26);
			this.smartToolBar1.TabIndex = 28;
			this.smartToolBar1.Text = "smartToolBar1";
			this.smartToolBar1.Visible = false;
			// 
			// toolFolderProperties
			// 
			this.toolFolderProperties.Image = ((System.Drawing.Image)(resources.GetObject("toolFolderProperties.Image")));
			this.toolFolderProperties.Name = "toolFolderProperties";
			this.toolFolderProperties.Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.contextMenuComponentProperties_Click);
			// 
			// contextMenuBar
			// 
			this.contextMenuBar.Items.AddRange(new Xceed.SmartUI.SmartItem[] {
																				 this.contextMenuParent});
			this.contextMenuBar.Location = new System.Drawing.Point(0, 0);
			this.contextMenuBar.Name = "contextMenuBar";
			this.contextMenuBar.Size = new System.Drawing.Size(608, 24);
			this.contextMenuBar.TabIndex = 31;
			this.contextMenuBar.Text = "contextMenuBar";
			this.contextMenuBar.UIStyle = Xceed.SmartUI.UIStyle.UIStyle.System;
			this.contextMenuBar.Visible = false;
			// 
			// contextMenuParent
			// 
			this.contextMenuParent.Items.AddRange(new Xceed.SmartUI.SmartItem[] {
																					this.contextMenuComponentProperties});
			this.contextMenuParent.Name = "contextMenuParent";
			this.contextMenuParent.Text = "contextMenuParent";
			// 
			// contextMenuComponentProperties
			// 
			this.contextMenuComponentProperties.Image = ((System.Drawing.Image)(resources.GetObject("contextMenuComponentProperties.Image")));
			this.contextMenuComponentProperties.Name = "contextMenuComponentProperties";
			this.contextMenuComponentProperties.Text = "contextMenuComponentProperties";
			this.contextMenuComponentProperties.Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.contextMenuComponentProperties_Click);
			// 
			// panelLeft2
			// 
			this.panelLeft2.Dock = System.Windows.Forms.DockStyle.Left;
			this.panelLeft2.Location = new System.Drawing.Point(0, 90);
			this.panelLeft2.Name = "panelLeft2";
			this.panelLeft2.Size = new System.Drawing.Size(8, 302);
			this.panelLeft2.TabIndex = 67;
			// 
			// panelRight
			// 
			this.panelRight.Dock = System.Windows.Forms.DockStyle.Right;
			this.panelRight.Location = new System.Drawing.Point(600, 90);
			this.panelRight.Name = "panelRight";
			this.panelRight.Size = new System.Drawing.Size(8, 302);
			this.panelRight.TabIndex = 93;
			// 
			// panelTopLine
			// 
			this.panelTopLine.Controls.Add(this.lblDesc);
			this.panelTopLine.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelTopLine.Location = new System.Drawing.Point(8, 90);
			this.panelTopLine.Name = "panelTopLine";
			this.panelTopLine.Padding = new System.Windows.Forms.Padding(5);
			this.panelTopLine.Size = new System.Drawing.Size(592, 52);
			this.panelTopLine.TabIndex = 94;
			// 
			// lblDesc
			// 
			this.lblDesc.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblDesc.Location = new System.Drawing.Point(5, 5);
			this.lblDesc.Name = "lblDesc";
			this.lblDesc.Size = new System.Drawing.Size(582, 42);
			this.lblDesc.TabIndex = 0;
			this.lblDesc.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// panelGroupOptions
			// 
			this.panelGroupOptions.Controls.Add(this.winPanel1);
			this.panelGroupOptions.Controls.Add(this.panel1);
			this.panelGroupOptions.Controls.Add(this.pictureBox1);
			this.panelGroupOptions.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelGroupOptions.Location = new System.Drawing.Point(8, 142);
			this.panelGroupOptions.Name = "panelGroupOptions";
			this.panelGroupOptions.Padding = new System.Windows.Forms.Padding(5);
			this.panelGroupOptions.Size = new System.Drawing.Size(592, 61);
			this.panelGroupOptions.TabIndex = 95;
			// 
			// winPanel1
			// 
			this.winPanel1.Controls.Add(this.panelOptionsMain);
			this.winPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.winPanel1.Location = new System.Drawing.Point(5, 12);
			this.winPanel1.Name = "winPanel1";
			this.winPanel1.Size = new System.Drawing.Size(582, 44);
			this.winPanel1.TabIndex = 88;
			this.winPanel1.UIStyle = Xceed.UI.UIStyle.System;
			// 
			// panelOptionsMain
			// 
			this.panelOptionsMain.Controls.Add(this.panelOrder);
			this.panelOptionsMain.Controls.Add(this.lblGroupOptions);
			this.panelOptionsMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelOptionsMain.Location = new System.Drawing.Point(0, 0);
			this.panelOptionsMain.Name = "panelOptionsMain";
			this.panelOptionsMain.Size = new System.Drawing.Size(582, 44);
			this.panelOptionsMain.TabIndex = 88;
			// 
			// panelOrder
			// 
			this.panelOrder.Controls.Add(this.linkOrder);
			this.panelOrder.Controls.Add(this.btnOrder);
			this.panelOrder.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelOrder.Location = new System.Drawing.Point(0, 16);
			this.panelOrder.Name = "panelOrder";
			this.panelOrder.Padding = new System.Windows.Forms.Padding(2);
			this.panelOrder.Size = new System.Drawing.Size(582, 26);
			this.panelOrder.TabIndex = 7;
			// 
			// linkOrder
			// 
			this.linkOrder.ActiveLinkColor = System.Drawing.SystemColors.ControlText;
			this.linkOrder.Dock = System.Windows.Forms.DockStyle.Fill;
			this.linkOrder.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
			this.linkOrder.LinkColor = System.Drawing.SystemColors.ControlText;
			this.linkOrder.Location = new System.Drawing.Point(32, 2);
			this.linkOrder.Name = "linkOrder";
			this.linkOrder.Size = new System.Drawing.Size(548, 22);
			this.linkOrder.TabIndex = 94;
			this.linkOrder.TabStop = true;
			this.linkOrder.Text = "rule order";
			this.linkOrder.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.linkOrder.VisitedLinkColor = System.Drawing.SystemColors.ControlText;
			this.linkOrder.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkOrder_LinkClicked);
			// 
			// btnOrder
			// 
			this.btnOrder.CanSelect = false;
			this.btnOrder.Dock = System.Windows.Forms.DockStyle.Left;
			this.btnOrder.Image = ((System.Drawing.Image)(resources.GetObject("btnOrder.Image")));
			this.btnOrder.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnOrder.Location = new System.Drawing.Point(2, 2);
			this.btnOrder.Margins = new Xceed.Editors.Margins(7, 0, 0, 0);
			this.btnOrder.Name = "btnOrder";
			this.btnOrder.Size = new System.Drawing.Size(30, 22);
			this.btnOrder.TabIndex = 6;
			this.btnOrder.TabStop = false;
			this.btnOrder.Click += new System.EventHandler(this.btnOrder_Click);
			// 
			// lblGroupOptions
			// 
			this.lblGroupOptions.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblGroupOptions.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblGroupOptions.Location = new System.Drawing.Point(0, 0);
			this.lblGroupOptions.Name = "lblGroupOptions";
			this.lblGroupOptions.Size = new System.Drawing.Size(582, 16);
			this.lblGroupOptions.TabIndex = 0;
			this.lblGroupOptions.Text = "options";
			// 
			// panel1
			// 
			this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel1.Location = new System.Drawing.Point(5, 7);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(582, 5);
			this.panel1.TabIndex = 90;
			// 
			// pictureBox1
			// 
			this.pictureBox1.Dock = System.Windows.Forms.DockStyle.Top;
			this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
			this.pictureBox1.Location = new System.Drawing.Point(5, 5);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(582, 2);
			this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.pictureBox1.TabIndex = 89;
			this.pictureBox1.TabStop = false;
			// 
			// panelImport
			// 
			this.panelImport.Controls.Add(this.winPanel3);
			this.panelImport.Controls.Add(this.panel2);
			this.panelImport.Controls.Add(this.pictureBox2);
			this.panelImport.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelImport.Location = new System.Drawing.Point(8, 203);
			this.panelImport.Name = "panelImport";
			this.panelImport.Padding = new System.Windows.Forms.Padding(5);
			this.panelImport.Size = new System.Drawing.Size(592, 61);
			this.panelImport.TabIndex = 97;
			this.panelImport.Visible = false;
			// 
			// winPanel3
			// 
			this.winPanel3.Controls.Add(this.winPanel4);
			this.winPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
			this.winPanel3.Location = new System.Drawing.Point(5, 12);
			this.winPanel3.Name = "winPanel3";
			this.winPanel3.Size = new System.Drawing.Size(582, 44);
			this.winPanel3.TabIndex = 88;
			this.winPanel3.UIStyle = Xceed.UI.UIStyle.System;
			// 
			// winPanel4
			// 
			this.winPanel4.Controls.Add(this.winPanel5);
			this.winPanel4.Controls.Add(this.lblGroupImport);
			this.winPanel4.Dock = System.Windows.Forms.DockStyle.Fill;
			this.winPanel4.Location = new System.Drawing.Point(0, 0);
			this.winPanel4.Name = "winPanel4";
			this.winPanel4.Size = new System.Drawing.Size(582, 44);
			this.winPanel4.TabIndex = 88;
			// 
			// winPanel5
			// 
			this.winPanel5.Controls.Add(this.linkImport);
			this.winPanel5.Controls.Add(this.btnImport);
			this.winPanel5.Dock = System.Windows.Forms.DockStyle.Top;
			this.winPanel5.Location = new System.Drawing.Point(0, 16);
			this.winPanel5.Name = "winPanel5";
			this.winPanel5.Padding = new System.Windows.Forms.Padding(2);
			this.winPanel5.Size = new System.Drawing.Size(582, 26);
			this.winPanel5.TabIndex = 7;
			// 
			// linkImport
			// 
			this.linkImport.ActiveLinkColor = System.Drawing.SystemColors.ControlText;
			this.linkImport.Dock = System.Windows.Forms.DockStyle.Fill;
			this.linkImport.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
			this.linkImport.LinkColor = System.Drawing.SystemColors.ControlText;
			this.linkImport.Location = new System.Drawing.Point(32, 2);
			this.linkImport.Name = "linkImport";
			this.linkImport.Size = new System.Drawing.Size(548, 22);
			this.linkImport.TabIndex = 94;
			this.linkImport.TabStop = true;
			this.linkImport.Text = "import";
			this.linkImport.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.linkImport.VisitedLinkColor = System.Drawing.SystemColors.ControlText;
			this.linkImport.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkImport_LinkClicked);
			// 
			// btnImport
			// 
			this.btnImport.CanSelect = false;
			this.btnImport.Dock = System.Windows.Forms.DockStyle.Left;
			this.btnImport.Image = ((System.Drawing.Image)(resources.GetObject("btnImport.Image")));
			this.btnImport.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnImport.Location = new System.Drawing.Point(2, 2);
			this.btnImport.Margins = new Xceed.Editors.Margins(7, 0, 0, 0);
			this.btnImport.Name = "btnImport";
			this.btnImport.Size = new System.Drawing.Size(30, 22);
			this.btnImport.TabIndex = 6;
			this.btnImport.TabStop = false;
			this.btnImport.Click += new System.EventHandler(this.btnImport_Click);
			// 
			// lblGroupImport
			// 
			this.lblGroupImport.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblGroupImport.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblGroupImport.Location = new System.Drawing.Point(0, 0);
			this.lblGroupImport.Name = "lblGroupImport";
			this.lblGroupImport.Size = new System.Drawing.Size(582, 16);
			this.lblGroupImport.TabIndex = 0;
			this.lblGroupImport.Text = "import";
			// 
			// panel2
			// 
			this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel2.Location = new System.Drawing.Point(5, 7);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(582, 5);
			this.panel2.TabIndex = 90;
			// 
			// pictureBox2
			// 
			this.pictureBox2.Dock = System.Windows.Forms.DockStyle.Top;
			this.pictureBox2.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox2.Image")));
			this.pictureBox2.Location = new System.Drawing.Point(5, 5);
			this.pictureBox2.Name = "pictureBox2";
			this.pictureBox2.Size = new System.Drawing.Size(582, 2);
			this.pictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.pictureBox2.TabIndex = 89;
			this.pictureBox2.TabStop = false;
			// 
			// ucDefTaskpad
			// 
			this.BackColor = System.Drawing.SystemColors.Window;
			this.Controls.Add(this.panelImport);
			this.Controls.Add(this.panelGroupOptions);
			this.Controls.Add(this.panelTopLine);
			this.Controls.Add(this.panelRight);
			this.Controls.Add(this.panelLeft2);
			this.Controls.Add(this.panelTop);
			this.Controls.Add(this.smartToolBar1);
			this.Controls.Add(this.contextMenuBar);
			this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Name = "ucDefTaskpad";
			this.Size = new System.Drawing.Size(568, 392);
			this.panelTop.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.picCaption)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.smartToolBar1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.contextMenuBar)).EndInit();
			this.panelTopLine.ResumeLayout(false);
			this.panelGroupOptions.ResumeLayout(false);
			this.panelGroupOptions.PerformLayout();
			this.winPanel1.ResumeLayout(false);
			this.panelOptionsMain.ResumeLayout(false);
			this.panelOrder.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			this.panelImport.ResumeLayout(false);
			this.panelImport.PerformLayout();
			this.winPanel3.ResumeLayout(false);
			this.winPanel4.ResumeLayout(false);
			this.winPanel5.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion


		#region Update Taskpad functions

		
		#region Update Security
		public override void UpdateSecurity()
		{
			try
			{
				// Only owners get the properties tool and only editors see the options group; the
				// import group is hidden whatever the permissions are.
				toolFolderProperties.Visible	= (Permissions.Owner);
				
				panelGroupOptions.Visible	= (Permissions.Edit);
				panelImport.Visible			= false;
			}
			catch(Exception ex)
			{
				frmException FormException = new frmException(ex);
				FormException.ShowDialog();
			}
		}
		#endregion

		#region Update Toolbar
		public override void UpdateToolbar(Xceed.SmartUI.Controls.ToolBar.SmartToolBar toolbar)
		{
			try
			{
				// Appends to the host toolbar without clearing it first, unlike UpdateContextMenu,
				// so items the host already holds stay.
				for(int I = 0; I < smartToolBar1.Items.Count; I++)
				{
					toolbar.Items.Add(smartToolBar1.Items[I]);
				} // end for
			}
			catch(Exception ex)
			{
				frmException FormException = new frmException(ex);
				FormException.ShowDialog();
			}
		}
		#endregion

		#region Update Context Menu
		public override void UpdateContextMenu(Xceed.SmartUI.Controls.MenuBar.PopupMenuItem contextMenu)
		{
			try
			{
				// Cleared first so that the popup shows only this taskpad's items.
				contextMenu.Items.Clear();

				for(int I = 0; I < contextMenuParent.Items.Count; I++)
				{
					contextMenu.Items.Add(contextMenuParent.Items[I]);
				} // end for
			}
			catch(Exception ex)
			{
				frmException FormException = new frmException(ex);
				FormException.ShowDialog();
			}
		}
		public override void PoppingContextMenu()
		{
			try
			{
				// Checked each time the menu pops, using the same Owner rule that UpdateSecurity
				// applies to the toolbar tool.
				contextMenuComponentProperties.Visible	= (Permissions.Owner);
			}
			catch(Exception ex)
			{
				frmException FormException = new frmException(ex);
				FormException.ShowDialog();
			}
		}
		#endregion

		#region Update Information
		public override void UpdateInformation()
		{
			try
			{
				lblCaption.Text	= Folder.Name;
				lblDesc.Text	= Folder.Description;
			}
			catch(Exception ex)
			{
				frmException FormException = new frmException(ex);
				FormException.ShowDialog();
			}
		}
		#endregion


		#endregion Update Taskpad functions
		
		#region Toolbar Click Events
		#region Folder Properties Click
		private void contextMenuComponentProperties_Click(object sender, Xceed.SmartUI.SmartItemClickEventArgs e)
		{
			try
			{
				// Both the toolbar tool and the menu item route here, and Owner is checked again,
				// so a non-owner's click does nothing.
				if(Permissions.Owner)
					Folder.FolderProperties(FindForm(),false);
			}
			catch(Exception ex)
			{
				frmException FormException = new frmException(ex);
				FormException.ShowDialog();
			}
		}
		#endregion
		#endregion

	
		#region Rule Order Click

		private void linkOrder_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			// Forwards to the button handler, so a link click goes through the same Loading guard.
			btnOrder_Click(sender,new System.EventArgs());
		}

		private void btnOrder_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Re-entry guard: a second click while the list fills or the dialog is open
				// returns at once.
				if(Loading)
					return;

				Loading = true;

				using(frmRuleOrder dlg = new frmRuleOrder(Installation))
				{
					// The wait cursor covers only FillList and is reset before the modal dialog
					// opens.
					this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
					dlg.FillList();
					this.Cursor = System.Windows.Forms.Cursors.Default;
				
					dlg.ShowDialog(FindForm());
				}

				Loading = false;
			}
			catch(Exception ex)
			{
				// Resets the cursor and the flag, so a failure in FillList or ShowDialog does not
				// leave the wait cursor on or block later clicks.
				this.Cursor = System.Windows.Forms.Cursors.Default;
				Loading = false;
				frmException FormException = new frmException(ex);
				FormException.ShowDialog();
			}		
		}

		#endregion

		#region Import Files Click
		private void linkImport_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			btnImport_Click(sender,new System.EventArgs());
		}

		private void btnImport_Click(object sender, System.EventArgs e)
		{
		}
		#endregion


		#region Help Click

		private void toolHelp_Click(object sender, Xceed.SmartUI.SmartItemClickEventArgs e)
		{
		}

		private void menuHelp_Click(object sender, System.EventArgs e)
		{
		}

		#endregion
		#endregion Component Designer generated code
	}
}
