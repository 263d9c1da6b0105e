/*
 * Shows and edits the anti-spam sender and recipient verification settings of one installation as
 * a task pad inside a larger admin window. UpdateInformation reads four stored settings through
 * TableSettings and creates a default for any that is missing. It fills the checkboxes, number
 * boxes and the lookup-point grid while the inherited Loading flag is set, then clears that flag.
 * After that, each checkbox or number handler reads its setting again, changes one field and
 * writes the whole setting back, so there is no separate save step. Grid buttons, double-clicks
 * and menus add, edit and delete lookup points through the folder's wizard and property dialogs.
 * Permission flags decide what is enabled or visible.
 */
#region Imports
using System;
using System.Reflection;
using System.Windows.Forms;
using System.ComponentModel;
using System.Security.Principal;
using System.IO;

using Xceed.Grid;
using Xceed.UI;
using Xceed.Editors;
using Xceed.SmartUI;
using Xceed.SmartUI.Controls.ToolBar;
using Xceed.SmartUI.Controls.MenuBar;

using QuariTo.Common;
using QuariTo.Logging;
using QuariTo.AlbeNix.Email.Admin.Common;
using QuariTo.AlbeNix.Email.Common;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Resources;
#endregion

namespace QuariTo.AlbeNix.Email.Admin.Component
{
	/// <summary>
	/// Loading, Permissions, Installation, Folder, GridSearch, StatusBarEvent and the
	/// grid-selection and status bar helpers are not declared in this class, so they come from the
	/// ucBaseTaskpad chain.
	/// </summary>
	public class ucDefTaskpad : ucBaseTaskpad
	{
		// variables
		#region Form designer generated code
		private Panel panelTop;
		/// <summary>
		/// Caption label. Its designer text is a placeholder that the constructor replaces with a
		/// resource string, as it does for the other labels, checkboxes and links.
		/// </summary>
		internal System.Windows.Forms.Label lblCaption;
		internal System.Windows.Forms.PictureBox picCaption;
		/// <summary>
		/// The toolbar, both menu bars and the image list are created with this container, so
		/// disposing it in Dispose disposes them as well.
		/// </summary>
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Toolbar that is never shown here (Visible is false). It only holds the folder
		/// properties, separator and refresh tools that UpdateToolbar adds to the host's toolbar.
		/// </summary>
		private Xceed.SmartUI.Controls.ToolBar.SmartToolBar smartToolBar1;
		private Xceed.SmartUI.Controls.ToolBar.Tool toolNewItem;
		private Xceed.SmartUI.Controls.ToolBar.SeparatorTool toolSep1;
		private Xceed.SmartUI.Controls.ToolBar.Tool toolFolderProperties;
		private ImageList imagelistItems;
		/// <summary>
		/// Grid of recipient lookup points. Each data row's Tag holds the IRecipientLookup it
		/// displays, and edit and delete read that object back.
		/// </summary>
		private Xceed.Grid.GridControl gridItems;
		private Xceed.Grid.ColumnManagerRow columnManagerRow1;
		private Xceed.Grid.DataRow dataRowTemplate1;
		private Xceed.Grid.Column colImage;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column1;
		private Xceed.Grid.DataCell celldataRowTemplate1column1;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column11;
		private Xceed.Grid.DataCell celldataRowTemplate1column11;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column12;
		private Xceed.Grid.DataCell celldataRowTemplate1column12;
		/// <summary>
		/// Hidden menu bar whose single popup holds the per-row menu. ShowItemContextMenu moves it
		/// to the click point and opens that popup.
		/// </summary>
		private Xceed.SmartUI.Controls.MenuBar.SmartMenuBar contextMenuBarItems;
		private Xceed.SmartUI.Controls.MenuBar.PopupMenuItem contextMenuItemParent;
		private Xceed.SmartUI.Controls.MenuBar.MenuItem contextMenuItemProperties;
		private Xceed.SmartUI.Controls.MenuBar.SeparatorMenuItem contextMenuItemSep1;
		private Xceed.SmartUI.Controls.MenuBar.MenuItem contextMenuItemDelete;
		private Xceed.SmartUI.Controls.MenuBar.SeparatorMenuItem contextMenuItemSep2;
		private Xceed.SmartUI.Controls.MenuBar.MenuItem contextMenuItemRefresh;
		/// <summary>
		/// Hidden menu bar whose items (new item, separator, folder properties) UpdateContextMenu
		/// copies into the host's context menu.
		/// </summary>
		private Xceed.SmartUI.Controls.MenuBar.SmartMenuBar contextMenuBar;
		private Xceed.SmartUI.Controls.MenuBar.MainMenuItem contextMenuParent;
		private Xceed.SmartUI.Controls.MenuBar.MenuItem contextMenuNewItem;
		private Xceed.SmartUI.Controls.MenuBar.SeparatorMenuItem contextMenuSep1;
		private Xceed.SmartUI.Controls.MenuBar.MenuItem contextMenuFolderProperties;
		private Xceed.Grid.Column colDomain;
		private Xceed.Grid.Column colType;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column13;
		private Xceed.Grid.DataCell celldataRowTemplate1column13;
		private Xceed.Grid.Column colPath;
		private System.Windows.Forms.Panel panel10;
		private SeparatorTool separatorTool1;
		private Tool toolRefresh;
		private WinPanel panelGroupSender;
		private WinPanel winPanel1;
		private WinPanel panelWhitelistMain;
		/// <summary>
		/// Parent of every sender-side option, so UpdateSecurity can enable or disable all of them
		/// through one property.
		/// </summary>
		private System.Windows.Forms.Panel panelSenderOptions;
		private WinPanel panelSPFActions;
		private System.Windows.Forms.LinkLabel linkSPFAction;
		private WinButton btnSPFAction;
		private System.Windows.Forms.Panel panel22;
		private System.Windows.Forms.Panel panelEnableSPF;
		private WinCheckBox chkEnableSPF;
		private System.Windows.Forms.Label lblGroupSender;
		private System.Windows.Forms.Panel panel13;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.Panel panelNeverSendDSN;
		private WinPanel panelGroupRecipient;
		private WinPanel winPanel18;
		private WinPanel winPanel19;
		private System.Windows.Forms.Label lblGroupRecipient;
		private System.Windows.Forms.Panel panel12;
		private System.Windows.Forms.PictureBox pictureBox4;
		/// <summary>
		/// Parent of the recipient-side options, including the grid and its New, Edit and Delete
		/// buttons, disabled together by UpdateSecurity.
		/// </summary>
		private System.Windows.Forms.Panel panelRecipientOptions;
		private System.Windows.Forms.Panel panelEnableHarvestProtection;
		/// <summary>
		/// Threshold stored in the address harvest setting. The Validating handler accepts only 1
		/// to 999, and Leaving turns the feature off when the value falls outside that range.
		/// </summary>
		private WinNumericTextBox txtAddressHarvestThreshold;
		private System.Windows.Forms.Label lblInvalidRecipients;
		private WinPanel winPanel2;
		private System.Windows.Forms.Panel panel6;
		private System.Windows.Forms.Panel panel1;
		private WinPanel winPanel3;
		private WinCheckBox chkRejectDelay;
		private System.Windows.Forms.Label lblDelaySeconds;
		private System.Windows.Forms.Panel panel21;
		private System.Windows.Forms.Label lblRecipientLookup;
		private Xceed.Grid.Viewers.NumericViewer numericViewer1;
		private Xceed.Grid.Editors.NumericEditor numericEditor1;
		private Xceed.Grid.Editors.TextEditor textEditor1;
		private Xceed.Grid.Editors.TextEditor textEditor2;
		private Xceed.Grid.Editors.TextEditor textEditor3;
		private System.Windows.Forms.Panel panelTopLine;
		private System.Windows.Forms.Label lblDesc;
		private System.Windows.Forms.Panel panelLeft2;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Panel panel3;
		private WinPanel panelButtons;
		private WinButton btnDel;
		private System.Windows.Forms.Panel panel5;
		private WinButton btnProperties;
		private System.Windows.Forms.Panel panelButtonsSep1;
		private WinButton btnNew;
		private WinPanel panelButtonsTop1;
		private WinPanel winPanel4;
		private WinCheckBox chkDropSMTPConnection;
		private WinPanel panelSenderCalloutAttemptConnectAction;
		private System.Windows.Forms.LinkLabel linkSenderCalloutAttemptConnectAction;
		private WinButton btnSenderCalloutAttemptConnectAction;
		private System.Windows.Forms.Panel panel4;
		private System.Windows.Forms.Panel panelSenderCalloutCheckMX;
		private WinCheckBox chkSenderCalloutCheckMX;
		private System.Windows.Forms.Panel panelSenderCalloutAttemptConnect;
		private WinCheckBox chkSenderCalloutAttemptConnect;
		private WinPanel panelSenderCalloutCheckMXAction;
		private System.Windows.Forms.LinkLabel linkSenderCalloutCheckMXAction;
		private WinButton btnSenderCalloutCheckMXAction;
		private System.Windows.Forms.Panel panel7;
		/// <summary>
		/// Delay interval stored in the address harvest setting, kept to 1 to 999 in the same two
		/// ways as the threshold.
		/// </summary>
		private WinNumericTextBox txtRejectDelay;
		private WinCheckBox chkNeverSendDSN;
		private System.Windows.Forms.Panel panelRecipVerBlacklist;
		private System.Windows.Forms.Panel panel9;
		private System.Windows.Forms.Panel panel11;
		private WinCheckBox chkRecipverBlacklistIP;
		#endregion

		#region Constructors & Destructors
		/// <summary>
		/// Setup order matters here: the designer controls must exist before fonts, saved size and
		/// resource texts are applied. Any exception is shown in an exception dialog instead of
		/// being thrown, so the control can be returned only partly set up.
		/// </summary>
		public ucDefTaskpad(StatusBarUpdateEventHandler StatusbarEventHandler)
		{
			try
			{
				// package designer code
				InitializeComponent();
	
				// UpdateFont runs first so that the font copied on the next line is the updated
				// control font. That copy replaces the bold Tahoma the designer gives the Edit
				// menu item. After this, the saved size is restored through LayoutUtils, keyed by
				// the executing assembly, which is the same key Dispose uses to save it.
				FontUtils.UpdateFont(this);
				contextMenuItemProperties.Font = new System.Drawing.Font(this.Font.Name, this.Font.Size, this.Font.Style);
			
				// load the last size of the control
				LayoutUtils.LoadControlSize(Assembly.GetExecutingAssembly(), this);

				// events
				StatusBarEvent = StatusbarEventHandler;

				// language
				lblCaption.Text = ResourceUtils.GetString("PP4_ANTISPAM_TASKLIST_RECIPVER_LBLCAPTION");
				// Designer texts such as "enable spf" are only placeholders. Every visible string
				// is replaced from resources by key, so the wording follows the installed
				// language.
				lblDesc.Text = ResourceUtils.GetString("PP4_ANTISPAM_TASKLIST_RECIPVER_LBLDESC");
				lblGroupSender.Text = ResourceUtils.GetString("PP4_ANTISPAM_TASKLIST_RECIPVER_GROUPSENDER");
				chkEnableSPF.Text = ResourceUtils.GetString("PP4_ANTISPAM_TASKLIST_RECIPVER_CHKSPF");
				linkSPFAction.Text = ResourceUtils.GetString("PP4_ANTISPAM_TASKLIST_RECIPVER_LINKSPFACTIONS");
				chkSenderCalloutCheckMX.Text = ResourceUtils.GetString("PP4_ANTISPAM_TASKLIST_RECIPVER_CHKSENDERCALLOUTCHECKMX");
				linkSenderCalloutCheckMXAction.Text = ResourceUtils.GetString("PP4_ANTISPAM_TASKLIST_RECIPVER_LINKSENDERCALLOUTCHECKMX");
				chkSenderCalloutAttemptConnect.Text = ResourceUtils.GetString("PP4_ANTISPAM_TASKLIST_RECIPVER_CHKSENDERCALLOUTATTEMPTCONNECT");
				linkSenderCalloutAttemptConnectAction.Text = ResourceUtils.GetString("PP4_ANTISPAM_TASKLIST_RECIPVER_LINKSENDERCALLOUTATTEMPTCONNECT");
				chkNeverSendDSN.Text = ResourceUtils.GetString("PP4_ANTISPAM_TASKLIST_RECIPVER_CHKNEVERSENDDSN");
				lblGroupRecipient.Text = ResourceUtils.GetString("PP4_ANTISPAM_TASKLIST_RECIPVER_GROUPRECIPIENT");
				chkDropSMTPConnection.Text = ResourceUtils.GetString("PP4_ANTISPAM_TASKLIST_RECIPVER_CHKDROPWHEN");
				lblInvalidRecipients.Text = ResourceUtils.GetString("PP4_ANTISPAM_TASKLIST_RECIPVER_LBLINVALIDRECIPIENTSFOUND");
				chkRecipverBlacklistIP.Text = ResourceUtils.GetString("PP4_ANTISPAM_TASKLIST_RECIPVER_CHKBLACKLISTIPWHENDROPPING");
				chkRejectDelay.Text = ResourceUtils.GetString("PP4_ANTISPAM_TASKLIST_RECIPVER_CHKDELAYREJECT");
				lblDelaySeconds.Text = ResourceUtils.GetString("PP4_ANTISPAM_TASKLIST_RECIPVER_LBLDELAYSEC");
				lblRecipientLookup.Text = ResourceUtils.GetString("PP4_ANTISPAM_TASKLIST_RECIPVER_LBLRECIPIENTLOOKUPPOINTS");

				// setup the image format for listing item
				colImage.CellViewer = new XceedImageViewer(imagelistItems);

				// grid language
				colDomain.Title = ResourceUtils.GetString("PP4_ANTISPAM_TASKLIST_RECIPVER_COLDOMAIN");
				// Column titles are localized here. The image column keeps its empty designer
				// title.
				colType.Title = ResourceUtils.GetString("PP4_ANTISPAM_TASKLIST_RECIPVER_COLTYPE");
				colPath.Title = ResourceUtils.GetString("PP4_ANTISPAM_TASKLIST_RECIPVER_COLPATH");
				
				// context menu language
				contextMenuNewItem.Text = ResourceUtils.GetString("PP4_ANTISPAM_TASKLIST_RECIPVER_MENU_NEWITEM");
				// The folder-properties, edit, delete and refresh items use the shared ALLFORMS_
				// keys. Only the new-item text uses a key specific to this pad.
				contextMenuFolderProperties.Text = ResourceUtils.GetString("ALLFORMS_MENU_FOLDERPROPERTIES");
				contextMenuItemProperties.Text = ResourceUtils.GetString("ALLFORMS_MENU_EDIT");
				contextMenuItemDelete.Text = ResourceUtils.GetString("ALLFORMS_MENU_DELETE");
				contextMenuItemRefresh.Text = ResourceUtils.GetString("ALLFORMS_MENU_REFRESH");

				// toolbar language
				toolFolderProperties.ToolTipText = ResourceUtils.GetString("ALLFORMS_TOOLTIP_FOLDERPROPERTIES");
				// Tooltips are set only for the two tools that smartToolBar1 holds besides the
				// separator.
				toolRefresh.ToolTipText = ResourceUtils.GetString("ALLFORMS_TOOLTIP_REFRESH");

				// buttons language
				btnNew.Text = ResourceUtils.GetString("BTN_NEW");
				// Button captions replace the designer placeholders NEW, DELETE and EDIT.
				btnDel.Text = ResourceUtils.GetString("BTN_DELETE");
				btnProperties.Text = ResourceUtils.GetString("BTN_EDIT");

				// make sure the window text boxes are big enough to fit the chinese words
				FontUtils.EnsureControlWidth(chkRejectDelay);
			}
			catch (Exception e)
			{
				// The error is reported in a modal dialog, and the constructor then returns
				// normally.
				frmException f = new frmException(e);
				f.ShowDialog();
			}
		}
		/// <summary>
		/// The size is saved only when disposing is true, and before base.Dispose tears the control
		/// down. The next constructor's LoadControlSize then gets the last size the user left.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			try
			{
				if (disposing)
				{
					// save the current size of the control
					LayoutUtils.SaveControlSize(Assembly.GetExecutingAssembly(), this);

					// dispose of objects
					if (components != null) components.Dispose();
				}
				base.Dispose( disposing );
			}
			catch (Exception e)
			{
				frmException f = new frmException(e);
				f.ShowDialog();
			}
		}
		#endregion

