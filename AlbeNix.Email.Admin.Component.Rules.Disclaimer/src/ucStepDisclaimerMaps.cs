/*
 * Edits a setting's list of custom disclaimer position entries on a one-step wizard page. Each
 * grid row holds a map text, a flag saying whether that text is a regular expression, and plain,
 * HTML and RTF flags. LoadPropertyData must run before Init, because Init reads the stored setting
 * from ItemDataList to fill the grid and keeps each entry object in its row's Tag. Edits pass
 * through the row event handlers, which set checkbox defaults on new entries, drop rows whose map
 * is emptied and rebuild a row's entry object from its cells. ValidateData commits pending edits
 * and checks the rows, and SavePropertyData replaces the setting's item list with the grid rows
 * and writes the setting back through TableSettings.
 */
using System;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Xceed.Editors;
using Xceed.Grid;
using QuariTo.AlbeNix.Email.Admin.Common;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Resources;

namespace QuariTo.AlbeNix.Email.Admin.Component {
    public class ucStepDisclaimerMaps : ucBaseWizard {
        /// <summary>
        /// Hidden at run time; its only use is to supply the image that Init hands back as both the
        /// wizard image and the properties image.
        /// </summary>
        private System.Windows.Forms.PictureBox picCaption;
        private GridControl gridItems;
        /// <summary>
        /// Template for every data row, so its EndingEdit handler runs for each row when an edit is
        /// committed, including the rows that Init adds.
        /// </summary>
        private DataRow dataRowTemplate1;
        private DataCell celldataRowTemplate1column1;
        private DataCell celldataRowTemplate1column11;
        private ColumnManagerRow columnManagerRow1;
        private ColumnManagerCell cellcolumnManagerRow1column1;
        private ColumnManagerCell cellcolumnManagerRow1column11;
        private System.ComponentModel.Container components = null;
        /// <summary>
        /// Header row for typing a new entry; its EditBegun, EndingEdit and EditEnded handlers
        /// switch its boolean cells between a blank state and a checkbox state.
        /// </summary>
        private InsertionRow insertionRow1;
        private InsertionCell cellinsertionRow1IP_START;
        /// <summary>
        /// Bound to the REGEX field in InitializeComponent, while cellinsertionRow1IP_START is
        /// bound to MAP.
        /// </summary>
        private InsertionCell cellinsertionRow1IP_END;
        private WinPanel winPanel1;
        private Xceed.Grid.Editors.TextEditor textEditor1;
        private Xceed.Grid.Editors.TextEditor textEditor2;
        /// <summary>
        /// The grid has five columns keyed by the field names MAP (string) and REGEX, PLAIN, HTML
        /// and RTF (bool). Every cell lookup in this class uses these keys, so renaming one means
        /// changing each lookup.
        /// </summary>
        private Xceed.Grid.Column colMap;
        private Xceed.Grid.Column colRegex;
        private ColumnManagerCell cellcolumnManagerRow1column5;
        private InsertionCell cellinsertionRow1column5;
        private DataCell celldataRowTemplate1column5;
        private ColumnManagerCell cellcolumnManagerRow1column6;
        private InsertionCell cellinsertionRow1column6;
        private DataCell celldataRowTemplate1column6;
        private ColumnManagerCell cellcolumnManagerRow1column7;
        private InsertionCell cellinsertionRow1column7;
        private DataCell celldataRowTemplate1column7;
        private Xceed.Grid.Column colPlain;
        private Xceed.Grid.Column colHtml;
        private Xceed.Grid.Column colRtf;
		/// <summary>
		/// InitializeComponent has to run first, because the font update, the saved size and the
		/// column titles all act on the controls it creates.
		/// </summary>
		public ucStepDisclaimerMaps() {
			InitializeComponent();
            QuariTo.AlbeNix.Email.Resources.FontUtils.UpdateFont(this);
            // Dispose calls SaveControlSize with the same arguments, so the size loaded here and
            // the size saved later stay paired.
            LayoutUtils.LoadControlSize(System.Reflection.Assembly.GetExecutingAssembly(), this);
            colMap.Title = QuariTo.AlbeNix.Email.Resources.ResourceUtils.GetString("PP4_RULES_STEPDISCLAIMERMAPS_COLMAP");
            colRegex.Title = QuariTo.AlbeNix.Email.Resources.ResourceUtils.GetString("PP4_RULES_STEPDISCLAIMERMAPS_COLREGEX");
            colPlain.Title = QuariTo.AlbeNix.Email.Resources.ResourceUtils.GetString("PP4_RULES_STEPDISCLAIMERMAPS_COLPLAIN");
            colHtml.Title = QuariTo.AlbeNix.Email.Resources.ResourceUtils.GetString("PP4_RULES_STEPDISCLAIMERMAPS_COLHTML");
            colRtf.Title = QuariTo.AlbeNix.Email.Resources.ResourceUtils.GetString("PP4_RULES_STEPDISCLAIMERMAPS_COLRTF");
            // The insertion row starts with no viewer or editor on its boolean cells, so an empty
            // new-entry row shows no checkboxes until editing begins.
            this.cellinsertionRow1IP_END.CellViewer = null;
            this.cellinsertionRow1IP_END.CellEditor = null;
            this.cellinsertionRow1column5.CellViewer = null;
            this.cellinsertionRow1column5.CellEditor = null;
            this.cellinsertionRow1column6.CellViewer = null;
            this.cellinsertionRow1column6.CellEditor = null;
            this.cellinsertionRow1column7.CellViewer = null;
            this.cellinsertionRow1column7.CellEditor = null;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if(disposing) {
                // The control size is saved only on an explicit dispose, not from the finalizer
                // path.
                LayoutUtils.SaveControlSize(System.Reflection.Assembly.GetExecutingAssembly(), this);
				if(components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Must be called after LoadPropertyData, because it reads the setting from
		/// ItemDataList.Object. Every out value is assigned before the try, so the wizard still
		/// gets its captions and image even if loading the rows fails.
		/// </summary>
		public override void Init(out string Title, out string TitleDesc, out string InformationText, out System.Drawing.Image WizardImage, out System.Drawing.Image PropertiesImage, out int StepIndex, out int StepCount, out bool EnableBack, out bool EnableNext) {
            Title = QuariTo.AlbeNix.Email.Resources.ResourceUtils.GetString("PP4_RULES_STEPDISCLAIMERMAPS_PROPERTIES_CAPTION");
            TitleDesc = QuariTo.AlbeNix.Email.Resources.ResourceUtils.GetString("PP4_RULES_STEPDISCLAIMERMAPS_PROPERTIES_LBLTITLE");
			InformationText = "";
			WizardImage = picCaption.Image;
			PropertiesImage = picCaption.Image;
			// This wizard is a single step, so it is step 1 of 1.
			StepIndex = 1;
			StepCount = 1;
			EnableBack = true;
			EnableNext = true;
			
            try {
                // Each row's Tag holds its position object, so rows that are never edited save
                // their original object.
                foreach (ICustomDisclaimerPosition Pos in ((ICustomDisclaimerPositions)((ISetting)ItemDataList.Object).Data).Items) {
                    DataRow r = gridItems.DataRows.AddNew();
                    r.Cells["MAP"].Value = Pos.Map;
                    r.Cells["REGEX"].Value = Pos.RegularExpression;
                    r.Cells["PLAIN"].Value = Pos.Plain;
                    r.Cells["HTML"].Value = Pos.Html;
                    r.Cells["RTF"].Value = Pos.Rtf;
                    r.Tag = Pos;
                    // Each loaded row is committed at once, which raises the row's EndingEdit
                    // handler.
                    r.EndEdit();
                }
            }
            catch(Exception ex) {
                // A failure while reading the setting is shown in a dialog instead of propagating,
                // and any rows added before the failure stay in the grid.
                QuariTo.AlbeNix.Email.Admin.Common.frmException ufrm = new QuariTo.AlbeNix.Email.Admin.Common.frmException(ex);
                ufrm.ShowDialog();
            }
		}

		/// <summary>
		/// Returns false when the grid is empty or when an entry flagged as a regular expression
		/// fails to compile. Maps that are not flagged as regular expressions are not checked at
		/// all.
		/// </summary>
		public override bool ValidateData(bool ShowMessages) {

            // Pending edits are committed first so the EndingEdit handlers run. A row whose map
            // was emptied is removed here and is not counted below.
            if (insertionRow1.IsBeingEdited) insertionRow1.EndEdit();
            foreach (DataRow dr in gridItems.DataRows) {
                if (dr.IsBeingEdited) {
                    dr.EndEdit();
                    // Enumeration stops right after the first row in edit mode is committed. Its
                    // EndingEdit handler may remove that row, and the break means the foreach does
                    // not go on over a collection the handler may have changed.
                    break;
                }
            }

            //Mak sure a map is specified
            if (this.gridItems.DataRows.Count == 0) {

                //Display message box
                if (ShowMessages)
                    System.Windows.Forms.MessageBox.Show(this.FindForm(), QuariTo.AlbeNix.Email.Resources.ResourceUtils.GetString("PP4_RULES_STEPDISCLAIMERMAPS_NOMAPSPECIFIED"), QuariTo.AlbeNix.Email.Resources.ResourceUtils.GetString("MSGBOX_CONFIRM_CAPTION"), MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                // The dialog offers Yes and No, but the step fails whichever is chosen.
                return false;
            }

            //Make sure regex's are valid
            foreach (DataRow dr in gridItems.DataRows) {
                if (dr.IsBeingEdited) dr.EndEdit();
                // Only entries flagged as regular expressions with non-blank text are compiled.
                // The Regex is built only to see whether it throws, and the first bad pattern
                // stops validation and reports its text and the parser message.
                if (dr.Cells["MAP"].Value.ToString().Trim().Length > 0 && (bool)dr.Cells["REGEX"].Value) {
                    try {
                        // Example: the map a(b with REGEX checked throws here because its group is
                        // never closed, so the user sees a(b with the parser's message and the
                        // method returns false. The same text with REGEX unchecked passes.
                        Regex x = new Regex(dr.Cells["MAP"].Value.ToString());
                    }
                    catch (Exception ex) {
                        // With ShowMessages false the method still stops at the first bad pattern
                        // and returns false, but shows nothing.
                        if (ShowMessages)
                            System.Windows.Forms.MessageBox.Show(this.FindForm(), QuariTo.AlbeNix.Email.Resources.ResourceUtils.GetString("PP4_RULES_STEPDISCLAIMERMAPS_INVALIDREGEX", dr.Cells["MAP"].Value.ToString(), ex.Message), QuariTo.AlbeNix.Email.Resources.ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }
                }
            }

            // Reached only when at least one row exists and every row flagged as a regular
            // expression compiled.
            return true;
		}

		public override bool LoadPropertyData(object Item) {
			try {
				// Object is assigned before the cast on the next line, so an item that is not an
				// ISetting is still stored and LastModified keeps its earlier value.
				ItemDataList.Object = Item;
                // LastModified is captured alongside the item when it is loaded.
                ItemDataList.LastModified = ((ISetting)ItemDataList.Object).LastModified;
            }
			catch(Exception ex) {
                QuariTo.AlbeNix.Email.Admin.Common.frmException f = new QuariTo.AlbeNix.Email.Admin.Common.frmException(ex);
                f.ShowDialog();
			}

			// This returns true even after an exception has been shown.
			return true;
		}

		public override bool SavePropertyData() {
            // The progress form covers the whole save. Both using blocks dispose the form and the
            // TableSettings on every exit, including the early return after a failed write.
            using (ProgressForm frm = new ProgressForm(this.FindForm(), QuariTo.AlbeNix.Email.Resources.ResourceUtils.GetString("PROGRESSFORM_DEFAULT_SAVING"), false)) {
                using (TableSettings PPTableSettings = new TableSettings(Installation, Installation.AlbeNixComputer.Pipes.Configuration)) {
                    // ss is the same object whose Data list is rebuilt below, so the UpdateSetting
                    // call sends the new list.
                    ISetting ss = (ISetting)ItemDataList.Object;

                    ((ICustomDisclaimerPositions)((ISetting)ItemDataList.Object).Data).Items.Clear();
                    foreach (ICustomDisclaimerPosition w in XceedUtils.GetAllRowsColumn(gridItems.DataRows, null, false)) {
                        ((ICustomDisclaimerPositions)((ISetting)ItemDataList.Object).Data).Items.Add(w);
                    } //for each

                    //Update the setting in AlbeNix database
                    if (PPTableSettings.UpdateSetting(Installation.User, ss.Type, ss.Name, ss.Version, ss.Data) == null) {
                        frm.Hide();
                        MessageBox.Show(this.FindForm(), QuariTo.AlbeNix.Email.Resources.ResourceUtils.GetString("ALLFORMS_ERR_DB_WRITING", "Failed to write custom disclaimer position entry"), QuariTo.AlbeNix.Email.Resources.ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }

                } //using
            } //using
            return true;
		}
        /// <summary>
        /// Runs when the user starts a new entry. REGEX defaults to unchecked and PLAIN, HTML and
        /// RTF default to checked, and each boolean cell gets new checkbox viewer and editor
        /// objects, which EditEnded clears again.
        /// </summary>
        private void insertionRow1_EditBegun(object sender, EventArgs e) {
            try {
                if (sender is InsertionRow) {
                    InsertionRow ir = (InsertionRow)sender;
                    ir.Cells["REGEX"].Value = false;
                    ir.Cells["REGEX"].CellViewer = new Xceed.Grid.Editors.GridCheckBox();
                    ir.Cells["REGEX"].CellEditor = new Xceed.Grid.Editors.GridCheckBox();
                    ir.Cells["PLAIN"].Value = true;
                    ir.Cells["PLAIN"].CellViewer = new Xceed.Grid.Editors.GridCheckBox();
                    ir.Cells["PLAIN"].CellEditor = new Xceed.Grid.Editors.GridCheckBox();
                    ir.Cells["HTML"].Value = true;
                    ir.Cells["HTML"].CellViewer = new Xceed.Grid.Editors.GridCheckBox();
                    ir.Cells["HTML"].CellEditor = new Xceed.Grid.Editors.GridCheckBox();
                    ir.Cells["RTF"].Value = true;
                    ir.Cells["RTF"].CellViewer = new Xceed.Grid.Editors.GridCheckBox();
                    ir.Cells["RTF"].CellEditor = new Xceed.Grid.Editors.GridCheckBox();
                } //if
            }
            catch (Exception ex) {
                QuariTo.AlbeNix.Email.Admin.Common.frmException f = new QuariTo.AlbeNix.Email.Admin.Common.frmException(ex);
                f.ShowDialog();
            }
        } //method

        private void insertionRow1_EndingEdit(object sender, System.ComponentModel.CancelEventArgs e) {
            // An insertion row with no map text is never committed; cancelling keeps it open
            // rather than adding a blank entry. The cast expects the cell to hold a string or
            // null.
            if (string.IsNullOrEmpty((string)this.insertionRow1.Cells["MAP"].Value)) {
                e.Cancel = true;
                return;
            }

            //Assign defaults for booleans on close
            if (this.insertionRow1.Cells["REGEX"].Value == null) this.insertionRow1.Cells["REGEX"].Value = false;
            // Any flag still null when the entry is committed becomes false. Unboxing a null cell
            // with (bool), as dataRowTemplate1_EndingEdit and ValidateData do on data rows, would
            // throw.
            if (this.insertionRow1.Cells["PLAIN"].Value == null) this.insertionRow1.Cells["PLAIN"].Value = false;
            if (this.insertionRow1.Cells["HTML"].Value == null) this.insertionRow1.Cells["HTML"].Value = false;
            if (this.insertionRow1.Cells["RTF"].Value == null) this.insertionRow1.Cells["RTF"].Value = false;
        } //method

        /// <summary>
        /// The unchecked cast relies on this handler being wired only to insertionRow1 in
        /// InitializeComponent.
        /// </summary>
        private void insertionRow1_EditEnded(object sender, EventArgs e) {
            //Reset editing states back to original values
            InsertionRow ir = (InsertionRow)sender;
            // Clearing the viewers and editors makes the idle insertion row show empty boolean
            // cells again, matching the state set in the constructor. EditBegun restores the
            // checkboxes on the next edit.
            ir.Cells["REGEX"].CellViewer = null;
            ir.Cells["REGEX"].CellEditor = null;
            ir.Cells["PLAIN"].CellViewer = null;
            ir.Cells["PLAIN"].CellEditor = null;
            ir.Cells["HTML"].CellViewer = null;
            ir.Cells["HTML"].CellEditor = null;
            ir.Cells["RTF"].CellViewer = null;
            ir.Cells["RTF"].CellEditor = null;
        } //method

        private void dataRowTemplate1_EndingEdit(object sender, System.ComponentModel.CancelEventArgs e) {
            // While Loading is set, rows keep the Tag assigned in Init, so the original position
            // objects pass through unchanged. After loading, a row whose map is cleared is
            // removed, and any other edited row gets a new position object built from its cells.
            if (!Loading && sender is DataRow) {

                // Removing the row here keeps an emptied map out of both the row count in
                // ValidateData and the list that SavePropertyData writes. The
                // CustomDisclaimerPosition constructor below takes the map and then HTML, RTF,
                // PLAIN and REGEX, which is not the grid's column order, so keep that order if the
                // call changes.
                if (string.IsNullOrEmpty((string)((DataRow)sender).Cells["MAP"].Value)) {
                    ((DataRow)sender).Remove();
                } else {
                    //Update TAG/underlying object
                    ((DataRow)sender).Tag = new QuariTo.AlbeNix.Email.Data.Common.CustomDisclaimerPosition(
                        (string)((DataRow)sender).Cells["MAP"].Value,
                        (bool)((DataRow)sender).Cells["HTML"].Value,
                        (bool)((DataRow)sender).Cells["RTF"].Value,
                        (bool)((DataRow)sender).Cells["PLAIN"].Value,
                        (bool)((DataRow)sender).Cells["REGEX"].Value);
                }
            }
        } //method


        /// <summary>
        /// Removes the selected rows when Delete is pressed. Because SelectionMode is One, at most
        /// one row is selected, and a removed row is left out of the next save.
        /// </summary>
        private void gridItems_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e) {

            try {
                // While a new entry is being typed, Delete is left to the text editor instead of
                // removing rows.
                if (insertionRow1.IsBeingEdited) return;


                // KeyData must equal Delete exactly, so a combination with a modifier, such as
                // Shift+Delete, removes nothing.
                if (e.KeyData == System.Windows.Forms.Keys.Delete) {
                    // Each Remove shrinks SelectedRows, so index 0 is taken until none remain.
                    while (this.gridItems.SelectedRows.Count > 0) {
                        this.gridItems.SelectedRows[0].Remove();
                    }
                }
            }
            catch (Exception ex) {
                QuariTo.AlbeNix.Email.Admin.Common.frmException f = new QuariTo.AlbeNix.Email.Admin.Common.frmException(ex);
                f.ShowDialog();
            }
        }

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucStepDisclaimerMaps));
            this.picCaption = new System.Windows.Forms.PictureBox();
            this.gridItems = new Xceed.Grid.GridControl();
            this.colMap = new Xceed.Grid.Column();
            this.colRegex = new Xceed.Grid.Column();
            this.colPlain = new Xceed.Grid.Column();
            this.colHtml = new Xceed.Grid.Column();
            this.colRtf = new Xceed.Grid.Column();
            this.dataRowTemplate1 = new Xceed.Grid.DataRow();
            this.celldataRowTemplate1column1 = new Xceed.Grid.DataCell();
            this.celldataRowTemplate1column11 = new Xceed.Grid.DataCell();
            this.celldataRowTemplate1column5 = new Xceed.Grid.DataCell();
            this.celldataRowTemplate1column6 = new Xceed.Grid.DataCell();
            this.celldataRowTemplate1column7 = new Xceed.Grid.DataCell();
            this.columnManagerRow1 = new Xceed.Grid.ColumnManagerRow();
            this.cellcolumnManagerRow1column1 = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow1column11 = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow1column5 = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow1column6 = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow1column7 = new Xceed.Grid.ColumnManagerCell();
            this.insertionRow1 = new Xceed.Grid.InsertionRow();
            this.cellinsertionRow1IP_START = new Xceed.Grid.InsertionCell();
            this.cellinsertionRow1IP_END = new Xceed.Grid.InsertionCell();
            this.cellinsertionRow1column5 = new Xceed.Grid.InsertionCell();
            this.cellinsertionRow1column6 = new Xceed.Grid.InsertionCell();
            this.cellinsertionRow1column7 = new Xceed.Grid.InsertionCell();
            this.winPanel1 = new Xceed.Editors.WinPanel();
            this.textEditor1 = new Xceed.Grid.Editors.TextEditor();
            this.textEditor2 = new Xceed.Grid.Editors.TextEditor();
            ((System.ComponentModel.ISupportInitialize)(this.picCaption)).BeginInit();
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
            this.picCaption.Location = new System.Drawing.Point(12, 260);
            this.picCaption.Name = "picCaption";
            this.picCaption.Size = new System.Drawing.Size(24, 28);
            this.picCaption.TabIndex = 6;
            this.picCaption.TabStop = false;
            this.picCaption.Visible = false;
            // 
            // gridItems
            // 
            this.gridItems.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.gridItems.Columns.Add(this.colMap);
            this.gridItems.Columns.Add(this.colRegex);
            this.gridItems.Columns.Add(this.colPlain);
            this.gridItems.Columns.Add(this.colHtml);
            this.gridItems.Columns.Add(this.colRtf);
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
            this.gridItems.ShowFocusRectangle = false;
            this.gridItems.SingleClickEdit = true;
            this.gridItems.Size = new System.Drawing.Size(670, 294);
            this.gridItems.TabIndex = 18;
            this.gridItems.UIStyle = Xceed.UI.UIStyle.Office2007Black;
            this.gridItems.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.gridItems_PreviewKeyDown);
            this.gridItems.KeyDown += new System.Windows.Forms.KeyEventHandler(this.gridItems_KeyDown);
            // 
            // colMap
            // 
            this.colMap.VisibleIndex = 0;
            this.colMap.Width = 200;
            this.colMap.Initialize("MAP", typeof(string));
            // 
            // colRegex
            // 
            this.colRegex.VisibleIndex = 1;
            this.colRegex.Width = 120;
            this.colRegex.Initialize("REGEX", typeof(bool));
            // 
            // colPlain
            // 
            this.colPlain.VisibleIndex = 2;
            this.colPlain.Initialize("PLAIN", typeof(bool));
            // 
            // colHtml
            // 
            this.colHtml.VisibleIndex = 3;
            this.colHtml.Initialize("HTML", typeof(bool));
            // 
            // colRtf
            // 
            this.colRtf.VisibleIndex = 4;
            this.colRtf.Initialize("RTF", typeof(bool));
            // 
            // dataRowTemplate1
            // 
            this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column1);
            this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column11);
            this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column5);
            this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column6);
            this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column7);
            this.dataRowTemplate1.Height = 17;
            this.dataRowTemplate1.EndingEdit += new System.ComponentModel.CancelEventHandler(this.dataRowTemplate1_EndingEdit);
            // 
            // celldataRowTemplate1column1
            // 
            this.celldataRowTemplate1column1.Initialize("MAP");
            // 
            // celldataRowTemplate1column11
            // 
            this.celldataRowTemplate1column11.Initialize("REGEX");
            // 
            // celldataRowTemplate1column5
            // 
            this.celldataRowTemplate1column5.Initialize("PLAIN");
            // 
            // celldataRowTemplate1column6
            // 
            this.celldataRowTemplate1column6.Initialize("HTML");
            // 
            // celldataRowTemplate1column7
            // 
            this.celldataRowTemplate1column7.Initialize("RTF");
            // 
            // columnManagerRow1
            // 
            this.columnManagerRow1.AllowColumnReorder = false;
            this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column1);
            this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column11);
            this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column5);
            this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column6);
            this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column7);
            this.columnManagerRow1.Height = 16;
            // 
            // cellcolumnManagerRow1column1
            // 
            this.cellcolumnManagerRow1column1.Initialize("MAP");
            // 
            // cellcolumnManagerRow1column11
            // 
            this.cellcolumnManagerRow1column11.Initialize("REGEX");
            // 
            // cellcolumnManagerRow1column5
            // 
            this.cellcolumnManagerRow1column5.Initialize("PLAIN");
            // 
            // cellcolumnManagerRow1column6
            // 
            this.cellcolumnManagerRow1column6.Initialize("HTML");
            // 
            // cellcolumnManagerRow1column7
            // 
            this.cellcolumnManagerRow1column7.Initialize("RTF");
            // 
            // insertionRow1
            // 
            this.insertionRow1.BackColor = System.Drawing.Color.White;
            this.insertionRow1.Cells.Add(this.cellinsertionRow1IP_START);
            this.insertionRow1.Cells.Add(this.cellinsertionRow1IP_END);
            this.insertionRow1.Cells.Add(this.cellinsertionRow1column5);
            this.insertionRow1.Cells.Add(this.cellinsertionRow1column6);
            this.insertionRow1.Cells.Add(this.cellinsertionRow1column7);
            this.insertionRow1.Height = 17;
            this.insertionRow1.EditEnded += new System.EventHandler(this.insertionRow1_EditEnded);
            this.insertionRow1.EndingEdit += new System.ComponentModel.CancelEventHandler(this.insertionRow1_EndingEdit);
            this.insertionRow1.EditBegun += new System.EventHandler(this.insertionRow1_EditBegun);
            // 
            // cellinsertionRow1IP_START
            // 
            this.cellinsertionRow1IP_START.Initialize("MAP");
            // 
            // cellinsertionRow1IP_END
            // 
            this.cellinsertionRow1IP_END.Initialize("REGEX");
            // 
            // cellinsertionRow1column5
            // 
            this.cellinsertionRow1column5.Initialize("PLAIN");
            // 
            // cellinsertionRow1column6
            // 
            this.cellinsertionRow1column6.Initialize("HTML");
            // 
            // cellinsertionRow1column7
            // 
            this.cellinsertionRow1column7.Initialize("RTF");
            // 
            // winPanel1
            // 
            this.winPanel1.BorderStyle = Xceed.Editors.EnhancedBorderStyle.SunkenOuter;
            this.winPanel1.Controls.Add(this.gridItems);
            this.winPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.winPanel1.Location = new System.Drawing.Point(0, 0);
            this.winPanel1.Name = "winPanel1";
            this.winPanel1.Size = new System.Drawing.Size(672, 296);
            this.winPanel1.TabIndex = 19;
            this.winPanel1.UIStyle = Xceed.UI.UIStyle.Office2007Black;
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
            // ucStepDisclaimerMaps
            // 
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.winPanel1);
            this.Controls.Add(this.picCaption);
            this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "ucStepDisclaimerMaps";
            this.Size = new System.Drawing.Size(672, 296);
            ((System.ComponentModel.ISupportInitialize)(this.picCaption)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridItems)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.insertionRow1)).EndInit();
            this.winPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.textEditor1.TemplateControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditor2.TemplateControl)).EndInit();
            this.ResumeLayout(false);

        }
		#endregion

        private void gridItems_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e) {
            // For a Japanese UI language, a typed key opens the current cell's editor first, so
            // the input goes into the cell. Navigation keys are left out so they still move
            // between cells, and read-only or already-editing cells are skipped.
            if (gridItems.CurrentCell != null &&
                ResourceUtils.Language.StartsWith("ja") &&
                e.KeyCode != Keys.Return &&
                e.KeyCode != Keys.Left &&
                e.KeyCode != Keys.Right &&
                e.KeyCode != Keys.Up &&
                e.KeyCode != Keys.Down &&
                e.KeyCode != Keys.Next &&
                e.KeyCode != Keys.Prior &&
                e.KeyCode != Keys.Home &&
                e.KeyCode != Keys.End &&
                !gridItems.CurrentCell.ReadOnly &&
                !gridItems.CurrentCell.IsBeingEdited) {
                // StartsWith("ja") matches both a plain ja and a culture name such as ja-JP.
                // PreviewKeyDown runs before KeyDown, so the editor is already open when the key
                // reaches the grid.
                gridItems.CurrentCell.EnterEdit();
            }
        }
	}
}
