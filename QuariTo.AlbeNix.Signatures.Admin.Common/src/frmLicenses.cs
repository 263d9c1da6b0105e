/*
 * Shows the licences of one installation in a read-only grid and lets the user add or remove them.
 * FillList reads the stored licences through a TableLicense built on the installation's
 * configuration pipe, rebuilds every row and keeps each ILicense in that row's Tag. The add and
 * remove handlers write through a fresh TableLicense, set the change flag and then call FillList
 * to reload. The constructor does not fill the grid, so the caller must call FillList itself.
 * Every handler that catches errors shows them in frmException and does not rethrow them.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Reflection;
using Xceed.SmartUI;
using Xceed.Grid;
using Xceed.Editors;
using Xceed.Grid.Editors;
using Xceed.Grid.Collections;

using QuariTo.Common;
using QuariTo.Data.Common;
using QuariTo.AlbeNix.Signatures.Common;
using QuariTo.AlbeNix.Signatures.Data.Common;
using QuariTo.AlbeNix.Signatures.Resources;

using ProgressForm = QuariTo.AlbeNix.Email.Admin.Common.ProgressForm;
using frmAddLicense = QuariTo.AlbeNix.Email.Admin.Common.frmAddLicense;
namespace QuariTo.AlbeNix.Signatures.Admin.Common {
	/// <summary>
	/// Dialog form whose layout size is loaded in the constructor and saved again in Dispose, so a
	/// resized dialog reopens at that size.
	/// </summary>
	public class frmLicenses:System.Windows.Forms.Form {
		private System.Windows.Forms.Panel panelTop;
		private System.Windows.Forms.PictureBox picCaption;
		private System.Windows.Forms.Panel panelCaption_sep1;
		private System.Windows.Forms.Panel panelCaption_sep2;
		private System.Windows.Forms.Panel panelClient;
		private System.Windows.Forms.Panel panelBottom_sep4;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ImageList imagelistItems;
		private Xceed.Grid.ColumnManagerRow columnManagerRow1;
		private Xceed.Grid.DataRow dataRowTemplate1;
		private Xceed.Grid.Column colImage;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column1;
		private Xceed.Grid.DataCell celldataRowTemplate1column1;
		private Xceed.Grid.GridControl gridItems;
		private Xceed.Grid.Column colSerial;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column11;
		private Xceed.Grid.DataCell celldataRowTemplate1column11;
		private Xceed.Grid.Column colProduct;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column12;
		private Xceed.Grid.DataCell celldataRowTemplate1column12;
		private Xceed.Grid.Column colType;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column13;
		private Xceed.Grid.DataCell celldataRowTemplate1column13;
		private Xceed.Grid.Column colUserCount;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column14;
		private Xceed.Grid.DataCell celldataRowTemplate1column14;
		private Xceed.Grid.Column colExpires;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column15;
		private Xceed.Grid.DataCell celldataRowTemplate1column15;
		private Xceed.Editors.WinPanel winPanel1;
		private Xceed.Editors.WinButton btnClose;
		private Xceed.Editors.WinButton btnHelp;
		private Xceed.Editors.WinPanel panelButtonsTop1;
		private System.Windows.Forms.Panel panelButtonsTop2;
		private Xceed.Editors.WinPanel panelButtons;
		private Xceed.Editors.WinButton btnAdd;
		private System.Windows.Forms.Panel panelButtonsSep1;
		private Xceed.Editors.WinButton btnRemove;
		private Xceed.Editors.WinPanel winPanel2;
		private Xceed.Editors.WinPanel winPanel3;
		private Xceed.Grid.Viewers.NumericViewer numericViewer1;
		private Xceed.Grid.Editors.NumericEditor numericEditor1;
		private Xceed.Grid.Editors.TextEditor textEditor1;
		private Xceed.Grid.Editors.TextEditor textEditor2;
		private Xceed.Grid.Editors.TextEditor textEditor3;
		private Xceed.Grid.Editors.TextEditor textEditor4;
		private Xceed.Grid.Editors.TextEditor textEditor5;
		private System.Windows.Forms.Label lblTitleDesc;
		private System.Windows.Forms.Label lblTitle;

		/// <summary>
		/// Set once in the constructor. Each TableLicense is built from it, and its AlbeNixComputer
		/// is passed to frmException when an error is reported.
		/// </summary>
		private IAlbeNixSignaturesInstallation _installation;
		/// <summary>
		/// Starts false and is set to true only after AddLicense or DeleteLicense returns. Nothing
		/// in the form resets it.
		/// </summary>
		private bool _hasChanged;

		/// <summary>
		/// Shows and edits the licences of the given installation; the list itself is filled by
		/// FillList, not here.
		/// </summary>
		public frmLicenses(IAlbeNixSignaturesInstallation installation) {
			// Any failure during setup is reported here and the constructor still returns
			// normally, so the caller gets a form even if setup did not finish.
			try {
				InitializeComponent();

				_installation = installation;

				// font
				FontUtils.UpdateFont(this);

				// layout
				LayoutUtils.LoadControlSize(Assembly.GetExecutingAssembly(),this);

				// resources
				this.Text = ResourceUtils.GetString("FRM_LICENSES_CAPTION");
				lblTitle.Text = ResourceUtils.GetString("FRM_LICENSES_TITLE");
				lblTitleDesc.Text = ResourceUtils.GetString("FRM_LICENSES_TITLEDESC");

				// grid
				colImage.CellViewer = new XceedImageViewer(this.imagelistItems);
				// These titles replace the designer placeholders. colImage keeps its empty title,
				// and its viewer set above turns the integer IMAGE cell into a picture from
				// imagelistItems.
				colSerial.Title = ResourceUtils.GetString("FRM_LICENSES_COLSERIAL");
				colProduct.Title = ResourceUtils.GetString("FRM_LICENSES_COLPRODUCT");
				colType.Title = ResourceUtils.GetString("FRM_LICENSES_COLTYPE");
				colUserCount.Title = ResourceUtils.GetString("FRM_LICENSES_COLUSERS");
				colExpires.Title = ResourceUtils.GetString("FRM_LICENSES_COLEXPIRES");
				// The close button is given the BTN_OK text, which overwrites the designer's
				// BTN_CLOSE placeholder.
				this.btnAdd.Text = ResourceUtils.GetString("BTN_ADD");
				this.btnRemove.Text = ResourceUtils.GetString("BTN_REMOVE");
				this.btnClose.Text = ResourceUtils.GetString("BTN_OK");
				this.btnHelp.Text = ResourceUtils.GetString("BTN_HELP");
			}
			catch (Exception err) {
				frmException frmErr = new frmException(err,_installation.AlbeNixComputer);
				frmErr.ShowDialog();				
			}
		}

		protected override void Dispose(bool disposing) {
			// Errors raised while saving the layout or disposing are shown to the user and are not
			// passed back to the code that disposes the form.
			try {
				if (disposing) {
					// The layout size is saved while the form still exists, before components and
					// the base form are disposed.
					LayoutUtils.SaveControlSize(Assembly.GetExecutingAssembly(),this);
					// imagelistItems was created with this container, so disposing components also
					// releases the image list.
					if (components != null) {
						components.Dispose();
					}
				}
				base.Dispose(disposing);
			}
			catch (Exception err) {
				frmException frmErr = new frmException(err,_installation.AlbeNixComputer);
				frmErr.ShowDialog();				
			}
		}

		/// <summary>
		/// Uses this dialog as the owner of the progress form.
		/// </summary>
		private void FillList() {FillList(this);}
		/// <summary>
		/// Rebuilds the grid from the stored licences. Existing rows are cleared first, so calling
		/// it again does not duplicate entries. Each row's Tag holds its ILicense, which the remove
		/// handler uses.
		/// </summary>
		public void FillList(Form ParentForm) {
			// If reading fails, the error is shown and the grid may be left empty or only partly
			// filled, because the rows were cleared first.
			try {
				// The progress form is owned by ParentForm and stays up while the licences are
				// read and the rows are built. The using block closes it on both success and
				// failure.
				using (ProgressForm PForm = new ProgressForm(ParentForm,ResourceUtils.GetString("FRM_LICENSES_PROGRESS_READINGLICENSES"),false)) {
					// list
					gridItems.DataRows.Clear();

					// get licenses
					TableLicense tblLicenses = new TableLicense(_installation,_installation.AlbeNixComputer.Pipes.Configuration);

					// go through licenses
					foreach (ILicense license in tblLicenses.Licenses) {
						// AddNew creates the row from dataRowTemplate1. The cell keys used below,
						// IMAGE, SERIAL, PRODUCT, TYPE, USER_COUNT and EXPIRES, must match the
						// names given to Initialize in InitializeComponent.
						DataRow dr = gridItems.DataRows.AddNew();
						// The grid sorts on PRODUCT in descending order, so row order is not
						// storage order. The Tag is what ties a row back to its stored licence.
						dr.Tag = license;
						// The value is an index into imagelistItems: 0 marks a valid licence and 1
						// an invalid one.
						dr.Cells["IMAGE"].Value = (license.IsValid ? 0 : 1);
						dr.Cells["SERIAL"].Value = license.FormattedSerialNumber;
						// The resource key is built from the Application value, so each
						// application value needs a matching
						// FRM_LICENSES_APPTYPE_ALBENIXSIGNATURES_ resource string.
						dr.Cells["PRODUCT"].Value = ResourceUtils.GetString(string.Format("FRM_LICENSES_APPTYPE_ALBENIXSIGNATURES_{0}",license.Application));
						
						// convert to string
						switch (license.Type) {
							// Evaluation prints its expiry date as it is, without checking for
							// DateTime.MaxValue.
							case LicenseProductTypeEnum.Evaluation:
								dr.Cells["TYPE"].Value = ResourceUtils.GetString("FRM_LICENSES_LICTYPE_EVALUATION");
								dr.Cells["USER_COUNT"].Value = ResourceUtils.GetString("FRM_LICENSES_UNLIMITEDUSERS");
								dr.Cells["EXPIRES"].Value = license.Expires.ToShortDateString();
								break;
							// For example, a UserCount of 25 is shown as "25", and an Expires of
							// DateTime.MaxValue is shown as the never-expires text rather than as
							// a date.
							case LicenseProductTypeEnum.Production:
								dr.Cells["TYPE"].Value = ResourceUtils.GetString("FRM_LICENSES_LICTYPE_PRODUCTION");
								// A UserCount of -1 stands for unlimited users, and an Expires of
								// DateTime.MaxValue stands for a licence that never expires.
								// Promotion and SBS always print the date, and Evaluation always
								// shows unlimited users.
								dr.Cells["USER_COUNT"].Value = (license.UserCount != -1 ? license.UserCount.ToString() : ResourceUtils.GetString("FRM_LICENSES_UNLIMITEDUSERS"));
								dr.Cells["EXPIRES"].Value = (license.Expires == DateTime.MaxValue ? ResourceUtils.GetString("FRM_LICENSES_LICENSENEVEREXPIRE") : license.Expires.ToShortDateString());
								break;
							case LicenseProductTypeEnum.AdditionalUsers:
								dr.Cells["TYPE"].Value = ResourceUtils.GetString("FRM_LICENSES_LICTYPE_ADDITIONALUSERS");
								dr.Cells["USER_COUNT"].Value = (license.UserCount != -1 ? license.UserCount.ToString() : ResourceUtils.GetString("FRM_LICENSES_UNLIMITEDUSERS"));
								dr.Cells["EXPIRES"].Value = (license.Expires == DateTime.MaxValue ? ResourceUtils.GetString("FRM_LICENSES_LICENSENEVEREXPIRE") : license.Expires.ToShortDateString());
								break;
							case LicenseProductTypeEnum.NotForResale:
								dr.Cells["TYPE"].Value = ResourceUtils.GetString("FRM_LICENSES_LICTYPE_NOTFORRESALE");
								dr.Cells["USER_COUNT"].Value = (license.UserCount != -1 ? license.UserCount.ToString() : ResourceUtils.GetString("FRM_LICENSES_UNLIMITEDUSERS"));
								dr.Cells["EXPIRES"].Value = (license.Expires == DateTime.MaxValue ? ResourceUtils.GetString("FRM_LICENSES_LICENSENEVEREXPIRE") : license.Expires.ToShortDateString());
								break;
							// Promotion handles the user count like Production, but it always
							// formats the date.
							case LicenseProductTypeEnum.Promotion:
								dr.Cells["TYPE"].Value = ResourceUtils.GetString("FRM_LICENSES_LICTYPE_PROMOTION");
								dr.Cells["USER_COUNT"].Value = (license.UserCount != -1 ? license.UserCount.ToString() : ResourceUtils.GetString("FRM_LICENSES_UNLIMITEDUSERS"));
								dr.Cells["EXPIRES"].Value = license.Expires.ToShortDateString();
								break;
							case LicenseProductTypeEnum.SBS:
								dr.Cells["TYPE"].Value = ResourceUtils.GetString("FRM_LICENSES_LICTYPE_SBS");
								dr.Cells["USER_COUNT"].Value = (license.UserCount != -1 ? license.UserCount.ToString() : ResourceUtils.GetString("FRM_LICENSES_UNLIMITEDUSERS"));
								dr.Cells["EXPIRES"].Value = license.Expires.ToShortDateString();
								break;
						}

						// AddNew leaves the row in edit mode, and EndEdit commits it to the grid.
						// A licence type not matched by the switch leaves its TYPE, USER_COUNT and
						// EXPIRES cells unset.
						dr.EndEdit();
					}
				}

			}
			catch (Exception err) {
				frmException frmErr = new frmException(err,_installation.AlbeNixComputer);
				frmErr.ShowDialog();				
			}
		}

		/// <summary>
		/// True once a licence has been added or removed in this dialog, so the caller can decide
		/// whether to reload licence-dependent state.
		/// </summary>
		public bool HasChanged {
			// Reflects only changes made in this dialog instance.
			get {
				return _hasChanged;
			}
		}

		/// <summary>
		/// Wired to gridItems.SelectedRowsChanged in InitializeComponent.
		/// </summary>
		private void gridItems_SelectedRowsChanged(object sender,EventArgs e) {
			try {
				// Remove is only usable while a row is selected.
				btnRemove.Enabled = (gridItems.SelectedRows.Count > 0);
			}
			catch (Exception err) {
				frmException frmErr = new frmException(err,_installation.AlbeNixComputer);
				frmErr.ShowDialog();				
			}
		}

		/// <summary>
		/// Flow: ask for a serial, reject duplicates, validate it, optionally replace the product
		/// licences of another application, add it, then reload the grid.
		/// </summary>
		private void btnAdd_Click(object sender,EventArgs e) {
			try {
				// get new serial number
				using (frmAddLicense frmAdd = new frmAddLicense()) {
					// Cancelling the serial dialog leaves storage and the grid untouched.
					if (frmAdd.ShowDialog(this) == DialogResult.OK) {
						// create license table
						using (TableLicense tbl = new TableLicense(_installation,_installation.AlbeNixComputer.Pipes.Configuration)) {
							// check if serial number already exists
							if (tbl.LicenseExists(frmAdd.SerialNumber)) {
								// The duplicate check runs against stored licences, not against
								// the grid. It returns before anything is written.
								MessageBox.Show(this,ResourceUtils.GetString("FRM_LICENSES_LICENSEALREADYEXISTS"),ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"),MessageBoxButtons.OK,MessageBoxIcon.Error);
								return;
							}

							// show progress form
							using (ProgressForm frmProgress = new ProgressForm(this,ResourceUtils.GetString("FRM_LICENSES_PROGRESS_READINGLICENSES"),false)) {
								// validate license
								TableLicense.License licenseNew = new TableLicense.License(_installation,0,frmAdd.SerialNumber,null,null);
								// Expired Evaluation and Promotion licences get a message that
								// includes their expiry date. Any other invalid licence falls
								// through to the generic invalid message below.
								if (!licenseNew.IsValid) {
									// The serial is only validated here. The License object is
									// built with id 0 and null for its last two arguments, and it
									// is never stored itself.
									if (licenseNew.Type == LicenseProductTypeEnum.Evaluation || licenseNew.Type == LicenseProductTypeEnum.Promotion) {
										frmProgress.Hide();
										// The expiry date is passed as a format argument into the
										// resource text.
										MessageBox.Show(this,ResourceUtils.GetString("FRM_LICENSES_INVALIDLICENSE_EXPIRED",licenseNew.Expires.ToShortDateString()),ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"),MessageBoxButtons.OK,MessageBoxIcon.Error);
										return;
									}
								}
								// Catches every other invalid licence. Only a valid licence gets
								// past this point.
								if (!licenseNew.IsValid) {
									frmProgress.Hide();
									MessageBox.Show(this,ResourceUtils.GetString("FRM_LICENSES_INVALIDLICENSE"),ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"),MessageBoxButtons.OK,MessageBoxIcon.Error);
									return;
								}

								// if new license is a product license, delete existing licenses
								if (tbl.ProductLicenses.Count > 0 && licenseNew.Category == LicenseCategoryEnum.Product && licenseNew.Application != tbl.ProductLicenses[0].Application) {
									// The progress form is hidden before any message box so the
									// prompt is not covered, and shown again only if the
									// replacement goes ahead.
									frmProgress.Hide();
									// This prompt appears only when product licences are already
									// stored, the new licence is in the Product category and its
									// Application differs from the first stored product licence's.
									// A product licence for the same Application is added
									// alongside the existing ones with no prompt.
									if (MessageBox.Show(this,ResourceUtils.GetString("FRM_LICENSES_LICENSETYPECHANGE_CONFIRM"),ResourceUtils.GetString("MSGBOX_CONFIRM_CAPTION"),MessageBoxButtons.YesNo,MessageBoxIcon.Warning) != DialogResult.Yes) {
										// Answering No returns before any deletion, so storage is
										// unchanged.
										return;
									}
									// The progress form is shown again only when the replacement
									// goes ahead.
									frmProgress.Show();
									// Existing product licences are deleted only after
									// confirmation and before the new serial is added, so no
									// edition mix is stored once the add succeeds.
									tbl.DeleteAllProductLicenses();
								}

								// add it
								tbl.AddLicense(_installation.User,frmAdd.SerialNumber);

								// done
								_hasChanged = true;
								// The grid is reloaded from storage so it reflects the deletions
								// and addition just made.
								FillList();
							}
						}
					}
				}
			}
			catch (Exception err) {
				// Errors from any table call end up here. _hasChanged is set only after AddLicense
				// has returned, so it stays false if the add throws.
				frmException frmErr = new frmException(err,_installation.AlbeNixComputer);
				frmErr.ShowDialog();				
			}
		}

		/// <summary>
		/// Deletes the selected licence after the user confirms, then rebuilds the grid.
		/// </summary>
		private void btnRemove_Click(object sender,EventArgs e) {
			try {
				// The button starts enabled because the designer does not disable it, so this
				// check also covers a click made with nothing selected.
				if (gridItems.SelectedRows.Count > 0) {
					// The grid allows one selected row only, so index 0 is the row the user
					// picked. The serial shown in the prompt is the formatted one from the grid
					// cell.
					if (MessageBox.Show(this,ResourceUtils.GetString("FRM_LICENSES_REMOVELICENSEQUESTION",(gridItems.SelectedRows[0] as DataRow).Cells["SERIAL"].Value.ToString()),ResourceUtils.GetString("MSGBOX_CONFIRM_CAPTION"),MessageBoxButtons.YesNo,MessageBoxIcon.Question) == DialogResult.Yes) {
						// create license table
						TableLicense tbl = new TableLicense(_installation,_installation.AlbeNixComputer.Pipes.Configuration);

						// delete license
						tbl.DeleteLicense((ILicense)gridItems.SelectedRows[0].Tag);

						// done
						_hasChanged = true;
						// Reloading rebuilds every row from storage, which removes the deleted row
						// and clears the current selection.
						FillList();
					}
				}
			}
			catch (Exception err) {
				frmException frmErr = new frmException(err,_installation.AlbeNixComputer);
				frmErr.ShowDialog();				
			}
		}

		/// <summary>
		/// The dialog closes through btnClose's DialogResult of Cancel. The same button is also
		/// AcceptButton and CancelButton, so Enter and Escape close the dialog too.
		/// </summary>
		private void btnClose_Click(object sender,EventArgs e) {
			
		}

		/// <summary>
		/// Opens the Licenses.htm help topic with this form as its owner.
		/// </summary>
		private void btnHelp_Click(object sender,System.EventArgs e) {
			HelpUtils.ShowHelp(this,"Licenses.htm");		
		}

		/// <summary>
		/// Builds the layout: a caption band at the top, and below it a grid that is read-only,
		/// allows a single selection and is sorted by PRODUCT in descending order. Under the grid
		/// are the Add and Remove buttons, then the Help and Close buttons. imagelistItems holds
		/// the two status images at index 0 and index 1. The constructor must call this before it
		/// touches any control.
		/// </summary>
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmLicenses));
			this.panelTop = new System.Windows.Forms.Panel();
			this.lblTitleDesc = new System.Windows.Forms.Label();
			this.lblTitle = new System.Windows.Forms.Label();
			this.picCaption = new System.Windows.Forms.PictureBox();
			this.panelCaption_sep1 = new System.Windows.Forms.Panel();
			this.panelCaption_sep2 = new System.Windows.Forms.Panel();
			this.panelClient = new System.Windows.Forms.Panel();
			this.winPanel3 = new Xceed.Editors.WinPanel();
			this.gridItems = new Xceed.Grid.GridControl();
			this.colImage = new Xceed.Grid.Column();
			this.colSerial = new Xceed.Grid.Column();
			this.colProduct = new Xceed.Grid.Column();
			this.colType = new Xceed.Grid.Column();
			this.colUserCount = new Xceed.Grid.Column();
			this.colExpires = new Xceed.Grid.Column();
			this.dataRowTemplate1 = new Xceed.Grid.DataRow();
			this.celldataRowTemplate1column1 = new Xceed.Grid.DataCell();
			this.celldataRowTemplate1column11 = new Xceed.Grid.DataCell();
			this.celldataRowTemplate1column12 = new Xceed.Grid.DataCell();
			this.celldataRowTemplate1column13 = new Xceed.Grid.DataCell();
			this.celldataRowTemplate1column14 = new Xceed.Grid.DataCell();
			this.celldataRowTemplate1column15 = new Xceed.Grid.DataCell();
			this.columnManagerRow1 = new Xceed.Grid.ColumnManagerRow();
			this.cellcolumnManagerRow1column1 = new Xceed.Grid.ColumnManagerCell();
			this.cellcolumnManagerRow1column11 = new Xceed.Grid.ColumnManagerCell();
			this.cellcolumnManagerRow1column12 = new Xceed.Grid.ColumnManagerCell();
			this.cellcolumnManagerRow1column13 = new Xceed.Grid.ColumnManagerCell();
			this.cellcolumnManagerRow1column14 = new Xceed.Grid.ColumnManagerCell();
			this.cellcolumnManagerRow1column15 = new Xceed.Grid.ColumnManagerCell();
			this.panelButtons = new Xceed.Editors.WinPanel();
			this.btnAdd = new Xceed.Editors.WinButton();
			this.panelButtonsSep1 = new System.Windows.Forms.Panel();
			this.btnRemove = new Xceed.Editors.WinButton();
			this.winPanel2 = new Xceed.Editors.WinPanel();
			this.panelBottom_sep4 = new System.Windows.Forms.Panel();
			this.winPanel1 = new Xceed.Editors.WinPanel();
			this.btnClose = new Xceed.Editors.WinButton();
			this.btnHelp = new Xceed.Editors.WinButton();
			this.panelButtonsTop1 = new Xceed.Editors.WinPanel();
			this.panelButtonsTop2 = new System.Windows.Forms.Panel();
			this.imagelistItems = new System.Windows.Forms.ImageList(this.components);
			this.numericViewer1 = new Xceed.Grid.Viewers.NumericViewer();
			this.numericEditor1 = new Xceed.Grid.Editors.NumericEditor();
			this.textEditor1 = new Xceed.Grid.Editors.TextEditor();
			this.textEditor2 = new Xceed.Grid.Editors.TextEditor();
			this.textEditor3 = new Xceed.Grid.Editors.TextEditor();
			this.textEditor4 = new Xceed.Grid.Editors.TextEditor();
			this.textEditor5 = new Xceed.Grid.Editors.TextEditor();
			this.panelTop.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.picCaption)).BeginInit();
			this.panelClient.SuspendLayout();
			this.winPanel3.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.gridItems)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).BeginInit();
			this.panelButtons.SuspendLayout();
			this.winPanel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericEditor1.TemplateControl)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.textEditor1.TemplateControl)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.textEditor2.TemplateControl)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.textEditor3.TemplateControl)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.textEditor4.TemplateControl)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.textEditor5.TemplateControl)).BeginInit();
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
			this.panelTop.Size = new System.Drawing.Size(776, 40);
			this.panelTop.TabIndex = 3;
			// 
			// lblTitleDesc
			// 
			this.lblTitleDesc.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblTitleDesc.ForeColor = System.Drawing.Color.White;
			this.lblTitleDesc.Location = new System.Drawing.Point(32, 20);
			this.lblTitleDesc.Name = "lblTitleDesc";
			this.lblTitleDesc.Size = new System.Drawing.Size(744, 16);
			this.lblTitleDesc.TabIndex = 36;
			this.lblTitleDesc.Text = "[description]";
			// 
			// lblTitle
			// 
			this.lblTitle.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblTitle.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblTitle.ForeColor = System.Drawing.Color.White;
			this.lblTitle.Location = new System.Drawing.Point(32, 0);
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.Size = new System.Drawing.Size(744, 20);
			this.lblTitle.TabIndex = 37;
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
			this.panelCaption_sep1.Size = new System.Drawing.Size(776, 1);
			this.panelCaption_sep1.TabIndex = 2;
			// 
			// panelCaption_sep2
			// 
			this.panelCaption_sep2.BackColor = System.Drawing.Color.White;
			this.panelCaption_sep2.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panelCaption_sep2.Location = new System.Drawing.Point(0, 39);
			this.panelCaption_sep2.Name = "panelCaption_sep2";
			this.panelCaption_sep2.Size = new System.Drawing.Size(776, 1);
			this.panelCaption_sep2.TabIndex = 3;
			// 
			// panelClient
			// 
			this.panelClient.Controls.Add(this.winPanel3);
			this.panelClient.Controls.Add(this.panelButtons);
			this.panelClient.Controls.Add(this.panelBottom_sep4);
			this.panelClient.Controls.Add(this.winPanel1);
			this.panelClient.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelClient.Location = new System.Drawing.Point(0, 40);
			this.panelClient.Name = "panelClient";
			this.panelClient.Padding = new System.Windows.Forms.Padding(10, 10, 10, 0);
			this.panelClient.Size = new System.Drawing.Size(776, 218);
			this.panelClient.TabIndex = 4;
			// 
			// winPanel3
			// 
			this.winPanel3.BorderStyle = Xceed.Editors.EnhancedBorderStyle.Etched;
			this.winPanel3.Controls.Add(this.gridItems);
			this.winPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
			this.winPanel3.Location = new System.Drawing.Point(10, 10);
			this.winPanel3.Name = "winPanel3";
			this.winPanel3.Size = new System.Drawing.Size(756, 142);
			this.winPanel3.TabIndex = 107;
			this.winPanel3.UIStyle = Xceed.UI.UIStyle.Office2003;
			// 
			// gridItems
			// 
			this.gridItems.AllowCellNavigation = false;
			this.gridItems.WordWrap = false;
			this.gridItems.Trimming = System.Drawing.StringTrimming.None;
			this.gridItems.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.gridItems.Columns.Add(this.colImage);
			this.gridItems.Columns.Add(this.colSerial);
			this.gridItems.Columns.Add(this.colProduct);
			this.gridItems.Columns.Add(this.colType);
			this.gridItems.Columns.Add(this.colUserCount);
			this.gridItems.Columns.Add(this.colExpires);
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
			this.gridItems.SelectionMode = System.Windows.Forms.SelectionMode.One;
			this.gridItems.ShowFocusRectangle = false;
			this.gridItems.Size = new System.Drawing.Size(754, 140);
			this.gridItems.SortedColumns.AddRange(new Xceed.Grid.Column[] {
			this.colProduct});
			this.gridItems.TabIndex = 0;
			this.gridItems.UIStyle = Xceed.UI.UIStyle.Office2003;
			this.gridItems.SelectedRowsChanged += new System.EventHandler(this.gridItems_SelectedRowsChanged);
			// 
			// colImage
			// 
			this.colImage.CanBeSorted = false;
			this.colImage.Title = "";
			this.colImage.VisibleIndex = 0;
			this.colImage.Width = 18;
			this.colImage.Initialize("IMAGE", typeof(int));
			// 
			// colSerial
			// 
			this.colSerial.CanBeSorted = false;
			this.colSerial.VisibleIndex = 1;
			this.colSerial.Width = 200;
			this.colSerial.Initialize("SERIAL", typeof(string));
			// 
			// colProduct
			// 
			this.colProduct.SortDirection = Xceed.Grid.SortDirection.Descending;
			this.colProduct.VisibleIndex = 2;
			this.colProduct.Width = 200;
			this.colProduct.Initialize("PRODUCT", typeof(string));
			// 
			// colType
			// 
			this.colType.VisibleIndex = 3;
			this.colType.Initialize("TYPE", typeof(string));
			// 
			// colUserCount
			// 
			this.colUserCount.VisibleIndex = 4;
			this.colUserCount.Initialize("USER_COUNT", typeof(string));
			// 
			// colExpires
			// 
			this.colExpires.VisibleIndex = 5;
			this.colExpires.Initialize("EXPIRES", typeof(string));
			// 
			// dataRowTemplate1
			// 
			this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column1);
			this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column11);
			this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column12);
			this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column13);
			this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column14);
			this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column15);
			this.dataRowTemplate1.Height = 17;
			// 
			// celldataRowTemplate1column1
			// 
			this.celldataRowTemplate1column1.Initialize("IMAGE");
			// 
			// celldataRowTemplate1column11
			// 
			this.celldataRowTemplate1column11.Initialize("SERIAL");
			// 
			// celldataRowTemplate1column12
			// 
			this.celldataRowTemplate1column12.Initialize("PRODUCT");
			// 
			// celldataRowTemplate1column13
			// 
			this.celldataRowTemplate1column13.Initialize("TYPE");
			// 
			// celldataRowTemplate1column14
			// 
			this.celldataRowTemplate1column14.Initialize("USER_COUNT");
			// 
			// celldataRowTemplate1column15
			// 
			this.celldataRowTemplate1column15.Initialize("EXPIRES");
			// 
			// columnManagerRow1
			// 
			this.columnManagerRow1.AllowColumnReorder = false;
			this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column1);
			this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column11);
			this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column12);
			this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column13);
			this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column14);
			this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column15);
			this.columnManagerRow1.Height = 16;
			// 
			// cellcolumnManagerRow1column1
			// 
			this.cellcolumnManagerRow1column1.Initialize("IMAGE");
			// 
			// cellcolumnManagerRow1column11
			// 
			this.cellcolumnManagerRow1column11.Initialize("SERIAL");
			// 
			// cellcolumnManagerRow1column12
			// 
			this.cellcolumnManagerRow1column12.Initialize("PRODUCT");
			// 
			// cellcolumnManagerRow1column13
			// 
			this.cellcolumnManagerRow1column13.Initialize("TYPE");
			// 
			// cellcolumnManagerRow1column14
			// 
			this.cellcolumnManagerRow1column14.Initialize("USER_COUNT");
			// 
			// cellcolumnManagerRow1column15
			// 
			this.cellcolumnManagerRow1column15.Initialize("EXPIRES");
			// 
			// panelButtons
			// 
			this.panelButtons.Controls.Add(this.btnAdd);
			this.panelButtons.Controls.Add(this.panelButtonsSep1);
			this.panelButtons.Controls.Add(this.btnRemove);
			this.panelButtons.Controls.Add(this.winPanel2);
			this.panelButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panelButtons.Location = new System.Drawing.Point(10, 152);
			this.panelButtons.Name = "panelButtons";
			this.panelButtons.Size = new System.Drawing.Size(756, 29);
			this.panelButtons.TabIndex = 103;
			this.panelButtons.UIStyle = Xceed.UI.UIStyle.Office2003;
			// 
			// btnAdd
			// 
			this.btnAdd.Dock = System.Windows.Forms.DockStyle.Right;
			this.btnAdd.Location = new System.Drawing.Point(552, 4);
			this.btnAdd.Name = "btnAdd";
			this.btnAdd.Size = new System.Drawing.Size(100, 25);
			this.btnAdd.TabIndex = 0;
			this.btnAdd.Text = "BTN_ADD";
			this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
			// 
			// panelButtonsSep1
			// 
			this.panelButtonsSep1.Dock = System.Windows.Forms.DockStyle.Right;
			this.panelButtonsSep1.Location = new System.Drawing.Point(652, 4);
			this.panelButtonsSep1.Name = "panelButtonsSep1";
			this.panelButtonsSep1.Size = new System.Drawing.Size(4, 25);
			this.panelButtonsSep1.TabIndex = 4;
			// 
			// btnRemove
			// 
			this.btnRemove.Dock = System.Windows.Forms.DockStyle.Right;
			this.btnRemove.Location = new System.Drawing.Point(656, 4);
			this.btnRemove.Name = "btnRemove";
			this.btnRemove.Size = new System.Drawing.Size(100, 25);
			this.btnRemove.TabIndex = 1;
			this.btnRemove.Text = "BTN_REMOVE";
			this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
			// 
			// winPanel2
			// 
			this.winPanel2.Dock = System.Windows.Forms.DockStyle.Top;
			this.winPanel2.Location = new System.Drawing.Point(0, 0);
			this.winPanel2.Name = "winPanel2";
			this.winPanel2.Size = new System.Drawing.Size(756, 4);
			this.winPanel2.TabIndex = 0;
			// 
			// panelBottom_sep4
			// 
			this.panelBottom_sep4.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panelBottom_sep4.Location = new System.Drawing.Point(10, 181);
			this.panelBottom_sep4.Name = "panelBottom_sep4";
			this.panelBottom_sep4.Size = new System.Drawing.Size(756, 8);
			this.panelBottom_sep4.TabIndex = 23;
			// 
			// winPanel1
			// 
			this.winPanel1.Controls.Add(this.btnClose);
			this.winPanel1.Controls.Add(this.btnHelp);
			this.winPanel1.Controls.Add(this.panelButtonsTop1);
			this.winPanel1.Controls.Add(this.panelButtonsTop2);
			this.winPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.winPanel1.Location = new System.Drawing.Point(10, 189);
			this.winPanel1.Name = "winPanel1";
			this.winPanel1.Size = new System.Drawing.Size(756, 29);
			this.winPanel1.TabIndex = 102;
			this.winPanel1.UIStyle = Xceed.UI.UIStyle.Office2003;
			// 
			// btnClose
			// 
			this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnClose.Dock = System.Windows.Forms.DockStyle.Right;
			this.btnClose.Location = new System.Drawing.Point(664, 5);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(92, 24);
			this.btnClose.TabIndex = 0;
			this.btnClose.Text = "BTN_CLOSE";
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			// 
			// btnHelp
			// 
			this.btnHelp.Dock = System.Windows.Forms.DockStyle.Left;
			this.btnHelp.Location = new System.Drawing.Point(0, 5);
			this.btnHelp.Name = "btnHelp";
			this.btnHelp.Size = new System.Drawing.Size(92, 24);
			this.btnHelp.TabIndex = 2;
			this.btnHelp.Text = "BTN_HELP";
			this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
			// 
			// panelButtonsTop1
			// 
			this.panelButtonsTop1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelButtonsTop1.Location = new System.Drawing.Point(0, 1);
			this.panelButtonsTop1.Name = "panelButtonsTop1";
			this.panelButtonsTop1.Size = new System.Drawing.Size(756, 4);
			this.panelButtonsTop1.TabIndex = 0;
			// 
			// panelButtonsTop2
			// 
			this.panelButtonsTop2.BackColor = System.Drawing.SystemColors.ControlDark;
			this.panelButtonsTop2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panelButtonsTop2.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelButtonsTop2.Location = new System.Drawing.Point(0, 0);
			this.panelButtonsTop2.Name = "panelButtonsTop2";
			this.panelButtonsTop2.Size = new System.Drawing.Size(756, 1);
			this.panelButtonsTop2.TabIndex = 1;
			// 
			// imagelistItems
			// 
			this.imagelistItems.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imagelistItems.ImageStream")));
			this.imagelistItems.TransparentColor = System.Drawing.Color.Magenta;
			this.imagelistItems.Images.SetKeyName(0, "");
			this.imagelistItems.Images.SetKeyName(1, "");
			// 
			// numericEditor1.TemplateControl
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
			// textEditor1.TemplateControl
			// 
			this.textEditor1.TemplateControl.BorderStyle = Xceed.Editors.EnhancedBorderStyle.None;
			this.textEditor1.TemplateControl.Controls.Add(this.textEditor1.TemplateControl.TextBoxArea);
			this.textEditor1.TemplateControl.DropDownButton = null;
			this.textEditor1.TemplateControl.Location = new System.Drawing.Point(0, 0);
			this.textEditor1.TemplateControl.Name = "";
			this.textEditor1.TemplateControl.TabIndex = 0;
			this.textEditor1.TemplateControl.TextPadding = new Xceed.Editors.Margins(2, 2, 0, 0);
			// 
			// textEditor2.TemplateControl
			// 
			this.textEditor2.TemplateControl.BorderStyle = Xceed.Editors.EnhancedBorderStyle.None;
			this.textEditor2.TemplateControl.Controls.Add(this.textEditor2.TemplateControl.TextBoxArea);
			this.textEditor2.TemplateControl.DropDownButton = null;
			this.textEditor2.TemplateControl.Location = new System.Drawing.Point(0, 0);
			this.textEditor2.TemplateControl.Name = "";
			this.textEditor2.TemplateControl.TabIndex = 0;
			this.textEditor2.TemplateControl.TextPadding = new Xceed.Editors.Margins(2, 2, 0, 0);
			// 
			// textEditor3.TemplateControl
			// 
			this.textEditor3.TemplateControl.BorderStyle = Xceed.Editors.EnhancedBorderStyle.None;
			this.textEditor3.TemplateControl.Controls.Add(this.textEditor3.TemplateControl.TextBoxArea);
			this.textEditor3.TemplateControl.DropDownButton = null;
			this.textEditor3.TemplateControl.Location = new System.Drawing.Point(0, 0);
			this.textEditor3.TemplateControl.Name = "";
			this.textEditor3.TemplateControl.TabIndex = 0;
			this.textEditor3.TemplateControl.TextPadding = new Xceed.Editors.Margins(2, 2, 0, 0);
			// 
			// textEditor4.TemplateControl
			// 
			this.textEditor4.TemplateControl.BorderStyle = Xceed.Editors.EnhancedBorderStyle.None;
			this.textEditor4.TemplateControl.Controls.Add(this.textEditor4.TemplateControl.TextBoxArea);
			this.textEditor4.TemplateControl.DropDownButton = null;
			this.textEditor4.TemplateControl.Location = new System.Drawing.Point(0, 0);
			this.textEditor4.TemplateControl.Name = "";
			this.textEditor4.TemplateControl.TabIndex = 0;
			this.textEditor4.TemplateControl.TextPadding = new Xceed.Editors.Margins(2, 2, 0, 0);
			// 
			// textEditor5.TemplateControl
			// 
			this.textEditor5.TemplateControl.BorderStyle = Xceed.Editors.EnhancedBorderStyle.None;
			this.textEditor5.TemplateControl.Controls.Add(this.textEditor5.TemplateControl.TextBoxArea);
			this.textEditor5.TemplateControl.DropDownButton = null;
			this.textEditor5.TemplateControl.Location = new System.Drawing.Point(0, 0);
			this.textEditor5.TemplateControl.Name = "";
			this.textEditor5.TemplateControl.TabIndex = 0;
			this.textEditor5.TemplateControl.TextPadding = new Xceed.Editors.Margins(2, 2, 0, 0);
			// 
			// frmLicenses
			// 
			this.AcceptButton = this.btnClose;
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.BackColor = System.Drawing.SystemColors.Window;
			this.CancelButton = this.btnClose;
			this.ClientSize = new System.Drawing.Size(776, 273);
			this.ControlBox = false;
			this.Controls.Add(this.panelClient);
			this.Controls.Add(this.panelTop);
			this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(300, 200);
			this.Name = "frmLicenses";
			this.Padding = new System.Windows.Forms.Padding(0, 0, 0, 15);
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "PP30_COMPUTERPAD_FRM_LICENSES_CAPTION";
			this.panelTop.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.picCaption)).EndInit();
			this.panelClient.ResumeLayout(false);
			this.winPanel3.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.gridItems)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).EndInit();
			this.panelButtons.ResumeLayout(false);
			this.winPanel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.numericEditor1.TemplateControl)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.textEditor1.TemplateControl)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.textEditor2.TemplateControl)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.textEditor3.TemplateControl)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.textEditor4.TemplateControl)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.textEditor5.TemplateControl)).EndInit();
			this.ResumeLayout(false);
		}
	}
}
