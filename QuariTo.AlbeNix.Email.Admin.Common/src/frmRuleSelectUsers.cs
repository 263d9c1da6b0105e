/*
 * A dialog lists the installation's licensed users in a read-only multi-select grid and returns
 * the rows the user picks. The constructor stores the installation, restores the saved window size
 * and loads localized texts. The caller must then call FillList, show the dialog and, on OK, read
 * SelectedUsers. Each grid row carries its ILicensedUser in Tag, which is how the selection is
 * mapped back to users. Except in the help and key-press handlers, exceptions are shown in an
 * exception dialog instead of propagating.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Resources;

namespace QuariTo.AlbeNix.Email.Admin.Common
{
    /// <summary>
    /// Dialog to select users for recipient or sender rules.
    /// </summary>
    public partial class frmRuleSelectUsers : Form
    {
        /// <summary>
        /// Set only by the constructor; FillList reads it to open the licensed user table, so
        /// FillList depends on construction having succeeded.
        /// </summary>
        private IAlbeNixEmailInstallation _installation;
        /// <summary>
        /// Stays null until the first key press in the grid, then is reused for every later key
        /// press.
        /// </summary>
        private XceedGridSearch gridSearch;

        /// <summary>
        /// Constructor
        /// </summary>
        public frmRuleSelectUsers(IAlbeNixEmailInstallation installation)
        {
            try
            {
                InitializeComponent();

                FontUtils.UpdateFont(this);

                _installation = installation;

                // Restores the stored form size; Dispose writes it back with SaveControlSize, so
                // size changes persist between openings.
                LayoutUtils.LoadControlSize(System.Reflection.Assembly.GetExecutingAssembly(), this);

                // text resources
                this.Text = ResourceUtils.GetString("PP4_RULES_WIZARD_STEP2_FRMSELECTUSERDIALOG_CAPTION");
                this.lblTitle.Text = ResourceUtils.GetString("PP4_RULES_WIZARD_STEP2_FRMSELECTUSERDIALOG_TITLE");
                this.lblTitleDesc.Text = ResourceUtils.GetString("PP4_RULES_WIZARD_STEP2_FRMSELECTUSERDIALOG_TITLEDESC");

                this.colName.Title = ResourceUtils.GetString("PP4_RULES_WIZARD_STEP2_FRMSELECTUSERDIALOG_COLNAME");
                this.colType.Title = ResourceUtils.GetString("PP4_RULES_WIZARD_STEP2_FRMSELECTUSERDIALOG_COLTYPE");
                this.colEmail.Title = ResourceUtils.GetString("PP4_RULES_WIZARD_STEP2_FRMSELECTUSERDIALOG_COLEMAIL");

                // The IMAGE cell holds the user type cast to int, and this viewer shows that
                // number as an image from imagelistItems.
                this.colImage.CellViewer = new XceedImageViewer(this.imagelistItems);

                this.btnOK.Text = ResourceUtils.GetString("BTN_OK");
                this.btnCancel.Text = ResourceUtils.GetString("BTN_CANCEL");
                this.btnHelp.Text = ResourceUtils.GetString("BTN_HELP");
                this.btnSelAll.Text = ResourceUtils.GetString("BTN_SELALL");

                this.toolTip.SetToolTip(this.btnSelAll, ResourceUtils.GetString("PP4_RULES_WIZARD_STEP2_FRMSELECTUSERDIALOG_TOOLTIP_SELALL"));
            }
            catch (Exception ex)
            {
                frmException dlg = new frmException(ex);
                dlg.ShowDialog();
            }
        }

        /// <summary>
        /// List of selected users.
        /// </summary>
        public List<ILicensedUser> SelectedUsers
        {
            get
            {
                List<ILicensedUser> users = new List<ILicensedUser>();

                // Works only for rows filled by FillList, because the cast relies on Tag holding
                // an ILicensedUser; with nothing selected it returns an empty list.
                foreach (Xceed.Grid.DataRow row in gridItems.SelectedRows)
                {
                    users.Add((ILicensedUser)row.Tag);
                }

                return users;
            }
        }

        /// <summary>
        /// Fill dialog with available licensed users. Users from the 'ExludeUsers' list are not in the output list.
        /// </summary>
        /// <param name="ExludeUsers">List of users to exclude from the full userlist.</param>
        public void FillList(List<ILicensedUser> ExludeUsers)
        {
            try
            {
                // Clearing first keeps repeated calls from adding the same users twice.
                gridItems.BeginInit();
                gridItems.DataRows.Clear();

                using (TableLicensedUser tblLicense = new TableLicensedUser(_installation, _installation.AlbeNixComputer.Pipes.Configuration))
                {
                    foreach (ILicensedUser user in tblLicense.LicensedUsers)
                    {
                        // filter elements in 'exclude list'
                        TableLicensedUser.FindLicensedUser FindPredicate = new TableLicensedUser.FindLicensedUser(user);
                        // Each licensed user is matched against the whole exclusion list through
                        // the FindLicensedUser predicate, so any match skips the row. A null
                        // ExludeUsers throws here, and the catch shows the error dialog.
                        if (ExludeUsers.Find(FindPredicate.FindLicensedUserPredicate) != null)
                        {
                            continue;
                        }

                        Xceed.Grid.DataRow gridRow = gridItems.DataRows.AddNew();
                        gridRow.Cells["IMAGE"].Value = (int)user.Type;
                        gridRow.Cells["TYPE"].Value = user.TypeString;
                        gridRow.Cells["NAME"].Value = user.Name;
                        gridRow.Cells["EMAIL"].Value = user.EmailAddress;

                        // Keeping the user object on the row lets SelectedUsers return users
                        // without looking them up again by name or address.
                        gridRow.Tag = user;

                        gridRow.EndEdit();
                    }
                }

                // After filling, nothing is selected, so OK stays disabled (its designer default)
                // until the user picks a row.
                gridItems.SelectedRows.Clear();
                gridItems.Scroll(Xceed.Grid.ScrollDirection.PageUp);
                gridItems.EndInit();
            }
            catch (Exception ex)
            {
                frmException dlg = new frmException(ex);
                dlg.ShowDialog();
            }
        }

        private void btnSelAll_Click(object sender, EventArgs e)
        {
            try
            {
                gridItems.BeginInit();
                foreach (Xceed.Grid.DataRow row in gridItems.DataRows)
                {
                    // The Contains check stops a row that is already selected from being added a
                    // second time.
                    if (!gridItems.SelectedRows.Contains(row))
                    {
                        gridItems.SelectedRows.Add(row);
                    }
                }
                gridItems.EndInit();
            }
            catch (Exception ex)
            {
                frmException dlg = new frmException(ex);
                dlg.ShowDialog();
            }
        }

        private void gridItems_SelectedRowsChanged(object sender, EventArgs e)
        {
            try
            {
                // For example, 3 selected rows enable OK, and clearing them to 0 disables it
                // again.
                this.btnOK.Enabled = (gridItems.SelectedRows.Count > 0);
            }
            catch (Exception ex)
            {
                frmException dlg = new frmException(ex);
                dlg.ShowDialog();
            }
        }

        private void celldataRowTemplate1column13_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                // Every cell in the row template routes its double-click here. The count check
                // applies the same rule as the OK button, so the dialog never closes with OK and
                // an empty selection.
                if (gridItems.SelectedRows.Count > 0)
                {
                    btnOK_Click(sender, e);
                }
            }
            catch (Exception ex)
            {
                frmException dlg = new frmException(ex);
                dlg.ShowDialog();
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                // The caller sees OK from ShowDialog and can then read SelectedUsers; Cancel
                // returns DialogResult.Cancel through its designer setting.
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
            catch (Exception ex)
            {
                frmException dlg = new frmException(ex);
                dlg.ShowDialog();
            }
        }

        private void btnHelp_Click(object sender, EventArgs e)
        {
            HelpUtils.ShowHelp(this, "SelectUsers.htm");
        }

        #region keyboard based search handling

        private void gridItems_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (gridSearch == null)
            {
                gridSearch = new XceedGridSearch(gridItems, "NAME");
            }

            gridSearch.DoSearch(e.KeyChar);
        }

        #endregion

    }
}
