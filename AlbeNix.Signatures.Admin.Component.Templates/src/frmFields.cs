/*
 * Shows the merge fields read through TableMergeField in an editable grid, keeps every addition,
 * edit and deletion in memory, and writes them back only when OK is pressed. The constructor only
 * prepares the dialog, so FillList must be called before it is shown. Each data row's Tag holds
 * its IMergeField, and the TYPE cell keeps the enum in its Tag and the localized description in
 * its Value. The insertion row creates objects flagged NewRecord, the LeavingEdit handlers set
 * ChangedRecord, and the Delete key sets DeleteRecord and hides the row. btnOK_Click then walks
 * the rows once and turns each row's flags into one delete, add or update call.
 */
using System;
using System.Text;
using System.Windows.Forms;
using QuariTo.AlbeNix.Signatures.Admin.Common;
using Xceed.Grid;
using QuariTo.AlbeNix.Signatures.Data.Common;
using QuariTo.Data.Common;
using QuariTo.AlbeNix.Signatures.Resources;
using Xceed.Grid.Editors;

namespace QuariTo.AlbeNix.Signatures.Admin.Component
{
    /// <summary>
    /// Dialog for maintaining the merge fields.
    /// </summary>
    public class frmFields : Form
    {
        #region " UI ELEMENTS "

        private System.Windows.Forms.Panel panelCaption;
        private System.Windows.Forms.PictureBox picCaption;
        private System.Windows.Forms.Panel panelCaption_Sep1;
        private System.Windows.Forms.Panel panelCaption_Sep2;
        private System.Windows.Forms.Panel panelClient;

        #endregion

        private System.ComponentModel.IContainer components;

        #region " GRID ELEMENTS "

        /// <summary>
        /// Holds the NAME, CODE and TYPE columns; code reaches cells by these keys, so they must
        /// match the Initialize calls in the designer code.
        /// </summary>
        private Xceed.Grid.GridControl gridItems;
        private Xceed.Grid.ColumnManagerRow columnManagerRow1;
        private Xceed.Grid.DataRow dataRowTemplate1;
        private Xceed.Grid.Column colName;
        private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column1;
        private Xceed.Grid.DataCell celldataRowTemplate1column1;
        private Xceed.Grid.Column colCode;
        private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column11;
        private Xceed.Grid.DataCell celldataRowTemplate1column11;
        private Xceed.Grid.Column colType;
        private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column12;
        private Xceed.Grid.DataCell celldataRowTemplate1column12;
        /// <summary>
        /// Header row where the user types a new field; its EndingEdit and RowInserted handlers
        /// turn the entry into a new data row.
        /// </summary>
        private Xceed.Grid.InsertionRow insertionRow1;
        private Xceed.Grid.InsertionCell cellinsertionRow1NAME;
        private Xceed.Grid.InsertionCell cellinsertionRow1CODE;
        private Xceed.Grid.InsertionCell cellinsertionRow1TYPE;
        private Xceed.Editors.WinPanel panelButtons;
        private Xceed.Editors.WinButton btnOK;
        private Panel panelButtonsSep1;
        private Xceed.Editors.WinButton btnCancel;
        private Xceed.Editors.WinButton btnHelp;
        private Xceed.Editors.WinPanel panelButtonsTop1;
        private Panel panelButtonsTop2;

        #endregion

        private Panel panel1;
        private Xceed.Editors.WinPanel winPanel1;
        private TextEditor textEditor1;
        private TextEditor textEditor2;
        private TextEditor textEditor3;
        private Xceed.Grid.Viewers.NumericViewer numericViewer1;
        private NumericEditor numericEditor1;
        private Label lblTitleDesc;
        private Label lblTitle;

        /// <summary>
        /// Cached once in the constructor and used to open TableMergeField, both when loading and
        /// when saving.
        /// </summary>
        private IAlbeNixSignaturesInstallation _installation;
        private IAlbeNixSignaturesFolder _folder;

        #region " BASIC LOGIC AND FUNCTIONS "

