/*
 * A modal dialog that lists accounts in a grid and lets the user pick one or several of them. The
 * caller fills the grid with one of three fill methods: local WMI accounts, Active Directory
 * users, or admin users read from an installation table. Then it shows the dialog and reads
 * SelectedUsers after OK. Exclude lists drop entries the caller already has. Rows from the admin
 * table carry their IAdminUser in Tag, while the other rows carry only a name string, so the type
 * of each selected item depends on which fill method ran.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.DirectoryServices;
using System.Drawing;
using System.Management;
using System.Reflection;
using System.Windows.Forms;

using QuariTo.ActiveDirectory;
using QuariTo.Data.Common;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Resources;
using Xceed.Grid;
using Xceed.Grid.Editors;
using Xceed.Grid.Viewers;
using Xceed.Utils.Collections;

namespace QuariTo.AlbeNix.Email.Admin.Common
{
	public class frmSelectAdminUser : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ImageList imagelistUsers;
		private System.Windows.Forms.Panel panelCaption;
		private System.Windows.Forms.Panel panelCaption_Sep1;
		private System.Windows.Forms.Panel panelCaption_Sep2;
		private System.Windows.Forms.Panel panelClient;
		private System.Windows.Forms.Panel panelSep1;
		private System.Windows.Forms.PictureBox picCaption;
		private Xceed.Grid.GridControl gridItems;
		private Xceed.Grid.Editors.NumericEditor numericEditor1;
		private Xceed.Grid.ColumnManagerRow columnManagerRow1;
		private Xceed.Grid.DataRow dataRowTemplate1;
		private Xceed.Grid.Column colImage;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column1;
		private Xceed.Grid.DataCell celldataRowTemplate1column1;
		private Xceed.Grid.Column colUser;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column11;
		private Xceed.Grid.DataCell celldataRowTemplate1column11;
		private Xceed.Editors.WinPanel panelButtons;
		private Xceed.Editors.WinButton btnOK;
		private System.Windows.Forms.Panel panelButtonsSep1;
		private Xceed.Editors.WinButton btnCancel;
		private Xceed.Editors.WinButton btnHelp;
		private Xceed.Editors.WinPanel panelButtonsTop1;
		private System.Windows.Forms.Panel panelButtonsTop2;
		private Xceed.Editors.WinPanel winPanel1;
		private Xceed.Grid.Viewers.NumericViewer numericViewer1;
		private Xceed.Grid.Editors.TextEditor textEditor1;
		private System.Windows.Forms.Label lblTitleDesc;
		private System.Windows.Forms.Label lblTitle;

		#region Search

		private XceedGridSearch _gridSearch;

		#endregion

		/// <summary>
		/// Stays null until OK is accepted with at least one selected row; each confirmation
		/// replaces it with a new list.
		/// </summary>
		private List<object> _selectedUsers;

		public frmSelectAdminUser(Boolean MultiSelect)
		{
			try
			{
				//
				// Required for Windows Form Designer support
				//
				InitializeComponent();
				//
				Resources.FontUtils.UpdateFont(this);
				// Restores the size saved by an earlier instance; Dispose writes it back.
				LayoutUtils.LoadControlSize(Assembly.GetExecutingAssembly(), this);
				//
				this.Text = ResourceUtils.GetString("FRM_ADDUSER_CAPTION");
				lblTitle.Text = ResourceUtils.GetString("FRM_ADDUSER_TITLE");
				lblTitleDesc.Text = ResourceUtils.GetString("FRM_ADDUSER_TITLEDESC");
				// The IMAGE cell holds an index into imagelistUsers: 0 for ordinary accounts, 1
				// for administrators as set by FillListAdminUser.
				colImage.CellViewer = new XceedImageViewer(imagelistUsers);
				colUser.Title = ResourceUtils.GetString("FRM_ADDUSER_COLNAME");
				btnOK.Text = ResourceUtils.GetString("BTN_OK");
				btnCancel.Text = ResourceUtils.GetString("BTN_CANCEL");
				btnHelp.Text = ResourceUtils.GetString("BTN_HELP");

				// MultiExtended lets Shift and Ctrl extend the selection; One limits it to a
				// single row, so SelectedUsers then holds at most one item.
				if (MultiSelect)
				{
					gridItems.SelectionMode = SelectionMode.MultiExtended;
				}
				else
				{
					gridItems.SelectionMode = SelectionMode.One;
				}
			}
			catch (Exception ex)
			{
				frmException f = new frmException(ex);
				f.ShowDialog();
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			try
			{
				if (disposing)
				{
					// Size is saved before components are disposed, while the form still holds its
					// final bounds.
					LayoutUtils.SaveControlSize(Assembly.GetExecutingAssembly(), this);

					if (components != null)
					{
						components.Dispose();
					}
				}
				base.Dispose(disposing);
			}
			catch (Exception ex)
			{
				frmException f = new frmException(ex);
				f.ShowDialog();
			}
		}

		public List<object> SelectedUsers
		{
			get { return _selectedUsers; }
		}

		/// <summary>
		/// Lists accounts from the local WMI Win32_Account class, keeping only those with SIDType
		/// 1, a Status of "ok" in any letter case, and no match in excludelist. The progress form's
		/// Cancel flag is checked after every account, so cancelling keeps the rows added so far.
		/// </summary>
		public void FillListWMI(ArrayList excludelist, ProgressForm pf)
		{
			try
			{
				gridItems.BeginInit();
				gridItems.DataRows.Clear();

				String wmiquery = "SELECT SIDType,Domain,Status,Name FROM Win32_Account";
				ManagementObjectSearcher searcher = new ManagementObjectSearcher(wmiquery);
				ManagementObjectCollection queryCollection = searcher.Get();
				foreach (ManagementObject account in queryCollection)
				{
					var status = (string)account.GetPropertyValue("Status");
					// Domain "PC1" and Name "jsmith" give "PC1\jsmith", and this is the form
					// compared against excludelist.
					var username = ((string)account.GetPropertyValue("Domain")) + "\\" + ((string)account.GetPropertyValue("Name"));
					var sidtype = (byte)account.GetPropertyValue("SIDType");

					// sidtype 1 is an 'User', we don't want to show system accounts in the list
					// also, we don't show accounts with another status than 'ok'
					if ((sidtype == 1) && (status.ToLower().Equals("ok") && (!ExistsInExcludeList(username, excludelist))))
					{
						DataRow row = gridItems.DataRows.AddNew();
						row.Cells["IMAGE"].Value = 0;
						row.Cells["USER"].Value = username;
						row.EndEdit();

						// The count is read after the add, so the third accepted account reports
						// "3".
						pf.UpdateDetailMessage(ResourceUtils.GetString("FRM_ADDUSER_ADDUSER_PROGRESS_FOUNDUSERS", gridItems.DataRows.Count.ToString()));
					}

					if (pf.Cancel) break;
				}

				gridItems.Scroll(ScrollDirection.Down);

				gridItems.EndInit();
			}
			catch (Exception ex)
			{
				frmException e = new frmException(ex);
				e.ShowDialog();
			}
		}

		/// <summary>
		/// Searches the whole naming context for objects that have objectClass user and any
		/// sAMAccountName, loading only that attribute. Every name is prefixed with
		/// ActiveDirectoryAccess.DomainName instead of a domain taken from the result.
		/// </summary>
		public void FillListAD(ArrayList excludelist, ProgressForm pf)
		{
			try
			{
				gridItems.BeginInit();
				gridItems.DataRows.Clear();
				using (DirectoryEntry directoryEntry = new DirectoryEntry(ActiveDirectoryAccess.GetNamingContext()))
				using (DirectorySearcher directorySearcher = new DirectorySearcher(directoryEntry, "(&(objectClass=user)(sAMAccountName=*))", new[] { "sAMAccountName" }, SearchScope.Subtree))
				{
					// A nonzero PageSize makes the searcher fetch results in pages, so more
					// results are returned than a single server-limited reply would hold.
					directorySearcher.PageSize = 1000;
					SearchResultCollection results = directorySearcher.FindAll();
					foreach (SearchResult result in results)
					{
						if (result.Properties.Contains("sAMAccountName"))
						{
							var username = string.Format("{0}\\{1}", ActiveDirectoryAccess.DomainName, result.Properties["sAMAccountName"][0]);
							if (!ExistsInExcludeList(username, excludelist))
							{
								DataRow row = gridItems.DataRows.AddNew();
								row.Cells["IMAGE"].Value = 0;
								row.Cells["USER"].Value = username;
								row.EndEdit();
								pf.UpdateDetailMessage(ResourceUtils.GetString("FRM_ADDUSER_ADDUSER_PROGRESS_FOUNDUSERS", gridItems.DataRows.Count.ToString()));
							}
						}
						if (pf.Cancel) break;
					}
				}
				gridItems.Scroll(ScrollDirection.Down);
				gridItems.EndInit();
			}
			catch (Exception ex)
			{
				frmException e = new frmException(ex);
				e.ShowDialog();
			}
		}

		/// <summary>
		/// excludelist holds IAdminPermission objects here, matched by user Id. Rows with Id 0 or
		/// below are skipped. There is no progress form and no cancel.
		/// </summary>
		public void FillListAdminUser(IAlbeNixEmailInstallation installation, List<Object> excludelist)
		{
			try
			{
				gridItems.DataRows.Clear();

				gridItems.BeginInit();
				using (TableAdminUser tableAdminUsers = new TableAdminUser(installation, installation.AlbeNixComputer.Pipes.Configuration))
				{
					foreach (IAdminUser au in tableAdminUsers.Users)
					{
						if ((au.Id > 0) && (!ExistsInExcludeList(au, excludelist)))
						{
							DataRow row = gridItems.DataRows.AddNew();
							row.Cells["IMAGE"].Value = au.IsAdministrator ? 1 : 0;
							row.Cells["USER"].Value = au.Name;
							// Keeping the IAdminUser in Tag makes btnOK_Click return the object
							// instead of the displayed name.
							row.Tag = au;
							row.EndEdit();
						}
					}
				}

				gridItems.Scroll(ScrollDirection.Down);

				gridItems.EndInit();

			}
			catch (Exception ex)
			{
				frmException e = new frmException(ex);
				e.ShowDialog();
			}
		}

		/// <summary>
		/// Compares both sides lowercased, so "PC1\Admin" matches "pc1\admin". If the scan fails,
		/// for example on a null list or a non-string entry, the failure is shown in the exception
		/// dialog and the method answers false, so the item is listed.
		/// </summary>
		private bool ExistsInExcludeList(string item, ArrayList excludelist)
		{
			try
			{
				foreach (string user in excludelist)
				{
					if (user.ToLower().Equals(item.ToLower()))
					{
						return (true);
					}
				}
			}
			catch (Exception ex)
			{
				frmException e = new frmException(ex);
				e.ShowDialog();
			}
			return (false);
		}

		/// <summary>
		/// This overload has no catch of its own. A bad entry throws to FillListAdminUser, whose
		/// catch ends the fill with the rows added so far.
		/// </summary>
		private bool ExistsInExcludeList(IAdminUser user, List<Object> permissionList)
		{
			foreach (IAdminPermission permission in permissionList)
			{
				if (permission.User.Id == user.Id)
				{
					return (true);
				}
			}

			return (false);
		}

		private void gridItems_SelectedRowsChanged(object sender, System.EventArgs e)
		{
			try
			{
				// Keeps OK disabled until at least one row is selected.
				btnOK.Enabled = (gridItems.SelectedRows.Count > 0);
			}
			catch (Exception ex)
			{
				frmException f = new frmException(ex);
				f.ShowDialog();
			}
		}

		/// <summary>
		/// Both the IMAGE and USER cells of the row template are wired to this handler, so
		/// double-clicking either cell accepts the selection the way OK does.
		/// </summary>
		private void celldataRowTemplate1column1_DoubleClick(object sender, EventArgs e)
		{
			try
			{
				if (gridItems.SelectedRows.Count > 0)
				{
					btnOK_Click(this, new EventArgs());
					DialogResult = DialogResult.OK;
					Close();
				}
			}
			catch (Exception ex)
			{
				frmException f = new frmException(ex);
				f.ShowDialog();
			}
		}

		private void gridItems_KeyPress(object sender, KeyPressEventArgs e)
		{
			if (this._gridSearch == null)
			{
				// Created on the first keypress and bound to the USER column; every typed
				// character after that goes to the same instance.
				this._gridSearch = new XceedGridSearch(gridItems, "USER");
			}
			this._gridSearch.DoSearch(e.KeyChar);
		}

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			try
			{
				// With no selection the handler returns early, leaving _selectedUsers untouched
				// and the dialog open.
				if (gridItems.SelectedRows.Count == 0)
				{
					return;
				}

				_selectedUsers = new List<object>();

				foreach (DataRow row in gridItems.SelectedRows)
				{
					// Only admin-table rows have a Tag. WMI and Active Directory rows yield the
					// "DOMAIN\name" string from the USER cell.
					if (row.Tag is IAdminUser)
					{
						_selectedUsers.Add(row.Tag);
					}
					else
					{
						_selectedUsers.Add(row.Cells["USER"].Value);
					}
				}

				this.DialogResult = DialogResult.OK;
				Close();
			}
			catch (Exception ex)
			{
				frmException f = new frmException(ex);
				f.ShowDialog();
			}
		}

		private void btnHelp_Click(object sender, System.EventArgs e)
		{
			// Opens the help topic for this dialog, using the form as its owner.
			HelpUtils.ShowHelp(this, "AddUser.htm");
		}

		#region Windows Forms Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSelectAdminUser));
			this.panelClient = new System.Windows.Forms.Panel();
			this.winPanel1 = new Xceed.Editors.WinPanel();
			this.gridItems = new Xceed.Grid.GridControl();
			this.colImage = new Xceed.Grid.Column();
			this.colUser = new Xceed.Grid.Column();
			this.dataRowTemplate1 = new Xceed.Grid.DataRow();
			this.celldataRowTemplate1column1 = new Xceed.Grid.DataCell();
			this.celldataRowTemplate1column11 = new Xceed.Grid.DataCell();
			this.columnManagerRow1 = new Xceed.Grid.ColumnManagerRow();
			this.cellcolumnManagerRow1column1 = new Xceed.Grid.ColumnManagerCell();
			this.cellcolumnManagerRow1column11 = new Xceed.Grid.ColumnManagerCell();
			this.panelSep1 = new System.Windows.Forms.Panel();
			this.panelButtons = new Xceed.Editors.WinPanel();
			this.btnOK = new Xceed.Editors.WinButton();
			this.panelButtonsSep1 = new System.Windows.Forms.Panel();
			this.btnCancel = new Xceed.Editors.WinButton();
			this.btnHelp = new Xceed.Editors.WinButton();
			this.panelButtonsTop1 = new Xceed.Editors.WinPanel();
			this.panelButtonsTop2 = new System.Windows.Forms.Panel();
			this.imagelistUsers = new System.Windows.Forms.ImageList(this.components);
			this.panelCaption = new System.Windows.Forms.Panel();
			this.lblTitleDesc = new System.Windows.Forms.Label();
			this.lblTitle = new System.Windows.Forms.Label();
			this.picCaption = new System.Windows.Forms.PictureBox();
			this.panelCaption_Sep1 = new System.Windows.Forms.Panel();
			this.panelCaption_Sep2 = new System.Windows.Forms.Panel();
			this.numericViewer1 = new Xceed.Grid.Viewers.NumericViewer();
			this.numericEditor1 = new Xceed.Grid.Editors.NumericEditor();
			textEditor1 = new Xceed.Grid.Editors.TextEditor();
			this.panelClient.SuspendLayout();
			this.winPanel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.gridItems)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).BeginInit();
			this.panelButtons.SuspendLayout();
			this.panelCaption.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.picCaption)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericEditor1.TemplateControl)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(textEditor1.TemplateControl)).BeginInit();
			this.SuspendLayout();
			// 
			// panelClient
			// 
			this.panelClient.Controls.Add(this.winPanel1);
			this.panelClient.Controls.Add(this.panelSep1);
			this.panelClient.Controls.Add(this.panelButtons);
			this.panelClient.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelClient.Location = new System.Drawing.Point(0, 40);
			this.panelClient.Name = "panelClient";
			this.panelClient.Padding = new System.Windows.Forms.Padding(10, 10, 10, 0);
			this.panelClient.Size = new System.Drawing.Size(312, 268);
			this.panelClient.TabIndex = 3;
			// 
			// winPanel1
			// 
			this.winPanel1.BorderStyle = Xceed.Editors.EnhancedBorderStyle.RaisedBorder_3D;
			this.winPanel1.Controls.Add(this.gridItems);
			this.winPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.winPanel1.Location = new System.Drawing.Point(10, 10);
			this.winPanel1.Name = "winPanel1";
			this.winPanel1.Size = new System.Drawing.Size(292, 223);
			this.winPanel1.TabIndex = 0;
			this.winPanel1.UIStyle = Xceed.UI.UIStyle.HighSpeed;
			// 
			// gridItems
			// 
			this.gridItems.AllowCellNavigation = false;
			this.gridItems.WordWrap = false;
			this.gridItems.Trimming = System.Drawing.StringTrimming.None;
			this.gridItems.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.gridItems.Columns.Add(this.colImage);
			this.gridItems.Columns.Add(this.colUser);
			this.gridItems.DataRowTemplate = this.dataRowTemplate1;
			this.gridItems.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gridItems.FixedColumnSplitter.Visible = false;
			this.gridItems.FixedHeaderRows.Add(this.columnManagerRow1);
			this.gridItems.GridLineBackColor = System.Drawing.Color.Transparent;
			this.gridItems.GridLineColor = System.Drawing.Color.Transparent;
			this.gridItems.Location = new System.Drawing.Point(0, 0);
			this.gridItems.Name = "gridItems";
			this.gridItems.ReadOnly = true;
			this.gridItems.RowSelectorPane.Visible = false;
			this.gridItems.ShowFocusRectangle = false;
			this.gridItems.Size = new System.Drawing.Size(290, 221);
			this.gridItems.SortedColumns.AddRange(new Xceed.Grid.Column[] {
			this.colUser});
			this.gridItems.TabIndex = 0;
			this.gridItems.UIStyle = Xceed.UI.UIStyle.HighSpeed;
			this.gridItems.SelectedRowsChanged += new System.EventHandler(this.gridItems_SelectedRowsChanged);
			this.gridItems.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.gridItems_KeyPress);
			// 
			// colImage
			// 
			this.colImage.CanBeSorted = false;
			this.colImage.Title = "";
			this.colImage.VisibleIndex = 0;
			this.colImage.Width = 18;
			this.colImage.Initialize("IMAGE", typeof(int));
			// 
			// colUser
			// 
			this.colUser.SortDirection = Xceed.Grid.SortDirection.Ascending;
			this.colUser.VisibleIndex = 1;
			this.colUser.Width = 230;
			this.colUser.Initialize("USER", typeof(string));
			// 
			// dataRowTemplate1
			// 
			this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column1);
			this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column11);
			this.dataRowTemplate1.Height = 17;
			this.celldataRowTemplate1column1.DoubleClick += new System.EventHandler(this.celldataRowTemplate1column1_DoubleClick);
			this.celldataRowTemplate1column1.Initialize("IMAGE");
			this.celldataRowTemplate1column11.DoubleClick += new System.EventHandler(this.celldataRowTemplate1column1_DoubleClick);
			this.celldataRowTemplate1column11.Initialize("USER");
			// 
			// columnManagerRow1
			// 
			this.columnManagerRow1.AllowColumnReorder = false;
			this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column1);
			this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column11);
			this.columnManagerRow1.Height = 17;
			this.cellcolumnManagerRow1column1.Initialize("IMAGE");
			this.cellcolumnManagerRow1column11.Initialize("USER");
			// 
			// panelSep1
			// 
			this.panelSep1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panelSep1.Location = new System.Drawing.Point(10, 233);
			this.panelSep1.Name = "panelSep1";
			this.panelSep1.Size = new System.Drawing.Size(292, 6);
			this.panelSep1.TabIndex = 8;
			// 
			// panelButtons
			// 
			this.panelButtons.Controls.Add(this.btnOK);
			this.panelButtons.Controls.Add(this.panelButtonsSep1);
			this.panelButtons.Controls.Add(this.btnCancel);
			this.panelButtons.Controls.Add(this.btnHelp);
			this.panelButtons.Controls.Add(this.panelButtonsTop1);
			this.panelButtons.Controls.Add(this.panelButtonsTop2);
			this.panelButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panelButtons.Location = new System.Drawing.Point(10, 239);
			this.panelButtons.Name = "panelButtons";
			this.panelButtons.Size = new System.Drawing.Size(292, 29);
			this.panelButtons.TabIndex = 101;
			this.panelButtons.UIStyle = Xceed.UI.UIStyle.HighSpeed;
			// 
			// btnOK
			// 
			this.btnOK.Dock = System.Windows.Forms.DockStyle.Right;
			this.btnOK.Location = new System.Drawing.Point(104, 5);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(92, 24);
			this.btnOK.TabIndex = 0;
			this.btnOK.Text = "BTN_OK";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// panelButtonsSep1
			// 
			this.panelButtonsSep1.Dock = System.Windows.Forms.DockStyle.Right;
			this.panelButtonsSep1.Location = new System.Drawing.Point(196, 5);
			this.panelButtonsSep1.Name = "panelButtonsSep1";
			this.panelButtonsSep1.Size = new System.Drawing.Size(4, 24);
			this.panelButtonsSep1.TabIndex = 4;
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Dock = System.Windows.Forms.DockStyle.Right;
			this.btnCancel.Location = new System.Drawing.Point(200, 5);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(92, 24);
			this.btnCancel.TabIndex = 1;
			this.btnCancel.Text = "BTN_CANCEL";
			// 
			// btnHelp
			// 
			this.btnHelp.Dock = System.Windows.Forms.DockStyle.Left;
			this.btnHelp.Location = new System.Drawing.Point(0, 5);
			this.btnHelp.Name = "btnHelp";
			this.btnHelp.Size = new System.Drawing.Size(92, 24);
			this.btnHelp.TabIndex = 2;
			this.btnHelp.Text = "BTN_HELP";
			this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
			// 
			// panelButtonsTop1
			// 
			this.panelButtonsTop1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelButtonsTop1.Location = new System.Drawing.Point(0, 1);
			this.panelButtonsTop1.Name = "panelButtonsTop1";
			this.panelButtonsTop1.Size = new System.Drawing.Size(292, 4);
			this.panelButtonsTop1.TabIndex = 0;
			// 
			// panelButtonsTop2
			// 
			this.panelButtonsTop2.BackColor = System.Drawing.SystemColors.ControlDark;
			this.panelButtonsTop2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panelButtonsTop2.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelButtonsTop2.Location = new System.Drawing.Point(0, 0);
			this.panelButtonsTop2.Name = "panelButtonsTop2";
			this.panelButtonsTop2.Size = new System.Drawing.Size(292, 1);
			this.panelButtonsTop2.TabIndex = 1;
			// 
			// imagelistUsers
			// 
			this.imagelistUsers.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imagelistUsers.ImageStream")));
			this.imagelistUsers.TransparentColor = System.Drawing.Color.Magenta;
			this.imagelistUsers.Images.SetKeyName(0, "");
			this.imagelistUsers.Images.SetKeyName(1, "");
			// 
			// panelCaption
			// 
			this.panelCaption.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(15)), ((System.Byte)(48)), ((System.Byte)(99)));
			this.panelCaption.Controls.Add(this.lblTitleDesc);
			this.panelCaption.Controls.Add(this.lblTitle);
			this.panelCaption.Controls.Add(this.picCaption);
			this.panelCaption.Controls.Add(this.panelCaption_Sep1);
			this.panelCaption.Controls.Add(this.panelCaption_Sep2);
			this.panelCaption.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelCaption.Location = new System.Drawing.Point(0, 0);
			this.panelCaption.Name = "panelCaption";
			this.panelCaption.Size = new System.Drawing.Size(312, 40);
			this.panelCaption.TabIndex = 4;
			// 
			// lblTitleDesc
			// 
			this.lblTitleDesc.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblTitleDesc.ForeColor = System.Drawing.Color.White;
			this.lblTitleDesc.Location = new System.Drawing.Point(32, 20);
			this.lblTitleDesc.Name = "lblTitleDesc";
			this.lblTitleDesc.Size = new System.Drawing.Size(280, 16);
			this.lblTitleDesc.TabIndex = 10;
			this.lblTitleDesc.Text = "[description]";
			// 
			// lblTitle
			// 
			this.lblTitle.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblTitle.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblTitle.ForeColor = System.Drawing.Color.White;
			this.lblTitle.Location = new System.Drawing.Point(32, 0);
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.Size = new System.Drawing.Size(280, 20);
			this.lblTitle.TabIndex = 11;
			this.lblTitle.Text = "[PROPERTIES CAPTION]";
			this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblTitle.UseMnemonic = false;
			// 
			// picCaption
			// 
			this.picCaption.Dock = System.Windows.Forms.DockStyle.Left;
			this.picCaption.Image = ((System.Drawing.Image)(resources.GetObject("picCaption.Image")));
			this.picCaption.Location = new System.Drawing.Point(0, 0);
			this.picCaption.Name = "picCaption";
			this.picCaption.Size = new System.Drawing.Size(32, 38);
			this.picCaption.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.picCaption.TabIndex = 0;
			this.picCaption.TabStop = false;
			// 
			// panelCaption_Sep1
			// 
			this.panelCaption_Sep1.BackColor = System.Drawing.SystemColors.ControlDark;
			this.panelCaption_Sep1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panelCaption_Sep1.Location = new System.Drawing.Point(0, 38);
			this.panelCaption_Sep1.Name = "panelCaption_Sep1";
			this.panelCaption_Sep1.Size = new System.Drawing.Size(312, 1);
			this.panelCaption_Sep1.TabIndex = 2;
			// 
			// panelCaption_Sep2
			// 
			this.panelCaption_Sep2.BackColor = System.Drawing.Color.White;
			this.panelCaption_Sep2.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panelCaption_Sep2.Location = new System.Drawing.Point(0, 39);
			this.panelCaption_Sep2.Name = "panelCaption_Sep2";
			this.panelCaption_Sep2.Size = new System.Drawing.Size(312, 1);
			this.panelCaption_Sep2.TabIndex = 3;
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
			textEditor1.TemplateControl.BorderStyle = Xceed.Editors.EnhancedBorderStyle.None;
			textEditor1.TemplateControl.Controls.Add(textEditor1.TemplateControl.TextBoxArea);
			textEditor1.TemplateControl.DropDownButton = null;
			textEditor1.TemplateControl.Location = new System.Drawing.Point(0, 0);
			textEditor1.TemplateControl.Name = "";
			textEditor1.TemplateControl.TabIndex = 0;
			textEditor1.TemplateControl.TextPadding = new Xceed.Editors.Margins(2, 2, 0, 0);
			// 
			// frmSelectAdminUser
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.BackColor = System.Drawing.SystemColors.Window;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(312, 323);
			this.ControlBox = false;
			this.Controls.Add(this.panelClient);
			this.Controls.Add(this.panelCaption);
			this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(320, 200);
			this.Name = "frmSelectAdminUser";
			this.Padding = new System.Windows.Forms.Padding(0, 0, 0, 15);
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "PP30_COMPUTERPAD_FRM_ADDUSER_CAPTION";
			this.panelClient.ResumeLayout(false);
			this.winPanel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.gridItems)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).EndInit();
			this.panelButtons.ResumeLayout(false);
			this.panelCaption.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.picCaption)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericEditor1.TemplateControl)).EndInit();
			((System.ComponentModel.ISupportInitialize)(textEditor1.TemplateControl)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
