/*
 * Shows a list of spam-characteristic plug-in components in an Xceed grid, lets the user edit each
 * component's enabled flag and score plus a total threshold, and lets the user add new components
 * from assembly files. LoadPropertyData must run first: it stores the setting in
 * ItemDataList.Object and builds one row per component that the component's assembly can describe,
 * with the component object kept in Row.Tag. ValidateData copies the grid edits back into those
 * component objects and the threshold back into the list. SavePropertyData then writes the whole
 * list to the "PPE_AS_SPAMCHAR" setting. The add button copies assemblies into the product's
 * characteristics folder, appends a component to the same list and rebuilds the grid through
 * LoadPropertyData.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Xceed.Grid;
using QuariTo.Data.Common;
using QuariTo.AlbeNix.Email.Admin.Common;
using QuariTo.AlbeNix.Email.Common;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Resources;


namespace QuariTo.AlbeNix.Email.Admin.Component
{
  /// <summary>
  /// Summary description for ucStep_SpamComp64.
  /// </summary>
  public class ucStep_SpamComp64 : QuariTo.AlbeNix.Email.Admin.Common.ucBaseWizard
  {
    /// <summary>
    /// Hidden picture that only supplies the wizard and properties images returned by Init.
    /// </summary>
    private System.Windows.Forms.PictureBox picCaption;
    /// <summary> 
    /// Erforderliche Designervariable.
    /// </summary>
    private System.ComponentModel.IContainer components;
    private Xceed.Grid.ColumnManagerRow columnManagerRow1;
    private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column1;
    private Xceed.Grid.DataCell celldataRowTemplate1column1;
    private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column2;
    private Xceed.Grid.DataCell celldataRowTemplate1column2;
    private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column3;
    private Xceed.Grid.DataCell celldataRowTemplate1column3;
    private Xceed.Grid.Column colName;
    private Xceed.Grid.Column colScore;
    private Xceed.Grid.Column colOptions;
    private Xceed.Grid.TextRow textRow1;
    private Xceed.Grid.ValueCell cellvalueRow1NAME;
    private Xceed.Grid.ValueCell cellvalueRow1SCORE;
    private Xceed.Grid.ValueCell cellvalueRow1OPTIONS;
    private System.Windows.Forms.Panel panel3;
    private System.Windows.Forms.Panel panel4;
    private System.Windows.Forms.Panel panel5;
    private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column11;
    private Xceed.Grid.DataCell celldataRowTemplate1column11;
    private Xceed.Grid.ValueCell cellvalueRow1column1;
    private Xceed.Grid.Column colEnable;
    /// <summary>
    /// Template for every data row, so the event handlers attached to its cells run for each
    /// component row.
    /// </summary>
    private Xceed.Grid.DataRow rowItems;
    /// <summary>
    /// Footer row whose SCORE cell holds the total threshold that ValidateData stores back into the
    /// list.
    /// </summary>
    private Xceed.Grid.ValueRow rowThreshold;
    private Xceed.Grid.GridControl gridItems;
    private Xceed.Grid.Column colID;
    private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column12;
    private Xceed.Grid.DataCell cellrowItemscolumn1;
    private Xceed.Grid.ValueCell cellrowThresholdcolumn1;
    private Xceed.Grid.Column colParams;
    private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column13;
    private Xceed.Grid.DataCell cellrowItemscolumn11;
    private Xceed.Grid.ValueCell cellrowThresholdcolumn11;
    private Xceed.Grid.Column colType;
    private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column14;
    private Xceed.Grid.DataCell cellrowItemscolumn12;
    private Xceed.Grid.ValueCell cellrowThresholdcolumn12;
    private Xceed.Grid.Column colDesc;
    private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column15;
    private Xceed.Grid.DataCell cellrowItemscolumn13;
    private Xceed.Grid.ValueCell cellrowThresholdcolumn13;
    private Xceed.Grid.ValueRow valueRow1;
    private Xceed.Grid.ValueCell cellvalueRow1NAME1;
    private Xceed.Grid.ValueCell cellvalueRow1SCORE1;
    private Xceed.Grid.ValueCell cellvalueRow1OPTIONS1;
    private Xceed.Grid.ValueCell cellvalueRow1ENABLE;
    private Xceed.Grid.ValueCell cellvalueRow1ID;
    private Xceed.Grid.ValueCell cellvalueRow1PARAMS;
    private Xceed.Grid.ValueCell cellvalueRow1TYPE;
    private Xceed.Grid.ValueCell cellvalueRow1DESC;
    private Xceed.Grid.TextRow textRow2;
    private Xceed.Editors.WinPanel winPanel1;
    private Xceed.Grid.Editors.TextEditor textEditor1;
    private Xceed.Grid.Viewers.NumericViewer numericViewer1;
    private Xceed.Grid.Editors.NumericEditor numericEditor1;
    private Xceed.Grid.Editors.TextEditor textEditor2;
    private Xceed.Grid.Viewers.CheckBoxViewer checkBoxViewer1;
    private Xceed.Grid.Editors.CheckBoxEditor checkBoxEditor1;
    private Xceed.Grid.Viewers.NumericViewer numericViewer2;
    private Xceed.Grid.Editors.NumericEditor numericEditor2;
    private Xceed.Grid.Editors.TextEditor textEditor3;
    private Xceed.Grid.Viewers.NumericViewer numericViewer3;
    private Xceed.Grid.Editors.NumericEditor numericEditor3;
    private Xceed.Grid.Editors.TextEditor textEditor4;
    private Xceed.Editors.WinButton btnAdd;
    private System.Windows.Forms.Label lblList;
    private Dictionary<string, SpamChar> spamCharComponents;

    /// <summary>
    /// Builds the designer controls, applies the font and the size saved by Dispose, then replaces
    /// the designer's placeholder captions with localized strings; any exception is shown in a
    /// dialog and not thrown to the caller.
    /// </summary>
    public ucStep_SpamComp64()
    {
      try
      {
        //
        // Erforderlich für die Windows.Forms-Klassenunterstützung
        //
        InitializeComponent();
        FontUtils.UpdateFont(this);
        LayoutUtils.LoadControlSize(Assembly.GetExecutingAssembly(), this);
        lblList.Text = ResourceUtils.GetString("PP4_ANTISPAM_WIZARD_SPAMCHAR_ASCOMPONENTS_LBLCOMPONENTS");
        // The column manager row is hidden, so the cells of the bold valueRow1 header act as the
        // visible column captions.
        cellvalueRow1NAME1.Value = ResourceUtils.GetString("PP4_ANTISPAM_WIZARD_SPAMCHAR_ASCOMPONENTS_COLNAME");
        cellvalueRow1SCORE1.Value = ResourceUtils.GetString("PP4_ANTISPAM_WIZARD_SPAMCHAR_ASCOMPONENTS_COLSCORE");
        cellvalueRow1OPTIONS1.Value = ResourceUtils.GetString("PP4_ANTISPAM_WIZARD_SPAMCHAR_ASCOMPONENTS_COLOPTIONS");
        // Despite its name, this cell belongs to the footer threshold row and labels the threshold
        // score beside it.
        cellvalueRow1NAME.Value = ResourceUtils.GetString("PP4_ANTISPAM_WIZARD_SPAMCHAR_ASCOMPONENTS_CELLTHRESHOLD");
        btnAdd.Text = ResourceUtils.GetString("PP4_ANTISPAM_WIZARD_SPAMCHAR_ASCOMPONENTS_BTN_ADD");
      }
      catch (Exception E)
      {
        ( new frmException(E) ).ShowDialog();
      }
    }

    /// <summary> 
    /// Die verwendeten Ressourcen bereinigen.
    /// </summary>
    protected override void Dispose( bool disposing )
    {
      try
      {
        if (disposing)
        {
          // The size is saved only on an explicit dispose, which pairs with LoadControlSize in the
          // constructor.
          LayoutUtils.SaveControlSize(Assembly.GetExecutingAssembly(), this);
          if (components != null) 
          {
            components.Dispose();
          }
        }
        base.Dispose( disposing );
      }
      catch (Exception E)
      {
        ( new frmException(E) ).ShowDialog();
      }
    }

    #region Overrides

    /// <summary>
    /// Declares a one-step wizard (step 1 of 1) with Back disabled and Next enabled.
    /// </summary>
    public override void Init(out string Title, out string TitleDesc, out string InformationText, out Image WizardImage, out Image PropertiesImage, out int StepIndex, out int StepCount, out bool EnableBack, out bool EnableNext)
    {
      StepIndex = 1;
      StepCount = 1;
      Title = ResourceUtils.GetString("PP4_ANTISPAM_WIZARD_SPAMCHAR_STEPHEADERS_TITLE");
      TitleDesc = ResourceUtils.GetString("PP4_ANTISPAM_WIZARD_SPAMCHAR_STEPHEADERS_TITLEDESC");
      InformationText = "";
      WizardImage = picCaption.Image;
      PropertiesImage = picCaption.Image;
      EnableBack = false;
      EnableNext = true;

      try
      {
        // Adding a component copies files into a folder on this machine, so the button is enabled
        // only when Computer.IsLocal is true.
        btnAdd.Enabled = Computer.IsLocal;
      }
      catch (Exception E)
      {
        (new frmException(E)).ShowDialog();
      }
    }

    /// <summary>
    /// Relies on each row's Tag holding the component set by LoadPropertyData; edits reach the
    /// component objects only here. Errors are shown in a dialog and the method still returns true.
    /// </summary>
    public override bool ValidateData(bool ShowMessages)
    {
      try
      {
        foreach (DataRow Row in gridItems.DataRows)
        {
          ISpamCharComponent Component = (ISpamCharComponent) Row.Tag;
          // The ENABLE cell was filled from Component.Enabled as a bool, so a direct cast is used.
          Component.Enabled = (bool) Row.Cells["ENABLE"].Value; 
          // Convert.ToInt32 accepts the boxed numeric value the score editor leaves, after
          // LeavingEdit has clamped it to -99..99.
          Component.Score = Convert.ToInt32(Row.Cells["SCORE"].Value); 
        } // foreach

        ((ItemDataList.Object as ISetting).Data as ISpamCharComponentList).Threshold = Convert.ToInt32(cellvalueRow1SCORE.Value); 
      }
      catch (Exception E)
      {
        (new frmException(E)).ShowDialog(); 
      }
      
      return true;
    }

    /// <summary>
    /// Rebuilds the grid from the setting's component list and also records the related generic
    /// action; btnAdd_Click calls it again after a new component is added, to refresh the rows.
    /// </summary>
    public override bool LoadPropertyData(object Item)
    {
      try
      {
        ItemDataList.Object = Item;
        ItemDataList.LastModified = ( ItemDataList.Object as ISetting ).LastModified;

        using (new ProgressForm(ResourceUtils.GetString("PROGRESSFORM_DEFAULT_LOADING"), false))
        {
          // Clearing first keeps a repeated load from duplicating rows.
          gridItems.DataRows.Clear();

          ///
          /// Get the action for the scorecard and store it in the dictionary
          using (TableGenericAction TableGenericAction = new TableGenericAction(Installation, Installation.AlbeNixComputer.Pipes.Configuration))
          {
            IGenericAction GenericAction = null;
                    
            // The action is looked up only when the list carries an id; otherwise null is stored
            // below.
            if ( ( (ItemDataList.Object as ISetting).Data as ISpamCharComponentList ).GenericActionId.HasValue == true)
            {
              GenericAction = TableGenericAction.GetGenericActionByID(( (ItemDataList.Object as ISetting).Data as ISpamCharComponentList ).GenericActionId.Value);
            } // if

            // Removing an earlier entry lets repeated loads replace the value instead of adding a
            // second one under the same key.
            if (ItemDataList.AdditionalObjects.ContainsKey("GENERIC_ACTION"))
            {
              ItemDataList.AdditionalObjects.Remove("GENERIC_ACTION");
            } // if
            // A null is stored as well, and SavePropertyData's type check then leaves
            // GenericActionId unchanged.
            ItemDataList.AdditionalObjects.Add("GENERIC_ACTION", GenericAction);
          } // using TableGenericAction
                  
          //
          // Component
          string ComponentFilename;
        
          foreach (ISpamCharComponent Component in ((ItemDataList.Object as ISetting).Data as ISpamCharComponentList).Components)
          {
            // Each component's file is resolved inside the characteristics folder; a missing file
            // gives no row, and the component stays in the list.
            ComponentFilename = Path.Combine(ProductInformation.GetPath(Computer.ProductType, AlbeNixPathEnum.AntiSpamCharacteristics), Component.Filename);

            if (File.Exists(ComponentFilename))
            {
              // The type is found by a fixed full name; if it is absent, CreateInstance gets null
              // and throws, and the outer catch ends the whole load, so later components get no
              // row.
              Assembly ComponentAssembly = Assembly.LoadFile(ComponentFilename);
              Type ComponentType = ComponentAssembly.GetType("QuariTo.AlbeNix.Email.AntiSpam.SpamCharacteristics.Component");
              SpamChar SpamCharComponent = (SpamChar) Activator.CreateInstance(ComponentType);

              string Name;
              string Description;
              string CopyRight;
              string Version;
              SpamCharComponentTypeEnum ComponentType2;
              // Only a component whose assembly returns true gets a row; the returned name and
              // description are passed with Component.Code to GetASString to build the displayed
              // text.
              bool ComponentGetUIInformation = SpamCharComponent.GetUIInformation(Installation.Culture.Name, out Name, out Description, out CopyRight, out Version, out ComponentType2);
              if (ComponentGetUIInformation == true)
              {
                // Add row
                DataRow Row = gridItems.DataRows.AddNew();
                Row.Cells["ENABLE"].Value = Component.Enabled;
                Row.Cells["NAME"].Value = ResourceUtils.GetASString(Component.Code, false, Name);
                Row.Cells["DESC"].Value = ResourceUtils.GetASString(Component.Code, true, Description);
                Row.Cells["SCORE"].Value = Component.Score;
                // The Options link is shown only for components with a type other than None; for
                // None the cell is empty and cannot become current, and the click handler then
                // does nothing.
                if (Component.Type != SpamCharComponentTypeEnum.None)
                {
                  Row.Cells["OPTIONS"].Value = ResourceUtils.GetString("PP4_ANTISPAM_WIZARD_SPAMCHAR_ASCOMPONENTS_COLOPTIONS_VALUE");
                  Row.Cells["OPTIONS"].CanBeCurrent = true;
                }
                else
                {
                  Row.Cells["OPTIONS"].Value = null;
                  Row.Cells["OPTIONS"].CanBeCurrent = false;
                } // if

                // The Tag links the row back to its component for ValidateData and the options
                // dialog.
                Row.Tag = Component;
                // Commits the new row to the grid.
                Row.EndEdit();
              } // if
            } // if
          } // foreach
        } // using ProgressForm

        // The footer shows the stored threshold. This also replaces any threshold edit that
        // ValidateData has not yet copied into the list.
        cellvalueRow1SCORE.Value = ((ItemDataList.Object as ISetting).Data as ISpamCharComponentList).Threshold; 
        gridItems.Scroll(Xceed.Grid.ScrollDirection.Right);
      }
      catch (Exception E)
      {
        (new frmException(E)).ShowDialog(); 
      }
            
      return true;
    }

    /// <summary>
    /// Writes the generic action's id, if one was loaded, into the list and then stores the whole
    /// list; it returns false only when an exception occurs.
    /// </summary>
    public override bool SavePropertyData()
    {
      try
      {
        if ( ItemDataList.AdditionalObjects["GENERIC_ACTION"] is IGenericAction )
        {
          ( ( ItemDataList.Object as ISetting ).Data as ISpamCharComponentList ).GenericActionId = ( ItemDataList.AdditionalObjects["GENERIC_ACTION"] as IGenericAction ).Id;
        } // if

        // Save
        using (TableSettings TableSettings = new TableSettings(Installation, Installation.AlbeNixComputer.Pipes.Configuration))
        {
          TableSettings.GetSettingByName("PPE_AS_SPAMCHAR");
          // The list is saved exactly as it stands, so grid edits are included only if
          // ValidateData has already copied them into the component objects.
          TableSettings.UpdateSetting(Installation.User, SettingTypeEnum.Table, "PPE_AS_SPAMCHAR", SettingVersionEnum.Settings, ( ItemDataList.Object as ISetting ).Data);
        } // TableSettings
      }
      catch (Exception E)
      {
        (new frmException(E)).ShowDialog();
        return false;
      }
      
      return true; 
    }
    #endregion

    #region UI events
    /// <summary>
    /// Each selected file is handled in its own try/catch, so one failing file shows an error and
    /// the loop moves on to the next file.
    /// </summary>
    private void btnAdd_Click(object sender, EventArgs e)
    {
      OpenFileDialog OpenFileDialog = new OpenFileDialog();
      OpenFileDialog.Title = ResourceUtils.GetString("PP4_ANTISPAM_WIZARD_SPAMCHAR_ASCOMPONENTS_ADDCOMPONENT_CAPTION");
      OpenFileDialog.Filter = ResourceUtils.GetString("PP4_ANTISPAM_WIZARD_SPAMCHAR_ASCOMPONENTS_ADDCOMPONENT64_FILTER");
      OpenFileDialog.CheckFileExists = true;
      OpenFileDialog.CheckPathExists = true;
      OpenFileDialog.Multiselect = true;
      OpenFileDialog.RestoreDirectory = true;

      if (OpenFileDialog.ShowDialog(FindForm()) == DialogResult.OK)
      {
        foreach (string SrcFile in OpenFileDialog.FileNames)
        {
          try
          {
            // Destination
            string DestFile = Path.Combine(ProductInformation.GetPath(Computer.ProductType, AlbeNixPathEnum.AntiSpamCharacteristics), Path.GetFileName(SrcFile));

            // Copy if not already there
            if (File.Exists(DestFile) == false)
            {
              // An existing file with the same name is not overwritten; for example, picking
              // another folder's Foo.dll when Foo.dll is already in the characteristics folder
              // loads the copy that is already there.
              File.Copy(SrcFile, DestFile, false);
            } // if

            Assembly DestAssembly = Assembly.LoadFile(DestFile);
            Type DestType = DestAssembly.GetType("QuariTo.AlbeNix.Email.AntiSpam.SpamCharacteristics.Component");
            SpamChar DestComponent = (SpamChar) Activator.CreateInstance(DestType);

            string ComponentName;
            string ComponentDescription;
            string ComponentCopyRight;
            string ComponentVersion;
            SpamCharComponentTypeEnum ComponentType;
            if (DestComponent.GetUIInformation(Installation.Culture.Name, out ComponentName, out ComponentDescription, out ComponentCopyRight, out ComponentVersion, out ComponentType))
            {
              if ( ( ( ItemDataList.Object as ISetting ).Data as ISpamCharComponentList ).GetComponent(ComponentCopyRight) != null )
              {
                MessageBox.Show(FindForm(), 
                                ResourceUtils.GetString("PP4_ANTISPAM_WIZARD_SPAMCHAR_ASCOMPONENTS_ADDCOMPONENT_ALREADYADDED", ComponentName), 
                                ResourceUtils.GetString("MSGBOX_INFORMATION_CAPTION"), 
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Information);
              }
              else
              {
                int DefaultScore = 0;
                // The plug-in derives its default score from the current threshold in the footer
                // cell.
                DestComponent.GetDefaultScore(Convert.ToInt32(cellvalueRow1SCORE.Value), out DefaultScore);

                // Set parameters
                List<SpamCharParameter> Parameters = null;
                DestComponent.GetParameters(Installation.Culture.Name, out Parameters);
                               
                // New components start enabled, with the parameters and default score supplied by
                // the plug-in.
                SpamCharComponent NewSpamCharComponent = new SpamCharComponent(ComponentCopyRight, Path.GetFileName(DestFile), ComponentType, true, Parameters, DefaultScore);

                // Add
                ( ( ItemDataList.Object as ISetting ).Data as ISpamCharComponentList ).Components.Add(NewSpamCharComponent);

                // The parameter dialog is offered only for typed components; if it is cancelled,
                // the parameters from GetParameters are kept.
                if (NewSpamCharComponent.Type != SpamCharComponentTypeEnum.None)
                {
                  frmASParameters64 frmASParameters = new frmASParameters64(NewSpamCharComponent, ComponentName, ComponentDescription, Parameters);
                  if (frmASParameters.ShowDialog(FindForm()) == DialogResult.OK)
                  {
                    NewSpamCharComponent.Parameters = frmASParameters.Parameters;
                  } // if
                } // if

                // Rebuilding from the list shows the new row. Row and threshold edits not yet
                // copied by ValidateData are reset to the stored values.
                LoadPropertyData(ItemDataList.Object);
              } // if
            } // if
          } // try
          catch (Exception E)
          {
            // The message includes the source path and the exception text.
            MessageBox.Show(FindForm(), 
                            ResourceUtils.GetString("PP4_ANTISPAM_WIZARD_SPAMCHAR_ASCOMPONENTS_ADDCOMPONENT_ERROR", SrcFile + " (" + E.Message + ")"),
                            ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), 
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Error);
          } // try/catch
        } // foreach
      } // if
    }
    #endregion

    #region Designer
    /// <summary> 
    /// Erforderliche Methode für die Designerunterstützung. 
    /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucStep_SpamComp64));
      this.picCaption = new System.Windows.Forms.PictureBox();
      this.gridItems = new Xceed.Grid.GridControl();
      this.colName = new Xceed.Grid.Column();
      this.colScore = new Xceed.Grid.Column();
      this.colOptions = new Xceed.Grid.Column();
      this.colEnable = new Xceed.Grid.Column();
      this.colID = new Xceed.Grid.Column();
      this.colParams = new Xceed.Grid.Column();
      this.colType = new Xceed.Grid.Column();
      this.colDesc = new Xceed.Grid.Column();
      this.rowItems = new Xceed.Grid.DataRow();
      this.celldataRowTemplate1column1 = new Xceed.Grid.DataCell();
      this.celldataRowTemplate1column2 = new Xceed.Grid.DataCell();
      this.celldataRowTemplate1column3 = new Xceed.Grid.DataCell();
      this.celldataRowTemplate1column11 = new Xceed.Grid.DataCell();
      this.cellrowItemscolumn1 = new Xceed.Grid.DataCell();
      this.cellrowItemscolumn11 = new Xceed.Grid.DataCell();
      this.cellrowItemscolumn12 = new Xceed.Grid.DataCell();
      this.cellrowItemscolumn13 = new Xceed.Grid.DataCell();
      this.columnManagerRow1 = new Xceed.Grid.ColumnManagerRow();
      this.cellcolumnManagerRow1column1 = new Xceed.Grid.ColumnManagerCell();
      this.cellcolumnManagerRow1column2 = new Xceed.Grid.ColumnManagerCell();
      this.cellcolumnManagerRow1column3 = new Xceed.Grid.ColumnManagerCell();
      this.cellcolumnManagerRow1column11 = new Xceed.Grid.ColumnManagerCell();
      this.cellcolumnManagerRow1column12 = new Xceed.Grid.ColumnManagerCell();
      this.cellcolumnManagerRow1column13 = new Xceed.Grid.ColumnManagerCell();
      this.cellcolumnManagerRow1column14 = new Xceed.Grid.ColumnManagerCell();
      this.cellcolumnManagerRow1column15 = new Xceed.Grid.ColumnManagerCell();
      this.valueRow1 = new Xceed.Grid.ValueRow();
      this.cellvalueRow1NAME1 = new Xceed.Grid.ValueCell();
      this.cellvalueRow1SCORE1 = new Xceed.Grid.ValueCell();
      this.cellvalueRow1OPTIONS1 = new Xceed.Grid.ValueCell();
      this.cellvalueRow1ENABLE = new Xceed.Grid.ValueCell();
      this.cellvalueRow1ID = new Xceed.Grid.ValueCell();
      this.cellvalueRow1PARAMS = new Xceed.Grid.ValueCell();
      this.cellvalueRow1TYPE = new Xceed.Grid.ValueCell();
      this.cellvalueRow1DESC = new Xceed.Grid.ValueCell();
      this.textRow2 = new Xceed.Grid.TextRow();
      this.textRow1 = new Xceed.Grid.TextRow();
      this.rowThreshold = new Xceed.Grid.ValueRow();
      this.cellvalueRow1NAME = new Xceed.Grid.ValueCell();
      this.cellvalueRow1SCORE = new Xceed.Grid.ValueCell();
      this.cellvalueRow1OPTIONS = new Xceed.Grid.ValueCell();
      this.cellvalueRow1column1 = new Xceed.Grid.ValueCell();
      this.cellrowThresholdcolumn1 = new Xceed.Grid.ValueCell();
      this.cellrowThresholdcolumn11 = new Xceed.Grid.ValueCell();
      this.cellrowThresholdcolumn12 = new Xceed.Grid.ValueCell();
      this.cellrowThresholdcolumn13 = new Xceed.Grid.ValueCell();
      this.panel3 = new System.Windows.Forms.Panel();
      this.winPanel1 = new Xceed.Editors.WinPanel();
      this.panel4 = new System.Windows.Forms.Panel();
      this.btnAdd = new Xceed.Editors.WinButton();
      this.panel5 = new System.Windows.Forms.Panel();
      this.lblList = new System.Windows.Forms.Label();
      this.textEditor1 = new Xceed.Grid.Editors.TextEditor();
      this.numericViewer1 = new Xceed.Grid.Viewers.NumericViewer();
      this.numericEditor1 = new Xceed.Grid.Editors.NumericEditor();
      this.textEditor2 = new Xceed.Grid.Editors.TextEditor();
      this.checkBoxViewer1 = new Xceed.Grid.Viewers.CheckBoxViewer();
      this.checkBoxEditor1 = new Xceed.Grid.Editors.CheckBoxEditor();
      this.numericViewer2 = new Xceed.Grid.Viewers.NumericViewer();
      this.numericEditor2 = new Xceed.Grid.Editors.NumericEditor();
      this.textEditor3 = new Xceed.Grid.Editors.TextEditor();
      this.numericViewer3 = new Xceed.Grid.Viewers.NumericViewer();
      this.numericEditor3 = new Xceed.Grid.Editors.NumericEditor();
      this.textEditor4 = new Xceed.Grid.Editors.TextEditor();
      ((System.ComponentModel.ISupportInitialize)(this.picCaption)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridItems)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.rowItems)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.valueRow1)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.rowThreshold)).BeginInit();
      this.panel3.SuspendLayout();
      this.winPanel1.SuspendLayout();
      this.panel4.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.textEditor1.TemplateControl)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.numericEditor1.TemplateControl)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.textEditor2.TemplateControl)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.numericEditor2.TemplateControl)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.textEditor3.TemplateControl)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.numericEditor3.TemplateControl)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.textEditor4.TemplateControl)).BeginInit();
      this.SuspendLayout();
      // 
      // picCaption
      // 
      this.picCaption.Image = ((System.Drawing.Image)(resources.GetObject("picCaption.Image")));
      this.picCaption.Location = new System.Drawing.Point(452, 0);
      this.picCaption.Name = "picCaption";
      this.picCaption.Size = new System.Drawing.Size(24, 20);
      this.picCaption.TabIndex = 6;
      this.picCaption.TabStop = false;
      this.picCaption.Visible = false;
      // 
      // gridItems
      // 
      this.gridItems.BorderStyle = System.Windows.Forms.BorderStyle.None;
      this.gridItems.Columns.Add(this.colName);
      this.gridItems.Columns.Add(this.colScore);
      this.gridItems.Columns.Add(this.colOptions);
      this.gridItems.Columns.Add(this.colEnable);
      this.gridItems.Columns.Add(this.colID);
      this.gridItems.Columns.Add(this.colParams);
      this.gridItems.Columns.Add(this.colType);
      this.gridItems.Columns.Add(this.colDesc);
      this.gridItems.DataRowTemplate = this.rowItems;
      this.gridItems.Dock = System.Windows.Forms.DockStyle.Fill;
      this.gridItems.FixedHeaderRows.Add(this.columnManagerRow1);
      this.gridItems.FixedHeaderRows.Add(this.valueRow1);
      this.gridItems.FixedHeaderRows.Add(this.textRow2);
      this.gridItems.FooterRows.Add(this.textRow1);
      this.gridItems.FooterRows.Add(this.rowThreshold);
      this.gridItems.GridLineColor = System.Drawing.SystemColors.Window;
      this.gridItems.Location = new System.Drawing.Point(0, 0);
      this.gridItems.Name = "gridItems";
      this.gridItems.ReadOnly = true;
      this.gridItems.RowSelectorPane.Visible = false;
      this.gridItems.SelectionMode = System.Windows.Forms.SelectionMode.None;
      this.gridItems.SingleClickEdit = true;
      this.gridItems.Size = new System.Drawing.Size(478, 224);
      this.gridItems.SortedColumns.AddRange(new Xceed.Grid.Column[] {
        this.colName});
      this.gridItems.TabIndex = 18;
      this.gridItems.SizeChanged += new System.EventHandler(this.gridItems_SizeChanged);
      // 
      // colName
      // 
      this.colName.CanBeGrouped = false;
      this.colName.SortDirection = Xceed.Grid.SortDirection.Ascending;
      this.colName.VisibleIndex = 2;
      this.colName.Width = 112;
      this.colName.Initialize("NAME", typeof(string));
      // 
      // colScore
      // 
      this.colScore.CanBeGrouped = false;
      this.colScore.CanBeSorted = false;
      this.colScore.ReadOnly = false;
      this.colScore.SortDirection = Xceed.Grid.SortDirection.None;
      this.colScore.VisibleIndex = 3;
      this.colScore.Width = 50;
      this.colScore.Initialize("SCORE", typeof(int));
      // 
      // colOptions
      // 
      this.colOptions.CanBeGrouped = false;
      this.colOptions.CanBeSorted = false;
      this.colOptions.HorizontalAlignment = Xceed.Grid.HorizontalAlignment.Center;
      this.colOptions.SortDirection = Xceed.Grid.SortDirection.None;
      this.colOptions.VisibleIndex = 4;
      this.colOptions.Width = 90;
      this.colOptions.Initialize("OPTIONS", typeof(string));
      // 
      // colEnable
      // 
      this.colEnable.CanBeGrouped = false;
      this.colEnable.CanBeSorted = false;
      this.colEnable.ReadOnly = false;
      this.colEnable.SortDirection = Xceed.Grid.SortDirection.None;
      this.colEnable.VisibleIndex = 1;
      this.colEnable.Width = 50;
      this.colEnable.Initialize("ENABLE", typeof(bool));
      // 
      // colID
      // 
      this.colID.SortDirection = Xceed.Grid.SortDirection.None;
      this.colID.Visible = false;
      this.colID.VisibleIndex = 0;
      this.colID.Width = 31;
      this.colID.Initialize("ID", typeof(int));
      // 
      // colParams
      // 
      this.colParams.SortDirection = Xceed.Grid.SortDirection.None;
      this.colParams.Visible = false;
      this.colParams.VisibleIndex = 5;
      this.colParams.Initialize("PARAMS", typeof(string));
      // 
      // colType
      // 
      this.colType.SortDirection = Xceed.Grid.SortDirection.None;
      this.colType.Visible = false;
      this.colType.VisibleIndex = 6;
      this.colType.Initialize("TYPE", typeof(int));
      // 
      // colDesc
      // 
      this.colDesc.Visible = false;
      this.colDesc.VisibleIndex = 7;
      this.colDesc.Initialize("DESC", typeof(string));
      // 
      // rowItems
      // 
      this.rowItems.Cells.Add(this.celldataRowTemplate1column1);
      this.rowItems.Cells.Add(this.celldataRowTemplate1column2);
      this.rowItems.Cells.Add(this.celldataRowTemplate1column3);
      this.rowItems.Cells.Add(this.celldataRowTemplate1column11);
      this.rowItems.Cells.Add(this.cellrowItemscolumn1);
      this.rowItems.Cells.Add(this.cellrowItemscolumn11);
      this.rowItems.Cells.Add(this.cellrowItemscolumn12);
      this.rowItems.Cells.Add(this.cellrowItemscolumn13);
      this.rowItems.Height = 17;
      // 
      // celldataRowTemplate1column1
      // 
      this.celldataRowTemplate1column1.CanBeCurrent = false;
      this.celldataRowTemplate1column1.Initialize("NAME");
      // 
      // celldataRowTemplate1column2
      // 
      this.celldataRowTemplate1column2.LeavingEdit += new Xceed.Grid.LeavingEditEventHandler(this.celldataRowTemplate1column2_LeavingEdit);
      this.celldataRowTemplate1column2.Initialize("SCORE");
      // 
      // celldataRowTemplate1column3
      // 
      this.celldataRowTemplate1column3.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
      this.celldataRowTemplate1column3.ForeColor = System.Drawing.SystemColors.HotTrack;
      this.celldataRowTemplate1column3.MouseEnter += new System.EventHandler(this.celldataRowTemplate1column3_MouseEnter);
      this.celldataRowTemplate1column3.Click += new System.EventHandler(this.celldataRowTemplate1column3_Click);
      this.celldataRowTemplate1column3.MouseLeave += new System.EventHandler(this.celldataRowTemplate1column3_MouseLeave);
      this.celldataRowTemplate1column3.Initialize("OPTIONS");
      // 
      // celldataRowTemplate1column11
      // 
      this.celldataRowTemplate1column11.Initialize("ENABLE");
      // 
      // cellrowItemscolumn1
      // 
      this.cellrowItemscolumn1.Initialize("ID");
      // 
      // cellrowItemscolumn11
      // 
      this.cellrowItemscolumn11.Initialize("PARAMS");
      // 
      // cellrowItemscolumn12
      // 
      this.cellrowItemscolumn12.Initialize("TYPE");
      // 
      // cellrowItemscolumn13
      // 
      this.cellrowItemscolumn13.Initialize("DESC");
      // 
      // columnManagerRow1
      // 
      this.columnManagerRow1.AllowColumnReorder = false;
      this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column1);
      this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column2);
      this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column3);
      this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column11);
      this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column12);
      this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column13);
      this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column14);
      this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column15);
      this.columnManagerRow1.Height = 16;
      this.columnManagerRow1.Visible = false;
      // 
      // cellcolumnManagerRow1column1
      // 
      this.cellcolumnManagerRow1column1.Initialize("NAME");
      // 
      // cellcolumnManagerRow1column2
      // 
      this.cellcolumnManagerRow1column2.Initialize("SCORE");
      // 
      // cellcolumnManagerRow1column3
      // 
      this.cellcolumnManagerRow1column3.Initialize("OPTIONS");
      // 
      // cellcolumnManagerRow1column11
      // 
      this.cellcolumnManagerRow1column11.Initialize("ENABLE");
      // 
      // cellcolumnManagerRow1column12
      // 
      this.cellcolumnManagerRow1column12.Initialize("ID");
      // 
      // cellcolumnManagerRow1column13
      // 
      this.cellcolumnManagerRow1column13.Initialize("PARAMS");
      // 
      // cellcolumnManagerRow1column14
      // 
      this.cellcolumnManagerRow1column14.Initialize("TYPE");
      // 
      // cellcolumnManagerRow1column15
      // 
      this.cellcolumnManagerRow1column15.Initialize("DESC");
      // 
      // valueRow1
      // 
      this.valueRow1.BackColor = System.Drawing.Color.LightGray;
      this.valueRow1.CanBeCurrent = false;
      this.valueRow1.Cells.Add(this.cellvalueRow1NAME1);
      this.valueRow1.Cells.Add(this.cellvalueRow1SCORE1);
      this.valueRow1.Cells.Add(this.cellvalueRow1OPTIONS1);
      this.valueRow1.Cells.Add(this.cellvalueRow1ENABLE);
      this.valueRow1.Cells.Add(this.cellvalueRow1ID);
      this.valueRow1.Cells.Add(this.cellvalueRow1PARAMS);
      this.valueRow1.Cells.Add(this.cellvalueRow1TYPE);
      this.valueRow1.Cells.Add(this.cellvalueRow1DESC);
      this.valueRow1.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
      // 
      // cellvalueRow1NAME1
      // 
      this.cellvalueRow1NAME1.Value = "name";
      this.cellvalueRow1NAME1.Initialize("NAME");
      // 
      // cellvalueRow1SCORE1
      // 
      this.cellvalueRow1SCORE1.Value = "score";
      this.cellvalueRow1SCORE1.Initialize("SCORE");
      // 
      // cellvalueRow1OPTIONS1
      // 
      this.cellvalueRow1OPTIONS1.Value = "parameters";
      this.cellvalueRow1OPTIONS1.Initialize("OPTIONS");
      // 
      // cellvalueRow1ENABLE
      // 
      this.cellvalueRow1ENABLE.NullText = "enabled";
      this.cellvalueRow1ENABLE.Visible = false;
      this.cellvalueRow1ENABLE.Initialize("ENABLE");
      // 
      // cellvalueRow1ID
      // 
      this.cellvalueRow1ID.Initialize("ID");
      // 
      // cellvalueRow1PARAMS
      // 
      this.cellvalueRow1PARAMS.Initialize("PARAMS");
      // 
      // cellvalueRow1TYPE
      // 
      this.cellvalueRow1TYPE.Initialize("TYPE");
      // 
      // cellvalueRow1DESC
      // 
      this.cellvalueRow1DESC.Initialize("DESC");
      // 
      // textRow2
      // 
      this.textRow2.CanBeCurrent = false;
      this.textRow2.Height = 5;
      // 
      // textRow1
      // 
      this.textRow1.CanBeCurrent = false;
      this.textRow1.Height = 5;
      // 
      // rowThreshold
      // 
      this.rowThreshold.BackColor = System.Drawing.Color.LightGray;
      this.rowThreshold.Cells.Add(this.cellvalueRow1NAME);
      this.rowThreshold.Cells.Add(this.cellvalueRow1SCORE);
      this.rowThreshold.Cells.Add(this.cellvalueRow1OPTIONS);
      this.rowThreshold.Cells.Add(this.cellvalueRow1column1);
      this.rowThreshold.Cells.Add(this.cellrowThresholdcolumn1);
      this.rowThreshold.Cells.Add(this.cellrowThresholdcolumn11);
      this.rowThreshold.Cells.Add(this.cellrowThresholdcolumn12);
      this.rowThreshold.Cells.Add(this.cellrowThresholdcolumn13);
      this.rowThreshold.Height = 16;
      // 
      // cellvalueRow1NAME
      // 
      this.cellvalueRow1NAME.CanBeCurrent = false;
      this.cellvalueRow1NAME.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
      this.cellvalueRow1NAME.Value = "total threshold";
      this.cellvalueRow1NAME.Initialize("NAME");
      // 
      // cellvalueRow1SCORE
      // 
      this.cellvalueRow1SCORE.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
      this.cellvalueRow1SCORE.Value = "0";
      this.cellvalueRow1SCORE.Initialize("SCORE");
      // 
      // cellvalueRow1OPTIONS
      // 
      this.cellvalueRow1OPTIONS.CanBeCurrent = false;
      this.cellvalueRow1OPTIONS.Initialize("OPTIONS");
      // 
      // cellvalueRow1column1
      // 
      this.cellvalueRow1column1.CanBeCurrent = false;
      this.cellvalueRow1column1.Visible = false;
      this.cellvalueRow1column1.Initialize("ENABLE");
      // 
      // cellrowThresholdcolumn1
      // 
      this.cellrowThresholdcolumn1.Initialize("ID");
      // 
      // cellrowThresholdcolumn11
      // 
      this.cellrowThresholdcolumn11.Initialize("PARAMS");
      // 
      // cellrowThresholdcolumn12
      // 
      this.cellrowThresholdcolumn12.Initialize("TYPE");
      // 
      // cellrowThresholdcolumn13
      // 
      this.cellrowThresholdcolumn13.Initialize("DESC");
      // 
      // panel3
      // 
      this.panel3.Controls.Add(this.winPanel1);
      this.panel3.Controls.Add(this.panel4);
      this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
      this.panel3.Location = new System.Drawing.Point(0, 16);
      this.panel3.Name = "panel3";
      this.panel3.Size = new System.Drawing.Size(480, 252);
      this.panel3.TabIndex = 19;
      // 
      // winPanel1
      // 
      this.winPanel1.BorderStyle = Xceed.Editors.EnhancedBorderStyle.Etched;
      this.winPanel1.Controls.Add(this.gridItems);
      this.winPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
      this.winPanel1.Location = new System.Drawing.Point(0, 0);
      this.winPanel1.Name = "winPanel1";
      this.winPanel1.Size = new System.Drawing.Size(480, 226);
      this.winPanel1.TabIndex = 20;
      this.winPanel1.UIStyle = Xceed.UI.UIStyle.Office2003_Silver;
      // 
      // panel4
      // 
      this.panel4.Controls.Add(this.btnAdd);
      this.panel4.Controls.Add(this.panel5);
      this.panel4.Dock = System.Windows.Forms.DockStyle.Bottom;
      this.panel4.Location = new System.Drawing.Point(0, 226);
      this.panel4.Name = "panel4";
      this.panel4.Size = new System.Drawing.Size(480, 26);
      this.panel4.TabIndex = 19;
      // 
      // btnAdd
      // 
      this.btnAdd.Dock = System.Windows.Forms.DockStyle.Right;
      this.btnAdd.Location = new System.Drawing.Point(340, 2);
      this.btnAdd.Name = "btnAdd";
      this.btnAdd.Size = new System.Drawing.Size(160, 24);
      this.btnAdd.TabIndex = 2;
      this.btnAdd.Text = "Add component...";
      this.btnAdd.UIStyle = Xceed.UI.UIStyle.Office2003_Silver;
      this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
      // 
      // panel5
      // 
      this.panel5.Dock = System.Windows.Forms.DockStyle.Top;
      this.panel5.Location = new System.Drawing.Point(0, 0);
      this.panel5.Name = "panel5";
      this.panel5.Size = new System.Drawing.Size(480, 2);
      this.panel5.TabIndex = 0;
      // 
      // lblList
      // 
      this.lblList.Dock = System.Windows.Forms.DockStyle.Top;
      this.lblList.Location = new System.Drawing.Point(0, 0);
      this.lblList.Name = "lblList";
      this.lblList.Size = new System.Drawing.Size(480, 16);
      this.lblList.TabIndex = 20;
      this.lblList.Text = "list:";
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
      // checkBoxEditor1
      // 
      this.checkBoxEditor1.TemplateControl.Checked = false;
      this.checkBoxEditor1.TemplateControl.CheckState = System.Windows.Forms.CheckState.Unchecked;
      this.checkBoxEditor1.TemplateControl.Location = new System.Drawing.Point(0, 0);
      this.checkBoxEditor1.TemplateControl.Name = "";
      this.checkBoxEditor1.TemplateControl.TabIndex = 0;
      // 
      // numericEditor2
      // 
      this.numericEditor2.TemplateControl.AllowDropDown = false;
      this.numericEditor2.TemplateControl.BorderStyle = Xceed.Editors.EnhancedBorderStyle.None;
      this.numericEditor2.TemplateControl.Controls.Add(this.numericEditor2.TemplateControl.TextBoxArea);
      this.numericEditor2.TemplateControl.DropDownControl.CausesValidation = false;
      this.numericEditor2.TemplateControl.DropDownControl.Size = new System.Drawing.Size(135, 110);
      this.numericEditor2.TemplateControl.DropDownControl.TabIndex = 0;
      this.numericEditor2.TemplateControl.Location = new System.Drawing.Point(0, 0);
      this.numericEditor2.TemplateControl.Name = "";
      this.numericEditor2.TemplateControl.TabIndex = 0;
      this.numericEditor2.TemplateControl.TextPadding = new Xceed.Editors.Margins(2, 2, 0, 0);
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
      // numericEditor3
      // 
      this.numericEditor3.TemplateControl.AllowDropDown = false;
      this.numericEditor3.TemplateControl.BorderStyle = Xceed.Editors.EnhancedBorderStyle.None;
      this.numericEditor3.TemplateControl.Controls.Add(this.numericEditor3.TemplateControl.TextBoxArea);
      this.numericEditor3.TemplateControl.DropDownControl.CausesValidation = false;
      this.numericEditor3.TemplateControl.DropDownControl.Size = new System.Drawing.Size(135, 110);
      this.numericEditor3.TemplateControl.DropDownControl.TabIndex = 0;
      this.numericEditor3.TemplateControl.Location = new System.Drawing.Point(0, 0);
      this.numericEditor3.TemplateControl.Name = "";
      this.numericEditor3.TemplateControl.TabIndex = 0;
      this.numericEditor3.TemplateControl.TextPadding = new Xceed.Editors.Margins(2, 2, 0, 0);
      // 
      // textEditor4
      // 
      this.textEditor4.TemplateControl.BorderStyle = Xceed.Editors.EnhancedBorderStyle.None;
      this.textEditor4.TemplateControl.Controls.Add(this.textEditor4.TemplateControl.TextBoxArea);
      this.textEditor4.TemplateControl.DropDownButton = null;
      this.textEditor4.TemplateControl.Location = new System.Drawing.Point(0, 0);
      this.textEditor4.TemplateControl.Name = "";
      this.textEditor4.TemplateControl.TabIndex = 0;
      this.textEditor4.TemplateControl.TextPadding = new Xceed.Editors.Margins(2, 2, 0, 0);
      // 
      // ucStep_SpamComp64
      // 
      this.BackColor = System.Drawing.SystemColors.Window;
      this.Controls.Add(this.picCaption);
      this.Controls.Add(this.panel3);
      this.Controls.Add(this.lblList);
      this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
      this.Name = "ucStep_SpamComp64";
      this.Size = new System.Drawing.Size(480, 268);
      ((System.ComponentModel.ISupportInitialize)(this.picCaption)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridItems)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.rowItems)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.valueRow1)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.rowThreshold)).EndInit();
      this.panel3.ResumeLayout(false);
      this.winPanel1.ResumeLayout(false);
      this.panel4.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.textEditor1.TemplateControl)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.numericEditor1.TemplateControl)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.textEditor2.TemplateControl)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.numericEditor2.TemplateControl)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.textEditor3.TemplateControl)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.numericEditor3.TemplateControl)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.textEditor4.TemplateControl)).EndInit();
      this.ResumeLayout(false);

    }
    #endregion
    /// <summary>
    /// Opens the parameter dialog for the clicked row's component; the OPTIONS value is null for
    /// components of type None, so those cells open nothing.
    /// </summary>
    private void celldataRowTemplate1column3_Click(object sender, EventArgs e)
    {
      DataRow Row;

      if ( sender is DataCell && 
           ( sender as DataCell ).Value != null )
      {
        Row = (DataRow) ( sender as DataCell ).ParentRow;

        frmASParameters64 frmASParameters = new frmASParameters64((ISpamCharComponent) Row.Tag, 
                                                                  Row.Cells["NAME"].Value.ToString(),
                                                                  Row.Cells["DESC"].Value.ToString(),
                                                                  (Row.Tag as ISpamCharComponent).Parameters);
        // Only OK replaces the component's parameters; Cancel leaves them unchanged.
        if (frmASParameters.ShowDialog(FindForm()) == DialogResult.OK)
        {
          (Row.Tag as ISpamCharComponent).Parameters = frmASParameters.Parameters;
        } // if
      } // sender
    }

    private void celldataRowTemplate1column3_MouseEnter(object sender, EventArgs e)
    {
      // Shows a hand cursor only over cells that carry an Options link; the cursor is set on the
      // whole control and reset on leave.
      if ( (sender as DataCell).ParentRow.Cells["OPTIONS"].Value != null)
      {
        this.Cursor = Cursors.Hand;
      } // if
    }

    private void celldataRowTemplate1column3_MouseLeave(object sender, EventArgs e)
    {
      this.Cursor = Cursors.Default;
    }

    private void gridItems_SizeChanged(object sender, System.EventArgs e)
    {
      try
      {
        // The name column takes the width left after the other visible columns and a 30-pixel
        // margin; at the designer width of 478 that is 478 - (50 + 50 + 90 + 30) = 258. Any
        // exception during resizing is ignored.
        colName.Width = gridItems.ClientSize.Width - (colEnable.Width + colScore.Width + colOptions.Width +30);
      }
      catch
      {
      }
    }


    /// <summary>
    /// Keeps scores in the range -99..99: an empty value becomes 0, 150 becomes 99 and -120 becomes
    /// -99. A value that Convert.ToInt32 cannot parse throws.
    /// </summary>
    private void celldataRowTemplate1column2_LeavingEdit(object sender, Xceed.Grid.LeavingEditEventArgs e)
    {
      if (e.NewValue == null)
      {
        e.NewValue = 0;
      }
      else if (Convert.ToInt32(e.NewValue) > 99)
      {
        e.NewValue = 99;
      } // if/if
      else if (Convert.ToInt32(e.NewValue) < -99)
      {
        e.NewValue = -99;
      } // if/if
    }
  }
}
