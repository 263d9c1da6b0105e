/*
 * Provides the grey-listing task pad: a checkbox that turns the stored PPE_GREYLIST setting on or
 * off, a link to that setting's property pages, and a grid of triplets read from a remote
 * TripletManager and filtered by whether they have been accepted. Selected rows can be added to
 * the whitelist or blacklist by sender address, sender domain or sender IP through a remote
 * folder-items service that is connected on first use. Selected rows can also be exported to a
 * tab-separated text file. The host calls the ucBaseTaskpad overrides to merge this pad's toolbar
 * and menu items, apply permissions and load its state. A shared Loading flag keeps action
 * handlers from running while another load or action is busy, and it stops the checkbox from
 * saving while it is being set from storage.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;

using QuariTo.AlbeNix.Email.Common.Settings;
using QuariTo.AlbeNix.Email.GreyListing.Common;
using QuariTo.AlbeNix.Email.Admin.Common;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Resources;
using QuariTo.AlbeNix.Email.Monitoring.Folders;
using QuariTo.Common;
using QuariTo.AlbeNix.Email.GreyListing;
using Xceed.Grid;
using System.Net;

namespace QuariTo.AlbeNix.Email.Admin.Component
{
	/// <summary>
	/// Task pad control whose only state beyond its controls is the cached remote service in mfis
	/// and the Loading flag checked by most action handlers.
	/// </summary>
	public class ucDefTaskpad : ucBaseTaskpad
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Panel panelTop;
		internal System.Windows.Forms.Label lblCaption;
		internal System.Windows.Forms.PictureBox picCaption;
		private System.Windows.Forms.Panel panelTopLine2;
		/// <summary>
		/// Hidden toolbar that only holds toolFolderProperties; UpdateToolbar moves its items into
		/// the host's toolbar.
		/// </summary>
		private	Xceed.SmartUI.Controls.ToolBar.SmartToolBar smartToolBar1;
		private Xceed.SmartUI.Controls.ToolBar.Tool toolFolderProperties;
		/// <summary>
		/// Hidden menu bar whose contextMenuParent items are copied into the host's context menu by
		/// UpdateContextMenu.
		/// </summary>
		private Xceed.SmartUI.Controls.MenuBar.SmartMenuBar contextMenuBar;
		private Xceed.SmartUI.Controls.MenuBar.MainMenuItem contextMenuParent;
		private Xceed.SmartUI.Controls.MenuBar.MenuItem contextMenuComponentProperties;
		private System.Windows.Forms.Panel panelBottom;
		private System.Windows.Forms.Panel panelLeft2;
		/// <summary>
		/// Grid of triplets whose cells are keyed by BLOCK_DATE, ACCEPT_DATE, SENDER_IP, SENDER,
		/// RECIPIENT, BLOCK_COUNT, ACCEPT_COUNT and IMAGE; btnFind_Click, the filter handlers and
		/// the export all read cells by these names.
		/// </summary>
		private Xceed.Grid.GridControl gridItems;
		/// <summary>
		/// Holds 0 or 1, shown as a picture from imagelistItems through the viewer set in the
		/// constructor.
		/// </summary>
		private Xceed.Grid.Column colImage;
		private Xceed.Grid.DataRow dataRowTemplate1;
		private Xceed.Grid.DataCell celldataRowTemplate1column11;
		private Xceed.Grid.DataCell celldataRowTemplate1column12;
		private Xceed.Grid.DataCell celldataRowTemplate1column13;
		private Xceed.Grid.DataCell celldataRowTemplate1column1;
		private Xceed.Grid.VisualGridElementStyle visualGridElementStyle3;
		private Xceed.Grid.VisualGridElementStyle visualGridElementStyle4;
		private Xceed.Grid.ColumnManagerRow columnManagerRow1;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column11;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column12;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column13;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column1;
		private ImageList imagelistItems;
		/// <summary>
		/// Hidden menu bar that ShowItemContextMenu shrinks to zero size and moves to the click
		/// point, so that it can pop up the row menu.
		/// </summary>
		private Xceed.SmartUI.Controls.MenuBar.SmartMenuBar contextMenuBarItems;
		private Xceed.SmartUI.Controls.MenuBar.PopupMenuItem contextMenuItemParent;
		private Column colAcceptDate;
		private ColumnManagerCell cellcolumnManagerRow1column14;
		private DataCell celldataRowTemplate1column14;
		private Column colBlockDate;
		private Column colSender;
		private Column colRecipient;
		private Column colBlockCount;
		private ColumnManagerCell cellcolumnManagerRow1column15;
		private DataCell celldataRowTemplate1column15;
		private Column colAcceptCount;
		private ColumnManagerCell cellcolumnManagerRow1column16;
		private DataCell celldataRowTemplate1column16;
		private Column colSenderIP;
		private ColumnManagerCell cellcolumnManagerRow1column17;
		private DataCell celldataRowTemplate1column17;
		private Xceed.Editors.WinPanel winPanel1;
		private Xceed.Editors.WinCheckBox chkEnableGreylist;
		private Xceed.Editors.WinPanel winPanel102;
		private Xceed.Editors.WinPanel winPanel11;
		private Xceed.Grid.Viewers.DateViewer dateViewer1;
		private Xceed.Grid.Editors.DateEditor dateEditor1;
		private Xceed.Grid.Editors.TextEditor textEditor1;
		private Xceed.Grid.Editors.TextEditor textEditor2;
		private Xceed.Grid.Viewers.NumericViewer numericViewer1;
		private Xceed.Grid.Editors.NumericEditor numericEditor1;
		private Xceed.Grid.Viewers.DateViewer dateViewer2;
		private Xceed.Grid.Editors.DateEditor dateEditor2;
		private Xceed.Grid.Viewers.NumericViewer numericViewer2;
		private Xceed.Grid.Editors.NumericEditor numericEditor2;
		private Xceed.Grid.Viewers.NumericViewer numericViewer3;
		private Xceed.Grid.Editors.NumericEditor numericEditor3;
		private Xceed.Grid.Editors.TextEditor textEditor3;
		private Xceed.Editors.WinPanel winPanel13;
		private Xceed.Editors.WinButton dropDownButton1;
		private Xceed.Editors.WinButton btnRefresh;
		private Xceed.Editors.WinPanel winPanel14;
		/// <summary>
		/// Filter choice in the order the constructor adds it: index 0 all, 1 pending, 2 accepted;
		/// btnFind_Click tests these indexes directly.
		/// </summary>
		private Xceed.Editors.WinComboBox comboFilter;
		/// <summary>
		/// Holds the properties link and icon; it starts disabled and is enabled only by
		/// chkEnable_CheckedChanged.
		/// </summary>
		private Xceed.Editors.WinPanel panelGreylistMain2;
		private Xceed.Editors.WinPanel winPanel4;
		private System.Windows.Forms.Label lblDesc;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.PictureBox pictureBox2;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Panel panel2;
		private Xceed.SmartUI.Controls.MenuBar.MenuItem menuItem2;
		private Xceed.SmartUI.Controls.MenuBar.MenuItem contextMenuItemRefresh;
		private System.Windows.Forms.Label lblGroupGreylist;
		private Xceed.Editors.WinPanel winPanel2;
		private Xceed.Grid.Viewers.DateViewer dateViewer3;
		private Xceed.Grid.Editors.DateEditor dateEditor3;
		private Xceed.Grid.Editors.TextEditor textEditor4;
		private Xceed.Grid.Editors.TextEditor textEditor5;
		private Xceed.Grid.Viewers.NumericViewer numericViewer4;
		private Xceed.Grid.Editors.NumericEditor numericEditor4;
		private Xceed.Grid.Viewers.DateViewer dateViewer4;
		private Xceed.Grid.Editors.DateEditor dateEditor4;
		private Xceed.Grid.Viewers.NumericViewer numericViewer5;
		private Xceed.Grid.Editors.NumericEditor numericEditor5;
		private Xceed.Grid.Viewers.NumericViewer numericViewer6;
		private Xceed.Grid.Editors.NumericEditor numericEditor6;
		private Xceed.Grid.Editors.TextEditor textEditor6;
		private Xceed.SmartUI.Controls.MenuBar.MenuItem menuItem1;
		private Xceed.SmartUI.Controls.MenuBar.MenuItem menuItem3;
		private Xceed.SmartUI.Controls.MenuBar.SeparatorMenuItem contextMenuItemSep1;
		private Xceed.SmartUI.Controls.MenuBar.PopupMenuItem contextMenuItemWhitelistParent;
		private Xceed.SmartUI.Controls.MenuBar.PopupMenuItem contextMenuItemBlacklistParent;
		private Xceed.SmartUI.Controls.MenuBar.MenuItem contextMenuItemWhitelistEmail;
		private Xceed.SmartUI.Controls.MenuBar.MenuItem contextMenuItemWhitelistDomain;
		private Xceed.SmartUI.Controls.MenuBar.MenuItem contextMenuItemWhitelistIP;
		private Xceed.SmartUI.Controls.MenuBar.MenuItem contextMenuItemBlacklistEmail;
		private Xceed.SmartUI.Controls.MenuBar.MenuItem contextMenuItemBlacklistDomain;
		private Xceed.SmartUI.Controls.MenuBar.MenuItem contextMenuItemBlacklistIP;
		private Xceed.SmartUI.Controls.MenuBar.SeparatorMenuItem contextMenuItemSep2;
		private Xceed.SmartUI.Controls.MenuBar.MenuItem contextMenuItemExport;
		private System.Windows.Forms.Panel panel4;
		private Xceed.Editors.WinPanel winPanel3;
		private Xceed.Editors.WinPanel panelActions;
		private System.Windows.Forms.LinkLabel linkActions;
		private Xceed.Editors.WinButton btnActions;
		private System.Windows.Forms.Panel panel3;
		/// <summary>
		/// Remote folder-items service, connected by the first whitelist or blacklist handler and
		/// reused afterwards; it is cast to IWebManagerFilterOperations for every filter call.
		/// </summary>
		private IMonitoringFolderItems mfis;

		/// <summary>
		/// Builds the controls, applies the shared font and the saved size, keeps the status bar
		/// handler and replaces the placeholder texts with localized strings. Any failure is shown
		/// in an exception dialog rather than thrown, so the control is still created, possibly
		/// with untranslated text.
		/// </summary>
		public ucDefTaskpad(QuariTo.AlbeNix.Email.Admin.Common.StatusBarUpdateEventHandler StatusbarExEventHandler)
		{
			frmException frme;

			try
			{
				//
				// Required for Windows Form Designer support
				//
				InitializeComponent();
				// Must follow InitializeComponent, because it works on the controls that call
				// creates.
				FontUtils.UpdateFont(this);

				//
				// Laadt de breedte van het component
				//
                LayoutUtils.LoadControlSize(System.Reflection.Assembly.GetExecutingAssembly(), this);

				//
				// Save event handler
				//
				StatusBarEvent = StatusbarExEventHandler;

				//
				// Translations
				//
				lblCaption.Text = ResourceUtils.GetString("PP4_GREYLIST_TASKPAD_LBLCAPTION");
				lblDesc.Text = ResourceUtils.GetString("PP4_GREYLIST_TASKPAD_LBLDESC");
				chkEnableGreylist.Text = ResourceUtils.GetString("PP4_GREYLIST_TASKPAD_CHKENABLE");
				linkActions.Text = ResourceUtils.GetString("PP4_GREYLIST_TASKPAD_BTNPROPERTIES");
				lblGroupGreylist.Text = ResourceUtils.GetString("PP4_GREYLIST_TASKPAD_GROUPGREYLIST");

				contextMenuComponentProperties.Text = ResourceUtils.GetString("ALLFORMS_MENU_COMPONENTPROPERTIES");
				// The order of these three Add calls fixes the indexes 0, 1 and 2 that
				// btnFind_Click and UpdateSecurity depend on.
				comboFilter.Items.Add(ResourceUtils.GetString("PP4_GREYLIST_TASKPAD_COMBOFILTER_ALL"));
				comboFilter.Items.Add(ResourceUtils.GetString("PP4_GREYLIST_TASKPAD_COMBOFILTER_PENDING"));
				comboFilter.Items.Add(ResourceUtils.GetString("PP4_GREYLIST_TASKPAD_COMBOFILTER_ACCEPTED"));

				// Shows the numeric IMAGE value as an image from imagelistItems; btnFind_Click
				// stores 1 for accepted triplets and 0 for the others.
				colImage.CellViewer = new XceedImageViewer(imagelistItems);

				colBlockDate.Title = ResourceUtils.GetString("PP4_GREYLIST_TASKPAD_COLBLOCKDATE");
				colAcceptDate.Title = ResourceUtils.GetString("PP4_GREYLIST_TASKPAD_COLACCEPTDATE");
				colSenderIP.Title = ResourceUtils.GetString("PP4_GREYLIST_TASKPAD_COLIP");
				colSender.Title = ResourceUtils.GetString("PP4_GREYLIST_TASKPAD_COLSENDER");
				colRecipient.Title = ResourceUtils.GetString("PP4_GREYLIST_TASKPAD_COLRECIPIENT");
				colBlockCount.Title = ResourceUtils.GetString("PP4_GREYLIST_TASKPAD_COLBLOCKCOUNT");
				colAcceptCount.Title = ResourceUtils.GetString("PP4_GREYLIST_TASKPAD_COLACCEPTCOUNT");

				// The whitelist and blacklist submenus use the same three item texts; only their
				// parent menu tells them apart.
				contextMenuItemWhitelistParent.Text = ResourceUtils.GetString("PP4_FOLDERS_TASKLIST_MENU_WHITELISTPARENT");
				contextMenuItemWhitelistEmail.Text = ResourceUtils.GetString("PP4_FOLDERS_TASKLIST_MENU_ADDEMAIL");
				contextMenuItemWhitelistDomain.Text = ResourceUtils.GetString("PP4_FOLDERS_TASKLIST_MENU_ADDDOMAIN");
				contextMenuItemWhitelistIP.Text = ResourceUtils.GetString("PP4_FOLDERS_TASKLIST_MENU_ADDIP");
				contextMenuItemBlacklistParent.Text = ResourceUtils.GetString("PP4_FOLDERS_TASKLIST_MENU_BLACKLISTPARENT");
				contextMenuItemBlacklistEmail.Text = ResourceUtils.GetString("PP4_FOLDERS_TASKLIST_MENU_ADDEMAIL");
				contextMenuItemBlacklistDomain.Text = ResourceUtils.GetString("PP4_FOLDERS_TASKLIST_MENU_ADDDOMAIN");
				contextMenuItemBlacklistIP.Text = ResourceUtils.GetString("PP4_FOLDERS_TASKLIST_MENU_ADDIP");
				contextMenuItemExport.Text = ResourceUtils.GetString("PP4_FOLDERS_TASKLIST_MENU_EXPORT_SELECTED");
				contextMenuItemRefresh.Text = ResourceUtils.GetString("ALLFORMS_MENU_REFRESH");
				btnRefresh.Text = ResourceUtils.GetString("BTN_SHOW");

				toolFolderProperties.ToolTipText = ResourceUtils.GetString("ALLFORMS_TOOLTIP_COMPONENTPROPERTIES");
			}
			catch(Exception ex)
			{
				frme = new frmException(ex);
				frme.ShowDialog();
			}
		}

		/// <summary>
		/// Saves the control size only on explicit disposal and before the child components are
		/// released, so the next constructor can restore it; errors are shown in a dialog instead
		/// of being rethrown.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			frmException frme;

			try
			{
				if (disposing)
				{
					//
					// Save the width of the component
					//
                    LayoutUtils.SaveControlSize(System.Reflection.Assembly.GetExecutingAssembly(), this);
					if (components != null) 
					{
						components.Dispose();
					}
				}
				base.Dispose( disposing );
			}
			catch(Exception ex)
			{
				frme = new frmException(ex);
				frme.ShowDialog();
			}
		}

		#region Component Designer generated code

		/// <summary>
		/// Creates and lays out the controls. Code elsewhere relies on these points: rows sort by
		/// ACCEPT_DATE descending, multi-row selection is on, every template data cell forwards
		/// KeyUp and MouseUp to the grid handlers (so their sender can be a DataCell), the three
		/// tool and menu bars are hidden item holders, and panelGreylistMain2 starts disabled.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucDefTaskpad));
			this.panelTop = new System.Windows.Forms.Panel();
			this.lblCaption = new System.Windows.Forms.Label();
			this.picCaption = new System.Windows.Forms.PictureBox();
			this.panelTopLine2 = new System.Windows.Forms.Panel();
			this.lblDesc = new System.Windows.Forms.Label();
			this.smartToolBar1 = new Xceed.SmartUI.Controls.ToolBar.SmartToolBar(this.components);
			this.toolFolderProperties = new Xceed.SmartUI.Controls.ToolBar.Tool();
			this.contextMenuBar = new Xceed.SmartUI.Controls.MenuBar.SmartMenuBar(this.components);
			this.contextMenuParent = new Xceed.SmartUI.Controls.MenuBar.MainMenuItem("contextMenuParent");
			this.contextMenuComponentProperties = new Xceed.SmartUI.Controls.MenuBar.MenuItem("contextMenuComponentProperties");
			this.panelBottom = new System.Windows.Forms.Panel();
			this.panelLeft2 = new System.Windows.Forms.Panel();
			this.panel3 = new System.Windows.Forms.Panel();
			this.gridItems = new Xceed.Grid.GridControl();
			this.colBlockDate = new Xceed.Grid.Column();
			this.colSender = new Xceed.Grid.Column();
			this.colRecipient = new Xceed.Grid.Column();
			this.colImage = new Xceed.Grid.Column();
			this.colAcceptDate = new Xceed.Grid.Column();
			this.colBlockCount = new Xceed.Grid.Column();
			this.colAcceptCount = new Xceed.Grid.Column();
			this.colSenderIP = new Xceed.Grid.Column();
			this.dataRowTemplate1 = new Xceed.Grid.DataRow();
			this.celldataRowTemplate1column11 = new Xceed.Grid.DataCell();
			this.celldataRowTemplate1column12 = new Xceed.Grid.DataCell();
			this.celldataRowTemplate1column13 = new Xceed.Grid.DataCell();
			this.celldataRowTemplate1column1 = new Xceed.Grid.DataCell();
			this.celldataRowTemplate1column14 = new Xceed.Grid.DataCell();
			this.celldataRowTemplate1column15 = new Xceed.Grid.DataCell();
			this.celldataRowTemplate1column16 = new Xceed.Grid.DataCell();
			this.celldataRowTemplate1column17 = new Xceed.Grid.DataCell();
			this.columnManagerRow1 = new Xceed.Grid.ColumnManagerRow();
			this.cellcolumnManagerRow1column11 = new Xceed.Grid.ColumnManagerCell();
			this.cellcolumnManagerRow1column12 = new Xceed.Grid.ColumnManagerCell();
			this.cellcolumnManagerRow1column13 = new Xceed.Grid.ColumnManagerCell();
			this.cellcolumnManagerRow1column1 = new Xceed.Grid.ColumnManagerCell();
			this.cellcolumnManagerRow1column14 = new Xceed.Grid.ColumnManagerCell();
			this.cellcolumnManagerRow1column15 = new Xceed.Grid.ColumnManagerCell();
			this.cellcolumnManagerRow1column16 = new Xceed.Grid.ColumnManagerCell();
			this.cellcolumnManagerRow1column17 = new Xceed.Grid.ColumnManagerCell();
			this.visualGridElementStyle3 = new Xceed.Grid.VisualGridElementStyle();
			this.visualGridElementStyle4 = new Xceed.Grid.VisualGridElementStyle();
			this.imagelistItems = new System.Windows.Forms.ImageList(this.components);
			this.contextMenuBarItems = new Xceed.SmartUI.Controls.MenuBar.SmartMenuBar(this.components);
			this.contextMenuItemParent = new Xceed.SmartUI.Controls.MenuBar.PopupMenuItem("contextMenuItemParent");
			this.contextMenuItemWhitelistParent = new Xceed.SmartUI.Controls.MenuBar.PopupMenuItem("contextMenuItemWhitelistParent");
			this.contextMenuItemWhitelistEmail = new Xceed.SmartUI.Controls.MenuBar.MenuItem("contextMenuItemWhitelistEmail");
			this.contextMenuItemWhitelistDomain = new Xceed.SmartUI.Controls.MenuBar.MenuItem("contextMenuItemWhitelistDomain");
			this.contextMenuItemWhitelistIP = new Xceed.SmartUI.Controls.MenuBar.MenuItem("contextMenuItemWhitelistIP");
			this.contextMenuItemBlacklistParent = new Xceed.SmartUI.Controls.MenuBar.PopupMenuItem("contextMenuItemBlacklistParent");
			this.contextMenuItemBlacklistEmail = new Xceed.SmartUI.Controls.MenuBar.MenuItem("contextMenuItemBlacklistEmail");
			this.contextMenuItemBlacklistDomain = new Xceed.SmartUI.Controls.MenuBar.MenuItem("contextMenuItemBlacklistDomain");
			this.contextMenuItemBlacklistIP = new Xceed.SmartUI.Controls.MenuBar.MenuItem("contextMenuItemBlacklistIP");
			this.contextMenuItemSep1 = new Xceed.SmartUI.Controls.MenuBar.SeparatorMenuItem();
			this.contextMenuItemExport = new Xceed.SmartUI.Controls.MenuBar.MenuItem("contextMenuItemExport");
			this.contextMenuItemSep2 = new Xceed.SmartUI.Controls.MenuBar.SeparatorMenuItem();
			this.contextMenuItemRefresh = new Xceed.SmartUI.Controls.MenuBar.MenuItem("contextMenuItemRefresh");
			this.menuItem2 = new Xceed.SmartUI.Controls.MenuBar.MenuItem("menuItem2");
			this.winPanel1 = new Xceed.Editors.WinPanel();
			this.panelGreylistMain2 = new Xceed.Editors.WinPanel();
			this.panelActions = new Xceed.Editors.WinPanel();
			this.linkActions = new System.Windows.Forms.LinkLabel();
			this.btnActions = new Xceed.Editors.WinButton();
			this.winPanel3 = new Xceed.Editors.WinPanel();
			this.winPanel4 = new Xceed.Editors.WinPanel();
			this.panel4 = new System.Windows.Forms.Panel();
			this.chkEnableGreylist = new Xceed.Editors.WinCheckBox();
			this.winPanel102 = new Xceed.Editors.WinPanel();
			this.panel1 = new System.Windows.Forms.Panel();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.winPanel11 = new Xceed.Editors.WinPanel();
			this.winPanel2 = new Xceed.Editors.WinPanel();
			this.winPanel13 = new Xceed.Editors.WinPanel();
			this.btnRefresh = new Xceed.Editors.WinButton();
			this.winPanel14 = new Xceed.Editors.WinPanel();
			this.comboFilter = new Xceed.Editors.WinComboBox();
			this.dropDownButton1 = new Xceed.Editors.WinButton();
			this.lblGroupGreylist = new System.Windows.Forms.Label();
			this.panel2 = new System.Windows.Forms.Panel();
			this.pictureBox2 = new System.Windows.Forms.PictureBox();
			this.dateViewer1 = new Xceed.Grid.Viewers.DateViewer();
			this.dateEditor1 = new Xceed.Grid.Editors.DateEditor();
			this.textEditor1 = new Xceed.Grid.Editors.TextEditor();
			this.textEditor2 = new Xceed.Grid.Editors.TextEditor();
			this.numericViewer1 = new Xceed.Grid.Viewers.NumericViewer();
			this.numericEditor1 = new Xceed.Grid.Editors.NumericEditor();
			this.dateViewer2 = new Xceed.Grid.Viewers.DateViewer();
			this.dateEditor2 = new Xceed.Grid.Editors.DateEditor();
			this.numericViewer2 = new Xceed.Grid.Viewers.NumericViewer();
			this.numericEditor2 = new Xceed.Grid.Editors.NumericEditor();
			this.numericViewer3 = new Xceed.Grid.Viewers.NumericViewer();
			this.numericEditor3 = new Xceed.Grid.Editors.NumericEditor();
			this.textEditor3 = new Xceed.Grid.Editors.TextEditor();
			this.dateViewer3 = new Xceed.Grid.Viewers.DateViewer();
			this.dateEditor3 = new Xceed.Grid.Editors.DateEditor();
			this.textEditor4 = new Xceed.Grid.Editors.TextEditor();
			this.textEditor5 = new Xceed.Grid.Editors.TextEditor();
			this.numericViewer4 = new Xceed.Grid.Viewers.NumericViewer();
			this.numericEditor4 = new Xceed.Grid.Editors.NumericEditor();
			this.dateViewer4 = new Xceed.Grid.Viewers.DateViewer();
			this.dateEditor4 = new Xceed.Grid.Editors.DateEditor();
			this.numericViewer5 = new Xceed.Grid.Viewers.NumericViewer();
			this.numericEditor5 = new Xceed.Grid.Editors.NumericEditor();
			this.numericViewer6 = new Xceed.Grid.Viewers.NumericViewer();
			this.numericEditor6 = new Xceed.Grid.Editors.NumericEditor();
			this.textEditor6 = new Xceed.Grid.Editors.TextEditor();
			this.menuItem1 = new Xceed.SmartUI.Controls.MenuBar.MenuItem("menuItem1");
			this.menuItem3 = new Xceed.SmartUI.Controls.MenuBar.MenuItem("menuItem3");
			this.panelTop.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.picCaption)).BeginInit();
			this.panelTopLine2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.smartToolBar1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.contextMenuBar)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridItems)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.contextMenuBarItems)).BeginInit();
			this.winPanel1.SuspendLayout();
			this.panelGreylistMain2.SuspendLayout();
			this.panelActions.SuspendLayout();
			this.panel4.SuspendLayout();
			this.winPanel102.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			this.winPanel11.SuspendLayout();
			this.winPanel2.SuspendLayout();
			this.winPanel13.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.comboFilter)).BeginInit();
			this.comboFilter.DropDownControl.BeginInit();
			this.comboFilter.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dateEditor1.TemplateControl)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.textEditor1.TemplateControl)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.textEditor2.TemplateControl)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericEditor1.TemplateControl)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dateEditor2.TemplateControl)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericEditor2.TemplateControl)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericEditor3.TemplateControl)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.textEditor3.TemplateControl)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dateEditor3.TemplateControl)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.textEditor4.TemplateControl)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.textEditor5.TemplateControl)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericEditor4.TemplateControl)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dateEditor4.TemplateControl)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericEditor5.TemplateControl)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericEditor6.TemplateControl)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.textEditor6.TemplateControl)).BeginInit();
			this.SuspendLayout();
			// 
			// panelTop
			// 
			this.panelTop.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(15)), ((System.Byte)(48)), ((System.Byte)(99)));
			this.panelTop.Controls.Add(this.lblCaption);
			this.panelTop.Controls.Add(this.picCaption);
			this.panelTop.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelTop.Location = new System.Drawing.Point(0, 74);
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
			this.picCaption.Image = ((System.Drawing.Image ) ( resources.GetObject("picCaption.Image") ));
			this.picCaption.Location = new System.Drawing.Point(0, 0);
			this.picCaption.Name = "picCaption";
			this.picCaption.Size = new System.Drawing.Size(40, 40);
			this.picCaption.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.picCaption.TabIndex = 0;
			this.picCaption.TabStop = false;
			// 
			// panelTopLine2
			// 
			this.panelTopLine2.Controls.Add(this.lblDesc);
			this.panelTopLine2.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelTopLine2.Location = new System.Drawing.Point(8, 114);
			this.panelTopLine2.Name = "panelTopLine2";
			this.panelTopLine2.Padding = new System.Windows.Forms.Padding(5);
			this.panelTopLine2.Size = new System.Drawing.Size(552, 72);
			this.panelTopLine2.TabIndex = 26;
			// 
			// lblDesc
			// 
			this.lblDesc.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblDesc.Location = new System.Drawing.Point(5, 5);
			this.lblDesc.Name = "lblDesc";
			this.lblDesc.Size = new System.Drawing.Size(542, 62);
			this.lblDesc.TabIndex = 0;
			this.lblDesc.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// smartToolBar1
			// 
			this.smartToolBar1.Items.AddRange(new Xceed.SmartUI.SmartItem[] {
																				this.toolFolderProperties});
			this.smartToolBar1.Location = new System.Drawing.Point(0, 48);
			this.smartToolBar1.Name = "smartToolBar1";
			this.smartToolBar1.Size = new System.Drawing.Size(568, 26);
			this.smartToolBar1.TabIndex = 28;
			this.smartToolBar1.Text = "smartToolBar1";
			this.smartToolBar1.Visible = false;
			// 
			// toolFolderProperties
			// 
			this.toolFolderProperties.Image = ((System.Drawing.Image ) ( resources.GetObject("toolFolderProperties.Image") ));
			this.toolFolderProperties.Name = "toolFolderProperties";
			this.toolFolderProperties.Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.contextMenuComponentProperties_Click);
			// 
			// contextMenuBar
			// 
			this.contextMenuBar.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.contextMenuBar.Items.AddRange(new Xceed.SmartUI.SmartItem[] {
																				 this.contextMenuParent});
			this.contextMenuBar.Location = new System.Drawing.Point(0, 24);
			this.contextMenuBar.Name = "contextMenuBar";
			this.contextMenuBar.Size = new System.Drawing.Size(568, 24);
			this.contextMenuBar.TabIndex = 30;
			this.contextMenuBar.Text = "contextMenuBar";
			this.contextMenuBar.UIStyle = Xceed.SmartUI.UIStyle.UIStyle.WindowsXP;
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
			this.contextMenuComponentProperties.Image = ((System.Drawing.Image ) ( resources.GetObject("contextMenuComponentProperties.Image") ));
			this.contextMenuComponentProperties.Name = "contextMenuComponentProperties";
			this.contextMenuComponentProperties.Text = "contextMenuComponentProperties";
			this.contextMenuComponentProperties.Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.contextMenuComponentProperties_Click);
			// 
			// panelBottom
			// 
			this.panelBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panelBottom.Location = new System.Drawing.Point(0, 460);
			this.panelBottom.Name = "panelBottom";
			this.panelBottom.Size = new System.Drawing.Size(568, 8);
			this.panelBottom.TabIndex = 40;
			// 
			// panelLeft2
			// 
			this.panelLeft2.Dock = System.Windows.Forms.DockStyle.Left;
			this.panelLeft2.Location = new System.Drawing.Point(0, 114);
			this.panelLeft2.Name = "panelLeft2";
			this.panelLeft2.Size = new System.Drawing.Size(8, 346);
			this.panelLeft2.TabIndex = 63;
			// 
			// panel3
			// 
			this.panel3.Dock = System.Windows.Forms.DockStyle.Right;
			this.panel3.Location = new System.Drawing.Point(560, 114);
			this.panel3.Name = "panel3";
			this.panel3.Size = new System.Drawing.Size(8, 346);
			this.panel3.TabIndex = 64;
			// 
			// gridItems
			// 
			this.gridItems.AllowCellNavigation = false;
			this.gridItems.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.gridItems.Columns.Add(this.colBlockDate);
			this.gridItems.Columns.Add(this.colSender);
			this.gridItems.Columns.Add(this.colRecipient);
			this.gridItems.Columns.Add(this.colImage);
			this.gridItems.Columns.Add(this.colAcceptDate);
			this.gridItems.Columns.Add(this.colBlockCount);
			this.gridItems.Columns.Add(this.colAcceptCount);
			this.gridItems.Columns.Add(this.colSenderIP);
			this.gridItems.DataRowTemplate = this.dataRowTemplate1;
			this.gridItems.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gridItems.FixedColumnSplitter.Visible = false;
			this.gridItems.FixedHeaderRows.Add(this.columnManagerRow1);
			this.gridItems.GridLineBackColor = System.Drawing.Color.Transparent;
			this.gridItems.GridLineColor = System.Drawing.Color.Transparent;
			this.gridItems.Location = new System.Drawing.Point(0, 0);
			this.gridItems.Name = "gridItems";
			this.gridItems.RowSelectorPane.Visible = false;
			this.gridItems.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
			this.gridItems.ShowFocusRectangle = false;
			this.gridItems.Size = new System.Drawing.Size(540, 145);
			this.gridItems.SortedColumns.AddRange(new Xceed.Grid.Column[] {
																			  this.colAcceptDate});
			this.gridItems.TabIndex = 80;
			this.gridItems.Trimming = System.Drawing.StringTrimming.None;
			this.gridItems.UIStyle = Xceed.UI.UIStyle.WindowsXP;
			this.gridItems.WordWrap = false;
			this.gridItems.MouseUp += new System.Windows.Forms.MouseEventHandler(this.gridItems_MouseUp);
			this.gridItems.KeyUp += new System.Windows.Forms.KeyEventHandler(this.gridItems_KeyUp);
			// 
			// colBlockDate
			// 
			this.colBlockDate.FormatSpecifier = "g";
			this.colBlockDate.SortDirection = Xceed.Grid.SortDirection.None;
			this.colBlockDate.VisibleIndex = 1;
			this.colBlockDate.Width = 120;
			this.colBlockDate.Initialize("BLOCK_DATE", typeof(System.DateTime));
			// 
			// colSender
			// 
			this.colSender.SortDirection = Xceed.Grid.SortDirection.None;
			this.colSender.VisibleIndex = 4;
			this.colSender.Initialize("SENDER", typeof(System.String));
			// 
			// colRecipient
			// 
			this.colRecipient.SortDirection = Xceed.Grid.SortDirection.None;
			this.colRecipient.VisibleIndex = 5;
			this.colRecipient.Initialize("RECIPIENT", typeof(System.String));
			// 
			// colImage
			// 
			this.colImage.SortDirection = Xceed.Grid.SortDirection.None;
			this.colImage.Title = "";
			this.colImage.VisibleIndex = 0;
			this.colImage.Width = 18;
			this.colImage.Initialize("IMAGE", typeof(int));
			// 
			// colAcceptDate
			// 
			this.colAcceptDate.FormatSpecifier = "g";
			this.colAcceptDate.SortDirection = Xceed.Grid.SortDirection.Descending;
			this.colAcceptDate.VisibleIndex = 2;
			this.colAcceptDate.Initialize("ACCEPT_DATE", typeof(System.DateTime));
			// 
			// colBlockCount
			// 
			this.colBlockCount.SortDirection = Xceed.Grid.SortDirection.None;
			this.colBlockCount.VisibleIndex = 6;
			this.colBlockCount.Initialize("BLOCK_COUNT", typeof(int));
			// 
			// colAcceptCount
			// 
			this.colAcceptCount.SortDirection = Xceed.Grid.SortDirection.None;
			this.colAcceptCount.VisibleIndex = 7;
			this.colAcceptCount.Initialize("ACCEPT_COUNT", typeof(int));
			// 
			// colSenderIP
			// 
			this.colSenderIP.VisibleIndex = 3;
			this.colSenderIP.Initialize("SENDER_IP", typeof(System.String));
			// 
			// dataRowTemplate1
			// 
			this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column11);
			this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column12);
			this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column13);
			this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column1);
			this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column14);
			this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column15);
			this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column16);
			this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column17);
			this.dataRowTemplate1.Height = 17;
			// 
			// celldataRowTemplate1column11
			// 
			this.celldataRowTemplate1column11.KeyUp += new System.Windows.Forms.KeyEventHandler(this.gridItems_KeyUp);
			this.celldataRowTemplate1column11.MouseUp += new System.Windows.Forms.MouseEventHandler(this.gridItems_MouseUp);
			this.celldataRowTemplate1column11.Initialize("BLOCK_DATE");
			// 
			// celldataRowTemplate1column12
			// 
			this.celldataRowTemplate1column12.KeyUp += new System.Windows.Forms.KeyEventHandler(this.gridItems_KeyUp);
			this.celldataRowTemplate1column12.MouseUp += new System.Windows.Forms.MouseEventHandler(this.gridItems_MouseUp);
			this.celldataRowTemplate1column12.Initialize("SENDER");
			// 
			// celldataRowTemplate1column13
			// 
			this.celldataRowTemplate1column13.KeyUp += new System.Windows.Forms.KeyEventHandler(this.gridItems_KeyUp);
			this.celldataRowTemplate1column13.MouseUp += new System.Windows.Forms.MouseEventHandler(this.gridItems_MouseUp);
			this.celldataRowTemplate1column13.Initialize("RECIPIENT");
			// 
			// celldataRowTemplate1column1
			// 
			this.celldataRowTemplate1column1.KeyUp += new System.Windows.Forms.KeyEventHandler(this.gridItems_KeyUp);
			this.celldataRowTemplate1column1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.gridItems_MouseUp);
			this.celldataRowTemplate1column1.Initialize("IMAGE");
			// 
			// celldataRowTemplate1column14
			// 
			this.celldataRowTemplate1column14.KeyUp += new System.Windows.Forms.KeyEventHandler(this.gridItems_KeyUp);
			this.celldataRowTemplate1column14.MouseUp += new System.Windows.Forms.MouseEventHandler(this.gridItems_MouseUp);
			this.celldataRowTemplate1column14.Initialize("ACCEPT_DATE");
			// 
			// celldataRowTemplate1column15
			// 
			this.celldataRowTemplate1column15.KeyUp += new System.Windows.Forms.KeyEventHandler(this.gridItems_KeyUp);
			this.celldataRowTemplate1column15.MouseUp += new System.Windows.Forms.MouseEventHandler(this.gridItems_MouseUp);
			this.celldataRowTemplate1column15.Initialize("BLOCK_COUNT");
			// 
			// celldataRowTemplate1column16
			// 
			this.celldataRowTemplate1column16.KeyUp += new System.Windows.Forms.KeyEventHandler(this.gridItems_KeyUp);
			this.celldataRowTemplate1column16.MouseUp += new System.Windows.Forms.MouseEventHandler(this.gridItems_MouseUp);
			this.celldataRowTemplate1column16.Initialize("ACCEPT_COUNT");
			// 
			// celldataRowTemplate1column17
			// 
			this.celldataRowTemplate1column17.KeyUp += new System.Windows.Forms.KeyEventHandler(this.gridItems_KeyUp);
			this.celldataRowTemplate1column17.MouseUp += new System.Windows.Forms.MouseEventHandler(this.gridItems_MouseUp);
			this.celldataRowTemplate1column17.Initialize("SENDER_IP");
			// 
			// columnManagerRow1
			// 
			this.columnManagerRow1.AllowColumnReorder = false;
			this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column11);
			this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column12);
			this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column13);
			this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column1);
			this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column14);
			this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column15);
			this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column16);
			this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column17);
			this.columnManagerRow1.Height = 16;
			// 
			// cellcolumnManagerRow1column11
			// 
			this.cellcolumnManagerRow1column11.Initialize("BLOCK_DATE");
			// 
			// cellcolumnManagerRow1column12
			// 
			this.cellcolumnManagerRow1column12.Initialize("SENDER");
			// 
			// cellcolumnManagerRow1column13
			// 
			this.cellcolumnManagerRow1column13.Initialize("RECIPIENT");
			// 
			// cellcolumnManagerRow1column1
			// 
			this.cellcolumnManagerRow1column1.Initialize("IMAGE");
			// 
			// cellcolumnManagerRow1column14
			// 
			this.cellcolumnManagerRow1column14.Initialize("ACCEPT_DATE");
			// 
			// cellcolumnManagerRow1column15
			// 
			this.cellcolumnManagerRow1column15.Initialize("BLOCK_COUNT");
			// 
			// cellcolumnManagerRow1column16
			// 
			this.cellcolumnManagerRow1column16.Initialize("ACCEPT_COUNT");
			// 
			// cellcolumnManagerRow1column17
			// 
			this.cellcolumnManagerRow1column17.Initialize("SENDER_IP");
			// 
			// visualGridElementStyle3
			// 
			this.visualGridElementStyle3.BackColor = System.Drawing.Color.White;
			// 
			// visualGridElementStyle4
			// 
			this.visualGridElementStyle4.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(224)), ((System.Byte)(224)), ((System.Byte)(224)));
			// 
			// imagelistItems
			// 
			this.imagelistItems.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imagelistItems.ImageStream")));
			this.imagelistItems.TransparentColor = System.Drawing.Color.Magenta;
			this.imagelistItems.Images.SetKeyName(0, "");
			this.imagelistItems.Images.SetKeyName(1, "");
			// 
			// contextMenuBarItems
			// 
			this.contextMenuBarItems.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.contextMenuBarItems.Items.AddRange(new Xceed.SmartUI.SmartItem[] {
																					  this.contextMenuItemParent});
			this.contextMenuBarItems.Location = new System.Drawing.Point(0, 0);
			this.contextMenuBarItems.Name = "contextMenuBarItems";
			this.contextMenuBarItems.Size = new System.Drawing.Size(568, 24);
			this.contextMenuBarItems.TabIndex = 67;
			this.contextMenuBarItems.Text = "contextMenuBarItems";
			this.contextMenuBarItems.UIStyle = Xceed.SmartUI.UIStyle.UIStyle.WindowsXP;
			this.contextMenuBarItems.Visible = false;
			// 
			// contextMenuItemParent
			// 
			this.contextMenuItemParent.Items.AddRange(new Xceed.SmartUI.SmartItem[] {
																						this.contextMenuItemWhitelistParent,
																						this.contextMenuItemBlacklistParent,
																						this.contextMenuItemSep1,
																						this.contextMenuItemExport,
																						this.contextMenuItemSep2,
																						this.contextMenuItemRefresh});
			this.contextMenuItemParent.Name = "contextMenuItemParent";
			this.contextMenuItemParent.Text = "contextMenuItemParent";
			// 
			// contextMenuItemWhitelistParent
			// 
			this.contextMenuItemWhitelistParent.Image = ((System.Drawing.Image ) ( resources.GetObject("contextMenuItemWhitelistParent.Image") ));
			this.contextMenuItemWhitelistParent.Items.AddRange(new Xceed.SmartUI.SmartItem[] {
																								 this.contextMenuItemWhitelistEmail,
																								 this.contextMenuItemWhitelistDomain,
																								 this.contextMenuItemWhitelistIP});
			this.contextMenuItemWhitelistParent.Name = "contextMenuItemWhitelistParent";
			this.contextMenuItemWhitelistParent.Text = "contextMenuItemWhitelistParent";
			// 
			// contextMenuItemWhitelistEmail
			// 
			this.contextMenuItemWhitelistEmail.Image = ((System.Drawing.Image ) ( resources.GetObject("contextMenuItemWhitelistEmail.Image") ));
			this.contextMenuItemWhitelistEmail.Name = "contextMenuItemWhitelistEmail";
			this.contextMenuItemWhitelistEmail.Text = "contextMenuItemWhitelistEmail";
			this.contextMenuItemWhitelistEmail.Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.contextMenuItemWhitelistEmail_Click);
			// 
			// contextMenuItemWhitelistDomain
			// 
			this.contextMenuItemWhitelistDomain.Image = ((System.Drawing.Image ) ( resources.GetObject("contextMenuItemWhitelistDomain.Image") ));
			this.contextMenuItemWhitelistDomain.Name = "contextMenuItemWhitelistDomain";
			this.contextMenuItemWhitelistDomain.Text = "contextMenuItemWhitelistDomain";
			this.contextMenuItemWhitelistDomain.Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.contextMenuItemWhitelistDomain_Click);
			// 
			// contextMenuItemWhitelistIP
			// 
			this.contextMenuItemWhitelistIP.Image = ((System.Drawing.Image ) ( resources.GetObject("contextMenuItemWhitelistIP.Image") ));
			this.contextMenuItemWhitelistIP.Name = "contextMenuItemWhitelistIP";
			this.contextMenuItemWhitelistIP.Text = "contextMenuItemWhitelistIP";
			this.contextMenuItemWhitelistIP.Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.contextMenuItemWhitelistIP_Click);
			// 
			// contextMenuItemBlacklistParent
			// 
			this.contextMenuItemBlacklistParent.Image = ((System.Drawing.Image ) ( resources.GetObject("contextMenuItemBlacklistParent.Image") ));
			this.contextMenuItemBlacklistParent.Items.AddRange(new Xceed.SmartUI.SmartItem[] {
																								 this.contextMenuItemBlacklistEmail,
																								 this.contextMenuItemBlacklistDomain,
																								 this.contextMenuItemBlacklistIP});
			this.contextMenuItemBlacklistParent.Name = "contextMenuItemBlacklistParent";
			this.contextMenuItemBlacklistParent.Text = "contextMenuItemBlacklistParent";
			// 
			// contextMenuItemBlacklistEmail
			// 
			this.contextMenuItemBlacklistEmail.Image = ((System.Drawing.Image ) ( resources.GetObject("contextMenuItemBlacklistEmail.Image") ));
			this.contextMenuItemBlacklistEmail.Name = "contextMenuItemBlacklistEmail";
			this.contextMenuItemBlacklistEmail.Text = "contextMenuItemBlacklistEmail";
			this.contextMenuItemBlacklistEmail.Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.contextMenuItemBlacklistEmail_Click);
			// 
			// contextMenuItemBlacklistDomain
			// 
			this.contextMenuItemBlacklistDomain.Image = ((System.Drawing.Image ) ( resources.GetObject("contextMenuItemBlacklistDomain.Image") ));
			this.contextMenuItemBlacklistDomain.Name = "contextMenuItemBlacklistDomain";
			this.contextMenuItemBlacklistDomain.Text = "contextMenuItemBlacklistDomain";
			this.contextMenuItemBlacklistDomain.Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.contextMenuItemBlacklistDomain_Click);
			// 
			// contextMenuItemBlacklistIP
			// 
			this.contextMenuItemBlacklistIP.Image = ((System.Drawing.Image ) ( resources.GetObject("contextMenuItemBlacklistIP.Image") ));
			this.contextMenuItemBlacklistIP.Name = "contextMenuItemBlacklistIP";
			this.contextMenuItemBlacklistIP.Text = "contextMenuItemBlacklistIP";
			this.contextMenuItemBlacklistIP.Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.contextMenuItemBlacklistIP_Click);
			// 
			// contextMenuItemSep1
			// 
			this.contextMenuItemSep1.Name = "contextMenuItemSep1";
			// 
			// contextMenuItemExport
			// 
			this.contextMenuItemExport.Image = ((System.Drawing.Image ) ( resources.GetObject("contextMenuItemExport.Image") ));
			this.contextMenuItemExport.Name = "contextMenuItemExport";
			this.contextMenuItemExport.Text = "contextMenuItemExport";
			this.contextMenuItemExport.Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.contextMenuItemExport_Click);
			// 
			// contextMenuItemSep2
			// 
			this.contextMenuItemSep2.Name = "contextMenuItemSep2";
			// 
			// contextMenuItemRefresh
			// 
			this.contextMenuItemRefresh.Image = ((System.Drawing.Image ) ( resources.GetObject("contextMenuItemRefresh.Image") ));
			this.contextMenuItemRefresh.Name = "contextMenuItemRefresh";
			this.contextMenuItemRefresh.Text = "contextMenuItemRefresh";
			this.contextMenuItemRefresh.Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.contextMenuItemRefresh_Click);
			// 
			// menuItem2
			// 
			this.menuItem2.Name = "menuItem2";
			this.menuItem2.Text = "menuItem2";
			// 
			// winPanel1
			// 
			this.winPanel1.Controls.Add(this.panelGreylistMain2);
			this.winPanel1.Controls.Add(this.panel4);
			this.winPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.winPanel1.Location = new System.Drawing.Point(5, 12);
			this.winPanel1.Name = "winPanel1";
			this.winPanel1.Size = new System.Drawing.Size(542, 52);
			this.winPanel1.TabIndex = 88;
			this.winPanel1.UIStyle = Xceed.UI.UIStyle.WindowsXP;
			// 
			// panelGreylistMain2
			// 
			this.panelGreylistMain2.Controls.Add(this.panelActions);
			this.panelGreylistMain2.Controls.Add(this.winPanel3);
			this.panelGreylistMain2.Controls.Add(this.winPanel4);
			this.panelGreylistMain2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelGreylistMain2.Enabled = false;
			this.panelGreylistMain2.Location = new System.Drawing.Point(0, 16);
			this.panelGreylistMain2.Name = "panelGreylistMain2";
			this.panelGreylistMain2.Size = new System.Drawing.Size(542, 36);
			this.panelGreylistMain2.TabIndex = 88;
			// 
			// panelActions
			// 
			this.panelActions.Controls.Add(this.linkActions);
			this.panelActions.Controls.Add(this.btnActions);
			this.panelActions.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelActions.Location = new System.Drawing.Point(16, 8);
			this.panelActions.Name = "panelActions";
			this.panelActions.Padding = new System.Windows.Forms.Padding(0, 2, 2, 2);
			this.panelActions.Size = new System.Drawing.Size(526, 26);
			this.panelActions.TabIndex = 91;
			// 
			// linkActions
			// 
			this.linkActions.ActiveLinkColor = System.Drawing.SystemColors.ControlText;
			this.linkActions.Dock = System.Windows.Forms.DockStyle.Fill;
			this.linkActions.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
			this.linkActions.LinkColor = System.Drawing.SystemColors.ControlText;
			this.linkActions.Location = new System.Drawing.Point(30, 2);
			this.linkActions.Name = "linkActions";
			this.linkActions.Size = new System.Drawing.Size(494, 22);
			this.linkActions.TabIndex = 94;
			this.linkActions.TabStop = true;
			this.linkActions.Text = "configure";
			this.linkActions.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.linkActions.VisitedLinkColor = System.Drawing.SystemColors.ControlText;
			this.linkActions.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkActions_LinkClicked);
			// 
			// btnActions
			// 
			this.btnActions.CanSelect = false;
			this.btnActions.Dock = System.Windows.Forms.DockStyle.Left;
			this.btnActions.Image = ((System.Drawing.Image ) ( resources.GetObject("btnActions.Image") ));
			this.btnActions.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnActions.Location = new System.Drawing.Point(0, 2);
			this.btnActions.Margins = new Xceed.Editors.Margins(7, 0, 0, 0);
			this.btnActions.Name = "btnActions";
			this.btnActions.Size = new System.Drawing.Size(30, 22);
			this.btnActions.TabIndex = 6;
			this.btnActions.TabStop = false;
			this.btnActions.Click += new System.EventHandler(this.btnActions_Click);
			// 
			// winPanel3
			// 
			this.winPanel3.Dock = System.Windows.Forms.DockStyle.Top;
			this.winPanel3.Location = new System.Drawing.Point(16, 0);
			this.winPanel3.Name = "winPanel3";
			this.winPanel3.Size = new System.Drawing.Size(526, 8);
			this.winPanel3.TabIndex = 83;
			// 
			// winPanel4
			// 
			this.winPanel4.Dock = System.Windows.Forms.DockStyle.Left;
			this.winPanel4.Location = new System.Drawing.Point(0, 0);
			this.winPanel4.Name = "winPanel4";
			this.winPanel4.Size = new System.Drawing.Size(16, 36);
			this.winPanel4.TabIndex = 90;
			// 
			// panel4
			// 
			this.panel4.Controls.Add(this.chkEnableGreylist);
			this.panel4.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel4.Location = new System.Drawing.Point(0, 0);
			this.panel4.Name = "panel4";
			this.panel4.Size = new System.Drawing.Size(542, 16);
			this.panel4.TabIndex = 89;
			// 
			// chkEnableGreylist
			// 
			this.chkEnableGreylist.Checked = false;
			this.chkEnableGreylist.CheckState = System.Windows.Forms.CheckState.Unchecked;
			this.chkEnableGreylist.Dock = System.Windows.Forms.DockStyle.Left;
			this.chkEnableGreylist.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.chkEnableGreylist.Location = new System.Drawing.Point(0, 0);
			this.chkEnableGreylist.Name = "chkEnableGreylist";
			this.chkEnableGreylist.Size = new System.Drawing.Size(180, 16);
			this.chkEnableGreylist.TabIndex = 0;
			this.chkEnableGreylist.Text = "Enable grey listing";
			this.chkEnableGreylist.CheckedChanged += new System.EventHandler(this.chkEnable_CheckedChanged);
			// 
			// winPanel102
			// 
			this.winPanel102.Controls.Add(this.winPanel1);
			this.winPanel102.Controls.Add(this.panel1);
			this.winPanel102.Controls.Add(this.pictureBox1);
			this.winPanel102.Dock = System.Windows.Forms.DockStyle.Top;
			this.winPanel102.Location = new System.Drawing.Point(8, 186);
			this.winPanel102.Name = "winPanel102";
			this.winPanel102.Padding = new System.Windows.Forms.Padding(5);
			this.winPanel102.Size = new System.Drawing.Size(552, 69);
			this.winPanel102.TabIndex = 89;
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
			this.pictureBox1.Image = ((System.Drawing.Image ) ( resources.GetObject("pictureBox1.Image") ));
			this.pictureBox1.Location = new System.Drawing.Point(5, 5);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(542, 2);
			this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.pictureBox1.TabIndex = 89;
			this.pictureBox1.TabStop = false;
			// 
			// winPanel11
			// 
			this.winPanel11.Controls.Add(this.winPanel2);
			this.winPanel11.Controls.Add(this.winPanel13);
			this.winPanel11.Controls.Add(this.lblGroupGreylist);
			this.winPanel11.Controls.Add(this.panel2);
			this.winPanel11.Controls.Add(this.pictureBox2);
			this.winPanel11.Dock = System.Windows.Forms.DockStyle.Fill;
			this.winPanel11.Location = new System.Drawing.Point(8, 255);
			this.winPanel11.Name = "winPanel11";
			this.winPanel11.Padding = new System.Windows.Forms.Padding(5);
			this.winPanel11.Size = new System.Drawing.Size(552, 205);
			this.winPanel11.TabIndex = 90;
			this.winPanel11.UIStyle = Xceed.UI.UIStyle.WindowsXP;
			// 
			// winPanel2
			// 
			this.winPanel2.BorderStyle = Xceed.Editors.EnhancedBorderStyle.FixedSingle;
			this.winPanel2.Controls.Add(this.gridItems);
			this.winPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.winPanel2.Location = new System.Drawing.Point(5, 53);
			this.winPanel2.Name = "winPanel2";
			this.winPanel2.Size = new System.Drawing.Size(542, 147);
			this.winPanel2.TabIndex = 92;
			// 
			// winPanel13
			// 
			this.winPanel13.Controls.Add(this.btnRefresh);
			this.winPanel13.Controls.Add(this.winPanel14);
			this.winPanel13.Controls.Add(this.comboFilter);
			this.winPanel13.Dock = System.Windows.Forms.DockStyle.Top;
			this.winPanel13.Location = new System.Drawing.Point(5, 28);
			this.winPanel13.Name = "winPanel13";
			this.winPanel13.Padding = new System.Windows.Forms.Padding(0, 2, 0, 2);
			this.winPanel13.Size = new System.Drawing.Size(542, 25);
			this.winPanel13.TabIndex = 81;
			// 
			// btnRefresh
			// 
			this.btnRefresh.Dock = System.Windows.Forms.DockStyle.Left;
			this.btnRefresh.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnRefresh.Location = new System.Drawing.Point(176, 2);
			this.btnRefresh.Name = "btnRefresh";
			this.btnRefresh.Size = new System.Drawing.Size(76, 21);
			this.btnRefresh.TabIndex = 1;
			this.btnRefresh.Text = "Show";
			this.btnRefresh.Click += new System.EventHandler(this.btnFind_Click);
			// 
			// winPanel14
			// 
			this.winPanel14.Dock = System.Windows.Forms.DockStyle.Left;
			this.winPanel14.Location = new System.Drawing.Point(172, 2);
			this.winPanel14.Name = "winPanel14";
			this.winPanel14.Size = new System.Drawing.Size(4, 21);
			this.winPanel14.TabIndex = 2;
			// 
			// comboFilter
			// 
			this.comboFilter.AllowFreeText = false;
			this.comboFilter.Columns.AddRange(new Xceed.Editors.ColumnInfo[] {
																				 new Xceed.Editors.ColumnInfo("Text", typeof(System.String), 178, -1, Xceed.Editors.ColumnSortDirection.NotSpecified, true)});
			this.comboFilter.Controls.Add(this.dropDownButton1);
			this.comboFilter.Dock = System.Windows.Forms.DockStyle.Left;
			this.comboFilter.DropDownButton = this.dropDownButton1;
			this.comboFilter.DropDownControl.Size = new System.Drawing.Size(170, 48);
			this.comboFilter.DropDownControl.TabIndex = 0;
			this.comboFilter.DropDownResizable = false;
			this.comboFilter.Location = new System.Drawing.Point(0, 2);
			this.comboFilter.Name = "comboFilter";
			this.comboFilter.Size = new System.Drawing.Size(172, 21);
			this.comboFilter.TabIndex = 0;
			this.comboFilter.TextBoxArea.Cursor = System.Windows.Forms.Cursors.Default;
			this.comboFilter.TextBoxArea.HideCaret = true;
			this.comboFilter.TextBoxArea.Name = "";
			this.comboFilter.TextBoxArea.ReadOnly = true;
			this.comboFilter.TextBoxArea.TabIndex = 0;
			this.comboFilter.TextBoxArea.MouseDown += new System.Windows.Forms.MouseEventHandler(this.comboFilter_TextBoxArea_MouseDown);
			// 
			// dropDownButton1
			// 
			this.dropDownButton1.BackColor = System.Drawing.SystemColors.Control;
			this.dropDownButton1.ButtonType = new Xceed.Editors.ButtonType(Xceed.Editors.ButtonBackgroundImageType.Transparent, Xceed.Editors.ButtonImageType.DownArrow);
			this.dropDownButton1.CanSelect = false;
			this.dropDownButton1.CausesValidation = false;
			this.dropDownButton1.Dock = System.Windows.Forms.DockStyle.Right;
			this.dropDownButton1.ForeColor = System.Drawing.SystemColors.ControlText;
			this.dropDownButton1.Location = new System.Drawing.Point(154, 0);
			this.dropDownButton1.Name = "dropDownButton1";
			this.dropDownButton1.Size = new System.Drawing.Size(16, 19);
			this.dropDownButton1.TabIndex = 1;
			// 
			// lblGroupGreylist
			// 
			this.lblGroupGreylist.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblGroupGreylist.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblGroupGreylist.Location = new System.Drawing.Point(5, 12);
			this.lblGroupGreylist.Name = "lblGroupGreylist";
			this.lblGroupGreylist.Size = new System.Drawing.Size(542, 16);
			this.lblGroupGreylist.TabIndex = 79;
			this.lblGroupGreylist.Text = "Grey list data";
			// 
			// panel2
			// 
			this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel2.Location = new System.Drawing.Point(5, 7);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(542, 5);
			this.panel2.TabIndex = 91;
			// 
			// pictureBox2
			// 
			this.pictureBox2.Dock = System.Windows.Forms.DockStyle.Top;
			this.pictureBox2.Image = ((System.Drawing.Image ) ( resources.GetObject("pictureBox2.Image") ));
			this.pictureBox2.Location = new System.Drawing.Point(5, 5);
			this.pictureBox2.Name = "pictureBox2";
			this.pictureBox2.Size = new System.Drawing.Size(542, 2);
			this.pictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.pictureBox2.TabIndex = 90;
			this.pictureBox2.TabStop = false;
			// 
			// dateEditor1
			// 
			this.dateEditor1.TemplateControl.BorderStyle = Xceed.Editors.EnhancedBorderStyle.None;
			this.dateEditor1.TemplateControl.Controls.Add(this.dateEditor1.TemplateControl.TextBoxArea);
			this.dateEditor1.TemplateControl.DropDownControl.Controls.Add(this.dateEditor1.TemplateControl.DropDownControl.MonthHeader.PreviousButton);
			this.dateEditor1.TemplateControl.DropDownControl.Controls.Add(this.dateEditor1.TemplateControl.DropDownControl.MonthHeader.NextButton);
			this.dateEditor1.TemplateControl.DropDownControl.Controls.Add(this.dateEditor1.TemplateControl.DropDownControl.MonthHeader.TitleButton);
			this.dateEditor1.TemplateControl.DropDownControl.CurrentDate = new System.DateTime(2006, 8, 4, 0, 0, 0, 0);
			this.dateEditor1.TemplateControl.DropDownControl.Margins = new Xceed.Editors.Margins(1, 1, 1, 17);
			this.dateEditor1.TemplateControl.DropDownControl.MonthHeader.Height = 17;
			this.dateEditor1.TemplateControl.DropDownControl.SelectedDate = new System.DateTime(2006, 8, 4, 0, 0, 0, 0);
			this.dateEditor1.TemplateControl.DropDownControl.TabIndex = 0;
			this.dateEditor1.TemplateControl.DropDownControl.WeekDaysHeader.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.dateEditor1.TemplateControl.Location = new System.Drawing.Point(0, 0);
			this.dateEditor1.TemplateControl.Name = "";
			this.dateEditor1.TemplateControl.TabIndex = 0;
			this.dateEditor1.TemplateControl.TextPadding = new Xceed.Editors.Margins(2, 2, 0, 0);
			this.dateEditor1.TemplateControl.Value = new System.DateTime(2006, 8, 4, 0, 0, 0, 0);
			// 
			// textEditor1
			// 
			this.textEditor1.TemplateControl.BorderStyle = Xceed.Editors.EnhancedBorderStyle.None;
			this.textEditor1.TemplateControl.Controls.Add(this.textEditor1.TemplateControl.TextBoxArea);
			this.textEditor1.TemplateControl.DropDownButton = null;
			this.textEditor1.TemplateControl.Location = new System.Drawing.Point(0, 0);
			this.textEditor1.TemplateControl.Name = "";
			this.textEditor1.TemplateControl.TabIndex = 0;
			this.textEditor1.TemplateControl.TextPadding = new Xceed.Editors.Margins(2, 2, 0, 0);
			// 
			// textEditor2
			// 
			this.textEditor2.TemplateControl.BorderStyle = Xceed.Editors.EnhancedBorderStyle.None;
			this.textEditor2.TemplateControl.Controls.Add(this.textEditor2.TemplateControl.TextBoxArea);
			this.textEditor2.TemplateControl.DropDownButton = null;
			this.textEditor2.TemplateControl.Location = new System.Drawing.Point(0, 0);
			this.textEditor2.TemplateControl.Name = "";
			this.textEditor2.TemplateControl.TabIndex = 0;
			this.textEditor2.TemplateControl.TextPadding = new Xceed.Editors.Margins(2, 2, 0, 0);
			// 
			// numericEditor1
			// 
			this.numericEditor1.TemplateControl.AllowDropDown = false;
			this.numericEditor1.TemplateControl.BorderStyle = Xceed.Editors.EnhancedBorderStyle.None;
			this.numericEditor1.TemplateControl.Controls.Add(this.numericEditor1.TemplateControl.TextBoxArea);
			this.numericEditor1.TemplateControl.DropDownControl.CausesValidation = false;
			this.numericEditor1.TemplateControl.DropDownControl.Size = new System.Drawing.Size(135, 110);
			this.numericEditor1.TemplateControl.DropDownControl.TabIndex = 0;
			this.numericEditor1.TemplateControl.Location = new System.Drawing.Point(0, 0);
			this.numericEditor1.TemplateControl.Name = "";
			this.numericEditor1.TemplateControl.TabIndex = 0;
			this.numericEditor1.TemplateControl.TextPadding = new Xceed.Editors.Margins(2, 2, 0, 0);
			// 
			// dateEditor2
			// 
			this.dateEditor2.TemplateControl.BorderStyle = Xceed.Editors.EnhancedBorderStyle.None;
			this.dateEditor2.TemplateControl.Controls.Add(this.dateEditor2.TemplateControl.TextBoxArea);
			this.dateEditor2.TemplateControl.DropDownControl.Controls.Add(this.dateEditor2.TemplateControl.DropDownControl.MonthHeader.PreviousButton);
			this.dateEditor2.TemplateControl.DropDownControl.Controls.Add(this.dateEditor2.TemplateControl.DropDownControl.MonthHeader.NextButton);
			this.dateEditor2.TemplateControl.DropDownControl.Controls.Add(this.dateEditor2.TemplateControl.DropDownControl.MonthHeader.TitleButton);
			this.dateEditor2.TemplateControl.DropDownControl.CurrentDate = new System.DateTime(2006, 8, 4, 0, 0, 0, 0);
			this.dateEditor2.TemplateControl.DropDownControl.Margins = new Xceed.Editors.Margins(1, 1, 1, 17);
			this.dateEditor2.TemplateControl.DropDownControl.MonthHeader.Height = 17;
			this.dateEditor2.TemplateControl.DropDownControl.SelectedDate = new System.DateTime(2006, 8, 4, 0, 0, 0, 0);
			this.dateEditor2.TemplateControl.DropDownControl.TabIndex = 0;
			this.dateEditor2.TemplateControl.DropDownControl.WeekDaysHeader.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.dateEditor2.TemplateControl.Location = new System.Drawing.Point(0, 0);
			this.dateEditor2.TemplateControl.Name = "";
			this.dateEditor2.TemplateControl.TabIndex = 0;
			this.dateEditor2.TemplateControl.TextPadding = new Xceed.Editors.Margins(2, 2, 0, 0);
			this.dateEditor2.TemplateControl.Value = new System.DateTime(2006, 8, 4, 0, 0, 0, 0);
			// 
			// numericEditor2
			// 
			this.numericEditor2.TemplateControl.AllowDropDown = false;
			this.numericEditor2.TemplateControl.BorderStyle = Xceed.Editors.EnhancedBorderStyle.None;
			this.numericEditor2.TemplateControl.Controls.Add(this.numericEditor2.TemplateControl.TextBoxArea);
			this.numericEditor2.TemplateControl.DropDownControl.CausesValidation = false;
			this.numericEditor2.TemplateControl.DropDownControl.Size = new System.Drawing.Size(135, 110);
			this.numericEditor2.TemplateControl.DropDownControl.TabIndex = 0;
			this.numericEditor2.TemplateControl.Location = new System.Drawing.Point(0, 0);
			this.numericEditor2.TemplateControl.Name = "";
			this.numericEditor2.TemplateControl.TabIndex = 0;
			this.numericEditor2.TemplateControl.TextPadding = new Xceed.Editors.Margins(2, 2, 0, 0);
			// 
			// numericEditor3
			// 
			this.numericEditor3.TemplateControl.AllowDropDown = false;
			this.numericEditor3.TemplateControl.BorderStyle = Xceed.Editors.EnhancedBorderStyle.None;
			this.numericEditor3.TemplateControl.Controls.Add(this.numericEditor3.TemplateControl.TextBoxArea);
			this.numericEditor3.TemplateControl.DropDownControl.CausesValidation = false;
			this.numericEditor3.TemplateControl.DropDownControl.Size = new System.Drawing.Size(135, 110);
			this.numericEditor3.TemplateControl.DropDownControl.TabIndex = 0;
			this.numericEditor3.TemplateControl.Location = new System.Drawing.Point(0, 0);
			this.numericEditor3.TemplateControl.Name = "";
			this.numericEditor3.TemplateControl.TabIndex = 0;
			this.numericEditor3.TemplateControl.TextPadding = new Xceed.Editors.Margins(2, 2, 0, 0);
			// 
			// textEditor3
			// 
			this.textEditor3.TemplateControl.BorderStyle = Xceed.Editors.EnhancedBorderStyle.None;
			this.textEditor3.TemplateControl.Controls.Add(this.textEditor3.TemplateControl.TextBoxArea);
			this.textEditor3.TemplateControl.DropDownButton = null;
			this.textEditor3.TemplateControl.Location = new System.Drawing.Point(0, 0);
			this.textEditor3.TemplateControl.Name = "";
			this.textEditor3.TemplateControl.TabIndex = 0;
			this.textEditor3.TemplateControl.TextPadding = new Xceed.Editors.Margins(2, 2, 0, 0);
			// 
			// dateEditor3
			// 
			this.dateEditor3.TemplateControl.BorderStyle = Xceed.Editors.EnhancedBorderStyle.None;
			this.dateEditor3.TemplateControl.Controls.Add(this.dateEditor3.TemplateControl.TextBoxArea);
			this.dateEditor3.TemplateControl.DropDownControl.Controls.Add(this.dateEditor3.TemplateControl.DropDownControl.MonthHeader.PreviousButton);
			this.dateEditor3.TemplateControl.DropDownControl.Controls.Add(this.dateEditor3.TemplateControl.DropDownControl.MonthHeader.NextButton);
			this.dateEditor3.TemplateControl.DropDownControl.Controls.Add(this.dateEditor3.TemplateControl.DropDownControl.MonthHeader.TitleButton);
			this.dateEditor3.TemplateControl.DropDownControl.CurrentDate = new System.DateTime(2006, 8, 18, 0, 0, 0, 0);
			this.dateEditor3.TemplateControl.DropDownControl.Margins = new Xceed.Editors.Margins(1, 1, 1, 17);
			this.dateEditor3.TemplateControl.DropDownControl.MonthHeader.Height = 17;
			this.dateEditor3.TemplateControl.DropDownControl.SelectedDate = new System.DateTime(2006, 8, 18, 0, 0, 0, 0);
			this.dateEditor3.TemplateControl.DropDownControl.TabIndex = 0;
			this.dateEditor3.TemplateControl.DropDownControl.WeekDaysHeader.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.dateEditor3.TemplateControl.Location = new System.Drawing.Point(0, 0);
			this.dateEditor3.TemplateControl.Name = "";
			this.dateEditor3.TemplateControl.TabIndex = 0;
			this.dateEditor3.TemplateControl.TextPadding = new Xceed.Editors.Margins(2, 2, 0, 0);
			this.dateEditor3.TemplateControl.Value = new System.DateTime(2006, 8, 18, 0, 0, 0, 0);
			// 
			// textEditor4
			// 
			this.textEditor4.TemplateControl.BorderStyle = Xceed.Editors.EnhancedBorderStyle.None;
			this.textEditor4.TemplateControl.Controls.Add(this.textEditor4.TemplateControl.TextBoxArea);
			this.textEditor4.TemplateControl.DropDownButton = null;
			this.textEditor4.TemplateControl.Location = new System.Drawing.Point(0, 0);
			this.textEditor4.TemplateControl.Name = "";
			this.textEditor4.TemplateControl.TabIndex = 0;
			this.textEditor4.TemplateControl.TextPadding = new Xceed.Editors.Margins(2, 2, 0, 0);
			// 
			// textEditor5
			// 
			this.textEditor5.TemplateControl.BorderStyle = Xceed.Editors.EnhancedBorderStyle.None;
			this.textEditor5.TemplateControl.Controls.Add(this.textEditor5.TemplateControl.TextBoxArea);
			this.textEditor5.TemplateControl.DropDownButton = null;
			this.textEditor5.TemplateControl.Location = new System.Drawing.Point(0, 0);
			this.textEditor5.TemplateControl.Name = "";
			this.textEditor5.TemplateControl.TabIndex = 0;
			this.textEditor5.TemplateControl.TextPadding = new Xceed.Editors.Margins(2, 2, 0, 0);
			// 
			// numericEditor4
			// 
			this.numericEditor4.TemplateControl.AllowDropDown = false;
			this.numericEditor4.TemplateControl.BorderStyle = Xceed.Editors.EnhancedBorderStyle.None;
			this.numericEditor4.TemplateControl.Controls.Add(this.numericEditor4.TemplateControl.TextBoxArea);
			this.numericEditor4.TemplateControl.DropDownControl.CausesValidation = false;
			this.numericEditor4.TemplateControl.DropDownControl.Size = new System.Drawing.Size(135, 110);
			this.numericEditor4.TemplateControl.DropDownControl.TabIndex = 0;
			this.numericEditor4.TemplateControl.Location = new System.Drawing.Point(0, 0);
			this.numericEditor4.TemplateControl.Name = "";
			this.numericEditor4.TemplateControl.TabIndex = 0;
			this.numericEditor4.TemplateControl.TextPadding = new Xceed.Editors.Margins(2, 2, 0, 0);
			// 
			// dateEditor4
			// 
			this.dateEditor4.TemplateControl.BorderStyle = Xceed.Editors.EnhancedBorderStyle.None;
			this.dateEditor4.TemplateControl.Controls.Add(this.dateEditor4.TemplateControl.TextBoxArea);
			this.dateEditor4.TemplateControl.DropDownControl.Controls.Add(this.dateEditor4.TemplateControl.DropDownControl.MonthHeader.PreviousButton);
			this.dateEditor4.TemplateControl.DropDownControl.Controls.Add(this.dateEditor4.TemplateControl.DropDownControl.MonthHeader.NextButton);
			this.dateEditor4.TemplateControl.DropDownControl.Controls.Add(this.dateEditor4.TemplateControl.DropDownControl.MonthHeader.TitleButton);
			this.dateEditor4.TemplateControl.DropDownControl.CurrentDate = new System.DateTime(2006, 8, 18, 0, 0, 0, 0);
			this.dateEditor4.TemplateControl.DropDownControl.Margins = new Xceed.Editors.Margins(1, 1, 1, 17);
			this.dateEditor4.TemplateControl.DropDownControl.MonthHeader.Height = 17;
			this.dateEditor4.TemplateControl.DropDownControl.SelectedDate = new System.DateTime(2006, 8, 18, 0, 0, 0, 0);
			this.dateEditor4.TemplateControl.DropDownControl.TabIndex = 0;
			this.dateEditor4.TemplateControl.DropDownControl.WeekDaysHeader.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.dateEditor4.TemplateControl.Location = new System.Drawing.Point(0, 0);
			this.dateEditor4.TemplateControl.Name = "";
			this.dateEditor4.TemplateControl.TabIndex = 0;
			this.dateEditor4.TemplateControl.TextPadding = new Xceed.Editors.Margins(2, 2, 0, 0);
			this.dateEditor4.TemplateControl.Value = new System.DateTime(2006, 8, 18, 0, 0, 0, 0);
			// 
			// numericEditor5
			// 
			this.numericEditor5.TemplateControl.AllowDropDown = false;
			this.numericEditor5.TemplateControl.BorderStyle = Xceed.Editors.EnhancedBorderStyle.None;
			this.numericEditor5.TemplateControl.Controls.Add(this.numericEditor5.TemplateControl.TextBoxArea);
			this.numericEditor5.TemplateControl.DropDownControl.CausesValidation = false;
			this.numericEditor5.TemplateControl.DropDownControl.Size = new System.Drawing.Size(135, 110);
			this.numericEditor5.TemplateControl.DropDownControl.TabIndex = 0;
			this.numericEditor5.TemplateControl.Location = new System.Drawing.Point(0, 0);
			this.numericEditor5.TemplateControl.Name = "";
			this.numericEditor5.TemplateControl.TabIndex = 0;
			this.numericEditor5.TemplateControl.TextPadding = new Xceed.Editors.Margins(2, 2, 0, 0);
			// 
			// numericEditor6
			// 
			this.numericEditor6.TemplateControl.AllowDropDown = false;
			this.numericEditor6.TemplateControl.BorderStyle = Xceed.Editors.EnhancedBorderStyle.None;
			this.numericEditor6.TemplateControl.Controls.Add(this.numericEditor6.TemplateControl.TextBoxArea);
			this.numericEditor6.TemplateControl.DropDownControl.CausesValidation = false;
			this.numericEditor6.TemplateControl.DropDownControl.Size = new System.Drawing.Size(135, 110);
			this.numericEditor6.TemplateControl.DropDownControl.TabIndex = 0;
			this.numericEditor6.TemplateControl.Location = new System.Drawing.Point(0, 0);
			this.numericEditor6.TemplateControl.Name = "";
			this.numericEditor6.TemplateControl.TabIndex = 0;
			this.numericEditor6.TemplateControl.TextPadding = new Xceed.Editors.Margins(2, 2, 0, 0);
			// 
			// textEditor6
			// 
			this.textEditor6.TemplateControl.BorderStyle = Xceed.Editors.EnhancedBorderStyle.None;
			this.textEditor6.TemplateControl.Controls.Add(this.textEditor6.TemplateControl.TextBoxArea);
			this.textEditor6.TemplateControl.DropDownButton = null;
			this.textEditor6.TemplateControl.Location = new System.Drawing.Point(0, 0);
			this.textEditor6.TemplateControl.Name = "";
			this.textEditor6.TemplateControl.TabIndex = 0;
			this.textEditor6.TemplateControl.TextPadding = new Xceed.Editors.Margins(2, 2, 0, 0);
			// 
			// menuItem1
			// 
			this.menuItem1.Name = "menuItem1";
			this.menuItem1.Text = "menuItem1";
			// 
			// menuItem3
			// 
			this.menuItem3.Name = "menuItem3";
			this.menuItem3.Text = "menuItem3";
			// 
			// ucDefTaskpad
			// 
			this.BackColor = System.Drawing.SystemColors.Window;
			this.Controls.Add(this.winPanel11);
			this.Controls.Add(this.winPanel102);
			this.Controls.Add(this.panelTopLine2);
			this.Controls.Add(this.panel3);
			this.Controls.Add(this.panelLeft2);
			this.Controls.Add(this.panelBottom);
			this.Controls.Add(this.panelTop);
			this.Controls.Add(this.smartToolBar1);
			this.Controls.Add(this.contextMenuBar);
			this.Controls.Add(this.contextMenuBarItems);
			this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Name = "ucDefTaskpad";
			this.Size = new System.Drawing.Size(568, 468);
			this.panelTop.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.picCaption)).EndInit();
			this.panelTopLine2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.smartToolBar1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.contextMenuBar)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridItems)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.contextMenuBarItems)).EndInit();
			this.winPanel1.ResumeLayout(false);
			this.panelGreylistMain2.ResumeLayout(false);
			this.panelActions.ResumeLayout(false);
			this.panel4.ResumeLayout(false);
			this.winPanel102.ResumeLayout(false);
			this.winPanel102.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			this.winPanel11.ResumeLayout(false);
			this.winPanel11.PerformLayout();
			this.winPanel2.ResumeLayout(false);
			this.winPanel13.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.comboFilter.DropDownControl)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.comboFilter)).EndInit();
			this.comboFilter.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dateEditor1.TemplateControl)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.textEditor1.TemplateControl)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.textEditor2.TemplateControl)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericEditor1.TemplateControl)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dateEditor2.TemplateControl)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericEditor2.TemplateControl)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericEditor3.TemplateControl)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.textEditor3.TemplateControl)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dateEditor3.TemplateControl)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.textEditor4.TemplateControl)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.textEditor5.TemplateControl)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericEditor4.TemplateControl)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dateEditor4.TemplateControl)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericEditor5.TemplateControl)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericEditor6.TemplateControl)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.textEditor6.TemplateControl)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		#region ucBaseTaskpad
		/// <summary>
		/// Leaving the pad does nothing here; the checkbox state is written as soon as it changes.
		/// </summary>
		public override void Leaving()
		{
		}
		#endregion

		#region Security
		/// <summary>
		/// Applies the current permissions. Only owners see the properties tool, and only users
		/// with Edit can toggle grey listing or open its properties. The grid is emptied and the
		/// filter reset to index 0 (all), so rows appear again only after Show or Refresh.
		/// </summary>
		public override void UpdateSecurity()
		{
			frmException frme;

			try 
			{
				// Tool
				toolFolderProperties.Visible = Permissions.Owner;

				gridItems.DataRows.Clear();

				// Controls
				btnActions.Enabled = Permissions.Edit;
				linkActions.Enabled = Permissions.Edit;
				// Disabling the checkbox also stops chkEnable_CheckedChanged from saving and keeps
				// panelGreylistMain2 disabled.
				chkEnableGreylist.Enabled = Permissions.Edit;
				comboFilter.SelectedIndex = 0;
			}
			catch(Exception ex)
			{ 
				frme = new frmException(ex);
				frme.ShowDialog(); 
			}
		}
		#endregion

		#region Toolbar
		/// <summary>
		/// Appends this pad's hidden toolbar items to the host toolbar; the items already in that
		/// toolbar stay in place.
		/// </summary>
		public override void UpdateToolbar(Xceed.SmartUI.Controls.ToolBar.SmartToolBar toolbar)
		{
			frmException frme;

			try
			{
				for(int i=0; i<smartToolBar1.Items.Count; i++)
				{
					toolbar.Items.Add(smartToolBar1.Items[i]);
				}
			}
			catch(Exception ex)
			{
				frme = new frmException(ex);
				frme.ShowDialog();
			}
		}
		#endregion

		#region Contextmenu
		/// <summary>
		/// Unlike UpdateToolbar, this clears the host menu first, so afterwards it holds only the
		/// items of contextMenuParent, which is the component-properties item.
		/// </summary>
		public override void UpdateContextMenu(Xceed.SmartUI.Controls.MenuBar.PopupMenuItem contextMenu)
		{
			frmException frme;

			try
			{
				contextMenu.Items.Clear();
				for(int i=0; i<contextMenuParent.Items.Count; i++)
				{
					contextMenu.Items.Add(contextMenuParent.Items[i]);
				}
			}
			catch(Exception ex)
			{
				frme = new frmException(ex);
				frme.ShowDialog();
			}
		}

		/// <summary>
		/// Sets the item's visibility from the current Permissions.Owner value each time the menu
		/// opens.
		/// </summary>
		public override void PoppingContextMenu()
		{
			frmException frme;

			try
			{
				// Folder menu
				contextMenuComponentProperties.Visible = Permissions.Owner;
			}
			catch(Exception ex)
			{
				frme = new frmException(ex);
				frme.ShowDialog();
			}
		}
		#endregion

		#region Informatie
		/// <summary>
		/// Reads the PPE_GREYLIST setting, shows its Enable flag in the checkbox and then clears
		/// the status bar.
		/// </summary>
		public override void UpdateInformation()
		{
			frmException frme;

			try 
			{ 
				// Loading stays true while the checkbox is set from the stored setting, so
				// chkEnable_CheckedChanged updates the panel state without saving it again. If an
				// exception is thrown, Loading is reset in the catch block.
				Loading = true;

				// Load all settings
				using (TableSettings tableSettings = new TableSettings(Installation, Installation.AlbeNixComputer.Pipes.Configuration))
				{
					ISetting setting = tableSettings.GetSettingByName("PPE_GREYLIST");
					if (setting == null)
					{
						// A missing setting is created and stored with grey listing disabled.
						// After this pad has loaded once, btnActions_Click and
						// chkEnable_CheckedChanged, which throw when the setting is absent,
						// therefore find it.
						setting = tableSettings.UpdateSetting(Installation.User, SettingTypeEnum.Setting, "PPE_GREYLIST", SettingVersionEnum.v1, new Greylist(new Computer(Installation.Computer), false, null));
					}

					// Setting Checked can raise chkEnable_CheckedChanged, which updates
					// panelGreylistMain2 but skips saving because Loading is set.
					chkEnableGreylist.Checked = (setting.Data as IGreylist).Enable;
				}

				// Status bar
				UpdateStatusbar("", "", 0);

				Loading = false;
			}
			catch(Exception ex)
			{ 
				Loading = false;
				frme = new frmException(ex);
				frme.ShowDialog(); 
			}
		}
		#endregion

		/// <summary>
		/// The link and the icon button open the same properties dialog.
		/// </summary>
		private void linkActions_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			btnActions_Click(sender, new System.EventArgs());
		}

		/// <summary>
		/// Opens the ACTION property pages for the stored PPE_GREYLIST setting when the user has
		/// edit permission. Loading blocks re-entry while the modal dialog is open.
		/// </summary>
		private void btnActions_Click(object sender, System.EventArgs e)
		{
			frmException frme;

			try 
			{ 
				// A second click while the dialog or another load is active is ignored.
				if (Loading)
				{
					return;
				}
				Loading = true;

				// Without edit permission the click does nothing apart from setting and clearing
				// Loading.
				if (Permissions.Edit)
				{
					// Load all settings
					using (TableSettings tableSettings = new TableSettings(Installation, Installation.AlbeNixComputer.Pipes.Configuration))
					{
						ISetting setting = tableSettings.GetSettingByName("PPE_GREYLIST");
						if (setting == null)
						{
							throw new Exception("Greylist settings not found");
						}

						// When ItemProperties returns true, UpdateInformation reloads the checkbox
						// from storage; UpdateInformation clears Loading itself before the reset
						// that follows.
						if(Folder.ItemProperties(FindForm(), Folder.Component.GetPropertyPages("ACTION"), setting, ResourceUtils.GetString("PP4_GREYLIST_PROPETIES_CAPTION"), ResourceUtils.GetString("PP4_GREYLIST_PROPETIES_TITLE"), ResourceUtils.GetString("PP4_GREYLIST_PROPETIES_TITLEDESC"), "", "", false))
						{
							UpdateInformation();
						}
					}

					// Brings the hosting form back to the front after the modal dialog closes.
					FindForm().BringToFront();
				}

				Loading = false;
			}
			catch(Exception ex)
			{ 
				frme = new frmException(ex);
				frme.ShowDialog(); 
			}
		}

		#region Events
		/// <summary>
		/// Handles keys from the grid or from any data cell. Ctrl+A selects every row, and the
		/// context-menu key opens the row menu.
		/// </summary>
		private void gridItems_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			frmException frme;

			try
			{
				// Check for CTRL+A
				if (e.KeyCode == Keys.A && e.Modifiers == Keys.Control)
				{
					// BeginInit and EndInit wrap the loop so the grid can defer updating until all
					// rows are selected.
					gridItems.BeginInit();
					foreach(Xceed.Grid.DataRow dataRow in gridItems.DataRows)
					{
						// Only unselected rows are added, so the existing selection is extended.
						if (!dataRow.IsSelected)
						{
							gridItems.SelectedRows.Add(dataRow);
						}
					}
					gridItems.EndInit();
					return;
				}
				// Check for context menu key
				else if(e.KeyCode == Keys.Apps)
				{
					// gridItems.Left and Top are the grid's position inside its parent;
					// ShowItemContextMenu then treats this point as grid or cell coordinates,
					// depending on the sender.
					ShowItemContextMenu(sender, new Point(gridItems.Left, gridItems.Top));
					return;
				}
			}
			catch(Exception ex)
			{
				frme = new frmException(ex);
				frme.ShowDialog();
			}
		}

		/// <summary>
		/// Only right-button releases open the menu. e.X and e.Y are relative to the sender, which
		/// is the grid or a data cell, and ShowItemContextMenu converts them to match.
		/// </summary>
		private void gridItems_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			frmException frme;

			try
			{
				// Is this a right mouse button click?
				if (e.Button != MouseButtons.Right)
				{  
					return;
				}

				ShowItemContextMenu(sender, new Point(e.X, e.Y));
			}
			catch(Exception ex)
			{
				frme = new frmException(ex);
				frme.ShowDialog();
			}
		}
		#endregion

		/// <summary>
		/// Enables the properties area only when the checkbox is enabled and checked and the user
		/// may edit. It writes the new Enable value back to PPE_GREYLIST unless the change came
		/// from loading.
		/// </summary>
		private void chkEnable_CheckedChanged(object sender, System.EventArgs e)
		{
			// Enable / disable the rest of the form
			panelGreylistMain2.Enabled = chkEnableGreylist.Enabled && chkEnableGreylist.Checked && Permissions.Edit;

			// Save enabled state
			if (chkEnableGreylist.Enabled && !Loading) 
			{
				using (TableSettings tableSettings = new TableSettings(Installation, Installation.AlbeNixComputer.Pipes.Configuration))
				{
					ISetting setting = tableSettings.GetSettingByName("PPE_GREYLIST");
					if (setting == null)
					{
						throw new Exception("Greylist settings not found");
					}

					(setting.Data as IGreylist).Enable = chkEnableGreylist.Checked;
					// The setting is written back with its own type, name and version, so of the
					// loaded greylist data only the Enable flag changes.
					setting = tableSettings.UpdateSetting(Installation.User, setting.Type, setting.Name, setting.Version, setting.Data);
				}
			}
		}

		/// <summary>
		/// The text area is read-only with a hidden caret, so a click anywhere on it toggles the
		/// drop-down list.
		/// </summary>
		private void comboFilter_TextBoxArea_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			comboFilter.DroppedDown = !comboFilter.DroppedDown;
		}

		/// <summary>
		/// Reads every triplet from the remote TripletManager and adds those that match the filter
		/// to the grid, under a cancellable progress form. Edit permission is required, and nothing
		/// runs while Loading is set.
		/// </summary>
		private void btnFind_Click(object sender, System.EventArgs e)
		{
			// Stop if loading or no edit permissions
			if (Loading || !Permissions.Edit)
			{
				return;
			}

			// With no filter chosen (index -1), an error box is shown and the grid is left as it
			// is.
			if(comboFilter.SelectedIndex == -1)
			{
				MessageBox.Show(FindForm(), ResourceUtils.GetString("PP4_GREYLIST_TASKPAD_FIND_NOOPTIONSELECTED"), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}

			try
			{
				// Get selection
				SaveAndClearGridSelection(gridItems);

				// Work
				Loading = true;

				// The finally block restores the selection, shows the grid's row count in the
				// status bar and clears Loading, whether the read succeeds, fails or is cancelled.
				try
				{
					// A failure while connecting or while reading triplets is reported as a
					// connection error that names the computer; rows added before the failure stay
					// in the grid.
					try
					{
						TripletManager tripletManager = (TripletManager)RemoteUtils.Connect(Installation.Computer, typeof(TripletManager), QuariTo.AlbeNix.Email.Common.Settings.Settings.Default.UseNetSecurity);
						// Reset is called before the first MoveNext, so enumeration starts at the
						// first triplet.
						IEnumerator enumerator = tripletManager.GetEnumerator();
						enumerator.Reset();
						using (ProgressForm pfrm = new ProgressForm(FindForm(), ResourceUtils.GetString("PROGRESSFORM_DEFAULT_LOADING"), true))
						{
							// Filters by index: 0 keeps every triplet, 1 only those with
							// AcceptCount 0, and 2 only those with AcceptCount above 0. For
							// example, a triplet blocked three times and accepted once appears
							// under 0 and 2 but not under 1.
							while(enumerator.MoveNext())
							{
								// Get triplet
								Triplet triplet = (Triplet)enumerator.Current;

								// Should this row be shown?
								if(comboFilter.SelectedIndex == 0							// All
								   || (comboFilter.SelectedIndex == 1 && triplet.AcceptCount == 0)
								   || (comboFilter.SelectedIndex == 2 && triplet.AcceptCount > 0))
								{
									// Show Row
									Xceed.Grid.DataRow dataRow = gridItems.DataRows.AddNew();

									// Picks image 1 for accepted triplets and 0 for the others;
									// the TripletHash is kept in the row Tag.
									dataRow.Cells["IMAGE"].Value = (triplet.AcceptCount > 0 ? 1 : 0);
									dataRow.Cells["BLOCK_DATE"].Value = triplet.BlockUntil;
									dataRow.Cells["ACCEPT_DATE"].Value = triplet.AcceptUntil;
									dataRow.Cells["SENDER_IP"].Value = triplet.SenderIP;
									dataRow.Cells["SENDER"].Value = triplet.SenderEmail;
									dataRow.Cells["RECIPIENT"].Value = triplet.ReceipientEmail;
									// The counts are cast to int to match the int type of the
									// BLOCK_COUNT and ACCEPT_COUNT columns.
									dataRow.Cells["BLOCK_COUNT"].Value = (int)triplet.BlockCount;
									dataRow.Cells["ACCEPT_COUNT"].Value = (int)triplet.AcceptCount;

									((GridElement)dataRow).Tag = triplet.TripletHash;

									((GridElement)dataRow).Visible = false;

									// EndEdit commits the new row to the grid.
									dataRow.EndEdit();
								}

								// Status
								pfrm.UpdateMessage(ResourceUtils.GetString("PP4_GREYLIST_TASKPAD_PROGRESS_READINGCONNECTIONS", gridItems.DataRows.Count.ToString()));

								// Cancel?
								if (pfrm.Cancel || LeftControl)
								{
									// The loop stops when the user presses Cancel on the progress
									// form or when LeftControl is set, and the rows read so far
									// are kept. The progress message counts grid rows, not
									// triplets read.
									break;
								}
							}
						}
					}
					catch(Exception ex) 
					{
						MessageBox.Show(FindForm(), ResourceUtils.GetString("REMOTING_ERR_FAILEDTOCONNECT", Installation.Computer.Name, ex.Message), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error); 
					}
				}
				finally
				{
					// Restore selection
					RestoreGridSelection(gridItems);

					// Status
					UpdateStatusbar("", ResourceUtils.GetString("ALLFORMS_TASKLIST_LBLITEMCOUNT", gridItems.DataRows.Count.ToString()), 0);

					// Done
					Loading = false;
				}
			}
			catch(Exception ex)
			{
				// Reached only for exceptions outside the inner catch, such as those from the
				// selection helpers or the finally block.
				frmException frme = new frmException(ex);
				frme.ShowDialog();
			}
		}

		#region Context menu
		//
		// Whitelist
		//
		private void contextMenuItemWhitelistEmail_Click(object sender, Xceed.SmartUI.SmartItemClickEventArgs e)
		{
			// Whitelists the sender address of each selected row. Loading blocks re-entry and is
			// cleared at the end even after an error, because the catch block does not return.
			if (Loading)
			{
				return;
			}
			Loading = true;

			// Actions
			try
			{
				// Init
				try
				{
					if (mfis == null)
					{
						// All six filter handlers share this connection. If it fails, the error is
						// shown, Loading is cleared and nothing is added.
						mfis = (IMonitoringFolderItems)RemoteUtils.Connect(Installation.Computer, typeof(Monitoring.Folders.MonitoringFolderItems), QuariTo.AlbeNix.Email.Common.Settings.Settings.Default.UseNetSecurity);
					}
				}
				catch(Exception ex)
				{
					MessageBox.Show(FindForm(), ResourceUtils.GetString("REMOTING_ERR_FAILEDTOCONNECT", Installation.Computer.Name, ex.Message), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
					Loading = false;
					return;
				}

				// The list gets one entry for every address processed: either the reason it was
				// skipped or the result returned by AddToFilter.
				List<KeyValuePair<string, FilterAddSkippedEnum>> skipped = new List<KeyValuePair<string,FilterAddSkippedEnum>>();

				using (ProgressForm pfrm = new ProgressForm(FindForm(), ResourceUtils.GetString("PROGRESSFORM_DEFAULT_ADDINGADDRESSTOFILTER"), false))
				{
					// Reads the SENDER text of the selected rows; values without an @ are ignored
					// and produce no entry.
					foreach(string address in XceedUtils.GetAllRowsColumnString(gridItems.SelectedRows, "SENDER", false))
					{
						if (address.Contains("@"))
						{
							// In the add call, administrators pass null as the user and other
							// users pass themselves.
							EmailAddress emailAddress = new EmailAddress(address);

							// Check if we whitelist this
							if (((IWebManagerFilterOperations)mfis).ExistsInWhitelistExclude(Installation.Id, emailAddress))
							{
								// Addresses on the whitelist exclusion list are not whitelisted;
								// they are reported as ExistsInWhitelistExcludes.
								skipped.Add(new KeyValuePair<string, FilterAddSkippedEnum>(emailAddress.Address, FilterAddSkippedEnum.ExistsInWhitelistExcludes));
							}
							else
							{
								// Add
								skipped.Add(new KeyValuePair<string, FilterAddSkippedEnum>(emailAddress.Address, ((IWebManagerFilterOperations)mfis).AddToFilter(Installation.Id, PredefinedFilterTypeEnum.Whitelist, emailAddress, (Installation.User.IsAdministrator ? null : Installation.User))));
							}
						}
					}
				}

				// Check
				if (skipped.Count > 0)
				{
					// Show result
					using (frmAddToFilterResult frm = new frmAddToFilterResult(skipped))
					{
						// The result dialog lists every processed address, so it appears whenever
						// at least one selected sender contained an @.
						frm.ShowDialog(FindForm());
					}
				}
			}
			catch(Exception ex)
			{
				frmException frme = new frmException(ex);
				frme.ShowDialog(); 
			}

			Loading = false;
		}

		/// <summary>
		/// Works like the email whitelist handler, but adds the sender's domain instead of the full
		/// address.
		/// </summary>
		private void contextMenuItemWhitelistDomain_Click(object sender, Xceed.SmartUI.SmartItemClickEventArgs e)
		{
			if (Loading)
			{
				return;
			}
			Loading = true;

			// Actions
			try
			{
				// Init
				try
				{
					if (mfis == null)
					{
						mfis = (IMonitoringFolderItems)RemoteUtils.Connect(Installation.Computer, typeof(Monitoring.Folders.MonitoringFolderItems), QuariTo.AlbeNix.Email.Common.Settings.Settings.Default.UseNetSecurity);
					}
				}
				catch(Exception ex)
				{
					MessageBox.Show(FindForm(), ResourceUtils.GetString("REMOTING_ERR_FAILEDTOCONNECT", Installation.Computer.Name, ex.Message), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
					Loading = false;
					return;
				}

				List<KeyValuePair<string, FilterAddSkippedEnum>> skipped = new List<KeyValuePair<string,FilterAddSkippedEnum>>();

				using (ProgressForm pfrm = new ProgressForm(FindForm(), ResourceUtils.GetString("PROGRESSFORM_DEFAULT_ADDINGADDRESSTOFILTER"), false))
				{
					foreach(string address in XceedUtils.GetAllRowsColumnString(gridItems.SelectedRows, "SENDER", false))
					{
						if (address.Contains("@"))
						{
							// The EmailDomain of the sender is wrapped in a new EmailAddress.
							// Several selected senders from one domain each lead to their own
							// check and add call, and each gets its own entry.
							EmailAddress emailAddress = new EmailAddress(new EmailAddress(address).EmailDomain);

							// Check if we whitelist this
							if (((IWebManagerFilterOperations)mfis).ExistsInWhitelistExclude(Installation.Id, emailAddress))
							{
								skipped.Add(new KeyValuePair<string, FilterAddSkippedEnum>(emailAddress.Address, FilterAddSkippedEnum.ExistsInWhitelistExcludes));
							}
							else
							{
								// Add
								skipped.Add(new KeyValuePair<string, FilterAddSkippedEnum>(emailAddress.Address, ((IWebManagerFilterOperations)mfis).AddToFilter(Installation.Id, PredefinedFilterTypeEnum.Whitelist, emailAddress, (Installation.User.IsAdministrator ? null : Installation.User))));
							}
						}
					}
				}

				// Check
				if (skipped.Count > 0)
				{
					// Show result
					using (frmAddToFilterResult frm = new frmAddToFilterResult(skipped))
					{
						frm.ShowDialog(FindForm());
					}
				}
			}
			catch(Exception ex)
			{
				frmException frme = new frmException(ex);
				frme.ShowDialog(); 
			}

			Loading = false;
		}

		/// <summary>
		/// Works like the other whitelist handlers, but is keyed on the SENDER_IP column and has no
		/// exclusion check.
		/// </summary>
		private void contextMenuItemWhitelistIP_Click(object sender, Xceed.SmartUI.SmartItemClickEventArgs e)
		{
			if (Loading)
			{
				return;
			}
			Loading = true;

			// Actions
			try
			{
				// Init
				try
				{
					if (mfis == null)
					{
						mfis = (IMonitoringFolderItems)RemoteUtils.Connect(Installation.Computer, typeof(Monitoring.Folders.MonitoringFolderItems), QuariTo.AlbeNix.Email.Common.Settings.Settings.Default.UseNetSecurity);
					}
				}
				catch(Exception ex)
				{
					MessageBox.Show(FindForm(), ResourceUtils.GetString("REMOTING_ERR_FAILEDTOCONNECT", Installation.Computer.Name, ex.Message), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
					Loading = false;
					return;
				}

				List<KeyValuePair<string, FilterAddSkippedEnum>> skipped = new List<KeyValuePair<string,FilterAddSkippedEnum>>();

				using (ProgressForm pfrm = new ProgressForm(FindForm(), ResourceUtils.GetString("PROGRESSFORM_DEFAULT_ADDINGADDRESSTOFILTER"), false))
				{
					foreach(string address in XceedUtils.GetAllRowsColumnString(gridItems.SelectedRows, "SENDER_IP", false))
					{
						IPAddress ipAddress;
						// Empty values and text that IPAddress.TryParse rejects are skipped
						// without an entry; for example, an empty SENDER_IP cell adds nothing.
						if (!String.IsNullOrEmpty(address) && IPAddress.TryParse(address, out ipAddress))
						{
							// Addresses that IpUtils.IsInternal reports as internal are recorded
							// as IpAddressInternal and are never sent to the filter.
							if (IpUtils.IsInternal(ipAddress))
							{
								skipped.Add(new KeyValuePair<string, FilterAddSkippedEnum>(ipAddress.ToString(), FilterAddSkippedEnum.IpAddressInternal));
							}
							else
							{
								// Add
								skipped.Add(new KeyValuePair<string, FilterAddSkippedEnum>(ipAddress.ToString(), ((IWebManagerFilterOperations)mfis).AddToFilter(Installation.Id, IpRangeTypeEnum.Whitelist, ipAddress)));
							}
						}
					}
				}

				// Check
				if (skipped.Count > 0)
				{
					// Show result
					using (frmAddToFilterResult frm = new frmAddToFilterResult(skipped))
					{
						frm.ShowDialog(FindForm());
					}
				}
			}
			catch(Exception ex)
			{
				frmException frme = new frmException(ex);
				frme.ShowDialog(); 
			}

			Loading = false;
		}

		//
		// Blacklist
		//
		private void contextMenuItemBlacklistEmail_Click(object sender, Xceed.SmartUI.SmartItemClickEventArgs e)
		{
			// Blacklists the sender address of each selected row, with the same guard, connection
			// and result handling as the whitelist handlers.
			if (Loading)
			{
				return;
			}
			Loading = true;

			// Actions
			try
			{
				// Init
				try
				{
					if (mfis == null)
					{
						mfis = (IMonitoringFolderItems)RemoteUtils.Connect(Installation.Computer, typeof(Monitoring.Folders.MonitoringFolderItems), QuariTo.AlbeNix.Email.Common.Settings.Settings.Default.UseNetSecurity);
					}
				}
				catch(Exception ex)
				{
					MessageBox.Show(FindForm(), ResourceUtils.GetString("REMOTING_ERR_FAILEDTOCONNECT", Installation.Computer.Name, ex.Message), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
					Loading = false;
					return;
				}

				List<KeyValuePair<string, FilterAddSkippedEnum>> skipped = new List<KeyValuePair<string,FilterAddSkippedEnum>>();

				using (ProgressForm pfrm = new ProgressForm(FindForm(), ResourceUtils.GetString("PROGRESSFORM_DEFAULT_ADDINGADDRESSTOFILTER"), false))
				{
					foreach(string address in XceedUtils.GetAllRowsColumnString(gridItems.SelectedRows, "SENDER", false))
					{
						if (address.Contains("@"))
						{
							EmailAddress emailAddress = new EmailAddress(address);

							// Check if it is whitelisted
							if (((IWebManagerFilterOperations)mfis).ExistsInFilter(Installation.Id, PredefinedFilterTypeEnum.Whitelist, emailAddress, (Installation.User.IsAdministrator ? null : Installation.User)))
							{
								// An address already on the whitelist is reported as Exists and is
								// not added to the blacklist.
								skipped.Add(new KeyValuePair<string, FilterAddSkippedEnum>(emailAddress.Address, FilterAddSkippedEnum.Exists));
							}
							else
							{
								// Add
								skipped.Add(new KeyValuePair<string, FilterAddSkippedEnum>(emailAddress.Address, ((IWebManagerFilterOperations)mfis).AddToFilter(Installation.Id, PredefinedFilterTypeEnum.Blacklist, emailAddress, (Installation.User.IsAdministrator ? null : Installation.User))));
							}
						}
					}
				}

				// Check
				if (skipped.Count > 0)
				{
					// Show result
					using (frmAddToFilterResult frm = new frmAddToFilterResult(skipped))
					{
						frm.ShowDialog(FindForm());
					}
				}
			}
			catch(Exception ex)
			{
				frmException frme = new frmException(ex);
				frme.ShowDialog(); 
			}

			Loading = false;
		}

		/// <summary>
		/// Blacklists the sender's domain; a domain that is already whitelisted is reported as
		/// Exists instead.
		/// </summary>
		private void contextMenuItemBlacklistDomain_Click(object sender, Xceed.SmartUI.SmartItemClickEventArgs e)
		{
			if (Loading)
			{
				return;
			}
			Loading = true;

			// Actions
			try
			{
				// Init
				try
				{
					if (mfis == null)
					{
						mfis = (IMonitoringFolderItems)RemoteUtils.Connect(Installation.Computer, typeof(Monitoring.Folders.MonitoringFolderItems), QuariTo.AlbeNix.Email.Common.Settings.Settings.Default.UseNetSecurity);
					}
				}
				catch(Exception ex)
				{
					MessageBox.Show(FindForm(), ResourceUtils.GetString("REMOTING_ERR_FAILEDTOCONNECT", Installation.Computer.Name, ex.Message), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
					Loading = false;
					return;
				}

				List<KeyValuePair<string, FilterAddSkippedEnum>> skipped = new List<KeyValuePair<string,FilterAddSkippedEnum>>();

				using (ProgressForm pfrm = new ProgressForm(FindForm(), ResourceUtils.GetString("PROGRESSFORM_DEFAULT_ADDINGADDRESSTOFILTER"), false))
				{
					foreach(string address in XceedUtils.GetAllRowsColumnString(gridItems.SelectedRows, "SENDER", false))
					{
						if (address.Contains("@"))
						{
							EmailAddress emailAddress = new EmailAddress(new EmailAddress(address).EmailDomain);

							// Check if it is whitelisted
							if (((IWebManagerFilterOperations)mfis).ExistsInFilter(Installation.Id, PredefinedFilterTypeEnum.Whitelist, emailAddress, (Installation.User.IsAdministrator ? null : Installation.User)))
							{
								skipped.Add(new KeyValuePair<string, FilterAddSkippedEnum>(emailAddress.Address, FilterAddSkippedEnum.Exists));
							}
							else
							{
								// Add
								skipped.Add(new KeyValuePair<string, FilterAddSkippedEnum>(emailAddress.Address, ((IWebManagerFilterOperations)mfis).AddToFilter(Installation.Id, PredefinedFilterTypeEnum.Blacklist, emailAddress, (Installation.User.IsAdministrator ? null : Installation.User))));
							}
						}
					}
				}

				// Check
				if (skipped.Count > 0)
				{
					// Show result
					using (frmAddToFilterResult frm = new frmAddToFilterResult(skipped))
					{
						frm.ShowDialog(FindForm());
					}
				}
			}
			catch(Exception ex)
			{
				frmException frme = new frmException(ex);
				frme.ShowDialog(); 
			}

			Loading = false;
		}

		/// <summary>
		/// Each parsed IP goes through checks in order: internal address, already on the IP
		/// whitelist, then added to the IP blacklist. Each one yields exactly one result entry.
		/// </summary>
		private void contextMenuItemBlacklistIP_Click(object sender, Xceed.SmartUI.SmartItemClickEventArgs e)
		{
			if (Loading)
			{
				return;
			}
			Loading = true;

			// Actions
			try
			{
				// Init
				try
				{
					if (mfis == null)
					{
						mfis = (IMonitoringFolderItems)RemoteUtils.Connect(Installation.Computer, typeof(Monitoring.Folders.MonitoringFolderItems), QuariTo.AlbeNix.Email.Common.Settings.Settings.Default.UseNetSecurity);
					}
				}
				catch(Exception ex)
				{
					MessageBox.Show(FindForm(), ResourceUtils.GetString("REMOTING_ERR_FAILEDTOCONNECT", Installation.Computer.Name, ex.Message), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
					Loading = false;
					return;
				}

				List<KeyValuePair<string, FilterAddSkippedEnum>> skipped = new List<KeyValuePair<string,FilterAddSkippedEnum>>();

				using (ProgressForm pfrm = new ProgressForm(FindForm(), ResourceUtils.GetString("PROGRESSFORM_DEFAULT_ADDINGADDRESSTOFILTER"), false))
				{
					foreach(string address in XceedUtils.GetAllRowsColumnString(gridItems.SelectedRows, "SENDER_IP", false))
					{
						IPAddress ipAddress;
						if (!String.IsNullOrEmpty(address) && IPAddress.TryParse(address, out ipAddress))
						{
							if (IpUtils.IsInternal(ipAddress))
							{
								skipped.Add(new KeyValuePair<string, FilterAddSkippedEnum>(ipAddress.ToString(), FilterAddSkippedEnum.IpAddressInternal));
							}
							else if (((IWebManagerFilterOperations)mfis).ExistsInFilter(Installation.Id, IpRangeTypeEnum.Whitelist, ipAddress))
							{
								skipped.Add(new KeyValuePair<string, FilterAddSkippedEnum>(ipAddress.ToString(), FilterAddSkippedEnum.Exists));
							}
							else
							{
								// Add
								skipped.Add(new KeyValuePair<string, FilterAddSkippedEnum>(ipAddress.ToString(), ((IWebManagerFilterOperations)mfis).AddToFilter(Installation.Id, IpRangeTypeEnum.Blacklist, ipAddress)));
							}
						}
					}
				}

				// Check
				if (skipped.Count > 0)
				{
					// Show result
					using (frmAddToFilterResult frm = new frmAddToFilterResult(skipped))
					{
						frm.ShowDialog(FindForm());
					}
				}
			}
			catch(Exception ex)
			{
				frmException frme = new frmException(ex);
				frme.ShowDialog(); 
			}

			Loading = false;
		}

		//
		// Export
		//
		private void contextMenuItemExport_Click(object sender, Xceed.SmartUI.SmartItemClickEventArgs e)
		{
			// Writes the selected rows to a text file the user chooses. The file has header lines
			// starting with ';', one tab-separated line per row (block date, accept date, IP,
			// sender, recipient, blocked count, accepted count) and a closing ';End of file' line.
			frmException frme;

			if (Loading)
			{
				return;
			}
			Loading = true;

			try
			{
				// With no rows selected, no dialog is shown and Loading is simply cleared.
				if (gridItems.SelectedRows.Count > 0)
				{ 
					using (SaveFileDialog sfd = new SaveFileDialog())
					{
						sfd.CheckPathExists = true;
						// FileMode.Create below overwrites an existing file, so the dialog asks
						// before replacing one.
						sfd.OverwritePrompt = true;
	                    sfd.Title = ResourceUtils.GetString("PP4_FOLDERS_TASKLIST_EXPORT_CAPTION");
	                    sfd.Filter = ResourceUtils.GetString("PP4_FOLDERS_TASKLIST_EXPORT_FILTER");
	                    sfd.FileName = ResourceUtils.GetString("PP4_FOLDERS_TASKLIST_EXPORT_DEFFILENAME");
	                    if (sfd.ShowDialog(FindForm()) == DialogResult.OK)
	                    {
	                        // The progress form is sized to the number of selected rows and
	                        // advances once per row through StepStatus.
	                        using (ProgressForm pfrm = new ProgressForm(FindForm(), ResourceUtils.GetString("PROGRESSFORM_DEFAULT_EXPORTING"), gridItems.SelectedRows.Count, false))
	                        {
	                            using (FileStream fs = new FileStream(sfd.FileName, FileMode.Create, FileAccess.Write))
	                            {
	                                using (StreamWriter sw = new StreamWriter(fs))
	                                {
	                                    // Write header
	                                    sw.WriteLine(";[AlbeNix] grey list export");
	                                    // The count line repeats SelectedRows.Count; for example,
	                                    // three selected rows give ';Number of entries:3'.
	                                    sw.WriteLine(";Number of entries:" + gridItems.SelectedRows.Count.ToString());
	                                    sw.WriteLine(";");
	                                    sw.WriteLine(";BlockedUntil[TAB]AcceptUntil[TAB]IP[TAB]Sender[TAB]Recipient[TAB]#Blocked[TAB]#Accepted");

	                                    // Dates are cast to DateTime and written with the
	                                    // parameterless ToString, so their text follows the
	                                    // current culture; the other cells are written as their
	                                    // values.
	                                    foreach (DataRow row in gridItems.SelectedRows)
	                                    {
	                                        // Block date
	                                        sw.Write(((DateTime)row.Cells["BLOCK_DATE"].Value).ToString());
	                                        sw.Write("\t");

	                                        // Accept date
	                                        sw.Write(((DateTime)row.Cells["ACCEPT_DATE"].Value).ToString());
	                                        sw.Write("\t");

	                                        // Sender IP
	                                        sw.Write(row.Cells["SENDER_IP"].Value);
	                                        sw.Write("\t");

	                                        // Sender
	                                        sw.Write(row.Cells["SENDER"].Value);
	                                        sw.Write("\t");

	                                        // Recipient
	                                        sw.Write(row.Cells["RECIPIENT"].Value);
	                                        sw.Write("\t");

	                                        // Block count
	                                        sw.Write(row.Cells["BLOCK_COUNT"].Value);
	                                        sw.Write("\t");

	                                        // Accept count
	                                        sw.Write(row.Cells["ACCEPT_COUNT"].Value);
	                                        // Each row ends with an explicit CR LF, so a line
	                                        // reads like blockdate TAB acceptdate TAB ip TAB
	                                        // sender TAB recipient TAB 3 TAB 1.
	                                        sw.Write("\r\n");

	                                        // Status
	                                        pfrm.StepStatus();
	                                    }

	                                    // End of list
	                                    sw.WriteLine(";End of file");
	                                }
	                            }
	                        }
	                    }
					}
				}

				// Loading is reset here on success and in the catch block when the dialog or
				// file write throws.
				Loading = false;
			}
			catch(Exception ex)
			{
				Loading = false;
				frme = new frmException(ex);
				frme.ShowDialog(); 
			}
		}

		//
		// Refresh
		//
		private void contextMenuItemRefresh_Click(object sender, Xceed.SmartUI.SmartItemClickEventArgs e)
		{
			// Refresh reuses the Show handler, including its permission, filter and Loading
			// checks.
			btnFind_Click(sender, new EventArgs());
		}

		//
		// Component properties
		//
		private void contextMenuComponentProperties_Click(object sender, Xceed.SmartUI.SmartItemClickEventArgs e)
		{
			// Opens the folder properties only for owners; the same handler serves the toolbar
			// tool and the context menu item.
			frmException frme;

			try
			{
				// Properties
				if (Permissions.Owner)
				{
					Folder.FolderProperties(FindForm(), false);
				}
			}
			catch(Exception ex)
			{
				frme = new frmException(ex);
				frme.ShowDialog(); 
			}
		}
		#endregion

		/// <summary>
		/// Opens the row context menu at a point given in the sender's coordinates. For a data
		/// cell, the clicked row joins or replaces the selection. The point is then mapped into
		/// this control's client area, and the hidden menu bar is placed there to drop its menu
		/// down.
		/// </summary>
		private void ShowItemContextMenu(object sender, Point pt)
		{
			frmException frme;

			try
			{
				// Is this the correct type?
				if (sender is Xceed.Grid.DataCell)
				{  
					Xceed.Grid.DataCell cell = (Xceed.Grid.DataCell)sender;

					// Is the item used in the current selection?
					if (!gridItems.SelectedRows.Contains(cell.ParentRow))
					{ 
						// No, select it
						gridItems.SelectedRows.Clear();
						// Right-clicking outside the current selection replaces it with the
						// clicked row; right-clicking inside it keeps the multi-row selection.
						gridItems.SelectedRows.Add(cell.ParentRow);
					}
					gridItems.CurrentRow = (DataRow)(cell).ParentRow;
                    // The cell-relative point goes to screen coordinates and then to this
                    // control's coordinates, because the menu bar is parented to this control.
                    pt = ((VisualGridElement)cell).PointToScreen(pt);
					pt = this.PointToClient(pt);
				}
				else
				{
                    // For the grid itself the point is treated as grid-relative; on the keyboard
                    // path it is the grid's Left and Top.
                    pt = gridItems.PointToScreen(pt);
					pt = this.PointToClient(pt);
				}

				// Show context menu
				contextMenuItemBlacklistParent.Visible = gridItems.SelectedRows.Count > 0 && Permissions.Edit;
				// The whitelist and blacklist submenus need both a selection and edit permission,
				// and the separator shows only with them; export visibility is not changed here.
				contextMenuItemWhitelistParent.Visible = gridItems.SelectedRows.Count > 0 && Permissions.Edit;
				contextMenuItemSep1.Visible = contextMenuItemBlacklistParent.Visible || contextMenuItemWhitelistParent.Visible;
				contextMenuItemRefresh.Visible = true;

				// The bar is moved into this control and shrunk to zero size so that only the
				// popped-up menu is seen, and its parent item is hidden.
				contextMenuBarItems.Parent = this;
				contextMenuBarItems.Dock = DockStyle.None;
				contextMenuBarItems.Left = 0;
				contextMenuBarItems.Top = 0;
				contextMenuBarItems.Width = 0;
				contextMenuBarItems.Height = 0;

				// Fit
				contextMenuItemParent.FitHeightToLayout = false;
				contextMenuItemParent.FitWidthToLayout = false;
				contextMenuItemParent.Visible = false;

				// Open
				contextMenuBarItems.Left = pt.X;
				contextMenuBarItems.Top = pt.Y;
				// Drops down the contents of contextMenuItemParent at the bar's new position.
				contextMenuItemParent.OpenDropDown();
			}
			catch(Exception ex)
			{
				frme = new frmException(ex);
				frme.ShowDialog();
			}
		}
	}
}
