/*
 * Lets an administrator switch traffic reporting on or off inside the configuration wizard, and
 * keeps the PPE_REPORTING setting in step with the SQL fields. Init reads the stored setting,
 * creating a disabled one if it is missing, and parses its connection string back into the server,
 * database, user and password boxes. ValidateData runs the reverse path: it checks the fields,
 * builds the connection strings, tests the server, creates the database and table sets as needed,
 * and writes the setting back. On a fresh install Init must run before ValidateData, since
 * ValidateData only updates a setting that already exists. GetNextStep picks the following step
 * from the license type.
 */
#region Using

using System;
using System.IO;
using System.Text;
using System.Threading;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;

using Xceed.Editors;
using Xceed.Grid;

using QuariTo.Common;
using QuariTo.Registry;
using QuariTo.ActiveDirectory;

using QuariTo.Exchange.Sisa;

using QuariTo.Data.Common;

using QuariTo.AlbeNix.Email.Common;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Resources;

#endregion

namespace QuariTo.AlbeNix.Email.Admin.Common
{
	/// <summary>
	/// Wizard step that turns traffic reporting on or off. When it is on, the step checks the SQL
	/// connection, creates the database and its tables after asking, and saves the connection
	/// string in the PPE_REPORTING setting.
	/// </summary>
	public class ucStep_Config_Reporting : ucBaseWizard
	{
        #region UI Vars

        /// <summary>
        /// Both radio buttons sit directly on this control, so Windows Forms treats them as one
        /// group and checking one clears the other.
        /// </summary>
        private System.Windows.Forms.RadioButton radioDisable;
		private System.Windows.Forms.RadioButton radioEnable;
		private Xceed.Editors.WinPanel winPanel2;
		private System.Windows.Forms.Label lblServer;
		/// <summary>
		/// Hosts btnServer inside it, docked right, so the browse button appears within the server
		/// box.
		/// </summary>
		private Xceed.Editors.WinTextBox txtServer;
		private Xceed.Editors.WinButton btnServer;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Label lblDB;
		private Xceed.Editors.WinTextBox txtDB;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Label lblUser;
		private Xceed.Editors.WinTextBox txtUser;
		private System.Windows.Forms.Panel panel3;
		private System.Windows.Forms.Label lblPassword;
		/// <summary>
		/// Shows '*' for each character, but Text still returns the real password, which goes into
		/// the connection string.
		/// </summary>
		private Xceed.Editors.WinTextBox txtPassword;

		/// <summary>
		/// Holds all four connection fields. It starts disabled in the designer and follows
		/// radioEnable through radioEnable_CheckedChanged.
		/// </summary>
		private Xceed.Editors.WinPanel panelOptions;

        #endregion

		private System.Windows.Forms.Label lblInfo;
		private System.Windows.Forms.Label lblInfoBottom;
		/// <summary>
		/// Never visible; it only carries the image that Init hands out as both the wizard image
		/// and the properties image.
		/// </summary>
		private System.Windows.Forms.PictureBox picCaption;

		private System.ComponentModel.Container components = null;

		#region Constructor, Dispose

		/// <summary>
		/// A failure while building the controls or loading texts is shown in the exception form
		/// and not thrown, so the control is still created, possibly with the designer placeholder
		/// texts.
		/// </summary>
		public ucStep_Config_Reporting()
		{
			try
			{
                //
                // This call is required by the Windows.Forms Designer.
                //
                InitializeComponent();

                //
                // Update the font
                //
                FontUtils.UpdateFont(this);

                // Designer texts are placeholders and are replaced here by localized resources.
                lblInfo.Text        = ResourceUtils.GetString("PP4_CONFIG_WIZARD_STEP2_LBLINFO");
                lblInfoBottom.Text  = ResourceUtils.GetString("PP4_CONFIG_WIZARD_STEP2_LBLINFOBOTTOM");

                radioDisable.Text   = ResourceUtils.GetString("PP4_CONFIG_WIZARD_STEP2_CHKDISABLE");
                radioEnable.Text    = ResourceUtils.GetString("PP4_CONFIG_WIZARD_STEP2_CHKENABLE");

                lblServer.Text      = ResourceUtils.GetString("PP4_CONFIG_WIZARD_STEP2_LBLSQLSERVER");
                btnServer.Text      = ResourceUtils.GetString("BTN_BROWSE");

                lblDB.Text          = ResourceUtils.GetString("PP4_CONFIG_WIZARD_STEP2_LBLDATABASE");

                lblUser.Text        = ResourceUtils.GetString("PP4_CONFIG_WIZARD_STEP2_LBLUSERNAME");

                lblPassword.Text    = ResourceUtils.GetString("PP4_CONFIG_WIZARD_STEP2_LBLPASSWORD");
            }
            catch (Exception E)
            {
                frmException exceptionForm = new frmException(E);
                exceptionForm.ShowDialog();
            }
        }

