/*
 * Shows the grey-listing IP groups held by a remote GroupManager in a read-only grid and lets the
 * user add, edit or remove them. LoadPropertyData clears the grid and adds one row per Group,
 * keeping the Group object in the row's Tag. Add and edit run a wizard or property pages and then
 * call LoadPropertyData again to refresh the grid. Remove only sets the hidden DEL cell and hides
 * the row, and SavePropertyData later walks every row and calls DeleteGroup for each flagged one.
 * Remote failures during load or save show a message box and return false; other caught exceptions
 * open an frmException dialog.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Reflection;

using Xceed.Grid;
using Xceed.Editors;
using Xceed.Utils.Collections;
using Xceed.Grid.Viewers;
using Xceed.Grid.Collections;

using QuariTo.Data.Common;
using QuariTo.Common;
using QuariTo.AlbeNix.Email;
using QuariTo.AlbeNix.Email.Common.Settings;
using QuariTo.AlbeNix.Email.GreyListing.Common;
using QuariTo.AlbeNix.Email.Resources;
using QuariTo.AlbeNix.Email.GreyListing;

using Group = QuariTo.AlbeNix.Email.GreyListing.Common.Group;

namespace QuariTo.AlbeNix.Email.Admin.Common
{
	/// <summary>
	/// Wizard and properties page listing the grey-listing IP groups read from the server; removals
	/// are only marked in the grid and sent to the server on save.
	/// </summary>
	public class ucStepGreylistGroups : ucBaseWizard
	{
		/// <summary>
		/// Kept hidden; it only supplies the image that Init returns for both the wizard and the
		/// properties page.
		/// </summary>
		private System.Windows.Forms.PictureBox picCaption;
		private System.ComponentModel.IContainer components = null;
		private Xceed.Grid.VisualGridElementStyle visualGridElementStyle2;
		private System.Windows.Forms.Panel panel1;
		private Xceed.Grid.ColumnManagerRow columnManagerRow1;
		private Xceed.Grid.DataRow dataRowTemplate1;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column1;
		private Xceed.Grid.DataCell celldataRowTemplate1column1;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column11;
		private Xceed.Grid.DataCell celldataRowTemplate1column11;
		/// <summary>
		/// Narrow first column; its int value picks an image from imagelistItems.
		/// </summary>
		private Xceed.Grid.Column colImage;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column12;
		private Xceed.Grid.DataCell celldataRowTemplate1column12;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Panel panel3;
		private System.Windows.Forms.Panel panel4;
		/// <summary>
		/// Read-only grid whose rows each carry their Group in Tag; SavePropertyData and
		/// btnEdit_Click both depend on that Tag.
		/// </summary>
		private Xceed.Grid.GridControl gridItems;
		private System.Windows.Forms.Panel panel5;
		private Xceed.Grid.Column colName;
		private Xceed.Grid.Column colDesc;
		private System.Windows.Forms.ImageList imagelistItems;
		private Xceed.Editors.WinPanel winPanel1;
		private Xceed.Grid.Editors.TextEditor textEditor1;
		private Xceed.Grid.Editors.TextEditor textEditor2;
		private Xceed.Grid.Viewers.NumericViewer numericViewer1;
		private Xceed.Grid.Editors.NumericEditor numericEditor1;
		private Xceed.Editors.WinButton btnAdd;
		private Xceed.Editors.WinPanel winPanel2;
		private Xceed.Editors.WinPanel winPanel3;
		private Xceed.Editors.WinButton btnEdit;
		/// <summary>
		/// Hidden bool column DEL: false when a row is loaded, set to true by btnRemove_Click, and
		/// read by SavePropertyData to choose which groups to delete.
		/// </summary>
		private Xceed.Grid.Column colDel;
		private Xceed.Grid.DataCell celldataRowTemplate1column13;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column13;
		private Xceed.Editors.WinButton btnRemove;

		public ucStepGreylistGroups()
		{
			try
			{
				// This call is required by the Win Form Designer.
				InitializeComponent();
				// Runs after InitializeComponent so the font and stored size apply to controls
				// that already exist.
				FontUtils.UpdateFont(this); // update font automatically
				LayoutUtils.LoadControlSize(System.Reflection.Assembly.GetExecutingAssembly(), this); // load contol size automatically (supporting also controls with docking !)

				// customize grid and initialize grid captions
				colImage.Title = "";
				// Shows the IMAGE cell value as an index into imagelistItems; LoadPropertyData
				// sets 0 for every row.
				colImage.CellViewer = new XceedImageViewer(this.imagelistItems);

				// colDel gets no title because the column is never shown.
				colName.Title = ResourceUtils.GetString("PP4_GREYLIST_PROPETIES_TABGROUPS_COLNAME");
				colDesc.Title = ResourceUtils.GetString("PP4_GREYLIST_PROPETIES_TABGROUPS_COLDESC");

				btnAdd.Text				= ResourceUtils.GetString("BTN_ADD"				);
				btnEdit.Text			= ResourceUtils.GetString("BTN_PROPERTIES"		);
				btnRemove.Text			= ResourceUtils.GetString("BTN_REMOVE"			);
			}
			catch(Exception ex)
			{
				frmException frm = new frmException(ex);
				frm.ShowDialog(); 
			}
		}

		protected override void Dispose( bool disposing )
		{
			try
			{
				if( disposing )
				{
					// Saves the size before components are disposed, while the control still holds
					// its current layout.
					LayoutUtils.SaveControlSize(System.Reflection.Assembly.GetExecutingAssembly(), this); // save control position/size
					if(components != null)
					{
						components.Dispose();
					}
				}
				// Runs inside the try, so an exception here is also reported through frmException.
				base.Dispose( disposing );
			}
			catch(Exception ex)
			{
				frmException frm = new frmException(ex);
				frm.ShowDialog(); 
			}
		}
		#region ucBaseWizard


		/// <summary>
		/// A single step page, so back stays disabled and the index and count are both 1.
		/// </summary>
		public override void Init(out string	Title,								// wizard page title
								  out string	TitleDesc,							// wizard page title desc
								  out string	InformationText, 					// wizard page information text
								  out Image		WizardImage,						// wizard page information image
								  out Image		PropertiesImage,					// properties page information image
								  out int		StepIndex,							// current wizard step
								  out int		StepCount,							// count of wizard steps
								  out bool		EnableBack,							// allow continue to previous step ?
								  out bool		EnableNext)							// allow continue to next step ?
		{
			StepIndex = 1;
			StepCount = 1;
			Title			= ResourceUtils.GetString("PP4_GREYLIST_PROPETIES_TABGROUPS_TITLE");
			TitleDesc		= ResourceUtils.GetString("PP4_GREYLIST_PROPETIES_TABGROUPS_TITLEDESC");
			InformationText	= "";
			// picCaption is hidden, so its image is used only through these two out values.
			WizardImage		= picCaption.Image;
			PropertiesImage	= picCaption.Image;
			EnableBack			= false;								// allows to use back and next button
			EnableNext			= true;
		}

		public override bool ValidateData(bool ShowMessages)
		{
			// Nothing on this page needs checking; removals are applied in SavePropertyData.
			return(true);
		}

		/// <summary>
		/// Item is not read; every call reloads the full group list from the server.
		/// </summary>
		public override bool LoadPropertyData(object Item)
		{
			GroupManager objGroup;
			System.Collections.IEnumerator groupEN;
			Group group;

			try
			{
				// Clearing first lets this run again after an add or edit without duplicating
				// rows; any rows marked for removal but not yet saved are dropped and come back
				// unmarked.
				gridItems.DataRows.Clear();

				// first, load data from remote server, if available
				try
				{
					// A new connection is opened for each load; if Connect returns an object that
					// is not a GroupManager, the cast throws into the inner catch below.
					objGroup	= (GroupManager)RemoteUtils.Connect(Installation.Computer, typeof(GroupManager), Settings.Default.UseNetSecurity);

					groupEN = objGroup.GetEnumerator();
					// Resets the enumerator so reading starts at the first group.
					groupEN.Reset();

					DataRow		item;
					// The progress form is disposed when the using block ends, including when an
					// exception leaves the loop.
					using(new ProgressForm(FindForm(), ResourceUtils.GetString("PROGRESSFORM_DEFAULT_LOADING"), true))
					{
						while(groupEN.MoveNext())
						{
							// An element that is not a Group makes this cast throw, which ends the
							// load through the inner catch.
							group	 = (Group)groupEN.Current;

							item	= gridItems.DataRows.AddNew();
							// Index 0 of imagelistItems is the single image key set in
							// InitializeComponent.
							item.Cells["IMAGE"].Value		= 0;
							item.Cells["NAME"].Value		= group.Name;
							item.Cells["DESC"].Value		= group.Description;
							// Starting every row at false gives SavePropertyData's bool cast a
							// value on every loaded row.
							item.Cells["DEL"].Value			= false;
							// The Group is kept on the row so save and edit can reach its GroupID
							// and properties.
							item.Tag						= group; 
							// Commits the new row to the grid.
							item.EndEdit();	

						}
					}
				}
				catch(Exception ex)
				{
					MessageBox.Show(FindForm(), ResourceUtils.GetString("REMOTING_ERR_FAILEDTOCONNECT", Installation.Computer.Name, ex.Message), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Stop);
					// On a connection or read failure the rows loaded so far stay in the grid and
					// false is returned.
					return(false);
				}
			}
			catch(Exception ex)
			{
				frmException frm = new frmException(ex);
				frm.ShowDialog(); 
			}

			// Also reached after the outer catch has shown frmException, so only remote errors
			// produce false.
			return(true);
		}

		public override bool SavePropertyData()
		{
			GroupManager objGroup;

			try
			{
				// first, save data on remote server, if available
				try
				{
					// Saving opens its own connection and does not reuse the one made by
					// LoadPropertyData.
					objGroup	= (GroupManager)RemoteUtils.Connect(Installation.Computer, typeof(GroupManager), Settings.Default.UseNetSecurity);
					using(new ProgressForm(FindForm(), ResourceUtils.GetString("PROGRESSFORM_DEFAULT_SAVING"), true))
					{
						// Rows hidden by btnRemove_Click are still in DataRows, so hidden rows are
						// visited here as well.
						foreach(DataRow item in gridItems.DataRows)
						{
							// Example: with three rows where only the second was removed, this
							// branch runs once and DeleteGroup gets the second row's GroupID.
							if((bool)item.Cells["DEL"].Value)
							{
								// Each group is deleted by its own call; if one call throws,
								// groups deleted before it stay deleted and false is returned.
								objGroup.DeleteGroup((item.Tag as Group).GroupID);
							}
						}
					}
				}
				catch(Exception ex)
				{
					MessageBox.Show(FindForm(), ResourceUtils.GetString("REMOTING_ERR_FAILEDTOCONNECT", Installation.Computer.Name, ex.Message), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Stop);
					// The grid is not reloaded after a failed save, so the rows still flagged keep
					// DEL set to true.
					return(false);
				}
			}
			catch(Exception ex)
			{
				frmException frm = new frmException(ex);
				frm.ShowDialog(); 
			}

			return(true);
		}

		#endregion

		#region other event handling methods

		/// <summary>
		/// Also fires when btnRemove_Click clears the selection, which keeps both buttons in step
		/// with the grid.
		/// </summary>
		private void gridItems_SelectedRowsChanged(object sender, System.EventArgs e)
		{
			// Remove works on any number of rows, but edit opens properties for exactly one.
			btnRemove.Enabled	= gridItems.SelectedRows.Count > 0;
			btnEdit.Enabled		= gridItems.SelectedRows.Count == 1;
		}

		private void btnAdd_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Skips the wizard while a load or edit is in progress.
				if (Loading) return;

				// Only a true result from the wizard triggers the reload; on false the grid is
				// left as it is.
				if(Folder.NewItemWizard(ResourceUtils.GetString("PP4_GREYLIST_IPGROUP_WIZARD_CAPTION"), "", "", false))
				{
					// A reload is needed so the new group shows with its server-side GroupID in
					// the row's Tag.
					LoadPropertyData("GROUP");
				}
			}
			catch(Exception ex)
			{
				frmException frm = new frmException(ex);
				frm.ShowDialog(); 
			}
		}

		/// <summary>
		/// Rows are only flagged and hidden here; the server is not touched until SavePropertyData.
		/// </summary>
		private void btnRemove_Click(object sender, System.EventArgs e)
		{
			// The selected rows are all flagged before the selection is cleared below.
			foreach(DataRow row in gridItems.SelectedRows)
			{
				row.Cells["DEL"].Value	= true;
				// A hidden row stays in gridItems.DataRows, so it is still visited by
				// SavePropertyData.
				row.Visible				= false;
			}
			// Clearing the selection also disables the buttons through
			// gridItems_SelectedRowsChanged.
			gridItems.SelectedRows.Clear();
		}

		private void btnEdit_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Guards against re-entry, since a double-click on any data cell is also wired to
				// this handler.
				if (Loading) return;
				// Loading stays true for the whole properties dialog, so btnAdd_Click and any
				// further double-click return at once.
				Loading	= true;

				DataRow row;

				// A double-click can arrive while zero or several rows are selected; then nothing
				// opens and Loading is simply reset.
				if(gridItems.SelectedRows.Count == 1)
				{
					row = (DataRow)gridItems.SelectedRows[0];

					// The row's Group from Tag is handed to the GROUP property pages, and the
					// caption includes the row's NAME text.
					if(Folder.ItemProperties(FindForm(), 
											 Folder.Component.GetPropertyPages("GROUP"), 
											 row.Tag, 
											 ResourceUtils.GetString("PP4_GREYLIST_IPGROUP_PROPERTIES_CAPTION", row.Cells["NAME"].Value.ToString()), 
											 ResourceUtils.GetString("PP4_GREYLIST_IPGROUP_PROPERTIES_LBLTITLE"),
											 ResourceUtils.GetString("PP4_GREYLIST_IPGROUP_PROPERTIES_LBLTITLEDESC"),
											 "",
											 "",
											 false))
					{
						// Reloads so the grid shows the edited name and description.
						LoadPropertyData(ItemDataList.Object);
					}
				}

				// Set back to false only on this path, after the dialog and any reload have
				// finished.
				Loading	= false;
			}
			catch(Exception ex)
			{
				frmException frm = new frmException(ex);
				frm.ShowDialog(); 
			}
		}
		#endregion

		/// <summary>
		/// Builds the layout: four columns with DEL hidden, a read-only grid, the Add, Edit and
		/// Remove buttons docked right with spacer panels between them, and every data cell
		/// template's DoubleClick wired to btnEdit_Click.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucStepGreylistGroups));
			this.picCaption = new System.Windows.Forms.PictureBox();
			this.visualGridElementStyle2 = new Xceed.Grid.VisualGridElementStyle();
			this.panel1 = new System.Windows.Forms.Panel();
			this.panel2 = new System.Windows.Forms.Panel();
			this.winPanel1 = new Xceed.Editors.WinPanel();
			this.gridItems = new Xceed.Grid.GridControl();
			this.colName = new Xceed.Grid.Column();
			this.colDesc = new Xceed.Grid.Column();
			this.colImage = new Xceed.Grid.Column();
			this.colDel = new Xceed.Grid.Column();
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
			this.panel3 = new System.Windows.Forms.Panel();
			this.panel4 = new System.Windows.Forms.Panel();
			this.btnAdd = new Xceed.Editors.WinButton();
			this.winPanel3 = new Xceed.Editors.WinPanel();
			this.btnEdit = new Xceed.Editors.WinButton();
			this.winPanel2 = new Xceed.Editors.WinPanel();
			this.btnRemove = new Xceed.Editors.WinButton();
			this.panel5 = new System.Windows.Forms.Panel();
			this.imagelistItems = new System.Windows.Forms.ImageList(this.components);
			this.textEditor1 = new Xceed.Grid.Editors.TextEditor();
			this.textEditor2 = new Xceed.Grid.Editors.TextEditor();
			this.numericViewer1 = new Xceed.Grid.Viewers.NumericViewer();
			this.numericEditor1 = new Xceed.Grid.Editors.NumericEditor();
			((System.ComponentModel.ISupportInitialize)(this.picCaption)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridItems)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).BeginInit();
			this.panel2.SuspendLayout();
			this.winPanel1.SuspendLayout();
			this.panel4.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.textEditor1.TemplateControl)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.textEditor2.TemplateControl)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericEditor1.TemplateControl)).BeginInit();
			this.SuspendLayout();
			// 
			// picCaption
			// 
			this.picCaption.Image = ((System.Drawing.Image)(resources.GetObject("picCaption.Image")));
			this.picCaption.Location = new System.Drawing.Point(3, 8);
			this.picCaption.Name = "picCaption";
			this.picCaption.Size = new System.Drawing.Size(24, 20);
			this.picCaption.TabIndex = 6;
			this.picCaption.TabStop = false;
			this.picCaption.Visible = false;
			// 
			// panel1
			// 
			this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel1.Location = new System.Drawing.Point(0, 236);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(480, 4);
			this.panel1.TabIndex = 56;
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.winPanel1);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel2.Location = new System.Drawing.Point(16, 0);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(464, 210);
			this.panel2.TabIndex = 58;
			// 
			// winPanel1
			// 
			this.winPanel1.BorderStyle = Xceed.Editors.EnhancedBorderStyle.ThemedGrayLine;
			this.winPanel1.Controls.Add(this.gridItems);
			this.winPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.winPanel1.Location = new System.Drawing.Point(0, 0);
			this.winPanel1.Name = "winPanel1";
			this.winPanel1.Size = new System.Drawing.Size(464, 210);
			this.winPanel1.TabIndex = 58;
			this.winPanel1.UIStyle = Xceed.UI.UIStyle.Office2003;
			// 
			// gridItems
			// 
			this.gridItems.AllowCellNavigation = false;
			this.gridItems.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.gridItems.Columns.Add(this.colName);
			this.gridItems.Columns.Add(this.colDesc);
			this.gridItems.Columns.Add(this.colImage);
			this.gridItems.Columns.Add(this.colDel);
			this.gridItems.DataRowTemplate = this.dataRowTemplate1;
			this.gridItems.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gridItems.FixedColumnSplitter.Visible = false;
			this.gridItems.FixedHeaderRows.Add(this.columnManagerRow1);
			this.gridItems.GridLineBackColor = System.Drawing.Color.Transparent;
			this.gridItems.GridLineColor = System.Drawing.Color.Transparent;
			this.gridItems.Location = new System.Drawing.Point(0, 0);
			this.gridItems.Name = "gridItems";
			this.gridItems.ReadOnly = true;
			this.gridItems.Size = new System.Drawing.Size(462, 208);
			this.gridItems.TabIndex = 57;
			this.gridItems.Trimming = System.Drawing.StringTrimming.None;
			this.gridItems.UIStyle = Xceed.UI.UIStyle.Office2003;
			this.gridItems.WordWrap = false;
			this.gridItems.SelectedRowsChanged += new System.EventHandler(this.gridItems_SelectedRowsChanged);
			// 
			// colName
			// 
			this.colName.CanBeGrouped = false;
			this.colName.VisibleIndex = 1;
			this.colName.Initialize("NAME", typeof(string));
			// 
			// colDesc
			// 
			this.colDesc.CanBeGrouped = false;
			this.colDesc.VisibleIndex = 2;
			this.colDesc.Width = 200;
			this.colDesc.Initialize("DESC", typeof(string));
			// 
			// colImage
			// 
			this.colImage.CanBeGrouped = false;
			this.colImage.CanBeSorted = false;
			this.colImage.Title = "";
			this.colImage.VisibleIndex = 0;
			this.colImage.Width = 18;
			this.colImage.Initialize("IMAGE", typeof(int));
			// 
			// colDel
			// 
			this.colDel.Visible = false;
			this.colDel.VisibleIndex = 3;
			this.colDel.Initialize("DEL", typeof(bool));
			// 
			// dataRowTemplate1
			// 
			this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column1);
			this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column11);
			this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column12);
			this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column13);
			this.celldataRowTemplate1column1.DoubleClick += new System.EventHandler(this.btnEdit_Click);
			this.celldataRowTemplate1column1.Initialize("NAME");
			this.celldataRowTemplate1column11.DoubleClick += new System.EventHandler(this.btnEdit_Click);
			this.celldataRowTemplate1column11.Initialize("DESC");
			this.celldataRowTemplate1column12.DoubleClick += new System.EventHandler(this.btnEdit_Click);
			this.celldataRowTemplate1column12.Initialize("IMAGE");
			this.celldataRowTemplate1column13.DoubleClick += new System.EventHandler(this.btnEdit_Click);
			this.celldataRowTemplate1column13.Initialize("DEL");
			// 
			// columnManagerRow1
			// 
			this.columnManagerRow1.AllowColumnReorder = false;
			this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column1);
			this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column11);
			this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column12);
			this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column13);
			this.columnManagerRow1.Height = 16;
			this.cellcolumnManagerRow1column1.Initialize("NAME");
			this.cellcolumnManagerRow1column11.Initialize("DESC");
			this.cellcolumnManagerRow1column12.Initialize("IMAGE");
			this.cellcolumnManagerRow1column13.Initialize("DEL");
			// 
			// panel3
			// 
			this.panel3.Dock = System.Windows.Forms.DockStyle.Left;
			this.panel3.Location = new System.Drawing.Point(0, 0);
			this.panel3.Name = "panel3";
			this.panel3.Size = new System.Drawing.Size(16, 236);
			this.panel3.TabIndex = 59;
			// 
			// panel4
			// 
			this.panel4.Controls.Add(this.btnAdd);
			this.panel4.Controls.Add(this.winPanel3);
			this.panel4.Controls.Add(this.btnEdit);
			this.panel4.Controls.Add(this.winPanel2);
			this.panel4.Controls.Add(this.btnRemove);
			this.panel4.Controls.Add(this.panel5);
			this.panel4.Controls.Add(this.picCaption);
			this.panel4.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel4.Location = new System.Drawing.Point(16, 210);
			this.panel4.Name = "panel4";
			this.panel4.Size = new System.Drawing.Size(464, 26);
			this.panel4.TabIndex = 60;
			// 
			// btnAdd
			// 
			this.btnAdd.Dock = System.Windows.Forms.DockStyle.Right;
			this.btnAdd.Location = new System.Drawing.Point(180, 2);
			this.btnAdd.Name = "btnAdd";
			this.btnAdd.Size = new System.Drawing.Size(92, 24);
			this.btnAdd.TabIndex = 6;
			this.btnAdd.Text = "add";
			this.btnAdd.UIStyle = Xceed.UI.UIStyle.Office2003;
			this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
			// 
			// winPanel3
			// 
			this.winPanel3.Dock = System.Windows.Forms.DockStyle.Right;
			this.winPanel3.Location = new System.Drawing.Point(272, 2);
			this.winPanel3.Name = "winPanel3";
			this.winPanel3.Size = new System.Drawing.Size(4, 24);
			this.winPanel3.TabIndex = 9;
			// 
			// btnEdit
			// 
			this.btnEdit.Dock = System.Windows.Forms.DockStyle.Right;
			this.btnEdit.Enabled = false;
			this.btnEdit.Location = new System.Drawing.Point(276, 2);
			this.btnEdit.Name = "btnEdit";
			this.btnEdit.Size = new System.Drawing.Size(92, 24);
			this.btnEdit.TabIndex = 7;
			this.btnEdit.Text = "edit";
			this.btnEdit.UIStyle = Xceed.UI.UIStyle.Office2003;
			this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
			// 
			// winPanel2
			// 
			this.winPanel2.Dock = System.Windows.Forms.DockStyle.Right;
			this.winPanel2.Location = new System.Drawing.Point(368, 2);
			this.winPanel2.Name = "winPanel2";
			this.winPanel2.Size = new System.Drawing.Size(4, 24);
			this.winPanel2.TabIndex = 7;
			// 
			// btnRemove
			// 
			this.btnRemove.Dock = System.Windows.Forms.DockStyle.Right;
			this.btnRemove.Enabled = false;
			this.btnRemove.Location = new System.Drawing.Point(372, 2);
			this.btnRemove.Name = "btnRemove";
			this.btnRemove.Size = new System.Drawing.Size(92, 24);
			this.btnRemove.TabIndex = 8;
			this.btnRemove.Text = "remove";
			this.btnRemove.UIStyle = Xceed.UI.UIStyle.Office2003;
			this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
			// 
			// panel5
			// 
			this.panel5.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel5.Location = new System.Drawing.Point(0, 0);
			this.panel5.Name = "panel5";
			this.panel5.Size = new System.Drawing.Size(464, 2);
			this.panel5.TabIndex = 5;
			// 
			// imagelistItems
			// 
			this.imagelistItems.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imagelistItems.ImageStream")));
			this.imagelistItems.TransparentColor = System.Drawing.Color.Magenta;
			this.imagelistItems.Images.SetKeyName(0, "Network 1.ico");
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
			// ucStepGreylistGroups
			// 
			this.BackColor = System.Drawing.SystemColors.Window;
			this.Controls.Add(this.panel2);
			this.Controls.Add(this.panel4);
			this.Controls.Add(this.panel3);
			this.Controls.Add(this.panel1);
			this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Name = "ucStepGreylistGroups";
			this.Size = new System.Drawing.Size(480, 240);
			((System.ComponentModel.ISupportInitialize)(this.picCaption)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridItems)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).EndInit();
			this.panel2.ResumeLayout(false);
			this.winPanel1.ResumeLayout(false);
			this.panel4.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.textEditor1.TemplateControl)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.textEditor2.TemplateControl)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericEditor1.TemplateControl)).EndInit();
			this.ResumeLayout(false);

		}
	}
}
