/*
 * Wizard step in which a folder report is set to cover all users or only a listed set, with an
 * optional list of excluded users. Init fills the grid from the "USERS" entry of
 * ItemDataList.AdditionalObjects and the report's AllUsers flag, and attaches a range-click
 * handler to the host form's description; GetNextStep detaches it and returns step 3. The add,
 * remove and except buttons change the grid or the "EXCLUDE_USERS" entry through dialogs.
 * ValidateData writes the grid back to "USERS" and sets AllUsers and HasUserExclude on the report.
 * Every method except InitializeComponent shows exceptions in frmException and carries on instead
 * of rethrowing.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using Xceed.Grid;
using Xceed.Utils;
using QuariTo.AlbeNix.Email.Common;
using QuariTo.Common;
using QuariTo.Data;
using QuariTo.AlbeNix.Email.Data;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Monitoring.Reports;
using QuariTo.AlbeNix.Email.Resources;
using QuariTo.AlbeNix.Email.Admin.Common;


namespace QuariTo.AlbeNix.Email.Admin.Component
{
	/// <summary>
	/// Summary description for ucStep2_user.
	/// </summary>
	public class ucStep2_user : QuariTo.AlbeNix.Email.Admin.Common.ucBaseWizard
	{
		/// <summary>
		/// Container that owns imagelistItems, which InitializeComponent creates with it, so
		/// disposing it in Dispose also frees the image list.
		/// </summary>
		private System.ComponentModel.IContainer components;
			
		#region WINFORMS GENERATED
		private System.Windows.Forms.Panel panelClient;
		private Xceed.Grid.GridControl gridItems;
		private Xceed.Grid.Column colName;
		private Xceed.Grid.Column colEmail;
		private Xceed.Grid.Column colImage;
		private Xceed.Grid.DataRow dataRowTemplate1;
		private Xceed.Grid.DataCell celldataRowTemplate1column1;
		private Xceed.Grid.DataCell celldataRowTemplate1column11;
		private Xceed.Grid.DataCell celldataRowTemplate1column13;
		private Xceed.Grid.ColumnManagerRow columnManagerRow1;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column1;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column11;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column13;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column12;
		private Xceed.Grid.DataCell celldataRowTemplate1column12;
		private System.Windows.Forms.Panel panelUserOptions;
		private System.Windows.Forms.RadioButton radioAllUsers;
		private System.Windows.Forms.RadioButton radioSelUsers;
		private Xceed.Grid.Column colType;
		private Xceed.Grid.Column colPath;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column14;
		private Xceed.Grid.DataCell celldataRowTemplate1column14;
		/// <summary>
		/// Images indexed by the integer user type stored in each row's IMAGE cell; colImage draws
		/// them through the XceedImageViewer set in the constructor.
		/// </summary>
		private System.Windows.Forms.ImageList imagelistItems;
		private System.Windows.Forms.Panel panelUsers_Buttons;
		private Xceed.Editors.WinButton btnExcept;
		private Xceed.Editors.WinButton btnAddUser;
		private Xceed.Editors.WinPanel winPanel2;
		private Xceed.Editors.WinButton btnRemoveUser;
		private System.Windows.Forms.Panel panelUsers_sep1;
		private Xceed.Grid.Editors.TextEditor textEditor1;
		private Xceed.Grid.Editors.TextEditor textEditor2;
		private Xceed.Grid.Viewers.NumericViewer numericViewer1;
		private Xceed.Grid.Editors.NumericEditor numericEditor1;
		private Xceed.Grid.Editors.TextEditor textEditor3;
		private Xceed.Grid.Editors.TextEditor textEditor4;
		/// <summary>
		/// Hidden on the control; only its image is used, and Init returns it as both the wizard
		/// image and the properties image.
		/// </summary>
		private System.Windows.Forms.PictureBox picCaption;
		private Xceed.Editors.WinPanel winPanel1;
		#endregion
		
		/// <summary>
		/// Order matters: InitializeComponent must create the controls before fonts, the saved size
		/// and the localized captions are applied to them. The captions set by the designer are
		/// placeholders that the resource strings below replace.
		/// </summary>
		public ucStep2_user()
		{
			try
			{
				//
				// Required for Windows Form Designer support
				//
				InitializeComponent();
				
				// set fonts
				FontUtils.UpdateFont(this);

				// restore old settings
				LayoutUtils.LoadControlSize(System.Reflection.Assembly.GetExecutingAssembly(), this);		
			
				// set styles
				radioAllUsers.Text = ResourceUtils.GetString("PP4_REPORTJOBS_WIZARD_STEP2_USER_RADIOALLUSERS");
				radioSelUsers.Text = ResourceUtils.GetString("PP4_REPORTJOBS_WIZARD_STEP2_USER_RADIOSELUSERS");
				colName.Title = ResourceUtils.GetString("PP4_REPORTJOBS_WIZARD_STEP2_USER_COLNAME");
				colType.Title = ResourceUtils.GetString("PP4_REPORTJOBS_WIZARD_STEP2_USER_COLTYPE");
				colEmail.Title = ResourceUtils.GetString("PP4_REPORTJOBS_WIZARD_STEP2_USER_COLEMAIL");

				// The viewer takes the IMAGE cell's int and shows the image at that index in
				// imagelistItems instead of a number.
				colImage.CellViewer =  new XceedImageViewer(imagelistItems);			
	
				// set button captions
				btnAddUser.Text = ResourceUtils.GetString("BTN_ADD");
				btnRemoveUser.Text = ResourceUtils.GetString("BTN_REMOVE");
				btnExcept.Text = ResourceUtils.GetString("BTN_EXCEPT");		
			}
			catch(Exception ex)
			{
				// Any failure during setup is shown to the user and swallowed. The control is then
				// used even if partly initialised.
				frmException ferr = new frmException(ex);
				ferr.ShowDialog();
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			try
			{
				if( disposing )
				{
					// The layout size is saved while the control still exists, before base.Dispose
					// runs.
					LayoutUtils.SaveControlSize(System.Reflection.Assembly.GetExecutingAssembly(), this);		
					if (components != null) 
					{
						components.Dispose();
					}
				}
				base.Dispose( disposing );
			}
			catch(Exception ex)
			{
				frmException ferr = new frmException(ex);
				ferr.ShowDialog();
			}
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucStep2_user));
			this.panelClient = new System.Windows.Forms.Panel();
			this.winPanel1 = new Xceed.Editors.WinPanel();
			this.gridItems = new Xceed.Grid.GridControl();
			this.colName = new Xceed.Grid.Column();
			this.colEmail = new Xceed.Grid.Column();
			this.colImage = new Xceed.Grid.Column();
			this.colType = new Xceed.Grid.Column();
			this.colPath = new Xceed.Grid.Column();
			this.dataRowTemplate1 = new Xceed.Grid.DataRow();
			this.celldataRowTemplate1column1 = new Xceed.Grid.DataCell();
			this.celldataRowTemplate1column11 = new Xceed.Grid.DataCell();
			this.celldataRowTemplate1column13 = new Xceed.Grid.DataCell();
			this.celldataRowTemplate1column12 = new Xceed.Grid.DataCell();
			this.celldataRowTemplate1column14 = new Xceed.Grid.DataCell();
			this.columnManagerRow1 = new Xceed.Grid.ColumnManagerRow();
			this.cellcolumnManagerRow1column1 = new Xceed.Grid.ColumnManagerCell();
			this.cellcolumnManagerRow1column11 = new Xceed.Grid.ColumnManagerCell();
			this.cellcolumnManagerRow1column13 = new Xceed.Grid.ColumnManagerCell();
			this.cellcolumnManagerRow1column12 = new Xceed.Grid.ColumnManagerCell();
			this.cellcolumnManagerRow1column14 = new Xceed.Grid.ColumnManagerCell();
			this.panelUserOptions = new System.Windows.Forms.Panel();
			this.radioSelUsers = new System.Windows.Forms.RadioButton();
			this.radioAllUsers = new System.Windows.Forms.RadioButton();
			this.panelUsers_Buttons = new System.Windows.Forms.Panel();
			this.btnExcept = new Xceed.Editors.WinButton();
			this.btnAddUser = new Xceed.Editors.WinButton();
			this.winPanel2 = new Xceed.Editors.WinPanel();
			this.btnRemoveUser = new Xceed.Editors.WinButton();
			this.panelUsers_sep1 = new System.Windows.Forms.Panel();
			this.imagelistItems = new System.Windows.Forms.ImageList(this.components);
			this.textEditor1 = new Xceed.Grid.Editors.TextEditor();
			this.textEditor2 = new Xceed.Grid.Editors.TextEditor();
			this.numericViewer1 = new Xceed.Grid.Viewers.NumericViewer();
			this.numericEditor1 = new Xceed.Grid.Editors.NumericEditor();
			this.textEditor3 = new Xceed.Grid.Editors.TextEditor();
			this.textEditor4 = new Xceed.Grid.Editors.TextEditor();
			this.picCaption = new System.Windows.Forms.PictureBox();
			this.panelClient.SuspendLayout();
			this.winPanel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.gridItems)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).BeginInit();
			this.panelUserOptions.SuspendLayout();
			this.panelUsers_Buttons.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.textEditor1.TemplateControl)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.textEditor2.TemplateControl)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericEditor1.TemplateControl)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.textEditor3.TemplateControl)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.textEditor4.TemplateControl)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.picCaption)).BeginInit();
			this.SuspendLayout();
			// 
			// panelClient
			// 
			this.panelClient.Controls.Add(this.winPanel1);
			this.panelClient.Controls.Add(this.panelUserOptions);
			this.panelClient.Controls.Add(this.panelUsers_Buttons);
			this.panelClient.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelClient.Location = new System.Drawing.Point(0, 0);
			this.panelClient.Name = "panelClient";
			this.panelClient.Size = new System.Drawing.Size(516, 372);
			this.panelClient.TabIndex = 0;
			// 
			// winPanel1
			// 
			this.winPanel1.BorderStyle = Xceed.Editors.EnhancedBorderStyle.ThemedFixedSingle;
			this.winPanel1.Controls.Add(this.gridItems);
			this.winPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.winPanel1.Location = new System.Drawing.Point(0, 40);
			this.winPanel1.Name = "winPanel1";
			this.winPanel1.Size = new System.Drawing.Size(516, 306);
			this.winPanel1.TabIndex = 61;
			this.winPanel1.UIStyle = Xceed.UI.UIStyle.System;
			// 
			// gridItems
			// 
			this.gridItems.AllowCellNavigation = false;
			this.gridItems.WordWrap = false;
			this.gridItems.Trimming = System.Drawing.StringTrimming.None;
			this.gridItems.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.gridItems.Columns.Add(this.colName);
			this.gridItems.Columns.Add(this.colEmail);
			this.gridItems.Columns.Add(this.colImage);
			this.gridItems.Columns.Add(this.colType);
			this.gridItems.Columns.Add(this.colPath);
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
			this.gridItems.ShowFocusRectangle = false;
			this.gridItems.Size = new System.Drawing.Size(514, 304);
			this.gridItems.TabIndex = 56;
			this.gridItems.UIStyle = Xceed.UI.UIStyle.System;
			this.gridItems.SelectedRowsChanged += new System.EventHandler(this.gridItems_SelectedRowsChanged);
			// 
			// colName
			// 
			this.colName.CanBeGrouped = false;
			this.colName.SortDirection = Xceed.Grid.SortDirection.None;
			this.colName.Title = "NAME";
			this.colName.VisibleIndex = 1;
			this.colName.Width = 150;
			this.colName.Initialize("NAME", typeof(string));
			// 
			// colEmail
			// 
			this.colEmail.FormatSpecifier = "";
			this.colEmail.SortDirection = Xceed.Grid.SortDirection.None;
			this.colEmail.Title = "EMAIL";
			this.colEmail.VisibleIndex = 3;
			this.colEmail.Width = 200;
			this.colEmail.Initialize("EMAIL", typeof(string));
			// 
			// colImage
			// 
			this.colImage.CanBeSorted = false;
			this.colImage.MaxWidth = 18;
			this.colImage.MinWidth = 18;
			this.colImage.Title = "";
			this.colImage.VisibleIndex = 0;
			this.colImage.Width = 18;
			this.colImage.Initialize("IMAGE", typeof(int));
			// 
			// colType
			// 
			this.colType.VisibleIndex = 2;
			this.colType.Width = 100;
			this.colType.Initialize("TYPE", typeof(string));
			// 
			// colPath
			// 
			this.colPath.Visible = false;
			this.colPath.VisibleIndex = 4;
			this.colPath.Initialize("PATH", typeof(string));
			// 
			// dataRowTemplate1
			// 
			this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column1);
			this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column11);
			this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column13);
			this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column12);
			this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column14);
			this.dataRowTemplate1.Height = 17;
			this.dataRowTemplate1.ShowTreeLine = true;
			this.celldataRowTemplate1column1.Initialize("NAME");
			this.celldataRowTemplate1column11.Initialize("EMAIL");
			this.celldataRowTemplate1column13.Initialize("IMAGE");
			this.celldataRowTemplate1column12.Initialize("TYPE");
			this.celldataRowTemplate1column14.Initialize("PATH");
			// 
			// columnManagerRow1
			// 
			this.columnManagerRow1.AllowColumnReorder = false;
			this.columnManagerRow1.AutoHeightMode = Xceed.Grid.AutoHeightMode.None;
			this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column1);
			this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column11);
			this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column13);
			this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column12);
			this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column14);
			this.columnManagerRow1.Height = 16;
			this.cellcolumnManagerRow1column1.Initialize("NAME");
			this.cellcolumnManagerRow1column11.Initialize("EMAIL");
			this.cellcolumnManagerRow1column13.Initialize("IMAGE");
			this.cellcolumnManagerRow1column12.Initialize("TYPE");
			this.cellcolumnManagerRow1column14.Initialize("PATH");
			// 
			// panelUserOptions
			// 
			this.panelUserOptions.Controls.Add(this.radioSelUsers);
			this.panelUserOptions.Controls.Add(this.radioAllUsers);
			this.panelUserOptions.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelUserOptions.Location = new System.Drawing.Point(0, 0);
			this.panelUserOptions.Name = "panelUserOptions";
			this.panelUserOptions.Size = new System.Drawing.Size(516, 40);
			this.panelUserOptions.TabIndex = 0;
			// 
			// radioSelUsers
			// 
			this.radioSelUsers.Dock = System.Windows.Forms.DockStyle.Top;
			this.radioSelUsers.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.radioSelUsers.Location = new System.Drawing.Point(0, 20);
			this.radioSelUsers.Name = "radioSelUsers";
			this.radioSelUsers.Size = new System.Drawing.Size(516, 20);
			this.radioSelUsers.TabIndex = 2;
			this.radioSelUsers.Text = "ONLY THE FOLLOWING USERS";
			this.radioSelUsers.CheckedChanged += new System.EventHandler(this.radioAllUsers_CheckedChanged);
			// 
			// radioAllUsers
			// 
			this.radioAllUsers.Dock = System.Windows.Forms.DockStyle.Top;
			this.radioAllUsers.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.radioAllUsers.Location = new System.Drawing.Point(0, 0);
			this.radioAllUsers.Name = "radioAllUsers";
			this.radioAllUsers.Size = new System.Drawing.Size(516, 20);
			this.radioAllUsers.TabIndex = 1;
			this.radioAllUsers.Text = "ALL USERS";
			this.radioAllUsers.CheckedChanged += new System.EventHandler(this.radioAllUsers_CheckedChanged);
			// 
			// panelUsers_Buttons
			// 
			this.panelUsers_Buttons.Controls.Add(this.btnExcept);
			this.panelUsers_Buttons.Controls.Add(this.btnAddUser);
			this.panelUsers_Buttons.Controls.Add(this.winPanel2);
			this.panelUsers_Buttons.Controls.Add(this.btnRemoveUser);
			this.panelUsers_Buttons.Controls.Add(this.panelUsers_sep1);
			this.panelUsers_Buttons.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panelUsers_Buttons.Location = new System.Drawing.Point(0, 346);
			this.panelUsers_Buttons.Name = "panelUsers_Buttons";
			this.panelUsers_Buttons.Size = new System.Drawing.Size(516, 26);
			this.panelUsers_Buttons.TabIndex = 60;
			// 
			// btnExcept
			// 
			this.btnExcept.Dock = System.Windows.Forms.DockStyle.Left;
			this.btnExcept.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnExcept.Location = new System.Drawing.Point(0, 2);
			this.btnExcept.Name = "btnExcept";
			this.btnExcept.Size = new System.Drawing.Size(92, 24);
			this.btnExcept.TabIndex = 18;
			this.btnExcept.Text = "except";
			this.btnExcept.UIStyle = Xceed.UI.UIStyle.System;
			this.btnExcept.Click += new System.EventHandler(this.btnExcept_Click);
			// 
			// btnAddUser
			// 
			this.btnAddUser.Dock = System.Windows.Forms.DockStyle.Right;
			this.btnAddUser.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnAddUser.Location = new System.Drawing.Point(328, 2);
			this.btnAddUser.Name = "btnAddUser";
			this.btnAddUser.Size = new System.Drawing.Size(92, 24);
			this.btnAddUser.TabIndex = 15;
			this.btnAddUser.Text = "add";
			this.btnAddUser.UIStyle = Xceed.UI.UIStyle.System;
			this.btnAddUser.Click += new System.EventHandler(this.btnNew_Click);
			// 
			// winPanel2
			// 
			this.winPanel2.Dock = System.Windows.Forms.DockStyle.Right;
			this.winPanel2.Location = new System.Drawing.Point(420, 2);
			this.winPanel2.Name = "winPanel2";
			this.winPanel2.Size = new System.Drawing.Size(4, 24);
			this.winPanel2.TabIndex = 16;
			// 
			// btnRemoveUser
			// 
			this.btnRemoveUser.Dock = System.Windows.Forms.DockStyle.Right;
			this.btnRemoveUser.Enabled = false;
			this.btnRemoveUser.Location = new System.Drawing.Point(424, 2);
			this.btnRemoveUser.Name = "btnRemoveUser";
			this.btnRemoveUser.Size = new System.Drawing.Size(92, 24);
			this.btnRemoveUser.TabIndex = 17;
			this.btnRemoveUser.Text = "remove";
			this.btnRemoveUser.UIStyle = Xceed.UI.UIStyle.System;
			this.btnRemoveUser.Click += new System.EventHandler(this.btnDel_Click);
			// 
			// panelUsers_sep1
			// 
			this.panelUsers_sep1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelUsers_sep1.Location = new System.Drawing.Point(0, 0);
			this.panelUsers_sep1.Name = "panelUsers_sep1";
			this.panelUsers_sep1.Size = new System.Drawing.Size(516, 2);
			this.panelUsers_sep1.TabIndex = 11;
			// 
			// imagelistItems
			// 
			this.imagelistItems.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imagelistItems.ImageStream")));
			this.imagelistItems.TransparentColor = System.Drawing.Color.Magenta;
			this.imagelistItems.Images.SetKeyName(0, "");
			this.imagelistItems.Images.SetKeyName(1, "");
			this.imagelistItems.Images.SetKeyName(2, "");
			this.imagelistItems.Images.SetKeyName(3, "");
			this.imagelistItems.Images.SetKeyName(4, "");
			this.imagelistItems.Images.SetKeyName(5, "");
			this.imagelistItems.Images.SetKeyName(6, "");
			this.imagelistItems.Images.SetKeyName(7, "");
			this.imagelistItems.Images.SetKeyName(8, "");
			this.imagelistItems.Images.SetKeyName(9, "");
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
			// textEditor4
			// 
			this.textEditor4.TemplateControl.BorderStyle = Xceed.Editors.EnhancedBorderStyle.None;
			this.textEditor4.TemplateControl.Controls.Add(this.textEditor4.TemplateControl.TextBoxArea);
			this.textEditor4.TemplateControl.DropDownButton = null;
			this.textEditor4.TemplateControl.Location = new System.Drawing.Point(0, 0);
			this.textEditor4.TemplateControl.Name = "";
			this.textEditor4.TemplateControl.TabIndex = 0;
			this.textEditor4.TemplateControl.TextPadding = new Xceed.Editors.Margins(2, 2, 0, 0);
			// 
			// picCaption
			// 
			this.picCaption.Image = ((System.Drawing.Image)(resources.GetObject("picCaption.Image")));
			this.picCaption.Location = new System.Drawing.Point(244, 170);
			this.picCaption.Name = "picCaption";
			this.picCaption.Size = new System.Drawing.Size(28, 32);
			this.picCaption.TabIndex = 8;
			this.picCaption.TabStop = false;
			this.picCaption.Visible = false;
			// 
			// ucStep2_user
			// 
			this.BackColor = System.Drawing.SystemColors.Window;
			this.Controls.Add(this.picCaption);
			this.Controls.Add(this.panelClient);
			this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Name = "ucStep2_user";
			this.Size = new System.Drawing.Size(516, 372);
			this.panelClient.ResumeLayout(false);
			this.winPanel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.gridItems)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).EndInit();
			this.panelUserOptions.ResumeLayout(false);
			this.panelUsers_Buttons.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.textEditor1.TemplateControl)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.textEditor2.TemplateControl)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericEditor1.TemplateControl)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.textEditor3.TemplateControl)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.textEditor4.TemplateControl)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.picCaption)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		#region BaseControl Overrides
		/// <summary>
		/// Every out parameter is assigned before the try block, so all of them hold values even
		/// when the catch below swallows an exception and the method returns normally.
		/// </summary>
		public override void Init(out string Title, out string TitleDesc, out string InformationText, out System.Drawing.Image WizardImage, out System.Drawing.Image PropertiesImage, out int StepIndex, out int StepCount, out bool EnableBack, out bool EnableNext)
		{
			// This is step 2 of 6. Back is always disabled on this step.
			StepIndex = 2;
			StepCount = 6;
			Title = ResourceUtils.GetString("PP4_REPORTJOBS_WIZARD_STEP2_USER_TITLE");
			TitleDesc = ResourceUtils.GetString("PP4_REPORTJOBS_WIZARD_STEP2_USER_TITLEDESC");
			InformationText = "";
			WizardImage = picCaption.Image;
			PropertiesImage = picCaption.Image;
			EnableBack = false;
			EnableNext = true;
			
			// The host form is cast with as to frmProperties in properties mode and to frmWizard
			// otherwise. The RangeClick handler attached here is detached again in GetNextStep.
			try
			{
				// init description
				if (this.PropertiesMode)
				{
					(this.FindForm() as frmProperties).ShowDescription = true;
					(this.FindForm() as frmProperties).DescriptionControl.RangeClick += new QuariTo.Editor.RangeClickEventHandler(ComponentFolderReportDescriptionUtils.Description_RangeClick);
				}
				else
				{
					(this.FindForm() as frmWizard).ShowDescription = true;
					(this.FindForm() as frmWizard).DescriptionControl.RangeClick += new QuariTo.Editor.RangeClickEventHandler(ComponentFolderReportDescriptionUtils.Description_RangeClick);
				}
		
				// fill grid
				if ((this.ItemDataList.Object as IFolderReport).AllUsers)
				{
					// Setting Checked raises radioAllUsers_CheckedChanged, which hides the grid
					// and disables the add button.
					radioAllUsers.Checked = true;
				}
				else
				{
					// With no "USERS" entry the grid stays empty while the selected-users option
					// still gets checked, so a later ValidateData returns false until a user is
					// added.
					if (this.ItemDataList.AdditionalObjects.ContainsKey("USERS"))
					{
						// Init reads "USERS" back as a List<object> of ILicensedUser. ValidateData
						// must keep storing it in that shape, or this cast fails.
						foreach(ILicensedUser us in (List<object>)this.ItemDataList.AdditionalObjects["USERS"])
						{
							DataRow newrow = gridItems.DataRows.AddNew();
							// The user type, cast to int, is the image index shown through the
							// XceedImageViewer on colImage.
							newrow.Cells["IMAGE"].Value = (int)us.Type;
							newrow.Cells["NAME"].Value = us.Name;
							newrow.Cells["TYPE"].Value = us.TypeString;
							newrow.Cells["EMAIL"].Value = us.EmailAddress;
							// Each row's Tag carries its ILicensedUser. The user lists built by
							// the buttons and by ValidateData come from these tags, not from the
							// cell texts.
							newrow.Tag = us;
							newrow.EndEdit();
						}
					}
					// This is set after the rows are added, so the CheckedChanged handler already
					// sees the filled grid when it updates buttons and description.
					radioSelUsers.Checked = true;	
				}

				// prepare validation
				UpdateRuleDescription(RuleDescriptionTypeEnum.USERS, false);				
			}
			catch(Exception ex)
			{
				frmException ferr = new frmException(ex);
				ferr.ShowDialog();
			}
		}

		public override bool ValidateData(bool ShowMessages)
		{
			// HasUserExclude becomes true only if "EXCLUDE_USERS" exists and holds at least one
			// user, so the empty list that btnExcept_Click may create counts as no exclusion. That
			// entry is read as a List<ILicensedUser>, the shape btnExcept_Click stores.
			try
			{		
				// save datalist
				if (this.ItemDataList.AdditionalObjects.ContainsKey("USERS"))
				{
					// The old entry is removed first so that the Add below never meets an existing
					// "USERS" key.
					this.ItemDataList.AdditionalObjects.Remove("USERS");
				}
				// Whatever is in the grid is stored here before any check. So the list is kept
				// even when ValidateData goes on to return false.
				this.ItemDataList.AdditionalObjects.Add("USERS", XceedUtils.GetAllRowsColumn(gridItems.DataRows, null, false));
				(this.ItemDataList.Object as IFolderReport).AllUsers = radioAllUsers.Checked;
				(this.ItemDataList.Object as IFolderReport).HasUserExclude = (this.ItemDataList.AdditionalObjects.ContainsKey("EXCLUDE_USERS") && (this.ItemDataList.AdditionalObjects["EXCLUDE_USERS"] as List<ILicensedUser>).Count > 0);

				// check filled fields
				if (radioSelUsers.Checked && gridItems.DataRows.Count == 0)
				{
					// This is the only case that returns false: selected-users mode with zero
					// rows, for example after every row has been removed. All-users mode passes
					// whatever the grid holds.
					if (ShowMessages)
					{
						MessageBox.Show(this.FindForm(), ResourceUtils.GetString("PP4_REPORTJOBS_WIZARD_STEP2_USER_VALIDATION_NOUSERSELECTED"), ResourceUtils.GetString("MSGBOX_INFORMATION_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Information);
					}
					return false;
				}
			}
			catch(Exception ex)
			{
				frmException ferr = new frmException(ex);
				ferr.ShowDialog();
			}

			// This is also reached after an exception has been shown, so the step then counts as
			// valid.
			return true;
		}

		/// <summary>
		/// Removing a new delegate for the same static method detaches the one added in Init, since
		/// delegates compare by target and method. A fresh ucStep3 is created on every call.
		/// </summary>
		public override ucBaseWizard GetNextStep()
		{
			try
			{
				// remove description handler
				if (this.PropertiesMode)
				{
					(this.FindForm() as frmProperties).DescriptionControl.RangeClick -= new QuariTo.Editor.RangeClickEventHandler(ComponentFolderReportDescriptionUtils.Description_RangeClick);
				}
				else
				{
					(this.FindForm() as frmWizard).DescriptionControl.RangeClick -= new QuariTo.Editor.RangeClickEventHandler(ComponentFolderReportDescriptionUtils.Description_RangeClick);
				}

				return new ucStep3();
			}
			catch(Exception ex)
			{
				frmException ferr = new frmException(ex);
				ferr.ShowDialog();
			}
			
			// Null is returned only when an exception was shown above.
			return null;	
		}
		#endregion
		
		#region Methods
		/// <summary>
		/// Opens the exclusion dialog seeded with the stored exclusions and the users now in the
		/// grid. Only the "EXCLUDE_USERS" entry changes here; HasUserExclude on the report is
		/// derived from it later by ValidateData.
		/// </summary>
		private void btnExcept_Click(object sender, System.EventArgs e)
		{
			try
			{
				using (frmRuleExceptDialog dlg = new frmRuleExceptDialog(this.Installation))
				{
					// add existing to selected grid
					using (new SleepCursor(this.FindForm()))
					{
						List<ILicensedUser> users = new List<ILicensedUser>();
						// The users already in the grid are passed to the dialog along with the
						// current exclusions.
						foreach(ILicensedUser us in XceedUtils.GetAllRowsColumn(gridItems.DataRows, null, false))
						{
							users.Add(us);
						}
						// An empty list is created so FillList always receives an existing
						// exclusion list.
						if (!this.ItemDataList.AdditionalObjects.ContainsKey("EXCLUDE_USERS"))
						{
							this.ItemDataList.AdditionalObjects.Add("EXCLUDE_USERS", new List<ILicensedUser>());
						}
						dlg.FillList(this.ItemDataList.AdditionalObjects["EXCLUDE_USERS"] as List<ILicensedUser>, users);
					}
					
					// On Cancel the stored exclusions stay as they were, which may be the empty
					// list added just above.
					if (dlg.ShowDialog(this) == DialogResult.OK)
					{
						if (this.ItemDataList.AdditionalObjects.ContainsKey("EXCLUDE_USERS"))
						{
							this.ItemDataList.AdditionalObjects.Remove("EXCLUDE_USERS");
						}
						// The dialog's selection replaces the stored exclusions as a whole.
						this.ItemDataList.AdditionalObjects.Add("EXCLUDE_USERS", dlg.SelectedUsers);

                        UpdateRuleDescription(RuleDescriptionTypeEnum.USERS, false);
					}
			    }
			}
			catch(Exception ex)
			{
				frmException ferr = new frmException(ex);
				ferr.ShowDialog();
			}
		}
		
		/// <summary>
		/// Lets the user pick more users and adds each one as a grid row built the same way as the
		/// rows in Init, with the user object as the row's Tag.
		/// </summary>
		private void btnNew_Click(object sender, System.EventArgs e)
		{
			try
			{
				using (frmRuleSelectUsers dlg = new frmRuleSelectUsers(this.Installation))
				{
					// add existing to selected grid
					using (new SleepCursor(this.FindForm()))
					{
						List<ILicensedUser> users = new List<ILicensedUser>();
						// The current grid users go to the dialog. Its SelectedUsers are appended
						// below and are not merged with rows already present.
						foreach(ILicensedUser us in XceedUtils.GetAllRowsColumn(gridItems.DataRows, null, false))
						{
							users.Add(us);
						}
						dlg.FillList(users);
					}
					
					// The dialog is owned by the wizard form here, while the except dialog is
					// owned by this control.
					if (dlg.ShowDialog(this.FindForm()) == DialogResult.OK)
					{
						// add users to grid
						foreach(ILicensedUser us in dlg.SelectedUsers)
						{
							DataRow newrow = gridItems.DataRows.AddNew();
							newrow.Cells["IMAGE"].Value = (int)us.Type;
							newrow.Cells["NAME"].Value = us.Name;
							newrow.Cells["TYPE"].Value = us.TypeString;
							newrow.Cells["EMAIL"].Value = us.EmailAddress;
							newrow.Tag = us;
							// EndEdit commits the row started by AddNew into the grid's data rows.
							newrow.EndEdit();
						}

						// revalidate
                        UpdateRuleDescription(RuleDescriptionTypeEnum.USERS, true);
					}
				}
			}
			catch(Exception ex)
			{
				frmException ferr = new frmException(ex);
				ferr.ShowDialog();
			}
		}			
		
		/// <summary>
		/// Deletes the selected rows, then saves the grid contents again through ValidateData
		/// without messages. The false result that an emptied list produces is not used here.
		/// </summary>
		private void btnDel_Click(object sender, System.EventArgs e)
		{
			try
			{
				// delete items
				while (gridItems.SelectedRows.Count > 0)
				{
					// Index 0 is removed each time because each Remove takes that row out of
					// SelectedRows. With three selected rows the loop runs three times and stops
					// when the count reaches 0.
					gridItems.SelectedRows[0].Remove();
				}

				// revalidate
				ValidateData(false);
				// The description is refreshed only once the list is empty.
				if (gridItems.DataRows.Count == 0)
				{
					UpdateRuleDescription(RuleDescriptionTypeEnum.USERS, true);
				}
			}
			catch(Exception ex)
			{
				frmException ferr = new frmException(ex);
				ferr.ShowDialog();
			}
		}

		private void gridItems_SelectedRowsChanged(object sender, System.EventArgs e)
		{
			try
			{
				// Remove is usable only while at least one row is selected.
				btnRemoveUser.Enabled = (gridItems.SelectedRows.Count > 0);
			}
			catch(Exception ex)
			{
				frmException ferr = new frmException(ex);
				ferr.ShowDialog();
			}
		}

		#endregion

		private void radioAllUsers_CheckedChanged(object sender, System.EventArgs e)
		{
			try
			{
				// Both radio buttons share this handler, so a toggle runs it once for each button.
				// Every run reads the current state, so the second run gives the same result.
				gridItems.Visible = radioSelUsers.Checked;
				btnAddUser.Enabled = radioSelUsers.Checked;
				// In all-users mode, remove stays disabled even if rows are still selected.
				btnRemoveUser.Enabled = (radioSelUsers.Checked && gridItems.SelectedRows.Count > 0);	
				// Runs on every toggle and also when Init checks either radio button, so the
				// description follows the chosen mode.
				UpdateRuleDescription(RuleDescriptionTypeEnum.USERS, false);
			}
			catch(Exception ex)
			{
				frmException ferr = new frmException(ex);
				ferr.ShowDialog();
			}
		}
	}
}
