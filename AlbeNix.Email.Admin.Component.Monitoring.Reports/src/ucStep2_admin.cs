/*
 * Lets the user pick who a folder report applies to: every user, or a listed set of users. Init
 * reads the report object and the "USERS" entry of ItemDataList.AdditionalObjects into the grid.
 * ValidateData writes the grid and radio choice back. The Except and Add buttons open dialogs that
 * update the "EXCLUDE_USERS" entry or append rows. Init attaches a RangeClick handler to the host
 * form's description control, and GetNextStep detaches it, so the two must run in pairs. Most
 * members catch exceptions and show them in frmException rather than rethrowing.
 */
#region using
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Reflection;
using Xceed.Grid;
using Xceed.UI;
using Xceed.Editors;
using System.ComponentModel;
using System.Resources;

using QuariTo.Common;
using QuariTo.Editor;
using QuariTo.AlbeNix.Email.Resources;
using QuariTo.AlbeNix.Email.Admin.Common;
using QuariTo.AlbeNix.Email.Data.Common;

#endregion

namespace QuariTo.AlbeNix.Email.Admin.Component
{
  /// <summary>
  /// Wizard step that also runs inside the properties form; PropertiesMode decides which host form
  /// type is cast to.
  /// </summary>
  public class ucStep2_admin : ucBaseWizard
  {
    #region controls

    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.Panel panelClient;
    /// <summary>
    /// Read-only list of chosen users; each row's Tag holds the ILicensedUser, and the NAME, TYPE,
    /// EMAIL and IMAGE cells only display its fields.
    /// </summary>
    private Xceed.Grid.GridControl gridItems;
    private Xceed.Grid.Column colName;
    private Xceed.Grid.Column colEmail;
    private Xceed.Grid.Column colImage;
    private Xceed.Grid.DataRow dataRowTemplate1;
    private Xceed.Grid.DataCell celldataRowTemplate1column1;
    private Xceed.Grid.DataCell celldataRowTemplate1column11;
    private Xceed.Grid.DataCell celldataRowTemplate1column13;
    private Xceed.Grid.ColumnManagerRow columnManagerRow1;
    private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column1;
    private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column11;
    private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column13;
    private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column12;
    private Xceed.Grid.DataCell celldataRowTemplate1column12;
    private System.Windows.Forms.Panel panelUserOptions;
    private System.Windows.Forms.RadioButton radioAllUsers;
    private System.Windows.Forms.RadioButton radioSelUsers;
    private Xceed.Grid.Column colType;
    private Xceed.Grid.Column colPath;
    private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column14;
    private Xceed.Grid.DataCell celldataRowTemplate1column14;
    private System.Windows.Forms.ImageList imagelistItems;
    private System.Windows.Forms.Panel panelUsers_Buttons;
    private Xceed.Editors.WinButton btnExcept;
    private Xceed.Editors.WinButton btnAddUser;
    private Xceed.Editors.WinPanel winPanel2;
    private Xceed.Editors.WinButton btnRemoveUser;
    private System.Windows.Forms.Panel panelUsers_sep1;
    private Xceed.Grid.Editors.TextEditor textEditor1;
    private Xceed.Grid.Editors.TextEditor textEditor2;
    private Xceed.Grid.Viewers.NumericViewer numericViewer1;
    private Xceed.Grid.Editors.NumericEditor numericEditor1;
    private Xceed.Grid.Editors.TextEditor textEditor3;
    private Xceed.Grid.Editors.TextEditor textEditor4;
    /// <summary>
    /// Hidden at runtime; its image is only handed out by Init as the wizard and properties
    /// picture.
    /// </summary>
    private System.Windows.Forms.PictureBox picCaption;
    private Xceed.Editors.WinPanel winPanel1;

    #endregion

    #region constructors

