/*
 * Builds the list of users that a rule applies to, in a read-only grid, and moves that list
 * between the grid, the shared ItemDataList and the rule-user table. Init fills the grid from the
 * "USERS" entry of ItemDataList, and ValidateData copies the grid rows back into that entry.
 * LoadPropertyData reads an existing rule's users from the database and splits them by scope into
 * "USERS" and "EXCLUDE_USERS". SavePropertyData writes the rule and then rewrites its users from
 * both lists. Users come from LDAP, Google Apps, Office 365 or typed names, and each grid row
 * keeps its IRuleUser in Tag. Exceptions in each entry point are shown in an error dialog instead
 * of being rethrown.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Text;
using System.Windows.Forms;
using Xceed.Grid;
using Xceed.Grid.Viewers;
using Xceed.Grid.Editors;

using QuariTo.AlbeNix.Signatures;
using QuariTo.AlbeNix.Signatures.Common;
using QuariTo.AlbeNix.Signatures.Resources;
using QuariTo.AlbeNix.Signatures.Data.Common;
using QuariTo.AlbeNix.Signatures.Engine.Common;
using QuariTo.AlbeNix.Signatures.Admin.Common;
using QuariTo.Common;
using QuariTo.ActiveDirectory;
using QuariTo.GoogleApps;
using QuariTo.Office365;
using System.Drawing.Drawing2D;
using System.Reflection;
using System.Xml.Serialization;
using Xceed.Utils.Collections;
using Xceed.Editors;

using DataRow = Xceed.Grid.DataRow;
using ProgressForm = QuariTo.AlbeNix.Email.Admin.Common.ProgressForm;
namespace QuariTo.AlbeNix.Signatures.Admin.Component
{
    public partial class ucStep1 : ucBaseWizard
    {

        // public
        public ucStep1()
        {
            // Any failure while building the control is shown in the exception dialog and
            // swallowed, so the steps after the failing line are skipped but the control is still
            // created.
            try
            {
                // Must run first, because the font, size, title and caption lines below all work
                // on controls that InitializeComponent creates.
                InitializeComponent();

                // ok, now we can set the correct font for the child controls
                FontUtils.UpdateFont(this);

                // update size
                LayoutUtils.LoadControlSize(Assembly.GetExecutingAssembly(), this);

                // These localized titles replace the fixed titles set in the designer code.
                colName.Title = ResourceUtils.GetString("PP4_OUTLOOK_WIZARD_STEP1_COLNAME");
                colType.Title = ResourceUtils.GetString("PP4_OUTLOOK_WIZARD_STEP1_COLTYPE");
                colEmail.Title = ResourceUtils.GetString("PP4_OUTLOOK_WIZARD_STEP1_COLEMAIL");
                // The IMAGE cells hold the user type cast to int, as each row-filling loop in this
                // class sets it, and this viewer is given imagelistItems to draw those cells.
                colImage.CellViewer = new XceedImageViewer(imagelistItems);

                // The button captions are localized here as well, replacing the designer texts.
                btnAdd.Text = ResourceUtils.GetString("BTN_ADD");
                btnAddManual.Text = ResourceUtils.GetString("BTN_ADDMANUAL");
                btnRemoveUser.Text = ResourceUtils.GetString("BTN_REMOVE");
                btnExcept.Text = ResourceUtils.GetString("BTN_EXCEPT");

            }
            catch (Exception ex) { new frmException(ex, Installation.AlbeNixComputer).ShowDialog(); }
        }

        // protected
        protected override void Dispose(bool disposing)
        {
            // The saved size pairs with LayoutUtils.LoadControlSize in the constructor, so the
            // size is restored the next time the control is built.
            try
            {
                // The size is saved and the components are released only when Dispose is called
                // explicitly, not from a finalizer path.
                if (disposing)
                {
                    // save settings
                    LayoutUtils.SaveControlSize(Assembly.GetExecutingAssembly(), this);

                    if (components != null)
                    {
                        components.Dispose();
                    }
                }
                base.Dispose(disposing);
            }
            catch (Exception ex) { new frmException(ex, Installation.AlbeNixComputer).ShowDialog(); }
        }
        /// <summary>
        /// Called by the wizard host to describe this step and fill it. Every out parameter is
        /// assigned before the try block, so the host gets values even when filling the grid fails.
        /// This is step 1 of 4, so Back is disabled and Next is enabled.
        /// </summary>
        public override void Init(out string Title, out string TitleDesc, out string InformationText, out Image WizardImage, out Image PropertiesImage, out int StepIndex, out int StepCount, out bool EnableBack, out bool EnableNext)
        {
            StepIndex = 1;
            StepCount = 4;
            Title = ResourceUtils.GetString("PP4_OUTLOOK_WIZARD_STEP1_TITLE");
            TitleDesc = ResourceUtils.GetString("PP4_OUTLOOK_WIZARD_STEP1_TITLEDESC");
            InformationText = "";
            WizardImage = picCaption.Image;
            PropertiesImage = picCaption.Image;

            EnableBack = false;
            EnableNext = true;

            // Both extra buttons are hidden, so only add and remove are offered. Typed names are
            // still reachable through the Internal type in btnAddUser_Click.
            btnAddManual.Visible = false;

            try
            {
                btnExcept.Visible = false;

                // With no rule loaded, a new rule of type EmailOut is created in the current
                // folder, with the calendar's minimum date and the current user as creator and
                // modifier. The add dialogs and duplicate checks later read this object.
                if (ItemDataList.Object == null)
                {
                    ItemDataList.Object = new QuariTo.AlbeNix.Signatures.Data.Common.TableRule.Rule(Folder.Installation, Folder, -1, "", "", RuleTypeEnum.EmailOut, true, false, null, null, System.Globalization.CultureInfo.CurrentCulture.Calendar.MinSupportedDateTime, null, new QuariTo.AlbeNix.Signatures.Data.Common.UserModification(Installation.User, DateTime.Now), new QuariTo.AlbeNix.Signatures.Data.Common.UserModification(Installation.User, DateTime.Now));
                }

                // add
                if (ItemDataList.AdditionalObjects.ContainsKey("USERS"))
                {
                    // This cast expects the List<object> that LoadPropertyData stores. Each
                    // element must implement IRuleUser, or the foreach cast throws and the
                    // exception dialog is shown.
                    foreach (IRuleUser iU in (List<object>)ItemDataList.AdditionalObjects["USERS"])
                    {
                        // Each row is created with AddNew, filled, and committed with EndEdit. Tag
                        // keeps the whole user object, so later code can get the full record back
                        // from a row. btnAddUser_Click and btnAddManual_Click use the same
                        // pattern.
                        DataRow dr = this.gridItems.DataRows.AddNew();
                        dr.Cells["IMAGE"].Value = (int)iU.Type;
                        dr.Cells["NAME"].Value = iU.Name;
                        dr.Cells["TYPE"].Value = iU.TypeString;
                        dr.Cells["EMAIL"].Value = iU.EmailAddress;
                        dr.Tag = iU;
                        dr.EndEdit();
                    }
                }
            }
            catch (Exception ex) { new frmException(ex, Installation.AlbeNixComputer).ShowDialog(); }
        }
        /// <summary>
        /// Besides checking the data, this method syncs the grid into ItemDataList. btnDel_Click
        /// and the Google Apps and Office 365 branches call it with false only to refresh "USERS"
        /// without messages.
        /// </summary>
        public override bool ValidateData(bool ShowMessages)
        {
            try
            {
                // The old entry is removed before Add, so the key is never added twice. The new
                // list replaces the one from LoadPropertyData or from an earlier call.
                if (ItemDataList.AdditionalObjects.ContainsKey("USERS")) { ItemDataList.AdditionalObjects.Remove("USERS"); }
                ItemDataList.AdditionalObjects.Add("USERS", XceedUtils.GetAllRowsColumn(gridItems.DataRows, null, false));

                (ItemDataList.Object as IRule).HasUserExclude = (ItemDataList.AdditionalObjects.ContainsKey("EXCLUDE_USERS") && (ItemDataList.AdditionalObjects["EXCLUDE_USERS"] as List<IRuleUser>).Count > 0 ? true : false);

                // The rows are collected a second time just to count them. For example, after
                // every row is removed, btnDel_Click calls this method and it returns false
                // silently, yet "USERS" has already been replaced with an empty list.
                if (XceedUtils.GetAllRowsColumn(gridItems.DataRows, null, false).Count == 0)
                {
                    // The error box appears only when the host asks for messages, typically when
                    // the user presses Next.
                    if (ShowMessages)
                    {
                        MessageBox.Show(FindForm(), ResourceUtils.GetString("PP4_EXCHANGE_WIZARD_STEP1_VALIDATION_NOUSERSELECTED"), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    return false;
                }
            }
            catch (Exception ex) { new frmException(ex, Installation.AlbeNixComputer).ShowDialog(); }
            // Reached both on success and after a caught exception.
            return true;
        }
        public override ucBaseWizard GetNextStep()
        {
            try
            {
                // Each call builds a new ucStep2, so the next step never reuses an earlier
                // instance. The method returns null only when that construction throws.
                return new ucStep2();
            }
            catch (Exception ex) { new frmException(ex, Installation.AlbeNixComputer).ShowDialog(); }
            return null;
        }
        /// <summary>
        /// Used when an existing rule is edited. It takes the rule and its timestamps from Item,
        /// then reads the rule's users into the two ItemDataList entries that Init and
        /// SavePropertyData use.
        /// </summary>
        public override bool LoadPropertyData(object Item)
        {
            List<object> lValues;
            List<IRuleUser> lExcludes;

            try
            {
                // The progress form stays up for the whole load and is closed when the using block
                // ends.
                using (ProgressForm p = new ProgressForm(ResourceUtils.GetString("PROGRESSFORM_DEFAULT_LOADING"), false))
                {
                    // set main object
                    ItemDataList.Object = (IRule)Item;
                    // If Item is not an IRule, the explicit cast on the line before has already
                    // thrown, so these as casts are reached only with a valid rule.
                    ItemDataList.Created = (Item as IRule).Created;
                    ItemDataList.LastModified = (Item as IRule).LastModified;

                    // The rule-user table is opened over the configuration pipe and disposed at
                    // the end of the block.
                    using (TableRuleUser dbR = new TableRuleUser(Installation, Installation.AlbeNixComputer.Pipes.Configuration))
                    {
                        lValues = new List<object>();
                        lExcludes = new List<IRuleUser>();

                        // only load users table
                        foreach (IRuleUser iU in dbR.RuleUsers(Item as IRule))
                        {
                            // Users with Include scope go to "USERS" and are shown in the grid.
                            // Every other scope goes to "EXCLUDE_USERS", which this step never
                            // shows. For example, three include rows and one exclude row give a
                            // three-row grid, and ValidateData then sets HasUserExclude to true.
                            if (iU.Scope == RuleUserScopeEnum.Include)
                            {
                                lValues.Add(iU);
                            }
                            else
                            {
                                lExcludes.Add(iU);
                            }
                        }

                        // add only users to the additional data list:
                        ItemDataList.AdditionalObjects.Add("USERS", lValues);
                        // Both keys must be absent here, because Add is used without a prior
                        // Remove. If they are not, the exception is shown and false is returned.
                        ItemDataList.AdditionalObjects.Add("EXCLUDE_USERS", lExcludes);
                    }
                }
            }
            catch (Exception ex) { new frmException(ex, Installation.AlbeNixComputer).ShowDialog(); return false; }
            // This returns false when loading failed and the error was shown.
            return true;
        }
        public override bool SavePropertyData()
        {
            try
            {
                // The progress form is owned by the containing form, so p.Hide below can take it
                // away before the message box.
                using (ProgressForm p = new ProgressForm(FindForm(), ResourceUtils.GetString("PROGRESSFORM_DEFAULT_SAVING"), false))
                {
                    using (TableRule dbR = new TableRule(Installation, Installation.AlbeNixComputer.Pipes.Configuration))
                    {
                        // The rule is written first. If that write fails, the progress form is
                        // hidden so it does not cover the error, and the stored users are left
                        // unchanged.
                        if (dbR.UpdateRule(Installation.User, ItemDataList.Object as IRule) == false)
                        {
                            p.Hide();
                            MessageBox.Show(FindForm(), ResourceUtils.GetString("ALLFORMS_ERR_DB_WRITING", "Failed to write rule entry"), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return false;
                        }

                        // delete all existing users
                        using (TableRuleUser dbU = new TableRuleUser(Installation, Installation.AlbeNixComputer.Pipes.Configuration))
                        {
                            // The stored users of this rule are replaced rather than merged:
                            // everything is deleted, then USERS and EXCLUDE_USERS are written
                            // back. A user dropped from the grid is therefore removed from storage.
                            dbU.DeleteAllRuleUsers(ItemDataList.Object as IRule);

                            // add users and the excluded users that were loaded with them
                            if (ItemDataList.AdditionalObjects.ContainsKey("USERS"))
                            {
                                // "USERS" is walked as a plain IEnumerable, so it works whether
                                // the list came from LoadPropertyData or from ValidateData. Each
                                // user is written with its own Scope and path fields.
                                foreach (IRuleUser iU in (ItemDataList.AdditionalObjects["USERS"] as System.Collections.IEnumerable))
                                {
                                    dbU.AddRuleUser(Installation.User, ItemDataList.Object as IRule, iU.Type, iU.Scope, iU.Name, iU.Guid, iU.EmailAddress, iU.AccountName, iU.PathType, iU.Credentials, iU.Path, iU.Filter, iU.PathScope, iU.Options);
                                }
                            }
                            // "EXCLUDE_USERS" is written back as it was loaded, because this step
                            // never changes it. Without this loop, the delete above would drop the
                            // excluded users on every save.
                            if (ItemDataList.AdditionalObjects.ContainsKey("EXCLUDE_USERS"))
                            {
                                foreach (IRuleUser iU in (ItemDataList.AdditionalObjects["EXCLUDE_USERS"] as System.Collections.IEnumerable))
                                {
                                    dbU.AddRuleUser(Installation.User, ItemDataList.Object as IRule, iU.Type, iU.Scope, iU.Name, iU.Guid, iU.EmailAddress, iU.AccountName, iU.PathType, iU.Credentials, iU.Path, iU.Filter, iU.PathScope, iU.Options);
                                }
                            }
                        }

                    }
                }
            }
            catch (Exception ex) { new frmException(ex, Installation.AlbeNixComputer).ShowDialog(); return false; }
            // This returns false after a reported exception or a failed rule write.
            return true;
        }

        // private
        private void btnExcept_Click(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Removes all selected rows, then syncs "USERS" with the remaining rows.
        /// </summary>
        private void btnDel_Click(object sender, EventArgs e)
        {
            try
            {
                // Index 0 is removed again and again until no row is selected, because each
                // removal shrinks SelectedRows. With three rows selected, the loop runs three
                // times.
                while (gridItems.SelectedRows.Count > 0)
                {
                    gridItems.SelectedRows[0].Remove();
                }
                // The return value is ignored. The call is made only to copy the new row set into
                // ItemDataList.
                ValidateData(false);
            }
            catch (Exception ex) { new frmException(ex, Installation.AlbeNixComputer).ShowDialog(); }
        }
        private void gridItems_SelectedRowsChanged(object sender, EventArgs e)
        {
            try
            {
                // Remove is enabled only while at least one row is selected, which matches the
                // disabled state set by the designer.
                btnRemoveUser.Enabled = (gridItems.SelectedRows.Count > 0);
            }
            catch (Exception ex) { new frmException(ex, Installation.AlbeNixComputer).ShowDialog(); }
        }
        private void radioAllUsers_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                btnRemoveUser.Enabled = (gridItems.SelectedRows.Count > 0);
            }
            catch (Exception ex) { new frmException(ex, Installation.AlbeNixComputer).ShowDialog(); }
        }
        /// <summary>
        /// The user first picks a source type. The chosen branch then builds RuleUser objects and
        /// sorts them into lAccount (to be added) or lDuplicated (already in the grid or the
        /// database). After the switch, duplicates are reported and the new users are appended to
        /// the grid.
        /// </summary>
        private void btnAddUser_Click(object sender, EventArgs e)
        {
            try
            {
                // The type dialog receives the current rule and returns the chosen source in
                // SelectedType.
                using (frmAddUserType frm = new frmAddUserType(base.Installation, ItemDataList.Object as IRule))
                {
                    if (frm.ShowDialog(FindForm()) == DialogResult.OK)
                    {
                        using (TableSettings dbSettings = new TableSettings(Installation, Installation.AlbeNixComputer.Pipes.Configuration))
                        {
                            // container for newly discovered users
                            ISetting iSetting = null;
                            // Users in lAccount become grid rows at the end of the method. Users
                            // in lDuplicated are only shown to the user and are never added.
                            List<IRuleUser> lAccount = new List<IRuleUser>();
                            List<IRuleUser> lDuplicated = new List<IRuleUser>();

                            switch (frm.SelectedType)
                            {
                                case UserPathTypeEnum.LDAP:

                                    // The LDAP query form is initialized under a wait cursor
                                    // before it is shown.
                                    using (frmLDAPQueryEx f = new frmLDAPQueryEx(null, null, true, true))
                                    {
                                        // initialize ldap form
                                        using (new SleepCursor(FindForm())) f.Init();

                                        if (f.ShowDialog(FindForm()) == DialogResult.OK)
                                        {
                                            switch (f.Mode)
                                            {
                                                // User mode turns each selected directory object
                                                // into one user. Custom mode stores the query itself
                                                // as a single entry.
                                                case LDAPQueryMode.User:
                                                    using (TableRuleUser dbRA = new TableRuleUser(Installation, Installation.AlbeNixComputer.Pipes.Configuration))
                                                    {
                                                        // first check the db for existing users, because inside it has also been verified if mail / account are in sync
                                                        foreach (ILdapObject iO in f.SelectedObjects)
                                                        {
                                                            // Name, Guid, mail and account name are read from
                                                            // the directory object, and the scope is Base. The
                                                            // Guid comes from the directory, which is what makes
                                                            // the grid check below possible.
                                                            TableRuleUser.RuleUser iU = new TableRuleUser.RuleUser(Installation, ItemDataList.Object as IRule, -1, TableRuleUser.RuleUser.GetType(iO.GetDirectoryEntry()), RuleUserScopeEnum.Include, ActiveDirectoryAccess.GetObjectName(iO, false), ActiveDirectoryAccess.GetObjectGuid(iO, false), ActiveDirectoryAccess.GetObjectMail(iO, false), ActiveDirectoryAccess.GetObjectAccountName(iO, false), UserPathTypeEnum.LDAP, iO.Credentials, iO.Path, null, PathScopeEnum.Base, UserOptionsEnum.None, new UserModification(Installation.User), new UserModification(Installation.User));

                                                            bool bFound = false;

                                                            // check if it is already added to the current list
                                                            foreach (DataRow dr in gridItems.DataRows)
                                                            {
                                                                // Only this branch checks the grid, by comparing
                                                                // Guids with the IRuleUser kept in each row's Tag. A
                                                                // user who is already listed is counted as a
                                                                // duplicate and skips the database check.
                                                                if (iU.Guid.Equals((dr.Tag as IRuleUser).Guid))
                                                                {
                                                                    lDuplicated.Add(iU);
                                                                    bFound = true;
                                                                    break;
                                                                }
                                                            }

                                                            // check db
                                                            if (bFound == false)
                                                            {
                                                                // A user counts as a duplicate if a non-empty
                                                                // account or a non-empty email is already found for
                                                                // RuleTypeEnum.EmailOut, or if its Guid is. For
                                                                // example, a user whose mail already appears there
                                                                // goes to lDuplicated even when the account name is
                                                                // new.
                                                                if ((string.IsNullOrEmpty(iU.AccountName) == false && dbRA.GetRuleUserByAccount(RuleTypeEnum.EmailOut, iU.AccountName) != null) || (string.IsNullOrEmpty(iU.EmailAddress) == false && dbRA.GetRuleUserByEmail(RuleTypeEnum.EmailOut, iU.EmailAddress) != null) || dbRA.GetIRuleUserUserByGuid(RuleTypeEnum.EmailOut, iU.Guid) != null)
                                                                {
                                                                    lDuplicated.Add(iU);
                                                                }
                                                                else { lAccount.Add(iU); }
                                                            }
                                                        }
                                                    }
                                                    break;
                                                case LDAPQueryMode.Custom:
                                                    // A custom query becomes one entry named "P:F" for
                                                    // path P and filter F. It gets a new Guid, no mail
                                                    // or account, and Subtree scope, and it is added
                                                    // without any duplicate check.
                                                    lAccount.Add(new TableRuleUser.RuleUser(Installation, ItemDataList.Object as IRule, -1, UserTypeEnum.Unknown, RuleUserScopeEnum.Include, string.Format("{0}:{1}", f.Path, f.SearchFilter), Guid.NewGuid(), null, null, UserPathTypeEnum.LDAP, f.Credentials, f.Path, f.SearchFilter, PathScopeEnum.Subtree, UserOptionsEnum.None, new UserModification(Installation.User), new UserModification(Installation.User)));
                                                    break;
                                            }
                                        }
                                    }
                                    break;


                                case UserPathTypeEnum.Google_Apps:

                                    // Without stored Google Apps settings, an error is shown and
                                    // the method returns before any dialog opens, so the grid is
                                    // left unchanged.
                                    iSetting = dbSettings.GetSettingByName("PPS_GOOGLEAPPS_OPTIONS");
                                    if (iSetting == null)
                                    {
                                        MessageBox.Show(this.FindForm(), ResourceUtils.GetString("PP4_GOOGLEAPPS_WIZARD_STEP1_FAILED_NO_CREDENTIALS"), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                                        return;
                                    }
                                    IGoogleAppsOptions goptions = (IGoogleAppsOptions)iSetting.Data;

                                    // The selection form gets the credentials list from the stored
                                    // options and is filled before it is shown.
                                    using (frmSelectGoogleAppsUser f = new frmSelectGoogleAppsUser(goptions.GetCredentialsList()))
                                    {
                                        // retrieve all users from google apps server
                                        try
                                        {
                                            using (new SleepCursor(FindForm()))
                                            {
                                                // The cache is used only when the system parameter
                                                // allows it and Shift is not held. Holding Shift
                                                // while clicking forces a fresh read.
                                                bool useCache = (Control.ModifierKeys != Keys.Shift && base.Installation.GetSystemParameter("SYS_GOOGLEAPPS_USER_CACHE", false));

                                                // ValidateData runs first so that "USERS" exists and
                                                // matches the current grid. The indexer on the next
                                                // line would throw if the key were missing, which
                                                // happens for a new rule that has not been validated
                                                // yet.
                                                ValidateData(false);
                                                f.FillList((List<object>)ItemDataList.AdditionalObjects["USERS"], useCache);
                                            }
                                        }
                                        catch (Exception ex)
                                        {
                                            // For this exact error message, a browser is started
                                            // on Google's unlock page for the configured domain,
                                            // with a null domain escaped as empty. The error box
                                            // below is shown in either case.
                                            if (ex.Message.Equals("Captcha required"))
                                            {
                                                System.Diagnostics.Process proc = new System.Diagnostics.Process();
                                                proc.StartInfo.FileName = "iexplore.exe";
                                                proc.StartInfo.Arguments = String.Format("https://www.google.com/a/{0}/UnlockCaptcha", Uri.EscapeDataString(goptions.Domain ?? ""));
                                                proc.Start();
                                            }

                                            // After a read failure the method returns, and no
                                            // users are added.
                                            MessageBox.Show(this.FindForm(), ResourceUtils.GetString("PP4_GOOGLEAPPS_WIZARD_STEP1_FAILED_TO_READ_USERS", ex.Message), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                                            return;
                                        }

                                        if (f.ShowDialog(FindForm()) == DialogResult.OK)
                                        {
                                            using (TableRuleUser dbRA = new TableRuleUser(Installation, Installation.AlbeNixComputer.Pipes.Configuration))
                                            {
                                                // first check the db for existing users, because inside it has also been verified if mail / account are in sync
                                                foreach (GoogleAppsObject iO in f.SelectedObjects)
                                                {
                                                    // Each pick gets a new random Guid, so duplicates
                                                    // are found only by account (the object Id) or by
                                                    // email. The grid itself is not checked in this
                                                    // branch, and the domain is stored as the Path.
                                                    TableRuleUser.RuleUser iU = new TableRuleUser.RuleUser(Installation, ItemDataList.Object as IRule, -1, (iO.Type == GoogleAppsObjectTypeEnum.User ? UserTypeEnum.User : UserTypeEnum.Group), RuleUserScopeEnum.Include, iO.Name, Guid.NewGuid(), iO.EmailAddress, iO.Id, UserPathTypeEnum.Google_Apps, null, iO.Domain, null, PathScopeEnum.Base, UserOptionsEnum.None, new UserModification(Installation.User), new UserModification(Installation.User));

                                                    // check db
                                                    if ((string.IsNullOrEmpty(iU.AccountName) == false && dbRA.GetRuleUserByAccount(RuleTypeEnum.EmailOut, iU.AccountName) != null) || (string.IsNullOrEmpty(iU.EmailAddress) == false && dbRA.GetRuleUserByEmail(RuleTypeEnum.EmailOut, iU.EmailAddress) != null))
                                                    {
                                                        lDuplicated.Add(iU);
                                                    }
                                                    else { lAccount.Add(iU); }
                                                }
                                            }
                                        }
                                    }
                                    break;

                                case UserPathTypeEnum.Office_365:
                                    // This branch follows the Google Apps branch: missing settings
                                    // stop the method before any form opens.
                                    iSetting = dbSettings.GetSettingByName("PPS_OFFICE365_OPTIONS");
                                    if (iSetting == null)
                                    {
                                        MessageBox.Show(this.FindForm(), ResourceUtils.GetString("PP4_OFFICE365_WIZARD_STEP1_FAILED_NO_CREDENTIALS"), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                                        return;
                                    }
                                    IOffice365Options oOptions = (IOffice365Options)iSetting.Data;

                                    // This form takes a single credentials object from the options
                                    // rather than a list.
                                    using (frmSelectOffice365User f = new frmSelectOffice365User(oOptions.Credentials))
                                    {
                                        // retrieve all users from office 365 server
                                        try
                                        {
                                            using (new SleepCursor(FindForm()))
                                            {
                                                // The Shift key and the system parameter control
                                                // this cache in the same way as in the Google Apps
                                                // branch.
                                                bool useCache = (Control.ModifierKeys != Keys.Shift && base.Installation.GetSystemParameter("SYS_OFFICE365_USER_CACHE", false));

                                                // As above, this makes sure "USERS" exists and is
                                                // current before it is passed to FillList.
                                                ValidateData(false);
                                                f.FillList((List<object>)ItemDataList.AdditionalObjects["USERS"], useCache);
                                            }
                                        }
                                        catch (Exception ex)
                                        {
                                            MessageBox.Show(this.FindForm(), ResourceUtils.GetString("PP4_OFFICE365_WIZARD_STEP1_FAILED_TO_READ_USERS", ex.Message), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                                            return;
                                        }

                                        if (f.ShowDialog(FindForm()) == DialogResult.OK)
                                        {
                                            using (TableRuleUser dbRA = new TableRuleUser(Installation, Installation.AlbeNixComputer.Pipes.Configuration))
                                            {
                                                // first check the db for existing users, because inside it has also been verified if mail / account are in sync
                                                foreach (Office365Object iO in f.SelectedObjects)
                                                {
                                                    // This is built like the Google Apps user, except
                                                    // that Path is null. The duplicate test below
                                                    // likewise uses only account and email.
                                                    TableRuleUser.RuleUser iU = new TableRuleUser.RuleUser(Installation, ItemDataList.Object as IRule, -1, (iO.Type == Office365ObjectTypeEnum.User ? UserTypeEnum.User : UserTypeEnum.Group), RuleUserScopeEnum.Include, iO.Name, Guid.NewGuid(), iO.EmailAddress, iO.Id, UserPathTypeEnum.Office_365, null, null, null, PathScopeEnum.Base, UserOptionsEnum.None, new UserModification(Installation.User), new UserModification(Installation.User));

                                                    // check db
                                                    if ((string.IsNullOrEmpty(iU.AccountName) == false && dbRA.GetRuleUserByAccount(RuleTypeEnum.EmailOut, iU.AccountName) != null) || (string.IsNullOrEmpty(iU.EmailAddress) == false && dbRA.GetRuleUserByEmail(RuleTypeEnum.EmailOut, iU.EmailAddress) != null))
                                                    {
                                                        lDuplicated.Add(iU);
                                                    }
                                                    else { lAccount.Add(iU); }
                                                }
                                            }
                                        }
                                    }
                                    break;
                                case UserPathTypeEnum.Internal:
                                    // Typed names are added as plain users. Each string serves as
                                    // the name and the account name, and its lower-case form
                                    // serves as the email. For example, "ABC" gives the email
                                    // "abc".
                                    using (frmAddUserManual f = new frmAddUserManual(Installation))
                                    {
                                        if (f.ShowDialog(FindForm()) == DialogResult.OK)
                                        {
                                            using (TableRuleUser dbRA = new TableRuleUser(Installation, Installation.AlbeNixComputer.Pipes.Configuration))
                                            {
                                                // first check the db for existing users, because inside it has also been verified if mail / account are in sync
                                                foreach (string sUser in f.SelectedUsers)
                                                {
                                                    TableRuleUser.RuleUser iU = new TableRuleUser.RuleUser(Installation, ItemDataList.Object as IRule, -1, UserTypeEnum.User, RuleUserScopeEnum.Include, sUser, Guid.NewGuid(), sUser.ToLower(), sUser, UserPathTypeEnum.Internal, null, null, null, PathScopeEnum.Base, UserOptionsEnum.None, new UserModification(Installation.User), new UserModification(Installation.User));

                                                    // check db
                                                    if ((string.IsNullOrEmpty(iU.AccountName) == false && dbRA.GetRuleUserByAccount(RuleTypeEnum.EmailOut, iU.AccountName) != null) || (string.IsNullOrEmpty(iU.EmailAddress) == false && dbRA.GetRuleUserByEmail(RuleTypeEnum.EmailOut, iU.EmailAddress) != null))
                                                    {
                                                        lDuplicated.Add(iU);
                                                    }
                                                    else { lAccount.Add(iU); }
                                                }
                                            }
                                        }
                                    }
                                    break;

                            }

                            // All duplicates from the chosen branch are reported together in one
                            // dialog. Its result is ignored, and the duplicates are not added.
                            if (lDuplicated.Count > 0)
                            {
                                using (frmDuplicatedUsers frm2 = new frmDuplicatedUsers())
                                {
                                    frm2.FillUserList(lDuplicated);
                                    frm2.ShowDialog(FindForm());
                                }
                            }

                            // all users under the account name are newly created ones
                            foreach (IRuleUser iU in lAccount)
                            {
                                // Only the users in lAccount become rows, with the same fields and
                                // Tag as in Init.
                                DataRow dr = this.gridItems.DataRows.AddNew();
                                dr.Cells["IMAGE"].Value = (int)iU.Type;
                                dr.Cells["NAME"].Value = iU.Name;
                                dr.Cells["TYPE"].Value = iU.TypeString;
                                dr.Cells["EMAIL"].Value = iU.EmailAddress;
                                dr.Tag = iU;
                                dr.EndEdit();
                            }
                        }
                    }
                }
            }
            catch (Exception ex) { new frmException(ex, Installation.AlbeNixComputer).ShowDialog(); }
        }
        /// <summary>
        /// Adds typed names directly to the grid. Unlike the Internal branch of btnAddUser_Click,
        /// this handler checks neither the grid nor the database for duplicates.
        /// </summary>
        private void btnAddManual_Click(object sender, EventArgs e)
        {
            try
            {
                using (frmAddUserManual frm = new frmAddUserManual(base.Installation))
                {
                    if (frm.ShowDialog(FindForm()) == DialogResult.OK)
                    {
                        foreach (string sUser in frm.SelectedUsers)
                        {
                            // The user is built exactly as in the Internal branch: the typed
                            // string serves as name and account, and its lower-case form as email.
                            IRuleUser iU = new TableRuleUser.RuleUser(Installation, ItemDataList.Object as IRule, -1, UserTypeEnum.User, RuleUserScopeEnum.Include, sUser, Guid.NewGuid(), sUser.ToLower(), sUser, UserPathTypeEnum.Internal, null, null, null, PathScopeEnum.Base, UserOptionsEnum.None, new UserModification(Installation.User), new UserModification(Installation.User));

                            // The row is filled and committed the same way as in Init.
                            DataRow dr = gridItems.DataRows.AddNew();
                            dr.Cells["IMAGE"].Value = (int)iU.Type;
                            dr.Cells["NAME"].Value = iU.Name;
                            dr.Cells["TYPE"].Value = iU.TypeString;
                            dr.Cells["EMAIL"].Value = iU.EmailAddress;
                            dr.Tag = iU;
                            dr.EndEdit();
                        }
                    }
                }
            }
            catch (Exception ex) { new frmException(ex, Installation.AlbeNixComputer).ShowDialog(); }
        }
    }
}
