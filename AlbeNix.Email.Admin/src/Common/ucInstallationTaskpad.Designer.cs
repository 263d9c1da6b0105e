using System;
using System.Collections.Generic;
using System.Windows.Forms;
using QuariTo.AlbeNix.Email.Admin;
using QuariTo.AlbeNix.Email.Admin.Common;

namespace QuariTo.AlbeNix.Email.Admin.Common
{
	partial class ucInstallationTaskpad
	{

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucInstallationTaskpad));
			this.panelClient = new System.Windows.Forms.Panel();
			this.panelGroupConfigNew = new Xceed.Editors.WinPanel();
			this.winPanel11 = new Xceed.Editors.WinPanel();
			this.winPanel14 = new Xceed.Editors.WinPanel();
			this.panelExportConfig = new Xceed.Editors.WinPanel();
			this.linkExportConfig = new System.Windows.Forms.LinkLabel();
			this.btnExportConfig = new Xceed.Editors.WinButton();
			this.panelImportConfig = new Xceed.Editors.WinPanel();
			this.linkImportConfig = new System.Windows.Forms.LinkLabel();
			this.btnImportConfig = new Xceed.Editors.WinButton();
			this.panelUpdates = new Xceed.Editors.WinPanel();
			this.linkUpdates = new System.Windows.Forms.LinkLabel();
			this.btnUpdates = new Xceed.Editors.WinButton();
			this.panelSysparams = new Xceed.Editors.WinPanel();
			this.linkSysparams = new System.Windows.Forms.LinkLabel();
			this.btnSysparams = new Xceed.Editors.WinButton();
			this.panelConfig = new Xceed.Editors.WinPanel();
			this.linkConfig = new System.Windows.Forms.LinkLabel();
			this.btnConfig = new Xceed.Editors.WinButton();
			this.lblGroupConfig = new System.Windows.Forms.Label();
			this.panel3 = new System.Windows.Forms.Panel();
			this.pictureBox3 = new System.Windows.Forms.PictureBox();
			this.panelGroupSecurity = new Xceed.Editors.WinPanel();
			this.winPanel7 = new Xceed.Editors.WinPanel();
			this.winPanel8 = new Xceed.Editors.WinPanel();
			this.panelLicenses = new Xceed.Editors.WinPanel();
			this.linkLicenses = new System.Windows.Forms.LinkLabel();
			this.btnLicenses = new Xceed.Editors.WinButton();
			this.panelSecurity = new Xceed.Editors.WinPanel();
			this.linkSecurity = new System.Windows.Forms.LinkLabel();
			this.btnSecurity = new Xceed.Editors.WinButton();
			this.lblGroupSecurity = new System.Windows.Forms.Label();
			this.panel2 = new System.Windows.Forms.Panel();
			this.pictureBox2 = new System.Windows.Forms.PictureBox();
			this.panelGroupConnection = new Xceed.Editors.WinPanel();
			this.winPanel1 = new Xceed.Editors.WinPanel();
			this.panelConnectionMain = new Xceed.Editors.WinPanel();
			this.winPanel6 = new Xceed.Editors.WinPanel();
			this.chkAuto = new Xceed.Editors.WinCheckBox();
			this.panelRemove = new Xceed.Editors.WinPanel();
			this.linkRemove = new System.Windows.Forms.LinkLabel();
			this.btnRemove = new Xceed.Editors.WinButton();
			this.panelDisconnect = new Xceed.Editors.WinPanel();
			this.linkDisconnect = new System.Windows.Forms.LinkLabel();
			this.btnDisconnect = new Xceed.Editors.WinButton();
			this.panelConnect = new Xceed.Editors.WinPanel();
			this.linkConnect = new System.Windows.Forms.LinkLabel();
			this.btnConnect = new Xceed.Editors.WinButton();
			this.lblGroupConnection = new System.Windows.Forms.Label();
			this.panel1 = new System.Windows.Forms.Panel();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.panelTopLine = new System.Windows.Forms.Panel();
			this.lblDesc = new System.Windows.Forms.Label();
			this.imageListStatus = new System.Windows.Forms.ImageList(this.components);
			this.panelTop = new System.Windows.Forms.Panel();
			this.lblCaption = new System.Windows.Forms.Label();
			this.picCaption = new System.Windows.Forms.PictureBox();
			this.smartToolBar1 = new Xceed.SmartUI.Controls.ToolBar.SmartToolBar(this.components);
			this.toolConnect = new Xceed.SmartUI.Controls.ToolBar.Tool();
			this.toolDisconnect = new Xceed.SmartUI.Controls.ToolBar.Tool();
			this.contextMenuBar = new Xceed.SmartUI.Controls.MenuBar.SmartMenuBar(this.components);
			this.contextMenuParent = new Xceed.SmartUI.Controls.MenuBar.MainMenuItem("contextMenuParent");
			this.contextMenuConnect = new Xceed.SmartUI.Controls.MenuBar.MenuItem("contextMenuConnect");
			this.contextMenuDisonnect = new Xceed.SmartUI.Controls.MenuBar.MenuItem("contextMenuDisonnect");
			this.panelLeft2 = new System.Windows.Forms.Panel();
			this.panelClient.SuspendLayout();
			this.panelGroupConfigNew.SuspendLayout();
			this.winPanel11.SuspendLayout();
			this.winPanel14.SuspendLayout();
			this.panelExportConfig.SuspendLayout();
			this.panelImportConfig.SuspendLayout();
			this.panelUpdates.SuspendLayout();
			this.panelSysparams.SuspendLayout();
			this.panelConfig.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
			this.panelGroupSecurity.SuspendLayout();
			this.winPanel7.SuspendLayout();
			this.winPanel8.SuspendLayout();
			this.panelLicenses.SuspendLayout();
			this.panelSecurity.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
			this.panelGroupConnection.SuspendLayout();
			this.winPanel1.SuspendLayout();
			this.panelConnectionMain.SuspendLayout();
			this.winPanel6.SuspendLayout();
			this.panelRemove.SuspendLayout();
			this.panelDisconnect.SuspendLayout();
			this.panelConnect.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			this.panelTopLine.SuspendLayout();
			this.panelTop.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.picCaption)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.smartToolBar1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.contextMenuBar)).BeginInit();
			this.SuspendLayout();
			// 
			// panelClient
			// 
			this.panelClient.AutoScroll = true;
			this.panelClient.Controls.Add(this.panelGroupConfigNew);
			this.panelClient.Controls.Add(this.panelGroupSecurity);
			this.panelClient.Controls.Add(this.panelGroupConnection);
			this.panelClient.Controls.Add(this.panelTopLine);
			this.panelClient.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelClient.Location = new System.Drawing.Point(8, 90);
			this.panelClient.Name = "panelClient";
			this.panelClient.Size = new System.Drawing.Size(600, 486);
			this.panelClient.TabIndex = 12;
			// 
			// panelGroupConfigNew
			// 
			this.panelGroupConfigNew.Controls.Add(this.winPanel11);
			this.panelGroupConfigNew.Controls.Add(this.panel3);
			this.panelGroupConfigNew.Controls.Add(this.pictureBox3);
			this.panelGroupConfigNew.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelGroupConfigNew.Location = new System.Drawing.Point(0, 248);
			this.panelGroupConfigNew.Name = "panelGroupConfigNew";
			this.panelGroupConfigNew.Padding = new System.Windows.Forms.Padding(5);
			this.panelGroupConfigNew.Size = new System.Drawing.Size(600, 176);
			this.panelGroupConfigNew.TabIndex = 92;
			// 
			// winPanel11
			// 
			this.winPanel11.Controls.Add(this.winPanel14);
			this.winPanel11.Dock = System.Windows.Forms.DockStyle.Fill;
			this.winPanel11.Location = new System.Drawing.Point(5, 12);
			this.winPanel11.Name = "winPanel11";
			this.winPanel11.Size = new System.Drawing.Size(590, 159);
			this.winPanel11.TabIndex = 88;
			this.winPanel11.UIStyle = Xceed.UI.UIStyle.Sparkle;
			// 
			// winPanel14
			// 
			this.winPanel14.Controls.Add(this.panelExportConfig);
			this.winPanel14.Controls.Add(this.panelImportConfig);
			this.winPanel14.Controls.Add(this.panelUpdates);
			this.winPanel14.Controls.Add(this.panelSysparams);
			this.winPanel14.Controls.Add(this.panelConfig);
			this.winPanel14.Controls.Add(this.lblGroupConfig);
			this.winPanel14.Dock = System.Windows.Forms.DockStyle.Fill;
			this.winPanel14.Location = new System.Drawing.Point(0, 0);
			this.winPanel14.Name = "winPanel14";
			this.winPanel14.Size = new System.Drawing.Size(590, 159);
			this.winPanel14.TabIndex = 88;
			// 
			// panelExportConfig
			// 
			this.panelExportConfig.Controls.Add(this.linkExportConfig);
			this.panelExportConfig.Controls.Add(this.btnExportConfig);
			this.panelExportConfig.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelExportConfig.Location = new System.Drawing.Point(0, 120);
			this.panelExportConfig.Name = "panelExportConfig";
			this.panelExportConfig.Padding = new System.Windows.Forms.Padding(2);
			this.panelExportConfig.Size = new System.Drawing.Size(590, 26);
			this.panelExportConfig.TabIndex = 11;
			// 
			// linkExportConfig
			// 
			this.linkExportConfig.ActiveLinkColor = System.Drawing.SystemColors.ControlText;
			this.linkExportConfig.Dock = System.Windows.Forms.DockStyle.Fill;
			this.linkExportConfig.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
			this.linkExportConfig.LinkColor = System.Drawing.SystemColors.ControlText;
			this.linkExportConfig.Location = new System.Drawing.Point(32, 2);
			this.linkExportConfig.Name = "linkExportConfig";
			this.linkExportConfig.Size = new System.Drawing.Size(556, 22);
			this.linkExportConfig.TabIndex = 99;
			this.linkExportConfig.TabStop = true;
			this.linkExportConfig.Text = "export config";
			this.linkExportConfig.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.linkExportConfig.VisitedLinkColor = System.Drawing.SystemColors.ControlText;
			this.linkExportConfig.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkExportConfig_LinkClicked);
			// 
			// btnExportConfig
			// 
			this.btnExportConfig.CanSelect = false;
			this.btnExportConfig.Dock = System.Windows.Forms.DockStyle.Left;
			this.btnExportConfig.Image = ((System.Drawing.Image)(resources.GetObject("btnExportConfig.Image")));
			this.btnExportConfig.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnExportConfig.Location = new System.Drawing.Point(2, 2);
			this.btnExportConfig.Margins = new Xceed.Editors.Margins(7, 0, 0, 0);
			this.btnExportConfig.Name = "btnExportConfig";
			this.btnExportConfig.Size = new System.Drawing.Size(30, 22);
			this.btnExportConfig.TabIndex = 6;
			this.btnExportConfig.TabStop = false;
			this.btnExportConfig.Click += new System.EventHandler(this.btnExportConfig_Click);
			// 
			// panelImportConfig
			// 
			this.panelImportConfig.Controls.Add(this.linkImportConfig);
			this.panelImportConfig.Controls.Add(this.btnImportConfig);
			this.panelImportConfig.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelImportConfig.Location = new System.Drawing.Point(0, 94);
			this.panelImportConfig.Name = "panelImportConfig";
			this.panelImportConfig.Padding = new System.Windows.Forms.Padding(2);
			this.panelImportConfig.Size = new System.Drawing.Size(590, 26);
			this.panelImportConfig.TabIndex = 10;
			// 
			// linkImportConfig
			// 
			this.linkImportConfig.ActiveLinkColor = System.Drawing.SystemColors.ControlText;
			this.linkImportConfig.Dock = System.Windows.Forms.DockStyle.Fill;
			this.linkImportConfig.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
			this.linkImportConfig.LinkColor = System.Drawing.SystemColors.ControlText;
			this.linkImportConfig.Location = new System.Drawing.Point(32, 2);
			this.linkImportConfig.Name = "linkImportConfig";
			this.linkImportConfig.Size = new System.Drawing.Size(556, 22);
			this.linkImportConfig.TabIndex = 99;
			this.linkImportConfig.TabStop = true;
			this.linkImportConfig.Text = "import config";
			this.linkImportConfig.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.linkImportConfig.VisitedLinkColor = System.Drawing.SystemColors.ControlText;
			this.linkImportConfig.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkImportConfig_LinkClicked);
			// 
			// btnImportConfig
			// 
			this.btnImportConfig.CanSelect = false;
			this.btnImportConfig.Dock = System.Windows.Forms.DockStyle.Left;
			this.btnImportConfig.Image = ((System.Drawing.Image)(resources.GetObject("btnImportConfig.Image")));
			this.btnImportConfig.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnImportConfig.Location = new System.Drawing.Point(2, 2);
			this.btnImportConfig.Margins = new Xceed.Editors.Margins(7, 0, 0, 0);
			this.btnImportConfig.Name = "btnImportConfig";
			this.btnImportConfig.Size = new System.Drawing.Size(30, 22);
			this.btnImportConfig.TabIndex = 6;
			this.btnImportConfig.TabStop = false;
			this.btnImportConfig.Click += new System.EventHandler(this.btnImportConfig_Click);
			// 
			// panelUpdates
			// 
			this.panelUpdates.Controls.Add(this.linkUpdates);
			this.panelUpdates.Controls.Add(this.btnUpdates);
			this.panelUpdates.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelUpdates.Location = new System.Drawing.Point(0, 68);
			this.panelUpdates.Name = "panelUpdates";
			this.panelUpdates.Padding = new System.Windows.Forms.Padding(2);
			this.panelUpdates.Size = new System.Drawing.Size(590, 26);
			this.panelUpdates.TabIndex = 9;
			// 
			// linkUpdates
			// 
			this.linkUpdates.ActiveLinkColor = System.Drawing.SystemColors.ControlText;
			this.linkUpdates.Dock = System.Windows.Forms.DockStyle.Fill;
			this.linkUpdates.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
			this.linkUpdates.LinkColor = System.Drawing.SystemColors.ControlText;
			this.linkUpdates.Location = new System.Drawing.Point(32, 2);
			this.linkUpdates.Name = "linkUpdates";
			this.linkUpdates.Size = new System.Drawing.Size(556, 22);
			this.linkUpdates.TabIndex = 99;
			this.linkUpdates.TabStop = true;
			this.linkUpdates.Text = "updates";
			this.linkUpdates.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.linkUpdates.VisitedLinkColor = System.Drawing.SystemColors.ControlText;
			this.linkUpdates.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkUpdates_LinkClicked);
			// 
			// btnUpdates
			// 
			this.btnUpdates.CanSelect = false;
			this.btnUpdates.Dock = System.Windows.Forms.DockStyle.Left;
			this.btnUpdates.Image = ((System.Drawing.Image)(resources.GetObject("btnUpdates.Image")));
			this.btnUpdates.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnUpdates.Location = new System.Drawing.Point(2, 2);
			this.btnUpdates.Margins = new Xceed.Editors.Margins(7, 0, 0, 0);
			this.btnUpdates.Name = "btnUpdates";
			this.btnUpdates.Size = new System.Drawing.Size(30, 22);
			this.btnUpdates.TabIndex = 6;
			this.btnUpdates.TabStop = false;
			this.btnUpdates.Click += new System.EventHandler(this.btnUpdates_Click);
			// 
			// panelSysparams
			// 
			this.panelSysparams.Controls.Add(this.linkSysparams);
			this.panelSysparams.Controls.Add(this.btnSysparams);
			this.panelSysparams.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelSysparams.Location = new System.Drawing.Point(0, 42);
			this.panelSysparams.Name = "panelSysparams";
			this.panelSysparams.Padding = new System.Windows.Forms.Padding(2);
			this.panelSysparams.Size = new System.Drawing.Size(590, 26);
			this.panelSysparams.TabIndex = 8;
			// 
			// linkSysparams
			// 
			this.linkSysparams.ActiveLinkColor = System.Drawing.SystemColors.ControlText;
			this.linkSysparams.Dock = System.Windows.Forms.DockStyle.Fill;
			this.linkSysparams.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
			this.linkSysparams.LinkColor = System.Drawing.SystemColors.ControlText;
			this.linkSysparams.Location = new System.Drawing.Point(32, 2);
			this.linkSysparams.Name = "linkSysparams";
			this.linkSysparams.Size = new System.Drawing.Size(556, 22);
			this.linkSysparams.TabIndex = 99;
			this.linkSysparams.TabStop = true;
			this.linkSysparams.Text = "sysparams";
			this.linkSysparams.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.linkSysparams.VisitedLinkColor = System.Drawing.SystemColors.ControlText;
			this.linkSysparams.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkSysparams_LinkClicked);
			// 
			// btnSysparams
			// 
			this.btnSysparams.CanSelect = false;
			this.btnSysparams.Dock = System.Windows.Forms.DockStyle.Left;
			this.btnSysparams.Image = ((System.Drawing.Image)(resources.GetObject("btnSysparams.Image")));
			this.btnSysparams.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnSysparams.Location = new System.Drawing.Point(2, 2);
			this.btnSysparams.Margins = new Xceed.Editors.Margins(7, 0, 0, 0);
			this.btnSysparams.Name = "btnSysparams";
			this.btnSysparams.Size = new System.Drawing.Size(30, 22);
			this.btnSysparams.TabIndex = 6;
			this.btnSysparams.TabStop = false;
			this.btnSysparams.Click += new System.EventHandler(this.btnSysparams_Click);
			// 
			// panelConfig
			// 
			this.panelConfig.Controls.Add(this.linkConfig);
			this.panelConfig.Controls.Add(this.btnConfig);
			this.panelConfig.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelConfig.Location = new System.Drawing.Point(0, 16);
			this.panelConfig.Name = "panelConfig";
			this.panelConfig.Padding = new System.Windows.Forms.Padding(2);
			this.panelConfig.Size = new System.Drawing.Size(590, 26);
			this.panelConfig.TabIndex = 7;
			// 
			// linkConfig
			// 
			this.linkConfig.ActiveLinkColor = System.Drawing.SystemColors.ControlText;
			this.linkConfig.Dock = System.Windows.Forms.DockStyle.Fill;
			this.linkConfig.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
			this.linkConfig.LinkColor = System.Drawing.SystemColors.ControlText;
			this.linkConfig.Location = new System.Drawing.Point(32, 2);
			this.linkConfig.Name = "linkConfig";
			this.linkConfig.Size = new System.Drawing.Size(556, 22);
			this.linkConfig.TabIndex = 99;
			this.linkConfig.TabStop = true;
			this.linkConfig.Text = "config";
			this.linkConfig.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.linkConfig.VisitedLinkColor = System.Drawing.SystemColors.ControlText;
			this.linkConfig.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkConfig_LinkClicked);
			// 
			// btnConfig
			// 
			this.btnConfig.CanSelect = false;
			this.btnConfig.Dock = System.Windows.Forms.DockStyle.Left;
			this.btnConfig.Image = ((System.Drawing.Image)(resources.GetObject("btnConfig.Image")));
			this.btnConfig.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnConfig.Location = new System.Drawing.Point(2, 2);
			this.btnConfig.Margins = new Xceed.Editors.Margins(7, 0, 0, 0);
			this.btnConfig.Name = "btnConfig";
			this.btnConfig.Size = new System.Drawing.Size(30, 22);
			this.btnConfig.TabIndex = 6;
			this.btnConfig.TabStop = false;
			this.btnConfig.Click += new System.EventHandler(this.btnConfig_Click);
			// 
			// lblGroupConfig
			// 
			this.lblGroupConfig.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblGroupConfig.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblGroupConfig.Location = new System.Drawing.Point(0, 0);
			this.lblGroupConfig.Name = "lblGroupConfig";
			this.lblGroupConfig.Size = new System.Drawing.Size(590, 16);
			this.lblGroupConfig.TabIndex = 0;
			this.lblGroupConfig.Text = "configuration";
			this.lblGroupConfig.UseMnemonic = false;
			// 
			// panel3
			// 
			this.panel3.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel3.Location = new System.Drawing.Point(5, 7);
			this.panel3.Name = "panel3";
			this.panel3.Size = new System.Drawing.Size(590, 5);
			this.panel3.TabIndex = 90;
			// 
			// pictureBox3
			// 
			this.pictureBox3.Dock = System.Windows.Forms.DockStyle.Top;
			this.pictureBox3.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox3.Image")));
			this.pictureBox3.Location = new System.Drawing.Point(5, 5);
			this.pictureBox3.Name = "pictureBox3";
			this.pictureBox3.Size = new System.Drawing.Size(590, 2);
			this.pictureBox3.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.pictureBox3.TabIndex = 89;
			this.pictureBox3.TabStop = false;
			// 
			// panelGroupSecurity
			// 
			this.panelGroupSecurity.Controls.Add(this.winPanel7);
			this.panelGroupSecurity.Controls.Add(this.panel2);
			this.panelGroupSecurity.Controls.Add(this.pictureBox2);
			this.panelGroupSecurity.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelGroupSecurity.Location = new System.Drawing.Point(0, 160);
			this.panelGroupSecurity.Name = "panelGroupSecurity";
			this.panelGroupSecurity.Padding = new System.Windows.Forms.Padding(5);
			this.panelGroupSecurity.Size = new System.Drawing.Size(600, 88);
			this.panelGroupSecurity.TabIndex = 91;
			// 
			// winPanel7
			// 
			this.winPanel7.Controls.Add(this.winPanel8);
			this.winPanel7.Dock = System.Windows.Forms.DockStyle.Fill;
			this.winPanel7.Location = new System.Drawing.Point(5, 12);
			this.winPanel7.Name = "winPanel7";
			this.winPanel7.Size = new System.Drawing.Size(590, 71);
			this.winPanel7.TabIndex = 88;
			this.winPanel7.UIStyle = Xceed.UI.UIStyle.Sparkle;
			// 
			// winPanel8
			// 
			this.winPanel8.Controls.Add(this.panelLicenses);
			this.winPanel8.Controls.Add(this.panelSecurity);
			this.winPanel8.Controls.Add(this.lblGroupSecurity);
			this.winPanel8.Dock = System.Windows.Forms.DockStyle.Fill;
			this.winPanel8.Location = new System.Drawing.Point(0, 0);
			this.winPanel8.Name = "winPanel8";
			this.winPanel8.Size = new System.Drawing.Size(590, 71);
			this.winPanel8.TabIndex = 88;
			// 
			// panelLicenses
			// 
			this.panelLicenses.Controls.Add(this.linkLicenses);
			this.panelLicenses.Controls.Add(this.btnLicenses);
			this.panelLicenses.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelLicenses.Location = new System.Drawing.Point(0, 42);
			this.panelLicenses.Name = "panelLicenses";
			this.panelLicenses.Padding = new System.Windows.Forms.Padding(2);
			this.panelLicenses.Size = new System.Drawing.Size(590, 26);
			this.panelLicenses.TabIndex = 8;
			// 
			// linkLicenses
			// 
			this.linkLicenses.ActiveLinkColor = System.Drawing.SystemColors.ControlText;
			this.linkLicenses.Dock = System.Windows.Forms.DockStyle.Fill;
			this.linkLicenses.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
			this.linkLicenses.LinkColor = System.Drawing.SystemColors.ControlText;
			this.linkLicenses.Location = new System.Drawing.Point(32, 2);
			this.linkLicenses.Name = "linkLicenses";
			this.linkLicenses.Size = new System.Drawing.Size(556, 22);
			this.linkLicenses.TabIndex = 98;
			this.linkLicenses.TabStop = true;
			this.linkLicenses.Text = "licenses";
			this.linkLicenses.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.linkLicenses.VisitedLinkColor = System.Drawing.SystemColors.ControlText;
			this.linkLicenses.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLicenses_LinkClicked);
			// 
			// btnLicenses
			// 
			this.btnLicenses.CanSelect = false;
			this.btnLicenses.Dock = System.Windows.Forms.DockStyle.Left;
			this.btnLicenses.Image = ((System.Drawing.Image)(resources.GetObject("btnLicenses.Image")));
			this.btnLicenses.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnLicenses.Location = new System.Drawing.Point(2, 2);
			this.btnLicenses.Margins = new Xceed.Editors.Margins(7, 0, 2, 0);
			this.btnLicenses.Name = "btnLicenses";
			this.btnLicenses.Size = new System.Drawing.Size(30, 22);
			this.btnLicenses.TabIndex = 6;
			this.btnLicenses.TabStop = false;
			this.btnLicenses.Click += new System.EventHandler(this.btnLicenses_Click);
			// 
			// panelSecurity
			// 
			this.panelSecurity.Controls.Add(this.linkSecurity);
			this.panelSecurity.Controls.Add(this.btnSecurity);
			this.panelSecurity.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelSecurity.Location = new System.Drawing.Point(0, 16);
			this.panelSecurity.Name = "panelSecurity";
			this.panelSecurity.Padding = new System.Windows.Forms.Padding(2);
			this.panelSecurity.Size = new System.Drawing.Size(590, 26);
			this.panelSecurity.TabIndex = 7;
			// 
			// linkSecurity
			// 
			this.linkSecurity.ActiveLinkColor = System.Drawing.SystemColors.ControlText;
			this.linkSecurity.Dock = System.Windows.Forms.DockStyle.Fill;
			this.linkSecurity.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
			this.linkSecurity.LinkColor = System.Drawing.SystemColors.ControlText;
			this.linkSecurity.Location = new System.Drawing.Point(32, 2);
			this.linkSecurity.Name = "linkSecurity";
			this.linkSecurity.Size = new System.Drawing.Size(556, 22);
			this.linkSecurity.TabIndex = 97;
			this.linkSecurity.TabStop = true;
			this.linkSecurity.Text = "user security";
			this.linkSecurity.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.linkSecurity.VisitedLinkColor = System.Drawing.SystemColors.ControlText;
			this.linkSecurity.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkSecurity_LinkClicked);
			// 
			// btnSecurity
			// 
			this.btnSecurity.CanSelect = false;
			this.btnSecurity.Dock = System.Windows.Forms.DockStyle.Left;
			this.btnSecurity.Image = ((System.Drawing.Image)(resources.GetObject("btnSecurity.Image")));
			this.btnSecurity.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnSecurity.Location = new System.Drawing.Point(2, 2);
			this.btnSecurity.Margins = new Xceed.Editors.Margins(7, 0, 0, 0);
			this.btnSecurity.Name = "btnSecurity";
			this.btnSecurity.Size = new System.Drawing.Size(30, 22);
			this.btnSecurity.TabIndex = 6;
			this.btnSecurity.TabStop = false;
			this.btnSecurity.Click += new System.EventHandler(this.btnSecurity_Click);
			// 
			// lblGroupSecurity
			// 
			this.lblGroupSecurity.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblGroupSecurity.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblGroupSecurity.Location = new System.Drawing.Point(0, 0);
			this.lblGroupSecurity.Name = "lblGroupSecurity";
			this.lblGroupSecurity.Size = new System.Drawing.Size(590, 16);
			this.lblGroupSecurity.TabIndex = 0;
			this.lblGroupSecurity.Text = "licenses & logon security";
			this.lblGroupSecurity.UseMnemonic = false;
			// 
			// panel2
			// 
			this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel2.Location = new System.Drawing.Point(5, 7);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(590, 5);
			this.panel2.TabIndex = 90;
			// 
			// pictureBox2
			// 
			this.pictureBox2.Dock = System.Windows.Forms.DockStyle.Top;
			this.pictureBox2.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox2.Image")));
			this.pictureBox2.Location = new System.Drawing.Point(5, 5);
			this.pictureBox2.Name = "pictureBox2";
			this.pictureBox2.Size = new System.Drawing.Size(590, 2);
			this.pictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.pictureBox2.TabIndex = 89;
			this.pictureBox2.TabStop = false;
			// 
			// panelGroupConnection
			// 
			this.panelGroupConnection.Controls.Add(this.winPanel1);
			this.panelGroupConnection.Controls.Add(this.panel1);
			this.panelGroupConnection.Controls.Add(this.pictureBox1);
			this.panelGroupConnection.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelGroupConnection.Location = new System.Drawing.Point(0, 52);
			this.panelGroupConnection.Name = "panelGroupConnection";
			this.panelGroupConnection.Padding = new System.Windows.Forms.Padding(5);
			this.panelGroupConnection.Size = new System.Drawing.Size(600, 108);
			this.panelGroupConnection.TabIndex = 90;
			// 
			// winPanel1
			// 
			this.winPanel1.Controls.Add(this.panelConnectionMain);
			this.winPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.winPanel1.Location = new System.Drawing.Point(5, 12);
			this.winPanel1.Name = "winPanel1";
			this.winPanel1.Size = new System.Drawing.Size(590, 91);
			this.winPanel1.TabIndex = 88;
			this.winPanel1.UIStyle = Xceed.UI.UIStyle.Sparkle;
			// 
			// panelConnectionMain
			// 
			this.panelConnectionMain.Controls.Add(this.winPanel6);
			this.panelConnectionMain.Controls.Add(this.panelRemove);
			this.panelConnectionMain.Controls.Add(this.panelDisconnect);
			this.panelConnectionMain.Controls.Add(this.panelConnect);
			this.panelConnectionMain.Controls.Add(this.lblGroupConnection);
			this.panelConnectionMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelConnectionMain.Location = new System.Drawing.Point(0, 0);
			this.panelConnectionMain.Name = "panelConnectionMain";
			this.panelConnectionMain.Size = new System.Drawing.Size(590, 91);
			this.panelConnectionMain.TabIndex = 88;
			// 
			// winPanel6
			// 
			this.winPanel6.Controls.Add(this.chkAuto);
			this.winPanel6.Dock = System.Windows.Forms.DockStyle.Top;
			this.winPanel6.Location = new System.Drawing.Point(0, 94);
			this.winPanel6.Name = "winPanel6";
			this.winPanel6.Padding = new System.Windows.Forms.Padding(5, 2, 2, 2);
			this.winPanel6.Size = new System.Drawing.Size(590, 24);
			this.winPanel6.TabIndex = 10;
			// 
			// chkAuto
			// 
			this.chkAuto.Checked = false;
			this.chkAuto.CheckState = System.Windows.Forms.CheckState.Unchecked;
			this.chkAuto.Dock = System.Windows.Forms.DockStyle.Fill;
			this.chkAuto.Location = new System.Drawing.Point(5, 2);
			this.chkAuto.Name = "chkAuto";
			this.chkAuto.Size = new System.Drawing.Size(583, 20);
			this.chkAuto.TabIndex = 5;
			this.chkAuto.Text = "auto connect";
			this.chkAuto.Click += new System.EventHandler(this.chkAutoconnect_CheckedChanged);
			// 
			// panelRemove
			// 
			this.panelRemove.Controls.Add(this.linkRemove);
			this.panelRemove.Controls.Add(this.btnRemove);
			this.panelRemove.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelRemove.Location = new System.Drawing.Point(0, 68);
			this.panelRemove.Name = "panelRemove";
			this.panelRemove.Padding = new System.Windows.Forms.Padding(2);
			this.panelRemove.Size = new System.Drawing.Size(590, 26);
			this.panelRemove.TabIndex = 9;
			// 
			// linkRemove
			// 
			this.linkRemove.ActiveLinkColor = System.Drawing.SystemColors.ControlText;
			this.linkRemove.Dock = System.Windows.Forms.DockStyle.Fill;
			this.linkRemove.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
			this.linkRemove.LinkColor = System.Drawing.SystemColors.ControlText;
			this.linkRemove.Location = new System.Drawing.Point(32, 2);
			this.linkRemove.Name = "linkRemove";
			this.linkRemove.Size = new System.Drawing.Size(556, 22);
			this.linkRemove.TabIndex = 96;
			this.linkRemove.TabStop = true;
			this.linkRemove.Text = "remove";
			this.linkRemove.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.linkRemove.VisitedLinkColor = System.Drawing.SystemColors.ControlText;
			this.linkRemove.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkRemove_LinkClicked);
			// 
			// btnRemove
			// 
			this.btnRemove.CanSelect = false;
			this.btnRemove.Dock = System.Windows.Forms.DockStyle.Left;
			this.btnRemove.Image = ((System.Drawing.Image)(resources.GetObject("btnRemove.Image")));
			this.btnRemove.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnRemove.Location = new System.Drawing.Point(2, 2);
			this.btnRemove.Margins = new Xceed.Editors.Margins(7, 0, 0, 0);
			this.btnRemove.Name = "btnRemove";
			this.btnRemove.Size = new System.Drawing.Size(30, 22);
			this.btnRemove.TabIndex = 6;
			this.btnRemove.TabStop = false;
			this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
			// 
			// panelDisconnect
			// 
			this.panelDisconnect.Controls.Add(this.linkDisconnect);
			this.panelDisconnect.Controls.Add(this.btnDisconnect);
			this.panelDisconnect.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelDisconnect.Location = new System.Drawing.Point(0, 42);
			this.panelDisconnect.Name = "panelDisconnect";
			this.panelDisconnect.Padding = new System.Windows.Forms.Padding(2);
			this.panelDisconnect.Size = new System.Drawing.Size(590, 26);
			this.panelDisconnect.TabIndex = 8;
			// 
			// linkDisconnect
			// 
			this.linkDisconnect.ActiveLinkColor = System.Drawing.SystemColors.ControlText;
			this.linkDisconnect.Dock = System.Windows.Forms.DockStyle.Fill;
			this.linkDisconnect.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
			this.linkDisconnect.LinkColor = System.Drawing.SystemColors.ControlText;
			this.linkDisconnect.Location = new System.Drawing.Point(32, 2);
			this.linkDisconnect.Name = "linkDisconnect";
			this.linkDisconnect.Size = new System.Drawing.Size(556, 22);
			this.linkDisconnect.TabIndex = 95;
			this.linkDisconnect.TabStop = true;
			this.linkDisconnect.Text = "disconnect";
			this.linkDisconnect.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.linkDisconnect.VisitedLinkColor = System.Drawing.SystemColors.ControlText;
			this.linkDisconnect.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkDisconnect_LinkClicked);
			// 
			// btnDisconnect
			// 
			this.btnDisconnect.CanSelect = false;
			this.btnDisconnect.Dock = System.Windows.Forms.DockStyle.Left;
			this.btnDisconnect.Image = ((System.Drawing.Image)(resources.GetObject("btnDisconnect.Image")));
			this.btnDisconnect.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnDisconnect.Location = new System.Drawing.Point(2, 2);
			this.btnDisconnect.Margins = new Xceed.Editors.Margins(7, 0, 0, 0);
			this.btnDisconnect.Name = "btnDisconnect";
			this.btnDisconnect.Size = new System.Drawing.Size(30, 22);
			this.btnDisconnect.TabIndex = 6;
			this.btnDisconnect.TabStop = false;
			this.btnDisconnect.Click += new System.EventHandler(this.btnDisconnect_Click);
			// 
			// panelConnect
			// 
			this.panelConnect.Controls.Add(this.linkConnect);
			this.panelConnect.Controls.Add(this.btnConnect);
			this.panelConnect.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelConnect.Location = new System.Drawing.Point(0, 16);
			this.panelConnect.Name = "panelConnect";
			this.panelConnect.Padding = new System.Windows.Forms.Padding(2);
			this.panelConnect.Size = new System.Drawing.Size(590, 26);
			this.panelConnect.TabIndex = 7;
			// 
			// linkConnect
			// 
			this.linkConnect.ActiveLinkColor = System.Drawing.SystemColors.ControlText;
			this.linkConnect.Dock = System.Windows.Forms.DockStyle.Fill;
			this.linkConnect.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
			this.linkConnect.LinkColor = System.Drawing.SystemColors.ControlText;
			this.linkConnect.Location = new System.Drawing.Point(32, 2);
			this.linkConnect.Name = "linkConnect";
			this.linkConnect.Size = new System.Drawing.Size(556, 22);
			this.linkConnect.TabIndex = 94;
			this.linkConnect.TabStop = true;
			this.linkConnect.Text = "connect";
			this.linkConnect.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.linkConnect.VisitedLinkColor = System.Drawing.SystemColors.ControlText;
			this.linkConnect.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkConnect_LinkClicked);
			// 
			// btnConnect
			// 
			this.btnConnect.CanSelect = false;
			this.btnConnect.Dock = System.Windows.Forms.DockStyle.Left;
			this.btnConnect.Image = ((System.Drawing.Image)(resources.GetObject("btnConnect.Image")));
			this.btnConnect.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnConnect.Location = new System.Drawing.Point(2, 2);
			this.btnConnect.Margins = new Xceed.Editors.Margins(7, 0, 0, 0);
			this.btnConnect.Name = "btnConnect";
			this.btnConnect.Size = new System.Drawing.Size(30, 22);
			this.btnConnect.TabIndex = 6;
			this.btnConnect.TabStop = false;
			this.btnConnect.Click += new System.EventHandler(this.btnConnect_Click);
			// 
			// lblGroupConnection
			// 
			this.lblGroupConnection.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblGroupConnection.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblGroupConnection.Location = new System.Drawing.Point(0, 0);
			this.lblGroupConnection.Name = "lblGroupConnection";
			this.lblGroupConnection.Size = new System.Drawing.Size(590, 16);
			this.lblGroupConnection.TabIndex = 0;
			this.lblGroupConnection.Text = "connection";
			// 
			// panel1
			// 
			this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel1.Location = new System.Drawing.Point(5, 7);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(590, 5);
			this.panel1.TabIndex = 90;
			// 
			// pictureBox1
			// 
			this.pictureBox1.Dock = System.Windows.Forms.DockStyle.Top;
			this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
			this.pictureBox1.Location = new System.Drawing.Point(5, 5);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(590, 2);
			this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.pictureBox1.TabIndex = 89;
			this.pictureBox1.TabStop = false;
			// 
			// panelTopLine
			// 
			this.panelTopLine.Controls.Add(this.lblDesc);
			this.panelTopLine.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelTopLine.Location = new System.Drawing.Point(0, 0);
			this.panelTopLine.Name = "panelTopLine";
			this.panelTopLine.Padding = new System.Windows.Forms.Padding(5);
			this.panelTopLine.Size = new System.Drawing.Size(600, 52);
			this.panelTopLine.TabIndex = 37;
			// 
			// lblDesc
			// 
			this.lblDesc.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblDesc.Location = new System.Drawing.Point(5, 5);
			this.lblDesc.Name = "lblDesc";
			this.lblDesc.Size = new System.Drawing.Size(590, 42);
			this.lblDesc.TabIndex = 0;
			this.lblDesc.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// imageListStatus
			// 
			this.imageListStatus.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListStatus.ImageStream")));
			this.imageListStatus.TransparentColor = System.Drawing.Color.Magenta;
			this.imageListStatus.Images.SetKeyName(0, "");
			this.imageListStatus.Images.SetKeyName(1, "");
			this.imageListStatus.Images.SetKeyName(2, "");
			this.imageListStatus.Images.SetKeyName(3, "");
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
			this.panelTop.TabIndex = 9;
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
			this.lblCaption.Text = "COMPUTER NAME";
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
            this.toolConnect,
            this.toolDisconnect});
			this.smartToolBar1.Location = new System.Drawing.Point(0, 24);
			this.smartToolBar1.Name = "smartToolBar1";
			this.smartToolBar1.Size = new System.Drawing.Size(608, 26);
			this.smartToolBar1.TabIndex = 22;
			this.smartToolBar1.Text = "smartToolBar1";
			this.smartToolBar1.Visible = false;
			// 
			// toolConnect
			// 
			this.toolConnect.Image = ((System.Drawing.Image)(resources.GetObject("toolConnect.Image")));
			this.toolConnect.Name = "toolConnect";
			this.toolConnect.Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.contextMenuConnect_Click);
			// 
			// toolDisconnect
			// 
			this.toolDisconnect.Image = ((System.Drawing.Image)(resources.GetObject("toolDisconnect.Image")));
			this.toolDisconnect.Name = "toolDisconnect";
			this.toolDisconnect.Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.contextMenuDisonnect_Click);
			// 
			// contextMenuBar
			// 
			this.contextMenuBar.Items.AddRange(new Xceed.SmartUI.SmartItem[] {
            this.contextMenuParent});
			this.contextMenuBar.Location = new System.Drawing.Point(0, 0);
			this.contextMenuBar.Name = "contextMenuBar";
			this.contextMenuBar.Size = new System.Drawing.Size(608, 24);
			this.contextMenuBar.TabIndex = 25;
			this.contextMenuBar.Text = "contextMenuBar";
			this.contextMenuBar.UIStyle = Xceed.SmartUI.UIStyle.UIStyle.Office2007;
			this.contextMenuBar.Visible = false;
			// 
			// contextMenuParent
			// 
			this.contextMenuParent.Items.AddRange(new Xceed.SmartUI.SmartItem[] {
            this.contextMenuConnect,
            this.contextMenuDisonnect});
			this.contextMenuParent.Name = "contextMenuParent";
			this.contextMenuParent.Text = "contextMenuParent";
			// 
			// contextMenuConnect
			// 
			this.contextMenuConnect.Image = ((System.Drawing.Image)(resources.GetObject("contextMenuConnect.Image")));
			this.contextMenuConnect.Name = "contextMenuConnect";
			this.contextMenuConnect.Text = "contextMenuConnect";
			this.contextMenuConnect.Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.contextMenuConnect_Click);
			// 
			// contextMenuDisonnect
			// 
			this.contextMenuDisonnect.Image = ((System.Drawing.Image)(resources.GetObject("contextMenuDisonnect.Image")));
			this.contextMenuDisonnect.Name = "contextMenuDisonnect";
			this.contextMenuDisonnect.Text = "contextMenuDisonnect";
			this.contextMenuDisonnect.Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.contextMenuDisonnect_Click);
			// 
			// panelLeft2
			// 
			this.panelLeft2.Dock = System.Windows.Forms.DockStyle.Left;
			this.panelLeft2.Location = new System.Drawing.Point(0, 90);
			this.panelLeft2.Name = "panelLeft2";
			this.panelLeft2.Size = new System.Drawing.Size(8, 486);
			this.panelLeft2.TabIndex = 65;
			// 
			// ucInstallationTaskpad
			// 
			this.BackColor = System.Drawing.SystemColors.Window;
			this.Controls.Add(this.panelClient);
			this.Controls.Add(this.panelLeft2);
			this.Controls.Add(this.panelTop);
			this.Controls.Add(this.smartToolBar1);
			this.Controls.Add(this.contextMenuBar);
			this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Name = "ucInstallationTaskpad";
			this.Size = new System.Drawing.Size(608, 576);
			this.panelClient.ResumeLayout(false);
			this.panelGroupConfigNew.ResumeLayout(false);
			this.panelGroupConfigNew.PerformLayout();
			this.winPanel11.ResumeLayout(false);
			this.winPanel14.ResumeLayout(false);
			this.panelExportConfig.ResumeLayout(false);
			this.panelImportConfig.ResumeLayout(false);
			this.panelUpdates.ResumeLayout(false);
			this.panelSysparams.ResumeLayout(false);
			this.panelConfig.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
			this.panelGroupSecurity.ResumeLayout(false);
			this.panelGroupSecurity.PerformLayout();
			this.winPanel7.ResumeLayout(false);
			this.winPanel8.ResumeLayout(false);
			this.panelLicenses.ResumeLayout(false);
			this.panelSecurity.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
			this.panelGroupConnection.ResumeLayout(false);
			this.panelGroupConnection.PerformLayout();
			this.winPanel1.ResumeLayout(false);
			this.panelConnectionMain.ResumeLayout(false);
			this.winPanel6.ResumeLayout(false);
			this.panelRemove.ResumeLayout(false);
			this.panelDisconnect.ResumeLayout(false);
			this.panelConnect.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			this.panelTopLine.ResumeLayout(false);
			this.panelTop.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.picCaption)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.smartToolBar1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.contextMenuBar)).EndInit();
			this.ResumeLayout(false);

		}

		private System.Windows.Forms.Panel panelTop;
		internal System.Windows.Forms.Label lblCaption;
		public System.Windows.Forms.PictureBox picCaption;


		private System.Windows.Forms.Panel panelClient;
		private Xceed.SmartUI.Controls.ToolBar.SmartToolBar smartToolBar1;
		private Xceed.SmartUI.Controls.ToolBar.Tool toolConnect;
		private Xceed.SmartUI.Controls.ToolBar.Tool toolDisconnect;
		private Xceed.SmartUI.Controls.MenuBar.SmartMenuBar contextMenuBar;
		private Xceed.SmartUI.Controls.MenuBar.MainMenuItem contextMenuParent;
		private Xceed.SmartUI.Controls.MenuBar.MenuItem contextMenuConnect;
		private Xceed.SmartUI.Controls.MenuBar.MenuItem contextMenuDisonnect;
		private System.Windows.Forms.ImageList imageListStatus;
		private System.Windows.Forms.Panel panelLeft2;
        private Panel panelTopLine;
        private Label lblDesc;
        private Xceed.Editors.WinPanel winPanel1;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label lblGroupConnection;
		private Xceed.Editors.WinPanel panelConnectionMain;
        private Xceed.Editors.WinPanel winPanel6;
        private Xceed.Editors.WinPanel winPanel7;
        private Xceed.Editors.WinPanel winPanel8;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.PictureBox pictureBox2;
		private Xceed.Editors.WinPanel winPanel11;
		private Xceed.Editors.WinPanel winPanel14;
		private System.Windows.Forms.Panel panel3;
		private System.Windows.Forms.PictureBox pictureBox3;
		private Xceed.Editors.WinButton btnSysparams;
		private Xceed.Editors.WinPanel panelConfig;
		private Xceed.Editors.WinButton btnConfig;
		private System.Windows.Forms.Label lblGroupConfig;
        private Xceed.Editors.WinPanel panelGroupSecurity;
        private Xceed.Editors.WinPanel panelLicenses;
        private Xceed.Editors.WinButton btnLicenses;
        private Xceed.Editors.WinPanel panelSecurity;
        private Xceed.Editors.WinButton btnSecurity;
        private System.Windows.Forms.Label lblGroupSecurity;
		private Xceed.Editors.WinPanel panelGroupConnection;
		private Xceed.Editors.WinCheckBox chkAuto;
		private Xceed.Editors.WinPanel panelRemove;
		private Xceed.Editors.WinButton btnRemove;
		private Xceed.Editors.WinPanel panelDisconnect;
		private Xceed.Editors.WinButton btnDisconnect;
		private Xceed.Editors.WinPanel panelConnect;
		private Xceed.Editors.WinButton btnConnect;
        private Xceed.Editors.WinPanel panelUpdates;
        private Xceed.Editors.WinButton btnUpdates;
        private Xceed.Editors.WinPanel panelSysparams;
        private LinkLabel linkConnect;
        private LinkLabel linkDisconnect;
        private LinkLabel linkRemove;
        private LinkLabel linkSecurity;
        private LinkLabel linkLicenses;
        private LinkLabel linkConfig;
        private LinkLabel linkSysparams;
        private LinkLabel linkUpdates;
        private Xceed.Editors.WinPanel panelImportConfig;
        private LinkLabel linkImportConfig;
        private Xceed.Editors.WinButton btnImportConfig;
        private Xceed.Editors.WinPanel panelExportConfig;
        private LinkLabel linkExportConfig;
        private Xceed.Editors.WinButton btnExportConfig;
		private Xceed.Editors.WinPanel panelGroupConfigNew;

	}
}
