/*
 * Provides the second of four wizard pages for a monitoring folder: an action, picked from three
 * entries, that runs on messages older than an interval; an optional destination folder; and
 * optional notifications to up to six kinds of recipient, each with a template. Init copies the
 * IMonitoringFolder held in ItemDataList.Object into the controls, and ValidateData writes the
 * controls back into that same object before checking them. Chosen folder and template objects
 * travel in the Tag of read-only text boxes, while their Text shows only a name. Checkbox handlers
 * enable the panels they own, and the designer creates those panels disabled.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;
using Xceed.Editors;

using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.Common;
using QuariTo.AlbeNix.Email.Resources;
using QuariTo.AlbeNix.Email.Admin.Common;

namespace QuariTo.AlbeNix.Email.Admin.Component
{
	/// <summary>
	/// Step 2 of the folder wizard.
	/// </summary>
	public class ucStep2 : QuariTo.AlbeNix.Email.Admin.Common.ucBaseWizard
    {
        #region  Constructor

		/// <summary>
		/// Fills every caption and both combo lists from resource strings, then selects the first
		/// action. The combo items must be added in this order, because Init and ValidateData
		/// convert between combo indexes and enum values by position. Any exception is shown in
		/// frmException and swallowed, so the page is still constructed.
		/// </summary>
		public ucStep2()
		{
			try
			{
				//
				// Required for Windows Form Designer support
				//
				this.InitializeComponent();

                //Update font
                AlbeNix.Email.Resources.FontUtils.UpdateFont(this);

                #region Load bounds
                // Restores the saved size of this control. Dispose stores it again with
                // SaveControlSize, so the two calls work as a pair.
                LayoutUtils.LoadControlSize(Assembly.GetExecutingAssembly(), this);
                #endregion

                #region Enable monitoring
                this.chkEnable.Text = ResourceUtils.GetString("PP4_FOLDERS_WIZARD_STEP2_CHKENABLE");
                #endregion

                #region When the trigger...: Do this...
                // Index 0 of comboAction is the first entry added here.
                // comboAction_SelectedIndexChanged shows the folder picker only for that index,
                // and ValidateData requires a folder only for it, so reordering these three lines
                // changes which action needs a destination.
                comboAction.Items.Add(ResourceUtils.GetString("PP4_FOLDERS_WIZARD_STEP2_COMBOOPERATION_MOVE"));
                comboAction.Items.Add(ResourceUtils.GetString("PP4_FOLDERS_WIZARD_STEP2_COMBOOPERATION_DELETE"));
                comboAction.Items.Add(ResourceUtils.GetString("PP4_FOLDERS_WIZARD_STEP2_COMBOOPERATION_DELIVER"));
                this.lblOlderThans.Text = ResourceUtils.GetString("PP4_FOLDERS_WIZARD_STEP2_LBLMESSAGEOLDERTHAN");
                // The interval entries map to TimeSpanExOperatorEnum as index plus one: index 0
                // becomes operator value 1, and index 4 becomes value 5. Init subtracts one and
                // ValidateData adds one, so this order must match the enum.
                comboInterval.Items.Add(ResourceUtils.GetString("PP4_FOLDERS_WIZARD_STEP2_COMBOINTERVAL_MINUTES"));
                comboInterval.Items.Add(ResourceUtils.GetString("PP4_FOLDERS_WIZARD_STEP2_COMBOINTERVAL_HOURS"));
                comboInterval.Items.Add(ResourceUtils.GetString("PP4_FOLDERS_WIZARD_STEP2_COMBOINTERVAL_DAYS"));
                comboInterval.Items.Add(ResourceUtils.GetString("PP4_FOLDERS_WIZARD_STEP2_COMBOINTERVAL_WEEKS"));
                comboInterval.Items.Add(ResourceUtils.GetString("PP4_FOLDERS_WIZARD_STEP2_COMBOINTERVAL_MONTHS"));
                this.lblTo.Text = ResourceUtils.GetString("PP4_FOLDERS_WIZARD_STEP2_LBLTO");
                #endregion

                #region Folder Notifications
                this.chkFolderNotifications.Text = ResourceUtils.GetString("PP4_FOLDERS_WIZARD_STEP2_CHKFOLDERNOTIFICATIONS");
                this.lblFrom.Text = ResourceUtils.GetString("PP4_FOLDERS_WIZARD_STEP2_LBLNOTIFICATIONFROM");
                this.lblNotificationTo.Text = ResourceUtils.GetString("PP4_FOLDERS_WIZARD_STEP2_LBLNOTIFICATIONTO");
                this.chkAcceptSender.Text = ResourceUtils.GetString("PP4_FOLDERS_WIZARD_STEP2_CHKSENDER");
                // Every browse button gets the same shared caption; btnAcceptOtherAddress and
                // btnAcceptOther are two separate buttons on the other row.
                this.btnAcceptSender.Text = ResourceUtils.GetString("BTN_BROWSE");
                this.chkAcceptSenderManager.Text = ResourceUtils.GetString("PP4_FOLDERS_WIZARD_STEP2_CHKSENDERMANAGER");
                this.btnAcceptSenderManager.Text = ResourceUtils.GetString("BTN_BROWSE");
                this.chkAcceptAdministrator.Text = ResourceUtils.GetString("PP4_FOLDERS_WIZARD_STEP2_CHKADMIN");
                this.btnAcceptAdministrator.Text = ResourceUtils.GetString("BTN_BROWSE");
                this.chkAcceptOther.Text = ResourceUtils.GetString("PP4_FOLDERS_WIZARD_STEP2_CHKOTHER");
                this.btnAcceptOtherAddress.Text = ResourceUtils.GetString("BTN_BROWSE");
                this.btnAcceptOther.Text = ResourceUtils.GetString("BTN_BROWSE");
                this.chkAcceptRecipient.Text = ResourceUtils.GetString("PP4_FOLDERS_WIZARD_STEP2_CHKRECIPIENT");
                this.btnAcceptRecipient.Text = ResourceUtils.GetString("BTN_BROWSE");
                this.chkAcceptRecipientManager.Text = ResourceUtils.GetString("PP4_FOLDERS_WIZARD_STEP2_CHKRECIPIENTMANAGER");
                this.btnAcceptRecipientManager.Text = ResourceUtils.GetString("BTN_BROWSE");
                #endregion

                // Setting the index once the items exist raises SelectedIndexChanged, which makes
                // the folder box, its button and its label visible for the first action. Init
                // later overwrites this with the stored type.
                comboAction.SelectedIndex = 0;
			}
			catch (Exception exception)
			{
				// Errors during construction are shown to the user and not rethrown.
				frmException exceptionForm = new frmException(exception);
				exceptionForm.ShowDialog();
			}
		}
		#endregion	// Constructor

        #region Fields

        /// <summary>
        /// Holds the designer components; it is disposed in Dispose only when disposing is true.
        /// </summary>
        private System.ComponentModel.Container components = null;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panelOptions;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Panel panelNotifications;
        private System.Windows.Forms.Label lblFrom;
        /// <summary>
        /// Holds the sender address for notifications, either typed (at most 50 characters, per the
        /// designer) or filled by btnFrom_Click. ValidateData checks that it is not empty and that
        /// it contains '@'.
        /// </summary>
        private Xceed.Editors.WinTextBox txtFrom;
        private Xceed.Editors.WinButton btnFrom;
        private System.Windows.Forms.Panel panel6;
        private System.Windows.Forms.Panel panelAcceptRecipient;
        private Xceed.Editors.WinTextBox txtAcceptRecipient;
        private Xceed.Editors.WinButton btnAcceptRecipient;
        private System.Windows.Forms.Panel panelAcceptRecipientRight;
        private Xceed.Editors.WinCheckBox chkAcceptRecipient;
        private System.Windows.Forms.Panel panelAccept_Left_1;
        private System.Windows.Forms.Panel panelAcceptSender;
        /// <summary>
        /// Like the other txtAccept template boxes, its Tag holds the chosen ITemplate and its
        /// read-only Text shows only the template name. Validation tests the Tag, so setting Text
        /// alone does not count as a selection.
        /// </summary>
        private Xceed.Editors.WinTextBox txtAcceptSender;
        private Xceed.Editors.WinButton btnAcceptSender;
        private System.Windows.Forms.Panel panelAcceptSenderRight;
        private Xceed.Editors.WinCheckBox chkAcceptSender;
        private System.Windows.Forms.Panel panelAccept_Left1_Sep1;
        private System.Windows.Forms.Panel panelAcceptSep2;
        private System.Windows.Forms.Panel panelAcceptRecipientManager;
        private Xceed.Editors.WinTextBox txtAcceptRecipientManager;
        private Xceed.Editors.WinButton btnAcceptRecipientManager;
        private System.Windows.Forms.Panel panelAcceptRecipientManagerRight;
        private Xceed.Editors.WinCheckBox chkAcceptRecipientManager;
        private System.Windows.Forms.Panel panelAccept_Left_2;
        private System.Windows.Forms.Panel panelAcceptSenderManager;
        private Xceed.Editors.WinTextBox txtAcceptSenderManager;
        private Xceed.Editors.WinButton btnAcceptSenderManager;
        private System.Windows.Forms.Panel panelAcceptSenderManagerRight;
        private Xceed.Editors.WinCheckBox chkAcceptSenderManager;
        private System.Windows.Forms.Panel panelAccept_Left2_Sep1;
        private System.Windows.Forms.Panel panelAcceptSep1;
        private System.Windows.Forms.Panel panelAcceptOther;
        private Xceed.Editors.WinTextBox txtAcceptOther;
        private Xceed.Editors.WinButton btnAcceptOther;
        private System.Windows.Forms.Panel panelAcceptOtherRight2;
        private System.Windows.Forms.Panel panelAcceptOther_Sep1;
        /// <summary>
        /// Holds the editable list of extra addresses for the other row. ValidateData turns it into
        /// a RecipientList, and chkOther_CheckedChanged enables it together with panelAcceptOther.
        /// </summary>
        private Xceed.Editors.WinTextBox txtAcceptOtherAddress;
        private Xceed.Editors.WinButton btnAcceptOtherAddress;
        private System.Windows.Forms.Panel panelAccept_Left_3;
        private System.Windows.Forms.Panel panelAcceptAdministrator;
        private Xceed.Editors.WinTextBox txtAcceptAdministrator;
        private Xceed.Editors.WinButton btnAcceptAdministrator;
        private System.Windows.Forms.Panel panelAcceptAdministratorRight;
        private Xceed.Editors.WinCheckBox chkAcceptAdministrator;
        private System.Windows.Forms.Panel panelAccept_Left3_Sep1;
        private System.Windows.Forms.PictureBox picCaption;
        /// <summary>
        /// Acts as the master switch for the notification section. Init derives it from the six
        /// recipient checkboxes, and when it is off ValidateData sets Notification to null.
        /// </summary>
        private Xceed.Editors.WinCheckBox chkFolderNotifications;
        private Xceed.Editors.WinCheckBox chkEnable;
        private Xceed.Editors.WinPanel winPanel1;
        /// <summary>
        /// Its Tag holds the destination IMonitoringFolder or null; ValidateData saves that
        /// folder's Id as FolderId.
        /// </summary>
        private Xceed.Editors.WinTextBox txtFolder;
        private Xceed.Editors.WinButton btnFolder;
        private System.Windows.Forms.Label lblTo;
        private System.Windows.Forms.Panel panel5;
        private Xceed.Editors.WinComboBox comboInterval;
        /// <summary>
        /// Holds the numeric delay with DataType int; txtDelay_Validating limits it to 1..9999.
        /// </summary>
        private Xceed.Editors.WinNumericTextBox txtDelay;
        private System.Windows.Forms.Label lblOlderThans;
        private Xceed.Editors.WinComboBox comboAction;
        private Xceed.Editors.WinButton btnComboAction;
        private Xceed.Editors.WinButton btnInterval;
        private Xceed.Editors.WinCheckBox chkAcceptOther;
        private System.Windows.Forms.Panel panelAcceptOtherAddressEx;
        private System.Windows.Forms.Panel panelAccept_2Ex;
        private System.Windows.Forms.Panel panelAccept_1Ex;
        private System.Windows.Forms.Panel panelAccept_3Ex;
        private System.Windows.Forms.Label lblNotificationTo;
        private System.Windows.Forms.Panel panel11;

        #endregion	// Fields

		#region	Main

		/// <summary>
		/// Reports the page metadata through the out parameters and loads the current folder action
		/// and notification settings into the controls. The out values are assigned before the try
		/// block, so they are set even when loading fails.
		/// </summary>
		public override void Init(out string Title, out string TitleDesc, out string InformationText, out Image WizardImage, out Image PropertiesImage, out int StepIndex, out int StepCount, out bool EnableBack, out bool EnableNext)
		{
			// This page is step 2 of 4, and both Back and Next are enabled without condition.
			StepIndex				= 2;
			StepCount				= 4;
			Title					= ResourceUtils.GetString("PP4_FOLDERS_WIZARD_STEP2_TITLE");
			TitleDesc				= ResourceUtils.GetString("PP4_FOLDERS_WIZARD_STEP2_TITLEDESC");
			InformationText		    = "";
			WizardImage				= this.picCaption.Image;
			PropertiesImage			= this.picCaption.Image;
			EnableBack				= true;
			EnableNext				= true;
            try
            {
                // The cast throws if ItemDataList.Object is not an IMonitoringFolder, and the
                // catch below then shows the error.
                IMonitoringFolder folderAction = (IMonitoringFolder) base.ItemDataList.Object;
                chkEnable.Checked = folderAction.FolderAction.Enable;
                // The enum value is used directly as the combo index, so type value 0 selects the
                // first action entry.
                comboAction.SelectedIndex = (int)folderAction.FolderAction.Type;
                txtDelay.Value = folderAction.FolderAction.Interval.Value;
                // Operator value 1 becomes index 0, and value 3 becomes index 2; this reverses the
                // +1 in ValidateData.
                comboInterval.SelectedIndex = (int)folderAction.FolderAction.Interval.Operator - 1;

                #region Destination folder
                IMonitoringFolder destinationFolder = null;
                // Without a FolderId the Tag stays null, which ValidateData reads as no
                // destination and saves back as a null FolderId.
                if (folderAction.FolderAction.FolderId.HasValue)
                {
                    // The table object is disposed right after the lookup. If no folder matches
                    // the Id, the text is left as it was and the Tag is set to null.
                    using (TableMonitoringFolder tableMonitoringFolder = new TableMonitoringFolder(this.Installation, this.Computer.Pipes.Configuration))
                    {
                        destinationFolder = tableMonitoringFolder.GetMonitoringFolderByID(folderAction.FolderAction.FolderId.Value);
                        if (destinationFolder != null)
                            txtFolder.Text = destinationFolder.Name;
                    }
                }
                this.txtFolder.Tag = destinationFolder;
                #endregion

                #region Folder Notifications
                // Each checkbox below is false when Notification is null, and each template is
                // read only when its checkbox is true, so a missing Notification is never
                // dereferenced in this block.
                this.txtFrom.Text = folderAction.Notification != null ? folderAction.Notification.From.ToString() : "";
                this.chkAcceptSender.Checked = folderAction.Notification != null && folderAction.Notification.ToSender;
                // The Tag keeps the template object for ValidateData and for the browse dialogs,
                // while Text shows its name.
                this.txtAcceptSender.Tag = this.chkAcceptSender.Checked ? folderAction.Notification.SenderTemplate : null;
                this.txtAcceptSender.Text = this.chkAcceptSender.Checked ? folderAction.Notification.SenderTemplate.Name : "";
                this.chkAcceptSenderManager.Checked = folderAction.Notification != null && folderAction.Notification.ToSenderManager;
                this.txtAcceptSenderManager.Tag = this.chkAcceptSenderManager.Checked ? folderAction.Notification.SenderManagerTemplate : null;
                this.txtAcceptSenderManager.Text = this.chkAcceptSenderManager.Checked ? folderAction.Notification.SenderManagerTemplate.Name : "";
                this.chkAcceptAdministrator.Checked = folderAction.Notification != null && folderAction.Notification.ToAdministrator;
                this.txtAcceptAdministrator.Tag = this.chkAcceptAdministrator.Checked ? folderAction.Notification.AdministratorTemplate : null;
                this.txtAcceptAdministrator.Text = this.chkAcceptAdministrator.Checked ? folderAction.Notification.AdministratorTemplate.Name : "";
                this.chkAcceptRecipient.Checked = folderAction.Notification != null && folderAction.Notification.ToRecipient;
                this.txtAcceptRecipient.Tag = this.chkAcceptRecipient.Checked ? folderAction.Notification.RecipientTemplate : null;
                this.txtAcceptRecipient.Text = this.chkAcceptRecipient.Checked ? folderAction.Notification.RecipientTemplate.Name : "";
                this.chkAcceptRecipientManager.Checked = folderAction.Notification != null && folderAction.Notification.ToRecipientManager;
                this.txtAcceptRecipientManager.Tag = this.chkAcceptRecipientManager.Checked ? folderAction.Notification.RecipientManagerTemplate : null;
                this.txtAcceptRecipientManager.Text = this.chkAcceptRecipientManager.Checked ? folderAction.Notification.RecipientManagerTemplate.Name : "";
                this.chkAcceptOther.Checked = folderAction.Notification != null && folderAction.Notification.ToOther;
                this.txtAcceptOther.Tag = this.chkAcceptOther.Checked ? folderAction.Notification.OtherTemplate : null;
                this.txtAcceptOther.Text = this.chkAcceptOther.Checked ? folderAction.Notification.OtherTemplate.Name : "";
                // The other row also restores its address list as text, and ValidateData rebuilds
                // a RecipientList from this string.
                this.txtAcceptOtherAddress.Text = this.chkAcceptOther.Checked ? folderAction.Notification.OtherEmail.ToString() : "";
                // A stored notification whose recipient flags are all false shows the section as
                // off, and saving without a change then replaces it with null. For example, a
                // Notification with only ToAdministrator true turns the section on.
                if (chkAcceptSender.Checked || chkAcceptSenderManager.Checked || chkAcceptRecipient.Checked || chkAcceptRecipientManager.Checked || chkAcceptAdministrator.Checked || chkAcceptOther.Checked)
                    this.chkFolderNotifications.Checked = true;
                else
                    this.chkFolderNotifications.Checked = false;
                #endregion
            }
            catch (Exception exception)
            {
                // Load errors are shown and swallowed, so any controls not yet filled keep their
                // previous values.
                frmException exceptionForm = new frmException(exception);
                exceptionForm.ShowDialog();
            }
		}

		
		/// <summary>
		/// Copies the controls into the folder action and the notification, then runs the checks in
		/// order and returns false at the first one that fails. Because the copy happens first, the
		/// object already holds the edited values even when false is returned. ShowMessages only
		/// decides whether message boxes appear; the result is the same either way, except for the
		/// '@' check, which cannot fail when ShowMessages is false.
		/// </summary>
		public override bool ValidateData(bool ShowMessages)
		{
            try
            {
                IMonitoringFolder folderAction = (IMonitoringFolder) base.ItemDataList.Object;
                folderAction.FolderAction.Enable = chkEnable.Checked;
                // Index -1 (nothing selected) is cast as well; the check below rejects it only
                // while monitoring is enabled.
                folderAction.FolderAction.Type = (FolderActionTypeEnum) comboAction.SelectedIndex;
                // For example, the third interval entry (index 2) with delay 7 gives operator
                // value 3 and value 7. If Convert.ToInt32 cannot convert the Value, the exception
                // lands in the catch and the method returns false.
                folderAction.FolderAction.Interval = new TimeSpanEx((TimeSpanExOperatorEnum) (comboInterval.SelectedIndex + 1), Convert.ToInt32(txtDelay.Value));
                // A null Tag clears FolderId. Otherwise the Id of the IMonitoringFolder stored by
                // Init or btnFolder_Click is saved, even when the chosen action is not the one
                // that uses a folder.
                folderAction.FolderAction.FolderId = this.txtFolder.Tag == null ? (int?)null : (this.txtFolder.Tag as IMonitoringFolder).Id;
                // Turning notifications off drops the whole Notification object rather than
                // clearing single flags.
                if (!chkFolderNotifications.Checked)
                    folderAction.Notification = null;
                else if (chkFolderNotifications.Checked)
                {
                    // Builds a new Notification from the form. txtFrom supplies both of the first
                    // two EmailAddress arguments, and each template is passed only when its
                    // checkbox is checked, otherwise null. The other row's address text becomes a
                    // RecipientList only when that row is checked.
                    folderAction.Notification = new Notification(new EmailAddress(this.txtFrom.Text), new EmailAddress(this.txtFrom.Text),
                         chkAcceptSender.Checked, chkAcceptSender.Checked ? this.txtAcceptSender.Tag as ITemplate : null,
                         chkAcceptSenderManager.Checked, chkAcceptSenderManager.Checked ? this.txtAcceptSenderManager.Tag as ITemplate : null,
                         chkAcceptRecipient.Checked, chkAcceptRecipient.Checked ? this.txtAcceptRecipient.Tag as ITemplate : null,
                         chkAcceptRecipientManager.Checked, chkAcceptRecipientManager.Checked ? this.txtAcceptRecipientManager.Tag as ITemplate : null,
                         chkAcceptAdministrator.Checked, chkAcceptAdministrator.Checked ? this.txtAcceptAdministrator.Tag as ITemplate : null,
                         chkAcceptOther.Checked, chkAcceptOther.Checked ? this.txtAcceptOther.Tag as ITemplate : null,
                         chkAcceptOther.Checked ? new RecipientList(this.txtAcceptOtherAddress.Text) : null
                                                             );
                }

                // The remaining checks apply only while monitoring is enabled; with chkEnable off,
                // any combination of values is accepted.
                if (chkEnable.Checked && comboAction.SelectedIndex == -1)
                {
                    if (ShowMessages)
                        MessageBox.Show(this.FindForm(), ResourceUtils.GetString("PP4_FOLDERS_WIZARD_STEP2_VALIDATION_NOACTIONSPECIFIED"), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }

                // The first action (index 0) needs a destination folder, and the other actions
                // pass without one.
                if (chkEnable.Checked && comboAction.SelectedIndex == 0 && txtFolder.Tag == null)
                {
                    if (ShowMessages)
                        MessageBox.Show(this.FindForm(), ResourceUtils.GetString("PP4_FOLDERS_WIZARD_STEP2_VALIDATION_NOFOLDERSPECIFIED"), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }

                #region Folder Notifications

                // An empty sender is rejected before the '@' test, so that test only ever sees
                // non-empty text.
                if (chkEnable.Checked && chkFolderNotifications.Checked && txtFrom.Text.Length == 0)
                {
                    if (ShowMessages)
                        MessageBox.Show(this.FindForm(), ResourceUtils.GetString("PP4_FOLDERS_WIZARD_STEP2_VALIDATION_NOSENDERSELECTED"), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }

                // A sender without '@' is a warning rather than an error. Answering Yes moves on
                // to the next check, while any other answer focuses txtFrom and fails. With
                // ShowMessages false no question is asked, and the check passes.
                if (chkEnable.Checked && chkFolderNotifications.Checked && !txtFrom.Text.Contains("@"))
                {
                    if (ShowMessages)
                    {
                        if (MessageBox.Show(this, ResourceUtils.GetString("PP4_FOLDERS_WIZARD_STEP2_VALIDATION_INVALIDFROM", txtFrom.Text), ResourceUtils.GetString("MSGBOX_EXCLAMATION_CAPTION"), MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes)
                        {
                            txtFrom.Focus();
                            return false;
                        }
                    }
                }

                // With notifications on, at least one of the six recipient kinds must be checked.
                if (chkEnable.Checked && chkFolderNotifications.Checked && !chkAcceptSender.Checked && !chkAcceptSenderManager.Checked &&
                    !chkAcceptRecipient.Checked && !chkAcceptRecipientManager.Checked && !chkAcceptAdministrator.Checked && !chkAcceptOther.Checked)
                {
                    if (ShowMessages)
                        MessageBox.Show(this.FindForm(), ResourceUtils.GetString("PP4_FOLDERS_WIZARD_STEP2_VALIDATION_NORECIPIENTSELECTED"), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }

                // Each of the following checks requires a template for a checked row and tests it
                // through the Tag. The other row also needs a non-empty address list.
                if (chkEnable.Checked && chkFolderNotifications.Checked && chkAcceptSender.Checked && txtAcceptSender.Tag == null)
                {
                    if (ShowMessages)
                        MessageBox.Show(this.FindForm(), ResourceUtils.GetString("PP4_FOLDERS_WIZARD_STEP2_VALIDATION_NOSENDERTEMPLATESPECIFIED"), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }

                if (chkEnable.Checked && chkFolderNotifications.Checked && chkAcceptSenderManager.Checked && txtAcceptSenderManager.Tag == null)
                {
                    if (ShowMessages)
                        MessageBox.Show(this.FindForm(), ResourceUtils.GetString("PP4_FOLDERS_WIZARD_STEP2_VALIDATION_NOSENDERMANAGERTEMPLATESPECIFIED"), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }

                if (chkEnable.Checked && chkFolderNotifications.Checked && chkAcceptAdministrator.Checked && txtAcceptAdministrator.Tag == null)
                {
                    if (ShowMessages)
                        MessageBox.Show(this.FindForm(), ResourceUtils.GetString("PP4_FOLDERS_WIZARD_STEP2_VALIDATION_NOADMINTEMPLATESPECIFIED"), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }

                if (chkEnable.Checked && chkFolderNotifications.Checked && chkAcceptOther.Checked && txtAcceptOther.Tag == null)
                {
                    if (ShowMessages)
                        MessageBox.Show(this.FindForm(), ResourceUtils.GetString("PP4_FOLDERS_WIZARD_STEP2_VALIDATION_NOOTHERTEMPLATESPECIFIED"), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }

                // The address text is only checked for emptiness here; its content goes unchanged
                // to the RecipientList constructor above.
                if (chkEnable.Checked && chkFolderNotifications.Checked && chkAcceptOther.Checked && string.IsNullOrEmpty(txtAcceptOtherAddress.Text))
                {
                    if (ShowMessages)
                        MessageBox.Show(this.FindForm(), ResourceUtils.GetString("PP4_FOLDERS_WIZARD_STEP2_VALIDATION_NOOTHEREMAILSPECIFIED"), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }

                if (chkEnable.Checked && chkFolderNotifications.Checked && chkAcceptRecipient.Checked && txtAcceptRecipient.Tag == null)
                {
                    if (ShowMessages)
                        MessageBox.Show(this.FindForm(), ResourceUtils.GetString("PP4_FOLDERS_WIZARD_STEP2_VALIDATION_NORECIPIENTTEMPLATESPECIFIED"), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }

                if (chkEnable.Checked && chkFolderNotifications.Checked && chkAcceptRecipientManager.Checked && txtAcceptRecipientManager.Tag == null)
                {
                    if (ShowMessages)
                        MessageBox.Show(this.FindForm(), ResourceUtils.GetString("PP4_FOLDERS_WIZARD_STEP2_VALIDATION_NORECIPIENTMANAGERTEMPLATESPECIFIED"), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }

                #endregion


            }
            catch (Exception exception)
            {
                // Any exception while copying or checking shows the error, and the page counts as
                // invalid.
                frmException exceptionForm = new frmException(exception);
                exceptionForm.ShowDialog();
                return false;
            }

			return true;
		}

		/// <summary>
		/// Returns a new instance of the first page on every call; null is returned only after a
		/// construction error has been shown.
		/// </summary>
		public override ucBaseWizard GetPrevStep()
		{
            try
            {
                return new ucStep1();
            }
            catch (Exception exception)
            {
                frmException exceptionForm = new frmException(exception);
                exceptionForm.ShowDialog();
            }
			return null;
		}
		
		/// <summary>
		/// Creates the third page as a new instance on every call, and returns null after showing
		/// any construction error.
		/// </summary>
		public override ucBaseWizard GetNextStep()
		{
            try
            {
                return new ucStep3();
            }
            catch (Exception exception)
            {
                frmException exceptionForm = new frmException(exception);
                exceptionForm.ShowDialog();
            }
			return null;
        }

        #endregion

        #region Disposing

        /// <summary>
        /// Saves the control size before the designer components and the base control are released.
        /// Errors during disposal are shown rather than thrown.
        /// </summary>
        protected override void Dispose(bool disposing)
		{
            try
            {
                if (disposing)
                {
                    LayoutUtils.SaveControlSize(Assembly.GetExecutingAssembly(), this);

                    if (components != null)
                    {
                        components.Dispose();
                    }
                }
                base.Dispose(disposing);
            }
            catch (Exception exception)
            {
                frmException exceptionForm = new frmException(exception);
                exceptionForm.ShowDialog();
            }
		}

        #endregion

        #region	Event handlers

        /// <summary>
        /// The designer creates panelOptions disabled, so this handler is what enables the action
        /// and notification controls. It also runs when Init changes chkEnable.Checked.
        /// </summary>
        private void chkEnable_CheckedChanged(object sender, System.EventArgs e)
        {
            this.panelOptions.Enabled = this.chkEnable.Checked;
        }
        
        /// <summary>
        /// Only the first action shows the destination folder box, its browse button and the 'to'
        /// label. BringToFront moves txtFolder to the top of the z-order, which for a Fill-docked
        /// control makes it take the space its Left-docked siblings leave.
        /// </summary>
        private void comboAction_SelectedIndexChanged(object sender, System.EventArgs e)
		{
            this.txtFolder.Visible = comboAction.SelectedIndex == 0;
            this.btnFolder.Visible = comboAction.SelectedIndex == 0;
            this.lblTo.Visible = comboAction.SelectedIndex == 0;

            this.txtFolder.BringToFront();
        }
        /// <summary>
        /// Splits each recipient row into two columns by giving the left panel half the row width
        /// minus 2. With the designer width of 564, each left panel becomes 564 / 2 - 2 = 280
        /// pixels.
        /// </summary>
        private void panelNotifications_SizeChanged(object sender, EventArgs e)
        {
            this.panelAccept_Left_1.Width = panelAccept_1Ex.Width / 2 - 2;
            this.panelAccept_Left_2.Width = panelAccept_2Ex.Width / 2 - 2;
            this.panelAccept_Left_3.Width = panelAccept_3Ex.Width / 2 - 2;
        }
        /// <summary>
        /// The combo's text area is read-only with a hidden caret, so a click on it toggles the
        /// drop-down list instead of placing a cursor.
        /// </summary>
        private void comboAction_TextBoxArea_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            this.comboAction.DroppedDown = !this.comboAction.DroppedDown;
        }

        private void comboInterval_TextBoxArea_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            this.comboInterval.DroppedDown = !this.comboInterval.DroppedDown;
        }
        /// <summary>
        /// Each recipient checkbox enables only the template panel of its own row, and those panels
        /// start disabled in the designer.
        /// </summary>
        private void chkSender_CheckedChanged(object sender, System.EventArgs e)
        {
            this.panelAcceptSender.Enabled = this.chkAcceptSender.Checked;
        }
        private void chkSenderManager_CheckedChanged(object sender, System.EventArgs e)
        {
            this.panelAcceptSenderManager.Enabled = this.chkAcceptSenderManager.Checked;
        }
        private void chkAdmin_CheckedChanged(object sender, System.EventArgs e)
        {
            this.panelAcceptAdministrator.Enabled = this.chkAcceptAdministrator.Checked;
        }
        /// <summary>
        /// The other row has two parts, the template panel and the separate address box, so both
        /// follow the checkbox.
        /// </summary>
        private void chkOther_CheckedChanged(object sender, System.EventArgs e)
        {
            this.panelAcceptOther.Enabled = this.chkAcceptOther.Checked;
            this.txtAcceptOtherAddress.Enabled = this.chkAcceptOther.Checked;
        }
        private void chkRecipient_CheckedChanged(object sender, System.EventArgs e)
        {
            this.panelAcceptRecipient.Enabled = this.chkAcceptRecipient.Checked;
        }
        private void chkRecipientManager_CheckedChanged(object sender, System.EventArgs e)
        {
            this.panelAcceptRecipientManager.Enabled = this.chkAcceptRecipientManager.Checked;
        }
        /// <summary>
        /// Opens the notification template picker with the current selection passed in. Tag and
        /// Text are updated together only when the dialog returns OK, so Cancel leaves the previous
        /// template in place.
        /// </summary>
        private void btnSender_Click(object sender, System.EventArgs e)
        {
            using (frmSelectTemplate select = new frmSelectTemplate(this.Installation, TemplateTypeEnum.Notification))
            {
                select.FillList(null, this.txtAcceptSender.Tag as ITemplate);

                if (select.ShowDialog(this) == DialogResult.OK)
                {
                    this.txtAcceptSender.Text = select.SelectedTemplate.Name;
                    this.txtAcceptSender.Tag = select.SelectedTemplate;
                }
            }
        }
        private void btnSenderManager_Click(object sender, System.EventArgs e)
        {
            using (frmSelectTemplate select = new frmSelectTemplate(this.Installation, TemplateTypeEnum.Notification))
            {
                select.FillList(null, this.txtAcceptSenderManager.Tag as ITemplate);

                if (select.ShowDialog(this) == DialogResult.OK)
                {
                    this.txtAcceptSenderManager.Text = select.SelectedTemplate.Name;
                    this.txtAcceptSenderManager.Tag = select.SelectedTemplate;
                }
            }
        }
        private void btnAdmin_Click(object sender, System.EventArgs e)
        {
            using (frmSelectTemplate select = new frmSelectTemplate(this.Installation, TemplateTypeEnum.Notification))
            {
                select.FillList(null, this.txtAcceptAdministrator.Tag as ITemplate);

                if (select.ShowDialog(this) == DialogResult.OK)
                {
                    this.txtAcceptAdministrator.Text = select.SelectedTemplate.Name;
                    this.txtAcceptAdministrator.Tag = select.SelectedTemplate;
                }
            }
        }
        /// <summary>
        /// Fills the other row's address box from the user picker of the Users component; a missing
        /// component raises an exception instead of opening the dialog. The selected addresses
        /// replace the box's whole Text.
        /// </summary>
        private void btnOtherEmail_Click(object sender, System.EventArgs e)
        {
            IAlbeNixEmailComponent component = this.Installation.GetComponent("AlbeNix.Email.Admin.Component.Users.dll");
            if (component == null)
                throw new Exception("Users component not found");
            using (frmSelectUser select = new frmSelectUser(component, true))
            {
                select.FillList(true);

                if (select.ShowDialog(this) == DialogResult.OK)
                {
                    this.txtAcceptOtherAddress.Text = select.SelectedAddresses;
                }
            }
        }
        private void btnOther_Click(object sender, System.EventArgs e)
        {
            using (frmSelectTemplate select = new frmSelectTemplate(this.Installation, TemplateTypeEnum.Notification))
            {
                select.FillList(null, this.txtAcceptOther.Tag as ITemplate);

                if (select.ShowDialog(this) == DialogResult.OK)
                {
                    this.txtAcceptOther.Text = select.SelectedTemplate.Name;
                    this.txtAcceptOther.Tag = select.SelectedTemplate;
                }
            }
        }
        private void btnRecipient_Click(object sender, System.EventArgs e)
        {
            using (frmSelectTemplate select = new frmSelectTemplate(this.Installation, TemplateTypeEnum.Notification))
            {
                select.FillList(null, this.txtAcceptRecipient.Tag as ITemplate);

                if (select.ShowDialog(this) == DialogResult.OK)
                {
                    this.txtAcceptRecipient.Text = select.SelectedTemplate.Name;
                    this.txtAcceptRecipient.Tag = select.SelectedTemplate;
                }
            }
        }
        private void btnRecipientManager_Click(object sender, System.EventArgs e)
        {
            using (frmSelectTemplate select = new frmSelectTemplate(this.Installation, TemplateTypeEnum.Notification))
            {
                select.FillList(null, this.txtAcceptRecipientManager.Tag as ITemplate);

                if (select.ShowDialog(this) == DialogResult.OK)
                {
                    this.txtAcceptRecipientManager.Text = select.SelectedTemplate.Name;
                    this.txtAcceptRecipientManager.Tag = select.SelectedTemplate;
                }
            }
        }
        /// <summary>
        /// Opens the destination picker for the current Folder. On OK the box shows the folder's
        /// FolderTree, and the Tag keeps the folder object whose Id ValidateData saves.
        /// </summary>
        private void btnFolder_Click(object sender, System.EventArgs e)
        {
            using (frmMoveToMonitoringFolder frmFolder = new frmMoveToMonitoringFolder(this.Installation, this.Folder, false))
            {
                if (frmFolder.ShowDialog(this) == DialogResult.OK)
                {
                    txtFolder.Text = frmFolder.DestinationFolder.FolderTree;
                    txtFolder.Tag = frmFolder.DestinationFolder;
                }
            }
        }

        /// <summary>
        /// The designer creates panelNotifications disabled, so this handler unlocks the From box
        /// and every recipient row.
        /// </summary>
        private void chkFolderNotifications_CheckedChanged(object sender, EventArgs e)
        {
            this.panelNotifications.Enabled = this.chkFolderNotifications.Checked;
        }

        /// <summary>
        /// Does the same component lookup as btnOtherEmail_Click, but passes false as the picker's
        /// second argument and writes SelectedNameAndAddresses into txtFrom.
        /// </summary>
        private void btnFrom_Click(object sender, EventArgs e)
        {
            IAlbeNixEmailComponent component = this.Installation.GetComponent("AlbeNix.Email.Admin.Component.Users.dll");
            if (component == null)
                throw new Exception("Users component not found");
            using (frmSelectUser select = new frmSelectUser(component, false))
            {
                select.FillList(true);

                if (select.ShowDialog(this) == DialogResult.OK)
                {
                    this.txtFrom.Text = select.SelectedNameAndAddresses;
                }
            }
        }

        /// <summary>
        /// Swallowing the comma, period and minus keys stops the delay from being typed as a
        /// fraction or a negative number.
        /// </summary>
        private void txtDelay_TextBoxArea_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == ',' || e.KeyChar == '.' || e.KeyChar == '-')
                e.Handled = true;
        }

        /// <summary>
        /// Rejects delays outside 1..9999 by cancelling validation, which keeps focus on the box.
        /// For example, 0 or 10000 cancels, while 1 and 9999 pass. The error message appears only
        /// while the box is enabled, but the value is rejected either way.
        /// </summary>
        private void txtDelay_Validating(object sender, CancelEventArgs e)
        {
            try
            {
                int minimumValue = 1;
                int maximumValue = 9999;
                // If Value cannot be cast to int, the catch below cancels the validation, so the
                // value is not accepted.
                if ((int)(sender as WinNumericTextBox).Value < minimumValue || (int)(sender as WinNumericTextBox).Value > maximumValue)
                {
                    if ((sender as WinNumericTextBox).Enabled)
                        MessageBox.Show(this.FindForm(), ResourceUtils.GetString("ALLFORMS_NUMERICVALUEINVALID", minimumValue.ToString(), maximumValue.ToString()), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    e.Cancel = true;
                }
            }
            catch
            {
                e.Cancel = true;
            }
        }
        #endregion	// Event handlers

        #region Designer

        /// <summary>
        /// Builds the layout from nested panels docked Top, Left and Fill: the action row, the
        /// notification From box and three two-column recipient rows. Every panel that a checkbox
        /// handler controls is created with Enabled false, and each browse button, checkbox and
        /// combo is wired to its handler here.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucStep2));
            this.panelOptions = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.picCaption = new System.Windows.Forms.PictureBox();
            this.panelNotifications = new System.Windows.Forms.Panel();
            this.panelAccept_3Ex = new System.Windows.Forms.Panel();
            this.panelAcceptOther = new System.Windows.Forms.Panel();
            this.txtAcceptOther = new Xceed.Editors.WinTextBox();
            this.btnAcceptOther = new Xceed.Editors.WinButton();
            this.panelAcceptOtherRight2 = new System.Windows.Forms.Panel();
            this.panelAcceptOther_Sep1 = new System.Windows.Forms.Panel();
            this.panelAcceptOtherAddressEx = new System.Windows.Forms.Panel();
            this.txtAcceptOtherAddress = new Xceed.Editors.WinTextBox();
            this.btnAcceptOtherAddress = new Xceed.Editors.WinButton();
            this.chkAcceptOther = new Xceed.Editors.WinCheckBox();
            this.panelAccept_Left_3 = new System.Windows.Forms.Panel();
            this.panelAcceptAdministrator = new System.Windows.Forms.Panel();
            this.txtAcceptAdministrator = new Xceed.Editors.WinTextBox();
            this.btnAcceptAdministrator = new Xceed.Editors.WinButton();
            this.panelAcceptAdministratorRight = new System.Windows.Forms.Panel();
            this.chkAcceptAdministrator = new Xceed.Editors.WinCheckBox();
            this.panelAccept_Left3_Sep1 = new System.Windows.Forms.Panel();
            this.panelAcceptSep1 = new System.Windows.Forms.Panel();
            this.panelAccept_2Ex = new System.Windows.Forms.Panel();
            this.panelAcceptRecipientManager = new System.Windows.Forms.Panel();
            this.txtAcceptRecipientManager = new Xceed.Editors.WinTextBox();
            this.btnAcceptRecipientManager = new Xceed.Editors.WinButton();
            this.panelAcceptRecipientManagerRight = new System.Windows.Forms.Panel();
            this.chkAcceptRecipientManager = new Xceed.Editors.WinCheckBox();
            this.panelAccept_Left_2 = new System.Windows.Forms.Panel();
            this.panelAcceptSenderManager = new System.Windows.Forms.Panel();
            this.txtAcceptSenderManager = new Xceed.Editors.WinTextBox();
            this.btnAcceptSenderManager = new Xceed.Editors.WinButton();
            this.panelAcceptSenderManagerRight = new System.Windows.Forms.Panel();
            this.chkAcceptSenderManager = new Xceed.Editors.WinCheckBox();
            this.panelAccept_Left2_Sep1 = new System.Windows.Forms.Panel();
            this.panelAcceptSep2 = new System.Windows.Forms.Panel();
            this.panelAccept_1Ex = new System.Windows.Forms.Panel();
            this.panelAcceptRecipient = new System.Windows.Forms.Panel();
            this.txtAcceptRecipient = new Xceed.Editors.WinTextBox();
            this.btnAcceptRecipient = new Xceed.Editors.WinButton();
            this.panelAcceptRecipientRight = new System.Windows.Forms.Panel();
            this.chkAcceptRecipient = new Xceed.Editors.WinCheckBox();
            this.panelAccept_Left_1 = new System.Windows.Forms.Panel();
            this.panelAcceptSender = new System.Windows.Forms.Panel();
            this.txtAcceptSender = new Xceed.Editors.WinTextBox();
            this.btnAcceptSender = new Xceed.Editors.WinButton();
            this.panelAcceptSenderRight = new System.Windows.Forms.Panel();
            this.chkAcceptSender = new Xceed.Editors.WinCheckBox();
            this.panelAccept_Left1_Sep1 = new System.Windows.Forms.Panel();
            this.lblNotificationTo = new System.Windows.Forms.Label();
            this.panel6 = new System.Windows.Forms.Panel();
            this.txtFrom = new Xceed.Editors.WinTextBox();
            this.btnFrom = new Xceed.Editors.WinButton();
            this.lblFrom = new System.Windows.Forms.Label();
            this.panel11 = new System.Windows.Forms.Panel();
            this.chkFolderNotifications = new Xceed.Editors.WinCheckBox();
            this.panel3 = new System.Windows.Forms.Panel();
            this.winPanel1 = new Xceed.Editors.WinPanel();
            this.txtFolder = new Xceed.Editors.WinTextBox();
            this.btnFolder = new Xceed.Editors.WinButton();
            this.lblTo = new System.Windows.Forms.Label();
            this.panel5 = new System.Windows.Forms.Panel();
            this.comboInterval = new Xceed.Editors.WinComboBox();
            this.btnInterval = new Xceed.Editors.WinButton();
            this.txtDelay = new Xceed.Editors.WinNumericTextBox();
            this.lblOlderThans = new System.Windows.Forms.Label();
            this.comboAction = new Xceed.Editors.WinComboBox();
            this.btnComboAction = new Xceed.Editors.WinButton();
            this.panel2 = new System.Windows.Forms.Panel();
            this.chkEnable = new Xceed.Editors.WinCheckBox();
            this.panelOptions.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picCaption)).BeginInit();
            this.panelNotifications.SuspendLayout();
            this.panelAccept_3Ex.SuspendLayout();
            this.panelAcceptOther.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtAcceptOther)).BeginInit();
            ((System.Windows.Forms.Control)this.txtAcceptOther).SuspendLayout();
            this.panelAcceptOtherAddressEx.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtAcceptOtherAddress)).BeginInit();
            ((System.Windows.Forms.Control)this.txtAcceptOtherAddress).SuspendLayout();
            this.panelAccept_Left_3.SuspendLayout();
            this.panelAcceptAdministrator.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtAcceptAdministrator)).BeginInit();
            ((System.Windows.Forms.Control)this.txtAcceptAdministrator).SuspendLayout();
            this.panelAccept_2Ex.SuspendLayout();
            this.panelAcceptRecipientManager.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtAcceptRecipientManager)).BeginInit();
            ((System.Windows.Forms.Control)this.txtAcceptRecipientManager).SuspendLayout();
            this.panelAccept_Left_2.SuspendLayout();
            this.panelAcceptSenderManager.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtAcceptSenderManager)).BeginInit();
            ((System.Windows.Forms.Control)this.txtAcceptSenderManager).SuspendLayout();
            this.panelAccept_1Ex.SuspendLayout();
            this.panelAcceptRecipient.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtAcceptRecipient)).BeginInit();
            ((System.Windows.Forms.Control)this.txtAcceptRecipient).SuspendLayout();
            this.panelAccept_Left_1.SuspendLayout();
            this.panelAcceptSender.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtAcceptSender)).BeginInit();
            ((System.Windows.Forms.Control)this.txtAcceptSender).SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtFrom)).BeginInit();
            ((System.Windows.Forms.Control)this.txtFrom).SuspendLayout();
            ((System.Windows.Forms.Control)this.winPanel1).SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtFolder)).BeginInit();
            ((System.Windows.Forms.Control)this.txtFolder).SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comboInterval)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboInterval.DropDownControl)).BeginInit();
            ((System.Windows.Forms.Control)this.comboInterval).SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtDelay)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboAction)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboAction.DropDownControl)).BeginInit();
            ((System.Windows.Forms.Control)this.comboAction).SuspendLayout();
            this.SuspendLayout();
            // 
            // panelOptions
            // 
            this.panelOptions.Controls.Add(this.panel1);
            this.panelOptions.Controls.Add(this.winPanel1);
            this.panelOptions.Controls.Add(this.panel2);
            this.panelOptions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelOptions.Enabled = false;
            this.panelOptions.Location = new System.Drawing.Point(0, 20);
            this.panelOptions.Name = "panelOptions";
            this.panelOptions.Size = new System.Drawing.Size(588, 308);
            this.panelOptions.TabIndex = 10;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.picCaption);
            this.panel1.Controls.Add(this.panelNotifications);
            this.panel1.Controls.Add(this.panel11);
            this.panel1.Controls.Add(this.chkFolderNotifications);
            this.panel1.Controls.Add(this.panel3);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(12, 20);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(576, 288);
            this.panel1.TabIndex = 2;
            // 
            // picCaption
            // 
            this.picCaption.Image = ((System.Drawing.Image)(resources.GetObject("picCaption.Image")));
            this.picCaption.Location = new System.Drawing.Point(20, 248);
            this.picCaption.Name = "picCaption";
            this.picCaption.Size = new System.Drawing.Size(28, 32);
            this.picCaption.TabIndex = 63;
            this.picCaption.TabStop = false;
            this.picCaption.Visible = false;
            // 
            // panelNotifications
            // 
            this.panelNotifications.Controls.Add(this.panelAccept_3Ex);
            this.panelNotifications.Controls.Add(this.panelAcceptSep1);
            this.panelNotifications.Controls.Add(this.panelAccept_2Ex);
            this.panelNotifications.Controls.Add(this.panelAcceptSep2);
            this.panelNotifications.Controls.Add(this.panelAccept_1Ex);
            this.panelNotifications.Controls.Add(this.lblNotificationTo);
            this.panelNotifications.Controls.Add(this.panel6);
            this.panelNotifications.Controls.Add(this.txtFrom);
            this.panelNotifications.Controls.Add(this.lblFrom);
            this.panelNotifications.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelNotifications.Enabled = false;
            this.panelNotifications.Location = new System.Drawing.Point(12, 24);
            this.panelNotifications.Name = "panelNotifications";
            this.panelNotifications.Size = new System.Drawing.Size(564, 208);
            this.panelNotifications.TabIndex = 62;
            this.panelNotifications.SizeChanged += new System.EventHandler(this.panelNotifications_SizeChanged);
            // 
            // panelAccept_3Ex
            // 
            this.panelAccept_3Ex.Controls.Add(this.panelAcceptOther);
            this.panelAccept_3Ex.Controls.Add(this.panelAcceptOther_Sep1);
            this.panelAccept_3Ex.Controls.Add(this.panelAcceptOtherAddressEx);
            this.panelAccept_3Ex.Controls.Add(this.panelAccept_Left_3);
            this.panelAccept_3Ex.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelAccept_3Ex.Location = new System.Drawing.Point(0, 148);
            this.panelAccept_3Ex.Name = "panelAccept_3Ex";
            this.panelAccept_3Ex.Size = new System.Drawing.Size(564, 52);
            this.panelAccept_3Ex.TabIndex = 62;
            // 
            // panelAcceptOther
            // 
            this.panelAcceptOther.Controls.Add(this.txtAcceptOther);
            this.panelAcceptOther.Controls.Add(this.panelAcceptOtherRight2);
            this.panelAcceptOther.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelAcceptOther.Enabled = false;
            this.panelAcceptOther.Location = new System.Drawing.Point(300, 22);
            this.panelAcceptOther.Name = "panelAcceptOther";
            this.panelAcceptOther.Size = new System.Drawing.Size(264, 20);
            this.panelAcceptOther.TabIndex = 45;
            // 
            // txtAcceptOther
            // 
            this.txtAcceptOther.Controls.Add(this.btnAcceptOther);
            this.txtAcceptOther.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtAcceptOther.DropDownButton = null;
            this.txtAcceptOther.Location = new System.Drawing.Point(16, 0);
            this.txtAcceptOther.Name = "txtAcceptOther";
            this.txtAcceptOther.Size = new System.Drawing.Size(248, 20);
            this.txtAcceptOther.TabIndex = 67;
            this.txtAcceptOther.TextBoxArea.Name = "";
            this.txtAcceptOther.TextBoxArea.ReadOnly = true;
            this.txtAcceptOther.TextBoxArea.TabIndex = 0;
            this.txtAcceptOther.TextBoxArea.TabStop = false;
            this.txtAcceptOther.UIStyle = Xceed.UI.UIStyle.AurysOrange;
            // 
            // btnAcceptOther
            // 
            this.btnAcceptOther.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnAcceptOther.Location = new System.Drawing.Point(222, 0);
            this.btnAcceptOther.Name = "btnAcceptOther";
            this.btnAcceptOther.Size = new System.Drawing.Size(24, 18);
            this.btnAcceptOther.TabIndex = 1;
            this.btnAcceptOther.Text = "...";
            this.btnAcceptOther.Click += new System.EventHandler(this.btnOther_Click);
            // 
            // panelAcceptOtherRight2
            // 
            this.panelAcceptOtherRight2.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelAcceptOtherRight2.Location = new System.Drawing.Point(0, 0);
            this.panelAcceptOtherRight2.Name = "panelAcceptOtherRight2";
            this.panelAcceptOtherRight2.Size = new System.Drawing.Size(16, 20);
            this.panelAcceptOtherRight2.TabIndex = 9;
            // 
            // panelAcceptOther_Sep1
            // 
            this.panelAcceptOther_Sep1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelAcceptOther_Sep1.Location = new System.Drawing.Point(300, 20);
            this.panelAcceptOther_Sep1.Name = "panelAcceptOther_Sep1";
            this.panelAcceptOther_Sep1.Size = new System.Drawing.Size(264, 2);
            this.panelAcceptOther_Sep1.TabIndex = 46;
            // 
            // panelAcceptOtherAddressEx
            // 
            this.panelAcceptOtherAddressEx.Controls.Add(this.txtAcceptOtherAddress);
            this.panelAcceptOtherAddressEx.Controls.Add(this.chkAcceptOther);
            this.panelAcceptOtherAddressEx.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelAcceptOtherAddressEx.Location = new System.Drawing.Point(300, 0);
            this.panelAcceptOtherAddressEx.Name = "panelAcceptOtherAddressEx";
            this.panelAcceptOtherAddressEx.Size = new System.Drawing.Size(264, 20);
            this.panelAcceptOtherAddressEx.TabIndex = 44;
            // 
            // txtAcceptOtherAddress
            // 
            this.txtAcceptOtherAddress.Controls.Add(this.btnAcceptOtherAddress);
            this.txtAcceptOtherAddress.Dock = System.Windows.Forms.DockStyle.Top;
            this.txtAcceptOtherAddress.DropDownButton = null;
            this.txtAcceptOtherAddress.Enabled = false;
            this.txtAcceptOtherAddress.Location = new System.Drawing.Point(80, 0);
            this.txtAcceptOtherAddress.Name = "txtAcceptOtherAddress";
            this.txtAcceptOtherAddress.Size = new System.Drawing.Size(184, 20);
            this.txtAcceptOtherAddress.TabIndex = 61;
            this.txtAcceptOtherAddress.TextBoxArea.Name = "";
            this.txtAcceptOtherAddress.TextBoxArea.SelectOnFocus = true;
            this.txtAcceptOtherAddress.TextBoxArea.TabIndex = 0;
            this.txtAcceptOtherAddress.UIStyle = Xceed.UI.UIStyle.AurysOrange;
            // 
            // btnAcceptOtherAddress
            // 
            this.btnAcceptOtherAddress.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnAcceptOtherAddress.Location = new System.Drawing.Point(158, 0);
            this.btnAcceptOtherAddress.Name = "btnAcceptOtherAddress";
            this.btnAcceptOtherAddress.Size = new System.Drawing.Size(24, 18);
            this.btnAcceptOtherAddress.TabIndex = 1;
            this.btnAcceptOtherAddress.Text = "...";
            this.btnAcceptOtherAddress.Click += new System.EventHandler(this.btnOtherEmail_Click);
            // 
            // chkAcceptOther
            // 
            this.chkAcceptOther.Checked = false;
            this.chkAcceptOther.CheckState = System.Windows.Forms.CheckState.Unchecked;
            this.chkAcceptOther.Dock = System.Windows.Forms.DockStyle.Left;
            this.chkAcceptOther.Location = new System.Drawing.Point(0, 0);
            this.chkAcceptOther.Name = "chkAcceptOther";
            this.chkAcceptOther.Size = new System.Drawing.Size(80, 20);
            this.chkAcceptOther.TabIndex = 62;
            this.chkAcceptOther.Text = "other";
            this.chkAcceptOther.UIStyle = Xceed.UI.UIStyle.AurysOrange;
            this.chkAcceptOther.CheckedChanged += new System.EventHandler(this.chkOther_CheckedChanged);
            // 
            // panelAccept_Left_3
            // 
            this.panelAccept_Left_3.Controls.Add(this.panelAcceptAdministrator);
            this.panelAccept_Left_3.Controls.Add(this.chkAcceptAdministrator);
            this.panelAccept_Left_3.Controls.Add(this.panelAccept_Left3_Sep1);
            this.panelAccept_Left_3.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelAccept_Left_3.Location = new System.Drawing.Point(0, 0);
            this.panelAccept_Left_3.Name = "panelAccept_Left_3";
            this.panelAccept_Left_3.Size = new System.Drawing.Size(300, 52);
            this.panelAccept_Left_3.TabIndex = 0;
            // 
            // panelAcceptAdministrator
            // 
            this.panelAcceptAdministrator.Controls.Add(this.txtAcceptAdministrator);
            this.panelAcceptAdministrator.Controls.Add(this.panelAcceptAdministratorRight);
            this.panelAcceptAdministrator.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelAcceptAdministrator.Enabled = false;
            this.panelAcceptAdministrator.Location = new System.Drawing.Point(0, 22);
            this.panelAcceptAdministrator.Name = "panelAcceptAdministrator";
            this.panelAcceptAdministrator.Size = new System.Drawing.Size(292, 20);
            this.panelAcceptAdministrator.TabIndex = 43;
            // 
            // txtAcceptAdministrator
            // 
            this.txtAcceptAdministrator.Controls.Add(this.btnAcceptAdministrator);
            this.txtAcceptAdministrator.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtAcceptAdministrator.DropDownButton = null;
            this.txtAcceptAdministrator.Location = new System.Drawing.Point(16, 0);
            this.txtAcceptAdministrator.Name = "txtAcceptAdministrator";
            this.txtAcceptAdministrator.Size = new System.Drawing.Size(276, 20);
            this.txtAcceptAdministrator.TabIndex = 63;
            this.txtAcceptAdministrator.TextBoxArea.Name = "";
            this.txtAcceptAdministrator.TextBoxArea.ReadOnly = true;
            this.txtAcceptAdministrator.TextBoxArea.TabIndex = 0;
            this.txtAcceptAdministrator.TextBoxArea.TabStop = false;
            this.txtAcceptAdministrator.UIStyle = Xceed.UI.UIStyle.AurysOrange;
            // 
            // btnAcceptAdministrator
            // 
            this.btnAcceptAdministrator.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnAcceptAdministrator.Location = new System.Drawing.Point(250, 0);
            this.btnAcceptAdministrator.Name = "btnAcceptAdministrator";
            this.btnAcceptAdministrator.Size = new System.Drawing.Size(24, 18);
            this.btnAcceptAdministrator.TabIndex = 1;
            this.btnAcceptAdministrator.Text = "...";
            this.btnAcceptAdministrator.Click += new System.EventHandler(this.btnAdmin_Click);
            // 
            // panelAcceptAdministratorRight
            // 
            this.panelAcceptAdministratorRight.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelAcceptAdministratorRight.Location = new System.Drawing.Point(0, 0);
            this.panelAcceptAdministratorRight.Name = "panelAcceptAdministratorRight";
            this.panelAcceptAdministratorRight.Size = new System.Drawing.Size(16, 20);
            this.panelAcceptAdministratorRight.TabIndex = 9;
            // 
            // chkAcceptAdministrator
            // 
            this.chkAcceptAdministrator.Checked = false;
            this.chkAcceptAdministrator.CheckState = System.Windows.Forms.CheckState.Unchecked;
            this.chkAcceptAdministrator.Dock = System.Windows.Forms.DockStyle.Top;
            this.chkAcceptAdministrator.Location = new System.Drawing.Point(0, 0);
            this.chkAcceptAdministrator.Name = "chkAcceptAdministrator";
            this.chkAcceptAdministrator.Size = new System.Drawing.Size(292, 22);
            this.chkAcceptAdministrator.TabIndex = 42;
            this.chkAcceptAdministrator.Text = "administrators";
            this.chkAcceptAdministrator.UIStyle = Xceed.UI.UIStyle.AurysOrange;
            this.chkAcceptAdministrator.CheckedChanged += new System.EventHandler(this.chkAdmin_CheckedChanged);
            // 
            // panelAccept_Left3_Sep1
            // 
            this.panelAccept_Left3_Sep1.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelAccept_Left3_Sep1.Location = new System.Drawing.Point(292, 0);
            this.panelAccept_Left3_Sep1.Name = "panelAccept_Left3_Sep1";
            this.panelAccept_Left3_Sep1.Size = new System.Drawing.Size(8, 52);
            this.panelAccept_Left3_Sep1.TabIndex = 44;
            // 
            // panelAcceptSep1
            // 
            this.panelAcceptSep1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelAcceptSep1.Location = new System.Drawing.Point(0, 144);
            this.panelAcceptSep1.Name = "panelAcceptSep1";
            this.panelAcceptSep1.Size = new System.Drawing.Size(564, 4);
            this.panelAcceptSep1.TabIndex = 61;
            // 
            // panelAccept_2Ex
            // 
            this.panelAccept_2Ex.Controls.Add(this.panelAcceptRecipientManager);
            this.panelAccept_2Ex.Controls.Add(this.chkAcceptRecipientManager);
            this.panelAccept_2Ex.Controls.Add(this.panelAccept_Left_2);
            this.panelAccept_2Ex.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelAccept_2Ex.Location = new System.Drawing.Point(0, 102);
            this.panelAccept_2Ex.Name = "panelAccept_2Ex";
            this.panelAccept_2Ex.Size = new System.Drawing.Size(564, 42);
            this.panelAccept_2Ex.TabIndex = 60;
            // 
            // panelAcceptRecipientManager
            // 
            this.panelAcceptRecipientManager.Controls.Add(this.txtAcceptRecipientManager);
            this.panelAcceptRecipientManager.Controls.Add(this.panelAcceptRecipientManagerRight);
            this.panelAcceptRecipientManager.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelAcceptRecipientManager.Enabled = false;
            this.panelAcceptRecipientManager.Location = new System.Drawing.Point(300, 22);
            this.panelAcceptRecipientManager.Name = "panelAcceptRecipientManager";
            this.panelAcceptRecipientManager.Size = new System.Drawing.Size(264, 20);
            this.panelAcceptRecipientManager.TabIndex = 45;
            // 
            // txtAcceptRecipientManager
            // 
            this.txtAcceptRecipientManager.Controls.Add(this.btnAcceptRecipientManager);
            this.txtAcceptRecipientManager.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtAcceptRecipientManager.DropDownButton = null;
            this.txtAcceptRecipientManager.Location = new System.Drawing.Point(16, 0);
            this.txtAcceptRecipientManager.Name = "txtAcceptRecipientManager";
            this.txtAcceptRecipientManager.Size = new System.Drawing.Size(248, 20);
            this.txtAcceptRecipientManager.TabIndex = 66;
            this.txtAcceptRecipientManager.TextBoxArea.Name = "";
            this.txtAcceptRecipientManager.TextBoxArea.ReadOnly = true;
            this.txtAcceptRecipientManager.TextBoxArea.TabIndex = 0;
            this.txtAcceptRecipientManager.TextBoxArea.TabStop = false;
            this.txtAcceptRecipientManager.UIStyle = Xceed.UI.UIStyle.AurysOrange;
            // 
            // btnAcceptRecipientManager
            // 
            this.btnAcceptRecipientManager.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnAcceptRecipientManager.Location = new System.Drawing.Point(222, 0);
            this.btnAcceptRecipientManager.Name = "btnAcceptRecipientManager";
            this.btnAcceptRecipientManager.Size = new System.Drawing.Size(24, 18);
            this.btnAcceptRecipientManager.TabIndex = 1;
            this.btnAcceptRecipientManager.Text = "...";
            this.btnAcceptRecipientManager.Click += new System.EventHandler(this.btnRecipientManager_Click);
            // 
            // panelAcceptRecipientManagerRight
            // 
            this.panelAcceptRecipientManagerRight.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelAcceptRecipientManagerRight.Location = new System.Drawing.Point(0, 0);
            this.panelAcceptRecipientManagerRight.Name = "panelAcceptRecipientManagerRight";
            this.panelAcceptRecipientManagerRight.Size = new System.Drawing.Size(16, 20);
            this.panelAcceptRecipientManagerRight.TabIndex = 9;
            // 
            // chkAcceptRecipientManager
            // 
            this.chkAcceptRecipientManager.Checked = false;
            this.chkAcceptRecipientManager.CheckState = System.Windows.Forms.CheckState.Unchecked;
            this.chkAcceptRecipientManager.Dock = System.Windows.Forms.DockStyle.Top;
            this.chkAcceptRecipientManager.Location = new System.Drawing.Point(300, 0);
            this.chkAcceptRecipientManager.Name = "chkAcceptRecipientManager";
            this.chkAcceptRecipientManager.Size = new System.Drawing.Size(264, 22);
            this.chkAcceptRecipientManager.TabIndex = 44;
            this.chkAcceptRecipientManager.Text = "recipient manager";
            this.chkAcceptRecipientManager.UIStyle = Xceed.UI.UIStyle.AurysOrange;
            this.chkAcceptRecipientManager.CheckedChanged += new System.EventHandler(this.chkRecipientManager_CheckedChanged);
            // 
            // panelAccept_Left_2
            // 
            this.panelAccept_Left_2.Controls.Add(this.panelAcceptSenderManager);
            this.panelAccept_Left_2.Controls.Add(this.chkAcceptSenderManager);
            this.panelAccept_Left_2.Controls.Add(this.panelAccept_Left2_Sep1);
            this.panelAccept_Left_2.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelAccept_Left_2.Location = new System.Drawing.Point(0, 0);
            this.panelAccept_Left_2.Name = "panelAccept_Left_2";
            this.panelAccept_Left_2.Size = new System.Drawing.Size(300, 42);
            this.panelAccept_Left_2.TabIndex = 0;
            // 
            // panelAcceptSenderManager
            // 
            this.panelAcceptSenderManager.Controls.Add(this.txtAcceptSenderManager);
            this.panelAcceptSenderManager.Controls.Add(this.panelAcceptSenderManagerRight);
            this.panelAcceptSenderManager.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelAcceptSenderManager.Enabled = false;
            this.panelAcceptSenderManager.Location = new System.Drawing.Point(0, 22);
            this.panelAcceptSenderManager.Name = "panelAcceptSenderManager";
            this.panelAcceptSenderManager.Size = new System.Drawing.Size(292, 20);
            this.panelAcceptSenderManager.TabIndex = 43;
            // 
            // txtAcceptSenderManager
            // 
            this.txtAcceptSenderManager.Controls.Add(this.btnAcceptSenderManager);
            this.txtAcceptSenderManager.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtAcceptSenderManager.DropDownButton = null;
            this.txtAcceptSenderManager.Location = new System.Drawing.Point(16, 0);
            this.txtAcceptSenderManager.Name = "txtAcceptSenderManager";
            this.txtAcceptSenderManager.Size = new System.Drawing.Size(276, 20);
            this.txtAcceptSenderManager.TabIndex = 62;
            this.txtAcceptSenderManager.TextBoxArea.Name = "";
            this.txtAcceptSenderManager.TextBoxArea.ReadOnly = true;
            this.txtAcceptSenderManager.TextBoxArea.TabIndex = 0;
            this.txtAcceptSenderManager.TextBoxArea.TabStop = false;
            this.txtAcceptSenderManager.UIStyle = Xceed.UI.UIStyle.AurysOrange;
            // 
            // btnAcceptSenderManager
            // 
            this.btnAcceptSenderManager.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnAcceptSenderManager.Location = new System.Drawing.Point(250, 0);
            this.btnAcceptSenderManager.Name = "btnAcceptSenderManager";
            this.btnAcceptSenderManager.Size = new System.Drawing.Size(24, 18);
            this.btnAcceptSenderManager.TabIndex = 1;
            this.btnAcceptSenderManager.Text = "...";
            this.btnAcceptSenderManager.Click += new System.EventHandler(this.btnSenderManager_Click);
            // 
            // panelAcceptSenderManagerRight
            // 
            this.panelAcceptSenderManagerRight.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelAcceptSenderManagerRight.Location = new System.Drawing.Point(0, 0);
            this.panelAcceptSenderManagerRight.Name = "panelAcceptSenderManagerRight";
            this.panelAcceptSenderManagerRight.Size = new System.Drawing.Size(16, 20);
            this.panelAcceptSenderManagerRight.TabIndex = 9;
            // 
            // chkAcceptSenderManager
            // 
            this.chkAcceptSenderManager.Checked = false;
            this.chkAcceptSenderManager.CheckState = System.Windows.Forms.CheckState.Unchecked;
            this.chkAcceptSenderManager.Dock = System.Windows.Forms.DockStyle.Top;
            this.chkAcceptSenderManager.Location = new System.Drawing.Point(0, 0);
            this.chkAcceptSenderManager.Name = "chkAcceptSenderManager";
            this.chkAcceptSenderManager.Size = new System.Drawing.Size(292, 22);
            this.chkAcceptSenderManager.TabIndex = 42;
            this.chkAcceptSenderManager.Text = "sender manager";
            this.chkAcceptSenderManager.UIStyle = Xceed.UI.UIStyle.AurysOrange;
            this.chkAcceptSenderManager.CheckedChanged += new System.EventHandler(this.chkSenderManager_CheckedChanged);
            // 
            // panelAccept_Left2_Sep1
            // 
            this.panelAccept_Left2_Sep1.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelAccept_Left2_Sep1.Location = new System.Drawing.Point(292, 0);
            this.panelAccept_Left2_Sep1.Name = "panelAccept_Left2_Sep1";
            this.panelAccept_Left2_Sep1.Size = new System.Drawing.Size(8, 42);
            this.panelAccept_Left2_Sep1.TabIndex = 44;
            // 
            // panelAcceptSep2
            // 
            this.panelAcceptSep2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelAcceptSep2.Location = new System.Drawing.Point(0, 98);
            this.panelAcceptSep2.Name = "panelAcceptSep2";
            this.panelAcceptSep2.Size = new System.Drawing.Size(564, 4);
            this.panelAcceptSep2.TabIndex = 59;
            // 
            // panelAccept_1Ex
            // 
            this.panelAccept_1Ex.Controls.Add(this.panelAcceptRecipient);
            this.panelAccept_1Ex.Controls.Add(this.chkAcceptRecipient);
            this.panelAccept_1Ex.Controls.Add(this.panelAccept_Left_1);
            this.panelAccept_1Ex.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelAccept_1Ex.Location = new System.Drawing.Point(0, 56);
            this.panelAccept_1Ex.Name = "panelAccept_1Ex";
            this.panelAccept_1Ex.Size = new System.Drawing.Size(564, 42);
            this.panelAccept_1Ex.TabIndex = 56;
            // 
            // panelAcceptRecipient
            // 
            this.panelAcceptRecipient.Controls.Add(this.txtAcceptRecipient);
            this.panelAcceptRecipient.Controls.Add(this.panelAcceptRecipientRight);
            this.panelAcceptRecipient.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelAcceptRecipient.Enabled = false;
            this.panelAcceptRecipient.Location = new System.Drawing.Point(300, 22);
            this.panelAcceptRecipient.Name = "panelAcceptRecipient";
            this.panelAcceptRecipient.Size = new System.Drawing.Size(264, 20);
            this.panelAcceptRecipient.TabIndex = 44;
            // 
            // txtAcceptRecipient
            // 
            this.txtAcceptRecipient.Controls.Add(this.btnAcceptRecipient);
            this.txtAcceptRecipient.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtAcceptRecipient.DropDownButton = null;
            this.txtAcceptRecipient.Location = new System.Drawing.Point(16, 0);
            this.txtAcceptRecipient.Name = "txtAcceptRecipient";
            this.txtAcceptRecipient.Size = new System.Drawing.Size(248, 20);
            this.txtAcceptRecipient.TabIndex = 65;
            this.txtAcceptRecipient.TextBoxArea.Name = "";
            this.txtAcceptRecipient.TextBoxArea.ReadOnly = true;
            this.txtAcceptRecipient.TextBoxArea.TabIndex = 0;
            this.txtAcceptRecipient.TextBoxArea.TabStop = false;
            this.txtAcceptRecipient.UIStyle = Xceed.UI.UIStyle.AurysOrange;
            // 
            // btnAcceptRecipient
            // 
            this.btnAcceptRecipient.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnAcceptRecipient.Location = new System.Drawing.Point(222, 0);
            this.btnAcceptRecipient.Name = "btnAcceptRecipient";
            this.btnAcceptRecipient.Size = new System.Drawing.Size(24, 18);
            this.btnAcceptRecipient.TabIndex = 1;
            this.btnAcceptRecipient.Text = "...";
            this.btnAcceptRecipient.Click += new System.EventHandler(this.btnRecipient_Click);
            // 
            // panelAcceptRecipientRight
            // 
            this.panelAcceptRecipientRight.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelAcceptRecipientRight.Location = new System.Drawing.Point(0, 0);
            this.panelAcceptRecipientRight.Name = "panelAcceptRecipientRight";
            this.panelAcceptRecipientRight.Size = new System.Drawing.Size(16, 20);
            this.panelAcceptRecipientRight.TabIndex = 9;
            // 
            // chkAcceptRecipient
            // 
            this.chkAcceptRecipient.Checked = false;
            this.chkAcceptRecipient.CheckState = System.Windows.Forms.CheckState.Unchecked;
            this.chkAcceptRecipient.Dock = System.Windows.Forms.DockStyle.Top;
            this.chkAcceptRecipient.Location = new System.Drawing.Point(300, 0);
            this.chkAcceptRecipient.Name = "chkAcceptRecipient";
            this.chkAcceptRecipient.Size = new System.Drawing.Size(264, 22);
            this.chkAcceptRecipient.TabIndex = 43;
            this.chkAcceptRecipient.Text = "recipient";
            this.chkAcceptRecipient.UIStyle = Xceed.UI.UIStyle.AurysOrange;
            this.chkAcceptRecipient.CheckedChanged += new System.EventHandler(this.chkRecipient_CheckedChanged);
            // 
            // panelAccept_Left_1
            // 
            this.panelAccept_Left_1.Controls.Add(this.panelAcceptSender);
            this.panelAccept_Left_1.Controls.Add(this.chkAcceptSender);
            this.panelAccept_Left_1.Controls.Add(this.panelAccept_Left1_Sep1);
            this.panelAccept_Left_1.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelAccept_Left_1.Location = new System.Drawing.Point(0, 0);
            this.panelAccept_Left_1.Name = "panelAccept_Left_1";
            this.panelAccept_Left_1.Size = new System.Drawing.Size(300, 42);
            this.panelAccept_Left_1.TabIndex = 0;
            // 
            // panelAcceptSender
            // 
            this.panelAcceptSender.Controls.Add(this.txtAcceptSender);
            this.panelAcceptSender.Controls.Add(this.panelAcceptSenderRight);
            this.panelAcceptSender.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelAcceptSender.Enabled = false;
            this.panelAcceptSender.Location = new System.Drawing.Point(0, 22);
            this.panelAcceptSender.Name = "panelAcceptSender";
            this.panelAcceptSender.Size = new System.Drawing.Size(292, 20);
            this.panelAcceptSender.TabIndex = 43;
            // 
            // txtAcceptSender
            // 
            this.txtAcceptSender.Controls.Add(this.btnAcceptSender);
            this.txtAcceptSender.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtAcceptSender.DropDownButton = null;
            this.txtAcceptSender.Location = new System.Drawing.Point(16, 0);
            this.txtAcceptSender.Name = "txtAcceptSender";
            this.txtAcceptSender.Size = new System.Drawing.Size(276, 20);
            this.txtAcceptSender.TabIndex = 61;
            this.txtAcceptSender.TextBoxArea.Name = "";
            this.txtAcceptSender.TextBoxArea.ReadOnly = true;
            this.txtAcceptSender.TextBoxArea.TabIndex = 0;
            this.txtAcceptSender.TextBoxArea.TabStop = false;
            this.txtAcceptSender.UIStyle = Xceed.UI.UIStyle.AurysOrange;
            // 
            // btnAcceptSender
            // 
            this.btnAcceptSender.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnAcceptSender.Location = new System.Drawing.Point(250, 0);
            this.btnAcceptSender.Name = "btnAcceptSender";
            this.btnAcceptSender.Size = new System.Drawing.Size(24, 18);
            this.btnAcceptSender.TabIndex = 1;
            this.btnAcceptSender.Text = "...";
            this.btnAcceptSender.Click += new System.EventHandler(this.btnSender_Click);
            // 
            // panelAcceptSenderRight
            // 
            this.panelAcceptSenderRight.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelAcceptSenderRight.Location = new System.Drawing.Point(0, 0);
            this.panelAcceptSenderRight.Name = "panelAcceptSenderRight";
            this.panelAcceptSenderRight.Size = new System.Drawing.Size(16, 20);
            this.panelAcceptSenderRight.TabIndex = 9;
            // 
            // chkAcceptSender
            // 
            this.chkAcceptSender.Checked = false;
            this.chkAcceptSender.CheckState = System.Windows.Forms.CheckState.Unchecked;
            this.chkAcceptSender.Dock = System.Windows.Forms.DockStyle.Top;
            this.chkAcceptSender.Location = new System.Drawing.Point(0, 0);
            this.chkAcceptSender.Name = "chkAcceptSender";
            this.chkAcceptSender.Size = new System.Drawing.Size(292, 22);
            this.chkAcceptSender.TabIndex = 0;
            this.chkAcceptSender.Text = "sender";
            this.chkAcceptSender.UIStyle = Xceed.UI.UIStyle.AurysOrange;
            this.chkAcceptSender.CheckedChanged += new System.EventHandler(this.chkSender_CheckedChanged);
            // 
            // panelAccept_Left1_Sep1
            // 
            this.panelAccept_Left1_Sep1.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelAccept_Left1_Sep1.Location = new System.Drawing.Point(292, 0);
            this.panelAccept_Left1_Sep1.Name = "panelAccept_Left1_Sep1";
            this.panelAccept_Left1_Sep1.Size = new System.Drawing.Size(8, 42);
            this.panelAccept_Left1_Sep1.TabIndex = 44;
            // 
            // lblNotificationTo
            // 
            this.lblNotificationTo.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblNotificationTo.Location = new System.Drawing.Point(0, 40);
            this.lblNotificationTo.Name = "lblNotificationTo";
            this.lblNotificationTo.Size = new System.Drawing.Size(564, 16);
            this.lblNotificationTo.TabIndex = 67;
            this.lblNotificationTo.Text = "to";
            // 
            // panel6
            // 
            this.panel6.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel6.Location = new System.Drawing.Point(0, 36);
            this.panel6.Name = "panel6";
            this.panel6.Size = new System.Drawing.Size(564, 4);
            this.panel6.TabIndex = 55;
            // 
            // txtFrom
            // 
            this.txtFrom.Controls.Add(this.btnFrom);
            this.txtFrom.Dock = System.Windows.Forms.DockStyle.Top;
            this.txtFrom.DropDownButton = null;
            this.txtFrom.Location = new System.Drawing.Point(0, 16);
            this.txtFrom.Name = "txtFrom";
            this.txtFrom.Size = new System.Drawing.Size(564, 20);
            this.txtFrom.TabIndex = 54;
            this.txtFrom.TextBoxArea.MaxLength = 50;
            this.txtFrom.TextBoxArea.Name = "";
            this.txtFrom.TextBoxArea.SelectOnFocus = true;
            this.txtFrom.TextBoxArea.TabIndex = 0;
            this.txtFrom.UIStyle = Xceed.UI.UIStyle.AurysOrange;
            // 
            // btnFrom
            // 
            this.btnFrom.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnFrom.Location = new System.Drawing.Point(538, 0);
            this.btnFrom.Name = "btnFrom";
            this.btnFrom.Size = new System.Drawing.Size(24, 18);
            this.btnFrom.TabIndex = 1;
            this.btnFrom.Text = "...";
            this.btnFrom.Click += new System.EventHandler(this.btnFrom_Click);
            // 
            // lblFrom
            // 
            this.lblFrom.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblFrom.Location = new System.Drawing.Point(0, 0);
            this.lblFrom.Name = "lblFrom";
            this.lblFrom.Size = new System.Drawing.Size(564, 16);
            this.lblFrom.TabIndex = 53;
            this.lblFrom.Text = "from";
            // 
            // panel11
            // 
            this.panel11.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel11.Location = new System.Drawing.Point(0, 24);
            this.panel11.Name = "panel11";
            this.panel11.Size = new System.Drawing.Size(12, 264);
            this.panel11.TabIndex = 7;
            // 
            // chkFolderNotifications
            // 
            this.chkFolderNotifications.Checked = false;
            this.chkFolderNotifications.CheckState = System.Windows.Forms.CheckState.Unchecked;
            this.chkFolderNotifications.Dock = System.Windows.Forms.DockStyle.Top;
            this.chkFolderNotifications.Location = new System.Drawing.Point(0, 4);
            this.chkFolderNotifications.Name = "chkFolderNotifications";
            this.chkFolderNotifications.Size = new System.Drawing.Size(576, 20);
            this.chkFolderNotifications.TabIndex = 64;
            this.chkFolderNotifications.Text = "folder notifications";
            this.chkFolderNotifications.UIStyle = Xceed.UI.UIStyle.AurysOrange;
            this.chkFolderNotifications.CheckedChanged += new System.EventHandler(this.chkFolderNotifications_CheckedChanged);
            // 
            // panel3
            // 
            this.panel3.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel3.Location = new System.Drawing.Point(0, 0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(576, 4);
            this.panel3.TabIndex = 5;
            // 
            // winPanel1
            // 
            this.winPanel1.Controls.Add(this.txtFolder);
            this.winPanel1.Controls.Add(this.lblTo);
            this.winPanel1.Controls.Add(this.panel5);
            this.winPanel1.Controls.Add(this.comboInterval);
            this.winPanel1.Controls.Add(this.lblOlderThans);
            this.winPanel1.Controls.Add(this.comboAction);
            this.winPanel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.winPanel1.Location = new System.Drawing.Point(12, 0);
            this.winPanel1.Name = "winPanel1";
            this.winPanel1.Size = new System.Drawing.Size(576, 20);
            this.winPanel1.TabIndex = 68;
            this.winPanel1.UIStyle = Xceed.UI.UIStyle.AurysOrange;
            // 
            // txtFolder
            // 
            this.txtFolder.Controls.Add(this.btnFolder);
            this.txtFolder.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtFolder.DropDownButton = null;
            this.txtFolder.Location = new System.Drawing.Point(455, 0);
            this.txtFolder.Name = "txtFolder";
            this.txtFolder.Size = new System.Drawing.Size(121, 20);
            this.txtFolder.TabIndex = 82;
            this.txtFolder.TextBoxArea.Name = "";
            this.txtFolder.TextBoxArea.ReadOnly = true;
            this.txtFolder.TextBoxArea.TabIndex = 0;
            this.txtFolder.TextBoxArea.TabStop = false;
            // 
            // btnFolder
            // 
            this.btnFolder.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnFolder.Location = new System.Drawing.Point(95, 0);
            this.btnFolder.Name = "btnFolder";
            this.btnFolder.Size = new System.Drawing.Size(24, 18);
            this.btnFolder.TabIndex = 1;
            this.btnFolder.Text = "...";
            this.btnFolder.Click += new System.EventHandler(this.btnFolder_Click);
            // 
            // lblTo
            // 
            this.lblTo.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblTo.Location = new System.Drawing.Point(410, 0);
            this.lblTo.Name = "lblTo";
            this.lblTo.Size = new System.Drawing.Size(45, 20);
            this.lblTo.TabIndex = 83;
            this.lblTo.Text = "to";
            this.lblTo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panel5
            // 
            this.panel5.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel5.Location = new System.Drawing.Point(406, 0);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(4, 20);
            this.panel5.TabIndex = 5;
            // 
            // comboInterval
            // 
            this.comboInterval.AllowFreeText = false;
            this.comboInterval.Columns.AddRange(new Xceed.Editors.ColumnInfo[] {
            new Xceed.Editors.ColumnInfo("Column1", typeof(string), 100, -1, Xceed.Editors.ColumnSortDirection.None, true)});
            this.comboInterval.Controls.Add(this.btnInterval);
            this.comboInterval.Controls.Add(this.txtDelay);
            this.comboInterval.Dock = System.Windows.Forms.DockStyle.Left;
            this.comboInterval.DropDownAnchor = Xceed.Editors.DropDownAnchor.Left;
            this.comboInterval.DropDownButton = this.btnInterval;
            this.comboInterval.DropDownControl.Size = new System.Drawing.Size(98, 80);
            this.comboInterval.DropDownControl.TabIndex = 0;
            this.comboInterval.DropDownResizable = false;
            this.comboInterval.Location = new System.Drawing.Point(270, 0);
            this.comboInterval.Name = "comboInterval";
            this.comboInterval.Size = new System.Drawing.Size(136, 20);
            this.comboInterval.TabIndex = 3;
            this.comboInterval.TextBoxArea.Cursor = System.Windows.Forms.Cursors.Default;
            this.comboInterval.TextBoxArea.HideCaret = true;
            this.comboInterval.TextBoxArea.Name = "";
            this.comboInterval.TextBoxArea.ReadOnly = true;
            this.comboInterval.TextBoxArea.SelectOnFocus = true;
            this.comboInterval.TextBoxArea.TabIndex = 1;
            this.comboInterval.TextBoxArea.MouseDown += new System.Windows.Forms.MouseEventHandler(this.comboInterval_TextBoxArea_MouseDown);
            // 
            // btnInterval
            // 
            this.btnInterval.BackColor = System.Drawing.SystemColors.Control;
            this.btnInterval.ButtonType = new Xceed.Editors.ButtonType(Xceed.Editors.ButtonBackgroundImageType.DropDown, Xceed.Editors.ButtonImageType.DropDown);
            this.btnInterval.CanSelect = false;
            this.btnInterval.CausesValidation = false;
            this.btnInterval.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnInterval.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnInterval.Location = new System.Drawing.Point(118, 0);
            this.btnInterval.Name = "btnInterval";
            this.btnInterval.Size = new System.Drawing.Size(16, 18);
            this.btnInterval.TabIndex = 1;
            // 
            // txtDelay
            // 
            this.txtDelay.AllowDropDown = false;
            this.txtDelay.BorderStyle = Xceed.Editors.EnhancedBorderStyle.None;
            this.txtDelay.DataType = typeof(int);
            this.txtDelay.Dock = System.Windows.Forms.DockStyle.Left;
            this.txtDelay.DropDownButton = null;
            this.txtDelay.DropDownControl.CausesValidation = false;
            this.txtDelay.DropDownControl.Size = new System.Drawing.Size(135, 110);
            this.txtDelay.DropDownControl.TabIndex = 0;
            this.txtDelay.Location = new System.Drawing.Point(0, 0);
            this.txtDelay.Name = "txtDelay";
            this.txtDelay.Padding = new System.Windows.Forms.Padding(2, 2, 0, 2);
            this.txtDelay.Size = new System.Drawing.Size(36, 18);
            this.txtDelay.TabIndex = 0;
            this.txtDelay.TextBoxArea.Name = "";
            this.txtDelay.TextBoxArea.SelectOnFocus = true;
            this.txtDelay.TextBoxArea.TabIndex = 0;
            this.txtDelay.TextBoxArea.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtDelay.TextBoxArea.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtDelay_TextBoxArea_KeyPress);
            this.txtDelay.Validating += new System.ComponentModel.CancelEventHandler(this.txtDelay_Validating);
            // 
            // lblOlderThans
            // 
            this.lblOlderThans.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblOlderThans.Location = new System.Drawing.Point(125, 0);
            this.lblOlderThans.Name = "lblOlderThans";
            this.lblOlderThans.Size = new System.Drawing.Size(145, 20);
            this.lblOlderThans.TabIndex = 2;
            this.lblOlderThans.Text = "messages older than";
            this.lblOlderThans.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // comboAction
            // 
            this.comboAction.AllowFreeText = false;
            this.comboAction.Columns.AddRange(new Xceed.Editors.ColumnInfo[] {
            new Xceed.Editors.ColumnInfo("Column1", typeof(string), 100, -1, Xceed.Editors.ColumnSortDirection.None, true)});
            this.comboAction.Controls.Add(this.btnComboAction);
            this.comboAction.Dock = System.Windows.Forms.DockStyle.Left;
            this.comboAction.DropDownButton = this.btnComboAction;
            this.comboAction.DropDownControl.Size = new System.Drawing.Size(128, 48);
            this.comboAction.DropDownControl.TabIndex = 0;
            this.comboAction.DropDownResizable = false;
            this.comboAction.Location = new System.Drawing.Point(0, 0);
            this.comboAction.Name = "comboAction";
            this.comboAction.Size = new System.Drawing.Size(125, 20);
            this.comboAction.TabIndex = 0;
            this.comboAction.TextBoxArea.Cursor = System.Windows.Forms.Cursors.Default;
            this.comboAction.TextBoxArea.HideCaret = true;
            this.comboAction.TextBoxArea.Name = "";
            this.comboAction.TextBoxArea.ReadOnly = true;
            this.comboAction.TextBoxArea.SelectOnFocus = true;
            this.comboAction.TextBoxArea.TabIndex = 0;
            this.comboAction.TextBoxArea.MouseDown += new System.Windows.Forms.MouseEventHandler(this.comboAction_TextBoxArea_MouseDown);
            this.comboAction.SelectedIndexChanged += new System.EventHandler(this.comboAction_SelectedIndexChanged);
            // 
            // btnComboAction
            // 
            this.btnComboAction.BackColor = System.Drawing.SystemColors.Control;
            this.btnComboAction.ButtonType = new Xceed.Editors.ButtonType(Xceed.Editors.ButtonBackgroundImageType.DropDown, Xceed.Editors.ButtonImageType.DropDown);
            this.btnComboAction.CanSelect = false;
            this.btnComboAction.CausesValidation = false;
            this.btnComboAction.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnComboAction.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnComboAction.Location = new System.Drawing.Point(107, 0);
            this.btnComboAction.Name = "btnComboAction";
            this.btnComboAction.Size = new System.Drawing.Size(16, 18);
            this.btnComboAction.TabIndex = 1;
            // 
            // panel2
            // 
            this.panel2.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(12, 308);
            this.panel2.TabIndex = 0;
            // 
            // chkEnable
            // 
            this.chkEnable.Checked = false;
            this.chkEnable.CheckState = System.Windows.Forms.CheckState.Unchecked;
            this.chkEnable.Dock = System.Windows.Forms.DockStyle.Top;
            this.chkEnable.Location = new System.Drawing.Point(0, 0);
            this.chkEnable.Name = "chkEnable";
            this.chkEnable.Size = new System.Drawing.Size(588, 20);
            this.chkEnable.TabIndex = 66;
            this.chkEnable.Text = "enable";
            this.chkEnable.UIStyle = Xceed.UI.UIStyle.AurysOrange;
            this.chkEnable.CheckedChanged += new System.EventHandler(this.chkEnable_CheckedChanged);
            // 
            // ucStep2
            // 
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.panelOptions);
            this.Controls.Add(this.chkEnable);
            this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "ucStep2";
            this.Size = new System.Drawing.Size(588, 328);
            this.panelOptions.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picCaption)).EndInit();
            this.panelNotifications.ResumeLayout(false);
            this.panelAccept_3Ex.ResumeLayout(false);
            this.panelAcceptOther.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtAcceptOther)).EndInit();
            ((System.Windows.Forms.Control)this.txtAcceptOther).ResumeLayout(false);
            this.panelAcceptOtherAddressEx.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtAcceptOtherAddress)).EndInit();
            ((System.Windows.Forms.Control)this.txtAcceptOtherAddress).ResumeLayout(false);
            this.panelAccept_Left_3.ResumeLayout(false);
            this.panelAcceptAdministrator.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtAcceptAdministrator)).EndInit();
            ((System.Windows.Forms.Control)this.txtAcceptAdministrator).ResumeLayout(false);
            this.panelAccept_2Ex.ResumeLayout(false);
            this.panelAcceptRecipientManager.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtAcceptRecipientManager)).EndInit();
            ((System.Windows.Forms.Control)this.txtAcceptRecipientManager).ResumeLayout(false);
            this.panelAccept_Left_2.ResumeLayout(false);
            this.panelAcceptSenderManager.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtAcceptSenderManager)).EndInit();
            ((System.Windows.Forms.Control)this.txtAcceptSenderManager).ResumeLayout(false);
            this.panelAccept_1Ex.ResumeLayout(false);
            this.panelAcceptRecipient.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtAcceptRecipient)).EndInit();
            ((System.Windows.Forms.Control)this.txtAcceptRecipient).ResumeLayout(false);
            this.panelAccept_Left_1.ResumeLayout(false);
            this.panelAcceptSender.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtAcceptSender)).EndInit();
            ((System.Windows.Forms.Control)this.txtAcceptSender).ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtFrom)).EndInit();
            ((System.Windows.Forms.Control)this.txtFrom).ResumeLayout(false);
            ((System.Windows.Forms.Control)this.winPanel1).ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtFolder)).EndInit();
            ((System.Windows.Forms.Control)this.txtFolder).ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.comboInterval.DropDownControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboInterval)).EndInit();
            ((System.Windows.Forms.Control)this.comboInterval).ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtDelay)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboAction.DropDownControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboAction)).EndInit();
            ((System.Windows.Forms.Control)this.comboAction).ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