		#region Public functions
		/// <summary>
		/// Removes every lookup row from the grid. The option checkboxes and number boxes keep
		/// their values.
		/// </summary>
		public override void ClearInformation()
		{
			try
			{
				gridItems.DataRows.Clear();
			}
			catch(Exception e)
			{
				frmException f = new frmException(e);
				f.ShowDialog();
			}
		}

		/// <summary>
		/// New needs only Create. Delete and Edit need both a selected row and the matching
		/// permission. gridItems_SelectedRowsChanged repeats those two checks, so they stay current
		/// as the selection moves. The folder properties tool needs Owner.
		/// </summary>
		public override void UpdateSecurity()
		{
			try
			{
				// control buttons
				btnNew.Enabled = Permissions.Create;
				// With SelectionMode One, the selected count here is 0 or 1.
				btnDel.Enabled = gridItems.SelectedRows.Count > 0 && Permissions.Delete;
				btnProperties.Enabled = gridItems.SelectedRows.Count > 0 && Permissions.Edit;

				// putting this in a panel disables all the controls within
				panelSenderOptions.Enabled = Permissions.Edit;
				// Turning off the two option panels disables every checkbox, number box, link,
				// button and the grid inside them at once.
				panelRecipientOptions.Enabled = Permissions.Edit;

				// toolbar buttons
				toolNewItem.Visible = Permissions.Create;
				toolSep1.Visible = Permissions.Create;
				toolFolderProperties.Visible = Permissions.Owner;
			}
			catch(Exception e)
			{
				frmException f = new frmException(e);
				f.ShowDialog();
			}
		}

		/// <summary>
		/// Items are appended to the host toolbar. Unlike UpdateContextMenu, nothing here clears
		/// the target first.
		/// </summary>
		public override void UpdateToolbar(SmartToolBar toolbar)
		{
			try
			{
				for (int i = 0; i < smartToolBar1.Items.Count; i++)
					toolbar.Items.Add(smartToolBar1.Items[i]);
			}
			catch(Exception e)
			{
				frmException f = new frmException(e);
				f.ShowDialog();
			}
		}

		/// <summary>
		/// Clears the host's popup and fills it with the three items of contextMenuParent: new
		/// item, separator and folder properties.
		/// </summary>
		public override void UpdateContextMenu(PopupMenuItem contextMenu)
		{
			try
			{
				// remove all the items
				contextMenu.Items.Clear();

				// add the menu items from main menu
				for (int i = 0; i < contextMenuParent.Items.Count; i++)
					contextMenu.Items.Add(contextMenuParent.Items[i]);
			}
			catch(Exception e)
			{
				frmException f = new frmException(e);
				f.ShowDialog();
			}
		}
		/// <summary>
		/// Visibility is worked out each time the menu is about to open. The separator shows only
		/// when the items on both sides of it show. Example: with Create true and Owner false, New
		/// is shown, while the separator and folder properties are hidden.
		/// </summary>
		public override void PoppingContextMenu()
		{
			try
			{
				try
				{
					// context menu buttons
					contextMenuNewItem.Visible = Permissions.Create;
					contextMenuSep1.Visible = Permissions.Create && Permissions.Owner;
					contextMenuFolderProperties.Visible = Permissions.Owner;
				}
				catch(Exception e)
				{
					frmException f = new frmException(e);
					f.ShowDialog();
				}
			}
			catch( Exception e)
			{
				frmException f = new frmException(e);
				f.ShowDialog();
			}
		}

		/// <summary>
		/// Loading stays true while controls are filled. Setting Checked or Value raises
		/// CheckedChanged or ValueChanged, and without the flag those handlers would write every
		/// loaded value back to the store and might open action dialogs. The panel Enabled lines at
		/// the end of those handlers still run, so the action panels follow the loaded state.
		/// </summary>
		public override void UpdateInformation()
		{
			try
			{
				this.Loading = true;

				// save the selections of the grid
				this.SaveAndClearGridSelection(gridItems);

				// update the settings
				using (TableSettings tableSettings = new TableSettings(this.Installation, this.Installation.AlbeNixComputer.Pipes.Configuration))
				{
					// SPF
					ISetting s = tableSettings.GetSettingByName("PPE_AS_SPF");
					// When the setting is missing, a default built with false and nulls is stored,
					// and the setting returned by UpdateSetting is used. The change handlers' "not
					// found" exceptions are therefore not reached after a successful load.
					if (s == null) s = tableSettings.UpdateSetting(this.Installation.User, SettingTypeEnum.System, "PPE_AS_SPF", SettingVersionEnum.v1, new Data.Common.SPF(false, null, null, null));
					chkEnableSPF.Checked = (s.Data as ISPF).Enable;

					// verification
					s = tableSettings.GetSettingByName("PPE_AS_MX");
					// Same pattern for the MX lookup setting, stored disabled with no action
					// chosen.
					if (s == null) s = tableSettings.UpdateSetting(this.Installation.User, SettingTypeEnum.System, "PPE_AS_MX", SettingVersionEnum.v1, new Data.Common.MxLookup(false, null));
					chkSenderCalloutCheckMX.Checked = (s.Data as IMxLookup).Enable;

					// verification
					s = tableSettings.GetSettingByName("PPE_AS_SMTP");
					// Same pattern for the connect-to-sender setting.
					if (s == null) s = tableSettings.UpdateSetting(this.Installation.User, SettingTypeEnum.System, "PPE_AS_SMTP", SettingVersionEnum.v1, new Data.Common.SenderConnection(false, null));
					chkSenderCalloutAttemptConnect.Checked = (s.Data as ISenderConnection).Enable;

					// DSN
					s = tableSettings.GetSettingByName("PPE_AS_DSN");
					// Same pattern for the DSN setting. Its only flag drives chkNeverSendDSN.
					if (s == null) s = tableSettings.UpdateSetting(this.Installation.User, SettingTypeEnum.System, "PPE_AS_DSN", SettingVersionEnum.v1, new Data.Common.DSN(false));
					chkNeverSendDSN.Checked = (s.Data as IDSN).NoDSNToNonWhitelisted;

					// address harvest
					try
					{
						// Only the harvest setting has its read wrapped. If reading fails, the
						// failure is logged as a warning and the stored entry is deleted. s is
						// then set to null, so the block below stores a new default in its place.
						s = tableSettings.GetSettingByName("PPE_AS_HARVEST");
					}
					catch(Exception e)
					{
						// recreate the setting
						this.Installation.AlbeNixComputer.Log.Warn("Failed to read PPE_AS_HARVEST, recreating entry", e);
						tableSettings.DeleteSettingByName("PPE_AS_HARVEST");
						s = null;
					}

					if (s == null)
						s = tableSettings.UpdateSetting(this.Installation.User, SettingTypeEnum.System, "PPE_AS_HARVEST", SettingVersionEnum.v1, new Data.Common.AddressHarvest(false, 2, false, false, new TimeSpanEx(0, 10)));
					chkDropSMTPConnection.Checked = (s.Data as IAddressHarvest).Enable;
					// The stored threshold goes straight into the box. Validating and Leaving are
					// what hold it to 1 to 999.
					txtAddressHarvestThreshold.Value = (s.Data as IAddressHarvest).Threshold;
					chkRecipverBlacklistIP.Checked = (s.Data as IAddressHarvest).BlacklistIP;

					// Set before the delay value, so chkRejectDelay_CheckedChanged has already
					// enabled or disabled txtRejectDelay when its value is filled.
					chkRejectDelay.Checked = (s.Data as IAddressHarvest).RejectDelay;
					try
					{
						// If converting the stored interval to seconds throws, the box shows 10
						// instead.
						txtRejectDelay.Value = (s.Data as IAddressHarvest).DelayInterval.ToTimeSpan().TotalSeconds;
					}
					catch
					{
						txtRejectDelay.Value = 10;
					}

					// recipient verification	
					foreach (IRecipientLookup r in (s.Data as IAddressHarvest).LookupPoints)
					{
						if (r != null)
						{
							// add recipient verification item
							DataRow row = (DataRow)gridItems.DataRows.AddNew();
							row.Cells["IMAGE"].Value = 0;
							// An any-domain point shows localized text instead of Domain.Value.
							// The delete prompt and the edit caption reuse whatever this DOMAIN
							// cell holds.
							row.Cells["DOMAIN"].Value = (r.AnyDomain) ? ResourceUtils.GetString("PP4_ANTISPAM_TASKLIST_RECIPVER_DESCRIPTION_ANYDOMAIN") : r.Domain.Value;

							switch (r.Type)
							{
								case RecipientLookupTypeEnum.ActiveDirectory:
									row.Cells["TYPE"].Value = ResourceUtils.GetString("PP4_ANTISPAM_TASKLIST_RECIPVER_TYPE_AD");
									if (r.Path.ToUpper().StartsWith("LDAP://"))
										row.Cells["PATH"].Value = r.Path;
									else
										row.Cells["PATH"].Value = (r.UseDefaultServer) ? ResourceUtils.GetString("PP4_ANTISPAM_TASKLIST_RECIPVER_DESCRIPTION_PATH", r.Path) : 
											ResourceUtils.GetString("PP4_ANTISPAM_TASKLIST_RECIPVER_DESCRIPTION_COMPUTERANDPATH", r.Server, r.Path);
									break;
								case RecipientLookupTypeEnum.Exchange55:
									row.Cells["TYPE"].Value = ResourceUtils.GetString("PP4_ANTISPAM_TASKLIST_RECIPVER_TYPE_EX55");
									// Exchange55 and OtherLDAP points put only the server name in
									// the PATH column, through the same path format string.
									row.Cells["PATH"].Value = ResourceUtils.GetString("PP4_ANTISPAM_TASKLIST_RECIPVER_DESCRIPTION_PATH", r.Server);
									break;
								case RecipientLookupTypeEnum.OtherLDAP:
									row.Cells["TYPE"].Value = ResourceUtils.GetString("PP4_ANTISPAM_TASKLIST_RECIPVER_TYPE_OTHERLDAP");
									row.Cells["PATH"].Value = ResourceUtils.GetString("PP4_ANTISPAM_TASKLIST_RECIPVER_DESCRIPTION_PATH", r.Server);
									break;
								case RecipientLookupTypeEnum.LDAPFilter:
									row.Cells["TYPE"].Value = ResourceUtils.GetString("PP4_ANTISPAM_TASKLIST_RECIPVER_TYPE_FILTER");
									using (TableFilter t = new TableFilter(this.Installation, this.Installation.AlbeNixComputer.Pipes.Configuration))
									{
										// For a filter point, Path holds a filter id as text.
										// Convert.ToInt32 throws on non-numeric text, which ends
										// the load through the outer catch. When no filter has
										// that id, the PATH cell stays empty.
										IFilter f = t.GetFilterByID(Convert.ToInt32(r.Path));
										if (f != null)
											row.Cells["PATH"].Value = f.Name;
									}										
									break;
								default:
									break;
							}

							// update data
							row.Tag = r;
							row.Visible = false;
							row.EndEdit();
						}
					}
				}

				// restore the user interface
				this.RestoreGridSelection(gridItems);
				// The status bar gets the row count. Loading is cleared last, after every control
				// has been filled.
				this.UpdateStatusbar("", ResourceUtils.GetString("ALLFORMS_TASKLIST_LBLITEMCOUNT", this.gridItems.DataRows.Count.ToString()), 0);
				this.Loading = false;
			}
			catch(Exception e)
			{
				// Loading is cleared on failure too, otherwise every change handler and button
				// would stay blocked.
				this.Loading = false;
				frmException f = new frmException(e);
				f.ShowDialog();
			}
		}

		/// <summary>
		/// A threshold or delay outside 1 to 999 unchecks the feature that uses it. The uncheck
		/// raises CheckedChanged, which stores Enable or RejectDelay as false when not loading.
		/// Example: a threshold of 0 gives (int)0 &lt; 1, so chkDropSMTPConnection is cleared.
		/// Exceptions here, such as a Value that cannot be cast, are ignored.
		/// </summary>
		public override void Leaving()
		{
			// need to validate each situation
			try
			{
				// drop smtp connection
				if ((int)(txtAddressHarvestThreshold.Value) < 1 || (int)(txtAddressHarvestThreshold.Value) > 999)
					chkDropSMTPConnection.Checked = false;

				// reject delays
				if ((int)(txtRejectDelay.Value) < 1 || (int)(txtRejectDelay.Value) > 999)
					chkRejectDelay.Checked = false;
			}
			catch
			{
			}
		}
		#endregion

