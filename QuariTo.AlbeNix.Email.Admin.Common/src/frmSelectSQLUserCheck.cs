/*
 * A modal dialog that fills a two-column grid of checkboxes and email addresses from a SQL query
 * and returns the checked rows as a SelectedUserItems collection. The caller builds it with a
 * connection string, calls FillList with a query that yields an ID and an email, and can then
 * preset checks through the SelectedUsers setter before showing it. That setter only touches rows
 * already present, so it must follow FillList. Each row keeps its ID in Tag, and the getter reads
 * the ID back from there. Errors in the constructor, FillList and Dispose are shown in
 * frmException and are not rethrown.
 */
using System;
using System.Text.RegularExpressions;
using System.Data.SqlClient;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Reflection;
using Xceed.Grid;
using Xceed.Grid.Editors;
using Xceed.Grid.Viewers;
using Xceed.Editors;

using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Common;
using QuariTo.AlbeNix.Email.Resources;

namespace QuariTo.AlbeNix.Email.Admin.Common {
	/// <summary>
	/// Dialog that lists users read from a SQL database and lets the user check them.
	/// </summary>
	public class frmSelectSQLUserCheck : System.Windows.Forms.Form {
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Panel panelClient;
		private System.Windows.Forms.Panel panelSep1;
		/// <summary>
		/// Template from which gridItems.DataRows.AddNew builds each row, holding one cell for
		/// EMAIL and one for CHECK.
		/// </summary>
		private Xceed.Grid.DataRow dataRowTemplate1;
		private Xceed.Grid.DataCell celldataRowTemplate1column12;
		private Xceed.Grid.ColumnManagerRow columnManagerRow1;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column12;
		/// <summary>
		/// The field names "EMAIL" and "CHECK" given to these columns in InitializeComponent are
		/// the keys used in every row.Cells lookup, so renaming one means changing those lookups
		/// too.
		/// </summary>
		private Xceed.Grid.Column colEmail;
		private Xceed.Grid.Column colCheck;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column1;
		private Xceed.Grid.DataCell celldataRowTemplate1column1;
		private Xceed.Editors.WinPanel panelButtons;
		private Xceed.Editors.WinButton btnOK;
		private System.Windows.Forms.Panel panelButtonsSep1;
		private Xceed.Editors.WinButton btnCancel;
		private Xceed.Editors.WinButton btnSelAll;
		private Xceed.Editors.WinPanel panelButtonsTop1;
		private System.Windows.Forms.Panel panelButtonsTop2;
		private System.Windows.Forms.Panel panel1;
		private Xceed.Editors.WinButton btnSelNone;
		private Xceed.Editors.WinPanel winPanel1;
		private Xceed.Grid.Editors.TextEditor textEditor1;
		private Xceed.Grid.Editors.TextEditor textEditor2;
		private Xceed.Grid.Viewers.CheckBoxViewer checkBoxViewer1;
		private Xceed.Grid.Editors.CheckBoxEditor checkBoxEditor1;
		private System.Windows.Forms.ToolTip toolTip;
		private Xceed.Grid.GridControl gridItems;
		/// <summary>
		/// Set once by the constructor; FillList derives the actual SqlConnection string from it on
		/// each call.
		/// </summary>
		private string _connectionString;
		/// <summary>
		/// Any exception during setup is shown in frmException and the form is still created, which
		/// may leave resource text unset.
		/// </summary>
		public frmSelectSQLUserCheck(string connectionString){
			try{
				//
				// Required for Windows Form Designer support
				//
				InitializeComponent();

				_connectionString=connectionString;

				FontUtils.UpdateFont(this);

				// Restores the size stored by the SaveControlSize call in Dispose, so the dialog
				// reopens at its last size.
				LayoutUtils.LoadControlSize(Assembly.GetExecutingAssembly(),this);

				//
				// Set Controls' Text from embedded resources
				//
				Text=ResourceUtils.GetString("PP_UICOMPONENTS_FRMSELECTUSERSCHECK_CAPTION");
				// These assignments run after InitializeComponent and replace the designer
				// placeholder texts such as "BTN_OK" with localized strings.
				colEmail.Title =ResourceUtils.GetString("FRM_SELECTUSER_COLEMAIL");
				btnOK.Text=ResourceUtils.GetString("BTN_OK");
				btnCancel.Text=ResourceUtils.GetString("BTN_CANCEL");
				btnSelAll.Text=ResourceUtils.GetString("BTN_SELALL");
				toolTip.SetToolTip(btnSelAll,ResourceUtils.GetString("PP_UICOMPONENTS_FRMSELECTUSERSCHECK_TOOLTIP_SELECTALL"));
				btnSelNone.Text=ResourceUtils.GetString("BTN_SELNONE");
				toolTip.SetToolTip(btnSelNone,ResourceUtils.GetString("PP_UICOMPONENTS_FRMSELECTUSERSCHECK_TOOLTIP_DESELECTALL"));
			}catch(Exception ex){
				// The exception is shown and swallowed, so construction still returns a form to
				// the caller.
				frmException frmex=new frmException(ex);
				frmex.ShowDialog();
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing ) {
			// Layout is saved only on explicit disposal, before the components are released.
			try {
				if( disposing ){
					//
					// Save the size and location of the control
					//
					LayoutUtils.SaveControlSize(Assembly.GetExecutingAssembly(),this);

					if(components != null)
						components.Dispose();

				}

				base.Dispose(disposing);
			}catch(Exception ex){
				// All steps share one try, so a failure at any step skips the steps that follow
				// it.
				frmException frmex=new frmException(ex);
				frmex.ShowDialog();
			}
		}

		#region Public Members
		/// <summary>
		/// Returns a SelectedUserItems collections for the users that were selected in the dialog
		/// </summary>
		public SelectedUserItems SelectedUsers{
          get{
				SelectedUserItems selItems=new SelectedUserItems();

				// Items are added in grid row order, so the result follows the order the query
				// returned.
				foreach(Xceed.Grid.DataRow row in gridItems.DataRows){

					// Every row gets a bool in CHECK when filled, so the cast expects that value
					// to be present.
					bool mark=(bool)row.Cells["CHECK"].Value;
					if(mark){
						string email=row.Cells["EMAIL"].Value.ToString();
						// The email is used as both the second and third text field, and the last
						// field is always empty.
						selItems.Add(new SelectedUserItem(Convert.ToInt32(row.Tag),
															 UserTypeEnum.User,
															 email,
															 email,
															 ""));
					}
				}
				return selItems;
		    }
		 
			// A null value throws at value.Count, and this setter has no try block to catch it.
			set{

				foreach(Xceed.Grid.DataRow row in gridItems.DataRows){
					// An empty collection checks every row; otherwise only rows whose Tag ID is in
					// the collection are checked. Rows are only ever set to true here, never
					// cleared.
					if(value.Count==0 || value.GetByID(Convert.ToInt32(row.Tag)) != null)
						row.Cells["CHECK"].Value=true;
				}
			}
		}
		/// <summary>
		/// True when every row is checked, including when the list is empty.
		/// </summary>
		public bool AllUsersSelected{
			get{
				// With three rows checked, checked, unchecked, the loop returns false at the third
				// row; with no rows it falls through to true.
				foreach(Xceed.Grid.DataRow row in gridItems.DataRows){
					bool mark=(bool)row.Cells["CHECK"].Value;
					if(!mark)
						return false;
				}
				return true;

			}
		}
		public void FillList(string query){
			try{
				// Clearing first means calling FillList again replaces the list instead of
				// appending to it.
				gridItems.BeginInit();
				gridItems.DataRows.Clear();

				// The provider=...; segment is stripped case-insensitively because SqlConnection
				// rejects a Provider keyword, so the same OLE DB style connection string can be
				// passed in unchanged.
				using(SqlConnection connection=new SqlConnection(Regex.Replace(_connectionString, @"provider=[^;]+;","",RegexOptions.IgnoreCase))){
					connection.Open();

					using(SqlCommand command=new SqlCommand(query, connection)){
						using(SqlDataReader reader=command.ExecuteReader()){
							while(reader.Read()){

								// AddNew creates the row from dataRowTemplate1 and opens it for
								// editing, and EndEdit commits it once all its cells are set.
								Xceed.Grid.DataRow newRow=gridItems.DataRows.AddNew();

								newRow.Cells["CHECK"].Value=false;
								// The query must return the numeric ID as column 0 and the email
								// text as column 1; GetInt32 and GetString throw on other types or
								// on NULL.
								newRow.Cells["EMAIL"].Value=reader.GetString(1);
								// The ID is kept in Tag rather than a grid column, so
								// SelectedUsers reads it back from Tag.
								newRow.Tag=reader.GetInt32(0);

								newRow.EndEdit();
							}
						}
					}
				}
				// Clears any row selection left over from loading and scrolls the grid.
				gridItems.SelectedRows.Clear();
				gridItems.Scroll(ScrollDirection.Previous);
	            // Ends the initialization opened at the start of FillList; the grid ReadOnly flag
	            // keeps the email column fixed while the CHECK column stays editable.
	            gridItems.EndInit();



			}catch(Exception ex){
				// Rows added before the failure stay in the grid, because the earlier Clear is not
				// undone.
				frmException frmex=new frmException(ex);
				frmex.ShowDialog();
			}
		}
		

		#endregion

		#region Event Handlers
		private void btnSelAll_Click(object sender, System.EventArgs e) {
			// BeginInit and EndInit bracket the bulk change so the grid updates once rather than
			// per row.
			gridItems.BeginInit();
			foreach(Xceed.Grid.DataRow row in gridItems.DataRows){
				row.Cells["CHECK"].Value=true;
			}
			gridItems.EndInit();

		}

		/// <summary>
		/// Mirror of btnSelAll_Click, setting every CHECK cell to false inside the same
		/// BeginInit/EndInit bracket.
		/// </summary>
		private void btnSelNone_Click(object sender, System.EventArgs e) {
			gridItems.BeginInit();
			foreach(Xceed.Grid.DataRow row in gridItems.DataRows){
				row.Cells["CHECK"].Value=false;
			}
			gridItems.EndInit();
		
		}

		private void btnOK_Click(object sender, System.EventArgs e) {
			// At least one user must be checked; otherwise the dialog stays open with DialogResult
			// unchanged.
			if(SelectedUsers.Count==0){
				MessageBox.Show(this,
								ResourceUtils.GetString("PP_UICOMPONENTS_FRMSELECTUSERSCHECK_ERR_NOUSERSELECTED"),
								ResourceUtils.GetString("MSGBOX_INFORMATION_CAPTION"),
								System.Windows.Forms.MessageBoxButtons.OK,
								System.Windows.Forms.MessageBoxIcon.Information);
				return;
			}
			// Only OK needs this code; btnCancel closes the dialog through its own DialogResult of
			// Cancel and its role as CancelButton.
			DialogResult=DialogResult.OK;
			Close();
		}
		#endregion

		#region Private Members
		/// <summary>
		/// Designer layout. The grid is ReadOnly overall, but colCheck overrides this with ReadOnly
		/// false, so only the checkbox can be edited, and SingleClickEdit lets one click toggle it.
		/// AcceptButton routes Enter through btnOK_Click. The captions set here are placeholders
		/// that the constructor overwrites.
		/// </summary>
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSelectSQLUserCheck));
			this.panelClient = new System.Windows.Forms.Panel();
			this.winPanel1 = new Xceed.Editors.WinPanel();
			this.gridItems = new Xceed.Grid.GridControl();
			this.colEmail = new Xceed.Grid.Column();
			this.colCheck = new Xceed.Grid.Column();
			this.dataRowTemplate1 = new Xceed.Grid.DataRow();
			this.celldataRowTemplate1column12 = new Xceed.Grid.DataCell();
			this.celldataRowTemplate1column1 = new Xceed.Grid.DataCell();
			this.columnManagerRow1 = new Xceed.Grid.ColumnManagerRow();
			this.cellcolumnManagerRow1column12 = new Xceed.Grid.ColumnManagerCell();
			this.cellcolumnManagerRow1column1 = new Xceed.Grid.ColumnManagerCell();
			this.panelSep1 = new System.Windows.Forms.Panel();
			this.panelButtons = new Xceed.Editors.WinPanel();
			this.btnSelNone = new Xceed.Editors.WinButton();
			this.panel1 = new System.Windows.Forms.Panel();
			this.btnOK = new Xceed.Editors.WinButton();
			this.panelButtonsSep1 = new System.Windows.Forms.Panel();
			this.btnCancel = new Xceed.Editors.WinButton();
			this.btnSelAll = new Xceed.Editors.WinButton();
			this.panelButtonsTop1 = new Xceed.Editors.WinPanel();
			this.panelButtonsTop2 = new System.Windows.Forms.Panel();
			this.textEditor1 = new Xceed.Grid.Editors.TextEditor();
			this.textEditor2 = new Xceed.Grid.Editors.TextEditor();
			this.checkBoxViewer1 = new Xceed.Grid.Viewers.CheckBoxViewer();
			this.checkBoxEditor1 = new Xceed.Grid.Editors.CheckBoxEditor();
			this.toolTip = new System.Windows.Forms.ToolTip(this.components);
			this.panelClient.SuspendLayout();
			this.winPanel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.gridItems)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).BeginInit();
			this.panelButtons.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.textEditor1.TemplateControl)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.textEditor2.TemplateControl)).BeginInit();
			this.SuspendLayout();
			// 
			// panelClient
			// 
			this.panelClient.Controls.Add(this.winPanel1);
			this.panelClient.Controls.Add(this.panelSep1);
			this.panelClient.Controls.Add(this.panelButtons);
			this.panelClient.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelClient.Location = new System.Drawing.Point(0, 0);
			this.panelClient.Name = "panelClient";
			this.panelClient.Padding = new System.Windows.Forms.Padding(10, 10, 10, 0);
			this.panelClient.Size = new System.Drawing.Size(462, 378);
			this.panelClient.TabIndex = 3;
			// 
			// winPanel1
			// 
			this.winPanel1.BorderStyle = Xceed.Editors.EnhancedBorderStyle.InsetBevel;
			this.winPanel1.Controls.Add(this.gridItems);
			this.winPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.winPanel1.Location = new System.Drawing.Point(10, 10);
			this.winPanel1.Name = "winPanel1";
			this.winPanel1.Size = new System.Drawing.Size(442, 333);
			this.winPanel1.TabIndex = 107;
			this.winPanel1.UIStyle = Xceed.UI.UIStyle.Office2003;
			// 
			// gridItems
			// 
			this.gridItems.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.gridItems.Columns.Add(this.colEmail);
			this.gridItems.Columns.Add(this.colCheck);
			this.gridItems.DataRowTemplate = this.dataRowTemplate1;
			this.gridItems.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gridItems.FixedColumnSplitter.Visible = false;
			this.gridItems.FixedHeaderRows.Add(this.columnManagerRow1);
			this.gridItems.GridLineBackColor = System.Drawing.Color.Transparent;
			this.gridItems.GridLineColor = System.Drawing.Color.Transparent;
			this.gridItems.HideSelection = true;
			this.gridItems.Location = new System.Drawing.Point(0, 0);
			this.gridItems.Name = "gridItems";
			this.gridItems.ReadOnly = true;
			this.gridItems.RowSelectorPane.Visible = false;
			this.gridItems.SelectionMode = System.Windows.Forms.SelectionMode.One;
			this.gridItems.ShowFocusRectangle = false;
			this.gridItems.SingleClickEdit = true;
			this.gridItems.Size = new System.Drawing.Size(440, 331);
			this.gridItems.SynchronizeDetailGrids = false;
			this.gridItems.TabIndex = 0;
			this.gridItems.UIStyle = Xceed.UI.UIStyle.Office2003;
			// 
			// colEmail
			// 
			this.colEmail.VisibleIndex = 1;
			this.colEmail.Width = 300;
			this.colEmail.Initialize("EMAIL", typeof(string));
			// 
			// colCheck
			// 
			this.colCheck.ReadOnly = false;
			this.colCheck.Title = "";
			this.colCheck.VisibleIndex = 0;
			this.colCheck.Width = 20;
			this.colCheck.Initialize("CHECK", typeof(bool));
			// 
			// dataRowTemplate1
			// 
			this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column12);
			this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column1);
			this.dataRowTemplate1.Height = 17;
			// 
			// celldataRowTemplate1column12
			// 
			this.celldataRowTemplate1column12.CanBeCurrent = false;
			this.celldataRowTemplate1column12.Initialize("EMAIL");
			// 
			// celldataRowTemplate1column1
			// 
			this.celldataRowTemplate1column1.Initialize("CHECK");
			// 
			// columnManagerRow1
			// 
			this.columnManagerRow1.AllowColumnReorder = false;
			this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column12);
			this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column1);
			this.columnManagerRow1.Height = 16;
			// 
			// cellcolumnManagerRow1column12
			// 
			this.cellcolumnManagerRow1column12.CanBeCurrent = false;
			this.cellcolumnManagerRow1column12.Initialize("EMAIL");
			// 
			// cellcolumnManagerRow1column1
			// 
			this.cellcolumnManagerRow1column1.Initialize("CHECK");
			// 
			// panelSep1
			// 
			this.panelSep1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panelSep1.Location = new System.Drawing.Point(10, 343);
			this.panelSep1.Name = "panelSep1";
			this.panelSep1.Size = new System.Drawing.Size(442, 6);
			this.panelSep1.TabIndex = 8;
			// 
			// panelButtons
			// 
			this.panelButtons.Controls.Add(this.btnSelNone);
			this.panelButtons.Controls.Add(this.panel1);
			this.panelButtons.Controls.Add(this.btnOK);
			this.panelButtons.Controls.Add(this.panelButtonsSep1);
			this.panelButtons.Controls.Add(this.btnCancel);
			this.panelButtons.Controls.Add(this.btnSelAll);
			this.panelButtons.Controls.Add(this.panelButtonsTop1);
			this.panelButtons.Controls.Add(this.panelButtonsTop2);
			this.panelButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panelButtons.Location = new System.Drawing.Point(10, 349);
			this.panelButtons.Name = "panelButtons";
			this.panelButtons.Size = new System.Drawing.Size(442, 29);
			this.panelButtons.TabIndex = 106;
			this.panelButtons.UIStyle = Xceed.UI.UIStyle.Office2003;
			// 
			// btnSelNone
			// 
			this.btnSelNone.Dock = System.Windows.Forms.DockStyle.Left;
			this.btnSelNone.Image = ((System.Drawing.Image)(resources.GetObject("btnSelNone.Image")));
			this.btnSelNone.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnSelNone.Location = new System.Drawing.Point(116, 5);
			this.btnSelNone.Margins = new Xceed.Editors.Margins(5, 0, 0, 0);
			this.btnSelNone.Name = "btnSelNone";
			this.btnSelNone.Size = new System.Drawing.Size(112, 24);
			this.btnSelNone.TabIndex = 6;
			this.btnSelNone.Click += new System.EventHandler(this.btnSelNone_Click);
			// 
			// panel1
			// 
			this.panel1.Dock = System.Windows.Forms.DockStyle.Left;
			this.panel1.Location = new System.Drawing.Point(112, 5);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(4, 24);
			this.panel1.TabIndex = 5;
			// 
			// btnOK
			// 
			this.btnOK.Dock = System.Windows.Forms.DockStyle.Right;
			this.btnOK.Location = new System.Drawing.Point(254, 5);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(92, 24);
			this.btnOK.TabIndex = 0;
			this.btnOK.Text = "BTN_OK";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// panelButtonsSep1
			// 
			this.panelButtonsSep1.Dock = System.Windows.Forms.DockStyle.Right;
			this.panelButtonsSep1.Location = new System.Drawing.Point(346, 5);
			this.panelButtonsSep1.Name = "panelButtonsSep1";
			this.panelButtonsSep1.Size = new System.Drawing.Size(4, 24);
			this.panelButtonsSep1.TabIndex = 4;
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Dock = System.Windows.Forms.DockStyle.Right;
			this.btnCancel.Location = new System.Drawing.Point(350, 5);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(92, 24);
			this.btnCancel.TabIndex = 1;
			this.btnCancel.Text = "BTN_CANCEL";
			// 
			// btnSelAll
			// 
			this.btnSelAll.Dock = System.Windows.Forms.DockStyle.Left;
			this.btnSelAll.Image = ((System.Drawing.Image)(resources.GetObject("btnSelAll.Image")));
			this.btnSelAll.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnSelAll.Location = new System.Drawing.Point(0, 5);
			this.btnSelAll.Margins = new Xceed.Editors.Margins(5, 0, 0, 0);
			this.btnSelAll.Name = "btnSelAll";
			this.btnSelAll.Size = new System.Drawing.Size(112, 24);
			this.btnSelAll.TabIndex = 2;
			this.btnSelAll.Click += new System.EventHandler(this.btnSelAll_Click);
			// 
			// panelButtonsTop1
			// 
			this.panelButtonsTop1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelButtonsTop1.Location = new System.Drawing.Point(0, 1);
			this.panelButtonsTop1.Name = "panelButtonsTop1";
			this.panelButtonsTop1.Size = new System.Drawing.Size(442, 4);
			this.panelButtonsTop1.TabIndex = 0;
			// 
			// panelButtonsTop2
			// 
			this.panelButtonsTop2.BackColor = System.Drawing.SystemColors.ControlDark;
			this.panelButtonsTop2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panelButtonsTop2.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelButtonsTop2.Location = new System.Drawing.Point(0, 0);
			this.panelButtonsTop2.Name = "panelButtonsTop2";
			this.panelButtonsTop2.Size = new System.Drawing.Size(442, 1);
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
			// checkBoxEditor1
			// 
			this.checkBoxEditor1.TemplateControl.Checked = false;
			this.checkBoxEditor1.TemplateControl.CheckState = System.Windows.Forms.CheckState.Unchecked;
			this.checkBoxEditor1.TemplateControl.Location = new System.Drawing.Point(0, 0);
			this.checkBoxEditor1.TemplateControl.Name = "";
			this.checkBoxEditor1.TemplateControl.TabIndex = 0;
			// 
			// frmSelectSQLUserCheck
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleMode = AutoScaleMode.None;
			this.BackColor = System.Drawing.SystemColors.Window;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(462, 393);
			this.ControlBox = false;
			this.Controls.Add(this.panelClient);
			this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(470, 300);
			this.Name = "frmSelectSQLUserCheck";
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
			((System.ComponentModel.ISupportInitialize)(this.textEditor1.TemplateControl)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.textEditor2.TemplateControl)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion
	}
}
