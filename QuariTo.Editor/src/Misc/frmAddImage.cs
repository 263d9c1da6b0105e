/*
 * Shows a modal dialog that collects an image source path, alternate text, link URL, border width
 * and four margins, and returns them to the caller through properties. The constructor builds the
 * controls, fills the labels and buttons from localized resource strings, shows the browse button
 * only when asked, and zeroes every numeric box. A caller can preset values through the properties
 * before showing the form and read them back once it returns OK. The OK button closes the form
 * only when the source box is not empty. Cancel closes it through the button's DialogResult and
 * the form's CancelButton setting.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using QuariTo.Editor.Resources;

namespace QuariTo.Editor.Misc
{
	public class frmAddImage : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Panel panelDesc;
		private System.Windows.Forms.PictureBox picCaption;
		private System.Windows.Forms.Panel panelCaption_sep1;
		private System.Windows.Forms.Panel panelCaption_sep2;
		private System.Windows.Forms.Panel panelClient;
		private System.Windows.Forms.Label lblSrc;
		private System.Windows.Forms.Panel panelSep1;
		private System.Windows.Forms.Label lblAlt;
		private System.Windows.Forms.Panel panelSep2;
		private System.Windows.Forms.Label lblTitleDesc;
		private System.Windows.Forms.Label lblTitle;
		private Xceed.Editors.WinTextBox txtSrc;
		private Xceed.Editors.WinButton btnSrc;
		private Xceed.Editors.WinTextBox txtAlt;
		private Xceed.Editors.WinPanel panelButtons;
		private Xceed.Editors.WinButton btnOK;
		private System.Windows.Forms.Panel panelButtonsSep1;
		private Xceed.Editors.WinButton btnCancel;
		private Xceed.Editors.WinPanel panelButtonsTop1;
		private System.Windows.Forms.Panel panelButtonsTop2;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Panel panelBorderWith;
		private Xceed.Editors.WinTextBox txtUrl;
		private System.Windows.Forms.Label lblUrl;
		private System.Windows.Forms.Panel panel3;
		private System.Windows.Forms.Label lblMarginTop;
		private System.Windows.Forms.Label lblMargins;
		private System.Windows.Forms.Label lblMarginRightPx;
		private System.Windows.Forms.Label lblMarginRight;
		private System.Windows.Forms.Label lblMarginLeftPx;
		private System.Windows.Forms.Label lblMarginLeft;
		private System.Windows.Forms.Label lblMarginBottomPx;
		private System.Windows.Forms.Label lblMarginBottom;
		private System.Windows.Forms.Label lblMarginTopPx;
		private Xceed.Editors.WinNumericTextBox txtMarginTop;
		private Xceed.Editors.WinNumericTextBox txtMarginRight;
		private Xceed.Editors.WinNumericTextBox txtMarginLeft;
		private Xceed.Editors.WinNumericTextBox txtMarginBottom;
		private System.Windows.Forms.Panel panel4;
		private System.Windows.Forms.Label label1;
		private Xceed.Editors.WinNumericTextBox txtBorderWidth;
		private System.Windows.Forms.Label lblWidth;
		private System.Windows.Forms.Label lblBorder;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// CanBrowse decides whether the "..." button inside the source box is visible; when it is
		/// false, the path can only be typed.
		/// </summary>
		public frmAddImage(bool CanBrowse)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// Runs after InitializeComponent, so the controls it is handed already exist.
			QuariTo.Editor.Resources.ResourceUtils.UpdateFont(this);

			this.btnSrc.Visible = CanBrowse;

			this.Text = QuariTo.Editor.Resources.ResourceUtils.GetString("MULTIEDITOR_ADDIMAGE_CAPTION");
			this.lblTitle.Text = QuariTo.Editor.Resources.ResourceUtils.GetString("MULTIEDITOR_ADDIMAGE_LBLTITLE");
			this.lblTitleDesc.Text = QuariTo.Editor.Resources.ResourceUtils.GetString("MULTIEDITOR_ADDIMAGE_LBLTITLEDESC");

			this.lblSrc.Text = QuariTo.Editor.Resources.ResourceUtils.GetString("MULTIEDITOR_ADDIMAGE_LBLSRC");
			this.lblAlt.Text = QuariTo.Editor.Resources.ResourceUtils.GetString("MULTIEDITOR_ADDIMAGE_LBLALT");
			// The border caption and width label reuse the add-table resource keys.
			this.lblBorder.Text = QuariTo.Editor.Resources.ResourceUtils.GetString("MULTIEDITOR_ADDTABLE_LBLBORDER");
			this.lblWidth.Text = QuariTo.Editor.Resources.ResourceUtils.GetString("MULTIEDITOR_ADDTABLE_LBLBORDERWIDTH");
			this.lblUrl.Text = QuariTo.Editor.Resources.ResourceUtils.GetString("MULTIEDITOR_ADDIMAGE_LBLURL");

			this.lblMargins.Text = QuariTo.Editor.Resources.ResourceUtils.GetString("MULTIEDITOR_ADDIMAGE_LBLMARGINS");
			this.lblMarginTop.Text = QuariTo.Editor.Resources.ResourceUtils.GetString("MULTIEDITOR_ADDIMAGE_LBLMARGINS_TOP");
			// One "px" key fills all four margin unit labels.
			this.lblMarginTopPx.Text = QuariTo.Editor.Resources.ResourceUtils.GetString("MULTIEDITOR_ADDIMAGE_LBLMARGINS_PX");
			this.lblMarginBottom.Text = QuariTo.Editor.Resources.ResourceUtils.GetString("MULTIEDITOR_ADDIMAGE_LBLMARGINS_BOTTOM");
			this.lblMarginBottomPx.Text = QuariTo.Editor.Resources.ResourceUtils.GetString("MULTIEDITOR_ADDIMAGE_LBLMARGINS_PX");
			this.lblMarginLeft.Text = QuariTo.Editor.Resources.ResourceUtils.GetString("MULTIEDITOR_ADDIMAGE_LBLMARGINS_LEFT");
			this.lblMarginLeftPx.Text = QuariTo.Editor.Resources.ResourceUtils.GetString("MULTIEDITOR_ADDIMAGE_LBLMARGINS_PX");
			this.lblMarginRight.Text = QuariTo.Editor.Resources.ResourceUtils.GetString("MULTIEDITOR_ADDIMAGE_LBLMARGINS_RIGHT");
			this.lblMarginRightPx.Text = QuariTo.Editor.Resources.ResourceUtils.GetString("MULTIEDITOR_ADDIMAGE_LBLMARGINS_PX");

			this.btnOK.Text = QuariTo.Editor.Resources.ResourceUtils.GetString("BTN_OK");
			this.btnCancel.Text = QuariTo.Editor.Resources.ResourceUtils.GetString("BTN_CANCEL");

			// Every numeric box starts at 0, inside the 0–9999 range set in InitializeComponent;
			// txtMarginTop and txtBorderWidth get no Value in the designer code, so this is where
			// they are first set.
			this.txtMarginTop.Value = 0;
			this.txtMarginBottom.Value = 0;
			this.txtMarginLeft.Value = 0;
			this.txtMarginRight.Value = 0;
			this.txtBorderWidth.Value = 0;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// The designer container is released only on an explicit Dispose call, not when
			// disposing is false.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmAddImage));
			this.panelDesc = new System.Windows.Forms.Panel();
			this.lblTitleDesc = new System.Windows.Forms.Label();
			this.lblTitle = new System.Windows.Forms.Label();
			this.picCaption = new System.Windows.Forms.PictureBox();
			this.panelCaption_sep1 = new System.Windows.Forms.Panel();
			this.panelCaption_sep2 = new System.Windows.Forms.Panel();
			this.panelClient = new System.Windows.Forms.Panel();
			this.panel3 = new System.Windows.Forms.Panel();
			this.lblMarginRightPx = new System.Windows.Forms.Label();
			this.txtMarginRight = new Xceed.Editors.WinNumericTextBox();
			this.lblMarginRight = new System.Windows.Forms.Label();
			this.lblMarginLeftPx = new System.Windows.Forms.Label();
			this.txtMarginLeft = new Xceed.Editors.WinNumericTextBox();
			this.lblMarginLeft = new System.Windows.Forms.Label();
			this.lblMarginBottomPx = new System.Windows.Forms.Label();
			this.txtMarginBottom = new Xceed.Editors.WinNumericTextBox();
			this.lblMarginBottom = new System.Windows.Forms.Label();
			this.lblMarginTopPx = new System.Windows.Forms.Label();
			this.txtMarginTop = new Xceed.Editors.WinNumericTextBox();
			this.lblMarginTop = new System.Windows.Forms.Label();
			this.lblMargins = new System.Windows.Forms.Label();
			this.panelBorderWith = new System.Windows.Forms.Panel();
			this.panel2 = new System.Windows.Forms.Panel();
			this.txtUrl = new Xceed.Editors.WinTextBox();
			this.lblUrl = new System.Windows.Forms.Label();
			this.panelSep2 = new System.Windows.Forms.Panel();
			this.txtAlt = new Xceed.Editors.WinTextBox();
			this.lblAlt = new System.Windows.Forms.Label();
			this.panelSep1 = new System.Windows.Forms.Panel();
			this.txtSrc = new Xceed.Editors.WinTextBox();
			this.btnSrc = new Xceed.Editors.WinButton();
			this.lblSrc = new System.Windows.Forms.Label();
			this.panelButtons = new Xceed.Editors.WinPanel();
			this.btnOK = new Xceed.Editors.WinButton();
			this.panelButtonsSep1 = new System.Windows.Forms.Panel();
			this.btnCancel = new Xceed.Editors.WinButton();
			this.panelButtonsTop1 = new Xceed.Editors.WinPanel();
			this.panelButtonsTop2 = new System.Windows.Forms.Panel();
			this.lblWidth = new System.Windows.Forms.Label();
			this.txtBorderWidth = new Xceed.Editors.WinNumericTextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.panel4 = new System.Windows.Forms.Panel();
			this.lblBorder = new System.Windows.Forms.Label();
			this.panelDesc.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.picCaption)).BeginInit();
			this.panelClient.SuspendLayout();
			this.panel3.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.txtMarginRight)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtMarginLeft)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtMarginBottom)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtMarginTop)).BeginInit();
			this.panelBorderWith.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.txtUrl)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtAlt)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtSrc)).BeginInit();
			this.txtSrc.SuspendLayout();
			this.panelButtons.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.txtBorderWidth)).BeginInit();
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
			this.panelDesc.Size = new System.Drawing.Size(422, 40);
			this.panelDesc.TabIndex = 8;
			// 
			// lblTitleDesc
			// 
			this.lblTitleDesc.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblTitleDesc.ForeColor = System.Drawing.Color.White;
			this.lblTitleDesc.Location = new System.Drawing.Point(32, 20);
			this.lblTitleDesc.Name = "lblTitleDesc";
			this.lblTitleDesc.Size = new System.Drawing.Size(390, 16);
			this.lblTitleDesc.TabIndex = 10;
			this.lblTitleDesc.Text = "[description]";
			// 
			// lblTitle
			// 
			this.lblTitle.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblTitle.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblTitle.ForeColor = System.Drawing.Color.White;
			this.lblTitle.Location = new System.Drawing.Point(32, 0);
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.Size = new System.Drawing.Size(390, 20);
			this.lblTitle.TabIndex = 11;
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
			this.panelCaption_sep1.Size = new System.Drawing.Size(422, 1);
			this.panelCaption_sep1.TabIndex = 2;
			// 
			// panelCaption_sep2
			// 
			this.panelCaption_sep2.BackColor = System.Drawing.Color.White;
			this.panelCaption_sep2.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panelCaption_sep2.Location = new System.Drawing.Point(0, 39);
			this.panelCaption_sep2.Name = "panelCaption_sep2";
			this.panelCaption_sep2.Size = new System.Drawing.Size(422, 1);
			this.panelCaption_sep2.TabIndex = 3;
			// 
			// panelClient
			// 
			this.panelClient.Controls.Add(this.panel3);
			this.panelClient.Controls.Add(this.lblMargins);
			this.panelClient.Controls.Add(this.panel4);
			this.panelClient.Controls.Add(this.panelBorderWith);
			this.panelClient.Controls.Add(this.lblBorder);
			this.panelClient.Controls.Add(this.panel2);
			this.panelClient.Controls.Add(this.txtUrl);
			this.panelClient.Controls.Add(this.lblUrl);
			this.panelClient.Controls.Add(this.panelSep2);
			this.panelClient.Controls.Add(this.txtAlt);
			this.panelClient.Controls.Add(this.lblAlt);
			this.panelClient.Controls.Add(this.panelSep1);
			this.panelClient.Controls.Add(this.txtSrc);
			this.panelClient.Controls.Add(this.lblSrc);
			this.panelClient.Controls.Add(this.panelButtons);
			this.panelClient.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelClient.Location = new System.Drawing.Point(0, 40);
			this.panelClient.Name = "panelClient";
			this.panelClient.Padding = new System.Windows.Forms.Padding(10, 10, 10, 0);
			this.panelClient.Size = new System.Drawing.Size(422, 248);
			this.panelClient.TabIndex = 0;
			// 
			// panel3
			// 
			this.panel3.Controls.Add(this.lblMarginRightPx);
			this.panel3.Controls.Add(this.txtMarginRight);
			this.panel3.Controls.Add(this.lblMarginRight);
			this.panel3.Controls.Add(this.lblMarginLeftPx);
			this.panel3.Controls.Add(this.txtMarginLeft);
			this.panel3.Controls.Add(this.lblMarginLeft);
			this.panel3.Controls.Add(this.lblMarginBottomPx);
			this.panel3.Controls.Add(this.txtMarginBottom);
			this.panel3.Controls.Add(this.lblMarginBottom);
			this.panel3.Controls.Add(this.lblMarginTopPx);
			this.panel3.Controls.Add(this.txtMarginTop);
			this.panel3.Controls.Add(this.lblMarginTop);
			this.panel3.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel3.Location = new System.Drawing.Point(10, 187);
			this.panel3.Name = "panel3";
			this.panel3.Size = new System.Drawing.Size(402, 21);
			this.panel3.TabIndex = 4;
			// 
			// lblMarginRightPx
			// 
			this.lblMarginRightPx.Dock = System.Windows.Forms.DockStyle.Left;
			this.lblMarginRightPx.Location = new System.Drawing.Point(365, 0);
			this.lblMarginRightPx.Name = "lblMarginRightPx";
			this.lblMarginRightPx.Size = new System.Drawing.Size(33, 21);
			this.lblMarginRightPx.TabIndex = 116;
			this.lblMarginRightPx.Text = "px";
			this.lblMarginRightPx.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtMarginRight
			// 
			this.txtMarginRight.DataType = System.Type.GetType("System.Int32");
			this.txtMarginRight.Dock = System.Windows.Forms.DockStyle.Left;
			// 
			// 
			// 
			this.txtMarginRight.DropDownButton = null;
			// 
			// 
			// 
			this.txtMarginRight.DropDownControl.CausesValidation = false;
			this.txtMarginRight.DropDownControl.Size = new System.Drawing.Size(135, 110);
			this.txtMarginRight.DropDownControl.TabIndex = 0;
			this.txtMarginRight.Location = new System.Drawing.Point(335, 0);
			this.txtMarginRight.MaxValue = 9999;
			this.txtMarginRight.MinValue = 0;
			this.txtMarginRight.Name = "txtMarginRight";
			this.txtMarginRight.Size = new System.Drawing.Size(30, 21);
			this.txtMarginRight.TabIndex = 120;
			// 
			// 
			// 
			this.txtMarginRight.TextBoxArea.Name = "";
			this.txtMarginRight.TextBoxArea.TabIndex = 0;
			this.txtMarginRight.UIStyle = Xceed.UI.UIStyle.VS2005;
			this.txtMarginRight.Value = 0;
			// 
			// lblMarginRight
			// 
			this.lblMarginRight.Dock = System.Windows.Forms.DockStyle.Left;
			this.lblMarginRight.Location = new System.Drawing.Point(297, 0);
			this.lblMarginRight.Name = "lblMarginRight";
			this.lblMarginRight.Size = new System.Drawing.Size(38, 21);
			this.lblMarginRight.TabIndex = 114;
			this.lblMarginRight.Text = "Right";
			this.lblMarginRight.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblMarginLeftPx
			// 
			this.lblMarginLeftPx.Dock = System.Windows.Forms.DockStyle.Left;
			this.lblMarginLeftPx.Location = new System.Drawing.Point(264, 0);
			this.lblMarginLeftPx.Name = "lblMarginLeftPx";
			this.lblMarginLeftPx.Size = new System.Drawing.Size(33, 21);
			this.lblMarginLeftPx.TabIndex = 113;
			this.lblMarginLeftPx.Text = "px";
			this.lblMarginLeftPx.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtMarginLeft
			// 
			this.txtMarginLeft.DataType = System.Type.GetType("System.Int32");
			this.txtMarginLeft.Dock = System.Windows.Forms.DockStyle.Left;
			// 
			// 
			// 
			this.txtMarginLeft.DropDownButton = null;
			// 
			// 
			// 
			this.txtMarginLeft.DropDownControl.CausesValidation = false;
			this.txtMarginLeft.DropDownControl.Size = new System.Drawing.Size(135, 110);
			this.txtMarginLeft.DropDownControl.TabIndex = 0;
			this.txtMarginLeft.Location = new System.Drawing.Point(234, 0);
			this.txtMarginLeft.MaxValue = 9999;
			this.txtMarginLeft.MinValue = 0;
			this.txtMarginLeft.Name = "txtMarginLeft";
			this.txtMarginLeft.Size = new System.Drawing.Size(30, 21);
			this.txtMarginLeft.TabIndex = 119;
			// 
			// 
			// 
			this.txtMarginLeft.TextBoxArea.Name = "";
			this.txtMarginLeft.TextBoxArea.TabIndex = 0;
			this.txtMarginLeft.UIStyle = Xceed.UI.UIStyle.VS2005;
			this.txtMarginLeft.Value = 0;
			// 
			// lblMarginLeft
			// 
			this.lblMarginLeft.Dock = System.Windows.Forms.DockStyle.Left;
			this.lblMarginLeft.Location = new System.Drawing.Point(204, 0);
			this.lblMarginLeft.Name = "lblMarginLeft";
			this.lblMarginLeft.Size = new System.Drawing.Size(30, 21);
			this.lblMarginLeft.TabIndex = 111;
			this.lblMarginLeft.Text = "Left";
			this.lblMarginLeft.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblMarginBottomPx
			// 
			this.lblMarginBottomPx.Dock = System.Windows.Forms.DockStyle.Left;
			this.lblMarginBottomPx.Location = new System.Drawing.Point(171, 0);
			this.lblMarginBottomPx.Name = "lblMarginBottomPx";
			this.lblMarginBottomPx.Size = new System.Drawing.Size(33, 21);
			this.lblMarginBottomPx.TabIndex = 110;
			this.lblMarginBottomPx.Text = "px";
			this.lblMarginBottomPx.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtMarginBottom
			// 
			this.txtMarginBottom.DataType = System.Type.GetType("System.Int32");
			this.txtMarginBottom.Dock = System.Windows.Forms.DockStyle.Left;
			// 
			// 
			// 
			this.txtMarginBottom.DropDownButton = null;
			// 
			// 
			// 
			this.txtMarginBottom.DropDownControl.CausesValidation = false;
			this.txtMarginBottom.DropDownControl.Size = new System.Drawing.Size(135, 110);
			this.txtMarginBottom.DropDownControl.TabIndex = 0;
			this.txtMarginBottom.Location = new System.Drawing.Point(141, 0);
			this.txtMarginBottom.MaxValue = 9999;
			this.txtMarginBottom.MinValue = 0;
			this.txtMarginBottom.Name = "txtMarginBottom";
			this.txtMarginBottom.Size = new System.Drawing.Size(30, 21);
			this.txtMarginBottom.TabIndex = 118;
			// 
			// 
			// 
			this.txtMarginBottom.TextBoxArea.Name = "";
			this.txtMarginBottom.TextBoxArea.TabIndex = 0;
			this.txtMarginBottom.UIStyle = Xceed.UI.UIStyle.VS2005;
			this.txtMarginBottom.Value = 0;
			// 
			// lblMarginBottom
			// 
			this.lblMarginBottom.Dock = System.Windows.Forms.DockStyle.Left;
			this.lblMarginBottom.Location = new System.Drawing.Point(93, 0);
			this.lblMarginBottom.Name = "lblMarginBottom";
			this.lblMarginBottom.Size = new System.Drawing.Size(48, 21);
			this.lblMarginBottom.TabIndex = 108;
			this.lblMarginBottom.Text = "Bottom";
			this.lblMarginBottom.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblMarginTopPx
			// 
			this.lblMarginTopPx.Dock = System.Windows.Forms.DockStyle.Left;
			this.lblMarginTopPx.Location = new System.Drawing.Point(60, 0);
			this.lblMarginTopPx.Name = "lblMarginTopPx";
			this.lblMarginTopPx.Size = new System.Drawing.Size(33, 21);
			this.lblMarginTopPx.TabIndex = 107;
			this.lblMarginTopPx.Text = "px";
			this.lblMarginTopPx.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtMarginTop
			// 
			this.txtMarginTop.DataType = System.Type.GetType("System.Int32");
			this.txtMarginTop.Dock = System.Windows.Forms.DockStyle.Left;
			// 
			// 
			// 
			this.txtMarginTop.DropDownButton = null;
			// 
			// 
			// 
			this.txtMarginTop.DropDownControl.CausesValidation = false;
			this.txtMarginTop.DropDownControl.Size = new System.Drawing.Size(135, 110);
			this.txtMarginTop.DropDownControl.TabIndex = 0;
			this.txtMarginTop.Location = new System.Drawing.Point(30, 0);
			this.txtMarginTop.MaxValue = 9999;
			this.txtMarginTop.MinValue = 0;
			this.txtMarginTop.Name = "txtMarginTop";
			this.txtMarginTop.Size = new System.Drawing.Size(30, 21);
			this.txtMarginTop.TabIndex = 117;
			// 
			// 
			// 
			this.txtMarginTop.TextBoxArea.Name = "";
			this.txtMarginTop.TextBoxArea.TabIndex = 0;
			this.txtMarginTop.UIStyle = Xceed.UI.UIStyle.VS2005;
			// 
			// lblMarginTop
			// 
			this.lblMarginTop.Dock = System.Windows.Forms.DockStyle.Left;
			this.lblMarginTop.Location = new System.Drawing.Point(0, 0);
			this.lblMarginTop.Name = "lblMarginTop";
			this.lblMarginTop.Size = new System.Drawing.Size(30, 21);
			this.lblMarginTop.TabIndex = 105;
			this.lblMarginTop.Text = "Top";
			this.lblMarginTop.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblMargins
			// 
			this.lblMargins.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblMargins.Location = new System.Drawing.Point(10, 171);
			this.lblMargins.Name = "lblMargins";
			this.lblMargins.Size = new System.Drawing.Size(402, 16);
			this.lblMargins.TabIndex = 104;
			this.lblMargins.Text = "PP30_UICOMPONENTS_EDITOR_ADDLINK_LBLMARGINS";
			// 
			// panelBorderWith
			// 
			this.panelBorderWith.Controls.Add(this.label1);
			this.panelBorderWith.Controls.Add(this.txtBorderWidth);
			this.panelBorderWith.Controls.Add(this.lblWidth);
			this.panelBorderWith.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelBorderWith.Location = new System.Drawing.Point(10, 146);
			this.panelBorderWith.Name = "panelBorderWith";
			this.panelBorderWith.Size = new System.Drawing.Size(402, 21);
			this.panelBorderWith.TabIndex = 3;
			// 
			// panel2
			// 
			this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel2.Location = new System.Drawing.Point(10, 126);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(402, 4);
			this.panel2.TabIndex = 103;
			// 
			// txtUrl
			// 
			this.txtUrl.Dock = System.Windows.Forms.DockStyle.Top;
			// 
			// 
			// 
			this.txtUrl.DropDownButton = null;
			this.txtUrl.Location = new System.Drawing.Point(10, 106);
			this.txtUrl.Name = "txtUrl";
			this.txtUrl.Size = new System.Drawing.Size(402, 20);
			this.txtUrl.TabIndex = 2;
			// 
			// 
			// 
			this.txtUrl.TextBoxArea.Name = "";
			this.txtUrl.TextBoxArea.SelectOnFocus = true;
			this.txtUrl.TextBoxArea.TabIndex = 0;
			this.txtUrl.UIStyle = Xceed.UI.UIStyle.VS2005;
			// 
			// lblUrl
			// 
			this.lblUrl.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblUrl.Location = new System.Drawing.Point(10, 90);
			this.lblUrl.Name = "lblUrl";
			this.lblUrl.Size = new System.Drawing.Size(402, 16);
			this.lblUrl.TabIndex = 101;
			this.lblUrl.Text = "PP30_UICOMPONENTS_EDITOR_ADDLINK_LBLURL";
			// 
			// panelSep2
			// 
			this.panelSep2.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelSep2.Location = new System.Drawing.Point(10, 86);
			this.panelSep2.Name = "panelSep2";
			this.panelSep2.Size = new System.Drawing.Size(402, 4);
			this.panelSep2.TabIndex = 17;
			// 
			// txtAlt
			// 
			this.txtAlt.Dock = System.Windows.Forms.DockStyle.Top;
			// 
			// 
			// 
			this.txtAlt.DropDownButton = null;
			this.txtAlt.Location = new System.Drawing.Point(10, 66);
			this.txtAlt.Name = "txtAlt";
			this.txtAlt.Size = new System.Drawing.Size(402, 20);
			this.txtAlt.TabIndex = 1;
			// 
			// 
			// 
			this.txtAlt.TextBoxArea.Name = "";
			this.txtAlt.TextBoxArea.SelectOnFocus = true;
			this.txtAlt.TextBoxArea.TabIndex = 0;
			this.txtAlt.UIStyle = Xceed.UI.UIStyle.VS2005;
			// 
			// lblAlt
			// 
			this.lblAlt.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblAlt.Location = new System.Drawing.Point(10, 50);
			this.lblAlt.Name = "lblAlt";
			this.lblAlt.Size = new System.Drawing.Size(402, 16);
			this.lblAlt.TabIndex = 15;
			this.lblAlt.Text = "PP30_UICOMPONENTS_EDITOR_ADDLINK_LBLALT";
			// 
			// panelSep1
			// 
			this.panelSep1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelSep1.Location = new System.Drawing.Point(10, 46);
			this.panelSep1.Name = "panelSep1";
			this.panelSep1.Size = new System.Drawing.Size(402, 4);
			this.panelSep1.TabIndex = 14;
			// 
			// txtSrc
			// 
			this.txtSrc.Controls.Add(this.btnSrc);
			this.txtSrc.Dock = System.Windows.Forms.DockStyle.Top;
			// 
			// 
			// 
			this.txtSrc.DropDownButton = null;
			this.txtSrc.Location = new System.Drawing.Point(10, 26);
			this.txtSrc.Name = "txtSrc";
			this.txtSrc.Size = new System.Drawing.Size(402, 20);
			this.txtSrc.TabIndex = 0;
			// 
			// 
			// 
			this.txtSrc.TextBoxArea.Name = "";
			this.txtSrc.TextBoxArea.SelectOnFocus = true;
			this.txtSrc.TextBoxArea.TabIndex = 0;
			this.txtSrc.UIStyle = Xceed.UI.UIStyle.VS2005;
			// 
			// btnSrc
			// 
			this.btnSrc.Dock = System.Windows.Forms.DockStyle.Right;
			this.btnSrc.Location = new System.Drawing.Point(376, 0);
			this.btnSrc.Name = "btnSrc";
			this.btnSrc.Size = new System.Drawing.Size(24, 18);
			this.btnSrc.TabIndex = 1;
			this.btnSrc.Text = "...";
			this.btnSrc.Click += new System.EventHandler(this.btnBrowse_Click);
			// 
			// lblSrc
			// 
			this.lblSrc.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblSrc.Location = new System.Drawing.Point(10, 10);
			this.lblSrc.Name = "lblSrc";
			this.lblSrc.Size = new System.Drawing.Size(402, 16);
			this.lblSrc.TabIndex = 11;
			this.lblSrc.Text = "PP30_UICOMPONENTS_EDITOR_ADDLINK_LBLSRC";
			// 
			// panelButtons
			// 
			this.panelButtons.Controls.Add(this.btnOK);
			this.panelButtons.Controls.Add(this.panelButtonsSep1);
			this.panelButtons.Controls.Add(this.btnCancel);
			this.panelButtons.Controls.Add(this.panelButtonsTop1);
			this.panelButtons.Controls.Add(this.panelButtonsTop2);
			this.panelButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panelButtons.Location = new System.Drawing.Point(10, 219);
			this.panelButtons.Name = "panelButtons";
			this.panelButtons.Size = new System.Drawing.Size(402, 29);
			this.panelButtons.TabIndex = 99;
			this.panelButtons.UIStyle = Xceed.UI.UIStyle.VS2005;
			// 
			// btnOK
			// 
			this.btnOK.Dock = System.Windows.Forms.DockStyle.Right;
			this.btnOK.Location = new System.Drawing.Point(214, 5);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(92, 24);
			this.btnOK.TabIndex = 0;
			this.btnOK.Text = "BTN_OK";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// panelButtonsSep1
			// 
			this.panelButtonsSep1.Dock = System.Windows.Forms.DockStyle.Right;
			this.panelButtonsSep1.Location = new System.Drawing.Point(306, 5);
			this.panelButtonsSep1.Name = "panelButtonsSep1";
			this.panelButtonsSep1.Size = new System.Drawing.Size(4, 24);
			this.panelButtonsSep1.TabIndex = 4;
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Dock = System.Windows.Forms.DockStyle.Right;
			this.btnCancel.Location = new System.Drawing.Point(310, 5);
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
			this.panelButtonsTop1.Size = new System.Drawing.Size(402, 4);
			this.panelButtonsTop1.TabIndex = 0;
			// 
			// panelButtonsTop2
			// 
			this.panelButtonsTop2.BackColor = System.Drawing.SystemColors.ControlDark;
			this.panelButtonsTop2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panelButtonsTop2.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelButtonsTop2.Location = new System.Drawing.Point(0, 0);
			this.panelButtonsTop2.Name = "panelButtonsTop2";
			this.panelButtonsTop2.Size = new System.Drawing.Size(402, 1);
			this.panelButtonsTop2.TabIndex = 1;
			// 
			// lblWidth
			// 
			this.lblWidth.Dock = System.Windows.Forms.DockStyle.Left;
			this.lblWidth.Location = new System.Drawing.Point(0, 0);
			this.lblWidth.Name = "lblWidth";
			this.lblWidth.Size = new System.Drawing.Size(46, 21);
			this.lblWidth.TabIndex = 19;
			this.lblWidth.Text = "Width";
			this.lblWidth.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtBorderWidth
			// 
			this.txtBorderWidth.DataType = System.Type.GetType("System.Int32");
			this.txtBorderWidth.Dock = System.Windows.Forms.DockStyle.Left;
			// 
			// 
			// 
			this.txtBorderWidth.DropDownButton = null;
			// 
			// 
			// 
			this.txtBorderWidth.DropDownControl.CausesValidation = false;
			this.txtBorderWidth.DropDownControl.Size = new System.Drawing.Size(135, 110);
			this.txtBorderWidth.DropDownControl.TabIndex = 0;
			this.txtBorderWidth.Location = new System.Drawing.Point(46, 0);
			this.txtBorderWidth.MaxValue = 9999;
			this.txtBorderWidth.MinValue = 0;
			this.txtBorderWidth.Name = "txtBorderWidth";
			this.txtBorderWidth.Size = new System.Drawing.Size(30, 21);
			this.txtBorderWidth.TabIndex = 118;
			// 
			// 
			// 
			this.txtBorderWidth.TextBoxArea.Name = "";
			this.txtBorderWidth.TextBoxArea.TabIndex = 0;
			this.txtBorderWidth.UIStyle = Xceed.UI.UIStyle.VS2005;
			// 
			// label1
			// 
			this.label1.Dock = System.Windows.Forms.DockStyle.Left;
			this.label1.Location = new System.Drawing.Point(76, 0);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(33, 21);
			this.label1.TabIndex = 119;
			this.label1.Text = "px";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// panel4
			// 
			this.panel4.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel4.Location = new System.Drawing.Point(10, 167);
			this.panel4.Name = "panel4";
			this.panel4.Size = new System.Drawing.Size(402, 4);
			this.panel4.TabIndex = 105;
			// 
			// lblBorder
			// 
			this.lblBorder.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblBorder.Location = new System.Drawing.Point(10, 130);
			this.lblBorder.Name = "lblBorder";
			this.lblBorder.Size = new System.Drawing.Size(402, 16);
			this.lblBorder.TabIndex = 106;
			this.lblBorder.Text = "PP30_UICOMPONENTS_EDITOR_ADDLINK_LBLMARGINS";
			// 
			// frmAddImage
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.BackColor = System.Drawing.SystemColors.Window;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(422, 303);
			this.ControlBox = false;
			this.Controls.Add(this.panelClient);
			this.Controls.Add(this.panelDesc);
			this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(430, 330);
			this.Name = "frmAddImage";
			this.Padding = new System.Windows.Forms.Padding(0, 0, 0, 15);
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "PP30_UICOMPONENTS_EDITOR_ADDIMAGE_CAPTION";
			this.panelDesc.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.picCaption)).EndInit();
			this.panelClient.ResumeLayout(false);
			this.panel3.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.txtMarginRight)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtMarginLeft)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtMarginBottom)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtMarginTop)).EndInit();
			this.panelBorderWith.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.txtUrl)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtAlt)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtSrc)).EndInit();
			this.txtSrc.ResumeLayout(false);
			this.panelButtons.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.txtBorderWidth)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion

		
		#region Properties

		/// <summary>
		/// ImageSrc and AltText read and write the inner TextBoxArea, while URL uses the outer
		/// control's Text.
		/// </summary>
		public string ImageSrc { get { return this.txtSrc.TextBoxArea.Text; } set { this.txtSrc.TextBoxArea.Text = value; } }		
		public string AltText { get { return this.txtAlt.TextBoxArea.Text; } set { this.txtAlt.TextBoxArea.Text = value; } }
		public string URL {get {return this.txtUrl.Text;} set {this.txtUrl.Text = value;}}
		/// <summary>
		/// The cast matches the Int32 DataType given to txtBorderWidth in InitializeComponent.
		/// </summary>
		public int BorderWidth {get {return (int)this.txtBorderWidth.Value;} set {this.txtBorderWidth.Value = value;}}
		/// <summary>
		/// The getter builds a new Margin from the four boxes on each call, so changing the
		/// returned object leaves the boxes unchanged; the setter copies all four sides. For
		/// example, Top 5 and Left 10 read back as Top=5, Bottom=0, Left=10, Right=0.
		/// </summary>
		public Margin Margins {get {return new Margin() { Top = (int)this.txtMarginTop.Value, Bottom = (int)this.txtMarginBottom.Value, Left = (int)this.txtMarginLeft.Value, Right = (int)this.txtMarginRight.Value };} set {txtMarginTop.Value = value.Top; txtMarginBottom.Value = value.Bottom; txtMarginLeft.Value = value.Left; txtMarginRight.Value = value.Right;}}

		#endregion

		#region EventHandling

		private void btnBrowse_Click(object sender, System.EventArgs e)
		{
			// Only one file can be chosen, and both the file and its path must exist before the
			// dialog accepts it.
			OpenFileDialog ofD = new OpenFileDialog();
			ofD.Multiselect = false;
			ofD.CheckFileExists = true;
			ofD.CheckPathExists = true;
			ofD.Filter = QuariTo.Editor.Resources.ResourceUtils.GetString("MULTIEDITOR_FILTER_PICTURES");
			if (ofD.ShowDialog(this) == DialogResult.OK)
			{
				// The source box changes only when the user confirms; cancelling the picker leaves
				// the existing text.
				this.txtSrc.Text = ofD.FileName;
			}
		}

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			// Because AcceptButton is btnOK, pressing Enter also runs this check. An empty source
			// shows a message and leaves the form open with no DialogResult. Only the length is
			// tested, so a source of spaces passes.
			if (this.txtSrc.Text.Length == 0)
			{
				MessageBox.Show(this, QuariTo.Editor.Resources.ResourceUtils.GetString("MULTIEDITOR_ADDIMAGE_ERROR_MUSTENTERSRC"), QuariTo.Editor.Resources.ResourceUtils.GetString("MSGBOX_INFORMATION_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
			else
			{
				// DialogResult is set before Close, so ShowDialog returns OK to the caller.
				this.DialogResult = DialogResult.OK;
				this.Close();
			}
		}
		#endregion
	}
}