        /// <summary>
        /// Exceptions raised while disposing are shown in the exception form rather than passed to
        /// the caller.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            try
            {
                if( disposing && components != null )
                {
                    components.Dispose();
                }
                base.Dispose( disposing );
            }
            catch (Exception E)
            {
                frmException exceptionForm = new frmException(E);
                exceptionForm.ShowDialog();
            }
        }

		#endregion

        #region Public methods

        /// <summary>
        /// Every out value is assigned before the settings are loaded, so the wizard receives
        /// titles and button states even when loading fails and the catch below runs.
        /// </summary>
        public override void Init(
            out string Title, out string TitleDesc, 
            out string InformationText, out Image WizardImage, out Image PropertiesImage, 
            out int StepIndex, out int StepCount,
            out bool EnableBack, out bool EnableNext)
        {
            StepIndex = -1;
			StepCount = 0;
            Title               = ResourceUtils.GetString("PP4_CONFIG_WIZARD_STEP2_TITLE");
			TitleDesc           = ResourceUtils.GetString("PP4_CONFIG_WIZARD_STEP2_TITLEDESC");
            InformationText     = "";
            WizardImage         = this.picCaption.Image;
            PropertiesImage     = this.picCaption.Image;
            EnableBack          = false;
            EnableNext          = true;

			#region Load the reporting settings

			ISetting iSetting = null;
			IReporting iReporting = null;
			try
			{
				// Loads PPE_REPORTING and fills the fields. The text boxes are filled only when
				// reporting is enabled; otherwise they stay empty and the disable option stays
				// checked.
				using (TableSettings tableSettings = new TableSettings(Installation, Installation.AlbeNixComputer.Pipes.Configuration))
				{
					// The TableSettings object is opened on the configuration pipe and disposed at
					// the end of the block, after the fields are filled.
					iSetting = tableSettings.GetSettingByName("PPE_REPORTING");
					if (iSetting == null)
					{
						// A missing setting is created as disabled with no connection, so
						// ValidateData later finds a setting to update instead of skipping the
						// save.
						iSetting = tableSettings.UpdateSetting(Installation.User, SettingTypeEnum.General, "PPE_REPORTING", SettingVersionEnum.Version2, new Reporting(false, null, null));
					}

					// The cast expects the setting data to implement IReporting; any other type
					// throws and ends in the exception form, with the fields left empty.
					iReporting = (IReporting)iSetting.Data;

					// Settings field
					if (iReporting.Enable == true)
					{
						// Checking this option fires radioEnable_CheckedChanged, which enables the
						// option panel.
						this.radioEnable.Checked = true;

						// The stored string is split on ';' and matched by key, ignoring case. For
						// example "provider=SQLOLEDB;server=S1;database=R;uid=u;pwd=p;connect
						// timeout=30" fills S1, R, u and p; the provider and timeout pairs are
						// ignored. The keys must match the format built in ValidateData.
						string[] pairs = iReporting.ConnectionString.Split(";".ToCharArray());
						// A piece with no known key, such as the empty text after a trailing ';',
						// matches no branch and is skipped.
						foreach(string pair in pairs)
						{
							// Only a lowercased copy is tested, and Substring cuts the original
							// pair, so the value keeps its case; a key with leading spaces does
							// not match.
							if (pair.ToLower().StartsWith("server=") == true)
								this.txtServer.Text = pair.Substring("server=".Length).Trim();
							else if (pair.ToLower().StartsWith("database=") == true)
								this.txtDB.Text = pair.Substring("database=".Length).Trim();
							else if (pair.ToLower().StartsWith("uid=") == true)
								this.txtUser.Text = pair.Substring("uid=".Length).Trim();
							else if (pair.ToLower().StartsWith("pwd=") == true)
								this.txtPassword.Text = pair.Substring("pwd=".Length).Trim();
						}
					}
				}
			}
            catch (Exception E)
			{
                frmException exceptionForm = new frmException(E);
                exceptionForm.ShowDialog();
			}

			#endregion
		}

