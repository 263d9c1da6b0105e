/*
 * Modal dialog that asks for a new table's column count, row count and border width. The
 * constructor builds the controls, applies the shared font, then replaces every placeholder
 * caption and fills the border choices with localized resource strings. Callers may preset the
 * three properties before showing the dialog and read them back once it closes with
 * DialogResult.OK. Enter reaches OK through AcceptButton, and Escape reaches Cancel through
 * CancelButton.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace QuariTo.Editor.Misc
{
	/// <summary>
	/// Summary description for frmAddTable.
	/// </summary>
	public class frmAddTable : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Panel panelDesc;
		private System.Windows.Forms.PictureBox picCaption;
		private System.Windows.Forms.Panel panelCaption_sep1;
		private System.Windows.Forms.Panel panelCaption_sep2;
		private System.Windows.Forms.Panel panelClient;
		private System.Windows.Forms.Panel panelSep2;
		private System.Windows.Forms.Label lblTitleDesc;
		private System.Windows.Forms.Label lblTitle;
		private Xceed.Editors.WinPanel panelButtons;
		private Xceed.Editors.WinButton btnOK;
		private System.Windows.Forms.Panel panelButtonsSep1;
		private Xceed.Editors.WinButton btnCancel;
		private Xceed.Editors.WinPanel panelButtonsTop1;
		private System.Windows.Forms.Panel panelButtonsTop2;
		private Xceed.Editors.WinPanel winPanel3;
		private System.Windows.Forms.Label lblBorderWidth;
		/// <summary>
		/// Its items are added by resource key in the order none, 1pt, 2pt, and BorderWidth reports
		/// the item index.
		/// </summary>
		private Xceed.Editors.WinComboBox comboBorder;
		private Xceed.Editors.WinButton dropDownButton1;
		private System.Windows.Forms.Panel panel1;
		private Xceed.Editors.WinPanel winPanel2;
		private System.Windows.Forms.Label lblNumberOfRows;
		private Xceed.Editors.WinPanel winPanel1;
		private System.Windows.Forms.Label lblNumberOfColumns;
		private Xceed.Editors.WinNumericTextBox txtNumberOfRows;
		private Xceed.Editors.WinNumericTextBox txtNumberOfColumns;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// InitializeComponent must run first because every later line writes to controls it
		/// creates.
		/// </summary>
		public frmAddTable()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			//
			// update fonts
			//
			QuariTo.Editor.Resources.ResourceUtils.UpdateFont(this);

			//
			// load up any resources needed
			//

			// title
			this.Text = QuariTo.Editor.Resources.ResourceUtils.GetString("MULTIEDITOR_ADDTABLE_CAPTION");

			// description bar
			lblTitle.Text = QuariTo.Editor.Resources.ResourceUtils.GetString("MULTIEDITOR_ADDTABLE_LBLTITLE");
			lblTitleDesc.Text = QuariTo.Editor.Resources.ResourceUtils.GetString("MULTIEDITOR_ADDTABLE_LBLTITLEDESC");

			// combo boxes and edit controls
			lblNumberOfColumns.Text = QuariTo.Editor.Resources.ResourceUtils.GetString("MULTIEDITOR_ADDTABLE_LBLNUMBEROFCOLUMNS");
			lblNumberOfRows.Text = QuariTo.Editor.Resources.ResourceUtils.GetString("MULTIEDITOR_ADDTABLE_LBLNUMBEROFROWS");
			lblBorderWidth.Text = QuariTo.Editor.Resources.ResourceUtils.GetString("MULTIEDITOR_ADDTABLE_LBLBORDERWIDTH");
			// The order of these three Add calls fixes what BorderWidth means: the none entry is
			// 0, the 1pt entry 1 and the 2pt entry 2.
			comboBorder.Items.Add(QuariTo.Editor.Resources.ResourceUtils.GetString("MULTIEDITOR_ADDTABLE_COMBOBORDERWIDTH_NONE"));
			comboBorder.Items.Add(QuariTo.Editor.Resources.ResourceUtils.GetString("MULTIEDITOR_ADDTABLE_COMBOBORDERWIDTH_1PT"));
			comboBorder.Items.Add(QuariTo.Editor.Resources.ResourceUtils.GetString("MULTIEDITOR_ADDTABLE_COMBOBORDERWIDTH_2PT"));
			// This follows the Add calls because index 0 needs an item to exist; it makes no
			// border the default.
			comboBorder.SelectedIndex = 0;

			// buttons
			btnOK.Text = QuariTo.Editor.Resources.ResourceUtils.GetString("BTN_OK");
			btnCancel.Text = QuariTo.Editor.Resources.ResourceUtils.GetString("BTN_CANCEL");
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Designer components are released only on an explicit Dispose, not when disposing is
			// false.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			// Setting the result before closing makes ShowDialog return OK; Cancel needs no
			// handler since its DialogResult is set in the designer.
			this.DialogResult = DialogResult.OK;
			this.Close();
		}

		public int NumberOfColumns
		{
			// The designer sets this box's data type to int and its start value to 2, so an
			// untouched dialog reports 2.
			get {return Convert.ToInt32(txtNumberOfColumns.Value);}
			set {txtNumberOfColumns.Value = value;}
		}
		public int NumberOfRows
		{
			get {return Convert.ToInt32(txtNumberOfRows.Value);}
			set {txtNumberOfRows.Value = value;}
		}
		public int BorderWidth
		{
			get {return comboBorder.SelectedIndex;}
			// Values outside 0 to 2 are ignored and the current selection stays, so BorderWidth =
			// 3 right after construction leaves index 0.
			set {if (value >= 0 && value <= 2) comboBorder.SelectedIndex = value;}
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// The header docks to the top and the client panel fills the rest; inside it the three
		/// setting rows dock top with 4-pixel spacers between them, and the button bar docks
		/// bottom.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmAddTable));
			this.panelDesc = new System.Windows.Forms.Panel();
			this.lblTitleDesc = new System.Windows.Forms.Label();
			this.lblTitle = new System.Windows.Forms.Label();
			this.picCaption = new System.Windows.Forms.PictureBox();
			this.panelCaption_sep1 = new System.Windows.Forms.Panel();
			this.panelCaption_sep2 = new System.Windows.Forms.Panel();
			this.panelClient = new System.Windows.Forms.Panel();
			this.winPanel3 = new Xceed.Editors.WinPanel();
			this.lblBorderWidth = new System.Windows.Forms.Label();
			this.comboBorder = new Xceed.Editors.WinComboBox();
			this.dropDownButton1 = new Xceed.Editors.WinButton();
			this.panel1 = new System.Windows.Forms.Panel();
			this.winPanel2 = new Xceed.Editors.WinPanel();
			this.lblNumberOfRows = new System.Windows.Forms.Label();
			this.panelSep2 = new System.Windows.Forms.Panel();
			this.winPanel1 = new Xceed.Editors.WinPanel();
			this.lblNumberOfColumns = new System.Windows.Forms.Label();
			this.panelButtons = new Xceed.Editors.WinPanel();
			this.btnOK = new Xceed.Editors.WinButton();
			this.panelButtonsSep1 = new System.Windows.Forms.Panel();
			this.btnCancel = new Xceed.Editors.WinButton();
			this.panelButtonsTop1 = new Xceed.Editors.WinPanel();
			this.panelButtonsTop2 = new System.Windows.Forms.Panel();
			this.txtNumberOfColumns = new Xceed.Editors.WinNumericTextBox();
			this.txtNumberOfRows = new Xceed.Editors.WinNumericTextBox();
			this.panelDesc.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.picCaption)).BeginInit();
			this.panelClient.SuspendLayout();
			this.winPanel3.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.comboBorder)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.comboBorder.DropDownControl)).BeginInit();
			this.comboBorder.SuspendLayout();
			this.winPanel2.SuspendLayout();
			this.winPanel1.SuspendLayout();
			this.panelButtons.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.txtNumberOfColumns)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtNumberOfRows)).BeginInit();
			this.SuspendLayout();
			// 
			// panelDesc
			// 
			this.panelDesc.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(15)), ((System.Byte)(48)), ((System.Byte)(99)));
			this.panelDesc.Controls.Add(this.lblTitleDesc);
			this.panelDesc.Controls.Add(this.lblTitle);
			this.panelDesc.Controls.Add(this.picCaption);
			this.panelDesc.Controls.Add(this.panelCaption_sep1);
			this.panelDesc.Controls.Add(this.panelCaption_sep2);
			this.panelDesc.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelDesc.Location = new System.Drawing.Point(0, 0);
			this.panelDesc.Name = "panelDesc";
			this.panelDesc.Size = new System.Drawing.Size(292, 40);
			this.panelDesc.TabIndex = 7;
			// 
			// lblTitleDesc
			// 
			this.lblTitleDesc.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblTitleDesc.ForeColor = System.Drawing.Color.White;
			this.lblTitleDesc.Location = new System.Drawing.Point(32, 20);
			this.lblTitleDesc.Name = "lblTitleDesc";
			this.lblTitleDesc.Size = new System.Drawing.Size(260, 16);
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
			this.lblTitle.Size = new System.Drawing.Size(260, 20);
			this.lblTitle.TabIndex = 13;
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
			this.panelCaption_sep1.Size = new System.Drawing.Size(292, 1);
			this.panelCaption_sep1.TabIndex = 2;
			// 
			// panelCaption_sep2
			// 
			this.panelCaption_sep2.BackColor = System.Drawing.Color.White;
			this.panelCaption_sep2.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panelCaption_sep2.Location = new System.Drawing.Point(0, 39);
			this.panelCaption_sep2.Name = "panelCaption_sep2";
			this.panelCaption_sep2.Size = new System.Drawing.Size(292, 1);
			this.panelCaption_sep2.TabIndex = 3;
			// 
			// panelClient
			// 
			this.panelClient.Controls.Add(this.winPanel3);
			this.panelClient.Controls.Add(this.panel1);
			this.panelClient.Controls.Add(this.winPanel2);
			this.panelClient.Controls.Add(this.panelSep2);
			this.panelClient.Controls.Add(this.winPanel1);
			this.panelClient.Controls.Add(this.panelButtons);
			this.panelClient.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelClient.Location = new System.Drawing.Point(0, 40);
			this.panelClient.Name = "panelClient";
			this.panelClient.Padding = new System.Windows.Forms.Padding(10, 10, 10, 0);
			this.panelClient.Size = new System.Drawing.Size(292, 118);
			this.panelClient.TabIndex = 0;
			// 
			// winPanel3
			// 
			this.winPanel3.Controls.Add(this.lblBorderWidth);
			this.winPanel3.Controls.Add(this.comboBorder);
			this.winPanel3.Dock = System.Windows.Forms.DockStyle.Top;
			this.winPanel3.Location = new System.Drawing.Point(10, 58);
			this.winPanel3.Name = "winPanel3";
			this.winPanel3.Size = new System.Drawing.Size(272, 20);
			this.winPanel3.TabIndex = 106;
			this.winPanel3.UIStyle = Xceed.UI.UIStyle.FormFlat;
			// 
			// lblBorderWidth
			// 
			this.lblBorderWidth.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblBorderWidth.Location = new System.Drawing.Point(0, 0);
			this.lblBorderWidth.Name = "lblBorderWidth";
			this.lblBorderWidth.Size = new System.Drawing.Size(158, 20);
			this.lblBorderWidth.TabIndex = 102;
			this.lblBorderWidth.Text = "border width";
			// 
			// comboBorder
			// 
			this.comboBorder.Columns.AddRange(new Xceed.Editors.ColumnInfo[] {
																				 new Xceed.Editors.ColumnInfo("Column1", typeof(string), 100, -1, Xceed.Editors.ColumnSortDirection.None, true)});
			this.comboBorder.Controls.Add(this.dropDownButton1);
			this.comboBorder.Dock = System.Windows.Forms.DockStyle.Right;
			this.comboBorder.DropDownButton = this.dropDownButton1;
			// 
			// comboBorder.DropDownControl
			// 
			this.comboBorder.DropDownControl.Size = new System.Drawing.Size(112, 48);
			this.comboBorder.DropDownControl.TabIndex = 0;
			this.comboBorder.Location = new System.Drawing.Point(158, 0);
			this.comboBorder.Name = "comboBorder";
			this.comboBorder.Size = new System.Drawing.Size(114, 20);
			this.comboBorder.TabIndex = 2;
			// 
			// comboBorder.TextBoxArea
			// 
			this.comboBorder.TextBoxArea.BackColor = System.Drawing.SystemColors.Window;
			this.comboBorder.TextBoxArea.Name = "";
			this.comboBorder.TextBoxArea.ReadOnly = true;
			this.comboBorder.TextBoxArea.SelectOnFocus = true;
			this.comboBorder.TextBoxArea.TabIndex = 0;
			// 
			// dropDownButton1
			// 
			this.dropDownButton1.BackColor = System.Drawing.SystemColors.Control;
			this.dropDownButton1.ButtonType = new Xceed.Editors.ButtonType(Xceed.Editors.ButtonBackgroundImageType.Mouse_Down, Xceed.Editors.ButtonImageType.DropDown_Standard);
			this.dropDownButton1.CanSelect = false;
			this.dropDownButton1.CausesValidation = false;
			this.dropDownButton1.Dock = System.Windows.Forms.DockStyle.Right;
			this.dropDownButton1.ForeColor = System.Drawing.SystemColors.ControlText;
			this.dropDownButton1.Location = new System.Drawing.Point(96, 0);
			this.dropDownButton1.Name = "dropDownButton1";
			this.dropDownButton1.Size = new System.Drawing.Size(16, 18);
			this.dropDownButton1.TabIndex = 1;
			// 
			// panel1
			// 
			this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel1.Location = new System.Drawing.Point(10, 54);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(272, 4);
			this.panel1.TabIndex = 105;
			// 
			// winPanel2
			// 
			this.winPanel2.Controls.Add(this.lblNumberOfRows);
			this.winPanel2.Controls.Add(this.txtNumberOfRows);
			this.winPanel2.Dock = System.Windows.Forms.DockStyle.Top;
			this.winPanel2.Location = new System.Drawing.Point(10, 34);
			this.winPanel2.Name = "winPanel2";
			this.winPanel2.Size = new System.Drawing.Size(272, 20);
			this.winPanel2.TabIndex = 1;
			this.winPanel2.UIStyle = Xceed.UI.UIStyle.FormFlat;
			// 
			// lblNumberOfRows
			// 
			this.lblNumberOfRows.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblNumberOfRows.Location = new System.Drawing.Point(0, 0);
			this.lblNumberOfRows.Name = "lblNumberOfRows";
			this.lblNumberOfRows.Size = new System.Drawing.Size(222, 20);
			this.lblNumberOfRows.TabIndex = 102;
			this.lblNumberOfRows.Text = "number of rows";
			// 
			// panelSep2
			// 
			this.panelSep2.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelSep2.Location = new System.Drawing.Point(10, 30);
			this.panelSep2.Name = "panelSep2";
			this.panelSep2.Size = new System.Drawing.Size(272, 4);
			this.panelSep2.TabIndex = 16;
			// 
			// winPanel1
			// 
			this.winPanel1.Controls.Add(this.lblNumberOfColumns);
			this.winPanel1.Controls.Add(this.txtNumberOfColumns);
			this.winPanel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.winPanel1.Location = new System.Drawing.Point(10, 10);
			this.winPanel1.Name = "winPanel1";
			this.winPanel1.Size = new System.Drawing.Size(272, 20);
			this.winPanel1.TabIndex = 0;
			this.winPanel1.UIStyle = Xceed.UI.UIStyle.FormFlat;
			// 
			// lblNumberOfColumns
			// 
			this.lblNumberOfColumns.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblNumberOfColumns.Location = new System.Drawing.Point(0, 0);
			this.lblNumberOfColumns.Name = "lblNumberOfColumns";
			this.lblNumberOfColumns.Size = new System.Drawing.Size(222, 20);
			this.lblNumberOfColumns.TabIndex = 102;
			this.lblNumberOfColumns.Text = "number of columns";
			// 
			// panelButtons
			// 
			this.panelButtons.Controls.Add(this.btnOK);
			this.panelButtons.Controls.Add(this.panelButtonsSep1);
			this.panelButtons.Controls.Add(this.btnCancel);
			this.panelButtons.Controls.Add(this.panelButtonsTop1);
			this.panelButtons.Controls.Add(this.panelButtonsTop2);
			this.panelButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panelButtons.Location = new System.Drawing.Point(10, 89);
			this.panelButtons.Name = "panelButtons";
			this.panelButtons.Size = new System.Drawing.Size(272, 29);
			this.panelButtons.TabIndex = 100;
			this.panelButtons.UIStyle = Xceed.UI.UIStyle.FormFlat;
			// 
			// btnOK
			// 
			this.btnOK.Dock = System.Windows.Forms.DockStyle.Right;
			this.btnOK.Location = new System.Drawing.Point(84, 5);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(92, 24);
			this.btnOK.TabIndex = 0;
			this.btnOK.Text = "BTN_OK";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// panelButtonsSep1
			// 
			this.panelButtonsSep1.Dock = System.Windows.Forms.DockStyle.Right;
			this.panelButtonsSep1.Location = new System.Drawing.Point(176, 5);
			this.panelButtonsSep1.Name = "panelButtonsSep1";
			this.panelButtonsSep1.Size = new System.Drawing.Size(4, 24);
			this.panelButtonsSep1.TabIndex = 4;
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Dock = System.Windows.Forms.DockStyle.Right;
			this.btnCancel.Location = new System.Drawing.Point(180, 5);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(92, 24);
			this.btnCancel.TabIndex = 1;
			this.btnCancel.Text = "BTN_CANCEL";
			// 
			// panelButtonsTop1
			// 
			this.panelButtonsTop1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelButtonsTop1.Location = new System.Drawing.Point(0, 1);
			this.panelButtonsTop1.Name = "panelButtonsTop1";
			this.panelButtonsTop1.Size = new System.Drawing.Size(272, 4);
			this.panelButtonsTop1.TabIndex = 0;
			// 
			// panelButtonsTop2
			// 
			this.panelButtonsTop2.BackColor = System.Drawing.SystemColors.ControlDark;
			this.panelButtonsTop2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panelButtonsTop2.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelButtonsTop2.Location = new System.Drawing.Point(0, 0);
			this.panelButtonsTop2.Name = "panelButtonsTop2";
			this.panelButtonsTop2.Size = new System.Drawing.Size(272, 1);
			this.panelButtonsTop2.TabIndex = 1;
			// 
			// txtNumberOfColumns
			// 
			this.txtNumberOfColumns.DataType = typeof(int);
			this.txtNumberOfColumns.Dock = System.Windows.Forms.DockStyle.Right;
			this.txtNumberOfColumns.DropDownButton = null;
			this.txtNumberOfColumns.DropDownControl.CausesValidation = false;
			this.txtNumberOfColumns.DropDownControl.Size = new System.Drawing.Size(135, 110);
			this.txtNumberOfColumns.DropDownControl.TabIndex = 0;
			this.txtNumberOfColumns.Location = new System.Drawing.Point(222, 0);
			this.txtNumberOfColumns.Name = "txtNumberOfColumns";
			this.txtNumberOfColumns.Size = new System.Drawing.Size(50, 20);
			this.txtNumberOfColumns.TabIndex = 0;
			// 
			// txtNumberOfColumns.TextBoxArea
			// 
			this.txtNumberOfColumns.TextBoxArea.Name = "";
			this.txtNumberOfColumns.TextBoxArea.SelectOnFocus = true;
			this.txtNumberOfColumns.TextBoxArea.TabIndex = 0;
			this.txtNumberOfColumns.TextBoxArea.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.txtNumberOfColumns.Value = 2;
			// 
			// txtNumberOfRows
			// 
			this.txtNumberOfRows.DataType = typeof(int);
			this.txtNumberOfRows.Dock = System.Windows.Forms.DockStyle.Right;
			this.txtNumberOfRows.DropDownButton = null;
			this.txtNumberOfRows.DropDownControl.CausesValidation = false;
			this.txtNumberOfRows.DropDownControl.Size = new System.Drawing.Size(135, 110);
			this.txtNumberOfRows.DropDownControl.TabIndex = 0;
			this.txtNumberOfRows.Location = new System.Drawing.Point(222, 0);
			this.txtNumberOfRows.Name = "txtNumberOfRows";
			this.txtNumberOfRows.Size = new System.Drawing.Size(50, 20);
			this.txtNumberOfRows.TabIndex = 1;
			// 
			// txtNumberOfRows.TextBoxArea
			// 
			this.txtNumberOfRows.TextBoxArea.Name = "";
			this.txtNumberOfRows.TextBoxArea.SelectOnFocus = true;
			this.txtNumberOfRows.TextBoxArea.TabIndex = 0;
			this.txtNumberOfRows.TextBoxArea.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.txtNumberOfRows.Value = 2;
			// 
			// frmAddTable
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.BackColor = System.Drawing.SystemColors.Window;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(292, 173);
			this.ControlBox = false;
			this.Controls.Add(this.panelClient);
			this.Controls.Add(this.panelDesc);
			this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(300, 200);
			this.Name = "frmAddTable";
			this.Padding = new System.Windows.Forms.Padding(0, 0, 0, 15);
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "PP30_UICOMPONENTS_EDITOR_ADDLINK_CAPTION";
			this.panelDesc.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.picCaption)).EndInit();
			this.panelClient.ResumeLayout(false);
			this.winPanel3.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.comboBorder.DropDownControl)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.comboBorder)).EndInit();
			this.comboBorder.ResumeLayout(false);
			this.winPanel2.ResumeLayout(false);
			this.winPanel1.ResumeLayout(false);
			this.panelButtons.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.txtNumberOfColumns)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtNumberOfRows)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
