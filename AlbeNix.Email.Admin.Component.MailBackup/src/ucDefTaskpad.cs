/*
 * A mail backup taskpad that shows and edits the single "PPE_MAILBACKUP" setting and holds the
 * controls for searching backed-up messages. UpdateInformation reads the setting into the
 * controls, and creates a default one first if it does not exist. btnServer_Click picks a SQL
 * Server through a dialog and saves the result at once. Leaving writes the maintenance period and
 * compression back only while backup is enabled and SaveOnLeave is set. UpdateSecurity clears that
 * flag, resets the search fields and enables controls from Permissions. The toolbar and
 * context-menu handlers lend this control's own items to the host's shared toolbar and menu.
 */
#region Using directives

using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using System.Text;

using Microsoft.Win32;

using QuariTo.AlbeNix.Email.Admin.Common;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Resources;

using QuariTo.AlbeNix.Email.MailBackup;

using QuariTo.Common;
using QuariTo.ActiveDirectory;
using QuariTo.Logging;
using QuariTo.Zip;

using Xceed.SmartUI;
using Xceed.Grid;
using Xceed.Editors;
using Xceed.Utils;
using Xceed.SmartUI.Controls.MenuBar;
using Xceed.SmartUI.Controls.ToolBar;
using Xceed.SmartUI.UIStyle;

#endregion Using directives

namespace QuariTo.AlbeNix.Email.Admin.Component
{
	#region ucDef

	public partial class ucDefTaskpad : ucBaseTaskpad
	{

