/*
 * Drives the taskpad shown for one installation node: the constructor replaces the designer's
 * placeholder texts with resource strings, and UpdateSecurity sets which rows, groups, toolbar
 * tools and menu items are visible from the installation's connection and administrator state.
 * Link labels, toolbar tools and context menu items all forward to the button handlers, so each
 * action has one implementation. Handlers that change the connection call UpdateSecurity
 * afterwards to bring the layout back in line with the installation. The host pulls the hidden
 * toolbar and menu items into its own bars through UpdateToolbar and UpdateContextMenu. Exceptions
 * are caught in each handler and shown in frmException rather than propagated.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Xceed.SmartUI.Controls.ToolBar;
using Xceed.SmartUI.Controls.MenuBar;

using QuariTo.AlbeNix.Email.Admin.Common;
using QuariTo.AlbeNix.Email.Resources;

using QuariTo.AlbeNix.Email.Admin;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Common;

namespace QuariTo.AlbeNix.Email.Admin.Common
{
	/// <summary>
	/// All needed logic behind the installation taskpad
	/// </summary>
	public partial class ucInstallationTaskpad : ucBaseTaskpad
	{
		#region Members for this control
		/// <summary>
		/// Set once by the constructor and read by every handler below; the taskpad holds no other
		/// state about the installation.
		/// </summary>
		private IAlbeNixEmailInstallation _installation;
		#endregion

		#region Constructor
		public ucInstallationTaskpad(IAlbeNixEmailInstallation installation, StatusBarUpdateEventHandler statusbarEventHandler)
		{
			try
			{
				// InitializeComponent must run first, because the font and size helpers and all
				// the text assignments below work on the controls it creates.
				InitializeComponent();
				FontUtils.UpdateFont(this);
				// Restores a stored control size keyed by the executing assembly; Dispose saves it
				// back with the matching SaveControlSize call.
				LayoutUtils.LoadControlSize(System.Reflection.Assembly.GetExecutingAssembly(), this);
				
				_installation = installation;
				StatusBarEvent = statusbarEventHandler;

				#region language constants 
				// A local computer shows the installation Name and a remote one shows the
				// computer's DisplayName. The login dialog title and the disconnect and remove
				// confirmations reuse this text.
				lblCaption.Text = _installation.AlbeNixComputer.IsLocal ? _installation.Name : _installation.AlbeNixComputer.DisplayName;

				lblDesc.Text = ResourceUtils.GetString("PP_COMPUTERPAD_TASKPAD_LBLDESC");

				lblGroupConnection.Text = ResourceUtils.GetString("PP_COMPUTERPAD_TASKPAD_SUBCAPTION1");
				linkConnect.Text = ResourceUtils.GetString("PP_COMPUTERPAD_TASKPAD_LINKCONNECT");
				linkDisconnect.Text = ResourceUtils.GetString("PP_COMPUTERPAD_TASKPAD_LINKDISCONNECT");
				linkRemove.Text = ResourceUtils.GetString("PP_COMPUTERPAD_TASKPAD_LINKREMOVE");
				chkAuto.Text = ResourceUtils.GetString("PP_COMPUTERPAD_TASKPAD_CHKAUTOCONNECT");

				lblGroupSecurity.Text = ResourceUtils.GetString("PP_COMPUTERPAD_TASKPAD_SUBCAPTION2");
				linkSecurity.Text = ResourceUtils.GetString("PP_COMPUTERPAD_TASKPAD_LINKSECURITY");
				linkLicenses.Text = ResourceUtils.GetString("PP_COMPUTERPAD_TASKPAD_LINKLICENSES");

				lblGroupConfig.Text = ResourceUtils.GetString("PP_COMPUTERPAD_TASKPAD_SUBCAPTION4");
				linkConfig.Text = ResourceUtils.GetString("PP_COMPUTERPAD_TASKPAD_LINKCONFIGURATION");
				linkSysparams.Text = ResourceUtils.GetString("PP_COMPUTERPAD_TASKPAD_LINKSYSPARAMS");
				linkUpdates.Text = ResourceUtils.GetString("PP_COMPUTERPAD_TASKPAD_TASKAUTOMATICUPDATES");
				linkImportConfig.Text = ResourceUtils.GetString("PP_COMPUTERPAD_TASKPAD_TASKIMPORTCONFIG");
				linkExportConfig.Text = ResourceUtils.GetString("PP_COMPUTERPAD_TASKPAD_TASKEXPORTCONFIG");

				contextMenuConnect.Text = ResourceUtils.GetString("PP_COMPUTERPAD_TASKPAD_MENU_CONNECT");
				contextMenuDisonnect.Text = ResourceUtils.GetString("PP_COMPUTERPAD_TASKPAD_MENU_DISCONNECT");
				toolConnect.ToolTipText = ResourceUtils.GetString("PP_COMPUTERPAD_TASKPAD_TOOLTIP_CONNECT");
				toolDisconnect.ToolTipText = ResourceUtils.GetString("PP_COMPUTERPAD_TASKPAD_TOOLTIP_DISCONNECT");
				#endregion
			}
			catch (Exception ex)
			{
				// A failure here is reported but not rethrown, so the constructor still returns a
				// control, possibly with some texts left at their designer defaults.
				new frmException(ex).ShowDialog();
			}
		}
		#endregion
		#region Dispose
		protected override void Dispose(bool disposing)
		{
			try
			{
				if (disposing)
				{
					// Runs only on explicit disposal, before the designer components are released.
					LayoutUtils.SaveControlSize(System.Reflection.Assembly.GetExecutingAssembly(), this);

					if (components != null)
					{
						components.Dispose();
					}
				}
				base.Dispose(disposing);
			}
			catch (Exception ex)
			{
				new frmException(ex).ShowDialog();
			}
		}
		#endregion

		#region taskpad functions 
		public override void UpdateToolbar(SmartToolBar toolbar)
		{
			try
			{
				// Adds the same Tool instances that UpdateSecurity shows and hides. Unlike
				// UpdateContextMenu, the host toolbar is not cleared first.
				for (int i = 0; i < smartToolBar1.Items.Count; i++)
				{
					toolbar.Items.Add(smartToolBar1.Items[i]);
				}
			}
			catch (Exception ex)
			{
				new frmException(ex).ShowDialog();
			}
		}

		public override void UpdateContextMenu(PopupMenuItem contextMenu)
		{
			try
			{
				// Clears the host menu first, so repeated calls leave only the connect and
				// disconnect items.
				contextMenu.Items.Clear();
				for (int i = 0; i < contextMenuParent.Items.Count; i++)
				{
					contextMenu.Items.Add(contextMenuParent.Items[i]);
				}
			}
			catch (Exception ex)
			{
				new frmException(ex).ShowDialog();
			}
		}

		public override void UpdateSecurity()
		{
			try
			{
				// Connected shows Disconnect and hides Connect and Remove; disconnected is the
				// reverse. For example, a connected non-administrator sees only Disconnect and
				// auto-connect in the connection group, with the security and configuration groups
				// hidden.
				if (_installation.Connected)
				{
					toolDisconnect.Visible = true;
					toolConnect.Visible = false;
				}
				else
				{
					toolConnect.Visible = true;
					toolDisconnect.Visible = false;
				}

				panelConnect.Visible = (!_installation.Connected);
				contextMenuConnect.Visible = (!_installation.Connected);

				panelDisconnect.Visible = (_installation.Connected);
				contextMenuDisonnect.Visible = (_installation.Connected);

				panelRemove.Visible = !_installation.Connected;

				// The checkbox handler is attached to Click in the designer, not CheckedChanged.
				chkAuto.Checked = _installation.AutoConnect;

				if (_installation.Connected)
				{
					Boolean isAdministrator = _installation.AdministratorPermissions;
					panelGroupSecurity.Visible = isAdministrator;
					panelGroupConfigNew.Visible = isAdministrator;

					// The updates row stays visible inside the configuration group but is greyed
					// out unless the SoftUpdate component is installed on the computer.
					panelUpdates.Enabled = ProductInformation.AlbeNixComponentInstalled(_installation.Computer, AlbeNixComponentEnum.SoftUpdate);
					panelLicenses.Enabled = true;

					// Export and import rows appear only when the user is an administrator and the
					// named system parameter is true; false is passed as the second argument of
					// each lookup.
					panelExportConfig.Visible = (isAdministrator && _installation.GetSystemParameter("SYS_SHOW_EXPORT", false));
					panelImportConfig.Visible = (isAdministrator && _installation.GetSystemParameter("SYS_SHOW_IMPORT", false));
				}
				else
				{
					// When disconnected, every administrative group is hidden regardless of
					// permissions.
					panelGroupSecurity.Visible = false;
					panelGroupConfigNew.Visible = false;
					panelExportConfig.Visible = false;
					panelImportConfig.Visible = false;
				}
			}
			catch (Exception ex)
			{
				new frmException(ex).ShowDialog();
			}
		}
		#endregion

		#region menu 
		private void contextMenuConnect_Click(object sender, Xceed.SmartUI.SmartItemClickEventArgs e)
		{
			// Forwards to the button handler with an empty EventArgs; the button handlers do not
			// read their arguments.
			btnConnect_Click(sender, new EventArgs());
		}

		private void contextMenuDisonnect_Click(object sender, Xceed.SmartUI.SmartItemClickEventArgs e)
		{
			btnDisconnect_Click(sender, new EventArgs());
		}
		#endregion
		#region linklables - connect/disconnect/remove
		private void linkConnect_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			// Each link label mirrors its icon button so that both do the same work.
			btnConnect_Click(sender, new EventArgs());
		}

		private void linkDisconnect_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			btnDisconnect_Click(sender, new EventArgs());
		}

		private void linkRemove_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			btnRemove_Click(sender, new EventArgs());
		}
		#endregion
		#region linklables - security/licenses
		private void linkSecurity_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			btnSecurity_Click(sender, new EventArgs());
		}

		private void linkLicenses_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			btnLicenses_Click(sender, new EventArgs());
		}
		#endregion
		#region linklables - config/sysparams/updates
		private void linkConfig_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			btnConfig_Click(sender, new EventArgs());
		}

		private void linkSysparams_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			btnSysparams_Click(sender, new EventArgs());
		}

		private void linkUpdates_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			btnUpdates_Click(sender, new EventArgs());
		}
		#endregion
		#region linklables - config - import/export
		private void linkImportConfig_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			btnImportConfig_Click(sender, new EventArgs());
		}

		private void linkExportConfig_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			btnExportConfig_Click(sender, new EventArgs());
		}
		#endregion

		#region button functions - logon/logon-settings
		private void btnConnect_Click(object sender, EventArgs e)
		{
			try
			{
				using (frmLogin form = new frmLogin(lblCaption.Text))
				{
					// A cancelled login returns before UpdateSecurity, leaving the UI unchanged.
					if (form.ShowDialog(this) != DialogResult.OK)
					{
						return;
					}
					try
					{
						using (ProgressForm progress = new ProgressForm(this, ResourceUtils.GetString("PP_COMPUTERPAD_TASKPAD_LOGON_WAITFORSTART"), false))
						{
							// Builds Windows-type credentials from the entered user name; the
							// third value is "internal" when InternalLogin is set, otherwise an
							// empty string. The progress form is disposed whether Connect returns
							// or throws.
							_installation.Connect(progress, new QuariTo.Common.Credentials(QuariTo.Common.CredentialsTypeEnum.Windows, form.Username, (form.InternalLogin) ? "internal" : ""), ConnectionOptionsEnum.Standard);
						}
					}
					catch (ComponentLoadException ex)
					{
						// All three catch blocks disconnect, to drop any partly built connection,
						// and then show the message. The general Exception block must stay last so
						// the specific types are matched first.
						_installation.Disconnect();
						MessageBox.Show(FindForm(), ex.Message, ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
					}
					catch (PermissionException oex)
					{
						_installation.Disconnect();
						MessageBox.Show(FindForm(), oex.Message, ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
					}
					catch (Exception ex)
					{
						_installation.Disconnect();
						MessageBox.Show(FindForm(), ex.Message, ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
					}
				}
				// Runs after both success and failure so the visible rows match Connected. The
				// cast requires the parent form to be frmMain; any other parent throws, and the
				// outer catch shows it.
				UpdateSecurity();
				((frmMain)ParentForm).UpdateMenuBar(_installation.Connected);
			}
			catch (Exception ex)
			{
				new frmException(ex).ShowDialog();
			}
		}

		private void btnDisconnect_Click(object sender, EventArgs e)
		{
			try
			{
				// The confirmation text is formatted with the caption. Only a Yes answer
				// disconnects and refreshes the layout.
				if (MessageBox.Show(FindForm(), ResourceUtils.GetString("PP_COMPUTERPAD_TASKPAD_DISCONNECT_CONFIRM", lblCaption.Text), ResourceUtils.GetString("MSGBOX_CONFIRM_CAPTION"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
				{
					_installation.Disconnect();
					UpdateSecurity();
					((frmMain)ParentForm).UpdateMenuBar(_installation.Connected);
				}
				// Repaints the whole form whether or not the user confirmed.
				FindForm().Refresh();
			}
			catch (Exception ex)
			{
				new frmException(ex).ShowDialog();
			}
		}

		private void btnRemove_Click(object sender, EventArgs e)
		{
			try
			{
				if (MessageBox.Show(FindForm(), ResourceUtils.GetString("PP_COMPUTERPAD_TASKPAD_REMOVE_CONFIRM", lblCaption.Text), ResourceUtils.GetString("MSGBOX_CONFIRM_CAPTION"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
				{
					// Deletes the stored registration first, then removes the currently selected
					// node from the children of the first root item and selects that root. This
					// assumes the selected node is this computer's node and sits directly under
					// Items[0].
					AlbeNixEmailComputer.DeleteLocalComputerRegistration(_installation.AlbeNixComputer);
					Xceed.SmartUI.Controls.TreeView.SmartTreeView tv = (Xceed.SmartUI.Controls.TreeView.SmartTreeView)(_installation.AlbeNixComputer.ParentNode.ParentSmartControl);
					tv.Items[0].Items.Remove(tv.SelectedItem);
					tv.SelectedItem = tv.Items[0];
				}
			}
			catch (Exception ex)
			{
				new frmException(ex).ShowDialog();
			}
		}

		private void chkAutoconnect_CheckedChanged(object sender, EventArgs e)
		{
			// Writes the clicked state straight to the installation, with no confirmation.
			_installation.AutoConnect = chkAuto.Checked;
		}

		private void btnSecurity_Click(object sender, EventArgs e)
		{
			try
			{
				_installation.ShowUserSecurityDialog(this.FindForm());
			}
			catch (Exception ex)
			{
				new frmException(ex).ShowDialog();
			}
		}

		private void btnLicenses_Click(object sender, EventArgs e)
		{
			try
			{
				// Only a Reconnect result triggers the reload sequence: refresh the remote
				// objects, set ForceLicenseCheck to "1" under the product type key, disconnect,
				// then reconnect with the stored credentials.
				if (_installation.ShowLicensingDialog(this.FindForm()) == ReloadInstallationEnum.Reconnect)
				{
					using (ProgressForm progress = new ProgressForm(this, ResourceUtils.GetString("PROGRESSFORM_TITLEDESC"), false))
					{
						_installation.RefreshRemoteObjects();
					}
					using (QuariTo.Common.IRemoteRegistryAccess registry = QuariTo.Registry.RemoteRegistryAccess.Connect(_installation.Computer))
					{
						registry.SetLMValue(_installation.Computer.ProductType, "ForceLicenseCheck", "1");
					}
					_installation.Disconnect();
					// Shows the disconnected layout before reconnecting. If Connect throws, the
					// second UpdateSecurity is skipped and the taskpad stays in that disconnected
					// layout. Unlike connect and disconnect, this path does not call UpdateMenuBar
					// on the main form.
					UpdateSecurity();


					using (ProgressForm progress = new ProgressForm(this, ResourceUtils.GetString("PP_COMPUTERPAD_TASKPAD_LOGON_WAITFORSTART"), false))
					{
						_installation.Connect(progress, _installation.Credentials, ConnectionOptionsEnum.Standard);
					}

					UpdateSecurity();
				}
			}
			catch (Exception ex)
			{
				new frmException(ex).ShowDialog();
			}
		}

		private void btnConfig_Click(object sender, EventArgs e)
		{
			try
			{
				_installation.ShowConfigurationDialog(this.FindForm());
			}
			catch (Exception ex)
			{
				new frmException(ex).ShowDialog();
			}
		}

		private void btnSysparams_Click(object sender, EventArgs e)
		{
			try
			{
				_installation.ShowSystemParametersDialog(this.FindForm());
			}
			catch (Exception ex)
			{
				new frmException(ex).ShowDialog();
			}
		}

		private void btnUpdates_Click(object sender, EventArgs e)
		{
			try
			{
				_installation.ShowUpdateSettingsDialog(this.FindForm());
			}
			catch (Exception ex)
			{
				new frmException(ex).ShowDialog();
			}
		}
		#endregion
		#region button functions - import/export
		private void btnImportConfig_Click(object sender, EventArgs e)
		{
		}

		private void btnExportConfig_Click(object sender, EventArgs e)
		{
			try
			{
			using (SaveFileDialog dialog = new SaveFileDialog())
			{
				dialog.CheckPathExists = true;
				// The suggested file name is a resource string formatted with the installation
				// Name. OverwritePrompt asks before an existing file is replaced.
				dialog.FileName = ResourceUtils.GetString("ALBENIXCONFIG_IMPORTEXPORT_FILENAME", _installation.Name);
				dialog.Filter = ResourceUtils.GetString("ALBENIXCONFIG_IMPORTEXPORT_FILTER");
				dialog.OverwritePrompt = true;
				dialog.Title = ResourceUtils.GetString("ALBENIXCONFIG_IMPORTEXPORT_TITLE");

				if (dialog.ShowDialog(this.FindForm()) == DialogResult.OK)
				{
					using (ProgressForm progress = new ProgressForm(this.FindForm(), ResourceUtils.GetString("PROGRESSFORM_DEFAULT_EXPORTING"), false))
					{
						Migration.XmlExporter ex = new Migration.XmlExporter();
						// Exports the computer's configuration pipe as XML to the chosen path
						// while the progress form is shown over the parent form.
						ex.Export(_installation, _installation.AlbeNixComputer.Pipes.Configuration, dialog.FileName);
					}
				}
			}
			}
			catch (Exception ex)
			{
				new frmException(ex).ShowDialog();
			}
		}
		#endregion
	}
}