		#region Private Functions
		/// <summary>
		/// pt arrives relative to the sender. When a cell raised the event, its row is selected
		/// first, so the menu's Edit and Delete act on that row. The point is then converted
		/// through screen coordinates into this control's coordinates, where the menu bar is
		/// placed.
		/// </summary>
		private void ShowItemContextMenu(object sender, System.Drawing.Point pt)
		{
			try
			{
				if (sender is DataCell)
				{
					// select the row that the cell belongs to
					DataCell dc = (DataCell)sender;
					gridItems.SelectedRows.Clear();
					gridItems.SelectedRows.Add(dc.ParentRow);
					gridItems.CurrentRow = dc.ParentRow;
					pt = dc.PointToScreen(pt);
					pt = this.PointToClient(pt);
				}
				else
				{
					pt = gridItems.PointToScreen(pt);
					pt = this.PointToClient(pt);
				}

				// context buttons
				contextMenuItemProperties.Visible = gridItems.SelectedRows.Count > 0 && Permissions.Edit;
				contextMenuItemSep1.Visible = gridItems.SelectedRows.Count > 0 && Permissions.Edit;
				contextMenuItemDelete.Visible = gridItems.SelectedRows.Count > 0 && Permissions.Delete;
				contextMenuItemSep2.Visible = gridItems.SelectedRows.Count > 0 && Permissions.Delete;

				// hide left control
				contextMenuBarItems.Parent = this;
				contextMenuBarItems.Dock = DockStyle.None;
				contextMenuBarItems.Left = 0;
				contextMenuBarItems.Top = 0;
				contextMenuBarItems.Width = 0;
				contextMenuBarItems.Height = 0;

				// show the context menu
				contextMenuItemParent.FitHeightToLayout = false;
				contextMenuItemParent.FitWidthToLayout = false;
				// The parent item is left unsized and hidden. OpenDropDown then shows its items at
				// the bar's new position.
				contextMenuItemParent.Visible = false;
				contextMenuBarItems.Left = pt.X;
				contextMenuBarItems.Top = pt.Y;
				contextMenuItemParent.OpenDropDown();
			}
			catch(Exception e)
			{
				frmException f = new frmException(e);
				f.ShowDialog();
			}
		}
		#endregion

		#region Form Events
		/// <summary>
		/// Menu and toolbar items reuse the button handlers with empty EventArgs, so the same
		/// Loading and permission checks apply.
		/// </summary>
		private void contextMenuNewItem_Click(object sender, SmartItemClickEventArgs e)
		{
			btnNew_Click(sender, new System.EventArgs());
		}
		private void contextMenuFolderProperties_Click(object sender, SmartItemClickEventArgs e)
		{
			try
			{
				// Owner is checked again here, on top of the visibility rules, before the folder
				// properties dialog opens.
				if (Permissions.Owner)
					this.Folder.FolderProperties(this.FindForm(), false);
			}
			catch(Exception ex)
			{
				frmException f = new frmException(ex);
				f.ShowDialog();
			}
		}

		private void contextMenuItemProperties_Click(object sender, SmartItemClickEventArgs e)
		{
			btnProperties_Click(sender, new System.EventArgs());
		}

		private void contextMenuItemDelete_Click(object sender, SmartItemClickEventArgs e)
		{
			btnDel_Click(sender, new System.EventArgs());
		}

		/// <summary>
		/// Refresh runs the full load again.
		/// </summary>
		private void contextMenuItemRefresh_Click(object sender, SmartItemClickEventArgs e)
		{
			try
			{
				UpdateInformation();
			}
			catch(Exception ex)
			{
				frmException f = new frmException(ex);
				f.ShowDialog();
			}
		}
		
		/// <summary>
		/// Keeps Delete and Edit in step with the selection, using the same rules as
		/// UpdateSecurity.
		/// </summary>
		private void gridItems_SelectedRowsChanged(object sender, System.EventArgs e)
		{
			try
			{
				btnDel.Enabled = gridItems.SelectedRows.Count > 0 && Permissions.Delete;
				btnProperties.Enabled = gridItems.SelectedRows.Count > 0 && Permissions.Edit;
			}
			catch(Exception ex)
			{
				frmException f = new frmException(ex);
				f.ShowDialog();
			}
		}

