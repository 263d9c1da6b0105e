/*
 * A modal picker dialog that lists administrator users and internal licensed users together in one
 * grid, so the caller can choose one or several of them. The caller constructs it with a
 * multi-select flag, calls FillList with an installation and an exclusion list, and shows the
 * form. After the form closes with OK, the caller reads SelectedAdminUsers and
 * SelectedLicensedUsers. Each grid row keeps its source user object in Tag, and that is how both
 * properties get typed objects back. Most methods catch exceptions and show them through
 * frmException instead of throwing them on.
 */
using System;
using System.Reflection;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Xceed.Editors;
using Xceed.Grid;
using Xceed.Grid.Viewers;
using Xceed.Grid.Editors;

using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Resources;

namespace QuariTo.AlbeNix.Email.Admin.Common
{
	/// <summary>
	/// Dialog for selecting administrator users and internal licensed users.
	/// </summary>
	public class frmSelectAdminUserEx : Form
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
		private Xceed.Grid.Editors.NumericEditor numericEditor1;
		private Xceed.Grid.Editors.TextEditor textEditor1;
		private System.Windows.Forms.Label lblTitleDesc;
		private System.Windows.Forms.Label lblTitle;
		private Xceed.Grid.Group group1;
		private Xceed.Grid.GroupManagerRow groupManagerRow1;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column12;
		private Xceed.Grid.DataCell celldataRowTemplate1column12;
		private Xceed.Grid.Column colType;
		private Xceed.Grid.TextRow textRow1;
		private Xceed.Grid.Column colEmail;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column13;
		private Xceed.Grid.DataCell celldataRowTemplate1column13;
		/// <summary>
		/// Created lazily on the first key press and bound to the USER column, so repeated
		/// keystrokes share one search state.
		/// </summary>
		XceedGridSearch _gridSearch;