    public ucStep2_admin()
    {
      try
      {
        //
        // necessary for windows forms designer
        //
        InitializeComponent();

        //
        // apply default font for all controls
        //
        FontUtils.UpdateFont(this);

        //
        // load control size
        //
        LayoutUtils.LoadControlSize(Assembly.GetExecutingAssembly(), this);

        // Localized texts replace the placeholder captions set in InitializeComponent, so this
        // must run after it.
        radioAllUsers.Text = ResourceUtils.GetString("PP4_REPORTJOBS_WIZARD_STEP2_ADMIN_RADIOALLUSERS");
        radioSelUsers.Text = ResourceUtils.GetString("PP4_REPORTJOBS_WIZARD_STEP2_ADMIN_RADIOSELUSERS");
        colName.Title = ResourceUtils.GetString("PP4_REPORTJOBS_WIZARD_STEP2_ADMIN_COLNAME");
        colType.Title = ResourceUtils.GetString("PP4_REPORTJOBS_WIZARD_STEP2_ADMIN_COLTYPE");
        colEmail.Title = ResourceUtils.GetString("PP4_REPORTJOBS_WIZARD_STEP2_ADMIN_COLEMAIL");
        colImage.CellViewer = new XceedImageViewer(imagelistItems);

        btnAddUser.Text = ResourceUtils.GetString("BTN_ADD");
        btnRemoveUser.Text = ResourceUtils.GetString("BTN_REMOVE");
        btnExcept.Text = ResourceUtils.GetString("BTN_EXCEPT");
      }
      catch (Exception e)
      {
        // The error is shown and construction still finishes, so the control can be left partly
        // set up.
        frmException fe = new frmException(e);
        fe.ShowDialog();
      }
    }
    #endregion

    #region public methods

    /// <summary>
    /// Saves the control size before disposal, mirroring the LoadControlSize call in the
    /// constructor.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      try
      {
        if (disposing)
        {
          //
          // save control size
          //
          LayoutUtils.SaveControlSize(Assembly.GetExecutingAssembly(), this);

          // Releasing the Components.
          if (components != null)
          {
            components.Dispose();
          }
        }

        base.Dispose(disposing);
      }
      catch (Exception e)
      {
        frmException fe = new frmException(e);
        fe.ShowDialog();
      }
    }

    #region INavigationControl Members

    public override void Init(
        out string Title,
        out string TitleDesc,
        out string InformationText,
        out Image WizardImage,
        out Image PropertiesImage,
        out int StepIndex,
        out int StepCount,
        out bool EnableBack,
        out bool EnableNext)
    {
      // Reports this page as step 2 of 6 with Back disabled; these outputs are assigned before the
      // try so they are set even if the rest fails.
      StepIndex = 2;
      StepCount = 6;
      Title = ResourceUtils.GetString("PP4_REPORTJOBS_WIZARD_STEP2_ADMIN_TITLE");
      TitleDesc = ResourceUtils.GetString("PP4_REPORTJOBS_WIZARD_STEP2_ADMIN_TITLEDESC");
      InformationText = "";  // no information text for this step
      WizardImage = picCaption.Image;
      PropertiesImage = picCaption.Image;
      EnableBack = false;
      EnableNext = true;

      try
      {
        // FindForm is cast with "as", so a host of the other form type gives null and the
        // resulting exception is caught below.
        if (PropertiesMode)
        {
          (FindForm() as frmProperties).ShowDescription = true;
          (FindForm() as frmProperties).DescriptionControl.RangeClick += new RangeClickEventHandler(ComponentFolderReportDescriptionUtils.Description_RangeClick);
        }
        else
        {
          (FindForm() as frmWizard).ShowDescription = true;
          (FindForm() as frmWizard).DescriptionControl.RangeClick += new RangeClickEventHandler(ComponentFolderReportDescriptionUtils.Description_RangeClick);
        }

        // In all-users mode the grid is left empty; setting Checked raises
        // radioAllUsers_CheckedChanged, which hides the grid.
        if ((ItemDataList.Object as IFolderReport).AllUsers)
        {
          radioAllUsers.Checked = true;
        }
        else
        {
          // build list of recipients
          if (ItemDataList.AdditionalObjects.ContainsKey("USERS"))
          {
            // The stored list is typed List<object>, and each entry is cast to ILicensedUser as it
            // is enumerated.
            foreach (ILicensedUser user in ItemDataList.AdditionalObjects["USERS"] as List<object>)
            {
              DataRow row = gridItems.DataRows.AddNew();

              row.Cells["IMAGE"].Value = (int)user.Type;
              row.Cells["NAME"].Value = user.Name;
              row.Cells["TYPE"].Value = user.TypeString;
              row.Cells["EMAIL"].Value = user.EmailAddress;
              row.Tag = user;

              // Commits the row created by AddNew; the cells are filled between the two calls.
              row.EndEdit();
            }
          }

          radioSelUsers.Checked = true;
        }

        // Refreshes the rule description for the users part after the radio and grid reflect the
        // stored data.
        UpdateRuleDescription(RuleDescriptionTypeEnum.ItemUsers, false);
      }
      catch (Exception e)
      {
        frmException fe = new frmException(e);
        fe.ShowDialog();
      }
    }

