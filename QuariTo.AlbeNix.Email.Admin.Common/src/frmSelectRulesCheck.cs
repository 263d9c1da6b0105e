/*
 * Shows a modal dialog that lists the rules from the installation's rule table in a grid with a
 * check box column and a name column, and lets the user tick some or all of them. The caller
 * builds the form with an installation, calls FillList to load the rows, may set SelectedRules to
 * pre-tick rows, shows the dialog, and then reads SelectedRules or AllRulesSelected. Each grid row
 * keeps its IRule in Tag, which is how ticked rows are mapped back to rule ids. OK is refused
 * while nothing is ticked, and Cancel closes the form through the button's DialogResult.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Xceed.Grid;
using Xceed.Editors;
using Xceed.UI;

using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Resources;


namespace QuariTo.AlbeNix.Email.Admin.Common
{
	/// <summary>
	/// Dialog for choosing rules from a checked list.
	/// </summary>
	public class frmSelectRulesCheck : System.Windows.Forms.Form
	{
		#region variables

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Panel panelClient;
		private System.Windows.Forms.Panel panelSep1;
		private Xceed.Grid.DataRow dataRowTemplate1;
		private Xceed.Grid.DataCell celldataRowTemplate1column11;
		private Xceed.Grid.ColumnManagerRow columnManagerRow1;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column11;
		private Xceed.Grid.Column colName;
		private Xceed.Grid.Column colCheck;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column1;
		private Xceed.Grid.DataCell celldataRowTemplate1column1;
		private Xceed.Grid.GridControl gridItems;
		private Xceed.Editors.WinPanel panelButtons;
		private Xceed.Editors.WinButton btnSelNone;
		private System.Windows.Forms.Panel panel1;
		private Xceed.Editors.WinButton btnOK;
		private System.Windows.Forms.Panel panelButtonsSep1;
		private Xceed.Editors.WinButton btnCancel;
		private Xceed.Editors.WinButton btnSelAll;
		private Xceed.Editors.WinPanel panelButtonsTop1;
		private System.Windows.Forms.Panel panelButtonsTop2;
		private Xceed.Editors.WinPanel winPanel1;
		private Xceed.Grid.Editors.TextEditor textEditor1;
		private Xceed.Grid.Viewers.CheckBoxViewer checkBoxViewer1;
		private Xceed.Grid.Editors.CheckBoxEditor checkBoxEditor1;
		private ToolTip toolTip;
		/// <summary>
		/// Source of the rule table that FillList reads; it is set only after InitializeComponent
		/// has run.
		/// </summary>
		IAlbeNixEmailInstallation			_installation			= null;
		/// <summary>
		/// Created on the first key press and then reused, so the search keeps its state across
		/// later key presses.
		/// </summary>
		XceedGridSearch							gridSearch				= null;
		#endregion


		public frmSelectRulesCheck(IAlbeNixEmailInstallation installation)
		{
			// Any failure during setup is shown in an exception dialog instead of being thrown, so
			// the caller still gets a form instance.
			try
			{
				//
				// Required for Windows Form Designer support
				//
				InitializeComponent();

				_installation= installation;

				FontUtils.UpdateFont(this);
				// Restores the size that Dispose stores through SaveControlSize.
				LayoutUtils.LoadControlSize(System.Reflection.Assembly.GetExecutingAssembly(), this);

				this.Text = ResourceUtils.GetString("PP_UICOMPONENTS_FRMSELECTRULESCHECK_CAPTION");

				colName.Title						= ResourceUtils.GetString("PP_UICOMPONENTS_FRMSELECTRULESCHECK_COLRULENAME");
				
				btnOK.Text							= ResourceUtils.GetString("BTN_OK");
				btnCancel.Text						= ResourceUtils.GetString("BTN_CANCEL");
				
				btnSelAll.Text						= ResourceUtils.GetString("BTN_SELALL");
				toolTip.SetToolTip(btnSelAll, 
					ResourceUtils.GetString("PP_UICOMPONENTS_FRMSELECTRULESCHECK_TOOLTIP_SELECTALL"));
				
				btnSelNone.Text						= ResourceUtils.GetString("BTN_SELNONE");
				toolTip.SetToolTip(btnSelNone, 
					ResourceUtils.GetString("PP_UICOMPONENTS_FRMSELECTRULESCHECK_TOOLTIP_DESELECTALL"));
			}
			catch (Exception ex)
			{
				frmException fmrException = new frmException(ex);
				fmrException.ShowDialog();
			}
		}


		#region Dispose

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			try
			{
				if(disposing)
				{
					// Runs before base.Dispose, while the form and its size still exist.
					LayoutUtils.SaveControlSize(System.Reflection.Assembly.GetExecutingAssembly(), this);
					if (components != null) 
					{
						components.Dispose();
					}
				}
				base.Dispose( disposing );
			}
			catch (Exception ex)
			{
				frmException fmrException = new frmException(ex);
				fmrException.ShowDialog();
			}
		}

		#endregion


		#region Browser
		
		public SelectedItems SelectedRules
		{
			get
			{
				// Builds a new list on each call from the ticked rows only, with an empty
				// description. The bool cast relies on every CHECK cell holding a bool, which
				// FillList sets.
				SelectedItems items = new SelectedItems();
				foreach (DataRow row in gridItems.DataRows)
				{
					if ((bool)row.Cells["CHECK"].Value)
						items.Add((row.Tag as IRule).Id, row.Cells["NAME"].Value.ToString(), "");
				}
				
				return items;
			}
			set
			{
				foreach (DataRow row in gridItems.DataRows)
				{
					// An empty value ticks every row, so passing an empty list with three rules
					// loaded ticks all three. Otherwise a row is ticked only when its rule id is
					// found. This setter only touches rows that already exist, so FillList must be
					// called first.
					if (value.Count == 0 || value.GetByID((row.Tag as IRule).Id)!=null)
						row.Cells["CHECK"].Value = true;
					else
						row.Cells["CHECK"].Value = false;
				}
			}
		}


		public bool AllRulesSelected
		{
			get
			{
				foreach (DataRow row in gridItems.DataRows)
				{
					// Stops at the first unticked row. When the grid has no rows, the loop never
					// runs and the result is true.
					if ((bool)row.Cells["CHECK"].Value == false)
						return false;
				}
				
				return true;
			}
		}
		
		public void FillList(bool ShowUsersWithEmailOnly)
		{
			try
			{
				// Removes earlier rows so that calling FillList again does not add duplicates.
				gridItems.DataRows.Clear();
				DataRow row;

				// The table is disposed once the loop ends, and the rows keep the IRule objects in
				// Tag.
				using (TableRule ruleTable = new TableRule(_installation,
																_installation.AlbeNixComputer.Pipes.Configuration))
				{
					foreach (IRule rule in ruleTable.Rules)
					{
						row= gridItems.DataRows.AddNew();

						// Starting every row as false keeps the bool casts in SelectedRules and
						// AllRulesSelected valid.
						row.Cells["CHECK"].Value= false;
						row.Cells["NAME"].Value= rule.Name;
						row.Tag= rule;
						row.EndEdit();
					}
				}

				// Leaves the list unselected and scrolled to the first row after a reload.
				gridItems.SelectedRows.Clear();
				gridItems.Scroll(ScrollDirection.Top);
			}
			catch (Exception ex)
			{
				frmException fmrException = new frmException(ex);
				fmrException.ShowDialog();
			}
		}

		#endregion


		

		#region User Events

		private void btnSelAll_Click(object sender, System.EventArgs e)
		{
			// Brackets the bulk change to the check cells, and EndInit closes it once all rows are
			// set.
			gridItems.BeginInit();
			
			foreach (DataRow row in gridItems.DataRows)
			{
				row.Cells["CHECK"].Value = true;
			}
			
			gridItems.EndInit();		
		}

		private void btnSelNone_Click(object sender, System.EventArgs e)
		{
			gridItems.BeginInit();
			
			foreach (DataRow row in gridItems.DataRows)
			{
				row.Cells["CHECK"].Value = false;
			}
			
			gridItems.EndInit();	
		}

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			// Rebuilds the list from the grid; with zero rows ticked, the dialog stays open after
			// showing the message.
			if (SelectedRules.Count == 0)
			{
				MessageBox.Show(this,
					ResourceUtils.GetString("PP_UICOMPONENTS_FRMSELECTRULESCHECK_ERR_NORULESELECTED"), 
					ResourceUtils.GetString("MSGBOX_INFORMATION_CAPTION"),
					MessageBoxButtons.OK,
					MessageBoxIcon.Asterisk);
				return;								
			}

			DialogResult= DialogResult.OK;
			Close();
		}

		private void gridItems_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			if(gridSearch == null)
			{
				// Searches by the NAME column, using the typed characters.
				gridSearch = new XceedGridSearch(gridItems, "NAME");
			}
			gridSearch.DoSearch(e.KeyChar);
		}
		#endregion


		#region Designer generated code

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSelectRulesCheck));
			this.panelClient = new System.Windows.Forms.Panel();
			this.winPanel1 = new Xceed.Editors.WinPanel();
			this.gridItems = new Xceed.Grid.GridControl();
			this.colName = new Xceed.Grid.Column();
			this.colCheck = new Xceed.Grid.Column();
			this.dataRowTemplate1 = new Xceed.Grid.DataRow();
			this.celldataRowTemplate1column11 = new Xceed.Grid.DataCell();
			this.celldataRowTemplate1column1 = new Xceed.Grid.DataCell();
			this.columnManagerRow1 = new Xceed.Grid.ColumnManagerRow();
			this.cellcolumnManagerRow1column11 = new Xceed.Grid.ColumnManagerCell();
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
			this.winPanel1.BorderStyle = Xceed.Editors.EnhancedBorderStyle.SunkenFlat;
			this.winPanel1.Controls.Add(this.gridItems);
			this.winPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.winPanel1.Location = new System.Drawing.Point(10, 10);
			this.winPanel1.Name = "winPanel1";
			this.winPanel1.Size = new System.Drawing.Size(442, 333);
			this.winPanel1.TabIndex = 108;
			this.winPanel1.UIStyle = Xceed.UI.UIStyle.Office2003;
			// 
			// gridItems
			// 
			this.gridItems.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.gridItems.Columns.Add(this.colName);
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
			this.gridItems.SortedColumns.AddRange(new Xceed.Grid.Column[] {
            this.colName});
			this.gridItems.SynchronizeDetailGrids = false;
			this.gridItems.TabIndex = 0;
			this.gridItems.UIStyle = Xceed.UI.UIStyle.Office2003;
			this.gridItems.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.gridItems_KeyPress);
			// 
			// colName
			// 
			this.colName.SortDirection = Xceed.Grid.SortDirection.Ascending;
			this.colName.VisibleIndex = 1;
			this.colName.Width = 250;
			this.colName.Initialize("NAME", typeof(string));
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
			this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column11);
			this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column1);
			this.dataRowTemplate1.Height = 17;
			// 
			// celldataRowTemplate1column11
			// 
			this.celldataRowTemplate1column11.CanBeCurrent = false;
			this.celldataRowTemplate1column11.Initialize("NAME");
			// 
			// celldataRowTemplate1column1
			// 
			this.celldataRowTemplate1column1.Initialize("CHECK");
			// 
			// columnManagerRow1
			// 
			this.columnManagerRow1.AllowColumnReorder = false;
			this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column11);
			this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column1);
			this.columnManagerRow1.Height = 16;
			// 
			// cellcolumnManagerRow1column11
			// 
			this.cellcolumnManagerRow1column11.CanBeCurrent = false;
			this.cellcolumnManagerRow1column11.Initialize("NAME");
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
			this.panelButtons.TabIndex = 107;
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
			this.btnSelNone.Text = "Select none";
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
			this.btnSelAll.Text = "Select all";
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
			// checkBoxEditor1
			// 
			this.checkBoxEditor1.TemplateControl.Checked = false;
			this.checkBoxEditor1.TemplateControl.CheckState = System.Windows.Forms.CheckState.Unchecked;
			this.checkBoxEditor1.TemplateControl.Location = new System.Drawing.Point(0, 0);
			this.checkBoxEditor1.TemplateControl.Name = "";
			this.checkBoxEditor1.TemplateControl.TabIndex = 0;
			// 
			// frmSelectRulesCheck
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.BackColor = System.Drawing.SystemColors.Window;
			this.ClientSize = new System.Drawing.Size(462, 393);
			this.ControlBox = false;
			this.Controls.Add(this.panelClient);
			this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(470, 300);
			this.Name = "frmSelectRulesCheck";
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
			this.ResumeLayout(false);

		}
		#endregion
	}
}
