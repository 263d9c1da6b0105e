/*
 * Collects advanced search criteria for monitoring folders and turns them into a search options
 * object when the Options property is read. The constructor builds the designer layout, swaps the
 * placeholder captions for localized strings, resets both date pickers to today and lines up the
 * labels on the right. The event handlers keep the folder panel and each date picker enabled in
 * step with their radio button or check box. The browse button opens a folder dialog, and Options
 * reads the chosen folder, the date bounds and the typed texts straight from the controls.
 */
using System;
using System.Text;
using System.Drawing;
using System.Windows.Forms;

using QuariTo.Data.Common;

namespace QuariTo.AlbeNix.Email.Admin.Component
{
	/// <summary>
	///  Advanced search options for the monitoring folders.
	/// </summary>
	public class ucFldSearchAdv : System.Windows.Forms.UserControl
	{
				
		#region - internal variables -
		
		/// <summary>
		/// Left column, docked left at a fixed 300 px width. It holds the folder scope and the date
		/// range.
		/// </summary>
		private System.Windows.Forms.Panel panelLeft;
		/// <summary>
		/// Fills the rest of the width with one row per text criterion, each row a label docked
		/// left and a text box filling the remainder.
		/// </summary>
		private System.Windows.Forms.Panel panelRight;
		
		private System.Windows.Forms.RadioButton radioAllFolders;
		private System.Windows.Forms.RadioButton radioSelFolders;

		private Xceed.Editors.WinCheckBox chkFolderRecursive;
		/// <summary>
		/// Read-only and out of the tab order, so its text can only come from the browse button.
		/// </summary>
		private Xceed.Editors.WinTextBox txtFolder;
		private Xceed.Editors.WinButton btnFolder;
		private Xceed.Editors.WinPanel winPanel6;

		private Xceed.Editors.WinPanel   panelDate;
		private Xceed.Editors.WinDatePicker dateTo;
		private Xceed.Editors.WinButton btnDateTo;
		/// <summary>
		/// Embedded inside the dateTo picker and docked to its left edge. It starts unchecked,
		/// which leaves the upper date bound open.
		/// </summary>
		private Xceed.Editors.WinCheckBox chkDateTo;
		private System.Windows.Forms.Label lblDateTo;
		private Xceed.Editors.WinDatePicker dateFrom;
		private Xceed.Editors.WinButton btnDateFrom;
		private Xceed.Editors.WinCheckBox chkDateFrom;
		private System.Windows.Forms.Label lblDate;

		private System.Windows.Forms.Panel panel4;
		private Xceed.Editors.WinTextBox txtTo;
		private System.Windows.Forms.Label lblTo;
		private System.Windows.Forms.Panel panel5;
		private Xceed.Editors.WinTextBox txtFrom;
		private System.Windows.Forms.Label lblFrom;
		private System.Windows.Forms.Panel panel11;
		private Xceed.Editors.WinTextBox txtCc;
		private System.Windows.Forms.Label lblCc;
		private System.Windows.Forms.Panel panel6;
		private Xceed.Editors.WinTextBox txtSubject;
		private System.Windows.Forms.Label lblSubject;
		private System.Windows.Forms.Panel panel7;
		private Xceed.Editors.WinTextBox txtAttachName;
		private System.Windows.Forms.Label lblAttachName;

		private System.Windows.Forms.Panel panel2;
		private Xceed.Editors.WinPanel panelAdvSearchSep1;
		private System.Windows.Forms.Panel panelAdvSearchTop;
		private Xceed.Editors.WinPanel panelAdvSearchSep6;
		private Xceed.Editors.WinPanel panelAdvSearchSep4;
		private Xceed.Editors.WinPanel panelAdvSearchSep3;
		private Xceed.Editors.WinPanel winPanel2panelAdvSearchSep2;
		private Xceed.Editors.WinPanel panelSelFolder;
		private System.ComponentModel.Container components;
		private Xceed.Editors.WinPanel winPanel1;
		private System.Windows.Forms.Panel panel1;
		private Xceed.Editors.WinTextBox txtRules;
		private System.Windows.Forms.Label lblRules;

		private QuariTo.AlbeNix.Email.Admin.Common.IAlbeNixEmailFolder Folder;
		#endregion

		/// <summary>
		/// Folder is kept only to reach the installation when the browse button looks up the
		/// monitoring folder component.
		/// </summary>
		public ucFldSearchAdv(QuariTo.AlbeNix.Email.Admin.Common.IAlbeNixEmailFolder Folder)
		{
			// Must run first: every line below sets properties on controls that this call creates.
			InitializeComponent();

			Resources.FontUtils.UpdateFont(this);

			this.Folder = Folder;

			// Resource keys replace the English placeholder texts set by the designer.
			radioAllFolders.Text = Resources.ResourceUtils.GetString("PP4_FOLDERSEARCH_TASKPAD_RADIOALLFOLDERS");
			radioSelFolders.Text = Resources.ResourceUtils.GetString("PP4_FOLDERSEARCH_TASKPAD_RADIOSELFOLDERS");
			btnFolder.Text = Resources.ResourceUtils.GetString("BTN_BROWSE");
			chkFolderRecursive.Text = Resources.ResourceUtils.GetString("PP4_FOLDERSEARCH_TASKPAD_CHKSEARCHRECURSIVE");
			
			lblFrom.Text = Resources.ResourceUtils.GetString("PP4_FOLDERSEARCH_TASKPAD_LBLFROM");
			lblTo.Text = Resources.ResourceUtils.GetString("PP4_FOLDERSEARCH_TASKPAD_LBLTO");
			lblCc.Text = Resources.ResourceUtils.GetString("PP4_FOLDERSEARCH_TASKPAD_LBLCC");			
			lblSubject.Text = Resources.ResourceUtils.GetString("PP4_FOLDERSEARCH_TASKPAD_LBLSUBJECT");
			lblAttachName.Text = Resources.ResourceUtils.GetString("PP4_FOLDERSEARCH_TASKPAD_LBLATTACHMENT");
			lblRules.Text = Resources.ResourceUtils.GetString("PP4_FOLDERSEARCH_TASKPAD_LBLRULESTRIGGERED");
			
			// The two date labels keep their designer widths of 48 and 24 and are left out of the
			// width alignment below, since they sit in the left column.
			lblDate.Text = Resources.ResourceUtils.GetString("PP4_FOLDERSEARCH_TASKPAD_LBLDATE");
			lblDateTo.Text = Resources.ResourceUtils.GetString("PP4_FOLDERSEARCH_TASKPAD_LBLDATETO");

			// Both pickers start at today's date with a zero time part, replacing the fixed date
			// set by the designer.
			dateFrom.Value = new DateTime(DateTime.Now.Year,DateTime.Now.Month,DateTime.Now.Day);
			dateTo.Value   = new DateTime(DateTime.Now.Year,DateTime.Now.Month,DateTime.Now.Day);

			// Runs after the localized captions are assigned, so the rules label is sized for its
			// final text. Its width is then copied to the other labels so every text box in the
			// right column starts at the same x.
			Resources.FontUtils.EnsureControlWidth(lblRules);
			this.lblFrom.Width = this.lblRules.Width;
			this.lblTo.Width = this.lblRules.Width;
			this.lblCc.Width = this.lblRules.Width;
			this.lblSubject.Width = this.lblRules.Width;
			this.lblAttachName.Width = this.lblRules.Width;
		}

