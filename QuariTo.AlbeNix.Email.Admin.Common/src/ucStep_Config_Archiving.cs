/*
 * Wizard step that switches mail archiving on or off and, when on, points it at a SQL Server
 * database. Init reads the PPE_MAILBACKUP setting, creating a disabled default when it is absent,
 * and fills the server, database, user and password boxes by parsing the stored connection string.
 * ValidateData checks those boxes and tests the connection. When the database or its tables are
 * missing, it creates them from setup scripts and records in the registry which table script
 * succeeded. It then writes the new connection string back to the same setting. Init and
 * ValidateData depend on each other: ValidateData builds the string in the key=value; form that
 * Init parses. GetNextStep picks the following step from the license type and the installed
 * components.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Web;
using System.Windows.Forms;
using Microsoft.Win32;
using Xceed.Editors;
using Xceed.Grid;
using Xceed.Zip;
using QuariTo.Common;
using QuariTo.Exchange.Sisa;
using QuariTo.Logging;
using QuariTo.Registry;
using QuariTo.AlbeNix.Email.Common;
using QuariTo.AlbeNix.Email.Common.Settings;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Resources;

namespace QuariTo.AlbeNix.Email.Admin.Common
{
    public class ucStep_Config_Archiving : ucBaseWizard
    {
        /// <summary>
        /// Designer starts with this option checked, so archiving shows as off until Init finds an
        /// enabled setting.
        /// </summary>
        private RadioButton radioDisable;
        private RadioButton radioEnable;
        /// <summary>
        /// Fixed 16-pixel strip docked left inside panelOptions; it indents the labels and boxes.
        /// </summary>
        private WinPanel winPanel2;
        private Label lblServer;
        private WinTextBox txtServer;
        private WinButton btnServer;
        /// <summary>
        /// panel1, panel2 and panel3 are 4-pixel spacers between the label and text box pairs.
        /// </summary>
        private Panel panel1;
        private Label lblUser;
        private WinTextBox txtUser;
        private Panel panel3;
        private Label lblPassword;
        private WinTextBox txtPassword;
        /// <summary>
        /// Holds all connection inputs; enabled only while radioEnable is checked.
        /// </summary>
        private WinPanel panelOptions;
        private Label lblDB;
        private WinTextBox txtDB;
        private Panel panel2;
        private Label lblInfo;
        private Label lblInfoBottom;
        /// <summary>
        /// Kept hidden; it only carries the image that Init hands back as the wizard and properties
        /// image.
        /// </summary>
        private PictureBox picCaption;

        /// <summary>
        /// Never assigned in InitializeComponent, so it stays null and Dispose skips it.
        /// </summary>
        private Container components;

        public ucStep_Config_Archiving()
        {
            try
            {
                // Designer texts are placeholders; the localized strings below replace them, so
                // this order must stay.
                InitializeComponent();
                FontUtils.UpdateFont(this);

                lblInfo.Text = ResourceUtils.GetString("PP4_CONFIG_WIZARD_STEP1_LBLINFO");
                lblInfoBottom.Text = ResourceUtils.GetString("PP4_CONFIG_WIZARD_STEP1_LBLINFOBOTTOM");
                radioDisable.Text = ResourceUtils.GetString("PP4_CONFIG_WIZARD_STEP1_CHKDISABLE");
                radioEnable.Text = ResourceUtils.GetString("PP4_CONFIG_WIZARD_STEP1_CHKENABLE");

                lblServer.Text = ResourceUtils.GetString("PP4_CONFIG_WIZARD_STEP1_LBLSQLSERVER");
                btnServer.Text = ResourceUtils.GetString("BTN_BROWSE");
                lblDB.Text = ResourceUtils.GetString("PP4_CONFIG_WIZARD_STEP1_LBLDATABASE");
                lblUser.Text = ResourceUtils.GetString("PP4_CONFIG_WIZARD_STEP1_LBLUSERNAME");
                lblPassword.Text = ResourceUtils.GetString("PP4_CONFIG_WIZARD_STEP1_LBLPASSWORD");

            }
            catch (Exception ex)
            {
                // A failure in setup is shown in the exception form, and the control is still
                // constructed with whatever texts were set before the error.
                frmException frm = new frmException(ex);
                frm.ShowDialog();
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            try
            {
                // Only a managed dispose releases the component container; base.Dispose runs
                // either way.
                if (disposing)
                {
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

        public override void Init(out string Title, out string TitleDesc, out string InformationText, out Image WizardImage, out Image PropertiesImage, out int StepIndex, out int StepCount, out bool EnableBack, out bool EnableNext)
        {
            // Every out parameter is assigned before the try block, so the caller gets values even
            // when the settings lookup throws.
            StepIndex = -1;
            StepCount = 0;

            Title = ResourceUtils.GetString("PP4_CONFIG_WIZARD_STEP1_TITLE");
            TitleDesc = ResourceUtils.GetString("PP4_CONFIG_WIZARD_STEP1_TITLEDESC");

            InformationText = "";
            WizardImage = this.picCaption.Image;
            PropertiesImage = this.picCaption.Image;

            // This step offers no Back button; Next is always enabled.
            EnableBack = false;
            EnableNext = true;

            try
            {
                using (TableSettings tbl = new TableSettings(Installation, Installation.AlbeNixComputer.Pipes.Configuration))
                {
                    // Setting lookup by name in the configuration table; a null result means
                    // archiving was never configured.
                    ISetting StgMailBackup = tbl.GetSettingByName("PPE_MAILBACKUP");
                    if (StgMailBackup == null)
                    {
                        // Default record: disabled, no name, no connection string, a 90-day
                        // TimeSpanEx, Fast compression and AllUsers scope. Because Enable is
                        // false, the boxes below stay empty.
                        StgMailBackup = tbl.UpdateSetting(Installation.User, SettingTypeEnum.CentralRepository, "PPE_MAILBACKUP", SettingVersionEnum.Version1, new MailBackup(false, null, null, new TimeSpanEx(TimeSpanExOperatorEnum.Day, 90), MailBackupCompressionTypeEnum.Fast, MailBackupUserScopeEnum.AllUsers, false, default(ConditionOperatorEnum), false, default(ConditionOperatorEnum)));
                    }
                    IMailBackup Backup = (IMailBackup)StgMailBackup.Data;
                    if (Backup.Enable)
                    {
                        // Checking this fires radioEnable_CheckedChanged, which enables
                        // panelOptions.
                        radioEnable.Checked = true;

                        // Each ';'-separated element is matched by a case-insensitive prefix. Keys
                        // other than server, database, uid and pwd, such as provider and connect
                        // timeout, are ignored. Elements with leading whitespace do not match,
                        // whereas the string ValidateData builds has none.
                        string[] connElements = Backup.ConnectionString.Split(";".ToCharArray());
                        for (int n = 0; n < connElements.Length; ++n)
                        {
                            if (connElements[n].ToLower().StartsWith("server="))
                            {
                                // Substring skips the key, so "server=SQL01" yields "SQL01"; the
                                // 7, 9 and 4 below are the lengths of "server=", "database=" and
                                // "uid="/"pwd=".
                                txtServer.Text = connElements[n].Substring(7).Trim();
                            }
                            else if (connElements[n].ToLower().StartsWith("database="))
                            {
                                txtDB.Text = connElements[n].Substring(9).Trim();
                            }
                            else if (connElements[n].ToLower().StartsWith("uid="))
                            {
                                txtUser.Text = connElements[n].Substring(4).Trim();
                            }
                            else if (connElements[n].ToLower().StartsWith("pwd="))
                            {
                                txtPassword.Text = connElements[n].Substring(4).Trim();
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
        }

        public override bool ValidateData(bool ShowMessages)
        {
            try
            {
                // Only the enable path validates and touches SQL Server; the disable path just
                // clears the Enable flag.
                if (radioEnable.Checked)
                {
                    // Fields are checked in order server, database, user, password; the first
                    // empty one (blank or spaces only) shows its message and stops validation.
                    if (txtServer.Text.Trim().Length == 0)
                    {
                        MessageBox.Show(FindForm(), ResourceUtils.GetString("PP4_CONFIG_WIZARD_STEP1_VALIDATION_ERR_NOSQLSERVER"), ResourceUtils.GetString("MSGBOX_INFORMATION_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return false;
                    }
                    if (txtDB.Text.Trim().Length == 0)
                    {
                        MessageBox.Show(FindForm(), ResourceUtils.GetString("PP4_CONFIG_WIZARD_STEP1_VALIDATION_ERR_NODATABASE"), ResourceUtils.GetString("MSGBOX_INFORMATION_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return false;
                    }
                    if (txtUser.Text.Trim().Length == 0)
                    {
                        MessageBox.Show(FindForm(), ResourceUtils.GetString("PP4_CONFIG_WIZARD_STEP1_VALIDATION_ERR_NOUSERNAME"), ResourceUtils.GetString("MSGBOX_INFORMATION_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return false;
                    }
                    if (txtPassword.Text.Trim().Length == 0)
                    {
                        MessageBox.Show(FindForm(), ResourceUtils.GetString("PP4_CONFIG_WIZARD_STEP1_VALIDATION_ERR_NOPASSWORD"), ResourceUtils.GetString("MSGBOX_INFORMATION_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return false;
                    }

                    // Both strings use the same server and credentials and differ only in the
                    // database. The first targets the archive database and is what gets stored;
                    // the second targets master and is used to check for and create the database.
                    string ConnString = "";
                    ConnString += "provider=SQLOLEDB;";
                    ConnString += "server=" + txtServer.Text + ";";
                    ConnString += "database=" + txtDB.Text + ";";
                    ConnString += "uid=" + txtUser.Text + ";";
                    ConnString += "pwd=" + txtPassword.Text + ";";
                    ConnString += "connect timeout=180";

                    string ConnStringMaster = "";
                    ConnStringMaster += "provider=SQLOLEDB;";
                    ConnStringMaster += "server=" + txtServer.Text + ";";
                    ConnStringMaster += "database=master;";
                    ConnStringMaster += "uid=" + txtUser.Text + ";";
                    ConnStringMaster += "pwd=" + txtPassword.Text + ";";
                    ConnStringMaster += "connect timeout=180";

                    ProgressForm frmProgress = new ProgressForm(FindForm(), ResourceUtils.GetString("PP4_CONFIG_WIZARD_STEP1_VERIFYDATABASE_PROGRESS"), false);
                    try
                    {
                        string strSQLErr = "";
                        // The master connection is tried only when the target one fails, so a
                        // missing archive database on a reachable server still passes. When both
                        // fail, strSQLErr holds the message from the master attempt.
                        if (!SQLUtils.CheckSQLConnection(ConnString, out strSQLErr) && !SQLUtils.CheckSQLConnection(ConnStringMaster, out strSQLErr))
                        {
                            frmProgress.Hide();
                            MessageBox.Show(FindForm(), ResourceUtils.GetString("PP4_CONFIG_WIZARD_STEP1_SQLSERVER_ERR_CONNECT", strSQLErr), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return false;
                        }
                        else
                        {
                            //Check for existance of database
                            if (!SQLUtils.SQLDatabaseInstanceExists(ConnStringMaster, txtDB.TextBoxArea.Text))
                            {
                                frmProgress.Hide();

                                // Lets the hidden progress form repaint away before the modal
                                // question appears.
                                Application.DoEvents();
                                DialogResult dlgResult = MessageBox.Show(FindForm(), ResourceUtils.GetString("PP4_MAILBACKUP_FRMNEWSQLSERVER_DATABASENOTFOUND_CREATECONFIRM", txtDB.TextBoxArea.Text, txtServer.TextBoxArea.Text), ResourceUtils.GetString("MSGBOX_CONFIRM_CAPTION"), MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                                // Only Yes continues to creation; No and Cancel both keep the user
                                // on this step.
                                if (dlgResult == DialogResult.Cancel || dlgResult == DialogResult.No)
                                {
                                    return false;
                                }

                                frmProgress.Show();
                                frmProgress.UpdateMessage(ResourceUtils.GetString("PP4_MAILBACKUP_FRMNEWSQLSERVER_CREATEDATABASE_PROGRESS"));
                                Application.DoEvents();

                                //Get file to create database
                                string strSQLLocalized = Path.Combine(ProductInformation.GetPath(Installation.AlbeNixComputer.ProductType, AlbeNixPathEnum.Setup), string.Format("ppe_dbcreate.{0}.sql", ResourceUtils.Language));
                                string strSQLDefault = Path.Combine(ProductInformation.GetPath(Installation.AlbeNixComputer.ProductType, AlbeNixPathEnum.Setup), "ppe_dbcreate.sql");

                                string strSQLFile = strSQLDefault;
                                if (File.Exists(strSQLLocalized))
                                {
                                    strSQLFile = strSQLLocalized;
                                }

                                //Create Database
                                if (!SQLUtils.CreateSQLDatabaseInstance(ConnStringMaster, strSQLFile, txtDB.TextBoxArea.Text, out strSQLErr))
                                {
                                    frmProgress.Hide();

                                    MessageBox.Show(FindForm(), ResourceUtils.GetString("PP4_MAILBACKUP_FRMNEWSQLSERVER_CREATEDATABASE_ERROR", strSQLErr), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    return false;
                                }

                                // Pauses five seconds after creating the database, before the
                                // table check below connects to it.
                                Thread.Sleep(5000);
                            }
                        }

                        //Check for existance of tables
                        if (!SQLUtils.SQLDatabaseExists(ConnString, "PP4_MAILBACKUP"))
                        {
                            frmProgress.UpdateMessage(ResourceUtils.GetString("PP4_MAILBACKUP_FRMNEWSQLSERVER_CREATEDATABASE_PROGRESS"));

                            //Get file to create tables
                            string strTablesSQLLocLocal = Path.Combine(ProductInformation.GetPath(Installation.AlbeNixComputer.ProductType, AlbeNixPathEnum.Setup), string.Format("pp4b_dbs.{0}.sql", ResourceUtils.Language));
                            string strTablesSQLLocRaw = Path.Combine(ProductInformation.GetPath(Installation.AlbeNixComputer.ProductType, AlbeNixPathEnum.Setup), "pp4b_dbs.sql");

                            string strTablesSQLLoc = strTablesSQLLocRaw;
                            if (File.Exists(strTablesSQLLocLocal))
                            {
                                strTablesSQLLoc = strTablesSQLLocLocal;
                            }

                            string strTablesSQLLocNoTxtIndxLocal = Path.Combine(ProductInformation.GetPath(Installation.AlbeNixComputer.ProductType, AlbeNixPathEnum.Setup), string.Format("pp4b_dbs_notxtsrch.{0}.sql", ResourceUtils.Language));
                            string strTablesSQLLocNoTxtIndxRaw = Path.Combine(ProductInformation.GetPath(Installation.AlbeNixComputer.ProductType, AlbeNixPathEnum.Setup), "pp4b_dbs_notxtsrch.sql");

                            string strTablesSQLLocNoTxtIndx = strTablesSQLLocNoTxtIndxRaw;
                            if (File.Exists(strTablesSQLLocNoTxtIndxLocal))
                            {
                                strTablesSQLLocNoTxtIndx = strTablesSQLLocNoTxtIndxLocal;
                            }

                            //Create SQL tables
                            bool bCreateTablesNoTxtIndexSrch = false;

                            // The full script is tried first; the no-text-search script runs only
                            // if it fails. For example, full fails and fallback succeeds →
                            // bCreateTables false, bCreateTablesNoTxtIndexSrch true.
                            bool bCreateTables = SQLUtils.CreateSQLDatabase(ConnString, strTablesSQLLoc, out strSQLErr);
                            if (!bCreateTables)
                            {
                                bCreateTablesNoTxtIndexSrch = SQLUtils.CreateSQLDatabase(ConnString, strTablesSQLLocNoTxtIndx, out strSQLErr);
                            }
                            // When both scripts fail, strSQLErr holds the error from the fallback
                            // attempt.
                            if (!bCreateTables && !bCreateTablesNoTxtIndexSrch)
                            {
                                frmProgress.Hide();

                                MessageBox.Show(this, ResourceUtils.GetString("PP4_MAILBACKUP_FRMNEWSQLSERVER_CREATEDATABASE_ERROR", strSQLErr), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                                return false;
                            }

                            //Update Registry
                            using (IRemoteRegistryAccess remoteReg = RemoteRegistryAccess.Connect(Installation.Computer))
                            {
                                // The product type is parsed from the ProductTypeName setting
                                // string. A name that is not a member of ProductTypeEnum makes
                                // Enum.Parse throw, which ends in the outer catch. NoFullTextIndex
                                // is "1" only when the fallback script was the one that worked.
                                remoteReg.SetLMValue((ProductTypeEnum)Enum.Parse(typeof(ProductTypeEnum), QuariTo.AlbeNix.Email.Common.Settings.Settings.Default.ProductTypeName), "MailBackupNoFullTextIndex", bCreateTablesNoTxtIndexSrch && !bCreateTables ? "1" : "0");
                                // Reaching this point means one script succeeded, so this value is
                                // always written as "1".
                                remoteReg.SetLMValue((ProductTypeEnum)Enum.Parse(typeof(ProductTypeEnum), QuariTo.AlbeNix.Email.Common.Settings.Settings.Default.ProductTypeName), "MailBackupUseNVarChar", bCreateTablesNoTxtIndexSrch || bCreateTables ? "1" : "0");
                            }
                        }

                        //Save changes in PPE.MailBackup
                        using (TableSettings tbl = new TableSettings(Installation, Installation.AlbeNixComputer.Pipes.Configuration))
                        {
                            ISetting StgMailBackup = tbl.GetSettingByName("PPE_MAILBACKUP");
                            // Init creates the setting when it is missing, so after Init this
                            // lookup finds it; if it is still null, nothing is saved.
                            if (StgMailBackup != null)
                            {
                                IMailBackup Backup = (IMailBackup)StgMailBackup.Data;
                                Backup.Enable = true;
                                // Name takes the raw server text. ConnectionString takes the built
                                // string, which Init later splits back into the boxes.
                                Backup.Name = txtServer.Text;
                                Backup.ConnectionString = ConnString;

                                tbl.UpdateSetting(Installation.User, StgMailBackup.Type, StgMailBackup.Name, StgMailBackup.Version, Backup);
                            }
                        }
                    }
                    finally
                    {
                        // Runs on every exit from the enable path, including the early returns
                        // after a failed connection or script, so the progress form is always
                        // released.
                        if (frmProgress != null)
                        {
                            frmProgress.Dispose();
                        }
                    }
                }
                else
                {
                    //Save changes in PPE.MailBackup
                    using (TableSettings tbl = new TableSettings(Installation, Installation.AlbeNixComputer.Pipes.Configuration))
                    {
                        ISetting StgMailBackup = tbl.GetSettingByName("PPE_MAILBACKUP");
                        if (StgMailBackup != null)
                        {
                            IMailBackup Backup = (IMailBackup)StgMailBackup.Data;
                            Backup.Enable = false;

                            tbl.UpdateSetting(Installation.User, StgMailBackup.Type, StgMailBackup.Name, StgMailBackup.Version, Backup);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception shown here falls through to the return below, which reports the
                // step as valid.
                frmException frm = new frmException(ex);
                frm.ShowDialog();
            }
            return true;
        }

        public override ucBaseWizard GetNextStep()
        {
            try
            {
                // Single goes straight to Complete. Professional adds the SISA step only when the
                // Reporting component is installed on the computer. Business and any other value
                // go to the Reporting step.
                switch (Installation.License.Application)
                {
                    case LicenseApplicationTypeEnum.Single:
                        return new ucStep_Config_Complete();
                    case LicenseApplicationTypeEnum.Professional:
                        if (ProductInformation.AlbeNixComponentInstalled(Installation.Computer, AlbeNixComponentEnum.Reporting))
                        {
                            return new ucStep_Config_SISA();
                        }
                        else
                        {
                            return new ucStep_Config_Complete();
                        }
                    case LicenseApplicationTypeEnum.Business:
                    default:
                        return new ucStep_Config_Reporting();
                }
            }
            catch (Exception ex)
            {
                frmException frm = new frmException(ex);
                frm.ShowDialog();
            }
            // Reached only after an exception in the switch; the caller gets null instead of a
            // next step.
            return null;
        }

        private void radioEnable_CheckedChanged(object sender, EventArgs e)
        {
            // Tracks the enable option directly, so the inputs keep their values while disabled
            // and reappear when re-enabled.
            panelOptions.Enabled = radioEnable.Checked;
        }

        private void btnServer_Click(object sender, EventArgs e)
        {
            // The list is filled under a wait cursor before the dialog shows. A pick confirmed
            // with OK replaces the server box text; any other result leaves it unchanged.
            using (frmSelectComputer frm = new frmSelectComputer())
            {
                using (new SleepCursor(FindForm()))
                {
                    frm.FillList();
                }
                if (frm.ShowDialog(FindForm()) == DialogResult.OK)
                {
                    txtServer.Text = frm.ComputerName;
                }
            }
        }

        /// <summary>
        /// Docked controls lay out from the last added to the first: lblInfo ends up at the top,
        /// then radioDisable, radioEnable and panelOptions, with lblInfoBottom at the bottom.
        /// Inside panelOptions, winPanel2 takes the left edge before the Top-docked fields stack.
        /// </summary>
        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ucStep_Config_Archiving));
            this.radioDisable = new System.Windows.Forms.RadioButton();
            this.radioEnable = new System.Windows.Forms.RadioButton();
            this.panelOptions = new Xceed.Editors.WinPanel();
            this.txtPassword = new Xceed.Editors.WinTextBox();
            this.lblPassword = new System.Windows.Forms.Label();
            this.panel3 = new System.Windows.Forms.Panel();
            this.txtUser = new Xceed.Editors.WinTextBox();
            this.lblUser = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.txtDB = new Xceed.Editors.WinTextBox();
            this.lblDB = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.txtServer = new Xceed.Editors.WinTextBox();
            this.btnServer = new Xceed.Editors.WinButton();
            this.lblServer = new System.Windows.Forms.Label();
            this.winPanel2 = new Xceed.Editors.WinPanel();
            this.lblInfo = new System.Windows.Forms.Label();
            this.lblInfoBottom = new System.Windows.Forms.Label();
            this.picCaption = new System.Windows.Forms.PictureBox();
            this.panelOptions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtPassword)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtUser)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDB)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtServer)).BeginInit();
            this.txtServer.SuspendLayout();
            this.SuspendLayout();
            // 
            // radioDisable
            // 
            this.radioDisable.Checked = true;
            this.radioDisable.Dock = System.Windows.Forms.DockStyle.Top;
            this.radioDisable.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.radioDisable.Location = new System.Drawing.Point(0, 32);
            this.radioDisable.Name = "radioDisable";
            this.radioDisable.Size = new System.Drawing.Size(576, 20);
            this.radioDisable.TabIndex = 0;
            this.radioDisable.TabStop = true;
            this.radioDisable.Text = "disable";
            // 
            // radioEnable
            // 
            this.radioEnable.Dock = System.Windows.Forms.DockStyle.Top;
            this.radioEnable.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.radioEnable.Location = new System.Drawing.Point(0, 52);
            this.radioEnable.Name = "radioEnable";
            this.radioEnable.Size = new System.Drawing.Size(576, 20);
            this.radioEnable.TabIndex = 1;
            this.radioEnable.Text = "enable";
            this.radioEnable.CheckedChanged += new System.EventHandler(this.radioEnable_CheckedChanged);
            // 
            // panelOptions
            // 
            this.panelOptions.Controls.Add(this.txtPassword);
            this.panelOptions.Controls.Add(this.lblPassword);
            this.panelOptions.Controls.Add(this.panel3);
            this.panelOptions.Controls.Add(this.txtUser);
            this.panelOptions.Controls.Add(this.lblUser);
            this.panelOptions.Controls.Add(this.panel2);
            this.panelOptions.Controls.Add(this.txtDB);
            this.panelOptions.Controls.Add(this.lblDB);
            this.panelOptions.Controls.Add(this.panel1);
            this.panelOptions.Controls.Add(this.txtServer);
            this.panelOptions.Controls.Add(this.lblServer);
            this.panelOptions.Controls.Add(this.winPanel2);
            this.panelOptions.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelOptions.Enabled = false;
            this.panelOptions.Location = new System.Drawing.Point(0, 72);
            this.panelOptions.Name = "panelOptions";
            this.panelOptions.Size = new System.Drawing.Size(576, 180);
            this.panelOptions.TabIndex = 2;
            this.panelOptions.UIStyle = Xceed.UI.UIStyle.OfficeXP;
            // 
            // txtPassword
            // 
            this.txtPassword.Controls.Add(this.txtPassword.TextBoxArea);
            this.txtPassword.Dock = System.Windows.Forms.DockStyle.Top;
            this.txtPassword.DropDownButton = null;
            this.txtPassword.Location = new System.Drawing.Point(16, 136);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.Size = new System.Drawing.Size(560, 20);
            this.txtPassword.TabIndex = 3;
            // 
            // txtPassword.TextBoxArea
            // 
            this.txtPassword.TextBoxArea.Name = "";
            this.txtPassword.TextBoxArea.PasswordChar = '*';
            this.txtPassword.TextBoxArea.SelectOnFocus = true;
            this.txtPassword.TextBoxArea.TabIndex = 0;
            this.txtPassword.UIStyle = Xceed.UI.UIStyle.OfficeXP;
            // 
            // lblPassword
            // 
            this.lblPassword.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblPassword.Location = new System.Drawing.Point(16, 120);
            this.lblPassword.Name = "lblPassword";
            this.lblPassword.Size = new System.Drawing.Size(560, 16);
            this.lblPassword.TabIndex = 111;
            this.lblPassword.Text = "password:";
            // 
            // panel3
            // 
            this.panel3.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel3.Location = new System.Drawing.Point(16, 116);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(560, 4);
            this.panel3.TabIndex = 110;
            // 
            // txtUser
            // 
            this.txtUser.Controls.Add(this.txtUser.TextBoxArea);
            this.txtUser.Dock = System.Windows.Forms.DockStyle.Top;
            this.txtUser.DropDownButton = null;
            this.txtUser.Location = new System.Drawing.Point(16, 96);
            this.txtUser.Name = "txtUser";
            this.txtUser.Size = new System.Drawing.Size(560, 20);
            this.txtUser.TabIndex = 2;
            // 
            // txtUser.TextBoxArea
            // 
            this.txtUser.TextBoxArea.Name = "";
            this.txtUser.TextBoxArea.SelectOnFocus = true;
            this.txtUser.TextBoxArea.TabIndex = 0;
            this.txtUser.UIStyle = Xceed.UI.UIStyle.OfficeXP;
            // 
            // lblUser
            // 
            this.lblUser.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblUser.Location = new System.Drawing.Point(16, 80);
            this.lblUser.Name = "lblUser";
            this.lblUser.Size = new System.Drawing.Size(560, 16);
            this.lblUser.TabIndex = 108;
            this.lblUser.Text = "username:";
            // 
            // panel2
            // 
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(16, 76);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(560, 4);
            this.panel2.TabIndex = 113;
            // 
            // txtDB
            // 
            this.txtDB.Controls.Add(this.txtDB.TextBoxArea);
            this.txtDB.Dock = System.Windows.Forms.DockStyle.Top;
            this.txtDB.DropDownButton = null;
            this.txtDB.Location = new System.Drawing.Point(16, 56);
            this.txtDB.Name = "txtDB";
            this.txtDB.Size = new System.Drawing.Size(560, 20);
            this.txtDB.TabIndex = 1;
            // 
            // txtDB.TextBoxArea
            // 
            this.txtDB.TextBoxArea.Name = "";
            this.txtDB.TextBoxArea.SelectOnFocus = true;
            this.txtDB.TextBoxArea.TabIndex = 0;
            this.txtDB.UIStyle = Xceed.UI.UIStyle.OfficeXP;
            // 
            // lblDB
            // 
            this.lblDB.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblDB.Location = new System.Drawing.Point(16, 40);
            this.lblDB.Name = "lblDB";
            this.lblDB.Size = new System.Drawing.Size(560, 16);
            this.lblDB.TabIndex = 112;
            this.lblDB.Text = "database:";
            // 
            // panel1
            // 
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(16, 36);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(560, 4);
            this.panel1.TabIndex = 107;
            // 
            // txtServer
            // 
            this.txtServer.Controls.Add(this.txtServer.TextBoxArea);
            this.txtServer.Controls.Add(this.btnServer);
            this.txtServer.Dock = System.Windows.Forms.DockStyle.Top;
            this.txtServer.DropDownButton = null;
            this.txtServer.Location = new System.Drawing.Point(16, 16);
            this.txtServer.Name = "txtServer";
            this.txtServer.Size = new System.Drawing.Size(560, 20);
            this.txtServer.TabIndex = 0;
            // 
            // txtServer.TextBoxArea
            // 
            this.txtServer.TextBoxArea.Name = "";
            this.txtServer.TextBoxArea.SelectOnFocus = true;
            this.txtServer.TextBoxArea.TabIndex = 0;
            this.txtServer.UIStyle = Xceed.UI.UIStyle.OfficeXP;
            // 
            // btnServer
            // 
            this.btnServer.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnServer.Location = new System.Drawing.Point(534, 0);
            this.btnServer.Name = "btnServer";
            this.btnServer.Size = new System.Drawing.Size(24, 18);
            this.btnServer.TabIndex = 1;
            this.btnServer.Text = "...";
            this.btnServer.Click += new System.EventHandler(this.btnServer_Click);
            // 
            // lblServer
            // 
            this.lblServer.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblServer.Location = new System.Drawing.Point(16, 0);
            this.lblServer.Name = "lblServer";
            this.lblServer.Size = new System.Drawing.Size(560, 16);
            this.lblServer.TabIndex = 102;
            this.lblServer.Text = "sql server:";
            // 
            // winPanel2
            // 
            this.winPanel2.Dock = System.Windows.Forms.DockStyle.Left;
            this.winPanel2.Location = new System.Drawing.Point(0, 0);
            this.winPanel2.Name = "winPanel2";
            this.winPanel2.Size = new System.Drawing.Size(16, 180);
            this.winPanel2.TabIndex = 0;
            // 
            // lblInfo
            // 
            this.lblInfo.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblInfo.Location = new System.Drawing.Point(0, 0);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Size = new System.Drawing.Size(576, 32);
            this.lblInfo.TabIndex = 10;
            this.lblInfo.Text = "enable?";
            // 
            // lblInfoBottom
            // 
            this.lblInfoBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.lblInfoBottom.Location = new System.Drawing.Point(0, 312);
            this.lblInfoBottom.Name = "lblInfoBottom";
            this.lblInfoBottom.Size = new System.Drawing.Size(576, 32);
            this.lblInfoBottom.TabIndex = 11;
            this.lblInfoBottom.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // picCaption
            // 
            this.picCaption.Image = ((System.Drawing.Image)(resources.GetObject("picCaption.Image")));
            this.picCaption.Location = new System.Drawing.Point(20, 264);
            this.picCaption.Name = "picCaption";
            this.picCaption.Size = new System.Drawing.Size(28, 32);
            this.picCaption.TabIndex = 12;
            this.picCaption.TabStop = false;
            this.picCaption.Visible = false;
            // 
            // ucStep_Config_Archiving
            // 
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.picCaption);
            this.Controls.Add(this.lblInfoBottom);
            this.Controls.Add(this.panelOptions);
            this.Controls.Add(this.radioEnable);
            this.Controls.Add(this.radioDisable);
            this.Controls.Add(this.lblInfo);
            this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "ucStep_Config_Archiving";
            this.Size = new System.Drawing.Size(576, 344);
            this.panelOptions.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtPassword)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtUser)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDB)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtServer)).EndInit();
            this.txtServer.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
