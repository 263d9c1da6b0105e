/*
 * Shows the system parameters as name/value rows in a grid, lets the user add, edit and
 * hide-to-delete them, and writes the changes back as one wizard step. LoadPropertyData fills the
 * grid and stores each row's ISystemParameter in its Tag. The insertion row, the cell edit
 * handlers and the Delete key set the NewRecord, ChangedRecord and DeleteRecord flags on that
 * object, and hide deleted rows. SavePropertyData then walks every row and turns each flag into an
 * add, update or delete on the table.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using QuariTo.AlbeNix.Signatures.Data.Common;
using System.Globalization;
using System.Reflection;

using Xceed.Editors;// WinPanel
using Xceed.Grid;//GridControl, Column, DataRow, DataCell, ColumnManagerRow, ColumnManagerCell, InsertionRow, InsertionCell
using Xceed.UI;
using Xceed.Utils.Collections; //ListBase

using QuariTo.AlbeNix.Signatures.Resources;
using QuariTo.Data.Common;
using QuariTo.Common;

namespace QuariTo.AlbeNix.Signatures.Admin.Common
{
	public class ucStepSysParams : ucBaseWizard
	{
		/// <summary>
		/// Hidden at run time; Init uses it only as the source of both wizard images.
		/// </summary>
		private PictureBox				picCaption;

		private GridControl				gridItems;
		private ColumnManagerRow		columnManagerRow1;
		private DataRow					dataRowTemplate1;
		private WinPanel				winPanel1;
		private ColumnManagerCell		cellcolumnManagerRow1column1;
		private DataCell				celldataRowTemplate1column1;
		private Column					colValue;
		private ColumnManagerCell		cellcolumnManagerRow1column2;
		private DataCell				celldataRowTemplate1column2;
		private InsertionRow			insertionRow1;
		private InsertionCell			cellinsertionRow1NAME;
		private InsertionCell			cellinsertionRow1VALUE;
        private Column colName;

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private Container components = null;

		public ucStepSysParams()
		{
			InitializeComponent();

            // Important! Fit to different designer fonts:
			Signatures.Resources.FontUtils.UpdateFont(this);

            // Restores a stored size for this control; Dispose saves it back under the same
            // assembly.
            LayoutUtils.LoadControlSize(Assembly.GetExecutingAssembly(), this);

            colName.Title = ResourceUtils.GetString("FRMSYSPARAM_COLNAME");
			colValue.Title = ResourceUtils.GetString("FRMSYSPARAM_COLVALUE");
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
            if (disposing)
            {
                // Runs only on an explicit dispose, so the size is saved just once, before the
                // base class tears the control down.
                LayoutUtils.SaveControlSize(Assembly.GetExecutingAssembly(), this);

                if (components != null)
                {
                    components.Dispose();
                }
            }
			base.Dispose( disposing );
		}

		/// <summary>
		/// Describes a wizard with one step (index 1 of 1) and both navigation buttons enabled; the
		/// information text is empty.
		/// </summary>
		public override void Init(out string Title, out string TitleDesc, out string InformationText, out Image WizardImage, out Image PropertiesImage, out Int32 StepIndex, out Int32 StepCount, out Boolean EnableBack, out Boolean EnableNext)
		{
			Title				= ResourceUtils.GetString("FRMSYSPARAM_TITLE");
			TitleDesc			= ResourceUtils.GetString("FRMSYSPARAM_TITLEDESC");
			InformationText		= "";
			WizardImage			= picCaption.Image;
			PropertiesImage		= picCaption.Image;

			StepIndex			= 1;
			StepCount			= 1;
			EnableBack			= true;
			EnableNext			= true;
		}

        public override bool ValidateData(Boolean ShowMessages)
		{
			// Commits a pending insertion row so it passes EndingEdit and gets a tagged parameter
			// before SavePropertyData runs. Returns true whatever ShowMessages is.
			if (insertionRow1.IsBeingEdited)
				insertionRow1.EndEdit();

			return true;
		}

		public override Boolean LoadPropertyData(Object Item)
		{
            try
			{
                // The audit data comes from "$"-prefixed parameters. A localized unknown-user text
                // and the current calendar's earliest date are passed as the second arguments.
                ItemDataList.Created				= new UserModification(new User(Installation.GetSystemParameter("$SYS_SYSPAR_CUSER", ResourceUtils.GetString("ALLFORMS_DESC_UNKKNOWN"))), Installation.GetSystemParameter("$SYS_SYSPAR_CDATE", CultureInfo.CurrentCulture.Calendar.MinSupportedDateTime));
                ItemDataList.LastModified			= new UserModification(new User(Installation.GetSystemParameter("$SYS_SYSPAR_LMUSER", ResourceUtils.GetString("ALLFORMS_DESC_UNKKNOWN"))), Installation.GetSystemParameter("$SYS_SYSPAR_LMDATE", CultureInfo.CurrentCulture.Calendar.MinSupportedDateTime));

                // When this is false, parameters whose names start with "$" stay out of the grid,
                // so they cannot be edited or deleted here.
                Boolean bShowHidden                 = Installation.GetSystemParameter("SYS_SHOW_HIDDEN_SYSPARAMS", false);

                using (TableSystemParameter table = new TableSystemParameter(Installation, Installation.AlbeNixComputer.Pipes.Configuration))
                {
                    foreach (ISystemParameter systemParameter in table.SystemParameters)
                    {
                        // For example, a parameter named "ABC" is always listed, while "$ABC" is
                        // listed only when bShowHidden is true.
                        if (!systemParameter.Name.StartsWith("$") || (systemParameter.Name.StartsWith("$") && bShowHidden != false))
                        {
                            DataRow newRow                  = gridItems.DataRows.AddNew();
                            newRow.Cells["NAME"].Value      = systemParameter.Name;
                            newRow.Cells["VALUE"].Value     = systemParameter.Value;
                            // Links the row to its parameter object; the edit handlers, the Delete
                            // key and SavePropertyData all read and flag it through this Tag.
                            newRow.Tag						= systemParameter;
                            newRow.EndEdit();
                        }
                    }
                }
            }
			catch(Exception exc)
			{
				frmException dlg = new frmException(exc, Installation.AlbeNixComputer);
				dlg.ShowDialog();
			}
			// Also returns true after an error has been shown in the dialog.
			return true;
		}

		public override Boolean SavePropertyData()
		{
            try
			{
				// Written before any row is processed, so the last-modified stamp changes even
				// when no row changed or a later row fails.
				Installation.SetSystemParameter("$SYS_SYSPAR_LMDATE", DateTime.Now);
				Installation.SetSystemParameter("$SYS_SYSPAR_LMUSER", Installation.User.Name);

                using (TableSystemParameter table = new TableSystemParameter(Installation, Installation.AlbeNixComputer.Pipes.Configuration))
                {
                    foreach (DataRow dataRow in gridItems.DataRows)
                    {
                        ISystemParameter systemParameter = (ISystemParameter)dataRow.Tag;

                        // The checks run in order, so a changed row that is later deleted is only
                        // deleted. A row added and then edited is only added, using the Name and
                        // Value that the cell handlers have already updated.
                        if (systemParameter.DeleteRecord && dataRow.Visible == false)
                        {
                            table.DeleteSystemParameter(systemParameter);
                        }
                        else if (systemParameter.NewRecord && dataRow.Visible == true)
                        {
                            table.AddSystemParameter(Installation.User, systemParameter.Name, systemParameter.Value);
                        }
                        else if (systemParameter.ChangedRecord && dataRow.Visible == true)
                        {
                            table.UpdateSystemParameter(Installation.User, systemParameter);
                        }
                    }
                }
			}
			catch(Exception exc)
			{
				frmException dlg = new frmException(exc, Installation.AlbeNixComputer);
				dlg.ShowDialog();
				return false;
			}
			// A failure is shown in the dialog and reported as false. Rows processed before the
			// error may already be written.
			return true;
		}

		#region InsertionRow
		/// <summary>
		/// Validates the insertion row before it becomes a data row; setting e.Cancel keeps the new
		/// row out of the grid.
		/// </summary>
		private void insertionRow1_EndingEdit(object sender, System.ComponentModel.CancelEventArgs e)
		{
            try
            {
                if (sender is InsertionRow)
                {
                    InsertionRow insertionRow = (InsertionRow)sender;
                    // An empty name cancels the insertion without a message.
                    if (!String.IsNullOrEmpty((String)insertionRow.Cells["NAME"].Value))
                    {
                        // The pending row is not yet in the grid when this count runs, so any
                        // match means the name is taken. The two flag arguments are passed
                        // as shown to the helper.
                        if (XceedUtils.CountAllRowColumnValue(gridItems.DataRows, "NAME", (String)insertionRow.Cells["NAME"].Value, true, false) > 0)
                        {
                            MessageBox.Show(this, ResourceUtils.GetString("FRMSYSPARAM_VALIDATION_EXISTS", (String)insertionRow.Cells["NAME"].Value), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                            e.Cancel = true;
                            return;
                        }

                        // Turns a blank value into an empty string, so RowInserted stores "" and
                        // not a missing value.
                        if (String.IsNullOrEmpty((String)insertionRow.Cells["VALUE"].Value))
                        {
                            insertionRow.Cells["VALUE"].Value = "";
                        }
                    }
                    else
                    {
                        // Reached when the name is empty.
                        e.Cancel = true;
                        return;
                    }
                }
            }
            catch (Exception exc)
            {
                frmException dlg = new frmException(exc, Installation.AlbeNixComputer);
                dlg.ShowDialog();
            }
		}

		private void insertionRow1_RowInserted(object sender, RowInsertedEventArgs e)
		{
			// Id -1 and stamps dated now for the current user mark a record not yet stored;
			// NewRecord makes SavePropertyData add it.
			ISystemParameter systemParameter		= new TableSystemParameter.SystemParameter(Installation, -1, (String)e.DataRow.Cells["NAME"].Value, (String)e.DataRow.Cells["VALUE"].Value, new UserModification(Installation.User, DateTime.Now), new UserModification(Installation.User, DateTime.Now));
			systemParameter.NewRecord				= true;
			e.DataRow.Tag							= systemParameter;
		}
		#endregion

		#region dataRowTemplate1
		/// <summary>
		/// Copies an edited name onto the tagged parameter and flags it as changed.
		/// </summary>
		private void celldataRowTemplateName_LeavingEdit(object sender, LeavingEditEventArgs e)
		{
			// Compares the text forms, so re-entering the same text leaves ChangedRecord unset and
			// no update is saved.
			if ((((Cell)sender as DataCell).Value).ToString() != (e.NewValue).ToString())
			{
				ISystemParameter systemParameter	= (ISystemParameter)((sender as DataCell).ParentRow).Tag;
				systemParameter.Name				= (String)e.NewValue;
				systemParameter.ChangedRecord		= true;
				((sender as DataCell).ParentRow).Tag = systemParameter;
			}
		}
		/// <summary>
		/// Same as the name handler, but for the value column.
		/// </summary>
		private void celldataRowTemplateValue_LeavingEdit(object sender, LeavingEditEventArgs e)
		{
			if ((((Cell)sender as DataCell).Value).ToString() != (e.NewValue).ToString())
			{
				ISystemParameter systemParameter	= (ISystemParameter)((sender as DataCell).ParentRow).Tag;
				systemParameter.Value				= (String)e.NewValue;
				systemParameter.ChangedRecord		= true;
				((sender as DataCell).ParentRow).Tag = systemParameter;
			}
		}

		/// <summary>
		/// Deletion is deferred: rows are only flagged and hidden, so SavePropertyData can still
		/// find them and delete the stored records.
		/// </summary>
		private void gridItems_KeyDown(object sender, KeyEventArgs e)
		{
            try
            {
                // Ignored while the insertion row is being edited. Otherwise every selected row is
                // handled, which is at most one because of the grid's selection mode.
                if (e.KeyData == Keys.Delete && insertionRow1.IsBeingEdited == false && gridItems.SelectedRows.Count > 0)
                {
                    foreach (DataRow dataRow in gridItems.SelectedRows)
                    {
                        (dataRow.Tag as ISystemParameter).DeleteRecord = true;
                        dataRow.Visible = false;
                    }
                }
            }
            catch (Exception exc)
            {
                frmException dlg = new frmException(exc, Installation.AlbeNixComputer);
                dlg.ShowDialog();
            }
        }
		#endregion

        #region XCEED Bugfixes
		/// <summary>
		/// The bug is the editor is not properly displayed in japanese environment, e.g. the characters will be replaced with '?'.
		/// </summary>
		private void gridItems_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
		{
			// Applies only to a Japanese UI language and an editable cell not yet in edit mode.
			// Return, the arrows, Page Up/Down, Home and End are excluded so that navigation still
			// works.
			if (gridItems.CurrentCell != null && ResourceUtils.Language.StartsWith("ja") && (e.KeyCode != Keys.Return && e.KeyCode != Keys.Left && e.KeyCode != Keys.Right && e.KeyCode != Keys.Up && e.KeyCode != Keys.Down && e.KeyCode != Keys.Next && e.KeyCode != Keys.Prior && e.KeyCode != Keys.Home && e.KeyCode != Keys.End) && (gridItems.CurrentCell.ReadOnly == false && gridItems.CurrentCell.IsBeingEdited == false))
			{
				gridItems.CurrentCell.EnterEdit();
			}
		}
		#endregion

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ucStepSysParams));
            this.picCaption = new PictureBox();
            this.gridItems = new GridControl();
            this.colName = new Column();
            this.colValue = new Column();
            this.dataRowTemplate1 = new DataRow();
            this.celldataRowTemplate1column1 = new DataCell();
            this.celldataRowTemplate1column2 = new DataCell();
            this.columnManagerRow1 = new ColumnManagerRow();
            this.cellcolumnManagerRow1column1 = new ColumnManagerCell();
            this.cellcolumnManagerRow1column2 = new ColumnManagerCell();
            this.insertionRow1 = new InsertionRow();
            this.cellinsertionRow1NAME = new InsertionCell();
            this.cellinsertionRow1VALUE = new InsertionCell();
            this.winPanel1 = new WinPanel();
            ((System.ComponentModel.ISupportInitialize)(this.picCaption)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridItems)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.insertionRow1)).BeginInit();
            this.winPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // picCaption
            // 
            this.picCaption.Image = ((System.Drawing.Image)(resources.GetObject("picCaption.Image")));
            this.picCaption.Location = new System.Drawing.Point(4, 348);
            this.picCaption.Name = "picCaption";
            this.picCaption.Size = new System.Drawing.Size(24, 20);
            this.picCaption.TabIndex = 6;
            this.picCaption.TabStop = false;
            this.picCaption.Visible = false;
            // 
            // gridItems
            // 
            this.gridItems.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.gridItems.Columns.Add(this.colName);
            this.gridItems.Columns.Add(this.colValue);
            this.gridItems.DataRowTemplate = this.dataRowTemplate1;
            this.gridItems.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridItems.FixedColumnSplitter.Visible = false;
            this.gridItems.FixedHeaderRows.Add(this.columnManagerRow1);
            this.gridItems.FixedHeaderRows.Add(this.insertionRow1);
            this.gridItems.GridLineBackColor = System.Drawing.Color.Transparent;
            this.gridItems.GridLineColor = System.Drawing.Color.Transparent;
            this.gridItems.Location = new System.Drawing.Point(0, 0);
            this.gridItems.Name = "gridItems";
            this.gridItems.SelectionMode = System.Windows.Forms.SelectionMode.One;
            this.gridItems.ShowFocusRectangle = false;
            this.gridItems.SingleClickEdit = true;
            this.gridItems.Size = new System.Drawing.Size(542, 378);
            this.gridItems.TabIndex = 7;
            this.gridItems.Trimming = System.Drawing.StringTrimming.None;
            this.gridItems.UIStyle = Xceed.UI.UIStyle.Office2007;
            this.gridItems.WordWrap = false;
            this.gridItems.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.gridItems_PreviewKeyDown);
            this.gridItems.KeyDown += new System.Windows.Forms.KeyEventHandler(this.gridItems_KeyDown);
            // 
            // colName
            // 
            this.colName.VisibleIndex = 0;
            this.colName.Width = 200;
            this.colName.Initialize("NAME", typeof(string));
            // 
            // colValue
            // 
            this.colValue.VisibleIndex = 1;
            this.colValue.Width = 200;
            this.colValue.Initialize("VALUE", typeof(string));
            // 
            // dataRowTemplate1
            // 
            this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column1);
            this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column2);
            this.dataRowTemplate1.Height = 18;
            // 
            // celldataRowTemplate1column1
            // 
            this.celldataRowTemplate1column1.LeavingEdit += new Xceed.Grid.LeavingEditEventHandler(this.celldataRowTemplateName_LeavingEdit);
            this.celldataRowTemplate1column1.Initialize("NAME");
            // 
            // celldataRowTemplate1column2
            // 
            this.celldataRowTemplate1column2.LeavingEdit += new Xceed.Grid.LeavingEditEventHandler(this.celldataRowTemplateValue_LeavingEdit);
            this.celldataRowTemplate1column2.Initialize("VALUE");
            // 
            // columnManagerRow1
            // 
            this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column1);
            this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column2);
            this.cellcolumnManagerRow1column1.Initialize("NAME");
            this.cellcolumnManagerRow1column2.Initialize("VALUE");
            // 
            // insertionRow1
            // 
            this.insertionRow1.Cells.Add(this.cellinsertionRow1NAME);
            this.insertionRow1.Cells.Add(this.cellinsertionRow1VALUE);
            this.insertionRow1.Height = 18;
            this.insertionRow1.EndingEdit += new System.ComponentModel.CancelEventHandler(this.insertionRow1_EndingEdit);
            this.insertionRow1.RowInserted += new Xceed.Grid.RowInsertedEventHandler(this.insertionRow1_RowInserted);
            // 
            // cellinsertionRow1NAME
            // 
            this.cellinsertionRow1NAME.NullText = "";
            this.cellinsertionRow1NAME.Initialize("NAME");
            // 
            // cellinsertionRow1VALUE
            // 
            this.cellinsertionRow1VALUE.NullText = "";
            this.cellinsertionRow1VALUE.Initialize("VALUE");
            // 
            // winPanel1
            // 
            this.winPanel1.BorderStyle = Xceed.Editors.EnhancedBorderStyle.Etched;
            this.winPanel1.Controls.Add(this.gridItems);
            this.winPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.winPanel1.Location = new System.Drawing.Point(0, 0);
            this.winPanel1.Name = "winPanel1";
            this.winPanel1.Size = new System.Drawing.Size(544, 380);
            this.winPanel1.TabIndex = 8;
            this.winPanel1.UIStyle = Xceed.UI.UIStyle.Office2007;
            // 
            // ucStepSysParams
            // 
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.winPanel1);
            this.Controls.Add(this.picCaption);
            this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "ucStepSysParams";
            this.Size = new System.Drawing.Size(544, 380);
            ((System.ComponentModel.ISupportInitialize)(this.picCaption)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridItems)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.insertionRow1)).EndInit();
            this.winPanel1.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion
	}
}