    /// <summary>
    /// Rewrites the "USERS" entry from the grid on every call, even in all-users mode and even when
    /// validation then fails. btnDel_Click relies on this side effect.
    /// </summary>
    public override bool ValidateData(bool ShowMessages)
    {
      try
      {
        // clear current list 
        if (ItemDataList.AdditionalObjects.ContainsKey("USERS"))
          ItemDataList.AdditionalObjects.Remove("USERS");

        // put new list in
        ItemDataList.AdditionalObjects.Add("USERS", XceedUtils.GetAllRowsColumn(gridItems.DataRows, null, false));

        (ItemDataList.Object as IFolderReport).AllUsers = radioAllUsers.Checked;
        (ItemDataList.Object as IFolderReport).HasUserExclude = (ItemDataList.AdditionalObjects.ContainsKey("EXCLUDE_USERS") && (ItemDataList.AdditionalObjects["EXCLUDE_USERS"] as List<ILicensedUser>).Count > 0);

        // check for messages
        if (radioSelUsers.Checked && (XceedUtils.GetAllRowsColumn(gridItems.DataRows, null, false)).Count == 0)
        {
          // ShowMessages is false when called from btnDel_Click, so removing rows never pops up
          // this message.
          if (ShowMessages)
          {
            //
            // show invalid data
            //
            MessageBox.Show(
              FindForm(),
              ResourceUtils.GetString("PP4_REPORTJOBS_WIZARD_STEP2_ADMIN_VALIDATION_NOUSERSELECTED"),
              ResourceUtils.GetString("MSGBOX_INFORMATION_CAPTION"),
              MessageBoxButtons.OK, MessageBoxIcon.Information);
          }

          // Fails only in selected-users mode with an empty grid; for example, two rows give Count
          // 2 and the method returns true.
          return false;
        }

        return true;
      }
      catch (Exception e)
      {
        frmException fe = new frmException(e);
        fe.ShowDialog();
      }

      // Reached only after an exception was shown; the step is then reported as valid.
      return true;
    }

    /// <summary>
    /// Detaches the handler added in Init. A new delegate over the same static method compares
    /// equal, so the earlier subscription is removed.
    /// </summary>
    public override ucBaseWizard GetNextStep()
    {
      try
      {
        if (PropertiesMode)
        {
          (FindForm() as frmProperties).DescriptionControl.RangeClick -= new RangeClickEventHandler(ComponentFolderReportDescriptionUtils.Description_RangeClick);
        }
        else
        {
          (FindForm() as frmWizard).DescriptionControl.RangeClick -= new RangeClickEventHandler(ComponentFolderReportDescriptionUtils.Description_RangeClick);
        }

        // Returns null instead if detaching throws.
        return new ucStep3();
      }
      catch (Exception e)
      {
        frmException fe = new frmException(e);
        fe.ShowDialog();
      }

      return null;
    }

    #endregion

    #endregion

    #region private methods

    #region event handlers

    /// <summary>
    /// Passes the current grid users and the existing exclusion list to the dialog. On OK, the
    /// "EXCLUDE_USERS" entry is replaced by the dialog's selection.
    /// </summary>
    private void btnExcept_Click(object sender, EventArgs e)
    {
      try
      {
        using (frmRuleExceptDialog dlg = new frmRuleExceptDialog(Installation))
        {
          // The wait cursor covers only gathering the data and filling the dialog, not the modal
          // display.
          using (new SleepCursor(FindForm()))
          {
            List<ILicensedUser> selectedUsers = new List<ILicensedUser>();

            foreach (ILicensedUser user in XceedUtils.GetAllRowsColumn(gridItems.DataRows, null, false))
              selectedUsers.Add(user);

            // Creates an empty exclusion list so FillList always gets a list; on Cancel this empty
            // list stays stored.
            if (!ItemDataList.AdditionalObjects.ContainsKey("EXCLUDE_USERS"))
              ItemDataList.AdditionalObjects.Add("EXCLUDE_USERS", new List<ILicensedUser>());

            dlg.FillList((List<ILicensedUser>)ItemDataList.AdditionalObjects["EXCLUDE_USERS"], selectedUsers);
          }

          // Remove before Add keeps the key from already existing when the new list is added.
          if (dlg.ShowDialog(this) == DialogResult.OK)
          {
            if (ItemDataList.AdditionalObjects.ContainsKey("EXCLUDE_USERS"))
              ItemDataList.AdditionalObjects.Remove("EXCLUDE_USERS");

            ItemDataList.AdditionalObjects.Add("EXCLUDE_USERS", dlg.SelectedUsers);

            UpdateRuleDescription(RuleDescriptionTypeEnum.ItemUsers, false);
          }
        }
      }
      catch (Exception ex)
      {
        frmException fe = new frmException(ex);
        fe.ShowDialog();
      }
    }