        /// <summary>
        /// The direct cast throws InvalidCastException if the folder's Installation does not
        /// implement IAlbeNixSignaturesInstallation.
        /// </summary>
        public frmFields(IAlbeNixSignaturesFolder folder)
        {
            InitializeComponent();

            _folder = folder;
            _installation = (IAlbeNixSignaturesInstallation)folder.Installation;

            FontUtils.UpdateFont(this);

            // Overrides the designer's row height of 17.
            gridItems.DataRowTemplate.Height = 16;

            this.Text = ResourceUtils.GetString("PP4_TEMPLATES_FRMMESSAGEFIELDS_CAPTION");
            lblTitle.Text = ResourceUtils.GetString("PP4_TEMPLATES_FRMMESSAGEFIELDS_LBLTITLE");
            lblTitleDesc.Text = ResourceUtils.GetString("PP4_TEMPLATES_FRMMESSAGEFIELDS_LBLTITLEDESC");

            colName.Title = ResourceUtils.GetString("PP4_TEMPLATES_FRMMESSAGEFIELDS_COLNAME");
            colCode.Title = ResourceUtils.GetString("PP4_TEMPLATES_FRMMESSAGEFIELDS_COLCODE");
            colType.Title = ResourceUtils.GetString("PP4_TEMPLATES_FRMMESSAGEFIELDS_COLTYPE");

            // The combo shows the same six localized strings that FillList writes and
            // MergeFieldTypeFromDescription compares against, so all three places must stay in
            // step.
            GridComboBox comboTypes = new GridComboBox();
            colType.CellEditor = comboTypes;
            comboTypes.Items.Add(ResourceUtils.GetString("PP4_TEMPLATES_FRMMESSAGEFIELDS_COMBOTYPES_DIRECTORY"));
            comboTypes.Items.Add(ResourceUtils.GetString("PP4_TEMPLATES_FRMMESSAGEFIELDS_COMBOTYPES_MESSAGE"));
            comboTypes.Items.Add(ResourceUtils.GetString("PP4_TEMPLATES_FRMMESSAGEFIELDS_COMBOTYPES_DATE"));
            comboTypes.Items.Add(ResourceUtils.GetString("PP4_TEMPLATES_FRMMESSAGEFIELDS_COMBOTYPES_COUNTER"));
            comboTypes.Items.Add(ResourceUtils.GetString("PP4_TEMPLATES_FRMMESSAGEFIELDS_COMBOTYPES_RULE"));
            comboTypes.Items.Add(ResourceUtils.GetString("PP4_TEMPLATES_FRMMESSAGEFIELDS_COMBOTYPES_OTHER"));

            btnOK.Text = ResourceUtils.GetString("BTN_OK");
            btnCancel.Text = ResourceUtils.GetString("BTN_CANCEL");
            btnHelp.Text = ResourceUtils.GetString("BTN_HELP");
        }

        /// <summary>
        /// Disposes the designer container along with the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Fills the grid with the merge fields.
        /// </summary>
        public void FillList()
        {
            // The TYPE column is hidden unless the system parameter is set, and false is the
            // default; new rows still get a type because EndingEdit fills in a default.
            this.colType.Visible = (_folder.Installation as IAlbeNixSignaturesInstallation).GetSystemParameter("SYS_SHOW_FIELD_CATEGORY", false);

            // The table is disposed after loading, but the IMergeField objects stored in row tags
            // are kept and used later.
            using (TableMergeField dt = new TableMergeField(_installation, _installation.AlbeNixComputer.Pipes.Configuration))
            {
                DataRow row;

                foreach (IMergeField mergeField in dt.MergeFields)
                {
                    // Rows are appended without clearing the grid, so a second call to FillList
                    // would show every field twice.
                    row = gridItems.DataRows.AddNew();

                    row.Cells["NAME"].Value = mergeField.Name;
                    row.Cells["CODE"].Value = mergeField.Code;
                    // The enum goes into the Tag for later use, while Value gets only the display
                    // text; a type outside the switch leaves Value empty.
                    row.Cells["TYPE"].Tag = mergeField.Type;

                    switch (mergeField.Type)
                    {
                        case MergeFieldTypeEnum.TYPE_DIRECTORY:
                            row.Cells["TYPE"].Value = ResourceUtils.GetString("PP4_TEMPLATES_FRMMESSAGEFIELDS_COMBOTYPES_DIRECTORY");
                            break;
                        case MergeFieldTypeEnum.TYPE_MESSAGE:
                            row.Cells["TYPE"].Value = ResourceUtils.GetString("PP4_TEMPLATES_FRMMESSAGEFIELDS_COMBOTYPES_MESSAGE");
                            break;
                        case MergeFieldTypeEnum.TYPE_DATE:
                            row.Cells["TYPE"].Value = ResourceUtils.GetString("PP4_TEMPLATES_FRMMESSAGEFIELDS_COMBOTYPES_DATE");
                            break;
                        case MergeFieldTypeEnum.TYPE_COUNTER:
                            row.Cells["TYPE"].Value = ResourceUtils.GetString("PP4_TEMPLATES_FRMMESSAGEFIELDS_COMBOTYPES_COUNTER");
                            break;
                        case MergeFieldTypeEnum.TYPE_RULES:
                            row.Cells["TYPE"].Value = ResourceUtils.GetString("PP4_TEMPLATES_FRMMESSAGEFIELDS_COMBOTYPES_RULE");
                            break;
                        case MergeFieldTypeEnum.TYPE_OTHER:
                            row.Cells["TYPE"].Value = ResourceUtils.GetString("PP4_TEMPLATES_FRMMESSAGEFIELDS_COMBOTYPES_OTHER");
                            break;
                    }

                    // btnOK_Click and the LeavingEdit handlers read this Tag and cast it to
                    // IMergeField, so every data row needs one.
                    row.Tag = mergeField;

                    row.EndEdit();

                }

                gridItems.Scroll(Xceed.Grid.ScrollDirection.Bottom);
            }
        }

