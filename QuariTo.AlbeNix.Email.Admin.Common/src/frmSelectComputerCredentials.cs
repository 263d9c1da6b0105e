/*
 * Shows a dialog that lists computer names read from Active Directory in a single-select grid,
 * sorted by name, with a credentials section below it. The caller builds the form and fills the
 * grid with FillList, FillDCList or FillExchangeList. It then shows the form and, when ShowDialog
 * returns OK, reads ComputerName from the selected row. Each fill method appends rows and nothing
 * clears the grid first, so calling two of them lists both sets. btnOK_Click is the only code path
 * that sets DialogResult.OK, and it requires a selected row.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Xceed.Grid;
using Xceed.Grid.Editors;
using Xceed.Grid.Viewers;
using Xceed.Editors;
using Xceed.Utils;
using QuariTo.Common;
using QuariTo.ActiveDirectory;
using QuariTo.AlbeNix.Email.Resources;

namespace QuariTo.AlbeNix.Email.Admin.Common
{
	/// <summary>
	/// The dialog ends through one of three routes. The OK button, the Enter key (AcceptButton) and
	/// a double-click on a cell all run btnOK_Click. Cancel closes through btnCancel's DialogResult
	/// and through CancelButton.
	/// </summary>
	public class frmSelectComputerCredentials : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Panel panelCaption;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.Panel panelCaption_Sep1;
		private System.Windows.Forms.Panel panelCaption_Sep2;
		private System.Windows.Forms.Panel panelClient;
		private System.Windows.Forms.Panel panelClientBottom;
		private System.Windows.Forms.ImageList imagelistItems;
		private Xceed.Grid.ColumnManagerRow columnManagerRow1;
		private Xceed.Grid.DataRow dataRowTemplate1;
		private Xceed.Grid.Column colName;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column1;
		private Xceed.Grid.DataCell celldataRowTemplate1column1;
		private Xceed.Grid.Column colImage;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column11;
		private Xceed.Grid.DataCell celldataRowTemplate1column11;
		/// <summary>
		/// Each row has a NAME string cell and an IMAGE int cell, keyed by those column names in
		/// the fill methods and in ComputerName.
		/// </summary>
		private Xceed.Grid.GridControl gridItems;
		private System.ComponentModel.IContainer components;
		private Xceed.Editors.WinPanel panelButtons;
		private Xceed.Editors.WinButton btnOK;
		private System.Windows.Forms.Panel panelButtonsSep1;
		private Xceed.Editors.WinButton btnCancel;
		private Xceed.Editors.WinButton btnHelp;
		private Xceed.Editors.WinPanel panelButtonsTop1;
		private System.Windows.Forms.Panel panelButtonsTop2;
		private Xceed.Editors.WinPanel winPanel1;
		private Xceed.Grid.Editors.TextEditor textEditor1;
		private Xceed.Grid.Viewers.NumericViewer numericViewer1;
		private Xceed.Grid.Editors.NumericEditor numericEditor1;
        private Label lblTitleDesc;
        private Label lblTitle;
        private Panel panel2;
        private Panel panel1;
        private Label lblCredentials;
        /// <summary>
        /// Starts disabled in the designer, matching radioDefCredentials starting checked, so the
        /// two agree before any CheckedChanged event fires.
        /// </summary>
        private Panel panelCredentials;
        private WinTextBox txtUser;
        private Label lblUser;
        private Panel panel4;
        private RadioButton radioCustomCredentials;
        private RadioButton radioDefCredentials;
        private WinTextBox txtPassword;
        private Label lblPassword;
        private Panel panel5;
        private XceedGridSearch gridSearch;
		/// <summary>
		/// InitializeComponent must run first, because every later step reads controls it creates.
		/// </summary>
		public frmSelectComputerCredentials()
		{
			// Errors during setup are shown in a dialog instead of being thrown, so the form still
			// opens.
			try
			{
				//
				// Required for Windows Form Designer support
				//
				InitializeComponent();

				// set control fonts
				FontUtils.UpdateFont( this );

				// load the form size
				LayoutUtils.LoadControlSize( System.Reflection.Assembly.GetExecutingAssembly(), this );

				// populate
				Text			= ResourceUtils.GetString( "FRMBROWSEFORCOMPUTER_CAPTION" );
				// These resource strings replace the designer placeholders in the caption labels.
				lblTitle.Text	= ResourceUtils.GetString( "FRMBROWSEFORCOMPUTER_TITLE" );
				lblTitleDesc.Text	= ResourceUtils.GetString( "FRMBROWSEFORCOMPUTER_TITLEDESC" );

				// The IMAGE cell holds an index into imagelistItems, and this viewer draws the
				// image at that index.
				colImage.CellViewer		= new XceedImageViewer( imagelistItems );

				colName.Title			= ResourceUtils.GetString( "FRMBROWSEFORCOMPUTER_COLNAME" );
				// Fill the rest of the grid after the icon column, with 40 pixels spare for the
				// border and scrollbar. With a 290-wide grid and an 18-wide icon column this gives
				// 232.
				colName.Width			= gridItems.Width - ( colImage.Width + 40 );

				// The designer text of each button is only its resource key, and the localized
				// string replaces it here.
				btnOK.Text				= ResourceUtils.GetString( "BTN_OK" );
				btnCancel.Text			= ResourceUtils.GetString( "BTN_CANCEL" );
				btnHelp.Text			= ResourceUtils.GetString( "BTN_HELP" );
			}
			catch( Exception ex )
			{
				// The constructor still returns after the dialog closes, so the caller gets a form
				// with only the steps before the failure applied.
				frmException frm = new frmException( ex );
				frm.ShowDialog();
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// SaveControlSize, components.Dispose and base.Dispose run in order inside one try. If
			// an earlier step throws, the later steps are skipped and the exception dialog is
			// shown.
			try
			{
				if( disposing )
				{
					// The size is saved before the components are disposed, while the form still
					// has its final size.
					LayoutUtils.SaveControlSize( System.Reflection.Assembly.GetExecutingAssembly(), this );
				
					if( components != null )
					{
						components.Dispose();
					}
				}
				// Runs for both disposing values, while the size save and component disposal run
				// only when disposing is true.
				base.Dispose( disposing );
			}
			catch( Exception ex )
			{
				frmException frm = new frmException( ex );
				frm.ShowDialog();
			}
		}

		#region PROPERTIES
		/// <summary>
		/// Read after ShowDialog returns OK. By then btnOK_Click has checked that a row is
		/// selected, so the value comes from that row's NAME cell.
		/// </summary>
		public string ComputerName
		{
			get
			{
				if( gridItems.SelectedRows.Count > 0 )
				{
					// SelectionMode is One, so the first selected row is the only one. An empty
					// string means nothing is selected.
					return ((DataRow)gridItems.SelectedRows[0]).Cells[ "NAME" ].Value.ToString();
				}
				else
				{
					return "";
				}
			}
		}
		public ILdapCredentials Credentials
		{
			get
			{
				return null;
			}
		}
		#endregion
		#region METHODS
		/// <summary>
		/// Binds the entry to the default domain and appends one row per computer object found.
		/// </summary>
		public void FillList()
		{
			try
			{
				// A DirectoryEntry with no path binds to the default domain, and the Subtree
				// search then returns every computer object in it.
				System.DirectoryServices.DirectoryEntry directoryEntry = new System.DirectoryServices.DirectoryEntry();
				System.DirectoryServices.DirectorySearcher directorySearcher = new System.DirectoryServices.DirectorySearcher(
					directoryEntry,
					"(objectClass=computer)",
					new string[] { "cn" } ,
					System.DirectoryServices.SearchScope.Subtree );
				using( directorySearcher )
				{
					// Each row takes the first cn value. If a result has no cn, the exception is
					// swallowed below, so the list keeps only the rows added before it.
					foreach(System.DirectoryServices.SearchResult result in directorySearcher.FindAll() )
					{
						// The cells are filled between AddNew and EndEdit, and EndEdit commits the
						// row to the grid.
						DataRow dataRow = gridItems.DataRows.AddNew();
						// Index 0 is the single image in imagelistItems, so every row shows the
						// same icon.
						dataRow.Cells[ "IMAGE" ].Value	= 0;
						dataRow.Cells[ "NAME" ].Value	= result.Properties[ "cn" ][0].ToString();
						dataRow.EndEdit();
					}
				}
			}
			catch{}
		}
		/// <summary>
		/// Same row-building loop as FillList, but the search root is the path returned by
		/// GetDomainControllersPath, and that entry is disposed by the using block.
		/// </summary>
		public void FillDCList()
		{
			try
			{
				// The search is rooted at the Domain Controllers container under the domain naming
				// context.
				using( System.DirectoryServices.DirectoryEntry directoryEntry = new System.DirectoryServices.DirectoryEntry(frmSelectComputer.GetDomainControllersPath()) )
				{
					System.DirectoryServices.DirectorySearcher directorySearcher = new System.DirectoryServices.DirectorySearcher(
						directoryEntry,
						"(objectClass=computer)",
						new string[] { "cn" } ,
						System.DirectoryServices.SearchScope.Subtree );
					using( directorySearcher )
					{
						// An exception on any result ends the loop, and the empty catch keeps the
						// rows already committed.
						foreach(System.DirectoryServices.SearchResult result in directorySearcher.FindAll() )
						{
							DataRow dataRow = gridItems.DataRows.AddNew();
							dataRow.Cells[ "IMAGE" ].Value	= 0;
							dataRow.Cells[ "NAME" ].Value	= result.Properties[ "cn" ][0].ToString();
							dataRow.EndEdit();
						}
					}
				}
			}
			catch{}
		}
		/// <summary>
		/// Searches the configuration naming context returned by
		/// GetConfigurationNamingContext(null) for msExchExchangeServer objects. Rows are appended
		/// like the other fill methods.
		/// </summary>
		public void FillExchangeList()
		{
			try
			{
				using( System.DirectoryServices.DirectoryEntry directoryEntry = new System.DirectoryServices.DirectoryEntry(ActiveDirectoryAccess.GetConfigurationNamingContext(null)) )
				{
					// objectClass is loaded along with cn so the loop can test its last value.
					System.DirectoryServices.DirectorySearcher directorySearcher = new System.DirectoryServices.DirectorySearcher(
						directoryEntry,
						"(objectClass=msExchExchangeServer)",
						new string[] { "cn", "objectClass" } ,
						System.DirectoryServices.SearchScope.Subtree );
					using( directorySearcher )
					{
						// For example, objectClass values ending in msExchExchangeServer pass the
						// test and get a row, while values ending in msExchExchangeServerPolicy
						// are skipped.
						foreach(System.DirectoryServices.SearchResult result in directorySearcher.FindAll() )
						{
							// Leave out results whose last objectClass value is
							// msExchExchangeServerPolicy, so only server entries are listed.
							if( !result.Properties[ "objectClass" ][result.Properties[ "objectClass" ].Count - 1].ToString().Equals("msExchExchangeServerPolicy") )
							{
								DataRow dataRow = gridItems.DataRows.AddNew();
								dataRow.Cells[ "IMAGE" ].Value	= 0;
								dataRow.Cells[ "NAME" ].Value	= result.Properties[ "cn" ][0].ToString();
								dataRow.EndEdit();
							}
						}
					}
				}
			}
			catch{}
		}
		#endregion
		
		#region EVENTS
		/// <summary>
		/// Runs only when the selection changes, so before the first change OK keeps the designer's
		/// default enabled state.
		/// </summary>
		private void gridItems_SelectedRowsChanged(object sender, System.EventArgs e)
		{
			try
			{
				// OK is enabled only while a row is selected.
				btnOK.Enabled = gridItems.SelectedRows.Count > 0;
			}
			catch( Exception ex )
			{
				frmException frm = new frmException( ex );
				frm.ShowDialog();
			}
		}
		/// <summary>
		/// Also wired to the DoubleClick of both template data cells, so every data cell in every
		/// row routes here.
		/// </summary>
		private void btnOK_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Double-clicking a cell also routes here, possibly with no row selected, so the
				// dialog must not close with an empty ComputerName.
				if( gridItems.SelectedRows.Count == 0 )
				{
					return;
				}
				
				// Setting DialogResult lets ShowDialog return OK, and Close then ends the dialog.
				this.DialogResult = DialogResult.OK;
				Close();
			}
			catch( Exception ex )
			{
				frmException frm = new frmException( ex );
				frm.ShowDialog();
			}
		}
		#endregion

		private void gridItems_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// The search helper is created on the first key press and searches the NAME column.
			if ( gridSearch == null )
			{
				gridSearch = new XceedGridSearch( gridItems, "NAME" );
			}
		
			// Each typed character goes to the same gridSearch instance, which searches the NAME
			// column.
			gridSearch.DoSearch( e.KeyChar );
		}
		private void btnHelp_Click(object sender, System.EventArgs e)
		{
			// Passes this form and the topic file name to HelpUtils, and the dialog stays open.
			HelpUtils.ShowHelp( this, "SelectComputer.htm" );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSelectComputerCredentials));
            this.panelCaption = new System.Windows.Forms.Panel();
            this.lblTitleDesc = new System.Windows.Forms.Label();
            this.lblTitle = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.panelCaption_Sep1 = new System.Windows.Forms.Panel();
            this.panelCaption_Sep2 = new System.Windows.Forms.Panel();
            this.panelClient = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.winPanel1 = new Xceed.Editors.WinPanel();
            this.gridItems = new Xceed.Grid.GridControl();
            this.colName = new Xceed.Grid.Column();
            this.colImage = new Xceed.Grid.Column();
            this.dataRowTemplate1 = new Xceed.Grid.DataRow();
            this.celldataRowTemplate1column1 = new Xceed.Grid.DataCell();
            this.celldataRowTemplate1column11 = new Xceed.Grid.DataCell();
            this.columnManagerRow1 = new Xceed.Grid.ColumnManagerRow();
            this.cellcolumnManagerRow1column1 = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow1column11 = new Xceed.Grid.ColumnManagerCell();
            this.panelClientBottom = new System.Windows.Forms.Panel();
            this.panelButtons = new Xceed.Editors.WinPanel();
            this.btnOK = new Xceed.Editors.WinButton();
            this.panelButtonsSep1 = new System.Windows.Forms.Panel();
            this.btnCancel = new Xceed.Editors.WinButton();
            this.btnHelp = new Xceed.Editors.WinButton();
            this.panelButtonsTop1 = new Xceed.Editors.WinPanel();
            this.panelButtonsTop2 = new System.Windows.Forms.Panel();
            this.imagelistItems = new System.Windows.Forms.ImageList(this.components);
            this.textEditor1 = new Xceed.Grid.Editors.TextEditor();
            this.numericViewer1 = new Xceed.Grid.Viewers.NumericViewer();
            this.numericEditor1 = new Xceed.Grid.Editors.NumericEditor();
            this.lblCredentials = new System.Windows.Forms.Label();
            this.radioDefCredentials = new System.Windows.Forms.RadioButton();
            this.radioCustomCredentials = new System.Windows.Forms.RadioButton();
            this.panelCredentials = new System.Windows.Forms.Panel();
            this.panel4 = new System.Windows.Forms.Panel();
            this.lblUser = new System.Windows.Forms.Label();
            this.txtUser = new Xceed.Editors.WinTextBox();
            this.panel5 = new System.Windows.Forms.Panel();
            this.lblPassword = new System.Windows.Forms.Label();
            this.txtPassword = new Xceed.Editors.WinTextBox();
            this.panelCaption.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.panelClient.SuspendLayout();
            this.panel2.SuspendLayout();
            this.winPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridItems)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).BeginInit();
            this.panelButtons.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEditor1.TemplateControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericEditor1.TemplateControl)).BeginInit();
            this.panelCredentials.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtUser)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPassword)).BeginInit();
            this.SuspendLayout();
            // 
            // panelCaption
            // 
            this.panelCaption.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(15)), ((System.Byte)(48)), ((System.Byte)(99)));
            this.panelCaption.Controls.Add(this.lblTitleDesc);
            this.panelCaption.Controls.Add(this.lblTitle);
            this.panelCaption.Controls.Add(this.pictureBox1);
            this.panelCaption.Controls.Add(this.panelCaption_Sep1);
            this.panelCaption.Controls.Add(this.panelCaption_Sep2);
            this.panelCaption.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelCaption.Location = new System.Drawing.Point(0, 0);
            this.panelCaption.Name = "panelCaption";
            this.panelCaption.Size = new System.Drawing.Size(312, 40);
            this.panelCaption.TabIndex = 5;
            // 
            // lblTitleDesc
            // 
            this.lblTitleDesc.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblTitleDesc.ForeColor = System.Drawing.Color.White;
            this.lblTitleDesc.Location = new System.Drawing.Point(32, 20);
            this.lblTitleDesc.Name = "lblTitleDesc";
            this.lblTitleDesc.Size = new System.Drawing.Size(280, 16);
            this.lblTitleDesc.TabIndex = 12;
            this.lblTitleDesc.Text = "[description]";
            // 
            // lblTitle
            // 
            this.lblTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblTitle.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.lblTitle.ForeColor = System.Drawing.Color.White;
            this.lblTitle.Location = new System.Drawing.Point(32, 0);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(280, 20);
            this.lblTitle.TabIndex = 13;
            this.lblTitle.Text = "[PROPERTIES CAPTION]";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblTitle.UseMnemonic = false;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Dock = System.Windows.Forms.DockStyle.Left;
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(0, 0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(32, 38);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            // 
            // panelCaption_Sep1
            // 
            this.panelCaption_Sep1.BackColor = System.Drawing.SystemColors.ControlDark;
            this.panelCaption_Sep1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelCaption_Sep1.Location = new System.Drawing.Point(0, 38);
            this.panelCaption_Sep1.Name = "panelCaption_Sep1";
            this.panelCaption_Sep1.Size = new System.Drawing.Size(312, 1);
            this.panelCaption_Sep1.TabIndex = 2;
            // 
            // panelCaption_Sep2
            // 
            this.panelCaption_Sep2.BackColor = System.Drawing.Color.White;
            this.panelCaption_Sep2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelCaption_Sep2.Location = new System.Drawing.Point(0, 39);
            this.panelCaption_Sep2.Name = "panelCaption_Sep2";
            this.panelCaption_Sep2.Size = new System.Drawing.Size(312, 1);
            this.panelCaption_Sep2.TabIndex = 3;
            // 
            // panelClient
            // 
            this.panelClient.Controls.Add(this.winPanel1);
            this.panelClient.Controls.Add(this.panel1);
            this.panelClient.Controls.Add(this.lblCredentials);
            this.panelClient.Controls.Add(this.panel2);
            this.panelClient.Controls.Add(this.panelClientBottom);
            this.panelClient.Controls.Add(this.panelButtons);
            this.panelClient.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelClient.Location = new System.Drawing.Point(0, 40);
            this.panelClient.Name = "panelClient";
            this.panelClient.Padding = new System.Windows.Forms.Padding(10, 10, 10, 0);
            this.panelClient.Size = new System.Drawing.Size(312, 313);
            this.panelClient.TabIndex = 6;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.panelCredentials);
            this.panel2.Controls.Add(this.radioCustomCredentials);
            this.panel2.Controls.Add(this.radioDefCredentials);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel2.Location = new System.Drawing.Point(10, 165);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(292, 115);
            this.panel2.TabIndex = 105;
            // 
            // panel1
            // 
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(10, 145);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(292, 4);
            this.panel1.TabIndex = 104;
            // 
            // winPanel1
            // 
            this.winPanel1.BorderStyle = Xceed.Editors.EnhancedBorderStyle.StaticEdge;
            this.winPanel1.Controls.Add(this.gridItems);
            this.winPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.winPanel1.Location = new System.Drawing.Point(10, 10);
            this.winPanel1.Name = "winPanel1";
            this.winPanel1.Size = new System.Drawing.Size(292, 135);
            this.winPanel1.TabIndex = 103;
            this.winPanel1.UIStyle = Xceed.UI.UIStyle.Office2003;
            // 
            // gridItems
            // 
            this.gridItems.AllowCellNavigation = false;
            this.gridItems.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.gridItems.Columns.Add(this.colName);
            this.gridItems.Columns.Add(this.colImage);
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
            this.gridItems.Size = new System.Drawing.Size(290, 133);
            this.gridItems.SortedColumns.AddRange(new Xceed.Grid.Column[] {
                                                                              this.colName});
            this.gridItems.TabIndex = 0;
            this.gridItems.Trimming = System.Drawing.StringTrimming.None;
            this.gridItems.UIStyle = Xceed.UI.UIStyle.Office2003;
            this.gridItems.WordWrap = false;
            this.gridItems.SelectedRowsChanged += new System.EventHandler(this.gridItems_SelectedRowsChanged);
            this.gridItems.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.gridItems_KeyPress);
            // 
            // colName
            // 
            this.colName.SortDirection = Xceed.Grid.SortDirection.Ascending;
            this.colName.VisibleIndex = 1;
            this.colName.Width = 200;
            this.colName.Initialize("NAME", typeof(string));
            // 
            // colImage
            // 
            this.colImage.CanBeSorted = false;
            this.colImage.Title = "";
            this.colImage.VisibleIndex = 0;
            this.colImage.Width = 18;
            this.colImage.Initialize("IMAGE", typeof(int));
            // 
            // dataRowTemplate1
            // 
            this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column1);
            this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column11);
            this.dataRowTemplate1.Height = 17;
            // 
            // celldataRowTemplate1column1
            // 
            this.celldataRowTemplate1column1.DoubleClick += new System.EventHandler(this.btnOK_Click);
            this.celldataRowTemplate1column1.Initialize("NAME");
            // 
            // celldataRowTemplate1column11
            // 
            this.celldataRowTemplate1column11.DoubleClick += new System.EventHandler(this.btnOK_Click);
            this.celldataRowTemplate1column11.Initialize("IMAGE");
            // 
            // columnManagerRow1
            // 
            this.columnManagerRow1.AllowColumnReorder = false;
            this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column1);
            this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column11);
            this.cellcolumnManagerRow1column1.Initialize("NAME");
            this.cellcolumnManagerRow1column11.Initialize("IMAGE");
            // 
            // panelClientBottom
            // 
            this.panelClientBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelClientBottom.Location = new System.Drawing.Point(10, 280);
            this.panelClientBottom.Name = "panelClientBottom";
            this.panelClientBottom.Size = new System.Drawing.Size(292, 4);
            this.panelClientBottom.TabIndex = 52;
            // 
            // panelButtons
            // 
            this.panelButtons.Controls.Add(this.btnOK);
            this.panelButtons.Controls.Add(this.panelButtonsSep1);
            this.panelButtons.Controls.Add(this.btnCancel);
            this.panelButtons.Controls.Add(this.btnHelp);
            this.panelButtons.Controls.Add(this.panelButtonsTop1);
            this.panelButtons.Controls.Add(this.panelButtonsTop2);
            this.panelButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelButtons.Location = new System.Drawing.Point(10, 284);
            this.panelButtons.Name = "panelButtons";
            this.panelButtons.Size = new System.Drawing.Size(292, 29);
            this.panelButtons.TabIndex = 102;
            this.panelButtons.UIStyle = Xceed.UI.UIStyle.Office2003;
            // 
            // btnOK
            // 
            this.btnOK.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnOK.Location = new System.Drawing.Point(104, 5);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(92, 24);
            this.btnOK.TabIndex = 0;
            this.btnOK.Text = "BTN_OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // panelButtonsSep1
            // 
            this.panelButtonsSep1.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelButtonsSep1.Location = new System.Drawing.Point(196, 5);
            this.panelButtonsSep1.Name = "panelButtonsSep1";
            this.panelButtonsSep1.Size = new System.Drawing.Size(4, 24);
            this.panelButtonsSep1.TabIndex = 4;
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnCancel.Location = new System.Drawing.Point(200, 5);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(92, 24);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "BTN_CANCEL";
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
            this.panelButtonsTop1.Size = new System.Drawing.Size(292, 4);
            this.panelButtonsTop1.TabIndex = 0;
            // 
            // panelButtonsTop2
            // 
            this.panelButtonsTop2.BackColor = System.Drawing.SystemColors.ControlDark;
            this.panelButtonsTop2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelButtonsTop2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelButtonsTop2.Location = new System.Drawing.Point(0, 0);
            this.panelButtonsTop2.Name = "panelButtonsTop2";
            this.panelButtonsTop2.Size = new System.Drawing.Size(292, 1);
            this.panelButtonsTop2.TabIndex = 1;
            // 
            // imagelistItems
            // 
            this.imagelistItems.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imagelistItems.ImageStream")));
            this.imagelistItems.TransparentColor = System.Drawing.Color.Magenta;
            this.imagelistItems.Images.SetKeyName(0, "");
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
            // lblCredentials
            // 
            this.lblCredentials.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.lblCredentials.Location = new System.Drawing.Point(10, 149);
            this.lblCredentials.Name = "lblCredentials";
            this.lblCredentials.Size = new System.Drawing.Size(292, 16);
            this.lblCredentials.TabIndex = 106;
            this.lblCredentials.Text = "credentials:";
            // 
            // radioDefCredentials
            // 
            this.radioDefCredentials.Checked = true;
            this.radioDefCredentials.Dock = System.Windows.Forms.DockStyle.Top;
            this.radioDefCredentials.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.radioDefCredentials.Location = new System.Drawing.Point(0, 0);
            this.radioDefCredentials.Name = "radioDefCredentials";
            this.radioDefCredentials.Size = new System.Drawing.Size(292, 17);
            this.radioDefCredentials.TabIndex = 0;
            this.radioDefCredentials.TabStop = true;
            this.radioDefCredentials.Text = "use default credentials";
            this.radioDefCredentials.UseVisualStyleBackColor = true;
            this.radioDefCredentials.CheckedChanged += new System.EventHandler(this.radioDefCredentials_CheckedChanged);
            // 
            // radioCustomCredentials
            // 
            this.radioCustomCredentials.Dock = System.Windows.Forms.DockStyle.Top;
            this.radioCustomCredentials.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.radioCustomCredentials.Location = new System.Drawing.Point(0, 17);
            this.radioCustomCredentials.Name = "radioCustomCredentials";
            this.radioCustomCredentials.Size = new System.Drawing.Size(292, 21);
            this.radioCustomCredentials.TabIndex = 1;
            this.radioCustomCredentials.TabStop = true;
            this.radioCustomCredentials.Text = "use the following credentials:";
            this.radioCustomCredentials.UseVisualStyleBackColor = true;
            // 
            // panelCredentials
            // 
            this.panelCredentials.Controls.Add(this.txtPassword);
            this.panelCredentials.Controls.Add(this.lblPassword);
            this.panelCredentials.Controls.Add(this.txtUser);
            this.panelCredentials.Controls.Add(this.lblUser);
            this.panelCredentials.Controls.Add(this.panel4);
            this.panelCredentials.Controls.Add(this.panel5);
            this.panelCredentials.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelCredentials.Enabled = false;
            this.panelCredentials.Location = new System.Drawing.Point(0, 38);
            this.panelCredentials.Name = "panelCredentials";
            this.panelCredentials.Size = new System.Drawing.Size(292, 77);
            this.panelCredentials.TabIndex = 2;
            // 
            // panel4
            // 
            this.panel4.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel4.Location = new System.Drawing.Point(0, 0);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(18, 77);
            this.panel4.TabIndex = 0;
            // 
            // lblUser
            // 
            this.lblUser.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblUser.Location = new System.Drawing.Point(18, 0);
            this.lblUser.Name = "lblUser";
            this.lblUser.Size = new System.Drawing.Size(178, 16);
            this.lblUser.TabIndex = 1;
            this.lblUser.Text = "username:";
            // 
            // txtUser
            // 
            this.txtUser.TextBoxArea.Name = "";
            this.txtUser.TextBoxArea.TabIndex = 0;
            this.txtUser.Dock = System.Windows.Forms.DockStyle.Top;
            this.txtUser.DropDownButton = null;
            this.txtUser.Location = new System.Drawing.Point(18, 16);
            this.txtUser.Name = "txtUser";
            this.txtUser.Size = new System.Drawing.Size(178, 20);
            this.txtUser.TabIndex = 2;
            this.txtUser.UIStyle = Xceed.UI.UIStyle.Office2003;
            // 
            // panel5
            // 
            this.panel5.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel5.Location = new System.Drawing.Point(196, 0);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(96, 77);
            this.panel5.TabIndex = 3;
            // 
            // lblPassword
            // 
            this.lblPassword.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblPassword.Location = new System.Drawing.Point(18, 36);
            this.lblPassword.Name = "lblPassword";
            this.lblPassword.Size = new System.Drawing.Size(178, 16);
            this.lblPassword.TabIndex = 4;
            this.lblPassword.Text = "password:";
            // 
            // txtPassword
            // 
            this.txtPassword.TextBoxArea.Name = "";
            this.txtPassword.TextBoxArea.PasswordChar = '*';
            this.txtPassword.TextBoxArea.TabIndex = 0;
            this.txtPassword.Dock = System.Windows.Forms.DockStyle.Top;
            this.txtPassword.DropDownButton = null;
            this.txtPassword.Location = new System.Drawing.Point(18, 52);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.Size = new System.Drawing.Size(178, 20);
            this.txtPassword.TabIndex = 5;
            this.txtPassword.UIStyle = Xceed.UI.UIStyle.Office2003;
            // 
            // frmSelectComputerCredentials
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(312, 368);
            this.ControlBox = false;
            this.Controls.Add(this.panelClient);
            this.Controls.Add(this.panelCaption);
            this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(320, 200);
            this.Name = "frmSelectComputerCredentials";
            this.Padding = new System.Windows.Forms.Padding(0, 0, 0, 15);
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "PP30_UTILS_FRMBROWSEFORCOMPUTER_CAPTION";
            this.panelCaption.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.panelClient.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.winPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridItems)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).EndInit();
            this.panelButtons.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.textEditor1.TemplateControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericEditor1.TemplateControl)).EndInit();
            this.panelCredentials.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtUser)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPassword)).EndInit();
            this.ResumeLayout(false);

        }
		#endregion

        private void radioDefCredentials_CheckedChanged(object sender, EventArgs e)
        {
            // A single handler covers both radios. Whenever the default option is checked or
            // unchecked, the other radio changes too, so the credential fields are enabled only
            // for custom credentials.
            panelCredentials.Enabled = radioCustomCredentials.Checked;
        }
    }
}