    /// <summary>
    /// Hands the users already in the grid to the selection dialog. On OK, each returned user is
    /// appended as a row in the same layout Init uses.
    /// </summary>
    private void btnNew_Click(object sender, EventArgs e)
    {
      try
      {
        using (frmRuleSelectUsers dlg = new frmRuleSelectUsers(Installation))
        {
          using (new SleepCursor(FindForm()))
          {
            List<ILicensedUser> selectedUsers = new List<ILicensedUser>();

            foreach (ILicensedUser user in XceedUtils.GetAllRowsColumn(gridItems.DataRows, null, false))
              selectedUsers.Add(user);

            dlg.FillList(selectedUsers);
          }

          if (dlg.ShowDialog(FindForm()) == DialogResult.OK)
          {
            foreach (ILicensedUser user in dlg.SelectedUsers)
            {
              DataRow row = gridItems.DataRows.AddNew();

              row.Cells["IMAGE"].Value = (int)user.Type;
              row.Cells["NAME"].Value = user.Name;
              row.Cells["TYPE"].Value = user.TypeString;
              row.Cells["EMAIL"].Value = user.EmailAddress;
              row.Tag = user;

              row.EndEdit();
            }

            // Passes true here, unlike Init and the radio handler, which pass false.
            UpdateRuleDescription(RuleDescriptionTypeEnum.ItemUsers, true);
          }
        }
      }
      catch (Exception ex)
      {
        frmException fe = new frmException(ex);
        fe.ShowDialog();
      }
    }

    /// <summary>
    /// Removes the selected rows and then resyncs the "USERS" entry through ValidateData.
    /// </summary>
    private void btnDel_Click(object sender, EventArgs e)
    {
      try
      {
        // remove selected users from the grid
        while (gridItems.SelectedRows.Count > 0)
          gridItems.SelectedRows[0].Remove();

        // force validation to get list
        ValidateData(false);

        // update description when the list is empty
        if (gridItems.DataRows.Count == 0)
          UpdateRuleDescription(RuleDescriptionTypeEnum.ItemUsers, true);
      }
      catch (Exception ex)
      {
        frmException fe = new frmException(ex);
        fe.ShowDialog();
      }
    }

    private void gridItems_SelectedRowsChanged(object sender, EventArgs e)
    {
      try
      {
        // Keeps Remove usable only while at least one row is selected.
        btnRemoveUser.Enabled = gridItems.SelectedRows.Count > 0;
      }
      catch (Exception ex)
      {
        frmException fe = new frmException(ex);
        fe.ShowDialog();
      }
    }

    /// <summary>
    /// Wired to both radio buttons, so one switch fires it twice (uncheck, then check). It reads
    /// radioSelUsers rather than sender, so both calls end in the same state.
    /// </summary>
    private void radioAllUsers_CheckedChanged(object sender, EventArgs e)
    {
      try
      {
        gridItems.Visible = radioSelUsers.Checked;
        btnAddUser.Enabled = radioSelUsers.Checked;
        // Remove needs both selected-users mode and a row selection; hiding the grid alone does
        // not clear SelectedRows.
        btnRemoveUser.Enabled = radioSelUsers.Checked && gridItems.SelectedRows.Count > 0;

        UpdateRuleDescription(RuleDescriptionTypeEnum.ItemUsers, false);
      }
      catch (Exception ex)
      {
        frmException fe = new frmException(ex);
        fe.ShowDialog();
      }
    }

    #endregion
    #endregion