		#region constructor/destructor
		/// <summary>
		/// Constructor
		/// </summary>
		public frmSelectAdminUserEx(bool MultiSelect)
		{
			// If setup fails, the error is shown and the form is still constructed, possibly with
			// designer placeholder captions.
			try
			{
				InitializeComponent();

				// update fonts
				FontUtils.UpdateFont(this);

				// load
				LayoutUtils.LoadControlSize(Assembly.GetExecutingAssembly(), this);

				// set captions
				Text = ResourceUtils.GetString("FRM_ADDUSER_CAPTION");
				lblTitle.Text = ResourceUtils.GetString("FRM_ADDUSER_TITLE");
				lblTitleDesc.Text = ResourceUtils.GetString("FRM_ADDUSER_TITLEDESC");

				// heading
				colImage.CellViewer = new XceedImageViewer(imagelistUsers);
				colUser.Title = ResourceUtils.GetString("FRM_ADDUSER_COLNAME");

				// buttons
				btnOK.Text = ResourceUtils.GetString("BTN_OK");
				btnCancel.Text = ResourceUtils.GetString("BTN_CANCEL");

                btnHelp.Text = ResourceUtils.GetString("BTN_HELP");

				// mode
				gridItems.SelectionMode = MultiSelect ? SelectionMode.MultiExtended : SelectionMode.One;
			}
			catch(Exception exp)
			{
				frmException frm = new frmException(exp);
				frm.ShowDialog();
			}
		}
		

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			try
			{
				if(disposing)
				{
					// save
					LayoutUtils.SaveControlSize(Assembly.GetExecutingAssembly(), this);

					if (components != null) 
					{
						components.Dispose();
					}
				}
				// Runs for both values of disposing, so the base form always releases its handle.
				base.Dispose(disposing);
			}
			catch(Exception exp)
			{
				frmException frm = new frmException(exp);
				frm.ShowDialog();
			}
		}

		/// <summary>
		/// Gets the selected users
		/// </summary>
		public List<IAdminUser> SelectedAdminUsers
		{
			get
			{
				List<IAdminUser> _Users = new List<IAdminUser>();

				// Rows from both sources share the grid, so the Tag type check keeps only admin
				// users; licensed-user rows are skipped. If nothing is selected, the list is
				// empty.
				foreach (DataRow _row in gridItems.SelectedRows)
				{
                    if (_row.Tag is IAdminUser)
						_Users.Add((IAdminUser)_row.Tag);
				}

                return _Users;
			}
		}

		/// <summary>
		/// Gets the selected users
		/// </summary>
		public List<ILicensedUser> SelectedLicensedUsers
		{
			get
			{
				List<ILicensedUser> _Users = new List<ILicensedUser>();

				// Mirrors SelectedAdminUsers but keeps only rows tagged with licensed users.
				foreach (DataRow _row in gridItems.SelectedRows)
				{
					if (_row.Tag is ILicensedUser)
                        _Users.Add((ILicensedUser)_row.Tag);
				}

                return _Users;
			}
		}

		/// <summary>
		/// Fills the list
		/// </summary>
        public void FillList(IAlbeNixEmailInstallation installation, List<object> excludelist)
		{
			try
			{
				// clear the list first
				gridItems.DataRows.Clear();

				// then fill
				gridItems.BeginInit();

				
                //add users
                using (TableAdminUser _TableAdminUsers = new TableAdminUser(installation, installation.AlbeNixComputer.Pipes.Configuration))
                {
                    foreach (IAdminUser _AdminUser in _TableAdminUsers.Users)
                    {
                        // Admin users with a null or empty name are never listed.
                        if (!string.IsNullOrEmpty(_AdminUser.Name))
                        {
                            if (!ExistsInExcludeList(_AdminUser, excludelist))
                            {
                                DataRow _dataRow = gridItems.DataRows.AddNew();
                                // IMAGE picks an index in imagelistUsers through the
                                // XceedImageViewer set in the constructor. TYPE 0 marks admin
                                // users and 1 marks licensed users; group1 groups on TYPE, so the
                                // two kinds appear as separate groups.
                                _dataRow.Cells["IMAGE"].Value = 2;
                                _dataRow.Cells["USER"].Value = _AdminUser.Name;
                                _dataRow.Cells["EMAIL"].Value = "";
                                _dataRow.Cells["TYPE"].Value = 0;
                                _dataRow.Tag = _AdminUser;
                                // EndEdit commits the new row, so it takes part in sorting and
                                // grouping.
                                _dataRow.EndEdit();
                            }
                        }
                    }
                }

				// add licensed users
                using (TableLicensedUser _TableLicensedUsers = new TableLicensedUser(installation, installation.AlbeNixComputer.Pipes.Configuration))
                {

                    // For licensed users both USER and EMAIL hold the email address, so the
                    // ascending sort on USER and the type-ahead search cover both kinds of row.
                    foreach (ILicensedUser _LicensedUser in _TableLicensedUsers.LicensedUsers)
                    {
                        //add internal users only
                        if (_LicensedUser.Type == UserTypeEnum.Internal)
                        {
                            // Only users of type Internal get this far; other types are never
                            // offered.
                            if (!ExistsInExcludeList(_LicensedUser, excludelist))
                            {
                                DataRow _dataRow1 = gridItems.DataRows.AddNew();
                                _dataRow1.Cells["IMAGE"].Value = 2;
                                _dataRow1.Cells["USER"].Value = _LicensedUser.EmailAddress;
                                _dataRow1.Cells["EMAIL"].Value = _LicensedUser.EmailAddress;
                                _dataRow1.Cells["TYPE"].Value = 1;
                                _dataRow1.Tag = _LicensedUser;
                                _dataRow1.EndEdit();
                            }
                        }
                    }
                }

				gridItems.Scroll(ScrollDirection.Top);
				gridItems.EndInit();
			}
			catch(Exception exp)
			{
				frmException frm = new frmException(exp);
				frm.ShowDialog();
			}
		}

        /// <summary>
        /// The foreach casts each exclusion entry to string, so the list is expected to hold
        /// strings. An entry matches when it equals the Id text exactly, or the email address
        /// ignoring case. A non-string entry throws; the error is shown and false is returned, so
        /// the user is listed anyway.
        /// </summary>
        private bool ExistsInExcludeList(ILicensedUser user, List<object> excludelist)
		{
			try
			{				
				foreach (string _arridx in excludelist)
				{
                    if ((_arridx.Equals(user.Id.ToString())) || (String.Compare(_arridx, user.EmailAddress, true) == 0))
						return true;
				}
			}
			catch(Exception exp)
			{
				frmException frm = new frmException(exp);
				frm.ShowDialog();
			}
			return false;
		}

        /// <summary>
        /// Same matching as the licensed-user overload, but compared against Name, so an entry
        /// "ADMIN" matches a user named "admin".
        /// </summary>
        private bool ExistsInExcludeList(IAdminUser user, List<object> excludelist)
        {
            try
            {
                foreach (string _arridx in excludelist)
                {
                    if ((_arridx.Equals(user.Id.ToString())) || (String.Compare(_arridx, user.Name, true) == 0))
                        return true;
                }
            }
            catch (Exception exp)
            {
                frmException frm = new frmException(exp);
                frm.ShowDialog();
            }
            return false;
        }

        #endregion

        #region events
        private void gridItems_SelectedRowsChanged(object sender, EventArgs e)
		{
			try
			{
				// Keeps OK usable only while at least one row is selected.
				btnOK.Enabled = gridItems.SelectedRows.Count > 0;
			}
			catch(Exception exp)
			{
				frmException frm = new frmException(exp);
				frm.ShowDialog();
			}
        }

        /// <summary>
        /// The designer attaches this handler to the IMAGE and USER cells only, so double-clicking
        /// either one accepts the current selection and closes the dialog.
        /// </summary>
        private void celldataRowTemplate1column1_DoubleClick(object sender, EventArgs e)
		{
			try
			{
				if (gridItems.SelectedRows.Count > 0)
				{
					DialogResult = DialogResult.OK;
					Close();
				}
			}
			catch(Exception exp)
			{
				frmException frm = new frmException(exp);
				frm.ShowDialog();
			}
        }

        private void gridItems_KeyPress(object sender, KeyPressEventArgs e)
		{
			if (_gridSearch == null)
				_gridSearch = new XceedGridSearch(gridItems, "USER");

			// Each typed character goes to the search helper, which works on the USER column.
			_gridSearch.DoSearch(e.KeyChar);
        }
		
        private void btnOK_Click(object sender, EventArgs e)
		{
			// OK is also the AcceptButton, so Enter lands here; the guard stops an empty selection
			// from closing the dialog with OK.
			if (gridItems.SelectedRows.Count == 0)
				return;
		
			DialogResult = DialogResult.OK;
			Close();
        }

        private void btnHelp_Click(object sender, EventArgs e)
		{
			// Opens the AddUser help topic relative to this form.
			HelpUtils.ShowHelp(this, "AddUser.htm");
        }
		#endregion 

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSelectAdminUserEx));
			this.panelClient = new System.Windows.Forms.Panel();
			this.winPanel1 = new Xceed.Editors.WinPanel();
			this.gridItems = new Xceed.Grid.GridControl();
			this.colImage = new Xceed.Grid.Column();
			this.colUser = new Xceed.Grid.Column();
			this.colType = new Xceed.Grid.Column();
			this.colEmail = new Xceed.Grid.Column();
			this.dataRowTemplate1 = new Xceed.Grid.DataRow();
			this.celldataRowTemplate1column1 = new Xceed.Grid.DataCell();
			this.celldataRowTemplate1column11 = new Xceed.Grid.DataCell();
			this.celldataRowTemplate1column12 = new Xceed.Grid.DataCell();
			this.celldataRowTemplate1column13 = new Xceed.Grid.DataCell();
			this.columnManagerRow1 = new Xceed.Grid.ColumnManagerRow();
			this.cellcolumnManagerRow1column1 = new Xceed.Grid.ColumnManagerCell();
			this.cellcolumnManagerRow1column11 = new Xceed.Grid.ColumnManagerCell();
			this.cellcolumnManagerRow1column12 = new Xceed.Grid.ColumnManagerCell();
			this.cellcolumnManagerRow1column13 = new Xceed.Grid.ColumnManagerCell();
			this.group1 = new Xceed.Grid.Group();
			this.textRow1 = new Xceed.Grid.TextRow();
			this.groupManagerRow1 = new Xceed.Grid.GroupManagerRow();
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
			this.textEditor1 = new Xceed.Grid.Editors.TextEditor();
			this.panelClient.SuspendLayout();
			this.winPanel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.gridItems)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).BeginInit();
			this.panelButtons.SuspendLayout();
			this.panelCaption.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.picCaption)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericEditor1.TemplateControl)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.textEditor1.TemplateControl)).BeginInit();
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
			this.panelClient.Size = new System.Drawing.Size(644, 382);
			this.panelClient.TabIndex = 3;
			// 
			// winPanel1
			// 
			this.winPanel1.BorderStyle = Xceed.Editors.EnhancedBorderStyle.StaticEdge;
			this.winPanel1.Controls.Add(this.gridItems);
			this.winPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.winPanel1.Location = new System.Drawing.Point(10, 10);
			this.winPanel1.Name = "winPanel1";
			this.winPanel1.Size = new System.Drawing.Size(624, 337);
			this.winPanel1.TabIndex = 0;
			this.winPanel1.UIStyle = Xceed.UI.UIStyle.Office2007;
			// 
			// gridItems
			// 
			this.gridItems.AllowCellNavigation = false;
			this.gridItems.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.gridItems.Columns.Add(this.colImage);
			this.gridItems.Columns.Add(this.colUser);
			this.gridItems.Columns.Add(this.colType);
			this.gridItems.Columns.Add(this.colEmail);
			this.gridItems.DataRowTemplate = this.dataRowTemplate1;
			this.gridItems.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gridItems.FixedColumnSplitter.Visible = false;
			this.gridItems.FixedHeaderRows.Add(this.columnManagerRow1);
			this.gridItems.GridLineBackColor = System.Drawing.Color.Transparent;
			this.gridItems.GridLineColor = System.Drawing.Color.Transparent;
			this.gridItems.GroupTemplates.Add(this.group1);
			this.gridItems.Location = new System.Drawing.Point(0, 0);
			this.gridItems.Name = "gridItems";
			this.gridItems.ReadOnly = true;
			this.gridItems.RowSelectorPane.Visible = false;
			this.gridItems.ShowFocusRectangle = false;
			this.gridItems.Size = new System.Drawing.Size(622, 335);
			this.gridItems.SortedColumns.AddRange(new Xceed.Grid.Column[] {
            this.colUser});
			this.gridItems.TabIndex = 0;
			this.gridItems.Trimming = System.Drawing.StringTrimming.None;
			this.gridItems.UIStyle = Xceed.UI.UIStyle.Office2007;
			this.gridItems.WordWrap = false;
			this.gridItems.SelectedRowsChanged += new System.EventHandler(this.gridItems_SelectedRowsChanged);
			this.gridItems.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.gridItems_KeyPress);
			// 
			// colImage
			// 
			this.colImage.CanBeSorted = false;
			this.colImage.SortDirection = Xceed.Grid.SortDirection.None;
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
			// colType
			// 
			this.colType.SortDirection = Xceed.Grid.SortDirection.None;
			this.colType.Visible = false;
			this.colType.VisibleIndex = 2;
			this.colType.Initialize("TYPE", typeof(int));
			// 
			// colEmail
			// 
			this.colEmail.Visible = false;
			this.colEmail.VisibleIndex = 3;
			this.colEmail.Initialize("EMAIL", typeof(string));
			// 
			// dataRowTemplate1
			// 
			this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column1);
			this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column11);
			this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column12);
			this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column13);
			this.dataRowTemplate1.Height = 17;
			// 
			// celldataRowTemplate1column1
			// 
			this.celldataRowTemplate1column1.DoubleClick += new System.EventHandler(this.celldataRowTemplate1column1_DoubleClick);
			this.celldataRowTemplate1column1.Initialize("IMAGE");
			// 
			// celldataRowTemplate1column11
			// 
			this.celldataRowTemplate1column11.DoubleClick += new System.EventHandler(this.celldataRowTemplate1column1_DoubleClick);
			this.celldataRowTemplate1column11.Initialize("USER");
			// 
			// celldataRowTemplate1column12
			// 
			this.celldataRowTemplate1column12.Initialize("TYPE");
			// 
			// celldataRowTemplate1column13
			// 
			this.celldataRowTemplate1column13.Initialize("EMAIL");
			// 
			// columnManagerRow1
			// 
			this.columnManagerRow1.AllowColumnReorder = false;
			this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column1);
			this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column11);
			this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column12);
			this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column13);
			this.columnManagerRow1.Height = 17;
			// 
			// cellcolumnManagerRow1column1
			// 
			this.cellcolumnManagerRow1column1.Initialize("IMAGE");
			// 
			// cellcolumnManagerRow1column11
			// 
			this.cellcolumnManagerRow1column11.Initialize("USER");
			// 
			// cellcolumnManagerRow1column12
			// 
			this.cellcolumnManagerRow1column12.Initialize("TYPE");
			// 
			// cellcolumnManagerRow1column13
			// 
			this.cellcolumnManagerRow1column13.Initialize("EMAIL");
			// 
			// group1
			// 
			this.group1.FooterRows.Add(this.textRow1);
			this.group1.GroupBy = "TYPE";
			this.group1.GroupByRowTitle = "";
			this.group1.HeaderRows.Add(this.groupManagerRow1);
			this.group1.SideMargin.Visible = false;
			// 
			// textRow1
			// 
			this.textRow1.BackColor = System.Drawing.SystemColors.Control;
			this.textRow1.Height = 2;
			// 
			// groupManagerRow1
			// 
			this.groupManagerRow1.Height = 17;
			this.groupManagerRow1.Visible = false;
			// 
			// panelSep1
			// 
			this.panelSep1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panelSep1.Location = new System.Drawing.Point(10, 347);
			this.panelSep1.Name = "panelSep1";
			this.panelSep1.Size = new System.Drawing.Size(624, 6);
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
			this.panelButtons.Location = new System.Drawing.Point(10, 353);
			this.panelButtons.Name = "panelButtons";
			this.panelButtons.Size = new System.Drawing.Size(624, 29);
			this.panelButtons.TabIndex = 101;
			this.panelButtons.UIStyle = Xceed.UI.UIStyle.Office2007;
			// 
			// btnOK
			// 
			this.btnOK.Dock = System.Windows.Forms.DockStyle.Right;
			this.btnOK.Location = new System.Drawing.Point(436, 5);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(92, 24);
			this.btnOK.TabIndex = 0;
			this.btnOK.Text = "BTN_OK";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// panelButtonsSep1
			// 
			this.panelButtonsSep1.Dock = System.Windows.Forms.DockStyle.Right;
			this.panelButtonsSep1.Location = new System.Drawing.Point(528, 5);
			this.panelButtonsSep1.Name = "panelButtonsSep1";
			this.panelButtonsSep1.Size = new System.Drawing.Size(4, 24);
			this.panelButtonsSep1.TabIndex = 4;
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Dock = System.Windows.Forms.DockStyle.Right;
			this.btnCancel.Location = new System.Drawing.Point(532, 5);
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
			this.panelButtonsTop1.Size = new System.Drawing.Size(624, 4);
			this.panelButtonsTop1.TabIndex = 0;
			// 
			// panelButtonsTop2
			// 
			this.panelButtonsTop2.BackColor = System.Drawing.SystemColors.ControlDark;
			this.panelButtonsTop2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panelButtonsTop2.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelButtonsTop2.Location = new System.Drawing.Point(0, 0);
			this.panelButtonsTop2.Name = "panelButtonsTop2";
			this.panelButtonsTop2.Size = new System.Drawing.Size(624, 1);
			this.panelButtonsTop2.TabIndex = 1;
			// 
			// imagelistUsers
			// 
			this.imagelistUsers.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imagelistUsers.ImageStream")));
			this.imagelistUsers.TransparentColor = System.Drawing.Color.Magenta;
			this.imagelistUsers.Images.SetKeyName(0, "");
			this.imagelistUsers.Images.SetKeyName(1, "");
			this.imagelistUsers.Images.SetKeyName(2, "");
			this.imagelistUsers.Images.SetKeyName(3, "");
			// 
			// panelCaption
			// 
			this.panelCaption.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(15)))), ((int)(((byte)(48)))), ((int)(((byte)(99)))));
			this.panelCaption.Controls.Add(this.lblTitleDesc);
			this.panelCaption.Controls.Add(this.lblTitle);
			this.panelCaption.Controls.Add(this.picCaption);
			this.panelCaption.Controls.Add(this.panelCaption_Sep1);
			this.panelCaption.Controls.Add(this.panelCaption_Sep2);
			this.panelCaption.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelCaption.Location = new System.Drawing.Point(0, 0);
			this.panelCaption.Name = "panelCaption";
			this.panelCaption.Size = new System.Drawing.Size(644, 40);
			this.panelCaption.TabIndex = 4;
			// 
			// lblTitleDesc
			// 
			this.lblTitleDesc.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblTitleDesc.ForeColor = System.Drawing.Color.White;
			this.lblTitleDesc.Location = new System.Drawing.Point(32, 20);
			this.lblTitleDesc.Name = "lblTitleDesc";
			this.lblTitleDesc.Size = new System.Drawing.Size(612, 16);
			this.lblTitleDesc.TabIndex = 10;
			this.lblTitleDesc.Text = "[description]";
			// 
			// lblTitle
			// 
			this.lblTitle.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblTitle.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblTitle.ForeColor = System.Drawing.Color.White;
			this.lblTitle.Location = new System.Drawing.Point(32, 0);
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.Size = new System.Drawing.Size(612, 20);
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
			this.panelCaption_Sep1.Size = new System.Drawing.Size(644, 1);
			this.panelCaption_Sep1.TabIndex = 2;
			// 
			// panelCaption_Sep2
			// 
			this.panelCaption_Sep2.BackColor = System.Drawing.Color.White;
			this.panelCaption_Sep2.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panelCaption_Sep2.Location = new System.Drawing.Point(0, 39);
			this.panelCaption_Sep2.Name = "panelCaption_Sep2";
			this.panelCaption_Sep2.Size = new System.Drawing.Size(644, 1);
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
			// frmSelectAdminUserEx
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.BackColor = System.Drawing.SystemColors.Window;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(644, 437);
			this.ControlBox = false;
			this.Controls.Add(this.panelClient);
			this.Controls.Add(this.panelCaption);
			this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(320, 200);
			this.Name = "frmSelectAdminUserEx";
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
			((System.ComponentModel.ISupportInitialize)(this.textEditor1.TemplateControl)).EndInit();
			this.ResumeLayout(false);

        }
        #endregion
    }
}
