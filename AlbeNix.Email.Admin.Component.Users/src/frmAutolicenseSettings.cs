/*
 * Shows the stored user selections (directory path, LDAP filter and a subtree flag) in an Xceed
 * grid and lets the user add, edit and delete them before writing the result back through
 * TableUserSelection. FillList loads the rows and also attaches the data-row EndingEdit handler
 * that marks rows as changed, so it has to run before the dialog is used. Each row's Tag holds an
 * IUserSelection, and the insertion, editing and Delete-key handlers set its NewRecord,
 * ChangedRecord and DeleteRecord flags. On OK, btnOK_Click first commits any open edit. It then
 * checks each selection not marked for deletion against the directory, and only after that adds,
 * updates or deletes records and closes with DialogResult.OK.
 */
using System;
using System.IO;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using QuariTo.AlbeNix.Email.Resources;
using QuariTo.AlbeNix.Email.Admin.Common;
using QuariTo.AlbeNix.Email.Data.Common;

namespace QuariTo.AlbeNix.Email.Admin.Component
{
	/// <summary>
	/// Dialog that edits the directory paths and LDAP filters used to pick users for automatic
	/// licensing. Each grid row carries its IUserSelection in Tag, and nothing is written to
	/// configuration until OK is pressed.
	/// </summary>
	public class frmAutolicenseSettings : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Panel panelTop;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Panel panelCaption_sep1;
		private System.Windows.Forms.Panel panelCaption_sep2;
		private System.Windows.Forms.Panel panelClient;
		private System.Windows.Forms.Panel panelUsers;
		private System.Windows.Forms.Panel panelTop_sep2;
		private Xceed.Grid.GridControl gridItems;
		private Xceed.Grid.DataRow dataRowTemplate1;
		private Xceed.Grid.DataCell celldataRowTemplate1column11;
		private Xceed.Grid.ColumnManagerRow columnManagerRow1;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column11;
		private Xceed.Editors.WinPanel winPanel1;
		private Xceed.Grid.Editors.TextEditor textEditor1;
		private Xceed.Grid.Viewers.NumericViewer numericViewer1;
		private Xceed.Grid.Editors.NumericEditor numericEditor1;
		private System.Windows.Forms.Label lblTitleDesc;
		private System.Windows.Forms.Label lblTitle;
		private Xceed.Editors.WinPanel panelButtons;
		private Xceed.Editors.WinButton btnOK;
		private System.Windows.Forms.Panel panelButtonsSep1;
		private Xceed.Editors.WinButton btnCancel;
		private Xceed.Editors.WinPanel panelButtonsTop1;
		private System.Windows.Forms.Panel panelButtonsTop2;
		private PictureBox picCaption;
		private Xceed.Grid.Column colFilter;
		private Xceed.Grid.DataCell celldataRowTemplate1column12;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column12;
		private Xceed.Grid.Column colName;
		private Xceed.Grid.InsertionRow insertionRow1;
		private Xceed.Grid.InsertionCell cellinsertionRow1PATH;
		private Xceed.Grid.InsertionCell cellinsertionRow1FILTER;
		private Xceed.Grid.Column colSearchSub;
		private Xceed.Grid.DataCell celldataRowTemplate1column1;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column1;
		private Xceed.Grid.InsertionCell cellinsertionRow1column1;

		/// <summary>
		/// Installation given to the constructor. It supplies the configuration pipe for each
		/// TableUserSelection, the user passed to add and update calls, and the context for new
		/// UserSelection objects.
		/// </summary>
		private IAlbeNixEmailInstallation _installation;