        #endregion

        #region " DATAGRID EVENTS "

        /// <summary>
        /// Cancels the insert while Name or Code is null, empty or not a string, so a half-filled
        /// insertion row never becomes a data row.
        /// </summary>
        private void insertionRow1_EndingEdit(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (
                string.IsNullOrEmpty(insertionRow1.Cells["NAME"].Value as string)
                ||
                string.IsNullOrEmpty(insertionRow1.Cells["CODE"].Value as string)
            )
            {
                e.Cancel = true;
                return;
            }

            // Defaults the type to Directory because RowInserted calls ToString on this value and
            // would throw on null.
            if (insertionRow1.Cells["TYPE"].Value == null)
            {
                insertionRow1.Cells["TYPE"].Value = ResourceUtils.GetString("PP4_TEMPLATES_FRMMESSAGEFIELDS_COMBOTYPES_DIRECTORY");
            }


        }

        /// <summary>
        /// The new field gets id -1 and NewRecord true, and it is saved only by AddMergeField when
        /// OK is pressed. If the description matches no combo text, the Tag becomes
        /// (MergeFieldTypeEnum)(-1).
        /// </summary>
        private void insertionRow1_RowInserted(object sender, RowInsertedEventArgs e)
        {
            e.DataRow.Cells["TYPE"].Tag = MergeFieldTypeFromDescription(e.DataRow.Cells["TYPE"].Value.ToString());

            QuariTo.AlbeNix.Signatures.Data.Common.IAdminFolder adminFolder = _folder;

            IMergeField mergeField = new TableMergeField.MergeField(adminFolder.Installation,
                -1, e.DataRow.Cells["NAME"].Value.ToString(),
                (MergeFieldTypeEnum)(e.DataRow.Cells["TYPE"].Tag),
                e.DataRow.Cells["CODE"].Value.ToString(),
                new UserModification((adminFolder.Installation as IAlbeNixSignaturesInstallation).User, DateTime.Now),
                new UserModification((adminFolder.Installation as IAlbeNixSignaturesInstallation).User, DateTime.Now));
            mergeField.NewRecord = true;

            e.DataRow.Tag = mergeField;
        }

        /// <summary>
        /// Convert.ToString turns null into an empty string, so moving between null and "" counts
        /// as no change. A real change to an empty value is cancelled and the old name is kept.
        /// </summary>
        private void celldataRowTemplateName_LeavingEdit(object sender, Xceed.Grid.LeavingEditEventArgs e)
        {
            DataCell cell = (sender as DataCell);

            if (Convert.ToString(cell.Value) != Convert.ToString(e.NewValue))
            {
                if (string.IsNullOrEmpty(e.NewValue as string))
                {
                    e.Cancel = true;
                    return;
                }

                IMergeField field = (IMergeField)cell.ParentRow.Tag;
                field.Name = e.NewValue.ToString();
                // For a row that was just inserted, NewRecord is still set and OK checks it first,
                // so the row is added with its edited values rather than updated.
                field.ChangedRecord = true;

                cell.ParentRow.Tag = field;
            }
        }

