/*
 * Shows a dialog listing licensed users in a grid and lets the operator add users to the list or
 * remove them. The caller first calls FillList with the users to show and the rule's own user
 * list, then shows the dialog; after OK it reads SelectedUsers, which rebuilds a list from every
 * grid row's Tag. The Add button opens frmRuleSelectUsers, passes it both the rule's users and the
 * rows already listed, and appends whatever that dialog returns. The cell keys "IMAGE", "TYPE",
 * "NAME" and "EMAIL" used when rows are built must match the column names set in
 * InitializeComponent.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.Collections.Generic;
using System.Reflection;

using Xceed.Editors;
using Xceed.Grid;
using Xceed.Grid.Viewers;
using Xceed.Grid.Editors;

using QuariTo.Common;
using QuariTo.AlbeNix.Email.Resources;
using QuariTo.AlbeNix.Email.Data.Common;

namespace QuariTo.AlbeNix.Email.Admin.Common
{
	public class frmRuleExceptDialog : Form
	{
		private Panel panelClient;
		public Panel panelUCClient;
		private System.ComponentModel.IContainer components;
        private Panel panelDesc;
        public PictureBox picCaption;
        private Panel panelCaption_sep2;
        private Panel panelCaption_sep1;
        private Panel panel1;
        private Panel panelUsers;
        private Xceed.Grid.GridControl gridItems;
        private Column colEmail;
        private Column colImage;
        private Column colType;
        private DataRow dataRowTemplate1;
        private DataCell celldataRowTemplate1column1;
        private DataCell celldataRowTemplate1column11;
        private DataCell celldataRowTemplate1column13;
        private DataCell celldataRowTemplate1column12;
        private ColumnManagerRow columnManagerRow1;
        private ColumnManagerCell cellcolumnManagerRow1column1;
        private ColumnManagerCell cellcolumnManagerRow1column11;
        private ColumnManagerCell cellcolumnManagerRow1column13;
        private ColumnManagerCell cellcolumnManagerRow1column12;
        private Column colName;
        private ImageList imagelistItems;
        private WinPanel panelButtons;
        private WinButton btnOK;
        private Panel panelButtonsSep1;
        private WinButton btnCancel;
        private WinButton btnHelp;
        private WinPanel panelButtonsTop1;
        private Panel panelButtonsTop2;
        private Panel panelSep1;
        private Panel panelUsers_Buttons;
        private WinButton btnAddUser;
        private WinPanel winPanel2;
        private WinButton btnRemoveUser;
        private Panel panelUsers_sep1;
        private WinPanel winPanel1;
        private TextEditor textEditor1;
        private TextEditor textEditor2;
        private NumericViewer numericViewer1;
        private NumericEditor numericEditor1;
        private TextEditor textEditor3;
        private TextEditor textEditor4;
        private Label lblTitleDesc;
        private Label lblTitle;
        private Panel panel2;
        private WinButton btnSelAll;
        private System.Windows.Forms.ToolTip toolTip;

		
		/// <summary>
		/// Set once in the constructor and used only to construct frmRuleSelectUsers when the Add
		/// button is clicked.
		/// </summary>
		private IAlbeNixEmailInstallation _installation;
        /// <summary>
        /// Stays null until FillList runs; btnNew_Click passes it to AddRange, so FillList must be
        /// called before the Add button is used.
        /// </summary>
        private List<ILicensedUser> _ruleSelectedUsers = null;
	

		#region Constructors...

		public frmRuleExceptDialog(IAlbeNixEmailInstallation installation)
		{
			// Any failure during setup is shown in frmException rather than thrown, so the form
			// can still be returned with only part of its texts set.
			try
			{
				// Sets the form style
                InitializeComponent();

                // Refresh the font if needed
                FontUtils.UpdateFont(this);

                // Reload Size
                LayoutUtils.LoadControlSize(Assembly.GetExecutingAssembly(), this);

				// Store the installation
				this._installation = installation;

				// Set the static texts
				this.Text = ResourceUtils.GetString("PP4_RULES_WIZARD_STEP2_FRMEXCEPTIPDIALOG_CAPTION");
				this.lblTitle.Text = ResourceUtils.GetString("PP4_RULES_WIZARD_STEP2_FRMEXCEPTIPDIALOG_TITLE");
				this.lblTitleDesc.Text = ResourceUtils.GetString("PP4_RULES_WIZARD_STEP2_FRMEXCEPTIPDIALOG_TITLEDESC");
                // The IMAGE cell holds the user's Type cast to int, and this viewer is given
                // imagelistItems to draw that column.
                this.colImage.CellViewer = new XceedImageViewer(this.imagelistItems);
				this.colName.Title = ResourceUtils.GetString("PP4_RULES_WIZARD_STEP2_FRMEXCEPTIPDIALOG_COLNAME");
				this.colType.Title = ResourceUtils.GetString("PP4_RULES_WIZARD_STEP2_FRMEXCEPTIPDIALOG_COLTYPE");
				this.colEmail.Title = ResourceUtils.GetString("PP4_RULES_WIZARD_STEP2_FRMEXCEPTIPDIALOG_COLEMAIL");
				this.btnAddUser.Text = ResourceUtils.GetString("BTN_ADD");
				this.btnRemoveUser.Text = ResourceUtils.GetString("BTN_REMOVE");
				this.btnOK.Text = ResourceUtils.GetString("BTN_OK");
				this.btnCancel.Text = ResourceUtils.GetString("BTN_CANCEL");
                this.btnHelp.Text = ResourceUtils.GetString("BTN_HELP");

                this.btnSelAll.Text = ResourceUtils.GetString("BTN_SELALL");
                // btnSelAll is created with Visible set to false, so this text and tooltip only
                // show if something makes the button visible.
                toolTip.SetToolTip(this.btnSelAll, ResourceUtils.GetString("PP4_RULES_WIZARD_STEP2_FRMEXCEPTIPDIALOG_TOOLTIP_SELALL"));
            }
			catch	(Exception e)
			{
				frmException dlg = new frmException(e);
				dlg.ShowDialog();
			}
		}

		#endregion

		#region Public...

		#region Dispose method...

		protected override void Dispose( bool disposing )
		{
			try
			{
				if (disposing)
				{
                    // Stores the current window size, pairing with the LoadControlSize call in the
                    // constructor that restores it next time.
                    LayoutUtils.SaveControlSize(Assembly.GetExecutingAssembly(), this);

                    if (components != null)
					{
						components.Dispose();
					}
				}
				base.Dispose( disposing );
			}
			catch	(Exception e)
			{
				frmException dlg = new frmException(e);
				dlg.ShowDialog();
			}
		}

		#endregion

        /// <summary>
        /// Builds a new list on each read from every data row, not only the highlighted ones, by
        /// casting each row's Tag back to ILicensedUser; an empty grid gives an empty list.
        /// </summary>
        public List<ILicensedUser> SelectedUsers
        {
            get
            {
                List<ILicensedUser> list = new List<ILicensedUser>();

                foreach (DataRow row in this.gridItems.DataRows)
                {
                    list.Add((ILicensedUser) row.Tag);
                }

                return list;
            }
        }

        public void FillList(List<ILicensedUser> SelectedUsers, List<ILicensedUser> RuleSelectedUsers)
        {
            try
            {
                // Only the reference is kept, not a copy, so later changes by the caller show up
                // when the Add button merges it.
                this._ruleSelectedUsers = RuleSelectedUsers;

                // Clearing first means a second call replaces the rows instead of adding
                // duplicates; BeginInit and EndInit bracket the bulk insert.
                this.gridItems.BeginInit();
                this.gridItems.DataRows.Clear();

                foreach (ILicensedUser user in SelectedUsers)
                {
                    DataRow row = this.gridItems.DataRows.AddNew();

                    row.Cells["IMAGE"].Value = (int) user.Type;
                    row.Cells["TYPE"].Value = user.TypeString;
                    row.Cells["NAME"].Value = user.Name;
                    row.Cells["EMAIL"].Value = user.EmailAddress;
                    // SelectedUsers reads users back from Tag, so every row added anywhere must
                    // set it.
                    row.Tag = user;
                    // Commits the row created by AddNew so it becomes part of DataRows.
                    row.EndEdit();
                }
                this.gridItems.EndInit();
            }
            catch (Exception e)
            {
                frmException dlg = new frmException(e);
                dlg.ShowDialog();
            }
        }

		#region Events...

		private void btnOK_Click(object sender, EventArgs e)
		{
			try
			{
				// Setting DialogResult to OK before closing is what lets the caller tell OK from
				// Cancel, whose button already carries DialogResult.Cancel.
				this.DialogResult = DialogResult.OK;
				this.Close();
			}
			catch	(Exception e1)
			{
				frmException dlg = new frmException(e1);
				dlg.ShowDialog();
			}
		}

        private void btnSelAll_Click(object sender, EventArgs e)
        {
            try
            {
                this.gridItems.BeginInit();
                foreach (DataRow row in this.gridItems.DataRows)
                {
                    // The Contains check keeps a row from being added to SelectedRows twice when
                    // it is already highlighted.
                    if (this.gridItems.SelectedRows.Contains(row) == false)
                    {
                        this.gridItems.SelectedRows.Add(row);
                    }
                }
                this.gridItems.EndInit();
           }
            catch (Exception ex)
            {
                frmException dlg = new frmException(ex);
                dlg.ShowDialog();
            }
        }

        private void gridItems_SelectedRowsChanged(object sender, EventArgs e)
        {
            // Remove starts disabled in InitializeComponent and is enabled only while at least one
            // row is selected.
            this.btnRemoveUser.Enabled = (this.gridItems.SelectedRows.Count > 0);
        }

        private void btnNew_Click(object sender, EventArgs e)
        {
            using (frmRuleSelectUsers dialog = new frmRuleSelectUsers(this._installation))
            {
                // Set the users already added
                List<ILicensedUser> selUsers = new List<ILicensedUser>();
                // The rule's users come first, then the users already in this grid; no duplicates
                // are removed here.
                selUsers.AddRange(this._ruleSelectedUsers);
                selUsers.AddRange(this.SelectedUsers);
                // The wait cursor is shown only while the selection dialog is being filled.
                using (new SleepCursor(this))
                {
                    dialog.FillList(selUsers);
                }

                // Show the dialog
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    // Add the users to the list
                    foreach (ILicensedUser user in dialog.SelectedUsers)
                    {
                        // Rows are appended with the same cell keys and Tag as in FillList; they
                        // are not checked against rows already in the grid.
                        DataRow row = this.gridItems.DataRows.AddNew();

                        row.Cells["IMAGE"].Value = (int) user.Type;
                        row.Cells["TYPE"].Value = user.TypeString;
                        row.Cells["NAME"].Value = user.Name;
                        row.Cells["EMAIL"].Value = user.EmailAddress;
                        row.Tag = user;
                        row.EndEdit();
                    }
                }
            }
        }

        private void btnDel_Click(object sender, EventArgs e)
        {
            try
            {
                // Remove rows
                while (this.gridItems.SelectedRows.Count > 0)
                {
                    // Each pass removes the first selected row; the loop ends only because
                    // removing a row shrinks SelectedRows, so with rows A, B and C selected it
                    // runs three times.
                    this.gridItems.SelectedRows[0].Remove();
                }
            }
            catch (Exception ex)
            {
                frmException dlg = new frmException(ex);
                dlg.ShowDialog();
            }
        }

        private void btnHelp_Click(object sender, EventArgs e)
        {
            // Show online help
            HelpUtils.ShowHelp(this, "ExcludeUsers.htm");
        }

		#endregion

		#endregion
        /// <summary>
        /// colName is sorted ascending, so rows show by name whatever order they were added in; the
        /// grid is read-only and allows extended multi-row selection, which btnDel_Click and
        /// btnSelAll_Click rely on.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmRuleExceptDialog));
            this.panelClient = new System.Windows.Forms.Panel();
            this.panelUCClient = new System.Windows.Forms.Panel();
            this.winPanel1 = new Xceed.Editors.WinPanel();
            this.gridItems = new Xceed.Grid.GridControl();
            this.colName = new Xceed.Grid.Column();
            this.colEmail = new Xceed.Grid.Column();
            this.colImage = new Xceed.Grid.Column();
            this.colType = new Xceed.Grid.Column();
            this.dataRowTemplate1 = new Xceed.Grid.DataRow();
            this.celldataRowTemplate1column1 = new Xceed.Grid.DataCell();
            this.celldataRowTemplate1column11 = new Xceed.Grid.DataCell();
            this.celldataRowTemplate1column13 = new Xceed.Grid.DataCell();
            this.celldataRowTemplate1column12 = new Xceed.Grid.DataCell();
            this.columnManagerRow1 = new Xceed.Grid.ColumnManagerRow();
            this.cellcolumnManagerRow1column1 = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow1column11 = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow1column13 = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow1column12 = new Xceed.Grid.ColumnManagerCell();
            this.panelUsers_Buttons = new System.Windows.Forms.Panel();
            this.btnAddUser = new Xceed.Editors.WinButton();
            this.winPanel2 = new Xceed.Editors.WinPanel();
            this.btnRemoveUser = new Xceed.Editors.WinButton();
            this.panelUsers_sep1 = new System.Windows.Forms.Panel();
            this.panelSep1 = new System.Windows.Forms.Panel();
            this.panelButtons = new Xceed.Editors.WinPanel();
            this.btnSelAll = new Xceed.Editors.WinButton();
            this.panel2 = new System.Windows.Forms.Panel();
            this.btnOK = new Xceed.Editors.WinButton();
            this.panelButtonsSep1 = new System.Windows.Forms.Panel();
            this.btnCancel = new Xceed.Editors.WinButton();
            this.btnHelp = new Xceed.Editors.WinButton();
            this.panelButtonsTop1 = new Xceed.Editors.WinPanel();
            this.panelButtonsTop2 = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panelDesc = new System.Windows.Forms.Panel();
            this.lblTitleDesc = new System.Windows.Forms.Label();
            this.lblTitle = new System.Windows.Forms.Label();
            this.picCaption = new System.Windows.Forms.PictureBox();
            this.panelCaption_sep2 = new System.Windows.Forms.Panel();
            this.panelCaption_sep1 = new System.Windows.Forms.Panel();
            this.panelUsers = new System.Windows.Forms.Panel();
            this.imagelistItems = new System.Windows.Forms.ImageList(this.components);
            this.textEditor1 = new Xceed.Grid.Editors.TextEditor();
            this.textEditor2 = new Xceed.Grid.Editors.TextEditor();
            this.numericViewer1 = new Xceed.Grid.Viewers.NumericViewer();
            this.numericEditor1 = new Xceed.Grid.Editors.NumericEditor();
            this.textEditor3 = new Xceed.Grid.Editors.TextEditor();
            this.textEditor4 = new Xceed.Grid.Editors.TextEditor();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.panelClient.SuspendLayout();
            this.panelUCClient.SuspendLayout();
            this.winPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridItems)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).BeginInit();
            this.panelUsers_Buttons.SuspendLayout();
            this.panelButtons.SuspendLayout();
            this.panelDesc.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picCaption)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditor1.TemplateControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditor2.TemplateControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericEditor1.TemplateControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditor3.TemplateControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditor4.TemplateControl)).BeginInit();
            this.SuspendLayout();
            // 
            // panelClient
            // 
            this.panelClient.Controls.Add(this.panelUCClient);
            this.panelClient.Controls.Add(this.panelButtons);
            this.panelClient.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelClient.Location = new System.Drawing.Point(0, 40);
            this.panelClient.Name = "panelClient";
            this.panelClient.Padding = new System.Windows.Forms.Padding(10, 10, 10, 0);
            this.panelClient.Size = new System.Drawing.Size(476, 286);
            this.panelClient.TabIndex = 5;
            // 
            // panelUCClient
            // 
            this.panelUCClient.Controls.Add(this.winPanel1);
            this.panelUCClient.Controls.Add(this.panelUsers_Buttons);
            this.panelUCClient.Controls.Add(this.panelSep1);
            this.panelUCClient.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelUCClient.Location = new System.Drawing.Point(10, 10);
            this.panelUCClient.Name = "panelUCClient";
            this.panelUCClient.Size = new System.Drawing.Size(456, 247);
            this.panelUCClient.TabIndex = 0;
            // 
            // winPanel1
            // 
            this.winPanel1.BorderStyle = Xceed.Editors.EnhancedBorderStyle.RaisedThin;
            this.winPanel1.Controls.Add(this.gridItems);
            this.winPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.winPanel1.Location = new System.Drawing.Point(0, 0);
            this.winPanel1.Name = "winPanel1";
            this.winPanel1.Size = new System.Drawing.Size(456, 215);
            this.winPanel1.TabIndex = 59;
            this.winPanel1.UIStyle = Xceed.UI.UIStyle.Office2003;
            // 
            // gridItems
            // 
            this.gridItems.AllowCellNavigation = false;
            this.gridItems.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.gridItems.Columns.Add(this.colName);
            this.gridItems.Columns.Add(this.colEmail);
            this.gridItems.Columns.Add(this.colImage);
            this.gridItems.Columns.Add(this.colType);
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
            this.gridItems.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.gridItems.ShowFocusRectangle = false;
            this.gridItems.Size = new System.Drawing.Size(454, 213);
            this.gridItems.SortedColumns.AddRange(new Xceed.Grid.Column[] {
            this.colName});
            this.gridItems.TabIndex = 56;
            this.gridItems.Trimming = System.Drawing.StringTrimming.None;
            this.gridItems.UIStyle = Xceed.UI.UIStyle.Office2003;
            this.gridItems.WordWrap = false;
            this.gridItems.SelectedRowsChanged += new System.EventHandler(this.gridItems_SelectedRowsChanged);
            // 
            // colName
            // 
            this.colName.CanBeGrouped = false;
            this.colName.SortDirection = Xceed.Grid.SortDirection.Ascending;
            this.colName.Title = "NAME";
            this.colName.VisibleIndex = 1;
            this.colName.Width = 150;
            this.colName.Initialize("NAME", typeof(string));
            // 
            // colEmail
            // 
            this.colEmail.FormatSpecifier = "";
            this.colEmail.SortDirection = Xceed.Grid.SortDirection.None;
            this.colEmail.Title = "EMAIL";
            this.colEmail.VisibleIndex = 3;
            this.colEmail.Width = 200;
            this.colEmail.Initialize("EMAIL", typeof(string));
            // 
            // colImage
            // 
            this.colImage.CanBeSorted = false;
            this.colImage.MaxWidth = 18;
            this.colImage.MinWidth = 18;
            this.colImage.Title = "";
            this.colImage.VisibleIndex = 0;
            this.colImage.Width = 18;
            this.colImage.Initialize("IMAGE", typeof(int));
            // 
            // colType
            // 
            this.colType.VisibleIndex = 2;
            this.colType.Width = 100;
            this.colType.Initialize("TYPE", typeof(string));
            // 
            // dataRowTemplate1
            // 
            this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column1);
            this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column11);
            this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column13);
            this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column12);
            this.dataRowTemplate1.Height = 17;
            this.dataRowTemplate1.ShowTreeLine = true;
            // 
            // celldataRowTemplate1column1
            // 
            this.celldataRowTemplate1column1.Initialize("NAME");
            // 
            // celldataRowTemplate1column11
            // 
            this.celldataRowTemplate1column11.Initialize("EMAIL");
            // 
            // celldataRowTemplate1column13
            // 
            this.celldataRowTemplate1column13.Initialize("IMAGE");
            // 
            // celldataRowTemplate1column12
            // 
            this.celldataRowTemplate1column12.Initialize("TYPE");
            // 
            // columnManagerRow1
            // 
            this.columnManagerRow1.AllowColumnReorder = false;
            this.columnManagerRow1.AutoHeightMode = Xceed.Grid.AutoHeightMode.None;
            this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column1);
            this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column11);
            this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column13);
            this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column12);
            this.columnManagerRow1.Height = 16;
            // 
            // cellcolumnManagerRow1column1
            // 
            this.cellcolumnManagerRow1column1.Initialize("NAME");
            // 
            // cellcolumnManagerRow1column11
            // 
            this.cellcolumnManagerRow1column11.Initialize("EMAIL");
            // 
            // cellcolumnManagerRow1column13
            // 
            this.cellcolumnManagerRow1column13.Initialize("IMAGE");
            // 
            // cellcolumnManagerRow1column12
            // 
            this.cellcolumnManagerRow1column12.Initialize("TYPE");
            // 
            // panelUsers_Buttons
            // 
            this.panelUsers_Buttons.Controls.Add(this.btnAddUser);
            this.panelUsers_Buttons.Controls.Add(this.winPanel2);
            this.panelUsers_Buttons.Controls.Add(this.btnRemoveUser);
            this.panelUsers_Buttons.Controls.Add(this.panelUsers_sep1);
            this.panelUsers_Buttons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelUsers_Buttons.Location = new System.Drawing.Point(0, 215);
            this.panelUsers_Buttons.Name = "panelUsers_Buttons";
            this.panelUsers_Buttons.Size = new System.Drawing.Size(456, 26);
            this.panelUsers_Buttons.TabIndex = 58;
            // 
            // btnAddUser
            // 
            this.btnAddUser.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnAddUser.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnAddUser.Location = new System.Drawing.Point(268, 2);
            this.btnAddUser.Name = "btnAddUser";
            this.btnAddUser.Size = new System.Drawing.Size(92, 24);
            this.btnAddUser.TabIndex = 15;
            this.btnAddUser.Text = "add";
            this.btnAddUser.UIStyle = Xceed.UI.UIStyle.Office2003;
            this.btnAddUser.Click += new System.EventHandler(this.btnNew_Click);
            // 
            // winPanel2
            // 
            this.winPanel2.Dock = System.Windows.Forms.DockStyle.Right;
            this.winPanel2.Location = new System.Drawing.Point(360, 2);
            this.winPanel2.Name = "winPanel2";
            this.winPanel2.Size = new System.Drawing.Size(4, 24);
            this.winPanel2.TabIndex = 16;
            // 
            // btnRemoveUser
            // 
            this.btnRemoveUser.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnRemoveUser.Enabled = false;
            this.btnRemoveUser.Location = new System.Drawing.Point(364, 2);
            this.btnRemoveUser.Name = "btnRemoveUser";
            this.btnRemoveUser.Size = new System.Drawing.Size(92, 24);
            this.btnRemoveUser.TabIndex = 17;
            this.btnRemoveUser.Text = "remove";
            this.btnRemoveUser.UIStyle = Xceed.UI.UIStyle.Office2003;
            this.btnRemoveUser.Click += new System.EventHandler(this.btnDel_Click);
            // 
            // panelUsers_sep1
            // 
            this.panelUsers_sep1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelUsers_sep1.Location = new System.Drawing.Point(0, 0);
            this.panelUsers_sep1.Name = "panelUsers_sep1";
            this.panelUsers_sep1.Size = new System.Drawing.Size(456, 2);
            this.panelUsers_sep1.TabIndex = 11;
            // 
            // panelSep1
            // 
            this.panelSep1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelSep1.Location = new System.Drawing.Point(0, 241);
            this.panelSep1.Name = "panelSep1";
            this.panelSep1.Size = new System.Drawing.Size(456, 6);
            this.panelSep1.TabIndex = 57;
            // 
            // panelButtons
            // 
            this.panelButtons.Controls.Add(this.btnSelAll);
            this.panelButtons.Controls.Add(this.panel2);
            this.panelButtons.Controls.Add(this.btnOK);
            this.panelButtons.Controls.Add(this.panelButtonsSep1);
            this.panelButtons.Controls.Add(this.btnCancel);
            this.panelButtons.Controls.Add(this.btnHelp);
            this.panelButtons.Controls.Add(this.panelButtonsTop1);
            this.panelButtons.Controls.Add(this.panelButtonsTop2);
            this.panelButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelButtons.Location = new System.Drawing.Point(10, 257);
            this.panelButtons.Name = "panelButtons";
            this.panelButtons.Size = new System.Drawing.Size(456, 29);
            this.panelButtons.TabIndex = 107;
            this.panelButtons.UIStyle = Xceed.UI.UIStyle.Office2003;
            // 
            // btnSelAll
            // 
            this.btnSelAll.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnSelAll.Image = ((System.Drawing.Image)(resources.GetObject("btnSelAll.Image")));
            this.btnSelAll.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnSelAll.Location = new System.Drawing.Point(96, 5);
            this.btnSelAll.Margins = new Xceed.Editors.Margins(3, 0, 0, 0);
            this.btnSelAll.Name = "btnSelAll";
            this.btnSelAll.Size = new System.Drawing.Size(100, 24);
            this.btnSelAll.TabIndex = 7;
            this.btnSelAll.Visible = false;
            this.btnSelAll.Click += new System.EventHandler(this.btnSelAll_Click);
            // 
            // panel2
            // 
            this.panel2.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel2.Location = new System.Drawing.Point(92, 5);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(4, 24);
            this.panel2.TabIndex = 6;
            // 
            // btnOK
            // 
            this.btnOK.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnOK.Location = new System.Drawing.Point(268, 5);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(92, 24);
            this.btnOK.TabIndex = 0;
            this.btnOK.Text = "BTN_OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // panelButtonsSep1
            // 
            this.panelButtonsSep1.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelButtonsSep1.Location = new System.Drawing.Point(360, 5);
            this.panelButtonsSep1.Name = "panelButtonsSep1";
            this.panelButtonsSep1.Size = new System.Drawing.Size(4, 24);
            this.panelButtonsSep1.TabIndex = 4;
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnCancel.Location = new System.Drawing.Point(364, 5);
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
            this.panelButtonsTop1.Size = new System.Drawing.Size(456, 4);
            this.panelButtonsTop1.TabIndex = 0;
            // 
            // panelButtonsTop2
            // 
            this.panelButtonsTop2.BackColor = System.Drawing.SystemColors.ControlDark;
            this.panelButtonsTop2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelButtonsTop2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelButtonsTop2.Location = new System.Drawing.Point(0, 0);
            this.panelButtonsTop2.Name = "panelButtonsTop2";
            this.panelButtonsTop2.Size = new System.Drawing.Size(456, 1);
            this.panelButtonsTop2.TabIndex = 1;
            // 
            // panel1
            // 
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(200, 100);
            this.panel1.TabIndex = 0;
            // 
            // panelDesc
            // 
            this.panelDesc.BackColor = System.Drawing.Color.FromArgb(15, 48, 99);
            this.panelDesc.Controls.Add(this.lblTitleDesc);
            this.panelDesc.Controls.Add(this.lblTitle);
            this.panelDesc.Controls.Add(this.picCaption);
            this.panelDesc.Controls.Add(this.panelCaption_sep2);
            this.panelDesc.Controls.Add(this.panelCaption_sep1);
            this.panelDesc.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelDesc.Location = new System.Drawing.Point(0, 0);
            this.panelDesc.Name = "panelDesc";
            this.panelDesc.Size = new System.Drawing.Size(476, 40);
            this.panelDesc.TabIndex = 6;
            // 
            // lblTitleDesc
            // 
            this.lblTitleDesc.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblTitleDesc.ForeColor = System.Drawing.Color.White;
            this.lblTitleDesc.Location = new System.Drawing.Point(32, 20);
            this.lblTitleDesc.Name = "lblTitleDesc";
            this.lblTitleDesc.Size = new System.Drawing.Size(444, 16);
            this.lblTitleDesc.TabIndex = 6;
            this.lblTitleDesc.Text = "[description]";
            // 
            // lblTitle
            // 
            this.lblTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblTitle.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTitle.ForeColor = System.Drawing.Color.White;
            this.lblTitle.Location = new System.Drawing.Point(32, 0);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(444, 20);
            this.lblTitle.TabIndex = 7;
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
            // panelCaption_sep2
            // 
            this.panelCaption_sep2.BackColor = System.Drawing.SystemColors.ControlDark;
            this.panelCaption_sep2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelCaption_sep2.Location = new System.Drawing.Point(0, 38);
            this.panelCaption_sep2.Name = "panelCaption_sep2";
            this.panelCaption_sep2.Size = new System.Drawing.Size(476, 1);
            this.panelCaption_sep2.TabIndex = 2;
            // 
            // panelCaption_sep1
            // 
            this.panelCaption_sep1.BackColor = System.Drawing.Color.White;
            this.panelCaption_sep1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelCaption_sep1.Location = new System.Drawing.Point(0, 39);
            this.panelCaption_sep1.Name = "panelCaption_sep1";
            this.panelCaption_sep1.Size = new System.Drawing.Size(476, 1);
            this.panelCaption_sep1.TabIndex = 3;
            // 
            // panelUsers
            // 
            this.panelUsers.Location = new System.Drawing.Point(0, 0);
            this.panelUsers.Name = "panelUsers";
            this.panelUsers.Size = new System.Drawing.Size(200, 100);
            this.panelUsers.TabIndex = 0;
            // 
            // imagelistItems
            // 
            this.imagelistItems.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imagelistItems.ImageStream")));
            this.imagelistItems.TransparentColor = System.Drawing.Color.Magenta;
            this.imagelistItems.Images.SetKeyName(0, "");
            this.imagelistItems.Images.SetKeyName(1, "");
            this.imagelistItems.Images.SetKeyName(2, "");
            this.imagelistItems.Images.SetKeyName(3, "");
            this.imagelistItems.Images.SetKeyName(4, "");
            this.imagelistItems.Images.SetKeyName(5, "");
            this.imagelistItems.Images.SetKeyName(6, "");
            this.imagelistItems.Images.SetKeyName(7, "");
            this.imagelistItems.Images.SetKeyName(8, "");
            this.imagelistItems.Images.SetKeyName(9, "");
            this.imagelistItems.Images.SetKeyName(10, "");
            // 
            // textEditor1.TemplateControl
            // 
            this.textEditor1.TemplateControl.BorderStyle = Xceed.Editors.EnhancedBorderStyle.None;
            this.textEditor1.TemplateControl.Controls.Add(this.textEditor1.TemplateControl.TextBoxArea);
            this.textEditor1.TemplateControl.DropDownButton = null;
            this.textEditor1.TemplateControl.Location = new System.Drawing.Point(0, 0);
            this.textEditor1.TemplateControl.Name = "";
            this.textEditor1.TemplateControl.TabIndex = 0;
            this.textEditor1.TemplateControl.TextPadding = new Xceed.Editors.Margins(2, 2, 0, 0);
            // 
            // textEditor2.TemplateControl
            // 
            this.textEditor2.TemplateControl.BorderStyle = Xceed.Editors.EnhancedBorderStyle.None;
            this.textEditor2.TemplateControl.Controls.Add(this.textEditor2.TemplateControl.TextBoxArea);
            this.textEditor2.TemplateControl.DropDownButton = null;
            this.textEditor2.TemplateControl.Location = new System.Drawing.Point(0, 0);
            this.textEditor2.TemplateControl.Name = "";
            this.textEditor2.TemplateControl.TabIndex = 0;
            this.textEditor2.TemplateControl.TextPadding = new Xceed.Editors.Margins(2, 2, 0, 0);
            // 
            // numericEditor1.TemplateControl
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
            // textEditor3.TemplateControl
            // 
            this.textEditor3.TemplateControl.BorderStyle = Xceed.Editors.EnhancedBorderStyle.None;
            this.textEditor3.TemplateControl.Controls.Add(this.textEditor3.TemplateControl.TextBoxArea);
            this.textEditor3.TemplateControl.DropDownButton = null;
            this.textEditor3.TemplateControl.Location = new System.Drawing.Point(0, 0);
            this.textEditor3.TemplateControl.Name = "";
            this.textEditor3.TemplateControl.TabIndex = 0;
            this.textEditor3.TemplateControl.TextPadding = new Xceed.Editors.Margins(2, 2, 0, 0);
            // 
            // textEditor4.TemplateControl
            // 
            this.textEditor4.TemplateControl.BorderStyle = Xceed.Editors.EnhancedBorderStyle.None;
            this.textEditor4.TemplateControl.Controls.Add(this.textEditor4.TemplateControl.TextBoxArea);
            this.textEditor4.TemplateControl.DropDownButton = null;
            this.textEditor4.TemplateControl.Location = new System.Drawing.Point(0, 0);
            this.textEditor4.TemplateControl.Name = "";
            this.textEditor4.TemplateControl.TabIndex = 0;
            this.textEditor4.TemplateControl.TextPadding = new Xceed.Editors.Margins(2, 2, 0, 0);
            // 
            // frmRuleExceptDialog
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(476, 341);
            this.ControlBox = false;
            this.Controls.Add(this.panelClient);
            this.Controls.Add(this.panelDesc);
            this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(400, 200);
            this.Name = "frmRuleExceptDialog";
            this.Padding = new System.Windows.Forms.Padding(0, 0, 0, 15);
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "RuleDescriptionForm";
            this.panelClient.ResumeLayout(false);
            this.panelUCClient.ResumeLayout(false);
            this.winPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridItems)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).EndInit();
            this.panelUsers_Buttons.ResumeLayout(false);
            this.panelButtons.ResumeLayout(false);
            this.panelDesc.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picCaption)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditor1.TemplateControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditor2.TemplateControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericEditor1.TemplateControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditor3.TemplateControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditor4.TemplateControl)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
