/*
 * Shows licensed users in a grid, either as a step of an import wizard or as a properties page,
 * and writes them to storage through TableLicensedUser. Each grid row carries its ILicensedUser in
 * Tag. Rows come from Init in properties mode, reading the list that LoadPropertyData stored, from
 * the import tool reading a text file, or from the insertion row. The cell edit handlers copy
 * changes back into that object and set its NewRecord, ChangedRecord or DeleteRecord flags.
 * ValidateData commits pending input, drops rows that clash with stored users and, outside
 * properties mode, checks the licence. Then GetNextStep adds every listed user, while
 * SavePropertyData acts on each row's flags, deleting only rows that are both hidden and marked.
 */
using System;
using System.ComponentModel;
using System.Text;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

using Xceed.Utils.Collections;
using Xceed.Editors;
using Xceed.Grid;
using Xceed.Grid.Editors;
using Xceed.Grid.Viewers;
using Xceed.SmartUI;
using Xceed.SmartUI.Controls.ToolBar;
using Xceed.UI;

using QuariTo.Common;
using QuariTo.Data.Common;
using QuariTo.Exchange;
using QuariTo.Exchange.Sisa;
using QuariTo.AlbeNix.Email.Admin.Common;
using QuariTo.AlbeNix.Email.Admin.Component;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Resources;

//=====================================================================
// QuariTo.AlbeNix.Email.Admin.Component
//
/// <include file='Help/Admin.NET.doc.xml' path='//member[@name="T:ucImportStep2_Manual"]/*'/>
//<no-doc>
//=====================================================================
namespace QuariTo.AlbeNix.Email.Admin.Component
{
    // CLASS:ucImportStep2_Manual
    //=========================================================================
    /// <summary>
    /// Configuration wizard step.
    /// </summary>
    //=========================================================================
    public class ucImportStep2_Manual : ucBaseWizard
    {
        //---------------------------------------------------------------------
        // CONSTRUCTORS
        //---------------------------------------------------------------------
        #region CONSTRUCTORS

        //=====================================================================
        /// <summary>
        /// Constructor.
        /// </summary>
        //=====================================================================
        public ucImportStep2_Manual()
        {
            // Any failure during construction is shown in frmException instead of propagating, so
            // the control object is still created even when the resource or layout calls throw.
            try
            {
                // This call is required by the Windows Form Designer.
                InitializeComponent();

                // The font is set before the saved size is restored so that the layout uses the
                // final font.
                Resources.FontUtils.UpdateFont(this);
                // Restores a stored size for this control. Dispose passes the same executing
                // assembly and control to SaveControlSize, so both ends of the round trip use the
                // same pair.
                LayoutUtils.LoadControlSize(
                    System.Reflection.Assembly.GetExecutingAssembly(), this);

                // Set the import tool tip text
                toolImport.ToolTipText = ResourceUtils.GetString("PP4_USERS_WIZARD_STEP1_TOOLIMPORT");

                // The IMAGE column holds the int value of UserTypeEnum, which is used as an index
                // into imagelistItems.
                colImage.CellViewer = new XceedImageViewer(imagelistItems);
                // Column titles are filled from resources at run time. InitializeComponent leaves
                // the name and address titles unset and gives the image column an empty title.
                colName.Title = ResourceUtils.GetString("PP4_USERS_WIZARD_STEP1_COLNAME");
                colEmail.Title = ResourceUtils.GetString("PP4_USERS_WIZARD_STEP1_COLEMAIL");

            }
            catch (Exception ex)
            {
                // The same frmException pattern closes most handlers in this control: the error is
                // shown modally and the method then carries on to its normal return value.
                frmException frm = new frmException(ex);
                frm.ShowDialog();
            }
        }

        #endregion

        #region Component Designer generated code
        /// <summary>
        /// Owns the components created with it, here imagelistItems and tbMain, and Dispose
        /// releases it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// The only grid on the page. Its rows' Tag values hold the ILicensedUser objects that
        /// every validation and save path reads.
        /// </summary>
        private Xceed.Grid.GridControl gridItems;
        /// <summary>
        /// Bound to the NAME field. In properties mode its cells show the user name followed by the
        /// account name in brackets.
        /// </summary>
        private Xceed.Grid.Column colName;
        /// <summary>
        /// Template for every data row. Its NAME and EMAIL cells carry the LeavingEdit handlers
        /// that push edits into the row's ILicensedUser.
        /// </summary>
        private Xceed.Grid.DataRow dataRowTemplate1;
        private Xceed.Grid.DataCell celldataRowTemplate1column1;
        private Xceed.Grid.ColumnManagerRow columnManagerRow1;
        private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column1;
        /// <summary>
        /// Header row where a new user is typed in. Init hides and then removes it in properties
        /// mode, so adding users by hand is only possible outside properties mode.
        /// </summary>
        private Xceed.Grid.InsertionRow insertionRow1;
        /// <summary>
        /// Bound to the NAME field in InitializeComponent, and insertionRow1_EndingEdit cancels the
        /// insertion when it is left empty.
        /// </summary>
        private Xceed.Grid.InsertionCell cellinsertionRow1FILE;
        private Xceed.Grid.Column colEmail;
        private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column11;
        private Xceed.Grid.DataCell celldataRowTemplate1column11;
        private Xceed.Grid.InsertionCell cellinsertionRow1column1;
        /// <summary>
        /// Hidden ID column. None of the code shown here writes its cells.
        /// </summary>
        private Xceed.Grid.Column colID;
        private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column15;
        private Xceed.Grid.InsertionCell cellinsertionRow1column14;
        private Xceed.Grid.DataCell celldataRowTemplate1column15;
        /// <summary>
        /// Holds the int value of the user's type, which the viewer set in the constructor turns
        /// into an image from imagelistItems.
        /// </summary>
        private Xceed.Grid.Column colImage;
        private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column16;
        private Xceed.Grid.InsertionCell cellinsertionRow1column15;
        private Xceed.Grid.DataCell celldataRowTemplate1column16;
        /// <summary>
        /// Fills the area under the toolbar and hosts both the grid and the hidden picConfig.
        /// </summary>
        private Xceed.Editors.WinPanel winPanel1;
        private Xceed.Grid.Editors.TextEditor textEditor1;
        private Xceed.Grid.Editors.TextEditor textEditor2;
        private Xceed.Grid.Viewers.NumericViewer numericViewer1;
        private Xceed.Grid.Editors.NumericEditor numericEditor1;
        private Xceed.Grid.Editors.TextEditor textEditor3;
        private Xceed.Grid.Editors.TextEditor textEditor4;
        private Xceed.Grid.Editors.TextEditor textEditor5;
        private Xceed.Grid.Viewers.NumericViewer numericViewer2;
        private Xceed.Grid.Editors.NumericEditor numericEditor2;
        private Xceed.Grid.Editors.TextEditor textEditor6;
        private Xceed.Grid.Viewers.CheckBoxViewer checkBoxViewer1;
        private Xceed.Grid.Editors.CheckBoxEditor checkBoxEditor1;
        private Xceed.Grid.Editors.TextEditor textEditor7;
        private Xceed.Grid.Editors.TextEditor textEditor8;
        private Xceed.Grid.Editors.TextEditor textEditor9;
        private Xceed.Grid.Editors.TextEditor textEditor10;
        private Xceed.Grid.Editors.TextEditor textEditor11;
        private Xceed.Grid.Editors.TextEditor textEditor12;
        private Xceed.Grid.Viewers.CheckBoxViewer checkBoxViewer2;
        private Xceed.Grid.Editors.CheckBoxEditor checkBoxEditor2;
        private Xceed.Grid.Editors.TextEditor textEditor13;
        /// <summary>
        /// Images are indexed by the int value of UserTypeEnum, and key names are set for indexes 0
        /// through 9.
        /// </summary>
        private System.Windows.Forms.ImageList imagelistItems;
        /// <summary>
        /// Hidden. It serves only as the source of the image that Init returns as PropertiesImage,
        /// and as the wizard image outside the config wizard.
        /// </summary>
        private System.Windows.Forms.PictureBox picCaption;
        /// <summary>
        /// Holds the import tool, and Init hides it in properties mode.
        /// </summary>
        private Xceed.SmartUI.Controls.ToolBar.SmartToolBar tbMain;
        private Xceed.SmartUI.Controls.ToolBar.Tool toolImport;
        /// <summary>
        /// Hidden picture whose image Init returns as the wizard image when the step runs inside
        /// the config wizard.
        /// </summary>
        private System.Windows.Forms.PictureBox picConfig;
        #endregion
        
