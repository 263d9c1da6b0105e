/*
 * A wizard step that edits a grid of domain names and stores them as the "PPE_AS_HELO_EXCLUDE"
 * table setting. LoadPropertyData turns the setting's filter expressions into grid rows and keeps
 * each expression object in its row's Tag. The insertion-row and cell-edit handlers create or
 * update those Tag expressions as the user types. ValidateData commits pending edits and warns
 * about domains without a dot. SavePropertyData then rebuilds the list from the visible rows' Tags
 * and writes it back.
 */
namespace QuariTo.AlbeNix.Email.Admin.Component
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
	using QuariTo.AlbeNix.Email.Admin.Common;
	using QuariTo.AlbeNix.Email.Resources;
	using QuariTo.Data.Common;
	using QuariTo.AlbeNix.Email.Data.Common;
	using QuariTo.Common;

	public class ucStep_ConfigExcludeHelo : ucBaseWizard
	{
		private System.Windows.Forms.PictureBox picCaption;
		private System.ComponentModel.Container components = null;
		private Xceed.Grid.GridControl gridItems;
		private Xceed.Grid.ColumnManagerRow columnManagerRow1;
		private Xceed.Grid.DataRow dataRowTemplate1;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column1;
		private Xceed.Grid.DataCell celldataRowTemplate1column1;
		private Xceed.Grid.InsertionRow insertionRow1;
		private Xceed.Grid.InsertionCell cellinsertionRow1IP_START;
		private Xceed.Editors.WinPanel winPanel1;
		private Xceed.Grid.Editors.TextEditor textEditor1;
		private Xceed.Grid.Column colDomain;

		public ucStep_ConfigExcludeHelo()
		{
			try
			{
				InitializeComponent();

				FontUtils.UpdateFont(this);		// Set special language-specific fonts
				LayoutUtils.LoadControlSize(System.Reflection.Assembly.GetExecutingAssembly(), this);

				// The column exists only after InitializeComponent, so its localized title is set
				// afterwards.
				colDomain.Title = ResourceUtils.GetString("PP4_ANTISPAM_TASKPAD_EXCLUSIONS_HELO_COLDOMAIN");
			}
			catch(Exception exc)
			{
				new frmException(exc).ShowDialog();
			}
		}

		protected override void Dispose( bool disposing )
		{
			try
			{
				if(disposing)
				{
					LayoutUtils.SaveControlSize(System.Reflection.Assembly.GetExecutingAssembly(), this);

					if(components != null)
						components.Dispose();
				}
				// Base disposal sits inside the try, so a failure there is shown in frmException
				// instead of propagating.
				base.Dispose(disposing);
			}
			catch(Exception exc)
			{
				new frmException(exc).ShowDialog();
			}
		}

		#region ucBaseWizard Implementation

		public override void Init(out string Title, out string TitleDesc, out string InformationText, out Image WizardImage, out Image PropertiesImage, out int StepIndex, out int StepCount, out bool EnableBack, out bool EnableNext)
		{
			// The wizard has a single page: step 1 of 1.
			StepIndex = 1;
			StepCount = 1;

			Title = ResourceUtils.GetString("PP4_ANTISPAM_TASKPAD_EXCLUSIONS_HELO_TITLE");
			TitleDesc = ResourceUtils.GetString("PP4_ANTISPAM_TASKPAD_EXCLUSIONS_HELO_TITLEDESC");
			InformationText = "";

			WizardImage = picCaption.Image;
			PropertiesImage = picCaption.Image;

			EnableBack = true;
			EnableNext = true;
		}

		public override bool ValidateData(bool ShowMessages)
		{
			try
			{
				// End any edit-cell
				if(insertionRow1.IsBeingEdited)
					insertionRow1.EndEdit();

				// Pending cell edits are committed so that the check below reads the values the
				// user actually sees.
				foreach(Xceed.Grid.DataRow row in gridItems.DataRows)
				{
					if(row.IsBeingEdited)
						row.EndEdit();
				}

				foreach(Xceed.Grid.DataRow row in gridItems.DataRows)
				{
					// A value such as "localhost" has no dot and raises a Yes/No warning. No makes
					// validation return false, and Yes moves on to the next row. When ShowMessages
					// is false, such rows pass silently. An exception is reported through
					// frmException and the method still returns true.
					if (row.Cells["DOMAIN"].Value.ToString().IndexOf(".") == -1)
					{
						if(ShowMessages)
						{
							string szMsg = "PP4_ANTISPAM_TASKPAD_EXCLUSIONS_HELO_VALIDATION_DOMAININVALID";
							if (MessageBox.Show(this.FindForm(), ResourceUtils.GetString(szMsg, row.Cells["DOMAIN"].Value.ToString()), ResourceUtils.GetString("MSGBOX_INFORMATION_CAPTION"), MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
								return false;
						}
					}
				}
			}
			catch(Exception exc)
			{
				new frmException(exc).ShowDialog();
			}

			return true;
		}

		public override bool LoadPropertyData(object Item)
		{
			using (TableSettings settingsTable = new TableSettings(this.Installation, this.Installation.AlbeNixComputer.Pipes.Configuration))
			{
				ISetting setting;
				IFilterExpression expr;
				Xceed.Grid.DataRow row;

				// If the setting is missing, the grid stays empty.
				setting = settingsTable.GetSettingByName("PPE_AS_HELO_EXCLUDE");
				if(setting != null)
				{
					foreach(object item in (FilterExpressionList)setting.Data)
					{
						expr = (IFilterExpression)item;

						// Each new row is committed with EndEdit. Its Tag keeps the loaded
						// expression object, so SavePropertyData writes that same object back.
						row = this.gridItems.DataRows.AddNew();
						row.Cells["DOMAIN"].Value = expr.Value;
						row.Tag = expr;
						row.EndEdit();
					}
				}
			}

			return true;
		}

		public override bool SavePropertyData()
		{
			using (TableSettings settingsTable = new TableSettings(this.Installation, this.Installation.AlbeNixComputer.Pipes.Configuration))
			{
				FilterExpressionList filterExprList = new FilterExpressionList();
				IFilterExpression expr;

				foreach(Xceed.Grid.DataRow row in this.gridItems.DataRows)
				{
					// Rows that are not visible are left out of the saved list.
					if(!row.Visible)
						continue;

					expr = (IFilterExpression)row.Tag;
					filterExprList.Add(expr);
				}
				// The whole list replaces the stored setting, so any row removed from the grid
				// disappears from the setting.
				settingsTable.UpdateSetting(this.Installation.User, SettingTypeEnum.TableSetting, "PPE_AS_HELO_EXCLUDE", SettingVersionEnum.Ver2, filterExprList);
			}

			return true;
		}

		#endregion

		#region Control Layout
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucStep_ConfigExcludeHelo));
			this.picCaption = new System.Windows.Forms.PictureBox();
			this.gridItems = new Xceed.Grid.GridControl();
			this.colDomain = new Xceed.Grid.Column();
			this.dataRowTemplate1 = new Xceed.Grid.DataRow();
			this.celldataRowTemplate1column1 = new Xceed.Grid.DataCell();
			this.columnManagerRow1 = new Xceed.Grid.ColumnManagerRow();
			this.cellcolumnManagerRow1column1 = new Xceed.Grid.ColumnManagerCell();
			this.insertionRow1 = new Xceed.Grid.InsertionRow();
			this.cellinsertionRow1IP_START = new Xceed.Grid.InsertionCell();
			this.winPanel1 = new Xceed.Editors.WinPanel();
			this.textEditor1 = new Xceed.Grid.Editors.TextEditor();
			((System.ComponentModel.ISupportInitialize)(this.picCaption)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridItems)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.insertionRow1)).BeginInit();
			this.winPanel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.textEditor1.TemplateControl)).BeginInit();
			this.SuspendLayout();
			// 
			// picCaption
			// 
			this.picCaption.Image = ((System.Drawing.Image)(resources.GetObject("picCaption.Image")));
			this.picCaption.Location = new System.Drawing.Point(404, 120);
			this.picCaption.Name = "picCaption";
			this.picCaption.Size = new System.Drawing.Size(24, 20);
			this.picCaption.TabIndex = 6;
			this.picCaption.TabStop = false;
			this.picCaption.Visible = false;
			// 
			// gridItems
			// 
			this.gridItems.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.gridItems.Columns.Add(this.colDomain);
			this.gridItems.DataRowTemplate = this.dataRowTemplate1;
			this.gridItems.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gridItems.FixedColumnSplitter.Visible = false;
			this.gridItems.FixedHeaderRows.Add(this.columnManagerRow1);
			this.gridItems.GridLineBackColor = System.Drawing.Color.Transparent;
			this.gridItems.GridLineColor = System.Drawing.Color.Transparent;
			this.gridItems.HeaderRows.Add(this.insertionRow1);
			this.gridItems.Location = new System.Drawing.Point(0, 0);
			this.gridItems.Name = "gridItems";
			this.gridItems.SelectionMode = System.Windows.Forms.SelectionMode.One;
			this.gridItems.SingleClickEdit = true;
			this.gridItems.Size = new System.Drawing.Size(478, 278);
			this.gridItems.TabIndex = 9;
			this.gridItems.UIStyle = Xceed.UI.UIStyle.Office2000;
			this.gridItems.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.gridItems_PreviewKeyDown);
			this.gridItems.KeyDown += new System.Windows.Forms.KeyEventHandler(this.gridItems_KeyDown);
			// 
			// colDomain
			// 
			this.colDomain.VisibleIndex = 0;
			this.colDomain.Width = 150;
			this.colDomain.Initialize("DOMAIN", typeof(string));
			// 
			// dataRowTemplate1
			// 
			this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column1);
			this.dataRowTemplate1.Height = 17;
			this.celldataRowTemplate1column1.LeavingEdit += new Xceed.Grid.LeavingEditEventHandler(this.celldataRowTemplate1column1_LeavingEdit);
			this.celldataRowTemplate1column1.Initialize("DOMAIN");
			// 
			// columnManagerRow1
			// 
			this.columnManagerRow1.AllowColumnReorder = false;
			this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column1);
			this.columnManagerRow1.Height = 17;
			this.cellcolumnManagerRow1column1.Initialize("DOMAIN");
			// 
			// insertionRow1
			// 
			this.insertionRow1.Cells.Add(this.cellinsertionRow1IP_START);
			this.insertionRow1.Height = 17;
			this.insertionRow1.EndingEdit += new System.ComponentModel.CancelEventHandler(this.insertionRow1_EndingEdit);
			this.insertionRow1.RowInserted += new Xceed.Grid.RowInsertedEventHandler(this.insertionRow1_RowInserted);
			this.cellinsertionRow1IP_START.Initialize("DOMAIN");
			// 
			// winPanel1
			// 
			this.winPanel1.BorderStyle = Xceed.Editors.EnhancedBorderStyle.Bump;
			this.winPanel1.Controls.Add(this.gridItems);
			this.winPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.winPanel1.Location = new System.Drawing.Point(0, 0);
			this.winPanel1.Name = "winPanel1";
			this.winPanel1.Size = new System.Drawing.Size(480, 280);
			this.winPanel1.TabIndex = 10;
			this.winPanel1.UIStyle = Xceed.UI.UIStyle.Office2000;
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
			// ucStep_ConfigExcludeHelo
			// 
			this.BackColor = System.Drawing.SystemColors.Window;
			this.Controls.Add(this.picCaption);
			this.Controls.Add(this.winPanel1);
			this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Name = "ucStep_ConfigExcludeHelo";
			this.Size = new System.Drawing.Size(480, 280);
			((System.ComponentModel.ISupportInitialize)(this.picCaption)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridItems)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.insertionRow1)).EndInit();
			this.winPanel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.textEditor1.TemplateControl)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		private void insertionRow1_EndingEdit(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Cancelling the commit of an empty insertion row keeps rows without a Tag expression
			// out of the grid.
			if(insertionRow1.Cells["DOMAIN"].Value == null || insertionRow1.Cells["DOMAIN"].Value.ToString().Length == 0)
				e.Cancel = true;
		}

		private void insertionRow1_RowInserted(object sender, Xceed.Grid.RowInsertedEventArgs e)
		{
			// A newly inserted domain gets a fresh equality filter expression, which is stored in
			// the row's Tag for saving.
			IFilterExpression expr = new FilterExpression((string)e.DataRow.Cells["DOMAIN"].Value, FilterExpressionTypeEnum.TableFilter_equal, false);

			e.DataRow.Tag = expr;
		}

		private void celldataRowTemplate1column1_LeavingEdit(object sender, Xceed.Grid.LeavingEditEventArgs e)
		{
			// Nothing changes when the edit leaves the text as it was.
			if(((Xceed.Grid.DataCell)sender).Value.ToString() != e.NewValue.ToString())
			{
				// Value changed
				IFilterExpression expr;

				// Clearing a cell deletes the whole row instead of keeping an empty domain.
				if(string.IsNullOrEmpty((string)e.NewValue))
				{
					((Xceed.Grid.DataCell)sender).ParentRow.Remove();
					return;
				}

				// The row's existing Tag expression is updated in place, so SavePropertyData sees
				// the new value.
				expr = (IFilterExpression)((Xceed.Grid.DataCell)sender).ParentRow.Tag;
				expr.Value = (string)e.NewValue;
				((Xceed.Grid.DataCell)sender).ParentRow.Tag = expr;
			}
		}

		private void gridItems_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			try
			{
				// While the insertion row is being edited, Delete stays with the text editor and
				// does not remove rows.
				if(insertionRow1.IsBeingEdited)
					return;

				if(e.KeyData == Keys.Delete)
				{
					// Each Remove also drops the row from SelectedRows, so the loop keeps taking
					// index 0 until the selection is empty.
					while (this.gridItems.SelectedRows.Count > 0)
						this.gridItems.SelectedRows[0].Remove();
				}
			}
			catch(Exception exc)
			{
				new frmException(exc).ShowDialog();
			}
		}

		private void gridItems_PreviewKeyDown(object sender, System.Windows.Forms.PreviewKeyDownEventArgs e)
		{

			// Weird thing when we are on a edit cell with ja lang specific font
			if(gridItems.CurrentCell != null && ResourceUtils.Language.StartsWith("ja"))
			{
				// With a Japanese UI, any key except Return and the navigation keys puts an
				// editable current cell into edit mode before the key is handled.
				if(e.KeyCode != Keys.Return && e.KeyCode != Keys.Left && e.KeyCode != Keys.Right && e.KeyCode != Keys.Up && e.KeyCode != Keys.Down && e.KeyCode != Keys.Next && e.KeyCode != Keys.Prior && e.KeyCode != Keys.Home && e.KeyCode != Keys.End)
				{
					if(!gridItems.CurrentCell.ReadOnly && !gridItems.CurrentCell.IsBeingEdited)
						gridItems.CurrentCell.EnterEdit();
				}
			}
		}
	}
}
