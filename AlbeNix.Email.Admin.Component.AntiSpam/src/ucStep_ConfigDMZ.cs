/*
 * Edits the list of IP addresses kept in the "PPE_AS_DMZ" configuration setting, shown as a
 * one-column grid among the anti-spam exclusion property pages. LoadPropertyData adds one grid row
 * per stored address, keeps that address object in the row's Tag, and copies the setting's
 * LastModified onto the shared item data. A value typed into the insertion row is checked and
 * normalized before the row is inserted, and the new row then gets a fresh range-type mask in its
 * Tag. Edits to existing rows change that Tag mask in place. SavePropertyData rebuilds the list
 * from the Tags of visible rows, so the stored data comes from the Tag objects, not from the cell
 * text.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using System.Net;

using Xceed.SmartUI;
using Xceed.Grid;
using Xceed.Grid.Editors;
using Xceed.SmartUI.Controls;

using QuariTo.Common;
using QuariTo.AlbeNix.Email.Admin.Common;
using QuariTo.AlbeNix.Email.Data.Common;

using QuariTo.AlbeNix.Email.Resources;

namespace QuariTo.AlbeNix.Email.Admin.Component
{
    public class ucStep_ConfigDMZ : ucBaseWizard
    {
        private PictureBox picCaption;
        private Xceed.Editors.WinPanel winPanel1;
        private Xceed.Grid.GridControl gridItems;
        private Xceed.Grid.Column colIP;
        private Xceed.Grid.ColumnManagerRow columnManagerRow1;
        private Xceed.Grid.DataRow dataRowTemplate1;
        private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column1;
        private Xceed.Grid.DataCell celldataRowTemplate1column1;
        private Xceed.Grid.InsertionRow insertionRow1;
        private Xceed.Grid.InsertionCell cellinsertionRow1IP_START;


        private System.ComponentModel.Container components = null;
        private Xceed.Grid.Editors.TextEditor textEditor1;

        /// <summary>
        /// Builds the controls, applies the shared font and saved size, then sets the column title;
        /// any exception is shown in an frmException dialog instead of being thrown.
        /// </summary>
        public ucStep_ConfigDMZ()
            : base()
        {
            try
            {

                // Dieser Aufruf ist für den Windows Form-Designer erforderlich.
                InitializeComponent();

                FontUtils.UpdateFont(this);
                LayoutUtils.LoadControlSize(System.Reflection.Assembly.GetExecutingAssembly(), this);

                this.colIP.Title = ResourceUtils.GetString("PP4_ANTISPAM_TASKPAD_EXCLUSIONS_DMZ_COLIP");
            }
            catch (Exception ex) { frmException objfrmException = new frmException(ex); objfrmException.ShowDialog(); }
        }

        /// <summary>
        /// Die verwendeten Ressourcen bereinigen.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing)
                {
                    // Saves the current size before disposing, matching LoadControlSize in the
                    // constructor, so a resized page reopens at that size.
                    LayoutUtils.SaveControlSize(System.Reflection.Assembly.GetExecutingAssembly(), this);
                    if (components != null)
                    {
                        components.Dispose();
                    }

                }
                base.Dispose(disposing);
            }
            catch (Exception ex) { frmException objfrmException = new frmException(ex); objfrmException.ShowDialog(); }
        }

        public override void Init(out string Title, out string TitleDesc, out string InformationText, out Image WizardImage, out Image PropertiesImage, out int StepIndex, out int StepCount, out bool EnableBack, out bool EnableNext)
        {
            // A single-step page: index and count are both 1. The hidden picCaption only serves as
            // the source of both images.
            StepIndex = 1;
            StepCount = 1;
            Title = ResourceUtils.GetString("PP4_ANTISPAM_TASKPAD_EXCLUSIONS_DMZ_TITLE");
            TitleDesc = ResourceUtils.GetString("PP4_ANTISPAM_TASKPAD_EXCLUSIONS_DMZ_TITLEDESC");
            InformationText = "";

            WizardImage = this.picCaption.Image;
            PropertiesImage = this.picCaption.Image;
            EnableBack = true;
            EnableNext = true;
        }

        public override bool ValidateData(bool ShowMessages)
        {
            // Pending edits are ended first so that values still being typed are committed and run
            // through the edit handlers before they are checked.
            if (this.insertionRow1.IsBeingEdited) { this.insertionRow1.EndEdit(); }

            foreach (DataRow row in this.gridItems.DataRows)
            {
                if (row.IsBeingEdited)
                {
                    row.EndEdit();
                }
            }

            IPAddress Ip = null;
            foreach (DataRow row in this.gridItems.DataRows)
            {
                if (row.Cells["IP"].Value.ToString().Trim().Length > 0 && IPAddress.TryParse(row.Cells["IP"].Value.ToString().Trim(), out Ip) == false)
                {
                    if (ShowMessages)
                    {
                        MessageBox.Show(this.FindForm(),
                                        ResourceUtils.GetString("PP4_ANTISPAM_TASKPAD_EXCLUSIONS_DMZ_VALIDATION_IPINVALID", new object[] { row.Cells["IP"].Value.ToString().Trim() }),
                                        ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    return false;
                }
            }
            return true;
        }

        public override bool LoadPropertyData(object Item)
        {
            using (TableSettings objSetting = new TableSettings(this.Installation, this.Installation.AlbeNixComputer.Pipes.Configuration))
            {
                // When the setting is missing, the grid stays empty and LastModified is not set,
                // but the load still reports success.
                ISetting setting = objSetting.GetSettingByName("PPE_AS_DMZ");

                if (setting != null)
                {
                    DataRow firstRow;
                    IpAddressList tmpIpList = (IpAddressList)setting.Data;
                    foreach (IIpAddressMask ip in tmpIpList)
                    {
                        // The cell shows only IpAddress1, while the Tag keeps the whole loaded
                        // mask so that its other fields are saved back unchanged.
                        firstRow = this.gridItems.DataRows.AddNew();
                        firstRow.Cells["IP"].Value = ip.IpAddress1.ToString();
                        firstRow.Tag = ip;
                        firstRow.EndEdit();
                    }

                    // Records the setting's modification time on the shared item data list.
                    base.ItemDataList.LastModified = setting.LastModified;
                }
            }

            return true;
        }

        public override bool SavePropertyData()
        {
            using (TableSettings objSetting = new TableSettings(this.Installation, this.Installation.AlbeNixComputer.Pipes.Configuration))
            {
                IpAddressList newIPList = new IpAddressList(true);
                foreach (DataRow row in this.gridItems.DataRows)
                {
                    // Hidden rows are left out. Rows removed with the Delete key are no longer in
                    // DataRows at all.
                    if (row.Visible)
                    {
                        // The Tag, not the cell text, is saved, so every row needs a mask: loaded
                        // rows get it in LoadPropertyData and new rows in
                        // insertionRow1_RowInserted.
                        newIPList.Add((IIpAddressMask)row.Tag);
                    }
                }

                // Replaces the whole list, as a v1 Config setting written under the current user.
                objSetting.UpdateSetting(this.Installation.User, SettingTypeEnum.Config, "PPE_AS_DMZ", SettingVersionEnum.v1, newIPList);
            }
            return true;
        }

        #region Vom Komponenten-Designer generierter Code
        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucStep_ConfigDMZ));
            this.picCaption = new System.Windows.Forms.PictureBox();
            this.gridItems = new Xceed.Grid.GridControl();
            this.colIP = new Xceed.Grid.Column();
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
            this.picCaption.Location = new System.Drawing.Point(428, 100);
            this.picCaption.Name = "picCaption";
            this.picCaption.Size = new System.Drawing.Size(24, 20);
            this.picCaption.TabIndex = 6;
            this.picCaption.TabStop = false;
            this.picCaption.Visible = false;
            // 
            // gridItems
            // 
            this.gridItems.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.gridItems.Columns.Add(this.colIP);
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
            this.gridItems.UIStyle = Xceed.UI.UIStyle.Office2003;
            this.gridItems.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.gridItems_PreviewKeyDown);
            this.gridItems.KeyDown += new System.Windows.Forms.KeyEventHandler(this.gridItems_KeyDown);
            // 
            // colIP
            // 
            this.colIP.VisibleIndex = 0;
            this.colIP.Width = 120;
            this.colIP.Initialize("IP", typeof(string));
            // 
            // dataRowTemplate1
            // 
            this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column1);
            this.dataRowTemplate1.Height = 18;
            // 
            // celldataRowTemplate1column1
            // 
            this.celldataRowTemplate1column1.LeavingEdit += new Xceed.Grid.LeavingEditEventHandler(this.celldataRowTemplate1column1_LeavingEdit);
            this.celldataRowTemplate1column1.Initialize("IP");
            // 
            // columnManagerRow1
            // 
            this.columnManagerRow1.AllowColumnReorder = false;
            this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column1);
            this.columnManagerRow1.Height = 16;
            // 
            // cellcolumnManagerRow1column1
            // 
            this.cellcolumnManagerRow1column1.Initialize("IP");
            // 
            // insertionRow1
            // 
            this.insertionRow1.Cells.Add(this.cellinsertionRow1IP_START);
            this.insertionRow1.Height = 18;
            this.insertionRow1.EndingEdit += new System.ComponentModel.CancelEventHandler(this.insertionRow1_EndingEdit);
            this.insertionRow1.RowInserted += new Xceed.Grid.RowInsertedEventHandler(this.insertionRow1_RowInserted);
            // 
            // cellinsertionRow1IP_START
            // 
            this.cellinsertionRow1IP_START.Initialize("IP");
            // 
            // winPanel1
            // 
            this.winPanel1.BorderStyle = Xceed.Editors.EnhancedBorderStyle.SunkenOuter;
            this.winPanel1.Controls.Add(this.gridItems);
            this.winPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.winPanel1.Location = new System.Drawing.Point(0, 0);
            this.winPanel1.Name = "winPanel1";
            this.winPanel1.Size = new System.Drawing.Size(480, 280);
            this.winPanel1.TabIndex = 10;
            this.winPanel1.UIStyle = Xceed.UI.UIStyle.Office2003;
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
            // ucStep_ConfigDMZ
            // 
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.picCaption);
            this.Controls.Add(this.winPanel1);
            this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "ucStep_ConfigDMZ";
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

        /// <summary>
        /// An empty insertion cell cancels quietly, so no blank row is added. A valid entry is
        /// rewritten in the canonical form from IPAddress.ToString; for example "0:0:0:0:0:0:0:1"
        /// becomes "::1".
        /// </summary>
        private void insertionRow1_EndingEdit(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (this.insertionRow1.Cells["IP"].Value == null || this.insertionRow1.Cells["IP"].Value.ToString().Length == 0)
            {
                e.Cancel = true;
            }
            else
            {
                IPAddress Ip = null;
                if (IPAddress.TryParse((String)this.insertionRow1.Cells["IP"].Value, out Ip) == false)
                {
                    MessageBox.Show(this.FindForm(), ResourceUtils.GetString("PP4_ANTISPAM_TASKPAD_EXCLUSIONS_DMZ_VALIDATION_IPINVALID", new object[] { (String)this.insertionRow1.Cells["IP"].Value }), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"),
                                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                    e.Cancel = true;
                }
                else
                {
                    this.insertionRow1.Cells["IP"].Value = Ip.ToString();
                }
            }
        }

        private void insertionRow1_RowInserted(object sender, Xceed.Grid.RowInsertedEventArgs e)
        {
            // Parse cannot fail here because EndingEdit only lets parsable text through. The mask
            // is of type Range with no second address.
            IIpAddressMask ipMask = new IpAddressMask(IpAddressMaskTypeEnum.Range, IPAddress.Parse((String)e.DataRow.Cells["IP"].Value), null);

            e.DataRow.Tag = ipMask;
        }

        private void gridItems_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Delete is ignored while the insertion row is being edited, so the key acts on
                // the typed text instead of removing rows.
                if (this.insertionRow1.IsBeingEdited)
                    return;

                if (e.KeyData == Keys.Delete)
                {
                    // Each Remove shrinks SelectedRows, so taking index 0 each time empties the
                    // selection.
                    while (this.gridItems.SelectedRows.Count > 0)
                        this.gridItems.SelectedRows[0].Remove();
                }
            }
            catch (Exception ex) { frmException objfrmException = new frmException(ex); objfrmException.ShowDialog(); }
        }

        private void gridItems_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            // Only when the UI language starts with "ja": a key other than Return, the arrows,
            // paging, Home or End puts the current cell into edit mode before the key is handled,
            // provided the cell is editable and not already being edited.
            if (this.gridItems.CurrentCell != null &&
                ResourceUtils.Language.StartsWith("ja") &&
                (e.KeyCode != Keys.Return && e.KeyCode != Keys.Left &&
                e.KeyCode != Keys.Right && e.KeyCode != Keys.Up &&
                e.KeyCode != Keys.Down && e.KeyCode != Keys.PageDown &&
                e.KeyCode != Keys.PageUp && e.KeyCode != Keys.Home &&
                e.KeyCode != Keys.End &&
                this.gridItems.CurrentCell.ReadOnly == false &&
                this.gridItems.CurrentCell.IsBeingEdited == false))
            {
                this.gridItems.CurrentCell.EnterEdit();
            }
        }

        private void celldataRowTemplate1column1_LeavingEdit(object sender, Xceed.Grid.LeavingEditEventArgs e)
        {
            // Only a changed value is checked; leaving with the same text keeps the Tag as it is.
            // An invalid value cancels the change after an error message.
            if ((sender as Xceed.Grid.DataCell).Value.ToString() != e.NewValue.ToString())
            {
                IPAddress Ip = null;
                if (IPAddress.TryParse((String)e.NewValue, out Ip) == false)
                {
                    MessageBox.Show(this.FindForm(), ResourceUtils.GetString("PP4_ANTISPAM_TASKPAD_EXCLUSIONS_DMZ_VALIDATION_IPINVALID", new object[] { e.NewValue.ToString() }), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), 
                                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                    e.Cancel = true;
                }
                else
                {
                    e.NewValue = Ip.ToString();

                    // The mask in the Tag is changed in place, and it is the same object
                    // SavePropertyData later reads. Only IpAddress1 changes, and the mask's other
                    // fields keep their values.
                    IIpAddressMask ipMask = (IIpAddressMask)(sender as Xceed.Grid.DataCell).ParentRow.Tag;

                    ipMask.IpAddress1 = Ip;

                    (sender as Xceed.Grid.DataCell).ParentRow.Tag = ipMask;
                }
            }
        }
    }
}

// ---------------------------------------------------------------------------------------
// Ende Datei
// ---------------------------------------------------------------------------------------