        //=====================================================================
        /// <summary>
        /// Releases the unmanaged resources used by this control and optionally releases the managed resources.
        /// </summary>
        /// <param name="disposing">true to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
        //=====================================================================
        protected override void Dispose( bool disposing )
        {
            try
            {
                if (disposing)
                {
                    // The size is saved only on an explicit dispose, while the control is still
                    // valid.
                    LayoutUtils.SaveControlSize(
                    System.Reflection.Assembly.GetExecutingAssembly(), this);
                    if (components != null)
                    {
                        components.Dispose();
                    }
                }
                
                // Runs for both values of disposing, after the size has been saved and the
                // components released.
                base.Dispose( disposing );
            }
            catch (Exception ex)
            {
                frmException frm = new frmException(ex);
                frm.ShowDialog();
            }
		}

		
		
		//---------------------------------------------------------------------
		// METHODS
		//---------------------------------------------------------------------
        #region METHODS


        //=====================================================================
        /// <summary>
        /// Called for each step when init method is used.
        /// </summary>
        /// <param name="Title">Step title text.</param>
        /// <param name="TitleDesc">Step title description text.</param>
        /// <param name="InformationText">Step information text.</param>
        /// <param name="WizardImage">Step wizard image.</param>
        /// <param name="PropertiesImage">Step properties image.</param>
        /// <param name="StepIndex">Index this step is being displayed at.</param>
        /// <param name="StepCount">Total number of steps being displayed.</param>
        /// <param name="EnableBack">Enable the back button.</param>
        /// <param name="EnableNext">Enable the next button.</param>
        //=====================================================================
        public override void Init(out string Title, out string TitleDesc, out string InformationText,
            out System.Drawing.Image WizardImage, out System.Drawing.Image PropertiesImage, out int StepIndex, out int StepCount, out bool EnableBack, out bool EnableNext)
        {
            // In the config wizard the step shows no index or count, and GetNextStep moves on to
            // CONFIG_COMPLETE_STEP instead of finishing.
            if (ItemDataList.AdditionalInformation.Equals("CONFIG_WIZARD"))
            {
                WizardImage = picConfig.Image;
                StepIndex = -1;
                StepCount = 0;
            }
            else
            {
                // Outside the config wizard the step reports itself as step 2 of 2.
                WizardImage = picCaption.Image;
                StepIndex = 2;
                StepCount = 2;
            }

            // Properties mode takes its titles from the properties page resources. The insertion
            // row is hidden here and then removed further down.
            if (PropertiesMode)
            {
                Title = ResourceUtils.GetString("PP4_USERS_PROPERTIES_LBLNAME");
                TitleDesc = ResourceUtils.GetString("PP4_USERS_PROPERTIES_LBLTITLEDESC");
                insertionRow1.Visible = false;
            }
            else
            {
                Title = ResourceUtils.GetString("PP4_USERS_WIZARD_STEP1_TITLE");
                TitleDesc = ResourceUtils.GetString("PP4_USERS_WIZARD_STEP1_TITLEDESC");
            }
            // Returned empty in every mode.
            InformationText = "";
            PropertiesImage = picCaption.Image;
            // Back is disabled and Next enabled in every mode.
            EnableBack = false;
            EnableNext = true;

            // Every out value is already assigned before this point. An exception while filling
            // the grid therefore still leaves the caller with valid titles and images.
            try
            {
                // Fill users into grid
                if (PropertiesMode && ItemDataList.Object != null &&
                    ItemDataList.Object is List<ILicensedUser>)
                {
                    // Each stored user gets one row. The user object itself is kept in Tag, so
                    // later edits and saves act on the same instance that was loaded.
                    foreach (ILicensedUser licensedUser in
                        (List<ILicensedUser>) ItemDataList.Object)
                    {
                        // The new row stays open for editing until EndEdit commits it, after all
                        // cells, flags and the Tag are set.
                        DataRow dataRow = gridItems.DataRows.AddNew();
                        // The cast stores the enum's int value, which colImage's viewer uses to
                        // pick an image.
                        dataRow.Cells["IMAGE"].Value = (int) licensedUser.Type;
                        // The NAME cell shows the account name in brackets, but the name editor
                        // writes the whole cell text back into Name.
                        dataRow.Cells["NAME"].Value = licensedUser.Name + String.Format(" ({0})", licensedUser.AccountName);
                        dataRow.Cells["EMAIL"].Value = licensedUser.EmailAddress;
                        // Only users defined by hand can be edited or selected. Users that come
                        // from directory paths are shown read-only.
                        dataRow.ReadOnly = licensedUser.PathType != UserPathTypeEnum.DefinedByUser;
                        dataRow.CanBeCurrent = !dataRow.ReadOnly;
                        dataRow.Tag = licensedUser;
                        dataRow.EndEdit();
                    }
                    // Clear selection
                    gridItems.SelectedRows.Clear();
                    // Scroll grid to top
                    gridItems.Scroll(ScrollDirection.Top);
                }

                // In properties mode both the import toolbar and the insertion row are removed, so
                // users can only be edited or deleted.
                if (PropertiesMode)
                {
                    tbMain.Visible = false;
                    insertionRow1.Remove();
                }
            }
            catch (Exception ex)
            {
                frmException frm = new frmException(ex);
                frm.ShowDialog();
            }
        }

