/*
 * Provides the settings page where an administrator lists internal IP addresses, or start/end
 * address pairs, in a grid and stores them in the global setting PPE_AS_INTERNALIP_EXCLUDE.
 * LoadPropertyData turns the stored IpAddressList into grid rows and keeps each IIpAddressMask in
 * its row's Tag. The insertion-row and cell edit handlers validate typed text and keep that Tag in
 * step with the cells. SavePropertyData then builds a fresh list from the Tags alone. Two radio
 * buttons decide whether the grid is enabled and whether any addresses are saved at all.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace QuariTo.AlbeNix.Email.Admin.Component {
  /// <summary>
  /// A single-step wizard page built on ucBaseWizard, overriding Init, ValidateData,
  /// LoadPropertyData and SavePropertyData.
  /// </summary>
  public class ucStep_ConfigExcludeIP : Email.Admin.Common.ucBaseWizard {
    /// <summary>
    /// Hidden at run time; it exists only so Init can hand out its image as the wizard and
    /// properties image.
    /// </summary>
    private System.Windows.Forms.PictureBox picCaption;
    /// <summary>
    /// Disposed in Dispose when not null.
    /// </summary>
    private System.ComponentModel.Container components = null;
    /// <summary>
    /// Two string columns, IP_START and IP_END; each data row's Tag holds the IIpAddressMask that
    /// is actually saved.
    /// </summary>
    private Xceed.Grid.GridControl gridItems;
    private Xceed.Grid.ColumnManagerRow columnManagerRow1;
    private Xceed.Grid.DataRow dataRowTemplate1;
    private Xceed.Grid.Column colIPStart;
    private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column1;
    private Xceed.Grid.DataCell celldataRowTemplate1column1;
    private Xceed.Grid.Column colIPEnd;
    private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column11;
    private Xceed.Grid.DataCell celldataRowTemplate1column11;
    /// <summary>
    /// Header row for typing a new entry: insertionRow1_EndingEdit checks it, and
    /// insertionRow1_RowInserted attaches the mask to the new row.
    /// </summary>
    private Xceed.Grid.InsertionRow insertionRow1;
    private Xceed.Grid.InsertionCell cellinsertionRow1IP_START;
    private Xceed.Grid.InsertionCell cellinsertionRow1IP_END;
    private System.Windows.Forms.RadioButton radioNoInternal;
    private Panel panel1;
    private Xceed.Editors.WinPanel winPanel1;
    private Xceed.Grid.Editors.TextEditor textEditor1;
    private Xceed.Grid.Editors.TextEditor textEditor2;
    private RadioButton radioFollowingInternal;

    /// <summary>
    /// Exceptions are caught and shown in frmException instead of being rethrown, so construction
    /// finishes even if a resource lookup fails.
    /// </summary>
    public ucStep_ConfigExcludeIP() {
      try {
        //
        // Required voor Windows Form Designer-ondersteuning
        //
        InitializeComponent();

        Email.Resources.FontUtils.UpdateFont(this);
        // Restores a saved control size; Dispose writes it back with SaveControlSize.
        Email.Admin.Common.LayoutUtils.LoadControlSize(System.Reflection.Assembly.GetExecutingAssembly(), this);

        this.radioNoInternal.Text = Email.Resources.ResourceUtils.GetString("PP4_ANTISPAM_TASKPAD_EXCLUSIONS_INTIP_RADIODONTCHECKINTERNALIP");
        this.radioFollowingInternal.Text = Email.Resources.ResourceUtils.GetString("PP4_ANTISPAM_TASKPAD_EXCLUSIONS_INTIP_RADIOCHECKFOLLOWINGINTERNALIPS");
        this.colIPStart.Title = Email.Resources.ResourceUtils.GetString("PP4_ANTISPAM_TASKPAD_EXCLUSIONS_INTIP_COLIPSTART");
        this.colIPEnd.Title = Email.Resources.ResourceUtils.GetString("PP4_ANTISPAM_TASKPAD_EXCLUSIONS_INTIP_COLIPEND");

      } catch (Exception ex) {
        Email.Admin.Common.frmException frmException = new Admin.Common.frmException(ex);
        frmException.ShowDialog();
      }

    }
    protected override void Dispose(bool disposing) {
      try {
        if (disposing) {
          // The size is saved only on an explicit dispose, not during finalization.
          Email.Admin.Common.LayoutUtils.SaveControlSize(System.Reflection.Assembly.GetExecutingAssembly(), this);

          if (components != null) {
            components.Dispose();
          }
        }
        base.Dispose(disposing);

      } catch (Exception ex) {
        Email.Admin.Common.frmException frmException = new Admin.Common.frmException(ex);
        frmException.ShowDialog();
      }

    }
    /// <summary>
    /// Retrieve the wizard page tab information, text, images and what pages are valid to go to next and back
    /// </summary>
    /// <param name="Title"></param>
    /// <param name="TitleDesc"></param>
    /// <param name="InformationText"></param>
    /// <param name="WizardImage"></param>
    /// <param name="PropertiesImage"></param>
    /// <param name="StepIndex"></param>
    /// <param name="StepCount"></param>
    /// <param name="EnableBack"></param>
    /// <param name="EnableNext"></param>
    public override void Init(out string Title, out string TitleDesc, out string InformationText, out System.Drawing.Image WizardImage, out System.Drawing.Image PropertiesImage, out int StepIndex, out int StepCount, out bool EnableBack, out bool EnableNext) {

      // The page is both the first and the only step.
      StepIndex = 1; StepCount = 1;

      Title = Email.Resources.ResourceUtils.GetString("PP4_ANTISPAM_TASKPAD_EXCLUSIONS_INTIP_TITLE");
      TitleDesc = Email.Resources.ResourceUtils.GetString("PP4_ANTISPAM_TASKPAD_EXCLUSIONS_INTIP_TITLEDESC");
      InformationText = "";
      // Both images come from the hidden picCaption.
      WizardImage = picCaption.Image;
      PropertiesImage = picCaption.Image;
      EnableBack = true; EnableNext = true;

    }

    /// <summary>
    /// Called to validate the current page, valid is used to determine if the wizard can move forward
    /// </summary>
    /// <param name="ShowMessages"></param>
    /// <returns></returns>
    public override bool ValidateData(bool ShowMessages) {
      //end any editing
      if (insertionRow1.IsBeingEdited) { insertionRow1.EndEdit(); }
      // Pending edits are committed first, which also runs the LeavingEdit handlers, so the checks
      // below read the latest committed cell text.
      foreach (Xceed.Grid.DataRow row in gridItems.DataRows) {
        if (row.IsBeingEdited) { row.EndEdit(); }
      }

      System.Net.IPAddress startAddress;
      System.Net.IPAddress endAddress;
      foreach (Xceed.Grid.DataRow row in gridItems.DataRows) {
        // Empty cells pass; only non-empty trimmed text that fails to parse is rejected. The start
        // cell is checked before the end cell, and the first bad value stops validation.
        if (row.Cells["IP_START"].Value.ToString().Trim().Length > 0 && !System.Net.IPAddress.TryParse(row.Cells["IP_START"].Value.ToString().Trim(), out startAddress)) {
          //Invalid address
          if (ShowMessages) {
            MessageBox.Show(this.FindForm(), Email.Resources.ResourceUtils.GetString("PP4_ANTISPAM_TASKPAD_EXCLUSIONS_INTIP_VALIDATION_IPINVALID", row.Cells["IP_START"].Value.ToString().Trim()), Email.Resources.ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
          }
          return false;
        }
        if (row.Cells["IP_END"].Value.ToString().Trim().Length > 0 && !System.Net.IPAddress.TryParse(row.Cells["IP_END"].Value.ToString().Trim(), out endAddress)) {
          //Invalid address
          if (ShowMessages) {
            MessageBox.Show(this.FindForm(), Email.Resources.ResourceUtils.GetString("PP4_ANTISPAM_TASKPAD_EXCLUSIONS_INTIP_VALIDATION_IPINVALID", row.Cells["IP_END"].Value.ToString().Trim()), Email.Resources.ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
          }
          return false;
        }

      }

      // Every row either parsed or was blank.
      return true;

    }

    /// <summary>
    /// Gets the data for this page. This is where the panel gets its data config to work with. It happens on the init of the page.
    /// </summary>
    /// <param name="Item"></param>
    /// <returns></returns>
    public override bool LoadPropertyData(object Item) {

      // Rows are appended to the grid. Afterwards the radio choice follows whether any rows exist,
      // and checking a radio button raises CheckedChanged, which enables or disables the grid.
      using (Email.Data.Common.TableSettings settings = new Email.Data.Common.TableSettings(this.Installation, this.Installation.AlbeNixComputer.Pipes.Configuration)) {

        Email.Data.Common.ISetting setting = settings.GetSettingByName("PPE_AS_INTERNALIP_EXCLUDE");
        if (setting != null) {
          // The loaded mask object itself is kept in the row's Tag; the cell text is only its
          // ToString form.
          foreach (QuariTo.Common.IIpAddressMask ipMask in (QuariTo.Common.IpAddressList)setting.Data) {
            Xceed.Grid.DataRow row = gridItems.DataRows.AddNew();
            row.Cells["IP_START"].Value = ipMask.IpAddress1.ToString();
            // A single-address entry shows an empty end cell.
            row.Cells["IP_END"].Value = (ipMask.Type == QuariTo.Common.IpAddressMaskTypeEnum.IpAddress ? "" : ipMask.IpAddress2.ToString());
            row.Tag = ipMask;
            // Commits the row that AddNew opened for editing.
            row.EndEdit();
          }
        }

        //Select the default radio button
        if (gridItems.DataRows.Count > 0) { radioFollowingInternal.Checked = true; } else { radioNoInternal.Checked = true; }
      }

      return true;

    }

    /// <summary>
    /// Saves the internal IP addresses listed on this page to the global setting.
    /// </summary>
    /// <returns></returns>
    public override bool SavePropertyData() {

      // The settings table is opened for this call only and disposed by the using block.
      using (Email.Data.Common.TableSettings settings = new Email.Data.Common.TableSettings(this.Installation, this.Installation.AlbeNixComputer.Pipes.Configuration)) {

        QuariTo.Common.IpAddressList ipMasks = new QuariTo.Common.IpAddressList(true);
        // With radioNoInternal checked, the list stays empty and an empty setting is written.
        if (radioFollowingInternal.Checked) {
          foreach (Xceed.Grid.DataRow row in gridItems.DataRows) {
            // Only rows that are still visible are included.
            if (row.Visible) {
              // The Tag objects are stored, not the cell text, so any change that did not reach
              // the Tag is not saved.
              ipMasks.Add((QuariTo.Common.IIpAddressMask)row.Tag);
            }
          }
        }

        //Always save the setting, even when it's empty, so that the antispam engine knows not to include any internal IP addresses.
        settings.UpdateSetting(this.Installation.User, Data.Common.SettingTypeEnum.Global, "PPE_AS_INTERNALIP_EXCLUDE", Email.Data.Common.SettingVersionEnum.Revision1, ipMasks);

      }

      return true;
    }

    #region Component Designer generated code
    /// <summary>
    /// Vereiste methode voor de Designerondersteuning
    /// Wijzig de inhoud van deze methode niet met de code-editor.
    /// </summary>
    private void InitializeComponent() {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucStep_ConfigExcludeIP));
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
      this.radioNoInternal = new System.Windows.Forms.RadioButton();
      this.radioFollowingInternal = new System.Windows.Forms.RadioButton();
      this.panel1 = new System.Windows.Forms.Panel();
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
      this.picCaption.Location = new System.Drawing.Point(372, 12);
      this.picCaption.Name = "picCaption";
      this.picCaption.Size = new System.Drawing.Size(24, 20);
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
      this.gridItems.SingleClickEdit = true;
      this.gridItems.Size = new System.Drawing.Size(462, 238);
      this.gridItems.TabIndex = 9;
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
      this.insertionRow1.Cells.Add(this.cellinsertionRow1IP_START);
      this.insertionRow1.Cells.Add(this.cellinsertionRow1IP_END);
      this.insertionRow1.Height = 17;
      this.insertionRow1.EndingEdit += new System.ComponentModel.CancelEventHandler(this.insertionRow1_EndingEdit);
      this.insertionRow1.RowInserted += new Xceed.Grid.RowInsertedEventHandler(this.insertionRow1_RowInserted);
      this.cellinsertionRow1IP_START.Initialize("IP_START");
      this.cellinsertionRow1IP_END.Initialize("IP_END");
      // 
      // radioNoInternal
      // 
      this.radioNoInternal.Dock = System.Windows.Forms.DockStyle.Top;
      this.radioNoInternal.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      this.radioNoInternal.Location = new System.Drawing.Point(0, 0);
      this.radioNoInternal.Name = "radioNoInternal";
      this.radioNoInternal.Size = new System.Drawing.Size(480, 20);
      this.radioNoInternal.TabIndex = 10;
      this.radioNoInternal.Text = "Do not anti-spam check any internal IP addresses";
      this.radioNoInternal.CheckedChanged += new System.EventHandler(this.radioNoInternal_CheckedChanged);
      // 
      // radioFollowingInternal
      // 
      this.radioFollowingInternal.Dock = System.Windows.Forms.DockStyle.Top;
      this.radioFollowingInternal.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      this.radioFollowingInternal.Location = new System.Drawing.Point(0, 20);
      this.radioFollowingInternal.Name = "radioFollowingInternal";
      this.radioFollowingInternal.Size = new System.Drawing.Size(480, 20);
      this.radioFollowingInternal.TabIndex = 11;
      this.radioFollowingInternal.Text = "Anti-spam check the following internal IP addresses:";
      this.radioFollowingInternal.CheckedChanged += new System.EventHandler(this.radioNoInternal_CheckedChanged);
      // 
      // panel1
      // 
      this.panel1.Dock = System.Windows.Forms.DockStyle.Left;
      this.panel1.Location = new System.Drawing.Point(0, 40);
      this.panel1.Name = "panel1";
      this.panel1.Size = new System.Drawing.Size(16, 240);
      this.panel1.TabIndex = 12;
      // 
      // winPanel1
      // 
      this.winPanel1.BorderStyle = Xceed.Editors.EnhancedBorderStyle.FixedSingle;
      this.winPanel1.Controls.Add(this.gridItems);
      this.winPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
      this.winPanel1.Location = new System.Drawing.Point(16, 40);
      this.winPanel1.Name = "winPanel1";
      this.winPanel1.Size = new System.Drawing.Size(464, 240);
      this.winPanel1.TabIndex = 13;
      this.winPanel1.UIStyle = Xceed.UI.UIStyle.Office2007Blue;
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
      // textEditor2.TemplateControl
      // 
      this.textEditor2.TemplateControl.BorderStyle = Xceed.Editors.EnhancedBorderStyle.None;
      this.textEditor2.TemplateControl.Controls.Add(this.textEditor2.TemplateControl.TextBoxArea);
      this.textEditor2.TemplateControl.DropDownButton = null;
      this.textEditor2.TemplateControl.Location = new System.Drawing.Point(0, 0);
      this.textEditor2.TemplateControl.Name = "";
      this.textEditor2.TemplateControl.TabIndex = 0;
      this.textEditor2.TemplateControl.TextPadding = new Xceed.Editors.Margins(2, 2, 0, 0);
      // 
      // ucStep_ConfigExcludeIP
      // 
      this.BackColor = System.Drawing.SystemColors.Window;
      this.Controls.Add(this.picCaption);
      this.Controls.Add(this.winPanel1);
      this.Controls.Add(this.panel1);
      this.Controls.Add(this.radioFollowingInternal);
      this.Controls.Add(this.radioNoInternal);
      this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.Name = "ucStep_ConfigExcludeIP";
      this.Size = new System.Drawing.Size(480, 280);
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

    /// <summary>
    /// Shared CheckedChanged handler for both radio buttons; the grid is editable only while
    /// radioFollowingInternal is checked.
    /// </summary>
    private void radioNoInternal_CheckedChanged(object sender, EventArgs e) {
      gridItems.Enabled = radioFollowingInternal.Checked;
      // A disabled grid takes the Control colour, so it looks greyed out.
      gridItems.BackColor = (gridItems.Enabled ? SystemColors.Window : SystemColors.Control);
      gridItems.GridLineColor = (gridItems.Enabled ? SystemColors.Window : SystemColors.Control);
    }

    /// <summary>
    /// Setting e.Cancel keeps the text in the insertion row, so no row is added until both cells
    /// are acceptable.
    /// </summary>
    private void insertionRow1_EndingEdit(object sender, System.ComponentModel.CancelEventArgs e) {

      //Validate the IP addresses.
      if (insertionRow1.Cells["IP_START"].Value == null || insertionRow1.Cells["IP_START"].Value.ToString().Length == 0) {
        // A missing start address cancels without a message.
        e.Cancel = true; return;
      }

      System.Net.IPAddress startAddress;
      System.Net.IPAddress endAddress;
      if (!System.Net.IPAddress.TryParse((string)insertionRow1.Cells["IP_START"].Value, out startAddress)) {
        //Invalid address
        MessageBox.Show(this.FindForm(), Email.Resources.ResourceUtils.GetString("PP4_ANTISPAM_TASKPAD_EXCLUSIONS_INTIP_VALIDATION_IPINVALID", (string)insertionRow1.Cells["IP_START"].Value), Email.Resources.ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
        e.Cancel = true; return;
      }
      // Replaces the typed text with IPAddress.ToString form, for example "FE80::1" becomes
      // "fe80::1", so the Parse call in insertionRow1_RowInserted sees text that already parsed
      // once.
      insertionRow1.Cells["IP_START"].Value = startAddress.ToString();

      // A null or whitespace end cell is set to "", so the checks below and
      // insertionRow1_RowInserted treat the row as a single address.
      if (insertionRow1.Cells["IP_END"].Value == null || insertionRow1.Cells["IP_END"].Value.ToString().Trim().Length == 0) { insertionRow1.Cells["IP_END"].Value = ""; }
      if (insertionRow1.Cells["IP_END"].Value.ToString().Length > 0) {
        if (!System.Net.IPAddress.TryParse((string)insertionRow1.Cells["IP_END"].Value, out endAddress)) {
          //Invalid address
          MessageBox.Show(this.FindForm(), Email.Resources.ResourceUtils.GetString("PP4_ANTISPAM_TASKPAD_EXCLUSIONS_INTIP_VALIDATION_IPINVALID", (string)insertionRow1.Cells["IP_END"].Value), Email.Resources.ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
          // An end address that does not parse cancels the edit, so the row is not inserted
          // until the end address is corrected.
          e.Cancel = true; return;
        }
        // The end address is normalized the same way as the start.
        insertionRow1.Cells["IP_END"].Value = endAddress.ToString();
      }

    }

    /// <summary>
    /// A non-empty end cell gives type IpAddressMask with both addresses; an empty end cell gives
    /// type IpAddress with a null second address. This relies on insertionRow1_EndingEdit having
    /// already validated and normalized both cells.
    /// </summary>
    private void insertionRow1_RowInserted(object sender, Xceed.Grid.RowInsertedEventArgs e) {
      //Create a IP structure
      QuariTo.Common.IIpAddressMask ipMask = new QuariTo.Common.IpAddressMask((e.DataRow.Cells["IP_END"].Value.ToString().Length > 0 ? QuariTo.Common.IpAddressMaskTypeEnum.IpAddressMask : QuariTo.Common.IpAddressMaskTypeEnum.IpAddress), System.Net.IPAddress.Parse((string)e.DataRow.Cells["IP_START"].Value), (e.DataRow.Cells["IP_END"].Value.ToString().Length > 0 ? System.Net.IPAddress.Parse((string)e.DataRow.Cells["IP_END"].Value) : null));
      // This Tag is what SavePropertyData collects.
      e.DataRow.Tag = ipMask;

    }

    /// <summary>
    /// Delete is ignored while the insertion row is being edited, so the key then acts on the text
    /// being typed.
    /// </summary>
    private void gridItems_KeyDown(object sender, KeyEventArgs e) {
      try {
        if (insertionRow1.IsBeingEdited) { return; }

        if (e.KeyData == Keys.Delete) {
          // Index 0 is removed repeatedly because each Remove takes that row out of SelectedRows.
          while (gridItems.SelectedRows.Count > 0) { gridItems.SelectedRows[0].Remove(); }
        }

      } catch (Exception ex) {
        Email.Admin.Common.frmException frmException = new Admin.Common.frmException(ex);
        frmException.ShowDialog();
      }

    }
    private void gridItems_PreviewKeyDown(object sender, System.Windows.Forms.PreviewKeyDownEventArgs e) {
      // When the UI language starts with "ja", any key other than Enter, the arrows,
      // PageUp/PageDown, Home or End first puts the current editable cell into edit mode.
      if (gridItems.CurrentCell != null && Email.Resources.ResourceUtils.Language.StartsWith("ja") && e.KeyCode != Keys.Enter && e.KeyCode != Keys.Left && e.KeyCode != Keys.Right && e.KeyCode != Keys.Up && e.KeyCode != Keys.Down && e.KeyCode != Keys.PageDown && e.KeyCode != Keys.PageUp && e.KeyCode != Keys.Home && e.KeyCode != Keys.End) {
        if (!gridItems.CurrentCell.ReadOnly && !gridItems.CurrentCell.IsBeingEdited) { gridItems.CurrentCell.EnterEdit(); }
      }
    }
    private void celldataRowTemplateIpStart_LeavingEdit(object sender, Xceed.Grid.LeavingEditEventArgs e) {
      // Runs only when the text actually changed. An unparsable value sets e.Cancel, which keeps
      // the cell in edit mode.
      if ((sender as Xceed.Grid.DataCell).Value.ToString() != e.NewValue.ToString()) {

        System.Net.IPAddress address;
        if (!System.Net.IPAddress.TryParse((string)e.NewValue, out address)) {
          //Invalid address
          MessageBox.Show(this.FindForm(), Email.Resources.ResourceUtils.GetString("PP4_ANTISPAM_TASKPAD_EXCLUSIONS_INTIP_VALIDATION_IPINVALID", e.NewValue.ToString()), Email.Resources.ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
          e.Cancel = true; return;
        }
        // Stores the normalized form of the address as the cell's new value.
        e.NewValue = address.ToString();

        if (address == null) {
          (sender as Xceed.Grid.DataCell).ParentRow.Remove();
        } else {
          //Update IP structure
          QuariTo.Common.IIpAddressMask ipMask = (QuariTo.Common.IIpAddressMask)(sender as Xceed.Grid.DataCell).ParentRow.Tag;
          // Changes the row's mask in place, so SavePropertyData picks up the new start address.
          ipMask.IpAddress1 = address;
          (sender as Xceed.Grid.DataCell).ParentRow.Tag = ipMask;
        }

      }

    }
    private void celldataRowTemplateIpEnd_LeavingEdit(object sender, Xceed.Grid.LeavingEditEventArgs e) {
      // Same change check as the start cell, but an empty value is allowed here and turns a
      // start/end pair into a single address.
      if ((sender as Xceed.Grid.DataCell).Value.ToString() != e.NewValue.ToString()) {

        System.Net.IPAddress address = null;
        if (e.NewValue.ToString().Length > 0) {
          if (!System.Net.IPAddress.TryParse((string)e.NewValue, out address)) {
            //Invalid address
            MessageBox.Show(this.FindForm(), Email.Resources.ResourceUtils.GetString("PP4_ANTISPAM_TASKPAD_EXCLUSIONS_INTIP_VALIDATION_IPINVALID", e.NewValue.ToString()), Email.Resources.ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            e.Cancel = true; return;
          }
          e.NewValue = address.ToString();
        }

        //Update IP structure
        QuariTo.Common.IIpAddressMask ipMask = (QuariTo.Common.IIpAddressMask)(sender as Xceed.Grid.DataCell).ParentRow.Tag;
        // For example, "fe80::1" gives type IpAddressMask with IpAddress2 set, and clearing the
        // cell gives type IpAddress with IpAddress2 null.
        ipMask.Type = (address != null ? QuariTo.Common.IpAddressMaskTypeEnum.IpAddressMask : QuariTo.Common.IpAddressMaskTypeEnum.IpAddress);
        ipMask.IpAddress2 = address;
        (sender as Xceed.Grid.DataCell).ParentRow.Tag = ipMask;

      }

    }

  }

}
