/*
 * Runs the users step of a wizard: a grid of licensed users plus an All/Selected choice, all kept
 * in the ItemDataList that the step shares with its base class. LoadPropertyData reads the stored
 * conditions, exceptions and user rows into AdditionalObjects under CONDITIONS, EXCEPTIONS, USERS
 * and EXCLUDE_USERS. Init then fills the grid and radio buttons from USERS and from the setting's
 * UserScope. The add and remove buttons change the grid, and ValidateData copies the grid back
 * into USERS and writes the scope into the setting data. SavePropertyData writes the setting,
 * replaces the stored user rows and reconciles condition rows against the installation's condition
 * list, and most methods show exceptions in an frmException dialog instead of passing them on.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

using QuariTo.Common;
using QuariTo.ActiveDirectory;
using QuariTo.AlbeNix.Email.Resources;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Admin.Common;

using Xceed.Grid;
using Xceed.Grid.Editors;
using Xceed.Grid.Viewers;

using System.ComponentModel;

namespace QuariTo.AlbeNix.Email.Admin.Component
{
  /// <summary>
  /// Summary description for ucStep_Users.
  /// </summary>
  public class ucStep_Users : ucBaseWizard
  {

    #region DATA MEMBERS

    /// <summary>
    /// Required designer variable.
    /// </summary>
    private IContainer components;
    #endregion

    #region CONTROLS
    private System.Windows.Forms.Panel panelClient;
    /// <summary>
    /// Read-only grid whose columns are keyed NAME, EMAIL, IMAGE, TYPE and PATH; Init and
    /// btnNew_Click address cells by these string keys, so renaming a column key in the designer
    /// breaks them.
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
    /// <summary>
    /// Both radio buttons sit in panelUserOptions, so checking one clears the other; ValidateData
    /// reads only radioSelUsers and maps every other state to All.
    /// </summary>
    private System.Windows.Forms.RadioButton radioAllUsers;
    private System.Windows.Forms.RadioButton radioSelUsers;
    private Xceed.Grid.Column colType;
    private Xceed.Grid.Column colPath;
    private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column14;
    private Xceed.Grid.DataCell celldataRowTemplate1column14;
    private System.Windows.Forms.ImageList imagelistItems;
    private System.Windows.Forms.Panel panelUsers_Buttons;
    /// <summary>
    /// The designer wires this button to btnNew_Click and btnRemoveUser to btnDel_Click, so the
    /// handler names do not match the button names.
    /// </summary>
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
    /// The designer makes this picture invisible, and Init hands its Image out as both WizardImage
    /// and PropertiesImage, so it serves only as an image holder.
    /// </summary>
    private PictureBox picCaption;
    private Xceed.Editors.WinPanel winPanel1;
    #endregion

    #region CONSTRUCTORS

    /// <summary>
    /// Builds the controls and then replaces the designer's placeholder captions and column titles
    /// with resource strings; if any step fails, the error is shown in an frmException dialog and
    /// the control is still created.
    /// </summary>
    public ucStep_Users()
    {
      try
      {
        // Must run first, because every following line reads a control field that stays null until
        // InitializeComponent assigns it.
        InitializeComponent();

        //
        // apply fonts
        //
        FontUtils.UpdateFont(this);

        //
        // Load window size and pos from config
        //
        LayoutUtils.LoadControlSize(System.Reflection.Assembly.GetExecutingAssembly(), this);

        this.radioAllUsers.Text = ResourceUtils.GetString("PP4_MAILBACKUP_WIZARD_STEPUSERS_RADIOALLUSERS");
        this.radioSelUsers.Text = ResourceUtils.GetString("PP4_MAILBACKUP_WIZARD_STEPUSERS_RADIOONLY");

        this.colName.Title = ResourceUtils.GetString("PP4_MAILBACKUP_WIZARD_STEPUSERS_COLNAME");
        this.colType.Title = ResourceUtils.GetString("PP4_MAILBACKUP_WIZARD_STEPUSERS_COLTYPE");
        this.colEmail.Title = ResourceUtils.GetString("PP4_MAILBACKUP_WIZARD_STEPUSERS_COLEMAIL");
        // The image column has no title, and this viewer draws each int value as the image at that
        // index in imagelistItems instead of showing the number.
        this.colImage.CellViewer = new XceedImageViewer(this.imagelistItems);

        this.btnAddUser.Text = ResourceUtils.GetString("BTN_ADD");
        this.btnRemoveUser.Text = ResourceUtils.GetString("BTN_REMOVE");

      }
      catch (Exception exp) { frmException te = new frmException(exp); te.ShowDialog(); }
    }
    #endregion

    #region DESTRUCTOR

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      try
      {
        // The control size saved here is what the constructor restores from config on the next
        // load.
        if (disposing)
        {
          //
          // Save Window size and pos from config
          //
          LayoutUtils.SaveControlSize(System.Reflection.Assembly.GetExecutingAssembly(), this);


          if (components != null)
          {
            components.Dispose();
          }
        }
        // Runs whether disposing is true or false, so the base class always gets its own cleanup
        // call; an exception here is only shown, not rethrown.
        base.Dispose(disposing);
      }
      catch (Exception exp) { frmException te = new frmException(exp); te.ShowDialog(); }
    }

    #endregion

    #region IBaseWizard MEMBERS

    #region INIT
    /// <summary>
    /// Supplies the frame's caption data for this step, then fills the grid and radio buttons from
    /// the state LoadPropertyData left in ItemDataList. Every out value is assigned before the try
    /// block, so each one holds a value even when later work throws and the catch absorbs the
    /// exception.
    /// </summary>
    public override void Init(out string Title, out string TitleDesc, out string InformationText, out Image WizardImage, out Image PropertiesImage, out int StepIndex, out int StepCount, out bool EnableBack, out bool EnableNext)
    {
      // This is step 1 of 7. Back is disabled, and Next is always allowed; the user check happens
      // in ValidateData.
      StepIndex = 1;
      StepCount = 7;
      Title = ResourceUtils.GetString("PP4_MAILBACKUP_WIZARD_STEPUSERS_TITLE");
      TitleDesc = ResourceUtils.GetString("PP4_MAILBACKUP_WIZARD_STEPUSERS_TITLEDESC");
      InformationText= "";
      WizardImage = this.picCaption.Image;
      PropertiesImage = this.picCaption.Image;
      EnableBack = false;
      EnableNext = true;

      // The hosting form must be a frmProperties; otherwise the as-cast yields null, the exception
      // jumps to the catch, and neither the grid nor the radio buttons get filled.
      try
      {
        //
        // Activate rule description for this step
        //
        (this.FindForm() as frmProperties).ShowDescription = true;
        (this.FindForm() as frmProperties).DescriptionControl.RangeClick += new QuariTo.Editor.RangeClickEventHandler(ComponentArchiveRuleDescriptionUtils.Description_RangeClick);


        // Without a USERS entry, for example when LoadPropertyData has not run, the grid stays
        // empty.
        if (base.ItemDataList.AdditionalObjects.ContainsKey("USERS"))
        {
          // The cast needs USERS to be a List<object>, which is how LoadPropertyData stores it.
          foreach (ILicensedUser User in (List<object>)base.ItemDataList.AdditionalObjects["USERS"])
          {
            // One grid row per stored user. The Tag keeps the user object, and the cells only
            // display its fields.
            DataRow Row = this.gridItems.DataRows.AddNew();
            // The user type is stored as an int that indexes imagelistItems, which holds ten
            // images, indexes 0 to 9.
            Row.Cells["IMAGE"].Value = (int)User.Type;
            Row.Cells["NAME"].Value = User.Name;
            Row.Cells["TYPE"].Value = User.TypeString;
            Row.Cells["EMAIL"].Value = User.EmailAddress;
            Row.Tag = User;
            Row.EndEdit();
          }
        }

        // A scope other than Selected or All leaves both radio buttons as the designer set them,
        // with neither checked.
        switch (((IMailBackup)((ISetting)base.ItemDataList.Object).Data).UserScope)
        {
          case MailBackupUserScopeEnum.Selected:
            this.radioSelUsers.Checked = true;
            break;
          case MailBackupUserScopeEnum.All:
            this.radioAllUsers.Checked = true;
            break;
        }


        //
        // update description
        //
        this.UpdateRuleDescription(RuleDescriptionTypeEnum.MailBackup, false);
      }
      catch (Exception exp) { frmException te = new frmException(exp); te.ShowDialog(); }
    }
    #endregion

    #region VALIDATE DATA
    /// <summary>
    /// Copies the grid's current users into USERS and the radio choice into the setting's UserScope
    /// before deciding validity, so both writes happen even when false is returned. It returns
    /// false only for Selected scope with an empty grid; after a caught exception it falls through
    /// to true.
    /// </summary>
    public override bool ValidateData(bool ShowMessages)
    {
      try
      {
        if (base.ItemDataList.AdditionalObjects.ContainsKey("USERS"))
        {
          // The user list is rebuilt from the grid each time, so the entry always reflects the
          // rows currently shown. Init and btnNew_Click cast this value to List<object> holding
          // ILicensedUser items.
          base.ItemDataList.AdditionalObjects.Remove("USERS");
        }
        // btnNew_Click enumerates this helper's result as ILicensedUser, so the entry carries user
        // objects rather than cell text, and SavePropertyData writes each one with scope Selected.
        // On the next line, radioSelUsers checked gives Selected, and any other state, including
        // neither button checked, gives All.
        base.ItemDataList.AdditionalObjects.Add("USERS", XceedUtils.GetAllRowsColumn(this.gridItems.DataRows, null, false));
        ((IMailBackup)((ISetting)base.ItemDataList.Object).Data).UserScope = (this.radioSelUsers.Checked) ? (MailBackupUserScopeEnum.Selected) : (MailBackupUserScopeEnum.All);

        // Only the Selected scope needs at least one user. With All users an empty list passes.
        if ((this.radioSelUsers.Checked) && (XceedUtils.GetAllRowsColumn(this.gridItems.DataRows, null, false).Count == 0))
        {
          // ShowMessages is false when called from btnDel_Click, which only needs the user list
          // refreshed.
          if (ShowMessages)
          {
            System.Windows.Forms.MessageBox.Show(this.FindForm(), ResourceUtils.GetString("PP4_MAILBACKUP_WIZARD_STEPUSERS_VALIDATION_NOUSERSELECTED"), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
          }
          return false;
        }
      }
      catch (Exception exp) { frmException te = new frmException(exp); te.ShowDialog(); }

      return true;
    }
    #endregion

    #region GETNEXTSTEP
    public override ucBaseWizard GetNextStep()
    {
      // No step follows from this control itself.
      return null;
    }
    #endregion

    #region LOADPROPERTYDATA
    /// <summary>
    /// Binds this step to the setting Item and loads its stored conditions, exceptions and user
    /// rows into AdditionalObjects while a progress form is shown. It has to run before Init, which
    /// reads USERS, and before SavePropertyData, which reads CONDITIONS and EXCEPTIONS. The result
    /// is true on every path, including after an exception has been shown.
    /// </summary>
    public override bool LoadPropertyData(object Item)
    {
      try
      {
        using (ProgressForm pf = new ProgressForm(ResourceUtils.GetString("PROGRESSFORM_DEFAULT_LOADING"), false))
        {
          // Item must implement ISetting; the cast on the next line throws into the catch
          // otherwise, and nothing else gets loaded.
          base.ItemDataList.Object = Item;
          base.ItemDataList.LastModified = ((ISetting)Item).LastModified;

          //
          // Get conditions
          //
          using (TableMailBackupCondition table = new TableMailBackupCondition(base.Installation, base.Installation.AlbeNixComputer.Pipes.Configuration))
          {
            // Both lists keep the stored rows in table order; SavePropertyData later searches them
            // with predicates built from each installation condition.
            List<IMailBackupCondition> Condition = new List<IMailBackupCondition>();
            foreach (IMailBackupCondition item in table.MailBackupConditions)
            {
              // Marks the installation-wide condition as in use by this rule. The save loop then
              // compares its ConditionSelected and ExceptionSelected flags with the rows stored in
              // CONDITIONS and EXCEPTIONS.
              base.Installation.Conditions.SetSelection(item);
              Condition.Add(item);
            }
            // The indexer overwrites any earlier list. SavePropertyData reads both keys without
            // checking for them, so they must be present before saving.
            base.ItemDataList.AdditionalObjects["CONDITIONS"] = Condition;

            List<IMailBackupCondition> Exception = new List<IMailBackupCondition>();
            foreach (IMailBackupCondition item in table.MailBackupExceptions)
            {
              base.Installation.Conditions.SetSelection(item);
              Exception.Add(item);
            }
            base.ItemDataList.AdditionalObjects["EXCEPTIONS"] = Exception;
          }

          //
          // get users
          //
          using (TableMailBackupUser table = new TableMailBackupUser(base.Installation, base.Installation.AlbeNixComputer.Pipes.Configuration))
          {
            // The list is typed List<object> rather than List<ILicensedUser> because Init casts
            // USERS to List<object>.
            List<object> Users = new List<object>();
            List<ILicensedUser> ExcludedUsers = new List<ILicensedUser>();
            // Example: three stored rows with scopes Selected, All and Selected put two users into
            // USERS for the grid and one into EXCLUDE_USERS.
            foreach (IMailBackupUser ruleUser in table.MailBackupUsers)
            {
              // Only rows with scope Selected go to the grid. Every other scope is kept aside as
              // excluded users, so SavePropertyData can write them back unchanged.
              if (ruleUser.Scope == RuleUserScopeEnum.Selected)
              {
                Users.Add(ruleUser.User);
              }
              else
              {
                ExcludedUsers.Add(ruleUser.User);
              }
            }
            base.ItemDataList.AdditionalObjects.Add("USERS", Users);
            base.ItemDataList.AdditionalObjects.Add("EXCLUDE_USERS", ExcludedUsers);
          }
        }
      }
      catch (Exception exp) { frmException te = new frmException(exp); te.ShowDialog(); }

      return true;
    }
    #endregion

    #region SAVEPROPERTYDATA
    /// <summary>
    /// Writes the setting, then rewrites this rule's user rows, then reconciles its condition and
    /// exception rows, all inside one progress form. It returns false only when the setting write
    /// fails; every other path, including a caught exception, returns true. USERS reflects grid
    /// edits only once ValidateData has run; otherwise the list loaded by LoadPropertyData is
    /// written back.
    /// </summary>
    public override bool SavePropertyData()
    {
      try
      {
        // The progress form stays up for the whole save and closes when the using block ends.
        using (ProgressForm pf = new ProgressForm(this.FindForm(), ResourceUtils.GetString("PROGRESSFORM_DEFAULT_SAVING"), false))
        {
          // UpdateSetting receives the setting's Data object, which carries the UserScope that
          // ValidateData set, so the scope is saved here and not in the user table.
          using (TableSettings table = new TableSettings(base.Installation, base.Installation.AlbeNixComputer.Pipes.Configuration))
          {
            // A null result means the setting was not written. Saving stops before users or
            // conditions are touched.
            if (table.UpdateSetting(base.Installation.User, ((ISetting)base.ItemDataList.Object).Type, ((ISetting)base.ItemDataList.Object).Name, ((ISetting)base.ItemDataList.Object).Version, ((ISetting)base.ItemDataList.Object).Data) == null)
            {
              // The progress form is hidden first so the error box is not covered by it.
              pf.Hide(); MessageBox.Show(this.FindForm(), ResourceUtils.GetString("ALLFORMS_ERR_DB_WRITING", "Failed to write mail backup entry"), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
              return false;
            }

            //
            // write users
            //
            using (TableMailBackupUser tableRuleUser = new TableMailBackupUser(base.Installation, base.Installation.AlbeNixComputer.Pipes.Configuration))
            {
              // The stored user list is replaced wholesale: every row is deleted first, then the
              // selected and excluded users are written again. A user removed from the grid
              // therefore disappears from storage without a separate delete.
              tableRuleUser.DeleteAllMailBackupUsers();
              // Without a USERS entry no Selected rows are written, and because all rows were just
              // deleted, the rule then keeps only its excluded users.
              if (base.ItemDataList.AdditionalObjects.ContainsKey("USERS"))
              {
                foreach (ILicensedUser User in (System.Collections.IEnumerable)base.ItemDataList.AdditionalObjects["USERS"])
                {
                  tableRuleUser.AddMailBackupUser(base.Installation.User, User, RuleUserScopeEnum.Selected);
                }
              }
              if (base.ItemDataList.AdditionalObjects.ContainsKey("EXCLUDE_USERS"))
              {
                foreach (ILicensedUser User in (System.Collections.IEnumerable)base.ItemDataList.AdditionalObjects["EXCLUDE_USERS"])
                {
                  // Excluded users are stored with scope All. LoadPropertyData puts every
                  // non-Selected row into EXCLUDE_USERS, so they round-trip into the same list.
                  tableRuleUser.AddMailBackupUser(base.Installation.User, User, RuleUserScopeEnum.All);
                }
              }
            }

            //
            // write conditions/exceptions
            //
            using (TableMailBackupCondition tableRuleCondition = new TableMailBackupCondition(base.Installation, base.Installation.AlbeNixComputer.Pipes.Configuration))
            {
              // The loop walks the installation's whole condition list, not the loaded rows, so a
              // loaded row that matches no installation condition is neither updated nor deleted.
              foreach (ICondition Condition in (List<ICondition>)base.Installation.Conditions.Items)
              {
                TableMailBackupCondition.FindMailBackupCondition Find = new TableMailBackupCondition.FindMailBackupCondition(Condition);
                // Each installation condition is matched against the rows loaded for this rule.
                // The selection flags then pick one of four outcomes: add a new row, update the
                // old row, delete it, or leave nothing.
                IMailBackupCondition Old = ((base.ItemDataList.AdditionalObjects["CONDITIONS"] as List<IMailBackupCondition>).Find(Find.FindMailBackupConditionPredicate));
                IMailBackupCondition OldException = ((base.ItemDataList.AdditionalObjects["EXCEPTIONS"] as List<IMailBackupCondition>).Find(Find.FindMailBackupExceptionPredicate));

                // Example: a condition with ConditionSelected true and no matching loaded row is
                // added with its OrderId, ConditionConstant and ConditionData; a condition that is
                // not selected but matches a loaded row has that row deleted.
                if (Condition.ConditionSelected)
                {
                  if (Old == null)
                  {
                    tableRuleCondition.AddMailBackupCondition(base.Installation.User, Condition.OrderId, RuleConditionTypeEnum.Condition, Condition.ConditionConstant, Condition.ConditionData);
                  }
                  else
                  {
                    // An existing row keeps its identity; only its order and data change.
                    Old.OrderId = Condition.OrderId;
                    Old.ConditionData = Condition.ConditionData;
                    tableRuleCondition.UpdateMailBackupCondition(base.Installation.User, Old);
                  }
                }
                else if (Old != null)
                {
                  tableRuleCondition.DeleteMailBackupCondition(Old);
                }

                // The exception side applies the same four outcomes on its own, using
                // ExceptionConstant and ExceptionData, so one installation condition can be stored
                // both as a condition and as an exception.
                if (Condition.ExceptionSelected)
                {
                  if (OldException == null)
                  {
                    tableRuleCondition.AddMailBackupCondition(base.Installation.User, Condition.OrderId, RuleConditionTypeEnum.Exception, Condition.ExceptionConstant, Condition.ExceptionData);
                  }
                  else
                  {
                    OldException.OrderId = Condition.OrderId;
                    OldException.ConditionData = Condition.ExceptionData;
                    tableRuleCondition.UpdateMailBackupCondition(base.Installation.User, OldException);
                  }
                }
                else if (OldException != null)
                {
                  tableRuleCondition.DeleteMailBackupCondition(OldException);
                }
              }
            }
          }
        }
      }
      catch (Exception exp) { frmException te = new frmException(exp); te.ShowDialog(); }

      return true;
    }
    #endregion

    #endregion

    #region EVENT HANDLERS

    #region NEW
    /// <summary>
    /// Opens the user picker seeded with the users already in the grid and appends what it returns
    /// as new rows; any result other than OK leaves the grid as it was. USERS is not touched here,
    /// and ValidateData brings it up to date later.
    /// </summary>
    private void btnNew_Click(object sender, System.EventArgs e)
    {
      try
      {
        using (frmRuleSelectUsers Form = new frmRuleSelectUsers(base.Installation))
        {
          // The SleepCursor scope covers only building and filling the list; it ends before the
          // modal dialog opens.
          using (new SleepCursor(this.FindForm()))
          {
            List<ILicensedUser> SelectedUsers = new List<ILicensedUser>();
            // The current rows are passed in so the dialog can show which users are already
            // chosen.
            foreach (ILicensedUser User in XceedUtils.GetAllRowsColumn(this.gridItems.DataRows, null, false))
            {
              SelectedUsers.Add(User);
            }
            Form.FillList(SelectedUsers);
          }

          // The dialog is modal over the hosting form, and the using block disposes it only after
          // its SelectedUsers have been read.
          if (Form.ShowDialog(this.FindForm()) == DialogResult.OK)
          {
            // Each user returned by the dialog becomes a new row built the same way as in Init.
            foreach (ILicensedUser User in Form.SelectedUsers)
            {
              DataRow Row = this.gridItems.DataRows.AddNew();

              Row.Cells["IMAGE"].Value = (int)User.Type;
              Row.Cells["NAME"].Value = User.Name;
              Row.Cells["TYPE"].Value = User.TypeString;
              Row.Cells["EMAIL"].Value = User.EmailAddress;
              Row.Tag = User;

              Row.EndEdit();
            }

            //
            // update description
            //
            this.UpdateRuleDescription(RuleDescriptionTypeEnum.MailBackup, false);
          }
        }
      }
      catch (Exception exp) { frmException te = new frmException(exp); te.ShowDialog(); }
    }
    #endregion

    #region DELETE
    /// <summary>
    /// Deletes every selected row, then refreshes USERS through ValidateData; the rule description
    /// is redrawn here only when the grid ends up empty.
    /// </summary>
    private void btnDel_Click(object sender, System.EventArgs e)
    {
      try
      {
        // Removing a row shrinks SelectedRows, so index 0 is taken each pass until the selection
        // is empty.
        while (this.gridItems.SelectedRows.Count > 0)
        {
          this.gridItems.SelectedRows[0].Remove();
        }
        // Refreshes the USERS entry after removal. The result is not needed here, and no message
        // is shown.
        this.ValidateData(false);

        if (this.gridItems.DataRows.Count == 0)
        {
          //
          // update description
          //
          this.UpdateRuleDescription(RuleDescriptionTypeEnum.MailBackup, false);
        }
      }
      catch (Exception exp) { frmException te = new frmException(exp); te.ShowDialog(); }
    }
    #endregion

    #region ENABLE BUTTONS
    private void gridItems_SelectedRowsChanged(object sender, System.EventArgs e)
    {
      try
      {
        // Remove is only usable while at least one row is selected; the designer starts it
        // disabled.
        this.btnRemoveUser.Enabled = this.gridItems.SelectedRows.Count > 0;
      }
      catch (Exception exp) { frmException te = new frmException(exp); te.ShowDialog(); }
    }
    #endregion

    #region ALL USERS CHANGED
    /// <summary>
    /// Both radio buttons use this handler, so the rule description follows either choice.
    /// </summary>
    private void radioAllUsers_CheckedChanged(object sender, System.EventArgs e)
    {
      try
      {
        // Checking one radio button clears the other, and both raise CheckedChanged, so a single
        // click runs this update twice.
        this.UpdateRuleDescription(RuleDescriptionTypeEnum.MailBackup, false);
      }
      catch (Exception exp) { frmException te = new frmException(exp); te.ShowDialog(); }
    }
    #endregion


    #endregion

    #region Component Designer generated code
    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucStep_Users));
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
      ((System.ComponentModel.ISupportInitialize)(this.picCaption)).BeginInit();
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
      this.winPanel1.BorderStyle = Xceed.Editors.EnhancedBorderStyle.RaisedBorder;
      this.winPanel1.Controls.Add(this.gridItems);
      this.winPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
      this.winPanel1.Location = new System.Drawing.Point(0, 40);
      this.winPanel1.Name = "winPanel1";
      this.winPanel1.Size = new System.Drawing.Size(516, 306);
      this.winPanel1.TabIndex = 61;
      this.winPanel1.UIStyle = Xceed.UI.UIStyle.VisualStudio2010;
      // 
      // gridItems
      // 
      this.gridItems.AllowCellNavigation = false;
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
      this.gridItems.Trimming = System.Drawing.StringTrimming.None;
      this.gridItems.UIStyle = Xceed.UI.UIStyle.VisualStudio2010;
      this.gridItems.WordWrap = false;
      this.gridItems.SelectedRowsChanged += new System.EventHandler(this.gridItems_SelectedRowsChanged);
      // 
      // colName
      // 
      this.colName.CanBeGrouped = false;
      this.colName.SortDirection = Xceed.Grid.SortDirection.Ascending;
      this.colName.Title = "NAME";
      this.colName.VisibleIndex = 1;
      this.colName.Width = 150;
      this.colName.Initialize("NAME", typeof(string));
      // 
      // colEmail
      // 
      this.colEmail.FormatSpecifier = "";
      this.colEmail.SortDirection = Xceed.Grid.SortDirection.Ascending;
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
      this.dataRowTemplate1.Height = 17;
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
      // btnAddUser
      // 
      this.btnAddUser.Dock = System.Windows.Forms.DockStyle.Right;
      this.btnAddUser.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.btnAddUser.Location = new System.Drawing.Point(328, 2);
      this.btnAddUser.Name = "btnAddUser";
      this.btnAddUser.Size = new System.Drawing.Size(92, 24);
      this.btnAddUser.TabIndex = 15;
      this.btnAddUser.Text = "add";
      this.btnAddUser.UIStyle = Xceed.UI.UIStyle.VisualStudio2010;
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
      this.btnRemoveUser.UIStyle = Xceed.UI.UIStyle.VisualStudio2010;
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
      this.imagelistItems.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imagelistItems.ImageStream")));
      this.imagelistItems.TransparentColor = System.Drawing.Color.Magenta;
      this.imagelistItems.Images.SetKeyName(0, "");
      this.imagelistItems.Images.SetKeyName(1, "");
      this.imagelistItems.Images.SetKeyName(2, "");
      this.imagelistItems.Images.SetKeyName(3, "");
      this.imagelistItems.Images.SetKeyName(4, "");
      this.imagelistItems.Images.SetKeyName(5, "");
      this.imagelistItems.Images.SetKeyName(6, "");
      this.imagelistItems.Images.SetKeyName(7, "");
      this.imagelistItems.Images.SetKeyName(8, "");
      this.imagelistItems.Images.SetKeyName(9, "");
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
      // picCaption
      // 
      this.picCaption.Image = ((System.Drawing.Image)(resources.GetObject("picCaption.Image")));
      this.picCaption.Location = new System.Drawing.Point(246, 168);
      this.picCaption.Name = "picCaption";
      this.picCaption.Size = new System.Drawing.Size(24, 36);
      this.picCaption.TabIndex = 8;
      this.picCaption.TabStop = false;
      this.picCaption.Visible = false;
      // 
      // ucStep_Users
      // 
      this.BackColor = System.Drawing.SystemColors.Window;
      this.Controls.Add(this.picCaption);
      this.Controls.Add(this.panelClient);
      this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.Name = "ucStep_Users";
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
      ((System.ComponentModel.ISupportInitialize)(this.picCaption)).EndInit();
      this.ResumeLayout(false);

    }
    #endregion
  }
}
