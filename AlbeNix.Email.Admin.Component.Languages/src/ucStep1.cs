/*
 * Provides the first of two wizard steps for a language: a one-column grid of charset header names
 * that the user can fill, edit and prune, and that is then saved as language elements.
 * LoadPropertyData fills the grid from stored elements and puts each element object in its row's
 * Tag. The insertion row and cell handlers check each charset and set NewRecord, ChangedRecord or
 * DeleteRecord on that tag, and deleting a row only hides it. ValidateData publishes the rows
 * under "ITEMS" and rejects an empty or invalid grid. SavePropertyData writes the language and
 * then deletes, adds or updates one element per row according to those flags.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using Xceed.Grid;
using Xceed.Editors;
using Xceed.UI;
using QuariTo.Common;
using QuariTo.Data.Common;
using QuariTo.AlbeNix.Email.Admin.Common;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Resources;
using TableLanguage = QuariTo.AlbeNix.Email.Data.Common.TableLanguage;
using LanguageElemEx = QuariTo.AlbeNix.Email.Data.Common.TableLanguageElem.LanguageElem;


namespace QuariTo.AlbeNix.Email.Admin.Component
{
	public class ucStep1 : QuariTo.AlbeNix.Email.Admin.Common.ucBaseWizard
	{
		private System.Windows.Forms.PictureBox picCaption;
		private System.ComponentModel.Container components = null;
		private Xceed.Grid.ColumnManagerRow columnManagerRow1;
		private Xceed.Grid.DataRow dataRowTemplate1;
		private Xceed.Grid.Column colCharset;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column1;
		private Xceed.Grid.DataCell celldataRowTemplate1column1;
		private Xceed.Grid.GridControl gridItems;
		private Xceed.Grid.InsertionRow insertionRow1;
		private Xceed.Grid.InsertionCell cellinsertionRow1CHARSET;
		private Xceed.Editors.WinPanel winPanel1;
		private Xceed.Grid.Editors.TextEditor textEditor1;

		/// <summary>
		/// Setup errors are shown in the exception dialog rather than thrown, so the control is
		/// still created. The row height of 16 set below overrides the designer value of 17.
		/// </summary>
		public ucStep1()
		{
			try
			{
				// This call is required by the Windows.Forms Designer.
				InitializeComponent();

				//Set Font
				FontUtils.UpdateFont(this);

				//Autosize
				LayoutUtils.LoadControlSize(Assembly.GetExecutingAssembly(), this);

				//Set row height
				dataRowTemplate1.Height = 16;

				//Set strings
				colCharset.Title = ResourceUtils.GetString("PP4_LANGUAGES_WIZARD_STEP1_COLCHARSET");
			}
			catch (Exception ex)
			{
				frmException frm = new frmException(ex); frm.ShowDialog();
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			try
			{
				if (disposing)
				{
					// The size is saved while the control still exists, before base.Dispose runs.
					// It pairs with LoadControlSize in the constructor.
					LayoutUtils.SaveControlSize(Assembly.GetExecutingAssembly(), this);

					if (components != null)
					{
						components.Dispose();
					}
				}

				base.Dispose(disposing);
			}
			catch (Exception ex)
			{
				frmException frm = new frmException(ex); frm.ShowDialog();
			}
		}

		public override void Init(out String Title, out String TitleDesc, out String InformationText,
			out Image WizardImage, out Image PropertiesImage, out Int32 StepIndex, out Int32 StepCount, out Boolean EnableBack, out Boolean EnableNext)
		{
			// This is step 1 of 2, so Back is off and Next is on.
			StepIndex = 1;
			StepCount = 2;
			Title = ResourceUtils.GetString("PP4_LANGUAGES_WIZARD_STEP1_TITLE"); ;
			TitleDesc = ResourceUtils.GetString("PP4_LANGUAGES_WIZARD_STEP1_TITLEDESC"); ;
			InformationText = "";
			WizardImage = picCaption.Image;
			PropertiesImage = picCaption.Image;
			EnableBack = false;
			EnableNext = true;

			try
			{
				// A language object is built only when LoadPropertyData has not already supplied
				// one. It gets id -1, the UserLanguage type, empty strings, a new Guid, and
				// created and modified stamps for the current user and time.
				if (ItemDataList.Object == null)
				{
					ItemDataList.Object = new TableLanguage.Language(Folder.Installation, Folder, -1, LanguageTypeEnum.UserLanguage, "", "", Guid.NewGuid(), new UserModification(Installation.User, DateTime.Now), new UserModification(Installation.User, DateTime.Now));
				}
			}
			catch (Exception ex)
			{
				frmException frm = new frmException(ex); frm.ShowDialog();
			}
		}

		public override Boolean ValidateData(Boolean ShowMessages)
		{
			try
			{
				//End edit
				if (insertionRow1.IsBeingEdited)
					insertionRow1.EndEdit();
				foreach (DataRow iRow in gridItems.DataRows)
				{
					if (iRow.IsBeingEdited)
						iRow.EndEdit();
				}

				//Remove old additional object
				if (ItemDataList.AdditionalObjects.ContainsKey("ITEMS")) ItemDataList.AdditionalObjects.Remove("ITEMS");

				//Must have some rows
				ItemDataList.AdditionalObjects.Add("ITEMS", XceedUtils.GetAllRowsColumn(gridItems.DataRows, null, false));
				if (XceedUtils.GetAllRowsColumn(gridItems.DataRows, null, false).Count == 0)
				{
					if (ShowMessages)
					{
						MessageBox.Show(this.FindForm(), ResourceUtils.GetString("PP4_LANGUAGES_WIZARD_STEP1_VALIDATION_NODATASPECIFIED"),
							ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
					}
					return false;
				}

				//Validate all rows
				foreach (DataRow iRow in gridItems.DataRows)
				{
					// Hidden rows are skipped because they stand for elements queued for deletion.
					// With rows "A" (valid) and "B" (invalid), the message names B and the method
					// returns false at B.
					if ((iRow.Visible == true) && (LanguageElemEx.ValidateCharset(iRow.Cells["CHARSET"].Value.ToString())) == false)
					{
						if (ShowMessages)
						{
							MessageBox.Show(this.FindForm(), ResourceUtils.GetString("PP4_LANGUAGES_WIZARD_STEP1_VALIDATION_INVALIDCHARSET", iRow.Cells["CHARSET"].Value.ToString()),
								ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
						}
						return false;
					}
				}

			}
			catch (Exception ex)
			{
				frmException frm = new frmException(ex); frm.ShowDialog();
			}

			//Item has passed check
			return true;
		}

		public override ucBaseWizard GetNextStep()
		{
			try
			{
				// Each call builds a new second step.
				return new ucStep2();
			}
			catch (Exception ex)
			{
				frmException frm = new frmException(ex); frm.ShowDialog();
			}
			return null;
		}

		public override Boolean LoadPropertyData(Object Item)
		{
			try
			{
				using (ProgressForm frmProgress = new ProgressForm(ResourceUtils.GetString("PROGRESSFORM_DEFAULT_LOADING"), false))
				{
					// The creation and modification stamps are copied so the wizard keeps the
					// stored values. Each loaded row shows the element's HeaderName, carries the
					// element in Tag and is committed with EndEdit. This method sets none of the
					// record flags.
					ItemDataList.Object = (ILanguage)Item;
					ItemDataList.Created = (Item as ILanguage).Created;
					ItemDataList.LastModified = (Item as ILanguage).LastModified;

					using (TableLanguageElem tiLanguageElem = new TableLanguageElem(Installation, Installation.AlbeNixComputer.Pipes.Configuration))
					{
						foreach (ILanguageElem iLanguageElem in tiLanguageElem.LanguageElems((ILanguage)Item))
						{
							DataRow iRow = gridItems.DataRows.AddNew();
							iRow.Cells["CHARSET"].Value = iLanguageElem.Charset.HeaderName;

							iRow.Tag = iLanguageElem;

							iRow.EndEdit();
						}
					}
				}
			}
			catch (Exception ex)
			{
				frmException frm = new frmException(ex); frm.ShowDialog();
			}
			return true;
		}

		public override Boolean SavePropertyData()
		{
			try
			{
				using (ProgressForm frmProgress = new ProgressForm(this.FindForm(), ResourceUtils.GetString("PROGRESSFORM_DEFAULT_SAVING"), false))
				{

					//Update the userlanguage entry
					using (TableLanguage tiLanguage = new TableLanguage(Installation, Installation.AlbeNixComputer.Pipes.Configuration))
					{
						// The language row is written before any element. On failure the progress
						// form is hidden so it does not cover the error box, and no element is
						// touched.
						if (!tiLanguage.UpdateLanguage(Installation.User, (ILanguage)ItemDataList.Object))
						{
							frmProgress.Hide();
							MessageBox.Show(this.FindForm(), ResourceUtils.GetString("ALLFORMS_ERR_DB_WRITING", "Failed to write language entry"),
								ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
							return false;
						}

						//Update the language element entries
						using (TableLanguageElem tiLanguageElem = new TableLanguageElem(Installation, Installation.AlbeNixComputer.Pipes.Configuration))
						{
							// The progress total counts every row, hidden ones included, and
							// StepStatus advances once per row whether or not an action was taken.
							frmProgress.ShowStatus(gridItems.DataRows.Count);

							foreach (DataRow iRow in gridItems.DataRows)
							{
								//Mapping entry
								ILanguageElem iEntryData = (ILanguageElem)iRow.Tag;

								// Only the first matching branch runs, and a row with none of the
								// listed flag and visibility pairs is left alone. A row added and
								// then deleted in the same session has NewRecord and DeleteRecord
								// set and is hidden, so it reaches DeleteLanguageElem, not
								// AddLanguageElem.
								if (iEntryData.DeleteRecord && (iRow.Visible == false))
								{
									//To delete
									tiLanguageElem.DeleteLanguageElem(iEntryData);
								}
								else if (iEntryData.NewRecord && (iRow.Visible == true))
								{
									//New entry
									tiLanguageElem.AddLanguageElem(Installation.User, (ILanguage)ItemDataList.Object, iEntryData.Type, iEntryData.Charset, iEntryData.DynamicUpdateGuid);
								}
								else if (iEntryData.ChangedRecord && (iRow.Visible == true))
								{
									//Update the entry
									tiLanguageElem.UpdateLanguageElem(Installation.User, iEntryData);
								}

								frmProgress.StepStatus();
							} //foreach
						} //using
					} //using
				} //using
			}
			catch (Exception ex)
			{
				// Unlike the other methods here, an exception reports failure to the caller.
				frmException frm = new frmException(ex); frm.ShowDialog();
				return false;
			}
			return true;
		}

		/// <summary>
		/// Setting Cancel keeps the insertion row in edit, so nothing is inserted. An empty value
		/// is refused silently, and an invalid one is refused with a message.
		/// </summary>
		private void insertionRow1_EndingEdit(object sender, CancelEventArgs e)
		{
			//Check that we actually have a header name specififed
			if (String.IsNullOrEmpty((String)insertionRow1.Cells["CHARSET"].Value))
			{
				e.Cancel = true;
				return;
			}

			//Validate the value
			if (LanguageElemEx.ValidateCharset((String)insertionRow1.Cells["CHARSET"].Value) == false)
			{
				MessageBox.Show(this.FindForm(), ResourceUtils.GetString("PP4_LANGUAGES_WIZARD_STEP1_VALIDATION_INVALIDCHARSET", (String)insertionRow1.Cells["CHARSET"].Value),
					ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
				e.Cancel = true;
				return;
			}

			//Retrieve correct header name
			insertionRow1.Cells["CHARSET"].Value = CharsetEncoding.GetEncodingSafe((String)insertionRow1.Cells["CHARSET"].Value).HeaderName;
		}

		/// <summary>
		/// Runs only after EndingEdit accepted the value, so the cell already holds a checked
		/// header name. The new element gets id -1, type Include and a new Guid. Its NewRecord flag
		/// makes SavePropertyData add it.
		/// </summary>
		private void insertionRow1_RowInserted(object sender, RowInsertedEventArgs e)
		{
			//Create new entry data object
			ILanguageElem iLanguageElemNew = new LanguageElemEx(-1, (ILanguage)ItemDataList.Object, LanguageElemTypeEnum.Include, CharsetEncoding.GetEncodingSafe((String)e.DataRow.Cells["CHARSET"].Value), Guid.NewGuid());
			iLanguageElemNew.NewRecord = true;

			e.DataRow.Tag = iLanguageElemNew;
		}

		private void celldataRowTemplateMap_LeavingEdit(object sender, LeavingEditEventArgs e)
		{
			// Clearing a cell hides the row and marks its element for deletion instead of removing
			// the row, so SavePropertyData can still find the element.
			if (String.IsNullOrEmpty((String)e.NewValue))
			{
				((sender as DataCell).ParentRow as DataRow).Visible = false;
				(((sender as DataCell).ParentRow as DataRow).Tag as ILanguageElem).DeleteRecord = true;
				return;
			}

			//Validate the value
			if (LanguageElemEx.ValidateCharset((String)e.NewValue) == false)
			{
				MessageBox.Show(this.FindForm(), ResourceUtils.GetString("PP4_LANGUAGES_WIZARD_STEP1_VALIDATION_INVALIDCHARSET", e.NewValue.ToString()),
					ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
				// Cancelling keeps the cell in edit until it holds a valid charset or is cleared.
				e.Cancel = true;
				return;
			}

			//Update value
			(((sender as DataCell).ParentRow as DataRow).Tag as ILanguageElem).Charset = CharsetEncoding.GetEncodingSafe((String)e.NewValue);
			(((sender as DataCell).ParentRow as DataRow).Tag as ILanguageElem).ChangedRecord = true;
		}

		private void gridItems_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
		{
			// When the UI language starts with "ja", any key other than Enter and the navigation
			// keys opens the editor on a writable current cell before the grid handles the key.
			if ((gridItems.CurrentCell != null) && (ResourceUtils.Language.StartsWith("ja")))
			{
				//Start to edit when running a language where the first character is important
				if ((e.KeyCode != Keys.Enter) &&
					(e.KeyCode != Keys.Left) &&
					(e.KeyCode != Keys.Right) &&
					(e.KeyCode != Keys.Up) &&
					(e.KeyCode != Keys.Down) &&
					(e.KeyCode != Keys.PageDown) &&
					(e.KeyCode != Keys.PageUp) &&
					(e.KeyCode != Keys.Home) &&
					(e.KeyCode != Keys.End) &&
					(gridItems.CurrentCell.ReadOnly == false) && (gridItems.CurrentCell.IsBeingEdited == false))
				{
					gridItems.CurrentCell.EnterEdit();
				}

			}
		}			

		private void gridItems_KeyDown(object sender, KeyEventArgs e)
		{
			try
			{

				// Deletion is ignored while the insertion row is being edited. Selected rows are
				// hidden and flagged rather than removed, and every data row has a Tag set by
				// LoadPropertyData or RowInserted.
				if ((e.KeyData == Keys.Delete) && (insertionRow1.IsBeingEdited == false))
				{
					//Set delete row to delete
					foreach (DataRow iRow in gridItems.SelectedRows)
					{
						iRow.Visible = false;
						(iRow.Tag as ILanguageElem).DeleteRecord = true;
					}
				}

			}
			catch (Exception ex)
			{
				frmException frm = new frmException(ex); frm.ShowDialog();
			}
		}

		#region Component Designer generated code

		/// <summary>
		/// Wires the grid key handlers, the data cell's LeavingEdit, and the insertion row's
		/// EndingEdit and RowInserted. Its single column is named CHARSET, which is the cell key
		/// used throughout.
		/// </summary>
		void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucStep1));
			picCaption = new System.Windows.Forms.PictureBox();
			gridItems = new Xceed.Grid.GridControl();
			colCharset = new Xceed.Grid.Column();
			dataRowTemplate1 = new Xceed.Grid.DataRow();
			celldataRowTemplate1column1 = new Xceed.Grid.DataCell();
			columnManagerRow1 = new Xceed.Grid.ColumnManagerRow();
			cellcolumnManagerRow1column1 = new Xceed.Grid.ColumnManagerCell();
			insertionRow1 = new Xceed.Grid.InsertionRow();
			cellinsertionRow1CHARSET = new Xceed.Grid.InsertionCell();
			winPanel1 = new Xceed.Editors.WinPanel();
			textEditor1 = new Xceed.Grid.Editors.TextEditor();
			((System.ComponentModel.ISupportInitialize)(picCaption)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(gridItems)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(dataRowTemplate1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(columnManagerRow1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(insertionRow1)).BeginInit();
			winPanel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(textEditor1.TemplateControl)).BeginInit();
			this.SuspendLayout();
			// 
			// picCaption
			// 
			picCaption.Image = ((System.Drawing.Image)(resources.GetObject("picCaption.Image")));
			picCaption.Location = new System.Drawing.Point(476, 96);
			picCaption.Name = "picCaption";
			picCaption.Size = new System.Drawing.Size(24, 20);
			picCaption.TabIndex = 6;
			picCaption.TabStop = false;
			picCaption.Visible = false;
			// 
			// gridItems
			// 
			gridItems.BorderStyle = System.Windows.Forms.BorderStyle.None;
			gridItems.Columns.Add(colCharset);
			gridItems.DataRowTemplate = dataRowTemplate1;
			gridItems.Dock = System.Windows.Forms.DockStyle.Fill;
			gridItems.FixedColumnSplitter.Visible = false;
			gridItems.FixedHeaderRows.Add(columnManagerRow1);
			gridItems.GridLineBackColor = System.Drawing.Color.Transparent;
			gridItems.GridLineColor = System.Drawing.Color.Transparent;
			gridItems.HeaderRows.Add(insertionRow1);
			gridItems.Location = new System.Drawing.Point(0, 0);
			gridItems.Name = "gridItems";
			gridItems.ShowFocusRectangle = false;
			gridItems.SingleClickEdit = true;
			gridItems.Size = new System.Drawing.Size(586, 306);
			gridItems.TabIndex = 9;
			gridItems.UIStyle = Xceed.UI.UIStyle.Office2007;
			gridItems.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(gridItems_PreviewKeyDown);
			gridItems.KeyDown += new System.Windows.Forms.KeyEventHandler(gridItems_KeyDown);
			// 
			// colCharset
			// 
			colCharset.CanBeGrouped = false;
			colCharset.VisibleIndex = 0;
			colCharset.Width = 200;
			colCharset.Initialize("CHARSET", typeof(string));
			// 
			// dataRowTemplate1
			// 
			dataRowTemplate1.Cells.Add(celldataRowTemplate1column1);
			dataRowTemplate1.Height = 17;
			celldataRowTemplate1column1.LeavingEdit += new Xceed.Grid.LeavingEditEventHandler(celldataRowTemplateMap_LeavingEdit);
			celldataRowTemplate1column1.Initialize("CHARSET");
			// 
			// columnManagerRow1
			// 
			columnManagerRow1.Cells.Add(cellcolumnManagerRow1column1);
			columnManagerRow1.Height = 16;
			cellcolumnManagerRow1column1.Initialize("CHARSET");
			// 
			// insertionRow1
			// 
			insertionRow1.BackColor = System.Drawing.Color.White;
			insertionRow1.Cells.Add(cellinsertionRow1CHARSET);
			insertionRow1.Height = 17;
			insertionRow1.EndingEdit += new System.ComponentModel.CancelEventHandler(insertionRow1_EndingEdit);
			insertionRow1.RowInserted += new Xceed.Grid.RowInsertedEventHandler(insertionRow1_RowInserted);
			// 
			// cellinsertionRow1CHARSET
			// 
			cellinsertionRow1CHARSET.BackColor = System.Drawing.Color.White;
			cellinsertionRow1CHARSET.Initialize("CHARSET");
			// 
			// winPanel1
			// 
			winPanel1.BorderStyle = Xceed.Editors.EnhancedBorderStyle.Image;
			winPanel1.Controls.Add(picCaption);
			winPanel1.Controls.Add(gridItems);
			winPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			winPanel1.Location = new System.Drawing.Point(0, 0);
			winPanel1.Name = "winPanel1";
			winPanel1.Size = new System.Drawing.Size(588, 308);
			winPanel1.TabIndex = 10;
			winPanel1.UIStyle = Xceed.UI.UIStyle.Office2007;
			// 
			// textEditor1.TemplateControl
			// 
			((Xceed.Editors.WinTextBoxBase)(textEditor1.TemplateControl)).BorderStyle = Xceed.Editors.EnhancedBorderStyle.None;
			textEditor1.TemplateControl.Controls.Add(((Xceed.Editors.WinTextBoxBase)(textEditor1.TemplateControl)).TextBoxArea);
			textEditor1.TemplateControl.DropDownButton = null;
			textEditor1.TemplateControl.Location = new System.Drawing.Point(0, 0);
			textEditor1.TemplateControl.Name = "";
			textEditor1.TemplateControl.TabIndex = 0;
			((Xceed.Editors.WinTextBoxBase)(textEditor1.TemplateControl)).TextPadding = new Xceed.Editors.Margins(2, 2, 0, 0);
			// 
			// ucStep1
			// 
			this.BackColor = System.Drawing.SystemColors.Window;
			this.Controls.Add(winPanel1);
			this.Font = new System.Drawing.Font("Verdana", (float)8.25, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Name = "ucStep1";
			this.Size = new System.Drawing.Size(588, 308);
			((System.ComponentModel.ISupportInitialize)(picCaption)).EndInit();
			((System.ComponentModel.ISupportInitialize)(gridItems)).EndInit();
			((System.ComponentModel.ISupportInitialize)(dataRowTemplate1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(columnManagerRow1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(insertionRow1)).EndInit();
			winPanel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(textEditor1.TemplateControl)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion
	}
}