		private void gridItems_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			try
			{
				// Only the Apps (context menu) key opens the menu. It is placed at the grid's Left
				// and Top.
				if (e.KeyCode != Keys.Apps) return;
				ShowItemContextMenu(sender, new System.Drawing.Point(gridItems.Left,gridItems.Top));
			}
			catch(Exception ex)
			{
				frmException f = new frmException(ex);
				f.ShowDialog();
			}
		}

		private void gridItems_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			try
			{
				// Only a right-button release opens the menu, at the mouse position relative to
				// the sender.
				if (e.Button != MouseButtons.Right) return;
				ShowItemContextMenu(sender, new System.Drawing.Point(e.X, e.Y));
			}
			catch(Exception ex)
			{
				frmException f = new frmException(ex);
				f.ShowDialog();
			}
		}

		/// <summary>
		/// The search helper is created once, on the first key press, and bound to the DOMAIN
		/// column. Each typed character is then passed to it.
		/// </summary>
		private void gridItems_KeyPress(object sender, KeyPressEventArgs e)
		{	
			if (this.GridSearch == null)
				this.GridSearch = new XceedGridSearch(gridItems, "DOMAIN");
			this.GridSearch.DoSearch(e.KeyChar);
		}

		/// <summary>
		/// The Loading check stops a second click while a load or dialog is running. A wizard that
		/// returns true causes a full reload.
		/// </summary>
		private void btnNew_Click(object sender, System.EventArgs e)
		{
			try
			{
				if (this.Loading) return;
				this.Loading = true;

				if (Permissions.Create)
				{
					if (this.Folder.NewItemWizard(ResourceUtils.GetString("PP4_ANTISPAM_WIZARD_RECIP_CAPTION"), "", "", false))
						UpdateInformation();
				}

				this.Loading = false;
			}
			catch(Exception ex)
			{
				frmException f = new frmException(ex);
				f.ShowDialog();
			}
		}

		/// <summary>
		/// Asks for confirmation using the row's DOMAIN text. It then reads the harvest setting,
		/// removes the matching lookup point, stores the setting and removes the row, so the grid
		/// and the store agree without a reload.
		/// </summary>
		private void btnDel_Click(object sender, System.EventArgs e)
		{
			try
			{
				// exit sub if the browser is refreshing
				if (this.Loading == true) return;

				if (gridItems.SelectedRows.Count > 0 && Permissions.Delete)
				{
					// get the ppe object
					DataRow dr = (DataRow)gridItems.SelectedRows[0];
					if (MessageBox.Show(FindForm(), ResourceUtils.GetString("PP4_ANTISPAM_TASKLIST_RECIPVER_DELETE_CONFIRM",dr.Cells["DOMAIN"].Value.ToString()), ResourceUtils.GetString("MSGBOX_CONFIRM_CAPTION"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
					{
						using(TableSettings tableSettings = new TableSettings(this.Installation, this.Installation.AlbeNixComputer.Pipes.Configuration))
						{
							// get the address harvesting options	
							ISetting s = tableSettings.GetSettingByName("PPE_AS_HARVEST");
							// A missing setting is reported through the catch below, and nothing
							// is removed.
							if (s == null) throw new Exception(@"Address harvest settings not found");
							IAddressHarvest a = (IAddressHarvest)s.Data;
							// The row's lookup is matched by Guid against the list that was just
							// read, not by object reference.
							RecipientLookup.FindRecipientLookup f = new RecipientLookup.FindRecipientLookup((dr.Tag as IRecipientLookup).Guid);
							IRecipientLookup r = a.LookupPoints.Find(f.FindRecipientLookupPredicate);
							a.LookupPoints.Remove(r);

							// update
							tableSettings.UpdateSetting(this.Installation.User, SettingTypeEnum.System, "PPE_AS_HARVEST", SettingVersionEnum.v1, a);
							dr.Remove();
						}

						// Refreshes the item count after the removal.
						this.UpdateStatusbar("", ResourceUtils.GetString("ALLFORMS_TASKLIST_LBLITEMCOUNT", this.gridItems.DataRows.Count.ToString()), 0);
					}
				}
			}
			catch(Exception ex)
			{
				frmException f = new frmException(ex);
				f.ShowDialog();
			}
		}

		/// <summary>
		/// The designer also wires double-click on every data cell to this handler. The property
		/// pages are chosen by the lookup's Type and are given the row's Tag object. A dialog that
		/// returns true causes a reload.
		/// </summary>
		private void btnProperties_Click(object sender, System.EventArgs e)
		{
			try
			{
				if (this.Loading) return;
				this.Loading = true;

				// check the configuration
				if (gridItems.SelectedRows.Count > 0 && Permissions.Edit)
				{
					DataRow dr = (DataRow)gridItems.SelectedRows[0];
					if (this.Folder.ItemProperties(this.FindForm(), this.Folder.Component.GetPropertyPages((dr.Tag as IRecipientLookup).Type), dr.Tag,
						ResourceUtils.GetString("PP4_ANTISPAM_RECIPVER_PROPERTIES_CAPTION", dr.Cells["DOMAIN"].Value.ToString()),
						ResourceUtils.GetString("PP4_ANTISPAM_RECIPVER_PROPERTIES_LBLTITLE"),
						ResourceUtils.GetString("PP4_ANTISPAM_RECIPVER_PROPERTIES_LBLTITLEDESC"),
						"", "", false))
						UpdateInformation();

					// Brings the host form back to the front after the dialog closes.
					this.FindForm().BringToFront();
				}

				this.Loading = false;
			}
			catch(Exception ex)
			{
				frmException f = new frmException(ex);
				f.ShowDialog();
			}
		}

		/// <summary>
		/// Stores the new Enable value, then opens the SPF action dialog when enabling while the
		/// hard-fail or soft-fail action id is still empty. panelSPFActions follows the checkbox
		/// even while loading.
		/// </summary>
		private void chkEnableSPF_CheckedChanged(object sender, System.EventArgs e)
		{
			if (!this.Loading)
			{
				using (TableSettings tableSettings = new TableSettings(this.Installation, this.Installation.AlbeNixComputer.Pipes.Configuration))
				{
					ISetting s = tableSettings.GetSettingByName("PPE_AS_SPF");
					if (s == null) throw new Exception("SPF settings not found");
					
					(s.Data as ISPF).Enable = chkEnableSPF.Checked;
					tableSettings.UpdateSetting(this.Installation.User, s.Type, s.Name, s.Version, s.Data);

					// if enabling, prompt user to select actions if none selected
					if (chkEnableSPF.Checked)
					{
						// Example: with a hard-fail action set and a soft-fail action null, the
						// second test is true, so the action dialog opens.
						if (!(s.Data as ISPF).HardFailGenericActionId.HasValue ||
							!(s.Data as ISPF).SoftFailGenericActionId.HasValue)
							btnSPFAction_Click(sender, e);
					}
				}
			}

			panelSPFActions.Enabled = chkEnableSPF.Checked;
		}

		private void linkSPFAction_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			btnSPFAction_Click(sender, new System.EventArgs());
		}
		/// <summary>
		/// Opens the SPF property pages on the stored setting object. The dialog's result is not
		/// used, and nothing is reloaded afterwards.
		/// </summary>
		private void btnSPFAction_Click(object sender, System.EventArgs e)
		{
			try
			{
				if (!this.Loading)
				{
					using (TableSettings tableSettings = new TableSettings(this.Installation, this.Installation.AlbeNixComputer.Pipes.Configuration))
					{
						ISetting s = tableSettings.GetSettingByName("PPE_AS_SPF");
						if (s == null) throw new Exception("SPF settings not found");

						// open the properties
						this.Folder.ItemProperties(
							this.FindForm(),
							this.Folder.Component.GetPropertyPages(s.Data as ISPF),
							s,
							ResourceUtils.GetString("PP4_ANTISPAM_SPF_PROPERTIES_CAPTION"),
							ResourceUtils.GetString("PP4_ANTISPAM_SPF_PROPERTIES_LBLTITLE"),
							ResourceUtils.GetString("PP4_ANTISPAM_SPF_PROPERTIES_LBLTITLEDESC"),
							"", "", false);

						this.FindForm().BringToFront();
					}
				}

				this.Loading = false;
			}
			catch(Exception ex)
			{
				frmException f = new frmException(ex);
				f.ShowDialog();
			}
		}
		/// <summary>
		/// Same pattern as SPF for the MX lookup, with a single action id to check.
		/// </summary>
		private void chkSenderCalloutCheckMX_CheckedChanged(object sender, System.EventArgs e)
		{
			if (!this.Loading)
			{
				using (TableSettings tableSettings = new TableSettings(this.Installation, this.Installation.AlbeNixComputer.Pipes.Configuration))
				{
					ISetting s = tableSettings.GetSettingByName("PPE_AS_MX");
					if (s == null) throw new Exception("Sender Verification settings not found");

					(s.Data as IMxLookup).Enable = chkSenderCalloutCheckMX.Checked;
					tableSettings.UpdateSetting(this.Installation.User, s.Type, s.Name, s.Version, s.Data);

					// if enabling, prompt user to select actions if none selected
					if (chkSenderCalloutCheckMX.Checked)
					{
						if (!(s.Data as IMxLookup).GenericActionId.HasValue)						
							btnSenderCalloutCheckMXAction_Click(sender, e);
					}
				}
			}

			panelSenderCalloutCheckMXAction.Enabled = chkSenderCalloutCheckMX.Checked;
		}

		private void linkSenderCalloutCheckMXAction_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			btnSenderCalloutCheckMXAction_Click(sender, new System.EventArgs());
		}
		/// <summary>
		/// Opens the MX lookup property pages on the stored setting. The result is not used.
		/// </summary>
		private void btnSenderCalloutCheckMXAction_Click(object sender, System.EventArgs e)
		{
			try
			{
				if (!this.Loading)
				{
					using (TableSettings tableSettings = new TableSettings(this.Installation, this.Installation.AlbeNixComputer.Pipes.Configuration))
					{
						ISetting s = tableSettings.GetSettingByName("PPE_AS_MX");
						if (s == null) throw new Exception("Sender verification settings not found");

						// open the properties
						this.Folder.ItemProperties(
							this.FindForm(),
							this.Folder.Component.GetPropertyPages(s.Data as IMxLookup),
							s,
							ResourceUtils.GetString("PP4_ANTISPAM_SENDERCALLOUT_VERIFYMX_PROPERTIES_CAPTION"),
							ResourceUtils.GetString("PP4_ANTISPAM_SENDERCALLOUT_VERIFYMX_PROPERTIES_LBLTITLE"),
							ResourceUtils.GetString("PP4_ANTISPAM_SENDERCALLOUT_VERIFYMX_PROPERTIES_LBLTITLEDESC"),
							"", "", false);

						this.FindForm().BringToFront();
					}
				}

				this.Loading = false;
			}
			catch(Exception ex)
			{
				frmException f = new frmException(ex);
				f.ShowDialog();
			}
		}

		/// <summary>
		/// Same pattern for connecting to the sender's mail server, with a single action id.
		/// </summary>
		private void chkSenderCalloutAttemptConnect_CheckedChanged(object sender, System.EventArgs e)
		{
			if (!this.Loading)
			{
				using (TableSettings tableSettings = new TableSettings(this.Installation, this.Installation.AlbeNixComputer.Pipes.Configuration))
				{
					// verify smtp email settings
					ISetting s = tableSettings.GetSettingByName("PPE_AS_SMTP");
					if (s == null) throw new Exception("Sender Verification settings not found");

					(s.Data as ISenderConnection).Enable = chkSenderCalloutAttemptConnect.Checked;
					tableSettings.UpdateSetting(this.Installation.User, s.Type, s.Name, s.Version, s.Data);

					// if enabling, prompt user to select actions if none selected
					if (chkSenderCalloutAttemptConnect.Checked)
					{
						if (!(s.Data as ISenderConnection).GenericActionId.HasValue)
							btnSenderCalloutAttemptConnectAction_Click(sender, e);
					}
				}
			}

			panelSenderCalloutAttemptConnectAction.Enabled = chkSenderCalloutAttemptConnect.Checked;
		}

		private void linkSenderCalloutAttemptConnectAction_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			btnSenderCalloutAttemptConnectAction_Click(sender, new System.EventArgs());
		}
		/// <summary>
		/// Opens the connect-to-sender property pages on the stored setting. The result is not
		/// used.
		/// </summary>
		private void btnSenderCalloutAttemptConnectAction_Click(object sender, System.EventArgs e)
		{
			try
			{
				if (!this.Loading)
				{
					using (TableSettings tableSettings = new TableSettings(this.Installation, this.Installation.AlbeNixComputer.Pipes.Configuration))
					{
						// verify smtp email settings
						ISetting s = tableSettings.GetSettingByName("PPE_AS_SMTP");
						if (s == null) throw new Exception("Sender verification settings not found");

						// open the properties
						this.Folder.ItemProperties(
							this.FindForm(),
							this.Folder.Component.GetPropertyPages(s.Data as ISenderConnection),
							s,
							ResourceUtils.GetString("PP4_ANTISPAM_SENDERCALLOUT_VERIFYSMTP_PROPERTIES_CAPTION"),
							ResourceUtils.GetString("PP4_ANTISPAM_SENDERCALLOUT_VERIFYSMTP_PROPERTIES_LBLTITLE"),
							ResourceUtils.GetString("PP4_ANTISPAM_SENDERCALLOUT_VERIFYSMTP_PROPERTIES_LBLTITLEDESC"),
							"", "", false);

						this.FindForm().BringToFront();
					}
				}

				this.Loading = false;
			}
			catch(Exception ex)
			{
				frmException f = new frmException(ex);
				f.ShowDialog();
			}
		}
		
		/// <summary>
		/// Stores the DSN flag. There is no dependent panel to toggle.
		/// </summary>
		private void chkNeverSendDSN_CheckedChanged(object sender, System.EventArgs e)
		{
			if (!this.Loading)
			{
				using (TableSettings tableSettings = new TableSettings(this.Installation, this.Installation.AlbeNixComputer.Pipes.Configuration))
				{
					ISetting s = tableSettings.GetSettingByName("PPE_AS_DSN");
					if (s == null) throw new Exception("Sender Verification settings not found");
					(s.Data as IDSN).NoDSNToNonWhitelisted = chkNeverSendDSN.Checked;
					tableSettings.UpdateSetting(this.Installation.User, s.Type, s.Name, s.Version, s.Data);
				}
			}
		}

		/// <summary>
		/// Stores Enable. When enabling with no lookup points, it asks Yes, No or Cancel. Yes runs
		/// the new-item wizard, No keeps the feature on without points, and Cancel turns it off
		/// again. The threshold box and the blacklist panel follow the checkbox.
		/// </summary>
		private void chkDropSMTPConnection_CheckedChanged(object sender, System.EventArgs e)
		{
			if (!this.Loading)
			{
				using (TableSettings tableSettings = new TableSettings(this.Installation, this.Installation.AlbeNixComputer.Pipes.Configuration))
				{
					// address harvest options
					ISetting s = tableSettings.GetSettingByName("PPE_AS_HARVEST");
					if (s == null) throw new Exception("Address harvest settings not found");
					(s.Data as IAddressHarvest).Enable = chkDropSMTPConnection.Checked;
					tableSettings.UpdateSetting(this.Installation.User, s.Type, s.Name, s.Version, s.Data);

						
					// if enabling, prompt user to add configuration if none exist
					if (chkDropSMTPConnection.Checked)
					{
						if ((s.Data as IAddressHarvest).LookupPoints.Count == 0)
						{
							DialogResult dr = MessageBox.Show(FindForm(), ResourceUtils.GetString("PP4_ANTISPAM_TASKLIST_RECIPVER_ADDRESSHARVENT_ENABLE_INFORMATION"), ResourceUtils.GetString("MSGBOX_INFORMATION_CAPTION"), MessageBoxButtons.YesNoCancel, MessageBoxIcon.Information);
							if (dr != DialogResult.Cancel)
							{
								if (dr == DialogResult.Yes)
									btnNew_Click(sender, new System.EventArgs());
							}
							else
							{
								// Unchecking here runs this handler again with Checked false. That
								// nested run stores Enable as false and disables the threshold and
								// blacklist controls, so the return skips the tail.
								chkDropSMTPConnection.Checked = false;
								return;
							}
						}
					}
				}
			}

			// panel
			txtAddressHarvestThreshold.Enabled = chkDropSMTPConnection.Checked;
			panelRecipVerBlacklist.Enabled = chkDropSMTPConnection.Checked;
		}

		/// <summary>
		/// The value is stored as an int as soon as it changes. Range checks are done only in
		/// Validating and Leaving.
		/// </summary>
		private void txtAddressHarvestThreshold_ValueChanged(object sender, System.EventArgs e)
		{
			if (!this.Loading)
			{
				using (TableSettings tableSettings = new TableSettings(this.Installation, this.Installation.AlbeNixComputer.Pipes.Configuration))
				{
					ISetting s = tableSettings.GetSettingByName("PPE_AS_HARVEST");
					if (s == null) throw new Exception("Address harvest settings not found");
					(s.Data as IAddressHarvest).Threshold = Convert.ToInt32(txtAddressHarvestThreshold.Value);
					tableSettings.UpdateSetting(this.Installation.User, s.Type, s.Name, s.Version, s.Data);
				}
			}
		}

		/// <summary>
		/// Stores RejectDelay. The delay box is enabled only while the checkbox is checked, even
		/// during loading.
		/// </summary>
		private void chkRejectDelay_CheckedChanged(object sender, System.EventArgs e)
		{
			if (!this.Loading)
			{
				using (TableSettings tableSettings = new TableSettings(this.Installation, this.Installation.AlbeNixComputer.Pipes.Configuration))
				{
					ISetting s = tableSettings.GetSettingByName("PPE_AS_HARVEST");
					if (s == null) throw new Exception("Address harvest settings not found");
					(s.Data as IAddressHarvest).RejectDelay = chkRejectDelay.Checked;
					tableSettings.UpdateSetting(this.Installation.User, s.Type, s.Name, s.Version, s.Data);
				}
			}

			txtRejectDelay.Enabled = chkRejectDelay.Checked;
		}

		/// <summary>
		/// Stores the box value as new TimeSpanEx(0, value). UpdateInformation reads it back
		/// through TotalSeconds.
		/// </summary>
		private void txtRejectDelay_ValueChanged(object sender, System.EventArgs e)
		{
			if (!this.Loading)
			{
				using (TableSettings tableSettings = new TableSettings(this.Installation, this.Installation.AlbeNixComputer.Pipes.Configuration))
				{
					ISetting s = tableSettings.GetSettingByName("PPE_AS_HARVEST");
					if (s == null) throw new Exception("Address harvest settings not found");
					(s.Data as IAddressHarvest).DelayInterval = new TimeSpanEx(0,Convert.ToInt32(txtRejectDelay.Value));
					tableSettings.UpdateSetting(this.Installation.User, s.Type, s.Name, s.Version, s.Data);
				}
			}
		}

		/// <summary>
		/// Stores the BlacklistIP flag. Its panel is enabled only while dropping connections is
		/// checked.
		/// </summary>
		private void chkRecipverBlacklistIP_CheckedChanged(object sender, System.EventArgs e)
		{
			if (!this.Loading)
			{
				using (TableSettings tableSettings = new TableSettings(this.Installation, this.Installation.AlbeNixComputer.Pipes.Configuration))
				{
					ISetting s = tableSettings.GetSettingByName("PPE_AS_HARVEST");
					if (s == null) throw new Exception("Address harvest settings not found");
					(s.Data as IAddressHarvest).BlacklistIP = chkRecipverBlacklistIP.Checked;
					tableSettings.UpdateSetting(this.Installation.User, s.Type, s.Name, s.Version, s.Data);
				}
			}
		}

		/// <summary>
		/// The designer wires this handler to both number boxes. Blocking ',', '.' and '-' keeps
		/// typing to non-negative whole numbers.
		/// </summary>
		private void txtAddressHarvestThreshold_TextBoxArea_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			if (e.KeyChar == ',' || e.KeyChar=='.' || e.KeyChar == '-')
				e.Handled = true; 
		}

		/// <summary>
		/// A value outside 1 to 999 cancels validation, which keeps focus in the box. The error
		/// message shows only when the box is enabled. Example: 1000 &gt; 999 shows the message
		/// with 1 and 999.
		/// </summary>
		private void txtAddressHarvestThreshold_Validating(object sender, CancelEventArgs e)
		{
			try
			{
				int min = 1;				
				int max = 999;
				if ((int)(sender as WinNumericTextBox).Value < min ||
					(int)(sender as WinNumericTextBox).Value > max)
				{
					if ((sender as WinNumericTextBox).Enabled)
						MessageBox.Show(FindForm(), ResourceUtils.GetString("ALLFORMS_NUMERICVALUEINVALID", min.ToString(), max.ToString()), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
					e.Cancel = true;
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// Same check as for the threshold, with the same 1 to 999 range, for the reject delay box.
		/// </summary>
		private void txtRejectDelay_Validating(object sender, CancelEventArgs e)
		{
			try
			{
				int min = 1;				
				int max = 999;
				if ((int)(sender as WinNumericTextBox).Value < min ||
					(int)(sender as WinNumericTextBox).Value > max)
				{
					if ((sender as WinNumericTextBox).Enabled)
						MessageBox.Show(FindForm(), ResourceUtils.GetString("ALLFORMS_NUMERICVALUEINVALID", min.ToString(), max.ToString()), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
					e.Cancel = true;
				}
			}
			catch
			{
			}
		}
		#endregion

		#region Windows Form Designer generated code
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
			this.toolSep1 = new Xceed.SmartUI.Controls.ToolBar.SeparatorTool();
			this.toolRefresh = new Xceed.SmartUI.Controls.ToolBar.Tool();
			this.toolNewItem = new Xceed.SmartUI.Controls.ToolBar.Tool();
			this.separatorTool1 = new Xceed.SmartUI.Controls.ToolBar.SeparatorTool();
			this.imagelistItems = new System.Windows.Forms.ImageList(this.components);
			this.gridItems = new Xceed.Grid.GridControl();
			this.colImage = new Xceed.Grid.Column();
			this.colDomain = new Xceed.Grid.Column();
			this.colPath = new Xceed.Grid.Column();
			this.colType = new Xceed.Grid.Column();
			this.dataRowTemplate1 = new Xceed.Grid.DataRow();
			this.celldataRowTemplate1column1 = new Xceed.Grid.DataCell();
			this.celldataRowTemplate1column11 = new Xceed.Grid.DataCell();
			this.celldataRowTemplate1column12 = new Xceed.Grid.DataCell();
			this.celldataRowTemplate1column13 = new Xceed.Grid.DataCell();
			this.columnManagerRow1 = new Xceed.Grid.ColumnManagerRow();
			this.cellcolumnManagerRow1column1 = new Xceed.Grid.ColumnManagerCell();
			this.cellcolumnManagerRow1column11 = new Xceed.Grid.ColumnManagerCell();
			this.cellcolumnManagerRow1column12 = new Xceed.Grid.ColumnManagerCell();
			this.cellcolumnManagerRow1column13 = new Xceed.Grid.ColumnManagerCell();
			this.contextMenuBarItems = new Xceed.SmartUI.Controls.MenuBar.SmartMenuBar(this.components);
			this.contextMenuItemParent = new Xceed.SmartUI.Controls.MenuBar.PopupMenuItem("contextMenuItemParent");
			this.contextMenuItemProperties = new Xceed.SmartUI.Controls.MenuBar.MenuItem("contextMenuItemProperties");
			this.contextMenuItemSep1 = new Xceed.SmartUI.Controls.MenuBar.SeparatorMenuItem();
			this.contextMenuItemDelete = new Xceed.SmartUI.Controls.MenuBar.MenuItem("contextMenuItemDelete");
			this.contextMenuItemSep2 = new Xceed.SmartUI.Controls.MenuBar.SeparatorMenuItem();
			this.contextMenuItemRefresh = new Xceed.SmartUI.Controls.MenuBar.MenuItem("contextMenuItemRefresh");
			this.contextMenuBar = new Xceed.SmartUI.Controls.MenuBar.SmartMenuBar(this.components);
			this.contextMenuParent = new Xceed.SmartUI.Controls.MenuBar.MainMenuItem("contextMenuParent");
			this.contextMenuNewItem = new Xceed.SmartUI.Controls.MenuBar.MenuItem("contextMenuNewItem");
			this.contextMenuSep1 = new Xceed.SmartUI.Controls.MenuBar.SeparatorMenuItem();
			this.contextMenuFolderProperties = new Xceed.SmartUI.Controls.MenuBar.MenuItem("contextMenuFolderProperties");
			this.panel10 = new System.Windows.Forms.Panel();
			this.panelGroupRecipient = new Xceed.Editors.WinPanel();
			this.winPanel18 = new Xceed.Editors.WinPanel();
			this.winPanel19 = new Xceed.Editors.WinPanel();
			this.panelRecipientOptions = new System.Windows.Forms.Panel();
			this.winPanel4 = new Xceed.Editors.WinPanel();
			this.lblRecipientLookup = new System.Windows.Forms.Label();
			this.panel21 = new System.Windows.Forms.Panel();
			this.panel1 = new System.Windows.Forms.Panel();
			this.lblDelaySeconds = new System.Windows.Forms.Label();
			this.winPanel3 = new Xceed.Editors.WinPanel();
			this.txtRejectDelay = new Xceed.Editors.WinNumericTextBox();
			this.chkRejectDelay = new Xceed.Editors.WinCheckBox();
			this.panel9 = new System.Windows.Forms.Panel();
			this.panelRecipVerBlacklist = new System.Windows.Forms.Panel();
			this.chkRecipverBlacklistIP = new Xceed.Editors.WinCheckBox();
			this.panel11 = new System.Windows.Forms.Panel();
			this.panelButtons = new Xceed.Editors.WinPanel();
			this.btnDel = new Xceed.Editors.WinButton();
			this.panel5 = new System.Windows.Forms.Panel();
			this.btnProperties = new Xceed.Editors.WinButton();
			this.panelButtonsSep1 = new System.Windows.Forms.Panel();
			this.btnNew = new Xceed.Editors.WinButton();
			this.panelButtonsTop1 = new Xceed.Editors.WinPanel();
			this.panel6 = new System.Windows.Forms.Panel();
			this.panelEnableHarvestProtection = new System.Windows.Forms.Panel();
			this.lblInvalidRecipients = new System.Windows.Forms.Label();
			this.winPanel2 = new Xceed.Editors.WinPanel();
			this.txtAddressHarvestThreshold = new Xceed.Editors.WinNumericTextBox();
			this.chkDropSMTPConnection = new Xceed.Editors.WinCheckBox();
			this.lblGroupRecipient = new System.Windows.Forms.Label();
			this.panel12 = new System.Windows.Forms.Panel();
			this.pictureBox4 = new System.Windows.Forms.PictureBox();
			this.panelGroupSender = new Xceed.Editors.WinPanel();
			this.winPanel1 = new Xceed.Editors.WinPanel();
			this.panelWhitelistMain = new Xceed.Editors.WinPanel();
			this.panelSenderOptions = new System.Windows.Forms.Panel();
			this.panelNeverSendDSN = new System.Windows.Forms.Panel();
			this.chkNeverSendDSN = new Xceed.Editors.WinCheckBox();
			this.panelSenderCalloutAttemptConnectAction = new Xceed.Editors.WinPanel();
			this.linkSenderCalloutAttemptConnectAction = new System.Windows.Forms.LinkLabel();
			this.btnSenderCalloutAttemptConnectAction = new Xceed.Editors.WinButton();
			this.panel4 = new System.Windows.Forms.Panel();
			this.panelSenderCalloutAttemptConnect = new System.Windows.Forms.Panel();
			this.chkSenderCalloutAttemptConnect = new Xceed.Editors.WinCheckBox();
			this.panelSenderCalloutCheckMXAction = new Xceed.Editors.WinPanel();
			this.linkSenderCalloutCheckMXAction = new System.Windows.Forms.LinkLabel();
			this.btnSenderCalloutCheckMXAction = new Xceed.Editors.WinButton();
			this.panel7 = new System.Windows.Forms.Panel();
			this.panelSenderCalloutCheckMX = new System.Windows.Forms.Panel();
			this.chkSenderCalloutCheckMX = new Xceed.Editors.WinCheckBox();
			this.panelSPFActions = new Xceed.Editors.WinPanel();
			this.linkSPFAction = new System.Windows.Forms.LinkLabel();
			this.btnSPFAction = new Xceed.Editors.WinButton();
			this.panel22 = new System.Windows.Forms.Panel();
			this.panelEnableSPF = new System.Windows.Forms.Panel();
			this.chkEnableSPF = new Xceed.Editors.WinCheckBox();
			this.lblGroupSender = new System.Windows.Forms.Label();
			this.panel13 = new System.Windows.Forms.Panel();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.panelTopLine = new System.Windows.Forms.Panel();
			this.lblDesc = new System.Windows.Forms.Label();
			this.panel3 = new System.Windows.Forms.Panel();
			this.panel2 = new System.Windows.Forms.Panel();
			this.panelLeft2 = new System.Windows.Forms.Panel();
			this.numericViewer1 = new Xceed.Grid.Viewers.NumericViewer();
			this.numericEditor1 = new Xceed.Grid.Editors.NumericEditor();
			this.textEditor1 = new Xceed.Grid.Editors.TextEditor();
			this.textEditor2 = new Xceed.Grid.Editors.TextEditor();
			this.textEditor3 = new Xceed.Grid.Editors.TextEditor();
			this.panelTop.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.picCaption)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.smartToolBar1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridItems)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.contextMenuBarItems)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.contextMenuBar)).BeginInit();
			this.panel10.SuspendLayout();
			this.panelGroupRecipient.SuspendLayout();
			this.winPanel18.SuspendLayout();
			this.winPanel19.SuspendLayout();
			this.panelRecipientOptions.SuspendLayout();
			this.winPanel4.SuspendLayout();
			this.panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.txtRejectDelay)).BeginInit();
			this.panelRecipVerBlacklist.SuspendLayout();
			this.panelButtons.SuspendLayout();
			this.panelEnableHarvestProtection.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.txtAddressHarvestThreshold)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).BeginInit();
			this.panelGroupSender.SuspendLayout();
			this.winPanel1.SuspendLayout();
			this.panelWhitelistMain.SuspendLayout();
			this.panelSenderOptions.SuspendLayout();
			this.panelNeverSendDSN.SuspendLayout();
			this.panelSenderCalloutAttemptConnectAction.SuspendLayout();
			this.panelSenderCalloutAttemptConnect.SuspendLayout();
			this.panelSenderCalloutCheckMXAction.SuspendLayout();
			this.panelSenderCalloutCheckMX.SuspendLayout();
			this.panelSPFActions.SuspendLayout();
			this.panelEnableSPF.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			this.panelTopLine.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericEditor1.TemplateControl)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.textEditor1.TemplateControl)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.textEditor2.TemplateControl)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.textEditor3.TemplateControl)).BeginInit();
			this.SuspendLayout();
			// 
			// panelTop
			// 
			this.panelTop.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(15)), ((System.Byte)(48)), ((System.Byte)(99)));
			this.panelTop.Controls.Add(this.lblCaption);
			this.panelTop.Controls.Add(this.picCaption);
			this.panelTop.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelTop.Location = new System.Drawing.Point(0, 74);
			this.panelTop.Name = "panelTop";
			this.panelTop.Size = new System.Drawing.Size(648, 40);
			this.panelTop.TabIndex = 26;
			// 
			// lblCaption
			// 
			this.lblCaption.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblCaption.Font = new System.Drawing.Font("Trebuchet MS", 15.75F, ((System.Drawing.FontStyle)(System.Drawing.FontStyle.Regular)), System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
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
																				this.toolFolderProperties,
																				this.toolSep1,
																				this.toolRefresh});
			this.smartToolBar1.Location = new System.Drawing.Point(0, 48);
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
			// toolSep1
			// 
			this.toolSep1.Name = "toolSep1";
			// 
			// toolRefresh
			// 
			this.toolRefresh.Image = ((System.Drawing.Image)(resources.GetObject("toolRefresh.Image")));
			this.toolRefresh.Name = "toolRefresh";
			this.toolRefresh.Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.contextMenuItemRefresh_Click);
			// 
			// toolNewItem
			// 
			this.toolNewItem.Image = ((System.Drawing.Image)(resources.GetObject("toolNewItem.Image")));
			this.toolNewItem.Name = "toolNewItem";
			this.toolNewItem.Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.contextMenuNewItem_Click);
			// 
			// separatorTool1
			// 
			this.separatorTool1.Name = "separatorTool1";
			// 
			// imagelistItems
			// 
			this.imagelistItems.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imagelistItems.ImageStream")));
			this.imagelistItems.TransparentColor = System.Drawing.Color.Magenta;
			this.imagelistItems.Images.SetKeyName(0, "");
			// 
			// gridItems
			// 
			this.gridItems.AllowCellNavigation = false;
			this.gridItems.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.gridItems.Columns.Add(this.colImage);
			this.gridItems.Columns.Add(this.colDomain);
			this.gridItems.Columns.Add(this.colPath);
			this.gridItems.Columns.Add(this.colType);
			this.gridItems.DataRowTemplate = this.dataRowTemplate1;
			this.gridItems.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gridItems.FixedColumnSplitter.Visible = false;
			this.gridItems.FixedHeaderRows.Add(this.columnManagerRow1);
			this.gridItems.GridLineBackColor = System.Drawing.Color.Transparent;
			this.gridItems.GridLineColor = System.Drawing.Color.Transparent;
			this.gridItems.Location = new System.Drawing.Point(0, 0);
			this.gridItems.Name = "gridItems";
			this.gridItems.RowSelectorPane.Visible = false;
			this.gridItems.SelectionMode = System.Windows.Forms.SelectionMode.One;
			this.gridItems.Size = new System.Drawing.Size(620, 54);
			this.gridItems.SortedColumns.AddRange(new Xceed.Grid.Column[] {
																			  this.colDomain});
			this.gridItems.TabIndex = 2;
			this.gridItems.Trimming = System.Drawing.StringTrimming.None;
			this.gridItems.UIStyle = Xceed.UI.UIStyle.Office2003;
			this.gridItems.WordWrap = false;
			this.gridItems.MouseUp += new System.Windows.Forms.MouseEventHandler(this.gridItems_MouseUp);
			this.gridItems.SelectedRowsChanged += new System.EventHandler(this.gridItems_SelectedRowsChanged);
			this.gridItems.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.gridItems_KeyPress);
			this.gridItems.KeyUp += new System.Windows.Forms.KeyEventHandler(this.gridItems_KeyUp);
			// 
			// colImage
			// 
			this.colImage.CanBeSorted = false;
			this.colImage.SortDirection = Xceed.Grid.SortDirection.None;
			this.colImage.Title = "";
			this.colImage.VisibleIndex = 0;
			this.colImage.Width = 18;
			this.colImage.Initialize("IMAGE", typeof(int));
			// 
			// colDomain
			// 
			this.colDomain.SortDirection = Xceed.Grid.SortDirection.Ascending;
			this.colDomain.VisibleIndex = 1;
			this.colDomain.Width = 200;
			this.colDomain.Initialize("DOMAIN", typeof(string));
			// 
			// colPath
			// 
			this.colPath.SortDirection = Xceed.Grid.SortDirection.None;
			this.colPath.VisibleIndex = 3;
			this.colPath.Width = 200;
			this.colPath.Initialize("PATH", typeof(string));
			// 
			// colType
			// 
			this.colType.SortDirection = Xceed.Grid.SortDirection.None;
			this.colType.VisibleIndex = 2;
			this.colType.Initialize("TYPE", typeof(string));
			// 
			// dataRowTemplate1
			// 
			this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column1);
			this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column11);
			this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column12);
			this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column13);
			// 
			// celldataRowTemplate1column1
			// 
			this.celldataRowTemplate1column1.KeyUp += new System.Windows.Forms.KeyEventHandler(this.gridItems_KeyUp);
			this.celldataRowTemplate1column1.DoubleClick += new System.EventHandler(this.btnProperties_Click);
			this.celldataRowTemplate1column1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.gridItems_MouseUp);
			this.celldataRowTemplate1column1.Initialize("IMAGE");
			// 
			// celldataRowTemplate1column11
			// 
			this.celldataRowTemplate1column11.KeyUp += new System.Windows.Forms.KeyEventHandler(this.gridItems_KeyUp);
			this.celldataRowTemplate1column11.DoubleClick += new System.EventHandler(this.btnProperties_Click);
			this.celldataRowTemplate1column11.MouseUp += new System.Windows.Forms.MouseEventHandler(this.gridItems_MouseUp);
			this.celldataRowTemplate1column11.Initialize("DOMAIN");
			// 
			// celldataRowTemplate1column12
			// 
			this.celldataRowTemplate1column12.KeyUp += new System.Windows.Forms.KeyEventHandler(this.gridItems_KeyUp);
			this.celldataRowTemplate1column12.DoubleClick += new System.EventHandler(this.btnProperties_Click);
			this.celldataRowTemplate1column12.MouseUp += new System.Windows.Forms.MouseEventHandler(this.gridItems_MouseUp);
			this.celldataRowTemplate1column12.Initialize("PATH");
			// 
			// celldataRowTemplate1column13
			// 
			this.celldataRowTemplate1column13.DoubleClick += new System.EventHandler(this.btnProperties_Click);
			this.celldataRowTemplate1column13.Initialize("TYPE");
			// 
			// columnManagerRow1
			// 
			this.columnManagerRow1.AllowColumnReorder = false;
			this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column1);
			this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column11);
			this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column12);
			this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column13);
			this.columnManagerRow1.Height = 17;
			// 
			// cellcolumnManagerRow1column1
			// 
			this.cellcolumnManagerRow1column1.Initialize("IMAGE");
			// 
			// cellcolumnManagerRow1column11
			// 
			this.cellcolumnManagerRow1column11.Initialize("DOMAIN");
			// 
			// cellcolumnManagerRow1column12
			// 
			this.cellcolumnManagerRow1column12.Initialize("PATH");
			// 
			// cellcolumnManagerRow1column13
			// 
			this.cellcolumnManagerRow1column13.Initialize("TYPE");
			// 
			// contextMenuBarItems
			// 
			this.contextMenuBarItems.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.contextMenuBarItems.Items.AddRange(new Xceed.SmartUI.SmartItem[] {
																					  this.contextMenuItemParent});
			this.contextMenuBarItems.Location = new System.Drawing.Point(0, 0);
			this.contextMenuBarItems.Name = "contextMenuBarItems";
			this.contextMenuBarItems.Size = new System.Drawing.Size(648, 24);
			this.contextMenuBarItems.TabIndex = 61;
			this.contextMenuBarItems.Text = "contextMenuBarItems";
			this.contextMenuBarItems.UIStyle = Xceed.SmartUI.UIStyle.UIStyle.Office2003;
			this.contextMenuBarItems.Visible = false;
			// 
			// contextMenuItemParent
			// 
			this.contextMenuItemParent.Items.AddRange(new Xceed.SmartUI.SmartItem[] {
																						this.contextMenuItemProperties,
																						this.contextMenuItemSep1,
																						this.contextMenuItemDelete,
																						this.contextMenuItemSep2,
																						this.contextMenuItemRefresh});
			this.contextMenuItemParent.Name = "contextMenuItemParent";
			this.contextMenuItemParent.Text = "contextMenuItemParent";
			// 
			// contextMenuItemProperties
			// 
			this.contextMenuItemProperties.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.contextMenuItemProperties.Image = ((System.Drawing.Image)(resources.GetObject("contextMenuItemProperties.Image")));
			this.contextMenuItemProperties.Name = "contextMenuItemProperties";
			this.contextMenuItemProperties.Text = "contextMenuItemProperties";
			this.contextMenuItemProperties.Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.contextMenuItemProperties_Click);
			// 
			// contextMenuItemSep1
			// 
			this.contextMenuItemSep1.Name = "contextMenuItemSep1";
			// 
			// contextMenuItemDelete
			// 
			this.contextMenuItemDelete.Image = ((System.Drawing.Image)(resources.GetObject("contextMenuItemDelete.Image")));
			this.contextMenuItemDelete.Name = "contextMenuItemDelete";
			this.contextMenuItemDelete.Text = "contextMenuItemDelete";
			this.contextMenuItemDelete.Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.contextMenuItemDelete_Click);
			// 
			// contextMenuItemSep2
			// 
			this.contextMenuItemSep2.Name = "contextMenuItemSep2";
			// 
			// contextMenuItemRefresh
			// 
			this.contextMenuItemRefresh.Image = ((System.Drawing.Image)(resources.GetObject("contextMenuItemRefresh.Image")));
			this.contextMenuItemRefresh.Name = "contextMenuItemRefresh";
			this.contextMenuItemRefresh.Text = "contextMenuItemRefresh";
			this.contextMenuItemRefresh.Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.contextMenuItemRefresh_Click);
			// 
			// contextMenuBar
			// 
			this.contextMenuBar.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.contextMenuBar.Items.AddRange(new Xceed.SmartUI.SmartItem[] {
																				 this.contextMenuParent});
			this.contextMenuBar.Location = new System.Drawing.Point(0, 24);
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
																					this.contextMenuNewItem,
																					this.contextMenuSep1,
																					this.contextMenuFolderProperties});
			this.contextMenuParent.Name = "contextMenuParent";
			this.contextMenuParent.Text = "contextMenuParent";
			// 
			// contextMenuNewItem
			// 
			this.contextMenuNewItem.Image = ((System.Drawing.Image)(resources.GetObject("contextMenuNewItem.Image")));
			this.contextMenuNewItem.Name = "contextMenuNewItem";
			this.contextMenuNewItem.Text = "contextMenuNewItem";
			this.contextMenuNewItem.Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.contextMenuNewItem_Click);
			// 
			// contextMenuSep1
			// 
			this.contextMenuSep1.Name = "contextMenuSep1";
			// 
			// contextMenuFolderProperties
			// 
			this.contextMenuFolderProperties.Image = ((System.Drawing.Image)(resources.GetObject("contextMenuFolderProperties.Image")));
			this.contextMenuFolderProperties.Name = "contextMenuFolderProperties";
			this.contextMenuFolderProperties.Text = "contextMenuFolderProperties";
			this.contextMenuFolderProperties.Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.contextMenuFolderProperties_Click);
			// 
			// panel10
			// 
			this.panel10.Controls.Add(this.panelGroupRecipient);
			this.panel10.Controls.Add(this.panelGroupSender);
			this.panel10.Controls.Add(this.panelTopLine);
			this.panel10.Controls.Add(this.panel3);
			this.panel10.Controls.Add(this.panel2);
			this.panel10.Controls.Add(this.panelLeft2);
			this.panel10.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel10.Location = new System.Drawing.Point(0, 114);
			this.panel10.Name = "panel10";
			this.panel10.Size = new System.Drawing.Size(648, 454);
			this.panel10.TabIndex = 70;
			// 
			// panelGroupRecipient
			// 
			this.panelGroupRecipient.Controls.Add(this.winPanel18);
			this.panelGroupRecipient.Controls.Add(this.panel12);
			this.panelGroupRecipient.Controls.Add(this.pictureBox4);
			this.panelGroupRecipient.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelGroupRecipient.Location = new System.Drawing.Point(8, 240);
			this.panelGroupRecipient.Name = "panelGroupRecipient";
			this.panelGroupRecipient.Padding = new System.Windows.Forms.Padding(5);
			this.panelGroupRecipient.Size = new System.Drawing.Size(632, 206);
			this.panelGroupRecipient.TabIndex = 102;
			// 
			// winPanel18
			// 
			this.winPanel18.Controls.Add(this.winPanel19);
			this.winPanel18.Dock = System.Windows.Forms.DockStyle.Fill;
			this.winPanel18.Location = new System.Drawing.Point(5, 12);
			this.winPanel18.Name = "winPanel18";
			this.winPanel18.Size = new System.Drawing.Size(622, 189);
			this.winPanel18.TabIndex = 88;
			this.winPanel18.UIStyle = Xceed.UI.UIStyle.Office2003;
			// 
			// winPanel19
			// 
			this.winPanel19.Controls.Add(this.panelRecipientOptions);
			this.winPanel19.Controls.Add(this.lblGroupRecipient);
			this.winPanel19.Dock = System.Windows.Forms.DockStyle.Fill;
			this.winPanel19.Location = new System.Drawing.Point(0, 0);
			this.winPanel19.Name = "winPanel19";
			this.winPanel19.Size = new System.Drawing.Size(622, 189);
			this.winPanel19.TabIndex = 88;
			// 
			// panelRecipientOptions
			// 
			this.panelRecipientOptions.Controls.Add(this.winPanel4);
			this.panelRecipientOptions.Controls.Add(this.lblRecipientLookup);
			this.panelRecipientOptions.Controls.Add(this.panel21);
			this.panelRecipientOptions.Controls.Add(this.panel1);
			this.panelRecipientOptions.Controls.Add(this.panel9);
			this.panelRecipientOptions.Controls.Add(this.panelRecipVerBlacklist);
			this.panelRecipientOptions.Controls.Add(this.panelButtons);
			this.panelRecipientOptions.Controls.Add(this.panel6);
			this.panelRecipientOptions.Controls.Add(this.panelEnableHarvestProtection);
			this.panelRecipientOptions.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelRecipientOptions.Location = new System.Drawing.Point(0, 16);
			this.panelRecipientOptions.Name = "panelRecipientOptions";
			this.panelRecipientOptions.Size = new System.Drawing.Size(622, 173);
			this.panelRecipientOptions.TabIndex = 1;
			// 
			// winPanel4
			// 
			this.winPanel4.BorderStyle = Xceed.Editors.EnhancedBorderStyle.Themed;
			this.winPanel4.Controls.Add(this.gridItems);
			this.winPanel4.Dock = System.Windows.Forms.DockStyle.Fill;
			this.winPanel4.Location = new System.Drawing.Point(0, 88);
			this.winPanel4.Name = "winPanel4";
			this.winPanel4.Size = new System.Drawing.Size(622, 56);
			this.winPanel4.TabIndex = 104;
			// 
			// lblRecipientLookup
			// 
			this.lblRecipientLookup.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblRecipientLookup.Location = new System.Drawing.Point(0, 72);
			this.lblRecipientLookup.Name = "lblRecipientLookup";
			this.lblRecipientLookup.Size = new System.Drawing.Size(622, 16);
			this.lblRecipientLookup.TabIndex = 87;
			this.lblRecipientLookup.Text = "recipient lookup points";
			// 
			// panel21
			// 
			this.panel21.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel21.Location = new System.Drawing.Point(0, 68);
			this.panel21.Name = "panel21";
			this.panel21.Size = new System.Drawing.Size(622, 4);
			this.panel21.TabIndex = 86;
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.lblDelaySeconds);
			this.panel1.Controls.Add(this.winPanel3);
			this.panel1.Controls.Add(this.txtRejectDelay);
			this.panel1.Controls.Add(this.chkRejectDelay);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel1.Location = new System.Drawing.Point(0, 48);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(622, 20);
			this.panel1.TabIndex = 85;
			// 
			// lblDelaySeconds
			// 
			this.lblDelaySeconds.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblDelaySeconds.Location = new System.Drawing.Point(276, 0);
			this.lblDelaySeconds.Name = "lblDelaySeconds";
			this.lblDelaySeconds.Size = new System.Drawing.Size(346, 20);
			this.lblDelaySeconds.TabIndex = 81;
			this.lblDelaySeconds.Text = "seconds";
			this.lblDelaySeconds.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// winPanel3
			// 
			this.winPanel3.Dock = System.Windows.Forms.DockStyle.Left;
			this.winPanel3.Location = new System.Drawing.Point(272, 0);
			this.winPanel3.Name = "winPanel3";
			this.winPanel3.Size = new System.Drawing.Size(4, 20);
			this.winPanel3.TabIndex = 80;
			// 
			// txtRejectDelay
			// 
			this.txtRejectDelay.AllowDropDown = false;
			this.txtRejectDelay.DataType = typeof(int);
			this.txtRejectDelay.Dock = System.Windows.Forms.DockStyle.Left;
			this.txtRejectDelay.DropDownButton = null;
			this.txtRejectDelay.DropDownControl.CausesValidation = false;
			this.txtRejectDelay.DropDownControl.Size = new System.Drawing.Size(135, 110);
			this.txtRejectDelay.DropDownControl.TabIndex = 0;
			this.txtRejectDelay.Enabled = false;
			this.txtRejectDelay.Location = new System.Drawing.Point(232, 0);
			this.txtRejectDelay.Name = "txtRejectDelay";
			this.txtRejectDelay.Size = new System.Drawing.Size(40, 20);
			this.txtRejectDelay.TabIndex = 2;
			this.txtRejectDelay.TextBoxArea.Name = "";
			this.txtRejectDelay.TextBoxArea.SelectOnFocus = true;
			this.txtRejectDelay.TextBoxArea.TabIndex = 0;
			this.txtRejectDelay.TextBoxArea.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtAddressHarvestThreshold_TextBoxArea_KeyPress);
			this.txtRejectDelay.ValueChanged += new System.EventHandler(this.txtRejectDelay_ValueChanged);
			this.txtRejectDelay.Validating += new System.ComponentModel.CancelEventHandler(this.txtRejectDelay_Validating);
			// 
			// chkRejectDelay
			// 
			this.chkRejectDelay.Checked = false;
			this.chkRejectDelay.CheckState = System.Windows.Forms.CheckState.Unchecked;
			this.chkRejectDelay.Dock = System.Windows.Forms.DockStyle.Left;
			this.chkRejectDelay.Location = new System.Drawing.Point(0, 0);
			this.chkRejectDelay.Name = "chkRejectDelay";
			this.chkRejectDelay.Size = new System.Drawing.Size(232, 20);
			this.chkRejectDelay.TabIndex = 78;
			this.chkRejectDelay.Text = "Delay invalid recipient responses";
			this.chkRejectDelay.CheckedChanged += new System.EventHandler(this.chkRejectDelay_CheckedChanged);
			// 
			// panel9
			// 
			this.panel9.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel9.Location = new System.Drawing.Point(0, 44);
			this.panel9.Name = "panel9";
			this.panel9.Size = new System.Drawing.Size(622, 4);
			this.panel9.TabIndex = 106;
			// 
			// panelRecipVerBlacklist
			// 
			this.panelRecipVerBlacklist.Controls.Add(this.chkRecipverBlacklistIP);
			this.panelRecipVerBlacklist.Controls.Add(this.panel11);
			this.panelRecipVerBlacklist.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelRecipVerBlacklist.Location = new System.Drawing.Point(0, 24);
			this.panelRecipVerBlacklist.Name = "panelRecipVerBlacklist";
			this.panelRecipVerBlacklist.Size = new System.Drawing.Size(622, 20);
			this.panelRecipVerBlacklist.TabIndex = 105;
			// 
			// chkRecipverBlacklistIP
			// 
			this.chkRecipverBlacklistIP.Checked = false;
			this.chkRecipverBlacklistIP.CheckState = System.Windows.Forms.CheckState.Unchecked;
			this.chkRecipverBlacklistIP.Dock = System.Windows.Forms.DockStyle.Left;
			this.chkRecipverBlacklistIP.Location = new System.Drawing.Point(20, 0);
			this.chkRecipverBlacklistIP.Name = "chkRecipverBlacklistIP";
			this.chkRecipverBlacklistIP.Size = new System.Drawing.Size(500, 20);
			this.chkRecipverBlacklistIP.TabIndex = 78;
			this.chkRecipverBlacklistIP.Text = "blacklist ip address when dropping smtp connection";
			this.chkRecipverBlacklistIP.CheckedChanged += new System.EventHandler(this.chkRecipverBlacklistIP_CheckedChanged);
			// 
			// panel11
			// 
			this.panel11.Dock = System.Windows.Forms.DockStyle.Left;
			this.panel11.Location = new System.Drawing.Point(0, 0);
			this.panel11.Name = "panel11";
			this.panel11.Size = new System.Drawing.Size(20, 20);
			this.panel11.TabIndex = 79;
			// 
			// panelButtons
			// 
			this.panelButtons.Controls.Add(this.btnDel);
			this.panelButtons.Controls.Add(this.panel5);
			this.panelButtons.Controls.Add(this.btnProperties);
			this.panelButtons.Controls.Add(this.panelButtonsSep1);
			this.panelButtons.Controls.Add(this.btnNew);
			this.panelButtons.Controls.Add(this.panelButtonsTop1);
			this.panelButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panelButtons.Location = new System.Drawing.Point(0, 144);
			this.panelButtons.Name = "panelButtons";
			this.panelButtons.Size = new System.Drawing.Size(622, 29);
			this.panelButtons.TabIndex = 103;
			this.panelButtons.UIStyle = Xceed.UI.UIStyle.Office2003;
			// 
			// btnDel
			// 
			this.btnDel.Dock = System.Windows.Forms.DockStyle.Left;
			this.btnDel.Image = ((System.Drawing.Image)(resources.GetObject("btnDel.Image")));
			this.btnDel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnDel.Location = new System.Drawing.Point(208, 4);
			this.btnDel.Margins = new Xceed.Editors.Margins(5, 0, 0, 0);
			this.btnDel.Name = "btnDel";
			this.btnDel.Size = new System.Drawing.Size(100, 25);
			this.btnDel.TabIndex = 6;
			this.btnDel.Text = "DELETE";
			this.btnDel.Click += new System.EventHandler(this.btnDel_Click);
			// 
			// panel5
			// 
			this.panel5.Dock = System.Windows.Forms.DockStyle.Left;
			this.panel5.Location = new System.Drawing.Point(204, 4);
			this.panel5.Name = "panel5";
			this.panel5.Size = new System.Drawing.Size(4, 25);
			this.panel5.TabIndex = 5;
			// 
			// btnProperties
			// 
			this.btnProperties.Dock = System.Windows.Forms.DockStyle.Left;
			this.btnProperties.Image = ((System.Drawing.Image)(resources.GetObject("btnProperties.Image")));
			this.btnProperties.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnProperties.Location = new System.Drawing.Point(104, 4);
			this.btnProperties.Margins = new Xceed.Editors.Margins(5, 0, 0, 0);
			this.btnProperties.Name = "btnProperties";
			this.btnProperties.Size = new System.Drawing.Size(100, 25);
			this.btnProperties.TabIndex = 1;
			this.btnProperties.Text = "EDIT";
			this.btnProperties.Click += new System.EventHandler(this.btnProperties_Click);
			// 
			// panelButtonsSep1
			// 
			this.panelButtonsSep1.Dock = System.Windows.Forms.DockStyle.Left;
			this.panelButtonsSep1.Location = new System.Drawing.Point(100, 4);
			this.panelButtonsSep1.Name = "panelButtonsSep1";
			this.panelButtonsSep1.Size = new System.Drawing.Size(4, 25);
			this.panelButtonsSep1.TabIndex = 4;
			// 
			// btnNew
			// 
			this.btnNew.Dock = System.Windows.Forms.DockStyle.Left;
			this.btnNew.Image = ((System.Drawing.Image)(resources.GetObject("btnNew.Image")));
			this.btnNew.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnNew.Location = new System.Drawing.Point(0, 4);
			this.btnNew.Margins = new Xceed.Editors.Margins(5, 0, 0, 0);
			this.btnNew.Name = "btnNew";
			this.btnNew.Size = new System.Drawing.Size(100, 25);
			this.btnNew.TabIndex = 0;
			this.btnNew.Text = "NEW";
			this.btnNew.Click += new System.EventHandler(this.btnNew_Click);
			// 
			// panelButtonsTop1
			// 
			this.panelButtonsTop1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelButtonsTop1.Location = new System.Drawing.Point(0, 0);
			this.panelButtonsTop1.Name = "panelButtonsTop1";
			this.panelButtonsTop1.Size = new System.Drawing.Size(622, 4);
			this.panelButtonsTop1.TabIndex = 0;
			// 
			// panel6
			// 
			this.panel6.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel6.Location = new System.Drawing.Point(0, 20);
			this.panel6.Name = "panel6";
			this.panel6.Size = new System.Drawing.Size(622, 4);
			this.panel6.TabIndex = 84;
			// 
			// panelEnableHarvestProtection
			// 
			this.panelEnableHarvestProtection.Controls.Add(this.lblInvalidRecipients);
			this.panelEnableHarvestProtection.Controls.Add(this.winPanel2);
			this.panelEnableHarvestProtection.Controls.Add(this.txtAddressHarvestThreshold);
			this.panelEnableHarvestProtection.Controls.Add(this.chkDropSMTPConnection);
			this.panelEnableHarvestProtection.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelEnableHarvestProtection.Location = new System.Drawing.Point(0, 0);
			this.panelEnableHarvestProtection.Name = "panelEnableHarvestProtection";
			this.panelEnableHarvestProtection.Size = new System.Drawing.Size(622, 20);
			this.panelEnableHarvestProtection.TabIndex = 1;
			// 
			// lblInvalidRecipients
			// 
			this.lblInvalidRecipients.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblInvalidRecipients.Location = new System.Drawing.Point(276, 0);
			this.lblInvalidRecipients.Name = "lblInvalidRecipients";
			this.lblInvalidRecipients.Size = new System.Drawing.Size(346, 20);
			this.lblInvalidRecipients.TabIndex = 79;
			this.lblInvalidRecipients.Text = "invalid recipients have been detected";
			this.lblInvalidRecipients.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// winPanel2
			// 
			this.winPanel2.Dock = System.Windows.Forms.DockStyle.Left;
			this.winPanel2.Location = new System.Drawing.Point(272, 0);
			this.winPanel2.Name = "winPanel2";
			this.winPanel2.Size = new System.Drawing.Size(4, 20);
			this.winPanel2.TabIndex = 80;
			// 
			// txtAddressHarvestThreshold
			// 
			this.txtAddressHarvestThreshold.AllowDropDown = false;
			this.txtAddressHarvestThreshold.DataType = typeof(int);
			this.txtAddressHarvestThreshold.Dock = System.Windows.Forms.DockStyle.Left;
			this.txtAddressHarvestThreshold.DropDownButton = null;
			this.txtAddressHarvestThreshold.DropDownControl.CausesValidation = false;
			this.txtAddressHarvestThreshold.DropDownControl.Size = new System.Drawing.Size(135, 110);
			this.txtAddressHarvestThreshold.DropDownControl.TabIndex = 0;
			this.txtAddressHarvestThreshold.Enabled = false;
			this.txtAddressHarvestThreshold.Location = new System.Drawing.Point(232, 0);
			this.txtAddressHarvestThreshold.Name = "txtAddressHarvestThreshold";
			this.txtAddressHarvestThreshold.Size = new System.Drawing.Size(40, 20);
			this.txtAddressHarvestThreshold.TabIndex = 2;
			this.txtAddressHarvestThreshold.TextBoxArea.Name = "";
			this.txtAddressHarvestThreshold.TextBoxArea.SelectOnFocus = true;
			this.txtAddressHarvestThreshold.TextBoxArea.TabIndex = 0;
			this.txtAddressHarvestThreshold.TextBoxArea.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtAddressHarvestThreshold_TextBoxArea_KeyPress);
			this.txtAddressHarvestThreshold.ValueChanged += new System.EventHandler(this.txtAddressHarvestThreshold_ValueChanged);
			this.txtAddressHarvestThreshold.Validating += new System.ComponentModel.CancelEventHandler(this.txtAddressHarvestThreshold_Validating);
			// 
			// chkDropSMTPConnection
			// 
			this.chkDropSMTPConnection.Checked = false;
			this.chkDropSMTPConnection.CheckState = System.Windows.Forms.CheckState.Unchecked;
			this.chkDropSMTPConnection.Dock = System.Windows.Forms.DockStyle.Left;
			this.chkDropSMTPConnection.Location = new System.Drawing.Point(0, 0);
			this.chkDropSMTPConnection.Name = "chkDropSMTPConnection";
			this.chkDropSMTPConnection.Size = new System.Drawing.Size(220, 20);
			this.chkDropSMTPConnection.TabIndex = 78;
			this.chkDropSMTPConnection.Text = "Drop SMTP connection when";
			this.chkDropSMTPConnection.CheckedChanged += new System.EventHandler(this.chkDropSMTPConnection_CheckedChanged);
			// 
			// lblGroupRecipient
			// 
			this.lblGroupRecipient.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblGroupRecipient.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblGroupRecipient.Location = new System.Drawing.Point(0, 0);
			this.lblGroupRecipient.Name = "lblGroupRecipient";
			this.lblGroupRecipient.Size = new System.Drawing.Size(622, 16);
			this.lblGroupRecipient.TabIndex = 0;
			this.lblGroupRecipient.Text = "recipient verification";
			this.lblGroupRecipient.UseMnemonic = false;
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
			// panelGroupSender
			// 
			this.panelGroupSender.Controls.Add(this.winPanel1);
			this.panelGroupSender.Controls.Add(this.panel13);
			this.panelGroupSender.Controls.Add(this.pictureBox1);
			this.panelGroupSender.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelGroupSender.Location = new System.Drawing.Point(8, 52);
			this.panelGroupSender.Name = "panelGroupSender";
			this.panelGroupSender.Padding = new System.Windows.Forms.Padding(5);
			this.panelGroupSender.Size = new System.Drawing.Size(632, 188);
			this.panelGroupSender.TabIndex = 70;
			// 
			// winPanel1
			// 
			this.winPanel1.Controls.Add(this.panelWhitelistMain);
			this.winPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.winPanel1.Location = new System.Drawing.Point(5, 12);
			this.winPanel1.Name = "winPanel1";
			this.winPanel1.Size = new System.Drawing.Size(622, 171);
			this.winPanel1.TabIndex = 88;
			this.winPanel1.UIStyle = Xceed.UI.UIStyle.Office2003;
			// 
			// panelWhitelistMain
			// 
			this.panelWhitelistMain.Controls.Add(this.panelSenderOptions);
			this.panelWhitelistMain.Controls.Add(this.lblGroupSender);
			this.panelWhitelistMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelWhitelistMain.Location = new System.Drawing.Point(0, 0);
			this.panelWhitelistMain.Name = "panelWhitelistMain";
			this.panelWhitelistMain.Size = new System.Drawing.Size(622, 171);
			this.panelWhitelistMain.TabIndex = 88;
			// 
			// panelSenderOptions
			// 
			this.panelSenderOptions.Controls.Add(this.panelNeverSendDSN);
			this.panelSenderOptions.Controls.Add(this.panelSenderCalloutAttemptConnectAction);
			this.panelSenderOptions.Controls.Add(this.panelSenderCalloutAttemptConnect);
			this.panelSenderOptions.Controls.Add(this.panelSenderCalloutCheckMXAction);
			this.panelSenderOptions.Controls.Add(this.panelSenderCalloutCheckMX);
			this.panelSenderOptions.Controls.Add(this.panelSPFActions);
			this.panelSenderOptions.Controls.Add(this.panelEnableSPF);
			this.panelSenderOptions.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelSenderOptions.Location = new System.Drawing.Point(0, 16);
			this.panelSenderOptions.Name = "panelSenderOptions";
			this.panelSenderOptions.Size = new System.Drawing.Size(622, 155);
			this.panelSenderOptions.TabIndex = 80;
			// 
			// panelNeverSendDSN
			// 
			this.panelNeverSendDSN.Controls.Add(this.chkNeverSendDSN);
			this.panelNeverSendDSN.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelNeverSendDSN.Location = new System.Drawing.Point(0, 138);
			this.panelNeverSendDSN.Name = "panelNeverSendDSN";
			this.panelNeverSendDSN.Size = new System.Drawing.Size(622, 20);
			this.panelNeverSendDSN.TabIndex = 19;
			// 
			// chkNeverSendDSN
			// 
			this.chkNeverSendDSN.Checked = false;
			this.chkNeverSendDSN.CheckState = System.Windows.Forms.CheckState.Unchecked;
			this.chkNeverSendDSN.Dock = System.Windows.Forms.DockStyle.Left;
			this.chkNeverSendDSN.Location = new System.Drawing.Point(0, 0);
			this.chkNeverSendDSN.Name = "chkNeverSendDSN";
			this.chkNeverSendDSN.Size = new System.Drawing.Size(600, 20);
			this.chkNeverSendDSN.TabIndex = 78;
			this.chkNeverSendDSN.Text = "never send DSN to users not in white list";
			this.chkNeverSendDSN.CheckedChanged += new System.EventHandler(this.chkNeverSendDSN_CheckedChanged);
			// 
			// panelSenderCalloutAttemptConnectAction
			// 
			this.panelSenderCalloutAttemptConnectAction.Controls.Add(this.linkSenderCalloutAttemptConnectAction);
			this.panelSenderCalloutAttemptConnectAction.Controls.Add(this.btnSenderCalloutAttemptConnectAction);
			this.panelSenderCalloutAttemptConnectAction.Controls.Add(this.panel4);
			this.panelSenderCalloutAttemptConnectAction.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelSenderCalloutAttemptConnectAction.Enabled = false;
			this.panelSenderCalloutAttemptConnectAction.Location = new System.Drawing.Point(0, 112);
			this.panelSenderCalloutAttemptConnectAction.Name = "panelSenderCalloutAttemptConnectAction";
			this.panelSenderCalloutAttemptConnectAction.Padding = new System.Windows.Forms.Padding(0, 2, 2, 2);
			this.panelSenderCalloutAttemptConnectAction.Size = new System.Drawing.Size(622, 26);
			this.panelSenderCalloutAttemptConnectAction.TabIndex = 100;
			// 
			// linkSenderCalloutAttemptConnectAction
			// 
			this.linkSenderCalloutAttemptConnectAction.ActiveLinkColor = System.Drawing.SystemColors.ControlText;
			this.linkSenderCalloutAttemptConnectAction.Dock = System.Windows.Forms.DockStyle.Fill;
			this.linkSenderCalloutAttemptConnectAction.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
			this.linkSenderCalloutAttemptConnectAction.LinkColor = System.Drawing.SystemColors.ControlText;
			this.linkSenderCalloutAttemptConnectAction.Location = new System.Drawing.Point(46, 2);
			this.linkSenderCalloutAttemptConnectAction.Name = "linkSenderCalloutAttemptConnectAction";
			this.linkSenderCalloutAttemptConnectAction.Size = new System.Drawing.Size(574, 22);
			this.linkSenderCalloutAttemptConnectAction.TabIndex = 94;
			this.linkSenderCalloutAttemptConnectAction.TabStop = true;
			this.linkSenderCalloutAttemptConnectAction.Text = "action";
			this.linkSenderCalloutAttemptConnectAction.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.linkSenderCalloutAttemptConnectAction.VisitedLinkColor = System.Drawing.SystemColors.ControlText;
			this.linkSenderCalloutAttemptConnectAction.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkSenderCalloutAttemptConnectAction_LinkClicked);
			// 
			// btnSenderCalloutAttemptConnectAction
			// 
			this.btnSenderCalloutAttemptConnectAction.CanSelect = false;
			this.btnSenderCalloutAttemptConnectAction.Dock = System.Windows.Forms.DockStyle.Left;
			this.btnSenderCalloutAttemptConnectAction.Image = ((System.Drawing.Image)(resources.GetObject("btnSenderCalloutAttemptConnectAction.Image")));
			this.btnSenderCalloutAttemptConnectAction.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnSenderCalloutAttemptConnectAction.Location = new System.Drawing.Point(16, 2);
			this.btnSenderCalloutAttemptConnectAction.Margins = new Xceed.Editors.Margins(7, 0, 0, 0);
			this.btnSenderCalloutAttemptConnectAction.Name = "btnSenderCalloutAttemptConnectAction";
			this.btnSenderCalloutAttemptConnectAction.Size = new System.Drawing.Size(30, 22);
			this.btnSenderCalloutAttemptConnectAction.TabIndex = 6;
			this.btnSenderCalloutAttemptConnectAction.TabStop = false;
			this.btnSenderCalloutAttemptConnectAction.Click += new System.EventHandler(this.btnSenderCalloutAttemptConnectAction_Click);
			// 
			// panel4
			// 
			this.panel4.Dock = System.Windows.Forms.DockStyle.Left;
			this.panel4.Location = new System.Drawing.Point(0, 2);
			this.panel4.Name = "panel4";
			this.panel4.Size = new System.Drawing.Size(16, 22);
			this.panel4.TabIndex = 96;
			// 
			// panelSenderCalloutAttemptConnect
			// 
			this.panelSenderCalloutAttemptConnect.Controls.Add(this.chkSenderCalloutAttemptConnect);
			this.panelSenderCalloutAttemptConnect.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelSenderCalloutAttemptConnect.Location = new System.Drawing.Point(0, 92);
			this.panelSenderCalloutAttemptConnect.Name = "panelSenderCalloutAttemptConnect";
			this.panelSenderCalloutAttemptConnect.Size = new System.Drawing.Size(622, 20);
			this.panelSenderCalloutAttemptConnect.TabIndex = 102;
			// 
			// chkSenderCalloutAttemptConnect
			// 
			this.chkSenderCalloutAttemptConnect.Checked = false;
			this.chkSenderCalloutAttemptConnect.CheckState = System.Windows.Forms.CheckState.Unchecked;
			this.chkSenderCalloutAttemptConnect.Dock = System.Windows.Forms.DockStyle.Left;
			this.chkSenderCalloutAttemptConnect.Location = new System.Drawing.Point(0, 0);
			this.chkSenderCalloutAttemptConnect.Name = "chkSenderCalloutAttemptConnect";
			this.chkSenderCalloutAttemptConnect.Size = new System.Drawing.Size(375, 20);
			this.chkSenderCalloutAttemptConnect.TabIndex = 78;
			this.chkSenderCalloutAttemptConnect.Text = "attempt to connect to mail server";
			this.chkSenderCalloutAttemptConnect.CheckedChanged += new System.EventHandler(this.chkSenderCalloutAttemptConnect_CheckedChanged);
			// 
			// panelSenderCalloutCheckMXAction
			// 
			this.panelSenderCalloutCheckMXAction.Controls.Add(this.linkSenderCalloutCheckMXAction);
			this.panelSenderCalloutCheckMXAction.Controls.Add(this.btnSenderCalloutCheckMXAction);
			this.panelSenderCalloutCheckMXAction.Controls.Add(this.panel7);
			this.panelSenderCalloutCheckMXAction.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelSenderCalloutCheckMXAction.Enabled = false;
			this.panelSenderCalloutCheckMXAction.Location = new System.Drawing.Point(0, 66);
			this.panelSenderCalloutCheckMXAction.Name = "panelSenderCalloutCheckMXAction";
			this.panelSenderCalloutCheckMXAction.Padding = new System.Windows.Forms.Padding(0, 2, 2, 2);
			this.panelSenderCalloutCheckMXAction.Size = new System.Drawing.Size(622, 26);
			this.panelSenderCalloutCheckMXAction.TabIndex = 103;
			// 
			// linkSenderCalloutCheckMXAction
			// 
			this.linkSenderCalloutCheckMXAction.ActiveLinkColor = System.Drawing.SystemColors.ControlText;
			this.linkSenderCalloutCheckMXAction.Dock = System.Windows.Forms.DockStyle.Fill;
			this.linkSenderCalloutCheckMXAction.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
			this.linkSenderCalloutCheckMXAction.LinkColor = System.Drawing.SystemColors.ControlText;
			this.linkSenderCalloutCheckMXAction.Location = new System.Drawing.Point(46, 2);
			this.linkSenderCalloutCheckMXAction.Name = "linkSenderCalloutCheckMXAction";
			this.linkSenderCalloutCheckMXAction.Size = new System.Drawing.Size(574, 22);
			this.linkSenderCalloutCheckMXAction.TabIndex = 94;
			this.linkSenderCalloutCheckMXAction.TabStop = true;
			this.linkSenderCalloutCheckMXAction.Text = "action";
			this.linkSenderCalloutCheckMXAction.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.linkSenderCalloutCheckMXAction.VisitedLinkColor = System.Drawing.SystemColors.ControlText;
			this.linkSenderCalloutCheckMXAction.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkSenderCalloutCheckMXAction_LinkClicked);
			// 
			// btnSenderCalloutCheckMXAction
			// 
			this.btnSenderCalloutCheckMXAction.CanSelect = false;
			this.btnSenderCalloutCheckMXAction.Dock = System.Windows.Forms.DockStyle.Left;
			this.btnSenderCalloutCheckMXAction.Image = ((System.Drawing.Image)(resources.GetObject("btnSenderCalloutCheckMXAction.Image")));
			this.btnSenderCalloutCheckMXAction.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnSenderCalloutCheckMXAction.Location = new System.Drawing.Point(16, 2);
			this.btnSenderCalloutCheckMXAction.Margins = new Xceed.Editors.Margins(7, 0, 0, 0);
			this.btnSenderCalloutCheckMXAction.Name = "btnSenderCalloutCheckMXAction";
			this.btnSenderCalloutCheckMXAction.Size = new System.Drawing.Size(30, 22);
			this.btnSenderCalloutCheckMXAction.TabIndex = 6;
			this.btnSenderCalloutCheckMXAction.TabStop = false;
			this.btnSenderCalloutCheckMXAction.Click += new System.EventHandler(this.btnSenderCalloutCheckMXAction_Click);
			// 
			// panel7
			// 
			this.panel7.Dock = System.Windows.Forms.DockStyle.Left;
			this.panel7.Location = new System.Drawing.Point(0, 2);
			this.panel7.Name = "panel7";
			this.panel7.Size = new System.Drawing.Size(16, 22);
			this.panel7.TabIndex = 96;
			// 
			// panelSenderCalloutCheckMX
			// 
			this.panelSenderCalloutCheckMX.Controls.Add(this.chkSenderCalloutCheckMX);
			this.panelSenderCalloutCheckMX.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelSenderCalloutCheckMX.Location = new System.Drawing.Point(0, 46);
			this.panelSenderCalloutCheckMX.Name = "panelSenderCalloutCheckMX";
			this.panelSenderCalloutCheckMX.Size = new System.Drawing.Size(622, 20);
			this.panelSenderCalloutCheckMX.TabIndex = 101;
			// 
			// chkSenderCalloutCheckMX
			// 
			this.chkSenderCalloutCheckMX.Checked = false;
			this.chkSenderCalloutCheckMX.CheckState = System.Windows.Forms.CheckState.Unchecked;
			this.chkSenderCalloutCheckMX.Dock = System.Windows.Forms.DockStyle.Left;
			this.chkSenderCalloutCheckMX.Location = new System.Drawing.Point(0, 0);
			this.chkSenderCalloutCheckMX.Name = "chkSenderCalloutCheckMX";
			this.chkSenderCalloutCheckMX.Size = new System.Drawing.Size(375, 20);
			this.chkSenderCalloutCheckMX.TabIndex = 78;
			this.chkSenderCalloutCheckMX.Text = "check for MX record";
			this.chkSenderCalloutCheckMX.CheckedChanged += new System.EventHandler(this.chkSenderCalloutCheckMX_CheckedChanged);
			// 
			// panelSPFActions
			// 
			this.panelSPFActions.Controls.Add(this.linkSPFAction);
			this.panelSPFActions.Controls.Add(this.btnSPFAction);
			this.panelSPFActions.Controls.Add(this.panel22);
			this.panelSPFActions.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelSPFActions.Enabled = false;
			this.panelSPFActions.Location = new System.Drawing.Point(0, 20);
			this.panelSPFActions.Name = "panelSPFActions";
			this.panelSPFActions.Padding = new System.Windows.Forms.Padding(0, 2, 2, 2);
			this.panelSPFActions.Size = new System.Drawing.Size(622, 26);
			this.panelSPFActions.TabIndex = 1;
			// 
			// linkSPFAction
			// 
			this.linkSPFAction.ActiveLinkColor = System.Drawing.SystemColors.ControlText;
			this.linkSPFAction.Dock = System.Windows.Forms.DockStyle.Fill;
			this.linkSPFAction.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
			this.linkSPFAction.LinkColor = System.Drawing.SystemColors.ControlText;
			this.linkSPFAction.Location = new System.Drawing.Point(46, 2);
			this.linkSPFAction.Name = "linkSPFAction";
			this.linkSPFAction.Size = new System.Drawing.Size(574, 22);
			this.linkSPFAction.TabIndex = 94;
			this.linkSPFAction.TabStop = true;
			this.linkSPFAction.Text = "actions";
			this.linkSPFAction.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.linkSPFAction.VisitedLinkColor = System.Drawing.SystemColors.ControlText;
			this.linkSPFAction.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkSPFAction_LinkClicked);
			// 
			// btnSPFAction
			// 
			this.btnSPFAction.CanSelect = false;
			this.btnSPFAction.Dock = System.Windows.Forms.DockStyle.Left;
			this.btnSPFAction.Image = ((System.Drawing.Image)(resources.GetObject("btnSPFAction.Image")));
			this.btnSPFAction.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnSPFAction.Location = new System.Drawing.Point(16, 2);
			this.btnSPFAction.Margins = new Xceed.Editors.Margins(7, 0, 0, 0);
			this.btnSPFAction.Name = "btnSPFAction";
			this.btnSPFAction.Size = new System.Drawing.Size(30, 22);
			this.btnSPFAction.TabIndex = 6;
			this.btnSPFAction.TabStop = false;
			this.btnSPFAction.Click += new System.EventHandler(this.btnSPFAction_Click);
			// 
			// panel22
			// 
			this.panel22.Dock = System.Windows.Forms.DockStyle.Left;
			this.panel22.Location = new System.Drawing.Point(0, 2);
			this.panel22.Name = "panel22";
			this.panel22.Size = new System.Drawing.Size(16, 22);
			this.panel22.TabIndex = 95;
			// 
			// panelEnableSPF
			// 
			this.panelEnableSPF.Controls.Add(this.chkEnableSPF);
			this.panelEnableSPF.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelEnableSPF.Location = new System.Drawing.Point(0, 0);
			this.panelEnableSPF.Name = "panelEnableSPF";
			this.panelEnableSPF.Size = new System.Drawing.Size(622, 20);
			this.panelEnableSPF.TabIndex = 0;
			// 
			// chkEnableSPF
			// 
			this.chkEnableSPF.Checked = false;
			this.chkEnableSPF.CheckState = System.Windows.Forms.CheckState.Unchecked;
			this.chkEnableSPF.Dock = System.Windows.Forms.DockStyle.Left;
			this.chkEnableSPF.Location = new System.Drawing.Point(0, 0);
			this.chkEnableSPF.Name = "chkEnableSPF";
			this.chkEnableSPF.Size = new System.Drawing.Size(450, 20);
			this.chkEnableSPF.TabIndex = 78;
			this.chkEnableSPF.Text = "enable spf";
			this.chkEnableSPF.CheckedChanged += new System.EventHandler(this.chkEnableSPF_CheckedChanged);
			// 
			// lblGroupSender
			// 
			this.lblGroupSender.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblGroupSender.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblGroupSender.Location = new System.Drawing.Point(0, 0);
			this.lblGroupSender.Name = "lblGroupSender";
			this.lblGroupSender.Size = new System.Drawing.Size(622, 16);
			this.lblGroupSender.TabIndex = 0;
			this.lblGroupSender.Text = "sender verification";
			// 
			// panel13
			// 
			this.panel13.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel13.Location = new System.Drawing.Point(5, 7);
			this.panel13.Name = "panel13";
			this.panel13.Size = new System.Drawing.Size(622, 5);
			this.panel13.TabIndex = 90;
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
			// panelTopLine
			// 
			this.panelTopLine.Controls.Add(this.lblDesc);
			this.panelTopLine.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelTopLine.Location = new System.Drawing.Point(8, 0);
			this.panelTopLine.Name = "panelTopLine";
			this.panelTopLine.Padding = new System.Windows.Forms.Padding(5);
			this.panelTopLine.Size = new System.Drawing.Size(632, 52);
			this.panelTopLine.TabIndex = 103;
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
			// panel3
			// 
			this.panel3.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel3.Location = new System.Drawing.Point(8, 446);
			this.panel3.Name = "panel3";
			this.panel3.Size = new System.Drawing.Size(632, 8);
			this.panel3.TabIndex = 106;
			// 
			// panel2
			// 
			this.panel2.Dock = System.Windows.Forms.DockStyle.Right;
			this.panel2.Location = new System.Drawing.Point(640, 0);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(8, 454);
			this.panel2.TabIndex = 105;
			// 
			// panelLeft2
			// 
			this.panelLeft2.Dock = System.Windows.Forms.DockStyle.Left;
			this.panelLeft2.Location = new System.Drawing.Point(0, 0);
			this.panelLeft2.Name = "panelLeft2";
			this.panelLeft2.Size = new System.Drawing.Size(8, 454);
			this.panelLeft2.TabIndex = 104;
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
			// ucDefTaskpad
			// 
			this.BackColor = System.Drawing.SystemColors.Window;
			this.Controls.Add(this.panel10);
			this.Controls.Add(this.panelTop);
			this.Controls.Add(this.smartToolBar1);
			this.Controls.Add(this.contextMenuBar);
			this.Controls.Add(this.contextMenuBarItems);
			this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Name = "ucDefTaskpad";
			this.Size = new System.Drawing.Size(648, 568);
			this.panelTop.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.picCaption)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.smartToolBar1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridItems)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.contextMenuBarItems)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.contextMenuBar)).EndInit();
			this.panel10.ResumeLayout(false);
			this.panelGroupRecipient.ResumeLayout(false);
			this.panelGroupRecipient.PerformLayout();
			this.winPanel18.ResumeLayout(false);
			this.winPanel19.ResumeLayout(false);
			this.panelRecipientOptions.ResumeLayout(false);
			this.winPanel4.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.txtRejectDelay)).EndInit();
			this.panelRecipVerBlacklist.ResumeLayout(false);
			this.panelButtons.ResumeLayout(false);
			this.panelEnableHarvestProtection.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.txtAddressHarvestThreshold)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).EndInit();
			this.panelGroupSender.ResumeLayout(false);
			this.panelGroupSender.PerformLayout();
			this.winPanel1.ResumeLayout(false);
			this.panelWhitelistMain.ResumeLayout(false);
			this.panelSenderOptions.ResumeLayout(false);
			this.panelNeverSendDSN.ResumeLayout(false);
			this.panelSenderCalloutAttemptConnectAction.ResumeLayout(false);
			this.panelSenderCalloutAttemptConnect.ResumeLayout(false);
			this.panelSenderCalloutCheckMXAction.ResumeLayout(false);
			this.panelSenderCalloutCheckMX.ResumeLayout(false);
			this.panelSPFActions.ResumeLayout(false);
			this.panelEnableSPF.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			this.panelTopLine.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.numericEditor1.TemplateControl)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.textEditor1.TemplateControl)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.textEditor2.TemplateControl)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.textEditor3.TemplateControl)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion
	}
}