		/// <summary>
		/// Any exception during setup is shown in frmException and swallowed, so the caller still
		/// gets a form object, possibly only partly set up.
		/// </summary>
		public frmAutolicenseSettings(IAlbeNixEmailInstallation installation)
		{
			try
			{
				InitializeComponent();
				_installation = installation;

				// Font and saved size are applied after InitializeComponent so they replace the
				// designer values; the size saved by Dispose is what LoadControlSize restores
				// here.
				FontUtils.UpdateFont(this);
				LayoutUtils.LoadControlSize(System.Reflection.Assembly.GetExecutingAssembly(), this);

				// lang
				this.Text = ResourceUtils.GetString("PP4_USERS_FRMAUTOLICENSE_CAPTION");
				this.lblTitle.Text = ResourceUtils.GetString("PP4_USERS_FRMAUTOLICENSE_LBLTITLE");
				this.lblTitleDesc.Text = ResourceUtils.GetString("PP4_USERS_FRMAUTOLICENSE_LBLTITLEDESC");
				// colName is bound to the PATH field; both PATH and FILTER columns show the same
				// default string as NullText when a value is null.
				this.colName.Title = ResourceUtils.GetString("PP4_USERS_FRMAUTOLICENSE_COLPATH");
				this.colName.NullText = ResourceUtils.GetString("PP4_USERS_FRMAUTOLICENSE_COLFILTER_DEFAULT");
				this.colFilter.Title = ResourceUtils.GetString("PP4_USERS_FRMAUTOLICENSE_COLFILTER");
				this.colFilter.NullText = ResourceUtils.GetString("PP4_USERS_FRMAUTOLICENSE_COLFILTER_DEFAULT");
				this.colSearchSub.Title = ResourceUtils.GetString("PP4_USERS_FRMAUTOLICENSE_COLRECURSIVE");
				this.btnOK.Text = ResourceUtils.GetString("BTN_OK");
				this.btnCancel.Text = ResourceUtils.GetString("BTN_CANCEL");
                // The recursive cell stays hidden, and path and filter show blank, until the
                // insertion row is edited; EditBegun and EditEnded switch these back and forth.
                this.insertionRow1.Cells["RECURSIVE"].Visible = false;
				this.insertionRow1.Cells["PATH"].NullText = "";
                this.insertionRow1.Cells["FILTER"].NullText = "";
			}
			catch (Exception ex)
			{
				frmException dlg = new frmException(ex);
				dlg.ShowDialog();
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			try
			{
				// Size is saved only on an explicit dispose and before the components are
				// released, so the next dialog opens at the size the user left it.
				if( disposing )
				{
                    LayoutUtils.SaveControlSize(System.Reflection.Assembly.GetExecutingAssembly(), this);

					if(components != null)
					{
						components.Dispose();
					}
				}
				base.Dispose( disposing );
			}
			catch (Exception ex)
			{
				frmException dlg = new frmException(ex);
				dlg.ShowDialog();
			}
		}

        /// <summary>
        /// Appends one grid row per stored selection and attaches the row EndingEdit handler. A
        /// second call would add every row again and subscribe the handler twice.
        /// </summary>
        public void FillList()
        {
            try
            {
                try
                {
                    // The table is only read here and is disposed before scrolling; btnOK_Click
                    // opens a fresh one for writing.
                    using (TableUserSelection user_selections = new TableUserSelection(_installation, _installation.AlbeNixComputer.Pipes.Configuration))
                    {
                        foreach (IUserSelection us in user_selections.UserSelections)
                        {
                            // Empty strings become null so the column NullText shows for missing
                            // values, matching what the editing handlers store.
                            Xceed.Grid.DataRow row = gridItems.DataRows.AddNew();
                            row.Cells["PATH"].Value = string.IsNullOrEmpty(us.Path) ? null : us.Path;
                            row.Cells["FILTER"].Value = string.IsNullOrEmpty(us.Filter) ? null : us.Filter;
                            // The recursive checkbox maps to Subtree scope; any other scope shows
                            // as not recursive.
                            row.Cells["RECURSIVE"].Value = (us.Scope == UserSelectionScopeEnum.Subtree);
                            row.Tag = us;
                            row.EndEdit();
                        }
                    }

                    // Scrolls to the first page so the sorted list starts at the top after
                    // loading.
                    gridItems.Scroll(Xceed.Grid.ScrollDirection.FirstPage);
                }
                catch (Exception ex)
                {
                    frmException dlg = new frmException(ex);
                    dlg.ShowDialog();
                }
            }
            finally
            {
                // The EndingEdit handler is attached only after loading, so rows added by FillList
                // are not flagged as changed. It sits in finally so editing still marks rows even
                // when loading fails.
                dataRowTemplate1.EndingEdit += new CancelEventHandler(dataRowTemplate1_EndingEdit);
            }
        }

        /// <summary>
        /// Validates all selections and, only if the user accepts every warning, stores the changes
        /// and closes the dialog with OK.
        /// </summary>
        private void btnOK_Click(object sender, System.EventArgs e)
        {
            // Ending the insertion row's edit commits typed text as a new data row and fires
            // RowInserted, which sets that row's Tag before the loops below read it.
            if (insertionRow1.IsBeingEdited)
            {
                insertionRow1.EndEdit();
            }

            // Open edits on existing rows are committed so dataRowTemplate1_EndingEdit copies
            // their latest values into the IUserSelection before validation.
            foreach (Xceed.Grid.DataRow dr in gridItems.DataRows)
            {
                if (dr.IsBeingEdited)
                {
                    dr.EndEdit();
                }
            }

            // All selections are checked against the directory before any are saved. Answering No
            // to a warning returns with nothing written and the dialog left open; Yes keeps the
            // entry and goes on checking.
            foreach (Xceed.Grid.DataRow dr in gridItems.DataRows)
            {

                // Rows added through the insertion row get their Tag in insertionRow1_RowInserted,
                // and loaded rows get theirs in FillList, so every data row is expected to carry
                // an IUserSelection here.
                IUserSelection us = (IUserSelection)dr.Tag;
                try
                {
                    // Selections marked for deletion are not checked, since they will only be
                    // removed.
                    if (!us.DeleteRecord)
                    {
                        // Any exception from building or binding the root entry falls through to
                        // the path warning in the outer catch.
                        using (System.DirectoryServices.DirectoryEntry rootEntry = us.GetDirectoryEntry())
                        {
                            // Reading Name binds the entry, so an unreachable or invalid path
                            // throws here and shows the path warning.
                            String name = rootEntry.Name;

                            // With no filter the selection is path-only, so the bind above is the
                            // whole check.
                            if (!string.IsNullOrEmpty(us.Filter))
                            {
                                try
                                {
                                    // Only objectClass is requested to keep the test search small.
                                    // The scope enum is cast directly to SearchScope, so its
                                    // numeric values must match Base, OneLevel and Subtree.
                                    using (System.DirectoryServices.DirectorySearcher dirSearcher = new System.DirectoryServices.DirectorySearcher(rootEntry, us.Filter, new string[] { "objectClass" }, (System.DirectoryServices.SearchScope)us.Scope))
                                    {
                                        // The search runs only to prove the filter parses and runs
                                        // under this root and scope; its results are not used.
                                        dirSearcher.FindAll();

                                    }
                                }
                                catch
                                {
                                    // The inner catch keeps a bad filter from reaching the outer
                                    // catch, so the user sees the filter warning instead of the
                                    // path warning.
                                    if (MessageBox.Show(this, ResourceUtils.GetString("PP4_USERS_FRMAUTOLICENSE_VALIDATE_FILTER", us.Path), ResourceUtils.GetString("MSGBOX_EXCLAMATION_CAPTION"), MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes)
                                    {
                                        return;
                                    }
                                }
                            }

                        }
                    }
                }
                catch
                {
                    // The path warning works the same way: any answer other than Yes leaves the
                    // dialog open with nothing saved.
                    if (MessageBox.Show(this, ResourceUtils.GetString("PP4_USERS_FRMAUTOLICENSE_VALIDATE_PATH", us.Path), ResourceUtils.GetString("MSGBOX_EXCLAMATION_CAPTION"), MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes)
                    {
                        return;
                    }
                }
            }


            // Rows follow the New, Delete and Changed flags. A new row that was then deleted is
            // skipped because it was never stored, and an unchanged loaded row is not written.
            using (TableUserSelection user_selections = new TableUserSelection(_installation, _installation.AlbeNixComputer.Pipes.Configuration))
            {
                // Hidden rows are still in DataRows, which is how deletions reach this loop.
                foreach (Xceed.Grid.DataRow dr in gridItems.DataRows)
                {
                    IUserSelection us = (IUserSelection)dr.Tag;
                    // A stored row marked for deletion is removed from configuration.
                    if (!us.NewRecord && us.DeleteRecord)
                    {
                        user_selections.DeleteUserSelection(us);
                    }
                    else if (us.NewRecord && !us.DeleteRecord)
                    {
                        // NewRecord is checked before ChangedRecord, so a new row that was edited
                        // after insertion is still added, not updated. Its Type is computed again
                        // from the current filter.
                        user_selections.AddUserSelection(_installation.User, string.IsNullOrEmpty(us.Filter) ? UserSelectionTypeEnum.Path : UserSelectionTypeEnum.Filter,
                            us.Scope, us.Guid, us.Server, us.PathType, us.Path, us.Filter, us.Credentials, us.AutoLicense);
                    }
                    else if (us.ChangedRecord && !us.DeleteRecord)
                    {
                        // Type follows the filter: an empty filter makes it a path selection,
                        // otherwise a filter selection.
                        us.Type = string.IsNullOrEmpty(us.Filter) ? UserSelectionTypeEnum.Path : UserSelectionTypeEnum.Filter;
                        // Only rows marked by the EndingEdit handler reach this update; rows left
                        // as loaded are not written.
                        user_selections.UpdateUserSelection(_installation.User, us);
                    }
                }
            }


            // This point is reached only after every warning was answered Yes and all writes have
            // run.
            DialogResult = DialogResult.OK;
            this.Close();
        }

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmAutolicenseSettings));
			this.panelTop = new System.Windows.Forms.Panel();
			this.lblTitleDesc = new System.Windows.Forms.Label();
			this.lblTitle = new System.Windows.Forms.Label();
			this.panelCaption_sep1 = new System.Windows.Forms.Panel();
			this.panelCaption_sep2 = new System.Windows.Forms.Panel();
			this.picCaption = new System.Windows.Forms.PictureBox();
			this.panelClient = new System.Windows.Forms.Panel();
			this.panelUsers = new System.Windows.Forms.Panel();
			this.winPanel1 = new Xceed.Editors.WinPanel();
			this.gridItems = new Xceed.Grid.GridControl();
			this.colName = new Xceed.Grid.Column();
			this.colFilter = new Xceed.Grid.Column();
			this.colSearchSub = new Xceed.Grid.Column();
			this.dataRowTemplate1 = new Xceed.Grid.DataRow();
			this.celldataRowTemplate1column11 = new Xceed.Grid.DataCell();
			this.celldataRowTemplate1column12 = new Xceed.Grid.DataCell();
			this.celldataRowTemplate1column1 = new Xceed.Grid.DataCell();
			this.columnManagerRow1 = new Xceed.Grid.ColumnManagerRow();
			this.cellcolumnManagerRow1column11 = new Xceed.Grid.ColumnManagerCell();
			this.cellcolumnManagerRow1column12 = new Xceed.Grid.ColumnManagerCell();
			this.cellcolumnManagerRow1column1 = new Xceed.Grid.ColumnManagerCell();
			this.insertionRow1 = new Xceed.Grid.InsertionRow();
			this.cellinsertionRow1PATH = new Xceed.Grid.InsertionCell();
			this.cellinsertionRow1FILTER = new Xceed.Grid.InsertionCell();
			this.cellinsertionRow1column1 = new Xceed.Grid.InsertionCell();
			this.panelTop_sep2 = new System.Windows.Forms.Panel();
			this.panelButtons = new Xceed.Editors.WinPanel();
			this.btnOK = new Xceed.Editors.WinButton();
			this.panelButtonsSep1 = new System.Windows.Forms.Panel();
			this.btnCancel = new Xceed.Editors.WinButton();
			this.panelButtonsTop1 = new Xceed.Editors.WinPanel();
			this.panelButtonsTop2 = new System.Windows.Forms.Panel();
			this.textEditor1 = new Xceed.Grid.Editors.TextEditor();
			this.numericViewer1 = new Xceed.Grid.Viewers.NumericViewer();
			this.numericEditor1 = new Xceed.Grid.Editors.NumericEditor();
			this.panelTop.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.picCaption)).BeginInit();
			this.panelClient.SuspendLayout();
			this.panelUsers.SuspendLayout();
			this.winPanel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.gridItems)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.insertionRow1)).BeginInit();
			this.panelButtons.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.textEditor1.TemplateControl)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericEditor1.TemplateControl)).BeginInit();
			this.SuspendLayout();
			// 
			// panelTop
			// 
			this.panelTop.BackColor = System.Drawing.Color.FromArgb(((byte)(15)), ((byte)(48)), ((byte)(99)));
			this.panelTop.Controls.Add(this.lblTitleDesc);
			this.panelTop.Controls.Add(this.lblTitle);
			this.panelTop.Controls.Add(this.panelCaption_sep1);
			this.panelTop.Controls.Add(this.panelCaption_sep2);
			this.panelTop.Controls.Add(this.picCaption);
			this.panelTop.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelTop.Location = new System.Drawing.Point(0, 0);
			this.panelTop.Name = "panelTop";
			this.panelTop.Size = new System.Drawing.Size(554, 40);
			this.panelTop.TabIndex = 2;
			// 
			// lblTitleDesc
			// 
			this.lblTitleDesc.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblTitleDesc.ForeColor = System.Drawing.Color.White;
			this.lblTitleDesc.Location = new System.Drawing.Point(32, 20);
			this.lblTitleDesc.Name = "lblTitleDesc";
			this.lblTitleDesc.Size = new System.Drawing.Size(522, 16);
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
			this.lblTitle.Size = new System.Drawing.Size(522, 20);
			this.lblTitle.TabIndex = 11;
			this.lblTitle.Text = "[PROPERTIES CAPTION]";
			this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblTitle.UseMnemonic = false;
			// 
			// panelCaption_sep1
			// 
			this.panelCaption_sep1.BackColor = System.Drawing.SystemColors.ControlDark;
			this.panelCaption_sep1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panelCaption_sep1.Location = new System.Drawing.Point(32, 38);
			this.panelCaption_sep1.Name = "panelCaption_sep1";
			this.panelCaption_sep1.Size = new System.Drawing.Size(522, 1);
			this.panelCaption_sep1.TabIndex = 2;
			// 
			// panelCaption_sep2
			// 
			this.panelCaption_sep2.BackColor = System.Drawing.Color.White;
			this.panelCaption_sep2.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panelCaption_sep2.Location = new System.Drawing.Point(32, 39);
			this.panelCaption_sep2.Name = "panelCaption_sep2";
			this.panelCaption_sep2.Size = new System.Drawing.Size(522, 1);
			this.panelCaption_sep2.TabIndex = 3;
			// 
			// picCaption
			// 
			this.picCaption.Dock = System.Windows.Forms.DockStyle.Left;
			this.picCaption.Image = ((System.Drawing.Image)(resources.GetObject("picCaption.Image")));
			this.picCaption.Location = new System.Drawing.Point(0, 0);
			this.picCaption.Name = "picCaption";
			this.picCaption.Size = new System.Drawing.Size(32, 40);
			this.picCaption.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.picCaption.TabIndex = 14;
			this.picCaption.TabStop = false;
			this.picCaption.Visible = false;
			// 
			// panelClient
			// 
			this.panelClient.Controls.Add(this.panelUsers);
			this.panelClient.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelClient.Location = new System.Drawing.Point(0, 40);
			this.panelClient.Name = "panelClient";
			this.panelClient.Padding = new System.Windows.Forms.Padding(10, 10, 10, 0);
			this.panelClient.Size = new System.Drawing.Size(554, 287);
			this.panelClient.TabIndex = 0;
			// 
			// panelUsers
			// 
			this.panelUsers.Controls.Add(this.winPanel1);
			this.panelUsers.Controls.Add(this.panelTop_sep2);
			this.panelUsers.Controls.Add(this.panelButtons);
			this.panelUsers.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelUsers.Location = new System.Drawing.Point(10, 10);
			this.panelUsers.Name = "panelUsers";
			this.panelUsers.Size = new System.Drawing.Size(534, 277);
			this.panelUsers.TabIndex = 21;
			// 
			// winPanel1
			// 
			this.winPanel1.BorderStyle = Xceed.Editors.EnhancedBorderStyle.FixedSingle;
			this.winPanel1.Controls.Add(this.gridItems);
			this.winPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.winPanel1.Location = new System.Drawing.Point(0, 0);
			this.winPanel1.Name = "winPanel1";
			this.winPanel1.Size = new System.Drawing.Size(534, 244);
			this.winPanel1.TabIndex = 25;
			this.winPanel1.UIStyle = Xceed.UI.UIStyle.System;
			// 
			// gridItems
			// 
			this.gridItems.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.gridItems.Columns.Add(this.colName);
			this.gridItems.Columns.Add(this.colFilter);
			this.gridItems.Columns.Add(this.colSearchSub);
			this.gridItems.DataRowTemplate = this.dataRowTemplate1;
			this.gridItems.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gridItems.FixedColumnSplitter.Visible = false;
			this.gridItems.FixedHeaderRows.Add(this.columnManagerRow1);
			this.gridItems.FixedHeaderRows.Add(this.insertionRow1);
			this.gridItems.GridLineBackColor = System.Drawing.Color.Transparent;
			this.gridItems.GridLineColor = System.Drawing.Color.Transparent;
			this.gridItems.Location = new System.Drawing.Point(0, 0);
			this.gridItems.Name = "gridItems";
			this.gridItems.Size = new System.Drawing.Size(532, 242);
			this.gridItems.SortedColumns.AddRange(new Xceed.Grid.Column[] {
																			  this.colName});
			this.gridItems.TabIndex = 24;
			this.gridItems.KeyDown += new System.Windows.Forms.KeyEventHandler(this.gridItems_KeyDown);
			// 
			// colName
			// 
			this.colName.SortDirection = Xceed.Grid.SortDirection.Ascending;
			this.colName.VisibleIndex = 0;
			this.colName.Width = 200;
			this.colName.Initialize("PATH", typeof(string));
			// 
			// colFilter
			// 
			this.colFilter.VisibleIndex = 1;
			this.colFilter.Width = 200;
			this.colFilter.Initialize("FILTER", typeof(string));
			// 
			// colSearchSub
			// 
			this.colSearchSub.VisibleIndex = 2;
			this.colSearchSub.Initialize("RECURSIVE", typeof(bool));
			// 
			// dataRowTemplate1
			// 
			this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column11);
			this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column12);
			this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column1);
			this.dataRowTemplate1.Height = 17;
			this.celldataRowTemplate1column11.Initialize("PATH");
			this.celldataRowTemplate1column12.Initialize("FILTER");
			this.celldataRowTemplate1column1.Initialize("RECURSIVE");
			// 
			// columnManagerRow1
			// 
			this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column11);
			this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column12);
			this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column1);
			this.columnManagerRow1.Height = 17;
			this.cellcolumnManagerRow1column11.Initialize("PATH");
			this.cellcolumnManagerRow1column12.Initialize("FILTER");
			this.cellcolumnManagerRow1column1.Initialize("RECURSIVE");
			// 
			// insertionRow1
			// 
			this.insertionRow1.Cells.Add(this.cellinsertionRow1PATH);
			this.insertionRow1.Cells.Add(this.cellinsertionRow1FILTER);
			this.insertionRow1.Cells.Add(this.cellinsertionRow1column1);
			this.insertionRow1.EditEnded += new System.EventHandler(this.insertionRow1_EditEnded);
			this.insertionRow1.EndingEdit += new System.ComponentModel.CancelEventHandler(this.insertionRow1_EndingEdit);
			this.insertionRow1.EditBegun += new System.EventHandler(this.insertionRow1_EditBegun);
			this.insertionRow1.RowInserted += new Xceed.Grid.RowInsertedEventHandler(this.insertionRow1_RowInserted);
			this.cellinsertionRow1PATH.Initialize("PATH");
			this.cellinsertionRow1FILTER.Initialize("FILTER");
			this.cellinsertionRow1column1.Initialize("RECURSIVE");
			// 
			// panelTop_sep2
			// 
			this.panelTop_sep2.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panelTop_sep2.Location = new System.Drawing.Point(0, 244);
			this.panelTop_sep2.Name = "panelTop_sep2";
			this.panelTop_sep2.Size = new System.Drawing.Size(534, 4);
			this.panelTop_sep2.TabIndex = 23;
			// 
			// panelButtons
			// 
			this.panelButtons.Controls.Add(this.btnOK);
			this.panelButtons.Controls.Add(this.panelButtonsSep1);
			this.panelButtons.Controls.Add(this.btnCancel);
			this.panelButtons.Controls.Add(this.panelButtonsTop1);
			this.panelButtons.Controls.Add(this.panelButtonsTop2);
			this.panelButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panelButtons.Location = new System.Drawing.Point(0, 248);
			this.panelButtons.Name = "panelButtons";
			this.panelButtons.Size = new System.Drawing.Size(534, 29);
			this.panelButtons.TabIndex = 100;
			this.panelButtons.UIStyle = Xceed.UI.UIStyle.System;
			// 
			// btnOK
			// 
			this.btnOK.Dock = System.Windows.Forms.DockStyle.Right;
			this.btnOK.Location = new System.Drawing.Point(346, 5);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(92, 24);
			this.btnOK.TabIndex = 0;
			this.btnOK.Text = "BTN_OK";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// panelButtonsSep1
			// 
			this.panelButtonsSep1.Dock = System.Windows.Forms.DockStyle.Right;
			this.panelButtonsSep1.Location = new System.Drawing.Point(438, 5);
			this.panelButtonsSep1.Name = "panelButtonsSep1";
			this.panelButtonsSep1.Size = new System.Drawing.Size(4, 24);
			this.panelButtonsSep1.TabIndex = 4;
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Dock = System.Windows.Forms.DockStyle.Right;
			this.btnCancel.Location = new System.Drawing.Point(442, 5);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(92, 24);
			this.btnCancel.TabIndex = 1;
			this.btnCancel.Text = "BTN_CANCEL";
			// 
			// panelButtonsTop1
			// 
			this.panelButtonsTop1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelButtonsTop1.Location = new System.Drawing.Point(0, 1);
			this.panelButtonsTop1.Name = "panelButtonsTop1";
			this.panelButtonsTop1.Size = new System.Drawing.Size(534, 4);
			this.panelButtonsTop1.TabIndex = 0;
			// 
			// panelButtonsTop2
			// 
			this.panelButtonsTop2.BackColor = System.Drawing.SystemColors.ControlDark;
			this.panelButtonsTop2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panelButtonsTop2.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelButtonsTop2.Location = new System.Drawing.Point(0, 0);
			this.panelButtonsTop2.Name = "panelButtonsTop2";
			this.panelButtonsTop2.Size = new System.Drawing.Size(534, 1);
			this.panelButtonsTop2.TabIndex = 1;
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
			// frmAutolicenseSettings
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.BackColor = System.Drawing.SystemColors.Window;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(554, 342);
			this.ControlBox = false;
			this.Controls.Add(this.panelClient);
			this.Controls.Add(this.panelTop);
			this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(410, 350);
			this.Name = "frmAutolicenseSettings";
			this.Padding = new System.Windows.Forms.Padding(0, 0, 0, 15);
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "PP30_COMPUTERPAD_FRM_SECURITY_CAPTION";
			this.panelTop.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.picCaption)).EndInit();
			this.panelClient.ResumeLayout(false);
			this.panelUsers.ResumeLayout(false);
			this.winPanel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.gridItems)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.insertionRow1)).EndInit();
			this.panelButtons.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.textEditor1.TemplateControl)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericEditor1.TemplateControl)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		private void insertionRow1_EndingEdit(object sender, System.ComponentModel.CancelEventArgs e)
		{
		}

		/// <summary>
		/// Creates the IUserSelection for a row just committed from the insertion row, using the
		/// typed cell values.
		/// </summary>
		private void insertionRow1_RowInserted(object sender, Xceed.Grid.RowInsertedEventArgs e)
		{
			// Example: a path with no filter and the checkbox cleared becomes a Path-type
			// selection with Base scope, a new GUID and the Computer path type.
			try
			{
				// A new row left with an empty checkbox counts as not recursive, so the cast to
				// bool below does not fail on null.
				if (e.DataRow.Cells["RECURSIVE"].Value == null)
				{
					e.DataRow.Cells["RECURSIVE"].Value = false;
				}

				// -1 and NewRecord mark a selection with no stored record yet; btnOK_Click adds it
				// through AddUserSelection.
				IUserSelection us = new TableUserSelection.UserSelection(_installation, -1, 
					string.IsNullOrEmpty((string)e.DataRow.Cells["FILTER"].Value) ? UserSelectionTypeEnum.Path : UserSelectionTypeEnum.Filter,
					(bool)(e.DataRow.Cells["RECURSIVE"].Value) ? UserSelectionScopeEnum.Subtree : UserSelectionScopeEnum.Base,             
					Guid.NewGuid(), null, UserPathTypeEnum.Computer, (string)e.DataRow.Cells["PATH"].Value, (string)e.DataRow.Cells["FILTER"].Value,
					null, true,
					new UserModification(_installation.User), new UserModification(_installation.User));

				// Without NewRecord set, btnOK_Click would treat the row as already stored and
				// never add it.
				us.NewRecord = true;

				e.DataRow.Tag = us;
			}
			catch (Exception ex)
			{
				frmException dlg = new frmException(ex);
				dlg.ShowDialog();
			}
		}

		/// <summary>
		/// Runs for every data row edit that ends after FillList, including rows that were not
		/// really altered, so ChangedRecord can be set with no actual change.
		/// </summary>
		private void dataRowTemplate1_EndingEdit(object sender, CancelEventArgs e)
		{
			try
			{
				// The cast assumes the sender is the data row whose edit is ending, not the
				// template the handler was attached to.
				Xceed.Grid.DataRow dr = (Xceed.Grid.DataRow)sender;
				// path
				if (string.IsNullOrEmpty((string) dr.Cells["PATH"].Value))
				{
					// Blank text is stored as null so the column NullText shows, and later
					// IsNullOrEmpty checks give the same result for empty and null.
					dr.Cells["PATH"].Value = null;
				}

				// filter
				if (string.IsNullOrEmpty((string) dr.Cells["FILTER"].Value))
				{
					dr.Cells["FILTER"].Value = null;
				}

				IUserSelection us = (IUserSelection)dr.Tag;
				// Rows without a Tag are left as they are; rows from FillList and from the
				// insertion row both carry one.
				if (us != null)
				{
					us.Path = (string)dr.Cells["PATH"].Value;
					us.Filter = (string)dr.Cells["FILTER"].Value;
					// RECURSIVE has to hold a bool here. A null value would throw, and the
					// exception dialog would show with the flags left unchanged.
					us.Scope = (bool) dr.Cells["RECURSIVE"].Value ? UserSelectionScopeEnum.Subtree : UserSelectionScopeEnum.Base;
                    // Example: clearing the filter text stores null, so Type becomes Path while
                    // Scope still follows the checkbox.
                    us.Type = string.IsNullOrEmpty(us.Filter) ? UserSelectionTypeEnum.Path : UserSelectionTypeEnum.Filter;
					us.ChangedRecord = true;
				}
			}
			catch (Exception ex)
			{
				frmException dlg = new frmException(ex);
				dlg.ShowDialog();
			}
		}

		/// <summary>
		/// The Delete key hides the selected rows and marks their selections for deletion. Nothing
		/// is removed from configuration until OK.
		/// </summary>
		private void gridItems_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			try
			{
				// Delete is ignored while the insertion row is being edited so the key removes
				// text instead of rows.
				if (e.KeyData == Keys.Delete
					&& !insertionRow1.IsBeingEdited
					&& gridItems.SelectedRows.Count > 0)
				{
					foreach (Xceed.Grid.DataRow row in gridItems.SelectedRows)
					{
						// Deleted rows are only hidden and flagged; btnOK_Click still iterates
						// them, skips their checks and deletes them from configuration. Cancel
						// discards the flag.
						row.Visible = false;
						// The selection is reached through Tag, the same object btnOK_Click later
						// reads from the hidden row.
						IUserSelection us = row.Tag as IUserSelection;
						us.DeleteRecord = true;
					}
				}
			}
			catch (Exception ex)
			{
				frmException dlg = new frmException(ex);
				dlg.ShowDialog();
			}
		}

		/// <summary>
		/// Runs when typing starts in the insertion row. It shows the checkbox and placeholder text
		/// that stay hidden while the row is idle.
		/// </summary>
		private void insertionRow1_EditBegun(object sender, System.EventArgs e)
		{
			// New entries default to recursive.
			this.insertionRow1.Cells["RECURSIVE"].Value = true;
			this.insertionRow1.Cells["RECURSIVE"].Visible = true;
			// The placeholder reuses the column default string for both cells.
			this.insertionRow1.Cells["PATH"].NullText = ResourceUtils.GetString("PP4_USERS_FRMAUTOLICENSE_COLFILTER_DEFAULT");
			this.insertionRow1.Cells["FILTER"].NullText = ResourceUtils.GetString("PP4_USERS_FRMAUTOLICENSE_COLFILTER_DEFAULT");
		}

		/// <summary>
		/// Runs when the insertion row leaves edit mode. It hides the checkbox and the filter
		/// placeholder again and turns blank text into null.
		/// </summary>
		private void insertionRow1_EditEnded(object sender, System.EventArgs e)
		{
			this.insertionRow1.Cells["RECURSIVE"].Visible = false;
            this.insertionRow1.Cells["FILTER"].NullText = "";

			// filter
			if(string.IsNullOrEmpty((string) this.insertionRow1.Cells["FILTER"].Value))
			{
				this.insertionRow1.Cells["FILTER"].Value = null;
			}

            // path
            if (string.IsNullOrEmpty((string)this.insertionRow1.Cells["PATH"].Value))
            {
                this.insertionRow1.Cells["PATH"].Value = null;
            }
		}
	}
}