    #region Designer Generated Code
    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ucStep2_admin));
      this.panelClient = new System.Windows.Forms.Panel();
      this.winPanel1 = new Xceed.Editors.WinPanel();
      this.gridItems = new Xceed.Grid.GridControl();
      this.colName = new Xceed.Grid.Column();
      this.colEmail = new Xceed.Grid.Column();
      this.colImage = new Xceed.Grid.Column();
      this.colType = new Xceed.Grid.Column();
      this.colPath = new Xceed.Grid.Column();
      this.dataRowTemplate1 = new Xceed.Grid.DataRow();
      this.celldataRowTemplate1column1 = new Xceed.Grid.DataCell();
      this.celldataRowTemplate1column11 = new Xceed.Grid.DataCell();
      this.celldataRowTemplate1column13 = new Xceed.Grid.DataCell();
      this.celldataRowTemplate1column12 = new Xceed.Grid.DataCell();
      this.celldataRowTemplate1column14 = new Xceed.Grid.DataCell();
      this.columnManagerRow1 = new Xceed.Grid.ColumnManagerRow();
      this.cellcolumnManagerRow1column1 = new Xceed.Grid.ColumnManagerCell();
      this.cellcolumnManagerRow1column11 = new Xceed.Grid.ColumnManagerCell();
      this.cellcolumnManagerRow1column13 = new Xceed.Grid.ColumnManagerCell();
      this.cellcolumnManagerRow1column12 = new Xceed.Grid.ColumnManagerCell();
      this.cellcolumnManagerRow1column14 = new Xceed.Grid.ColumnManagerCell();
      this.panelUserOptions = new System.Windows.Forms.Panel();
      this.radioSelUsers = new System.Windows.Forms.RadioButton();
      this.radioAllUsers = new System.Windows.Forms.RadioButton();
      this.panelUsers_Buttons = new System.Windows.Forms.Panel();
      this.btnExcept = new Xceed.Editors.WinButton();
      this.btnAddUser = new Xceed.Editors.WinButton();
      this.winPanel2 = new Xceed.Editors.WinPanel();
      this.btnRemoveUser = new Xceed.Editors.WinButton();
      this.panelUsers_sep1 = new System.Windows.Forms.Panel();
      this.imagelistItems = new System.Windows.Forms.ImageList(this.components);
      this.textEditor1 = new Xceed.Grid.Editors.TextEditor();
      this.textEditor2 = new Xceed.Grid.Editors.TextEditor();
      this.numericViewer1 = new Xceed.Grid.Viewers.NumericViewer();
      this.numericEditor1 = new Xceed.Grid.Editors.NumericEditor();
      this.textEditor3 = new Xceed.Grid.Editors.TextEditor();
      this.textEditor4 = new Xceed.Grid.Editors.TextEditor();
      this.picCaption = new System.Windows.Forms.PictureBox();
      this.panelClient.SuspendLayout();
      this.winPanel1.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.gridItems)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).BeginInit();
      this.panelUserOptions.SuspendLayout();
      this.panelUsers_Buttons.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.textEditor1.TemplateControl)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.textEditor2.TemplateControl)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.numericEditor1.TemplateControl)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.textEditor3.TemplateControl)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.textEditor4.TemplateControl)).BeginInit();
      this.SuspendLayout();
      // 
      // panelClient
      // 
      this.panelClient.Controls.Add(this.winPanel1);
      this.panelClient.Controls.Add(this.panelUserOptions);
      this.panelClient.Controls.Add(this.panelUsers_Buttons);
      this.panelClient.Dock = System.Windows.Forms.DockStyle.Fill;
      this.panelClient.Location = new System.Drawing.Point(0, 0);
      this.panelClient.Name = "panelClient";
      this.panelClient.Size = new System.Drawing.Size(516, 372);
      this.panelClient.TabIndex = 0;
      // 
      // winPanel1
      // 
      this.winPanel1.BorderStyle = Xceed.Editors.EnhancedBorderStyle.Etched;
      this.winPanel1.Controls.Add(this.gridItems);
      this.winPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
      this.winPanel1.Location = new System.Drawing.Point(0, 40);
      this.winPanel1.Name = "winPanel1";
      this.winPanel1.Size = new System.Drawing.Size(516, 306);
      this.winPanel1.TabIndex = 61;
      this.winPanel1.UIStyle = Xceed.UI.UIStyle.Office2010;
      // 
      // gridItems
      // 
      this.gridItems.AllowCellNavigation = false;
      this.gridItems.WordWrap = false;
      this.gridItems.Trimming = System.Drawing.StringTrimming.None;
      this.gridItems.BorderStyle = System.Windows.Forms.BorderStyle.None;
      this.gridItems.Columns.Add(this.colName);
      this.gridItems.Columns.Add(this.colEmail);
      this.gridItems.Columns.Add(this.colImage);
      this.gridItems.Columns.Add(this.colType);
      this.gridItems.Columns.Add(this.colPath);
      this.gridItems.DataRowTemplate = this.dataRowTemplate1;
      this.gridItems.Dock = System.Windows.Forms.DockStyle.Fill;
      this.gridItems.FixedColumnSplitter.Visible = false;
      this.gridItems.FixedHeaderRows.Add(this.columnManagerRow1);
      this.gridItems.GridLineBackColor = System.Drawing.Color.Transparent;
      this.gridItems.GridLineColor = System.Drawing.Color.Transparent;
      this.gridItems.Location = new System.Drawing.Point(0, 0);
      this.gridItems.Name = "gridItems";
      this.gridItems.ReadOnly = true;
      this.gridItems.RowSelectorPane.Visible = false;
      this.gridItems.ShowFocusRectangle = false;
      this.gridItems.Size = new System.Drawing.Size(514, 304);
      this.gridItems.TabIndex = 56;
      this.gridItems.UIStyle = Xceed.UI.UIStyle.Office2010;
      this.gridItems.SelectedRowsChanged += new EventHandler(this.gridItems_SelectedRowsChanged);
      // 
      // colName
      // 
      this.colName.CanBeGrouped = false;
      this.colName.SortDirection = Xceed.Grid.SortDirection.None;
      this.colName.Title = "NAME";
      this.colName.VisibleIndex = 1;
      this.colName.Width = 150;
      this.colName.Initialize("NAME", typeof(string));
      // 
      // colEmail
      // 
      this.colEmail.FormatSpecifier = "";
      this.colEmail.SortDirection = Xceed.Grid.SortDirection.None;
      this.colEmail.Title = "EMAIL";
      this.colEmail.VisibleIndex = 3;
      this.colEmail.Width = 200;
      this.colEmail.Initialize("EMAIL", typeof(string));
      // 
      // colImage
      // 
      this.colImage.CanBeSorted = false;
      this.colImage.MaxWidth = 18;
      this.colImage.MinWidth = 18;
      this.colImage.Title = "";
      this.colImage.VisibleIndex = 0;
      this.colImage.Width = 18;
      this.colImage.Initialize("IMAGE", typeof(int));
      // 
      // colType
      // 
      this.colType.VisibleIndex = 2;
      this.colType.Width = 100;
      this.colType.Initialize("TYPE", typeof(string));
      // 
      // colPath
      // 
      this.colPath.Visible = false;
      this.colPath.VisibleIndex = 4;
      this.colPath.Initialize("PATH", typeof(string));
      // 
      // dataRowTemplate1
      // 
      this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column1);
      this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column11);
      this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column13);
      this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column12);
      this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column14);
      this.dataRowTemplate1.ShowTreeLine = true;
      // 
      // celldataRowTemplate1column1
      // 
      this.celldataRowTemplate1column1.Initialize("NAME");
      // 
      // celldataRowTemplate1column11
      // 
      this.celldataRowTemplate1column11.Initialize("EMAIL");
      // 
      // celldataRowTemplate1column13
      // 
      this.celldataRowTemplate1column13.Initialize("IMAGE");
      // 
      // celldataRowTemplate1column12
      // 
      this.celldataRowTemplate1column12.Initialize("TYPE");
      // 
      // celldataRowTemplate1column14
      // 
      this.celldataRowTemplate1column14.Initialize("PATH");
      // 
      // columnManagerRow1
      // 
      this.columnManagerRow1.AllowColumnReorder = false;
      this.columnManagerRow1.AutoHeightMode = Xceed.Grid.AutoHeightMode.None;
      this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column1);
      this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column11);
      this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column13);
      this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column12);
      this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column14);
      this.columnManagerRow1.Height = 16;
      // 
      // cellcolumnManagerRow1column1
      // 
      this.cellcolumnManagerRow1column1.Initialize("NAME");
      // 
      // cellcolumnManagerRow1column11
      // 
      this.cellcolumnManagerRow1column11.Initialize("EMAIL");
      // 
      // cellcolumnManagerRow1column13
      // 
      this.cellcolumnManagerRow1column13.Initialize("IMAGE");
      // 
      // cellcolumnManagerRow1column12
      // 
      this.cellcolumnManagerRow1column12.Initialize("TYPE");
      // 
      // cellcolumnManagerRow1column14
      // 
      this.cellcolumnManagerRow1column14.Initialize("PATH");
      // 
      // panelUserOptions
      // 
      this.panelUserOptions.Controls.Add(this.radioSelUsers);
      this.panelUserOptions.Controls.Add(this.radioAllUsers);
      this.panelUserOptions.Dock = System.Windows.Forms.DockStyle.Top;
      this.panelUserOptions.Location = new System.Drawing.Point(0, 0);
      this.panelUserOptions.Name = "panelUserOptions";
      this.panelUserOptions.Size = new System.Drawing.Size(516, 40);
      this.panelUserOptions.TabIndex = 0;
      // 
      // radioSelUsers
      // 
      this.radioSelUsers.Dock = System.Windows.Forms.DockStyle.Top;
      this.radioSelUsers.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      this.radioSelUsers.Location = new System.Drawing.Point(0, 20);
      this.radioSelUsers.Name = "radioSelUsers";
      this.radioSelUsers.Size = new System.Drawing.Size(516, 20);
      this.radioSelUsers.TabIndex = 2;
      this.radioSelUsers.Text = "ONLY THE FOLLOWING USERS";
      this.radioSelUsers.CheckedChanged += new System.EventHandler(this.radioAllUsers_CheckedChanged);
      // 
      // radioAllUsers
      // 
      this.radioAllUsers.Dock = System.Windows.Forms.DockStyle.Top;
      this.radioAllUsers.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      this.radioAllUsers.Location = new System.Drawing.Point(0, 0);
      this.radioAllUsers.Name = "radioAllUsers";
      this.radioAllUsers.Size = new System.Drawing.Size(516, 20);
      this.radioAllUsers.TabIndex = 1;
      this.radioAllUsers.Text = "ALL USERS";
      this.radioAllUsers.CheckedChanged += new System.EventHandler(this.radioAllUsers_CheckedChanged);
      // 
      // panelUsers_Buttons
      // 
      this.panelUsers_Buttons.Controls.Add(this.btnExcept);
      this.panelUsers_Buttons.Controls.Add(this.btnAddUser);
      this.panelUsers_Buttons.Controls.Add(this.winPanel2);
      this.panelUsers_Buttons.Controls.Add(this.btnRemoveUser);
      this.panelUsers_Buttons.Controls.Add(this.panelUsers_sep1);
      this.panelUsers_Buttons.Dock = System.Windows.Forms.DockStyle.Bottom;
      this.panelUsers_Buttons.Location = new System.Drawing.Point(0, 346);
      this.panelUsers_Buttons.Name = "panelUsers_Buttons";
      this.panelUsers_Buttons.Size = new System.Drawing.Size(516, 26);
      this.panelUsers_Buttons.TabIndex = 60;
      // 
      // btnExcept
      // 
      this.btnExcept.Dock = System.Windows.Forms.DockStyle.Left;
      this.btnExcept.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.btnExcept.Location = new System.Drawing.Point(0, 2);
      this.btnExcept.Name = "btnExcept";
      this.btnExcept.Size = new System.Drawing.Size(92, 24);
      this.btnExcept.TabIndex = 18;
      this.btnExcept.Text = "except";
      this.btnExcept.UIStyle = Xceed.UI.UIStyle.Office2010;
      this.btnExcept.Click += new System.EventHandler(this.btnExcept_Click);
      // 
      // btnAddUser
      // 
      this.btnAddUser.Dock = System.Windows.Forms.DockStyle.Right;
      this.btnAddUser.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.btnAddUser.Location = new System.Drawing.Point(328, 2);
      this.btnAddUser.Name = "btnAddUser";
      this.btnAddUser.Size = new System.Drawing.Size(92, 24);
      this.btnAddUser.TabIndex = 15;
      this.btnAddUser.Text = "add";
      this.btnAddUser.UIStyle = Xceed.UI.UIStyle.Office2010;
      this.btnAddUser.Click += new System.EventHandler(this.btnNew_Click);
      // 
      // winPanel2
      // 
      this.winPanel2.Dock = System.Windows.Forms.DockStyle.Right;
      this.winPanel2.Location = new System.Drawing.Point(420, 2);
      this.winPanel2.Name = "winPanel2";
      this.winPanel2.Size = new System.Drawing.Size(4, 24);
      this.winPanel2.TabIndex = 16;
      // 
      // btnRemoveUser
      // 
      this.btnRemoveUser.Dock = System.Windows.Forms.DockStyle.Right;
      this.btnRemoveUser.Enabled = false;
      this.btnRemoveUser.Location = new System.Drawing.Point(424, 2);
      this.btnRemoveUser.Name = "btnRemoveUser";
      this.btnRemoveUser.Size = new System.Drawing.Size(92, 24);
      this.btnRemoveUser.TabIndex = 17;
      this.btnRemoveUser.Text = "remove";
      this.btnRemoveUser.UIStyle = Xceed.UI.UIStyle.Office2010;
      this.btnRemoveUser.Click += new System.EventHandler(this.btnDel_Click);
      // 
      // panelUsers_sep1
      // 
      this.panelUsers_sep1.Dock = System.Windows.Forms.DockStyle.Top;
      this.panelUsers_sep1.Location = new System.Drawing.Point(0, 0);
      this.panelUsers_sep1.Name = "panelUsers_sep1";
      this.panelUsers_sep1.Size = new System.Drawing.Size(516, 2);
      this.panelUsers_sep1.TabIndex = 11;
      // 
      // imagelistItems
      // 
      this.imagelistItems.ImageSize = new System.Drawing.Size(16, 16);
      this.imagelistItems.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imagelistItems.ImageStream")));
      this.imagelistItems.TransparentColor = System.Drawing.Color.Magenta;
      // 
      // textEditor1
      // 
      this.textEditor1.TemplateControl.BorderStyle = Xceed.Editors.EnhancedBorderStyle.None;
      this.textEditor1.TemplateControl.Controls.Add(this.textEditor1.TemplateControl.TextBoxArea);
      this.textEditor1.TemplateControl.DropDownButton = null;
      this.textEditor1.TemplateControl.Location = new System.Drawing.Point(0, 0);
      this.textEditor1.TemplateControl.Name = "";
      this.textEditor1.TemplateControl.TabIndex = 0;
      this.textEditor1.TemplateControl.TextBoxArea.Name = "";
      this.textEditor1.TemplateControl.TextBoxArea.SelectOnFocus = true;
      this.textEditor1.TemplateControl.TextBoxArea.TabIndex = 0;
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
      this.textEditor2.TemplateControl.TextBoxArea.Name = "";
      this.textEditor2.TemplateControl.TextBoxArea.SelectOnFocus = true;
      this.textEditor2.TemplateControl.TextBoxArea.TabIndex = 0;
      this.textEditor2.TemplateControl.TextPadding = new Xceed.Editors.Margins(2, 2, 0, 0);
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
      this.numericEditor1.TemplateControl.TextBoxArea.Name = "";
      this.numericEditor1.TemplateControl.TextBoxArea.SelectOnFocus = true;
      this.numericEditor1.TemplateControl.TextBoxArea.TabIndex = 0;
      this.numericEditor1.TemplateControl.TextPadding = new Xceed.Editors.Margins(2, 2, 0, 0);
      // 
      // textEditor3
      // 
      this.textEditor3.TemplateControl.BorderStyle = Xceed.Editors.EnhancedBorderStyle.None;
      this.textEditor3.TemplateControl.Controls.Add(this.textEditor3.TemplateControl.TextBoxArea);
      this.textEditor3.TemplateControl.DropDownButton = null;
      this.textEditor3.TemplateControl.Location = new System.Drawing.Point(0, 0);
      this.textEditor3.TemplateControl.Name = "";
      this.textEditor3.TemplateControl.TabIndex = 0;
      this.textEditor3.TemplateControl.TextBoxArea.Name = "";
      this.textEditor3.TemplateControl.TextBoxArea.SelectOnFocus = true;
      this.textEditor3.TemplateControl.TextBoxArea.TabIndex = 0;
      this.textEditor3.TemplateControl.TextPadding = new Xceed.Editors.Margins(2, 2, 0, 0);
      // 
      // textEditor4
      // 
      this.textEditor4.TemplateControl.BorderStyle = Xceed.Editors.EnhancedBorderStyle.None;
      this.textEditor4.TemplateControl.Controls.Add(this.textEditor4.TemplateControl.TextBoxArea);
      this.textEditor4.TemplateControl.DropDownButton = null;
      this.textEditor4.TemplateControl.Location = new System.Drawing.Point(0, 0);
      this.textEditor4.TemplateControl.Name = "";
      this.textEditor4.TemplateControl.TabIndex = 0;
      this.textEditor4.TemplateControl.TextBoxArea.Name = "";
      this.textEditor4.TemplateControl.TextBoxArea.SelectOnFocus = true;
      this.textEditor4.TemplateControl.TextBoxArea.TabIndex = 0;
      this.textEditor4.TemplateControl.TextPadding = new Xceed.Editors.Margins(2, 2, 0, 0);
      // 
      // picCaption
      // 
      this.picCaption.Image = ((System.Drawing.Image)(resources.GetObject("picCaption.Image")));
      this.picCaption.Location = new System.Drawing.Point(244, 170);
      this.picCaption.Name = "picCaption";
      this.picCaption.Size = new System.Drawing.Size(28, 32);
      this.picCaption.TabIndex = 8;
      this.picCaption.TabStop = false;
      this.picCaption.Visible = false;
      // 
      // ucStep2_admin
      // 
      this.BackColor = System.Drawing.SystemColors.Window;
      this.Controls.Add(this.picCaption);
      this.Controls.Add(this.panelClient);
      this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.Name = "ucStep2_admin";
      this.Size = new System.Drawing.Size(516, 372);
      this.panelClient.ResumeLayout(false);
      this.winPanel1.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.gridItems)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).EndInit();
      this.panelUserOptions.ResumeLayout(false);
      this.panelUsers_Buttons.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.textEditor1.TemplateControl)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.textEditor2.TemplateControl)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.numericEditor1.TemplateControl)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.textEditor3.TemplateControl)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.textEditor4.TemplateControl)).EndInit();
      this.ResumeLayout(false);
    }
    #endregion
  }
}
