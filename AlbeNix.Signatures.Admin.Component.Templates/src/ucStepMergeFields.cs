/*
 * A wizard step for editing merge fields. It loads stored fields from a TableMergeField into an
 * Xceed grid with a header insertion row, and each grid row carries its IMergeField object. Cell
 * LeavingEdit handlers, the insertion-row handlers and the Delete key only change that object's
 * values and its NewRecord, ChangedRecord or DeleteRecord flags. A later SavePropertyData pass
 * turns those flags into delete, add or update calls on a fresh table. Pending grid edits are
 * committed only by ValidateData, so it has to run before SavePropertyData for the last edit to be
 * saved. The type column shows localized text, and MergeFieldTypeFromDescription maps that text
 * back to the enum.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using QuariTo.Data.Common;
using QuariTo.Common;
using QuariTo.AlbeNix.Signatures.Resources;
using QuariTo.AlbeNix.Signatures.Data.Common;
using QuariTo.AlbeNix.Signatures.Admin.Common;
using Xceed.Grid;
using Xceed.Grid.Editors;
using Xceed.Grid.Viewers;
using Xceed.Editors;
using Xceed.UI;

namespace QuariTo.AlbeNix.Signatures.Admin.Component
{
	/// <summary>
	/// Wizard step that lists merge fields in a grid and writes additions, edits and deletions back
	/// to the configuration store. Each data row's Tag holds its IMergeField, and handlers change
	/// that object rather than the store until SavePropertyData runs.
	/// </summary>
	public class ucStepMergeFields : ucBaseWizard
    {
        #region Private Fields

        /// <summary>
        /// Panel docked to fill the control; it holds the grid and the hidden caption picture.
        /// </summary>
        private WinPanel winPanel1;
        /// <summary>
        /// Grid whose data rows each hold an IMergeField in their Tag. Rows removed by the user
        /// stay in DataRows but are hidden, and SavePropertyData depends on that.
        /// </summary>
        private GridControl gridItems;
        private ColumnManagerRow columnManagerRow1;
        private DataRow dataRowTemplate1;
        private Column colName;
        private ColumnManagerCell cellcolumnManagerRow1column1;
        private DataCell celldataRowTemplate1column1;
        private Column colCode;
        private ColumnManagerCell cellcolumnManagerRow1column11;
        private DataCell celldataRowTemplate1column11;
        private Column colType;
        private ColumnManagerCell cellcolumnManagerRow1column12;
        private DataCell celldataRowTemplate1column12;
        /// <summary>
        /// Header row where the user types a new field. Its EndingEdit check runs before its
        /// RowInserted handler builds the new record.
        /// </summary>
        private InsertionRow insertionRow1;
        private InsertionCell cellinsertionRow1NAME;
        private InsertionCell cellinsertionRow1CODE;
        private InsertionCell cellinsertionRow1TYPE;
        private TextEditor textEditor1;
        private TextEditor textEditor2;
        private TextEditor textEditor3;
        private NumericViewer numericViewer1;
        private NumericEditor numericEditor1;
        /// <summary>
        /// Hidden picture used only as the image source for the wizard and properties images in
        /// Init.
        /// </summary>
        private PictureBox picCaption;
        /// <summary>
        /// Disposed in Dispose when it is not null.
        /// </summary>
        private System.ComponentModel.Container components;

        #endregion

        /// <summary>
        /// Builds the designer layout, then applies the font and restores the saved size. Next it
        /// sets the column titles and attaches the type list. An exception is shown in a
        /// frmException dialog and not rethrown, so the control can come back only partly set up.
        /// </summary>
        public ucStepMergeFields()
        {
            try
            {
                // This call is required by the Windows.Forms Designer.
                InitializeComponent();

                FontUtils.UpdateFont(this);
                // Paired with SaveControlSize in Dispose; both are keyed by the executing assembly
                // and this control.
                LayoutUtils.LoadControlSize(Assembly.GetExecutingAssembly(), this);

                colName.Title = ResourceUtils.GetString("PP4_TEMPLATES_FRMMESSAGEFIELDS_COLNAME");
                colCode.Title = ResourceUtils.GetString("PP4_TEMPLATES_FRMMESSAGEFIELDS_COLCODE");
                colType.Title = ResourceUtils.GetString("PP4_TEMPLATES_FRMMESSAGEFIELDS_COLTYPE");

                // Set type column editor
                GridComboBox comboType = new GridComboBox();
                // Set on the column, so type cells are edited by choosing from the six
                // descriptions added below rather than by free text.
                colType.CellEditor = comboType;
                // These descriptions must be the same resource strings used in LoadPropertyData
                // and MergeFieldTypeFromDescription, because the type cell stores and compares
                // this display text.
                comboType.Items.Add(ResourceUtils.GetString("PP4_TEMPLATES_FRMMESSAGEFIELDS_COMBOTYPES_DIRECTORY"));
                comboType.Items.Add(ResourceUtils.GetString("PP4_TEMPLATES_FRMMESSAGEFIELDS_COMBOTYPES_MESSAGE"));
                comboType.Items.Add(ResourceUtils.GetString("PP4_TEMPLATES_FRMMESSAGEFIELDS_COMBOTYPES_DATE"));
                comboType.Items.Add(ResourceUtils.GetString("PP4_TEMPLATES_FRMMESSAGEFIELDS_COMBOTYPES_COUNTER"));
                comboType.Items.Add(ResourceUtils.GetString("PP4_TEMPLATES_FRMMESSAGEFIELDS_COMBOTYPES_RULE"));
                comboType.Items.Add(ResourceUtils.GetString("PP4_TEMPLATES_FRMMESSAGEFIELDS_COMBOTYPES_OTHER"));
            }
            catch(Exception err)
            {
                // The same pattern is used throughout: report the error in a dialog and carry on.
                frmException ftm = new frmException(err, Installation.AlbeNixComputer);
                ftm.ShowDialog();
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            try
            {
                if(disposing)
                {
                    // The control size is saved before the components are disposed, while the
                    // control still has its layout.
                    LayoutUtils.SaveControlSize(Assembly.GetExecutingAssembly(), this);
                    if(components != null)
                    {
                        components.Dispose();
                    }
                }
                base.Dispose(disposing);
            }
            catch(Exception err)
            {
                frmException ftm = new frmException(err, Installation.AlbeNixComputer);
                ftm.ShowDialog();
            }
        }

        /// <summary>
        /// This step reports itself as step 1 of 1, with both Back and Next enabled.
        /// </summary>
        public override void Init(out string Title, out string TitleDesc, out string InformationText, out Image WizardImage, out Image PropertiesImage, out int StepIndex, out int StepCount, out bool EnableBack, out bool EnableNext)
        {
            StepIndex = 1;
            StepCount = 1;
            Title = ResourceUtils.GetString("PP4_TEMPLATES_FRMMESSAGEFIELDS_LBLTITLE");
            TitleDesc = ResourceUtils.GetString("PP4_TEMPLATES_FRMMESSAGEFIELDS_LBLTITLEDESC");
            InformationText = "";
            // The same hidden picture supplies both images.
            WizardImage = this.picCaption.Image;
            PropertiesImage = this.picCaption.Image;
            EnableBack = true;
            EnableNext = true;
        }

        public override bool ValidateData(bool ShowMessages)
        {
            try
            {
                // Ending pending edits fires the LeavingEdit and RowInserted handlers, so each
                // row's Tag object is current before SavePropertyData reads it. Validation never
                // blocks and always returns true.
                if(insertionRow1.IsBeingEdited)
                    insertionRow1.EndEdit();

                // Hidden rows are still in DataRows, so an edit left open on them is also ended
                // here.
                foreach(DataRow dataRow in gridItems.DataRows)
                {
                    if(dataRow.IsBeingEdited)
                        dataRow.EndEdit();
                }
            }
            catch(Exception err)
            {
                frmException ftm = new frmException(err, Installation.AlbeNixComputer);
                ftm.ShowDialog();
            }
            return true;
        }

        /// <summary>
        /// Each call creates a new ucStep1. Null comes back only after an exception has been shown.
        /// </summary>
        public override ucBaseWizard GetPrevStep()
        {
            try
            {
                return new ucStep1();
            }
            catch(Exception err)
            {
                frmException ftm = new frmException(err, Installation.AlbeNixComputer);
                ftm.ShowDialog();
            }
            return null;
        }

        /// <summary>
        /// Each call creates a new ucStep3. Null comes back only after an exception has been shown.
        /// </summary>
        public override ucBaseWizard GetNextStep()
        {
            try
            {
                return new ucStep3();
            }
            catch(Exception err)
            {
                frmException ftm = new frmException(err, Installation.AlbeNixComputer);
                ftm.ShowDialog();
            }
            return null;
        }

        /// <summary>
        /// Appends one row per stored field to the rows the grid already holds and ignores Item. It
        /// also records the latest modification date in ItemDataList.
        /// </summary>
        public override bool LoadPropertyData(object Item)
        {
            // The type column stays hidden unless the system parameter is set, and defaults to
            // hidden when it is absent.
            colType.Visible = Installation.GetSystemParameter("SYS_SHOW_FIELD_CATEGORY", false);
            // The table is disposed after loading. The IMergeField objects kept in the row Tags
            // outlive it and are handed to a new table in SavePropertyData.
            using(TableMergeField mergeFieldTable = new TableMergeField(Installation, Installation.AlbeNixComputer.Pipes.Configuration))
            {
                foreach(IMergeField mergeField in mergeFieldTable.MergeFields)
                {
                    DataRow dataRow = gridItems.DataRows.AddNew();
                    // Cells are addressed by the field names given to Column.Initialize: NAME,
                    // CODE and TYPE.
                    dataRow.Cells["NAME"].Value = mergeField.Name;
                    dataRow.Cells["CODE"].Value = mergeField.Code;
                    // The cell Tag keeps the enum value, while Value shows its localized
                    // description.
                    dataRow.Cells["TYPE"].Tag = mergeField.Type;
                    // A type not listed here, such as None, leaves the TYPE cell Value unset while
                    // its Tag still holds the enum.
                    switch(mergeField.Type)
                    {
                        case MergeFieldTypeEnum.Directory :
                        {
                            dataRow.Cells["TYPE"].Value = ResourceUtils.GetString("PP4_TEMPLATES_FRMMESSAGEFIELDS_COMBOTYPES_DIRECTORY");
                            break;
                        }
                        case MergeFieldTypeEnum.Message :
                        {
                            dataRow.Cells["TYPE"].Value = ResourceUtils.GetString("PP4_TEMPLATES_FRMMESSAGEFIELDS_COMBOTYPES_MESSAGE");
                            break;
                        }
                        case MergeFieldTypeEnum.Date :
                        {
                            dataRow.Cells["TYPE"].Value = ResourceUtils.GetString("PP4_TEMPLATES_FRMMESSAGEFIELDS_COMBOTYPES_DATE");
                            break;
                        }
                        case MergeFieldTypeEnum.Counter :
                        {
                            dataRow.Cells["TYPE"].Value = ResourceUtils.GetString("PP4_TEMPLATES_FRMMESSAGEFIELDS_COMBOTYPES_COUNTER");
                            break;
                        }
                        case MergeFieldTypeEnum.Rule :
                        {
                            dataRow.Cells["TYPE"].Value = ResourceUtils.GetString("PP4_TEMPLATES_FRMMESSAGEFIELDS_COMBOTYPES_RULE");
                            break;
                        }
                        case MergeFieldTypeEnum.Other :
                        {
                            dataRow.Cells["TYPE"].Value = ResourceUtils.GetString("PP4_TEMPLATES_FRMMESSAGEFIELDS_COMBOTYPES_OTHER");
                            break;
                        }
                    }
                    // Later edits and the save pass reach this IMergeField through the row Tag.
                    dataRow.Tag = mergeField;
                    // This keeps the latest modification seen, comparing dates only. A field
                    // changed later on the same day as the current value does not replace it. The
                    // first field always replaces DateTime.MinValue.
                    if(ItemDataList.LastModified == null || mergeField.LastModified.Date > ItemDataList.LastModified.Date)
                        ItemDataList.LastModified = mergeField.LastModified;
                    // Commits the row created by AddNew.
                    dataRow.EndEdit();
                }
                // Scrolls to the last row once all rows are added.
                gridItems.Scroll(ScrollDirection.End);
            }
            return true;
        }

        /// <summary>
        /// Visits every data row, hidden ones included, and skips rows whose Tag is not an
        /// IMergeField. Each field gets at most one call. Example: a field loaded from the store
        /// and then removed is flagged and hidden, so it is deleted. A field that was inserted and
        /// then edited has both NewRecord and ChangedRecord set; the NewRecord branch is checked
        /// first, so it is added once with its edited values and not updated.
        /// </summary>
        public override bool SavePropertyData()
        {
            using(TableMergeField mergeFieldTable = new TableMergeField(Installation, Installation.AlbeNixComputer.Pipes.Configuration))
            {
                foreach(DataRow dataRow in gridItems.DataRows)
                {
                    IMergeField mergeField = dataRow.Tag as IMergeField;
                    if(mergeField != null)
                    {
                        // Deleted rows are hidden rather than removed so this pass can still find
                        // them. A row is deleted only when it is both flagged and hidden.
                        if(mergeField.DeleteRecord && !dataRow.Visible)
                        {
                            mergeFieldTable.DeleteMergeField(mergeField);
                        }
                        else
                        {
                            // A visible row that has no flags set needs no call and is skipped.
                            if(mergeField.NewRecord && dataRow.Visible)
                            {
                                // Adding takes the field's parts rather than the object, so the -1
                                // id set on insertion is not passed.
                                mergeFieldTable.AddMergeField(Installation.User, mergeField.Name, mergeField.Type, mergeField.Code);
                            }
                            else if(mergeField.ChangedRecord && dataRow.Visible)
                            {
                                mergeFieldTable.UpdateMergeField(Installation.User, mergeField);
                            }
                        }
                    }
                }
            }
            // Returns true whether or not any store call was made.
            return true;
        }

        /// <summary>
        /// This check guarantees NAME and CODE are non-empty and TYPE is non-null before
        /// RowInserted calls ToString on them. Cancelling keeps the new row in edit.
        /// </summary>
        private void insertionRow1_EndingEdit(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // A value that is not a string becomes null through the as cast and counts as empty,
            // so the row stays in edit.
            if(String.IsNullOrEmpty(insertionRow1.Cells["NAME"].Value as string) || String.IsNullOrEmpty(insertionRow1.Cells["CODE"].Value as string))
            {
                e.Cancel = true;
                return;
            }
            
            // A new field with no type picked defaults to Directory.
            if(insertionRow1.Cells["TYPE"].Value == null)
                insertionRow1.Cells["TYPE"].Value = ResourceUtils.GetString("PP4_TEMPLATES_FRMMESSAGEFIELDS_COMBOTYPES_DIRECTORY");
        }

        private void insertionRow1_RowInserted(object sender, Xceed.Grid.RowInsertedEventArgs e)
        {
            // The enum is derived from the description text. Text that matches no resource string
            // gives MergeFieldTypeEnum.None.
            e.DataRow.Cells["TYPE"].Tag = MergeFieldTypeFromDescription(e.DataRow.Cells["TYPE"].Value.ToString());
            // The id -1 marks a field with no stored record. NewRecord makes SavePropertyData add
            // it rather than update it.
            IMergeField mergeField = new TableMergeField.MergeField(Installation, -1, e.DataRow.Cells["NAME"].Value.ToString(), (MergeFieldTypeEnum) e.DataRow.Cells["TYPE"].Tag, e.DataRow.Cells["CODE"].Value.ToString(), new UserModification(Installation.User, DateTime.Now), new UserModification(Installation.User, DateTime.Now));
            // ChangedRecord stays unset here. Edits made to this row before saving only change the
            // object, and the object is still added as new.
            mergeField.NewRecord = true;
            e.DataRow.Tag = mergeField;
        }

        /// <summary>
        /// Handles the NAME cell of data rows. The current Value and the new value are compared as
        /// text.
        /// </summary>
        private void celldataRowTemplateName_LeavingEdit(object sender, Xceed.Grid.LeavingEditEventArgs e)
        {
            // Only an actual change marks the record changed. An empty value is rejected by
            // cancelling, so the old value stays.
            if(((sender as DataCell).Value).ToString() != e.NewValue.ToString())
            {
                if(String.IsNullOrEmpty(e.NewValue as string))
                    e.Cancel = true;
                else
                {
                    // The Tag object is changed in place, so SavePropertyData sees the new name
                    // through the same row.
                    IMergeField mergeField = (IMergeField) (sender as DataCell).ParentRow.Tag;
                    mergeField.Name = e.NewValue.ToString();
                    mergeField.ChangedRecord = true;
                    (sender as DataCell).ParentRow.Tag = mergeField;
                }
            }
        }

        private void celldataRowTemplateCode_LeavingEdit(object sender, Xceed.Grid.LeavingEditEventArgs e)
        {
            // Same rule as the NAME handler, applied to CODE: an empty new value is refused and a
            // different one marks the record changed.
            if(((sender as DataCell).Value).ToString() != e.NewValue.ToString())
            {
                if(String.IsNullOrEmpty(e.NewValue as string))
                    e.Cancel = true;
                else
                {
                    IMergeField mergeField = (IMergeField) (sender as DataCell).ParentRow.Tag;
                    mergeField.Code = e.NewValue.ToString();
                    mergeField.ChangedRecord = true;
                    (sender as DataCell).ParentRow.Tag = mergeField;
                }
            }
        }

        private void celldataRowTemplateType_LeavingEdit(object sender, Xceed.Grid.LeavingEditEventArgs e)
        {
            // Same change check as the other cells. Here both the TYPE cell Tag and the record's
            // Type are refreshed from the chosen text.
            if(((sender as DataCell).Value).ToString() != e.NewValue.ToString())
            {
                if(String.IsNullOrEmpty(e.NewValue as string))
                    e.Cancel = true;
                else
                {
                    (sender as DataCell).ParentRow.Cells["TYPE"].Tag = MergeFieldTypeFromDescription(e.NewValue.ToString());
                    IMergeField mergeField = (IMergeField) (sender as DataCell).ParentRow.Tag;
                    // Reads the Tag that was just set, so the cell and the record agree. Example:
                    // choosing the counter description sets both to MergeFieldTypeEnum.Counter.
                    mergeField.Type = (MergeFieldTypeEnum) (sender as DataCell).ParentRow.Cells["TYPE"].Tag;
                    mergeField.ChangedRecord = true;
                    (sender as DataCell).ParentRow.Tag = mergeField;
                }
            }
        }

        /// <summary>
        /// Handles the Delete key on the grid.
        /// </summary>
        private void gridItems_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // Delete is ignored while the insertion row is being edited, so the key edits text
            // there instead of hiding selected rows. Rows are only hidden and flagged here;
            // removal happens on save.
            if(e.KeyCode == Keys.Delete && !insertionRow1.IsBeingEdited)
            {
                // The designer sets SelectionMode.One, so this loop sees at most one row.
                foreach(DataRow selDataRow in gridItems.SelectedRows)
                {
                    IMergeField mergeField = selDataRow.Tag as IMergeField;
                    
                    mergeField.DeleteRecord = true;
                    // Hiding keeps the row in DataRows. SavePropertyData deletes only rows that
                    // are both hidden and flagged.
                    selDataRow.Visible = false;
                }
            }
        }

        private void btnOK_Click(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// Maps a localized description back to its enum using a case-sensitive, culture-aware
        /// comparison. It returns None when nothing matches, which also happens if the resource
        /// strings change after rows were loaded.
        /// </summary>
        private MergeFieldTypeEnum MergeFieldTypeFromDescription(string description)
        {
            // Returned unchanged when no description matches.
            MergeFieldTypeEnum type = MergeFieldTypeEnum.None;
            // String.Compare returns 0 only on equality. The checks run in order and the first
            // match wins.
            if(String.Compare(description, ResourceUtils.GetString("PP4_TEMPLATES_FRMMESSAGEFIELDS_COMBOTYPES_DIRECTORY")) == 0)
                type = MergeFieldTypeEnum.Directory;
            else if(String.Compare(description, ResourceUtils.GetString("PP4_TEMPLATES_FRMMESSAGEFIELDS_COMBOTYPES_MESSAGE")) == 0)
                type = MergeFieldTypeEnum.Message;
            else if(String.Compare(description, ResourceUtils.GetString("PP4_TEMPLATES_FRMMESSAGEFIELDS_COMBOTYPES_DATE")) == 0)
                type = MergeFieldTypeEnum.Date;
            else if(String.Compare(description, ResourceUtils.GetString("PP4_TEMPLATES_FRMMESSAGEFIELDS_COMBOTYPES_COUNTER")) == 0)
                type = MergeFieldTypeEnum.Counter;
            else if(String.Compare(description, ResourceUtils.GetString("PP4_TEMPLATES_FRMMESSAGEFIELDS_COMBOTYPES_RULE")) == 0)
                type = MergeFieldTypeEnum.Rule;
            else if(String.Compare(description, ResourceUtils.GetString("PP4_TEMPLATES_FRMMESSAGEFIELDS_COMBOTYPES_OTHER")) == 0)
                type = MergeFieldTypeEnum.Other;

            return type;
        }

        private void btnHelp_Click(object sender, System.EventArgs e)
        {
            // Opens the help topic for this step through HelpUtils.
            HelpUtils.ShowHelp(this, "DirectoryFields.htm");
        }

        #region Designer Generated Code

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucStepMergeFields));
            this.winPanel1 = new Xceed.Editors.WinPanel();
            this.gridItems = new Xceed.Grid.GridControl();
            this.colName = new Xceed.Grid.Column();
            this.colCode = new Xceed.Grid.Column();
            this.colType = new Xceed.Grid.Column();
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
            this.cellinsertionRow1CODE = new Xceed.Grid.InsertionCell();
            this.cellinsertionRow1TYPE = new Xceed.Grid.InsertionCell();
            this.picCaption = new System.Windows.Forms.PictureBox();
            this.textEditor1 = new Xceed.Grid.Editors.TextEditor();
            this.textEditor2 = new Xceed.Grid.Editors.TextEditor();
            this.textEditor3 = new Xceed.Grid.Editors.TextEditor();
            this.numericViewer1 = new Xceed.Grid.Viewers.NumericViewer();
            this.numericEditor1 = new Xceed.Grid.Editors.NumericEditor();
            this.winPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridItems)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.insertionRow1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picCaption)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditor1.TemplateControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditor2.TemplateControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditor3.TemplateControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericEditor1.TemplateControl)).BeginInit();
            this.SuspendLayout();
            // 
            // winPanel1
            // 
            this.winPanel1.BorderStyle = Xceed.Editors.EnhancedBorderStyle.Flat;
            this.winPanel1.Controls.Add(this.picCaption);
            this.winPanel1.Controls.Add(this.gridItems);
            this.winPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.winPanel1.Location = new System.Drawing.Point(0, 0);
            this.winPanel1.Name = "winPanel1";
            this.winPanel1.Size = new System.Drawing.Size(492, 409);
            this.winPanel1.TabIndex = 108;
            this.winPanel1.UIStyle = Xceed.UI.UIStyle.EnhancedWhidbey;
            // 
            // gridItems
            // 
            this.gridItems.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.gridItems.Columns.Add(this.colName);
            this.gridItems.Columns.Add(this.colCode);
            this.gridItems.Columns.Add(this.colType);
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
            this.gridItems.Size = new System.Drawing.Size(490, 407);
            this.gridItems.TabIndex = 49;
            this.gridItems.UIStyle = Xceed.UI.UIStyle.EnhancedWhidbey;
            this.gridItems.KeyDown += new System.Windows.Forms.KeyEventHandler(this.gridItems_KeyDown);
            // 
            // colName
            // 
            this.colName.VisibleIndex = 0;
            this.colName.Width = 200;
            this.colName.Initialize("NAME", typeof(string));
            // 
            // colCode
            // 
            this.colCode.VisibleIndex = 1;
            this.colCode.Initialize("CODE", typeof(string));
            // 
            // colType
            // 
            this.colType.VisibleIndex = 2;
            this.colType.Initialize("TYPE", typeof(string));
            // 
            // picCaption
            // 
            this.picCaption.Image = ((System.Drawing.Image)(resources.GetObject("picCaption.Image")));
            this.picCaption.Location = new System.Drawing.Point(438, 331);
            this.picCaption.Name = "picCaption";
            this.picCaption.Size = new System.Drawing.Size(32, 38);
            this.picCaption.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.picCaption.TabIndex = 109;
            this.picCaption.TabStop = false;
            this.picCaption.Visible = false;
            // 
            // dataRowTemplate1
            // 
            this.dataRowTemplate1.Height = 17;
            this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column1);
            this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column11);
            this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column12);
            this.celldataRowTemplate1column1.LeavingEdit += new Xceed.Grid.LeavingEditEventHandler(this.celldataRowTemplateName_LeavingEdit);
            this.celldataRowTemplate1column1.Initialize("NAME");
            this.celldataRowTemplate1column11.LeavingEdit += new Xceed.Grid.LeavingEditEventHandler(this.celldataRowTemplateCode_LeavingEdit);
            this.celldataRowTemplate1column11.Initialize("CODE");
            this.celldataRowTemplate1column12.LeavingEdit += new Xceed.Grid.LeavingEditEventHandler(this.celldataRowTemplateType_LeavingEdit);
            this.celldataRowTemplate1column12.Initialize("TYPE");
            // 
            // columnManagerRow1
            // 
            this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column1);
            this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column11);
            this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column12);
            this.columnManagerRow1.Height = 16;
            this.cellcolumnManagerRow1column1.Initialize("NAME");
            this.cellcolumnManagerRow1column11.Initialize("CODE");
            this.cellcolumnManagerRow1column12.Initialize("TYPE");
            // 
            // insertionRow1
            // 
            this.insertionRow1.BackColor = System.Drawing.Color.White;
            this.insertionRow1.Cells.Add(this.cellinsertionRow1NAME);
            this.insertionRow1.Cells.Add(this.cellinsertionRow1CODE);
            this.insertionRow1.Cells.Add(this.cellinsertionRow1TYPE);
            this.insertionRow1.Height = 17;
            this.insertionRow1.EndingEdit += new System.ComponentModel.CancelEventHandler(this.insertionRow1_EndingEdit);
            this.insertionRow1.RowInserted += new Xceed.Grid.RowInsertedEventHandler(this.insertionRow1_RowInserted);
            this.cellinsertionRow1NAME.Initialize("NAME");
            this.cellinsertionRow1CODE.Initialize("CODE");
            this.cellinsertionRow1TYPE.Initialize("TYPE");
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
            // textEditor3
            // 
            this.textEditor3.TemplateControl.BorderStyle = Xceed.Editors.EnhancedBorderStyle.None;
            this.textEditor3.TemplateControl.Controls.Add(this.textEditor3.TemplateControl.TextBoxArea);
            this.textEditor3.TemplateControl.DropDownButton = null;
            this.textEditor3.TemplateControl.Location = new System.Drawing.Point(0, 0);
            this.textEditor3.TemplateControl.Name = "";
            this.textEditor3.TemplateControl.TabIndex = 0;
            this.textEditor3.TemplateControl.TextPadding = new Xceed.Editors.Margins(2, 2, 0, 0);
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
            // ucStepMergeFields
            // 
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.winPanel1);
            this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "ucStepMergeFields";
            this.Size = new System.Drawing.Size(492, 409);
            this.winPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridItems)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.insertionRow1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picCaption)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
