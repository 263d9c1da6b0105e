/*
 * Shows the BitDefender anti-virus settings and statistics for one installation, and writes the
 * user's changes back to a remote engine object. UpdateInformation connects through RemoteUtils,
 * reads the instance for the installation, and fills the checkboxes, the disclaimer box and the
 * statistics labels. While it runs, base.Loading is true, so the CheckedChanged handlers only
 * adjust which panels are enabled and skip their remote writes. Each handler reconnects to the
 * engine on its own and changes one instance property: Enable or DisclaimerTemplateId. It can also
 * ask the engine to update immediately. txtDisclaimer.Tag holds the currently chosen ITemplate,
 * and the template dialog uses it as the preselection.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using QuariTo.AlbeNix.Email.Admin.Common;
using QuariTo.AlbeNix.Email.AntiVirus;
using QuariTo.AlbeNix.Email.Common.Settings;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Resources;

using QuariTo.Common;
using QuariTo.Data.Common;

using Xceed.SmartUI.Controls.MenuBar;
using Xceed.SmartUI.Controls.ToolBar;

namespace QuariTo.AlbeNix.Email.Admin.Component
{
	/// <summary>
	/// This component encapsulates the bitdefender antivirus engine license and all features relating to using the antivirus scan.
	/// </summary>
	public class ucDefTaskpad : ucBaseTaskpad
	{	
		private System.Windows.Forms.Panel panelTop;
		internal System.Windows.Forms.Label lblCaption;
		internal System.Windows.Forms.PictureBox picCaption;
		private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// Hidden toolbar that only holds items; UpdateToolbar copies these items into the host's
		/// toolbar.
		/// </summary>
		private Xceed.SmartUI.Controls.ToolBar.SmartToolBar smartToolBar1;
		private Xceed.SmartUI.Controls.ToolBar.SeparatorTool toolSep1;
		private Xceed.SmartUI.Controls.ToolBar.Tool toolFolderProperties;
		/// <summary>
		/// Hidden menu bar whose contextMenuParent items are copied into the host's context menu by
		/// UpdateContextMenu.
		/// </summary>
		private Xceed.SmartUI.Controls.MenuBar.SmartMenuBar contextMenuBar;
		private Xceed.SmartUI.Controls.MenuBar.MainMenuItem contextMenuParent;
		private Xceed.SmartUI.Controls.MenuBar.MenuItem contextMenuComponentProperties;
		private Xceed.Editors.WinPanel panelGroupScanning;
		private Xceed.Editors.WinPanel winPanel1;
		private Xceed.Editors.WinPanel panelConnectionMain;
		private System.Windows.Forms.Label lblGroupScanning;
		private System.Windows.Forms.Panel panel3;
		private System.Windows.Forms.PictureBox pictureBox1;
		private Xceed.Editors.WinCheckBox chkEnableScanning;
		private System.Windows.Forms.Panel panel10;
		private System.Windows.Forms.Panel panel13;
		private System.Windows.Forms.Panel panel22;
		private Xceed.Editors.WinPanel panelActions;
		private System.Windows.Forms.LinkLabel linkActions;
		private Xceed.Editors.WinButton btnActions;
		private System.Windows.Forms.Panel panelDisclaimer;
		private Xceed.Editors.WinCheckBox chkDisclaimer;
		private Xceed.Editors.WinPanel winPanel2;
		/// <summary>
		/// Besides the template name in Text, its Tag carries the selected ITemplate object, or
		/// null when none is chosen.
		/// </summary>
		private Xceed.Editors.WinTextBox txtDisclaimer;
		private Xceed.Editors.WinButton btnDisclaimer;
		private System.Windows.Forms.Panel panel12;
		private System.Windows.Forms.Panel panelLeft2;
		private System.Windows.Forms.Panel panelTopLine;
		private System.Windows.Forms.Label lblDesc;
		private System.Windows.Forms.Panel panel1;
		private Xceed.Editors.WinPanel winPanel18;
		private Xceed.Editors.WinPanel winPanel19;
		private System.Windows.Forms.Label lblGroupStatistics;
		private System.Windows.Forms.Panel panel6;
		private System.Windows.Forms.PictureBox pictureBox4;
		private System.Windows.Forms.Panel panel4ex;
		private System.Windows.Forms.Label lblLastUpdatedCaption;
		private System.Windows.Forms.Panel panel5;
		private System.Windows.Forms.Label lblNoScanned;
		private System.Windows.Forms.Label lblNoScannedCaption;
		private System.Windows.Forms.Panel panel7;
		private System.Windows.Forms.Label lblNoInfected;
		private System.Windows.Forms.Label lblNoInfectedCaption;
		private System.Windows.Forms.Panel panel8;
		private System.Windows.Forms.Label lblNoSuspicious;
		private System.Windows.Forms.Label lblNoSuspiciousCaption;
		private System.Windows.Forms.Label lblLastUpdated;
		private System.Windows.Forms.Panel panel9;
		private System.Windows.Forms.Label lblNoPassword;
		private System.Windows.Forms.Label lblNoPasswordCaption;
		private Xceed.Editors.WinPanel panelGroupStatisticsEx;
		private System.Windows.Forms.Panel panel14;

		#region constructor/destructor and settings
		/// <summary>
		/// Initializes a new instance of this class.
		/// </summary>
		/// <param name="StatusbarEventHandler"></param>
		public ucDefTaskpad(StatusBarUpdateEventHandler StatusbarEventHandler) {
			// Any failure here is shown in an frmException dialog instead of propagating, so the
			// control may be left partly initialised.
			try {
				InitializeComponent();
				FontUtils.UpdateFont(this);
				// Restores the size saved by SaveControlSize in Dispose for this assembly and
				// control.
				LayoutUtils.LoadControlSize( System.Reflection.Assembly.GetExecutingAssembly(), this);
			
				// Keeps the handler passed in by the host in the base class's StatusBarEvent.
				this.StatusBarEvent=StatusbarEventHandler;

				lblCaption.Text=ResourceUtils.GetString("PP4_BITDEFENDER_TASKPAD_LBLCAPTION");
				lblDesc.Text=ResourceUtils.GetString("PP4_BITDEFENDER_TASKPAD_LBLDESC");
				lblGroupScanning.Text=ResourceUtils.GetString("PP4_BITDEFENDER_TASKPAD_GROUPSCAN");
				chkEnableScanning.Text=ResourceUtils.GetString("PP4_BITDEFENDER_TASKPAD_CHKENABLEAV");
				chkDisclaimer.Text=ResourceUtils.GetString("PP4_BITDEFENDER_TASKPAD_CHKSTAMPMESSAGEWITHDISCLAIMER");
				this.linkActions.Text =ResourceUtils.GetString("PP4_BITDEFENDER_TASKPAD_LBLACTIONS");
				this.lblGroupStatistics.Text=ResourceUtils.GetString("PP4_BITDEFENDER_TASKPAD_GROUPINFORMATION");
				this.lblLastUpdatedCaption.Text=ResourceUtils.GetString("PP4_BITDEFENDER_TASKPAD_LBLLASTUPDATED");
				this.lblNoScannedCaption.Text=ResourceUtils.GetString("PP4_BITDEFENDER_TASKPAD_LBLNOSCANNED");
				this.lblNoInfectedCaption.Text=ResourceUtils.GetString("PP4_BITDEFENDER_TASKPAD_LBLNOINFECTED");
				this.lblNoSuspiciousCaption.Text=ResourceUtils.GetString("PP4_BITDEFENDER_TASKPAD_LBLNOSUSPICIOUS");
				this.lblNoPasswordCaption.Text=ResourceUtils.GetString("PP4_BITDEFENDER_TASKPAD_LBLNOPASSWORDPROT");
				this.contextMenuComponentProperties.Text=ResourceUtils.GetString("ALLFORMS_MENU_COMPONENTPROPERTIES");
				this.toolFolderProperties.ToolTipText =ResourceUtils.GetString("ALLFORMS_TOOLTIP_COMPONENTPROPERTIES");
				// Widths are aligned after the localized texts are set because text length varies
				// by language. The password caption is widened to fit, and the other four captions
				// copy its width so all value labels start in the same column.
				FontUtils.EnsureControlWidth(lblNoPasswordCaption);
				lblLastUpdatedCaption.Width = lblNoPasswordCaption.Width;
				lblNoScannedCaption.Width=lblNoPasswordCaption.Width;
				lblNoInfectedCaption.Width=lblNoPasswordCaption.Width;
				lblNoSuspiciousCaption.Width=lblNoPasswordCaption.Width;
			} catch (Exception err) {
				frmException f=new frmException(err);
				f.ShowDialog();
			}
		}

		/// <summary>
		/// Removes all references to events from other objects to avoid problems.
		/// </summary>
		/// <param name="disposing"></param>
		protected override void Dispose( bool disposing ) {
			// Exceptions during disposal are shown in a dialog rather than rethrown.
			try {
				if( disposing ) {
					// Saves the current size only on explicit disposal, so the next instance can
					// restore it in the constructor.
					LayoutUtils.SaveControlSize( System.Reflection.Assembly.GetExecutingAssembly(), this);
					if(components != null) {
						components.Dispose();
					}
				}
				base.Dispose( disposing );
			} catch (Exception err) {
				frmException f=new frmException(err);
				f.ShowDialog();
			}
		}
		#endregion

		#region Component Designer generated code
		/// <summary>
		/// Builds the layout. Docked controls added later are laid out first, which puts
		/// contextMenuBar at y=0, smartToolBar1 at y=24 and panelTop at y=50. The disclaimer panel
		/// and the actions panel start disabled until the enable checkbox turns them on. The
		/// toolbar item and the context menu item share one Click handler.
		/// </summary>
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucDefTaskpad));
			this.panelTop = new System.Windows.Forms.Panel();
			this.lblCaption = new System.Windows.Forms.Label();
			this.picCaption = new System.Windows.Forms.PictureBox();
			this.smartToolBar1 = new Xceed.SmartUI.Controls.ToolBar.SmartToolBar(this.components);
			this.toolFolderProperties = new Xceed.SmartUI.Controls.ToolBar.Tool();
			this.toolSep1 = new Xceed.SmartUI.Controls.ToolBar.SeparatorTool();
			this.contextMenuBar = new Xceed.SmartUI.Controls.MenuBar.SmartMenuBar(this.components);
			this.contextMenuParent = new Xceed.SmartUI.Controls.MenuBar.MainMenuItem("contextMenuParent");
			this.contextMenuComponentProperties = new Xceed.SmartUI.Controls.MenuBar.MenuItem("contextMenuComponentProperties");
			this.panelGroupScanning = new Xceed.Editors.WinPanel();
			this.winPanel1 = new Xceed.Editors.WinPanel();
			this.panelConnectionMain = new Xceed.Editors.WinPanel();
			this.panelDisclaimer = new System.Windows.Forms.Panel();
			this.winPanel2 = new Xceed.Editors.WinPanel();
			this.txtDisclaimer = new Xceed.Editors.WinTextBox();
			this.btnDisclaimer = new Xceed.Editors.WinButton();
			this.panel12 = new System.Windows.Forms.Panel();
			this.chkDisclaimer = new Xceed.Editors.WinCheckBox();
			this.panel14 = new System.Windows.Forms.Panel();
			this.panel10 = new System.Windows.Forms.Panel();
			this.panel13 = new System.Windows.Forms.Panel();
			this.panelActions = new Xceed.Editors.WinPanel();
			this.linkActions = new System.Windows.Forms.LinkLabel();
			this.btnActions = new Xceed.Editors.WinButton();
			this.panel22 = new System.Windows.Forms.Panel();
			this.chkEnableScanning = new Xceed.Editors.WinCheckBox();
			this.lblGroupScanning = new System.Windows.Forms.Label();
			this.panel3 = new System.Windows.Forms.Panel();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.panelLeft2 = new System.Windows.Forms.Panel();
			this.panelTopLine = new System.Windows.Forms.Panel();
			this.lblDesc = new System.Windows.Forms.Label();
			this.panel1 = new System.Windows.Forms.Panel();
			this.panelGroupStatisticsEx = new Xceed.Editors.WinPanel();
			this.winPanel18 = new Xceed.Editors.WinPanel();
			this.winPanel19 = new Xceed.Editors.WinPanel();
			this.panel9 = new System.Windows.Forms.Panel();
			this.lblNoPassword = new System.Windows.Forms.Label();
			this.lblNoPasswordCaption = new System.Windows.Forms.Label();
			this.panel8 = new System.Windows.Forms.Panel();
			this.lblNoSuspicious = new System.Windows.Forms.Label();
			this.lblNoSuspiciousCaption = new System.Windows.Forms.Label();
			this.panel7 = new System.Windows.Forms.Panel();
			this.lblNoInfected = new System.Windows.Forms.Label();
			this.lblNoInfectedCaption = new System.Windows.Forms.Label();
			this.panel5 = new System.Windows.Forms.Panel();
			this.lblNoScanned = new System.Windows.Forms.Label();
			this.lblNoScannedCaption = new System.Windows.Forms.Label();
			this.panel4ex = new System.Windows.Forms.Panel();
			this.lblLastUpdated = new System.Windows.Forms.Label();
			this.lblLastUpdatedCaption = new System.Windows.Forms.Label();
			this.lblGroupStatistics = new System.Windows.Forms.Label();
			this.panel6 = new System.Windows.Forms.Panel();
			this.pictureBox4 = new System.Windows.Forms.PictureBox();
			this.panelTop.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.picCaption)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.smartToolBar1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.contextMenuBar)).BeginInit();
			this.panelGroupScanning.SuspendLayout();
			this.winPanel1.SuspendLayout();
			this.panelConnectionMain.SuspendLayout();
			this.panelDisclaimer.SuspendLayout();
			this.winPanel2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.txtDisclaimer)).BeginInit();
			this.txtDisclaimer.SuspendLayout();
			this.panel13.SuspendLayout();
			this.panelActions.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			this.panelTopLine.SuspendLayout();
			this.panelGroupStatisticsEx.SuspendLayout();
			this.winPanel18.SuspendLayout();
			this.winPanel19.SuspendLayout();
			this.panel9.SuspendLayout();
			this.panel8.SuspendLayout();
			this.panel7.SuspendLayout();
			this.panel5.SuspendLayout();
			this.panel4ex.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).BeginInit();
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
			this.panelTop.Size = new System.Drawing.Size(648, 40);
			this.panelTop.TabIndex = 26;
			// 
			// lblCaption
			// 
			this.lblCaption.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblCaption.Font = new System.Drawing.Font("Trebuchet MS", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblCaption.ForeColor = System.Drawing.Color.White;
			this.lblCaption.Location = new System.Drawing.Point(40, 0);
			this.lblCaption.Name = "lblCaption";
			this.lblCaption.Size = new System.Drawing.Size(608, 40);
			this.lblCaption.TabIndex = 1;
			this.lblCaption.Text = "bitdefender anti virus";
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
			this.smartToolBar1.Size = new System.Drawing.Size(648, 26);
			this.smartToolBar1.TabIndex = 50;
			this.smartToolBar1.Text = "smartToolBar1";
			this.smartToolBar1.Visible = false;
			// 
			// toolFolderProperties
			// 
			this.toolFolderProperties.Image = ((System.Drawing.Image)(resources.GetObject("toolFolderProperties.Image")));
			this.toolFolderProperties.Name = "toolFolderProperties";
			this.toolFolderProperties.Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.contextMenuComponentProperties_Click);
			// 
			// toolSep1
			// 
			this.toolSep1.Name = "toolSep1";
			// 
			// contextMenuBar
			// 
			this.contextMenuBar.Items.AddRange(new Xceed.SmartUI.SmartItem[] {
				this.contextMenuParent});
			this.contextMenuBar.Location = new System.Drawing.Point(0, 0);
			this.contextMenuBar.Name = "contextMenuBar";
			this.contextMenuBar.Size = new System.Drawing.Size(648, 24);
			this.contextMenuBar.TabIndex = 51;
			this.contextMenuBar.Text = "contextMenuBar";
			this.contextMenuBar.UIStyle = ((Xceed.SmartUI.UIStyle.UIStyle)(2));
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
			// panelGroupScanning
			// 
			this.panelGroupScanning.Controls.Add(this.winPanel1);
			this.panelGroupScanning.Controls.Add(this.panel3);
			this.panelGroupScanning.Controls.Add(this.pictureBox1);
			this.panelGroupScanning.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelGroupScanning.Location = new System.Drawing.Point(8, 142);
			this.panelGroupScanning.Name = "panelGroupScanning";
			this.panelGroupScanning.Padding = new System.Windows.Forms.Padding(5);
			this.panelGroupScanning.Size = new System.Drawing.Size(632, 124);
			this.panelGroupScanning.TabIndex = 91;
			// 
			// winPanel1
			// 
			this.winPanel1.Controls.Add(this.panelConnectionMain);
			this.winPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.winPanel1.Location = new System.Drawing.Point(5, 12);
			this.winPanel1.Name = "winPanel1";
			this.winPanel1.Size = new System.Drawing.Size(622, 107);
			this.winPanel1.TabIndex = 88;
			this.winPanel1.UIStyle = ((Xceed.UI.UIStyle)(2));
			// 
			// panelConnectionMain
			// 
			this.panelConnectionMain.Controls.Add(this.panelDisclaimer);
			this.panelConnectionMain.Controls.Add(this.panel10);
			this.panelConnectionMain.Controls.Add(this.panel13);
			this.panelConnectionMain.Controls.Add(this.chkEnableScanning);
			this.panelConnectionMain.Controls.Add(this.lblGroupScanning);
			this.panelConnectionMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelConnectionMain.Location = new System.Drawing.Point(0, 0);
			this.panelConnectionMain.Name = "panelConnectionMain";
			this.panelConnectionMain.Size = new System.Drawing.Size(622, 107);
			this.panelConnectionMain.TabIndex = 88;
			// 
			// panelDisclaimer
			// 
			this.panelDisclaimer.Controls.Add(this.winPanel2);
			this.panelDisclaimer.Controls.Add(this.chkDisclaimer);
			this.panelDisclaimer.Controls.Add(this.panel14);
			this.panelDisclaimer.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelDisclaimer.Enabled = false;
			this.panelDisclaimer.Location = new System.Drawing.Point(0, 64);
			this.panelDisclaimer.Name = "panelDisclaimer";
			this.panelDisclaimer.Size = new System.Drawing.Size(622, 40);
			this.panelDisclaimer.TabIndex = 81;
			// 
			// winPanel2
			// 
			this.winPanel2.Controls.Add(this.txtDisclaimer);
			this.winPanel2.Controls.Add(this.panel12);
			this.winPanel2.Dock = System.Windows.Forms.DockStyle.Top;
			this.winPanel2.Location = new System.Drawing.Point(16, 20);
			this.winPanel2.Name = "winPanel2";
			this.winPanel2.Size = new System.Drawing.Size(606, 20);
			this.winPanel2.TabIndex = 79;
			// 
			// txtDisclaimer
			// 
			this.txtDisclaimer.Controls.Add(this.btnDisclaimer);
			this.txtDisclaimer.Dock = System.Windows.Forms.DockStyle.Left;
			this.txtDisclaimer.DropDownButton = null;
			this.txtDisclaimer.Enabled = false;
			this.txtDisclaimer.Location = new System.Drawing.Point(16, 0);
			this.txtDisclaimer.Name = "txtDisclaimer";
			this.txtDisclaimer.Size = new System.Drawing.Size(236, 20);
			this.txtDisclaimer.TabIndex = 82;
			this.txtDisclaimer.TextBoxArea.Name = "";
			this.txtDisclaimer.TextBoxArea.ReadOnly = true;
			this.txtDisclaimer.TextBoxArea.TabIndex = 0;
			this.txtDisclaimer.TextBoxArea.TabStop = false;
			// 
			// btnDisclaimer
			// 
			this.btnDisclaimer.Dock = System.Windows.Forms.DockStyle.Right;
			this.btnDisclaimer.Location = new System.Drawing.Point(210, 0);
			this.btnDisclaimer.Name = "btnDisclaimer";
			this.btnDisclaimer.Size = new System.Drawing.Size(24, 18);
			this.btnDisclaimer.TabIndex = 1;
			this.btnDisclaimer.Text = "...";
			this.btnDisclaimer.Click += new System.EventHandler(this.btnDisclaimer_Click);
			// 
			// panel12
			// 
			this.panel12.Dock = System.Windows.Forms.DockStyle.Left;
			this.panel12.Location = new System.Drawing.Point(0, 0);
			this.panel12.Name = "panel12";
			this.panel12.Size = new System.Drawing.Size(16, 20);
			this.panel12.TabIndex = 9;
			// 
			// chkDisclaimer
			// 
			this.chkDisclaimer.Checked = false;
			this.chkDisclaimer.CheckState = System.Windows.Forms.CheckState.Unchecked;
			this.chkDisclaimer.Dock = System.Windows.Forms.DockStyle.Top;
			this.chkDisclaimer.Location = new System.Drawing.Point(16, 0);
			this.chkDisclaimer.Name = "chkDisclaimer";
			this.chkDisclaimer.Size = new System.Drawing.Size(606, 20);
			this.chkDisclaimer.TabIndex = 78;
			this.chkDisclaimer.Text = "add disclaimer";
			this.chkDisclaimer.CheckedChanged += new System.EventHandler(this.chkDisclaimer_CheckedChanged);
			// 
			// panel14
			// 
			this.panel14.Dock = System.Windows.Forms.DockStyle.Left;
			this.panel14.Location = new System.Drawing.Point(0, 0);
			this.panel14.Name = "panel14";
			this.panel14.Size = new System.Drawing.Size(16, 40);
			this.panel14.TabIndex = 80;
			// 
			// panel10
			// 
			this.panel10.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel10.Location = new System.Drawing.Point(0, 60);
			this.panel10.Name = "panel10";
			this.panel10.Size = new System.Drawing.Size(622, 4);
			this.panel10.TabIndex = 79;
			// 
			// panel13
			// 
			this.panel13.Controls.Add(this.panelActions);
			this.panel13.Controls.Add(this.panel22);
			this.panel13.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel13.Location = new System.Drawing.Point(0, 36);
			this.panel13.Name = "panel13";
			this.panel13.Size = new System.Drawing.Size(622, 24);
			this.panel13.TabIndex = 80;
			// 
			// panelActions
			// 
			this.panelActions.Controls.Add(this.linkActions);
			this.panelActions.Controls.Add(this.btnActions);
			this.panelActions.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelActions.Enabled = false;
			this.panelActions.Location = new System.Drawing.Point(16, 0);
			this.panelActions.Name = "panelActions";
			this.panelActions.Padding = new System.Windows.Forms.Padding(0, 2, 2, 2);
			this.panelActions.Size = new System.Drawing.Size(606, 26);
			this.panelActions.TabIndex = 11;
			// 
			// linkActions
			// 
			this.linkActions.ActiveLinkColor = System.Drawing.SystemColors.ControlText;
			this.linkActions.Dock = System.Windows.Forms.DockStyle.Fill;
			this.linkActions.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
			this.linkActions.LinkColor = System.Drawing.SystemColors.ControlText;
			this.linkActions.Location = new System.Drawing.Point(30, 2);
			this.linkActions.Name = "linkActions";
			this.linkActions.Size = new System.Drawing.Size(574, 22);
			this.linkActions.TabIndex = 94;
			this.linkActions.TabStop = true;
			this.linkActions.Text = "configure actions";
			this.linkActions.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.linkActions.VisitedLinkColor = System.Drawing.SystemColors.ControlText;
			this.linkActions.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkActions_LinkClicked);
			// 
			// btnActions
			// 
			this.btnActions.CanSelect = false;
			this.btnActions.Dock = System.Windows.Forms.DockStyle.Left;
			this.btnActions.Image = ((System.Drawing.Image)(resources.GetObject("btnActions.Image")));
			this.btnActions.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnActions.Location = new System.Drawing.Point(0, 2);
			this.btnActions.Margins = new Xceed.Editors.Margins(7, 0, 0, 0);
			this.btnActions.Name = "btnActions";
			this.btnActions.Size = new System.Drawing.Size(30, 22);
			this.btnActions.TabIndex = 6;
			this.btnActions.TabStop = false;
			this.btnActions.Click += new System.EventHandler(this.btnActions_Click);
			// 
			// panel22
			// 
			this.panel22.Dock = System.Windows.Forms.DockStyle.Left;
			this.panel22.Location = new System.Drawing.Point(0, 0);
			this.panel22.Name = "panel22";
			this.panel22.Size = new System.Drawing.Size(16, 24);
			this.panel22.TabIndex = 10;
			// 
			// chkEnableScanning
			// 
			this.chkEnableScanning.Checked = false;
			this.chkEnableScanning.CheckState = System.Windows.Forms.CheckState.Unchecked;
			this.chkEnableScanning.Dock = System.Windows.Forms.DockStyle.Top;
			this.chkEnableScanning.Location = new System.Drawing.Point(0, 16);
			this.chkEnableScanning.Name = "chkEnableScanning";
			this.chkEnableScanning.Size = new System.Drawing.Size(622, 20);
			this.chkEnableScanning.TabIndex = 76;
			this.chkEnableScanning.Text = "enable";
			this.chkEnableScanning.CheckedChanged += new System.EventHandler(this.chkEnableKaspersky_CheckedChanged);
			// 
			// lblGroupScanning
			// 
			this.lblGroupScanning.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblGroupScanning.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblGroupScanning.Location = new System.Drawing.Point(0, 0);
			this.lblGroupScanning.Name = "lblGroupScanning";
			this.lblGroupScanning.Size = new System.Drawing.Size(622, 16);
			this.lblGroupScanning.TabIndex = 0;
			this.lblGroupScanning.Text = "scanning";
			// 
			// panel3
			// 
			this.panel3.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel3.Location = new System.Drawing.Point(5, 7);
			this.panel3.Name = "panel3";
			this.panel3.Size = new System.Drawing.Size(622, 5);
			this.panel3.TabIndex = 90;
			// 
			// pictureBox1
			// 
			this.pictureBox1.Dock = System.Windows.Forms.DockStyle.Top;
			this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
			this.pictureBox1.Location = new System.Drawing.Point(5, 5);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(622, 2);
			this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.pictureBox1.TabIndex = 89;
			this.pictureBox1.TabStop = false;
			// 
			// panelLeft2
			// 
			this.panelLeft2.Dock = System.Windows.Forms.DockStyle.Left;
			this.panelLeft2.Location = new System.Drawing.Point(0, 90);
			this.panelLeft2.Name = "panelLeft2";
			this.panelLeft2.Size = new System.Drawing.Size(8, 534);
			this.panelLeft2.TabIndex = 95;
			// 
			// panelTopLine
			// 
			this.panelTopLine.Controls.Add(this.lblDesc);
			this.panelTopLine.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelTopLine.Location = new System.Drawing.Point(8, 90);
			this.panelTopLine.Name = "panelTopLine";
			this.panelTopLine.Padding = new System.Windows.Forms.Padding(5);
			this.panelTopLine.Size = new System.Drawing.Size(632, 52);
			this.panelTopLine.TabIndex = 96;
			// 
			// lblDesc
			// 
			this.lblDesc.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblDesc.Location = new System.Drawing.Point(5, 5);
			this.lblDesc.Name = "lblDesc";
			this.lblDesc.Size = new System.Drawing.Size(622, 42);
			this.lblDesc.TabIndex = 0;
			this.lblDesc.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// panel1
			// 
			this.panel1.Dock = System.Windows.Forms.DockStyle.Right;
			this.panel1.Location = new System.Drawing.Point(640, 90);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(8, 534);
			this.panel1.TabIndex = 97;
			// 
			// panelGroupStatisticsEx
			// 
			this.panelGroupStatisticsEx.Controls.Add(this.winPanel18);
			this.panelGroupStatisticsEx.Controls.Add(this.panel6);
			this.panelGroupStatisticsEx.Controls.Add(this.pictureBox4);
			this.panelGroupStatisticsEx.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelGroupStatisticsEx.Location = new System.Drawing.Point(8, 266);
			this.panelGroupStatisticsEx.Name = "panelGroupStatisticsEx";
			this.panelGroupStatisticsEx.Padding = new System.Windows.Forms.Padding(5);
			this.panelGroupStatisticsEx.Size = new System.Drawing.Size(632, 134);
			this.panelGroupStatisticsEx.TabIndex = 98;
			// 
			// winPanel18
			// 
			this.winPanel18.Controls.Add(this.winPanel19);
			this.winPanel18.Dock = System.Windows.Forms.DockStyle.Fill;
			this.winPanel18.Location = new System.Drawing.Point(5, 12);
			this.winPanel18.Name = "winPanel18";
			this.winPanel18.Size = new System.Drawing.Size(622, 117);
			this.winPanel18.TabIndex = 88;
			this.winPanel18.UIStyle = ((Xceed.UI.UIStyle)(2));
			// 
			// winPanel19
			// 
			this.winPanel19.Controls.Add(this.panel9);
			this.winPanel19.Controls.Add(this.panel8);
			this.winPanel19.Controls.Add(this.panel7);
			this.winPanel19.Controls.Add(this.panel5);
			this.winPanel19.Controls.Add(this.panel4ex);
			this.winPanel19.Controls.Add(this.lblGroupStatistics);
			this.winPanel19.Dock = System.Windows.Forms.DockStyle.Fill;
			this.winPanel19.Location = new System.Drawing.Point(0, 0);
			this.winPanel19.Name = "winPanel19";
			this.winPanel19.Size = new System.Drawing.Size(622, 117);
			this.winPanel19.TabIndex = 88;
			// 
			// panel9
			// 
			this.panel9.Controls.Add(this.lblNoPassword);
			this.panel9.Controls.Add(this.lblNoPasswordCaption);
			this.panel9.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel9.Location = new System.Drawing.Point(0, 96);
			this.panel9.Name = "panel9";
			this.panel9.Size = new System.Drawing.Size(622, 20);
			this.panel9.TabIndex = 78;
			// 
			// lblNoPassword
			// 
			this.lblNoPassword.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblNoPassword.Location = new System.Drawing.Point(240, 0);
			this.lblNoPassword.Name = "lblNoPassword";
			this.lblNoPassword.Size = new System.Drawing.Size(382, 20);
			this.lblNoPassword.TabIndex = 1;
			this.lblNoPassword.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblNoPasswordCaption
			// 
			this.lblNoPasswordCaption.Dock = System.Windows.Forms.DockStyle.Left;
			this.lblNoPasswordCaption.Location = new System.Drawing.Point(0, 0);
			this.lblNoPasswordCaption.Name = "lblNoPasswordCaption";
			this.lblNoPasswordCaption.Size = new System.Drawing.Size(240, 20);
			this.lblNoPasswordCaption.TabIndex = 0;
			this.lblNoPasswordCaption.Text = "Password protected attachments found:";
			this.lblNoPasswordCaption.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// panel8
			// 
			this.panel8.Controls.Add(this.lblNoSuspicious);
			this.panel8.Controls.Add(this.lblNoSuspiciousCaption);
			this.panel8.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel8.Location = new System.Drawing.Point(0, 76);
			this.panel8.Name = "panel8";
			this.panel8.Size = new System.Drawing.Size(622, 20);
			this.panel8.TabIndex = 77;
			// 
			// lblNoSuspicious
			// 
			this.lblNoSuspicious.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblNoSuspicious.Location = new System.Drawing.Point(240, 0);
			this.lblNoSuspicious.Name = "lblNoSuspicious";
			this.lblNoSuspicious.Size = new System.Drawing.Size(382, 20);
			this.lblNoSuspicious.TabIndex = 1;
			this.lblNoSuspicious.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblNoSuspiciousCaption
			// 
			this.lblNoSuspiciousCaption.Dock = System.Windows.Forms.DockStyle.Left;
			this.lblNoSuspiciousCaption.Location = new System.Drawing.Point(0, 0);
			this.lblNoSuspiciousCaption.Name = "lblNoSuspiciousCaption";
			this.lblNoSuspiciousCaption.Size = new System.Drawing.Size(240, 20);
			this.lblNoSuspiciousCaption.TabIndex = 0;
			this.lblNoSuspiciousCaption.Text = "number of suspicious messages:";
			this.lblNoSuspiciousCaption.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// panel7
			// 
			this.panel7.Controls.Add(this.lblNoInfected);
			this.panel7.Controls.Add(this.lblNoInfectedCaption);
			this.panel7.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel7.Location = new System.Drawing.Point(0, 56);
			this.panel7.Name = "panel7";
			this.panel7.Size = new System.Drawing.Size(622, 20);
			this.panel7.TabIndex = 76;
			// 
			// lblNoInfected
			// 
			this.lblNoInfected.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblNoInfected.Location = new System.Drawing.Point(240, 0);
			this.lblNoInfected.Name = "lblNoInfected";
			this.lblNoInfected.Size = new System.Drawing.Size(382, 20);
			this.lblNoInfected.TabIndex = 1;
			this.lblNoInfected.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblNoInfectedCaption
			// 
			this.lblNoInfectedCaption.Dock = System.Windows.Forms.DockStyle.Left;
			this.lblNoInfectedCaption.Location = new System.Drawing.Point(0, 0);
			this.lblNoInfectedCaption.Name = "lblNoInfectedCaption";
			this.lblNoInfectedCaption.Size = new System.Drawing.Size(240, 20);
			this.lblNoInfectedCaption.TabIndex = 0;
			this.lblNoInfectedCaption.Text = "number of infected messages:";
			this.lblNoInfectedCaption.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// panel5
			// 
			this.panel5.Controls.Add(this.lblNoScanned);
			this.panel5.Controls.Add(this.lblNoScannedCaption);
			this.panel5.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel5.Location = new System.Drawing.Point(0, 36);
			this.panel5.Name = "panel5";
			this.panel5.Size = new System.Drawing.Size(622, 20);
			this.panel5.TabIndex = 75;
			// 
			// lblNoScanned
			// 
			this.lblNoScanned.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblNoScanned.Location = new System.Drawing.Point(240, 0);
			this.lblNoScanned.Name = "lblNoScanned";
			this.lblNoScanned.Size = new System.Drawing.Size(382, 20);
			this.lblNoScanned.TabIndex = 1;
			this.lblNoScanned.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblNoScannedCaption
			// 
			this.lblNoScannedCaption.Dock = System.Windows.Forms.DockStyle.Left;
			this.lblNoScannedCaption.Location = new System.Drawing.Point(0, 0);
			this.lblNoScannedCaption.Name = "lblNoScannedCaption";
			this.lblNoScannedCaption.Size = new System.Drawing.Size(240, 20);
			this.lblNoScannedCaption.TabIndex = 0;
			this.lblNoScannedCaption.Text = "number of messaged scanned:";
			this.lblNoScannedCaption.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// panel4ex
			// 
			this.panel4ex.Controls.Add(this.lblLastUpdated);
			this.panel4ex.Controls.Add(this.lblLastUpdatedCaption);
			this.panel4ex.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel4ex.Location = new System.Drawing.Point(0, 16);
			this.panel4ex.Name = "panel4ex";
			this.panel4ex.Size = new System.Drawing.Size(622, 20);
			this.panel4ex.TabIndex = 74;
			// 
			// lblLastUpdated
			// 
			this.lblLastUpdated.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblLastUpdated.Location = new System.Drawing.Point(240, 0);
			this.lblLastUpdated.Name = "lblLastUpdated";
			this.lblLastUpdated.Size = new System.Drawing.Size(382, 20);
			this.lblLastUpdated.TabIndex = 2;
			this.lblLastUpdated.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblLastUpdatedCaption
			// 
			this.lblLastUpdatedCaption.Dock = System.Windows.Forms.DockStyle.Left;
			this.lblLastUpdatedCaption.Location = new System.Drawing.Point(0, 0);
			this.lblLastUpdatedCaption.Name = "lblLastUpdatedCaption";
			this.lblLastUpdatedCaption.Size = new System.Drawing.Size(240, 20);
			this.lblLastUpdatedCaption.TabIndex = 0;
			this.lblLastUpdatedCaption.Text = "anti-virus database last updated:";
			this.lblLastUpdatedCaption.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblLastUpdatedCaption.DoubleClick += new System.EventHandler(this.lblLastUpdatedCaption_DoubleClick);
			// 
			// lblGroupStatistics
			// 
			this.lblGroupStatistics.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblGroupStatistics.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblGroupStatistics.Location = new System.Drawing.Point(0, 0);
			this.lblGroupStatistics.Name = "lblGroupStatistics";
			this.lblGroupStatistics.Size = new System.Drawing.Size(622, 16);
			this.lblGroupStatistics.TabIndex = 0;
			this.lblGroupStatistics.Text = "statistics";
			this.lblGroupStatistics.UseMnemonic = false;
			// 
			// panel6
			// 
			this.panel6.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel6.Location = new System.Drawing.Point(5, 7);
			this.panel6.Name = "panel6";
			this.panel6.Size = new System.Drawing.Size(622, 5);
			this.panel6.TabIndex = 90;
			// 
			// pictureBox4
			// 
			this.pictureBox4.Dock = System.Windows.Forms.DockStyle.Top;
			this.pictureBox4.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox4.Image")));
			this.pictureBox4.Location = new System.Drawing.Point(5, 5);
			this.pictureBox4.Name = "pictureBox4";
			this.pictureBox4.Size = new System.Drawing.Size(622, 2);
			this.pictureBox4.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.pictureBox4.TabIndex = 89;
			this.pictureBox4.TabStop = false;
			// 
			// ucDefTaskpad
			// 
			this.BackColor = System.Drawing.SystemColors.Window;
			this.Controls.Add(this.panelGroupStatisticsEx);
			this.Controls.Add(this.panelGroupScanning);
			this.Controls.Add(this.panelTopLine);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.panelLeft2);
			this.Controls.Add(this.panelTop);
			this.Controls.Add(this.smartToolBar1);
			this.Controls.Add(this.contextMenuBar);
			this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Name = "ucDefTaskpad";
			this.Size = new System.Drawing.Size(648, 624);
			this.panelTop.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.picCaption)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.smartToolBar1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.contextMenuBar)).EndInit();
			this.panelGroupScanning.ResumeLayout(false);
			this.panelGroupScanning.PerformLayout();
			this.winPanel1.ResumeLayout(false);
			this.panelConnectionMain.ResumeLayout(false);
			this.panelDisclaimer.ResumeLayout(false);
			this.winPanel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.txtDisclaimer)).EndInit();
			this.txtDisclaimer.ResumeLayout(false);
			this.panel13.ResumeLayout(false);
			this.panelActions.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			this.panelTopLine.ResumeLayout(false);
			this.panelGroupStatisticsEx.ResumeLayout(false);
			this.panelGroupStatisticsEx.PerformLayout();
			this.winPanel18.ResumeLayout(false);
			this.winPanel19.ResumeLayout(false);
			this.panel9.ResumeLayout(false);
			this.panel8.ResumeLayout(false);
			this.panel7.ResumeLayout(false);
			this.panel5.ResumeLayout(false);
			this.panel4ex.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion

		#region base implementation
		/// <summary>
		/// When this function is called the component should clear all of the information currently in the component.<br/>
		/// This is used when a new folder is selected to ensure that there is no information from a previously
		/// selected folder displayed.
		/// </summary>
		public override void ClearInformation() {
			// Clearing the Tag means the next template selection dialog opens with no preselected
			// template.
			try {
				this.txtDisclaimer.Tag=null;
				this.txtDisclaimer.Text="";			
			} catch (Exception err) {
				frmException f=new frmException(err);
				f.ShowDialog();
			}
		}

		///<summary>
		/// Updates the state of all the information in the control in line with what has been updated in base.Folder
		///</summary>
		public override  void UpdateInformation() {
			try {
                // Setting Loading first stops the checkbox assignments below from writing their
                // values back to the engine.
                Loading = true;
				IAntiVirusEngine engine = (IAntiVirusEngine) RemoteUtils.Connect(Folder.Installation.Computer, typeof(BitDefenderAntiVirusEngine),Settings.Default.UseNetSecurity);
				IAntiVirusInstance instance = engine.GetInstance(Folder.Installation.Id);
                // The checkbox can be used only with a valid license. UpdateSecurity also sets
                // this Enabled flag from Permissions.Edit, so whichever of the two runs later
                // decides the final state.
                chkEnableScanning.Enabled = instance.License != null && instance.License.IsValid;

				// This assignment comes before the disclaimer one because, when the value changes,
				// its handler sets panelDisclaimer.Enabled. chkDisclaimer's handler then reads
				// that flag to enable txtDisclaimer.
				chkEnableScanning.Checked = instance.Enable && instance.License != null && instance.License.IsValid;
				// A template is selected exactly when the instance has a DisclaimerTemplateId. The
				// template is looked up only in that case, to show its name and keep it in Tag.
				chkDisclaimer.Checked=(instance.DisclaimerTemplateId.HasValue);
                if (chkDisclaimer.Checked) {
                    using (TableTemplate m_tableTemplate = new TableTemplate(Installation, Installation.AlbeNixComputer.Pipes.Configuration)) {
                        ITemplate template = m_tableTemplate.GetTemplateByID(instance.DisclaimerTemplateId.Value);

                        txtDisclaimer.Tag = template;
                        txtDisclaimer.Text = template.Name;
                    }
                }
				// The engine state takes priority over update information. Error and PendingUpdate
				// each show a fixed message. Otherwise the text depends on whether automatic
				// updates are enabled, and a LastUpdated of DateTime.MinValue is shown as the
				// "unknown" constant.
				if (engine.State== AntiVirusEngineStateEnum.Error)
					lblLastUpdated.Text=ResourceUtils.GetString("PP4_BITDEFENDER_TASKPAD_ENGINE_ERRORSTATE");
				else if(engine.State== AntiVirusEngineStateEnum.PendingUpdate)
					lblLastUpdated.Text=ResourceUtils.GetString("PP4_BITDEFENDER_TASKPAD_ENGINE_PENDINGUPDATE");
				else if(engine.UpdateSettings.Enable)
					lblLastUpdated.Text=ResourceUtils.GetString("PP4_BITDEFENDER_TASKPAD_LBLLASTUPDATED_TEXT",engine.UpdateSettings.LastUpdated!=DateTime.MinValue ? engine.UpdateSettings.LastUpdated.ToString(): ResourceUtils.GetString("PP4_BITDEFENDER_TASKPAD_CONSTANT_UNKNOWN"),NextUpdate(engine.UpdateSettings));
				else
					lblLastUpdated.Text=ResourceUtils.GetString("PP4_BITDEFENDER_TASKPAD_LBLLASTUPDATED_DISABLED_TEXT", engine.UpdateSettings.LastUpdated!=DateTime.MinValue ? engine.UpdateSettings.LastUpdated.ToString(): ResourceUtils.GetString("PP4_BITDEFENDER_TASKPAD_CONSTANT_UNKNOWN"));
				
				// Only counters are shown, each taken from the instance's Statistics and converted
				// with ToString.
				lblNoScanned.Text=instance.Statistics.TotalScanned.ToString();
				lblNoInfected.Text=instance.Statistics.TotalInfected.ToString();
				lblNoSuspicious.Text=instance.Statistics.TotalSuspicious.ToString();	
				lblNoPassword.Text=instance.Statistics.TotalPasswordProtected.ToString();	
			} catch (Exception err) {
				// Any failure, including the connection itself, is reported as a connection error
				// that names the installation's computer.
				MessageBox.Show(FindForm(),ResourceUtils.GetString("REMOTING_ERR_FAILEDTOCONNECT",Installation.Computer.Name,err.Message),ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"),MessageBoxButtons.OK, MessageBoxIcon.Error);
			} finally {
				// Resetting Loading here, even after an error, lets later user changes reach the
				// engine again.
				base.Loading = false;
			}
		}

		/// <summary>
		/// Works out when the next update of the anti-virus engine is due.
		/// </summary>
		/// <param name="us">The update settings of the engine.</param>
		/// <returns>The time of the next update as text.</returns>
		private string NextUpdate(IUpdateSetting us) {
			// Settings that implement IUpdateSettingEx compute the next time themselves. Otherwise
			// the result is LastUpdated plus the interval: for example, last updated at 10:00 with
			// a two-hour interval gives 12:00. When the engine has never updated (LastUpdated is
			// DateTime.MinValue), the current time is returned.
			if (us is IUpdateSettingEx)
				return (us as IUpdateSettingEx).NextUpdate().ToString();
			if (us.LastUpdated==DateTime.MinValue)
				return DateTime.Now.ToString();
			return us.LastUpdated.Add(us.Interval.ToTimeSpan()).ToString();
		}

		/// <summary>
		/// When this function is called the component must update what is shown on any context menus
		/// </summary>
		/// <param name="contextMenu">This is the context menu that is to be updated.</param>
		public override void UpdateContextMenu(Xceed.SmartUI.Controls.MenuBar.PopupMenuItem contextMenu) {
			try {

				// The host menu is emptied first and then given the same item objects as the
				// hidden menu, so their Click handlers stay bound to this control.
				contextMenu.Items.Clear();
				for (int i=0;i<this.contextMenuParent.Items.Count; i++)
					contextMenu.Items.Add(this.contextMenuParent.Items[i]);
					
			} catch (Exception err) {
				frmException f=new frmException(err);
				f.ShowDialog();
			}
		}

		/// <summary>
		/// When this function is called the component must update what is shown on the toolbar provided
		/// </summary>
		/// <param name="toolbar">This is the toolbar that is to be updated.</param>
		public override  void UpdateToolbar(Xceed.SmartUI.Controls.ToolBar.SmartToolBar toolbar) {
			try {
				// Items are appended to the host toolbar as the same objects, so clicks still
				// arrive at this control's handlers.
				for (int i=0;i<this.smartToolBar1.Items.Count;i++) 
					toolbar.Items.Add(this.smartToolBar1.Items[i]);
			} catch (Exception err) {
				frmException f=new frmException(err);
				f.ShowDialog();
			}
		}

		/// <summary>
		/// When this function is called all of the controls located in this compont must be matched
		/// to the permissions currently assigned in base.Folder. This includes:
		/// hiding and disabling groups as neccessary
		/// hiding and disabling controls as neccessary (including panels groups and text)
		/// and filtering toolbar items.
		/// </summary>
		public override void UpdateSecurity() {
			try {
				// Editing rights decide whether scanning can be toggled. The properties tool is
				// shown only to the owner, which matches the check in its click handler.
				this.chkEnableScanning.Enabled=Permissions.Edit;

				this.toolSep1.Visible=Permissions.Create;
				this.toolFolderProperties.Visible=Permissions.Owner;
			} catch (Exception err) {
				frmException f=new frmException(err);
				f.ShowDialog();
			}
		}

		#endregion

		#region events : context menu
		private void contextMenuComponentProperties_Click(object sender, Xceed.SmartUI.SmartItemClickEventArgs e) {
			try {
				// Owner permission is checked again here because this handler is also reached from
				// the context menu item.
				if (Permissions.Owner)
					Folder.FolderProperties(FindForm(),false);
			} catch (Exception err) {
				frmException f=new frmException(err);
				f.ShowDialog();
			}
		}
		#endregion

		#region events : taskpad
		private void chkEnableKaspersky_CheckedChanged(object sender, System.EventArgs e) {
			// Panel enabling runs before the Loading check, so the panels follow the checkbox both
			// while loading and after user clicks.
			panelDisclaimer.Enabled = (chkEnableScanning.Checked && Permissions.Edit);
			panelActions.Enabled = (chkEnableScanning.Checked && Permissions.Edit);
			if (base.Loading) return;
            try
            {
                IAntiVirusEngine engine = (IAntiVirusEngine)RemoteUtils.Connect(Installation.Computer, typeof(BitDefenderAntiVirusEngine), Settings.Default.UseNetSecurity);
                IAntiVirusInstance instance = engine.GetInstance(Installation.Id);
                // Sets the remote instance's Enable flag directly; no separate save step is shown.
                instance.Enable = chkEnableScanning.Checked;
            }
            catch (Exception err)
            {
                MessageBox.Show(FindForm(), ResourceUtils.GetString("REMOTING_ERR_FAILEDTOCONNECT", Installation.Computer.Name, err.Message), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
		}

		private void chkDisclaimer_CheckedChanged(object sender, System.EventArgs e) {
			// The text box is usable only when its panel is enabled, a disclaimer is chosen and
			// the user may edit.
			txtDisclaimer.Enabled=(this.panelDisclaimer.Enabled && chkDisclaimer.Checked && Permissions.Edit);
			if (base.Loading) return;
			
			// Unchecking removes the template from the instance and clears the local name and Tag.
			// Checking opens the selection dialog through btnDisclaimer_Click instead.
			if (!chkDisclaimer.Checked) {
                try
                {
                    IAntiVirusEngine engine = (IAntiVirusEngine)RemoteUtils.Connect(Installation.Computer, typeof(BitDefenderAntiVirusEngine), Settings.Default.UseNetSecurity);
                    IAntiVirusInstance instance = engine.GetInstance(Installation.Id);
                    // The local text and Tag are cleared only after the remote assignment
                    // succeeds, so a failed call leaves the old template displayed.
                    instance.DisclaimerTemplateId = null;
                    txtDisclaimer.Text = "";
                    txtDisclaimer.Tag = null;
                }
                catch (Exception err)
                {
                    MessageBox.Show(FindForm(), ResourceUtils.GetString("REMOTING_ERR_FAILEDTOCONNECT", Installation.Computer.Name, err.Message), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
			} else {
				btnDisclaimer_Click(sender,e);
			}
		}

		private void btnDisclaimer_Click(object sender, System.EventArgs e) {
			// The list is filled under a wait cursor, with the current Tag passed as the template
			// to preselect.
			using (frmSelectTemplate frm=new frmSelectTemplate(Installation,TemplateTypeEnum.Disclaimer)) {
				using (new SleepCursor(FindForm())) 
					frm.FillList(null,(ITemplate) txtDisclaimer.Tag);
				// Only an OK result changes anything. The instance gets the template Id first,
				// then the local name and Tag follow, so a remote failure leaves the display
				// unchanged.
				if (frm.ShowDialog(this) == DialogResult.OK) {
                    try
                    {
                        IAntiVirusEngine engine = (IAntiVirusEngine)RemoteUtils.Connect(Folder.Installation.Computer, typeof(BitDefenderAntiVirusEngine), Settings.Default.UseNetSecurity);
                        IAntiVirusInstance instance = engine.GetInstance(Installation.Id);
                        instance.DisclaimerTemplateId = frm.SelectedTemplate.Id;
                        this.txtDisclaimer.Text = frm.SelectedTemplate.Name;
                        this.txtDisclaimer.Tag = frm.SelectedTemplate;
                    }
                    catch (Exception err)
                    {
                        MessageBox.Show(FindForm(), ResourceUtils.GetString("REMOTING_ERR_FAILEDTOCONNECT", Installation.Computer.Name, err.Message), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
				}
			}
		}

		private void linkActions_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e) {
			// The link and the button open the same properties dialog.
			btnActions_Click(sender,new EventArgs());
		}
		
		private void btnActions_Click(object sender, System.EventArgs e) {
			try {
				// Loading serves as a re-entry guard while the properties dialog is open. It also
				// suppresses the checkbox handlers' remote writes during that time.
				if (Loading) return;
				Loading=true;
				if (Permissions.Edit){ 
					// When the dialog reports a change, the whole view is reloaded from the
					// engine. Afterwards the hosting form is brought back to the front.
					if (Folder.ItemProperties(FindForm(),Folder.Component.GetPropertyPages(null),null,ResourceUtils.GetString("PP4_BITDEFENDER_PROPERTIES_CAPTION"),ResourceUtils.GetString("PP4_BITDEFENDER_PROPERTIES_LBLTITLE"),ResourceUtils.GetString("PP4_BITDEFENDER_PROPERTIES_LBLTITLEDESC"),"","",false))
						UpdateInformation();
					FindForm().BringToFront();

				}
				Loading=false;
			} catch (Exception err) {
				frmException f=new frmException(err);
				f.ShowDialog();
			}

		}

		// This code tells the engine to update itself
		private void lblLastUpdatedCaption_DoubleClick(object sender, System.EventArgs e)
		{
            try
            {
                IAntiVirusEngine engine = (IAntiVirusEngine)RemoteUtils.Connect(Installation.Computer, typeof(BitDefenderAntiVirusEngine), Settings.Default.UseNetSecurity);
                // The date label is not refreshed here; it changes the next time UpdateInformation
                // runs.
                engine.UpdateNow();
            }
            catch (Exception err)
            {
                MessageBox.Show(FindForm(), ResourceUtils.GetString("REMOTING_ERR_FAILEDTOCONNECT", Installation.Computer.Name, err.Message), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
		
		private void toolHelp_Click(object sender, Xceed.SmartUI.SmartItemClickEventArgs e)
		{
		}

		private void menuHelp_Click(object sender, System.EventArgs e)
		{

		}
		#endregion
	}
}
