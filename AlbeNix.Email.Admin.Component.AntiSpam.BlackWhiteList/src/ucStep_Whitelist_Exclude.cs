/*
 * Wizard step that edits the list of exception expressions held by a whitelist auto-learn setting.
 * LoadPropertyData fills the grid with one row per exception and keeps each expression in the
 * row's Tag; cell, insertion and key events keep those Tags in step with edits, and deleted rows
 * are hidden rather than removed. ValidateData rebuilds the setting's exception list from the
 * grid, and SavePropertyData then writes the whole setting through TableSettings.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using QuariTo.AlbeNix.Email.Admin.Common;
using QuariTo.Common;
using Xceed.Grid;
using Xceed.Grid.Viewers;
using Xceed.Grid.Editors;
using Xceed.Editors;
using QuariTo.AlbeNix.Email.Resources;
using QuariTo.AlbeNix.Email.Data.Common;

namespace QuariTo.AlbeNix.Email.Admin.Component
{
	public partial class ucStep_Whitelist_Exclude : ucBaseWizard
	{
		public ucStep_Whitelist_Exclude()
		{
			try
			{
				InitializeComponent();

				FontUtils.UpdateFont(this);

				// Restores the size that Dispose saves when the control is torn down.
				LayoutUtils.LoadControlSize(System.Reflection.Assembly.GetExecutingAssembly(), this);

				colFile.Title = ResourceUtils.GetString("PP4_FILTERS_WIZARD_STEP2_EMAIL_COLFILENAME");
				// Leaves a 50-pixel margin, so a 566-pixel-wide grid gives a 516-pixel column.
				colFile.Width = gridItems.Width - 50;
			}
			catch (Exception ex)
			{
				new Common.frmException(ex).ShowDialog();
			}
		}

		#region Override UCBaseWizard
		public override void Init(out string Title, out string TitleDesc, out string InformationText, out Image WizardImage, out Image PropertiesImage, out int StepIndex, out int StepCount, out bool EnableBack, out bool EnableNext)
		{
			// Marks this as the second of three wizard steps.
			StepIndex = 2;
			StepCount = 3;

			Title = ResourceUtils.GetString("PP4_FILTERS_WIZARD_STEP2_EMAIL_TITLE");
			TitleDesc = ResourceUtils.GetString("PP4_FILTERS_WIZARD_STEP2_EMAIL_WHITELIST_EXCLUDE_TITLEDESC");

			PropertiesImage = picPropertiesWhitelist.Image;

			InformationText = "";
			WizardImage = picCaption.Image;

			EnableBack = true;
			EnableNext = true;
		}

		public override bool ValidateData(bool ShowMessages)
		{
			try
			{
				// If editing a cell, end the edit so the datasource is updated
				if (insertionRow1.IsBeingEdited)
				{
					// Ends pending edits first so that typed-but-uncommitted values reach the rows
					// before the list is rebuilt.
					insertionRow1.EndEdit();
				}
				foreach (DataRow exceptionRow in gridItems.DataRows)
				{
					if (exceptionRow.IsBeingEdited)
					{
						exceptionRow.EndEdit();
					}
				}

				((ItemDataList.Object as ISetting).Data as IWhitelistAutoLearn).Exceptions.Clear();

				// The list is cleared and refilled on each call, so calling this repeatedly does
				// not duplicate entries.
				foreach (IFilterExpression expression in XceedUtils.GetAllRowsColumn(gridItems.DataRows, null, false))
				{
					((ItemDataList.Object as ISetting).Data as IWhitelistAutoLearn).Exceptions.Add(expression);
				}

				if (XceedUtils.GetAllRowsColumn(gridItems.DataRows, null, false).Count == 0)
				{
					// An empty list is allowed; only when messages are shown and the user answers
					// No does validation fail. An exception still ends in true.
					if (ShowMessages && (MessageBox.Show(FindForm(), ResourceUtils.GetString("PP4_FILTERS_WIZARD_STEP2_EMAIL_VALIDATION_NOFILENAMESPECIFIED"), ResourceUtils.GetString("MSGBOX_CONFIRM_CAPTION"), MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.No))
					{
						return false;
					}
				}
			}
			catch (Exception ex)
			{
				new Common.frmException(ex).ShowDialog();
			}
			return true;
		}

		public override bool LoadPropertyData(object Item)
		{
			try
			{
				using (ProgressForm p = new ProgressForm(ResourceUtils.GetString("PROGRESSFORM_DEFAULT_LOADING"), false))
				{
					ItemDataList.Object = (ISetting)Item;
					ItemDataList.LastModified = (Item as ISetting).LastModified;

					// Each row keeps its expression in Tag, which the cell events later update in
					// place.
					foreach (IFilterExpression expression in ((ItemDataList.Object as ISetting).Data as IWhitelistAutoLearn).Exceptions)
					{
						DataRow dr = gridItems.DataRows.AddNew();
						dr.Cells["EMAIL"].Value = expression.Value;
						dr.Tag = expression;
						dr.EndEdit();
					}
				}
			}
			catch (Exception ex)
			{
				new Common.frmException(ex).ShowDialog();
			}
			return true;
		}

		public override bool SavePropertyData()
		{
			try
			{
				using (ProgressForm p = new ProgressForm(FindForm(), ResourceUtils.GetString("PROGRESSFORM_DEFAULT_SAVING"), false))
				{
					using (TableSettings tableSettings = new TableSettings(Installation, Installation.AlbeNixComputer.Pipes.Configuration))
					{
						ISetting setting = (ItemDataList.Object as ISetting);

						// Writes back the whole setting data object, including the exception list
						// rebuilt by ValidateData.
						tableSettings.UpdateSetting(Installation.User, setting.Type, setting.Name, setting.Version, setting.Data);
					}
				}
			}
			catch (Exception ex)
			{
				(new Admin.Common.frmException(ex)).ShowDialog();
				// Unlike loading and validation, a failed save reports false.
				return false;
			}
			return true;
		}
		#endregion

		#region Gridcontrol events
		private void gridItems_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
		{
			// Enable typing on a cell with single click edit. Xceed needs this to distinguish between single clicks and actual typing.
			if (gridItems.CurrentCell != null)
			{
				// Only applies under a Japanese UI language; navigation keys and Enter are left to
				// the grid's own handling.
				if (ResourceUtils.Language.StartsWith("ja") && e.KeyCode != Keys.Enter && e.KeyCode != Keys.Left && e.KeyCode != Keys.Right && e.KeyCode != Keys.Up && e.KeyCode != Keys.Down && e.KeyCode != Keys.PageDown && e.KeyCode != Keys.PageUp && e.KeyCode != Keys.Home && e.KeyCode != Keys.End)
				{
					if (!gridItems.CurrentCell.ReadOnly && !gridItems.CurrentCell.IsBeingEdited)
					{
						gridItems.CurrentCell.EnterEdit();
					}
				}
			}
		}


		private void gridItems_KeyDown(object sender, KeyEventArgs e)
		{
			try
			{
				if (e.KeyData == Keys.Delete)
				{
					if (!insertionRow1.IsBeingEdited)
					{
						if (this.gridItems.SelectedRows.Count > 0)
						{
							foreach (DataRow dr in this.gridItems.SelectedRows)
							{
								// Rows are hidden, not removed, matching how an emptied cell is
								// handled.
								dr.Visible = false;

							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				new Admin.Common.frmException(ex).ShowDialog();
			}
		}
		#endregion // Gridcontrol events

		#region Cell events
		private void insertionRow1_EndingEdit(object sender, CancelEventArgs e)
		{
			try
			{
				if (string.IsNullOrEmpty((string)insertionRow1.Cells["EMAIL"].Value))
				{
					// Cancelling keeps an empty insertion row from becoming a data row.
					e.Cancel = true;
				}
			}
			catch (Exception ex)
			{
				new Admin.Common.frmException(ex).ShowDialog();
			}
		}

		private void insertionRow1_RowInserted(object sender, RowInsertedEventArgs e)
		{
			// The third argument flags whether the value contains a wildcard; the other two flags
			// are always false here.
			e.DataRow.Tag = new FilterExpression((string)e.DataRow.Cells["EMAIL"].Value, false, StringUtils.HasWildcard((string)e.DataRow.Cells["EMAIL"].Value), false);
		}

		private void celldataRowTemplateEmail_LeavingEdit(object sender, LeavingEditEventArgs e)
		{
			// Clearing a cell's text acts as a delete by hiding its row; otherwise the row's
			// expression takes the new value.
			if (string.IsNullOrEmpty((string)e.NewValue))
			{
				((sender as DataCell).ParentRow).Visible = false;
			}
			else
			{
				((((sender as DataCell).ParentRow).Tag) as IFilterExpression).Value = (string)e.NewValue;
			}
		}
		#endregion // Cell events
	}
}
