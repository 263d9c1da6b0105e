/*
 * Shows the system parameters in an editable two-column grid (name, value) and writes the edits
 * back through TableSystemParameter. LoadPropertyData adds one grid row per parameter and keeps
 * that parameter object in the row's Tag. The insertion-row, cell-edit and Delete-key handlers
 * only flag those Tag objects as new, changed or deleted. A deleted row is hidden rather than
 * removed. SavePropertyData later walks every row and turns the flags into add, update or delete
 * calls.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using QuariTo.Common;
using QuariTo.Data.Common;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Resources;

using Xceed.UI;
using Xceed.Editors;
using Xceed.Grid;
using Xceed.Utils;
using Xceed.Utils.Collections;

namespace QuariTo.AlbeNix.Email.Admin.Common
{
	public class ucStepSysParams : ucBaseWizard
	{
		#region Windows Form-Designer generated code
		private System.Windows.Forms.PictureBox picCaption;
		private Xceed.Grid.GridControl gridItems;
		private Xceed.Grid.ColumnManagerRow columnManagerRow1;
		private Xceed.Grid.DataRow dataRowTemplate1;
		private Xceed.Editors.WinPanel winPanel1;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column1;
		private Xceed.Grid.DataCell celldataRowTemplate1column1;
		private Xceed.Grid.Column colValue;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column2;
		private Xceed.Grid.DataCell celldataRowTemplate1column2;
		private Xceed.Grid.InsertionRow insertionRow1;
		private Xceed.Grid.InsertionCell cellinsertionRow1NAME;
		private Xceed.Grid.InsertionCell cellinsertionRow1VALUE;
		private Xceed.Grid.Column colName;

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// InitializeComponent must run first, because the column titles set below need colName and
		/// colValue to exist.
		/// </summary>
		public ucStepSysParams()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			//
			// Font
			//
			FontUtils.UpdateFont(this);

			//
			// Get saved user size
			//
			LayoutUtils.LoadControlSize(System.Reflection.Assembly.GetExecutingAssembly(), this);

			//
			// Load resources
			//
			colName.Title = ResourceUtils.GetString("FRMSYSPARAM_COLNAME");
			colValue.Title = ResourceUtils.GetString("FRMSYSPARAM_COLVALUE");
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// The user's control size is saved only on an explicit dispose, matching the
			// LoadControlSize call in the constructor.
			if( disposing )
			{
				//
				// Save last user size
				//
				LayoutUtils.SaveControlSize(System.Reflection.Assembly.GetExecutingAssembly(), this);

				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucStepSysParams));
			this.picCaption = new System.Windows.Forms.PictureBox();
			this.gridItems = new Xceed.Grid.GridControl();
			this.colName = new Xceed.Grid.Column();
			this.colValue = new Xceed.Grid.Column();
			this.dataRowTemplate1 = new Xceed.Grid.DataRow();
			this.celldataRowTemplate1column1 = new Xceed.Grid.DataCell();
			this.celldataRowTemplate1column2 = new Xceed.Grid.DataCell();
			this.columnManagerRow1 = new Xceed.Grid.ColumnManagerRow();
			this.cellcolumnManagerRow1column1 = new Xceed.Grid.ColumnManagerCell();
			this.cellcolumnManagerRow1column2 = new Xceed.Grid.ColumnManagerCell();
			this.insertionRow1 = new Xceed.Grid.InsertionRow();
			this.cellinsertionRow1NAME = new Xceed.Grid.InsertionCell();
			this.cellinsertionRow1VALUE = new Xceed.Grid.InsertionCell();
			this.winPanel1 = new Xceed.Editors.WinPanel();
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
			this.gridItems.UIStyle = Xceed.UI.UIStyle.System;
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
			this.celldataRowTemplate1column1.LeavingEdit += new Xceed.Grid.LeavingEditEventHandler(this.celldataRowTemplateName_LeavingEdit);
			this.celldataRowTemplate1column1.Initialize("NAME");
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
			this.cellinsertionRow1NAME.NullText = "";
			this.cellinsertionRow1NAME.Initialize("NAME");
			this.cellinsertionRow1VALUE.NullText = "";
			this.cellinsertionRow1VALUE.Initialize("VALUE");
			// 
			// winPanel1
			// 
			this.winPanel1.BorderStyle = Xceed.Editors.EnhancedBorderStyle.Flat;
			this.winPanel1.Controls.Add(this.gridItems);
			this.winPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.winPanel1.Location = new System.Drawing.Point(0, 0);
			this.winPanel1.Name = "winPanel1";
			this.winPanel1.Size = new System.Drawing.Size(544, 380);
			this.winPanel1.TabIndex = 8;
			this.winPanel1.UIStyle = Xceed.UI.UIStyle.System;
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

		/// <summary>
		/// Fixed values for the wizard frame: this is step 1 of 1, both buttons are enabled, and
		/// both images come from the hidden picCaption box.
		/// </summary>
		public override void Init( out string Title, out string TitleDesc, out string InformationText, out Image WizardImage, out Image PropertiesImage, out int StepIndex, out int StepCount, out bool EnableBack, out bool EnableNext)
		{
			Title = ResourceUtils.GetString("FRMSYSPARAM_TITLE");
			TitleDesc = ResourceUtils.GetString("FRMSYSPARAM_TITLEDESC");
			InformationText = "";
			WizardImage = picCaption.Image;
			PropertiesImage = picCaption.Image;
			StepIndex = 1;
			StepCount = 1;
			EnableBack = true;
			EnableNext = true;
		}

		public override bool ValidateData(bool ShowMessages)
		{
			// Ends an edit still open in the insertion row, so its text goes through
			// insertionRow1_EndingEdit and, if accepted, insertionRow1_RowInserted. The new row
			// then has its Tag before SavePropertyData reads it.
			if (insertionRow1.IsBeingEdited) insertionRow1.EndEdit();
			return true;
		}

		public override bool LoadPropertyData(object Item)
		{
			// Created and LastModified come from parameters beginning with "$". Missing ones fall
			// back to the unknown-user text and DateTime.MinValue.
			try
			{
				//
				// shared values for event handling
				//
				ItemDataList.Created = new Data.Common.UserModification(
					new Data.Common.User(
					Installation.GetSystemParameter("$SYS_SYSPAR_CUSER", ResourceUtils.GetString("ALLFORMS_DESC_UNKKNOWN"))),
					Installation.GetSystemParameter("$SYS_SYSPAR_CDATE", DateTime.MinValue));

				ItemDataList.LastModified = new Data.Common.UserModification(
					new Data.Common.User(
					Installation.GetSystemParameter("$SYS_SYSPAR_LMUSER", ResourceUtils.GetString("ALLFORMS_DESC_UNKKNOWN"))),
					Installation.GetSystemParameter("$SYS_SYSPAR_LMDATE", DateTime.MinValue));

			    // Hidden parameters stay hidden unless this parameter exists and is true.
			    bool bShowHidden = Installation.GetSystemParameter("SYS_SHOW_HIDDEN_SYSPARAMS", false);

				using (TableSystemParameter tsp = new TableSystemParameter(Installation, Installation.AlbeNixComputer.Pipes.Configuration))
				{
					foreach (ISystemParameter jo in tsp.SystemParameters)
					{
                        // In effect a row is shown when the name doesn't start with "$" or
                        // bShowHidden is true. So "$SYS_SYSPAR_CDATE" is listed only with the flag
                        // set, and "MAXSIZE" always is.
                        if (jo.Name.StartsWith("$") == false || (jo.Name.StartsWith("$") == true && bShowHidden == true)) //do not show system-changeable-only params
                        {
                            DataRow cr = gridItems.DataRows.AddNew();
                            cr.Cells["NAME"].Value = jo.Name;
                            cr.Cells["VALUE"].Value = jo.Value;
                            // Every loaded row carries its ISystemParameter here; the edit
                            // handlers and SavePropertyData cast Tag back and rely on it being
                            // present.
                            cr.Tag = jo;
                            cr.EndEdit();
                        }
					}
				}
			}
			catch (Exception ex)
			{
				frmException frm = new frmException(ex);
				frm.ShowDialog();
			}
			// Returns true even after an error dialog, so the step still opens with whatever rows
			// were added before the failure.
			return true;
		}

		public override bool SavePropertyData()
		{
			try
			{
				// The last-modified stamp is written before the row loop, so it changes on every
				// save, even with no edited rows.
				Installation.SetSystemParameter("$SYS_SYSPAR_LMDATE", DateTime.Now);
				Installation.SetSystemParameter("$SYS_SYSPAR_LMUSER", Installation.User.Name);

				using (TableSystemParameter tsp = new TableSystemParameter(Installation, Installation.AlbeNixComputer.Pipes.Configuration))
				{
					foreach (DataRow dr in gridItems.DataRows)
					{
						ISystemParameter sp = (ISystemParameter) dr.Tag;
						// Deletion is tested first, so a row that was changed and then deleted is
						// deleted rather than updated.
						if (sp.DeleteRecord == true && dr.Visible == false) /* only invisible rows !!!*/
						{
							tsp.DeleteSystemParameter(sp);
						}
						else if (sp.NewRecord == true && dr.Visible == true)
						{
							// New rows are added from their name and value; the placeholder object
							// built in insertionRow1_RowInserted isn't passed on.
							tsp.AddSystemParameter(Installation.User, sp.Name, sp.Value);				
						}
						else if (sp.ChangedRecord == true && dr.Visible == true)
						{
							tsp.UpdateSystemParameter(Installation.User, sp);				
						}
					}
				}
			}
			catch (Exception ex)
			{
				frmException frm = new frmException(ex);
				frm.ShowDialog();
				// Returns false so the caller can stop. Rows processed before the exception have
				// already been written.
				return false;
			}
			return true;
		}

		private void insertionRow1_EndingEdit(object sender, System.ComponentModel.CancelEventArgs e)
		{
			try
			{
				if (sender is InsertionRow)
				{
					InsertionRow row = (InsertionRow) sender;

					// An empty name cancels the insertion without a message, leaving the row open
					// for editing.
					if (String.IsNullOrEmpty((string)row.Cells["NAME"].Value) == true)
					{
						e.Cancel = true; // no empty name!
						return;
					}

					// Any existing data row with the same NAME blocks the insertion and shows an
					// error naming the duplicate.
					if (XceedUtils.CountAllRowColumnValue(gridItems.DataRows,
						"NAME", (string)row.Cells["NAME"].Value, true, false) > 0)
					{						
						MessageBox.Show(this, 
							ResourceUtils.GetString("FRMSYSPARAM_VALIDATION_EXISTS",
							(string)row.Cells["NAME"].Value), 
							ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), 
							MessageBoxButtons.OK, MessageBoxIcon.Error);
						e.Cancel = true; // no name doublettes !
						return;
					}

					if (String.IsNullOrEmpty((string)row.Cells["VALUE"].Value) == true)
					{
						// A null VALUE becomes "", so RowInserted stores an empty string rather
						// than null.
						row.Cells["VALUE"].Value = ""; // to set value to empty string "" for newly inserted empty rows without
					}
				}
			}
			catch (Exception ex)
			{
				frmException frm = new frmException(ex);
				frm.ShowDialog();
			}
		}

		private void insertionRow1_RowInserted(object sender, Xceed.Grid.RowInsertedEventArgs e)
		{
			// Id -1 together with NewRecord marks a parameter not yet stored; SavePropertyData
			// sends it to AddSystemParameter.
			ISystemParameter sp = new TableSystemParameter.SystemParameter(Installation, -1,
				(string)e.DataRow.Cells["NAME"].Value,
				(string)e.DataRow.Cells["VALUE"].Value,
				new UserModification(Installation.User, DateTime.Now),
				new UserModification(Installation.User, DateTime.Now));

			sp.NewRecord = true;
			
			e.DataRow.Tag = sp;
		}

		private void celldataRowTemplateName_LeavingEdit(object sender, Xceed.Grid.LeavingEditEventArgs e)
		{
			// The tag is only touched when the text really changes, so leaving a cell unchanged
			// doesn't set ChangedRecord.
			if (((Cell) sender).Value.ToString() != e.NewValue.ToString())
			{
				ISystemParameter sp = (ISystemParameter) ((Cell) sender).ParentRow.Tag;
				sp.Name = (string) e.NewValue;
				sp.ChangedRecord = true;
				// Clearing a name works like the Delete key: the parameter is flagged for deletion
				// and its row is hidden until save.
				if (String.IsNullOrEmpty(sp.Name) == true)
				{
					((ISystemParameter) ((Cell) sender).ParentRow.Tag).DeleteRecord = true;
					((Cell) sender).ParentRow.Visible = false;
				}
				((Cell) sender).ParentRow.Tag = sp;
			}
		}

		private void celldataRowTemplateValue_LeavingEdit(object sender, Xceed.Grid.LeavingEditEventArgs e)
		{
			if (((Cell) sender).Value.ToString() != e.NewValue.ToString())
			{
				ISystemParameter sp = (ISystemParameter) ((Cell) sender).ParentRow.Tag;
				sp.Value = (string) e.NewValue;
				sp.ChangedRecord = true;
				((Cell) sender).ParentRow.Tag = sp;
			}
		}

		private void gridItems_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			try
			{
				// Delete is ignored while the insertion row is being edited, so deleting
				// characters in a new entry doesn't hide the selected rows.
				if (e.KeyData == Keys.Delete && insertionRow1.IsBeingEdited == false && gridItems.SelectedRows.Count > 0)
				{
					foreach (DataRow row in gridItems.SelectedRows)
					{
						((ISystemParameter)row.Tag).DeleteRecord = true;
						row.Visible = false;
					}
				}
			}
			catch (Exception ex)
			{
				frmException frm = new frmException(ex);
				frm.ShowDialog();
			}
		}

		private void gridItems_PreviewKeyDown(object sender, System.Windows.Forms.PreviewKeyDownEventArgs e)
		{
			// Under a Japanese UI, any key other than Enter and the navigation keys first puts the
			// current editable cell into edit mode, so typing goes into the cell.
			if (gridItems.CurrentCell != null)
			{
				// JAPANESE FIX!!!: direct text entry without prior F2 or double-click is not supported by Xceed-Grid...
				if (ResourceUtils.Language.StartsWith("ja") &&
					e.KeyCode != Keys.Enter && // Enter, Arrow-Up, Arrow-Down, Arrow-Left, Arrow-Right, Page-Up, Page-Down, Home,	End
					e.KeyCode != Keys.Left && 
					e.KeyCode != Keys.Right && 
					e.KeyCode != Keys.Up && 
					e.KeyCode != Keys.Down && 
					e.KeyCode != Keys.Next && 
					e.KeyCode != Keys.Prior && 
					e.KeyCode != Keys.Home && 
					e.KeyCode != Keys.End &&
					gridItems.CurrentCell.ReadOnly == false && gridItems.CurrentCell.IsBeingEdited == false)
				{
					// Enter edit !!!
					gridItems.CurrentCell.EnterEdit();
				}
			}
		}
		
	}
}
