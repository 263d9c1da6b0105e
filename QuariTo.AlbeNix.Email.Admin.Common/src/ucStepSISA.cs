/*
 * Wizard page that edits single-instance storage settings: a checkbox backed by the
 * SYS_SISA_ENABLE system parameter, and a name/value grid backed by local-machine registry values
 * on the installation's computer. LoadPropertyData fills both, reading each registry value under
 * the product type parsed from settings. SavePropertyData writes the checkbox first and then every
 * grid row back, keyed by each row's Tag. The constructor localizes captions after
 * InitializeComponent and restores the saved control size, which Dispose stores again. Init
 * reports one step with Back and Next enabled.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;
using System.Management;
using System.Text;
using System.DirectoryServices;

using Xceed.Grid;
using Xceed.Grid.Editors;
using Xceed.Editors;
using Xceed.UI;
using Xceed.SmartUI.Controls;


using QuariTo.Common;
using QuariTo.AlbeNix.Email.Common;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Resources;
using QuariTo.Logging;
using QuariTo.ActiveDirectory;
using QuariTo.Data;
using QuariTo.Data.Common;
using QuariTo.Registry;

namespace QuariTo.AlbeNix.Email.Admin.Common
{
	/// <summary>
	/// Wizard step that shows the single-instance storage switch and an editable grid of registry
	/// override values for the mail server.
	/// </summary>
	public class ucStepSISA : QuariTo.AlbeNix.Email.Admin.Common.ucBaseWizard
	{
		/// <summary>
		/// Kept hidden; it only carries the image that Init returns as both the wizard and the
		/// properties image.
		/// </summary>
		private PictureBox picCaption;
		private TextEditor textEditor1;
		private TextEditor textEditor2;
		private WinCheckBox chkEnable;
		private Label lblDesc;
		private WinPanel winPanel1;
		/// <summary>
		/// Its columns and template cells are keyed "NAME" and "VALUE", and LoadPropertyData and
		/// SavePropertyData index cells by those keys, so renaming one side requires renaming the
		/// other.
		/// </summary>
		private GridControl gridParameters;
		private Column colName;
		private Column colValue;
		private DataRow dataRowTemplate1;
		private DataCell celldataRowTemplate1column1;
		private DataCell celldataRowTemplate1column2;
		private ColumnManagerRow columnManagerRow1;
		private ColumnManagerCell cellcolumnManagerRow1column1;
		private ColumnManagerCell cellcolumnManagerRow1column2;
		private Label lblParameters;
		private System.ComponentModel.Container components = null;

		public ucStepSISA()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// Runs after InitializeComponent so it acts on the created child controls; the stored
			// size from LoadControlSize replaces the designer size.
			QuariTo.AlbeNix.Email.Resources.FontUtils.UpdateFont(this);
			LayoutUtils.LoadControlSize(
				System.Reflection.Assembly.GetExecutingAssembly(),this);

			// The designer placeholder texts are replaced here, so every caption shown comes from
			// a resource key.
			this.chkEnable.Text = QuariTo.AlbeNix.Email.Resources.ResourceUtils.GetString("PP6_SISA_CHKENABLE");
			this.lblDesc.Text   = QuariTo.AlbeNix.Email.Resources.ResourceUtils.GetString("PP6_SISA_LBLDESCRIPTION");	
			this.lblParameters.Text   = QuariTo.AlbeNix.Email.Resources.ResourceUtils.GetString("PP6_SISA_LBLPARAMETERS");	

			this.colName.Title 		  = QuariTo.AlbeNix.Email.Resources.ResourceUtils.GetString("PP6_SISA_PARAMETERS_COLNAME");	
			this.colValue.Title		  = QuariTo.AlbeNix.Email.Resources.ResourceUtils.GetString("PP6_SISA_PARAMETERS_COLVALUE");	
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// When called with disposing false, the size is not saved and only the base cleanup
			// runs.
			if( disposing )
			{
				// The control size is saved on dispose so LoadControlSize in the constructor can
				// restore it next time.
				LayoutUtils.SaveControlSize(
					System.Reflection.Assembly.GetExecutingAssembly(),this);
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		public override void Init(out string     Title, 
								  out string     TitleDesc, 
								  out string     InformationText, 
								  out Image      WizardImage, 
								  out Image      PropertiesImage, 
								  out int        StepIndex, 
								  out int        StepCount, 
								  out bool       EnableBack, 
								  out bool       EnableNext)
		{
			// Title and description share one resource string.
			Title            = QuariTo.AlbeNix.Email.Resources.ResourceUtils.GetString("FRMCONFIG_TABSISA");
			TitleDesc        = QuariTo.AlbeNix.Email.Resources.ResourceUtils.GetString("FRMCONFIG_TABSISA");
			InformationText  = "";
			WizardImage      = this.picCaption.Image;
			PropertiesImage  = this.picCaption.Image;
			// This is a single-step page, so index and count are both 1.
			StepIndex        = 1; 
			StepCount        = 1; 
			EnableBack       = true; 
			EnableNext       = true; 
		}
		/// <summary>
		/// Always accepts, so any grid text, including an empty cell, reaches SavePropertyData
		/// unchecked.
		/// </summary>
		public override bool ValidateData(bool ShowMessages)
		{
			return true;
		}
		public override bool LoadPropertyData(object Item)
		{
			// Defaults to off when the parameter has never been set.
			this.chkEnable.Checked = Installation.GetSystemParameter("SYS_SISA_ENABLE",false);

			// Each row's Tag holds the registry value name, so SavePropertyData can write every
			// row back without knowing which rows were added. A missing value loads as an empty
			// string.
			using (IRemoteRegistryAccess registry = RemoteRegistryAccess.Connect(Installation.Computer))
			{
				DataRow row;

				// AddNew builds the row from dataRowTemplate1, so it already has NAME and VALUE
				// cells; EndEdit commits it once both are filled.
				row = this.gridParameters.DataRows.AddNew();
				row.Tag = "SisaOverrideExchangeServer";
				row.Cells["NAME"].Value = ResourceUtils.GetString("PP6_SISA_PARAMETERS_OVERRIDE_EXCHANGE_SERVER");
				// Enum.Parse throws ArgumentException when the settings name is not a
				// ProductTypeEnum member, which ends the load after this row has already been
				// added.
				row.Cells["VALUE"].Value = registry.GetLMValue(
					(QuariTo.Common.ProductTypeEnum)Enum.Parse(typeof(QuariTo.Common.ProductTypeEnum),QuariTo.AlbeNix.Email.Common.Settings.Settings.Default.ProductTypeName),
					(string)row.Tag,"");
				row.EndEdit();

				row = this.gridParameters.DataRows.AddNew();
				row.Tag = "SisaExchangeVersion";
				row.Cells["NAME"].Value = ResourceUtils.GetString("PP6_SISA_PARAMETERS_OVERRIDE_EXCHANGE_VERSION");
				row.Cells["VALUE"].Value = registry.GetLMValue(
					(QuariTo.Common.ProductTypeEnum)Enum.Parse(typeof(QuariTo.Common.ProductTypeEnum),QuariTo.AlbeNix.Email.Common.Settings.Settings.Default.ProductTypeName),
					(string)row.Tag,"");
				row.EndEdit();

				// The domain override row is added only when the mail server reports Exchange
				// 2000, so on other versions that value is never loaded or written.
				if (ProductInformation.GetMailServerVersion(Installation.Computer) == MailServerVersionEnum.ExchangeServer2000)
				{
					row = this.gridParameters.DataRows.AddNew();
					row.Tag = "SisaDomainOverride";
					row.Cells["NAME"].Value = ResourceUtils.GetString("PP6_SISA_PARAMETERS_OVERRIDE_DOMAIN");
					row.Cells["VALUE"].Value = registry.GetLMValue(
						(QuariTo.Common.ProductTypeEnum)Enum.Parse(typeof(QuariTo.Common.ProductTypeEnum),QuariTo.AlbeNix.Email.Common.Settings.Settings.Default.ProductTypeName),
						(string)row.Tag,"");
					row.EndEdit();
				}
			}

			// Failures surface as exceptions rather than a false result.
			return true;
		}
		public override bool SavePropertyData()
		{

			// The enable flag is saved before the registry connection is opened, so it is kept
			// even if the registry writes fail.
			Installation.SetSystemParameter("SYS_SISA_ENABLE",this.chkEnable.Checked);

			// A fresh connection is opened here, since the one in LoadPropertyData is disposed
			// when its using block ends.
			using (IRemoteRegistryAccess registry = RemoteRegistryAccess.Connect(Installation.Computer))
			{
				// Writes every row in the grid, including unchanged ones. A null cell is stored as
				// an empty string, so clearing a cell overwrites the registry value rather than
				// deleting it.
				foreach (DataRow row in this.gridParameters.DataRows)
				{
					// The product type is parsed from the settings name on each write. A name that
					// is not a ProductTypeEnum member throws here and stops the save partway.
					registry.SetLMValue(
						(QuariTo.Common.ProductTypeEnum)Enum.Parse(typeof(QuariTo.Common.ProductTypeEnum),QuariTo.AlbeNix.Email.Common.Settings.Settings.Default.ProductTypeName),
						(string)row.Tag,
							row.Cells["VALUE"].Value!=null?row.Cells["VALUE"].Value.ToString():"");
				}
			}

			// For example, a cell holding "5" is saved as "5" through ToString, and a null cell as
			// an empty string.
			return true;
		}
		/// <summary>
		/// Controls docked Top stack by their order in Controls, so chkEnable sits at the top, then
		/// lblDesc, lblParameters and the grid panel, matching their Y positions 5, 29, 86 and 102.
		/// The grid is set read-only with no selection, while only colValue is marked not
		/// read-only.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucStepSISA));
			this.picCaption = new System.Windows.Forms.PictureBox();
			this.textEditor1 = new Xceed.Grid.Editors.TextEditor();
			this.textEditor2 = new Xceed.Grid.Editors.TextEditor();
			this.chkEnable = new Xceed.Editors.WinCheckBox();
			this.lblDesc = new System.Windows.Forms.Label();
			this.winPanel1 = new Xceed.Editors.WinPanel();
			this.gridParameters = new Xceed.Grid.GridControl();
			this.dataRowTemplate1 = new Xceed.Grid.DataRow();
			this.celldataRowTemplate1column1 = new Xceed.Grid.DataCell();
			this.celldataRowTemplate1column2 = new Xceed.Grid.DataCell();
			this.columnManagerRow1 = new Xceed.Grid.ColumnManagerRow();
			this.cellcolumnManagerRow1column1 = new Xceed.Grid.ColumnManagerCell();
			this.cellcolumnManagerRow1column2 = new Xceed.Grid.ColumnManagerCell();
			this.colName = new Xceed.Grid.Column();
			this.colValue = new Xceed.Grid.Column();
			this.lblParameters = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.picCaption)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.textEditor1.TemplateControl)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.textEditor2.TemplateControl)).BeginInit();
			this.winPanel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.gridParameters)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).BeginInit();
			this.SuspendLayout();
			// 
			// picCaption
			// 
			this.picCaption.Image = ((System.Drawing.Image)(resources.GetObject("picCaption.Image")));
			this.picCaption.Location = new System.Drawing.Point(12, 260);
			this.picCaption.Name = "picCaption";
			this.picCaption.Size = new System.Drawing.Size(24, 28);
			this.picCaption.TabIndex = 6;
			this.picCaption.TabStop = false;
			this.picCaption.Visible = false;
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
			// chkEnable
			// 
			this.chkEnable.Checked = false;
			this.chkEnable.CheckState = System.Windows.Forms.CheckState.Unchecked;
			this.chkEnable.Dock = System.Windows.Forms.DockStyle.Top;
			this.chkEnable.Location = new System.Drawing.Point(5, 5);
			this.chkEnable.Name = "chkEnable";
			this.chkEnable.Size = new System.Drawing.Size(454, 24);
			this.chkEnable.TabIndex = 7;
			this.chkEnable.Text = "enable";
			this.chkEnable.UIStyle = UIStyle.MsOffice2003;
			this.chkEnable.CheckedChanged += new System.EventHandler(this.chkEnable_CheckedChanged);
			// 
			// lblDesc
			// 
			this.lblDesc.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblDesc.Location = new System.Drawing.Point(5, 29);
			this.lblDesc.Name = "lblDesc";
			this.lblDesc.Size = new System.Drawing.Size(454, 57);
			this.lblDesc.TabIndex = 8;
			this.lblDesc.Text = "selecting this option.";
			// 
			// winPanel1
			// 
			this.winPanel1.BorderStyle = Xceed.Editors.EnhancedBorderStyle.Single;
			this.winPanel1.Controls.Add(this.gridParameters);
			this.winPanel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.winPanel1.Location = new System.Drawing.Point(5, 102);
			this.winPanel1.Name = "winPanel1";
			this.winPanel1.Size = new System.Drawing.Size(454, 126);
			this.winPanel1.TabIndex = 10;
			this.winPanel1.UIStyle = UIStyle.MsOffice2003;
			// 
			// gridParameters
			// 
			this.gridParameters.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.gridParameters.Columns.Add(this.colName);
			this.gridParameters.Columns.Add(this.colValue);
			this.gridParameters.DataRowTemplate = this.dataRowTemplate1;
			this.gridParameters.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gridParameters.FixedColumnSplitter.Visible = false;
			this.gridParameters.FixedHeaderRows.Add(this.columnManagerRow1);
			this.gridParameters.Location = new System.Drawing.Point(0, 0);
			this.gridParameters.Name = "gridParameters";
			this.gridParameters.ReadOnly = true;
			this.gridParameters.RowSelectorPane.Visible = false;
			this.gridParameters.SelectionMode = System.Windows.Forms.SelectionMode.None;
			this.gridParameters.Size = new System.Drawing.Size(452, 124);
			this.gridParameters.TabIndex = 10;
			// 
			// colName
			// 
			this.colName.VisibleIndex = 0;
			this.colName.Width = 200;
			this.colName.Initialize("NAME", typeof(string));
			// 
			// colValue
			// 
			this.colValue.ReadOnly = false;
			this.colValue.VisibleIndex = 1;
			this.colValue.Width = 150;
			this.colValue.Initialize("VALUE", typeof(string));
			// 
			// dataRowTemplate1
			// 
			this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column1);
			this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column2);
			// 
			// celldataRowTemplate1column1
			// 
			this.celldataRowTemplate1column1.Initialize("NAME");
			// 
			// celldataRowTemplate1column2
			// 
			this.celldataRowTemplate1column2.Initialize("VALUE");
			// 
			// columnManagerRow1
			// 
			this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column1);
			this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column2);
			// 
			// cellcolumnManagerRow1column1
			// 
			this.cellcolumnManagerRow1column1.Initialize("NAME");
			// 
			// cellcolumnManagerRow1column2
			// 
			this.cellcolumnManagerRow1column2.Initialize("VALUE");
			// 
			// lblParameters
			// 
			this.lblParameters.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblParameters.Location = new System.Drawing.Point(5, 86);
			this.lblParameters.Name = "lblParameters";
			this.lblParameters.Size = new System.Drawing.Size(454, 16);
			this.lblParameters.TabIndex = 11;
			this.lblParameters.Text = "lblParameters";
			// 
			// ucStepSISA
			// 
			this.BackColor = System.Drawing.SystemColors.Window;
			this.Controls.Add(this.winPanel1);
			this.Controls.Add(this.lblParameters);
			this.Controls.Add(this.lblDesc);
			this.Controls.Add(this.chkEnable);
			this.Controls.Add(this.picCaption);
			this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Name = "ucStepSISA";
			this.Padding = new System.Windows.Forms.Padding(5);
			this.Size = new System.Drawing.Size(464, 296);
			((System.ComponentModel.ISupportInitialize)(this.picCaption)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.textEditor1.TemplateControl)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.textEditor2.TemplateControl)).EndInit();
			this.winPanel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.gridParameters)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).EndInit();
			this.ResumeLayout(false);

		}


		#region Event Handlers
		/// <summary>
		/// Toggling the checkbox has no immediate effect here; its state is read only when
		/// SavePropertyData runs.
		/// </summary>
		private void chkEnable_CheckedChanged(object sender, System.EventArgs e)
		{
		}
		#endregion

	}
}
