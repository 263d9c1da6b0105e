/*
 * Editor control for the subject replacement action: a grid with FIND, REPLACE and CASE columns
 * plus a header insertion row for typing new entries. SetData parses the action's data string into
 * grid rows and GetData serializes the rows back, each row as find¬replace¬T or F, rows joined by
 * |. ValidateSelection commits any pending insertion and then requires at least one row. The
 * insertion row handlers give CASE a check box only while a row is typed and refuse to commit a
 * row with an empty FIND. Most handlers show exceptions in the frmException dialog instead of
 * letting them escape.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.ComponentModel;
using System.Text;
using System.Reflection;
using System.Data;
using System.Data.Common;
using System.Security.Principal;
using System.Security.Cryptography;

using Xceed.Grid;
using Xceed.UI;
using Xceed.Utils.Collections;

using QuariTo.Common;
using QuariTo.Data.Common;
using QuariTo.AlbeNix.Email.Resources;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Admin.Common;

namespace QuariTo.AlbeNix.Email.Admin.Component
{
	public class ucActReplaceInSubj : QuariTo.AlbeNix.Email.Admin.Common.ucBaseRuleDialog
	{
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.PictureBox picCaption;
		private System.Windows.Forms.PictureBox picCategory;
		private Xceed.Grid.ColumnManagerRow columnManagerRow1;
		private Xceed.Grid.DataRow dataRowTemplate1;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column1;
		private Xceed.Grid.DataCell celldataRowTemplate1column1;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column11;
		private Xceed.Grid.DataCell celldataRowTemplate1column11;
		private Xceed.Grid.InsertionRow insertionRow1;
		private Xceed.Grid.InsertionCell cellinsertionRow1NAME;
		private Xceed.Grid.InsertionCell cellinsertionRow1VALUE;
		private Xceed.Grid.GridControl gridItems;
		private QuariTo.AlbeNix.Email.Data.Common.IAction _action;
		private Xceed.Grid.Column colFind;
		private Xceed.Grid.Column colReplace;
		private Xceed.Grid.Column colCase;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column12;
		private Xceed.Grid.InsertionCell cellinsertionRow1column1;
		private Xceed.Grid.DataCell celldataRowTemplate1column12;
		private Xceed.Editors.WinPanel winPanel1;
		private Xceed.Grid.Editors.TextEditor textEditor1;
		private Xceed.Grid.Editors.TextEditor textEditor2;
		private Xceed.Grid.Viewers.CheckBoxViewer checkBoxViewer1;
		private Xceed.Grid.Editors.CheckBoxEditor checkBoxEditor1;
		private IAlbeNixEmailComponent _component;

		public ucActReplaceInSubj(QuariTo.AlbeNix.Email.Data.Common.IAction action)
		{
			try
			{
				// Must run first, because the column fields titled below are created here.
				InitializeComponent();
				FontUtils.UpdateFont(this);
				// Restores a saved size; Dispose stores it again with SaveControlSize.
				QuariTo.AlbeNix.Email.Admin.Common.LayoutUtils.LoadControlSize(Assembly.GetExecutingAssembly(), this); 

				_action = action;

				colFind.Title = ResourceUtils.GetString("PP4_RULES_FRMREPLACEINSUBJECT_COLFIND");
				colReplace.Title = ResourceUtils.GetString("PP4_RULES_FRMREPLACEINSUBJECT_COLREPLACE");
				colCase.Title = ResourceUtils.GetString("PP4_RULES_FRMREPLACEINSUBJECT_COLCASE");
			}
			catch (System.Exception ex)
			{
				QuariTo.AlbeNix.Email.Admin.Common.frmException frm = new QuariTo.AlbeNix.Email.Admin.Common.frmException(ex);
				frm.ShowDialog();
			}
		}

		protected override void Dispose(bool disposing)
		{
			try
			{
				if (disposing)
				{
					QuariTo.AlbeNix.Email.Admin.Common.LayoutUtils.SaveControlSize(Assembly.GetExecutingAssembly(), this); 
					if(components != null)
					{
						components.Dispose();
					}
				}
				base.Dispose( disposing );
			}
			catch (System.Exception ex)
			{
				QuariTo.AlbeNix.Email.Admin.Common.frmException frm = new QuariTo.AlbeNix.Email.Admin.Common.frmException(ex);
				frm.ShowDialog();
			}
		}
		#region Component Designer generated code
		
		public override Image CaptionImage
		{
			get
			{
				return this.picCaption.Image;
			}
		}

		public override Image CategoryImage
		{
			get
			{
				return this.picCategory.Image;
			}
		}

		public override Size MinimumSize
		{
			get
			{
				// Reports a constant 470 by 200 pixels.
				return new Size(470, 200);
			}
		}

		#endregion
		#region Functions

		public override void SetData(IAlbeNixEmailComponent component, string Data)
		{
			try
			{
				_component = component;
				// Existing rows are discarded so SetData replaces the grid contents instead of
				// appending, and the insertion row's CASE cell starts idle.
				gridItems.DataRows.Clear();
				this.cellinsertionRow1column1.CellViewer = null;
				this.cellinsertionRow1column1.CellEditor = null;

				if (Data.Length > 0)
				{
					// Example: "abc¬xyz¬T|foo¬¬F" gives rows (abc, xyz, true) and (foo, empty,
					// false). Pieces without ¬ or without exactly three fields are skipped
					// silently. Values are not escaped, so a text holding | or ¬ splits
					// differently here.
					string[] lines = Data.Split("|".ToCharArray());

					foreach (string line in lines)
					{
						if (line.IndexOf("¬") != -1)
						{
							string[] parameters = line.Split("¬".ToCharArray());

							if (parameters.Length == 3)
							{
								Xceed.Grid.DataRow row = gridItems.DataRows.AddNew();
								row.Cells["FIND"].Value = parameters[0];
								row.Cells["REPLACE"].Value = parameters[1];
								// Only an exact "T" sets CASE; anything else, including "t", reads
								// as false.
								row.Cells["CASE"].Value = (parameters[2].Equals("T"));
								row.EndEdit();
							}
						}
					}
				}
			}
			catch (System.Exception ex)
			{
				QuariTo.AlbeNix.Email.Admin.Common.frmException frm = new QuariTo.AlbeNix.Email.Admin.Common.frmException(ex);
				frm.ShowDialog();
			}
		}

		public override void GetData(out string Data, out string Description)
		{
			// Both outputs start empty, so a grid with no rows gives ""; Description is never
			// filled.
			Data = "";
			Description = "";

			try
			{
				foreach (Xceed.Grid.DataRow row in this.gridItems.DataRows)
				{
					// Rows lacking FIND or REPLACE are left out, and rows come in the grid's
					// ascending FIND order, so entries typed as b then a are written a first.
					if (row.Cells["FIND"].Value != null && row.Cells["REPLACE"].Value != null)
					{
						if (Data.Length > 0)
						{
							Data = Data + "|";
						}
							
						Data = Data + row.Cells["FIND"].Value.ToString() + "¬" + row.Cells["REPLACE"].Value.ToString() + "¬" + ((bool) row.Cells["CASE"].Value == true ? "T" : "F");
					}
				}
			}
			catch (System.Exception ex)
			{
				// Data keeps whatever rows were joined before the exception.
				QuariTo.AlbeNix.Email.Admin.Common.frmException frm = new QuariTo.AlbeNix.Email.Admin.Common.frmException(ex);
				frm.ShowDialog();
			}
		}

		public override bool ValidateSelection(bool ShowMessage)
		{
			try
			{
				// Commits a row still being typed so it is counted; EndingEdit may refuse it when
				// FIND is empty.
				this.insertionRow1.EndEdit();

				if (gridItems.DataRows.Count == 0)
				{
					if (ShowMessage == true)
					{
						MessageBox.Show(FindForm(),
							ResourceUtils.GetString("PP4_RULES_FRMREPLACEINSUBJECT_VALIDATION_NODATASPECIFIED"),
							ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), 
							MessageBoxButtons.OK, 
							MessageBoxIcon.Hand);
					}

					return false;
				}
			}
			catch (System.Exception ex)
			{
				QuariTo.AlbeNix.Email.Admin.Common.frmException frm = new QuariTo.AlbeNix.Email.Admin.Common.frmException(ex);
				frm.ShowDialog();
			}

			// Also reached after an exception, so a failure here does not block the selection.
			return true;
		}

		#endregion
		#region Layout
		private void ucActPriMove_Resize(object sender, System.EventArgs e)
		{
		}

		private void insertionRow1_EditBegun(object sender, System.EventArgs e)
		{
			try
			{
				if (sender is Xceed.Grid.InsertionRow)
				{
					Xceed.Grid.InsertionRow row = (Xceed.Grid.InsertionRow) sender;
					// CASE gets a false value and a check box only while the new row is edited;
					// EditEnded removes the viewer and editor again.
					row.Cells["CASE"].Value = false;
					row.Cells["CASE"].CellViewer = new Xceed.Grid.Editors.GridCheckBox();
					row.Cells["CASE"].CellEditor = new Xceed.Grid.Editors.GridCheckBox();
				}
			}
			catch
			{
			}
		}

		private void insertionRow1_EndingEdit(object sender, System.ComponentModel.CancelEventArgs e)
		{
			try
			{
				if (sender is Xceed.Grid.InsertionRow)
				{
					Xceed.Grid.InsertionRow row = (Xceed.Grid.InsertionRow) sender;

					// A missing or empty FIND cancels ending the edit, so no row is committed.
					if (row.Cells["FIND"].Value == null)
					{
						e.Cancel = true;
					}
					else if (row.Cells["FIND"].Value.ToString().Length == 0)
					{
						e.Cancel = true;
					}

					// Defaults are filled even when cancelling, so committed rows always carry a
					// non-null REPLACE and CASE for GetData.
					if (row.Cells["REPLACE"].Value == null)
					{
						row.Cells["REPLACE"].Value = "";
					}

					if (row.Cells["CASE"].Value == null)
					{
						row.Cells["CASE"].Value = false;
					}
				}
			}
			catch
			{
			}

		}

		private void insertionRow1_EditEnded(object sender, System.EventArgs e)
		{
			try
			{
				Xceed.Grid.InsertionRow row = (Xceed.Grid.InsertionRow) sender;
				row.Cells["CASE"].CellViewer = null;
				row.Cells["CASE"].CellEditor = null;
			}
			catch
			{
			}
		}

		private void gridItems_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			try
			{
				// Ignored while the insertion row is being edited, so Delete works on its text
				// instead of removing rows.
				if (e.KeyData == Keys.Delete && this.insertionRow1.IsBeingEdited == false)
				{
					// Always removes index 0, since each Remove shrinks SelectedRows.
					while (gridItems.SelectedRows.Count > 0)
					{
						gridItems.SelectedRows[0].Remove();
					}
				}
			}
			catch (System.Exception ex)
			{
				QuariTo.AlbeNix.Email.Admin.Common.frmException frm = new QuariTo.AlbeNix.Email.Admin.Common.frmException(ex);
				frm.ShowDialog();
			}
		}

		private void gridItems_PreviewKeyDown(object sender, System.Windows.Forms.PreviewKeyDownEventArgs e)
		{
			// Only for languages starting with "ja": any key other than Enter, arrows, paging,
			// Home and End puts an editable, idle current cell into edit mode.
			if (gridItems.CurrentCell != null && ResourceUtils.Language.StartsWith("ja"))
			{
				if (e.KeyCode != Keys.Enter && e.KeyCode != Keys.Left && e.KeyCode != Keys.Right && e.KeyCode != Keys.Up && e.KeyCode != Keys.Down && e.KeyCode != Keys.PageDown && e.KeyCode != Keys.PageUp && e.KeyCode != Keys.Home && e.KeyCode != Keys.End && gridItems.CurrentCell.ReadOnly == false && gridItems.CurrentCell.IsBeingEdited == false)
				{
					gridItems.CurrentCell.EnterEdit();
				}
			}
		}
		#endregion

		/// <summary>
		/// Makes FIND and REPLACE string columns and CASE a bool column, sorts rows ascending by
		/// FIND, and wires the insertion row and key handlers above.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucActReplaceInSubj));
			this.picCaption = new System.Windows.Forms.PictureBox();
			this.picCategory = new System.Windows.Forms.PictureBox();
			this.gridItems = new Xceed.Grid.GridControl();
			this.colFind = new Xceed.Grid.Column();
			this.colReplace = new Xceed.Grid.Column();
			this.colCase = new Xceed.Grid.Column();
			this.dataRowTemplate1 = new Xceed.Grid.DataRow();
			this.celldataRowTemplate1column1 = new Xceed.Grid.DataCell();
			this.celldataRowTemplate1column11 = new Xceed.Grid.DataCell();
			this.celldataRowTemplate1column12 = new Xceed.Grid.DataCell();
			this.columnManagerRow1 = new Xceed.Grid.ColumnManagerRow();
			this.cellcolumnManagerRow1column1 = new Xceed.Grid.ColumnManagerCell();
			this.cellcolumnManagerRow1column11 = new Xceed.Grid.ColumnManagerCell();
			this.cellcolumnManagerRow1column12 = new Xceed.Grid.ColumnManagerCell();
			this.insertionRow1 = new Xceed.Grid.InsertionRow();
			this.cellinsertionRow1NAME = new Xceed.Grid.InsertionCell();
			this.cellinsertionRow1VALUE = new Xceed.Grid.InsertionCell();
			this.cellinsertionRow1column1 = new Xceed.Grid.InsertionCell();
			this.winPanel1 = new Xceed.Editors.WinPanel();
			this.textEditor1 = new Xceed.Grid.Editors.TextEditor();
			this.textEditor2 = new Xceed.Grid.Editors.TextEditor();
			this.checkBoxViewer1 = new Xceed.Grid.Viewers.CheckBoxViewer();
			this.checkBoxEditor1 = new Xceed.Grid.Editors.CheckBoxEditor();
			((System.ComponentModel.ISupportInitialize)(this.picCaption)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.picCategory)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridItems)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.insertionRow1)).BeginInit();
			this.winPanel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.textEditor1.TemplateControl)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.textEditor2.TemplateControl)).BeginInit();
			this.SuspendLayout();
			// 
			// picCaption
			// 
			this.picCaption.Image = ((System.Drawing.Image)(resources.GetObject("picCaption.Image")));
			this.picCaption.Location = new System.Drawing.Point(36, 208);
			this.picCaption.Name = "picCaption";
			this.picCaption.Size = new System.Drawing.Size(20, 20);
			this.picCaption.TabIndex = 13;
			this.picCaption.TabStop = false;
			this.picCaption.Visible = false;
			// 
			// picCategory
			// 
			this.picCategory.Image = ((System.Drawing.Image)(resources.GetObject("picCategory.Image")));
			this.picCategory.Location = new System.Drawing.Point(12, 208);
			this.picCategory.Name = "picCategory";
			this.picCategory.Size = new System.Drawing.Size(20, 24);
			this.picCategory.TabIndex = 17;
			this.picCategory.TabStop = false;
			this.picCategory.Visible = false;
			// 
			// gridItems
			// 
			this.gridItems.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.gridItems.Columns.Add(this.colFind);
			this.gridItems.Columns.Add(this.colReplace);
			this.gridItems.Columns.Add(this.colCase);
			this.gridItems.DataRowTemplate = this.dataRowTemplate1;
			this.gridItems.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gridItems.FixedColumnSplitter.Visible = false;
			this.gridItems.FixedHeaderRows.Add(this.columnManagerRow1);
			this.gridItems.GridLineBackColor = System.Drawing.Color.Transparent;
			this.gridItems.GridLineColor = System.Drawing.Color.Transparent;
			this.gridItems.HeaderRows.Add(this.insertionRow1);
			this.gridItems.Location = new System.Drawing.Point(0, 0);
			this.gridItems.Name = "gridItems";
			this.gridItems.ShowFocusRectangle = false;
			this.gridItems.SingleClickEdit = true;
			this.gridItems.Size = new System.Drawing.Size(442, 234);
			this.gridItems.SortedColumns.AddRange(new Xceed.Grid.Column[] {
			this.colFind});
			this.gridItems.TabIndex = 18;
			this.gridItems.UIStyle = Xceed.UI.UIStyle.Office2003;
			this.gridItems.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.gridItems_PreviewKeyDown);
			this.gridItems.KeyDown += new System.Windows.Forms.KeyEventHandler(this.gridItems_KeyDown);
			// 
			// colFind
			// 
			this.colFind.SortDirection = Xceed.Grid.SortDirection.Ascending;
			this.colFind.VisibleIndex = 0;
			this.colFind.Width = 150;
			this.colFind.Initialize("FIND", typeof(string));
			// 
			// colReplace
			// 
			this.colReplace.SortDirection = Xceed.Grid.SortDirection.None;
			this.colReplace.VisibleIndex = 1;
			this.colReplace.Width = 150;
			this.colReplace.Initialize("REPLACE", typeof(string));
			// 
			// colCase
			// 
			this.colCase.VisibleIndex = 2;
			this.colCase.Initialize("CASE", typeof(bool));
			// 
			// dataRowTemplate1
			// 
			this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column1);
			this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column11);
			this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column12);
			this.dataRowTemplate1.Height = 17;
			// 
			// celldataRowTemplate1column1
			// 
			this.celldataRowTemplate1column1.Initialize("FIND");
			// 
			// celldataRowTemplate1column11
			// 
			this.celldataRowTemplate1column11.Initialize("REPLACE");
			// 
			// celldataRowTemplate1column12
			// 
			this.celldataRowTemplate1column12.Initialize("CASE");
			// 
			// columnManagerRow1
			// 
			this.columnManagerRow1.AllowColumnReorder = false;
			this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column1);
			this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column11);
			this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column12);
			this.columnManagerRow1.Height = 16;
			// 
			// cellcolumnManagerRow1column1
			// 
			this.cellcolumnManagerRow1column1.Initialize("FIND");
			// 
			// cellcolumnManagerRow1column11
			// 
			this.cellcolumnManagerRow1column11.Initialize("REPLACE");
			// 
			// cellcolumnManagerRow1column12
			// 
			this.cellcolumnManagerRow1column12.Initialize("CASE");
			// 
			// insertionRow1
			// 
			this.insertionRow1.BackColor = System.Drawing.Color.White;
			this.insertionRow1.Cells.Add(this.cellinsertionRow1NAME);
			this.insertionRow1.Cells.Add(this.cellinsertionRow1VALUE);
			this.insertionRow1.Cells.Add(this.cellinsertionRow1column1);
			this.insertionRow1.Height = 17;
			this.insertionRow1.EditEnded += new System.EventHandler(this.insertionRow1_EditEnded);
			this.insertionRow1.EndingEdit += new System.ComponentModel.CancelEventHandler(this.insertionRow1_EndingEdit);
			this.insertionRow1.EditBegun += new System.EventHandler(this.insertionRow1_EditBegun);
			// 
			// cellinsertionRow1NAME
			// 
			this.cellinsertionRow1NAME.Initialize("FIND");
			// 
			// cellinsertionRow1VALUE
			// 
			this.cellinsertionRow1VALUE.Initialize("REPLACE");
			// 
			// cellinsertionRow1column1
			// 
			this.cellinsertionRow1column1.Initialize("CASE");
			// 
			// winPanel1
			// 
			this.winPanel1.BorderStyle = Xceed.Editors.EnhancedBorderStyle.Solid;
			this.winPanel1.Controls.Add(this.gridItems);
			this.winPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.winPanel1.Location = new System.Drawing.Point(0, 0);
			this.winPanel1.Name = "winPanel1";
			this.winPanel1.Size = new System.Drawing.Size(444, 236);
			this.winPanel1.TabIndex = 19;
			this.winPanel1.UIStyle = Xceed.UI.UIStyle.Office2003;
			// 
			// 
			// 
			this.textEditor1.TemplateControl.BorderStyle = Xceed.Editors.EnhancedBorderStyle.None;
			this.textEditor1.TemplateControl.Controls.Add(this.textEditor1.TemplateControl.TextBoxArea);
			this.textEditor1.TemplateControl.DropDownButton = null;
			this.textEditor1.TemplateControl.Location = new System.Drawing.Point(0, 0);
			this.textEditor1.TemplateControl.Name = "";
			this.textEditor1.TemplateControl.TabIndex = 0;
			this.textEditor1.TemplateControl.TextPadding = new Xceed.Editors.Margins(2, 2, 0, 0);
			// 
			// 
			// 
			this.textEditor2.TemplateControl.BorderStyle = Xceed.Editors.EnhancedBorderStyle.None;
			this.textEditor2.TemplateControl.Controls.Add(this.textEditor2.TemplateControl.TextBoxArea);
			this.textEditor2.TemplateControl.DropDownButton = null;
			this.textEditor2.TemplateControl.Location = new System.Drawing.Point(0, 0);
			this.textEditor2.TemplateControl.Name = "";
			this.textEditor2.TemplateControl.TabIndex = 0;
			this.textEditor2.TemplateControl.TextPadding = new Xceed.Editors.Margins(2, 2, 0, 0);
			// 
			// 
			// 
			this.checkBoxEditor1.TemplateControl.Checked = false;
			this.checkBoxEditor1.TemplateControl.CheckState = System.Windows.Forms.CheckState.Unchecked;
			this.checkBoxEditor1.TemplateControl.Location = new System.Drawing.Point(0, 0);
			this.checkBoxEditor1.TemplateControl.Name = "";
			this.checkBoxEditor1.TemplateControl.TabIndex = 0;
			// 
			// ucActReplaceInSubj
			// 
			this.BackColor = System.Drawing.SystemColors.Window;
			this.Controls.Add(this.picCaption);
			this.Controls.Add(this.winPanel1);
			this.Controls.Add(this.picCategory);
			this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Name = "ucActReplaceInSubj";
			this.Size = new System.Drawing.Size(444, 236);
			this.Resize += new System.EventHandler(this.ucActPriMove_Resize);
			((System.ComponentModel.ISupportInitialize)(this.picCaption)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.picCategory)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridItems)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.insertionRow1)).EndInit();
			this.winPanel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.textEditor1.TemplateControl)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.textEditor2.TemplateControl)).EndInit();
			this.ResumeLayout(false);

		}
	}
}
