/*
 * Edits one SURBL entry in a wizard step: a host name and a grid of return values, each mapped to
 * an action. Init fills the control from ItemDataList, creating a default Surbl object when there
 * is none. ValidateData writes the host and the grid contents back into ItemDataList under "ITEMS"
 * before checking them, and GetNextStep hands over to ucStep2. For editing an existing entry,
 * LoadPropertyData reads its return values through TableSurblReturn, and SavePropertyData writes
 * the entry and then applies each row's add, update or delete. Every grid row carries its
 * ISurblReturn in Tag, and a removed row is hidden and flagged rather than taken out of the grid,
 * so saving can still find it.
 */
namespace QuariTo.AlbeNix.Email.Admin.Component
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Reflection;
    using System.Windows.Forms;
    using QuariTo.AlbeNix.Email.Admin.Common;
    using QuariTo.AlbeNix.Email.Data.Common;
    using QuariTo.AlbeNix.Email.Resources;
    using Xceed.Grid;
    using Xceed.Grid.Editors;

    /// <summary>
    /// Wizard step one of two; most public methods show any exception in frmException instead of
    /// letting it propagate to the wizard.
    /// </summary>
    public class ucStep1 : ucBaseWizard
    {
        private IContainer components = null;
        private Label lblHost;
        private Label lblReturnValues;
        /// <summary>
        /// Two columns, RETVAL (display text of the return value) and ACTION_DESC (action name);
        /// hidden rows stay in DataRows and are treated as removed.
        /// </summary>
        private GridControl gridItems;
        private ColumnManagerRow columnManagerRow1;
        private DataRow dataRowTemplate1;
        private Column colRetval;
        private ColumnManagerCell cellcolumnManagerRow1column1;
        private DataCell celldataRowTemplate1column1;
        private Column colAction;
        private ColumnManagerCell cellcolumnManagerRow1column11;
        private DataCell celldataRowTemplate1column11;
        private VisualGridElementStyle visualGridElementStyle2;
        private Panel panel7;
        private Xceed.Editors.WinPanel winPanel1;
        private TextEditor textEditor1;
        private TextEditor textEditor2;
        private Panel panel4;
        private Xceed.Editors.WinButton btnAdd;
        private Xceed.Editors.WinButton btnRemove;
        private Xceed.Editors.WinButton btnProperties;
        private Panel panel2;
        private Xceed.Editors.WinTextBox txtHost;
        /// <summary>
        /// Never shown on screen; Init only uses its image for the wizard and properties images.
        /// </summary>
        private PictureBox picCaption;
        private Panel panel5;

        /// <summary>
        /// Applies font and the saved control size after InitializeComponent, then replaces the
        /// designer's placeholder texts with localized strings; a failure is shown in a dialog and
        /// construction still completes.
        /// </summary>
        public ucStep1()
        {
            try
            {
                this.InitializeComponent();
                FontUtils.UpdateFont(this);
                LayoutUtils.LoadControlSize(Assembly.GetExecutingAssembly(), this);

                // Matches the 16-pixel height the designer gives the column header row.
                this.dataRowTemplate1.Height = 16;
                this.lblHost.Text = ResourceUtils.GetString("PP4_ANTISPAM_WIZARD_SURBL_STEP1_LBLHOST");
                this.lblReturnValues.Text = ResourceUtils.GetString("PP4_ANTISPAM_WIZARD_SURBL_STEP1_LBLRESULTS");
                this.colRetval.Title = ResourceUtils.GetString("PP4_ANTISPAM_WIZARD_SURBL_STEP1_COLRETURNVALUE");
                this.colAction.Title = ResourceUtils.GetString("PP4_ANTISPAM_WIZARD_SURBL_STEP1_COLACTION");

                this.btnAdd.Text = ResourceUtils.GetString("BTN_ADD");
                this.btnRemove.Text = ResourceUtils.GetString("BTN_REMOVE");
                this.btnProperties.Text = ResourceUtils.GetString("BTN_EDIT");
            }
            catch (Exception ex)
            {
                frmException form = new frmException(ex);
                form.ShowDialog();
            }
        }
        /// <summary>
        /// Saves the control size while the control still exists, as the counterpart of
        /// LoadControlSize in the constructor; this only happens when disposing is true.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing)
                {
                    LayoutUtils.SaveControlSize(Assembly.GetExecutingAssembly(), this);
                    if (this.components != null)
                        this.components.Dispose();
                }
                base.Dispose(disposing);
            }
            catch (Exception ex)
            {
                frmException form = new frmException(ex);
                form.ShowDialog();
            }
        }

        /// <summary>
        /// All out parameters are assigned before the try block, so they hold values even when
        /// loading the data throws; Back is disabled because this is the first step.
        /// </summary>
        public override void Init(out string Title, out string TitleDesc, out string InformationText, out Image WizardImage, out Image PropertiesImage, out int StepIndex, out int StepCount, out bool EnableBack, out bool EnableNext)
        {
            StepIndex = 1;
            StepCount = 2;

            Title = ResourceUtils.GetString("PP4_ANTISPAM_WIZARD_SURBL_STEP1_TITLE");
            TitleDesc = ResourceUtils.GetString("PP4_ANTISPAM_WIZARD_SURBL_STEP1_TITLEDESC");
            InformationText = "";
            WizardImage = this.picCaption.Image;
            PropertiesImage = this.picCaption.Image;

            EnableBack = false;
            EnableNext = true;

            try
            {
                if (this.ItemDataList.Object == null)
                {
                    // A new entry starts as a DNS SURBL with scope All, -1 for both numeric
                    // arguments, empty strings, and both user stamps set to the current user and
                    // time.
                    this.ItemDataList.Object = new TableSurbl.Surbl(this.Folder.Installation, this.Folder, -1, -1, SurblTypeEnum.DNS, SurblScopeEnum.All, "", "", true, true, "", "", true, new UserModification(this.Installation.User, DateTime.Now), new UserModification(this.Installation.User, DateTime.Now));
                }
                this.txtHost.Text = (this.ItemDataList.Object as ISurbl).Host;

                // "ITEMS" is the key ValidateData fills with the grid rows; when it is present,
                // the rows are rebuilt from that list of ISurblReturn objects.
                if (this.ItemDataList.AdditionalObjects.ContainsKey("ITEMS"))
                {
                    foreach (ISurblReturn item in (List<object>)this.ItemDataList.AdditionalObjects["ITEMS"])
                    {
                        DataRow row = this.gridItems.DataRows.AddNew();

                        // Only Any and Mask get RETVAL text: Any shows a localized label, Mask
                        // shows IpMask.ToString(); any other type leaves the cell empty.
                        switch (item.Type)
                        {
                            case SurblReturnTypeEnum.Any:
                                row.Cells["RETVAL"].Value = ResourceUtils.GetString("PP4_ANTISPAM_FRMSURBLRETURNVALUE_DESCRIPTION_ANYRESULT");
                                break;
                            case SurblReturnTypeEnum.Mask:
                                row.Cells["RETVAL"].Value = item.IpMask.ToString();
                                break;
                        }
                        row.Cells["ACTION_DESC"].Value = item.GenericAction.Name;
                        row.Tag = item;
                        row.EndEdit();
                    }
                }
            }
            catch (Exception ex)
            {
                frmException form = new frmException(ex);
                form.ShowDialog();
            }
        }

        /// <summary>
        /// Host and ITEMS are written back before any check runs, so ItemDataList reflects the
        /// screen even when validation fails; leading dots are trimmed, so "..sbl.test" is stored
        /// as "sbl.test".
        /// </summary>
        public override bool ValidateData(bool ShowMessages)
        {
            try
            {
                (this.ItemDataList.Object as ISurbl).Host = this.txtHost.Text.TrimStart(".".ToCharArray());

                if (this.ItemDataList.AdditionalObjects.ContainsKey("ITEMS"))
                {
                    // The old list is removed first, so the key holds only the current grid
                    // contents.
                    this.ItemDataList.AdditionalObjects.Remove("ITEMS");
                }

                this.ItemDataList.AdditionalObjects.Add("ITEMS", XceedUtils.GetAllRowsColumn(gridItems.DataRows, null, false));

                if (this.txtHost.Text.Length == 0)
                {
                    if (ShowMessages)
                    {
                        MessageBox.Show(this, ResourceUtils.GetString("PP4_ANTISPAM_WIZARD_SURBL_STEP1_VALIDATION_NOHOSTSPECIFIED"), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    return false;
                }
                // A host without any dot is not rejected outright: the user may confirm it with
                // Yes, and with ShowMessages false it is accepted without asking.
                if (this.txtHost.Text.IndexOf(".") == -1)
                {
                    if (ShowMessages)
                    {
                        if (MessageBox.Show(this, ResourceUtils.GetString("PP4_ANTISPAM_WIZARD_SURBL_STEP1_VALIDATION_HOSTINVALID", this.txtHost.Text), ResourceUtils.GetString("MSGBOX_CONFIRM_CAPTION"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                        {
                            return false;
                        }
                    }
                }
                // At least one row must be present in the grid before the step can be left.
                if (this.gridItems.DataRows.Count == 0)
                {
                    if (ShowMessages)
                    {
                        MessageBox.Show(this, ResourceUtils.GetString("PP4_ANTISPAM_WIZARD_SURBL_STEP1_VALIDATION_NORETURNVALUESPECIFIED"), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    return false;
                }
            }
            catch (Exception ex)
            {
                frmException form = new frmException(ex);
                form.ShowDialog();
            }
            // This point is also reached after an exception has been reported, so the step then
            // counts as valid.
            return (true);
        }

        public override ucBaseWizard GetNextStep()
        {
            try
            {

                // The next step is always a fresh ucStep2; null is returned only if constructing
                // it throws.
                return (new ucStep2());

            }
            catch (Exception ex)
            {
                frmException form = new frmException(ex);
                form.ShowDialog();
            }
            return (null);
        }

        /// <summary>
        /// Used when an existing entry is opened for editing: the entry and its timestamps go into
        /// ItemDataList, and its return values are read through the configuration pipe while a
        /// progress form is shown.
        /// </summary>
        public override bool LoadPropertyData(object Item)
        {
            try
            {
                using (ProgressForm fm = new ProgressForm(ResourceUtils.GetString("PROGRESSFORM_DEFAULT_LOADING"), false) { })
                {
                    this.ItemDataList.Object = (ISurbl)Item;
                    this.ItemDataList.Created = (Item as ISurbl).Created;
                    this.ItemDataList.LastModified = (Item as ISurbl).LastModified;

                    using (TableSurblReturn tblSurblReturn = new TableSurblReturn(this.Installation, this.Installation.AlbeNixComputer.Pipes.Configuration))
                    {
                        // Rows are built exactly as in Init, with the loaded ISurblReturn kept in
                        // Tag for SavePropertyData.
                        foreach (ISurblReturn u in tblSurblReturn.SurblReturns(Item as ISurbl))
                        {
                            DataRow row = this.gridItems.DataRows.AddNew();

                            switch (u.Type)
                            {
                                case SurblReturnTypeEnum.Any:
                                    row.Cells["RETVAL"].Value = ResourceUtils.GetString("PP4_ANTISPAM_FRMSURBLRETURNVALUE_DESCRIPTION_ANYRESULT");
                                    break;
                                case SurblReturnTypeEnum.Mask:
                                    row.Cells["RETVAL"].Value = u.IpMask.ToString();
                                    break;
                            }
                            row.Cells["ACTION_DESC"].Value = u.GenericAction.Name;
                            row.Tag = u;
                            row.EndEdit();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                frmException form = new frmException(ex);
                form.ShowDialog();
            }

            // Returns true even when loading failed and the exception was shown.
            return true;
        }
        /// <summary>
        /// The SURBL entry is written first; if that write fails, no return value is touched and
        /// false is returned.
        /// </summary>
        public override bool SavePropertyData()
        {
            try
            {
                using (ProgressForm fm = new ProgressForm(this.FindForm(), ResourceUtils.GetString("PROGRESSFORM_DEFAULT_SAVING"), false)
                {
                })
                {
                    using (TableSurbl tblSurbl = new TableSurbl(this.Installation, this.Installation.AlbeNixComputer.Pipes.Configuration))
                    {
                        if (!tblSurbl.UpdateSurbl(this.Installation.User, this.ItemDataList.Object as ISurbl))
                        {
                            // The progress form is hidden before the error box is shown.
                            fm.Hide();
                            MessageBox.Show(this.FindForm(), ResourceUtils.GetString("ALLFORMS_ERR_DB_WRITING", "Failed to write surbl entry"), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return false;
                        }

                        using (TableSurblReturn tblSurblReturn = new TableSurblReturn(this.Installation, this.Installation.AlbeNixComputer.Pipes.Configuration))
                        {
                            // The progress total is the full row count, and StepStatus advances
                            // once per row, including rows that need no write.
                            fm.ShowStatus(this.gridItems.DataRows.Count);

                            foreach (DataRow r in this.gridItems.DataRows)
                            {
                                ISurblReturn surblReturn = (ISurblReturn)r.Tag;

                                // The checks run in order, so a hidden row flagged for delete goes
                                // to DeleteSurblReturn even if it is also new; a hidden row
                                // without the delete flag and a visible row with no flag are both
                                // skipped.
                                if (surblReturn.DeleteRecord && !r.Visible)
                                {
                                    tblSurblReturn.DeleteSurblReturn(surblReturn);
                                }
                                else if (surblReturn.NewRecord && r.Visible)
                                {
                                    // A return value without an IpMask, such as an Any entry, is
                                    // added with both address arguments null.
                                    tblSurblReturn.AddSurblReturn(this.Installation.User, this.ItemDataList.Object as ISurbl, surblReturn.Type, surblReturn.IpMask == null ? null : surblReturn.IpMask.IpAddress1, surblReturn.IpMask == null ? null : surblReturn.IpMask.IpAddress2, surblReturn.GenericAction);
                                }
                                else if (surblReturn.ChangedRecord && r.Visible)
                                {
                                    tblSurblReturn.UpdateSurblReturn(this.Installation.User, surblReturn);
                                }
                                fm.StepStatus();
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                frmException form = new frmException(ex);
                form.ShowDialog();
                // Unlike LoadPropertyData, an exception here makes the save report failure.
                return false;
            }
            return (true);
        }

        #region Events

        // SELECTION CHANGES
        private void gridItems_SelectedRowsChanged(object sender, EventArgs e)
        {
            // Remove and Edit both need a selected row; the designer starts both buttons disabled.
            this.btnRemove.Enabled = this.gridItems.SelectedRows.Count > 0;
            this.btnProperties.Enabled = this.gridItems.SelectedRows.Count > 0;
        }

        // BTN ADD
        private void btnAdd_Click(object sender, EventArgs e)
        {
            using (frmSURBLReturnValue frm = new frmSURBLReturnValue(this.Installation, this.ItemDataList.Object as ISurbl, false))
            {
                // The dialog reopens after each rejected duplicate; the loop ends when a row is
                // added or the dialog returns anything other than OK.
                while (frm.ShowDialog(this) == DialogResult.OK)
                {
                    bool alreadyExists = false;
                    foreach (DataRow r in this.gridItems.DataRows)
                    {
                        // Duplicate rule over visible rows only: any two Any entries clash, and
                        // two Mask entries clash when IpAddress1 is equal; IpAddress2 and the
                        // action are not compared, and removed (hidden) rows never block re-adding
                        // a value.
                        if (r.Visible &&
                            ((((r.Tag as ISurblReturn).Type == SurblReturnTypeEnum.Any) && (frm.SurblReturn.Type == SurblReturnTypeEnum.Any)) ||
                             (((r.Tag as ISurblReturn).Type == SurblReturnTypeEnum.Mask) &&
                              (frm.SurblReturn.Type == SurblReturnTypeEnum.Mask) &&
                              (((r.Tag as ISurblReturn).IpMask.IpAddress1.Equals(frm.SurblReturn.IpMask.IpAddress1))))))
                        {
                            MessageBox.Show(this, ResourceUtils.GetString("PP4_ANTISPAM_FRMSURBLRETURNVALUE_VALIDATION_RETURNVALUEALREADYEXISTS", frm.SurblReturn.Type == SurblReturnTypeEnum.Any ? ResourceUtils.GetString("PP4_ANTISPAM_FRMSURBLRETURNVALUE_DESCRIPTION_ANYRESULT") : frm.SurblReturn.IpMask.ToString()), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                            alreadyExists = true;
                            break;
                        }
                    }
                    if (alreadyExists)
                    {
                        continue;
                    }
                    DataRow dr = this.gridItems.DataRows.AddNew();

                    dr.Cells["RETVAL"].Value = (frm.SurblReturn.Type == SurblReturnTypeEnum.Any ? ResourceUtils.GetString("PP4_ANTISPAM_FRMSURBLRETURNVALUE_DESCRIPTION_ANYRESULT") : frm.SurblReturn.IpMask.ToString());
                    dr.Cells["ACTION_DESC"].Value = frm.SurblReturn.GenericAction.Name;
                    dr.Tag = frm.SurblReturn;
                    dr.EndEdit();
                    // Only one row is added per click.
                    break;
                }
            }
        }

        // BTN REMOVE
        private void btnRemove_Click(object sender, EventArgs e)
        {
            if (this.gridItems.SelectedRows.Count > 0)
            {
                // SelectionMode is One, so the first selected row is the only one.
                DataRow r = (DataRow)this.gridItems.SelectedRows[0];

                if (MessageBox.Show(this, ResourceUtils.GetString("PP4_ANTISPAM_WIZARD_SURBL_STEP1_CONFIRM_DELETERETURNVALUE", r.Cells["RETVAL"].Value.ToString()), ResourceUtils.GetString("MSGBOX_CONFIRM_CAPTION"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    // The row is hidden rather than deleted so SavePropertyData can still reach
                    // its ISurblReturn and delete it from storage.
                    r.Visible = false;
                    (r.Tag as ISurblReturn).DeleteRecord = true;
                }
            }
        }

        // BTN PROPERTIES
        private void btnProperties_Click(object sender, EventArgs e)
        {
            if (this.gridItems.SelectedRows.Count > 0)
            {
                DataRow r = (DataRow)this.gridItems.SelectedRows[0];

                using (frmSURBLReturnValue frm = new frmSURBLReturnValue(this.Installation, this.ItemDataList.Object as ISurbl, false))
                {
                    // The dialog receives the row's own ISurblReturn; on OK the row's texts are
                    // refreshed and Tag is set to the dialog's result.
                    frm.SurblReturn = (ISurblReturn)r.Tag;

                    if (frm.ShowDialog(this) == DialogResult.OK)
                    {
                        r.BeginEdit();
                        r.Cells["RETVAL"].Value = (frm.SurblReturn.Type == SurblReturnTypeEnum.Any ? ResourceUtils.GetString("PP4_ANTISPAM_FRMSURBLRETURNVALUE_DESCRIPTION_ANYRESULT") : frm.SurblReturn.IpMask.ToString());
                        r.Cells["ACTION_DESC"].Value = frm.SurblReturn.GenericAction.Name;
                        r.Tag = frm.SurblReturn;
                        r.EndEdit();
                    }
                }
            }
        }

        private void gridItems_SizeChanged(object sender, EventArgs e)
        {
            // Gives the action column the remaining width less 20 pixels; for example, a 558-pixel
            // grid with a 150-pixel RETVAL column makes it 388 pixels.
            this.colAction.Width = this.gridItems.Width - (this.colRetval.Width + 20);
        }

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Designer layout: docked top to bottom are the host label, host box, a 4-pixel spacer and
        /// the results label, with panel7 filling the rest with the grid and a bottom bar of
        /// buttons; the grid sorts ascending on RETVAL, and double-clicking either data cell runs
        /// btnProperties_Click.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucStep1));
            this.lblHost = new System.Windows.Forms.Label();
            this.lblReturnValues = new System.Windows.Forms.Label();
            this.gridItems = new Xceed.Grid.GridControl();
            this.colRetval = new Xceed.Grid.Column();
            this.colAction = new Xceed.Grid.Column();
            this.dataRowTemplate1 = new Xceed.Grid.DataRow();
            this.celldataRowTemplate1column1 = new Xceed.Grid.DataCell();
            this.celldataRowTemplate1column11 = new Xceed.Grid.DataCell();
            this.columnManagerRow1 = new Xceed.Grid.ColumnManagerRow();
            this.cellcolumnManagerRow1column1 = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow1column11 = new Xceed.Grid.ColumnManagerCell();
            this.visualGridElementStyle2 = new Xceed.Grid.VisualGridElementStyle();
            this.panel7 = new System.Windows.Forms.Panel();
            this.winPanel1 = new Xceed.Editors.WinPanel();
            this.panel4 = new System.Windows.Forms.Panel();
            this.picCaption = new System.Windows.Forms.PictureBox();
            this.btnAdd = new Xceed.Editors.WinButton();
            this.btnRemove = new Xceed.Editors.WinButton();
            this.btnProperties = new Xceed.Editors.WinButton();
            this.panel5 = new System.Windows.Forms.Panel();
            this.textEditor1 = new Xceed.Grid.Editors.TextEditor();
            this.textEditor2 = new Xceed.Grid.Editors.TextEditor();
            this.txtHost = new Xceed.Editors.WinTextBox();
            this.panel2 = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.gridItems)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).BeginInit();
            this.panel7.SuspendLayout();
            this.winPanel1.SuspendLayout();
            this.panel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picCaption)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditor1.TemplateControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditor2.TemplateControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtHost)).BeginInit();
            this.SuspendLayout();
            // 
            // lblHost
            // 
            this.lblHost.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblHost.Location = new System.Drawing.Point(0, 0);
            this.lblHost.Name = "lblHost";
            this.lblHost.Size = new System.Drawing.Size(560, 16);
            this.lblHost.TabIndex = 9;
            this.lblHost.Text = "host:";
            // 
            // lblReturnValues
            // 
            this.lblReturnValues.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblReturnValues.Location = new System.Drawing.Point(0, 40);
            this.lblReturnValues.Name = "lblReturnValues";
            this.lblReturnValues.Size = new System.Drawing.Size(560, 16);
            this.lblReturnValues.TabIndex = 12;
            this.lblReturnValues.Text = "return values:";
            // 
            // gridItems
            // 
            this.gridItems.AllowCellNavigation = false;
            this.gridItems.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.gridItems.Columns.Add(this.colRetval);
            this.gridItems.Columns.Add(this.colAction);
            this.gridItems.DataRowTemplate = this.dataRowTemplate1;
            this.gridItems.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridItems.FixedColumnSplitter.Visible = false;
            this.gridItems.FixedHeaderRows.Add(this.columnManagerRow1);
            this.gridItems.GridLineBackColor = System.Drawing.Color.Transparent;
            this.gridItems.GridLineColor = System.Drawing.Color.Transparent;
            this.gridItems.Location = new System.Drawing.Point(0, 0);
            this.gridItems.Name = "gridItems";
            this.gridItems.RowSelectorPane.Visible = false;
            this.gridItems.SelectionMode = System.Windows.Forms.SelectionMode.One;
            this.gridItems.Size = new System.Drawing.Size(558, 384);
            this.gridItems.SortedColumns.AddRange(new Xceed.Grid.Column[] {
            this.colRetval});
            this.gridItems.TabIndex = 13;
            this.gridItems.Trimming = System.Drawing.StringTrimming.None;
            this.gridItems.UIStyle = Xceed.UI.UIStyle.Office2003;
            this.gridItems.WordWrap = false;
            this.gridItems.SelectedRowsChanged += new System.EventHandler(this.gridItems_SelectedRowsChanged);
            this.gridItems.SizeChanged += new System.EventHandler(this.gridItems_SizeChanged);
            // 
            // colRetval
            // 
            this.colRetval.SortDirection = Xceed.Grid.SortDirection.Ascending;
            this.colRetval.VisibleIndex = 0;
            this.colRetval.Initialize("RETVAL", typeof(string));
            // 
            // colAction
            // 
            this.colAction.SortDirection = Xceed.Grid.SortDirection.None;
            this.colAction.VisibleIndex = 1;
            this.colAction.Width = 200;
            this.colAction.Initialize("ACTION_DESC", typeof(string));
            // 
            // dataRowTemplate1
            // 
            this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column1);
            this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column11);
            // 
            // celldataRowTemplate1column1
            // 
            this.celldataRowTemplate1column1.DoubleClick += new System.EventHandler(this.btnProperties_Click);
            this.celldataRowTemplate1column1.Initialize("RETVAL");
            // 
            // celldataRowTemplate1column11
            // 
            this.celldataRowTemplate1column11.DoubleClick += new System.EventHandler(this.btnProperties_Click);
            this.celldataRowTemplate1column11.Initialize("ACTION_DESC");
            // 
            // columnManagerRow1
            // 
            this.columnManagerRow1.AllowColumnReorder = false;
            this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column1);
            this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column11);
            this.columnManagerRow1.Height = 16;
            // 
            // cellcolumnManagerRow1column1
            // 
            this.cellcolumnManagerRow1column1.Initialize("RETVAL");
            // 
            // cellcolumnManagerRow1column11
            // 
            this.cellcolumnManagerRow1column11.Initialize("ACTION_DESC");
            // 
            // panel7
            // 
            this.panel7.Controls.Add(this.winPanel1);
            this.panel7.Controls.Add(this.panel4);
            this.panel7.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel7.Location = new System.Drawing.Point(0, 56);
            this.panel7.Name = "panel7";
            this.panel7.Size = new System.Drawing.Size(560, 412);
            this.panel7.TabIndex = 2;
            // 
            // winPanel1
            // 
            this.winPanel1.BorderStyle = Xceed.Editors.EnhancedBorderStyle.Sunken;
            this.winPanel1.Controls.Add(this.gridItems);
            this.winPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.winPanel1.Location = new System.Drawing.Point(0, 0);
            this.winPanel1.Name = "winPanel1";
            this.winPanel1.Size = new System.Drawing.Size(560, 386);
            this.winPanel1.TabIndex = 0;
            this.winPanel1.UIStyle = Xceed.UI.UIStyle.Office2003;
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.picCaption);
            this.panel4.Controls.Add(this.btnAdd);
            this.panel4.Controls.Add(this.btnRemove);
            this.panel4.Controls.Add(this.btnProperties);
            this.panel4.Controls.Add(this.panel5);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel4.Location = new System.Drawing.Point(0, 386);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(560, 26);
            this.panel4.TabIndex = 20;
            // 
            // picCaption
            // 
            this.picCaption.Image = ((System.Drawing.Image)(resources.GetObject("picCaption.Image")));
            this.picCaption.Location = new System.Drawing.Point(12, -4);
            this.picCaption.Name = "picCaption";
            this.picCaption.Size = new System.Drawing.Size(28, 32);
            this.picCaption.TabIndex = 8;
            this.picCaption.TabStop = false;
            this.picCaption.Visible = false;
            // 
            // btnAdd
            // 
            this.btnAdd.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnAdd.Location = new System.Drawing.Point(284, 2);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(92, 24);
            this.btnAdd.TabIndex = 1;
            this.btnAdd.Text = "add";
            this.btnAdd.UIStyle = Xceed.UI.UIStyle.Office2003;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // btnRemove
            // 
            this.btnRemove.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnRemove.Enabled = false;
            this.btnRemove.Location = new System.Drawing.Point(376, 2);
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.Size = new System.Drawing.Size(92, 24);
            this.btnRemove.TabIndex = 2;
            this.btnRemove.Text = "remove";
            this.btnRemove.UIStyle = Xceed.UI.UIStyle.Office2003;
            this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
            // 
            // btnProperties
            // 
            this.btnProperties.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnProperties.Enabled = false;
            this.btnProperties.Location = new System.Drawing.Point(468, 2);
            this.btnProperties.Name = "btnProperties";
            this.btnProperties.Size = new System.Drawing.Size(92, 24);
            this.btnProperties.TabIndex = 3;
            this.btnProperties.Text = "edit";
            this.btnProperties.UIStyle = Xceed.UI.UIStyle.Office2003;
            this.btnProperties.Click += new System.EventHandler(this.btnProperties_Click);
            // 
            // panel5
            // 
            this.panel5.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel5.Location = new System.Drawing.Point(0, 0);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(560, 2);
            this.panel5.TabIndex = 0;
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
            // txtHost
            // 
            this.txtHost.Dock = System.Windows.Forms.DockStyle.Top;
            this.txtHost.DropDownButton = null;
            this.txtHost.Location = new System.Drawing.Point(0, 16);
            this.txtHost.Name = "txtHost";
            this.txtHost.Size = new System.Drawing.Size(560, 20);
            this.txtHost.TabIndex = 1;
            this.txtHost.TextBoxArea.Name = "";
            this.txtHost.TextBoxArea.SelectOnFocus = true;
            this.txtHost.TextBoxArea.TabIndex = 0;
            this.txtHost.UIStyle = Xceed.UI.UIStyle.Office2003;
            // 
            // panel2
            // 
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(0, 36);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(560, 4);
            this.panel2.TabIndex = 15;
            // 
            // ucStep1
            // 
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.panel7);
            this.Controls.Add(this.lblReturnValues);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.txtHost);
            this.Controls.Add(this.lblHost);
            this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "ucStep1";
            this.Size = new System.Drawing.Size(560, 468);
            ((System.ComponentModel.ISupportInitialize)(this.gridItems)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).EndInit();
            this.panel7.ResumeLayout(false);
            this.winPanel1.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picCaption)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditor1.TemplateControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditor2.TemplateControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtHost)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

    }
}
