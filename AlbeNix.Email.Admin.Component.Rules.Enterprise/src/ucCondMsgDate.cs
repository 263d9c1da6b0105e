/*
 * Edits a rule condition that compares a message date with one or two calendar dates, with an
 * option to ignore the year. SetData parses a stored condition string into the operator combo, the
 * two calendars and the checkbox, and GetData rebuilds that string from the controls along with a
 * readable description. The string is one operator character from = > < & !, then a yyyyMMdd date,
 * then a second |yyyyMMdd date for the two range operators, then a trailing |IGY when the year is
 * ignored. The event handlers keep the date buttons' captions and enabled state in step with the
 * calendars, the combo and the checkbox.
 */
namespace QuariTo.AlbeNix.Email.Admin.Component
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;

	using QuariTo.Common;
	using QuariTo.AlbeNix.Email.Resources;
	using QuariTo.AlbeNix.Email.Admin.Common;
	using QuariTo.AlbeNix.Email.Data.Common;

	public class ucCondMsgDate : ucBaseRuleDialog
	{
		/// <summary>
		/// Condition passed to the constructor and kept for the life of the control.
		/// </summary>
		private ICondition _condition;
		/// <summary>
		/// Component handed in by SetData and kept for later use.
		/// </summary>
		private IAlbeNixEmailComponent _component;
		/// <summary>
		/// Hidden picture box whose designer image is returned by CategoryImage.
		/// </summary>
		private PictureBox picCategory;
		private PictureBox picCaption;


		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Top-docked spacer above the date row; ucCondFileSize_Resize sets its height, which moves
		/// the date row and checkbox down.
		/// </summary>
		private System.Windows.Forms.Panel panelOptionsTop;
		private Xceed.Editors.WinPanel panelDate;
		private Xceed.Editors.WinComboBox comboDate;
		private Xceed.Editors.WinButton btnDateDropDown;
		private Xceed.Editors.WinButton btnSep;
		/// <summary>
		/// Drop-down button that opens calendarDate1 and shows the first date as its caption.
		/// </summary>
		private Xceed.Editors.WinButton btnDate1;
		private Xceed.Editors.WinButton btnDateAnd;
		/// <summary>
		/// Second date button; it is enabled only for the two range operators.
		/// </summary>
		private Xceed.Editors.WinButton btnDate2;
		private System.Windows.Forms.Label lblDate;
		private Xceed.Editors.WinCalendar calendarDate1;
		private Xceed.Editors.WinCalendar calendarDate2;
		private Xceed.Editors.WinButton btnCalendarDate1Today;
		private Xceed.Editors.WinButton btnCalendarDate2Today;
		private System.Windows.Forms.Panel panelIgnoreYear;
		private Xceed.Editors.WinCheckBox chkIgnoreDateNew;

		/// <summary>
		/// Any exception during setup is caught and shown in frmException instead of reaching the
		/// caller.
		/// </summary>
		public ucCondMsgDate(ICondition condition)
		{
			try 
			{
				//
				// Required for Windows Form Designer support
				//
				this.InitializeComponent();
				
				// Runs after InitializeComponent so that the font and saved size are applied to
				// controls that already exist.
				FontUtils.UpdateFont(this);
				// Restores a saved control size; Dispose stores it again with SaveControlSize.
				LayoutUtils.LoadControlSize(System.Reflection.Assembly.GetExecutingAssembly(),this);

				this._condition = condition;
				
				// Set up the labels etc.
				this.lblDate.Text = ResourceUtils.GetString("PP4_RULES_CONDITIONS_FRMMSGISOFDATE_LBLDATE");				

				// The order of these five rows fixes the combo indexes that SetData and GetData
				// map to operators: 0 is =, 1 is >, 2 is <, 3 is & (between) and 4 is ! (not
				// between). Each row is a one-element array, matching the combo's single column.
				this.comboDate.Items.Add(new Object[] {ResourceUtils.GetString("ALLFORMS_COMBO_RANGE_LCASE_EQUALS")});
				this.comboDate.Items.Add(new Object[] {ResourceUtils.GetString("ALLFORMS_COMBO_RANGE_LCASE_ISAFTER")});
				this.comboDate.Items.Add(new Object[] {ResourceUtils.GetString("ALLFORMS_COMBO_RANGE_LCASE_ISBEFORE")});
				this.comboDate.Items.Add(new Object[] {ResourceUtils.GetString("ALLFORMS_COMBO_RANGE_LCASE_ISBETWEEN")});
				this.comboDate.Items.Add(new Object[] {ResourceUtils.GetString("ALLFORMS_COMBO_RANGE_LCASE_ISNOTBETWEEN")});

				this.btnDateAnd.Text = ResourceUtils.GetString("PP4_RULES_CONDITIONS_FRMMSGISOFDATE_LBLAND");

				this.chkIgnoreDateNew.Text = ResourceUtils.GetString("PP4_RULES_CONDITIONS_FRMMSGISOFDATE_CHKIGNOREYEARNEW");
				this.calendarDate1.TodayButton.Text = ResourceUtils.GetString("BTN_TODAY");
				this.calendarDate2.TodayButton.Text = ResourceUtils.GetString("BTN_TODAY");
			}
			catch (Exception ex) 
			{
				frmException frmException = new frmException(ex);
				frmException.ShowDialog();
			}
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			try 
			{
				if(disposing) 
				{
					// Saves the current size so the constructor's LoadControlSize can restore it
					// next time.
					LayoutUtils.SaveControlSize(System.Reflection.Assembly.GetExecutingAssembly(), this);
					if(components != null) 
					{
						components.Dispose();
					}
				}
				base.Dispose(disposing);
			}
			catch (Exception ex) 
			{
				frmException frmException = new frmException(ex);
				frmException.ShowDialog();
			}
		}

		#region "Public Property Overrides"

		public override Image CaptionImage
		{
			get 
			{
				return picCaption.Image;
			}
		}
		public override Image CategoryImage
		{
			get 
			{
				return picCategory.Image;
			}
		}
		/// <summary>
		/// Reports 520 by 220 pixels, which is larger than the designer size of 526 by 152.
		/// </summary>
		public override System.Drawing.Size MinimumSize
		{
			get
			{
				return new Size( 520, 220 );
			}
		}

		#endregion

		// Load the screen data from the data string
		public override void SetData(IAlbeNixEmailComponent component, string Data)
		{
			try 
			{
				_component = component;
				
				// Defaults to "equals today" before parsing, so an empty string or an unknown
				// first character leaves this state in place.
				this.comboDate.SelectedIndex = 0;
				
				this.calendarDate1.SelectedDate = DateTime.Now;
				this.calendarDate2.SelectedDate = DateTime.Now;
				// The checkbox is set before the parsed dates are applied, so the date-change
				// handlers, which read it, already format captions as month and day when the year
				// is ignored.
				this.chkIgnoreDateNew.Checked = (Data.IndexOf("IGY") != -1);

				if (Data.Length > 0)
				{
					string[] DataArr = null;
					
					// The first character chooses the combo row. Splitting on | means that for
					// "&d1|d2|IGY", part 0 is "&d1" with the operator stripped by Substring(1),
					// and part 1 is "d2". For "=d1|IGY", only part 0 is read.
					switch(Data.Substring(0,1))
					{
						case "=":
							comboDate.SelectedIndex = 0;
							DataArr = Data.Split("|".ToCharArray());
							this.calendarDate1.SelectedDate = DateTimeUtils.StrDateToDate(DataArr[0].Substring(1));
							break;
						case ">":
							comboDate.SelectedIndex = 1;
							DataArr = Data.Split("|".ToCharArray());
							this.calendarDate1.SelectedDate = DateTimeUtils.StrDateToDate(DataArr[0].Substring(1));
							break;
						case "<":
							comboDate.SelectedIndex = 2;
							DataArr = Data.Split("|".ToCharArray());
							this.calendarDate1.SelectedDate = DateTimeUtils.StrDateToDate(DataArr[0].Substring(1));
							break;
						case "&":
							comboDate.SelectedIndex = 3;
							DataArr = Data.Split("|".ToCharArray());
							this.calendarDate1.SelectedDate = DateTimeUtils.StrDateToDate(DataArr[0].Substring(1));
							this.calendarDate2.SelectedDate = DateTimeUtils.StrDateToDate(DataArr[1]);
							break;
						case "!":
							comboDate.SelectedIndex = 4;
							DataArr = Data.Split("|".ToCharArray());
							this.calendarDate1.SelectedDate = DateTimeUtils.StrDateToDate(DataArr[0].Substring(1));
							this.calendarDate2.SelectedDate = DateTimeUtils.StrDateToDate(DataArr[1]);
							break;
					}
				}
			}
			catch (Exception ex) 
			{
				frmException frmException = new frmException(ex);
				frmException.ShowDialog();
			}
		}

		public override void GetData(out string Data, out string Description)
		{
			// Both outputs start empty, so when no combo row is selected Data is empty, or only
			// "|IGY" if the checkbox is ticked.
			Data = "";
			Description = "";
			
			try 
			{
				switch (this.comboDate.SelectedIndex) 
				{
					case 0:
						// Writes the operator followed by an invariant yyyyMMdd date, which is the
						// text SetData strips after the first character.
						Data = "=" + this.calendarDate1.SelectedDate.ToString("yyyyMMdd");
					
						// The description uses the combo's visible text, with the date in
						// month-day format when the year is ignored and in short date format
						// otherwise.
						if (this.chkIgnoreDateNew.Checked)
							Description = this.comboDate.Text + " " + this.calendarDate1.SelectedDate.ToString(ResourceUtils.MonthDayDateFormat);
						else
							Description = this.comboDate.Text + " " + this.calendarDate1.SelectedDate.ToShortDateString();
						
						break;
					
					case 1:
						Data = ">" + this.calendarDate1.SelectedDate.ToString("yyyyMMdd");
					
						if (this.chkIgnoreDateNew.Checked)
							Description = this.comboDate.Text + " " + this.calendarDate1.SelectedDate.ToString(ResourceUtils.MonthDayDateFormat);
						else
							Description = this.comboDate.Text + " " + this.calendarDate1.SelectedDate.ToShortDateString();
						
						break;
					
					case 2:
						Data = "<" + this.calendarDate1.SelectedDate.ToString("yyyyMMdd");
					
						if (this.chkIgnoreDateNew.Checked)
							Description = this.comboDate.Text + " " + this.calendarDate1.SelectedDate.ToString(ResourceUtils.MonthDayDateFormat);
						else
							Description = this.comboDate.Text + " " + this.calendarDate1.SelectedDate.ToShortDateString();

						break;
					
					case 3:
						// Range operators join both dates with |, so SetData finds the second date
						// at split index 1.
						Data = "&" + this.calendarDate1.SelectedDate.ToString("yyyyMMdd") + "|" + this.calendarDate2.SelectedDate.ToString("yyyyMMdd");
										
						if (this.chkIgnoreDateNew.Checked)
							Description = this.comboDate.Text + " " + this.calendarDate1.SelectedDate.ToString(ResourceUtils.MonthDayDateFormat) + " " + this.btnDateAnd.Text + " " + this.calendarDate2.SelectedDate.ToString(ResourceUtils.MonthDayDateFormat);
						else
							Description = this.comboDate.Text + " " + this.calendarDate1.SelectedDate.ToShortDateString() + " " + this.btnDateAnd.Text + " " + this.calendarDate2.SelectedDate.ToShortDateString();

						break;
					
					case 4:
						Data = "!" + this.calendarDate1.SelectedDate.ToString("yyyyMMdd") + "|" + this.calendarDate2.SelectedDate.ToString("yyyyMMdd");
					
						if (this.chkIgnoreDateNew.Checked)
							Description = this.comboDate.Text + " " + this.calendarDate1.SelectedDate.ToString(ResourceUtils.MonthDayDateFormat) + " " + this.btnDateAnd.Text + " " + this.calendarDate2.SelectedDate.ToString(ResourceUtils.MonthDayDateFormat);
						else
							Description = this.comboDate.Text + " " + this.calendarDate1.SelectedDate.ToShortDateString() + " " + this.btnDateAnd.Text + " " + this.calendarDate2.SelectedDate.ToShortDateString();
					
						break;
				}

				// The ignore-year marker is always appended last, after every date, so it never
				// shifts the date positions SetData reads.
				if (this.chkIgnoreDateNew.Checked)
					Data = Data + "|IGY";
			}
			catch (Exception ex) 
			{
				frmException frmException = new frmException(ex);
				frmException.ShowDialog();
			}
		}

		//Validate the selection criteria
		public override bool ValidateSelection(bool ShowMessage)
		{
			try 
			{
				// Only indexes 3 and 4, the two range operators, use a second date. A range fails
				// when the first date is later than the second, while equal dates pass.
				if (this.comboDate.SelectedIndex > 2) 
				{
					if (this.calendarDate1.SelectedDate.CompareTo(this.calendarDate2.SelectedDate) > 0) 
					{
						if (ShowMessage)
							System.Windows.Forms.MessageBox.Show(this.FindForm(), ResourceUtils.GetString("PP4_RULES_CONDITIONS_FRMMSGISOFDATE_VALIDATION_SIZE1LARGERTHANSIZE2"), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
						return false;
					}
				}
			}
			catch (Exception ex) 
			{
				frmException frmException = new frmException(ex);
				frmException.ShowDialog();
			}

			// Reached when the range is in order, for single-date operators, and also after an
			// exception has been shown.
			return true;
		}

		private void ucCondFileSize_Resize(object sender, System.EventArgs e)
		{
			try 
			{
				// Keeps the date row about halfway down the control. For example, a height of 152
				// gives a spacer of 56, and 220 gives 90.
				panelOptionsTop.Height = (Height / 2) - 20;
			}
			catch (Exception ex) 
			{
				frmException frmException = new frmException(ex);
				frmException.ShowDialog();
			}
		}

		#region Event Handlers

		private void btnDate1_Click(object sender, System.EventArgs e)
		{
			// Opens calendarDate1, which the designer set as this button's drop-down control.
			this.btnDate1.DroppedDown = true;
		}

		private void btnDate2_Click(object sender, System.EventArgs e)
		{
			this.btnDate2.DroppedDown = true;
		}

		/// <summary>
		/// Refreshes the button caption in the format the checkbox chooses, and stores the date in
		/// Tag.
		/// </summary>
		private void calendarDate1_SelectedDateChanged(object sender, Xceed.Editors.SelectedDateChangedEventArgs e)
		{
			if (this.chkIgnoreDateNew.Checked)
				this.btnDate1.Text = this.calendarDate1.SelectedDate.ToString(ResourceUtils.MonthDayDateFormat);
			else
				this.btnDate1.Text = this.calendarDate1.SelectedDate.ToShortDateString();
			
			this.btnDate1.Tag = this.calendarDate1.SelectedDate;
		}

		private void comboDate_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Enables "and" and the second date only for the between and not-between rows.
			this.btnDateAnd.Enabled = (this.comboDate.SelectedIndex > 2);
			this.btnDate2.Enabled = (this.comboDate.SelectedIndex > 2);
		}

		private void calendarDate2_SelectedDateChanged(object sender, Xceed.Editors.SelectedDateChangedEventArgs e)
		{
			if (this.chkIgnoreDateNew.Checked)
				this.btnDate2.Text = this.calendarDate2.SelectedDate.ToString(ResourceUtils.MonthDayDateFormat);
			else
				this.btnDate2.Text = this.calendarDate2.SelectedDate.ToShortDateString();

			this.btnDate2.Tag = this.calendarDate2.SelectedDate;
		}

		private void comboDate_TextBoxArea_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// The text area is read-only with its caret hidden, so a click toggles the list open
			// or closed instead of starting an edit.
			this.comboDate.DroppedDown = !this.comboDate.DroppedDown;
		}

		/// <summary>
		/// Reformats both captions when the option changes, because each calendar handler runs only
		/// when its own date changes.
		/// </summary>
		private void chkIgnoreDateNew_CheckedChanged(object sender, System.EventArgs e)
		{
			if (this.chkIgnoreDateNew.Checked) 
			{
				this.btnDate1.Text = this.calendarDate1.SelectedDate.ToString(ResourceUtils.MonthDayDateFormat);
				this.btnDate2.Text = this.calendarDate2.SelectedDate.ToString(ResourceUtils.MonthDayDateFormat);
			}
			else 
			{
				this.btnDate1.Text = this.calendarDate1.SelectedDate.ToShortDateString();
				this.btnDate2.Text = this.calendarDate2.SelectedDate.ToShortDateString();
			}
			this.btnDate1.Tag = this.calendarDate1.SelectedDate;
			this.btnDate2.Tag = this.calendarDate2.SelectedDate;
		}
		#endregion

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucCondMsgDate));
			this.picCategory = new System.Windows.Forms.PictureBox();
			this.picCaption = new System.Windows.Forms.PictureBox();
			this.panelOptionsTop = new System.Windows.Forms.Panel();
			this.panelDate = new Xceed.Editors.WinPanel();
			this.comboDate = new Xceed.Editors.WinComboBox();
			this.btnDateDropDown = new Xceed.Editors.WinButton();
			this.btnSep = new Xceed.Editors.WinButton();
			this.btnDate1 = new Xceed.Editors.WinButton();
			this.calendarDate1 = new Xceed.Editors.WinCalendar();
			this.btnCalendarDate1Today = new Xceed.Editors.WinButton();
			this.btnDateAnd = new Xceed.Editors.WinButton();
			this.btnDate2 = new Xceed.Editors.WinButton();
			this.calendarDate2 = new Xceed.Editors.WinCalendar();
			this.btnCalendarDate2Today = new Xceed.Editors.WinButton();
			this.lblDate = new System.Windows.Forms.Label();
			this.panelIgnoreYear = new System.Windows.Forms.Panel();
			this.chkIgnoreDateNew = new Xceed.Editors.WinCheckBox();
			((System.ComponentModel.ISupportInitialize)(this.picCategory)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.picCaption)).BeginInit();
			this.panelDate.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.comboDate)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.comboDate.DropDownControl)).BeginInit();
			this.comboDate.SuspendLayout();
			this.calendarDate1.SuspendLayout();
			this.calendarDate2.SuspendLayout();
			this.panelIgnoreYear.SuspendLayout();
			this.SuspendLayout();
			// 
			// picCategory
			// 
			this.picCategory.Image = ((System.Drawing.Image)(resources.GetObject("picCategory.Image")));
			this.picCategory.Location = new System.Drawing.Point(8, 96);
			this.picCategory.Name = "picCategory";
			this.picCategory.Size = new System.Drawing.Size(20, 24);
			this.picCategory.TabIndex = 17;
			this.picCategory.TabStop = false;
			this.picCategory.Visible = false;
			// 
			// picCaption
			// 
			this.picCaption.Image = ((System.Drawing.Image)(resources.GetObject("picCaption.Image")));
			this.picCaption.Location = new System.Drawing.Point(44, 104);
			this.picCaption.Name = "picCaption";
			this.picCaption.Size = new System.Drawing.Size(20, 20);
			this.picCaption.TabIndex = 13;
			this.picCaption.TabStop = false;
			this.picCaption.Visible = false;
			// 
			// panelOptionsTop
			// 
			this.panelOptionsTop.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelOptionsTop.Location = new System.Drawing.Point(0, 0);
			this.panelOptionsTop.Name = "panelOptionsTop";
			this.panelOptionsTop.Size = new System.Drawing.Size(526, 20);
			this.panelOptionsTop.TabIndex = 18;
			// 
			// panelDate
			// 
			this.panelDate.Controls.Add(this.comboDate);
			this.panelDate.Controls.Add(this.lblDate);
			this.panelDate.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelDate.Location = new System.Drawing.Point(0, 20);
			this.panelDate.Name = "panelDate";
			this.panelDate.Size = new System.Drawing.Size(526, 21);
			this.panelDate.TabIndex = 19;
			this.panelDate.UIStyle = Xceed.UI.UIStyle.System;
			// 
			// comboDate
			// 
			this.comboDate.AllowFreeText = false;
			this.comboDate.Columns.AddRange(new Xceed.Editors.ColumnInfo[] {
        new Xceed.Editors.ColumnInfo("Column1", System.Type.GetType("System.String"), 100, -1, Xceed.Editors.ColumnSortDirection.None, true)});
			this.comboDate.Controls.Add(this.btnDateDropDown);
			this.comboDate.Controls.Add(this.btnSep);
			this.comboDate.Controls.Add(this.btnDate1);
			this.comboDate.Controls.Add(this.btnDateAnd);
			this.comboDate.Controls.Add(this.btnDate2);
			this.comboDate.Dock = System.Windows.Forms.DockStyle.Left;
			this.comboDate.DropDownButton = this.btnDateDropDown;
			// 
			// 
			// 
			this.comboDate.DropDownControl.Size = new System.Drawing.Size(98, 80);
			this.comboDate.DropDownControl.TabIndex = 0;
			this.comboDate.DropDownResizable = false;
			this.comboDate.Location = new System.Drawing.Point(120, 0);
			this.comboDate.Name = "comboDate";
			this.comboDate.Size = new System.Drawing.Size(360, 21);
			this.comboDate.TabIndex = 1;
			// 
			// 
			// 
			this.comboDate.TextBoxArea.Cursor = System.Windows.Forms.Cursors.Default;
			this.comboDate.TextBoxArea.HideCaret = true;
			this.comboDate.TextBoxArea.Name = "";
			this.comboDate.TextBoxArea.ReadOnly = true;
			this.comboDate.TextBoxArea.SelectOnFocus = true;
			this.comboDate.TextBoxArea.TabIndex = 0;
			this.comboDate.TextBoxArea.MouseDown += new System.Windows.Forms.MouseEventHandler(this.comboDate_TextBoxArea_MouseDown);
			this.comboDate.SelectedIndexChanged += new System.EventHandler(this.comboDate_SelectedIndexChanged);
			// 
			// btnDateDropDown
			// 
			this.btnDateDropDown.BackColor = System.Drawing.SystemColors.Control;
			this.btnDateDropDown.ButtonType = new Xceed.Editors.ButtonType(Xceed.Editors.ButtonBackgroundImageType.Combo, Xceed.Editors.ButtonImageType.ScrollDown);
			this.btnDateDropDown.CanSelect = false;
			this.btnDateDropDown.CausesValidation = false;
			this.btnDateDropDown.Dock = System.Windows.Forms.DockStyle.Right;
			this.btnDateDropDown.ForeColor = System.Drawing.SystemColors.ControlText;
			this.btnDateDropDown.Location = new System.Drawing.Point(102, 0);
			this.btnDateDropDown.Name = "btnDateDropDown";
			this.btnDateDropDown.Size = new System.Drawing.Size(16, 19);
			this.btnDateDropDown.TabIndex = 1;
			// 
			// btnSep
			// 
			this.btnSep.ButtonType = new Xceed.Editors.ButtonType(Xceed.Editors.ButtonBackgroundImageType.PlainFill, Xceed.Editors.ButtonImageType.None);
			this.btnSep.CanSelect = false;
			this.btnSep.Dock = System.Windows.Forms.DockStyle.Right;
			this.btnSep.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnSep.Location = new System.Drawing.Point(118, 0);
			this.btnSep.Name = "btnSep";
			this.btnSep.Size = new System.Drawing.Size(5, 19);
			this.btnSep.TabIndex = 5;
			this.btnSep.TabStop = false;
			// 
			// btnDate1
			// 
			this.btnDate1.Dock = System.Windows.Forms.DockStyle.Right;
			this.btnDate1.DropDownControl = this.calendarDate1;
			this.btnDate1.DropDownResizable = false;
			this.btnDate1.Location = new System.Drawing.Point(123, 0);
			this.btnDate1.Name = "btnDate1";
			this.btnDate1.Size = new System.Drawing.Size(100, 19);
			this.btnDate1.TabIndex = 2;
			this.btnDate1.Text = "[select date]";
			this.btnDate1.Click += new System.EventHandler(this.btnDate1_Click);
			// 
			// calendarDate1
			// 
			this.calendarDate1.Controls.Add(this.btnCalendarDate1Today);
			this.calendarDate1.Location = new System.Drawing.Point(0, 0);
			this.calendarDate1.Margins = new Xceed.Editors.Margins(1, 1, 1, 17);
			// 
			// 
			// 
			this.calendarDate1.MonthHeader.Height = 17;
			// 
			// 
			// 
			this.calendarDate1.MonthHeader.NextButton.BackColor = System.Drawing.SystemColors.Control;
			this.calendarDate1.MonthHeader.NextButton.ButtonType = new Xceed.Editors.ButtonType(Xceed.Editors.ButtonBackgroundImageType.NextBtn, Xceed.Editors.ButtonImageType.ScrollRight);
			this.calendarDate1.MonthHeader.NextButton.CanSelect = false;
			this.calendarDate1.MonthHeader.NextButton.Location = new System.Drawing.Point(113, 1);
			this.calendarDate1.MonthHeader.NextButton.Name = "";
			this.calendarDate1.MonthHeader.NextButton.Size = new System.Drawing.Size(11, 17);
			this.calendarDate1.MonthHeader.NextButton.TabIndex = 1;
			this.calendarDate1.MonthHeader.NextButton.Visible = false;
			// 
			// 
			// 
			this.calendarDate1.MonthHeader.PreviousButton.BackColor = System.Drawing.SystemColors.Control;
			this.calendarDate1.MonthHeader.PreviousButton.ButtonType = new Xceed.Editors.ButtonType(Xceed.Editors.ButtonBackgroundImageType.PrevBtn, Xceed.Editors.ButtonImageType.ScrollLeft);
			this.calendarDate1.MonthHeader.PreviousButton.CanSelect = false;
			this.calendarDate1.MonthHeader.PreviousButton.Location = new System.Drawing.Point(3, 1);
			this.calendarDate1.MonthHeader.PreviousButton.Name = "";
			this.calendarDate1.MonthHeader.PreviousButton.Size = new System.Drawing.Size(11, 17);
			this.calendarDate1.MonthHeader.PreviousButton.TabIndex = 2;
			this.calendarDate1.MonthHeader.PreviousButton.Visible = false;
			// 
			// 
			// 
			this.calendarDate1.MonthHeader.TitleButton.BackColor = System.Drawing.SystemColors.Control;
			this.calendarDate1.MonthHeader.TitleButton.ButtonType = new Xceed.Editors.ButtonType(Xceed.Editors.ButtonBackgroundImageType.Combo, Xceed.Editors.ButtonImageType.None);
			this.calendarDate1.MonthHeader.TitleButton.CanSelect = false;
			this.calendarDate1.MonthHeader.TitleButton.Location = new System.Drawing.Point(14, 1);
			this.calendarDate1.MonthHeader.TitleButton.Name = "";
			this.calendarDate1.MonthHeader.TitleButton.Size = new System.Drawing.Size(99, 17);
			this.calendarDate1.MonthHeader.TitleButton.TabIndex = 0;
			this.calendarDate1.MonthHeader.TitleButton.Text = "August 2006";
			this.calendarDate1.MonthHeader.TitleButton.Visible = false;
			this.calendarDate1.Name = "calendarDate1";
			this.calendarDate1.Size = new System.Drawing.Size(129, 135);
			this.calendarDate1.TabIndex = 13;
			this.calendarDate1.TodayButton = this.btnCalendarDate1Today;
			this.calendarDate1.WeekDaysHeader.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.calendarDate1.SelectedDateChanged += new Xceed.Editors.SelectedDateChangedEventHandler(this.calendarDate1_SelectedDateChanged);
			// 
			// btnCalendarDate1Today
			// 
			this.btnCalendarDate1Today.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.btnCalendarDate1Today.BackColor = System.Drawing.SystemColors.Control;
			this.btnCalendarDate1Today.CanSelect = false;
			this.btnCalendarDate1Today.Location = new System.Drawing.Point(2, 115);
			this.btnCalendarDate1Today.Name = "btnCalendarDate1Today";
			this.btnCalendarDate1Today.Size = new System.Drawing.Size(57, 17);
			this.btnCalendarDate1Today.TabIndex = 4;
			this.btnCalendarDate1Today.Text = "Today";
			// 
			// btnDateAnd
			// 
			this.btnDateAnd.ButtonType = new Xceed.Editors.ButtonType(Xceed.Editors.ButtonBackgroundImageType.PlainFill, Xceed.Editors.ButtonImageType.None);
			this.btnDateAnd.CanSelect = false;
			this.btnDateAnd.Dock = System.Windows.Forms.DockStyle.Right;
			this.btnDateAnd.Enabled = false;
			this.btnDateAnd.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnDateAnd.Location = new System.Drawing.Point(223, 0);
			this.btnDateAnd.Name = "btnDateAnd";
			this.btnDateAnd.Size = new System.Drawing.Size(35, 19);
			this.btnDateAnd.TabIndex = 3;
			this.btnDateAnd.Text = "and";
			// 
			// btnDate2
			// 
			this.btnDate2.Dock = System.Windows.Forms.DockStyle.Right;
			this.btnDate2.DropDownControl = this.calendarDate2;
			this.btnDate2.DropDownResizable = false;
			this.btnDate2.Enabled = false;
			this.btnDate2.Location = new System.Drawing.Point(258, 0);
			this.btnDate2.Name = "btnDate2";
			this.btnDate2.Size = new System.Drawing.Size(100, 19);
			this.btnDate2.TabIndex = 4;
			this.btnDate2.Text = "[select date]";
			this.btnDate2.Click += new System.EventHandler(this.btnDate2_Click);
			// 
			// calendarDate2
			// 
			this.calendarDate2.Controls.Add(this.btnCalendarDate2Today);
			this.calendarDate2.Location = new System.Drawing.Point(0, 0);
			this.calendarDate2.Margins = new Xceed.Editors.Margins(1, 1, 1, 17);
			// 
			// 
			// 
			this.calendarDate2.MonthHeader.Height = 17;
			// 
			// 
			// 
			this.calendarDate2.MonthHeader.NextButton.BackColor = System.Drawing.SystemColors.Control;
			this.calendarDate2.MonthHeader.NextButton.ButtonType = new Xceed.Editors.ButtonType(Xceed.Editors.ButtonBackgroundImageType.NextBtn, Xceed.Editors.ButtonImageType.ScrollRight);
			this.calendarDate2.MonthHeader.NextButton.CanSelect = false;
			this.calendarDate2.MonthHeader.NextButton.Location = new System.Drawing.Point(113, 1);
			this.calendarDate2.MonthHeader.NextButton.Name = "";
			this.calendarDate2.MonthHeader.NextButton.Size = new System.Drawing.Size(11, 17);
			this.calendarDate2.MonthHeader.NextButton.TabIndex = 1;
			this.calendarDate2.MonthHeader.NextButton.Visible = false;
			// 
			// 
			// 
			this.calendarDate2.MonthHeader.PreviousButton.BackColor = System.Drawing.SystemColors.Control;
			this.calendarDate2.MonthHeader.PreviousButton.ButtonType = new Xceed.Editors.ButtonType(Xceed.Editors.ButtonBackgroundImageType.PrevBtn, Xceed.Editors.ButtonImageType.ScrollLeft);
			this.calendarDate2.MonthHeader.PreviousButton.CanSelect = false;
			this.calendarDate2.MonthHeader.PreviousButton.Location = new System.Drawing.Point(3, 1);
			this.calendarDate2.MonthHeader.PreviousButton.Name = "";
			this.calendarDate2.MonthHeader.PreviousButton.Size = new System.Drawing.Size(11, 17);
			this.calendarDate2.MonthHeader.PreviousButton.TabIndex = 2;
			this.calendarDate2.MonthHeader.PreviousButton.Visible = false;
			// 
			// 
			// 
			this.calendarDate2.MonthHeader.TitleButton.BackColor = System.Drawing.SystemColors.Control;
			this.calendarDate2.MonthHeader.TitleButton.ButtonType = new Xceed.Editors.ButtonType(Xceed.Editors.ButtonBackgroundImageType.Combo, Xceed.Editors.ButtonImageType.None);
			this.calendarDate2.MonthHeader.TitleButton.CanSelect = false;
			this.calendarDate2.MonthHeader.TitleButton.Location = new System.Drawing.Point(14, 1);
			this.calendarDate2.MonthHeader.TitleButton.Name = "";
			this.calendarDate2.MonthHeader.TitleButton.Size = new System.Drawing.Size(99, 17);
			this.calendarDate2.MonthHeader.TitleButton.TabIndex = 0;
			this.calendarDate2.MonthHeader.TitleButton.Text = "August 2006";
			this.calendarDate2.MonthHeader.TitleButton.Visible = false;
			this.calendarDate2.Name = "calendarDate2";
			this.calendarDate2.Size = new System.Drawing.Size(129, 135);
			this.calendarDate2.TabIndex = 13;
			this.calendarDate2.TodayButton = this.btnCalendarDate2Today;
			this.calendarDate2.WeekDaysHeader.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.calendarDate2.SelectedDateChanged += new Xceed.Editors.SelectedDateChangedEventHandler(this.calendarDate2_SelectedDateChanged);
			// 
			// btnCalendarDate2Today
			// 
			this.btnCalendarDate2Today.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.btnCalendarDate2Today.BackColor = System.Drawing.SystemColors.Control;
			this.btnCalendarDate2Today.CanSelect = false;
			this.btnCalendarDate2Today.Location = new System.Drawing.Point(2, 115);
			this.btnCalendarDate2Today.Name = "btnCalendarDate2Today";
			this.btnCalendarDate2Today.Size = new System.Drawing.Size(57, 17);
			this.btnCalendarDate2Today.TabIndex = 4;
			this.btnCalendarDate2Today.Text = "Today";
			// 
			// lblDate
			// 
			this.lblDate.Dock = System.Windows.Forms.DockStyle.Left;
			this.lblDate.Location = new System.Drawing.Point(0, 0);
			this.lblDate.Name = "lblDate";
			this.lblDate.Size = new System.Drawing.Size(120, 21);
			this.lblDate.TabIndex = 2;
			this.lblDate.Text = "Date";
			this.lblDate.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// panelIgnoreYear
			// 
			this.panelIgnoreYear.Controls.Add(this.chkIgnoreDateNew);
			this.panelIgnoreYear.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelIgnoreYear.Location = new System.Drawing.Point(0, 41);
			this.panelIgnoreYear.Name = "panelIgnoreYear";
			this.panelIgnoreYear.Size = new System.Drawing.Size(526, 23);
			this.panelIgnoreYear.TabIndex = 20;
			// 
			// chkIgnoreDateNew
			// 
			this.chkIgnoreDateNew.Checked = false;
			this.chkIgnoreDateNew.CheckState = System.Windows.Forms.CheckState.Unchecked;
			this.chkIgnoreDateNew.Dock = System.Windows.Forms.DockStyle.Left;
			this.chkIgnoreDateNew.Location = new System.Drawing.Point(0, 0);
			this.chkIgnoreDateNew.Name = "chkIgnoreDateNew";
			this.chkIgnoreDateNew.Size = new System.Drawing.Size(264, 23);
			this.chkIgnoreDateNew.TabIndex = 12;
			this.chkIgnoreDateNew.Text = "Repeat the same date(s) every year";
			this.chkIgnoreDateNew.UIStyle = Xceed.UI.UIStyle.System;
			this.chkIgnoreDateNew.CheckedChanged += new System.EventHandler(this.chkIgnoreDateNew_CheckedChanged);
			// 
			// ucCondMsgDate
			// 
			this.BackColor = System.Drawing.SystemColors.Window;
			this.Controls.Add(this.panelIgnoreYear);
			this.Controls.Add(this.panelDate);
			this.Controls.Add(this.panelOptionsTop);
			this.Controls.Add(this.picCaption);
			this.Controls.Add(this.picCategory);
			this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Name = "ucCondMsgDate";
			this.Size = new System.Drawing.Size(526, 152);
			this.Resize += new System.EventHandler(this.ucCondFileSize_Resize);
			((System.ComponentModel.ISupportInitialize)(this.picCategory)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.picCaption)).EndInit();
			this.panelDate.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.comboDate.DropDownControl)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.comboDate)).EndInit();
			this.comboDate.ResumeLayout(false);
			this.calendarDate1.ResumeLayout(false);
			this.calendarDate2.ResumeLayout(false);
			this.panelIgnoreYear.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
