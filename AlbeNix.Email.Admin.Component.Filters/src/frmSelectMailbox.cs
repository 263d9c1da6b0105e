/*
 * Shows a dialog listing the mailboxes on a remote computer and returns the email addresses the
 * user picks. The caller builds it with a single- or multi-select flag, calls FillList with a
 * folder before showing it, and reads SelectedEmailAddresses after an OK result. FillList reads a
 * port and an address from the remote registry, connects an exporter, and adds one grid row per
 * mailbox. OK is enabled only while at least one row is selected, and double-clicking a row also
 * closes the dialog with OK. Most methods catch exceptions and show them in an exception dialog
 * rather than rethrowing.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Xceed.Grid.Viewers;

using QuariTo.AlbeNix.Email.Admin.Common;

namespace QuariTo.AlbeNix.Email.Admin.Component
{
	public partial class frmSelectMailbox : Form
	{
		/// <summary>
		/// Created on the first key press in the grid and then reused, so later keystrokes go to
		/// the same search object over the NAME column.
		/// </summary>
		private XceedGridSearch _gridSearch = null;
		private IAlbeNixEmailFolder _folder = null;

		public frmSelectMailbox(bool MultiSelect)
			: base()
		{
			try
			{
				InitializeComponent();
				Resources.FontUtils.UpdateFont(this);
				// Restores a saved form size; Dispose saves the size back with the same assembly
				// key.
				LayoutUtils.LoadControlSize(System.Reflection.Assembly.GetExecutingAssembly(), this);

				//localization
				Text = Resources.ResourceUtils.GetString("FRM_SELECTUSER_CAPTION");
				this.lblTitle.Text = Resources.ResourceUtils.GetString("FRM_SELECTUSER_TITLE");
				this.lblTitleDesc.Text = Resources.ResourceUtils.GetString("FRM_SELECTUSER_TITLEDESC");

				// The image column draws the imagelistItems entry whose index is stored in the
				// IMAGE cell; FillList stores 0 in every row.
				this.colImage.CellViewer = new XceedImageViewer(this.imagelistItems);
				this.colName.Title = Resources.ResourceUtils.GetString("FRM_SELECTUSER_COLNAME");
				this.colEmail.Title = Resources.ResourceUtils.GetString("FRM_SELECTUSER_COLEMAIL");
				this.btnOK.Text = Resources.ResourceUtils.GetString("BTN_OK");
				this.btnCancel.Text = Resources.ResourceUtils.GetString("BTN_CANCEL");
				this.btnHelp.Text = Resources.ResourceUtils.GetString("BTN_HELP");

				// Setup the selection mode.
				gridItems.SelectionMode = MultiSelect ? SelectionMode.MultiExtended : SelectionMode.One;
			}
			catch (Exception ex)
			{
				frmException f = new frmException(ex);
				f.ShowDialog();
			}
		}

		#region Overrides

		protected override void Dispose(bool disposing)
		{
			try
			{
				if (disposing)
				{
					// Runs before base.Dispose, while the form and its size are still available.
					LayoutUtils.SaveControlSize(System.Reflection.Assembly.GetExecutingAssembly(), this);
					if (components != null)
						components.Dispose();
				}
				base.Dispose(disposing);
			}
			catch (Exception ex)
			{
				frmException f = new frmException(ex);
				f.ShowDialog();
			}
		}

		#endregion Overrides

		public List<string> SelectedEmailAddresses
		{
			get
			{
				// A new list is built on each read, and it is empty when no row is selected.
				List<string> result = new List<string>();
				foreach (Xceed.Grid.DataRow row in gridItems.SelectedRows)
				{
					result.Add(row.Cells["EMAIL"].Value.ToString());
				}
				return result;
			}
		}

		public void FillList(IAlbeNixEmailFolder folder)
		{
			try
			{
				// Save the information for later use.
				_folder = folder;

				// Connect to the remote computer.
				QuariTo.Exchange.Sisa.Exporter sisa = null;
				using (QuariTo.Common.IRemoteRegistryAccess reg = QuariTo.Registry.RemoteRegistryAccess.Connect(((QuariTo.AlbeNix.Email.Data.Common.IAdminFolder)folder).Installation.Computer))
				{
					// Both values are read under the computer's product type key. If SisaPort is
					// absent, the port falls back to 8072; if SisaIP is absent, the computer's own
					// name is used as the address.
					int port = reg.GetLMValue(((QuariTo.AlbeNix.Email.Data.Common.IAdminFolder)folder).Installation.Computer.ProductType, "SisaPort", 8072);
					string ip = reg.GetLMValue(((QuariTo.AlbeNix.Email.Data.Common.IAdminFolder)folder).Installation.Computer.ProductType, "SisaIP", ((QuariTo.AlbeNix.Email.Data.Common.IAdminFolder)folder).Installation.Computer.Name);
					sisa = (QuariTo.Exchange.Sisa.Exporter)QuariTo.Common.RemoteUtils.Connect(new QuariTo.AlbeNix.Email.Data.Common.Computer(((QuariTo.AlbeNix.Email.Data.Common.IAdminFolder)folder).Installation.Computer.ProductType, ip, port),
						typeof(QuariTo.Exchange.Sisa.Exporter), QuariTo.AlbeNix.Email.Common.Settings.Settings.Default.UseNetSecurity);
				}

				//request the mailboxes on the remote machine
				List<QuariTo.Exchange.Sisa.Exporter.Mailbox> mailboxes = null;
				// When this returns false, the grid stays empty and OK stays disabled.
				if (sisa.GetLocalMailboxes(out mailboxes)) // - true - results from remote
				{
					//add all mailboxes to the list
					foreach (QuariTo.Exchange.Sisa.Exporter.Mailbox mailbox in mailboxes)
					{
						// AddNew opens a row for editing and EndEdit commits it; the designer
						// sorts the grid by NAME ascending.
						Xceed.Grid.DataRow row = gridItems.DataRows.AddNew();
						row.Cells["IMAGE"].Value = 0;
						row.Cells["NAME"].Value = mailbox.Name;
						row.Cells["EMAIL"].Value = mailbox.EmailAddress;
						row.Cells["PATH"].Value = mailbox.Path;
						row.EndEdit();
					}

					// Deselect the items in the list.
					gridItems.SelectedRows.Clear();

					// Scroll to the first item.
					gridItems.Scroll(Xceed.Grid.ScrollDirection.Home);
					gridItems.EndInit();
				}
			}
			catch (Exception ex)
			{
				frmException f = new frmException(ex);
				f.ShowDialog();
			}
		}

		private void gridItems_SelectedRowsChanged(object sender, EventArgs e)
		{
			try
			{
				// The OK button follows the selection count, going disabled again when the
				// selection is cleared.
				btnOK.Enabled = (gridItems.SelectedRows.Count > 0);
			}
			catch (Exception ex)
			{
				frmException f = new frmException(ex);
				f.ShowDialog();
			}
		}

		/// <summary>
		/// The designer wires this handler to the IMAGE, NAME and EMAIL cells but not the PATH
		/// cell.
		/// </summary>
		private void celldataRowTemplate1column1_DoubleClick(object sender, EventArgs e)
		{
			try
			{
				if (gridItems.SelectedRows.Count > 0)
				{
					DialogResult = DialogResult.OK;
					Close();
				}
			}
			catch (Exception ex)
			{
				frmException f = new frmException(ex);
				f.ShowDialog();
			}
		}

		private void gridItems_KeyPress(object sender, KeyPressEventArgs e)
		{
			if (_gridSearch == null)
				_gridSearch = new XceedGridSearch(gridItems, "NAME");
			_gridSearch.DoSearch(e.KeyChar);
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			// Keeps the dialog open when the selection is empty.
			if (gridItems.SelectedRows.Count == 0)
				return;
			DialogResult = DialogResult.OK;
			Close();
		}

		private void btnHelp_Click(object sender, EventArgs e)
		{
			HelpUtils.ShowHelp(this, "SelectUsers.htm");
		}
	}
}
