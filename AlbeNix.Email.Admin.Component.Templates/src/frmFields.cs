/*
 * Shows the installation's merge fields in an editable grid where the user can add, rename,
 * recode, retype and delete fields, and writes the changes to the configuration only when OK is
 * pressed. The constructor only localizes the UI, so rows appear only after the caller invokes
 * FillList. Each data row's Tag holds its IMergeField, and the TYPE cell keeps the localized type
 * text in Value and the matching MergeFieldTypeEnum in Tag. The grid's edit handlers change those
 * field objects in place and set their NewRecord, ChangedRecord or DeleteRecord flags. btnOK_Click
 * then replays the flags through a fresh TableMergeField; Cancel leaves the configuration
 * untouched.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Text;

using QuariTo.Common;
using QuariTo.Data.Common;
using QuariTo.AlbeNix.Email.Admin.Component;
using QuariTo.AlbeNix.Email.Resources;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Admin.Common;

namespace QuariTo.AlbeNix.Email.Admin.Component
{
  /// <summary>
  /// Dialog for editing the merge fields.
  /// </summary>
  public class frmFields : System.Windows.Forms.Form
  {
    private System.Windows.Forms.Panel panelCaption;
    private System.Windows.Forms.PictureBox picCaption;
    private System.Windows.Forms.Panel panelCaption_Sep1;
    private System.Windows.Forms.Panel panelCaption_Sep2;
    private System.Windows.Forms.Panel panelClient;
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components;

    /// <summary>
    /// Grid with NAME, CODE and TYPE columns plus an insertion row; its rows are the only store of
    /// pending edits until OK.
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
    private Xceed.Grid.InsertionRow insertionRow1;
    private Xceed.Grid.InsertionCell cellinsertionRow1NAME;
    private Xceed.Grid.InsertionCell cellinsertionRow1CODE;
    private Xceed.Grid.InsertionCell cellinsertionRow1TYPE;
    private Xceed.Editors.WinPanel panelButtons;
    private Xceed.Editors.WinButton btnOK;
    private System.Windows.Forms.Panel panelButtonsSep1;
    private Xceed.Editors.WinButton btnCancel;
    private Xceed.Editors.WinButton btnHelp;
    private Xceed.Editors.WinPanel panelButtonsTop1;
    private System.Windows.Forms.Panel panelButtonsTop2;
    private System.Windows.Forms.Panel panel1;
    private Xceed.Editors.WinPanel winPanel1;
    private Xceed.Grid.Editors.TextEditor textEditor1;
    private Xceed.Grid.Editors.TextEditor textEditor2;
    private Xceed.Grid.Editors.TextEditor textEditor3;
    private Xceed.Grid.Viewers.NumericViewer numericViewer1;
    private Xceed.Grid.Editors.NumericEditor numericEditor1;
    /// <summary>
    /// Same object as _folder.Installation, cast once in the constructor and used to open
    /// TableMergeField in FillList and on OK.
    /// </summary>
    private QuariTo.AlbeNix.Email.Admin.Common.IAlbeNixEmailInstallation _installation;

    private QuariTo.AlbeNix.Email.Admin.Common.IAlbeNixEmailFolder _folder;
    private System.Windows.Forms.Label lblTitleDesc;
    private System.Windows.Forms.Label lblTitle;

    public frmFields(QuariTo.AlbeNix.Email.Admin.Common.IAlbeNixEmailFolder folder)
    {
      //
      // Required for Windows Form Designer support
      //
      InitializeComponent();

      _folder = folder;
      // This throws if the folder's installation is not a AlbeNix email installation.
      _installation = (QuariTo.AlbeNix.Email.Admin.Common.IAlbeNixEmailInstallation)folder.Installation;

      // Make sure it is the right font
      FontUtils.UpdateFont(this);

      // Size of row
      gridItems.DataRowTemplate.Height = 16;

      this.Text = ResourceUtils.GetString("PP4_TEMPLATES_FRMMESSAGEFIELDS_CAPTION");
      lblTitle.Text = ResourceUtils.GetString("PP4_TEMPLATES_FRMMESSAGEFIELDS_LBLTITLE");
      lblTitleDesc.Text = ResourceUtils.GetString("PP4_TEMPLATES_FRMMESSAGEFIELDS_LBLTITLEDESC");

      colName.Title = ResourceUtils.GetString("PP4_TEMPLATES_FRMMESSAGEFIELDS_COLNAME");
      colCode.Title = ResourceUtils.GetString("PP4_TEMPLATES_FRMMESSAGEFIELDS_COLCODE");
      colType.Title = ResourceUtils.GetString("PP4_TEMPLATES_FRMMESSAGEFIELDS_COLTYPE");

      // These combo texts must be the same resource strings FillList writes and
      // MergeFieldTypeFromDescription compares, because a chosen type is recovered from its text.
      // The combo offers six types and leaves out Gravatar, which FillList can still display.
      Xceed.Grid.Editors.GridComboBox cb = new Xceed.Grid.Editors.GridComboBox();
      colType.CellEditor = cb;
      cb.Items.Add(ResourceUtils.GetString("PP4_TEMPLATES_FRMMESSAGEFIELDS_COMBOTYPES_DIRECTORY"));
      cb.Items.Add(ResourceUtils.GetString("PP4_TEMPLATES_FRMMESSAGEFIELDS_COMBOTYPES_MESSAGE"));
      cb.Items.Add(ResourceUtils.GetString("PP4_TEMPLATES_FRMMESSAGEFIELDS_COMBOTYPES_DATE"));
      cb.Items.Add(ResourceUtils.GetString("PP4_TEMPLATES_FRMMESSAGEFIELDS_COMBOTYPES_COUNTER"));
      cb.Items.Add(ResourceUtils.GetString("PP4_TEMPLATES_FRMMESSAGEFIELDS_COMBOTYPES_RULE"));
      cb.Items.Add(ResourceUtils.GetString("PP4_TEMPLATES_FRMMESSAGEFIELDS_COMBOTYPES_OTHER"));

      // Form buttons
      btnOK.Text = ResourceUtils.GetString("BTN_OK");
      btnCancel.Text = ResourceUtils.GetString("BTN_CANCEL");
      btnHelp.Text = ResourceUtils.GetString("BTN_HELP");
    }


    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose( bool disposing )
    {
      if( disposing )
      {
        if(components != null)
        {
          components.Dispose();
        }
      }
      base.Dispose( disposing );
    }

    /// <summary>
    /// Loads rows from the configuration. Rows are appended with AddNew and nothing clears the grid
    /// first, so each call adds the full list again.
    /// </summary>
    public void FillList()
    {
      // The system parameter defaults to false, which hides the TYPE column and, through the check
      // below, limits the list to User fields.
      bool showCategory = (_folder.Installation as QuariTo.AlbeNix.Email.Admin.Common.IAlbeNixEmailInstallation).GetSystemParameter("SYS_SHOW_FIELD_CATEGORY", false);

      colType.Visible = showCategory;

      // The table is disposed after loading, but the IMergeField objects stored in row Tags are
      // still read and changed by the edit handlers; OK opens a new table to save them.
      using (TableMergeField mergeFields = new TableMergeField(_installation, _installation.AlbeNixComputer.Pipes.Configuration))
      {
        foreach (IMergeField mergeField in mergeFields.MergeFields)
        {
          // Without the category column only directory fields are shown
          if (colType.Visible || mergeField.Type == MergeFieldTypeEnum.User)
          {
            Xceed.Grid.DataRow datarow = gridItems.DataRows.AddNew();

            datarow.Cells["NAME"].Value = mergeField.Name;
            datarow.Cells["CODE"].Value = mergeField.Code;

            // The enum goes into Tag so OK and the handlers never have to parse the localized text
            // shown in Value.
            datarow.Cells["TYPE"].Tag = mergeField.Type;

            // A type with no matching case leaves the TYPE text empty while Tag still holds the
            // enum.
            switch (mergeField.Type)
            {
              case MergeFieldTypeEnum.User:
                datarow.Cells["TYPE"].Value = ResourceUtils.GetString("PP4_TEMPLATES_FRMMESSAGEFIELDS_COMBOTYPES_DIRECTORY");
                break;
              case MergeFieldTypeEnum.Message:
                datarow.Cells["TYPE"].Value = ResourceUtils.GetString("PP4_TEMPLATES_FRMMESSAGEFIELDS_COMBOTYPES_MESSAGE");
                break;
              case MergeFieldTypeEnum.DateTime:
                datarow.Cells["TYPE"].Value = ResourceUtils.GetString("PP4_TEMPLATES_FRMMESSAGEFIELDS_COMBOTYPES_DATE");
                break;
              case MergeFieldTypeEnum.Counters:
                datarow.Cells["TYPE"].Value = ResourceUtils.GetString("PP4_TEMPLATES_FRMMESSAGEFIELDS_COMBOTYPES_COUNTER");
                break;
              case MergeFieldTypeEnum.Rules:
                datarow.Cells["TYPE"].Value = ResourceUtils.GetString("PP4_TEMPLATES_FRMMESSAGEFIELDS_COMBOTYPES_RULE");
                break;
              case MergeFieldTypeEnum.Other:
                datarow.Cells["TYPE"].Value = ResourceUtils.GetString("PP4_TEMPLATES_FRMMESSAGEFIELDS_COMBOTYPES_OTHER");
                break;
              case MergeFieldTypeEnum.Gravatar:
                datarow.Cells["TYPE"].Value = ResourceUtils.GetString("PP4_TEMPLATES_FRMMESSAGEFIELDS_COMBOTYPES_GRAVATAR");
                break;
            }

            // Every data row must carry its IMergeField here; the Delete key handler and OK cast
            // this Tag without any other lookup.
            datarow.Tag = mergeField;

            // Commits the row created by AddNew so it is no longer in edit mode.
            datarow.EndEdit();
          }
        }

        // Scroll to the top
        gridItems.Scroll(Xceed.Grid.ScrollDirection.Top);
      }

    }

    /// <summary>
    /// Setting Cancel when NAME or CODE is empty blocks the insertion, so RowInserted never runs
    /// for an incomplete row. A missing TYPE is filled in here so RowInserted can always parse it.
    /// </summary>
    private void insertionRow1_EndingEdit(object sender, System.ComponentModel.CancelEventArgs e)
    {
      // Check that the user haven't given an empty name
      if (String.IsNullOrEmpty((string)insertionRow1.Cells["NAME"].Value) || String.IsNullOrEmpty((string)insertionRow1.Cells["CODE"].Value))
      {
        e.Cancel = true;
      }
      else if (insertionRow1.Cells["TYPE"].Value == null)
      {
        // Use directory as default
        insertionRow1.Cells["TYPE"].Value = ResourceUtils.GetString("PP4_TEMPLATES_FRMMESSAGEFIELDS_COMBOTYPES_DIRECTORY");
      }
    }

    /// <summary>
    /// Runs only after EndingEdit accepted the row, so NAME, CODE and TYPE all hold values here.
    /// </summary>
    private void insertionRow1_RowInserted(object sender, Xceed.Grid.RowInsertedEventArgs e)
    {
      // Set the mergefield type of field
      e.DataRow.Cells["TYPE"].Tag = MergeFieldTypeFromDescription(e.DataRow.Cells["TYPE"].Value.ToString());

      // The id -1 and both modification stamps, taken from the installation user and the current
      // time, only describe the pending field; OK passes just its name, type and code to
      // AddMergeField.
      IMergeField newField = new TableMergeField.MergeField(_folder.Installation, -1, e.DataRow.Cells["NAME"].Value.ToString(),
        (MergeFieldTypeEnum)e.DataRow.Cells["TYPE"].Tag,
        e.DataRow.Cells["CODE"].Value.ToString(),
        new UserModification((_folder.Installation as QuariTo.AlbeNix.Email.Admin.Common.IAlbeNixEmailInstallation).User, System.DateTime.Now),
        new UserModification((_folder.Installation as QuariTo.AlbeNix.Email.Admin.Common.IAlbeNixEmailInstallation).User, System.DateTime.Now));

      // Marks the row for the add branch in btnOK_Click.
      newField.NewRecord = true;

      e.DataRow.Tag = newField;
    }

    /// <summary>
    /// Convert.ToString turns null into an empty string, so a cell whose text is unchanged never
    /// sets ChangedRecord.
    /// </summary>
    private void celldataRowTemplateName_LeavingEdit(object sender, Xceed.Grid.LeavingEditEventArgs e)
    {
      // Rename the field
      if (Convert.ToString(((Xceed.Grid.DataCell)sender).Value) != Convert.ToString(e.NewValue))
      {
        if (String.IsNullOrEmpty((string)e.NewValue))
        {
          // Cancelling keeps the cell in edit mode, so a field cannot be renamed to an empty name;
          // for example, clearing "Dept" to "" is refused.
          e.Cancel = true;
        }
        else
        {
          IMergeField mergeField = (IMergeField)((Xceed.Grid.DataCell)sender).ParentRow.Tag;

          mergeField.Name = e.NewValue.ToString();
          // OK sends a flagged row to UpdateMergeField unless it is also new or deleted.
          mergeField.ChangedRecord = true;

          ((Xceed.Grid.DataCell)sender).ParentRow.Tag = mergeField;
        }
      }
    }

    /// <summary>
    /// Uses the same rules as the name handler, applied to the CODE cell and the field's Code.
    /// </summary>
    private void celldataRowTemplateCode_LeavingEdit(object sender, Xceed.Grid.LeavingEditEventArgs e)
    {
      // Change the code of the field
      if (Convert.ToString(((Xceed.Grid.DataCell)sender).Value) != Convert.ToString(e.NewValue))
      {
        if (String.IsNullOrEmpty((string)e.NewValue))
        {
          e.Cancel = true;
        }
        else
        {
          IMergeField mergeField = (IMergeField)((Xceed.Grid.DataCell)sender).ParentRow.Tag;

          mergeField.Code = e.NewValue.ToString();
          mergeField.ChangedRecord = true;

          ((Xceed.Grid.DataCell)sender).ParentRow.Tag = mergeField;
        }
      }
    }

    /// <summary>
    /// Uses the same change and empty checks as the name handler; the TYPE Tag is refreshed before
    /// the field reads it, so the cell and the field hold the same enum.
    /// </summary>
    private void celldataRowTemplateType_LeavingEdit(object sender, Xceed.Grid.LeavingEditEventArgs e)
    {
      // Change the type of the field
      if (Convert.ToString(((Xceed.Grid.DataCell)sender).Value) != Convert.ToString(e.NewValue))
      {
        if (String.IsNullOrEmpty((string)e.NewValue))
        {
          e.Cancel = true;
        }
        else
        {
          ((Xceed.Grid.DataCell)sender).ParentRow.Cells["TYPE"].Tag = MergeFieldTypeFromDescription(e.NewValue.ToString());

          IMergeField mergeField = (IMergeField)((Xceed.Grid.DataCell)sender).ParentRow.Tag;

          // Text that matches no resource string gives the -1 value from
          // MergeFieldTypeFromDescription.
          mergeField.Type = (MergeFieldTypeEnum)((Xceed.Grid.DataCell)sender).ParentRow.Cells["TYPE"].Tag;
          mergeField.ChangedRecord = true;

          ((Xceed.Grid.DataCell)sender).ParentRow.Tag = mergeField;
        }
      }
    }

    private void gridItems_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
    {
      // Delete is ignored while the insertion row or a cell is being edited, so clearing text
      // never hides the selected rows. Rows are only hidden and flagged here. They stay in
      // DataRows so that OK can find them, and nothing is removed from the configuration until
      // then.
      if (e.KeyCode == Keys.Delete && !insertionRow1.IsBeingEdited
        && !(gridItems.CurrentCell != null && gridItems.CurrentCell.IsBeingEdited))
      {
        foreach (Xceed.Grid.DataRow datarow in gridItems.SelectedRows)
        {
          // Every visible data row was given an IMergeField in FillList or RowInserted.
          IMergeField mergeField = datarow.Tag as IMergeField;
          mergeField.DeleteRecord = true;
          // Hiding the row instead of removing it keeps both its Tag and its position in DataRows
          // for btnOK_Click.
          datarow.Visible = false;
        }
      }
    }
    /// <summary>
    /// Pending edits are closed first so EndingEdit, RowInserted and the LeavingEdit handlers run
    /// and set their flags before anything is written.
    /// </summary>
    private void btnOK_Click(object sender, System.EventArgs e)
    {
      if (insertionRow1.IsBeingEdited)
      {
        insertionRow1.EndEdit();
      }
      foreach (Xceed.Grid.DataRow datarow in gridItems.DataRows)
      {
        if (datarow.IsBeingEdited)
        {
          datarow.EndEdit();
        }
      }

      using (TableMergeField mergeFields = new TableMergeField(_installation, _installation.AlbeNixComputer.Pipes.Configuration))
      {
        // The branches are checked in order, so only one action runs per row. For example, a row
        // inserted in this dialog and then renamed has both NewRecord and ChangedRecord set, and
        // it is added with its current name instead of being updated.
        foreach (Xceed.Grid.DataRow datarow in gridItems.DataRows)
        {
          IMergeField mergeField = (IMergeField)datarow.Tag;

          // Requiring the hidden state together with the flag matches how the Delete key sets
          // them, as a pair.
          if (mergeField.DeleteRecord && !datarow.Visible)
          {
            mergeFields.DeleteMergeField(mergeField);
          }
          else if (mergeField.NewRecord && datarow.Visible)
          {
            // A new field is saved from its name, type and code under the current installation
            // user.
            mergeFields.AddMergeField((_folder.Installation as QuariTo.AlbeNix.Email.Admin.Common.IAlbeNixEmailInstallation).User,
              mergeField.Name, mergeField.Type, mergeField.Code);
          }
          else if (mergeField.ChangedRecord && datarow.Visible)
          {
            mergeFields.UpdateMergeField((_folder.Installation as QuariTo.AlbeNix.Email.Admin.Common.IAlbeNixEmailInstallation).User, mergeField);
          }
        }
      }

      // Cancel relies on its designer DialogResult, so it closes without this loop and every flag
      // set in the dialog is dropped.
      DialogResult = DialogResult.OK;
      Close();
    }

    private void btnHelp_Click(object sender, System.EventArgs e)
    {
      QuariTo.AlbeNix.Email.Admin.Common.HelpUtils.ShowHelp(this, "DirectoryFields.htm");
    }

    /// <summary>
    /// Maps a localized type text back to its enum by comparing it with each resource string in
    /// turn, using String.Compare, which is case- and culture-sensitive. For example, the DATE
    /// resource text returns DateTime.
    /// </summary>
    private MergeFieldTypeEnum MergeFieldTypeFromDescription(string description)
    {
      // The result stays -1, outside the named values, when the text matches none of the seven
      // strings, including an empty text.
      MergeFieldTypeEnum type = (MergeFieldTypeEnum)(-1);   // Invalid

      if (String.Compare(description, ResourceUtils.GetString("PP4_TEMPLATES_FRMMESSAGEFIELDS_COMBOTYPES_DIRECTORY")) == 0)
      {
        type = MergeFieldTypeEnum.User;
      }
      else if (String.Compare(description, ResourceUtils.GetString("PP4_TEMPLATES_FRMMESSAGEFIELDS_COMBOTYPES_MESSAGE")) == 0)
      {
        type = MergeFieldTypeEnum.Message;
      }
      else if (String.Compare(description, ResourceUtils.GetString("PP4_TEMPLATES_FRMMESSAGEFIELDS_COMBOTYPES_DATE")) == 0)
      {
        type = MergeFieldTypeEnum.DateTime;
      }
      else if (String.Compare(description, ResourceUtils.GetString("PP4_TEMPLATES_FRMMESSAGEFIELDS_COMBOTYPES_COUNTER")) == 0)
      {
        type = MergeFieldTypeEnum.Counters;
      }
      else if (String.Compare(description, ResourceUtils.GetString("PP4_TEMPLATES_FRMMESSAGEFIELDS_COMBOTYPES_RULE")) == 0)
      {
        type = MergeFieldTypeEnum.Rules;
      }
      else if (String.Compare(description, ResourceUtils.GetString("PP4_TEMPLATES_FRMMESSAGEFIELDS_COMBOTYPES_OTHER")) == 0)
      {
        type = MergeFieldTypeEnum.Other;
      }
      else if (String.Compare(description, ResourceUtils.GetString("PP4_TEMPLATES_FRMMESSAGEFIELDS_COMBOTYPES_GRAVATAR")) == 0)
      {
        type = MergeFieldTypeEnum.Gravatar;
      }

      return type;
    }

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
      this.panelCaption.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(15)), ((System.Byte)(48)), ((System.Byte)(99)));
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
      this.lblTitle.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0))); 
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
      this.winPanel1.BorderStyle = Xceed.Editors.EnhancedBorderStyle.FixedSingle;
      this.winPanel1.Controls.Add(this.gridItems);
      this.winPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
      this.winPanel1.Location = new System.Drawing.Point(10, 10);
      this.winPanel1.Name = "winPanel1";
      this.winPanel1.Size = new System.Drawing.Size(472, 294);
      this.winPanel1.TabIndex = 107;
      this.winPanel1.UIStyle = Xceed.UI.UIStyle.Office2000;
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
      this.gridItems.UIStyle = Xceed.UI.UIStyle.Office2000;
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
      this.panelButtons.UIStyle = Xceed.UI.UIStyle.Office2000;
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
      this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0))); 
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