        /// <summary>
        /// Returns false to keep the user on the page, either after a message or when a
        /// confirmation is refused. The order is: commit the pending insertion, drop duplicates,
        /// check licence validity and the user limit (wizard only), require at least one user
        /// (wizard only), then check names and addresses. The duplicate dialog is shown even when
        /// ShowMessages is false. Licence and user-count failures return false silently in that
        /// case.
        /// </summary>
        public override bool ValidateData(bool ShowMessages)
        {
            try
            {
                // Any half-typed insertion row is committed first so that it is included in the
                // checks below.
                if (insertionRow1.IsBeingEdited)
                {
                    // Ending the edit goes through insertionRow1_EndingEdit, which cancels an
                    // insertion that has no name.
                    insertionRow1.EndEdit();
                }

                // The duplicate and licence checks run only when the grid has at least one row.
                if (XceedUtils.GetAllRowsColumn(gridItems.DataRows, null, false).Count > 0)
                {
                    // Check for duplication of users
                    using (ProgressForm frmProgress = new ProgressForm(
                         FindForm(), ResourceUtils.GetString("PROGRESSFORM_DEFAULT_VALIDATING"),
                         gridItems.DataRows.Count, false))
                    {
                        // Rows that clash are only collected here. They are removed after the scan
                        // and only once the user has confirmed the dialog.
                        List<DataRow> removeRows = new List<DataRow>();

                        // One table object serves both the duplicate lookups and the stored user
                        // count used in the limit check below.
                        using (TableLicensedUser tableLicensedUser = new TableLicensedUser(Installation, Installation.AlbeNixComputer.Pipes.Configuration))
                        {
                            foreach (DataRow dataRow in gridItems.DataRows)
                            {
                                // Hidden rows are pending deletes and read-only rows are users
                                // from directory paths, so neither kind is checked for duplicates.
                                if (dataRow.Visible && !dataRow.ReadOnly)
                                {
                                    // By this point every editable row must carry its
                                    // ILicensedUser in Tag. For typed rows,
                                    // insertionRow1_RowInserted sets it.
                                    ILicensedUser licensedUser = (ILicensedUser)dataRow.Tag;

                                    // Use guid to check for primary uniqueness/duplication
                                    if (licensedUser.NewRecord && tableLicensedUser.GetLicensedUserByGuid(licensedUser.Guid) != null)
                                    {
                                        // Only rows flagged NewRecord take this branch, and a row
                                        // that matches here is not also checked by address.
                                        removeRows.Add(dataRow);
                                    }

                                    // Use email to check for secondary uniqueness/duplication
                                    else if (licensedUser.EmailAddress != null && licensedUser.EmailAddress.Length > 0)
                                    {
                                        // Reached for rows that are not new, or whose guid is not
                                        // stored yet, as long as the address is non-empty. For a
                                        // row created in this control with Id -1, any stored user
                                        // with that address and a different Id counts as a clash.
                                        ILicensedUser utmpLicensedUser = tableLicensedUser.GetLicensedUserByEmail(
                                            licensedUser.EmailAddress, true);
                                        // A match on a different Id means another stored user
                                        // already has this address. A match on the same Id is the
                                        // row's own record, which happens when an existing user is
                                        // being edited.
                                        if (utmpLicensedUser != null && utmpLicensedUser.Id != licensedUser.Id)
                                        {
                                            removeRows.Add(dataRow);
                                        }
                                    }
                                }
                                // Progress advances once for every data row, hidden and read-only
                                // rows included, which matches the DataRows.Count the form was
                                // sized with.
                                frmProgress.StepStatus();
                            }

                            // Any rows?
                            if (removeRows.Count > 0)
                            {
                                // Hide progress
                                frmProgress.Hide();
                                using (frmDuplicatedUsers frm = new frmDuplicatedUsers())
                                {
                                    // The dialog lists the rows that will be dropped. Any answer
                                    // other than OK aborts validation, and in that case no rows
                                    // are removed.
                                    frm.FillUserList(XceedUtils.GetAllRowsColumn(removeRows, null, false));
                                    // This dialog appears even when ShowMessages is false.
                                    if (frm.ShowDialog(FindForm()) != DialogResult.OK)
                                    {
                                        // Returning from inside the using blocks still disposes
                                        // the dialog, the table and the progress form.
                                        return false;
                                    }
                                }

                                // Continue with progress
                                frmProgress.Show();
                            }

                            // Remove duplicate rows
                            gridItems.BeginInit();
                            // Removal happens after the scan so that gridItems.DataRows is not
                            // changed while it is being enumerated.
                            foreach (DataRow dataRow in removeRows)
                            {
                                dataRow.Remove();
                            }
                            // BeginInit and EndInit bracket the whole batch of removals, so the
                            // grid is not rebuilt after each single removal.
                            gridItems.EndInit();

                            // If not on properties page - then verify
                            if (!PropertiesMode)
                            {
                                // Check license before continuing
                                if (!Installation.License.IsValid)
                                {
                                    // Hide progress
                                    frmProgress.Hide();
                                    if (ShowMessages)
                                    {
                                        MessageBox.Show(FindForm(),
                                            ResourceUtils.GetString("PP4_USERS_WIZARD_STEP1_VALIDATION_NOVALIDLICENSEFOUND"),
                                            ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"),
                                            MessageBoxButtons.OK,
                                            MessageBoxIcon.Hand);
                                    }
                                    // An invalid licence blocks the step even when no message is
                                    // shown.
                                    return false;
                                }

                                // Check if there is enough licensed user count before continuing
                                int nLicensedUserCount = tableLicensedUser.LicensedUserCount;
                                // A UserCount of -1 is treated as unlimited. Otherwise the stored
                                // count plus the grid's rows must not exceed it. For example, a
                                // limit of 50 with 45 stored users allows at most 5 rows; 6 rows
                                // fails, and the message reports 6 against 5 remaining.
                                if (Installation.License.UserCount != -1 && Installation.License.UserCount <
                                    (nLicensedUserCount + XceedUtils.GetAllRowsColumn(gridItems.DataRows, null, false).Count))
                                {
                                    // Hide progress
                                    frmProgress.Hide();
                                    if (ShowMessages)
                                    {
                                        MessageBox.Show(FindForm(),
                                            ResourceUtils.GetString("PP4_USERS_WIZARD_STEP1_VALIDATION_TOOMANYUSERS",
                                                new object[] { XceedUtils.GetAllRowsColumn(gridItems.DataRows, null, false).Count.ToString(),
                                                Convert.ToString(Installation.License.UserCount - nLicensedUserCount) }),
                                            ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"),
                                            MessageBoxButtons.OK,
                                            MessageBoxIcon.Hand);
                                    }
                                    return false;
                                }
                            }
                        }
                    }
                }

                // Check at least one user is selected
                if (!PropertiesMode && XceedUtils.GetAllRowsColumn(gridItems.DataRows, null, false).Count == 0)
                {
                    // In properties mode this check is skipped, so the page can be left with no
                    // users listed.
                    if (ShowMessages)
                    {
                        MessageBox.Show(FindForm(),
                            ResourceUtils.GetString("PP4_USERS_WIZARD_STEP1_VALIDATION_NOUSERSELECTED"),
                            ResourceUtils.GetString("MSGBOX_INFORMATION_CAPTION"),
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Information);
                    }
                    return false;
                }

                // Verify all items on page
                bool bMessageConfirmed = false;
                // Unlike the duplicate scan, this loop also checks read-only rows, as long as they
                // are visible.
                foreach (DataRow dataRow in gridItems.DataRows)
                {
                    // Hidden rows are pending deletes and are skipped.
                    if (dataRow.Visible)
                    {
                        // A null name is skipped and only a name that is blank after trimming is
                        // rejected. When ShowMessages is false the row passes.
                        if (dataRow.Cells["NAME"].Value != null && dataRow.Cells["NAME"].Value.ToString().Trim().Length == 0)
                        {
                            if (ShowMessages)
                            {
                                // For example, a name of three spaces is rejected and shown back
                                // as typed, while a null name never reaches this point.
                                MessageBox.Show(FindForm(),
                                    ResourceUtils.GetString("PP4_USERS_WIZARD_STEP1_VALIDATION_INVALIDUSER",
                                        new object[] { dataRow.Cells["NAME"].Value.ToString() }),
                                    ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"),
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Hand);
                                return false;
                            }
                        }
                        // bMessageConfirmed makes the address warning appear at most once per
                        // validation. After the user accepts one questionable address, the rest
                        // are not checked. Addresses containing '@', a wildcard '*' or '?', the
                        // literal "<>", or an LDAP, OU= or CN= prefix are taken as valid.
                        if (dataRow.Cells["EMAIL"].Value != null &&
                            !bMessageConfirmed &&
                            dataRow.Cells["EMAIL"].Value.ToString().Trim().Length > 0 &&
                            dataRow.Cells["EMAIL"].Value.ToString().Trim().IndexOf("@") == -1 &&
                            dataRow.Cells["EMAIL"].Value.ToString().Trim().IndexOf("*") == -1 &&
                            dataRow.Cells["EMAIL"].Value.ToString().Trim().IndexOf("?") == -1 &&
                            !dataRow.Cells["EMAIL"].Value.ToString().Trim().Equals("<>") &&
                            !dataRow.Cells["EMAIL"].Value.ToString().Trim().ToUpper().StartsWith("<LDAP://") &&
                            !dataRow.Cells["EMAIL"].Value.ToString().Trim().ToUpper().StartsWith("OU=") &&
                            !dataRow.Cells["EMAIL"].Value.ToString().Trim().ToUpper().StartsWith("CN="))
                        {
                            // For example, the value "sales" prompts this question, while
                            // "CN=Sales", "*" or "<>" does not.
                            if (ShowMessages)
                            {
                                if (MessageBox.Show(FindForm(),
                                    ResourceUtils.GetString("PP4_USERS_WIZARD_STEP1_VALIDATION_INVALIDEMAIL",
                                        new object[] { dataRow.Cells["EMAIL"].Value.ToString() }),
                                    ResourceUtils.GetString("MSGBOX_CONFIRM_CAPTION"),
                                    MessageBoxButtons.YesNo,
                                    MessageBoxIcon.Exclamation) == DialogResult.No)
                                {
                                    // Answering No fails validation at this row, and the rows
                                    // after it are not checked at all.
                                    return false;
                                }
                                else
                                {
                                    bMessageConfirmed = true;
                                }
                            }
                        }
                    }
                    
                }
            }
            catch (Exception ex)
            {
                frmException frm = new frmException(ex);
                frm.ShowDialog();
            }
            // This is also reached after an exception has been shown, so a failure during
            // validation still reports success.
            return true;
        }


