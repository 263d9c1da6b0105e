/*
 * A wizard step user control that shows a filter's email expressions in a one-column Xceed grid
 * and records how the user changed them. The grid is filled either by Init, from the "ITEMS" list
 * held in ItemDataList, or by LoadPropertyData, from the filter element table. Each data row's Tag
 * holds an IFilterElem. The insertion, cell-edit and Delete-key handlers set that element's
 * NewRecord, ChangedRecord or DeleteRecord flag, and deleted rows are hidden rather than removed.
 * ValidateData puts the rows back under "ITEMS". SavePropertyData writes the filter first and then
 * adds, updates or deletes each element according to its flags and row visibility.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Xceed.Editors;
using Xceed.Grid;
using Xceed.SmartUI;
using Xceed.SmartUI.Controls;
using Xceed.SmartUI.Controls.StatusBar;
using Xceed.SmartUI.Controls.ToolBar;


using QuariTo.Common;
using QuariTo.Exchange.Sisa;
using QuariTo.AlbeNix.Email.Admin.Common;
using QuariTo.AlbeNix.Email.Common;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Resources;

namespace QuariTo.AlbeNix.Email.Admin.Component
{
	/// <summary>
	/// Wizard step for the email list of a filter; ItemDataList.Object is expected to hold the
	/// IFilter being edited.
	/// </summary>
	public class ucStep_user_email : ucBaseWizard
	{
		private SmartToolBar tbMain;
		private Tool toolImport;
		private Tool toolExport;
		private SeparatorTool toolSep2;
		private Tool toolPack;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// Single-column grid keyed by the "EMAIL" field; every data row's Tag carries the
		/// IFilterElem it represents.
		/// </summary>
		private GridControl gridItems;
		private ColumnManagerRow columnManagerRow1;
		private DataRow dataRowTemplate1;
		private Column colFile;
		private ColumnManagerCell cellcolumnManagerRow1column1;
		private DataCell celldataRowTemplate1column1;
		/// <summary>
		/// Header insertion row where new addresses are typed; its handlers reject empty values and
		/// attach a new IFilterElem to the inserted row.
		/// </summary>
		private InsertionRow insertionRow1;
		private SeparatorTool separatorTool1;
		/// <summary>
		/// Check tool that switches the column between domain-aware and default sorting.
		/// </summary>
		private CheckTool toolGroupByDomain;
		private Tool toolImportAD;
		private WinPanel winPanel1;
		private Xceed.Grid.Editors.TextEditor textEditor1;
		private Xceed.Grid.Viewers.CheckBoxViewer checkBoxViewer1;
		private Xceed.Grid.Editors.CheckBoxEditor checkBoxEditor1;
		private Xceed.Grid.Viewers.CheckBoxViewer checkBoxViewer2;
		private Xceed.Grid.Editors.CheckBoxEditor checkBoxEditor2;
		private Xceed.Grid.Viewers.CheckBoxViewer checkBoxViewer3;
		private Xceed.Grid.Editors.CheckBoxEditor checkBoxEditor3;
		private Xceed.Grid.Viewers.NumericViewer numericViewer1;
		private Xceed.Grid.Editors.NumericEditor numericEditor1;
		private InsertionCell cellinsertionRow1FILE;
		private PictureBox picCaption;
		private PictureBox picProperties;
		/// <summary>
		/// Hidden picture boxes that only hold images handed to the wizard frame by Init.
		/// </summary>
		private PictureBox picPropertiesWhitelist;
		private PictureBox picPropertiesBlacklist;
		private Tool toolImportSentItems;

//#################################################################################################
		#region Constructor

		public ucStep_user_email()
		{
			// Errors are shown in an exception dialog instead of propagating, so construction
			// always returns a control.
			try
			{
				// This call is required by the Windows.Forms Designer.
				InitializeComponent();
				
				// Initialize font
				FontUtils.UpdateFont(this);
				// Restores the saved control size; Dispose saves it back with SaveControlSize.
				LayoutUtils.LoadControlSize(System.Reflection.Assembly.GetExecutingAssembly(), this);

				// Update strings from resources
				toolImport.ToolTipText    = ResourceUtils.GetString("PP4_FILTERS_WIZARD_STEP2_EMAIL_BTNIMPORT");
				toolImportAD.ToolTipText  = ResourceUtils.GetString("PP4_FILTERS_WIZARD_STEP2_EMAIL_BTNIMPORTAD");
				toolExport.ToolTipText    = ResourceUtils.GetString("PP4_FILTERS_WIZARD_STEP2_EMAIL_BTNEXPORT");
				toolPack.ToolTipText      = ResourceUtils.GetString("PP4_FILTERS_WIZARD_STEP2_EMAIL_BTNPACK");
				toolGroupByDomain.ToolTipText = ResourceUtils.GetString("PP4_FILTERS_WIZARD_STEP2_EMAIL_BTGROUPBYDOMAIN");
				toolImportSentItems.ToolTipText = ResourceUtils.GetString("PP4_FILTERS_WIZARD_STEP2_EMAIL_BTNIMPORTSENTITEMS");

				colFile.Title              = ResourceUtils.GetString("PP4_FILTERS_WIZARD_STEP2_EMAIL_COLFILENAME");
				// Uses the designer grid width before any layout, e.g. 566 - 50 = 516 pixels.
				colFile.Width = gridItems.Width - 50;
			}
			catch (Exception ex)
			{
				frmException frmex = new frmException(ex);
				frmex.ShowDialog();
			}
		}

		#endregion

//#################################################################################################
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			try
			{
				// Save control sizes
				if (disposing)
				{
					// Sizes are saved while the child controls still exist, before components are
					// disposed.
					LayoutUtils.SaveControlSize(System.Reflection.Assembly.GetExecutingAssembly(), this);
					if( components != null )
						components.Dispose();
				}
				// base.Dispose runs on both the disposing and the finalizer path.
				base.Dispose( disposing );
			}
			catch (Exception ex)
			{
				frmException frmex = new frmException(ex);
				frmex.ShowDialog();
			}
		}

//#################################################################################################
		#region Init event

		/// <summary>
		///  Text for caption and information
		/// </summary>
		public override void Init(out string Title, out string TitleDesc, out string InformationText,
			out System.Drawing.Image WizardImage, out System.Drawing.Image PropertiesImage,
			out int StepIndex, out int StepCount,
			out bool EnableBack, out bool EnableNext)
		{
			// Display correct step index and count
			StepIndex = 2;
			// Reported to the wizard as step 2 of 3.
			StepCount = 3;

			// Fixed text
			Title = ResourceUtils.GetString("PP4_FILTERS_WIZARD_STEP2_EMAIL_TITLE");
			// Init has no try block, so if Object is not an IFilter the `as` gives null and the
			// switch throws.
			IFilter filter = ItemDataList.Object as IFilter;
			switch (filter.PredefinedType)
			{
				case (PredefinedFilterTypeEnum.WhiteList):
					TitleDesc = ResourceUtils.GetString("PP4_FILTERS_WIZARD_STEP2_EMAIL_WHITELIST_TITLEDESC");
					PropertiesImage = picPropertiesWhitelist.Image;
					break;
				case (PredefinedFilterTypeEnum.BlackList):
					TitleDesc = ResourceUtils.GetString("PP4_FILTERS_WIZARD_STEP2_EMAIL_BLACKLIST_TITLEDESC");
					PropertiesImage = picPropertiesBlacklist.Image;
					// Only the blacklist case hides the Active Directory import tool.
					toolImportAD.Visible = false;
					break;
				default:
					TitleDesc = ResourceUtils.GetString("PP4_FILTERS_WIZARD_STEP2_EMAIL_TITLEDESC");
					PropertiesImage = picProperties.Image;
					break;
			}
			// No information text is shown for this step.
			InformationText = "";
			WizardImage = picCaption.Image;

			// Buttons
			EnableBack = true;
			EnableNext = true;

			// AlbeNix installed locally?
            toolImportSentItems.Visible = ProductInformation.AlbeNixComponentInstalled(Installation.Computer, AlbeNixComponentEnum.AlbeNix);

			// Add entries
			if (this.ItemDataList.AdditionalObjects.ContainsKey("ITEMS"))
			{
				// "ITEMS" must be a List<object> whose entries are all IFilterElem, otherwise the
				// casts throw. This rebuilds the rows ValidateData stored on an earlier visit.
				foreach (IFilterElem filterElem in (List<object>)this.ItemDataList.AdditionalObjects["ITEMS"])
				{
					DataRow dataRow = gridItems.DataRows.AddNew();
					dataRow.Cells["EMAIL"].Value = filterElem.Expression.Value;
					dataRow.Tag  = filterElem;
					// EndEdit commits the new row so it appears as a normal data row.
					dataRow.EndEdit();
				}
			}
		}

		#endregion

//#################################################################################################
		#region ValidateData event

		/// <summary>
		/// Do all data validation for this step
		/// </summary>
		/// <param name="ShowMessages">Show messages if the validation fails</param>
		public override bool ValidateData(bool ShowMessages)
		{
			try
			{
				// Save data
				if (insertionRow1.IsBeingEdited)
				{
					// Pending edits are committed first so that RowInserted and LeavingEdit have
					// set the element flags before the list is built.
					insertionRow1.EndEdit();
				}
				foreach (DataRow dataRow in gridItems.DataRows)
				{
					if (dataRow.IsBeingEdited)
					{
						dataRow.EndEdit();
					}
				}

				// Build item array
				if (this.ItemDataList.AdditionalObjects.ContainsKey("ITEMS"))
				{
					// The old entry is removed so that Add can store a fresh list on repeat
					// visits.
					this.ItemDataList.AdditionalObjects.Remove("ITEMS");
				}
				this.ItemDataList.AdditionalObjects.Add("ITEMS", XceedUtils.GetAllRowsColumn
					(gridItems.DataRows, null, false));

				// Check if we got any items
				if (XceedUtils.GetAllRowsColumn(gridItems.DataRows, null, false).Count == 0)
				{
					if (ShowMessages)
					{
						if (MessageBox.Show(this.FindForm(), ResourceUtils.GetString("PP4_FILTERS_WIZARD_STEP2_EMAIL_VALIDATION_NOFILENAMESPECIFIED"), ResourceUtils.GetString("MSGBOX_CONFIRM_CAPTION"), MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
						{
							return false;
						}
					}
				}
			}
			catch (Exception ex)
			{
				frmException frmex = new frmException(ex);
				frmex.ShowDialog();
			}
			// Also reached after an exception has been reported, so a failure inside validation
			// still counts as valid.
			return true;
		}

		#endregion

//#################################################################################################
		#region GetNextStep event

		/// <summary>
		/// Return the next step to use in the wizard
		/// Send this or new instance, AFTER current step has been succesfully validated
		/// </summary>
		public override ucBaseWizard GetNextStep()
		{
			try
			{
				// Each call returns a new instance of the following step.
				return new ucStep3();
			}
			catch (Exception ex)
			{
				frmException frmex = new frmException(ex);
				frmex.ShowDialog();
			}
			return null;
		}

		#endregion

		#region GetPrevStep event

		/// <summary>
		/// Return the previous step to use in the wizard
		/// Send this or new instance, AFTER current step has been succesfully validated
		/// </summary>
		public override ucBaseWizard GetPrevStep()
		{
			try
			{
				return new ucStep1();
			}
			catch (Exception ex)
			{
				frmException frmex = new frmException(ex);
				frmex.ShowDialog();
			}
			return null;
		}

//#################################################################################################
		#region LoadPropertyData event
		public override bool LoadPropertyData(object Item)
		{
			try
			{
				// The progress form is only shown for the duration of the load.
				using (ProgressForm dlg = new ProgressForm(ResourceUtils.GetString("PROGRESSFORM_DEFAULT_LOADING"), false))
				{
					ItemDataList.Object = (IFilter)Item;
					// GenericAction is kept aside here and written back onto the filter by
					// SavePropertyData before the update.
					ItemDataList.AdditionalObjects["GENERIC_ACTION"] = ((IFilter)Item).GenericAction;

					ItemDataList.Created = ((IFilter)Item).Created;
					ItemDataList.LastModified = ((IFilter)Item).LastModified;

					// Fill the elements
					using (TableFilterElem tableFilterElem = new TableFilterElem(Installation, Installation.AlbeNixComputer.Pipes.Configuration))
					{
						// Rows are built the same way Init builds them, each tagged with its
						// element.
						foreach (IFilterElem filterElem in tableFilterElem.FilterElems((IFilter)Item, null))
						{
							DataRow dataRow = gridItems.DataRows.AddNew();
							dataRow.Cells["EMAIL"].Value = filterElem.Expression.Value;
							dataRow.Tag  = filterElem;
							dataRow.EndEdit();
						}
					}
				}
			}
			catch (Exception ex)
			{
				frmException frmex = new frmException(ex);
				frmex.ShowDialog();
			}
			// Returns true even when loading failed and the exception dialog was shown.
			return true;
		}

		#endregion

		#region SavePropertyData event
		public override bool SavePropertyData()
		{
			try
			{
				// Save order is the filter first, then its elements.
				using (ProgressForm dlg = new ProgressForm(this.FindForm(), ResourceUtils.GetString("PROGRESSFORM_DEFAULT_SAVING"), false))
				{
					using (TableFilter table = new TableFilter(this.Installation, this.Installation.AlbeNixComputer.Pipes.Configuration))
					{
						((IFilter)ItemDataList.Object).GenericAction = (IGenericAction)ItemDataList.AdditionalObjects["GENERIC_ACTION"];

						// If the filter update fails, the method returns false before any element
						// is written.
						if (!table.UpdateFilter(Installation.User, (IFilter)ItemDataList.Object))
						{
							// The progress form is hidden first so it does not sit over the error
							// box.
							dlg.Hide();
                            MessageBox.Show(this.FindForm(), ResourceUtils.GetString("ALLFORMS_ERR_DB_WRITING", "Failed to write filter entry"), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
							return false;
						}
						using (TableFilterElem table1 = new TableFilterElem(Installation, Installation.AlbeNixComputer.Pipes.Configuration))
						{
							// One progress step per data row, including rows that need no write.
							dlg.ShowStatus(gridItems.DataRows.Count);
							foreach (DataRow dataRow in gridItems.DataRows)
							{
								// Every row must carry an IFilterElem, set by Init,
								// LoadPropertyData or RowInserted.
								IFilterElem filterElem = (IFilterElem)dataRow.Tag;
								// The branches are tested in order. A hidden row flagged for
								// deletion takes the first branch even if it is also new, a
								// visible new row is added, and a visible changed row is updated.
								// Visibility is checked along with each flag, so a flag whose
								// visibility does not match leads to no write.
								if (filterElem.DeleteRecord && (!dataRow.Visible))
								{
									table1.DeleteFilterElem(filterElem);
								}
								else if (filterElem.NewRecord && dataRow.Visible)
								{
									// The stored element gets a freshly generated Guid, not the
									// one created in RowInserted.
									table1.AddFilterElem(this.Installation.User, (IFilter)ItemDataList.Object, filterElem.Scope, filterElem.Expression,
										filterElem.CountMultiple, filterElem.Score, filterElem.User, Guid.NewGuid());
								}
								else if (filterElem.ChangedRecord  && dataRow.Visible)
								{
									table1.UpdateFilterElem(this.Installation.User, filterElem);
								}
								dlg.StepStatus();
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				frmException frmex = new frmException(ex);
				frmex.ShowDialog();
				// Unlike LoadPropertyData, a failed save returns false.
				return false;
			}
			return true;
		}
		#endregion

		#endregion

		#region Event handlers

		// Import
		private void toolImport_Click(object sender, SmartItemClickEventArgs e)
		{
			try
			{
				// Commits any half-typed address before the import adds rows.
				if (insertionRow1.IsBeingEdited)
				{
					insertionRow1.EndEdit();
				}
				// BeginInit/EndInit wrap the bulk row changes. The finally block ensures EndInit
				// runs even if the import throws.
				gridItems.BeginInit();
				try
				{
					ImportExport.ImportEmailsFromFile(this.FindForm(), Installation, (IFilter)ItemDataList.Object, gridItems.DataRows);
				}
				finally
				{
					gridItems.EndInit();
				}

				// Glitz
				gridItems.Width += 1;

				// Focus
				this.Focus();
			}
			catch (Exception ex)
			{
				frmException frmex = new frmException(ex);
				frmex.ShowDialog();
			}
		}

		// Export
		private void toolExport_Click(object sender, SmartItemClickEventArgs e)
		{
			try
			{
				if (insertionRow1.IsBeingEdited)
				{
					insertionRow1.EndEdit();
				}
				// The export reads the grid rows directly; nothing is written to the filter table
				// here.
				ImportExport.ExportEmailsToFile(this.FindForm(), gridItems.DataRows);

				// Focus
				this.Focus();
			}
			catch (Exception ex)
			{
				frmException frmex = new frmException(ex);
				frmex.ShowDialog();
			}
		}

		// Pack
		private void toolPack_Click(object sender, SmartItemClickEventArgs e)
		{
			try
			{
				if (insertionRow1.IsBeingEdited)
				{
					insertionRow1.EndEdit();
				}
				gridItems.BeginInit();
				// Pack works on the grid rows between BeginInit and EndInit, like import.
				ImportExport.PackEmails(this.FindForm(), gridItems.DataRows);
				gridItems.EndInit();

				// Glitz
				gridItems.Width += 1;

				// Focus
				this.Focus();
			}
			catch (Exception ex)
			{
				frmException frmex = new frmException(ex);
				frmex.ShowDialog();
			}
		}

		// Group by domain
		private void toolGroupByDomain_Click(object sender, SmartItemClickEventArgs e)
		{
			try
			{
				// When checked, the column sorts by email-address comparer and ascending order is
				// forced if it was unsorted. When unchecked, the comparer is cleared but the
				// current sort direction is kept.
				if (toolGroupByDomain.Checked)
				{
					colFile.DataComparer = new XceedEMailAddressComparer();
					if (colFile.SortDirection == SortDirection.None)
					{
						colFile.SortDirection = SortDirection.Ascending;
					}
				}
				else
				{
					colFile.DataComparer = null;
				}
			}
			catch (Exception ex)
			{
				frmException frmex = new frmException(ex);
				frmex.ShowDialog();
			}
		}

		// Import from Active Direcory
		private void toolImportAD_Click(object sender, SmartItemClickEventArgs e)
		{
			// No try block here, so errors from the import are not caught by this handler.
			ImportExport.ImportContactEmailsFromAD(this.FindForm(), Installation, (IFilter)ItemDataList.Object, gridItems.DataRows);
		}
		#endregion

		private void toolImportSentItems_Click(object sender, SmartItemClickEventArgs e)
		{
			// The last argument is true only for whitelist filters. Folder comes from the base
			// wizard class.
			SisaImport.ImportEmailsFromMailbox(this.FindForm(), Installation, Folder, (IFilter)ItemDataList.Object, gridItems.DataRows, (ItemDataList.Object as IFilter).PredefinedType == PredefinedFilterTypeEnum.WhiteList);
		}

		private void gridItems_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
		{
			// Only for a Japanese UI language: any non-navigation key on an editable cell not yet
			// being edited puts the cell into edit mode first, so the key goes to the cell editor.
			if ((gridItems.CurrentCell != null) &&
				ResourceUtils.Language.StartsWith("ja") &&
				(e.KeyCode != Keys.Enter) &&
				(e.KeyCode != Keys.Left) &&
				(e.KeyCode != Keys.Right) &&
				(e.KeyCode != Keys.Up) &&
				(e.KeyCode != Keys.Down) &&
				(e.KeyCode != Keys.PageDown) &&
				(e.KeyCode != Keys.PageUp) &&
				(e.KeyCode != Keys.Home) &&
				(e.KeyCode != Keys.End) &&
				(!gridItems.CurrentCell.ReadOnly) &&
				(!gridItems.CurrentCell.IsBeingEdited))
			{
				gridItems.CurrentCell.EnterEdit();
			}
		}

		private void gridItems_KeyDown(object sender, KeyEventArgs e)
		{
			try
			{
				// KeyData must equal Delete exactly, so a Delete pressed with a modifier key is
				// ignored. Nothing happens while the insertion row is being edited.
				if ((e.KeyData == Keys.Delete) && (!insertionRow1.IsBeingEdited) && (gridItems.SelectedRows.Count > 0))
				{
					foreach (DataRow dataRow in gridItems.SelectedRows)
					{
						// Rows are hidden, not removed, so SavePropertyData can still find them
						// and delete the stored element.
						dataRow.Visible = false;
						IFilterElem elem = dataRow.Tag as IFilterElem;
						// A row without an IFilterElem tag would throw here and be reported by the
						// catch block.
						elem.DeleteRecord = true;
					}
				}
			}
			catch (Exception ex)
			{
				frmException frmex = new frmException(ex);
				frmex.ShowDialog();
			}
		}

		private void insertionRow1_EndingEdit(object sender, System.ComponentModel.CancelEventArgs e)
		{
			try
			{
				// Cancelling the end of edit keeps an empty insertion row from ever becoming a
				// data row.
				if (string.IsNullOrEmpty((string)insertionRow1.Cells["EMAIL"].Value))
				{
					e.Cancel = true;
				}
			}
			catch (Exception ex)
			{
				frmException frmex = new frmException(ex);
				frmex.ShowDialog();
			}
		}

		private void insertionRow1_RowInserted(object sender, RowInsertedEventArgs e)
		{
			// New element with -1 as its first argument and scope Any. Its expression's wildcard
			// flag comes from StringUtils.HasWildcard on the typed text.
			IFilterElem filterElem = new TableFilterElem.FilterElem(-1, (IFilter)ItemDataList.Object, FilterElemScopeEnum.Any,
				new FilterExpression((string)e.DataRow.Cells["EMAIL"].Value, false, StringUtils.HasWildcard((string)e.DataRow.Cells["EMAIL"].Value, true), false), false,
				0 , Guid.NewGuid(), Installation.User);
			// NewRecord makes SavePropertyData add this element to the table.
			filterElem.NewRecord = true;
			e.DataRow.Tag  = filterElem;
		}

		private void celldataRowTemplateEmail_LeavingEdit(object sender, LeavingEditEventArgs e)
		{
			// Clearing a cell works like the Delete key: the row is hidden and flagged for
			// deletion. Any other value is written into the element's expression and marks it
			// changed. For a new row, NewRecord is still tested first on save, so the edited text
			// is added rather than updated.
			if (string.IsNullOrEmpty((string)e.NewValue))
			{
				((sender as DataCell).ParentRow).Visible = false;
				((((sender as DataCell).ParentRow).Tag as IFilterElem)).DeleteRecord = true;
			}
			else
			{
				((sender as DataCell).ParentRow.Tag as IFilterElem).Expression.Value = (string)e.NewValue;
				(((sender as DataCell).ParentRow).Tag as IFilterElem).ChangedRecord = true;
			}
		}
#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucStep_user_email));
			this.tbMain = new Xceed.SmartUI.Controls.ToolBar.SmartToolBar(this.components);
			this.toolImport = new Xceed.SmartUI.Controls.ToolBar.Tool();
			this.toolImportAD = new Xceed.SmartUI.Controls.ToolBar.Tool();
			this.toolImportSentItems = new Xceed.SmartUI.Controls.ToolBar.Tool();
			this.toolExport = new Xceed.SmartUI.Controls.ToolBar.Tool();
			this.toolSep2 = new Xceed.SmartUI.Controls.ToolBar.SeparatorTool();
			this.toolPack = new Xceed.SmartUI.Controls.ToolBar.Tool();
			this.separatorTool1 = new Xceed.SmartUI.Controls.ToolBar.SeparatorTool();
			this.toolGroupByDomain = new Xceed.SmartUI.Controls.ToolBar.CheckTool();
			this.gridItems = new Xceed.Grid.GridControl();
			this.colFile = new Xceed.Grid.Column();
			this.dataRowTemplate1 = new Xceed.Grid.DataRow();
			this.celldataRowTemplate1column1 = new Xceed.Grid.DataCell();
			this.columnManagerRow1 = new Xceed.Grid.ColumnManagerRow();
			this.cellcolumnManagerRow1column1 = new Xceed.Grid.ColumnManagerCell();
			this.insertionRow1 = new Xceed.Grid.InsertionRow();
			this.cellinsertionRow1FILE = new Xceed.Grid.InsertionCell();
			this.winPanel1 = new Xceed.Editors.WinPanel();
			this.picPropertiesBlacklist = new System.Windows.Forms.PictureBox();
			this.picPropertiesWhitelist = new System.Windows.Forms.PictureBox();
			this.picProperties = new System.Windows.Forms.PictureBox();
			this.picCaption = new System.Windows.Forms.PictureBox();
			this.textEditor1 = new Xceed.Grid.Editors.TextEditor();
			this.checkBoxViewer1 = new Xceed.Grid.Viewers.CheckBoxViewer();
			this.checkBoxEditor1 = new Xceed.Grid.Editors.CheckBoxEditor();
			this.checkBoxViewer2 = new Xceed.Grid.Viewers.CheckBoxViewer();
			this.checkBoxEditor2 = new Xceed.Grid.Editors.CheckBoxEditor();
			this.checkBoxViewer3 = new Xceed.Grid.Viewers.CheckBoxViewer();
			this.checkBoxEditor3 = new Xceed.Grid.Editors.CheckBoxEditor();
			this.numericViewer1 = new Xceed.Grid.Viewers.NumericViewer();
			this.numericEditor1 = new Xceed.Grid.Editors.NumericEditor();
			((System.ComponentModel.ISupportInitialize)(this.tbMain)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridItems)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.insertionRow1)).BeginInit();
			this.winPanel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.picPropertiesBlacklist)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.picPropertiesWhitelist)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.picProperties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.picCaption)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.textEditor1.TemplateControl)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericEditor1.TemplateControl)).BeginInit();
			this.SuspendLayout();
			// 
			// tbMain
			// 
			this.tbMain.BackColor = System.Drawing.SystemColors.Window;
			this.tbMain.Items.AddRange(new Xceed.SmartUI.SmartItem[] {
            this.toolImport,
            this.toolImportAD,
            this.toolImportSentItems,
            this.toolExport,
            this.toolSep2,
            this.toolPack,
            this.separatorTool1,
            this.toolGroupByDomain});
			this.tbMain.Location = new System.Drawing.Point(0, 0);
			this.tbMain.Name = "tbMain";
			this.tbMain.Size = new System.Drawing.Size(568, 26);
			this.tbMain.TabIndex = 11;
			// 
			// toolImport
			// 
			this.toolImport.Image = ((System.Drawing.Image)(resources.GetObject("toolImport.Image")));
			this.toolImport.Name = "toolImport";
			this.toolImport.Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.toolImport_Click);
			// 
			// toolImportAD
			// 
			this.toolImportAD.Image = ((System.Drawing.Image)(resources.GetObject("toolImportAD.Image")));
			this.toolImportAD.Name = "toolImportAD";
			this.toolImportAD.Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.toolImportAD_Click);
			// 
			// toolImportSentItems
			// 
			this.toolImportSentItems.Name = "toolImportSentItems";
			this.toolImportSentItems.Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.toolImportSentItems_Click);
			// 
			// toolExport
			// 
			this.toolExport.Image = ((System.Drawing.Image)(resources.GetObject("toolExport.Image")));
			this.toolExport.Name = "toolExport";
			this.toolExport.Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.toolExport_Click);
			// 
			// toolSep2
			// 
			this.toolSep2.Name = "toolSep2";
			// 
			// toolPack
			// 
			this.toolPack.Image = ((System.Drawing.Image)(resources.GetObject("toolPack.Image")));
			this.toolPack.Name = "toolPack";
			this.toolPack.Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.toolPack_Click);
			// 
			// separatorTool1
			// 
			this.separatorTool1.Name = "separatorTool1";
			// 
			// toolGroupByDomain
			// 
			this.toolGroupByDomain.Image = ((System.Drawing.Image)(resources.GetObject("toolGroupByDomain.Image")));
			this.toolGroupByDomain.Name = "toolGroupByDomain";
			this.toolGroupByDomain.Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.toolGroupByDomain_Click);
			// 
			// gridItems
			// 
			this.gridItems.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.gridItems.Columns.Add(this.colFile);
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
			this.gridItems.Size = new System.Drawing.Size(566, 364);
			this.gridItems.TabIndex = 13;
			this.gridItems.UIStyle = Xceed.UI.UIStyle.Office2007;
			this.gridItems.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.gridItems_PreviewKeyDown);
			this.gridItems.KeyDown += new System.Windows.Forms.KeyEventHandler(this.gridItems_KeyDown);
			// 
			// colFile
			// 
			this.colFile.SortDirection = Xceed.Grid.SortDirection.None;
			this.colFile.VisibleIndex = 0;
			this.colFile.Width = 300;
			this.colFile.Initialize("EMAIL", typeof(string));
			// 
			// dataRowTemplate1
			// 
			this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column1);
			this.dataRowTemplate1.Height = 17;
			// 
			// celldataRowTemplate1column1
			// 
			this.celldataRowTemplate1column1.LeavingEdit += new Xceed.Grid.LeavingEditEventHandler(this.celldataRowTemplateEmail_LeavingEdit);
			this.celldataRowTemplate1column1.Initialize("EMAIL");
			// 
			// columnManagerRow1
			// 
			this.columnManagerRow1.AllowColumnReorder = false;
			this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column1);
			this.columnManagerRow1.Height = 16;
			// 
			// cellcolumnManagerRow1column1
			// 
			this.cellcolumnManagerRow1column1.Initialize("EMAIL");
			// 
			// insertionRow1
			// 
			this.insertionRow1.BackColor = System.Drawing.Color.White;
			this.insertionRow1.Cells.Add(this.cellinsertionRow1FILE);
			this.insertionRow1.Height = 17;
			this.insertionRow1.EndingEdit += new System.ComponentModel.CancelEventHandler(this.insertionRow1_EndingEdit);
			this.insertionRow1.RowInserted += new Xceed.Grid.RowInsertedEventHandler(this.insertionRow1_RowInserted);
			// 
			// cellinsertionRow1FILE
			// 
			this.cellinsertionRow1FILE.Initialize("EMAIL");
			// 
			// winPanel1
			// 
			this.winPanel1.BorderStyle = Xceed.Editors.EnhancedBorderStyle.Double;
			this.winPanel1.Controls.Add(this.picPropertiesBlacklist);
			this.winPanel1.Controls.Add(this.picPropertiesWhitelist);
			this.winPanel1.Controls.Add(this.picProperties);
			this.winPanel1.Controls.Add(this.picCaption);
			this.winPanel1.Controls.Add(this.gridItems);
			this.winPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.winPanel1.Location = new System.Drawing.Point(0, 26);
			this.winPanel1.Name = "winPanel1";
			this.winPanel1.Size = new System.Drawing.Size(568, 366);
			this.winPanel1.TabIndex = 14;
			this.winPanel1.UIStyle = Xceed.UI.UIStyle.Office2007;
			// 
			// picPropertiesBlacklist
			// 
			this.picPropertiesBlacklist.Image = ((System.Drawing.Image)(resources.GetObject("picPropertiesBlacklist.Image")));
			this.picPropertiesBlacklist.Location = new System.Drawing.Point(368, 160);
			this.picPropertiesBlacklist.Name = "picPropertiesBlacklist";
			this.picPropertiesBlacklist.Size = new System.Drawing.Size(28, 32);
			this.picPropertiesBlacklist.TabIndex = 17;
			this.picPropertiesBlacklist.TabStop = false;
			this.picPropertiesBlacklist.Visible = false;
			// 
			// picPropertiesWhitelist
			// 
			this.picPropertiesWhitelist.Image = ((System.Drawing.Image)(resources.GetObject("picPropertiesWhitelist.Image")));
			this.picPropertiesWhitelist.Location = new System.Drawing.Point(340, 164);
			this.picPropertiesWhitelist.Name = "picPropertiesWhitelist";
			this.picPropertiesWhitelist.Size = new System.Drawing.Size(28, 32);
			this.picPropertiesWhitelist.TabIndex = 16;
			this.picPropertiesWhitelist.TabStop = false;
			this.picPropertiesWhitelist.Visible = false;
			// 
			// picProperties
			// 
			this.picProperties.Image = ((System.Drawing.Image)(resources.GetObject("picProperties.Image")));
			this.picProperties.Location = new System.Drawing.Point(308, 160);
			this.picProperties.Name = "picProperties";
			this.picProperties.Size = new System.Drawing.Size(28, 32);
			this.picProperties.TabIndex = 15;
			this.picProperties.TabStop = false;
			this.picProperties.Visible = false;
			// 
			// picCaption
			// 
			this.picCaption.Image = ((System.Drawing.Image)(resources.GetObject("picCaption.Image")));
			this.picCaption.Location = new System.Drawing.Point(269, 166);
			this.picCaption.Name = "picCaption";
			this.picCaption.Size = new System.Drawing.Size(28, 32);
			this.picCaption.TabIndex = 14;
			this.picCaption.TabStop = false;
			this.picCaption.Visible = false;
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
			// checkBoxEditor2
			// 
			this.checkBoxEditor2.TemplateControl.Checked = false;
			this.checkBoxEditor2.TemplateControl.CheckState = System.Windows.Forms.CheckState.Unchecked;
			this.checkBoxEditor2.TemplateControl.Location = new System.Drawing.Point(0, 0);
			this.checkBoxEditor2.TemplateControl.Name = "";
			this.checkBoxEditor2.TemplateControl.TabIndex = 0;
			// 
			// checkBoxEditor3
			// 
			this.checkBoxEditor3.TemplateControl.Checked = false;
			this.checkBoxEditor3.TemplateControl.CheckState = System.Windows.Forms.CheckState.Unchecked;
			this.checkBoxEditor3.TemplateControl.Location = new System.Drawing.Point(0, 0);
			this.checkBoxEditor3.TemplateControl.Name = "";
			this.checkBoxEditor3.TemplateControl.TabIndex = 0;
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
			// ucStep_user_email
			// 
			this.BackColor = System.Drawing.SystemColors.Window;
			this.Controls.Add(this.winPanel1);
			this.Controls.Add(this.tbMain);
			this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Name = "ucStep_user_email";
			this.Size = new System.Drawing.Size(568, 392);
			((System.ComponentModel.ISupportInitialize)(this.tbMain)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridItems)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.insertionRow1)).EndInit();
			this.winPanel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.picPropertiesBlacklist)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.picPropertiesWhitelist)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.picProperties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.picCaption)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.textEditor1.TemplateControl)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericEditor1.TemplateControl)).EndInit();
			this.ResumeLayout(false);

		}
#endregion
	}
}
