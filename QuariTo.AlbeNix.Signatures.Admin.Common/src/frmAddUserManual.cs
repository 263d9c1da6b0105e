/*
 * Collects user names that the user types into a grid and hands them back to the caller. The
 * constructor builds the controls, restores the saved dialog size and fills in localized texts,
 * and Dispose saves the size again. Name edits are refused when empty, and each inserted row gets
 * image index 0. After ShowDialog returns OK, the caller reads SelectedUsers.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using QuariTo.AlbeNix.Signatures.Resources;
using Xceed.Grid;
using Xceed.Editors;

namespace QuariTo.AlbeNix.Signatures.Admin.Common
{
    public partial class frmAddUserManual : Form
    {
        private IAlbeNixSignaturesInstallation _installation; 

        public frmAddUserManual(IAlbeNixSignaturesInstallation installation)
        {
            try
            {
                // This has to run first, because the lines after it set text on controls that it
                // creates.
                InitializeComponent();
                _installation = installation;
     
                FontUtils.UpdateFont(this);
                // This pairs with SaveControlSize in Dispose.
                LayoutUtils.LoadControlSize(Assembly.GetExecutingAssembly(), this);
     
                Text = ResourceUtils.GetString("FRM_ADDUSERMANUAL_CAPTION");
                lblTitle.Text = ResourceUtils.GetString("FRM_ADDUSERMANUAL_TITLE");
                lblTitleDesc.Text = ResourceUtils.GetString("FRM_ADDUSERMANUAL_TITLEDESC");
         
                // Rows store a plain int in IMAGE, and this viewer draws it using imagelistItems.
                colImage.CellViewer = new XceedImageViewer(imagelistItems);
                
                colName.Title = ResourceUtils.GetString("FRM_ADDUSERMANUAL_COLNAME");

                btnOK.Text = ResourceUtils.GetString("BTN_OK");
                btnCancel.Text = ResourceUtils.GetString("BTN_CANCEL");
                btnHelp.Text = ResourceUtils.GetString("BTN_HELP");
            }
            catch (Exception ex)
            {
                // A setup error is shown here instead of being thrown, so the caller still gets
                // back a form that may be only partly set up.
                frmException frm = new frmException(ex);
                frm.ShowDialog();
            }
        }
       
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing)
                {
                    // This runs only on an explicit Dispose (disposing true), not from the
                    // finalizer path.
                    LayoutUtils.SaveControlSize(Assembly.GetExecutingAssembly(), this);
   
                    if (components != null)
                    {
                        components.Dispose();
                    }
                }

                base.Dispose(disposing);
            }
            catch (Exception ex)
            {
                frmException frm = new frmException(ex);
                frm.ShowDialog();
            }
        }

        /// <summary>
        /// Overrides the description with a new text.
        /// </summary>
        /// <param name="description">The new description.</param>
        public void OverrideDescription(string description)
        {
            lblTitleDesc.Text = description;
        }

        /// <summary>
        /// Returns the list of selected users by the dialog.
        /// </summary>
        /// <value>The list of selected users.</value>
        public List<string> SelectedUsers
        {
            get
            {
                List<string> results = new List<string>();

                foreach (DataRow dr in gridControl1.DataRows)
                {
                    // Null names are skipped, but duplicates are kept: two rows holding "bob" give
                    // ["bob", "bob"]. The order follows DataRows, which sort by NAME ascending.
                    if (dr.Cells["NAME"].Value != null)
                        results.Add((string)dr.Cells["NAME"].Value);
                }

                return results;
            }
        }
      
        private void btnOK_Click(object sender, EventArgs e)
        {
            // Setting this makes ShowDialog return OK; btnCancel gets Cancel through its own
            // DialogResult property.
            DialogResult = DialogResult.OK;
            Close();
        }

        private void celldataRowTemplate1column2_LeavingEdit(object sender, Xceed.Grid.LeavingEditEventArgs e)
        {
            // Cancelling keeps the cell in edit mode, so an existing name can't be cleared to null
            // or "".
            if (String.IsNullOrEmpty((string)e.NewValue))
                e.Cancel = true;
        }

        private void celldataRowTemplate1column2_EditLeft(object sender, EditLeftEventArgs e)
        {

        }

        private void cellinsertionRow1column2_LeavingEdit(object sender, LeavingEditEventArgs e)
        {
            // The same check applies to the typing row, so an empty name is refused there as well.
            if (String.IsNullOrEmpty((string)e.NewValue))
                e.Cancel = true;
        }

        private void insertionRow1_RowInserted(object sender, RowInsertedEventArgs e)
        {
            // The IMAGE cell can't become current, so this is the only place it gets a value.
            e.DataRow.Cells["IMAGE"].Value = 0;
        }

        private void btnHelp_Click(object sender, EventArgs e)
        {
            HelpUtils.ShowHelp(this, "AddUserManual.htm");
        }
    }
}
