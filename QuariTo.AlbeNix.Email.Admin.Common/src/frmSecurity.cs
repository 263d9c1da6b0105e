/*
 * Shows the stored admin users in a grid and lets the operator add users, remove them and toggle
 * their administrator flag, saving nothing until OK is pressed. FillUserList loads each record
 * into a grid row and keeps the IAdminUser object in the row's Tag. The add, remove and edit
 * handlers only change that object's NewRecord, DeleteRecord, ChangedRecord and IsAdministrator
 * values, and the row's Visible state. btnOK_Click checks that an administrator remains, then
 * walks every row and turns those flags into DeleteUser, AddUser or UpdateUser calls on a fresh
 * TableAdminUser. Most handlers catch any exception and show it in frmException instead of letting
 * it escape.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Reflection;
using System.ServiceProcess;

using QuariTo.Data;
using QuariTo.Data.Common;
using QuariTo.Common;
using QuariTo.Logging;
using QuariTo.ActiveDirectory;

using QuariTo.AlbeNix.Email.Resources;
using QuariTo.AlbeNix.Email.Data.Common;

namespace QuariTo.AlbeNix.Email.Admin.Common
{
	public class frmSecurity : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Panel panelTop;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ImageList imagelistUsers;
		private System.Windows.Forms.Panel panelCaption_sep1;
		private System.Windows.Forms.Panel panelCaption_sep2;
		private System.Windows.Forms.PictureBox picCaption;
		private System.Windows.Forms.Panel panelClient;
		private System.Windows.Forms.ContextMenu menuItems;
		private System.Windows.Forms.MenuItem menuAddManual;
		private Xceed.Grid.GridControl gridItems;
		private Xceed.Grid.Column colImage;
		private Xceed.Grid.DataRow dataRowTemplate1;
		private Xceed.Grid.DataCell celldataRowTemplate1column1;
		private Xceed.Grid.DataCell celldataRowTemplate1column11;
		private Xceed.Grid.DataCell celldataRowTemplate1column12;
		private Xceed.Grid.ColumnManagerRow columnManagerRow1;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column1;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column11;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column12;
		private Xceed.Grid.Column colName;
		private Xceed.Grid.Column colAdmin;
		private Xceed.Grid.Viewers.NumericViewer numericViewer1;
		private Xceed.Grid.Editors.NumericEditor numericEditor1;
		private Xceed.Grid.Editors.TextEditor textEditor1;
		private Xceed.Grid.Viewers.CheckBoxViewer checkBoxViewer1;
		private Xceed.Grid.Editors.CheckBoxEditor checkBoxEditor1;
		private Xceed.Editors.WinPanel winPanel1;
		private Xceed.Editors.WinButton btnAdd;
		private System.Windows.Forms.Panel panelButtonsSep1;
		private Xceed.Editors.WinButton btnRemove;
		private Xceed.Editors.WinPanel winPanel2;
		private Xceed.Editors.WinPanel panelButtons;
		private Xceed.Editors.WinButton btnOK;
		private System.Windows.Forms.Panel panel1;
		private Xceed.Editors.WinButton btnCancel;
		private Xceed.Editors.WinButton btnHelp;
		private Xceed.Editors.WinPanel panelButtonsTop1;
		private System.Windows.Forms.Panel panelButtonsTop2;
		private Xceed.Editors.WinPanel winPanel3;
		private Xceed.Editors.WinPanel winPanel4;
		private Xceed.Grid.Viewers.NumericViewer numericViewer2;
		private Xceed.Grid.Editors.NumericEditor numericEditor2;
		private Xceed.Grid.Editors.TextEditor textEditor2;
		private Xceed.Grid.Viewers.CheckBoxViewer checkBoxViewer2;
		private Xceed.Grid.Editors.CheckBoxEditor checkBoxEditor2;
		private System.Windows.Forms.Label lblTitleDesc;
		private System.Windows.Forms.Label lblTitle;

		/// <summary>
		/// Supplies the configuration pipe for TableAdminUser, the browse-mode system parameter,
		/// the owner of new AdminUser records, and the User passed to AddUser and UpdateUser.
		/// </summary>
		private IAlbeNixEmailInstallation _installation = null;

		public frmSecurity(IAlbeNixEmailInstallation installation)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// Must be set before FillUserList runs below, because loading the grid reads it.
			_installation = installation;

			//
			// Resource related
			//
			QuariTo.AlbeNix.Email.Resources.FontUtils.UpdateFont(this);
			// Restores a saved window size; Dispose writes the size back with SaveControlSize.
			LayoutUtils.LoadControlSize(Assembly.GetExecutingAssembly(), this);

			//
			// Set static stuff
			//
			this.Text = ResourceUtils.GetString("FRM_SECURITY_CAPTION");

			lblTitle.Text = ResourceUtils.GetString("FRM_SECURITY_TITLE");
			lblTitleDesc.Text = ResourceUtils.GetString("FRM_SECURITY_TITLEDESC");

			// The IMAGE cell holds an index into imagelistUsers, which the add paths set to 1 for
			// administrators and 0 otherwise.
			colImage.CellViewer = new XceedImageViewer(imagelistUsers);
			colName.Title = ResourceUtils.GetString("FRM_SECURITY_COLNAME");
			colAdmin.Title = ResourceUtils.GetString("FRM_SECURITY_COLISADMIN");

			btnAdd.Text = ResourceUtils.GetString("BTN_ADD");
			btnRemove.Text = ResourceUtils.GetString("BTN_REMOVE");
			btnOK.Text = ResourceUtils.GetString("BTN_OK");
			btnCancel.Text = ResourceUtils.GetString("BTN_CANCEL");
			btnHelp.Text = ResourceUtils.GetString("BTN_HELP");

			menuAddManual.Text = ResourceUtils.GetString("FRM_SECURITY_MENU_ADD_MANUAL");

			// Runs last so the columns and viewer configured above are in place before rows are
			// added.
			FillUserList();
		}

		protected override void Dispose(bool disposing)
		{
			try
			{
				if (disposing)
				{
					// Saves the size before the components are disposed, while the form still has
					// its final bounds.
					LayoutUtils.SaveControlSize(Assembly.GetExecutingAssembly(), this);
					if(components != null)
					{
						components.Dispose();
					}
				}
				base.Dispose(disposing);
			}
			catch (Exception e)
			{
				frmException eForm = new frmException(e);
				eForm.ShowDialog();
			}
		}

		#region -[Initialize]-
		
		/// <summary>
		/// Reads every admin user from the configuration table and adds one grid row per user,
		/// between BeginInit and EndInit so the grid is not redrawn for each row.
		/// </summary>
		private void FillUserList()
		{
			try
			{
				this.Cursor = Cursors.WaitCursor;
				// Lets the wait cursor paint before the possibly slow read.
				Application.DoEvents();

				gridItems.BeginInit();

				using (TableAdminUser tableAdminUser = new TableAdminUser(_installation, _installation.AlbeNixComputer.Pipes.Configuration))
				{
					// Drops any cached rows so the grid shows what is currently stored.
					tableAdminUser.FlushCache();

					foreach (IAdminUser adminUser in tableAdminUser.Users)
					{
						// Records with a null or empty name are left out of the grid and so are
						// never saved or deleted by this form.
						if (!string.IsNullOrEmpty(adminUser.Name))
						{
							Xceed.Grid.DataRow dataRow = gridItems.DataRows.AddNew();
							dataRow.Cells["IMAGE"].Value = adminUser.IsAdministrator ? 1 : 0;
							dataRow.Cells["NAME"].Value = adminUser.Name;
							dataRow.Cells["ADMIN"].Value = adminUser.IsAdministrator;
							// The Tag is the only link between a row and its record; every handler
							// below and btnOK_Click read it back from here.
							dataRow.Tag = adminUser;
							dataRow.EndEdit();
						}
					}
				}

				gridItems.Scroll(Xceed.Grid.ScrollDirection.Down);

				gridItems.EndInit();

				this.Cursor = Cursors.Default;
				Application.DoEvents();
			}
			catch (Exception e)
			{
				frmException eForm = new frmException(e);
				eForm.ShowDialog();
			}
		}

		#endregion

		#region -[Event handlers]-

		//
		// Children events
		//

		private void gridItems_SelectedRowsChanged(object sender, System.EventArgs e)
		{
			try
			{
				// Disable the remove button when no selected users
				btnRemove.Enabled = (gridItems.SelectedRows.Count > 0);
			}
			catch (Exception ex)
			{
				frmException eForm = new frmException(ex);
				eForm.ShowDialog();
			}
		}

		/// <summary>
		/// Fires when the ADMIN checkbox cell leaves edit mode and copies the new value into the
		/// row's record, marking it changed so btnOK_Click will update it.
		/// </summary>
		private void celldataRowTemplate1column12_LeavingEdit(object sender, Xceed.Grid.LeavingEditEventArgs e)
		{
			try
			{
				if (sender is Xceed.Grid.DataCell)
				{
					// Find the record
					IAdminUser adminUser = ((Xceed.Grid.DataCell)sender).ParentRow.Tag as IAdminUser;
                    // The ADMIN column is initialized as Boolean, so NewValue is cast straight to
                    // bool.
                    adminUser.IsAdministrator = (bool)e.NewValue;

                    // Flag record as changed
                    adminUser.ChangedRecord = true;

					// Save to row
					((Xceed.Grid.DataCell)sender).ParentRow.Tag = adminUser;
				}
			}
			catch (Exception ex)
			{
				frmException eForm = new frmException(ex);
				eForm.ShowDialog();
			}
		}

		private void btnAddUser_Click(object sender, System.EventArgs e)
		{
			try
			{
				// The progress form stays open while the user list is read and is hidden only
				// while the picker dialog is shown.
				using (ProgressForm progressForm = new ProgressForm(this, ResourceUtils.GetString("FRM_ADDUSER_READUSER_PROGRESS"), true))
				{
					using (frmSelectAdminUser form = new frmSelectAdminUser(true))
					{
						// Active Directory is browsed when it is available and the system
						// parameter SYS_ADMIN_USER_BROWSE_WMI is false, its default here;
						// otherwise the WMI list is used. Either way the names already in the NAME
						// column are passed in.
						if (ActiveDirectoryAccess.Exists && !_installation.GetSystemParameter("SYS_ADMIN_USER_BROWSE_WMI", false))
						{
							form.FillListAD(new ArrayList(XceedUtils.GetAllRowsColumn(gridItems.DataRows, "NAME", false)), progressForm);
						}
						else
						{
							form.FillListWMI(new ArrayList(XceedUtils.GetAllRowsColumn(gridItems.DataRows, "NAME", false)), progressForm);
						}
						progressForm.Hide();

						if (form.ShowDialog(this) == DialogResult.OK)
						{
							progressForm.Show();
							foreach (string user in form.SelectedUsers)
							{
								// Create user
								IAdminUser adminUser = new TableAdminUser.AdminUser(_installation, -1, user, false);
                                adminUser.NewRecord = true;

								Xceed.Grid.DataRow dataRow = gridItems.DataRows.AddNew();
								// Always 0, because a new user is never an administrator at this
								// point.
								dataRow.Cells["IMAGE"].Value = 0;
								dataRow.Cells["NAME"].Value = adminUser.Name;
								dataRow.Cells["ADMIN"].Value = adminUser.IsAdministrator;
								dataRow.Tag = adminUser;
								dataRow.EndEdit();
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				frmException eForm = new frmException(ex);
				eForm.ShowDialog();
			}
		}

		private void btnRemoveUser_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Confirm delete
				if (MessageBox.Show(this, ResourceUtils.GetString("FRM_ADDUSER_ADDUSER_DELUSER_CONFIRM"), ResourceUtils.GetString("MSGBOX_CONFIRM_CAPTION"), MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
				{
					// Move selected rows to deleted rows
					foreach (Xceed.Grid.DataRow dataRow in gridItems.SelectedRows)
					{
                        // Rows are hidden instead of removed so btnOK_Click can still find them
                        // and issue the delete; DeleteRecord together with Visible false marks
                        // them.
                        IAdminUser adminUser = (dataRow.Tag as IAdminUser);

                        // Set flags
                        adminUser.DeleteRecord = true;
						dataRow.Visible = false;
					}
				}
			}
			catch (Exception ex)
			{
				frmException eForm = new frmException(ex);
				eForm.ShowDialog();
			}
		}

		/// <summary>
		/// Context-menu path for entering a user name by hand instead of browsing; it builds the
		/// row exactly like the browse path.
		/// </summary>
		private void menuAddManual_Click(object sender, System.EventArgs e)
		{
			try
			{
				using (frmAddOtherUser form = new frmAddOtherUser())
				{
					if (form.ShowDialog(this) == DialogResult.OK)
					{
						// Create user
						IAdminUser adminUser = new TableAdminUser.AdminUser(_installation, -1, form.UserName, false);
                        adminUser.NewRecord = true;

						Xceed.Grid.DataRow dataRow = gridItems.DataRows.AddNew();
						dataRow.Cells["IMAGE"].Value = adminUser.IsAdministrator ? 1 : 0;
						dataRow.Cells["NAME"].Value = adminUser.Name;
						dataRow.Cells["ADMIN"].Value = adminUser.IsAdministrator;
						dataRow.Tag = adminUser;
						dataRow.EndEdit();
					}
				}
			}
			catch (Exception ex)
			{
				frmException eForm = new frmException(ex);
				eForm.ShowDialog();
			}
		}

		//
		// Parent events
		//

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Basic verification
				bool allDeleted = true;
				// Only visible rows count. If at least one remains, one of them must be an
				// administrator. Hiding every row passes the check, but two visible non-admin rows
				// show the error and keep the form open.
				bool oneAdmin = false;
				foreach (Xceed.Grid.DataRow dataRow in gridItems.DataRows)
				{
					if (dataRow.Visible)
					{
						allDeleted = false;
						if ((dataRow.Tag as IAdminUser).IsAdministrator)
                        {
                            oneAdmin = true;
                        }
					}
				}

				if (!allDeleted && !oneAdmin)
				{
					MessageBox.Show(this, ResourceUtils.GetString("FRM_SECURITY_VALIDATION_NOADMINUSER"), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
					return;
				}

				//
				// Save changes
				//
				using (TableAdminUser tableAdminUser = new TableAdminUser(_installation, _installation.AlbeNixComputer.Pipes.Configuration))
				{
					// Checks run in order delete, insert, update. A record that is both new and
					// changed takes the insert branch, which reads the NAME and ADMIN cell values,
					// so the checkbox state at OK time is the one saved.
					foreach (Xceed.Grid.DataRow dataRow in gridItems.DataRows)
					{
						IAdminUser adminUser = (IAdminUser)dataRow.Tag;

						if (adminUser.DeleteRecord && (!dataRow.Visible))
						{
							// Delete
							tableAdminUser.DeleteUser(adminUser);
							continue;
						}
						else if (adminUser.NewRecord && dataRow.Visible)
						{
							// Insert new
							tableAdminUser.AddUser(_installation.User, (string)dataRow.Cells["NAME"].Value, (bool)dataRow.Cells["ADMIN"].Value);
						}
						else if (adminUser.ChangedRecord && dataRow.Visible)
						{
							// Update
							tableAdminUser.UpdateUser(_installation.User, adminUser);
						}
					}
				}

				// Reached only if every write succeeds; an exception skips this line, so the
				// dialog stays open and shows the error.
				DialogResult = DialogResult.OK;
				Close();
			}
			catch (Exception ex)
			{
				frmException eForm = new frmException(ex);
				eForm.ShowDialog();
			}
		}

		private void btnHelp_Click(object sender, System.EventArgs e)
		{
			// Opens the help topic for this form; unlike the other handlers it does not catch
			// exceptions.
			HelpUtils.ShowHelp(this, "Security.htm");
		}

		#endregion

		/// <summary>
		/// Builds the layout. The grid is read-only apart from colAdmin, so the ADMIN checkbox is
		/// the only editable cell, and it edits on a single click. Rows are sorted by NAME
		/// ascending. Cancel closes through btnCancel's DialogResult and the form's CancelButton
		/// without saving anything.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSecurity));
			this.panelTop = new System.Windows.Forms.Panel();
			this.lblTitleDesc = new System.Windows.Forms.Label();
			this.lblTitle = new System.Windows.Forms.Label();
			this.picCaption = new System.Windows.Forms.PictureBox();
			this.panelCaption_sep1 = new System.Windows.Forms.Panel();
			this.panelCaption_sep2 = new System.Windows.Forms.Panel();
			this.panelClient = new System.Windows.Forms.Panel();
			this.winPanel4 = new Xceed.Editors.WinPanel();
			this.gridItems = new Xceed.Grid.GridControl();
			this.colImage = new Xceed.Grid.Column();
			this.colName = new Xceed.Grid.Column();
			this.colAdmin = new Xceed.Grid.Column();
			this.menuItems = new System.Windows.Forms.ContextMenu();
			this.menuAddManual = new System.Windows.Forms.MenuItem();
			this.dataRowTemplate1 = new Xceed.Grid.DataRow();
			this.celldataRowTemplate1column1 = new Xceed.Grid.DataCell();
			this.celldataRowTemplate1column11 = new Xceed.Grid.DataCell();
			this.celldataRowTemplate1column12 = new Xceed.Grid.DataCell();
			this.columnManagerRow1 = new Xceed.Grid.ColumnManagerRow();
			this.cellcolumnManagerRow1column1 = new Xceed.Grid.ColumnManagerCell();
			this.cellcolumnManagerRow1column11 = new Xceed.Grid.ColumnManagerCell();
			this.cellcolumnManagerRow1column12 = new Xceed.Grid.ColumnManagerCell();
			this.winPanel1 = new Xceed.Editors.WinPanel();
			this.btnAdd = new Xceed.Editors.WinButton();
			this.panelButtonsSep1 = new System.Windows.Forms.Panel();
			this.btnRemove = new Xceed.Editors.WinButton();
			this.winPanel2 = new Xceed.Editors.WinPanel();
			this.winPanel3 = new Xceed.Editors.WinPanel();
			this.imagelistUsers = new System.Windows.Forms.ImageList(this.components);
			this.numericViewer1 = new Xceed.Grid.Viewers.NumericViewer();
			this.numericEditor1 = new Xceed.Grid.Editors.NumericEditor();
			this.textEditor1 = new Xceed.Grid.Editors.TextEditor();
			this.checkBoxViewer1 = new Xceed.Grid.Viewers.CheckBoxViewer();
			this.checkBoxEditor1 = new Xceed.Grid.Editors.CheckBoxEditor();
			this.panelButtons = new Xceed.Editors.WinPanel();
			this.btnOK = new Xceed.Editors.WinButton();
			this.panel1 = new System.Windows.Forms.Panel();
			this.btnCancel = new Xceed.Editors.WinButton();
			this.btnHelp = new Xceed.Editors.WinButton();
			this.panelButtonsTop1 = new Xceed.Editors.WinPanel();
			this.panelButtonsTop2 = new System.Windows.Forms.Panel();
			this.numericViewer2 = new Xceed.Grid.Viewers.NumericViewer();
			this.numericEditor2 = new Xceed.Grid.Editors.NumericEditor();
			this.textEditor2 = new Xceed.Grid.Editors.TextEditor();
			this.checkBoxViewer2 = new Xceed.Grid.Viewers.CheckBoxViewer();
			this.checkBoxEditor2 = new Xceed.Grid.Editors.CheckBoxEditor();
			this.panelTop.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.picCaption)).BeginInit();
			this.panelClient.SuspendLayout();
			this.winPanel4.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.gridItems)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).BeginInit();
			this.winPanel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericEditor1.TemplateControl)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.textEditor1.TemplateControl)).BeginInit();
			this.panelButtons.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericEditor2.TemplateControl)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.textEditor2.TemplateControl)).BeginInit();
			this.SuspendLayout();
			// 
			// panelTop
			// 
			this.panelTop.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(15)), ((System.Byte)(48)), ((System.Byte)(99)));
			this.panelTop.Controls.Add(this.lblTitleDesc);
			this.panelTop.Controls.Add(this.lblTitle);
			this.panelTop.Controls.Add(this.picCaption);
			this.panelTop.Controls.Add(this.panelCaption_sep1);
			this.panelTop.Controls.Add(this.panelCaption_sep2);
			this.panelTop.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelTop.Location = new System.Drawing.Point(0, 0);
			this.panelTop.Name = "panelTop";
			this.panelTop.Size = new System.Drawing.Size(402, 40);
			this.panelTop.TabIndex = 2;
			// 
			// lblTitleDesc
			// 
			this.lblTitleDesc.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblTitleDesc.ForeColor = System.Drawing.Color.White;
			this.lblTitleDesc.Location = new System.Drawing.Point(32, 20);
			this.lblTitleDesc.Name = "lblTitleDesc";
			this.lblTitleDesc.Size = new System.Drawing.Size(370, 16);
			this.lblTitleDesc.TabIndex = 48;
			this.lblTitleDesc.Text = "[description]";
			// 
			// lblTitle
			// 
			this.lblTitle.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblTitle.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, ((System.Drawing.FontStyle)(System.Drawing.FontStyle.Bold)), System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblTitle.ForeColor = System.Drawing.Color.White;
			this.lblTitle.Location = new System.Drawing.Point(32, 0);
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.Size = new System.Drawing.Size(370, 20);
			this.lblTitle.TabIndex = 49;
			this.lblTitle.Text = "[PROPERTIES CAPTION]";
			this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblTitle.UseMnemonic = false;
			// 
			// picCaption
			// 
			this.picCaption.Dock = System.Windows.Forms.DockStyle.Left;
			this.picCaption.Image = ((System.Drawing.Image)(resources.GetObject("picCaption.Image")));
			this.picCaption.Location = new System.Drawing.Point(0, 0);
			this.picCaption.Name = "picCaption";
			this.picCaption.Size = new System.Drawing.Size(32, 38);
			this.picCaption.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.picCaption.TabIndex = 0;
			this.picCaption.TabStop = false;
			// 
			// panelCaption_sep1
			// 
			this.panelCaption_sep1.BackColor = System.Drawing.SystemColors.ControlDark;
			this.panelCaption_sep1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panelCaption_sep1.Location = new System.Drawing.Point(0, 38);
			this.panelCaption_sep1.Name = "panelCaption_sep1";
			this.panelCaption_sep1.Size = new System.Drawing.Size(402, 1);
			this.panelCaption_sep1.TabIndex = 2;
			// 
			// panelCaption_sep2
			// 
			this.panelCaption_sep2.BackColor = System.Drawing.Color.White;
			this.panelCaption_sep2.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panelCaption_sep2.Location = new System.Drawing.Point(0, 39);
			this.panelCaption_sep2.Name = "panelCaption_sep2";
			this.panelCaption_sep2.Size = new System.Drawing.Size(402, 1);
			this.panelCaption_sep2.TabIndex = 3;
			// 
			// panelClient
			// 
			this.panelClient.Controls.Add(this.winPanel4);
			this.panelClient.Controls.Add(this.winPanel1);
			this.panelClient.Controls.Add(this.winPanel3);
			this.panelClient.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelClient.Location = new System.Drawing.Point(0, 40);
			this.panelClient.Name = "panelClient";
			this.panelClient.Padding = new System.Windows.Forms.Padding(10, 10, 10, 0);
			this.panelClient.Size = new System.Drawing.Size(402, 258);
			this.panelClient.TabIndex = 0;
			// 
			// winPanel4
			// 
			this.winPanel4.BorderStyle = ((Xceed.Editors.EnhancedBorderStyle)(3));
			this.winPanel4.Controls.Add(this.gridItems);
			this.winPanel4.Dock = System.Windows.Forms.DockStyle.Fill;
			this.winPanel4.Location = new System.Drawing.Point(10, 10);
			this.winPanel4.Name = "winPanel4";
			this.winPanel4.Size = new System.Drawing.Size(382, 211);
			this.winPanel4.TabIndex = 107;
			this.winPanel4.UIStyle = Xceed.UI.UIStyle.Visio2003;
			// 
			// gridItems
			// 
			this.gridItems.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.gridItems.Columns.Add(this.colImage);
			this.gridItems.Columns.Add(this.colName);
			this.gridItems.Columns.Add(this.colAdmin);
			this.gridItems.ContextMenu = this.menuItems;
			this.gridItems.DataRowTemplate = this.dataRowTemplate1;
			this.gridItems.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gridItems.FixedColumnSplitter.Visible = false;
			this.gridItems.FixedHeaderRows.Add(this.columnManagerRow1);
			this.gridItems.GridLineBackColor = System.Drawing.Color.Transparent;
			this.gridItems.GridLineColor = System.Drawing.Color.Transparent;
			this.gridItems.Location = new System.Drawing.Point(0, 0);
			this.gridItems.Name = "gridItems";
			this.gridItems.ReadOnly = true;
			this.gridItems.RowSelectorPane.Visible = false;
			this.gridItems.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
			this.gridItems.ShowFocusRectangle = false;
			this.gridItems.SingleClickEdit = true;
			this.gridItems.Size = new System.Drawing.Size(380, 209);
			this.gridItems.SortedColumns.AddRange(new Xceed.Grid.Column[] {
                                                     this.colName});
			this.gridItems.SynchronizeDetailGrids = false;
			this.gridItems.TabIndex = 0;
			this.gridItems.UIStyle = Xceed.UI.UIStyle.Visio2003;
			this.gridItems.SelectedRowsChanged += new System.EventHandler(this.gridItems_SelectedRowsChanged);
			// 
			// colImage
			// 
			this.colImage.CanBeSorted = false;
			this.colImage.Title = "";
			this.colImage.VisibleIndex = 0;
			this.colImage.Width = 18;
			this.colImage.Initialize("IMAGE", typeof(System.Int32));
			// 
			// colName
			// 
			this.colName.SortDirection = Xceed.Grid.SortDirection.Ascending;
			this.colName.VisibleIndex = 1;
			this.colName.Width = 200;
			this.colName.Initialize("NAME", typeof(System.String));
			// 
			// colAdmin
			// 
			this.colAdmin.ReadOnly = false;
			this.colAdmin.VisibleIndex = 2;
			this.colAdmin.Width = 100;
			this.colAdmin.Initialize("ADMIN", typeof(System.Boolean));
			// 
			// menuItems
			// 
			this.menuItems.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
                                                  this.menuAddManual});
			// 
			// menuAddManual
			// 
			this.menuAddManual.Index = 0;
			this.menuAddManual.Text = "ADD_MANUAL";
			this.menuAddManual.Click += new System.EventHandler(this.menuAddManual_Click);
			// 
			// dataRowTemplate1
			// 
			this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column1);
			this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column11);
			this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column12);
			this.dataRowTemplate1.Height = 17;
			// 
			// celldataRowTemplate1column1
			// 
			this.celldataRowTemplate1column1.CanBeCurrent = false;
			this.celldataRowTemplate1column1.Initialize("IMAGE");
			// 
			// celldataRowTemplate1column11
			// 
			this.celldataRowTemplate1column11.CanBeCurrent = false;
			this.celldataRowTemplate1column11.Initialize("NAME");
			// 
			// celldataRowTemplate1column12
			// 
			this.celldataRowTemplate1column12.LeavingEdit += new Xceed.Grid.LeavingEditEventHandler(this.celldataRowTemplate1column12_LeavingEdit);
			this.celldataRowTemplate1column12.Initialize("ADMIN");
			// 
			// columnManagerRow1
			// 
			this.columnManagerRow1.AllowColumnReorder = false;
			this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column1);
			this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column11);
			this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column12);
			this.columnManagerRow1.Height = 17;
			// 
			// cellcolumnManagerRow1column1
			// 
			this.cellcolumnManagerRow1column1.Initialize("IMAGE");
			// 
			// cellcolumnManagerRow1column11
			// 
			this.cellcolumnManagerRow1column11.Initialize("NAME");
			// 
			// cellcolumnManagerRow1column12
			// 
			this.cellcolumnManagerRow1column12.Initialize("ADMIN");
			// 
			// winPanel1
			// 
			this.winPanel1.Controls.Add(this.btnAdd);
			this.winPanel1.Controls.Add(this.panelButtonsSep1);
			this.winPanel1.Controls.Add(this.btnRemove);
			this.winPanel1.Controls.Add(this.winPanel2);
			this.winPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.winPanel1.Location = new System.Drawing.Point(10, 221);
			this.winPanel1.Name = "winPanel1";
			this.winPanel1.Size = new System.Drawing.Size(382, 29);
			this.winPanel1.TabIndex = 1;
			this.winPanel1.UIStyle = Xceed.UI.UIStyle.Visio2003;
			// 
			// btnAdd
			// 
			this.btnAdd.Dock = System.Windows.Forms.DockStyle.Right;
			this.btnAdd.Location = new System.Drawing.Point(178, 4);
			this.btnAdd.Name = "btnAdd";
			this.btnAdd.Size = new System.Drawing.Size(100, 25);
			this.btnAdd.TabIndex = 0;
			this.btnAdd.Text = "BTN_ADD";
			this.btnAdd.Click += new System.EventHandler(this.btnAddUser_Click);
			// 
			// panelButtonsSep1
			// 
			this.panelButtonsSep1.Dock = System.Windows.Forms.DockStyle.Right;
			this.panelButtonsSep1.Location = new System.Drawing.Point(278, 4);
			this.panelButtonsSep1.Name = "panelButtonsSep1";
			this.panelButtonsSep1.Size = new System.Drawing.Size(4, 25);
			this.panelButtonsSep1.TabIndex = 4;
			// 
			// btnRemove
			// 
			this.btnRemove.Dock = System.Windows.Forms.DockStyle.Right;
			this.btnRemove.Location = new System.Drawing.Point(282, 4);
			this.btnRemove.Name = "btnRemove";
			this.btnRemove.Size = new System.Drawing.Size(100, 25);
			this.btnRemove.TabIndex = 1;
			this.btnRemove.Text = "BTN_REMOVE";
			this.btnRemove.Click += new System.EventHandler(this.btnRemoveUser_Click);
			// 
			// winPanel2
			// 
			this.winPanel2.Dock = System.Windows.Forms.DockStyle.Top;
			this.winPanel2.Location = new System.Drawing.Point(0, 0);
			this.winPanel2.Name = "winPanel2";
			this.winPanel2.Size = new System.Drawing.Size(382, 4);
			this.winPanel2.TabIndex = 0;
			// 
			// winPanel3
			// 
			this.winPanel3.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.winPanel3.Location = new System.Drawing.Point(10, 250);
			this.winPanel3.Name = "winPanel3";
			this.winPanel3.Size = new System.Drawing.Size(382, 8);
			this.winPanel3.TabIndex = 105;
			// 
			// imagelistUsers
			// 
			this.imagelistUsers.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imagelistUsers.ImageStream")));
			this.imagelistUsers.TransparentColor = System.Drawing.Color.Magenta;
			this.imagelistUsers.Images.SetKeyName(0, "");
			this.imagelistUsers.Images.SetKeyName(1, "");
			// 
			// numericEditor1.TemplateControl
			// 
			this.numericEditor1.TemplateControl.AllowDropDown = false;
			this.numericEditor1.TemplateControl.BorderStyle = ((Xceed.Editors.EnhancedBorderStyle)(0));
			this.numericEditor1.TemplateControl.Controls.Add(this.numericEditor1.TemplateControl.TextBoxArea);
			this.numericEditor1.TemplateControl.DropDownControl.CausesValidation = false;
			this.numericEditor1.TemplateControl.DropDownControl.Size = new System.Drawing.Size(135, 110);
			this.numericEditor1.TemplateControl.DropDownControl.TabIndex = 0;
			this.numericEditor1.TemplateControl.Location = new System.Drawing.Point(0, 0);
			this.numericEditor1.TemplateControl.Name = "";
			this.numericEditor1.TemplateControl.TabIndex = 0;
			this.numericEditor1.TemplateControl.TextPadding = new Xceed.Editors.Margins(2, 2, 0, 0);
			// 
			// textEditor1.TemplateControl
			// 
			this.textEditor1.TemplateControl.BorderStyle = ((Xceed.Editors.EnhancedBorderStyle)(0));
			this.textEditor1.TemplateControl.Controls.Add(this.textEditor1.TemplateControl.TextBoxArea);
			this.textEditor1.TemplateControl.DropDownButton = null;
			this.textEditor1.TemplateControl.Location = new System.Drawing.Point(0, 0);
			this.textEditor1.TemplateControl.Name = "";
			this.textEditor1.TemplateControl.TabIndex = 0;
			this.textEditor1.TemplateControl.TextPadding = new Xceed.Editors.Margins(2, 2, 0, 0);
			// 
			// checkBoxEditor1.TemplateControl
			// 
			this.checkBoxEditor1.TemplateControl.Checked = false;
			this.checkBoxEditor1.TemplateControl.CheckState = System.Windows.Forms.CheckState.Unchecked;
			this.checkBoxEditor1.TemplateControl.Location = new System.Drawing.Point(0, 0);
			this.checkBoxEditor1.TemplateControl.Name = "";
			this.checkBoxEditor1.TemplateControl.TabIndex = 0;
			// 
			// panelButtons
			// 
			this.panelButtons.Controls.Add(this.btnOK);
			this.panelButtons.Controls.Add(this.panel1);
			this.panelButtons.Controls.Add(this.btnCancel);
			this.panelButtons.Controls.Add(this.btnHelp);
			this.panelButtons.Controls.Add(this.panelButtonsTop1);
			this.panelButtons.Controls.Add(this.panelButtonsTop2);
			this.panelButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panelButtons.Location = new System.Drawing.Point(0, 298);
			this.panelButtons.Name = "panelButtons";
			this.panelButtons.Padding = new System.Windows.Forms.Padding(10, 0, 10, 0);
			this.panelButtons.Size = new System.Drawing.Size(402, 29);
			this.panelButtons.TabIndex = 10;
			this.panelButtons.UIStyle = Xceed.UI.UIStyle.Visio2003;
			// 
			// btnOK
			// 
			this.btnOK.Dock = System.Windows.Forms.DockStyle.Right;
			this.btnOK.Location = new System.Drawing.Point(204, 5);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(92, 24);
			this.btnOK.TabIndex = 0;
			this.btnOK.Text = "BTN_OK";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// panel1
			// 
			this.panel1.Dock = System.Windows.Forms.DockStyle.Right;
			this.panel1.Location = new System.Drawing.Point(296, 5);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(4, 24);
			this.panel1.TabIndex = 4;
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Dock = System.Windows.Forms.DockStyle.Right;
			this.btnCancel.Location = new System.Drawing.Point(300, 5);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(92, 24);
			this.btnCancel.TabIndex = 1;
			this.btnCancel.Text = "BTN_CANCEL";
			// 
			// btnHelp
			// 
			this.btnHelp.Dock = System.Windows.Forms.DockStyle.Left;
			this.btnHelp.Location = new System.Drawing.Point(10, 5);
			this.btnHelp.Name = "btnHelp";
			this.btnHelp.Size = new System.Drawing.Size(92, 24);
			this.btnHelp.TabIndex = 2;
			this.btnHelp.Text = "BTN_HELP";
			this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
			// 
			// panelButtonsTop1
			// 
			this.panelButtonsTop1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelButtonsTop1.Location = new System.Drawing.Point(10, 1);
			this.panelButtonsTop1.Name = "panelButtonsTop1";
			this.panelButtonsTop1.Size = new System.Drawing.Size(382, 4);
			this.panelButtonsTop1.TabIndex = 0;
			// 
			// panelButtonsTop2
			// 
			this.panelButtonsTop2.BackColor = System.Drawing.SystemColors.ControlDark;
			this.panelButtonsTop2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panelButtonsTop2.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelButtonsTop2.Location = new System.Drawing.Point(10, 0);
			this.panelButtonsTop2.Name = "panelButtonsTop2";
			this.panelButtonsTop2.Size = new System.Drawing.Size(382, 1);
			this.panelButtonsTop2.TabIndex = 1;
			// 
			// numericEditor2.TemplateControl
			// 
			this.numericEditor2.TemplateControl.AllowDropDown = false;
			this.numericEditor2.TemplateControl.BorderStyle = ((Xceed.Editors.EnhancedBorderStyle)(0));
			this.numericEditor2.TemplateControl.Controls.Add(this.numericEditor2.TemplateControl.TextBoxArea);
			this.numericEditor2.TemplateControl.DropDownControl.CausesValidation = false;
			this.numericEditor2.TemplateControl.DropDownControl.Size = new System.Drawing.Size(135, 110);
			this.numericEditor2.TemplateControl.DropDownControl.TabIndex = 0;
			this.numericEditor2.TemplateControl.Location = new System.Drawing.Point(0, 0);
			this.numericEditor2.TemplateControl.Name = "";
			this.numericEditor2.TemplateControl.TabIndex = 0;
			this.numericEditor2.TemplateControl.TextPadding = new Xceed.Editors.Margins(2, 2, 0, 0);
			// 
			// textEditor2.TemplateControl
			// 
			this.textEditor2.TemplateControl.BorderStyle = ((Xceed.Editors.EnhancedBorderStyle)(0));
			this.textEditor2.TemplateControl.Controls.Add(this.textEditor2.TemplateControl.TextBoxArea);
			this.textEditor2.TemplateControl.DropDownButton = null;
			this.textEditor2.TemplateControl.Location = new System.Drawing.Point(0, 0);
			this.textEditor2.TemplateControl.Name = "";
			this.textEditor2.TemplateControl.TabIndex = 0;
			this.textEditor2.TemplateControl.TextPadding = new Xceed.Editors.Margins(2, 2, 0, 0);
			// 
			// checkBoxEditor2.TemplateControl
			// 
			this.checkBoxEditor2.TemplateControl.Checked = false;
			this.checkBoxEditor2.TemplateControl.CheckState = System.Windows.Forms.CheckState.Unchecked;
			this.checkBoxEditor2.TemplateControl.Location = new System.Drawing.Point(0, 0);
			this.checkBoxEditor2.TemplateControl.Name = "";
			this.checkBoxEditor2.TemplateControl.TabIndex = 0;
			// 
			// frmSecurity
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.BackColor = System.Drawing.SystemColors.Window;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(402, 342);
			this.ControlBox = false;
			this.Controls.Add(this.panelClient);
			this.Controls.Add(this.panelTop);
			this.Controls.Add(this.panelButtons);
			this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(410, 350);
			this.Name = "frmSecurity";
			this.Padding = new System.Windows.Forms.Padding(0, 0, 0, 15);
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "PP30_COMPUTERPAD_FRM_SECURITY_CAPTION";
			this.panelTop.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.picCaption)).EndInit();
			this.panelClient.ResumeLayout(false);
			this.winPanel4.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.gridItems)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).EndInit();
			this.winPanel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.numericEditor1.TemplateControl)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.textEditor1.TemplateControl)).EndInit();
			this.panelButtons.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.numericEditor2.TemplateControl)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.textEditor2.TemplateControl)).EndInit();
			this.ResumeLayout(false);

		}
	}
}