		/// <summary> Clean up any resources being used. </summary>
		protected override void Dispose( bool disposing )
		{
			// disposing is true only on an explicit Dispose call, so managed components are
			// released only then. base.Dispose also disposes the child controls in Controls.
			if( disposing )
			{
				if(components != null)
				{ components.Dispose(); }
			}
			base.Dispose( disposing );
		}

		#region Component Designer Generated Code
		
		/// <summary> Required method for designer support - do not modify the contents of this method with the code editor. </summary>
		private void InitializeComponent()
		{
            this.panelLeft = new System.Windows.Forms.Panel();
            this.panelDate = new Xceed.Editors.WinPanel();
            this.dateTo = new Xceed.Editors.WinDatePicker();
            this.btnDateTo = new Xceed.Editors.WinButton();
            this.chkDateTo = new Xceed.Editors.WinCheckBox();
            this.lblDateTo = new System.Windows.Forms.Label();
            this.dateFrom = new Xceed.Editors.WinDatePicker();
            this.btnDateFrom = new Xceed.Editors.WinButton();
            this.chkDateFrom = new Xceed.Editors.WinCheckBox();
            this.lblDate = new System.Windows.Forms.Label();
            this.panelAdvSearchSep1 = new Xceed.Editors.WinPanel();
            this.panelSelFolder = new Xceed.Editors.WinPanel();
            this.chkFolderRecursive = new Xceed.Editors.WinCheckBox();
            this.txtFolder = new Xceed.Editors.WinTextBox();
            this.btnFolder = new Xceed.Editors.WinButton();
            this.winPanel6 = new Xceed.Editors.WinPanel();
            this.radioSelFolders = new System.Windows.Forms.RadioButton();
            this.radioAllFolders = new System.Windows.Forms.RadioButton();
            this.panelAdvSearchTop = new System.Windows.Forms.Panel();
            this.panelRight = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.txtRules = new Xceed.Editors.WinTextBox();
            this.lblRules = new System.Windows.Forms.Label();
            this.winPanel1 = new Xceed.Editors.WinPanel();
            this.panel7 = new System.Windows.Forms.Panel();
            this.txtAttachName = new Xceed.Editors.WinTextBox();
            this.lblAttachName = new System.Windows.Forms.Label();
            this.panelAdvSearchSep6 = new Xceed.Editors.WinPanel();
            this.panel6 = new System.Windows.Forms.Panel();
            this.txtSubject = new Xceed.Editors.WinTextBox();
            this.lblSubject = new System.Windows.Forms.Label();
            this.panelAdvSearchSep4 = new Xceed.Editors.WinPanel();
            this.panel11 = new System.Windows.Forms.Panel();
            this.txtCc = new Xceed.Editors.WinTextBox();
            this.lblCc = new System.Windows.Forms.Label();
            this.panelAdvSearchSep3 = new Xceed.Editors.WinPanel();
            this.panel4 = new System.Windows.Forms.Panel();
            this.txtTo = new Xceed.Editors.WinTextBox();
            this.lblTo = new System.Windows.Forms.Label();
            this.winPanel2panelAdvSearchSep2 = new Xceed.Editors.WinPanel();
            this.panel5 = new System.Windows.Forms.Panel();
            this.txtFrom = new Xceed.Editors.WinTextBox();
            this.lblFrom = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panelLeft.SuspendLayout();
            this.panelDate.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dateTo)).BeginInit();
            this.dateTo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dateFrom)).BeginInit();
            this.dateFrom.SuspendLayout();
            this.panelSelFolder.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtFolder)).BeginInit();
            this.txtFolder.SuspendLayout();
            this.panelRight.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtRules)).BeginInit();
            this.panel7.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtAttachName)).BeginInit();
            this.panel6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtSubject)).BeginInit();
            this.panel11.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtCc)).BeginInit();
            this.panel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtTo)).BeginInit();
            this.panel5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtFrom)).BeginInit();
            this.SuspendLayout();
            // 
            // panelLeft
            // 
            this.panelLeft.Controls.Add(this.panelDate);
            this.panelLeft.Controls.Add(this.panelAdvSearchSep1);
            this.panelLeft.Controls.Add(this.panelSelFolder);
            this.panelLeft.Controls.Add(this.radioSelFolders);
            this.panelLeft.Controls.Add(this.radioAllFolders);
            this.panelLeft.Controls.Add(this.panelAdvSearchTop);
            this.panelLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelLeft.Location = new System.Drawing.Point(0, 0);
            this.panelLeft.Name = "panelLeft";
            this.panelLeft.Size = new System.Drawing.Size(300, 132);
            this.panelLeft.TabIndex = 0;
            // 
            // panelDate
            // 
            this.panelDate.Controls.Add(this.dateTo);
            this.panelDate.Controls.Add(this.lblDateTo);
            this.panelDate.Controls.Add(this.dateFrom);
            this.panelDate.Controls.Add(this.lblDate);
            this.panelDate.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelDate.Location = new System.Drawing.Point(0, 88);
            this.panelDate.Name = "panelDate";
            this.panelDate.Size = new System.Drawing.Size(300, 20);
            this.panelDate.TabIndex = 3;
            this.panelDate.UIStyle = Xceed.UI.UIStyle.Office2003;
            // 
            // dateTo
            // 
            this.dateTo.Controls.Add(this.dateTo.TextBoxArea);
            this.dateTo.Controls.Add(this.btnDateTo);
            this.dateTo.Controls.Add(this.chkDateTo);
            this.dateTo.Dock = System.Windows.Forms.DockStyle.Left;
            this.dateTo.DropDownButton = this.btnDateTo;
            // 
            // 
            // 
            this.dateTo.DropDownControl.Controls.Add(this.dateTo.DropDownControl.MonthHeader.PreviousButton);
            this.dateTo.DropDownControl.Controls.Add(this.dateTo.DropDownControl.MonthHeader.NextButton);
            this.dateTo.DropDownControl.Controls.Add(this.dateTo.DropDownControl.MonthHeader.TitleButton);
            this.dateTo.DropDownControl.CurrentDate = new System.DateTime(2006, 9, 1, 0, 0, 0, 0);
            this.dateTo.DropDownControl.Margins = new Xceed.Editors.Margins(1, 1, 1, 17);
            this.dateTo.DropDownControl.MonthHeader.Height = 17;
            this.dateTo.DropDownControl.MonthHeader.NextButton.BackColor = System.Drawing.SystemColors.Control;
            this.dateTo.DropDownControl.MonthHeader.NextButton.ButtonType = new Xceed.Editors.ButtonType(Xceed.Editors.ButtonBackgroundImageType.NextMonth, Xceed.Editors.ButtonImageType.ArrowMonthNavigateRight);
            this.dateTo.DropDownControl.MonthHeader.NextButton.CanSelect = false;
            this.dateTo.DropDownControl.MonthHeader.NextButton.Location = new System.Drawing.Point(0, 0);
            this.dateTo.DropDownControl.MonthHeader.NextButton.Name = "";
            this.dateTo.DropDownControl.MonthHeader.NextButton.Size = new System.Drawing.Size(11, 23);
            this.dateTo.DropDownControl.MonthHeader.NextButton.TabIndex = 1;
            this.dateTo.DropDownControl.MonthHeader.NextButton.Visible = false;
            this.dateTo.DropDownControl.MonthHeader.PreviousButton.BackColor = System.Drawing.SystemColors.Control;
            this.dateTo.DropDownControl.MonthHeader.PreviousButton.ButtonType = new Xceed.Editors.ButtonType(Xceed.Editors.ButtonBackgroundImageType.PreviousMonth, Xceed.Editors.ButtonImageType.ArrowMonthNavigateLeft);
            this.dateTo.DropDownControl.MonthHeader.PreviousButton.CanSelect = false;
            this.dateTo.DropDownControl.MonthHeader.PreviousButton.Location = new System.Drawing.Point(0, 0);
            this.dateTo.DropDownControl.MonthHeader.PreviousButton.Name = "";
            this.dateTo.DropDownControl.MonthHeader.PreviousButton.Size = new System.Drawing.Size(11, 23);
            this.dateTo.DropDownControl.MonthHeader.PreviousButton.TabIndex = 2;
            this.dateTo.DropDownControl.MonthHeader.PreviousButton.Visible = false;
            this.dateTo.DropDownControl.MonthHeader.TitleButton.BackColor = System.Drawing.SystemColors.Control;
            this.dateTo.DropDownControl.MonthHeader.TitleButton.ButtonType = new Xceed.Editors.ButtonType(Xceed.Editors.ButtonBackgroundImageType.Combo, Xceed.Editors.ButtonImageType.None);
            this.dateTo.DropDownControl.MonthHeader.TitleButton.CanSelect = false;
            this.dateTo.DropDownControl.MonthHeader.TitleButton.Location = new System.Drawing.Point(0, 0);
            this.dateTo.DropDownControl.MonthHeader.TitleButton.Name = "";
            this.dateTo.DropDownControl.MonthHeader.TitleButton.TabIndex = 0;
            this.dateTo.DropDownControl.MonthHeader.TitleButton.Visible = false;
            this.dateTo.DropDownControl.SelectedDate = new System.DateTime(2006, 9, 1, 0, 0, 0, 0);
            this.dateTo.DropDownControl.TabIndex = 0;
            this.dateTo.DropDownControl.WeekDaysHeader.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dateTo.Location = new System.Drawing.Point(184, 0);
            this.dateTo.Name = "dateTo";
            this.dateTo.Size = new System.Drawing.Size(112, 20);
            this.dateTo.TabIndex = 1;
            // 
            // 
            // 
            this.dateTo.TextBoxArea.Enabled = false;
            this.dateTo.TextBoxArea.Name = "";
            this.dateTo.TextBoxArea.TabIndex = 0;
            this.dateTo.Value = new System.DateTime(2006, 9, 1, 0, 0, 0, 0);
            // 
            // btnDateTo
            // 
            this.btnDateTo.BackColor = System.Drawing.SystemColors.Control;
            this.btnDateTo.ButtonType = new Xceed.Editors.ButtonType(Xceed.Editors.ButtonBackgroundImageType.Combo, Xceed.Editors.ButtonImageType.ArrowEllipsis);
            this.btnDateTo.CanSelect = false;
            this.btnDateTo.CausesValidation = false;
            this.btnDateTo.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnDateTo.Enabled = false;
            this.btnDateTo.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnDateTo.Location = new System.Drawing.Point(94, 0);
            this.btnDateTo.Name = "btnDateTo";
            this.btnDateTo.Size = new System.Drawing.Size(16, 18);
            this.btnDateTo.TabIndex = 1;
            // 
            // chkDateTo
            // 
            this.chkDateTo.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.chkDateTo.Checked = false;
            this.chkDateTo.CheckState = System.Windows.Forms.CheckState.Unchecked;
            this.chkDateTo.Dock = System.Windows.Forms.DockStyle.Left;
            this.chkDateTo.Location = new System.Drawing.Point(0, 0);
            this.chkDateTo.Name = "chkDateTo";
            this.chkDateTo.Size = new System.Drawing.Size(20, 18);
            this.chkDateTo.TabIndex = 85;
            this.chkDateTo.CheckedChanged += new System.EventHandler(this.chkDateTo_CheckedChanged);
            // 
            // lblDateTo
            // 
            this.lblDateTo.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblDateTo.Location = new System.Drawing.Point(160, 0);
            this.lblDateTo.Name = "lblDateTo";
            this.lblDateTo.Size = new System.Drawing.Size(24, 20);
            this.lblDateTo.TabIndex = 102;
            this.lblDateTo.Text = "to:";
            this.lblDateTo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // dateFrom
            // 
            this.dateFrom.Controls.Add(this.dateFrom.TextBoxArea);
            this.dateFrom.Controls.Add(this.btnDateFrom);
            this.dateFrom.Controls.Add(this.chkDateFrom);
            this.dateFrom.Dock = System.Windows.Forms.DockStyle.Left;
            this.dateFrom.DropDownButton = this.btnDateFrom;
            // 
            // 
            // 
            this.dateFrom.DropDownControl.Controls.Add(this.dateFrom.DropDownControl.MonthHeader.PreviousButton);
            this.dateFrom.DropDownControl.Controls.Add(this.dateFrom.DropDownControl.MonthHeader.NextButton);
            this.dateFrom.DropDownControl.Controls.Add(this.dateFrom.DropDownControl.MonthHeader.TitleButton);
            this.dateFrom.DropDownControl.CurrentDate = new System.DateTime(2006, 9, 1, 0, 0, 0, 0);
            this.dateFrom.DropDownControl.Margins = new Xceed.Editors.Margins(1, 1, 1, 17);
            this.dateFrom.DropDownControl.MonthHeader.Height = 17;
            this.dateFrom.DropDownControl.MonthHeader.NextButton.BackColor = System.Drawing.SystemColors.Control;
            this.dateFrom.DropDownControl.MonthHeader.NextButton.ButtonType = new Xceed.Editors.ButtonType(Xceed.Editors.ButtonBackgroundImageType.NextMonth, Xceed.Editors.ButtonImageType.ArrowMonthNavigateRight);
            this.dateFrom.DropDownControl.MonthHeader.NextButton.CanSelect = false;
            this.dateFrom.DropDownControl.MonthHeader.NextButton.Location = new System.Drawing.Point(0, 0);
            this.dateFrom.DropDownControl.MonthHeader.NextButton.Name = "";
            this.dateFrom.DropDownControl.MonthHeader.NextButton.Size = new System.Drawing.Size(11, 23);
            this.dateFrom.DropDownControl.MonthHeader.NextButton.TabIndex = 1;
            this.dateFrom.DropDownControl.MonthHeader.NextButton.Visible = false;
            this.dateFrom.DropDownControl.MonthHeader.PreviousButton.BackColor = System.Drawing.SystemColors.Control;
            this.dateFrom.DropDownControl.MonthHeader.PreviousButton.ButtonType = new Xceed.Editors.ButtonType(Xceed.Editors.ButtonBackgroundImageType.PreviousMonth, Xceed.Editors.ButtonImageType.ArrowMonthNavigateLeft);
            this.dateFrom.DropDownControl.MonthHeader.PreviousButton.CanSelect = false;
            this.dateFrom.DropDownControl.MonthHeader.PreviousButton.Location = new System.Drawing.Point(0, 0);
            this.dateFrom.DropDownControl.MonthHeader.PreviousButton.Name = "";
            this.dateFrom.DropDownControl.MonthHeader.PreviousButton.Size = new System.Drawing.Size(11, 23);
            this.dateFrom.DropDownControl.MonthHeader.PreviousButton.TabIndex = 2;
            this.dateFrom.DropDownControl.MonthHeader.PreviousButton.Visible = false;
            this.dateFrom.DropDownControl.MonthHeader.TitleButton.BackColor = System.Drawing.SystemColors.Control;
            this.dateFrom.DropDownControl.MonthHeader.TitleButton.ButtonType = new Xceed.Editors.ButtonType(Xceed.Editors.ButtonBackgroundImageType.Combo, Xceed.Editors.ButtonImageType.None);
            this.dateFrom.DropDownControl.MonthHeader.TitleButton.CanSelect = false;
            this.dateFrom.DropDownControl.MonthHeader.TitleButton.Location = new System.Drawing.Point(0, 0);
            this.dateFrom.DropDownControl.MonthHeader.TitleButton.Name = "";
            this.dateFrom.DropDownControl.MonthHeader.TitleButton.TabIndex = 0;
            this.dateFrom.DropDownControl.MonthHeader.TitleButton.Visible = false;
            this.dateFrom.DropDownControl.SelectedDate = new System.DateTime(2006, 9, 1, 0, 0, 0, 0);
            this.dateFrom.DropDownControl.TabIndex = 0;
            this.dateFrom.DropDownControl.WeekDaysHeader.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dateFrom.Location = new System.Drawing.Point(48, 0);
            this.dateFrom.Name = "dateFrom";
            this.dateFrom.Size = new System.Drawing.Size(112, 20);
            this.dateFrom.TabIndex = 0;
            // 
            // 
            // 
            this.dateFrom.TextBoxArea.Enabled = false;
            this.dateFrom.TextBoxArea.Name = "";
            this.dateFrom.TextBoxArea.TabIndex = 0;
            this.dateFrom.Value = new System.DateTime(2006, 9, 1, 0, 0, 0, 0);
            // 
            // btnDateFrom
            // 
            this.btnDateFrom.BackColor = System.Drawing.SystemColors.Control;
            this.btnDateFrom.ButtonType = new Xceed.Editors.ButtonType(Xceed.Editors.ButtonBackgroundImageType.Combo, Xceed.Editors.ButtonImageType.ArrowEllipsis);
            this.btnDateFrom.CanSelect = false;
            this.btnDateFrom.CausesValidation = false;
            this.btnDateFrom.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnDateFrom.Enabled = false;
            this.btnDateFrom.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnDateFrom.Location = new System.Drawing.Point(94, 0);
            this.btnDateFrom.Name = "btnDateFrom";
            this.btnDateFrom.Size = new System.Drawing.Size(16, 18);
            this.btnDateFrom.TabIndex = 1;
            // 
            // chkDateFrom
            // 
            this.chkDateFrom.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.chkDateFrom.Checked = false;
            this.chkDateFrom.CheckState = System.Windows.Forms.CheckState.Unchecked;
            this.chkDateFrom.Dock = System.Windows.Forms.DockStyle.Left;
            this.chkDateFrom.Location = new System.Drawing.Point(0, 0);
            this.chkDateFrom.Name = "chkDateFrom";
            this.chkDateFrom.Size = new System.Drawing.Size(20, 18);
            this.chkDateFrom.TabIndex = 85;
            this.chkDateFrom.CheckedChanged += new System.EventHandler(this.chkDateFrom_CheckedChanged);
            // 
            // lblDate
            // 
            this.lblDate.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblDate.Location = new System.Drawing.Point(0, 0);
            this.lblDate.Name = "lblDate";
            this.lblDate.Size = new System.Drawing.Size(48, 20);
            this.lblDate.TabIndex = 104;
            this.lblDate.Text = "Date:";
            this.lblDate.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panelAdvSearchSep1
            // 
            this.panelAdvSearchSep1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelAdvSearchSep1.Location = new System.Drawing.Point(0, 86);
            this.panelAdvSearchSep1.Name = "panelAdvSearchSep1";
            this.panelAdvSearchSep1.Size = new System.Drawing.Size(300, 2);
            this.panelAdvSearchSep1.TabIndex = 99;
            // 
            // panelSelFolder
            // 
            this.panelSelFolder.Controls.Add(this.chkFolderRecursive);
            this.panelSelFolder.Controls.Add(this.txtFolder);
            this.panelSelFolder.Controls.Add(this.winPanel6);
            this.panelSelFolder.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelSelFolder.Enabled = false;
            this.panelSelFolder.Location = new System.Drawing.Point(0, 44);
            this.panelSelFolder.Name = "panelSelFolder";
            this.panelSelFolder.Size = new System.Drawing.Size(300, 42);
            this.panelSelFolder.TabIndex = 2;
            this.panelSelFolder.UIStyle = Xceed.UI.UIStyle.Office2003;
            // 
            // chkFolderRecursive
            // 
            this.chkFolderRecursive.Checked = false;
            this.chkFolderRecursive.CheckState = System.Windows.Forms.CheckState.Unchecked;
            this.chkFolderRecursive.Dock = System.Windows.Forms.DockStyle.Top;
            this.chkFolderRecursive.Location = new System.Drawing.Point(16, 20);
            this.chkFolderRecursive.Name = "chkFolderRecursive";
            this.chkFolderRecursive.Size = new System.Drawing.Size(284, 20);
            this.chkFolderRecursive.TabIndex = 91;
            this.chkFolderRecursive.Text = "search sub-folders";
            this.chkFolderRecursive.UIStyle = Xceed.UI.UIStyle.Office2003;
            // 
            // txtFolder
            // 
            this.txtFolder.Controls.Add(this.txtFolder.TextBoxArea);
            this.txtFolder.Controls.Add(this.btnFolder);
            this.txtFolder.Dock = System.Windows.Forms.DockStyle.Top;
            this.txtFolder.DropDownButton = null;
            this.txtFolder.Location = new System.Drawing.Point(16, 0);
            this.txtFolder.Name = "txtFolder";
            this.txtFolder.Size = new System.Drawing.Size(284, 20);
            this.txtFolder.TabIndex = 90;
            // 
            // 
            // 
            this.txtFolder.TextBoxArea.Name = "";
            this.txtFolder.TextBoxArea.ReadOnly = true;
            this.txtFolder.TextBoxArea.TabIndex = 0;
            this.txtFolder.TextBoxArea.TabStop = false;
            this.txtFolder.UIStyle = Xceed.UI.UIStyle.Office2003;
            // 
            // btnFolder
            // 
            this.btnFolder.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnFolder.Location = new System.Drawing.Point(258, 0);
            this.btnFolder.Name = "btnFolder";
            this.btnFolder.Size = new System.Drawing.Size(24, 18);
            this.btnFolder.TabIndex = 1;
            this.btnFolder.Text = "...";
            this.btnFolder.Click += new System.EventHandler(this.btnFolder_Click);
            // 
            // winPanel6
            // 
            this.winPanel6.Dock = System.Windows.Forms.DockStyle.Left;
            this.winPanel6.Location = new System.Drawing.Point(0, 0);
            this.winPanel6.Name = "winPanel6";
            this.winPanel6.Size = new System.Drawing.Size(16, 42);
            this.winPanel6.TabIndex = 89;
            // 
            // radioSelFolders
            // 
            this.radioSelFolders.Dock = System.Windows.Forms.DockStyle.Top;
            this.radioSelFolders.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.radioSelFolders.Location = new System.Drawing.Point(0, 26);
            this.radioSelFolders.Name = "radioSelFolders";
            this.radioSelFolders.Size = new System.Drawing.Size(300, 18);
            this.radioSelFolders.TabIndex = 1;
            this.radioSelFolders.Text = "selected folder:";
            this.radioSelFolders.CheckedChanged += new System.EventHandler(this.radioSelFolders_CheckedChanged);
            // 
            // radioAllFolders
            // 
            this.radioAllFolders.Checked = true;
            this.radioAllFolders.Dock = System.Windows.Forms.DockStyle.Top;
            this.radioAllFolders.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.radioAllFolders.Location = new System.Drawing.Point(0, 8);
            this.radioAllFolders.Name = "radioAllFolders";
            this.radioAllFolders.Size = new System.Drawing.Size(300, 18);
            this.radioAllFolders.TabIndex = 0;
            this.radioAllFolders.TabStop = true;
            this.radioAllFolders.Text = "all folders";
            // 
            // panelAdvSearchTop
            // 
            this.panelAdvSearchTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelAdvSearchTop.Location = new System.Drawing.Point(0, 0);
            this.panelAdvSearchTop.Name = "panelAdvSearchTop";
            this.panelAdvSearchTop.Size = new System.Drawing.Size(300, 8);
            this.panelAdvSearchTop.TabIndex = 100;
            // 
            // panelRight
            // 
            this.panelRight.Controls.Add(this.panel1);
            this.panelRight.Controls.Add(this.winPanel1);
            this.panelRight.Controls.Add(this.panel7);
            this.panelRight.Controls.Add(this.panelAdvSearchSep6);
            this.panelRight.Controls.Add(this.panel6);
            this.panelRight.Controls.Add(this.panelAdvSearchSep4);
            this.panelRight.Controls.Add(this.panel11);
            this.panelRight.Controls.Add(this.panelAdvSearchSep3);
            this.panelRight.Controls.Add(this.panel4);
            this.panelRight.Controls.Add(this.winPanel2panelAdvSearchSep2);
            this.panelRight.Controls.Add(this.panel5);
            this.panelRight.Controls.Add(this.panel2);
            this.panelRight.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelRight.Location = new System.Drawing.Point(300, 0);
            this.panelRight.Name = "panelRight";
            this.panelRight.Size = new System.Drawing.Size(400, 132);
            this.panelRight.TabIndex = 1;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.txtRules);
            this.panel1.Controls.Add(this.lblRules);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(4, 110);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(396, 20);
            this.panel1.TabIndex = 5;
            // 
            // txtRules
            // 
            this.txtRules.Controls.Add(this.txtRules.TextBoxArea);
            this.txtRules.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtRules.DropDownButton = null;
            this.txtRules.Location = new System.Drawing.Point(112, 0);
            this.txtRules.Name = "txtRules";
            this.txtRules.Size = new System.Drawing.Size(284, 20);
            this.txtRules.TabIndex = 4;
            // 
            // 
            // 
            this.txtRules.TextBoxArea.Name = "";
            this.txtRules.TextBoxArea.SelectOnFocus = true;
            this.txtRules.TextBoxArea.TabIndex = 0;
            this.txtRules.UIStyle = Xceed.UI.UIStyle.Office2003;
            // 
            // lblRules
            // 
            this.lblRules.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblRules.Location = new System.Drawing.Point(0, 0);
            this.lblRules.Name = "lblRules";
            this.lblRules.Size = new System.Drawing.Size(112, 20);
            this.lblRules.TabIndex = 97;
            this.lblRules.Text = "Rule(s) triggered:";
            this.lblRules.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // winPanel1
            // 
            this.winPanel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.winPanel1.Location = new System.Drawing.Point(4, 108);
            this.winPanel1.Name = "winPanel1";
            this.winPanel1.Size = new System.Drawing.Size(396, 2);
            this.winPanel1.TabIndex = 109;
            // 
            // panel7
            // 
            this.panel7.Controls.Add(this.txtAttachName);
            this.panel7.Controls.Add(this.lblAttachName);
            this.panel7.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel7.Location = new System.Drawing.Point(4, 88);
            this.panel7.Name = "panel7";
            this.panel7.Size = new System.Drawing.Size(396, 20);
            this.panel7.TabIndex = 4;
            // 
            // txtAttachName
            // 
            this.txtAttachName.Controls.Add(this.txtAttachName.TextBoxArea);
            this.txtAttachName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtAttachName.DropDownButton = null;
            this.txtAttachName.Location = new System.Drawing.Point(112, 0);
            this.txtAttachName.Name = "txtAttachName";
            this.txtAttachName.Size = new System.Drawing.Size(284, 20);
            this.txtAttachName.TabIndex = 4;
            // 
            // 
            // 
            this.txtAttachName.TextBoxArea.Name = "";
            this.txtAttachName.TextBoxArea.SelectOnFocus = true;
            this.txtAttachName.TextBoxArea.TabIndex = 0;
            this.txtAttachName.UIStyle = Xceed.UI.UIStyle.Office2003;
            // 
            // lblAttachName
            // 
            this.lblAttachName.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblAttachName.Location = new System.Drawing.Point(0, 0);
            this.lblAttachName.Name = "lblAttachName";
            this.lblAttachName.Size = new System.Drawing.Size(112, 20);
            this.lblAttachName.TabIndex = 97;
            this.lblAttachName.Text = "Attachment:";
            this.lblAttachName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panelAdvSearchSep6
            // 
            this.panelAdvSearchSep6.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelAdvSearchSep6.Location = new System.Drawing.Point(4, 86);
            this.panelAdvSearchSep6.Name = "panelAdvSearchSep6";
            this.panelAdvSearchSep6.Size = new System.Drawing.Size(396, 2);
            this.panelAdvSearchSep6.TabIndex = 107;
            // 
            // panel6
            // 
            this.panel6.Controls.Add(this.txtSubject);
            this.panel6.Controls.Add(this.lblSubject);
            this.panel6.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel6.Location = new System.Drawing.Point(4, 66);
            this.panel6.Name = "panel6";
            this.panel6.Size = new System.Drawing.Size(396, 20);
            this.panel6.TabIndex = 3;
            // 
            // txtSubject
            // 
            this.txtSubject.Controls.Add(this.txtSubject.TextBoxArea);
            this.txtSubject.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtSubject.DropDownButton = null;
            this.txtSubject.Location = new System.Drawing.Point(112, 0);
            this.txtSubject.Name = "txtSubject";
            this.txtSubject.Size = new System.Drawing.Size(284, 20);
            this.txtSubject.TabIndex = 3;
            // 
            // 
            // 
            this.txtSubject.TextBoxArea.Name = "";
            this.txtSubject.TextBoxArea.SelectOnFocus = true;
            this.txtSubject.TextBoxArea.TabIndex = 0;
            this.txtSubject.UIStyle = Xceed.UI.UIStyle.Office2003;
            // 
            // lblSubject
            // 
            this.lblSubject.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblSubject.Location = new System.Drawing.Point(0, 0);
            this.lblSubject.Name = "lblSubject";
            this.lblSubject.Size = new System.Drawing.Size(112, 20);
            this.lblSubject.TabIndex = 109;
            this.lblSubject.Text = "Subject:";
            this.lblSubject.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panelAdvSearchSep4
            // 
            this.panelAdvSearchSep4.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelAdvSearchSep4.Location = new System.Drawing.Point(4, 64);
            this.panelAdvSearchSep4.Name = "panelAdvSearchSep4";
            this.panelAdvSearchSep4.Size = new System.Drawing.Size(396, 2);
            this.panelAdvSearchSep4.TabIndex = 106;
            // 
            // panel11
            // 
            this.panel11.Controls.Add(this.txtCc);
            this.panel11.Controls.Add(this.lblCc);
            this.panel11.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel11.Location = new System.Drawing.Point(4, 44);
            this.panel11.Name = "panel11";
            this.panel11.Size = new System.Drawing.Size(396, 20);
            this.panel11.TabIndex = 2;
            // 
            // txtCc
            // 
            this.txtCc.Controls.Add(this.txtCc.TextBoxArea);
            this.txtCc.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtCc.DropDownButton = null;
            this.txtCc.Location = new System.Drawing.Point(112, 0);
            this.txtCc.Name = "txtCc";
            this.txtCc.Size = new System.Drawing.Size(284, 20);
            this.txtCc.TabIndex = 2;
            // 
            // 
            // 
            this.txtCc.TextBoxArea.Name = "";
            this.txtCc.TextBoxArea.SelectOnFocus = true;
            this.txtCc.TextBoxArea.TabIndex = 0;
            this.txtCc.UIStyle = Xceed.UI.UIStyle.Office2003;
            // 
            // lblCc
            // 
            this.lblCc.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblCc.Location = new System.Drawing.Point(0, 0);
            this.lblCc.Name = "lblCc";
            this.lblCc.Size = new System.Drawing.Size(112, 20);
            this.lblCc.TabIndex = 99;
            this.lblCc.Text = "cc:";
            this.lblCc.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panelAdvSearchSep3
            // 
            this.panelAdvSearchSep3.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelAdvSearchSep3.Location = new System.Drawing.Point(4, 42);
            this.panelAdvSearchSep3.Name = "panelAdvSearchSep3";
            this.panelAdvSearchSep3.Size = new System.Drawing.Size(396, 2);
            this.panelAdvSearchSep3.TabIndex = 105;
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.txtTo);
            this.panel4.Controls.Add(this.lblTo);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel4.Location = new System.Drawing.Point(4, 22);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(396, 20);
            this.panel4.TabIndex = 1;
            // 
            // txtTo
            // 
            this.txtTo.Controls.Add(this.txtTo.TextBoxArea);
            this.txtTo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtTo.DropDownButton = null;
            this.txtTo.Location = new System.Drawing.Point(112, 0);
            this.txtTo.Name = "txtTo";
            this.txtTo.Size = new System.Drawing.Size(284, 20);
            this.txtTo.TabIndex = 1;
            // 
            // 
            // 
            this.txtTo.TextBoxArea.Name = "";
            this.txtTo.TextBoxArea.SelectOnFocus = true;
            this.txtTo.TextBoxArea.TabIndex = 0;
            this.txtTo.UIStyle = Xceed.UI.UIStyle.Office2003;
            // 
            // lblTo
            // 
            this.lblTo.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblTo.Location = new System.Drawing.Point(0, 0);
            this.lblTo.Name = "lblTo";
            this.lblTo.Size = new System.Drawing.Size(112, 20);
            this.lblTo.TabIndex = 96;
            this.lblTo.Text = "to:";
            this.lblTo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // winPanel2panelAdvSearchSep2
            // 
            this.winPanel2panelAdvSearchSep2.Dock = System.Windows.Forms.DockStyle.Top;
            this.winPanel2panelAdvSearchSep2.Location = new System.Drawing.Point(4, 20);
            this.winPanel2panelAdvSearchSep2.Name = "winPanel2panelAdvSearchSep2";
            this.winPanel2panelAdvSearchSep2.Size = new System.Drawing.Size(396, 2);
            this.winPanel2panelAdvSearchSep2.TabIndex = 104;
            // 
            // panel5
            // 
            this.panel5.Controls.Add(this.txtFrom);
            this.panel5.Controls.Add(this.lblFrom);
            this.panel5.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel5.Location = new System.Drawing.Point(4, 0);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(396, 20);
            this.panel5.TabIndex = 0;
            // 
            // txtFrom
            // 
            this.txtFrom.Controls.Add(this.txtFrom.TextBoxArea);
            this.txtFrom.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtFrom.DropDownButton = null;
            this.txtFrom.Location = new System.Drawing.Point(112, 0);
            this.txtFrom.Name = "txtFrom";
            this.txtFrom.Size = new System.Drawing.Size(284, 20);
            this.txtFrom.TabIndex = 0;
            // 
            // 
            // 
            this.txtFrom.TextBoxArea.Name = "";
            this.txtFrom.TextBoxArea.SelectOnFocus = true;
            this.txtFrom.TextBoxArea.TabIndex = 0;
            this.txtFrom.UIStyle = Xceed.UI.UIStyle.Office2003;
            // 
            // lblFrom
            // 
            this.lblFrom.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblFrom.Location = new System.Drawing.Point(0, 0);
            this.lblFrom.Name = "lblFrom";
            this.lblFrom.Size = new System.Drawing.Size(112, 20);
            this.lblFrom.TabIndex = 99;
            this.lblFrom.Text = "from:";
            this.lblFrom.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panel2
            // 
            this.panel2.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(4, 132);
            this.panel2.TabIndex = 108;
            // 
            // ucFldSearchAdv
            // 
            this.AutoScroll = true;
            this.AutoScrollMinSize = new System.Drawing.Size(300, 110);
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.panelRight);
            this.Controls.Add(this.panelLeft);
            this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "ucFldSearchAdv";
            this.Size = new System.Drawing.Size(700, 132);
            this.panelLeft.ResumeLayout(false);
            this.panelDate.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dateTo)).EndInit();
            this.dateTo.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dateFrom)).EndInit();
            this.dateFrom.ResumeLayout(false);
            this.panelSelFolder.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtFolder)).EndInit();
            this.txtFolder.ResumeLayout(false);
            this.panelRight.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtRules)).EndInit();
            this.panel7.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtAttachName)).EndInit();
            this.panel6.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtSubject)).EndInit();
            this.panel11.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtCc)).EndInit();
            this.panel4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtTo)).EndInit();
            this.panel5.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtFrom)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// CheckedChanged fires on both checking and unchecking. When the user picks "all folders",
		/// this handler still runs for the unchecked button and disables the panel again.
		/// </summary>
		private void radioSelFolders_CheckedChanged(object sender, System.EventArgs e)
		{
			// The designer starts this panel disabled with "all folders" checked, so the folder
			// picker only becomes usable once the user selects a folder.
			this.panelSelFolder.Enabled = this.radioSelFolders.Checked;
		}

		/// <summary>
		/// Looks the component up by its library file name through the installation of the folder
		/// passed to the constructor.
		/// </summary>
		private void btnFolder_Click(object sender, System.EventArgs e)
		{
			// The folder dialog is rooted at this component's parent folder, so the search cannot
			// go on without it.
			QuariTo.AlbeNix.Email.Admin.Common.IAlbeNixEmailComponent emailComponent = this.Folder.Component.Installation.GetComponent("AlbeNix.Email.Admin.Component.Monitoring.Folders.dll");

			// Thrown from a click handler, so it reaches whatever handles UI thread exceptions in
			// the host form.
			if(emailComponent == null)
			{ throw new System.Exception("Monitoring folder component not found"); }

			// The using block disposes the dialog after ShowDialog returns. Passing FindForm() as
			// owner keeps the dialog modal over the hosting form.
			using (QuariTo.AlbeNix.Email.Admin.Common.frmMoveToMonitoringFolder frmMoveTo = new QuariTo.AlbeNix.Email.Admin.Common.frmMoveToMonitoringFolder(emailComponent.Installation, emailComponent.ParentFolder, false))
			{
				// The text and Tag change only on OK, so cancelling keeps any earlier selection.
				if (frmMoveTo.ShowDialog(this.FindForm()) == DialogResult.OK)
				{
					// FolderTree is shown as the visible path. The folder object itself goes into
					// Tag on the next line.
					this.txtFolder.Text = frmMoveTo.DestinationFolder.FolderTree;
					// Tag holds the chosen folder object, which Options reads to get the folder
					// id.
					this.txtFolder.Tag  = frmMoveTo.DestinationFolder;
				}
			}
		}

		private void chkDateFrom_CheckedChanged(object sender, System.EventArgs e)
		{			
			// The designer disables the text area and button to match the unchecked box. Options
			// decides from the check box, not from these enabled states.
			this.dateFrom.TextBoxArea.Enabled = this.chkDateFrom.Checked;		
			this.dateFrom.DropDownButton.Enabled = this.chkDateFrom.Checked;
		}

		/// <summary>
		/// Mirrors the dateFrom handler for the upper bound.
		/// </summary>
		private void chkDateTo_CheckedChanged(object sender, System.EventArgs e)
		{
			this.dateTo.TextBoxArea.Enabled = this.chkDateTo.Checked;		
			this.dateTo.DropDownButton.Enabled = this.chkDateTo.Checked;
		}

		#region - public properties -
		public QuariTo.AlbeNix.Email.Data.Common.IMonitoringFolderSearchOptions Options
		{
			// Each read builds a new options object from the current control state. Nothing is
			// cached.
			get
			{
				QuariTo.AlbeNix.Email.Data.Common.IMonitoringFolderSearchOptions options = new QuariTo.AlbeNix.Email.Data.Common.MonitoringFolderSearchOptions();
				
				// Always Advanced for this control, whatever criteria are filled in.
				options.Type       = QuariTo.AlbeNix.Email.Data.Common.MonitoringFolderSearchTypeEnum.Advanced;

				// The id is null when all folders are chosen or no folder has been picked yet. In
				// both cases no folder restriction applies.
				options.MonitoringFolderId = this.radioAllFolders.Checked || this.txtFolder.Tag == null ? (int?)null : ((QuariTo.Data.Common.ITableRecord)(this.txtFolder.Tag as QuariTo.AlbeNix.Email.Data.Common.IMonitoringFolder)).Id;
				// This is sent as checked even when all folders are selected.
				options.SearchSubFolders   = this.chkFolderRecursive.Checked;
			
				// An unchecked bound becomes DateTime.MinValue or MaxValue, leaving that end of
				// the range open.
				options.DateFrom   =  this.chkDateFrom.Checked ? (DateTime)this.dateFrom.Value : DateTime.MinValue;
				// The constructor sets the picker to midnight, so a checked upper bound left at
				// its default is the start of today, not its end.
				options.DateTo     =  this.chkDateTo.Checked ? (DateTime)this.dateTo.Value : DateTime.MaxValue;

				// Texts are passed as typed, without trimming, and an empty box gives an empty
				// string.
				options.From       = this.txtFrom.Text;
				// Recipient text. It has nothing to do with the dateTo picker.
				options.To         = this.txtTo.Text;
				options.Cc         = this.txtCc.Text;
				options.Subject    = this.txtSubject.Text;
				// Comes from the attachment-name box, so it holds one typed string, not a list.
				options.Attachments = this.txtAttachName.Text;
				// Free text from the rules box, passed to the options without any parsing here.
				options.Rules		= this.txtRules.Text;

				return (options);
			}
		}
		#endregion
	}
}
