/*
 * Edits the word list of a mail filter as step 2 of a three-step wizard, with ucStep1 before it
 * and ucStep3 after it. LoadPropertyData reads the filter's elements from the configuration table
 * into the grid. Init fills the options and adds any elements already kept under ITEMS in
 * ItemDataList. Each grid row carries its IFilterElem in Tag: the insertion row creates new ones
 * marked NewRecord, cell LeavingEdit handlers set ChangedRecord, and Delete or clearing a word
 * sets DeleteRecord. ValidateData copies the options and rows back into ItemDataList and checks
 * the words, and SavePropertyData writes the filter and then each element according to its flags.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Resources;
using System.Reflection;
using System.Text.RegularExpressions;
using Xceed.Grid;

using QuariTo.Data.Common;
using QuariTo.Common;
using QuariTo.Exchange.Sisa;
using QuariTo.AlbeNix.Email.Admin.Common;
using QuariTo.AlbeNix.Email.Common;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Resources;

namespace QuariTo.AlbeNix.Email.Admin.Component
{
	/// <summary>
	/// Database filter wizard - Step 2 (word settings)
	/// </summary>
	public class ucStep2_word : ucBaseWizard
	{
		//=========================================================================================
		// Control Definition/VisualStudio generated code
		//=========================================================================================

		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Builds the controls, applies the shared font and the stored size, and replaces every
		/// visible text with a resource string. An exception here is shown in a modal frmException
		/// dialog rather than thrown, so the caller always gets an instance, built only as far as
		/// the failure allowed.
		/// </summary>
		public ucStep2_word()
		{
			try
			{
				// This call is required by the Windows.Forms Designer.
				InitializeComponent();

				// Font is applied before the stored size is loaded, so the size read next wins
				// over any resizing the font change causes.
				FontUtils.UpdateFont(this);
				// Pairs with SaveControlSize in Dispose; both pass the executing assembly and this
				// control, so a size saved on close is read back here on the next open.
				LayoutUtils.LoadControlSize(System.Reflection.Assembly.GetExecutingAssembly(), this);

				//Locales
				lblApplyWhen.Text = ResourceUtils.GetString("PP4_FILTERS_WIZARD_STEP2_WORD_LBLAPPLYWHEN");
				// Texts set in InitializeComponent are overwritten here, so the resource keys
				// below decide what the user sees.
				radioPartWord.Text = ResourceUtils.GetString("PP4_FILTERS_WIZARD_STEP2_WORD_RADIOPARTWORD");
				radioWholeWord.Text = ResourceUtils.GetString("PP4_FILTERS_WIZARD_STEP2_WORD_RADIOWHOLEWORD");
				lblOptions.Text = ResourceUtils.GetString("PP4_FILTERS_WIZARD_STEP2_WORD_LBLOPTIONS");
				chkWordScore.Text = ResourceUtils.GetString("PP4_FILTERS_WIZARD_STEP2_WORD_CHKUSESCORE");
				lblThreshold.Text = ResourceUtils.GetString("PP4_FILTERS_WIZARD_STEP2_WORD_LBLTHRESHOLD");
				// The toolbar tools carry only images, so their tooltips are the only text that
				// names each action.
				toolImport.ToolTipText = ResourceUtils.GetString("PP4_FILTERS_WIZARD_STEP2_WORD_BTNIMPORT");
				toolExport.ToolTipText = ResourceUtils.GetString("PP4_FILTERS_WIZARD_STEP2_WORD_BTNEXPORT");
				toolPack.ToolTipText = ResourceUtils.GetString("PP4_FILTERS_WIZARD_STEP2_WORD_BTNPACK");
				toolRegex.ToolTipText = ResourceUtils.GetString("PP4_FILTERS_WIZARD_STEP2_WORD_BTNREGEX");
				toolAdvOptions.ToolTipText = ResourceUtils.GetString("PP4_FILTERS_WIZARD_STEP2_WORD_BTNADVOPTIONS");
                // These titles appear in columnManagerRow1, the fixed header row whose cells are
                // bound to the same WORD, CASE, REGEX, SCORE and MULTI columns.
                colWord.Title = ResourceUtils.GetString("PP4_FILTERS_WIZARD_STEP2_WORD_COLWORD");
                colCase.Title = ResourceUtils.GetString("PP4_FILTERS_WIZARD_STEP2_WORD_COLCASESENS");
                colRegex.Title = ResourceUtils.GetString("PP4_FILTERS_WIZARD_STEP2_WORD_COLREGEX"); ;
                colScore.Title = ResourceUtils.GetString("PP4_FILTERS_WIZARD_STEP2_WORD_COLSCORE");
                colMulti.Title = ResourceUtils.GetString("PP4_FILTERS_WIZARD_STEP2_WORD_COLCOUNTMULTI");

                //Hidden
                cellinsertionRow1column1.CellViewer = null;
                // The insertion row's CASE, REGEX and MULTI cells start with no viewer or editor,
                // so the blank insertion row shows no checkboxes until editing begins.
                // insertionRow1_EditBegun attaches them and insertionRow1_EndingEdit removes them
                // again.
                cellinsertionRow1column1.CellEditor = null;
                cellinsertionRow1column11.CellViewer = null;
                cellinsertionRow1column11.CellEditor = null;
                cellinsertionRow1column13.CellViewer = null;
                cellinsertionRow1column13.CellEditor = null;


			}
			catch (Exception exp)
			{
				// The error is shown modally and swallowed, so construction goes on returning the
				// control with whatever setup finished before the exception.
				frmException frmE = new frmException(exp);    //!!Log Action: 5
				frmE.ShowDialog();
			}
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			try
			{
				// Size saving and component disposal happen only on an explicit Dispose, not when
				// the finalizer path passes false.
				if( disposing )
				{
					// Stores the current size so the LoadControlSize call in the constructor can
					// restore it next time.
					LayoutUtils.SaveControlSize(System.Reflection.Assembly.GetExecutingAssembly(), this);

					if (components != null) 
					{
						components.Dispose();
					}
				}
				// The base class is disposed last and inside the same try, so an exception from
				// the size save or the components skips it and goes to the error dialog.
				base.Dispose( disposing );
			}
			catch (Exception exp)
			{
				frmException frmE = new frmException(exp);    //!!Log Action: 5
				frmE.ShowDialog();
			}
		}

		#region Windows Form Designer generated code

		//UI
		private System.Windows.Forms.Panel panelOptions;
		/// <summary>
		/// Left half of the options area, holding the whole-word and part-word choice; its minimum
		/// size of 300 by 75 keeps the radio buttons readable when the control shrinks.
		/// </summary>
		private System.Windows.Forms.Panel panelOptions_Left;
        private System.Windows.Forms.Label lblApplyWhen;
        /// <summary>
        /// Checked when the filter should match inside words; Init checks it when the filter's
        /// UseWholeWord is false.
        /// </summary>
        private System.Windows.Forms.RadioButton radioPartWord;
        /// <summary>
        /// Checked by default; ValidateData copies its state into the filter's UseWholeWord, and
        /// because both radios share one panel exactly one of them is checked.
        /// </summary>
        private System.Windows.Forms.RadioButton radioWholeWord;
		private System.Windows.Forms.Label lblOptions; 
		private System.Windows.Forms.Panel panelWords;
        /// <summary>
        /// Toolbar above the grid; its tools import, export, pack the list, switch advanced options
        /// and open the regex author.
        /// </summary>
        private Xceed.SmartUI.Controls.ToolBar.SmartToolBar tbMain;
        private Xceed.SmartUI.Controls.ToolBar.Tool toolImport;
        private Xceed.SmartUI.Controls.ToolBar.Tool toolExport;
		private System.Windows.Forms.Label lblThreshold;

        private Xceed.SmartUI.Controls.ToolBar.Tool toolPack;
        private Xceed.SmartUI.Controls.ToolBar.SeparatorTool toolSep2;
        private Xceed.SmartUI.Controls.ToolBar.SeparatorTool toolSep3;
        private Xceed.SmartUI.Controls.ToolBar.Tool toolRegex;
        /// <summary>
        /// Grid with five bound columns, WORD, CASE, REGEX, SCORE and MULTI; rows are added by
        /// LoadPropertyData, Init, the insertion row and the import and pack tools.
        /// </summary>
        private Xceed.Grid.GridControl gridItems;
        private Xceed.Grid.Column colWord;
        /// <summary>
        /// Template for every data row; its cells carry the LeavingEdit handlers that push edits
        /// into the row's IFilterElem.
        /// </summary>
        private Xceed.Grid.DataRow dataRowTemplate1;
        private Xceed.Grid.DataCell celldataRowTemplate1column1;
        private Xceed.Grid.ColumnManagerRow columnManagerRow1;
        private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column1;
        /// <summary>
        /// Header row for typing new words; committing it raises RowInserted, where the new row's
        /// IFilterElem is built.
        /// </summary>
        private Xceed.Grid.InsertionRow insertionRow1;
        /// <summary>
        /// Despite its name, this insertion cell is bound to the WORD column.
        /// </summary>
        private Xceed.Grid.InsertionCell cellinsertionRow1FILE;
        private Xceed.Grid.Column colCase;
        private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column11;
        private Xceed.Grid.DataCell celldataRowTemplate1column11;
        /// <summary>
        /// Bound to CASE; the insertion cells are named one column behind the columns they
        /// initialize, so this and the REGEX and MULTI cells are the ones cleared in the
        /// constructor.
        /// </summary>
        private Xceed.Grid.InsertionCell cellinsertionRow1column1;
        private Xceed.Grid.Column colRegex;
        private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column12;
        private Xceed.Grid.DataCell celldataRowTemplate1column12;
        private Xceed.Grid.InsertionCell cellinsertionRow1column11;
        /// <summary>
        /// Hidden unless chkWordScore is checked; holds the integer score stored on each element.
        /// </summary>
        private Xceed.Grid.Column colScore;
        private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column13;
        private Xceed.Grid.DataCell celldataRowTemplate1column13;
        private Xceed.Grid.InsertionCell cellinsertionRow1column12;
        /// <summary>
        /// Hidden unless chkWordScore is checked; its value becomes the element's CountMultiple.
        /// </summary>
        private Xceed.Grid.Column colMulti;
        private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column14;
        private Xceed.Grid.DataCell celldataRowTemplate1column14;
        /// <summary>
        /// A check tool whose state shows the regex column and enables the regex tool; ValidateData
        /// stores it in the SYS_FILTERS_SHOW_ADV system parameter.
        /// </summary>
        private Xceed.SmartUI.Controls.ToolBar.CheckTool toolAdvOptions;
		/// <summary>
		/// Integer field with a minimum of 0; ValidateData converts its text into the filter's
		/// ScoreThreshold.
		/// </summary>
		private Xceed.Editors.WinNumericTextBox txtThreshold;
        /// <summary>
        /// Its CheckedChanged handler shows or hides the score columns and the threshold;
        /// ValidateData saves it as the filter's UseScore.
        /// </summary>
        private Xceed.Editors.WinCheckBox chkWordScore;
		private Xceed.Editors.WinPanel winPanel1;
		private Xceed.Grid.Editors.TextEditor textEditor1;
        private Xceed.Grid.Viewers.CheckBoxViewer checkBoxViewer1;
        private Xceed.Grid.Editors.CheckBoxEditor checkBoxEditor1;
        private Xceed.Grid.Viewers.CheckBoxViewer checkBoxViewer2;
        private Xceed.Grid.Editors.CheckBoxEditor checkBoxEditor2;
        private Xceed.Grid.Viewers.NumericViewer numericViewer1;
        private Xceed.Grid.Editors.NumericEditor numericEditor1;
        private Xceed.Grid.Viewers.CheckBoxViewer checkBoxViewer3;
        private Xceed.Grid.Editors.CheckBoxEditor checkBoxEditor3;
        private Xceed.Grid.Viewers.NumericViewer numericViewer2;
        private Xceed.Grid.Editors.NumericEditor numericEditor2;
        private Xceed.Grid.Viewers.CheckBoxViewer checkBoxViewer4;
        private Xceed.Grid.Editors.CheckBoxEditor checkBoxEditor4;
        private Xceed.Grid.Viewers.CheckBoxViewer checkBoxViewer5;
        private Xceed.Grid.Editors.CheckBoxEditor checkBoxEditor5;
        private Xceed.Grid.Viewers.CheckBoxViewer checkBoxViewer6;
        private Xceed.Grid.Editors.CheckBoxEditor checkBoxEditor6;
		/// <summary>
		/// Hidden picture box that only holds the wizard image handed out by Init.
		/// </summary>
		private PictureBox picCaption;
		/// <summary>
		/// Hidden images that Init picks from for the properties image, according to the list kind
		/// in AdditionalInformation.
		/// </summary>
		private PictureBox picProperties;
		private PictureBox picPropertiesBlacklist;
		private PictureBox picPropertiesWhitelist;
        /// <summary>
        /// Holds the threshold label and field; it starts disabled and chkWordScore_CheckedChanged
        /// enables it.
        /// </summary>
        private Panel panelThresholdEx;
        /// <summary>
        /// Bound to MULTI; the constructor clears its viewer and editor along with the CASE and
        /// REGEX insertion cells.
        /// </summary>
        private Xceed.Grid.InsertionCell cellinsertionRow1column13;

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucStep2_word));
            this.panelOptions = new System.Windows.Forms.Panel();
            this.panelThresholdEx = new System.Windows.Forms.Panel();
            this.txtThreshold = new Xceed.Editors.WinNumericTextBox();
            this.lblThreshold = new System.Windows.Forms.Label();
            this.chkWordScore = new Xceed.Editors.WinCheckBox();
            this.lblOptions = new System.Windows.Forms.Label();
            this.panelOptions_Left = new System.Windows.Forms.Panel();
            this.radioPartWord = new System.Windows.Forms.RadioButton();
            this.radioWholeWord = new System.Windows.Forms.RadioButton();
            this.lblApplyWhen = new System.Windows.Forms.Label();
            this.panelWords = new System.Windows.Forms.Panel();
            this.winPanel1 = new Xceed.Editors.WinPanel();
            this.picPropertiesBlacklist = new System.Windows.Forms.PictureBox();
            this.picPropertiesWhitelist = new System.Windows.Forms.PictureBox();
            this.picProperties = new System.Windows.Forms.PictureBox();
            this.gridItems = new Xceed.Grid.GridControl();
            this.colWord = new Xceed.Grid.Column();
            this.colCase = new Xceed.Grid.Column();
            this.colRegex = new Xceed.Grid.Column();
            this.colScore = new Xceed.Grid.Column();
            this.colMulti = new Xceed.Grid.Column();
            this.dataRowTemplate1 = new Xceed.Grid.DataRow();
            this.celldataRowTemplate1column1 = new Xceed.Grid.DataCell();
            this.celldataRowTemplate1column11 = new Xceed.Grid.DataCell();
            this.celldataRowTemplate1column12 = new Xceed.Grid.DataCell();
            this.celldataRowTemplate1column13 = new Xceed.Grid.DataCell();
            this.celldataRowTemplate1column14 = new Xceed.Grid.DataCell();
            this.columnManagerRow1 = new Xceed.Grid.ColumnManagerRow();
            this.cellcolumnManagerRow1column1 = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow1column11 = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow1column12 = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow1column13 = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow1column14 = new Xceed.Grid.ColumnManagerCell();
            this.insertionRow1 = new Xceed.Grid.InsertionRow();
            this.cellinsertionRow1FILE = new Xceed.Grid.InsertionCell();
            this.cellinsertionRow1column1 = new Xceed.Grid.InsertionCell();
            this.cellinsertionRow1column11 = new Xceed.Grid.InsertionCell();
            this.cellinsertionRow1column12 = new Xceed.Grid.InsertionCell();
            this.cellinsertionRow1column13 = new Xceed.Grid.InsertionCell();
            this.tbMain = new Xceed.SmartUI.Controls.ToolBar.SmartToolBar(this.components);
            this.toolImport = new Xceed.SmartUI.Controls.ToolBar.Tool();
            this.toolExport = new Xceed.SmartUI.Controls.ToolBar.Tool();
            this.toolSep2 = new Xceed.SmartUI.Controls.ToolBar.SeparatorTool();
            this.toolPack = new Xceed.SmartUI.Controls.ToolBar.Tool();
            this.toolSep3 = new Xceed.SmartUI.Controls.ToolBar.SeparatorTool();
            this.toolAdvOptions = new Xceed.SmartUI.Controls.ToolBar.CheckTool();
            this.toolRegex = new Xceed.SmartUI.Controls.ToolBar.Tool();
            this.textEditor1 = new Xceed.Grid.Editors.TextEditor();
            this.checkBoxViewer1 = new Xceed.Grid.Viewers.CheckBoxViewer();
            this.checkBoxEditor1 = new Xceed.Grid.Editors.CheckBoxEditor();
            this.checkBoxViewer2 = new Xceed.Grid.Viewers.CheckBoxViewer();
            this.checkBoxEditor2 = new Xceed.Grid.Editors.CheckBoxEditor();
            this.numericViewer1 = new Xceed.Grid.Viewers.NumericViewer();
            this.numericEditor1 = new Xceed.Grid.Editors.NumericEditor();
            this.checkBoxViewer3 = new Xceed.Grid.Viewers.CheckBoxViewer();
            this.checkBoxEditor3 = new Xceed.Grid.Editors.CheckBoxEditor();
            this.numericViewer2 = new Xceed.Grid.Viewers.NumericViewer();
            this.numericEditor2 = new Xceed.Grid.Editors.NumericEditor();
            this.checkBoxViewer4 = new Xceed.Grid.Viewers.CheckBoxViewer();
            this.checkBoxEditor4 = new Xceed.Grid.Editors.CheckBoxEditor();
            this.checkBoxViewer5 = new Xceed.Grid.Viewers.CheckBoxViewer();
            this.checkBoxEditor5 = new Xceed.Grid.Editors.CheckBoxEditor();
            this.checkBoxViewer6 = new Xceed.Grid.Viewers.CheckBoxViewer();
            this.checkBoxEditor6 = new Xceed.Grid.Editors.CheckBoxEditor();
            this.picCaption = new System.Windows.Forms.PictureBox();
            this.panelOptions.SuspendLayout();
            this.panelThresholdEx.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtThreshold)).BeginInit();
            this.panelOptions_Left.SuspendLayout();
            this.panelWords.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.winPanel1)).BeginInit();
            this.winPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picPropertiesBlacklist)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picPropertiesWhitelist)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridItems)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.insertionRow1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbMain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditor1.TemplateControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericEditor1.TemplateControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericEditor2.TemplateControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picCaption)).BeginInit();
            this.SuspendLayout();
            // 
            // panelOptions
            // 
            this.panelOptions.Controls.Add(this.panelThresholdEx);
            this.panelOptions.Controls.Add(this.chkWordScore);
            this.panelOptions.Controls.Add(this.lblOptions);
            this.panelOptions.Controls.Add(this.panelOptions_Left);
            this.panelOptions.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelOptions.Location = new System.Drawing.Point(0, 0);
            this.panelOptions.Name = "panelOptions";
            this.panelOptions.Size = new System.Drawing.Size(712, 76);
            this.panelOptions.TabIndex = 1;
            // 
            // panelThresholdEx
            // 
            this.panelThresholdEx.Controls.Add(this.txtThreshold);
            this.panelThresholdEx.Controls.Add(this.lblThreshold);
            this.panelThresholdEx.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelThresholdEx.Enabled = false;
            this.panelThresholdEx.Location = new System.Drawing.Point(300, 40);
            this.panelThresholdEx.Name = "panelThresholdEx";
            this.panelThresholdEx.Size = new System.Drawing.Size(412, 20);
            this.panelThresholdEx.TabIndex = 3;
            // 
            // txtThreshold
            // 
            this.txtThreshold.AllowDropDown = false;
            this.txtThreshold.DataType = typeof(int);
            this.txtThreshold.Dock = System.Windows.Forms.DockStyle.Left;
            this.txtThreshold.DropDownButton = null;
            // 
            // txtThreshold.DropDownControl
            // 
            this.txtThreshold.DropDownControl.CausesValidation = false;
            this.txtThreshold.DropDownControl.Size = new System.Drawing.Size(135, 110);
            this.txtThreshold.DropDownControl.TabIndex = 0;
            this.txtThreshold.Location = new System.Drawing.Point(100, 0);
            this.txtThreshold.MinValue = ((object)(0));
            this.txtThreshold.Name = "txtThreshold";
            this.txtThreshold.Size = new System.Drawing.Size(56, 20);
            this.txtThreshold.TabIndex = 2;
            // 
            // 
            // 
            this.txtThreshold.TextBoxArea.Name = "";
            this.txtThreshold.TextBoxArea.TabIndex = 0;
            this.txtThreshold.TextBoxArea.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtThreshold_TextBoxArea_KeyPress);
            this.txtThreshold.UIStyle = Xceed.UI.UIStyle.Office2007_Blue;
            // 
            // lblThreshold
            // 
            this.lblThreshold.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblThreshold.Location = new System.Drawing.Point(0, 0);
            this.lblThreshold.Name = "lblThreshold";
            this.lblThreshold.Size = new System.Drawing.Size(100, 20);
            this.lblThreshold.TabIndex = 1;
            this.lblThreshold.Text = "PP30_FILTERS_WIZARD_STEP2_WORD_LBLTHRESHOLD";
            this.lblThreshold.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // chkWordScore
            // 
            this.chkWordScore.Checked = false;
            this.chkWordScore.CheckState = System.Windows.Forms.CheckState.Unchecked;
            this.chkWordScore.Dock = System.Windows.Forms.DockStyle.Top;
            this.chkWordScore.Location = new System.Drawing.Point(300, 20);
            this.chkWordScore.Name = "chkWordScore";
            this.chkWordScore.Size = new System.Drawing.Size(412, 20);
            this.chkWordScore.TabIndex = 4;
            this.chkWordScore.Text = "use score";
            this.chkWordScore.UIStyle = Xceed.UI.UIStyle.Office2007_Blue;
            this.chkWordScore.CheckedChanged += new System.EventHandler(this.chkWordScore_CheckedChanged);
            // 
            // lblOptions
            // 
            this.lblOptions.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblOptions.Location = new System.Drawing.Point(300, 0);
            this.lblOptions.Name = "lblOptions";
            this.lblOptions.Size = new System.Drawing.Size(412, 20);
            this.lblOptions.TabIndex = 1;
            this.lblOptions.Text = "PP30_FILTERS_WIZARD_STEP2_WORD_LBLOPTIONS";
            // 
            // panelOptions_Left
            // 
            this.panelOptions_Left.Controls.Add(this.radioPartWord);
            this.panelOptions_Left.Controls.Add(this.radioWholeWord);
            this.panelOptions_Left.Controls.Add(this.lblApplyWhen);
            this.panelOptions_Left.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelOptions_Left.Location = new System.Drawing.Point(0, 0);
            this.panelOptions_Left.MinimumSize = new System.Drawing.Size(300, 75);
            this.panelOptions_Left.Name = "panelOptions_Left";
            this.panelOptions_Left.Size = new System.Drawing.Size(300, 76);
            this.panelOptions_Left.TabIndex = 0;
            // 
            // radioPartWord
            // 
            this.radioPartWord.Dock = System.Windows.Forms.DockStyle.Top;
            this.radioPartWord.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.radioPartWord.Location = new System.Drawing.Point(0, 40);
            this.radioPartWord.Name = "radioPartWord";
            this.radioPartWord.Size = new System.Drawing.Size(300, 20);
            this.radioPartWord.TabIndex = 1;
            this.radioPartWord.Text = "PP30_FILTERS_WIZARD_STEP2_WORD_RADIOPARTWORD";
            // 
            // radioWholeWord
            // 
            this.radioWholeWord.Checked = true;
            this.radioWholeWord.Dock = System.Windows.Forms.DockStyle.Top;
            this.radioWholeWord.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.radioWholeWord.Location = new System.Drawing.Point(0, 20);
            this.radioWholeWord.Name = "radioWholeWord";
            this.radioWholeWord.Size = new System.Drawing.Size(300, 20);
            this.radioWholeWord.TabIndex = 0;
            this.radioWholeWord.TabStop = true;
            this.radioWholeWord.Text = "PP30_FILTERS_WIZARD_STEP2_WORD_RADIOWHOLEWORD";
            // 
            // lblApplyWhen
            // 
            this.lblApplyWhen.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblApplyWhen.Location = new System.Drawing.Point(0, 0);
            this.lblApplyWhen.Name = "lblApplyWhen";
            this.lblApplyWhen.Size = new System.Drawing.Size(300, 20);
            this.lblApplyWhen.TabIndex = 0;
            this.lblApplyWhen.Text = "PP30_FILTERS_WIZARD_STEP2_WORD_LBLAPPLYWHEN";
            // 
            // panelWords
            // 
            this.panelWords.Controls.Add(this.winPanel1);
            this.panelWords.Controls.Add(this.tbMain);
            this.panelWords.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelWords.Location = new System.Drawing.Point(0, 76);
            this.panelWords.Name = "panelWords";
            this.panelWords.Size = new System.Drawing.Size(712, 280);
            this.panelWords.TabIndex = 0;
            // 
            // winPanel1
            // 
            this.winPanel1.BorderStyle = ((Xceed.Editors.EnhancedBorderStyle)(((Xceed.Editors.EnhancedBorderStyle.SingleFlat | Xceed.Editors.EnhancedBorderStyle.Raised)
                        | Xceed.Editors.EnhancedBorderStyle.Sunken)));
            this.winPanel1.Controls.Add(this.picPropertiesBlacklist);
            this.winPanel1.Controls.Add(this.picPropertiesWhitelist);
            this.winPanel1.Controls.Add(this.picProperties);
            this.winPanel1.Controls.Add(this.gridItems);
            this.winPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.winPanel1.Location = new System.Drawing.Point(0, 26);
            this.winPanel1.Name = "winPanel1";
            this.winPanel1.Size = new System.Drawing.Size(712, 254);
            this.winPanel1.TabIndex = 11;
            this.winPanel1.UIStyle = Xceed.UI.UIStyle.Office2007_Blue;
            // 
            // picPropertiesBlacklist
            // 
            this.picPropertiesBlacklist.Image = ((System.Drawing.Image)(resources.GetObject("picPropertiesBlacklist.Image")));
            this.picPropertiesBlacklist.Location = new System.Drawing.Point(448, 68);
            this.picPropertiesBlacklist.Name = "picPropertiesBlacklist";
            this.picPropertiesBlacklist.Size = new System.Drawing.Size(28, 32);
            this.picPropertiesBlacklist.TabIndex = 19;
            this.picPropertiesBlacklist.TabStop = false;
            this.picPropertiesBlacklist.Visible = false;
            // 
            // picPropertiesWhitelist
            // 
            this.picPropertiesWhitelist.Image = ((System.Drawing.Image)(resources.GetObject("picPropertiesWhitelist.Image")));
            this.picPropertiesWhitelist.Location = new System.Drawing.Point(420, 72);
            this.picPropertiesWhitelist.Name = "picPropertiesWhitelist";
            this.picPropertiesWhitelist.Size = new System.Drawing.Size(28, 32);
            this.picPropertiesWhitelist.TabIndex = 18;
            this.picPropertiesWhitelist.TabStop = false;
            this.picPropertiesWhitelist.Visible = false;
            // 
            // picProperties
            // 
            this.picProperties.Image = ((System.Drawing.Image)(resources.GetObject("picProperties.Image")));
            this.picProperties.Location = new System.Drawing.Point(388, 68);
            this.picProperties.Name = "picProperties";
            this.picProperties.Size = new System.Drawing.Size(28, 32);
            this.picProperties.TabIndex = 9;
            this.picProperties.TabStop = false;
            this.picProperties.Visible = false;
            // 
            // gridItems
            // 
            this.gridItems.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.gridItems.Columns.Add(this.colWord);
            this.gridItems.Columns.Add(this.colCase);
            this.gridItems.Columns.Add(this.colRegex);
            this.gridItems.Columns.Add(this.colScore);
            this.gridItems.Columns.Add(this.colMulti);
            this.gridItems.DataRowTemplate = this.dataRowTemplate1;
            this.gridItems.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridItems.FixedColumnSplitter.Visible = false;
            this.gridItems.FixedHeaderRows.Add(this.columnManagerRow1);
            this.gridItems.GridLineBackColor = System.Drawing.Color.Transparent;
            this.gridItems.GridLineColor = System.Drawing.Color.Transparent;
            this.gridItems.HeaderRows.Add(this.insertionRow1);
            this.gridItems.Location = new System.Drawing.Point(0, 0);
            this.gridItems.Name = "gridItems";
            this.gridItems.ShowFocusRectangle = false;
            this.gridItems.SingleClickEdit = true;
            this.gridItems.Size = new System.Drawing.Size(710, 252);
            this.gridItems.TabIndex = 0;
            this.gridItems.UIStyle = Xceed.UI.UIStyle.Office2007_Blue;
            this.gridItems.AddingDataRow += new Xceed.Grid.AddingDataRowEventHandler(this.gridItems_AddingDataRow);
            this.gridItems.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.gridItems_PreviewKeyDown);
            this.gridItems.KeyDown += new System.Windows.Forms.KeyEventHandler(this.gridItems_KeyDown);
            // 
            // colWord
            // 
            this.colWord.SortDirection = Xceed.Grid.SortDirection.Ascending;
            this.colWord.VisibleIndex = 0;
            this.colWord.Width = 150;
            this.colWord.Initialize("WORD", typeof(string));
            // 
            // colCase
            // 
            this.colCase.SortDirection = Xceed.Grid.SortDirection.Ascending;
            this.colCase.VisibleIndex = 1;
            this.colCase.Initialize("CASE", typeof(bool));
            // 
            // colRegex
            // 
            this.colRegex.VisibleIndex = 2;
            this.colRegex.Width = 110;
            this.colRegex.Initialize("REGEX", typeof(bool));
            // 
            // colScore
            // 
            this.colScore.Visible = false;
            this.colScore.VisibleIndex = 3;
            this.colScore.Width = 60;
            this.colScore.Initialize("SCORE", typeof(int));
            // 
            // colMulti
            // 
            this.colMulti.Visible = false;
            this.colMulti.VisibleIndex = 4;
            this.colMulti.Initialize("MULTI", typeof(bool));
            // 
            // dataRowTemplate1
            // 
            this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column1);
            this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column11);
            this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column12);
            this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column13);
            this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column14);
            this.dataRowTemplate1.Height = 17;
            // 
            // celldataRowTemplate1column1
            // 
            this.celldataRowTemplate1column1.LeavingEdit += new Xceed.Grid.LeavingEditEventHandler(this.celldataRowTemplateWord_LeavingEdit);
            this.celldataRowTemplate1column1.Initialize("WORD");
            // 
            // celldataRowTemplate1column11
            // 
            this.celldataRowTemplate1column11.LeavingEdit += new Xceed.Grid.LeavingEditEventHandler(this.celldataRowTemplateCase_LeavingEdit);
            this.celldataRowTemplate1column11.Initialize("CASE");
            // 
            // celldataRowTemplate1column12
            // 
            this.celldataRowTemplate1column12.LeavingEdit += new Xceed.Grid.LeavingEditEventHandler(this.celldataRowTemplateRegex_LeavingEdit);
            this.celldataRowTemplate1column12.Initialize("REGEX");
            // 
            // celldataRowTemplate1column13
            // 
            this.celldataRowTemplate1column13.LeavingEdit += new Xceed.Grid.LeavingEditEventHandler(this.celldataRowTemplateScore_LeavingEdit);
            this.celldataRowTemplate1column13.Initialize("SCORE");
            // 
            // celldataRowTemplate1column14
            // 
            this.celldataRowTemplate1column14.LeavingEdit += new Xceed.Grid.LeavingEditEventHandler(this.celldataRowTemplateMulti_LeavingEdit);
            this.celldataRowTemplate1column14.Initialize("MULTI");
            // 
            // columnManagerRow1
            // 
            this.columnManagerRow1.AllowColumnReorder = false;
            this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column1);
            this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column11);
            this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column12);
            this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column13);
            this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column14);
            this.columnManagerRow1.Height = 16;
            // 
            // cellcolumnManagerRow1column1
            // 
            this.cellcolumnManagerRow1column1.Initialize("WORD");
            // 
            // cellcolumnManagerRow1column11
            // 
            this.cellcolumnManagerRow1column11.Initialize("CASE");
            // 
            // cellcolumnManagerRow1column12
            // 
            this.cellcolumnManagerRow1column12.Initialize("REGEX");
            // 
            // cellcolumnManagerRow1column13
            // 
            this.cellcolumnManagerRow1column13.Initialize("SCORE");
            // 
            // cellcolumnManagerRow1column14
            // 
            this.cellcolumnManagerRow1column14.Initialize("MULTI");
            // 
            // insertionRow1
            // 
            this.insertionRow1.BackColor = System.Drawing.Color.White;
            this.insertionRow1.Cells.Add(this.cellinsertionRow1FILE);
            this.insertionRow1.Cells.Add(this.cellinsertionRow1column1);
            this.insertionRow1.Cells.Add(this.cellinsertionRow1column11);
            this.insertionRow1.Cells.Add(this.cellinsertionRow1column12);
            this.insertionRow1.Cells.Add(this.cellinsertionRow1column13);
            this.insertionRow1.Height = 17;
            this.insertionRow1.EditBegun += new System.EventHandler(this.insertionRow1_EditBegun);
            this.insertionRow1.EndingEdit += new System.ComponentModel.CancelEventHandler(this.insertionRow1_EndingEdit);
            this.insertionRow1.RowInserted += new Xceed.Grid.RowInsertedEventHandler(this.insertionRow1_RowInserted);
            // 
            // cellinsertionRow1FILE
            // 
            this.cellinsertionRow1FILE.Initialize("WORD");
            // 
            // cellinsertionRow1column1
            // 
            this.cellinsertionRow1column1.NullText = "";
            this.cellinsertionRow1column1.Initialize("CASE");
            // 
            // cellinsertionRow1column11
            // 
            this.cellinsertionRow1column11.Initialize("REGEX");
            // 
            // cellinsertionRow1column12
            // 
            this.cellinsertionRow1column12.Initialize("SCORE");
            // 
            // cellinsertionRow1column13
            // 
            this.cellinsertionRow1column13.Initialize("MULTI");
            // 
            // tbMain
            // 
            this.tbMain.BackColor = System.Drawing.SystemColors.Window;
            this.tbMain.Items.AddRange(new Xceed.SmartUI.SmartItem[] {
            this.toolImport,
            this.toolExport,
            this.toolSep2,
            this.toolPack,
            this.toolSep3,
            this.toolAdvOptions,
            this.toolRegex});
            this.tbMain.Location = new System.Drawing.Point(0, 0);
            this.tbMain.Name = "tbMain";
            this.tbMain.Size = new System.Drawing.Size(712, 26);
            this.tbMain.TabIndex = 10;
            // 
            // toolImport
            // 
            this.toolImport.Image = ((System.Drawing.Image)(resources.GetObject("toolImport.Image")));
            this.toolImport.Name = "toolImport";
            this.toolImport.Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.toolImport_Click);
            // 
            // toolExport
            // 
            this.toolExport.Image = ((System.Drawing.Image)(resources.GetObject("toolExport.Image")));
            this.toolExport.Name = "toolExport";
            this.toolExport.Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.toolExport_Click);
            // 
            // toolSep2
            // 
            this.toolSep2.Name = "toolSep2";
            // 
            // toolPack
            // 
            this.toolPack.Image = ((System.Drawing.Image)(resources.GetObject("toolPack.Image")));
            this.toolPack.Name = "toolPack";
            this.toolPack.Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.toolPack_Click);
            // 
            // toolSep3
            // 
            this.toolSep3.Name = "toolSep3";
            // 
            // toolAdvOptions
            // 
            this.toolAdvOptions.Image = ((System.Drawing.Image)(resources.GetObject("toolAdvOptions.Image")));
            this.toolAdvOptions.Name = "toolAdvOptions";
            this.toolAdvOptions.Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.toolAdvOptions_Click);
            // 
            // toolRegex
            // 
            this.toolRegex.Image = ((System.Drawing.Image)(resources.GetObject("toolRegex.Image")));
            this.toolRegex.Name = "toolRegex";
            this.toolRegex.Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.tolRegex_Click);
            // 
            // textEditor1
            // 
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
            // checkBoxEditor1
            // 
            // 
            // 
            // 
            this.checkBoxEditor1.TemplateControl.Checked = false;
            this.checkBoxEditor1.TemplateControl.CheckState = System.Windows.Forms.CheckState.Unchecked;
            this.checkBoxEditor1.TemplateControl.Location = new System.Drawing.Point(0, 0);
            this.checkBoxEditor1.TemplateControl.Name = "";
            this.checkBoxEditor1.TemplateControl.TabIndex = 0;
            // 
            // checkBoxEditor2
            // 
            // 
            // 
            // 
            this.checkBoxEditor2.TemplateControl.Checked = false;
            this.checkBoxEditor2.TemplateControl.CheckState = System.Windows.Forms.CheckState.Unchecked;
            this.checkBoxEditor2.TemplateControl.Location = new System.Drawing.Point(0, 0);
            this.checkBoxEditor2.TemplateControl.Name = "";
            this.checkBoxEditor2.TemplateControl.TabIndex = 0;
            // 
            // numericEditor1
            // 
            // 
            // numericEditor1.TemplateControl
            // 
            this.numericEditor1.TemplateControl.AllowDropDown = false;
            this.numericEditor1.TemplateControl.BorderStyle = Xceed.Editors.EnhancedBorderStyle.None;
            this.numericEditor1.TemplateControl.Controls.Add(this.numericEditor1.TemplateControl.TextBoxArea);
            // 
            // 
            // 
            this.numericEditor1.TemplateControl.DropDownControl.CausesValidation = false;
            this.numericEditor1.TemplateControl.DropDownControl.Size = new System.Drawing.Size(135, 110);
            this.numericEditor1.TemplateControl.DropDownControl.TabIndex = 0;
            this.numericEditor1.TemplateControl.Location = new System.Drawing.Point(0, 0);
            this.numericEditor1.TemplateControl.Name = "";
            this.numericEditor1.TemplateControl.TabIndex = 0;
            this.numericEditor1.TemplateControl.TextPadding = new Xceed.Editors.Margins(2, 2, 0, 0);
            // 
            // checkBoxEditor3
            // 
            // 
            // 
            // 
            this.checkBoxEditor3.TemplateControl.Checked = false;
            this.checkBoxEditor3.TemplateControl.CheckState = System.Windows.Forms.CheckState.Unchecked;
            this.checkBoxEditor3.TemplateControl.Location = new System.Drawing.Point(0, 0);
            this.checkBoxEditor3.TemplateControl.Name = "";
            this.checkBoxEditor3.TemplateControl.TabIndex = 0;
            // 
            // numericEditor2
            // 
            // 
            // numericEditor2.TemplateControl
            // 
            this.numericEditor2.TemplateControl.AllowDropDown = false;
            this.numericEditor2.TemplateControl.BorderStyle = Xceed.Editors.EnhancedBorderStyle.None;
            this.numericEditor2.TemplateControl.Controls.Add(this.numericEditor2.TemplateControl.TextBoxArea);
            // 
            // 
            // 
            this.numericEditor2.TemplateControl.DropDownControl.CausesValidation = false;
            this.numericEditor2.TemplateControl.DropDownControl.Size = new System.Drawing.Size(135, 110);
            this.numericEditor2.TemplateControl.DropDownControl.TabIndex = 0;
            this.numericEditor2.TemplateControl.Location = new System.Drawing.Point(0, 0);
            this.numericEditor2.TemplateControl.Name = "";
            this.numericEditor2.TemplateControl.TabIndex = 0;
            this.numericEditor2.TemplateControl.TextPadding = new Xceed.Editors.Margins(2, 2, 0, 0);
            // 
            // checkBoxEditor4
            // 
            // 
            // 
            // 
            this.checkBoxEditor4.TemplateControl.Checked = false;
            this.checkBoxEditor4.TemplateControl.CheckState = System.Windows.Forms.CheckState.Unchecked;
            this.checkBoxEditor4.TemplateControl.Location = new System.Drawing.Point(0, 0);
            this.checkBoxEditor4.TemplateControl.Name = "";
            this.checkBoxEditor4.TemplateControl.TabIndex = 0;
            // 
            // checkBoxEditor5
            // 
            // 
            // 
            // 
            this.checkBoxEditor5.TemplateControl.Checked = false;
            this.checkBoxEditor5.TemplateControl.CheckState = System.Windows.Forms.CheckState.Unchecked;
            this.checkBoxEditor5.TemplateControl.Location = new System.Drawing.Point(0, 0);
            this.checkBoxEditor5.TemplateControl.Name = "";
            this.checkBoxEditor5.TemplateControl.TabIndex = 0;
            // 
            // checkBoxEditor6
            // 
            // 
            // 
            // 
            this.checkBoxEditor6.TemplateControl.Checked = false;
            this.checkBoxEditor6.TemplateControl.CheckState = System.Windows.Forms.CheckState.Unchecked;
            this.checkBoxEditor6.TemplateControl.Location = new System.Drawing.Point(0, 0);
            this.checkBoxEditor6.TemplateControl.Name = "";
            this.checkBoxEditor6.TemplateControl.TabIndex = 0;
            // 
            // picCaption
            // 
            this.picCaption.Image = ((System.Drawing.Image)(resources.GetObject("picCaption.Image")));
            this.picCaption.Location = new System.Drawing.Point(342, 162);
            this.picCaption.Name = "picCaption";
            this.picCaption.Size = new System.Drawing.Size(28, 32);
            this.picCaption.TabIndex = 8;
            this.picCaption.TabStop = false;
            this.picCaption.Visible = false;
            // 
            // ucStep2_word
            // 
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.picCaption);
            this.Controls.Add(this.panelWords);
            this.Controls.Add(this.panelOptions);
            this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "ucStep2_word";
            this.Size = new System.Drawing.Size(712, 356);
            this.panelOptions.ResumeLayout(false);
            this.panelThresholdEx.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtThreshold)).EndInit();
            this.panelOptions_Left.ResumeLayout(false);
            this.panelWords.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.winPanel1)).EndInit();
            this.winPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picPropertiesBlacklist)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picPropertiesWhitelist)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridItems)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.insertionRow1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbMain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditor1.TemplateControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericEditor1.TemplateControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericEditor2.TemplateControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picCaption)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion

		//=========================================================================================
		// Event Handling
		//=========================================================================================


        private void chkWordScore_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // Score and repeat-count columns and the threshold field only matter when scoring
                // is on, so all three follow the checkbox together.
                colScore.Visible = chkWordScore.Checked;
                colMulti.Visible = chkWordScore.Checked;
                panelThresholdEx.Enabled = chkWordScore.Checked;
            }
            catch (Exception exc)
            {
                new frmException(exc).ShowDialog();    //!!Log Action: 5
            }
        }

        /// <summary>
        /// Runs on the text area inside txtThreshold, where characters are typed, rather than on
        /// the outer numeric control.
        /// </summary>
        private void txtThreshold_TextBoxArea_KeyPress(object sender, KeyPressEventArgs e)
        {
            // The threshold is a whole, non-negative integer (DataType int, MinValue 0), so
            // decimal separators and the minus sign are swallowed before they reach the text box.
            if (e.KeyChar == ',' || e.KeyChar == '.' || e.KeyChar == '-')
            {
                // Marking the key as handled stops the character from being inserted; every other
                // key passes through unchanged.
                e.Handled = true;
            }
        }

        /// <summary>
        /// PreviewKeyDown runs before KeyDown, so an editor opened here receives the key itself.
        /// For example, with a "ja-JP" language and a writable, idle WORD cell, typing a letter
        /// enters edit mode, while an arrow key still moves to the next cell.
        /// </summary>
        private void gridItems_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            // For Japanese UI languages, any key except Return, the arrows, Page Up/Down, Home and
            // End starts editing a writable cell that is not already in edit mode. Navigation keys
            // are left out so they still move between cells instead of opening an editor.
            if ((gridItems.CurrentCell != null) &&
                ResourceUtils.Language.StartsWith("ja") &&
                ((e.KeyCode != System.Windows.Forms.Keys.Return) && 
                 (e.KeyCode != System.Windows.Forms.Keys.Left) && (e.KeyCode != System.Windows.Forms.Keys.Right)
                    && (e.KeyCode != System.Windows.Forms.Keys.Up) && (e.KeyCode != System.Windows.Forms.Keys.Down)
                    && (e.KeyCode != System.Windows.Forms.Keys.Next) && (e.KeyCode != System.Windows.Forms.Keys.Prior)
                    && (e.KeyCode != System.Windows.Forms.Keys.Home) && (e.KeyCode != System.Windows.Forms.Keys.End)) &&
                (!gridItems.CurrentCell.ReadOnly && !gridItems.CurrentCell.IsBeingEdited))
            {
                //Initiate text edit manually on pre-processed key-events (otherwise Japanese input initiation doesn't work)
                gridItems.CurrentCell.EnterEdit();
            }
        }

		/// <summary>
		/// Handles deleting rows from the keyboard; only the Delete key with no modifiers matches,
		/// because KeyData includes modifier keys.
		/// </summary>
		private void gridItems_KeyDown(object sender, KeyEventArgs e)
		{
            try
		    {
                // Delete is ignored while the insertion row is being edited, so the key can erase
                // typed text there instead of removing selected rows.
                if ((e.KeyData == System.Windows.Forms.Keys.Delete) && (!insertionRow1.IsBeingEdited))
			    {
                    // With no selected rows the key does nothing.
                    if (gridItems.SelectedRows.Count > 0)
                    {
                        // Rows are hidden and flagged rather than removed, because
                        // SavePropertyData needs the row and its Tag to issue the database delete.
                        // Every data row is expected to carry an IFilterElem in Tag.
                        foreach (Xceed.Grid.DataRow row in gridItems.SelectedRows)
                        {
                            // A hidden row stays in DataRows, so ValidateData skips it during its
                            // checks, and SavePropertyData deletes it only because both the hidden
                            // state and the flag are set.
                            row.Visible = false;
                            (row.Tag as IFilterElem).DeleteRecord = true;
                        }
                    }
			    }
		    }
            catch (Exception exp)
            {
                frmException frmE = new frmException(exp);    //!!Log Action: 5
                frmE.ShowDialog();
            }
        }

		/// <summary>
		/// Raised when the user starts typing into the insertion row, before any value has been
		/// committed.
		/// </summary>
		private void insertionRow1_EditBegun(object sender, EventArgs e)
		{
            try
            {
                // Each new entry starts unchecked for case, regex and multi, and gets live
                // checkbox viewers and editors only while it is being edited.
                InsertionRow args = (InsertionRow)sender;
                // Each value is set before its viewer is attached, so the checkbox first appears
                // unchecked rather than empty.
                insertionRow1.Cells["CASE"].Value = false;
                insertionRow1.Cells["CASE"].CellViewer = new Xceed.Grid.Editors.GridCheckBox();
                insertionRow1.Cells["CASE"].CellEditor = new Xceed.Grid.Editors.GridCheckBox();
                insertionRow1.Cells["REGEX"].Value = false;
                insertionRow1.Cells["REGEX"].CellViewer = new Xceed.Grid.Editors.GridCheckBox();
                insertionRow1.Cells["REGEX"].CellEditor = new Xceed.Grid.Editors.GridCheckBox();
                insertionRow1.Cells["MULTI"].Value = false;
                insertionRow1.Cells["MULTI"].CellViewer = new Xceed.Grid.Editors.GridCheckBox();
                insertionRow1.Cells["MULTI"].CellEditor = new Xceed.Grid.Editors.GridCheckBox();
            }
            catch (Exception exp)
            {
                frmException frmE = new frmException(exp);    //!!Log Action: 5
                frmE.ShowDialog();
            }
		}

        /// <summary>
        /// Decides whether the typed insertion row may become a data row.
        /// </summary>
        private void insertionRow1_EndingEdit(object sender, CancelEventArgs e)
        {
            try
            {
                // Removing the editors first returns the insertion row to its blank look, whether
                // the edit is committed or cancelled below.
                insertionRow1.Cells["CASE"].CellViewer = null;
                insertionRow1.Cells["CASE"].CellEditor = null;
                insertionRow1.Cells["REGEX"].CellViewer = null;
                insertionRow1.Cells["REGEX"].CellEditor = null;
                insertionRow1.Cells["MULTI"].CellViewer = null;
                insertionRow1.Cells["MULTI"].CellEditor = null;

                //Check for invalid value
                if (string.IsNullOrEmpty(insertionRow1.Cells["WORD"].Value as string) || string.IsNullOrEmpty(insertionRow1.Cells["WORD"].Value.ToString().Trim()))
                {
                    // A word that is null, empty or only whitespace, such as "   ", is refused:
                    // cancelling stops the insertion, so RowInserted does not run for it.
                    e.Cancel = true;
                    return;
                }

                // Checkbox and score cells left untouched are given false or 0, because
                // insertionRow1_RowInserted unboxes them with (bool) and (int) casts.
                if (insertionRow1.Cells["CASE"].Value == null)
                {
                    insertionRow1.Cells["CASE"].Value = false;
                }
                if (insertionRow1.Cells["REGEX"].Value == null)
                {
                    insertionRow1.Cells["REGEX"].Value = false;
                }
                if (insertionRow1.Cells["SCORE"].Value == null)
                {
                    insertionRow1.Cells["SCORE"].Value = 0;
                }
                if (insertionRow1.Cells["MULTI"].Value == null)
                {
                    insertionRow1.Cells["MULTI"].Value = false;
                }
            }
            catch (Exception exp)
            {
                frmException frmE = new frmException(exp);    //!!Log Action: 5
                frmE.ShowDialog();
            }
        }

        void insertionRow1_RowInserted(object sender, RowInsertedEventArgs e)
        {
            // This builds the record behind the new row. Id -1 and NewRecord mark it as not yet
            // stored. Regex takes priority over wildcard detection, so "a*b" with REGEX checked is
            // a RegExpr, and unchecked it is a Wildcard. The scope is always Subject here.
            IFilterElem filterElem = new QuariTo.AlbeNix.Email.Data.Common.TableFilterElem.FilterElem(-1,
                ItemDataList.Object as IFilter, Email.Data.Common.FilterElemScopeEnum.Subject,
                new FilterExpression(e.DataRow.Cells["WORD"].Value as string,
                    (bool)e.DataRow.Cells["REGEX"].Value ? FilterExpressionTypeEnum.RegExpr : StringUtils.HasWildcard(e.DataRow.Cells["WORD"].Value as string) ? FilterExpressionTypeEnum.Wildcard : FilterExpressionTypeEnum.Simple,
                    (bool)e.DataRow.Cells["CASE"].Value),
                    (bool)e.DataRow.Cells["MULTI"].Value, (int)e.DataRow.Cells["SCORE"].Value, Guid.NewGuid(),
                Installation.User);
            // NewRecord sends this element to the AddFilterElem branch of SavePropertyData, as
            // long as its row is still visible.
            filterElem.NewRecord = true;
            // Tag is what the Delete key, the cell LeavingEdit handlers and SavePropertyData all
            // cast back to IFilterElem.
            e.DataRow.Tag = filterElem;
        }

	    private void gridItems_AddingDataRow(object sender, AddingDataRowEventArgs e)
		{
            // Rows added in code, such as Load, Import and Pack, get the same null-free defaults
            // as typed rows, so the later (bool) and (int) casts on these cells do not fail.
            if (e.DataRow.Cells["WORD"].Value == null)
            {
                // An empty word rather than null keeps later ToString calls on this cell, as in
                // ValidateData, from failing.
                e.DataRow.Cells["WORD"].Value = "";
            }
            if (e.DataRow.Cells["CASE"].Value == null)
            {
                e.DataRow.Cells["CASE"].Value = false;
            }
            if (e.DataRow.Cells["REGEX"].Value == null)
            {
                e.DataRow.Cells["REGEX"].Value = false;
            }
            if (e.DataRow.Cells["SCORE"].Value == null)
            {
                e.DataRow.Cells["SCORE"].Value = 0;
            }
            if (e.DataRow.Cells["MULTI"].Value == null)
            {
                e.DataRow.Cells["MULTI"].Value = false;
            }
        }

        /// <summary>
        /// Clearing a word to empty or whitespace counts as a delete: the row is hidden and
        /// flagged, like pressing Delete. Any other value replaces the expression and marks the
        /// record changed.
        /// </summary>
        private void celldataRowTemplateWord_LeavingEdit(object sender, LeavingEditEventArgs e)
		{
            //Check for empty string (and delete)
            if (string.IsNullOrEmpty(e.NewValue as string) || string.IsNullOrEmpty(e.NewValue.ToString().Trim()))
            {
                (sender as DataCell).ParentRow.Visible = false;
                ((sender as DataCell).ParentRow.Tag as IFilterElem).DeleteRecord = true;
            }
            else
            {
                ((sender as DataCell).ParentRow.Tag as IFilterElem).Expression = new FilterExpression(e.NewValue as string, (bool)(sender as DataCell).ParentRow.Cells["REGEX"].Value, 
                    StringUtils.HasWildcard(e.NewValue as string), (bool)(sender as DataCell).ParentRow.Cells["CASE"].Value);
                ((sender as DataCell).ParentRow.Tag as IFilterElem).ChangedRecord = true;
            } 
		}

        /// <summary>
        /// Only the flag on the existing expression changes; the word and its type stay as they
        /// are.
        /// </summary>
        private void celldataRowTemplateCase_LeavingEdit(object sender, LeavingEditEventArgs e)
		{
            ((sender as DataCell).ParentRow.Tag as IFilterElem).Expression.CaseSensitive = (bool)e.NewValue;
            ((sender as DataCell).ParentRow.Tag as IFilterElem).ChangedRecord = true;
		}

        /// <summary>
        /// A regex toggle rebuilds the expression from the current word, then sets the type as a
        /// newly typed row gets it: RegExpr when checked, otherwise Wildcard when the word contains
        /// a wildcard and Simple when it does not.
        /// </summary>
        private void celldataRowTemplateRegex_LeavingEdit(object sender, LeavingEditEventArgs e)
		{
            ((sender as DataCell).ParentRow.Tag as IFilterElem).Expression = new FilterExpression((sender as DataCell).ParentRow.Cells["WORD"].Value as string, (bool)e.NewValue,
                StringUtils.HasWildcard((sender as DataCell).ParentRow.Cells["WORD"].Value as string), (bool)(sender as DataCell).ParentRow.Cells["CASE"].Value);
            ((sender as DataCell).ParentRow.Tag as IFilterElem).Expression.Type = (bool)e.NewValue ? FilterExpressionTypeEnum.RegExpr : StringUtils.HasWildcard((sender as DataCell).ParentRow.Cells["WORD"].Value as string) ? FilterExpressionTypeEnum.Wildcard : FilterExpressionTypeEnum.Simple;
            ((sender as DataCell).ParentRow.Tag as IFilterElem).ChangedRecord = true;
		}

        /// <summary>
        /// Every cell handler flags ChangedRecord, and SavePropertyData writes an update only for
        /// visible rows with that flag.
        /// </summary>
        private void celldataRowTemplateScore_LeavingEdit(object sender, LeavingEditEventArgs e)
        {
            ((sender as DataCell).ParentRow.Tag as IFilterElem).Score = (int)e.NewValue;
            ((sender as DataCell).ParentRow.Tag as IFilterElem).ChangedRecord = true;
        }

        /// <summary>
        /// Copies the edited MULTI value into the element's CountMultiple and flags the record for
        /// an update.
        /// </summary>
        private void celldataRowTemplateMulti_LeavingEdit(object sender, LeavingEditEventArgs e)
        {
            ((sender as DataCell).ParentRow.Tag as IFilterElem).CountMultiple = (bool)e.NewValue;
            ((sender as DataCell).ParentRow.Tag as IFilterElem).ChangedRecord = true;
        }

		//=========================================================================================
		// Methods/Functions - Step Definition
		//=========================================================================================

        public override void Init(out string Title, out string TitleDesc, out string InformationText, out Image WizardImage, out Image PropertiesImage, out int StepIndex, out int StepCount, out bool EnableBack, out bool EnableNext)
        {
            // This is step 2 of 3 in the wizard.
            StepIndex = 2;	//=> which step we are
            // StepIndex and StepCount let the wizard host show this as step 2 of 3.
            StepCount = 3;	//=> count of steps

            Title = ResourceUtils.GetString("PP4_FILTERS_WIZARD_STEP2_WORD_TITLE");
            // No information text is shown for this step.
            InformationText = "";
            // Both images come from hidden picture boxes in this control, so the wizard can show
            // them without loading resources itself.
            WizardImage = picCaption.Image;
            PropertiesImage = picProperties.Image;

            // The list kind stored in AdditionalInformation picks the description and the
            // properties image. Any other value falls back to the generic word texts.
            switch (ItemDataList.AdditionalInformation)
            {
                // White and black lists differ only in description and image; the grid and options
                // behave the same for both.
                case "WORDWHITELIST":
                    TitleDesc = ResourceUtils.GetString("PP4_FILTERS_WIZARD_STEP2_WORD_WHITELIST_TITLEDESC");
                    PropertiesImage = picPropertiesWhitelist.Image;
                    break;
                case "WORDBLACKLIST":
                    TitleDesc = ResourceUtils.GetString("PP4_FILTERS_WIZARD_STEP2_WORD_BLACKLIST_TITLEDESC");
                    PropertiesImage = picPropertiesBlacklist.Image;
                    break;
                default:
                    TitleDesc = ResourceUtils.GetString("PP4_FILTERS_WIZARD_STEP2_WORD_TITLEDESC");
                    PropertiesImage = picProperties.Image;
                    break;
            }

            // Back and Next are always enabled; ValidateData decides whether leaving the step is
            // allowed.
            EnableBack = true;
            EnableNext = true;

            //Load Values *******************************
            if ((ItemDataList.Object as IFilter).UseWholeWord)
            {
                // Checking one radio button clears the other, since both sit in panelOptions_Left.
                radioWholeWord.Checked = true;
            }
            else
            {
                radioPartWord.Checked = true;
            }
            // Setting Checked raises chkWordScore_CheckedChanged when the value changes, so the
            // score columns and threshold field follow the loaded UseScore.
            chkWordScore.Checked = (ItemDataList.Object as IFilter).UseScore;
            // The threshold is shown as text and parsed back with Convert.ToInt32 in ValidateData.
            txtThreshold.Text = (ItemDataList.Object as IFilter).ScoreThreshold.ToString();
            // Advanced options (the regex column and the regex author tool) depend on a system
            // parameter that ValidateData saves, so the choice carries over to the next time the
            // step opens.
            toolAdvOptions.Checked = Installation.GetSystemParameter("SYS_FILTERS_SHOW_ADV", false);
            // The same two settings are applied in toolAdvOptions_Click when the user toggles the
            // tool.
            toolRegex.Enabled = toolAdvOptions.Checked;
            colRegex.Visible = toolAdvOptions.Checked;

            //Load Grid
            if (ItemDataList.AdditionalObjects.ContainsKey("ITEMS"))
            {
                // ITEMS is the list ValidateData stores, made from the grid rows; each entry is
                // cast back to IFilterElem and gets a fresh row.
                foreach (IFilterElem filterElem in (ItemDataList.AdditionalObjects["ITEMS"] as List<object>))
                {
                    // AddNew opens the row for editing, and EndEdit commits it to the grid once
                    // its cells and Tag are set.
                    var addRow = gridItems.DataRows.AddNew();
                    addRow.Cells["WORD"].Value = filterElem.Expression.Value;
                    addRow.Cells["CASE"].Value = filterElem.Expression.CaseSensitive;
                    addRow.Cells["MULTI"].Value = filterElem.CountMultiple;
                    addRow.Cells["REGEX"].Value = (filterElem.Expression.Type == FilterExpressionTypeEnum.RegExpr);
                    addRow.Cells["SCORE"].Value = filterElem.Score;
                    addRow.Tag = filterElem;
                    // The element object itself becomes the Tag, so flags already set on it before
                    // this step opened stay in place.
                    addRow.EndEdit();
                }
            }
        }

		/// <summary>
		/// Saves the advanced-options choice, commits pending edits, copies the options and rows
		/// into ItemDataList, and then checks the words. It returns false when the user declines an
		/// empty list or a multi-wildcard word, or when a regex does not compile.
		/// </summary>
		public override bool ValidateData(bool ShowMessages)
		{
            try
            {
                //Save current visibility states
                Installation.SetSystemParameter("SYS_FILTERS_SHOW_ADV", toolAdvOptions.Checked);

                //Store Values *******************************
                if (insertionRow1.IsBeingEdited)
                {
                    // Committing the insertion row runs EndingEdit and RowInserted, so a word
                    // still being typed becomes a tagged row before the rows are read.
                    insertionRow1.EndEdit();
                }

                foreach (Xceed.Grid.DataRow gridRow in gridItems.DataRows)
                {
                    if (gridRow.IsBeingEdited)
                    {
                        // Ending a data row's edit raises its cells' LeavingEdit handlers, so the
                        // IFilterElem flags are current before the rows are collected.
                        gridRow.EndEdit();
                    }
                }

                (ItemDataList.Object as IFilter).UseWholeWord = radioWholeWord.Checked;
                (ItemDataList.Object as IFilter).UseScore = chkWordScore.Checked;
                (ItemDataList.Object as IFilter).ScoreThreshold = Convert.ToInt32(txtThreshold.Text);

                //Retrieve Grid Entries
                if (ItemDataList.AdditionalObjects.ContainsKey("ITEMS"))
                {
                    // Removing the old entry first means ITEMS always holds only the latest rows.
                    ItemDataList.AdditionalObjects.Remove("ITEMS");
                }
                // The collected list is what Init reads back when the user returns to this step.
                ItemDataList.AdditionalObjects.Add("ITEMS", XceedUtils.GetAllRowsColumn(gridItems.DataRows, null, false));

                //Check available items in list
                if (XceedUtils.GetAllRowsColumn(gridItems.DataRows, null, false).Count == 0)
                {
                    // An empty list is allowed only if the user confirms it. Without messages it
                    // passes silently.
                    if (ShowMessages && (System.Windows.Forms.MessageBox.Show(FindForm(), ResourceUtils.GetString("PP4_FILTERS_WIZARD_STEP2_WORD_VALIDATION_NOWORDSPECIFIED"),
                                    ResourceUtils.GetString("MSGBOX_CONFIRM_CAPTION"), MessageBoxButtons.YesNo,
                                    MessageBoxIcon.Warning) == DialogResult.No))
                    {
                        // Answering No keeps the wizard on this step; answering Yes goes on to the
                        // regex checks, which find no rows.
                        return false;
                    }
                }

                //Check regex terms
                bool confirmWildCardMultiChars = false;
                // Every visible regex row must compile with System.Text.RegularExpressions; hidden
                // (deleted) rows are skipped. The first invalid one stops validation and its parser
                // message is shown.
                foreach (Xceed.Grid.DataRow gridRow in gridItems.DataRows)
                {
                    // Hidden rows are deleted entries, so their words are neither compiled nor
                    // counted for wildcards.
                    if (!gridRow.Visible)
                    {
                        continue;
                    }
                    if ((bool)gridRow.Cells["REGEX"].Value)
                    {
                        try
                        {
                            // Only the constructor matters: it parses the pattern and throws on
                            // bad syntax, and the object is then discarded.
                            Regex regex = new Regex(gridRow.Cells["WORD"].Value.ToString());
                        }
                        catch (Exception exp)
                        {
                            if (ShowMessages)
                            {
                                // The message receives the word and the parser's exception text as
                                // its format arguments.
                                System.Windows.Forms.MessageBox.Show(FindForm(), ResourceUtils.GetString("PP4_FILTERS_WIZARD_STEP2_WORD_VALIDATION_INVALIDREGEXMASK", gridRow.Cells["WORD"].Value.ToString(), exp.Message),
                                                ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK,
                                                MessageBoxIcon.Error);
                            }
                            // Validation fails on the first bad pattern whether or not the message
                            // was shown.
                            return false;
                        }
                    }
                    else
                    {
                        // A non-regex word with more than one '*' needs confirmation. For example
                        // "*spam*" has 2 and triggers it. Once the user confirms, later rows are
                        // not asked again within this call.
                        if (StringUtils.CountOccurances(gridRow.Cells["WORD"].Value.ToString(), '*') > 1)
                        {
                            // Without messages, multi-wildcard words pass without asking.
                            if (ShowMessages && !confirmWildCardMultiChars)
                            {
                                if (System.Windows.Forms.MessageBox.Show(FindForm(), ResourceUtils.GetString("PP4_FILTERS_WIZARD_STEP2_WORD_VALIDATION_CONFIRMWILDCARDWORD", gridRow.Cells["WORD"].Value.ToString()),
                                                ResourceUtils.GetString("MSGBOX_CONFIRM_CAPTION"), MessageBoxButtons.YesNo,
                                                MessageBoxIcon.Warning) == DialogResult.No)
                                {
                                    // Declining the first multi-wildcard word stops validation at
                                    // once; rows after it are not checked.
                                    return false;
                                }
                                // After one confirmation, further multi-wildcard words still go
                                // through their regex and wildcard checks but are not asked about
                                // again.
                                confirmWildCardMultiChars = true;
                            }
                        }
                    }
                }
            }
            catch (Exception exp)
            {
                frmException frmE = new frmException(exp);    //!!Log Action: 5
                frmE.ShowDialog();
            }

            //Check Values
            return true;
        }

        /// <summary>
        /// Creates a new ucStep3 on each call; null is returned only after its constructor has
        /// thrown and the error has been shown.
        /// </summary>
        public override ucBaseWizard GetNextStep()
        {
            try
            {
                //Initialize Next Step
                return new ucStep3();
            }
            catch (Exception exp)
            {
                frmException frmE = new frmException(exp);    //!!Log Action: 5
                frmE.ShowDialog();
            }

            return null;
        }

        /// <summary>
        /// Creates a new ucStep1 on each call; null is returned only after its constructor has
        /// thrown and the error has been shown.
        /// </summary>
        public override ucBaseWizard GetPrevStep()
        {
            try
            {
                //Initialize Previous Step
                return new ucStep1();
            }
            catch (Exception exp)
            {
                frmException frmE = new frmException(exp);    //!!Log Action: 5
                frmE.ShowDialog();
            }

            return null;
        }

        /// <summary>
        /// Loads the filter into ItemDataList and fills the grid from the configuration table while
        /// a progress form is shown.
        /// </summary>
        public override bool LoadPropertyData(object Item)
        {
            try
            {
                // The progress form lives only for this load and is disposed when the using block
                // ends, even if an exception leaves the block.
                using (ProgressForm progressForm = new ProgressForm(ResourceUtils.GetString("PROGRESSFORM_DEFAULT_LOADING"), false))
                {
                    // The filter and its generic action are stored in ItemDataList so that later
                    // steps and SavePropertyData work on the same objects.
                    ItemDataList.Object = (IFilter)Item;
                    // The generic action is kept apart here and written back onto the filter at
                    // the start of SavePropertyData.
                    ItemDataList.AdditionalObjects["GENERIC_ACTION"] = (Item as IFilter).GenericAction;
                    ItemDataList.Created = (Item as IFilter).Created;
                    ItemDataList.LastModified = (Item as IFilter).LastModified;

                    // The element table works over the configuration pipe and is disposed once
                    // reading ends.
                    using (TableFilterElem filterElemTable = new TableFilterElem(Installation, Installation.AlbeNixComputer.Pipes.Configuration))
                    {
                        List<IFilterElem> filterElems = null;
                        // Elements are read from the configuration store in batches of 50 until
                        // ReadNext returns false. The progress text shows the running row count
                        // after each batch.
                        while (filterElemTable.ReadNext(Item as IFilter, 50, out filterElems))
                        {
                            foreach (IFilterElem filterElem in filterElems)
                            {
                                // Rows are filled the same way Init fills them, so loaded rows and
                                // revisited rows look identical.
                                var addRow = gridItems.DataRows.AddNew();
                                addRow.Cells["WORD"].Value = filterElem.Expression.Value;
                                addRow.Cells["CASE"].Value = filterElem.Expression.CaseSensitive;
                                addRow.Cells["MULTI"].Value = filterElem.CountMultiple;
                                addRow.Cells["REGEX"].Value = (filterElem.Expression.Type == FilterExpressionTypeEnum.RegExpr);
                                addRow.Cells["SCORE"].Value = filterElem.Score;
                                // Loaded elements carry none of the flags set in this control, so
                                // SavePropertyData touches them only after an edit or delete, or
                                // when SYS_FILTER_UPDATEALL is set.
                                addRow.Tag = filterElem;
                                addRow.EndEdit();
                            }

                            // For example, after three full batches of 50 the message reports 150
                            // rows.
                            progressForm.UpdateDetailMessage(ResourceUtils.GetString("PROGRESSFORM_DEFAULT_ENUMERATING_ENTRIES", gridItems.DataRows.Count));
                        }
                    }
                }
            }
            catch (Exception exp)
            {
                frmException frmE = new frmException(exp);    //!!Log Action: 5
                frmE.ShowDialog();
            }

            return true;
        }

        /// <summary>
        /// Writes the filter first, then walks every grid row and adds, updates or deletes its
        /// element according to its flags; returns false if the filter write fails or an exception
        /// occurs.
        /// </summary>
        public override bool SavePropertyData()
        {
            try
            {
                // Unlike the load form, this progress form is given the parent form.
                using (ProgressForm progressForm = new ProgressForm(FindForm(), ResourceUtils.GetString("PROGRESSFORM_DEFAULT_SAVING"), false))
                {
                    using (TableFilter filterTable = new TableFilter(Installation, Installation.AlbeNixComputer.Pipes.Configuration))
                    {
                        /*Update Generic Action*/
                        (ItemDataList.Object as IFilter).GenericAction = (IGenericAction)ItemDataList.AdditionalObjects["GENERIC_ACTION"];

                        // The filter itself is written first. If that fails, no elements are
                        // written and the progress form is hidden so the error box is visible.
                        if (!filterTable.UpdateFilter(Installation.User, (IFilter)ItemDataList.Object))
                        {
                            // The progress form is hidden so the error box that follows is not
                            // covered.
                            progressForm.Hide();
                            System.Windows.Forms.MessageBox.Show(FindForm(), ResourceUtils.GetString("ALLFORMS_ERR_DB_WRITING", "Failed to write filter entry"),
                                            ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK,
                                            MessageBoxIcon.Error);
                            // Returning here leaves every element unwritten.
                            return false;
                        }

                        // When SYS_FILTER_UPDATEALL is set, rows with no flag are rewritten as
                        // well.
                        bool forceUpdate = Installation.GetSystemParameter("SYS_FILTER_UPDATEALL", false);

                        //Store Data
                        using (TableFilterElem filterElemTable = new TableFilterElem(Installation, Installation.AlbeNixComputer.Pipes.Configuration))
                        {
                            // The total is every data row, including hidden deleted ones.
                            progressForm.ShowStatus(gridItems.DataRows.Count);
                            foreach (Xceed.Grid.DataRow gridRow in gridItems.DataRows)
                            {
                                //Write to db
                                var filterElem = (IFilterElem)gridRow.Tag;

                                // Branch order matters. Hidden, deleted rows are handled first, so
                                // they are never added or updated. New rows are added with a fresh
                                // Guid, and only visible changed rows are updated.
                                if (filterElem.DeleteRecord && (!gridRow.Visible))
                                {
                                    filterElemTable.DeleteFilterElem(filterElem);
                                }
                                else if (filterElem.NewRecord && (gridRow.Visible))
                                {
                                    // The element's own Guid from RowInserted is not passed; each
                                    // add generates a new one here.
                                    filterElemTable.AddFilterElem(Installation.User, ItemDataList.Object as IFilter, filterElem.Scope, filterElem.Expression, filterElem.CountMultiple, filterElem.Score, filterElem.User, Guid.NewGuid());
                                }
                                else if (filterElem.ChangedRecord && (gridRow.Visible))
                                {
                                    // Only the flagged element is written; its row cells are not
                                    // read again, since the LeavingEdit handlers already copied
                                    // the values into the element.
                                    filterElemTable.UpdateFilterElem(Installation.User, filterElem);
                                }
                                else if (forceUpdate)
                                {
                                    // Rows with no matching flag are rewritten only when the
                                    // system parameter asks for it.
                                    filterElemTable.UpdateFilterElem(Installation.User, filterElem);
                                }
                                // The progress counts every grid row, hidden ones included,
                                // matching the total passed to ShowStatus.
                                progressForm.StepStatus();
                            }
                        }
                    }
                }
            }
            catch (Exception exp)
            {
                frmException frmE = new frmException(exp);    //!!Log Action: 5
                frmE.ShowDialog();
                // Any exception during the writes ends the save with false after the error is
                // shown; elements written before it stay written.
                return false;
            }

            // Reached only when the filter write succeeded and every row was processed.
            return true;
        }

        #region Toolbar

        /// <summary>
        /// import rows
        /// </summary>
        private void toolImport_Click(object sender, Xceed.SmartUI.SmartItemClickEventArgs e)
        {
            try
            {
                // Each toolbar action first commits any pending insertion so that the typed entry
                // is part of the rows it works on.
                if (insertionRow1.IsBeingEdited)
                {
                    insertionRow1.EndEdit();
                }

                // BeginInit and EndInit wrap the bulk change to the rows. The one-pixel width
                // change afterwards forces the grid to lay itself out again.
                gridItems.BeginInit();
                try
                {
                    // The import receives the filter and the grid's row collection and adds its
                    // rows straight into the grid.
                    ImportExport.ImportWordsFromFile(FindForm(), Installation, ItemDataList.Object as IFilter, gridItems.DataRows);
                }
                finally
                {
                    // The finally block ends the bulk update even when the import throws, so the
                    // grid is not left in its initializing state.
                    gridItems.EndInit();
                }
                // A one-pixel change in width forces the grid to redo its layout with the new
                // rows.
                gridItems.Width += 1;
                // Returns keyboard focus to this control after the file dialog.
                this.Focus();
            }
            catch (Exception exp)
            {
                frmException frmE = new frmException(exp);    //!!Log Action: 5
                frmE.ShowDialog();
            }
        }

        /// <summary>
        /// export rows
        /// </summary>
        private void toolExport_Click(object sender, Xceed.SmartUI.SmartItemClickEventArgs e)
        {
            try
            {
                if (insertionRow1.IsBeingEdited)
                {
                    insertionRow1.EndEdit();
                }

                // Exports the current grid rows; no BeginInit is needed because the rows are only
                // read.
                ImportExport.ExportWordsToFile(FindForm(), gridItems.DataRows);
                this.Focus();
            }
            catch (Exception exp)
            {
                frmException frmE = new frmException(exp);    //!!Log Action: 5
                frmE.ShowDialog();
            }
        }

        /// <summary>
        /// remove duplicates and sort rows
        /// </summary>
        private void toolPack_Click(object sender, Xceed.SmartUI.SmartItemClickEventArgs e)
        {
            try
            {
                if (insertionRow1.IsBeingEdited)
                {
                    insertionRow1.EndEdit();
                }

                gridItems.BeginInit();
                // The rows are changed in place, inside the same BeginInit and EndInit pair used
                // by the import.
                ImportExport.PackWords(FindForm(), gridItems.DataRows);
                gridItems.EndInit();
                // As with import, the one-pixel width change forces the grid to lay out the packed
                // rows again.
                gridItems.Width += 1;
                this.Focus();
            }
            catch (Exception exp)
            {
                frmException frmE = new frmException(exp);    //!!Log Action: 5
                frmE.ShowDialog();
            }
        }

        /// <summary>
        /// enable advanced options
        /// </summary>
        private void toolAdvOptions_Click(object sender, Xceed.SmartUI.SmartItemClickEventArgs e)
        {
            // Advanced mode shows the regex column and enables the regex author tool. Hiding it
            // leaves existing regex flags unchanged.
            toolRegex.Enabled = toolAdvOptions.Checked;
            // Hiding the column does not clear REGEX values, so rows keep being compiled as
            // regexes in ValidateData.
            colRegex.Visible = toolAdvOptions.Checked;
        }

        /// <summary>
        /// open regex author
        /// </summary>
        private void tolRegex_Click(object sender, Xceed.SmartUI.SmartItemClickEventArgs e)
        {
            try
            {
                // The regex author is modal and is disposed as soon as it closes.
                frmRegexAuthor frmRef = new frmRegexAuthor();
                // Runs modally and returns nothing to this step; the grid is not changed by it.
                frmRef.ShowDialog();
                frmRef.Dispose();
            }
            catch (Exception exp)
            {
                frmException frmE = new frmException(exp);    //!!Log Action: 5
                frmE.ShowDialog();
            }
        }

        #endregion 
    }
}
