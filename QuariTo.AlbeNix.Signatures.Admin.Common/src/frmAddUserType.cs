/*
 * A modal dialog that asks the user to choose one user import source and reports the choice
 * through SelectedType once it closes with OK. The constructor builds the designer layout, applies
 * font and saved size, and replaces the designer placeholder texts with resource strings. It then
 * hides the google apps and office 365 options unless a license exists for them, and sets the
 * manual option from a system parameter. The ShowGoogleApps and ShowOffice365 setters can change
 * that visibility afterwards. Exceptions in the constructor, Dispose and OK handler are shown in
 * an exception dialog rather than thrown to the caller.
 */
using System;
using System.Data;
using System.Text;
using System.Windows.Forms;
using QuariTo.AlbeNix.Signatures.Data.Common;
using QuariTo.AlbeNix.Signatures.Resources;
using QuariTo.AlbeNix.Signatures.Common;
using System.Reflection;

namespace QuariTo.AlbeNix.Signatures.Admin.Common
{
    public partial class frmAddUserType : System.Windows.Forms.Form {
        private Xceed.Editors.WinButton btnCancel;
        private Xceed.Editors.WinButton btnHelp;
        private Panel panelClient;
        private Panel panelCaption;
        private PictureBox pictureBox1;
        private Panel panelCaption_Sep1;
        private Panel panelCaption_Sep2;
        private Xceed.Editors.WinPanel panelButtons;
        private Xceed.Editors.WinButton btnOK;
        private Xceed.Editors.WinPanel panelButtonsTop1;
        private Panel panelButtonsTop2;
        private Panel panelButtonsSep1;
        private RadioButton radioManual;
        private RadioButton radioO365;
        private RadioButton radioGA;
        private RadioButton radioAD;
        private Label lblUserType;
        private Label lblTitleDesc;
        private Label lblTitle;
        /// <summary>
        /// Supplies the license table, the system parameter and the computer passed to the
        /// exception dialog.
        /// </summary>
        private IAlbeNixSignaturesInstallation _installation;
        private IRule _rule;

        public frmAddUserType(IAlbeNixSignaturesInstallation installation, IRule rule) {
            try {
                _installation = installation;
                _rule = rule;

                // Must run before any control text or visibility is set, because the controls are
                // created here.
                this.InitializeComponent();

                FontUtils.UpdateFont(this);
                // Restores a stored size for this form; Dispose saves it again, so the size
                // persists between openings.
                LayoutUtils.LoadControlSize(Assembly.GetExecutingAssembly(), this);

                this.Text = ResourceUtils.GetString("FRM_ADDUSERTYPE_CAPTION");
                lblTitle.Text = ResourceUtils.GetString("FRM_ADDUSERTYPE_TITLE");
                lblTitleDesc.Text = ResourceUtils.GetString("FRM_ADDUSERTYPE_TITLEDESC");
                lblUserType.Text = ResourceUtils.GetString("FRM_ADDUSERTYPE_LBLUSERTYPE");
                radioAD.Text = ResourceUtils.GetString("FRM_ADDUSERTYPE_RADIOAD");
                radioGA.Text = ResourceUtils.GetString("FRM_ADDUSERTYPE_RADIOGA");
                radioO365.Text = ResourceUtils.GetString("FRM_ADDUSERTYPE_RADIOO365");
                radioManual.Text = ResourceUtils.GetString("FRM_ADDUSERTYPE_RADIOMANUAL");
                btnOK.Text = ResourceUtils.GetString("BTN_OK");
                btnCancel.Text = ResourceUtils.GetString("BTN_CANCEL");
                btnHelp.Text = ResourceUtils.GetString("BTN_HELP");

                // get visibility of the import sources
                using (TableLicense tableLicense = new TableLicense(_installation, _installation.AlbeNixComputer.Pipes.Configuration)) {
                    // Only the google apps and office 365 options depend on a license; the active
                    // directory option stays visible.
                    radioGA.Visible = tableLicense.LicenseExists(AlbeNixComponentEnum.GoogleApps);
                    radioO365.Visible = tableLicense.LicenseExists(AlbeNixComponentEnum.Office365);
                    radioManual.Visible = _installation.GetSystemParameter("SYS_SHOW_MANUAL_IMPORT", false);
                }
            }
            catch (Exception ex) {
                // The dialog is shown and construction ends normally, so the form can still open
                // with some texts or visibility left as the designer set them.
                frmException frm = new frmException(ex, _installation.AlbeNixComputer);
                frm.ShowDialog();
            }
        }

        protected override void Dispose(bool disposing) {
            try {
                if (disposing) {
                    // Saved only on the disposing path, while the controls still exist.
                    LayoutUtils.SaveControlSize(Assembly.GetExecutingAssembly(), this);

                    // required for the designer
                    if (components != null)
                        components.Dispose();
                }
                base.Dispose(disposing);
            }
            catch (Exception ex) {
                frmException frm = new frmException(ex, _installation.AlbeNixComputer);
                frm.ShowDialog();
            }
        }

        private void btnOK_Click(object sender, EventArgs e) {
            try {
                // input not complete?
                if (!radioAD.Checked && !radioGA.Checked && !radioO365.Checked && !radioManual.Checked) {
                    MessageBox.Show(this, ResourceUtils.GetString("FRM_ADDUSERTYPE_ERR_NOIMPORTSOURCE"), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                // valid input:
                DialogResult = DialogResult.OK;
                Close();
            }
            catch (Exception ex) {
                frmException frm = new frmException(ex, _installation.AlbeNixComputer);
                frm.ShowDialog();
            }
        }

        private void btnHelp_Click(object sender, EventArgs e) {
            HelpUtils.ShowHelp(this, "AddUserType.htm");
        }

        /// <summary>
        /// Options are tested in the order AD, GA, O365, Manual, and None is returned when nothing
        /// is checked, for example after Cancel.
        /// </summary>
        public UserPathTypeEnum SelectedType {
            get {
                if (radioAD.Checked) return UserPathTypeEnum.ActiveDirectory;
                if (radioGA.Checked) return UserPathTypeEnum.GoogleApps;
                if (radioO365.Checked) return UserPathTypeEnum.Office365;
                if (radioManual.Checked) return UserPathTypeEnum.Manual;
                return UserPathTypeEnum.None;
            }
        }

        /// <summary>
        /// Write-only; setting it after construction replaces the license-based visibility chosen
        /// in the constructor.
        /// </summary>
        public bool ShowGoogleApps {
            set {
                radioGA.Visible = value;
            }
        }

        public bool ShowOffice365 {
            set {
                radioO365.Visible = value;
            }
        }
    }
}