        /// <summary>
        /// Works the same way as the Name handler, but for the CODE cell.
        /// </summary>
        private void celldataRowTemplateCode_LeavingEdit(object sender, Xceed.Grid.LeavingEditEventArgs e)
        {
            DataCell cell = (sender as DataCell);

            if (Convert.ToString(cell.Value) != Convert.ToString(e.NewValue))
            {
                if (string.IsNullOrEmpty(e.NewValue as string))
                {
                    e.Cancel = true;
                    return;
                }

                IMergeField field = (IMergeField)cell.ParentRow.Tag;
                field.Code = e.NewValue.ToString();
                field.ChangedRecord = true;

                cell.ParentRow.Tag = field;
            }
        }

        private void celldataRowTemplateType_LeavingEdit(object sender, Xceed.Grid.LeavingEditEventArgs e)
        {
            DataCell cell = (sender as DataCell);

            if (Convert.ToString(cell.Value) != Convert.ToString(e.NewValue))
            {
                if (string.IsNullOrEmpty(e.NewValue as string))
                {
                    e.Cancel = true;
                    return;
                }

                // The cell Tag is updated before the field so that both hold the same enum, for
                // example the Date text maps to TYPE_DATE.
                cell.ParentRow.Cells["TYPE"].Tag = MergeFieldTypeFromDescription(e.NewValue.ToString());

                IMergeField field = (IMergeField)cell.ParentRow.Tag;
                field.Type = (MergeFieldTypeEnum)(cell.ParentRow.Cells["TYPE"].Tag);
                field.ChangedRecord = true;

                cell.ParentRow.Tag = field;
            }

        }

        #endregion

        #region " UI EVENTS "

        private void gridItems_KeyDown(object sender, KeyEventArgs e)
        {
            // Ignored while the insertion row is being edited, so pressing Delete in the new-field
            // cells does not remove the selected row.
            if ((e.KeyCode == Keys.Delete) && (!insertionRow1.IsBeingEdited))
            {
                foreach (DataRow row in this.gridItems.SelectedRows)
                {
                    (row.Tag as IMergeField).DeleteRecord = true;
                    row.Visible = false;
                }
            }
        }

        /// <summary>
        /// Event to handle to the okay button.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            {
                using (TableMergeField dt = new TableMergeField(this._installation, this._installation.AlbeNixComputer.Pipes.Configuration))
                {
                    IMergeField mergeField;

                    foreach (DataRow row in gridItems.DataRows)
                    {
                        mergeField = (IMergeField)row.Tag;

                        // A hidden row marked for deletion is deleted. A visible row is added if
                        // new, otherwise updated if changed, and a row with no flag is skipped.
                        // Because NewRecord is checked before ChangedRecord, a new row that was
                        // later edited is added only once.
                        if ((mergeField.DeleteRecord) && (!row.Visible))
                        {
                            dt.DeleteMergeField(mergeField);
                        }
                        else if ((mergeField.NewRecord) && (row.Visible))
                        {
                            dt.AddMergeField(
                                (_folder.Installation as IAlbeNixSignaturesInstallation).User, mergeField.Name, mergeField.Type,
                                mergeField.Code);
                        }
                        else if ((mergeField.ChangedRecord) && (row.Visible))
                        {
                            dt.UpdateMergeField((_folder.Installation as IAlbeNixSignaturesInstallation).User, mergeField);
                        }
                    }
                }


                // Set only after every row has been processed, so an exception in the loop leaves
                // the dialog open.
                this.DialogResult = DialogResult.OK;

