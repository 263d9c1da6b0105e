/*
 * Provides a wizard step where the user edits a list of IP addresses or IP ranges that is stored
 * in the "PPE_EXCLUDE_PROCESS" setting. LoadPropertyData fills the grid with one row per stored
 * mask and keeps that mask object in the row's Tag. The insertion-row and cell edit handlers check
 * the typed text, rewrite it in canonical form and keep each row's Tag mask in step with its two
 * cells. Pressing Delete only hides rows. SavePropertyData then writes back the masks of the rows
 * that are still visible, and ValidateData re-checks the text of every row first.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Net;
using QuariTo.Common;

using QuariTo.Data.Common;
using QuariTo.AlbeNix.Email.Data.Common;

using QuariTo.ActiveDirectory;
using QuariTo.Logging;

using QuariTo.AlbeNix.Email.Resources;
using QuariTo.AlbeNix.Email.Common;

using Xceed.Grid;
using Xceed.Editors;

namespace QuariTo.AlbeNix.Email.Admin.Common
{
	/// <summary>
	/// One wizard page whose grid is the only editable content.
	/// </summary>
	public class ucStepSysExclude : QuariTo.AlbeNix.Email.Admin.Common.ucBaseWizard
	{
		/// <summary>
		/// Hidden picture box whose image is only used as the wizard and properties image returned
		/// by Init.
		/// </summary>
		private System.Windows.Forms.PictureBox picCaption;
		/// <summary>
		/// Two string columns, IP_START and IP_END. Each data row's Tag holds the IIpAddressMask
		/// that SavePropertyData writes, so the cells and the Tag must be kept in agreement.
		/// </summary>
		private Xceed.Grid.GridControl gridItems;
		private Xceed.Grid.Column colIPStart;
		private Xceed.Grid.Column colIPEnd;
		/// <summary>
		/// The template cells carry the LeavingEdit handlers, so every data row created from the
		/// template checks edits to existing rows.
		/// </summary>
		private Xceed.Grid.DataRow dataRowTemplate1;
		private Xceed.Grid.DataCell celldataRowTemplate1column1;
		private Xceed.Grid.DataCell celldataRowTemplate1column11;
		private Xceed.Grid.ColumnManagerRow columnManagerRow1;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column1;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column11;
		/// <summary>
		/// Header row used to add new entries; EndingEdit validates it and RowInserted attaches the
		/// mask.
		/// </summary>
		private Xceed.Grid.InsertionRow insertionRow1;
		private Xceed.Grid.InsertionCell cellinsertionRow1IP_START;
		private Xceed.Grid.InsertionCell cellinsertionRow1IP_END;
		private Xceed.Editors.WinPanel winPanel1;
		private Xceed.Grid.Editors.TextEditor textEditor1;
		private Xceed.Grid.Editors.TextEditor textEditor2;

		private System.ComponentModel.Container components = null;

		public ucStepSysExclude()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// These calls come after InitializeComponent because they act on the child controls it
			// creates.
			QuariTo.AlbeNix.Email.Resources.FontUtils.UpdateFont(this);
			// Restores a saved control size; Dispose stores it again with SaveControlSize.
			LayoutUtils.LoadControlSize(System.Reflection.Assembly.GetExecutingAssembly(), this);

			this.colIPStart.Title = ResourceUtils.GetString("FRMCONFIG_EXCLUDEPROCESS_COLIPSTART");
			this.colIPEnd.Title = ResourceUtils.GetString("FRMCONFIG_EXCLUDEPROCESS_COLIPMASK");
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				// Stores the size before the components are disposed, matching the load done in
				// the constructor.
				LayoutUtils.SaveControlSize(System.Reflection.Assembly.GetExecutingAssembly(), this);

				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region IWizard Members

		/// <summary>
		/// Describes the page to the wizard host: step 1 of 1 with both Back and Next enabled, and
		/// the same resource string used for the title and the description.
		/// </summary>
		public override void Init(out string Title, out string TitleDesc, out string InformationText, 
								  out Image WizardImage, out Image PropertiesImage, 
								  out int StepIndex, out int StepCount, 
								  out bool EnableBack, out bool EnableNext)
		{
            Title = ResourceUtils.GetString("FRMCONFIG_TABEXCLUDEPROCESS");
            TitleDesc = ResourceUtils.GetString("FRMCONFIG_TABEXCLUDEPROCESS");
            InformationText = "";
			WizardImage = this.picCaption.Image;
			PropertiesImage = this.picCaption.Image;
			StepIndex = 1;
			StepCount = 1;
			EnableBack = true;
			EnableNext = true;
		}
		public override bool ValidateData(bool ShowMessages)
		{
            // Pending edits are committed first so that text still in an editor is included in the
            // checks below and fires the usual edit handlers.
            if (insertionRow1.IsBeingEdited)
            {
                insertionRow1.EndEdit();
            }

            foreach (DataRow oDataRow in gridItems.DataRows)
            {
                if (oDataRow.IsBeingEdited)
                {
                    oDataRow.EndEdit();
                }
            }

            // Each row is checked, hidden or not, because the loop does not test Visible. A blank
            // cell is allowed, and the first unparsable address stops the check with false, after
            // a message box only when ShowMessages is set.
            foreach (DataRow oDataRow in gridItems.DataRows)
            {
                System.Net.IPAddress oIpAddress;

                if (oDataRow.Cells["IP_START"].Value.ToString().Trim().Length > 0 &&
                    !System.Net.IPAddress.TryParse(oDataRow.Cells["IP_START"].Value.ToString().Trim(), out oIpAddress))
                {
                    if (ShowMessages)
                    {
                        MessageBox.Show(this.FindForm(), ResourceUtils.GetString("PP4_ANTISPAM_WIZARD_IPRNG_STEP1_VALIDATION_IPINVALID",
                                                                                 oDataRow.Cells["IP_START"].Value.ToString().Trim()),
                                        ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"),
                                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }

                    return false;
                }

                if (oDataRow.Cells["IP_END"].Value.ToString().Trim().Length > 0 &&
                    !System.Net.IPAddress.TryParse(oDataRow.Cells["IP_END"].Value.ToString().Trim(), out oIpAddress))
                {
                    if (ShowMessages)
                    {
                        MessageBox.Show(this.FindForm(), ResourceUtils.GetString("PP4_ANTISPAM_WIZARD_IPRNG_STEP1_VALIDATION_IPINVALID",
                                                                                 oDataRow.Cells["IP_END"].Value.ToString().Trim()),
                                        ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"),
                                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }

                    return false;
                }
			}
			return true;
		}
		public override bool LoadPropertyData(object Item)
		{
            // Reads the current list; the using block disposes the settings object once the rows
            // are built.
            using (TableSettings oTableSettings = new TableSettings(Installation, 
                                                                    Installation.AlbeNixComputer.Pipes.Configuration))
            {
                ISetting oSetting = oTableSettings.GetSettingByName("PPE_EXCLUDE_PROCESS");
                
                // When the setting is absent the grid stays empty and the load still reports
                // success.
                if (oSetting != null)
                {
                    IpAddressList oIpAddressList = (IpAddressList)oSetting.Data;

                    foreach (IIpAddressMask oIpAddressMask in oIpAddressList)
                    {
                        DataRow oRow = this.gridItems.DataRows.AddNew();

                        oRow.Cells["IP_START"].Value = oIpAddressMask.IpAddress1.ToString();
                        // A Single mask shows an empty end cell; this is the same empty-string
                        // convention the edit handlers use to mean "no range".
                        oRow.Cells["IP_END"].Value = oIpAddressMask.Type == IpAddressMaskTypeEnum.Single ? "" : oIpAddressMask.IpAddress2.ToString();
                        // The mask object itself is kept on the row, so later cell edits change
                        // this object in place.
                        oRow.Tag = oIpAddressMask;

                        // Commits the new row so it appears as a normal data row.
                        oRow.EndEdit();
                    }
                }
            }
            
			return true;
		}
		public override bool SavePropertyData()
		{
            using (TableSettings oTableSettings = new TableSettings(Installation, 
                                                                    Installation.AlbeNixComputer.Pipes.Configuration))
            {
                IpAddressList oIpAddressList = new IpAddressList(true);

                foreach (DataRow oRow in gridItems.DataRows)
                {
                    // Rows hidden by the Delete key are left out, and this is how deletions take
                    // effect. Each visible row's Tag must already hold a mask, set either at load
                    // or in insertionRow1_RowInserted.
                    if (oRow.Visible) oIpAddressList.Add((IIpAddressMask)oRow.Tag);
                }

                // Replaces the whole stored list with the one built from the grid.
                oTableSettings.UpdateSetting(Installation.User,
                                             SettingTypeEnum.System,
                                             "PPE_EXCLUDE_PROCESS",
                                             SettingVersionEnum.GlobalSetting,
                                             oIpAddressList);
            }
            
			return true;
		}

		#endregion

		#region Events

        private void insertionRow1_EndingEdit(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // A missing or blank start address cancels the insertion quietly, with no message.
            if (this.insertionRow1.Cells["IP_START"].Value == null ||
                this.insertionRow1.Cells["IP_START"].Value.ToString().Trim().Length == 0)
            {
                e.Cancel = true;
                return;
            }
            
            System.Net.IPAddress oIpAddressStart;

            // An unparsable start shows an error and keeps the row in edit. A valid start is
            // written back as IPAddress.ToString(), so the cell holds the parser's form, for
            // example "::0001" becomes "::1".
            if (!System.Net.IPAddress.TryParse((string)insertionRow1.Cells["IP_START"].Value, out oIpAddressStart))
            {
                MessageBox.Show(this.FindForm(), ResourceUtils.GetString("PP4_ANTISPAM_WIZARD_IPRNG_STEP1_VALIDATION_IPINVALID",
                                                                         (string)insertionRow1.Cells["IP_START"].Value),
                                ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"),
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
                e.Cancel = true;
                return;
            }
            else
                insertionRow1.Cells["IP_START"].Value = oIpAddressStart.ToString();

            // Converting a null or blank end to "" lets the (string) cast and the Length test
            // below, and RowInserted later, treat "no end address" as one case.
            if (this.insertionRow1.Cells["IP_END"].Value == null ||
                this.insertionRow1.Cells["IP_END"].Value.ToString().Trim().Length == 0)
            {
                this.insertionRow1.Cells["IP_END"].Value = "";
            }
            
            if (((string)this.insertionRow1.Cells["IP_END"].Value).Length > 0)
            {
                System.Net.IPAddress oIpAddressEnd;

                if (!System.Net.IPAddress.TryParse((string)insertionRow1.Cells["IP_END"].Value, out oIpAddressEnd))
                {
                    MessageBox.Show(this.FindForm(), ResourceUtils.GetString("PP4_ANTISPAM_WIZARD_IPRNG_STEP1_VALIDATION_IPINVALID",
                                                                             (string)insertionRow1.Cells["IP_END"].Value),
                                    ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"),
                                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                    // An end address that does not parse cancels the edit, so the row is not
                    // inserted until the end address is corrected.
                    e.Cancel = true;
                    return;
                }
                else
                    insertionRow1.Cells["IP_END"].Value = oIpAddressEnd.ToString();
            }
        }

        private void insertionRow1_RowInserted(object sender, Xceed.Grid.RowInsertedEventArgs e)
		{ 
            IpAddressMask oIpAddressMask = new IpAddressMask((((string)e.DataRow.Cells["IP_END"].Value).Length > 0) ?
                                                                     IpAddressMaskTypeEnum.Range : IpAddressMaskTypeEnum.Single,
                                                                 System.Net.IPAddress.Parse((string)e.DataRow.Cells["IP_START"].Value),
                                                                 (((string)e.DataRow.Cells["IP_END"].Value).Length > 0) ?
                                                                     System.Net.IPAddress.Parse((string)e.DataRow.Cells["IP_END"].Value) : null);

            e.DataRow.Tag = oIpAddressMask;
		}

        /// <summary>
        /// Acts only when the text has actually changed. Because an empty string does not parse,
        /// the start address of an existing row cannot be cleared; the edit is cancelled with an
        /// error instead.
        /// </summary>
        private void celldataRowTemplateIpStart_LeavingEdit(object sender, Xceed.Grid.LeavingEditEventArgs e)
        {
            if (((Xceed.Grid.DataCell)sender).Value.ToString() != e.NewValue.ToString())
            {
                System.Net.IPAddress oIpAddressStart;

                if (!System.Net.IPAddress.TryParse((string)e.NewValue, out oIpAddressStart))
                {
                    MessageBox.Show(this.FindForm(), ResourceUtils.GetString("PP4_ANTISPAM_WIZARD_IPRNG_STEP1_VALIDATION_IPINVALID", e.NewValue.ToString()),
                                    ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"),
                                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                    e.Cancel = true;
                    return;
                }
                else
                    e.NewValue = oIpAddressStart.ToString();

                if (oIpAddressStart == null)
                {
                    ((GridElement)((Xceed.Grid.DataCell)sender).ParentRow).Remove();
                    return;
                }

                // Changes the start of the row's existing mask in place rather than building a new
                // one, so its type and end address stay the same.
                IIpAddressMask oIpAddressList = (IIpAddressMask)((GridElement)((Xceed.Grid.DataCell)sender).ParentRow).Tag;
                oIpAddressList.IpAddress1 = oIpAddressStart;
                ((GridElement)((Xceed.Grid.DataCell)sender).ParentRow).Tag = oIpAddressList;
            }
        }

        /// <summary>
        /// An empty new value is allowed here and leaves oIpAddressEnd null.
        /// </summary>
        private void celldataRowTemplateIpEnd_LeavingEdit(object sender, Xceed.Grid.LeavingEditEventArgs e)
        {
            if (((Xceed.Grid.DataCell)sender).Value.ToString() != e.NewValue.ToString())
            {
                System.Net.IPAddress oIpAddressEnd = null;

                if (e.NewValue.ToString().Length > 0)
                {
                    if (!System.Net.IPAddress.TryParse((string)e.NewValue, out oIpAddressEnd))
                    {
                        MessageBox.Show(this.FindForm(), ResourceUtils.GetString("PP4_ANTISPAM_WIZARD_IPRNG_STEP1_VALIDATION_IPINVALID", e.NewValue.ToString()),
                                        ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"),
                                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                        e.Cancel = true;
                        return;
                    }
                    else
                        e.NewValue = oIpAddressEnd.ToString();
                }

                IIpAddressMask oIpAddressList = (IIpAddressMask)((GridElement)((Xceed.Grid.DataCell)sender).ParentRow).Tag;
                // The mask type follows the end cell: clearing it turns the entry into a Single
                // with a null second address, and a valid address makes it a Range.
                oIpAddressList.Type = oIpAddressEnd == null ? IpAddressMaskTypeEnum.Single : IpAddressMaskTypeEnum.Range;
                oIpAddressList.IpAddress2 = oIpAddressEnd;
                ((GridElement)((Xceed.Grid.DataCell)sender).ParentRow).Tag = oIpAddressList;
            }
        }

        /// <summary>
        /// Only for a Japanese user-interface language: any key other than Return, the arrows, Page
        /// Up/Down, Home or End puts an editable current cell into edit mode explicitly, before the
        /// grid handles the key.
        /// </summary>
        private void gridItems_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if (this.gridItems.CurrentCell != null &&
                ResourceUtils.Language.StartsWith("ja") &&
                e.KeyCode != Keys.Return && e.KeyCode != Keys.Left && 
                e.KeyCode != Keys.Right && e.KeyCode != Keys.Up &&
                e.KeyCode != Keys.Down && e.KeyCode != Keys.Next && 
                e.KeyCode != Keys.Prior && e.KeyCode != Keys.Home && 
                e.KeyCode != Keys.End && !(this.gridItems.CurrentCell).ReadOnly && 
                !this.gridItems.CurrentCell.IsBeingEdited)
            {
                this.gridItems.CurrentCell.EnterEdit();
            }
        }
        
        private void gridItems_KeyDown(object sender, KeyEventArgs e)
		{
			try
			{
				// While a new row is being typed, Delete is left to the insertion row's editor and
				// no rows are hidden.
				if (insertionRow1.IsBeingEdited) return;

				if (e.KeyData == Keys.Delete)
				{
                    foreach (DataRow oRow in gridItems.SelectedRows)
					{
						// Rows are hidden rather than removed; SavePropertyData drops them, but
						// ValidateData still checks their text.
						oRow.Visible = false;
					}
				}
			}
			catch(Exception ex)
			{
				// Any failure while handling the key is shown in the error dialog instead of being
				// passed to the caller.
				frmException oFrmException = new frmException(ex);
				oFrmException.ShowDialog();
			}
		}
		#endregion

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucStepSysExclude));
            this.picCaption = new System.Windows.Forms.PictureBox();
            this.gridItems = new Xceed.Grid.GridControl();
            this.colIPStart = new Xceed.Grid.Column();
            this.colIPEnd = new Xceed.Grid.Column();
            this.dataRowTemplate1 = new Xceed.Grid.DataRow();
            this.celldataRowTemplate1column1 = new Xceed.Grid.DataCell();
            this.celldataRowTemplate1column11 = new Xceed.Grid.DataCell();
            this.columnManagerRow1 = new Xceed.Grid.ColumnManagerRow();
            this.cellcolumnManagerRow1column1 = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow1column11 = new Xceed.Grid.ColumnManagerCell();
            this.insertionRow1 = new Xceed.Grid.InsertionRow();
            this.cellinsertionRow1IP_START = new Xceed.Grid.InsertionCell();
            this.cellinsertionRow1IP_END = new Xceed.Grid.InsertionCell();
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
            this.gridItems.Columns.Add(this.colIPStart);
            this.gridItems.Columns.Add(this.colIPEnd);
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
            this.gridItems.Size = new System.Drawing.Size(462, 294);
            this.gridItems.TabIndex = 18;
            this.gridItems.UIStyle = Xceed.UI.UIStyle.Office2003;
            this.gridItems.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.gridItems_PreviewKeyDown);
            this.gridItems.KeyDown += new System.Windows.Forms.KeyEventHandler(this.gridItems_KeyDown);
            // 
            // colIPStart
            // 
            this.colIPStart.VisibleIndex = 0;
            this.colIPStart.Width = 120;
            this.colIPStart.Initialize("IP_START", typeof(string));
            // 
            // colIPEnd
            // 
            this.colIPEnd.VisibleIndex = 1;
            this.colIPEnd.Width = 120;
            this.colIPEnd.Initialize("IP_END", typeof(string));
            // 
            // dataRowTemplate1
            // 
            this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column1);
            this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column11);
            this.dataRowTemplate1.Height = 17;
            this.celldataRowTemplate1column1.LeavingEdit += new Xceed.Grid.LeavingEditEventHandler(this.celldataRowTemplateIpStart_LeavingEdit);
            this.celldataRowTemplate1column1.Initialize("IP_START");
            this.celldataRowTemplate1column11.LeavingEdit += new Xceed.Grid.LeavingEditEventHandler(this.celldataRowTemplateIpEnd_LeavingEdit);
            this.celldataRowTemplate1column11.Initialize("IP_END");
            // 
            // columnManagerRow1
            // 
            this.columnManagerRow1.AllowColumnReorder = false;
            this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column1);
            this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column11);
            this.columnManagerRow1.Height = 16;
            this.cellcolumnManagerRow1column1.Initialize("IP_START");
            this.cellcolumnManagerRow1column11.Initialize("IP_END");
            // 
            // insertionRow1
            // 
            this.insertionRow1.BackColor = System.Drawing.Color.White;
            this.insertionRow1.Cells.Add(this.cellinsertionRow1IP_START);
            this.insertionRow1.Cells.Add(this.cellinsertionRow1IP_END);
            this.insertionRow1.Height = 17;
            this.insertionRow1.EndingEdit += new System.ComponentModel.CancelEventHandler(this.insertionRow1_EndingEdit);
            this.insertionRow1.RowInserted += new Xceed.Grid.RowInsertedEventHandler(this.insertionRow1_RowInserted);
            this.cellinsertionRow1IP_START.Initialize("IP_START");
            this.cellinsertionRow1IP_END.Initialize("IP_END");
            // 
            // winPanel1
            // 
            this.winPanel1.BorderStyle = Xceed.Editors.EnhancedBorderStyle.FixedSingle;
            this.winPanel1.Controls.Add(this.gridItems);
            this.winPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.winPanel1.Location = new System.Drawing.Point(0, 0);
            this.winPanel1.Name = "winPanel1";
            this.winPanel1.Size = new System.Drawing.Size(464, 296);
            this.winPanel1.TabIndex = 19;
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
            // ucStepSysExclude
            // 
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.winPanel1);
            this.Controls.Add(this.picCaption);
            this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "ucStepSysExclude";
            this.Size = new System.Drawing.Size(464, 296);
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
	}
}