        //=====================================================================
        /// <summary>
        /// Called when next step button is pressed.
        /// </summary>
        /// <returns>A new step to display, or null to not change.</returns>
        //=====================================================================
        public override ucBaseWizard GetNextStep()
        {
            // Unlike SavePropertyData, this save ignores the NewRecord, ChangedRecord and
            // DeleteRecord flags and calls AddLicensedUser once for each item that
            // GetAllRowsColumn yields.
            try
            {
                // Save the selected users
                using (ProgressForm frmProgress = new ProgressForm(
                         FindForm(), ResourceUtils.GetString("PROGRESSFORM_DEFAULT_SAVING"), XceedUtils.GetAllRowsColumn(gridItems.DataRows, null, false).Count, false))
                {
                    using (TableLicensedUser tableLicensedUser = new TableLicensedUser(
                        Installation, Computer.Pipes.Configuration))
                    {
                        foreach (ILicensedUser licensedUser in XceedUtils.GetAllRowsColumn(gridItems.DataRows, null, false))
                        {
                            // The stored record takes the page's Folder and the current
                            // installation user, not any folder held on the ILicensedUser itself.
                            tableLicensedUser.AddLicensedUser(
                                Installation.User,
                                Folder,
                                licensedUser.Type,
                                licensedUser.Name,
                                licensedUser.Guid,
                                licensedUser.EmailAddress,
                                licensedUser.AccountName,
                                licensedUser.PathType,
                                licensedUser.Credentials,
                                licensedUser.Path,
                                licensedUser.Options);
                            frmProgress.StepStatus();
                        }
                    }
                }
                // The CONFIG_WIZARD check must stay the same as in Init so that the next step
                // matches the layout that was shown.
                if (ItemDataList.AdditionalInformation.Equals("CONFIG_WIZARD"))
                {
                    // The stored object must be a ucBaseWizard. Otherwise the cast throws, the
                    // exception dialog is shown and null is returned, after the users have already
                    // been added.
                    return (ucBaseWizard) ItemDataList.AdditionalObjects["CONFIG_COMPLETE_STEP"];
                }
                // Outside the config wizard no next step is returned, even though the users have
                // been saved.
                return null;
            }
            catch (Exception ex)
            {
                frmException frm = new frmException(ex);
                frm.ShowDialog();
            }
            // Reached only after an exception, so a failed save also returns no next step.
            return null;
        }


        //=====================================================================
        /// <summary>
        /// Set the properties item to a new one.
        /// </summary>
        /// <param name="Item">Item to edit.</param>
        /// <returns>Always true.</returns>
        //=====================================================================
        public override bool LoadPropertyData(object Item)
        {
            try
            {
                // The item is only stored here. Init reads it later and fills the grid only when
                // it is a List<ILicensedUser>.
                ItemDataList.Object = Item;
            }
            catch (Exception ex)
            {
                frmException frm = new frmException(ex);
                frm.ShowDialog();
            }
            return true;
        }