        /// <summary>
        /// Returning false keeps the wizard on this step. Each empty-field check shows its own
        /// message and stops at the first gap.
        /// </summary>
        public override bool ValidateData(bool ShowMessages)
		{
			// Steps run in order: field checks, connection test, database creation, table
			// creation, then save. Each failure returns false before the save block, so the stored
			// setting changes only after every earlier step has passed.
			try
			{
				#region Save the reporting settings

                if (radioEnable.Checked == true)
				{
					// Fields are tested after trimming, but the untrimmed text goes into the
					// connection string.
					if (this.txtServer.Text.Trim().Length == 0)
					{
						// FindForm gives the form that hosts this control, and that form owns the
						// message box.
						MessageBox.Show(this.FindForm(), ResourceUtils.GetString("PP4_CONFIG_WIZARD_STEP2_VALIDATION_ERR_NOSQLSERVER"),
							ResourceUtils.GetString("MSGBOX_INFORMATION_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
						return false;
					}

					if (this.txtDB.Text.Trim().Length == 0)
					{
						MessageBox.Show(this.FindForm(), ResourceUtils.GetString("PP4_CONFIG_WIZARD_STEP2_VALIDATION_ERR_NODATABASE"),
							ResourceUtils.GetString("MSGBOX_INFORMATION_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
						return false;
					}

					if (this.txtUser.Text.Trim().Length == 0)
					{
						MessageBox.Show(this.FindForm(), ResourceUtils.GetString("PP4_CONFIG_WIZARD_STEP2_VALIDATION_ERR_NOUSERNAME"),
							ResourceUtils.GetString("MSGBOX_INFORMATION_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
						return false;
					}

					if (this.txtPassword.Text.Trim().Length == 0)
					{
						MessageBox.Show(this.FindForm(), ResourceUtils.GetString("PP4_CONFIG_WIZARD_STEP2_VALIDATION_ERR_NOPASSWORD"),
							ResourceUtils.GetString("MSGBOX_INFORMATION_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
						return false;
					}

                    // Keys and their order must stay in line with Init's parser. Values go in as
                    // typed: a server entered as ' S1 ' is stored as 'server= S1 ;' and comes back
                    // as 'S1' after Init's Trim.
                    string connString;
                    connString  = "";
                    connString += "provider=SQLOLEDB;";
                    connString += "server=" + this.txtServer.Text + ";";
                    connString += "database=" + this.txtDB.Text + ";";
                    connString += "uid=" + this.txtUser.Text + ";";
                    connString += "pwd=" + this.txtPassword.Text + ";";
                    // The 30-second connect timeout is part of both strings, so it applies to
                    // every connection check below.
                    connString += "connect timeout=30";

                    // Same credentials, but aimed at master so the server can be reached before
                    // the reporting database exists.
                    string connStringForMaster;
                    connStringForMaster  = "";
                    connStringForMaster += "provider=SQLOLEDB;";
                    connStringForMaster += "server=" + this.txtServer.Text + ";";
                    connStringForMaster += "database=master;";
                    connStringForMaster += "uid=" + this.txtUser.Text + ";";
                    connStringForMaster += "pwd=" + this.txtPassword.Text + ";";
                    connStringForMaster += "connect timeout=30";

                    // The using block disposes the progress form on every path out, including each
                    // early return false.
                    using (ProgressForm progressForm = new ProgressForm(this.FindForm(), ResourceUtils.GetString("PP4_CONFIG_WIZARD_STEP1_VERIFYDATABASE_PROGRESS"), false))
                    {
                        // error holds the text from the last failing call. When both connection
                        // attempts fail, the second call overwrites it, so the message shows the
                        // error from the master attempt. If the reporting database connection
                        // succeeds, the master attempt is skipped and the code goes on.
                        string error = "";

                        // Check database connection using the reporting database, then the master database
                        if (SQLUtils.CheckSQLConnection(connString, out error) == false && SQLUtils.CheckSQLConnection(connStringForMaster, out error) == false)
                        {
                            progressForm.Hide();
                            MessageBox.Show(this.FindForm(), ResourceUtils.GetString("PP4_CONFIG_WIZARD_STEP2_SQLSERVER_ERR_CONNECT", error), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return false;
                        }

                        // Check if the reporting database exists
                        if (SQLUtils.SQLDatabaseInstanceExists(connStringForMaster, txtDB.TextBoxArea.Text) == false)
                        {
                            // The progress window is hidden and pending paint messages are
                            // processed so the confirm box does not appear over a stale window.
                            progressForm.Hide();
                            Application.DoEvents();
                            // Only Yes goes on to create the database. The message names the
                            // database and server taken from the text boxes.
                            DialogResult result = MessageBox.Show(this.FindForm(), 
                                ResourceUtils.GetString("PP4_CONFIG_WIZARD_STEP2_DATABASENOTFOUND_CREATECONFIRM",
                                txtDB.TextBoxArea.Text, txtServer.TextBoxArea.Text),
                                ResourceUtils.GetString("MSGBOX_CONFIRM_CAPTION"), MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);

                            // No and Cancel both leave the user on this step without creating
                            // anything.
                            if (result == DialogResult.Cancel || result == DialogResult.No)
                            {
                                return false;
                            }
                            else
                            {
                                // The progress form was hidden for the question and is shown
                                // again, with a new message, for the creation.
                                progressForm.Show();
                                progressForm.UpdateMessage(ResourceUtils.GetString("PP4_CONFIG_WIZARD_STEP1_CREATEDATABASE_PROGRESS"));
                                Application.DoEvents();

                                // A script for the current UI language is preferred, falling back
                                // to the generic one. For example, Language "de" looks for
                                // ppe_dbcreate.de.sql first.
                                string localizedScript = Path.Combine(ProductInformation.GetPath(Installation.AlbeNixComputer.ProductType, AlbeNixPathEnum.Scripts), $"ppe_dbcreate.{ResourceUtils.Language}.sql");
                                string defaultScript = Path.Combine(ProductInformation.GetPath(Installation.AlbeNixComputer.ProductType, AlbeNixPathEnum.Scripts), "ppe_dbcreate.sql");
                                // The generic script is the starting choice and is replaced only
                                // when the localized file exists.
                                string script = defaultScript;

                                if (System.IO.File.Exists(localizedScript) == true)
                                    script = localizedScript;

                                // Runs against master because the target database does not exist
                                // yet; the database name from the text box is passed separately.
                                if (SQLUtils.CreateSQLDatabaseInstance(connStringForMaster, script, txtDB.TextBoxArea.Text, out error) == false)
                                {
                                    progressForm.Hide();
                                    MessageBox.Show(this.FindForm(), ResourceUtils.GetString("PP4_CONFIG_WIZARD_STEP1_CREATEDATABASE_ERROR", error), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    return false;
                                }

                                // Waits five seconds after creating the database and before the
                                // table checks below connect to it.
                                Thread.Sleep(5000);
                            }
                        }

                        // Check if the traffic tables exist; try to create them
                        if (SQLUtils.SQLDatabaseExists(connString, "TRAFFIC") == false)
                        {
                            // Both table checks connect through connString, so they need the
                            // reporting database, which by now either existed or was just created.
                            // Each table set is checked on its own: a database that holds TRAFFIC
                            // but not SPAMCATEGORIES gets only the second script.
                            progressForm.UpdateMessage(ResourceUtils.GetString("PP4_CONFIG_WIZARD_STEP2_CREATEDATABASE_PROGRESS"));
                            if (SQLUtils.CreateSQLDatabase(connString, Path.Combine(ProductInformation.GetPath(Installation.AlbeNixComputer.ProductType, AlbeNixPathEnum.Scripts), "pp4_reportdbs.sql"), out error) == false)
                            {
                                progressForm.Hide();
                                MessageBox.Show(this.FindForm(), ResourceUtils.GetString("PP4_CONFIG_WIZARD_STEP2_CREATEDATABASE_ERROR", error), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                                return false;
                            }
                        }

                        // Check if the spam category tables exist; try to create them
                        if (SQLUtils.SQLDatabaseExists(connString, "SPAMCATEGORIES") == false)
                        {
                            progressForm.UpdateMessage(ResourceUtils.GetString("PP4_CONFIG_WIZARD_STEP2_CREATEDATABASE_PROGRESS"));
                            // This script also runs right after the first one when both table sets
                            // were missing.
                            if (SQLUtils.CreateSQLDatabase(connString, Path.Combine(ProductInformation.GetPath(Installation.AlbeNixComputer.ProductType, AlbeNixPathEnum.Scripts), "pp4_reportdbs_v5.sql"), out error) == false)
                            {
                                progressForm.Hide();
                                MessageBox.Show(this.FindForm(), ResourceUtils.GetString("PP4_CONFIG_WIZARD_STEP2_CREATEDATABASE_ERROR", error), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                                return false;
                            }
                        }

                        // The setting is reread here rather than taken from Init, so only the
                        // fields below are overwritten. If the setting is not found, nothing is
                        // written.
                        using (TableSettings tableSettings = new TableSettings(Installation, Installation.AlbeNixComputer.Pipes.Configuration))
                        {
                            ISetting iSetting = tableSettings.GetSettingByName("PPE_REPORTING");
                            if (iSetting != null)
                            {
                                // Enable, Name and ConnectionString are the only fields changed;
                                // anything else in the loaded data is written back as it was read.
                                IReporting iReporting = (IReporting)iSetting.Data;
                                iReporting.Enable = true;
                                // Name holds the server text as typed.
                                iReporting.Name = this.txtServer.Text;
                                // This is the string that Init parses back into the fields on the
                                // next run.
                                iReporting.ConnectionString = connString;

                                // Type, name and version are taken from the loaded setting and
                                // passed back unchanged.
                                tableSettings.UpdateSetting(Installation.User, iSetting.Type, iSetting.Name, iSetting.Version, iReporting);
                            }
                        }
                    }
				}
                else
				{
					// Disabling keeps the stored connection string; only Enable changes.
					using (TableSettings tableSettings = new TableSettings(Installation, Installation.AlbeNixComputer.Pipes.Configuration))
					{
						// No field checks or database calls run on this path, and a missing
						// setting means nothing is written.
						ISetting iSetting = tableSettings.GetSettingByName("PPE_REPORTING");
						if (iSetting != null)
						{
							IReporting iReporting = (IReporting)iSetting.Data;
							iReporting.Enable = false;

							tableSettings.UpdateSetting(Installation.User, iSetting.Type, iSetting.Name, iSetting.Version, iReporting);
						}
					}
				}

				#endregion
			}
            catch (Exception E)
			{
                frmException exceptionForm = new frmException(E);
                exceptionForm.ShowDialog();
			}

			// Reached after a successful save, and also after the catch above has shown an
			// exception.
			return true;
		}

		/// <summary>
		/// The license type decides the next step. The listed license types go to the greylist
		/// step. Others go to the SISA step only when the Cyren component is installed, otherwise
		/// straight to completion.
		/// </summary>
		public override ucBaseWizard GetNextStep()
		{
			// Every case of the switch assigns a step, so null comes back only through the catch.
			ucBaseWizard iStep = null;

            try
            {
                // Ppfe, Pps2, Pps3 and ImsPipeline share one target; the installed-component check
                // in default runs only for other license types.
                switch (Installation.License.Application)
                {
                    case LicenseApplicationTypeEnum.Ppfe:
                    case LicenseApplicationTypeEnum.Pps2:
                    case LicenseApplicationTypeEnum.Pps3:
                    case LicenseApplicationTypeEnum.ImsPipeline:
                        iStep = new ucStep_Config_Greylist2();
                        break;

                    default: // Other license types
                        {
                            if (ProductInformation.AlbeNixComponentInstalled(Installation.Computer, AlbeNixComponentEnum.Cyren))
						    {
							    iStep = new ucStep_Config_SISA();
						    }
						    else
						    {
							    iStep = new ucStep_Config_Complete();
						    }
                        }
                        break;
                }
            }
            catch (Exception E)
            {
                frmException exceptionForm = new frmException(E);
                exceptionForm.ShowDialog();
                // Returns null when the next step could not be chosen.
                return null;
            }
            return iStep;
        }

        #endregion

        #region UI stuff

		/// <summary>
		/// Runs when radioEnable is checked or unchecked, so choosing radioDisable also disables
		/// the panel through this handler.
		/// </summary>
		private void radioEnable_CheckedChanged(object sender, EventArgs e)
		{
            // The connection fields are editable only while reporting is enabled. The designer
            // starts with disable checked and the panel off.
            this.panelOptions.Enabled = this.radioEnable.Checked;
		}

		/// <summary>
		/// A new selection dialog is made on each click and disposed when the using block ends.
		/// </summary>
		private void btnServer_Click(object sender, EventArgs e)
		{
			using (frmSelectComputer iFrmSelectComputer = new frmSelectComputer())
			{
				// The wait cursor covers only the list filling and is released before the dialog
				// opens.
				using (SleepCursor iSleepCursor = new SleepCursor(this.FindForm()))
				{
                    iFrmSelectComputer.FillList();
				}

                // Passing the hosting form makes the dialog modal to that form.
                if (iFrmSelectComputer.ShowDialog(this.FindForm()) == DialogResult.OK)
				{
					// Only OK replaces the server text; a cancelled dialog leaves it unchanged.
					this.txtServer.Text = iFrmSelectComputer.ComputerName;
				}
			}
		}

        #endregion

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ucStep_Config_Reporting));
			this.radioDisable = new System.Windows.Forms.RadioButton();
			this.radioEnable = new System.Windows.Forms.RadioButton();
			this.panelOptions = new Xceed.Editors.WinPanel();
			this.txtPassword = new Xceed.Editors.WinTextBox();
			this.lblPassword = new System.Windows.Forms.Label();
			this.panel3 = new System.Windows.Forms.Panel();
			this.txtUser = new Xceed.Editors.WinTextBox();
			this.lblUser = new System.Windows.Forms.Label();
			this.panel1 = new System.Windows.Forms.Panel();
			this.txtDB = new Xceed.Editors.WinTextBox();
			this.lblDB = new System.Windows.Forms.Label();
			this.panel2 = new System.Windows.Forms.Panel();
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
			this.panelOptions.Controls.AddRange(new System.Windows.Forms.Control[] {
																					   this.txtPassword,
																					   this.lblPassword,
																					   this.panel3,
																					   this.txtUser,
																					   this.lblUser,
																					   this.panel1,
																					   this.txtDB,
																					   this.lblDB,
																					   this.panel2,
																					   this.txtServer,
																					   this.lblServer,
																					   this.winPanel2});
			this.panelOptions.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelOptions.Enabled = false;
			this.panelOptions.Location = new System.Drawing.Point(0, 72);
			this.panelOptions.Name = "panelOptions";
			this.panelOptions.Size = new System.Drawing.Size(576, 176);
			this.panelOptions.TabIndex = 2;
			this.panelOptions.UIStyle = Xceed.UI.UIStyle.WindowsXP;
			// 
			// txtPassword
			// 
			this.txtPassword.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                                      this.txtPassword.TextBoxArea});
			this.txtPassword.Dock = System.Windows.Forms.DockStyle.Top;
			this.txtPassword.DropDownButton = null;
			this.txtPassword.Location = new System.Drawing.Point(16, 136);
			this.txtPassword.Name = "txtPassword";
			this.txtPassword.Size = new System.Drawing.Size(560, 20);
			this.txtPassword.TabIndex = 112;
			// 
			// txtPassword.TextBoxArea
			// 
			this.txtPassword.TextBoxArea.Name = "";
			this.txtPassword.TextBoxArea.PasswordChar = '*';
			this.txtPassword.TextBoxArea.SelectOnFocus = true;
			this.txtPassword.TextBoxArea.TabIndex = 0;
			this.txtPassword.UIStyle = Xceed.UI.UIStyle.WindowsXP;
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
			this.txtUser.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                                  this.txtUser.TextBoxArea});
			this.txtUser.Dock = System.Windows.Forms.DockStyle.Top;
			this.txtUser.DropDownButton = null;
			this.txtUser.Location = new System.Drawing.Point(16, 96);
			this.txtUser.Name = "txtUser";
			this.txtUser.Size = new System.Drawing.Size(560, 20);
			this.txtUser.TabIndex = 109;
			// 
			// txtUser.TextBoxArea
			// 
			this.txtUser.TextBoxArea.Name = "";
			this.txtUser.TextBoxArea.SelectOnFocus = true;
			this.txtUser.TextBoxArea.TabIndex = 0;
			this.txtUser.UIStyle = Xceed.UI.UIStyle.WindowsXP;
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
			// panel1
			// 
			this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel1.Location = new System.Drawing.Point(16, 76);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(560, 4);
			this.panel1.TabIndex = 107;
			// 
			// txtDB
			// 
			this.txtDB.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                                this.txtDB.TextBoxArea});
			this.txtDB.Dock = System.Windows.Forms.DockStyle.Top;
			this.txtDB.DropDownButton = null;
			this.txtDB.Location = new System.Drawing.Point(16, 56);
			this.txtDB.Name = "txtDB";
			this.txtDB.Size = new System.Drawing.Size(560, 20);
			this.txtDB.TabIndex = 106;
			// 
			// txtDB.TextBoxArea
			// 
			this.txtDB.TextBoxArea.Name = "";
			this.txtDB.TextBoxArea.SelectOnFocus = true;
			this.txtDB.TextBoxArea.TabIndex = 0;
			this.txtDB.UIStyle = Xceed.UI.UIStyle.WindowsXP;
			// 
			// lblDB
			// 
			this.lblDB.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblDB.Location = new System.Drawing.Point(16, 40);
			this.lblDB.Name = "lblDB";
			this.lblDB.Size = new System.Drawing.Size(560, 16);
			this.lblDB.TabIndex = 105;
			this.lblDB.Text = "database:";
			// 
			// panel2
			// 
			this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel2.Location = new System.Drawing.Point(16, 36);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(560, 4);
			this.panel2.TabIndex = 104;
			// 
			// txtServer
			// 
			this.txtServer.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                                    this.txtServer.TextBoxArea,
                                                                                    this.btnServer});
			this.txtServer.Dock = System.Windows.Forms.DockStyle.Top;
			this.txtServer.DropDownButton = null;
			this.txtServer.Location = new System.Drawing.Point(16, 16);
			this.txtServer.Name = "txtServer";
			this.txtServer.Size = new System.Drawing.Size(560, 20);
			this.txtServer.TabIndex = 103;
			// 
			// txtServer.TextBoxArea
			// 
			this.txtServer.TextBoxArea.Name = "";
			this.txtServer.TextBoxArea.SelectOnFocus = true;
			this.txtServer.TextBoxArea.TabIndex = 0;
			this.txtServer.UIStyle = Xceed.UI.UIStyle.WindowsXP;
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
			this.winPanel2.Size = new System.Drawing.Size(16, 176);
			this.winPanel2.TabIndex = 0;
			// 
			// lblInfo
			// 
			this.lblInfo.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblInfo.Location = new System.Drawing.Point(0, 0);
			this.lblInfo.Name = "lblInfo";
			this.lblInfo.Size = new System.Drawing.Size(576, 32);
			this.lblInfo.TabIndex = 9;
			this.lblInfo.Text = "enable?";
			// 
			// lblInfoBottom
			// 
			this.lblInfoBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.lblInfoBottom.Location = new System.Drawing.Point(0, 324);
			this.lblInfoBottom.Name = "lblInfoBottom";
			this.lblInfoBottom.Size = new System.Drawing.Size(576, 32);
			this.lblInfoBottom.TabIndex = 10;
			this.lblInfoBottom.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// picCaption
			// 
			this.picCaption.Image = ((System.Drawing.Image)(resources.GetObject("picCaption.Image")));
			this.picCaption.Location = new System.Drawing.Point(16, 276);
			this.picCaption.Name = "picCaption";
			this.picCaption.Size = new System.Drawing.Size(28, 32);
			this.picCaption.TabIndex = 11;
			this.picCaption.TabStop = false;
			this.picCaption.Visible = false;
			// 
			// ucStep_Config_Reporting
			// 
			this.BackColor = System.Drawing.SystemColors.Window;
			this.Controls.Add(this.picCaption);
			this.Controls.Add(this.lblInfoBottom);
			this.Controls.Add(this.panelOptions);
			this.Controls.Add(this.radioEnable);
			this.Controls.Add(this.radioDisable);
			this.Controls.Add(this.lblInfo);
			this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Name = "ucStep_Config_Reporting";
			this.Size = new System.Drawing.Size(576, 356);
			this.panelOptions.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.txtPassword)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtUser)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtDB)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtServer)).EndInit();
			this.txtServer.ResumeLayout(false);
			this.ResumeLayout(false);

        }
		#endregion
    }
}