		#region Control initialization
		#region Fields
		internal PictureBox picCaption;
		internal Label lblCaption;
		internal Panel panelTop;
		private SmartToolBar smartToolBar1;
		private Tool toolFolderProperties;
		private SmartMenuBar contextMenuBar;
		private MainMenuItem contextMenuParent;
		private Xceed.SmartUI.Controls.MenuBar.MenuItem contextMenuComponentProperties;
		private GridControl gridItems;
		private Column colDateSent;
		private Column colSubject;
		private Column colSize;
		private Column colImage;
		private DataRow dataRowTemplate1;
		private DataCell celldataRowTemplate1column11;
		private DataCell celldataRowTemplate1column12;
		private DataCell celldataRowTemplate1column13;
		private DataCell celldataRowTemplate1column14;
		private DataCell celldataRowTemplate1column15;
		private DataCell celldataRowTemplate1column1;
		private VisualGridElementStyle visualGridElementStyle3;
		private VisualGridElementStyle visualGridElementStyle4;
		private ColumnManagerRow columnManagerRow1;
		private ColumnManagerCell cellcolumnManagerRow1column11;
		private ColumnManagerCell cellcolumnManagerRow1column12;
		private ColumnManagerCell cellcolumnManagerRow1column13;
		private ColumnManagerCell cellcolumnManagerRow1column14;
		private ColumnManagerCell cellcolumnManagerRow1column15;
		private ColumnManagerCell cellcolumnManagerRow1column1;
		private Column colFrom;
		private ColumnManagerCell cellcolumnManagerRow1column17;
		private DataCell celldataRowTemplate1column17;
		private Column colTo;
		private Column colCC;
		private ImageList imagelistItems;
		private SmartMenuBar contextMenuBarItems;
		private PopupMenuItem contextMenuItemParent;
		private Xceed.SmartUI.Controls.MenuBar.MenuItem contextMenuItemView;
		private SeparatorMenuItem contextMenuItemSeparator1;
		private Xceed.SmartUI.Controls.MenuBar.MenuItem contextMenuItemRestore;
		private Xceed.SmartUI.Controls.MenuBar.MenuItem contextMenuItemDelete;
		private SeparatorMenuItem contextMenuItemSeparator2;
		private Xceed.SmartUI.Controls.MenuBar.MenuItem contextMenuItemExport;
		private Panel panel38;
		private Panel panelRight;
		private Panel panel39;
		private Panel panel40;
		private Label lblDesc;
		private WinPanel panelGroupOptions;
		private WinPanel winPanel2;
		private WinPanel winPanel16;
		private WinTextBox txtDatabase;
		private WinButton btnDatabase;
		private Label lblDatabase;
		private WinPanel winPanel4;
		private Panel panel41;
		private PictureBox pictureBox1;
		private Panel panel1;
		private WinCheckBox chkEnable;
		private Panel panel42;
		private WinPanel panelConditions;
		private LinkLabel linkConditions;
		private WinButton btnConditions;
		private Panel panelMaint;
		private Panel panel43;
		private WinCheckBox chkMaintenance;
		private WinPanel panelGroupPPStatus;
		private WinPanel winPanel18;
		private WinPanel winPanel19;
		private Label lblGroupRestore;
		private Panel panel2;
		private PictureBox pictureBox4;
		private Xceed.Grid.Viewers.DateViewer dateViewer1;
		private Xceed.Grid.Editors.DateEditor dateEditor1;
		private Xceed.Grid.Editors.TextEditor textEditor1;
		private Xceed.Grid.Editors.TextEditor textEditor2;
		private Xceed.Grid.Editors.TextEditor textEditor3;
		private Xceed.Grid.Viewers.NumericViewer numericViewer1;
		private Xceed.Grid.Editors.NumericEditor numericEditor1;
		private Xceed.Grid.Viewers.NumericViewer numericViewer2;
		private Xceed.Grid.Editors.NumericEditor numericEditor2;
		private Xceed.Grid.Editors.TextEditor textEditor4;
		private WinPanel winPanel1;
		private Label lblFrom;
		private WinPanel panelFrom;
		private WinTextBox txtFrom;
		private WinPanel panelTo;
		private WinTextBox txtTo;
		private Panel panel3;
		private Label lblTo;
		private Panel panel8;
		private WinTextBox txtCC;
		private Label lblCC;
		private WinPanel panelSearchTop;
		private WinPanel panelCC;
		private WinPanel panelSearch;
		private WinPanel winPanel3;
		private Label lblContent;
		private WinTextBox txtContent;
		private WinPanel panelSearchTopRightSep;
		private WinPanel panelSubject;
		private WinTextBox txtSubject;
		private Label lblSubject;
		private Panel panel4;
		private WinPanel winPanel5;
		private WinTextBox txtAttach;
		private Label lblAttach;
		private Panel panel5;
		private WinPanel winPanel6;
		private Label lblDateFrom;
		private WinPanel winPanel7;
		private Label lblDateTo;
		private WinPanel panelButtons;
		private WinButton btnRestore;
		private Panel panelButtonsSep1;
		private WinButton btnView;
		private WinPanel panelButtonsTop1;
		private Panel panel6;
		private WinButton btnDelete;
		private WinButton btnFind;
		private Panel panel7;
		private WinCheckBox chkZip;
		private WinPanel panelSearchTopRight2_1;
		private WinPanel panelSearchTopLeft2;
		private WinPanel winPanel8;
		private WinComboBox comboMaintUnit;
		private WinButton dropDownButton1;
		private WinNumericTextBox txtMaintValue;
		private Panel panel9;
		private Panel panel10;
		private WinCheckBox chkDateFrom;
		private WinButton btnDateTo;
		private WinCalendar calDateTo;
		private WinButton winButtonNone2;
		private WinButton winButtonToday2;
		private WinCheckBox chkDateTo;
		private WinButton btnDateFrom;
		private WinCalendar calDateFrom;
		private WinButton winButtonNone1;
		private WinButton winButtonToday1;
        private Xceed.Editors.WinPanel panelEnableArchiving;
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Gates the write in Leaving: the options are saved only while this is true, and
		/// UpdateSecurity sets it to false so that switching permissions or context does not push a
		/// save and a service reload.
		/// </summary>
		private bool SaveOnLeave;
		private IMonitoringFolderItems mfis;
		#endregion
		