        //=====================================================================
        /// <summary>
        /// Called when apply button is pressed.
        /// </summary>
        /// <returns>Always true.</returns>
        //=====================================================================
        public override bool SavePropertyData()
        {
            // Walks the rows once and takes at most one action per user, in this order of
            // priority: delete, add, update, and then the account-name refresh when
            // SYS_USERS_UPDATEALL is set.
            try
            {
                // Save the selected users
                using (ProgressForm frmProgress = new ProgressForm(
                         ResourceUtils.GetString("PROGRESSFORM_DEFAULT_SAVING"), false))
                {
                    using (TableLicensedUser tableLicensedUser = new TableLicensedUser(
                        Installation, Computer.Pipes.Configuration))
                    {
                        // The proxy wrapper is built on the same tableLicensedUser and is only
                        // used for DeleteAllLicensedUserProxy, which runs just before each user is
                        // deleted.
                        using (TableLicensedUserProxy tableLicensedUserProxy =
                            new TableLicensedUserProxy(tableLicensedUser))
                        {
                            bool bUpdateAll = Installation.GetSystemParameter("SYS_USERS_UPDATEALL", false);

                            foreach (DataRow item in gridItems.DataRows)
                            {
                                // With SYS_USERS_UPDATEALL set, read-only rows, which are users
                                // not defined by hand, are processed as well, so their account
                                // names get refreshed.
                                if (!item.ReadOnly || bUpdateAll)
                                {
                                    ILicensedUser licensedUser = (ILicensedUser) item.Tag;

                                    // Users loaded without a folder are given the page's folder
                                    // before they are saved.
                                    if (licensedUser.Folder == null)
                                    {
                                        licensedUser.Folder = Folder;
                                    }

                                    // Delete if user record was marked for deletion and is not visible in gui
                                    if (licensedUser.DeleteRecord && !item.Visible)
                                    {
                                        // Delete proxy
                                        tableLicensedUserProxy.DeleteAllLicensedUserProxy(licensedUser);
                                        tableLicensedUser.DeleteLicensedUser(licensedUser);
                                    }
                                    else if (licensedUser.NewRecord && item.Visible)
                                    {
                                        // Like GetNextStep, the add passes the page's Folder and
                                        // the installation user, not the values held on the
                                        // object.
                                        tableLicensedUser.AddLicensedUser(
                                            Installation.User,
                                            Folder,
                                            licensedUser.Type,
                                            licensedUser.Name,
                                            licensedUser.Guid,
                                            licensedUser.EmailAddress,
                                            licensedUser.AccountName,
                                            licensedUser.PathType,
                                            licensedUser.Credentials,
                                            licensedUser.Path,
                                            licensedUser.Options);
                                    }
                                    else if (licensedUser.ChangedRecord && item.Visible)
                                    {
                                        // The whole ILicensedUser is written back, carrying
                                        // whatever name, address and type the cell handlers set on
                                        // it.
                                        tableLicensedUser.UpdateLicensedUser(Installation.User, licensedUser);
                                    }
                                    else if (bUpdateAll)
                                    {
                                        // Update account name
                                        try
                                        {
                                            Computer.Log.DebugFormat("User:{0} checking account name. Path:{1} ({2})", licensedUser.Name, licensedUser.Path, licensedUser.PathType);
                                            if (licensedUser.PathType == UserPathTypeEnum.ActiveDirectory &&
                                                !string.IsNullOrEmpty(licensedUser.Path))
                                            {
                                                // The directory entry is disposed as soon as the
                                                // account name has been read, or as soon as the
                                                // property turns out to be missing.
                                                using (System.DirectoryServices.DirectoryEntry de =
                                                    licensedUser.GetDirectoryEntry())
                                                {
                                                    // When samAccountName exists, its first value is
                                                    // stored and the loop continues with the next row.
                                                    // That continue also skips StepStatus for this row.
                                                    if (de.Properties.Contains("samAccountName"))
                                                    {
                                                        licensedUser.AccountName = (string)de.Properties["samAccountName"][0];
                                                        tableLicensedUser.UpdateLicensedUser(Installation.User, licensedUser);
                                                        Computer.Log.DebugFormat("User:{0} account name={1}", licensedUser.Name, licensedUser.AccountName);
                                                        continue;
                                                    }
                                                }
                                            }
                                        }
                                        catch (Exception exUserAccountName) { Computer.Log.Error(exUserAccountName); }
                                        // This is reached when the path is not Active Directory,
                                        // when the path is empty, when the entry has no
                                        // samAccountName, or when the lookup threw. In each of
                                        // these cases the account name is cleared and saved.
                                        licensedUser.AccountName = null;
                                        tableLicensedUser.UpdateLicensedUser(Installation.User, licensedUser);
                                        Computer.Log.DebugFormat("User:{0} account name deleted", licensedUser.Name);
                                    }
                                }
                                // This progress form was created without a step count, unlike the
                                // ones in ValidateData and GetNextStep.
                                frmProgress.StepStatus();
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                frmException frm = new frmException(ex);
                frm.ShowDialog();
            }
            // True is returned in every case, including after an exception, so callers cannot tell
            // a failed save from a successful one.
            return true;
        }

        #endregion

        #region EVENTS

        //=====================================================================
        /// <summary>
        /// Imports users from a text file into the grid.
        /// </summary>
        //=====================================================================
        private void toolImport_Click(object sender, SmartItemClickEventArgs e)
        {
            try
            {
                // Only one existing file and path can be chosen, and the filter and caption come
                // from resources.
                using (OpenFileDialog ofd = new OpenFileDialog())
                {
                    ofd.CheckFileExists = true;
                    ofd.CheckPathExists = true;
                    ofd.Filter = ResourceUtils.GetString("PP4_USERS_WIZARD_STEP1_IMPORT_FILTER");
                    ofd.Multiselect = false;
                    ofd.Title = ResourceUtils.GetString("PP4_USERS_WIZARD_STEP1_IMPORT_CAPTION");
                    // Cancelling the dialog leaves the grid unchanged.
                    if (ofd.ShowDialog(FindForm()) == DialogResult.OK)
                    {
                        // File.OpenText decodes the file as UTF-8.
                        using (StreamReader sr = File.OpenText(ofd.FileName))
                        {
                            string sLine = sr.ReadLine();
                            // An empty file has no first line, so nothing is imported and no
                            // message is shown.
                            if (sLine != null)
                            {
                                // The separator is detected from the first line only and is then
                                // applied to every line of the file.
                                char cSep = StringUtils.DetectLineSeparator(sLine);
                                while (sLine != null)
                                {
                                    // For example, with ';' as the separator the line "A;B@C"
                                    // splits into "A" and "B@C". The first field has no '@', so
                                    // "B@C" becomes the address and "A" the name.
                                    string[] sParts = sLine.Split(cSep);
                                    string sName = "";
                                    string sEmail = "";
                                    if (sParts.Length > 1)
                                    {
                                        // For two or more fields, the field containing '@' is
                                        // taken as the address. If the first field has no '@', the
                                        // second field is used as the address even when it has
                                        // none. Fields after the second are ignored.
                                        if (sParts[0].IndexOf("@") != -1)
                                        {
                                            sEmail = sParts[0];
                                            sName = sParts[1];
                                        }
                                        else
                                        {
                                            sEmail = sParts[1];
                                            sName = sParts[0];
                                        }
                                        // A line such as "x@y;" ends with an empty second field,
                                        // so the address is reused as the name.
                                        if (sName.Length == 0)
                                        {
                                            sName = sEmail;
                                        }
                                    }
                                    else if (sParts.Length > 0)
                                    {
                                        // A single field becomes both the name and the address,
                                        // even when it has no '@'.
                                        sEmail = sParts[0];
                                        sName = sParts[0];
                                    }
                                    // Lines where either field ends up empty, such as a blank
                                    // line, are skipped without a message.
                                    if (sName.Length > 0 && sEmail.Length > 0)
                                    {
                                        // Imported users are always Recipients with a lowercased
                                        // address and an Id of -1. NewRecord is not set here, so
                                        // ValidateData's guid check skips these rows.
                                        ILicensedUser licensedUser = new TableLicensedUser.LicensedUser(
                                            Installation, Folder, -1, UserTypeEnum.Recipient, sName,
                                            StringUtils.StringToGuid(string.IsNullOrEmpty(sEmail) ? sName.ToLower() : sEmail.ToLower()),
                                            sEmail.ToLower(), null, UserPathTypeEnum.DefinedByUser, null, null, UserOptionsEnum.None,
                                            new UserModification(Installation.User),
                                            new UserModification(Installation.User));

                                        // Unlike Init, the NAME cell here shows the plain name
                                        // without a bracketed account name, and the row keeps the
                                        // grid's default editable settings.
                                        DataRow dataRow = gridItems.DataRows.AddNew();
                                        dataRow.Cells["IMAGE"].Value = (int) licensedUser.Type;
                                        dataRow.Cells["NAME"].Value = licensedUser.Name;
                                        dataRow.Cells["EMAIL"].Value = licensedUser.EmailAddress;
                                        dataRow.Tag = licensedUser;
                                        dataRow.EndEdit();
                                    }
                                    sLine = sr.ReadLine();
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception while reading the file stops the import. Rows added before the
                // failure stay in the grid.
                MessageBox.Show(FindForm(), ResourceUtils.GetString("PP4_USERS_WIZARD_STEP1_IMPORT_ERR", new object[] { ex.Message }),
                    ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        //=====================================================================
        /// <summary>
        /// User selected to insert a new row - this event is raised before
        /// the actual event is raised.
        /// </summary>
        //=====================================================================
        private void insertionRow1_EndingEdit(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                if (sender is InsertionRow)
                {
                    InsertionRow ir = (InsertionRow)sender;
                    // An insertion with no name is cancelled. The email and image defaults set
                    // below mean RowInserted never sees null cells.
                    if (string.IsNullOrEmpty((string) ir.Cells["NAME"].Value))
                    {
                        // Cancel new row
                        e.Cancel = true;
                        return;
                    }
                    // Set default values
                    if (ir.Cells["IMAGE"].Value == null)
                    {
                        ir.Cells["IMAGE"].Value = (int) UserTypeEnum.Recipient;
                    }
                    if (ir.Cells["EMAIL"].Value == null)
                    {
                        ir.Cells["EMAIL"].Value = "";
                    }
                }
            }
            catch (Exception ex)
            {
                frmException frm = new frmException(ex);
                frm.ShowDialog();
            }
        }

        //=====================================================================
        /// <summary>
        /// A new row was added (by user input)
        /// </summary>
        //=====================================================================
        private void insertionRow1_RowInserted(object sender, RowInsertedEventArgs e)
        {
            // Builds the ILicensedUser for a row just committed from the insertion row and stores
            // it in the row's Tag. insertionRow1_EndingEdit has already rejected rows without a
            // name and replaced a null address with an empty string.
            UserTypeEnum userType = UserTypeEnum.Recipient;

            // The type is worked out from the address prefix, compared case-insensitively: an LDAP
            // prefix gives LDAPAddress, OU= or CN= gives DistributionList, and exactly "<>" gives
            // NDRRecipient. Anything else is a Recipient.
            if (!string.IsNullOrEmpty((string) e.DataRow.Cells["EMAIL"].Value))
            {
                if (e.DataRow.Cells["EMAIL"].Value.ToString().ToUpper().StartsWith("<LDAP://"))
                {
                    userType = UserTypeEnum.LDAPAddress;
                }
                else if (e.DataRow.Cells["EMAIL"].Value.ToString().ToUpper().StartsWith("OU="))
                {
                    userType = UserTypeEnum.DistributionList;
                }
                else if (e.DataRow.Cells["EMAIL"].Value.ToString().ToUpper().StartsWith("CN="))
                {
                    userType = UserTypeEnum.DistributionList;
                }
                else if (e.DataRow.Cells["EMAIL"].Value.ToString().Equals("<>"))
                {
                    // The comparison uses the untrimmed value, so " <>" with a leading space stays
                    // a Recipient.
                    userType = UserTypeEnum.NDRRecipient;
                }
            }

            // Create a new LicensedUser
            ILicensedUser licensedUser = new TableLicensedUser.LicensedUser(
                Installation, Folder, -1, userType, 
                (string) e.DataRow.Cells["NAME"].Value,
                StringUtils.StringToGuid(
                    string.IsNullOrEmpty((string) e.DataRow.Cells["EMAIL"].Value) ? 
                    e.DataRow.Cells["NAME"].Value.ToString().ToLower() : 
                    e.DataRow.Cells["EMAIL"].Value.ToString().ToLower()),
                (string) e.DataRow.Cells["EMAIL"].Value, null, UserPathTypeEnum.DefinedByUser,
                null, null, UserOptionsEnum.None,
                new UserModification(Installation.User),
                new UserModification(Installation.User));
            // NewRecord is what tells SavePropertyData to insert this row instead of updating it.
            licensedUser.NewRecord = true;
            // The Delete key handler, the cell LeavingEdit handlers and both save paths all read
            // this Tag to reach the user.
            e.DataRow.Tag = licensedUser;
        }


        //=====================================================================
        /// <summary>
        /// Hides the selected rows and marks their users for deletion when
        /// the delete key is pressed.
        /// </summary>
        //=====================================================================
        private void gridItems_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Delete is ignored while a new user is being typed into the insertion row, and
                // when nothing is selected.
                if (e.KeyData == Keys.Delete && !insertionRow1.IsBeingEdited &&
                   gridItems.SelectedRows.Count > 0)
                {
                    // Rows are only hidden and marked here. The deletion itself happens in
                    // SavePropertyData, which deletes rows that are both hidden and marked.
                    foreach (DataRow dataRow in gridItems.SelectedRows)
                    {
                        // If a read-only row is among the selected rows it is hidden and marked
                        // too, but SavePropertyData acts on such a row only when
                        // SYS_USERS_UPDATEALL is set.
                        dataRow.Visible = false;
                        ILicensedUser licensedUser = dataRow.Tag as ILicensedUser;
                        // The Tag is expected to hold an ILicensedUser. A row without one throws
                        // here, and the exception is shown in the dialog.
                        licensedUser.DeleteRecord = true;
                    }
                }
            }
            catch (Exception ex)
            {
                frmException frm = new frmException(ex);
                frm.ShowDialog();
            }
        }


        //=====================================================================
        /// <summary>
        /// Stores an edited name, or marks the user for deletion when the
        /// name was cleared.
        /// </summary>
        //=====================================================================
        private void celldataRowTemplateName_LeavingEdit(object sender, LeavingEditEventArgs e)
        {
            // Clearing the name counts as deleting the row, by the same hide-and-mark rule the
            // Delete key uses.
            if (string.IsNullOrEmpty((string) e.NewValue))
            {
                ((DataRow) ((DataCell) sender).ParentRow).Visible = false;
                ((ILicensedUser) ((DataRow) ((DataCell) sender).ParentRow).Tag).DeleteRecord = true;
                // Returning here leaves Name unchanged and ChangedRecord unset, so
                // SavePropertyData takes its delete branch for this hidden, marked row.
                return;
            }
            ((ILicensedUser) ((DataRow) ((DataCell) sender).ParentRow).Tag).Name = (string) e.NewValue;
            ((ILicensedUser) ((DataRow) ((DataCell) sender).ParentRow).Tag).ChangedRecord = true;
        }

        //=====================================================================
        /// <summary>
        /// Stores an edited address and derives the user type from it.
        /// </summary>
        //=====================================================================
        private void celldataRowTemplateEmail_LeavingEdit(object sender, LeavingEditEventArgs e)
        {
            // For example, changing an address to "OU=Sales" makes the user a DistributionList and
            // sets ChangedRecord, so SavePropertyData writes it back through UpdateLicensedUser.
            UserTypeEnum userType = UserTypeEnum.Recipient;

            // The type is derived with the same prefix rules as insertionRow1_RowInserted, and
            // both must be kept in step. An empty address leaves the type as Recipient.
            if (!string.IsNullOrEmpty((string)e.NewValue))
            {
                if (e.NewValue.ToString().ToUpper().StartsWith("<LDAP://"))
                {
                    userType = UserTypeEnum.LDAPAddress;
                }
                else if (e.NewValue.ToString().ToUpper().StartsWith("OU="))
                {
                    userType = UserTypeEnum.DistributionList;
                }
                else if (e.NewValue.ToString().ToUpper().StartsWith("CN="))
                {
                    userType = UserTypeEnum.DistributionList;
                }
                else if (e.NewValue.ToString().Equals("<>"))
                {
                    userType = UserTypeEnum.NDRRecipient;
                }
            }

            ((ILicensedUser)((DataRow)((DataCell)sender).ParentRow).Tag).Type = userType;
            ((ILicensedUser)((DataRow)((DataCell)sender).ParentRow).Tag).EmailAddress = (string)e.NewValue;
            ((ILicensedUser)((DataRow)((DataCell)sender).ParentRow).Tag).ChangedRecord = true;
        }
        #endregion

        /// <summary>
        /// Builds the grid with four columns bound by field name: NAME, EMAIL, a hidden ID and
        /// IMAGE, displayed in the order IMAGE, NAME, EMAIL. It also wires the grid's KeyDown, the
        /// LeavingEdit handlers of the NAME and EMAIL data cells, the insertion row's EndingEdit
        /// and RowInserted, and the import tool's Click. The images for picConfig, picCaption,
        /// toolImport and imagelistItems are loaded from this control's resources.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucImportStep2_Manual));
            this.gridItems = new Xceed.Grid.GridControl();
            this.colName = new Xceed.Grid.Column();
            this.colEmail = new Xceed.Grid.Column();
            this.colID = new Xceed.Grid.Column();
            this.colImage = new Xceed.Grid.Column();
            this.dataRowTemplate1 = new Xceed.Grid.DataRow();
            this.celldataRowTemplate1column1 = new Xceed.Grid.DataCell();
            this.celldataRowTemplate1column11 = new Xceed.Grid.DataCell();
            this.celldataRowTemplate1column15 = new Xceed.Grid.DataCell();
            this.celldataRowTemplate1column16 = new Xceed.Grid.DataCell();
            this.columnManagerRow1 = new Xceed.Grid.ColumnManagerRow();
            this.cellcolumnManagerRow1column1 = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow1column11 = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow1column15 = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow1column16 = new Xceed.Grid.ColumnManagerCell();
            this.insertionRow1 = new Xceed.Grid.InsertionRow();
            this.cellinsertionRow1FILE = new Xceed.Grid.InsertionCell();
            this.cellinsertionRow1column1 = new Xceed.Grid.InsertionCell();
            this.cellinsertionRow1column14 = new Xceed.Grid.InsertionCell();
            this.cellinsertionRow1column15 = new Xceed.Grid.InsertionCell();
            this.winPanel1 = new Xceed.Editors.WinPanel();
            this.picConfig = new System.Windows.Forms.PictureBox();
            this.textEditor1 = new Xceed.Grid.Editors.TextEditor();
            this.textEditor2 = new Xceed.Grid.Editors.TextEditor();
            this.numericViewer1 = new Xceed.Grid.Viewers.NumericViewer();
            this.numericEditor1 = new Xceed.Grid.Editors.NumericEditor();
            this.textEditor3 = new Xceed.Grid.Editors.TextEditor();
            this.textEditor4 = new Xceed.Grid.Editors.TextEditor();
            this.textEditor5 = new Xceed.Grid.Editors.TextEditor();
            this.numericViewer2 = new Xceed.Grid.Viewers.NumericViewer();
            this.numericEditor2 = new Xceed.Grid.Editors.NumericEditor();
            this.textEditor6 = new Xceed.Grid.Editors.TextEditor();
            this.checkBoxViewer1 = new Xceed.Grid.Viewers.CheckBoxViewer();
            this.checkBoxEditor1 = new Xceed.Grid.Editors.CheckBoxEditor();
            this.textEditor7 = new Xceed.Grid.Editors.TextEditor();
            this.textEditor8 = new Xceed.Grid.Editors.TextEditor();
            this.textEditor9 = new Xceed.Grid.Editors.TextEditor();
            this.textEditor10 = new Xceed.Grid.Editors.TextEditor();
            this.textEditor11 = new Xceed.Grid.Editors.TextEditor();
            this.textEditor12 = new Xceed.Grid.Editors.TextEditor();
            this.checkBoxViewer2 = new Xceed.Grid.Viewers.CheckBoxViewer();
            this.checkBoxEditor2 = new Xceed.Grid.Editors.CheckBoxEditor();
            this.textEditor13 = new Xceed.Grid.Editors.TextEditor();
            this.imagelistItems = new System.Windows.Forms.ImageList(this.components);
            this.picCaption = new System.Windows.Forms.PictureBox();
            this.tbMain = new Xceed.SmartUI.Controls.ToolBar.SmartToolBar(this.components);
            this.toolImport = new Xceed.SmartUI.Controls.ToolBar.Tool();
            ((System.ComponentModel.ISupportInitialize)(this.gridItems)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.insertionRow1)).BeginInit();
            this.winPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picConfig)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditor1.TemplateControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditor2.TemplateControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericEditor1.TemplateControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditor3.TemplateControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditor4.TemplateControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditor5.TemplateControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericEditor2.TemplateControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditor6.TemplateControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditor7.TemplateControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditor8.TemplateControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditor9.TemplateControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditor10.TemplateControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditor11.TemplateControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditor12.TemplateControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditor13.TemplateControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picCaption)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbMain)).BeginInit();
            this.SuspendLayout();
            // 
            // gridItems
            // 
            this.gridItems.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.gridItems.Columns.Add(this.colName);
            this.gridItems.Columns.Add(this.colEmail);
            this.gridItems.Columns.Add(this.colID);
            this.gridItems.Columns.Add(this.colImage);
            this.gridItems.DataRowTemplate = this.dataRowTemplate1;
            this.gridItems.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridItems.FixedColumnSplitter.Visible = false;
            this.gridItems.FixedHeaderRows.Add(this.columnManagerRow1);
            this.gridItems.GridLineBackColor = System.Drawing.Color.Transparent;
            this.gridItems.GridLineColor = System.Drawing.Color.Transparent;
            this.gridItems.HeaderRows.Add(this.insertionRow1);
            this.gridItems.Location = new System.Drawing.Point(0, 0);
            this.gridItems.Name = "gridItems";
            this.gridItems.ShowFocusRectangle = false;
            this.gridItems.SingleClickEdit = true;
            this.gridItems.Size = new System.Drawing.Size(778, 368);
            this.gridItems.TabIndex = 1;
            this.gridItems.KeyDown += new System.Windows.Forms.KeyEventHandler(this.gridItems_KeyDown);
            // 
            // colName
            // 
            this.colName.SortDirection = Xceed.Grid.SortDirection.None;
            this.colName.VisibleIndex = 2;
            this.colName.Width = 150;
            this.colName.Initialize("NAME", typeof(string));
            // 
            // colEmail
            // 
            this.colEmail.SortDirection = Xceed.Grid.SortDirection.None;
            this.colEmail.VisibleIndex = 3;
            this.colEmail.Width = 150;
            this.colEmail.Initialize("EMAIL", typeof(string));
            // 
            // colID
            // 
            this.colID.Visible = false;
            this.colID.VisibleIndex = 1;
            this.colID.Width = 27;
            this.colID.Initialize("ID", typeof(int));
            // 
            // colImage
            // 
            this.colImage.CanBeSorted = false;
            this.colImage.Title = "";
            this.colImage.VisibleIndex = 0;
            this.colImage.Width = 18;
            this.colImage.Initialize("IMAGE", typeof(int));
            // 
            // dataRowTemplate1
            // 
            this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column1);
            this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column11);
            this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column15);
            this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column16);
            this.dataRowTemplate1.Height = 17;
            this.celldataRowTemplate1column1.LeavingEdit += new Xceed.Grid.LeavingEditEventHandler(this.celldataRowTemplateName_LeavingEdit);
            this.celldataRowTemplate1column1.Initialize("NAME");
            this.celldataRowTemplate1column11.LeavingEdit += new Xceed.Grid.LeavingEditEventHandler(this.celldataRowTemplateEmail_LeavingEdit);
            this.celldataRowTemplate1column11.Initialize("EMAIL");
            this.celldataRowTemplate1column15.Initialize("ID");
            this.celldataRowTemplate1column16.Initialize("IMAGE");
            // 
            // columnManagerRow1
            // 
            this.columnManagerRow1.AllowColumnReorder = false;
            this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column1);
            this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column11);
            this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column15);
            this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column16);
            this.columnManagerRow1.Height = 16;
            this.cellcolumnManagerRow1column1.Initialize("NAME");
            this.cellcolumnManagerRow1column11.Initialize("EMAIL");
            this.cellcolumnManagerRow1column15.Initialize("ID");
            this.cellcolumnManagerRow1column16.Initialize("IMAGE");
            // 
            // insertionRow1
            // 
            this.insertionRow1.BackColor = System.Drawing.Color.White;
            this.insertionRow1.Cells.Add(this.cellinsertionRow1FILE);
            this.insertionRow1.Cells.Add(this.cellinsertionRow1column1);
            this.insertionRow1.Cells.Add(this.cellinsertionRow1column14);
            this.insertionRow1.Cells.Add(this.cellinsertionRow1column15);
            this.insertionRow1.Height = 17;
            this.insertionRow1.EndingEdit += new System.ComponentModel.CancelEventHandler(this.insertionRow1_EndingEdit);
            this.insertionRow1.RowInserted += new Xceed.Grid.RowInsertedEventHandler(this.insertionRow1_RowInserted);
            this.cellinsertionRow1FILE.Initialize("NAME");
            this.cellinsertionRow1column1.Initialize("EMAIL");
            this.cellinsertionRow1column14.Initialize("ID");
            // 
            // cellinsertionRow1column15
            // 
            this.cellinsertionRow1column15.ReadOnly = true;
            this.cellinsertionRow1column15.Visible = false;
            this.cellinsertionRow1column15.Initialize("IMAGE");
            // 
            // winPanel1
            // 
            this.winPanel1.BorderStyle = Xceed.Editors.EnhancedBorderStyle.RaisedSoft;
            this.winPanel1.Controls.Add(this.picConfig);
            this.winPanel1.Controls.Add(this.gridItems);
            this.winPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.winPanel1.Location = new System.Drawing.Point(0, 26);
            this.winPanel1.Name = "winPanel1";
            this.winPanel1.Size = new System.Drawing.Size(780, 370);
            this.winPanel1.TabIndex = 13;
            this.winPanel1.UIStyle = Xceed.UI.UIStyle.OfficeXP;
            // 
            // picConfig
            // 
            this.picConfig.Image = ((System.Drawing.Image)(resources.GetObject("picConfig.Image")));
            this.picConfig.Location = new System.Drawing.Point(375, 168);
            this.picConfig.Name = "picConfig";
            this.picConfig.Size = new System.Drawing.Size(28, 32);
            this.picConfig.TabIndex = 15;
            this.picConfig.TabStop = false;
            this.picConfig.Visible = false;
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
            // textEditor5
            // 
            this.textEditor5.TemplateControl.BorderStyle = Xceed.Editors.EnhancedBorderStyle.None;
            this.textEditor5.TemplateControl.Controls.Add(this.textEditor5.TemplateControl.TextBoxArea);
            this.textEditor5.TemplateControl.DropDownButton = null;
            this.textEditor5.TemplateControl.Location = new System.Drawing.Point(0, 0);
            this.textEditor5.TemplateControl.Name = "";
            this.textEditor5.TemplateControl.TabIndex = 0;
            this.textEditor5.TemplateControl.TextPadding = new Xceed.Editors.Margins(2, 2, 0, 0);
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
            // textEditor6
            // 
            this.textEditor6.TemplateControl.BorderStyle = Xceed.Editors.EnhancedBorderStyle.None;
            this.textEditor6.TemplateControl.Controls.Add(this.textEditor6.TemplateControl.TextBoxArea);
            this.textEditor6.TemplateControl.DropDownButton = null;
            this.textEditor6.TemplateControl.Location = new System.Drawing.Point(0, 0);
            this.textEditor6.TemplateControl.Name = "";
            this.textEditor6.TemplateControl.TabIndex = 0;
            this.textEditor6.TemplateControl.TextPadding = new Xceed.Editors.Margins(2, 2, 0, 0);
            // 
            // checkBoxEditor1
            // 
            this.checkBoxEditor1.TemplateControl.Checked = false;
            this.checkBoxEditor1.TemplateControl.CheckState = System.Windows.Forms.CheckState.Unchecked;
            this.checkBoxEditor1.TemplateControl.Location = new System.Drawing.Point(0, 0);
            this.checkBoxEditor1.TemplateControl.Name = "";
            this.checkBoxEditor1.TemplateControl.TabIndex = 0;
            // 
            // textEditor7
            // 
            this.textEditor7.TemplateControl.BorderStyle = Xceed.Editors.EnhancedBorderStyle.None;
            this.textEditor7.TemplateControl.Controls.Add(this.textEditor7.TemplateControl.TextBoxArea);
            this.textEditor7.TemplateControl.DropDownButton = null;
            this.textEditor7.TemplateControl.Location = new System.Drawing.Point(0, 0);
            this.textEditor7.TemplateControl.Name = "";
            this.textEditor7.TemplateControl.TabIndex = 0;
            this.textEditor7.TemplateControl.TextPadding = new Xceed.Editors.Margins(2, 2, 0, 0);
            // 
            // textEditor8
            // 
            this.textEditor8.TemplateControl.BorderStyle = Xceed.Editors.EnhancedBorderStyle.None;
            this.textEditor8.TemplateControl.Controls.Add(this.textEditor8.TemplateControl.TextBoxArea);
            this.textEditor8.TemplateControl.DropDownButton = null;
            this.textEditor8.TemplateControl.Location = new System.Drawing.Point(0, 0);
            this.textEditor8.TemplateControl.Name = "";
            this.textEditor8.TemplateControl.TabIndex = 0;
            this.textEditor8.TemplateControl.TextPadding = new Xceed.Editors.Margins(2, 2, 0, 0);
            // 
            // textEditor9
            // 
            this.textEditor9.TemplateControl.BorderStyle = Xceed.Editors.EnhancedBorderStyle.None;
            this.textEditor9.TemplateControl.Controls.Add(this.textEditor9.TemplateControl.TextBoxArea);
            this.textEditor9.TemplateControl.DropDownButton = null;
            this.textEditor9.TemplateControl.Location = new System.Drawing.Point(0, 0);
            this.textEditor9.TemplateControl.Name = "";
            this.textEditor9.TemplateControl.TabIndex = 0;
            this.textEditor9.TemplateControl.TextPadding = new Xceed.Editors.Margins(2, 2, 0, 0);
            // 
            // textEditor10
            // 
            this.textEditor10.TemplateControl.BorderStyle = Xceed.Editors.EnhancedBorderStyle.None;
            this.textEditor10.TemplateControl.Controls.Add(this.textEditor10.TemplateControl.TextBoxArea);
            this.textEditor10.TemplateControl.DropDownButton = null;
            this.textEditor10.TemplateControl.Location = new System.Drawing.Point(0, 0);
            this.textEditor10.TemplateControl.Name = "";
            this.textEditor10.TemplateControl.TabIndex = 0;
            this.textEditor10.TemplateControl.TextPadding = new Xceed.Editors.Margins(2, 2, 0, 0);
            // 
            // textEditor11
            // 
            this.textEditor11.TemplateControl.BorderStyle = Xceed.Editors.EnhancedBorderStyle.None;
            this.textEditor11.TemplateControl.Controls.Add(this.textEditor11.TemplateControl.TextBoxArea);
            this.textEditor11.TemplateControl.DropDownButton = null;
            this.textEditor11.TemplateControl.Location = new System.Drawing.Point(0, 0);
            this.textEditor11.TemplateControl.Name = "";
            this.textEditor11.TemplateControl.TabIndex = 0;
            this.textEditor11.TemplateControl.TextPadding = new Xceed.Editors.Margins(2, 2, 0, 0);
            // 
            // textEditor12
            // 
            this.textEditor12.TemplateControl.BorderStyle = Xceed.Editors.EnhancedBorderStyle.None;
            this.textEditor12.TemplateControl.Controls.Add(this.textEditor12.TemplateControl.TextBoxArea);
            this.textEditor12.TemplateControl.DropDownButton = null;
            this.textEditor12.TemplateControl.Location = new System.Drawing.Point(0, 0);
            this.textEditor12.TemplateControl.Name = "";
            this.textEditor12.TemplateControl.TabIndex = 0;
            this.textEditor12.TemplateControl.TextPadding = new Xceed.Editors.Margins(2, 2, 0, 0);
            // 
            // checkBoxEditor2
            // 
            this.checkBoxEditor2.TemplateControl.Checked = false;
            this.checkBoxEditor2.TemplateControl.CheckState = System.Windows.Forms.CheckState.Unchecked;
            this.checkBoxEditor2.TemplateControl.Location = new System.Drawing.Point(0, 0);
            this.checkBoxEditor2.TemplateControl.Name = "";
            this.checkBoxEditor2.TemplateControl.TabIndex = 0;
            // 
            // textEditor13
            // 
            this.textEditor13.TemplateControl.BorderStyle = Xceed.Editors.EnhancedBorderStyle.None;
            this.textEditor13.TemplateControl.Controls.Add(this.textEditor13.TemplateControl.TextBoxArea);
            this.textEditor13.TemplateControl.DropDownButton = null;
            this.textEditor13.TemplateControl.Location = new System.Drawing.Point(0, 0);
            this.textEditor13.TemplateControl.Name = "";
            this.textEditor13.TemplateControl.TabIndex = 0;
            this.textEditor13.TemplateControl.TextPadding = new Xceed.Editors.Margins(2, 2, 0, 0);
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
            // picCaption
            // 
            this.picCaption.Image = ((System.Drawing.Image)(resources.GetObject("picCaption.Image")));
            this.picCaption.Location = new System.Drawing.Point(692, 72);
            this.picCaption.Name = "picCaption";
            this.picCaption.Size = new System.Drawing.Size(28, 32);
            this.picCaption.TabIndex = 14;
            this.picCaption.TabStop = false;
            this.picCaption.Visible = false;
            // 
            // tbMain
            // 
            this.tbMain.Items.AddRange(new Xceed.SmartUI.SmartItem[] {
            this.toolImport});
            this.tbMain.Location = new System.Drawing.Point(0, 0);
            this.tbMain.Name = "tbMain";
            this.tbMain.Size = new System.Drawing.Size(780, 26);
            this.tbMain.TabIndex = 15;
            // 
            // toolImport
            // 
            this.toolImport.Image = ((System.Drawing.Image)(resources.GetObject("toolImport.Image")));
            this.toolImport.Name = "toolImport";
            this.toolImport.Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.toolImport_Click);
            // 
            // ucImportStep2_Manual
            // 
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.winPanel1);
            this.Controls.Add(this.tbMain);
            this.Controls.Add(this.picCaption);
            this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "ucImportStep2_Manual";
            this.Size = new System.Drawing.Size(780, 396);
            ((System.ComponentModel.ISupportInitialize)(this.gridItems)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.insertionRow1)).EndInit();
            this.winPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picConfig)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditor1.TemplateControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditor2.TemplateControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericEditor1.TemplateControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditor3.TemplateControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditor4.TemplateControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditor5.TemplateControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericEditor2.TemplateControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditor6.TemplateControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditor7.TemplateControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditor8.TemplateControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditor9.TemplateControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditor10.TemplateControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditor11.TemplateControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditor12.TemplateControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditor13.TemplateControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picCaption)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbMain)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
