/*
 * A wizard property step that shows one licensed user's name, email and path in text boxes and
 * lists that user's proxy email addresses in a one-column grid. The host calls Init for the title,
 * images and navigation flags, then LoadPropertyData, which stores the user in
 * ItemDataList.Object. SavePropertyData later copies the edited text onto that same object and
 * writes it through TableLicensedUser. The constructor, Dispose, load and save catch exceptions
 * and show them in an exception dialog.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using QuariTo.AlbeNix.Email.Admin.Common;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Resources;
using System.Collections.Generic;
using QuariTo.Data.Common;
using Xceed.Grid;

namespace QuariTo.AlbeNix.Email.Admin.Component
{
	public class ucStep_User : ucBaseWizard
	{
		private Label lblName;
		private Xceed.Editors.WinTextBox txtName;
		private Panel panel1;
		private Label lblEmail;
		private Xceed.Editors.WinTextBox txtEmail;
		private Panel panel2;
		private Label lblPath;
		private Xceed.Editors.WinTextBox txtPath;
		private Panel panel3;
		private Label lblProxy;
		private ColumnManagerRow columnManagerRow1;
		private DataRow dataRowTemplate1;
		private Xceed.Editors.WinPanel winPanel1;
		private ColumnManagerCell cellcolumnManagerRow1column1;
		private DataCell celldataRowTemplate1column1;
		private GridControl gridItems;
		private Column colEmail;
		private PictureBox picCaption;
		private System.ComponentModel.Container components = null;

		public ucStep_User()
		{

			try
			{
				InitializeComponent();
				// Applies the shared font, restores the saved control size, then replaces the
				// designer label texts with resource strings.
				FontUtils.UpdateFont(this);
				LayoutUtils.LoadControlSize(System.Reflection.Assembly.GetExecutingAssembly(), this);
				lblName.Text = ResourceUtils.GetString("PP4_USERS_PROPERTIES_LBLNAME");
				lblEmail.Text = ResourceUtils.GetString("PP4_USERS_PROPERTIES_LBLEMAIL");
				lblPath.Text = ResourceUtils.GetString("PP4_USERS_PROPERTIES_LBLPATH");
				lblProxy.Text = ResourceUtils.GetString("PP4_USERS_PROPERTIES_LBLPROXY");
			}
			catch (Exception exc)
			{
				frmException fe = new frmException(exc);
				fe.ShowDialog();
			}
		}

		protected override void Dispose(bool disposing)
		{
			try
			{
				if (disposing)
				{
					// Saves the size while the control still exists, before the base dispose; this
					// pairs with LoadControlSize in the constructor.
					LayoutUtils.SaveControlSize(System.Reflection.Assembly.GetExecutingAssembly(), this);
					if (components != null)
						components.Dispose();
				}
				base.Dispose(disposing);
			}
			catch (Exception exc)
			{
				frmException fe = new frmException(exc);
				fe.ShowDialog();
			}
		}

		#region Component Properties


		public override void Init(out string Title, out string TitleDesc, out string InformationText, out System.Drawing.Image WizardImage, out System.Drawing.Image PropertiesImage, out int StepIndex, out int StepCount, out bool EnableBack, out bool EnableNext)
		{
			// A single step: index 1 of 1, with Back and Next both disabled.
			StepIndex = 1;
			StepCount = 1;
			Title = ResourceUtils.GetString("PP4_USERS_PROPERTIES_LBLNAME");
			TitleDesc = ResourceUtils.GetString("PP4_USERS_PROPERTIES_LBLTITLEDESC");
			InformationText = "";
			WizardImage = picCaption.Image;
			PropertiesImage = picCaption.Image;
			EnableBack = false;
			EnableNext = false;
			// The path box is editable only when SYS_USER_PROPERTIES_PATH_EDIT is true; the
			// default false keeps it read-only, as the designer sets it.
			txtPath.TextBoxArea.ReadOnly = !Installation.GetSystemParameter("SYS_USER_PROPERTIES_PATH_EDIT", false);
		}

		public override bool ValidateData(bool ShowMessages)
		{
			// Accepts all input without checks.
			return true;
		}

		public override ucBaseWizard GetNextStep()
		{
			return null;
		}

		#endregion

		#region Component Manipulation Finctions

		public override bool LoadPropertyData(object Item)
		{
			ILicensedUser User;
			DataRow ProxyRow;

			try
			{
				// Item must be a List<ILicensedUser> with at least one entry, and only the first
				// is used; another type or an empty list raises an exception that goes to the
				// dialog.
				User = (Item as List<ILicensedUser>)[0];
				ItemDataList.Object = User;
				ItemDataList.Created = User.Created;
				ItemDataList.LastModified = User.LastModified;

				txtName.Text = User.Name;
				txtEmail.Text = User.EmailAddress;
				txtPath.Text = User.Path;

				using (TableLicensedUserProxy DataManager = new TableLicensedUserProxy(Installation, Installation.AlbeNixComputer.Pipes.Configuration))
					foreach (ILicensedUserProxy UserProxy in DataManager.LicensedUserProxies(User))
					{
						// Each proxy becomes one grid row, and the row's Tag keeps the proxy
						// object.
						ProxyRow = gridItems.DataRows.AddNew();
						ProxyRow.Cells["EMAIL"].Value = UserProxy.EmailAddress;
						ProxyRow.Tag = UserProxy;
						ProxyRow.EndEdit();
					}
			}
			catch (Exception exc)
			{
				frmException fe = new frmException(exc);
				fe.ShowDialog();
			}

			// Returns true even when loading failed.
			return true;
		}

		public override bool SavePropertyData()
		{
			try
			{
				using (TableLicensedUser DataManager = new TableLicensedUser(Installation, Installation.AlbeNixComputer.Pipes.Configuration))
				{
					ILicensedUser User = ((ILicensedUser)ItemDataList.Object);
					// A folder is assigned only if the user has none; an existing folder is kept.
					if (User.Folder == null)
						User.Folder = Folder;
					User.Name = txtName.Text;
					User.EmailAddress = txtEmail.Text;
					User.Path = txtPath.Text;
					// Only name, email and path are written back; the proxy grid is display-only
					// here.
					DataManager.UpdateLicensedUser(Installation.User, User);
				}
			}
			catch (Exception exc)
			{
				frmException fe = new frmException(exc);
				fe.ShowDialog();
			}
			// Returns true even after a failed save.
			return true;
		}

		#endregion

		private void gridItems_SizeChanged(object sender, System.EventArgs e)
		{
			// For example, a grid 442 pixels wide gives a 422-pixel email column.
			colEmail.Width = gridItems.Width - 20;
		}

		#region Component Designer generated code
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucStep_User));
            this.lblName = new System.Windows.Forms.Label();
            this.txtName = new Xceed.Editors.WinTextBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.lblEmail = new System.Windows.Forms.Label();
            this.txtEmail = new Xceed.Editors.WinTextBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.lblPath = new System.Windows.Forms.Label();
            this.txtPath = new Xceed.Editors.WinTextBox();
            this.panel3 = new System.Windows.Forms.Panel();
            this.lblProxy = new System.Windows.Forms.Label();
            this.gridItems = new Xceed.Grid.GridControl();
            this.colEmail = new Xceed.Grid.Column();
            this.dataRowTemplate1 = new Xceed.Grid.DataRow();
            this.celldataRowTemplate1column1 = new Xceed.Grid.DataCell();
            this.columnManagerRow1 = new Xceed.Grid.ColumnManagerRow();
            this.cellcolumnManagerRow1column1 = new Xceed.Grid.ColumnManagerCell();
            this.winPanel1 = new Xceed.Editors.WinPanel();
            this.picCaption = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.txtName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEmail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPath)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridItems)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).BeginInit();
            this.winPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picCaption)).BeginInit();
            this.SuspendLayout();
            // 
            // lblName
            // 
            this.lblName.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblName.Location = new System.Drawing.Point(0, 0);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(444, 16);
            this.lblName.TabIndex = 17;
            this.lblName.Text = "name:";
            // 
            // txtName
            // 
            this.txtName.Dock = System.Windows.Forms.DockStyle.Top;
            this.txtName.DropDownButton = null;
            this.txtName.Location = new System.Drawing.Point(0, 16);
            this.txtName.Name = "txtName";
            // 
            // txtName.TextBoxArea
            // 
            this.txtName.TextBoxArea.Name = "";
            this.txtName.TextBoxArea.SelectOnFocus = true;
            this.txtName.TextBoxArea.TabIndex = 0;
            this.txtName.Size = new System.Drawing.Size(444, 20);
            this.txtName.TabIndex = 18;
            this.txtName.UIStyle = Xceed.UI.UIStyle.Office2007Silver;
            // 
            // panel1
            // 
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 36);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(444, 4);
            this.panel1.TabIndex = 19;
            // 
            // lblEmail
            // 
            this.lblEmail.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblEmail.Location = new System.Drawing.Point(0, 40);
            this.lblEmail.Name = "lblEmail";
            this.lblEmail.Size = new System.Drawing.Size(444, 16);
            this.lblEmail.TabIndex = 20;
            this.lblEmail.Text = "email:";
            // 
            // txtEmail
            // 
            this.txtEmail.Dock = System.Windows.Forms.DockStyle.Top;
            this.txtEmail.DropDownButton = null;
            this.txtEmail.Location = new System.Drawing.Point(0, 56);
            this.txtEmail.Name = "txtEmail";
            // 
            // txtEmail.TextBoxArea
            // 
            this.txtEmail.TextBoxArea.Name = "";
            this.txtEmail.TextBoxArea.SelectOnFocus = true;
            this.txtEmail.TextBoxArea.TabIndex = 0;
            this.txtEmail.Size = new System.Drawing.Size(444, 20);
            this.txtEmail.TabIndex = 21;
            this.txtEmail.UIStyle = Xceed.UI.UIStyle.Office2007Silver;
            // 
            // panel2
            // 
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(0, 76);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(444, 4);
            this.panel2.TabIndex = 22;
            // 
            // lblPath
            // 
            this.lblPath.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblPath.Location = new System.Drawing.Point(0, 80);
            this.lblPath.Name = "lblPath";
            this.lblPath.Size = new System.Drawing.Size(444, 16);
            this.lblPath.TabIndex = 23;
            this.lblPath.Text = "path:";
            // 
            // txtPath
            // 
            this.txtPath.Dock = System.Windows.Forms.DockStyle.Top;
            this.txtPath.DropDownButton = null;
            this.txtPath.Location = new System.Drawing.Point(0, 96);
            this.txtPath.Name = "txtPath";
            // 
            // txtPath.TextBoxArea
            // 
            this.txtPath.TextBoxArea.Name = "";
            this.txtPath.TextBoxArea.ReadOnly = true;
            this.txtPath.TextBoxArea.SelectOnFocus = true;
            this.txtPath.TextBoxArea.TabIndex = 0;
            this.txtPath.TextBoxArea.TabStop = false;
            this.txtPath.Size = new System.Drawing.Size(444, 20);
            this.txtPath.TabIndex = 24;
            this.txtPath.UIStyle = Xceed.UI.UIStyle.Office2007Silver;
            // 
            // panel3
            // 
            this.panel3.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel3.Location = new System.Drawing.Point(0, 116);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(444, 4);
            this.panel3.TabIndex = 25;
            // 
            // lblProxy
            // 
            this.lblProxy.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblProxy.Location = new System.Drawing.Point(0, 120);
            this.lblProxy.Name = "lblProxy";
            this.lblProxy.Size = new System.Drawing.Size(444, 16);
            this.lblProxy.TabIndex = 26;
            this.lblProxy.Text = "proxy addresses:";
            // 
            // gridItems
            // 
            this.gridItems.AllowCellNavigation = false;
            this.gridItems.WordWrap = false;
            this.gridItems.Trimming = System.Drawing.StringTrimming.None;
            this.gridItems.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.gridItems.Columns.Add(this.colEmail);
            this.gridItems.DataRowTemplate = this.dataRowTemplate1;
            this.gridItems.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridItems.FixedColumnSplitter.Visible = false;
            this.gridItems.FixedHeaderRows.Add(this.columnManagerRow1);
            this.gridItems.GridLineBackColor = System.Drawing.Color.Transparent;
            this.gridItems.GridLineColor = System.Drawing.Color.Transparent;
            this.gridItems.HideSelection = true;
            this.gridItems.Location = new System.Drawing.Point(0, 0);
            this.gridItems.Name = "gridItems";
            this.gridItems.RowSelectorPane.Visible = false;
            this.gridItems.SelectionMode = System.Windows.Forms.SelectionMode.None;
            this.gridItems.ShowFocusRectangle = false;
            this.gridItems.Size = new System.Drawing.Size(442, 190);
            this.gridItems.TabIndex = 27;
            this.gridItems.TabStop = false;
            this.gridItems.UIStyle = Xceed.UI.UIStyle.Office2007Silver;
            this.gridItems.SizeChanged += new System.EventHandler(this.gridItems_SizeChanged);
            // 
            // colEmail
            // 
            this.colEmail.VisibleIndex = 0;
            this.colEmail.Width = 275;
            this.colEmail.Initialize("EMAIL", typeof(System.String));
            // 
            // dataRowTemplate1
            // 
            this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column1);
            this.dataRowTemplate1.Height = 17;
            // 
            // celldataRowTemplate1column1
            // 
            this.celldataRowTemplate1column1.Initialize("EMAIL");
            // 
            // columnManagerRow1
            // 
            this.columnManagerRow1.AllowColumnReorder = false;
            this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column1);
            this.columnManagerRow1.Visible = false;
            // 
            // cellcolumnManagerRow1column1
            // 
            this.cellcolumnManagerRow1column1.Initialize("EMAIL");
            // 
            // winPanel1
            // 
            this.winPanel1.BorderStyle = Xceed.Editors.EnhancedBorderStyle.FixedSingle;
            this.winPanel1.Controls.Add(this.gridItems);
            this.winPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.winPanel1.Location = new System.Drawing.Point(0, 136);
            this.winPanel1.Name = "winPanel1";
            this.winPanel1.Size = new System.Drawing.Size(444, 192);
            this.winPanel1.TabIndex = 28;
            this.winPanel1.UIStyle = Xceed.UI.UIStyle.Office2007Silver;
            // 
            // picCaption
            // 
            this.picCaption.Image = ((System.Drawing.Image)(resources.GetObject("picCaption.Image")));
            this.picCaption.Location = new System.Drawing.Point(408, -8);
            this.picCaption.Name = "picCaption";
            this.picCaption.Size = new System.Drawing.Size(28, 32);
            this.picCaption.TabIndex = 29;
            this.picCaption.TabStop = false;
            this.picCaption.Visible = false;
            // 
            // ucStep_User
            // 
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.picCaption);
            this.Controls.Add(this.winPanel1);
            this.Controls.Add(this.lblProxy);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.txtPath);
            this.Controls.Add(this.lblPath);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.txtEmail);
            this.Controls.Add(this.lblEmail);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.txtName);
            this.Controls.Add(this.lblName);
            this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "ucStep_User";
            this.Size = new System.Drawing.Size(444, 328);
            ((System.ComponentModel.ISupportInitialize)(this.txtName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEmail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPath)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridItems)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).EndInit();
            this.winPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picCaption)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion

	}
}