		#region Layout
		/// <summary>
		/// Builds the designer controls, applies the shared font and saved size, keeps the status
		/// bar handler, and fills every caption from resources. Any failure is shown in the
		/// exception dialog instead of being thrown to the caller.
		/// </summary>
		public ucDefTaskpad(StatusBarUpdateEventHandler StatusbarEventHandler)
		{
			try
			{
				// Must run first, because every statement below touches controls that it creates.
				InitializeComponent();
				FontUtils.UpdateFont(this);
				// The context menu's View item gets its own Font instance built from the control's
				// font after UpdateFont has run.
				contextMenuItemView.Font = new Font(Font.Name, Font.Size, Font.Style);
				// Restores the size stored for this control, and Dispose stores it again through
				// SaveControlSize.
				LayoutUtils.LoadControlSize(Assembly.GetExecutingAssembly(), this);
				StatusBarEvent = StatusbarEventHandler;

				lblCaption.Text = ResourceUtils.GetString("PP4_MAILBACKUP_TASKPAD_LBLCAPTION");
				lblDesc.Text = ResourceUtils.GetString("PP4_MAILBACKUP_TASKPAD_LBLDESC");
				chkEnable.Text = ResourceUtils.GetString("PP4_MAILBACKUP_TASKPAD_CHKENABLE");
				lblDatabase.Text = ResourceUtils.GetString("PP4_MAILBACKUP_TASKPAD_LBLSQLSERVER");
				btnDatabase.Text = ResourceUtils.GetString("BTN_BROWSE");
				chkMaintenance.Text = ResourceUtils.GetString("PP4_MAILBACKUP_TASKPAD_CHKMAINTENACE");
				// The combo is filled in the order days, weeks, months, years. Leaving and
				// UpdateInformation convert between the combo index and the operator value by an
				// offset of 3, so this order has to stay as it is.
				comboMaintUnit.Items.Add(ResourceUtils.GetString("ALLFORMS_COMBO_RANGE_DAYS"));
				comboMaintUnit.Items.Add(ResourceUtils.GetString("ALLFORMS_COMBO_RANGE_WEEKS"));
				comboMaintUnit.Items.Add(ResourceUtils.GetString("ALLFORMS_COMBO_RANGE_MONTHS"));
				comboMaintUnit.Items.Add(ResourceUtils.GetString("ALLFORMS_COMBO_RANGE_YEARS"));
				chkZip.Text = ResourceUtils.GetString("PP4_MAILBACKUP_TASKPAD_CHKZIP");

				contextMenuComponentProperties.Text = ResourceUtils.GetString("ALLFORMS_MENU_COMPONENTPROPERTIES");
				toolFolderProperties.ToolTipText = ResourceUtils.GetString("ALLFORMS_TOOLTIP_COMPONENTPROPERTIES");

				// Restore controls.
				lblGroupRestore.Text = ResourceUtils.GetString("PP4_MAILBACKUP_TASKPAD_RESTORE_GROUPRESTORE");
				lblFrom.Text = ResourceUtils.GetString("PP4_MAILBACKUP_TASKPAD_RESTORE_FROM");
				lblTo.Text = ResourceUtils.GetString("PP4_MAILBACKUP_TASKPAD_RESTORE_TO");
				lblCC.Text = ResourceUtils.GetString("PP4_MAILBACKUP_TASKPAD_RESTORE_CC");
				lblSubject.Text = ResourceUtils.GetString("PP4_MAILBACKUP_TASKPAD_RESTORE_SUBJECT");
				lblAttach.Text = ResourceUtils.GetString("PP4_MAILBACKUP_TASKPAD_RESTORE_ATTACH");
				lblDateFrom.Text = ResourceUtils.GetString("PP4_MAILBACKUP_TASKPAD_RESTORE_DATEFROM");
				lblDateTo.Text = ResourceUtils.GetString("PP4_MAILBACKUP_TASKPAD_RESTORE_DATETO");
				lblContent.Text = ResourceUtils.GetString("PP4_MAILBACKUP_TASKPAD_RESTORE_CONTENT");
				btnFind.Text = ResourceUtils.GetString("PP4_MAILBACKUP_TASKPAD_RESTORE_BTNSEARCH"); 
				// The image column draws its cells from imagelistItems through the shared image
				// viewer instead of showing raw values.
				colImage.CellViewer = new AlbeNix.Email.Admin.Common.XceedImageViewer(imagelistItems);
				colDateSent.Title = ResourceUtils.GetString("PP4_MAILBACKUP_TASKPAD_COLDATE");
				colFrom.Title = ResourceUtils.GetString("PP4_MAILBACKUP_TASKPAD_COLFROM");
				colTo.Title = ResourceUtils.GetString("PP4_MAILBACKUP_TASKPAD_COLTO");
				colCC.Title = ResourceUtils.GetString("PP4_MAILBACKUP_TASKPAD_COLCC");
				colSubject.Title = ResourceUtils.GetString("PP4_MAILBACKUP_TASKPAD_COLSUBJECT");
				colSize.Title = ResourceUtils.GetString("PP4_MAILBACKUP_TASKPAD_COLSIZE");

				contextMenuItemView.Text = ResourceUtils.GetString("ALLFORMS_MENU_VIEWMESSAGE");
				contextMenuItemRestore.Text = ResourceUtils.GetString("ALLFORMS_MENU_RESTOREMESSAGE");
				contextMenuItemDelete.Text = ResourceUtils.GetString("ALLFORMS_MENU_DELETE");
				contextMenuItemExport.Text = ResourceUtils.GetString("ALLFORMS_MENU_EXPORTSELITEMS");

				linkConditions.Text = ResourceUtils.GetString("PP4_MAILBACKUP_TASKPAD_LINKCONDITIONS");

				btnView.Text = ResourceUtils.GetString("BTN_VIEW");
				btnRestore.Text = ResourceUtils.GetString("BTN_RESTORE");
				btnDelete.Text = ResourceUtils.GetString("BTN_DELETE");

				calDateFrom.TodayButton.Text = ResourceUtils.GetString("BTN_TODAY");
				calDateTo.TodayButton.Text = ResourceUtils.GetString("BTN_TODAY");

				// Widens chkMaintenance and lblTo to fit their translated text, then copies
				// lblTo's width to the From, CC and Content labels so those boxes line up in one
				// column.
				FontUtils.EnsureControlWidth(chkMaintenance);
				FontUtils.EnsureControlWidth(lblTo);
				lblFrom.Width = lblTo.Width;	
				lblCC.Width = lblTo.Width;	
				lblContent.Width = lblTo.Width;	
				// Second column: lblAttach sets the width, and the Subject and Date-from labels
				// take the same value.
				FontUtils.EnsureControlWidth(lblAttach);
				lblSubject.Width = lblAttach.Width;	
				lblDateFrom.Width = lblAttach.Width;
			}
			catch (Exception ex)
			{
				frmException frm = new frmException(ex);
				frm.ShowDialog();
			}
		}

