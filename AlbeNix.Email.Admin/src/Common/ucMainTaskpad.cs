/*
 * Provides the start-page taskpad of the admin console. It shows a captioned panel with an
 * installation group and a web-links group, plus a hidden toolbar and context menu whose items the
 * host pulls into its own bars through UpdateToolbar and UpdateContextMenu. Link labels, their
 * icon buttons, the toolbar tool and the menu item all lead into a small set of click handlers, so
 * each action has one implementation. Adding an installation runs a dialog, builds a computer
 * object from settings and dialog input, registers it locally and inserts it under the main
 * window's root tree node. Errors are shown in an exception dialog or message box instead of being
 * passed to the caller.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Reflection;
using System.Diagnostics;
using Microsoft.Win32;

using QuariTo.Common;
using QuariTo.Logging;
using QuariTo.AlbeNix.Email.Common;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Resources;
using QuariTo.AlbeNix.Email.Admin;
using Xceed.SmartUI;
using Xceed.SmartUI.Controls.MenuBar;
using Xceed.SmartUI.Controls.ToolBar;
using Xceed.SmartUI.Controls.TreeView;

namespace QuariTo.AlbeNix.Email.Admin.Common
{
	public class ucMainTaskpad : ucBaseTaskpad
	{
		private Panel panelClient;
		private Panel panelTop;
		internal Label lblCaption;
		public PictureBox picCaption;
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Never shown; it only holds the tools that UpdateToolbar hands over to the host toolbar.
		/// </summary>
		private SmartToolBar smartToolBar1;
		private Tool toolAddComputer;
		/// <summary>
		/// Never shown; its single parent item only holds the entries that UpdateContextMenu copies
		/// into the host popup.
		/// </summary>
		private SmartMenuBar contextMenuBar;
		private MainMenuItem contextMenuParent;
		private Xceed.SmartUI.Controls.MenuBar.MenuItem contextMenuAddComputer;
		private Panel panelLeft2;
		private Panel panelTopLine;
		private Label lblDesc;
		private Xceed.Editors.WinPanel panelGroupInstallation;
		private Xceed.Editors.WinPanel winPanel1;
		private Xceed.Editors.WinPanel panelConnectionMain;
		private Xceed.Editors.WinPanel panelAdd;
		private LinkLabel linkAdd;
		private Xceed.Editors.WinButton btnAdd;
		private Label lblGroupInstallation;
		private Panel panel1;
		private PictureBox pictureBox1;
		private Xceed.Editors.WinPanel panelGroupWeb;
		private Xceed.Editors.WinPanel winPanel7;
		private Xceed.Editors.WinPanel winPanel8;
		private Xceed.Editors.WinPanel panelHome;
		private LinkLabel linkHome;
		private Xceed.Editors.WinButton btnHome;
		private Xceed.Editors.WinPanel panelPurchase;
		private LinkLabel linkPurchase;
		private Xceed.Editors.WinButton btnPurchase;
		private Label lblGroupWeb;
		private Panel panel2;
		private PictureBox pictureBox2;
		private Xceed.Editors.WinPanel panelKB;
		private LinkLabel linkKB;
		private Xceed.Editors.WinButton btnKB;
		private Panel panelRight;
		private Label lblVersion;
		private SmartTreeView MainTreeView;


		/// <summary>
		/// InitializeComponent must run first so the labels and menu items exist before fonts,
		/// saved sizes and localized strings are applied. The resource strings replace the
		/// designer's placeholder texts. Any failure is shown in an exception dialog, and
		/// construction still completes, possibly with the control only partly set up.
		/// </summary>
		public ucMainTaskpad(SmartTreeView MainTreeView)
		{
			try
			{
				InitializeComponent();

				FontUtils.UpdateFont(this);

				LayoutUtils.LoadControlSize(Assembly.GetExecutingAssembly(), this);

				this.MainTreeView = MainTreeView;

				this.lblCaption.Text = ResourceUtils.GetString("PP_MAINPAD_TASKPAD_LBLCAPTION");
				this.lblDesc.Text = ResourceUtils.GetString("PP_MAINPAD_TASKPAD_LBLDESC");
				this.lblGroupInstallation.Text = ResourceUtils.GetString("PP_MAINPAD_TASKPAD_SUBCAPTION1");
				this.linkAdd.Text = ResourceUtils.GetString("PP_MAINPAD_TASKPAD_LINKADDINSTALLATION");
				this.lblGroupWeb.Text = ResourceUtils.GetString("PP_MAINPAD_TASKPAD_SUBCAPTION2");
				this.linkPurchase.Text = ResourceUtils.GetString("PP_MAINPAD_TASKPAD_LINKPURCHASEALBENIX");
				this.linkHome.Text = ResourceUtils.GetString("PP_MAINPAD_TASKPAD_LINKHOMEPAGE");
				this.linkKB.Text = ResourceUtils.GetString("PP_MAINPAD_TASKPAD_LINKKB");

				this.contextMenuAddComputer.Text = ResourceUtils.GetString("PP_MAINPAD_TASKPAD_MENU_ADDINSTALLATION");
				this.toolAddComputer.ToolTipText = ResourceUtils.GetString("PP_MAINPAD_TASKPAD_TOOLTIP_ADDINSTALLATION");
			}
			catch (Exception exc)
			{
				frmException frmExc = new frmException(exc);
				frmExc.ShowDialog();
			}
		}

		protected override void Dispose(bool disposing)
		{
			try
			{
				if (disposing)
				{
					// Saved only on explicit disposal, and while the child controls still exist,
					// before base.Dispose tears them down.
					LayoutUtils.SaveControlSize(Assembly.GetExecutingAssembly(), this);

					if (components != null)
					{
						components.Dispose();
					}
				}
				base.Dispose(disposing);
			}
			catch (Exception exc)
			{
				frmException frmExc = new frmException(exc);
				frmExc.ShowDialog();
			}
		}

		/// <summary>
		/// Appends every item of the hidden toolbar to the host toolbar without clearing it first.
		/// UpdateContextMenu, by contrast, empties its target before adding.
		/// </summary>
		public override void UpdateToolbar(SmartToolBar toolbar)
		{
			try
			{
				for (int i = 0; i < this.smartToolBar1.Items.Count; i++)
				{
					toolbar.Items.Add(this.smartToolBar1.Items[i]);
				}
			}
			catch (Exception exc)
			{
				frmException frmExc = new frmException(exc);
				frmExc.ShowDialog();
			}
		}

		public override void UpdateContextMenu(PopupMenuItem contextMenu)
		{
			try
			{
				// Clearing first stops repeated calls from stacking duplicate entries in the host
				// popup.
				contextMenu.Items.Clear ();

				for (int i = 0; i < this.contextMenuParent.Items.Count; i++)
				{
					contextMenu.Items.Add (this.contextMenuParent.Items[i]);
				}
			}
			catch (Exception exc)
			{
				frmException frmExc = new frmException(exc);
				frmExc.ShowDialog();
			}
		}

		/// <summary>
		/// Shared by the toolbar tool and the context-menu item, which are both wired to this
		/// handler in InitializeComponent. It forwards to btnAdd_Click with empty event args.
		/// </summary>
		private void contextMenuAddComputer_Click(object sender, Xceed.SmartUI.SmartItemClickEventArgs e)
		{
			this.btnAdd_Click (sender, new EventArgs ());
		}

		private void linkAdd_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			this.btnAdd_Click(sender, new EventArgs());
		}

		private void linkPurchase_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			this.btnPurchase_Click(sender, new EventArgs());
		}

		private void linkHome_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			this.btnHome_Click(sender, new EventArgs());
		}

		private void linkKB_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			this.btnKB_Click(sender, new EventArgs());
		}

		private void btnAdd_Click(object sender, System.EventArgs e)
		{
			try
			{
				using (frmAddComputer frmAdd = new frmAddComputer ())
				{
					if (frmAdd.ShowDialog (this.FindForm()) == DialogResult.OK)
					{
						// Stays false if the membership check throws. That failure is only logged,
						// and the computer is still added.
						bool admin = false;

						try
						{
							admin = Security.CurrentUserIsAdministrator ();
						}
						catch (Exception exc)
						{
							Program.log.Warn ("Failed to check if current user is member of Domain Admins", exc);
						}

						try
						{
							// ProductTypeName from settings must match a ProductTypeEnum member
							// name exactly. Otherwise Enum.Parse throws, and the inner catch shows
							// the error box instead of adding anything. Only the configuration
							// pipe name is supplied; the other pipe names stay null.
							AlbeNixEmailComputer ppAddComputer = new AlbeNixEmailComputer (
								null,
								admin,
								(ProductTypeEnum)Enum.Parse (typeof (ProductTypeEnum), global::QuariTo.AlbeNix.Email.Common.Settings.Settings.Default.ProductTypeName),
								frmAdd.ComputerName,
								frmAdd.ComputerIP,
								new AlbeNixEmailPipeNames (global::QuariTo.AlbeNix.Email.Common.Settings.Settings.Default.ConfigurationPipeName, null, null, null),
								global::QuariTo.AlbeNix.Email.Common.Settings.Settings.Default.RemotePort,
								null,
								null);

							// Registration runs before the tree node is created, so an exception
							// here leaves the tree unchanged.
							AlbeNixEmailComputer.AddLocalComputerRegistration (ppAddComputer, Program.log);

							// Inserts at index 0 under the first root item of the main form's
							// tree, so the new installation appears first. The returned node is
							// stored back on the computer object.
							ppAddComputer.ParentNode = (this.ParentForm as frmMain).CreateNode (
								ppAddComputer,
								(Node)(this.ParentForm as frmMain).tvMain.Items[0],
								0);
						}
						catch (Exception exc)
						{
							// Reports any failure to build, register or insert the computer, using
							// the entered IP address and the exception message.
							MessageBox.Show (
								this.FindForm(),
								ResourceUtils.GetString ("PP_COMPUTERPAD_TASKPAD_LOGON_ERR_LOGONFAILED", frmAdd.ComputerIP, exc.Message),
								ResourceUtils.GetString ("MSGBOX_ERROR_CAPTION"),
								MessageBoxButtons.OK,
								MessageBoxIcon.Hand);
						}	
					}
				}
			}
			catch (Exception exc)
			{
				frmException frmExc = new frmException(exc);
				frmExc.ShowDialog();
			}			
		}

		private void btnPurchase_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Each web button starts the browser executable with a fixed page address. Any
				// exception raised while starting the process is discarded, with no message.
				Process fetchWebPage = new Process();
				fetchWebPage.StartInfo.FileName = "iexplore.exe";
				fetchWebPage.StartInfo.Arguments = @"http://www.product-site.example/order.htm";
				fetchWebPage.Start();
			}
			catch
			{ }
		}

		private void btnHome_Click(object sender, System.EventArgs e)
		{
			try
			{
				Process fetchWebPage = new Process();
				fetchWebPage.StartInfo.FileName = "iexplore.exe";
				fetchWebPage.StartInfo.Arguments = @"http://www.vendor-site.example";
				fetchWebPage.Start();
			}
			catch
			{ }
		}

		private void btnKB_Click(object sender, System.EventArgs e)
		{
			try
			{
				Process fetchWebPage = new Process();
				fetchWebPage.StartInfo.FileName = "iexplore.exe";
				fetchWebPage.StartInfo.Arguments = @"http://www.product-site.example/kb.asp";
				fetchWebPage.Start();
			}
			catch
			{ }
		}

#region " Component Designer generated code "
		
		/// <summary>
		/// Builds the nested docking layout: panelClient fills the area below panelTop, with
		/// 8-pixel side panels, and the description and group panels stacked by top docking. The
		/// toolbar and menu bar are created hidden, and the labels carry placeholder texts that the
		/// constructor overwrites.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucMainTaskpad));
			this.panelTop = new System.Windows.Forms.Panel();
			this.lblCaption = new System.Windows.Forms.Label();
			this.picCaption = new System.Windows.Forms.PictureBox();
			this.panelClient = new System.Windows.Forms.Panel();
			this.lblVersion = new System.Windows.Forms.Label();
			this.panelGroupWeb = new Xceed.Editors.WinPanel();
			this.winPanel7 = new Xceed.Editors.WinPanel();
			this.winPanel8 = new Xceed.Editors.WinPanel();
			this.panelKB = new Xceed.Editors.WinPanel();
			this.linkKB = new System.Windows.Forms.LinkLabel();
			this.btnKB = new Xceed.Editors.WinButton();
			this.panelHome = new Xceed.Editors.WinPanel();
			this.linkHome = new System.Windows.Forms.LinkLabel();
			this.btnHome = new Xceed.Editors.WinButton();
			this.panelPurchase = new Xceed.Editors.WinPanel();
			this.linkPurchase = new System.Windows.Forms.LinkLabel();
			this.btnPurchase = new Xceed.Editors.WinButton();
			this.lblGroupWeb = new System.Windows.Forms.Label();
			this.panel2 = new System.Windows.Forms.Panel();
			this.pictureBox2 = new System.Windows.Forms.PictureBox();
			this.panelGroupInstallation = new Xceed.Editors.WinPanel();
			this.winPanel1 = new Xceed.Editors.WinPanel();
			this.panelConnectionMain = new Xceed.Editors.WinPanel();
			this.panelAdd = new Xceed.Editors.WinPanel();
			this.linkAdd = new System.Windows.Forms.LinkLabel();
			this.btnAdd = new Xceed.Editors.WinButton();
			this.lblGroupInstallation = new System.Windows.Forms.Label();
			this.panel1 = new System.Windows.Forms.Panel();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.panelTopLine = new System.Windows.Forms.Panel();
			this.lblDesc = new System.Windows.Forms.Label();
			this.panelLeft2 = new System.Windows.Forms.Panel();
			this.panelRight = new System.Windows.Forms.Panel();
			this.smartToolBar1 = new Xceed.SmartUI.Controls.ToolBar.SmartToolBar(this.components);
			this.toolAddComputer = new Xceed.SmartUI.Controls.ToolBar.Tool();
			this.contextMenuBar = new Xceed.SmartUI.Controls.MenuBar.SmartMenuBar(this.components);
			this.contextMenuParent = new Xceed.SmartUI.Controls.MenuBar.MainMenuItem("contextMenuParent");
			this.contextMenuAddComputer = new Xceed.SmartUI.Controls.MenuBar.MenuItem("contextMenuAddComputer");
			this.panelTop.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.picCaption)).BeginInit();
			this.panelClient.SuspendLayout();
			this.panelGroupWeb.SuspendLayout();
			this.winPanel7.SuspendLayout();
			this.winPanel8.SuspendLayout();
			this.panelKB.SuspendLayout();
			this.panelHome.SuspendLayout();
			this.panelPurchase.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
			this.panelGroupInstallation.SuspendLayout();
			this.winPanel1.SuspendLayout();
			this.panelConnectionMain.SuspendLayout();
			this.panelAdd.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			this.panelTopLine.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.smartToolBar1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.contextMenuBar)).BeginInit();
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
			this.panelTop.Size = new System.Drawing.Size(820, 40);
			this.panelTop.TabIndex = 0;
			// 
			// lblCaption
			// 
			this.lblCaption.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblCaption.Font = new System.Drawing.Font("Trebuchet MS", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblCaption.ForeColor = System.Drawing.Color.White;
			this.lblCaption.Location = new System.Drawing.Point(40, 0);
			this.lblCaption.Name = "lblCaption";
			this.lblCaption.Size = new System.Drawing.Size(780, 40);
			this.lblCaption.TabIndex = 1;
			this.lblCaption.Text = "PP30_MAINPAD_TASKPAD_LBLCAPTION";
			this.lblCaption.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblCaption.UseMnemonic = false;
			// 
			// picCaption
			// 
			this.picCaption.Dock = System.Windows.Forms.DockStyle.Left;
			this.picCaption.Image = (System.Drawing.Image)resources.GetObject("picCaption.Image");
			this.picCaption.Location = new System.Drawing.Point(0, 0);
			this.picCaption.Name = "picCaption";
			this.picCaption.Size = new System.Drawing.Size(40, 40);
			this.picCaption.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.picCaption.TabIndex = 0;
			this.picCaption.TabStop = false;
			// 
			// panelClient
			// 
			this.panelClient.Controls.Add(this.lblVersion);
			this.panelClient.Controls.Add(this.panelGroupWeb);
			this.panelClient.Controls.Add(this.panelGroupInstallation);
			this.panelClient.Controls.Add(this.panelTopLine);
			this.panelClient.Controls.Add(this.panelLeft2);
			this.panelClient.Controls.Add(this.panelRight);
			this.panelClient.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelClient.Location = new System.Drawing.Point(0, 90);
			this.panelClient.Name = "panelClient";
			this.panelClient.Size = new System.Drawing.Size(820, 610);
			this.panelClient.TabIndex = 8;
			// 
			// lblVersion
			// 
			this.lblVersion.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.lblVersion.ForeColor = System.Drawing.SystemColors.InactiveCaptionText;
			this.lblVersion.Location = new System.Drawing.Point(8, 594);
			this.lblVersion.Name = "lblVersion";
			this.lblVersion.Size = new System.Drawing.Size(804, 16);
			this.lblVersion.TabIndex = 94;
			this.lblVersion.Text = "5.0";
			this.lblVersion.TextAlign = System.Drawing.ContentAlignment.BottomRight;
			// 
			// panelGroupWeb
			// 
			this.panelGroupWeb.Controls.Add(this.winPanel7);
			this.panelGroupWeb.Controls.Add(this.panel2);
			this.panelGroupWeb.Controls.Add(this.pictureBox2);
			this.panelGroupWeb.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelGroupWeb.Location = new System.Drawing.Point(8, 112);
			this.panelGroupWeb.Name = "panelGroupWeb";
			this.panelGroupWeb.Padding = new System.Windows.Forms.Padding(5, 5, 5, 5);
			this.panelGroupWeb.Size = new System.Drawing.Size(804, 112);
			this.panelGroupWeb.TabIndex = 92;
			// 
			// winPanel7
			// 
			this.winPanel7.Controls.Add(this.winPanel8);
			this.winPanel7.Dock = System.Windows.Forms.DockStyle.Fill;
			this.winPanel7.Location = new System.Drawing.Point(5, 12);
			this.winPanel7.Name = "winPanel7";
			this.winPanel7.Size = new System.Drawing.Size(794, 95);
			this.winPanel7.TabIndex = 88;
			this.winPanel7.UIStyle = Xceed.UI.UIStyle.System;
			// 
			// winPanel8
			// 
			this.winPanel8.Controls.Add(this.panelKB);
			this.winPanel8.Controls.Add(this.panelHome);
			this.winPanel8.Controls.Add(this.panelPurchase);
			this.winPanel8.Controls.Add(this.lblGroupWeb);
			this.winPanel8.Dock = System.Windows.Forms.DockStyle.Fill;
			this.winPanel8.Location = new System.Drawing.Point(0, 0);
			this.winPanel8.Name = "winPanel8";
			this.winPanel8.Size = new System.Drawing.Size(794, 95);
			this.winPanel8.TabIndex = 88;
			// 
			// panelKB
			// 
			this.panelKB.Controls.Add(this.linkKB);
			this.panelKB.Controls.Add(this.btnKB);
			this.panelKB.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelKB.Location = new System.Drawing.Point(0, 68);
			this.panelKB.Name = "panelKB";
			this.panelKB.Padding = new System.Windows.Forms.Padding(2, 2, 2, 2);
			this.panelKB.Size = new System.Drawing.Size(794, 26);
			this.panelKB.TabIndex = 9;
			// 
			// linkKB
			// 
			this.linkKB.ActiveLinkColor = System.Drawing.SystemColors.ControlText;
			this.linkKB.Dock = System.Windows.Forms.DockStyle.Fill;
			this.linkKB.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
			this.linkKB.LinkColor = System.Drawing.SystemColors.ControlText;
			this.linkKB.Location = new System.Drawing.Point(32, 2);
			this.linkKB.Name = "linkKB";
			this.linkKB.Size = new System.Drawing.Size(760, 22);
			this.linkKB.TabIndex = 98;
			this.linkKB.TabStop = true;
			this.linkKB.Text = "go to albenix kb";
			this.linkKB.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.linkKB.VisitedLinkColor = System.Drawing.SystemColors.ControlText;
			this.linkKB.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(linkKB_LinkClicked);
			// 
			// btnKB
			// 
			this.btnKB.CanSelect = false;
			this.btnKB.Dock = System.Windows.Forms.DockStyle.Left;
			this.btnKB.Image = (System.Drawing.Image)resources.GetObject("btnKB.Image");
			this.btnKB.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnKB.Location = new System.Drawing.Point(2, 2);
			this.btnKB.Margins = new Xceed.Editors.Margins(7, 0, 3, 0);
			this.btnKB.Name = "btnKB";
			this.btnKB.Size = new System.Drawing.Size(30, 22);
			this.btnKB.TabIndex = 6;
			this.btnKB.TabStop = false;
			this.btnKB.Click += new System.EventHandler(btnKB_Click);
			// 
			// panelHome
			// 
			this.panelHome.Controls.Add(this.linkHome);
			this.panelHome.Controls.Add(this.btnHome);
			this.panelHome.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelHome.Location = new System.Drawing.Point(0, 42);
			this.panelHome.Name = "panelHome";
			this.panelHome.Padding = new System.Windows.Forms.Padding(2, 2, 2, 2);
			this.panelHome.Size = new System.Drawing.Size(794, 26);
			this.panelHome.TabIndex = 8;
			// 
			// linkHome
			// 
			this.linkHome.ActiveLinkColor = System.Drawing.SystemColors.ControlText;
			this.linkHome.Dock = System.Windows.Forms.DockStyle.Fill;
			this.linkHome.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
			this.linkHome.LinkColor = System.Drawing.SystemColors.ControlText;
			this.linkHome.Location = new System.Drawing.Point(32, 2);
			this.linkHome.Name = "linkHome";
			this.linkHome.Size = new System.Drawing.Size(760, 22);
			this.linkHome.TabIndex = 98;
			this.linkHome.TabStop = true;
			this.linkHome.Text = "go to policy patyrol homepage";
			this.linkHome.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.linkHome.VisitedLinkColor = System.Drawing.SystemColors.ControlText;
			this.linkHome.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(linkHome_LinkClicked);
			// 
			// btnHome
			// 
			this.btnHome.CanSelect = false;
			this.btnHome.Dock = System.Windows.Forms.DockStyle.Left;
			this.btnHome.Image = (System.Drawing.Image)resources.GetObject("btnHome.Image");
			this.btnHome.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnHome.Location = new System.Drawing.Point(2, 2);
			this.btnHome.Margins = new Xceed.Editors.Margins(7, 0, 3, 0);
			this.btnHome.Name = "btnHome";
			this.btnHome.Size = new System.Drawing.Size(30, 22);
			this.btnHome.TabIndex = 6;
			this.btnHome.TabStop = false;
			this.btnHome.Click += new System.EventHandler(btnHome_Click);
			// 
			// panelPurchase
			// 
			this.panelPurchase.Controls.Add(this.linkPurchase);
			this.panelPurchase.Controls.Add(this.btnPurchase);
			this.panelPurchase.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelPurchase.Location = new System.Drawing.Point(0, 16);
			this.panelPurchase.Name = "panelPurchase";
			this.panelPurchase.Padding = new System.Windows.Forms.Padding(2, 2, 2, 2);
			this.panelPurchase.Size = new System.Drawing.Size(794, 26);
			this.panelPurchase.TabIndex = 7;
			// 
			// linkPurchase
			// 
			this.linkPurchase.ActiveLinkColor = System.Drawing.SystemColors.ControlText;
			this.linkPurchase.Dock = System.Windows.Forms.DockStyle.Fill;
			this.linkPurchase.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
			this.linkPurchase.LinkColor = System.Drawing.SystemColors.ControlText;
			this.linkPurchase.Location = new System.Drawing.Point(32, 2);
			this.linkPurchase.Name = "linkPurchase";
			this.linkPurchase.Size = new System.Drawing.Size(760, 22);
			this.linkPurchase.TabIndex = 97;
			this.linkPurchase.TabStop = true;
			this.linkPurchase.Text = "purchase albenix";
			this.linkPurchase.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.linkPurchase.VisitedLinkColor = System.Drawing.SystemColors.ControlText;
			this.linkPurchase.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(linkPurchase_LinkClicked);
			// 
			// btnPurchase
			// 
			this.btnPurchase.CanSelect = false;
			this.btnPurchase.Dock = System.Windows.Forms.DockStyle.Left;
			this.btnPurchase.Image = (System.Drawing.Image)resources.GetObject("btnPurchase.Image");
			this.btnPurchase.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnPurchase.Location = new System.Drawing.Point(2, 2);
			this.btnPurchase.Margins = new Xceed.Editors.Margins(7, 0, 0, 0);
			this.btnPurchase.Name = "btnPurchase";
			this.btnPurchase.Size = new System.Drawing.Size(30, 22);
			this.btnPurchase.TabIndex = 6;
			this.btnPurchase.TabStop = false;
			this.btnPurchase.Click += new System.EventHandler(btnPurchase_Click);
			// 
			// lblGroupWeb
			// 
			this.lblGroupWeb.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblGroupWeb.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblGroupWeb.Location = new System.Drawing.Point(0, 0);
			this.lblGroupWeb.Name = "lblGroupWeb";
			this.lblGroupWeb.Size = new System.Drawing.Size(794, 16);
			this.lblGroupWeb.TabIndex = 0;
			this.lblGroupWeb.Text = "web links";
			this.lblGroupWeb.UseMnemonic = false;
			// 
			// panel2
			// 
			this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel2.Location = new System.Drawing.Point(5, 7);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(794, 5);
			this.panel2.TabIndex = 90;
			// 
			// pictureBox2
			// 
			this.pictureBox2.Dock = System.Windows.Forms.DockStyle.Top;
			this.pictureBox2.Image = (System.Drawing.Image)resources.GetObject("pictureBox2.Image");
			this.pictureBox2.Location = new System.Drawing.Point(5, 5);
			this.pictureBox2.Name = "pictureBox2";
			this.pictureBox2.Size = new System.Drawing.Size(794, 2);
			this.pictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.pictureBox2.TabIndex = 89;
			this.pictureBox2.TabStop = false;
			// 
			// panelGroupInstallation
			// 
			this.panelGroupInstallation.Controls.Add(this.winPanel1);
			this.panelGroupInstallation.Controls.Add(this.panel1);
			this.panelGroupInstallation.Controls.Add(this.pictureBox1);
			this.panelGroupInstallation.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelGroupInstallation.Location = new System.Drawing.Point(8, 52);
			this.panelGroupInstallation.Name = "panelGroupInstallation";
			this.panelGroupInstallation.Padding = new System.Windows.Forms.Padding(5, 5, 5, 5);
			this.panelGroupInstallation.Size = new System.Drawing.Size(804, 60);
			this.panelGroupInstallation.TabIndex = 91;
			// 
			// winPanel1
			// 
			this.winPanel1.Controls.Add(this.panelConnectionMain);
			this.winPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.winPanel1.Location = new System.Drawing.Point(5, 12);
			this.winPanel1.Name = "winPanel1";
			this.winPanel1.Size = new System.Drawing.Size(794, 43);
			this.winPanel1.TabIndex = 88;
			this.winPanel1.UIStyle = Xceed.UI.UIStyle.System;
			// 
			// panelConnectionMain
			// 
			this.panelConnectionMain.Controls.Add(this.panelAdd);
			this.panelConnectionMain.Controls.Add(this.lblGroupInstallation);
			this.panelConnectionMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelConnectionMain.Location = new System.Drawing.Point(0, 0);
			this.panelConnectionMain.Name = "panelConnectionMain";
			this.panelConnectionMain.Size = new System.Drawing.Size(794, 43);
			this.panelConnectionMain.TabIndex = 88;
			// 
			// panelAdd
			// 
			this.panelAdd.Controls.Add(this.linkAdd);
			this.panelAdd.Controls.Add(this.btnAdd);
			this.panelAdd.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelAdd.Location = new System.Drawing.Point(0, 16);
			this.panelAdd.Name = "panelAdd";
			this.panelAdd.Padding = new System.Windows.Forms.Padding(2, 2, 2, 2);
			this.panelAdd.Size = new System.Drawing.Size(794, 26);
			this.panelAdd.TabIndex = 7;
			// 
			// linkAdd
			// 
			this.linkAdd.ActiveLinkColor = System.Drawing.SystemColors.ControlText;
			this.linkAdd.Dock = System.Windows.Forms.DockStyle.Fill;
			this.linkAdd.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
			this.linkAdd.LinkColor = System.Drawing.SystemColors.ControlText;
			this.linkAdd.Location = new System.Drawing.Point(32, 2);
			this.linkAdd.Name = "linkAdd";
			this.linkAdd.Size = new System.Drawing.Size(760, 22);
			this.linkAdd.TabIndex = 94;
			this.linkAdd.TabStop = true;
			this.linkAdd.Text = "add installation";
			this.linkAdd.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.linkAdd.VisitedLinkColor = System.Drawing.SystemColors.ControlText;
			this.linkAdd.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(linkAdd_LinkClicked);
			// 
			// btnAdd
			// 
			this.btnAdd.CanSelect = false;
			this.btnAdd.Dock = System.Windows.Forms.DockStyle.Left;
			this.btnAdd.Image = (System.Drawing.Image)resources.GetObject("btnAdd.Image");
			this.btnAdd.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnAdd.Location = new System.Drawing.Point(2, 2);
			this.btnAdd.Margins = new Xceed.Editors.Margins(7, 0, 0, 0);
			this.btnAdd.Name = "btnAdd";
			this.btnAdd.Size = new System.Drawing.Size(30, 22);
			this.btnAdd.TabIndex = 6;
			this.btnAdd.TabStop = false;
			this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
			// 
			// lblGroupInstallation
			// 
			this.lblGroupInstallation.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblGroupInstallation.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblGroupInstallation.Location = new System.Drawing.Point(0, 0);
			this.lblGroupInstallation.Name = "lblGroupInstallation";
			this.lblGroupInstallation.Size = new System.Drawing.Size(794, 16);
			this.lblGroupInstallation.TabIndex = 0;
			this.lblGroupInstallation.Text = "installations";
			// 
			// panel1
			// 
			this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel1.Location = new System.Drawing.Point(5, 7);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(794, 5);
			this.panel1.TabIndex = 90;
			// 
			// pictureBox1
			// 
			this.pictureBox1.Dock = System.Windows.Forms.DockStyle.Top;
			this.pictureBox1.Image = (System.Drawing.Image)resources.GetObject("pictureBox1.Image");
			this.pictureBox1.Location = new System.Drawing.Point(5, 5);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(794, 2);
			this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.pictureBox1.TabIndex = 89;
			this.pictureBox1.TabStop = false;
			// 
			// panelTopLine
			// 
			this.panelTopLine.Controls.Add(this.lblDesc);
			this.panelTopLine.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelTopLine.Location = new System.Drawing.Point(8, 0);
			this.panelTopLine.Name = "panelTopLine";
			this.panelTopLine.Padding = new System.Windows.Forms.Padding(5, 5, 5, 5);
			this.panelTopLine.Size = new System.Drawing.Size(804, 52);
			this.panelTopLine.TabIndex = 67;
			// 
			// lblDesc
			// 
			this.lblDesc.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblDesc.Location = new System.Drawing.Point(5, 5);
			this.lblDesc.Name = "lblDesc";
			this.lblDesc.Size = new System.Drawing.Size(794, 42);
			this.lblDesc.TabIndex = 0;
			this.lblDesc.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// panelLeft2
			// 
			this.panelLeft2.Dock = System.Windows.Forms.DockStyle.Left;
			this.panelLeft2.Location = new System.Drawing.Point(0, 0);
			this.panelLeft2.Name = "panelLeft2";
			this.panelLeft2.Size = new System.Drawing.Size(8, 610);
			this.panelLeft2.TabIndex = 66;
			// 
			// panelRight
			// 
			this.panelRight.Dock = System.Windows.Forms.DockStyle.Right;
			this.panelRight.Location = new System.Drawing.Point(812, 0);
			this.panelRight.Name = "panelRight";
			this.panelRight.Size = new System.Drawing.Size(8, 610);
			this.panelRight.TabIndex = 93;
			// 
			// smartToolBar1
			// 
			this.smartToolBar1.Items.AddRange(new Xceed.SmartUI.SmartItem[] {
																				this.toolAddComputer});
			this.smartToolBar1.Location = new System.Drawing.Point(0, 24);
			this.smartToolBar1.Name = "smartToolBar1";
			this.smartToolBar1.Size = new System.Drawing.Size(820, 26);
			this.smartToolBar1.TabIndex = 23;
			this.smartToolBar1.Text = "smartToolBar1";
			this.smartToolBar1.Visible = false;
			// 
			// toolAddComputer
			// 
			this.toolAddComputer.Image = (System.Drawing.Image)resources.GetObject("toolAddComputer.Image");
			this.toolAddComputer.Name = "toolAddComputer";
			this.toolAddComputer.Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.contextMenuAddComputer_Click);
			// 
			// contextMenuBar
			// 
			this.contextMenuBar.Items.AddRange(new Xceed.SmartUI.SmartItem[] {
																				 this.contextMenuParent});
			this.contextMenuBar.Location = new System.Drawing.Point(0, 0);
			this.contextMenuBar.Name = "contextMenuBar";
			this.contextMenuBar.Size = new System.Drawing.Size(820, 24);
			this.contextMenuBar.TabIndex = 24;
			this.contextMenuBar.Text = "contextMenuBar";
			this.contextMenuBar.UIStyle = Xceed.SmartUI.UIStyle.UIStyle.System;
			this.contextMenuBar.Visible = false;
			// 
			// contextMenuParent
			// 
			this.contextMenuParent.Items.AddRange(new Xceed.SmartUI.SmartItem[] {
																					this.contextMenuAddComputer});
			this.contextMenuParent.Name = "contextMenuParent";
			this.contextMenuParent.Text = "contextMenuParent";
			// 
			// contextMenuAddComputer
			// 
			this.contextMenuAddComputer.Image = (System.Drawing.Image)resources.GetObject("contextMenuAddComputer.Image");
			this.contextMenuAddComputer.Name = "contextMenuAddComputer";
			this.contextMenuAddComputer.Text = "contextMenuAddComputer";
			this.contextMenuAddComputer.Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.contextMenuAddComputer_Click);
			// 
			// ucMainTaskpad
			// 
			this.AutoScrollMargin = new System.Drawing.Size(410, 400);
			this.AutoScrollMinSize = new System.Drawing.Size(410, 300);
			this.BackColor = System.Drawing.SystemColors.Window;
			this.Controls.Add(this.panelClient);
			this.Controls.Add(this.panelTop);
			this.Controls.Add(this.smartToolBar1);
			this.Controls.Add(this.contextMenuBar);
			this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Name = "ucMainTaskpad";
			this.Size = new System.Drawing.Size(584, 508);
			this.panelTop.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.picCaption)).EndInit();
			this.panelClient.ResumeLayout(false);
			this.panelGroupWeb.ResumeLayout(false);
			this.panelGroupWeb.PerformLayout();
			this.winPanel7.ResumeLayout(false);
			this.winPanel8.ResumeLayout(false);
			this.panelKB.ResumeLayout(false);
			this.panelHome.ResumeLayout(false);
			this.panelPurchase.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
			this.panelGroupInstallation.ResumeLayout(false);
			this.panelGroupInstallation.PerformLayout();
			this.winPanel1.ResumeLayout(false);
			this.panelConnectionMain.ResumeLayout(false);
			this.panelAdd.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			this.panelTopLine.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.smartToolBar1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.contextMenuBar)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