                this.Close();
            }
        }

        /// <summary>
        /// Event to handle to the help button.
        /// </summary>
        private void btnHelp_Click(object sender, System.EventArgs e)
        {
            // Opens the help page for this dialog, with the form as its owner.
            QuariTo.AlbeNix.Signatures.Admin.Common.HelpUtils.ShowHelp(this, "DirectoryFields.htm");
        }
        #endregion

        #region " FUNCTIONS "

        /// <summary>
        /// Maps a localized description back to its enum with a culture-sensitive, case-sensitive
        /// comparison. Text that matches none of the six resource strings returns
        /// (MergeFieldTypeEnum)(-1), which callers store as is.
        /// </summary>
        private MergeFieldTypeEnum MergeFieldTypeFromDescription(string description)
        {
            MergeFieldTypeEnum p = (MergeFieldTypeEnum)(-1);
            if (string.Compare(description, ResourceUtils.GetString("PP4_TEMPLATES_FRMMESSAGEFIELDS_COMBOTYPES_DIRECTORY")) == 0)
            {
                p = MergeFieldTypeEnum.TYPE_DIRECTORY;
            }
            else if (string.Compare(description, ResourceUtils.GetString("PP4_TEMPLATES_FRMMESSAGEFIELDS_COMBOTYPES_MESSAGE")) == 0)
            {
                p = MergeFieldTypeEnum.TYPE_MESSAGE;
            }
            else if (string.Compare(description, ResourceUtils.GetString("PP4_TEMPLATES_FRMMESSAGEFIELDS_COMBOTYPES_DATE")) == 0)
            {
                p = MergeFieldTypeEnum.TYPE_DATE;
            }
            else if (string.Compare(description, ResourceUtils.GetString("PP4_TEMPLATES_FRMMESSAGEFIELDS_COMBOTYPES_COUNTER")) == 0)
            {
                p = MergeFieldTypeEnum.TYPE_COUNTER;
            }
            else if (string.Compare(description, ResourceUtils.GetString("PP4_TEMPLATES_FRMMESSAGEFIELDS_COMBOTYPES_RULE")) == 0)
            {
                p = MergeFieldTypeEnum.TYPE_RULES;
            }
            else if (string.Compare(description, ResourceUtils.GetString("PP4_TEMPLATES_FRMMESSAGEFIELDS_COMBOTYPES_OTHER")) == 0)
            {
                p = MergeFieldTypeEnum.TYPE_OTHER;
            }

            return p;
        }

        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmFields));
            this.panelCaption = new System.Windows.Forms.Panel();
            this.lblTitleDesc = new System.Windows.Forms.Label();
            this.lblTitle = new System.Windows.Forms.Label();
            this.picCaption = new System.Windows.Forms.PictureBox();
            this.panelCaption_Sep1 = new System.Windows.Forms.Panel();
            this.panelCaption_Sep2 = new System.Windows.Forms.Panel();
            this.panelClient = new System.Windows.Forms.Panel();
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
            this.panel1 = new System.Windows.Forms.Panel();
            this.panelButtons = new Xceed.Editors.WinPanel();
            this.btnOK = new Xceed.Editors.WinButton();
            this.panelButtonsSep1 = new System.Windows.Forms.Panel();
            this.btnCancel = new Xceed.Editors.WinButton();
            this.btnHelp = new Xceed.Editors.WinButton();
            this.panelButtonsTop1 = new Xceed.Editors.WinPanel();
            this.panelButtonsTop2 = new System.Windows.Forms.Panel();
            this.textEditor1 = new Xceed.Grid.Editors.TextEditor();
            this.textEditor2 = new Xceed.Grid.Editors.TextEditor();
            this.textEditor3 = new Xceed.Grid.Editors.TextEditor();
            this.numericViewer1 = new Xceed.Grid.Viewers.NumericViewer();
            this.numericEditor1 = new Xceed.Grid.Editors.NumericEditor();
            this.panelCaption.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picCaption)).BeginInit();
            this.panelClient.SuspendLayout();
            this.winPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridItems)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.insertionRow1)).BeginInit();
            this.panelButtons.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEditor1.TemplateControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditor2.TemplateControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditor3.TemplateControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericEditor1.TemplateControl)).BeginInit();
            this.SuspendLayout();
            // 
            // panelCaption
            // 
            this.panelCaption.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(15)))), ((int)(((byte)(48)))), ((int)(((byte)(99)))));
            this.panelCaption.Controls.Add(this.lblTitleDesc);
            this.panelCaption.Controls.Add(this.lblTitle);
            this.panelCaption.Controls.Add(this.picCaption);
            this.panelCaption.Controls.Add(this.panelCaption_Sep1);
            this.panelCaption.Controls.Add(this.panelCaption_Sep2);
            this.panelCaption.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelCaption.Location = new System.Drawing.Point(0, 0);
            this.panelCaption.Name = "panelCaption";
            this.panelCaption.Size = new System.Drawing.Size(492, 40);
            this.panelCaption.TabIndex = 14;
            // 
            // lblTitleDesc
            // 
            this.lblTitleDesc.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblTitleDesc.ForeColor = System.Drawing.Color.White;
            this.lblTitleDesc.Location = new System.Drawing.Point(32, 20);
            this.lblTitleDesc.Name = "lblTitleDesc";
            this.lblTitleDesc.Size = new System.Drawing.Size(460, 16);
            this.lblTitleDesc.TabIndex = 8;
            this.lblTitleDesc.Text = "[description]";
            // 
            // lblTitle
            // 
            this.lblTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblTitle.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Bold);
            this.lblTitle.ForeColor = System.Drawing.Color.White;
            this.lblTitle.Location = new System.Drawing.Point(32, 0);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(460, 20);
            this.lblTitle.TabIndex = 9;
            this.lblTitle.Text = "[PROPERTIES CAPTION]";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblTitle.UseMnemonic = false;
            // 
            // picCaption
            // 
            this.picCaption.Dock = System.Windows.Forms.DockStyle.Left;
            this.picCaption.Image = ((System.Drawing.Image)(resources.GetObject("picCaption.Image")));
            this.picCaption.Location = new System.Drawing.Point(0, 0);
            this.picCaption.Name = "picCaption";
            this.picCaption.Size = new System.Drawing.Size(32, 38);
            this.picCaption.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.picCaption.TabIndex = 0;
            this.picCaption.TabStop = false;
            // 
            // panelCaption_Sep1
            // 
            this.panelCaption_Sep1.BackColor = System.Drawing.SystemColors.ControlDark;
            this.panelCaption_Sep1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelCaption_Sep1.Location = new System.Drawing.Point(0, 38);
            this.panelCaption_Sep1.Name = "panelCaption_Sep1";
            this.panelCaption_Sep1.Size = new System.Drawing.Size(492, 1);
            this.panelCaption_Sep1.TabIndex = 2;
            // 
            // panelCaption_Sep2
            // 
            this.panelCaption_Sep2.BackColor = System.Drawing.Color.White;
            this.panelCaption_Sep2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelCaption_Sep2.Location = new System.Drawing.Point(0, 39);
            this.panelCaption_Sep2.Name = "panelCaption_Sep2";
            this.panelCaption_Sep2.Size = new System.Drawing.Size(492, 1);
            this.panelCaption_Sep2.TabIndex = 3;
            // 
            // panelClient
            // 
            this.panelClient.Controls.Add(this.winPanel1);
            this.panelClient.Controls.Add(this.panel1);
            this.panelClient.Controls.Add(this.panelButtons);
            this.panelClient.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelClient.Location = new System.Drawing.Point(0, 40);
            this.panelClient.Name = "panelClient";
            this.panelClient.Padding = new System.Windows.Forms.Padding(10, 10, 10, 0);
            this.panelClient.Size = new System.Drawing.Size(492, 337);
            this.panelClient.TabIndex = 15;
            // 
            // winPanel1
            // 
            this.winPanel1.BorderStyle = Xceed.Editors.EnhancedBorderStyle.Thin;
            this.winPanel1.Controls.Add(this.gridItems);
            this.winPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.winPanel1.Location = new System.Drawing.Point(10, 10);
            this.winPanel1.Name = "winPanel1";
            this.winPanel1.Size = new System.Drawing.Size(472, 294);
            this.winPanel1.TabIndex = 107;
            this.winPanel1.UIStyle = Xceed.UI.UIStyle.Standard;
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
            this.gridItems.Size = new System.Drawing.Size(470, 292);
            this.gridItems.TabIndex = 49;
            this.gridItems.UIStyle = Xceed.UI.UIStyle.Standard;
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
            // dataRowTemplate1
            // 
            this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column1);
            this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column11);
            this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column12);
            this.dataRowTemplate1.Height = 17;
            // 
            // celldataRowTemplate1column1
            // 
            this.celldataRowTemplate1column1.LeavingEdit += new Xceed.Grid.LeavingEditEventHandler(this.celldataRowTemplateName_LeavingEdit);
            this.celldataRowTemplate1column1.Initialize("NAME");
            // 
            // celldataRowTemplate1column11
            // 
            this.celldataRowTemplate1column11.LeavingEdit += new Xceed.Grid.LeavingEditEventHandler(this.celldataRowTemplateCode_LeavingEdit);
            this.celldataRowTemplate1column11.Initialize("CODE");
            // 
            // celldataRowTemplate1column12
            // 
            this.celldataRowTemplate1column12.LeavingEdit += new Xceed.Grid.LeavingEditEventHandler(this.celldataRowTemplateType_LeavingEdit);
            this.celldataRowTemplate1column12.Initialize("TYPE");
            // 
            // columnManagerRow1
            // 
            this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column1);
            this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column11);
            this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column12);
            this.columnManagerRow1.Height = 16;
            // 
            // cellcolumnManagerRow1column1
            // 
            this.cellcolumnManagerRow1column1.Initialize("NAME");
            // 
            // cellcolumnManagerRow1column11
            // 
            this.cellcolumnManagerRow1column11.Initialize("CODE");
            // 
            // cellcolumnManagerRow1column12
            // 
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
            // 
            // cellinsertionRow1NAME
            // 
            this.cellinsertionRow1NAME.Initialize("NAME");
            // 
            // cellinsertionRow1CODE
            // 
            this.cellinsertionRow1CODE.Initialize("CODE");
            // 
            // cellinsertionRow1TYPE
            // 
            this.cellinsertionRow1TYPE.Initialize("TYPE");
            // 
            // panel1
            // 
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(10, 304);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(472, 4);
            this.panel1.TabIndex = 100;
            // 
            // panelButtons
            // 
            this.panelButtons.Controls.Add(this.btnOK);
            this.panelButtons.Controls.Add(this.panelButtonsSep1);
            this.panelButtons.Controls.Add(this.btnCancel);
            this.panelButtons.Controls.Add(this.btnHelp);
            this.panelButtons.Controls.Add(this.panelButtonsTop1);
            this.panelButtons.Controls.Add(this.panelButtonsTop2);
            this.panelButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelButtons.Location = new System.Drawing.Point(10, 308);
            this.panelButtons.Name = "panelButtons";
            this.panelButtons.Size = new System.Drawing.Size(472, 29);
            this.panelButtons.TabIndex = 99;
            this.panelButtons.UIStyle = Xceed.UI.UIStyle.Standard;
            // 
            // btnOK
            // 
            this.btnOK.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnOK.Location = new System.Drawing.Point(284, 5);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(92, 24);
            this.btnOK.TabIndex = 0;
            this.btnOK.Text = "BTN_OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // panelButtonsSep1
            // 
            this.panelButtonsSep1.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelButtonsSep1.Location = new System.Drawing.Point(376, 5);
            this.panelButtonsSep1.Name = "panelButtonsSep1";
            this.panelButtonsSep1.Size = new System.Drawing.Size(4, 24);
            this.panelButtonsSep1.TabIndex = 4;
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnCancel.Location = new System.Drawing.Point(380, 5);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(92, 24);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "BTN_CANCEL";
            // 
            // btnHelp
            // 
            this.btnHelp.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnHelp.Location = new System.Drawing.Point(0, 5);
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.Size = new System.Drawing.Size(92, 24);
            this.btnHelp.TabIndex = 2;
            this.btnHelp.Text = "BTN_HELP";
            this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
            // 
            // panelButtonsTop1
            // 
            this.panelButtonsTop1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelButtonsTop1.Location = new System.Drawing.Point(0, 1);
            this.panelButtonsTop1.Name = "panelButtonsTop1";
            this.panelButtonsTop1.Size = new System.Drawing.Size(472, 4);
            this.panelButtonsTop1.TabIndex = 0;
            // 
            // panelButtonsTop2
            // 
            this.panelButtonsTop2.BackColor = System.Drawing.SystemColors.ControlDark;
            this.panelButtonsTop2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelButtonsTop2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelButtonsTop2.Location = new System.Drawing.Point(0, 0);
            this.panelButtonsTop2.Name = "panelButtonsTop2";
            this.panelButtonsTop2.Size = new System.Drawing.Size(472, 1);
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
            // frmFields
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
            this.BackColor = System.Drawing.SystemColors.Window;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(492, 392);
            this.ControlBox = false;
            this.Controls.Add(this.panelClient);
            this.Controls.Add(this.panelCaption);
            this.Font = new System.Drawing.Font("Verdana", 8.25F);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(500, 400);
            this.Name = "frmFields";
            this.Padding = new System.Windows.Forms.Padding(0, 0, 0, 15);
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "PP30_FILTERS_TASKPAD_FRMOPTIONS_CAPTION";
            this.panelCaption.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picCaption)).EndInit();
            this.panelClient.ResumeLayout(false);
            this.winPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridItems)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.insertionRow1)).EndInit();
            this.panelButtons.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.textEditor1.TemplateControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditor2.TemplateControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditor3.TemplateControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericEditor1.TemplateControl)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
