/*
 * Drives the admin panel for the Bayesian anti-spam filter: it shows and edits the PPE_BAYESIAN
 * setting and shows token statistics read from a remote TokenManager. UpdateInformation loads the
 * setting into the check boxes and threshold combo while Loading is true, so their change handlers
 * skip saving. After that, each user change reads the setting again, changes one field and writes
 * it back through TableSettings. Turning protection on can first move an old local database to the
 * new store, warns when too few messages have been trained, and opens the action pages if no
 * action exists yet. The import and clear links change the token store and then reload the counts.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

using QuariTo.Registry;
using QuariTo.Data;
using QuariTo.Common;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Resources;
using QuariTo.AlbeNix.Email.Admin.Common;
using QuariTo.AlbeNix.Email.Common;
using QuariTo.AlbeNix.Email.Common.Settings;
using Settings = QuariTo.AlbeNix.Email.Common.Settings.Settings;
using QuariTo.AlbeNix.Email.AntiSpam.Bayesian.Common;

namespace QuariTo.AlbeNix.Email.Admin.Component
{
	/// <summary>
	/// Task pad that the host shell fills through the ucBaseTaskpad overrides. The shell calls
	/// UpdateSecurity, UpdateToolbar, UpdateContextMenu and UpdateInformation, and Loading is the
	/// shared flag that tells the handlers whether a change came from code or from the user.
	/// </summary>
	public class ucDefTaskpad : ucBaseTaskpad
	{
		private System.Windows.Forms.Panel panelTop;
		internal System.Windows.Forms.Label lblCaption;
		internal System.Windows.Forms.PictureBox picCaption;
		private System.ComponentModel.IContainer components;
		private Xceed.SmartUI.Controls.ToolBar.SmartToolBar smartToolBar1;
		private Xceed.SmartUI.Controls.ToolBar.Tool toolFolderProperties;
		private Xceed.SmartUI.Controls.MenuBar.SmartMenuBar contextMenuBar;
		private Xceed.SmartUI.Controls.MenuBar.MainMenuItem contextMenuParent;
		private Xceed.SmartUI.Controls.MenuBar.MenuItem contextMenuFolderProperties;
		private Xceed.SmartUI.Controls.ToolBar.SeparatorTool toolSep1;
		private System.Windows.Forms.Panel panelLeft2;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Panel panelTopLine;
		private System.Windows.Forms.Label lblDesc;
        private Xceed.Editors.WinPanel winPanel1;
        private Xceed.Editors.WinPanel panelConnectionMain;
        private System.Windows.Forms.Panel panel11;
        private Xceed.Editors.WinPanel panelActions;
        private System.Windows.Forms.LinkLabel linkActions;
        private Xceed.Editors.WinButton btnActions;
        private System.Windows.Forms.Panel panel22;
        private System.Windows.Forms.Label lblGroupScanning;
        private System.Windows.Forms.Panel panel15;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Panel panelLearning;
        /// <summary>
        /// The item index is cast to and from BayesianThresholdEnum, so the order in which the
        /// constructor adds the five items must match the enum's integer order.
        /// </summary>
        private Xceed.Editors.WinComboBox comboThreshold;
        private Xceed.Editors.WinButton btnComboThreshold;
        private Xceed.Editors.WinCheckBox chkEnableLearning;
        private Xceed.Editors.WinPanel panelWords;
        private System.Windows.Forms.LinkLabel linkWords;
        private Xceed.Editors.WinButton btnWords;
        private Xceed.Editors.WinPanel panelImport;
        private System.Windows.Forms.LinkLabel linkImport;
        private Xceed.Editors.WinButton btnImport;
        private Xceed.Editors.WinPanel panelClear;
        private System.Windows.Forms.LinkLabel linkClear;
        private Xceed.Editors.WinPanel panelGroupStatistics;
        private Xceed.Editors.WinPanel winPanel18;
        private Xceed.Editors.WinPanel winPanel19;
        private System.Windows.Forms.Label lblGroupStatistics;
        private System.Windows.Forms.Panel panel12;
        private System.Windows.Forms.PictureBox pictureBox4;
        private System.Windows.Forms.Panel panel2;
        /// <summary>
        /// Holds the legitimate count as plain digits, because the protection handler reads it back
        /// with int.Parse to compare it with the minimum.
        /// </summary>
        private System.Windows.Forms.Label lblNoLegitimate;
        private System.Windows.Forms.Label lblNoLegitimateCaption;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Label lblNoSpam;
        private System.Windows.Forms.Label lblNoSpamCaption;
        private Xceed.Editors.WinPanel panelThreshold;
        private System.Windows.Forms.Label lblThreshold;
        private Xceed.Editors.WinPanel panelGroupScanningEx;
        /// <summary>
        /// Holds the threshold and action controls; it is enabled only while protection is checked
        /// and the user has Edit permission.
        /// </summary>
        private System.Windows.Forms.Panel panelScanningOptionsEx;
        private System.Windows.Forms.Panel panel4;
        /// <summary>
        /// Kept hidden both here and in the constructor; no handler in this class is wired to it.
        /// </summary>
        private System.Windows.Forms.Button btnImportFromPath;
        private System.Windows.Forms.Panel panel5;
        private Xceed.Editors.WinCheckBox chkEnableProtection;
        private Xceed.Editors.WinButton btnClear;


		/// <summary>
		/// Builds the controls, applies the saved font and size, and stores the status bar callback
		/// before it sets any localized text. Any exception is shown in the exception dialog
		/// instead of being thrown, so the pad can still be created with only part of its text
		/// filled in.
		/// </summary>
		public ucDefTaskpad(StatusBarUpdateEventHandler StatusbarEventHandler)
		{
			try
			{
				InitializeComponent();
                                FontUtils.UpdateFont(this);
                                // Paired with SaveControlSize in Dispose, so a size the user
                                // changed on one visit comes back on the next.
                                LayoutUtils.LoadControlSize(System.Reflection.Assembly.GetExecutingAssembly(), this);

				StatusBarEvent = StatusbarEventHandler;

                lblGroupScanning.Text = ResourceUtils.GetString("PP4_ANTISPAM_TASKLIST_BAYESIAN_GROUPBAYESIAN");
                lblCaption.Text = ResourceUtils.GetString("PP4_ANTISPAM_TASKLIST_BAYESIAN_LBLCAPTION");
                lblDesc.Text = ResourceUtils.GetString("PP4_ANTISPAM_TASKLIST_BAYESIAN_LBLDESC");

                chkEnableLearning.Text = ResourceUtils.GetString("PP4_ANTISPAM_WIZARD_BAYESIAN_STEP1_CHKENABLELEARNING");
                chkEnableProtection.Text = ResourceUtils.GetString("PP4_ANTISPAM_WIZARD_BAYESIAN_STEP1_CHKENABLEPROTECTION");

                lblThreshold.Text = ResourceUtils.GetString("PP4_ANTISPAM_WIZARD_BAYESIAN_STEP1_LBLTHRESHOLD");
                // Adds the items from very high to very low; this order gives the index values
                // used by the casts in UpdateInformation and comboThreshold_SelectedIndexChanged.
                this.comboThreshold.Items.Add(ResourceUtils.GetString("PP4_ANTISPAM_WIZARD_BAYESIAN_STEP1_COMBOTHRESHOLD_VERYHIGH"));
                this.comboThreshold.Items.Add(ResourceUtils.GetString("PP4_ANTISPAM_WIZARD_BAYESIAN_STEP1_COMBOTHRESHOLD_HIGH"));
                this.comboThreshold.Items.Add(ResourceUtils.GetString("PP4_ANTISPAM_WIZARD_BAYESIAN_STEP1_COMBOTHRESHOLD_NORMAL"));
                this.comboThreshold.Items.Add(ResourceUtils.GetString("PP4_ANTISPAM_WIZARD_BAYESIAN_STEP1_COMBOTHRESHOLD_LOW"));
                this.comboThreshold.Items.Add(ResourceUtils.GetString("PP4_ANTISPAM_WIZARD_BAYESIAN_STEP1_COMBOTHRESHOLD_VERYLOW"));

                lblGroupStatistics.Text = ResourceUtils.GetString("PP4_ANTISPAM_TASKLIST_BAYESIAN_GROUPSTATISTICS");
                lblNoLegitimateCaption.Text = ResourceUtils.GetString("PP4_ANTISPAM_TASKLIST_BAYESIAN_LBLNOLEGITIMATE");
                lblNoSpamCaption.Text = ResourceUtils.GetString("PP4_ANTISPAM_TASKLIST_BAYESIAN_LBLNOSPAM");

                contextMenuFolderProperties.Text = ResourceUtils.GetString("ALLFORMS_MENU_FOLDERPROPERTIES");
                toolFolderProperties.ToolTipText = ResourceUtils.GetString("ALLFORMS_TOOLTIP_FOLDERPROPERTIES");

                linkActions.Text = ResourceUtils.GetString("PP4_ANTISPAM_TASKLIST_BAYESIAN_LINKACTION");
                linkWords.Text = ResourceUtils.GetString("PP4_ANTISPAM_TASKLIST_BAYESIAN_LINKWORDS");
                linkImport.Text = ResourceUtils.GetString("PP4_ANTISPAM_TASKLIST_BAYESIAN_LINKIMPORT");
                linkClear.Text = ResourceUtils.GetString("PP4_ANTISPAM_TASKLIST_BAYESIAN_LINKCLEAR");
                
                this.btnImportFromPath.Visible = false;

            }
			catch (Exception exc)
			{
				frmException exceptionForm = new frmException(exc);
				exceptionForm.ShowDialog();
			}
		}


		#region " Windows Form Designer generated code "


		/// <summary>
		/// Saves the control size before the components are disposed, so the layout is still valid
		/// when it is read. A failure here is shown in the exception dialog and not thrown, so
		/// base.Dispose is skipped if SaveControlSize throws.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			try
			{
				if (disposing)
				{
                    LayoutUtils.SaveControlSize(System.Reflection.Assembly.GetExecutingAssembly(), this);
					if (components != null)
					{
						components.Dispose();
					}
				}
				base.Dispose(disposing);
			}
			catch (Exception exc)
			{
				frmException exceptionForm = new frmException(exc);
				exceptionForm.ShowDialog();
			}
		}


		#endregion


		public override void ClearInformation()
		{
		}


		/// <summary>
		/// Only the owner sees the folder properties tool and its separator. Edit permission
		/// controls whether the two check boxes accept changes.
		/// </summary>
		public override void UpdateSecurity()
		{
			try
			{
				this.toolFolderProperties.Visible = Permissions.Owner;
				this.toolSep1.Visible = Permissions.Owner;
                             		this.chkEnableProtection.Enabled = Permissions.Edit;
                this.chkEnableLearning.Enabled = Permissions.Edit;
			}
			catch (Exception exc)
			{
				frmException exceptionForm = new frmException(exc);
				exceptionForm.ShowDialog();
			}
		}


		/// <summary>
		/// Moves every item of the hidden smartToolBar1 onto the host toolbar, so the folder
		/// properties tool shows up in the shell's toolbar.
		/// </summary>
		public override void UpdateToolbar(Xceed.SmartUI.Controls.ToolBar.SmartToolBar toolbar)
		{
			try
			{
				// Reparent tools
				for (int i = 0; i < this.smartToolBar1.Items.Count; i++)
				{
					toolbar.Items.Add(this.smartToolBar1.Items[i]);
				}
			}
			catch (Exception exc)
			{
				frmException exceptionForm = new frmException(exc);
				exceptionForm.ShowDialog();
			}
		}


		/// <summary>
		/// The host menu is cleared first, so tasks from the pad shown before do not pile up. Then
		/// each item under the hidden contextMenuParent is added to it.
		/// </summary>
		public override void UpdateContextMenu(Xceed.SmartUI.Controls.MenuBar.PopupMenuItem contextMenu)
		{
			try
			{
				// Remove previous tasks.
				contextMenu.Items.Clear();

				// Reparent tasks
				for (int i = 0; i < this.contextMenuParent.Items.Count; i++)
				{
					contextMenu.Items.Add(this.contextMenuParent.Items[i]);
				}
			}
			catch (Exception exc)
			{
				frmException exceptionForm = new frmException(exc);
				exceptionForm.ShowDialog();
			}
		}


		/// <summary>
		/// Sets Loading while it pushes the stored values into the controls, so the CheckedChanged
		/// and SelectedIndexChanged handlers return early or skip their save step. The statistics
		/// have their own try block, so an unreachable server only shows a message while the
		/// settings stay loaded and Loading is still cleared.
		/// </summary>
		public override void UpdateInformation()
		{
			try
			{
                Loading = true;
                using (TableSettings ts = new TableSettings(this.Installation, Installation.AlbeNixComputer.Pipes.Configuration))
				{
                    // If the setting does not exist yet, it is created and stored with default
                    // values: both boolean arguments false, Normal threshold and a null last
                    // argument. The casts below then always have data to read.
                    ISetting settingsSetting = ts.GetSettingByName("PPE_BAYESIAN");
                    if (settingsSetting == null)
                    {
                       settingsSetting = ts.UpdateSetting(
                                                            this.Installation.User,
                                                            SettingTypeEnum.General,
                                                            "PPE_BAYESIAN",
                                                            SettingVersionEnum.PPE_700,
                                                            new BayesianFilter(new Computer(this.Installation.Computer), false, false, BayesianThresholdEnum.Normal, null));

                    }

                    this.chkEnableLearning.Checked = (settingsSetting.Data as IBayesianFilter).EnableLearning;
                    // The enum value becomes the list index. For example, Normal selects the item
                    // added as the third entry in the constructor, if the enum's integer values
                    // follow that order.
                    this.comboThreshold.SelectedIndex = (int)(settingsSetting.Data as IBayesianFilter).Threshold;
                    this.chkEnableProtection.Checked = (settingsSetting.Data as IBayesianFilter).EnableProtection;
				}
                try
                {
                    // Connects to the remote TokenManager on the managed computer. The ham and
                    // spam message counts shown here are the same values the protection handler
                    // later checks against the minimums.
                    QuariTo.AlbeNix.Email.AntiSpam.Bayesian.BayesianFilter.TokenManager b = (AntiSpam.Bayesian.BayesianFilter.TokenManager)RemoteUtils.Connect(this.Installation.Computer, typeof(QuariTo.AlbeNix.Email.AntiSpam.Bayesian.BayesianFilter.TokenManager), Settings.Default.UseNetSecurity);
                    lblNoLegitimate.Text = b.TotalMsgHamCount.ToString();
                    lblNoSpam.Text = b.TotalMsgSpamCount.ToString();
                }
                catch (Exception exc)
                {
                    MessageBox.Show(
                        this.FindForm(),
                        ResourceUtils.GetString("REMOTING_ERR_FAILEDTOCONNECT",
                        this.Installation.Computer.Name, exc.Message),
                        ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"),
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                }

                UpdateStatusbar("", "", 0);
                Loading = false;
            }
            catch (Exception exc)
            {
                Loading = false;
                frmException exceptionForm = new frmException(exc);
                exceptionForm.ShowDialog();
            }
        }


        /// <summary>
        /// Shared by the toolbar tool and the context menu item. It checks Owner again before it
        /// opens the folder properties, because the menu item is not hidden by UpdateSecurity.
        /// </summary>
        private void contextMenuFolderProperties_Click(object sender, Xceed.SmartUI.SmartItemClickEventArgs e)
        {
            try
            {
                if (Permissions.Owner)
                {
                    Folder.FolderProperties(this.FindForm(), false);
                }
            }
            catch (Exception exc)
            {
                frmException exceptionForm = new frmException(exc);
                exceptionForm.ShowDialog();
            }
        }

        /// <summary>
        /// The combo text area is read-only with a hidden caret, so a click on it opens or closes
        /// the drop-down list.
        /// </summary>
        private void comboColumn_TextBoxArea_MouseDown(object sender, MouseEventArgs e)
        {
            comboThreshold.DroppedDown = !comboThreshold.DroppedDown;
        }

        private void linkActions_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            this.btnActions_Click(sender, new EventArgs());
        }

        /// <summary>
        /// Loading guards against a second dialog while one is open. The property pages work on the
        /// stored PPE_BAYESIAN setting, and the panel reloads only when ItemProperties returns
        /// true.
        /// </summary>
        private void btnActions_Click(object sender, EventArgs e)
        {
            try
            {
                if (Loading)
                {
                    return;
                }
                Loading = true;
                if (Permissions.Edit)
                {
                    using (TableSettings ts = new TableSettings(this.Installation, Installation.AlbeNixComputer.Pipes.Configuration))
                    {
                        ISetting settingsSetting = ts.GetSettingByName("PPE_BAYESIAN");
                        if (settingsSetting == null)
                        {
                            throw new Exception("Bayesian settings not found");
                        }

                        if (Folder.ItemProperties(
                        this.FindForm(),
                        Folder.Component.GetPropertyPages(null),
                        settingsSetting,
                        ResourceUtils.GetString("PP4_ANTISPAM_BAYESIAN_PROPETIES_CAPTION"),
                        ResourceUtils.GetString("PP4_ANTISPAM_BAYESIAN_PROPETIES_TITLE"),
                        ResourceUtils.GetString("PP4_ANTISPAM_BAYESIAN_PROPETIES_TITLEDESC"),
                        "", "", false))
                        {
                            // UpdateInformation clears Loading when it ends; the line after the
                            // using block clears it again on the path where the dialog returned
                            // false.
                            this.UpdateInformation();
                        }
                        // Brings the host form back to the front after the modal property dialog
                        // closes.
                        this.FindForm().BringToFront();
                    }
                }

                Loading = false;
            }
            catch (Exception exc)
            {
                frmException exceptionForm = new frmException(exc);
                exceptionForm.ShowDialog();
            }
        }

        /// <summary>
        /// Runs for user clicks and for the value set by UpdateInformation alike. The panel enable
        /// state and the migration check run every time. The minimum-count warnings and the save
        /// run only when Loading is false.
        /// </summary>
        private void chkEnableProtection_CheckedChanged(object sender, EventArgs e)
        {
            panelScanningOptionsEx.Enabled = chkEnableProtection.Checked && Permissions.Edit;

            if (chkEnableProtection.Checked)
            {
                // Offers migration only when all of these hold: the managed computer is local,
                // PPE_Bayesian.s3db exists in the data folder, there is no Bayesian_Migrate.dat
                // file, and the user answers Yes.
                if (Installation.AlbeNixComputer.IsLocal && File.Exists(Path.Combine(ProductInformation.GetPath(this.Installation.Computer, AlbeNixPathEnum.Data), "PPE_Bayesian.s3db")) && !File.Exists(Path.Combine(ProductInformation.GetPath(Installation.Computer, AlbeNixPathEnum.Data), "Bayesian_Migrate.dat")) && MessageBox.Show(this.FindForm(), ResourceUtils.GetString("PP4_ANTISPAM_WIZARD_BAYESIAN_STEP1_MIGRATE_QUESTION"), ResourceUtils.GetString("MSGBOX_CONFIRM_CAPTION"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    try
                    {
                        // Stores the old database path as the BayesianConnectionString value under
                        // the product's machine registry key before the remote manager is asked to
                        // migrate.
                        RegistryAccess.SetLMValue((ProductTypeEnum)System.Enum.Parse(typeof(ProductTypeEnum), Settings.Default.ProductTypeName), "BayesianConnectionString", string.Format("data source={0}", System.IO.Path.Combine(ProductInformation.GetPath(Installation.Computer, AlbeNixPathEnum.Data), "PPE_Bayesian.s3db")));

                        AntiSpam.Bayesian.BayesianFilter.TokenManager b = (AntiSpam.Bayesian.BayesianFilter.TokenManager)RemoteUtils.Connect(this.Installation.Computer, typeof(QuariTo.AlbeNix.Email.AntiSpam.Bayesian.BayesianFilter.TokenManager), Settings.Default.UseNetSecurity);
                        using (ProgressForm pf = new ProgressForm(this.FindForm(), ResourceUtils.GetString("PROGRESSFORM_DEFAULT_MIGRATING"), false))
                        {
                            // The progress form stays up while MigrateToEsent runs. On a false
                            // result it is hidden first, so the error box is not covered.
                            if (!b.MigrateToEsent())
                            {
                                pf.Hide();
                                MessageBox.Show(this.FindForm(), ResourceUtils.GetString("PP4_ANTISPAM_WIZARD_BAYESIAN_STEP1_MIGRATE_ERROR"), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                        }
                        // UpdateInformation reloads the counts after the migration. It returns
                        // with Loading false, so the count checks and the save below run after it.
                        UpdateInformation();
                        // The refresh reloads the stored value into the checkbox, so the user's
                        // choice is put back on screen without running this handler again.
                        chkEnableProtection.CheckedChanged -= new System.EventHandler(this.chkEnableProtection_CheckedChanged);
                        chkEnableProtection.Checked = true;
                        chkEnableProtection.CheckedChanged += new System.EventHandler(this.chkEnableProtection_CheckedChanged);
                        panelScanningOptionsEx.Enabled = Permissions.Edit;
                    }
                    catch (Exception exc)
                    {
                        MessageBox.Show(
                      this.FindForm(),
                        ResourceUtils.GetString("REMOTING_ERR_FAILEDTOCONNECT",
                      Installation.Computer.Name, exc.Message),
                      ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"),
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                    }
                }
                // A worked example: with 250 legitimate messages and a SYS_BAYESIAN_MINLEGMESSAGES
                // of 1000, the warning appears with No as the default button. Any answer except
                // Yes unchecks the box, which runs this handler again with Checked false and saves
                // protection as off.
                if (!this.Loading)
                {
                    int legitimateCount = int.Parse(lblNoLegitimate.Text);
                    int spamCount = int.Parse(lblNoSpam.Text);
                    if (legitimateCount < Installation.GetSystemParameter("SYS_BAYESIAN_MINLEGMESSAGES", 1000))
                    {
                        if (MessageBox.Show(this.FindForm(), ResourceUtils.GetString("PP4_ANTISPAM_WIZARD_BAYESIAN_STEP1_NOTENOUGHLEGMESSAGES_QUESTION", legitimateCount.ToString(), Installation.GetSystemParameter("SYS_BAYESIAN_MINLEGMESSAGES", 1000).ToString()), ResourceUtils.GetString("MSGBOX_CONFIRM_CAPTION"), MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
                        {
                            chkEnableProtection.Checked = false;
                            return;
                        }
                    }
                    // The same check for spam, against SYS_BAYESIAN_MINSPAMMESSAGES, which also
                    // defaults to 1000. It runs only if the legitimate check passed or the user
                    // accepted it.
                    if (spamCount < Installation.GetSystemParameter("SYS_BAYESIAN_MINSPAMMESSAGES", 1000))
                    {
                        if (MessageBox.Show(this.FindForm(), ResourceUtils.GetString("PP4_ANTISPAM_WIZARD_BAYESIAN_STEP1_NOTENOUGHSPAMMESSAGES_QUESTION", spamCount.ToString(), Installation.GetSystemParameter("SYS_BAYESIAN_MINSPAMMESSAGES", 1000).ToString()), ResourceUtils.GetString("MSGBOX_CONFIRM_CAPTION"), MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
                        {
                            chkEnableProtection.Checked = false;
                            return;
                        }
                    }
                }
            }

            // Reads the setting again just before saving, so only EnableProtection changes and the
            // other fields stay as they are stored.
            if (!this.Loading)
            {
                using (TableSettings ts = new TableSettings(this.Installation, Installation.AlbeNixComputer.Pipes.Configuration))
                {
                    ISetting settingsSetting = ts.GetSettingByName("PPE_BAYESIAN");
                    if (settingsSetting == null)
                    {
                        throw new Exception("Bayesian settings not found");
                    }

                    (settingsSetting.Data as IBayesianFilter).EnableProtection = chkEnableProtection.Checked;
                    settingsSetting = ts.UpdateSetting(this.Installation.User, settingsSetting.Type, settingsSetting.Name, settingsSetting.Version, settingsSetting.Data);
                    // After protection is turned on and saved, a missing or deleted generic action
                    // opens the action pages at once. This way an enabled filter has an action set
                    // up.
                    if (chkEnableProtection.Checked && !this.Loading)
                    {
                        TableGenericAction table = new TableGenericAction(ts);
                        try
                        {
                            IGenericAction genericAction = null;
                            if ((settingsSetting.Data as IBayesianFilter).GenericActionId != null)
                            {
                                genericAction = table.GetGenericActionByID((settingsSetting.Data as IBayesianFilter).GenericActionId.Value);
                            }
                            if (genericAction == null)
                            {
                                btnActions_Click(sender, new System.EventArgs());
                            }
                        }
                        finally
                        {
                            if (table != null)

                            {
                                table.Dispose();
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Writes only the learning flag. It returns at once during UpdateInformation, so loading a
        /// value does not write the same value back.
        /// </summary>
        private void chkEnableLearning_CheckedChanged(object sender, EventArgs e)
        {
            if (Loading)
            {
                return;
            }

            using (TableSettings ts = new TableSettings(this.Installation, Installation.AlbeNixComputer.Pipes.Configuration))
            {
                ISetting settingsSetting = ts.GetSettingByName("PPE_BAYESIAN");
                if (settingsSetting == null)
                {
                    throw new Exception("Bayesian settings not found");
                }
                (settingsSetting.Data as IBayesianFilter).EnableLearning = chkEnableLearning.Checked;
                settingsSetting = ts.UpdateSetting(this.Installation.User, settingsSetting.Type, settingsSetting.Name, settingsSetting.Version, settingsSetting.Data);
            }
        }

        /// <summary>
        /// Saves the selected index cast straight to BayesianThresholdEnum; index 0, the very high
        /// item, becomes enum value 0.
        /// </summary>
        private void comboThreshold_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (Loading)
            {
                return;
            }
            using (TableSettings ts = new TableSettings(this.Installation, Installation.AlbeNixComputer.Pipes.Configuration))
            {
                ISetting settingsSetting = ts.GetSettingByName("PPE_BAYESIAN");
                if (settingsSetting == null)
                {
                    throw new Exception("Bayesian settings not found");
                }
                (settingsSetting.Data as IBayesianFilter).Threshold = (BayesianThresholdEnum)comboThreshold.SelectedIndex;
                settingsSetting = ts.UpdateSetting(this.Installation.User, settingsSetting.Type, settingsSetting.Name, settingsSetting.Version, settingsSetting.Data);
            }
        }

        private void linkWords_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            btnWords_Click(sender, new EventArgs());
        }

        /// <summary>
        /// Opens the word list dialog modally, only for users with Edit permission. Loading blocks
        /// a second dialog while this one is open.
        /// </summary>
        private void btnWords_Click(object sender, EventArgs e)
        {
            try
            {
                if (Loading)
                {
                    return;
                }
                Loading = true;
                if (Permissions.Edit)
                {
                    using (frmBayesianWords form = new frmBayesianWords(this.Installation))
                    {
                        form.FillList(this.FindForm());
                        form.ShowDialog(this);
                    }
                }
                Loading = false;
            }
            catch (Exception exc)
            {
                frmException exceptionForm = new frmException(exc);
                exceptionForm.ShowDialog();
            }
        }

        private void linkImport_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            btnImport_Click(sender, new EventArgs());
        }

        /// <summary>
        /// Takes one of two paths: a CSV file import, or a WebDAV mailbox import. The WebDAV import
        /// takes credentials from the options form, or asks for them in a login dialog when the
        /// form has none. Cancelling that login returns without reloading. Otherwise the counts are
        /// reloaded whether or not the import succeeded.
        /// </summary>
        private void btnImport_Click(object sender, EventArgs e)
        {
            using (frmImportOptions frmImportOptions1 = new frmImportOptions(this.Installation))
            {
                if (frmImportOptions1.ShowDialog(this.FindForm()) == DialogResult.OK)
                {
                    if (frmImportOptions1.ImportCSV)
                    {
                        BayeisanImportUtils.ImportCSV(this.Installation, this.FindForm(), frmImportOptions1.Filename, frmImportOptions1.Legitimate);
                    }
                    else
                    {
                        string username = frmImportOptions1.UserName;
                        string domain = frmImportOptions1.UserDomain;
                        string password = frmImportOptions1.UserPassword;
                        bool useNTLM = frmImportOptions1.UseNTLM;
                        bool useSSL = frmImportOptions1.UseSSL;
                        string result = "";
                        if (!frmImportOptions1.GotCredentials)
                        {
                            // The second argument is true unless the import is from a public
                            // folder. The dialog is pointed at the managed computer and does not
                            // offer forms authentication.
                            using (frmMailBoxLoginEx frmMailBoxLogin1 = new frmMailBoxLoginEx(true, !frmImportOptions1.ImportFromPublicFolder))
                            {
                                frmMailBoxLogin1.Server = this.Installation.Computer.Name;
                                frmMailBoxLogin1.ShowUseFormAuth = false;
                                if (frmMailBoxLogin1.ShowDialog(this) != DialogResult.OK)
                                {
                                    return;
                                }
                                username = frmMailBoxLogin1.UserName;
                                domain = frmMailBoxLogin1.UserDomain;
                                password = frmMailBoxLogin1.Password;
                                useNTLM = frmMailBoxLogin1.UseNTLM;
                                useSSL = frmMailBoxLogin1.UseSSL;
                            }
                        }
                        // On failure, the text returned in result is put into the error message
                        // shown to the user.
                        if (!BayeisanImportUtils.ImportWebDAV(this.Installation, this.FindForm(), frmImportOptions1.Path, domain, username, password, useNTLM, useSSL, false, frmImportOptions1.Legitimate, out result))
                        {
                            MessageBox.Show(this.FindForm(), ResourceUtils.GetString("PP4_ANTISPAM_BAYESIANIMPORT_ERROR", result), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        }
                    }
                    UpdateInformation();
                }
            }
        }

        private void linkClear_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            btnClear_Click(sender, new EventArgs());
        }

        /// <summary>
        /// Only Yes in the Yes/No/Cancel box clears the data. Loading blocks this while another
        /// action is running.
        /// </summary>
        private void btnClear_Click(object sender, EventArgs e)
        {
            if (Loading)
            {
                return;
            }

            if (MessageBox.Show(this.FindForm(), ResourceUtils.GetString("PP4_ANTISPAM_TASKLIST_BAYESIAN_CLEARDATABASE_CONFIRM"), ResourceUtils.GetString("MSGBOX_EXCLAMATION_CAPTION"), MessageBoxButtons.YesNoCancel, MessageBoxIcon.Exclamation) == DialogResult.Yes)
            {
                using (ProgressForm pf = new ProgressForm(this.FindForm(), ResourceUtils.GetString("PROGRESSFORM_DEFAULT_DELETING"), false))
                {
                    try
                    {
                        AntiSpam.Bayesian.BayesianFilter.TokenManager b = (AntiSpam.Bayesian.BayesianFilter.TokenManager)RemoteUtils.Connect(this.Installation.Computer, typeof(QuariTo.AlbeNix.Email.AntiSpam.Bayesian.BayesianFilter.TokenManager), Settings.Default.UseNetSecurity);
                        // Removes every token on the remote manager. If the connection or the call
                        // fails, the error is shown and the method returns before protection is
                        // changed or the counts are reloaded.
                        b.RemoveAll();
                    }
                    catch (Exception exc)
                    {
                        pf.Hide();
                        MessageBox.Show(
                        this.FindForm(),
                        ResourceUtils.GetString("REMOTING_ERR_FAILEDTOCONNECT",
                        this.Installation.Computer.Name, exc.Message),
                        ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"),
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                        return;
                    }

                    // Unchecks protection once the tokens are gone. Because Loading is false here,
                    // the handler saves EnableProtection as false; UpdateInformation then shows
                    // the emptied counts.
                    chkEnableProtection.Checked = false;
                }
                UpdateInformation();
            }
        }


        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucDefTaskpad));
            this.panelTop = new System.Windows.Forms.Panel();
            this.lblCaption = new System.Windows.Forms.Label();
            this.picCaption = new System.Windows.Forms.PictureBox();
            this.smartToolBar1 = new Xceed.SmartUI.Controls.ToolBar.SmartToolBar(this.components);
            this.toolFolderProperties = new Xceed.SmartUI.Controls.ToolBar.Tool();
            this.contextMenuBar = new Xceed.SmartUI.Controls.MenuBar.SmartMenuBar(this.components);
            this.contextMenuParent = new Xceed.SmartUI.Controls.MenuBar.MainMenuItem("contextMenuParent");
            this.contextMenuFolderProperties = new Xceed.SmartUI.Controls.MenuBar.MenuItem("contextMenuFolderProperties");
            this.toolSep1 = new Xceed.SmartUI.Controls.ToolBar.SeparatorTool();
            this.panelLeft2 = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panelTopLine = new System.Windows.Forms.Panel();
            this.lblDesc = new System.Windows.Forms.Label();
            this.panelGroupScanningEx = new Xceed.Editors.WinPanel();
            this.winPanel1 = new Xceed.Editors.WinPanel();
            this.panelConnectionMain = new Xceed.Editors.WinPanel();
            this.panelLearning = new System.Windows.Forms.Panel();
            this.chkEnableLearning = new Xceed.Editors.WinCheckBox();
            this.panel4 = new System.Windows.Forms.Panel();
            this.panelClear = new Xceed.Editors.WinPanel();
            this.linkClear = new System.Windows.Forms.LinkLabel();
            this.btnClear = new Xceed.Editors.WinButton();
            this.panelImport = new Xceed.Editors.WinPanel();
            this.linkImport = new System.Windows.Forms.LinkLabel();
            this.btnImport = new Xceed.Editors.WinButton();
            this.panelWords = new Xceed.Editors.WinPanel();
            this.linkWords = new System.Windows.Forms.LinkLabel();
            this.btnWords = new Xceed.Editors.WinButton();
            this.panel11 = new System.Windows.Forms.Panel();
            this.panelScanningOptionsEx = new System.Windows.Forms.Panel();
            this.panelActions = new Xceed.Editors.WinPanel();
            this.linkActions = new System.Windows.Forms.LinkLabel();
            this.btnActions = new Xceed.Editors.WinButton();
            this.panelThreshold = new Xceed.Editors.WinPanel();
            this.btnImportFromPath = new System.Windows.Forms.Button();
            this.comboThreshold = new Xceed.Editors.WinComboBox();
            this.btnComboThreshold = new Xceed.Editors.WinButton();
            this.lblThreshold = new System.Windows.Forms.Label();
            this.panel22 = new System.Windows.Forms.Panel();
            this.panel5 = new System.Windows.Forms.Panel();
            this.chkEnableProtection = new Xceed.Editors.WinCheckBox();
            this.lblGroupScanning = new System.Windows.Forms.Label();
            this.panel15 = new System.Windows.Forms.Panel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.panelGroupStatistics = new Xceed.Editors.WinPanel();
            this.winPanel18 = new Xceed.Editors.WinPanel();
            this.winPanel19 = new Xceed.Editors.WinPanel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.lblNoSpam = new System.Windows.Forms.Label();
            this.lblNoSpamCaption = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.lblNoLegitimate = new System.Windows.Forms.Label();
            this.lblNoLegitimateCaption = new System.Windows.Forms.Label();
            this.lblGroupStatistics = new System.Windows.Forms.Label();
            this.panel12 = new System.Windows.Forms.Panel();
            this.pictureBox4 = new System.Windows.Forms.PictureBox();
            this.panelTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picCaption)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.smartToolBar1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.contextMenuBar)).BeginInit();
            this.panelTopLine.SuspendLayout();
            this.panelGroupScanningEx.SuspendLayout();
            this.winPanel1.SuspendLayout();
            this.panelConnectionMain.SuspendLayout();
            this.panelLearning.SuspendLayout();
            this.panel4.SuspendLayout();
            this.panelClear.SuspendLayout();
            this.panelImport.SuspendLayout();
            this.panelWords.SuspendLayout();
            this.panelScanningOptionsEx.SuspendLayout();
            this.panelActions.SuspendLayout();
            this.panelThreshold.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comboThreshold)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboThreshold.DropDownControl)).BeginInit();
            this.comboThreshold.SuspendLayout();
            this.panel5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.panelGroupStatistics.SuspendLayout();
            this.winPanel18.SuspendLayout();
            this.winPanel19.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).BeginInit();
            this.SuspendLayout();
            // 
            // panelTop
            // 
            this.panelTop.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(15)), ((System.Byte)(48)), ((System.Byte)(99)));
            this.panelTop.Controls.Add(this.lblCaption);
            this.panelTop.Controls.Add(this.picCaption);
            this.panelTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelTop.Location = new System.Drawing.Point(0, 50);
            this.panelTop.Name = "panelTop";
            this.panelTop.Size = new System.Drawing.Size(648, 40);
            this.panelTop.TabIndex = 26;
            // 
            // lblCaption
            // 
            this.lblCaption.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblCaption.Font = new System.Drawing.Font("Trebuchet MS", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.lblCaption.ForeColor = System.Drawing.Color.White;
            this.lblCaption.Location = new System.Drawing.Point(40, 0);
            this.lblCaption.Name = "lblCaption";
            this.lblCaption.Size = new System.Drawing.Size(608, 40);
            this.lblCaption.TabIndex = 1;
            this.lblCaption.Text = "PP30_FILTERS_TASKLIST_LBLCAPTION";
            this.lblCaption.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblCaption.UseMnemonic = false;
            // 
            // picCaption
            // 
            this.picCaption.Dock = System.Windows.Forms.DockStyle.Left;
            this.picCaption.Image = ((System.Drawing.Image)(resources.GetObject("picCaption.Image")));
            this.picCaption.Location = new System.Drawing.Point(0, 0);
            this.picCaption.Name = "picCaption";
            this.picCaption.Size = new System.Drawing.Size(40, 40);
            this.picCaption.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.picCaption.TabIndex = 0;
            this.picCaption.TabStop = false;

            // 
            // smartToolBar1
            // 
            this.smartToolBar1.Items.AddRange(new Xceed.SmartUI.SmartItem[] {
            this.toolFolderProperties});
            this.smartToolBar1.Location = new System.Drawing.Point(0, 24);
            this.smartToolBar1.Name = "smartToolBar1";
            this.smartToolBar1.Size = new System.Drawing.Size(648, 26);
            this.smartToolBar1.TabIndex = 50;
            this.smartToolBar1.Text = "smartToolBar1";
            this.smartToolBar1.Visible = false;
            // 
            // toolFolderProperties
            // 
            this.toolFolderProperties.Image = ((System.Drawing.Image)(resources.GetObject("toolFolderProperties.Image")));
            this.toolFolderProperties.Name = "toolFolderProperties";
            this.toolFolderProperties.Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.contextMenuFolderProperties_Click);
            // 
            // contextMenuBar
            // 
            this.contextMenuBar.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.contextMenuBar.Items.AddRange(new Xceed.SmartUI.SmartItem[] {
            this.contextMenuParent});
            this.contextMenuBar.Location = new System.Drawing.Point(0, 0);
            this.contextMenuBar.Name = "contextMenuBar";
            this.contextMenuBar.Size = new System.Drawing.Size(648, 24);
            this.contextMenuBar.TabIndex = 62;
            this.contextMenuBar.Text = "contextMenuBar";
            this.contextMenuBar.UIStyle = Xceed.SmartUI.UIStyle.UIStyle.Office2003;
            this.contextMenuBar.Visible = false;
            // 
            // contextMenuParent
            // 
            this.contextMenuParent.Items.AddRange(new Xceed.SmartUI.SmartItem[] {
            this.contextMenuFolderProperties});
            this.contextMenuParent.Name = "contextMenuParent";
            this.contextMenuParent.Text = "contextMenuParent";
            // 
            // contextMenuFolderProperties
            // 
            this.contextMenuFolderProperties.Image = ((System.Drawing.Image)(resources.GetObject("contextMenuFolderProperties.Image")));
            this.contextMenuFolderProperties.Name = "contextMenuFolderProperties";
            this.contextMenuFolderProperties.Text = "contextMenuFolderProperties";
            this.contextMenuFolderProperties.Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.contextMenuFolderProperties_Click);
            // 
            // toolSep1
            // 
            this.toolSep1.Cursor = System.Windows.Forms.Cursors.Default;
            this.toolSep1.Name = "toolSep1";
            // 
            // panelLeft2
            // 
            this.panelLeft2.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelLeft2.Location = new System.Drawing.Point(0, 90);
            this.panelLeft2.Name = "panelLeft2";
            this.panelLeft2.Size = new System.Drawing.Size(8, 370);
            this.panelLeft2.TabIndex = 96;
            // 
            // panel1
            // 
            this.panel1.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel1.Location = new System.Drawing.Point(640, 90);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(8, 370);
            this.panel1.TabIndex = 98;
            // 
            // panelTopLine
            // 
            this.panelTopLine.Controls.Add(this.lblDesc);
            this.panelTopLine.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelTopLine.Location = new System.Drawing.Point(8, 90);
            this.panelTopLine.Name = "panelTopLine";
            this.panelTopLine.Padding = new System.Windows.Forms.Padding(5);
            this.panelTopLine.Size = new System.Drawing.Size(632, 52);
            this.panelTopLine.TabIndex = 99;
            // 
            // lblDesc
            // 
            this.lblDesc.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblDesc.Location = new System.Drawing.Point(5, 5);
            this.lblDesc.Name = "lblDesc";
            this.lblDesc.Size = new System.Drawing.Size(622, 42);
            this.lblDesc.TabIndex = 0;
            this.lblDesc.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panelGroupScanningEx
            // 
            this.panelGroupScanningEx.Controls.Add(this.winPanel1);
            this.panelGroupScanningEx.Controls.Add(this.panel15);
            this.panelGroupScanningEx.Controls.Add(this.pictureBox1);
            this.panelGroupScanningEx.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelGroupScanningEx.Location = new System.Drawing.Point(8, 142);
            this.panelGroupScanningEx.Name = "panelGroupScanningEx";
            this.panelGroupScanningEx.Padding = new System.Windows.Forms.Padding(5);
            this.panelGroupScanningEx.Size = new System.Drawing.Size(632, 211);
            this.panelGroupScanningEx.TabIndex = 100;
            // 
            // winPanel1
            // 
            this.winPanel1.Controls.Add(this.panelConnectionMain);
            this.winPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.winPanel1.Location = new System.Drawing.Point(5, 12);
            this.winPanel1.Name = "winPanel1";
            this.winPanel1.Size = new System.Drawing.Size(622, 194);
            this.winPanel1.TabIndex = 88;
            this.winPanel1.UIStyle = Xceed.UI.UIStyle.Office2003;
            // 
            // panelConnectionMain
            // 
            this.panelConnectionMain.Controls.Add(this.panelLearning);
            this.panelConnectionMain.Controls.Add(this.panel4);
            this.panelConnectionMain.Controls.Add(this.panel11);
            this.panelConnectionMain.Controls.Add(this.panelScanningOptionsEx);
            this.panelConnectionMain.Controls.Add(this.panel5);
            this.panelConnectionMain.Controls.Add(this.lblGroupScanning);
            this.panelConnectionMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelConnectionMain.Location = new System.Drawing.Point(0, 0);
            this.panelConnectionMain.Name = "panelConnectionMain";
            this.panelConnectionMain.Size = new System.Drawing.Size(622, 194);
            this.panelConnectionMain.TabIndex = 88;

            // 
            // panelLearning
            // 
            this.panelLearning.Controls.Add(this.chkEnableLearning);
            this.panelLearning.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelLearning.Location = new System.Drawing.Point(0, 168);
            this.panelLearning.Name = "panelLearning";
            this.panelLearning.Size = new System.Drawing.Size(622, 20);
            this.panelLearning.TabIndex = 3;
            // 
            // chkEnableLearning
            // 
            this.chkEnableLearning.Checked = false;
            this.chkEnableLearning.CheckState = System.Windows.Forms.CheckState.Unchecked;
            this.chkEnableLearning.Dock = System.Windows.Forms.DockStyle.Top;
            this.chkEnableLearning.Location = new System.Drawing.Point(0, 0);
            this.chkEnableLearning.Name = "chkEnableLearning";
            this.chkEnableLearning.Size = new System.Drawing.Size(622, 24);
            this.chkEnableLearning.TabIndex = 3;
            this.chkEnableLearning.Text = "learning";
            this.chkEnableLearning.CheckedChanged += new System.EventHandler(this.chkEnableLearning_CheckedChanged);

            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.panelClear);
            this.panel4.Controls.Add(this.panelImport);
            this.panel4.Controls.Add(this.panelWords);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel4.Location = new System.Drawing.Point(0, 88);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(622, 80);
            this.panel4.TabIndex = 2;
            // 
            // panelClear
            // 
            this.panelClear.Controls.Add(this.linkClear);
            this.panelClear.Controls.Add(this.btnClear);
            this.panelClear.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelClear.Location = new System.Drawing.Point(0, 52);
            this.panelClear.Name = "panelClear";
            this.panelClear.Padding = new System.Windows.Forms.Padding(0, 2, 2, 2);
            this.panelClear.Size = new System.Drawing.Size(622, 26);
            this.panelClear.TabIndex = 4;
            // 
            // linkClear
            // 
            this.linkClear.ActiveLinkColor = System.Drawing.SystemColors.ControlText;
            this.linkClear.Dock = System.Windows.Forms.DockStyle.Fill;
            this.linkClear.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.linkClear.LinkColor = System.Drawing.SystemColors.ControlText;
            this.linkClear.Location = new System.Drawing.Point(30, 2);
            this.linkClear.Name = "linkClear";
            this.linkClear.Size = new System.Drawing.Size(590, 22);
            this.linkClear.TabIndex = 94;
            this.linkClear.TabStop = true;
            this.linkClear.Text = "clear";
            this.linkClear.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.linkClear.VisitedLinkColor = System.Drawing.SystemColors.ControlText;
            this.linkClear.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkClear_LinkClicked);
            // 
            // btnClear
            // 
            this.btnClear.CanSelect = false;
            this.btnClear.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnClear.Image = ((System.Drawing.Image)(resources.GetObject("btnClear.Image")));
            this.btnClear.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnClear.Location = new System.Drawing.Point(0, 2);
            this.btnClear.Margins = new Xceed.Editors.Margins(7, 0, 2, 0);
            this.btnClear.Name = "btnClear";
            this.btnClear.Size = new System.Drawing.Size(30, 22);
            this.btnClear.TabIndex = 6;
            this.btnClear.TabStop = false;
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // panelImport
            // 
            this.panelImport.Controls.Add(this.linkImport);
            this.panelImport.Controls.Add(this.btnImport);
            this.panelImport.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelImport.Location = new System.Drawing.Point(0, 26);
            this.panelImport.Name = "panelImport";
            this.panelImport.Padding = new System.Windows.Forms.Padding(0, 2, 2, 2);
            this.panelImport.Size = new System.Drawing.Size(622, 26);
            this.panelImport.TabIndex = 1;
            // 
            // linkImport
            // 
            this.linkImport.ActiveLinkColor = System.Drawing.SystemColors.ControlText;
            this.linkImport.Dock = System.Windows.Forms.DockStyle.Fill;
            this.linkImport.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.linkImport.LinkColor = System.Drawing.SystemColors.ControlText;
            this.linkImport.Location = new System.Drawing.Point(30, 2);
            this.linkImport.Name = "linkImport";
            this.linkImport.Size = new System.Drawing.Size(590, 22);
            this.linkImport.TabIndex = 94;
            this.linkImport.TabStop = true;
            this.linkImport.Text = "import";
            this.linkImport.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.linkImport.VisitedLinkColor = System.Drawing.SystemColors.ControlText;
            this.linkImport.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkImport_LinkClicked);
            // 
            // btnImport
            // 
            this.btnImport.CanSelect = false;
            this.btnImport.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnImport.Image = ((System.Drawing.Image)(resources.GetObject("btnImport.Image")));
            this.btnImport.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnImport.Location = new System.Drawing.Point(0, 2);
            this.btnImport.Margins = new Xceed.Editors.Margins(7, 0, 2, 0);
            this.btnImport.Name = "btnImport";
            this.btnImport.Size = new System.Drawing.Size(30, 22);
            this.btnImport.TabIndex = 6;
            this.btnImport.TabStop = false;
            this.btnImport.Click += new System.EventHandler(this.btnImport_Click);
            // 
            // panelWords
            // 
            this.panelWords.Controls.Add(this.linkWords);
            this.panelWords.Controls.Add(this.btnWords);
            this.panelWords.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelWords.Location = new System.Drawing.Point(0, 0);
            this.panelWords.Name = "panelWords";
            this.panelWords.Padding = new System.Windows.Forms.Padding(0, 2, 2, 2);
            this.panelWords.Size = new System.Drawing.Size(622, 26);
            this.panelWords.TabIndex = 0;
            // 
            // linkWords
            // 
            this.linkWords.ActiveLinkColor = System.Drawing.SystemColors.ControlText;
            this.linkWords.Dock = System.Windows.Forms.DockStyle.Fill;
            this.linkWords.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.linkWords.LinkColor = System.Drawing.SystemColors.ControlText;
            this.linkWords.Location = new System.Drawing.Point(30, 2);
            this.linkWords.Name = "linkWords";
            this.linkWords.Size = new System.Drawing.Size(590, 22);
            this.linkWords.TabIndex = 94;
            this.linkWords.TabStop = true;
            this.linkWords.Text = "view words";
            this.linkWords.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.linkWords.VisitedLinkColor = System.Drawing.SystemColors.ControlText;
            this.linkWords.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkWords_LinkClicked);
            // 
            // btnWords
            // 
            this.btnWords.CanSelect = false;
            this.btnWords.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnWords.Image = ((System.Drawing.Image)(resources.GetObject("btnWords.Image")));
            this.btnWords.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnWords.Location = new System.Drawing.Point(0, 2);
            this.btnWords.Margins = new Xceed.Editors.Margins(7, 0, 2, 0);
            this.btnWords.Name = "btnWords";
            this.btnWords.Size = new System.Drawing.Size(30, 22);
            this.btnWords.TabIndex = 6;
            this.btnWords.TabStop = false;
            this.btnWords.Click += new System.EventHandler(this.btnWords_Click);
            // 
            // panel11
            // 
            this.panel11.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel11.Location = new System.Drawing.Point(0, 84);
            this.panel11.Name = "panel11";
            this.panel11.Size = new System.Drawing.Size(622, 4);
            this.panel11.TabIndex = 79;

            // 
            // panelScanningOptionsEx
            // 
            this.panelScanningOptionsEx.Controls.Add(this.panelActions);
            this.panelScanningOptionsEx.Controls.Add(this.panelThreshold);
            this.panelScanningOptionsEx.Controls.Add(this.panel22);
            this.panelScanningOptionsEx.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelScanningOptionsEx.Enabled = false;
            this.panelScanningOptionsEx.Location = new System.Drawing.Point(0, 32);
            this.panelScanningOptionsEx.Name = "panelScanningOptionsEx";
            this.panelScanningOptionsEx.Size = new System.Drawing.Size(622, 52);
            this.panelScanningOptionsEx.TabIndex = 1;
            // 
            // panelActions
            // 
            this.panelActions.Controls.Add(this.linkActions);
            this.panelActions.Controls.Add(this.btnActions);
            this.panelActions.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelActions.Location = new System.Drawing.Point(16, 24);
            this.panelActions.Name = "panelActions";
            this.panelActions.Padding = new System.Windows.Forms.Padding(0, 2, 2, 2);
            this.panelActions.Size = new System.Drawing.Size(606, 26);
            this.panelActions.TabIndex = 1;
            // 
            // linkActions
            // 
            this.linkActions.ActiveLinkColor = System.Drawing.SystemColors.ControlText;
            this.linkActions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.linkActions.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.linkActions.LinkColor = System.Drawing.SystemColors.ControlText;
            this.linkActions.Location = new System.Drawing.Point(30, 2);
            this.linkActions.Name = "linkActions";
            this.linkActions.Size = new System.Drawing.Size(574, 22);
            this.linkActions.TabIndex = 94;
            this.linkActions.TabStop = true;
            this.linkActions.Text = "configure actions";
            this.linkActions.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.linkActions.VisitedLinkColor = System.Drawing.SystemColors.ControlText;
            this.linkActions.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkActions_LinkClicked);
            // 
            // btnActions
            // 
            this.btnActions.CanSelect = false;
            this.btnActions.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnActions.Image = ((System.Drawing.Image)(resources.GetObject("btnActions.Image")));
            this.btnActions.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnActions.Location = new System.Drawing.Point(0, 2);
            this.btnActions.Margins = new Xceed.Editors.Margins(7, 0, 0, 0);
            this.btnActions.Name = "btnActions";
            this.btnActions.Size = new System.Drawing.Size(30, 22);
            this.btnActions.TabIndex = 6;
            this.btnActions.TabStop = false;
            this.btnActions.Click += new System.EventHandler(this.btnActions_Click);
            // 
            // panelThreshold
            // 
            this.panelThreshold.Controls.Add(this.btnImportFromPath);
            this.panelThreshold.Controls.Add(this.comboThreshold);
            this.panelThreshold.Controls.Add(this.lblThreshold);
            this.panelThreshold.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelThreshold.Location = new System.Drawing.Point(16, 0);
            this.panelThreshold.Name = "panelThreshold";
            this.panelThreshold.Padding = new System.Windows.Forms.Padding(0, 2, 2, 2);
            this.panelThreshold.Size = new System.Drawing.Size(606, 24);
            this.panelThreshold.TabIndex = 0;
            // 
            // btnImportFromPath
            // 
            this.btnImportFromPath.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnImportFromPath.Location = new System.Drawing.Point(528, 2);
            this.btnImportFromPath.Name = "btnImportFromPath";
            this.btnImportFromPath.Size = new System.Drawing.Size(76, 20);
            this.btnImportFromPath.TabIndex = 4;
            this.btnImportFromPath.Text = "Import";
            this.btnImportFromPath.Visible = false;
            // 
            // comboThreshold
            // 
            this.comboThreshold.AllowFreeText = false;
            this.comboThreshold.Columns.AddRange(new Xceed.Editors.ColumnInfo[] {
            new Xceed.Editors.ColumnInfo("Column1", typeof(System.String), 100, -1, Xceed.Editors.ColumnSortDirection.None, true)});
            this.comboThreshold.Controls.Add(this.btnComboThreshold);
            this.comboThreshold.Dock = System.Windows.Forms.DockStyle.Left;
            this.comboThreshold.DropDownButton = this.btnComboThreshold;
            this.comboThreshold.DropDownControl.Size = new System.Drawing.Size(178, 80);
            this.comboThreshold.DropDownControl.TabIndex = 0;
            this.comboThreshold.DropDownResizable = false;
            this.comboThreshold.Location = new System.Drawing.Point(76, 2);
            this.comboThreshold.Name = "comboThreshold";
            this.comboThreshold.Size = new System.Drawing.Size(180, 20);
            this.comboThreshold.TabIndex = 0;
            this.comboThreshold.TextBoxArea.Cursor = System.Windows.Forms.Cursors.Default;
            this.comboThreshold.TextBoxArea.HideCaret = true;
            this.comboThreshold.TextBoxArea.Name = "";
            this.comboThreshold.TextBoxArea.ReadOnly = true;
            this.comboThreshold.TextBoxArea.SelectOnFocus = true;
            this.comboThreshold.TextBoxArea.TabIndex = 0;
            this.comboThreshold.TextBoxArea.MouseDown += new System.Windows.Forms.MouseEventHandler(this.comboColumn_TextBoxArea_MouseDown);
            this.comboThreshold.SelectedIndexChanged += new System.EventHandler(this.comboThreshold_SelectedIndexChanged);
            // 
            // btnComboThreshold
            // 
            this.btnComboThreshold.BackColor = System.Drawing.SystemColors.Control;
            this.btnComboThreshold.ButtonType = new Xceed.Editors.ButtonType(Xceed.Editors.ButtonBackgroundImageType.Auto, Xceed.Editors.ButtonImageType.DropDown);
            this.btnComboThreshold.CanSelect = false;
            this.btnComboThreshold.CausesValidation = false;
            this.btnComboThreshold.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnComboThreshold.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnComboThreshold.Location = new System.Drawing.Point(162, 0);
            this.btnComboThreshold.Name = "btnComboThreshold";
            this.btnComboThreshold.Size = new System.Drawing.Size(16, 18);
            this.btnComboThreshold.TabIndex = 1;
            // 
            // lblThreshold
            // 
            this.lblThreshold.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblThreshold.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblThreshold.Location = new System.Drawing.Point(0, 2);
            this.lblThreshold.Name = "lblThreshold";
            this.lblThreshold.Size = new System.Drawing.Size(76, 20);
            this.lblThreshold.TabIndex = 3;
            this.lblThreshold.Text = "Threshold:";
            this.lblThreshold.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panel22
            // 
            this.panel22.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel22.Location = new System.Drawing.Point(0, 0);
            this.panel22.Name = "panel22";
            this.panel22.Size = new System.Drawing.Size(16, 52);
            this.panel22.TabIndex = 10;

            // 
            // panel5
            // 
            this.panel5.Controls.Add(this.chkEnableProtection);
            this.panel5.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel5.Location = new System.Drawing.Point(0, 16);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(622, 16);
            this.panel5.TabIndex = 80;

            // 
            // chkEnableProtection
            // 
            this.chkEnableProtection.Checked = false;
            this.chkEnableProtection.CheckState = System.Windows.Forms.CheckState.Unchecked;
            this.chkEnableProtection.Dock = System.Windows.Forms.DockStyle.Left;
            this.chkEnableProtection.Location = new System.Drawing.Point(0, 0);
            this.chkEnableProtection.Name = "chkEnableProtection";
            this.chkEnableProtection.Size = new System.Drawing.Size(300, 16);
            this.chkEnableProtection.TabIndex = 1;
            this.chkEnableProtection.Text = "enable";
            this.chkEnableProtection.CheckedChanged += new System.EventHandler(this.chkEnableProtection_CheckedChanged);
            // 
            // lblGroupScanning
            // 
            this.lblGroupScanning.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblGroupScanning.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.lblGroupScanning.Location = new System.Drawing.Point(0, 0);
            this.lblGroupScanning.Name = "lblGroupScanning";
            this.lblGroupScanning.Size = new System.Drawing.Size(622, 16);
            this.lblGroupScanning.TabIndex = 0;
            this.lblGroupScanning.Text = "scanning";

            // 
            // panel15
            // 
            this.panel15.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel15.Location = new System.Drawing.Point(5, 7);
            this.panel15.Name = "panel15";
            this.panel15.Size = new System.Drawing.Size(622, 5);
            this.panel15.TabIndex = 90;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Dock = System.Windows.Forms.DockStyle.Top;
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(5, 5);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(622, 2);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox1.TabIndex = 89;
            this.pictureBox1.TabStop = false;

            // 
            // panelGroupStatistics
            // 
            this.panelGroupStatistics.Controls.Add(this.winPanel18);
            this.panelGroupStatistics.Controls.Add(this.panel12);
            this.panelGroupStatistics.Controls.Add(this.pictureBox4);
            this.panelGroupStatistics.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelGroupStatistics.Location = new System.Drawing.Point(8, 353);
            this.panelGroupStatistics.Name = "panelGroupStatistics";
            this.panelGroupStatistics.Padding = new System.Windows.Forms.Padding(5);
            this.panelGroupStatistics.Size = new System.Drawing.Size(632, 80);
            this.panelGroupStatistics.TabIndex = 101;
            // 
            // winPanel18
            // 
            this.winPanel18.Controls.Add(this.winPanel19);
            this.winPanel18.Dock = System.Windows.Forms.DockStyle.Fill;
            this.winPanel18.Location = new System.Drawing.Point(5, 12);
            this.winPanel18.Name = "winPanel18";
            this.winPanel18.Size = new System.Drawing.Size(622, 63);
            this.winPanel18.TabIndex = 88;
            this.winPanel18.UIStyle = Xceed.UI.UIStyle.Office2003;
            // 
            // winPanel19
            // 
            this.winPanel19.Controls.Add(this.panel3);
            this.winPanel19.Controls.Add(this.panel2);
            this.winPanel19.Controls.Add(this.lblGroupStatistics);
            this.winPanel19.Dock = System.Windows.Forms.DockStyle.Fill;
            this.winPanel19.Location = new System.Drawing.Point(0, 0);
            this.winPanel19.Name = "winPanel19";
            this.winPanel19.Size = new System.Drawing.Size(622, 63);
            this.winPanel19.TabIndex = 88;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.lblNoSpam);
            this.panel3.Controls.Add(this.lblNoSpamCaption);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel3.Location = new System.Drawing.Point(0, 36);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(622, 20);
            this.panel3.TabIndex = 73;
            // 
            // lblNoSpam
            // 
            this.lblNoSpam.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblNoSpam.Location = new System.Drawing.Point(212, 0);
            this.lblNoSpam.Name = "lblNoSpam";
            this.lblNoSpam.Size = new System.Drawing.Size(64, 20);
            this.lblNoSpam.TabIndex = 1;
            this.lblNoSpam.Text = "0";
            this.lblNoSpam.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblNoSpamCaption
            // 
            this.lblNoSpamCaption.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblNoSpamCaption.Location = new System.Drawing.Point(0, 0);
            this.lblNoSpamCaption.Name = "lblNoSpamCaption";
            this.lblNoSpamCaption.Size = new System.Drawing.Size(212, 20);
            this.lblNoSpamCaption.TabIndex = 0;
            this.lblNoSpamCaption.Text = "no. spam messages scanned:";
            this.lblNoSpamCaption.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.lblNoLegitimate);
            this.panel2.Controls.Add(this.lblNoLegitimateCaption);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(0, 16);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(622, 20);
            this.panel2.TabIndex = 72;
            // 
            // lblNoLegitimate
            // 
            this.lblNoLegitimate.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblNoLegitimate.Location = new System.Drawing.Point(212, 0);
            this.lblNoLegitimate.Name = "lblNoLegitimate";
            this.lblNoLegitimate.Size = new System.Drawing.Size(64, 20);
            this.lblNoLegitimate.TabIndex = 1;
            this.lblNoLegitimate.Text = "0";
            this.lblNoLegitimate.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblNoLegitimateCaption
            // 
            this.lblNoLegitimateCaption.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblNoLegitimateCaption.Location = new System.Drawing.Point(0, 0);
            this.lblNoLegitimateCaption.Name = "lblNoLegitimateCaption";
            this.lblNoLegitimateCaption.Size = new System.Drawing.Size(212, 20);
            this.lblNoLegitimateCaption.TabIndex = 0;
            this.lblNoLegitimateCaption.Text = "no. legitimate messages scanned:";
            this.lblNoLegitimateCaption.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblGroupStatistics
            // 
            this.lblGroupStatistics.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblGroupStatistics.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.lblGroupStatistics.Location = new System.Drawing.Point(0, 0);
            this.lblGroupStatistics.Name = "lblGroupStatistics";
            this.lblGroupStatistics.Size = new System.Drawing.Size(622, 16);
            this.lblGroupStatistics.TabIndex = 0;
            this.lblGroupStatistics.Text = "statistics";
            this.lblGroupStatistics.UseMnemonic = false;

            // 
            // panel12
            // 
            this.panel12.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel12.Location = new System.Drawing.Point(5, 7);
            this.panel12.Name = "panel12";
            this.panel12.Size = new System.Drawing.Size(622, 5);
            this.panel12.TabIndex = 90;
            // 
            // pictureBox4
            // 
            this.pictureBox4.Dock = System.Windows.Forms.DockStyle.Top;
            this.pictureBox4.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox4.Image")));
            this.pictureBox4.Location = new System.Drawing.Point(5, 5);
            this.pictureBox4.Name = "pictureBox4";
            this.pictureBox4.Size = new System.Drawing.Size(622, 2);
            this.pictureBox4.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox4.TabIndex = 89;
            this.pictureBox4.TabStop = false;
            // 
            // ucDefTaskpad
            // 
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.panelGroupStatistics);
            this.Controls.Add(this.panelGroupScanningEx);
            this.Controls.Add(this.panelTopLine);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panelLeft2);
            this.Controls.Add(this.panelTop);
            this.Controls.Add(this.smartToolBar1);
            this.Controls.Add(this.contextMenuBar);
            this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.Name = "ucDefTaskpad";
            this.Size = new System.Drawing.Size(648, 460);
            this.panelTop.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picCaption)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.smartToolBar1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.contextMenuBar)).EndInit();
            this.panelTopLine.ResumeLayout(false);
            this.panelGroupScanningEx.ResumeLayout(false);
            this.panelGroupScanningEx.PerformLayout();
            this.winPanel1.ResumeLayout(false);
            this.panelConnectionMain.ResumeLayout(false);
            this.panelLearning.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.panelClear.ResumeLayout(false);
            this.panelImport.ResumeLayout(false);
            this.panelWords.ResumeLayout(false);
            this.panelScanningOptionsEx.ResumeLayout(false);
            this.panelActions.ResumeLayout(false);
            this.panelThreshold.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.comboThreshold.DropDownControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboThreshold)).EndInit();
            this.comboThreshold.ResumeLayout(false);
            this.panel5.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.panelGroupStatistics.ResumeLayout(false);
            this.panelGroupStatistics.PerformLayout();
            this.winPanel18.ResumeLayout(false);
            this.winPanel19.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).EndInit();
            this.ResumeLayout(false);

        }

	}
}