		/// <summary>
		/// Saves the control size only on an explicit dispose (disposing true), before the
		/// container and the base class are released. Exceptions are reported through the dialog.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			try
			{
				if(disposing)
				{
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
		#endregion
		#region Update eventhandlers.
		/// <summary>
		/// Writes only AutoDelete and Compression back to the setting; Enable and the database name
		/// are saved by btnServer_Click. Nothing happens unless backup is enabled and SaveOnLeave
		/// is true. Unlike the other handlers, this one has no catch, so a missing setting throws
		/// to the caller.
		/// </summary>
		public override void Leaving()
		{
			// Save options when the taskpad is leaving the screen.
			if (chkEnable.Checked)
			{
				if (SaveOnLeave)
				{
					using (TableSettings ts = new TableSettings(Installation, Installation.AlbeNixComputer.Pipes.Configuration))
					{
						ISetting setting = ts.GetSettingByName("PPE_MAILBACKUP");

						if (setting == null) throw new Exception("Mailbackup settings not found.");

						(setting.Data as IMailBackup).AutoDelete = (setting.Data as IMailBackup).AutoDelete = 
							new TimeSpanEx((TimeSpanExOperatorEnum)comboMaintUnit.SelectedIndex + 3,
							chkMaintenance.Checked ? Convert.ToInt32(txtMaintValue.Value) : 0);

						(setting.Data as IMailBackup).Compression = chkZip.Checked ? 
							MailBackupCompressionTypeEnum.WinZip : MailBackupCompressionTypeEnum.None;

						// Persists under the setting's existing type, name and version, then asks
						// the services to reload the changed configuration.
						ts.UpdateSetting(Installation.User, setting.Type, setting.Name, setting.Version, setting.Data);
					

						// Inform all services to reload.
						Folder.Component.RefreshRemoteObjects();
					}
				}
			}
		}

		/// <summary>
		/// Resets the restore search to an empty state: the text fields are blank, both date
		/// filters are unchecked with today's date shown, and the grid is empty. Editing controls
		/// are then enabled from the current Permissions.
		/// </summary>
		public override void UpdateSecurity()
		{
			try
			{
				SaveOnLeave = false; // Forbid saving of options since that will trigger mailbackup services to reload.

				toolFolderProperties.Visible = Permissions.Owner;

				txtFrom.Text = "";
				txtTo.Text = "";
				txtCC.Text = "";
				txtSubject.Text = "";
				txtContent.Text = "";
				txtAttach.Text = "";
				calDateFrom.SelectedDate = DateTime.Now;
				chkDateFrom.Checked = false;
				btnDateFrom.Text = calDateFrom.SelectedDate.ToShortDateString();
				calDateTo.SelectedDate = DateTime.Now;
				chkDateTo.Checked = false;
				btnDateTo.Text = calDateTo.SelectedDate.ToShortDateString();
				gridItems.DataRows.Clear();

				txtDatabase.Enabled = Permissions.Edit;
				chkEnable.Enabled = Permissions.Edit;
				chkMaintenance.Enabled = Permissions.Edit;

				// Each action button needs both its permission and at least one selected grid row.
				// View is tied to the Edit permission, Restore to Create and Delete to Delete.
				btnView.Enabled = Permissions.Edit && gridItems.SelectedRows.Count > 0;
				btnRestore.Enabled = Permissions.Create && gridItems.SelectedRows.Count > 0;
				btnDelete.Enabled = Permissions.Delete && gridItems.SelectedRows.Count > 0;
				
				panelConditions.Enabled = Permissions.Edit;
			}
			catch (Exception ex)
			{
				frmException frm = new frmException(ex);
				frm.ShowDialog();
			}
		}
		#endregion
		#region Context sensitive eventhandlers
		/// <summary>
		/// Appends each item of the hidden smartToolBar1 to the host toolbar. The host toolbar is
		/// not cleared here, so whatever it already holds stays in front.
		/// </summary>
		public override void UpdateToolbar(SmartToolBar toolbar)
		{
			try
			{
				for (int i = 0; i < smartToolBar1.Items.Count; i++)
				{
					toolbar.Items.Add(smartToolBar1.Items[i]);
				}
			}
			catch (Exception ex)
			{
				frmException frm = new frmException(ex);
				frm.ShowDialog();
			}
		}

		/// <summary>
		/// Clears the host menu first, then adds every item of the hidden contextMenuParent, so the
		/// menu shows exactly this taskpad's entries.
		/// </summary>
		public override void UpdateContextMenu(PopupMenuItem contextMenu)
		{
			try
			{
				contextMenu.Items.Clear();
				for (int i = 0; i < contextMenuParent.Items.Count; i++)
				{
					contextMenu.Items.Add(contextMenuParent.Items[i]);
				}
			}
			catch(Exception ex)
			{
				frmException frm = new frmException(ex);
				frm.ShowDialog();
			}
		}

		/// <summary>
		/// Hides the component-properties entry from anyone who is not an owner, matching the
		/// toolbar button in UpdateSecurity.
		/// </summary>
		public override void PoppingContextMenu()
		{
			try
			{
				contextMenuComponentProperties.Visible = Permissions.Owner;
			}
			catch (Exception ex)
			{
				frmException frm = new frmException(ex);
				frm.ShowDialog();
			}
		}

		#endregion
		#region Additional eventhandlers

		/// <summary>
		/// Loads the mail backup setting into the controls, with Loading true while they are
		/// filled. If the setting is missing, it is first written with defaults: disabled, no
		/// database name or connection string, auto-delete after 90 days and WinZip compression.
		/// </summary>
		public override void UpdateInformation()
		{
			try
			{
				this.Loading = true;

				using (TableSettings ts = new TableSettings(Installation, Installation.AlbeNixComputer.Pipes.Configuration))
				{
					// Get Mailbackup setting, create it first if needed.
					ISetting setting = ts.GetSettingByName("PPE_MAILBACKUP");
					// A null result means the setting has never been stored. UpdateSetting returns
					// the new record, so the same reads below work either way.
					if (setting == null)
					{
						setting = ts.UpdateSetting(Installation.User, 
							SettingTypeEnum.Mailbackup,
							"PPE_MAILBACKUP",
							SettingVersionEnum.Version1,
							new Data.Common.MailBackup(false, null, null, new TimeSpanEx(TimeSpanExOperatorEnum.Days, 90), 
							MailBackupCompressionTypeEnum.WinZip, MailBackupUserScopeEnum.Exclude,
							false, ConditionOperatorEnum.And, false, ConditionOperatorEnum.And));
					}

					chkEnable.Checked = (setting.Data as IMailBackup).Enable;
					txtDatabase.Text = (setting.Data as IMailBackup).Name;
					// An AutoDelete value of 0 means maintenance is off. In that case the box
					// shows 90 with the days entry (index 0) as a starting suggestion. Otherwise
					// the stored value is shown, and the unit index is the operator minus 3, the
					// reverse of Leaving; operator value 4 selects index 1, weeks.
					chkMaintenance.Checked = !((setting.Data as IMailBackup).AutoDelete.Value == 0);
					txtMaintValue.Value = chkMaintenance.Checked ? (setting.Data as IMailBackup).AutoDelete.Value : 90;
					comboMaintUnit.SelectedIndex = chkMaintenance.Checked ? 
						(int)(setting.Data as IMailBackup).AutoDelete.Operator - 3 : 0;
					// Only WinZip counts as compression for the checkbox, and any other stored
					// type shows it unchecked.
					chkZip.Checked = (setting.Data as IMailBackup).Compression == MailBackupCompressionTypeEnum.WinZip;
					
				}

				this.Loading = false;
			}
			catch (Exception ex)
			{
				frmException frm = new frmException(ex);
				frm.ShowDialog();
			}
		}
		/// <summary>
		/// Opens the SQL Server dialog, pre-filled with the stored connection string if there is
		/// one. On OK it stores the server name and connection string, turns backup on, persists
		/// the setting and tells the services to reload. This handler has no catch, so a missing
		/// setting throws out of the click.
		/// </summary>
		private void btnServer_Click(object sender, System.EventArgs e)
		{
			using (TableSettings ts = new TableSettings(Installation, Installation.AlbeNixComputer.Pipes.Configuration))
			{
				ISetting setting = ts.GetSettingByName("PPE_MAILBACKUP");

				if (setting == null) throw new Exception("Mailbackup settings not found.");

				using (frmSQLServer frm = new frmSQLServer(Installation))
				{
					// An empty or null stored connection string leaves the dialog at its own
					// default rather than assigning it.
					if (!string.IsNullOrEmpty((setting.Data as IMailBackup).ConnectionString))
						frm.ConnectionString = (setting.Data as IMailBackup).ConnectionString;

					if (frm.ShowDialog(this.FindForm()) == DialogResult.OK)
					{
						// The display, the stored Name and the connection string all take the
						// dialog's values together, so the text box matches what is saved.
						txtDatabase.Text = frm.SQLServer;
						(setting.Data as IMailBackup).Name = frm.SQLServer;
						(setting.Data as IMailBackup).ConnectionString = frm.ConnectionString;
						(setting.Data as IMailBackup).Enable = true;	// Yup, might as well enable it right now.

						ts.UpdateSetting(Installation.User, setting.Type, setting.Name, setting.Version, setting.Data);
						// Keeps the checkbox in step with the Enable flag just saved, without
						// reloading the setting.
						chkEnable.Checked = true;

						// Inform all services to reload.
						Folder.Component.RefreshRemoteObjects();
					}
					else
					{
						// No database chosen, so turn the backup off.
						if (string.IsNullOrEmpty((setting.Data as IMailBackup).ConnectionString))
							chkEnable.Checked = false;
					}
				}
			}
		}
		#endregion
		#endregion
	}
	#endregion
}
