/*
 * Lets a user set when a schedule applies, as a weekly time grid, a date condition or both, on the
 * first of two wizard pages. Init fills the controls from the ISchedule held in ItemDataList, and
 * creates a new one if LoadPropertyData has not already placed one there. ValidateData copies the
 * controls back into that same object and rejects a page with neither option ticked.
 * SavePropertyData then writes the object through TableSchedule. Checkbox and combo handlers
 * enable the matching controls, and the calendar handlers keep the two date buttons' text in step
 * with the ignore-year choice.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Data;
using Xceed.Editors;
using Xceed.UI;
using Xceed.SmartUI;
using System.Reflection;

using QuariTo.Common;
using QuariTo.Data.Common;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Resources;

using QuariTo.AlbeNix.Email.Admin.Common;

namespace QuariTo.AlbeNix.Email.Admin.Component
{
	public class ucStep1 : ucBaseWizard
	{
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.Panel panelWeek;
		private System.Windows.Forms.Panel panelWeekLeft;
		private QuariTo.Editor.DateTimePickerWF dateTimePickerWF;
		private Xceed.Editors.WinCheckBox chkWeek;
		private Xceed.Editors.WinCheckBox chkDate;
		private Xceed.Editors.WinPanel winPanel3;
		private Xceed.Editors.WinComboBox comboDate;
		private Xceed.Editors.WinButton btnDateDropDown;
		private Xceed.Editors.WinButton btnDate1;
		private Xceed.Editors.WinButton btnDate2;
		private Xceed.Editors.WinButton btnSep;
		private Xceed.Editors.WinButton btnDateAnd;

		/// <summary>
		/// Drop-down calendars of btnDate1 and btnDate2. Their SelectedDate is the value that is
		/// read and written; the button text and Tag only mirror it.
		/// </summary>
		private Xceed.Editors.WinCalendar calendarDate1;
		private Xceed.Editors.WinCalendar calendarDate2;
		
		private Xceed.Editors.WinButton btnCalendarDate1Today;
		private Xceed.Editors.WinButton btnCalendarDate2Today;
		private System.Windows.Forms.Label lblDate;
		private System.Windows.Forms.PictureBox picCaption;
		private Xceed.Editors.WinPanel winPanel1;
		private Xceed.Editors.WinCheckBox chkIgnoreDateNew;
		private Xceed.Editors.WinCheckBox chkCalendarDate1IgnoreYearNOTUSED;
		private Xceed.Editors.WinCheckBox chkCalendarDate2IgnoreYearNOTUSED;
		private Xceed.Editors.WinPanel panelDateNew;
		private System.Windows.Forms.Panel panelIgnoreYear;
		private Xceed.Editors.WinPanel panelOptionsNew;
		private System.Windows.Forms.Panel panelIgnoreYearSep;

		public ucStep1()
		{
			try
			{
				InitializeComponent();

				FontUtils.UpdateFont(this);
				// Pairs with SaveControlSize in Dispose, both keyed by this assembly and control.
				LayoutUtils.LoadControlSize(Assembly.GetExecutingAssembly(), this);

				chkWeek.Text = ResourceUtils.GetString("PP4_SCHEDULES_WIZARD_STEP1_CHKWEEK");
				chkDate.Text = ResourceUtils.GetString("PP4_SCHEDULES_WIZARD_STEP1_CHKDATE");

				lblDate.Text = ResourceUtils.GetString("PP4_SCHEDULES_WIZARD_STEP1_LBLDATEIS");

				// The item order matters because the selected index is cast straight to
				// DateOperatorEnum and back. Indexes 3 and 4, the two range choices, are the ones
				// comboDate_SelectedIndexChanged treats as needing a second date.
				comboDate.Items.Add(ResourceUtils.GetString("ALLFORMS_COMBO_RANGE_LCASE_EQUALS"));
				comboDate.Items.Add(ResourceUtils.GetString("ALLFORMS_COMBO_RANGE_LCASE_ISAFTER"));
				comboDate.Items.Add(ResourceUtils.GetString("ALLFORMS_COMBO_RANGE_LCASE_ISBEFORE"));
				comboDate.Items.Add(ResourceUtils.GetString("ALLFORMS_COMBO_RANGE_LCASE_ISBETWEEN"));
				comboDate.Items.Add(ResourceUtils.GetString("ALLFORMS_COMBO_RANGE_LCASE_ISNOTBETWEEN"));

				btnDateAnd.Text = ResourceUtils.GetString("PP4_SCHEDULES_WIZARD_STEP1_LBLAND");
				chkIgnoreDateNew.Text = ResourceUtils.GetString("PP4_SCHEDULES_WIZARD_STEP1_CHKIGONREYEARNEW");
				calendarDate1.TodayButton.Text = ResourceUtils.GetString("BTN_TODAY");
				calendarDate2.TodayButton.Text = ResourceUtils.GetString("BTN_TODAY");

			}
			catch (Exception ex)
			{
				// As in most members here, the error is shown in a dialog and swallowed, so the
				// control is still constructed.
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
					// The size is saved only on explicit disposal, before the components are
					// released.
					LayoutUtils.SaveControlSize(Assembly.GetExecutingAssembly(), this);

					if( components != null )
						components.Dispose();
				}

				base.Dispose( disposing );
			}
			catch (Exception ex)
			{
				frmException frm = new frmException(ex);
				frm.ShowDialog();
			}
		}

		public override void Init(out string Title, out string TitleDesc, out string InformationText, out Image WizardImage, out Image PropertiesImage, out int StepIndex, out int StepCount, out bool EnableBack, out bool EnableNext)
		{
			// The out values are assigned before the try, so the wizard receives them even if
			// loading the schedule fails. This is step 1 of 2, with Back disabled.
			StepIndex		= 1;
			StepCount		= 2;
			Title			= ResourceUtils.GetString("PP4_SCHEDULES_WIZARD_STEP1_TITLE");
			TitleDesc		= ResourceUtils.GetString("PP4_SCHEDULES_WIZARD_STEP1_TITLEDESC");
			InformationText	= "";
			WizardImage		= picCaption.Image;
			PropertiesImage	= picCaption.Image;
			EnableBack		= false;
			EnableNext		= true;

			try
			{
				// A missing object means a new schedule with id -1 and both dates set to now.
				// Preset, if given, must be a ScheduleTypeEnum member name, or Enum.Parse throws
				// and the catch reports it. With no Preset the type is Normal.
				if (ItemDataList.Object == null)
					ItemDataList.Object = new TableSchedule.Schedule(Folder.Installation, Folder, 
						-1, !string.IsNullOrEmpty(ItemDataList.Preset) ? (ScheduleTypeEnum)Enum.Parse(typeof(ScheduleTypeEnum), ItemDataList.Preset) : ScheduleTypeEnum.Normal, "", "", 
						false, ScheduleWeekDisplayEnum.FirstToLastDay, null, false, false, 
						DateOperatorEnum.Equals, DateTime.Now, DateTime.Now,
						new UserModification(Installation.User, DateTime.Now),
						new UserModification(Installation.User, DateTime.Now)
						);

				// Setting Checked raises chkWeek_CheckedChanged, which enables the week grid. The
				// grid keeps its designer default when the stored week is null.
				chkWeek.Checked = (ItemDataList.Object as ISchedule).UseWeekSchedule;
				if (chkWeek.Checked && (ItemDataList.Object as ISchedule).WeekSchedule != null)
				{
					// ScheduleWeekDisplayEnum and ScheduleInterval are converted by number, so
					// their values must line up; ValidateData casts the other way.
					dateTimePickerWF.Interval	= (QuariTo.Editor.DateTimePickerWF.ScheduleInterval)(ItemDataList.Object as ISchedule).WeekScheduleDisplay;
					dateTimePickerWF.Week		= (ItemDataList.Object as ISchedule).WeekSchedule;
				}

				chkDate.Checked				= (ItemDataList.Object as ISchedule).UseDateSchedule;
				// Raises comboDate_SelectedIndexChanged, which enables the second date for the
				// range operators.
				comboDate.SelectedIndex		= (int)(ItemDataList.Object as ISchedule).DateOperator;
				calendarDate1.SelectedDate	= (ItemDataList.Object as ISchedule).Date1;
				calendarDate2.SelectedDate	= (ItemDataList.Object as ISchedule).Date2;

				// This is set last. If it turns on, chkIgnoreDateNew_CheckedChanged reformats both
				// date buttons as month and day, replacing the full dates the calendar handlers
				// have just written.
				chkIgnoreDateNew.Checked = (ItemDataList.Object as ISchedule).IgnoreYear;
			}
			catch (Exception ex)
			{
				frmException frm = new frmException(ex);
				frm.ShowDialog();
			}
		}

		/// <summary>
		/// Every control is written into the schedule before the check, so the object holds the
		/// page's values even when the check fails. The week grid and both dates are copied even
		/// when their option is off.
		/// </summary>
		public override bool ValidateData(bool ShowMessages)
		{
			try
			{
				(ItemDataList.Object as ISchedule).UseWeekSchedule = chkWeek.Checked;
				(ItemDataList.Object as ISchedule).WeekSchedule = dateTimePickerWF.Week;
				(ItemDataList.Object as ISchedule).WeekScheduleDisplay = (ScheduleWeekDisplayEnum)dateTimePickerWF.Interval;

				(ItemDataList.Object as ISchedule).UseDateSchedule = chkDate.Checked;
				(ItemDataList.Object as ISchedule).DateOperator = (DateOperatorEnum) comboDate.SelectedIndex;
				(ItemDataList.Object as ISchedule).Date1 = calendarDate1.SelectedDate;
				(ItemDataList.Object as ISchedule).Date2 = calendarDate2.SelectedDate;

				(ItemDataList.Object as ISchedule).IgnoreYear = chkIgnoreDateNew.Checked;

				// At least one of the two options must be ticked. Passing ShowMessages as false
				// lets the caller check silently.
				if (!chkWeek.Checked && !chkDate.Checked)
				{
					if (ShowMessages)
						MessageBox.Show(this.FindForm(), ResourceUtils.GetString("PP4_SCHEDULES_WIZARD_STEP1_VALIDATION_NOSCHEDULESELECTED"),
							ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);

					return false;
				}
			}
			catch (Exception ex)
			{
				frmException frm = new frmException(ex);
				frm.ShowDialog();
			}

			return true;
		}

		public override ucBaseWizard GetNextStep()
		{
			try
			{
				// A fresh second page is built on each call; null is returned only if construction
				// throws.
				return new ucStep2();	
			}
			catch (Exception ex)
			{
				frmException frm = new frmException(ex);
				frm.ShowDialog();
			}

			return null;
		}

		public override bool LoadPropertyData(object Item)
		{
			try
			{
				// If this runs before Init, Init finds Object already set and edits this schedule
				// instead of creating one. A non-ISchedule item makes the cast throw, and the
				// catch reports it.
				ItemDataList.Object = (ISchedule)Item;
				ItemDataList.Created = (Item as ISchedule).Created;
				ItemDataList.LastModified = (Item as ISchedule).LastModified;

			}
			catch (Exception ex)
			{
				frmException frm = new frmException(ex);
				frm.ShowDialog();
			}

			return true;
		}

		public override bool SavePropertyData()
		{
			try
			{
				// The progress form stays up while UpdateSchedule runs. Both using blocks dispose
				// on every exit, including the early false return.
				using (ProgressForm progressForm = new ProgressForm(FindForm(), ResourceUtils.GetString("PROGRESSFORM_DEFAULT_SAVING"), false))
				using (TableSchedule table = new TableSchedule(Installation, Installation.AlbeNixComputer.Pipes.Configuration))
				{
					if (!table.UpdateSchedule(Installation.User, (ItemDataList.Object as ISchedule)))
					{
						progressForm.Hide();

						MessageBox.Show(FindForm(), ResourceUtils.GetString("ALLFORMS_ERR_DB_WRITING", "Failed to write schedule entry"),
							ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);

						return false;
					}
				}
			}
			catch (Exception ex)
			{
				frmException frm = new frmException(ex);
				frm.ShowDialog();
				return false;
			}

			return true;
		}


		private void chkDate_CheckedChanged(object sender, System.EventArgs e)
		{
			try
			{
				// Both the operator row and the ignore-year row follow chkDate. They start
				// disabled in the designer, so they stay off until a date schedule is chosen.
				panelDateNew.Enabled = chkDate.Checked;
				panelIgnoreYear.Enabled = chkDate.Checked;
			}
			catch (Exception ex)
			{
				frmException frm = new frmException(ex);
				frm.ShowDialog();
			}
		}

		private void chkWeek_CheckedChanged(object sender, System.EventArgs e)
		{
			try
			{
				dateTimePickerWF.Enabled = chkWeek.Checked;
			}
			catch (Exception ex)
			{
				frmException frm = new frmException(ex);
				frm.ShowDialog();
			}
		}

		private void btnDate1_Click(object sender, System.EventArgs e)
		{
			// Opens the calendar attached as this button's DropDownControl.
			btnDate1.DroppedDown = true;
		}

		private void btnDate2_Click(object sender, System.EventArgs e)
		{
			btnDate2.DroppedDown = true;
		}

		private void calendarDate1_SelectedDateChanged(object sender, Xceed.Editors.SelectedDateChangedEventArgs e)
		{
			// With ignore-year on, the date is shown through ResourceUtils.MonthDayDateFormat
			// without its year; otherwise it is shown as the culture's short date. Tag keeps the
			// full DateTime either way.
			if (chkIgnoreDateNew.Checked)
				btnDate1.Text = calendarDate1.SelectedDate.ToString(ResourceUtils.MonthDayDateFormat);
			else
				btnDate1.Text = calendarDate1.SelectedDate.ToShortDateString();

			btnDate1.Tag = calendarDate1.SelectedDate;
		}

		private void comboDate_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// For example, index 3 or 4 (between, not between) gives true and enables the "and"
			// label and the second date, while 0 to 2 disable them. ValidateData still saves the
			// second date when it is disabled.
			btnDateAnd.Enabled = (comboDate.SelectedIndex > 2);
			btnDate2.Enabled = (comboDate.SelectedIndex > 2);
		}

		/// <summary>
		/// Mirrors calendarDate1_SelectedDateChanged for the second date.
		/// </summary>
		private void calendarDate2_SelectedDateChanged(object sender, Xceed.Editors.SelectedDateChangedEventArgs e)
		{
			if (chkIgnoreDateNew.Checked)
				btnDate2.Text = calendarDate2.SelectedDate.ToString(ResourceUtils.MonthDayDateFormat);
			else
				btnDate2.Text = calendarDate2.SelectedDate.ToShortDateString();

			btnDate2.Tag = calendarDate2.SelectedDate;
		}

		private void chkCalendarDate1IgnoreYear_CheckedChanged(object sender, System.EventArgs e)
		{
		}
		
		private void chkCalendarDate2IgnoreYear_CheckedChanged(object sender, System.EventArgs e)
		{
		}

		private void comboDate_TextBoxArea_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// The text area is read-only with a hidden caret, so a click anywhere on it opens or
			// closes the list.
			comboDate.DroppedDown = !comboDate.DroppedDown;
		}
		private void chkIgnoreDateNew_CheckedChanged(object sender, System.EventArgs e)
		{
			// Both buttons are reformatted together because the year choice applies to both dates.
			// The selected dates themselves do not change.
			if (chkIgnoreDateNew.Checked)
			{
				btnDate1.Text = calendarDate1.SelectedDate.ToString(ResourceUtils.MonthDayDateFormat);
				btnDate2.Text = calendarDate2.SelectedDate.ToString(ResourceUtils.MonthDayDateFormat);
			}
			else
			{
				btnDate1.Text = calendarDate1.SelectedDate.ToShortDateString();
				btnDate2.Text = calendarDate2.SelectedDate.ToShortDateString();
			}

			btnDate1.Tag = calendarDate1.SelectedDate;
			btnDate2.Tag = calendarDate2.SelectedDate;
		}


		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucStep1));
			this.panelWeek = new System.Windows.Forms.Panel();
			this.dateTimePickerWF = new QuariTo.Editor.DateTimePickerWF();
			this.panelWeekLeft = new System.Windows.Forms.Panel();
			this.panelOptionsNew = new Xceed.Editors.WinPanel();
			this.panelIgnoreYear = new System.Windows.Forms.Panel();
			this.chkIgnoreDateNew = new Xceed.Editors.WinCheckBox();
			this.winPanel1 = new Xceed.Editors.WinPanel();
			this.panelIgnoreYearSep = new System.Windows.Forms.Panel();
			this.panelDateNew = new Xceed.Editors.WinPanel();
			this.comboDate = new Xceed.Editors.WinComboBox();
			this.btnDateDropDown = new Xceed.Editors.WinButton();
			this.btnSep = new Xceed.Editors.WinButton();
			this.btnDate1 = new Xceed.Editors.WinButton();
			this.calendarDate1 = new Xceed.Editors.WinCalendar();
			this.chkCalendarDate1IgnoreYearNOTUSED = new Xceed.Editors.WinCheckBox();
			this.btnCalendarDate1Today = new Xceed.Editors.WinButton();
			this.btnDateAnd = new Xceed.Editors.WinButton();
			this.btnDate2 = new Xceed.Editors.WinButton();
			this.calendarDate2 = new Xceed.Editors.WinCalendar();
			this.chkCalendarDate2IgnoreYearNOTUSED = new Xceed.Editors.WinCheckBox();
			this.btnCalendarDate2Today = new Xceed.Editors.WinButton();
			this.lblDate = new System.Windows.Forms.Label();
			this.winPanel3 = new Xceed.Editors.WinPanel();
			this.chkDate = new Xceed.Editors.WinCheckBox();
			this.chkWeek = new Xceed.Editors.WinCheckBox();
			this.picCaption = new System.Windows.Forms.PictureBox();
			this.panelWeek.SuspendLayout();
			this.panelOptionsNew.SuspendLayout();
			this.panelIgnoreYear.SuspendLayout();
			this.panelDateNew.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.comboDate)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.comboDate.DropDownControl)).BeginInit();
			this.comboDate.SuspendLayout();
			this.calendarDate1.SuspendLayout();
			this.calendarDate2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.picCaption)).BeginInit();
			this.SuspendLayout();
			// 
			// panelWeek
			// 
			this.panelWeek.Controls.Add(this.dateTimePickerWF);
			this.panelWeek.Controls.Add(this.panelWeekLeft);
			this.panelWeek.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelWeek.Location = new System.Drawing.Point(0, 16);
			this.panelWeek.Name = "panelWeek";
			this.panelWeek.Size = new System.Drawing.Size(664, 205);
			this.panelWeek.TabIndex = 0;
			// 
			// dateTimePickerWF
			// 
			this.dateTimePickerWF.BackColor = System.Drawing.SystemColors.Window;
			this.dateTimePickerWF.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dateTimePickerWF.Enabled = false;
			this.dateTimePickerWF.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.dateTimePickerWF.GridBackgroundColor = System.Drawing.SystemColors.Window;
			this.dateTimePickerWF.Interval = QuariTo.Editor.DateTimePickerWF.ScheduleInterval.FullHour;
			this.dateTimePickerWF.Location = new System.Drawing.Point(16, 0);
			this.dateTimePickerWF.Name = "dateTimePickerWF";
			this.dateTimePickerWF.SelectedColor1 = System.Drawing.Color.LightSkyBlue;
			this.dateTimePickerWF.SelectedColor2 = System.Drawing.Color.DeepSkyBlue;
			this.dateTimePickerWF.Size = new System.Drawing.Size(648, 205);
			this.dateTimePickerWF.TabIndex = 2;
			this.dateTimePickerWF.UnselectedColor1 = System.Drawing.Color.White;
			this.dateTimePickerWF.UnselectedColor2 = System.Drawing.Color.WhiteSmoke;
			this.dateTimePickerWF.Week = ((QuariTo.Editor.DateTimePickerWF.ScheduleWeek)(resources.GetObject("dateTimePickerWF.Week")));
			// 
			// panelWeekLeft
			// 
			this.panelWeekLeft.Dock = System.Windows.Forms.DockStyle.Left;
			this.panelWeekLeft.Location = new System.Drawing.Point(0, 0);
			this.panelWeekLeft.Name = "panelWeekLeft";
			this.panelWeekLeft.Size = new System.Drawing.Size(16, 205);
			this.panelWeekLeft.TabIndex = 1;
			// 
			// panelOptionsNew
			// 
			this.panelOptionsNew.Controls.Add(this.panelIgnoreYear);
			this.panelOptionsNew.Controls.Add(this.panelIgnoreYearSep);
			this.panelOptionsNew.Controls.Add(this.panelDateNew);
			this.panelOptionsNew.Controls.Add(this.chkDate);
			this.panelOptionsNew.Controls.Add(this.panelWeek);
			this.panelOptionsNew.Controls.Add(this.chkWeek);
			this.panelOptionsNew.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelOptionsNew.Location = new System.Drawing.Point(0, 0);
			this.panelOptionsNew.Name = "panelOptionsNew";
			this.panelOptionsNew.Size = new System.Drawing.Size(664, 372);
			this.panelOptionsNew.TabIndex = 11;
			this.panelOptionsNew.UIStyle = Xceed.UI.UIStyle.iTunes;
			// 
			// panelIgnoreYear
			// 
			this.panelIgnoreYear.Controls.Add(this.chkIgnoreDateNew);
			this.panelIgnoreYear.Controls.Add(this.winPanel1);
			this.panelIgnoreYear.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelIgnoreYear.Enabled = false;
			this.panelIgnoreYear.Location = new System.Drawing.Point(0, 260);
			this.panelIgnoreYear.Name = "panelIgnoreYear";
			this.panelIgnoreYear.Size = new System.Drawing.Size(664, 23);
			this.panelIgnoreYear.TabIndex = 13;
			// 
			// chkIgnoreDateNew
			// 
			this.chkIgnoreDateNew.Checked = false;
			this.chkIgnoreDateNew.CheckState = System.Windows.Forms.CheckState.Unchecked;
			this.chkIgnoreDateNew.Dock = System.Windows.Forms.DockStyle.Left;
			this.chkIgnoreDateNew.Location = new System.Drawing.Point(16, 0);
			this.chkIgnoreDateNew.Name = "chkIgnoreDateNew";
			this.chkIgnoreDateNew.Size = new System.Drawing.Size(264, 23);
			this.chkIgnoreDateNew.TabIndex = 12;
			this.chkIgnoreDateNew.Text = "Repeat the same date(s) every year";
			this.chkIgnoreDateNew.CheckedChanged += new System.EventHandler(this.chkIgnoreDateNew_CheckedChanged);
			// 
			// winPanel1
			// 
			this.winPanel1.Dock = System.Windows.Forms.DockStyle.Left;
			this.winPanel1.Location = new System.Drawing.Point(0, 0);
			this.winPanel1.Name = "winPanel1";
			this.winPanel1.Size = new System.Drawing.Size(16, 23);
			this.winPanel1.TabIndex = 1;
			// 
			// panelIgnoreYearSep
			// 
			this.panelIgnoreYearSep.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelIgnoreYearSep.Location = new System.Drawing.Point(0, 258);
			this.panelIgnoreYearSep.Name = "panelIgnoreYearSep";
			this.panelIgnoreYearSep.Size = new System.Drawing.Size(664, 2);
			this.panelIgnoreYearSep.TabIndex = 14;
			// 
			// panelDateNew
			// 
			this.panelDateNew.Controls.Add(this.comboDate);
			this.panelDateNew.Controls.Add(this.lblDate);
			this.panelDateNew.Controls.Add(this.winPanel3);
			this.panelDateNew.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelDateNew.Enabled = false;
			this.panelDateNew.Location = new System.Drawing.Point(0, 237);
			this.panelDateNew.Name = "panelDateNew";
			this.panelDateNew.Size = new System.Drawing.Size(664, 21);
			this.panelDateNew.TabIndex = 12;
			// 
			// comboDate
			// 
			this.comboDate.AllowFreeText = false;
			this.comboDate.Columns.AddRange(new Xceed.Editors.ColumnInfo[] {
																			   new Xceed.Editors.ColumnInfo("Column1", typeof(string), 100, -1, Xceed.Editors.ColumnSortDirection.None, true)});
			this.comboDate.Controls.Add(this.btnDateDropDown);
			this.comboDate.Controls.Add(this.btnSep);
			this.comboDate.Controls.Add(this.btnDate1);
			this.comboDate.Controls.Add(this.btnDateAnd);
			this.comboDate.Controls.Add(this.btnDate2);
			this.comboDate.Dock = System.Windows.Forms.DockStyle.Left;
			this.comboDate.DropDownButton = this.btnDateDropDown;
			// 
			// comboDate.DropDownControl
			// 
			this.comboDate.DropDownControl.Size = new System.Drawing.Size(98, 80);
			this.comboDate.DropDownControl.TabIndex = 0;
			this.comboDate.DropDownResizable = false;
			this.comboDate.Location = new System.Drawing.Point(60, 0);
			this.comboDate.Name = "comboDate";
			this.comboDate.Size = new System.Drawing.Size(358, 21);
			this.comboDate.TabIndex = 1;
			// 
			// comboDate.TextBoxArea
			// 
			this.comboDate.TextBoxArea.Cursor = System.Windows.Forms.Cursors.Default;
			this.comboDate.TextBoxArea.HideCaret = true;
			this.comboDate.TextBoxArea.Name = "";
			this.comboDate.TextBoxArea.ReadOnly = true;
			this.comboDate.TextBoxArea.TabIndex = 0;
			this.comboDate.TextBoxArea.MouseDown += new System.Windows.Forms.MouseEventHandler(this.comboDate_TextBoxArea_MouseDown);
			this.comboDate.SelectedIndexChanged += new System.EventHandler(this.comboDate_SelectedIndexChanged);
			// 
			// btnDateDropDown
			// 
			this.btnDateDropDown.BackColor = System.Drawing.SystemColors.Control;
			this.btnDateDropDown.ButtonType = new Xceed.Editors.ButtonType(Xceed.Editors.ButtonBackgroundImageType.Button, Xceed.Editors.ButtonImageType.ComboBox);
			this.btnDateDropDown.CanSelect = false;
			this.btnDateDropDown.CausesValidation = false;
			this.btnDateDropDown.Dock = System.Windows.Forms.DockStyle.Right;
			this.btnDateDropDown.ForeColor = System.Drawing.SystemColors.ControlText;
			this.btnDateDropDown.Location = new System.Drawing.Point(95, 0);
			this.btnDateDropDown.Name = "btnDateDropDown";
			this.btnDateDropDown.Size = new System.Drawing.Size(16, 19);
			this.btnDateDropDown.TabIndex = 1;
			// 
			// btnSep
			// 
			this.btnSep.ButtonType = new Xceed.Editors.ButtonType(Xceed.Editors.ButtonBackgroundImageType.None, Xceed.Editors.ButtonImageType.None);
			this.btnSep.CanSelect = false;
			this.btnSep.Dock = System.Windows.Forms.DockStyle.Right;
			this.btnSep.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnSep.Location = new System.Drawing.Point(111, 0);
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
			this.btnDate1.Location = new System.Drawing.Point(116, 0);
			this.btnDate1.Name = "btnDate1";
			this.btnDate1.Size = new System.Drawing.Size(100, 19);
			this.btnDate1.TabIndex = 2;
			this.btnDate1.Text = "[select date]";
			this.btnDate1.Click += new System.EventHandler(this.btnDate1_Click);
			// 
			// calendarDate1
			// 
			this.calendarDate1.Controls.AddRange(new System.Windows.Forms.Control[] {
																						this.chkCalendarDate1IgnoreYearNOTUSED,
																						this.btnCalendarDate1Today});
			this.calendarDate1.Location = new System.Drawing.Point(0, 0);
			this.calendarDate1.Margins = new Xceed.Editors.Margins(1, 1, 1, 17);
			this.calendarDate1.MonthHeader.Height = 17;
			this.calendarDate1.MonthHeader.NextButton.BackColor = System.Drawing.SystemColors.Control;
			this.calendarDate1.MonthHeader.NextButton.ButtonType = new Xceed.Editors.ButtonType(Xceed.Editors.ButtonBackgroundImageType.SingleButtonLeft, Xceed.Editors.ButtonImageType.ArrowRight);
			this.calendarDate1.MonthHeader.NextButton.CanSelect = false;
			this.calendarDate1.MonthHeader.NextButton.Location = new System.Drawing.Point(113, 1);
			this.calendarDate1.MonthHeader.NextButton.Name = "";
			this.calendarDate1.MonthHeader.NextButton.Size = new System.Drawing.Size(11, 17);
			this.calendarDate1.MonthHeader.NextButton.TabIndex = 1;
			this.calendarDate1.MonthHeader.NextButton.Visible = false;
			this.calendarDate1.MonthHeader.PreviousButton.BackColor = System.Drawing.SystemColors.Control;
			this.calendarDate1.MonthHeader.PreviousButton.ButtonType = new Xceed.Editors.ButtonType(Xceed.Editors.ButtonBackgroundImageType.SingleButtonRight, Xceed.Editors.ButtonImageType.ArrowLeft);
			this.calendarDate1.MonthHeader.PreviousButton.CanSelect = false;
			this.calendarDate1.MonthHeader.PreviousButton.Location = new System.Drawing.Point(3, 1);
			this.calendarDate1.MonthHeader.PreviousButton.Name = "";
			this.calendarDate1.MonthHeader.PreviousButton.Size = new System.Drawing.Size(11, 17);
			this.calendarDate1.MonthHeader.PreviousButton.TabIndex = 2;
			this.calendarDate1.MonthHeader.PreviousButton.Visible = false;
			this.calendarDate1.MonthHeader.TitleButton.BackColor = System.Drawing.SystemColors.Control;
			this.calendarDate1.MonthHeader.TitleButton.ButtonType = new Xceed.Editors.ButtonType(Xceed.Editors.ButtonBackgroundImageType.Button, Xceed.Editors.ButtonImageType.None);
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
			// chkCalendarDate1IgnoreYearNOTUSED
			// 
			this.chkCalendarDate1IgnoreYearNOTUSED.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.chkCalendarDate1IgnoreYearNOTUSED.Checked = false;
			this.chkCalendarDate1IgnoreYearNOTUSED.CheckState = System.Windows.Forms.CheckState.Unchecked;
			this.chkCalendarDate1IgnoreYearNOTUSED.Location = new System.Drawing.Point(60, 116);
			this.chkCalendarDate1IgnoreYearNOTUSED.Name = "chkCalendarDate1IgnoreYearNOTUSED";
			this.chkCalendarDate1IgnoreYearNOTUSED.Size = new System.Drawing.Size(104, 16);
			this.chkCalendarDate1IgnoreYearNOTUSED.TabIndex = 5;
			this.chkCalendarDate1IgnoreYearNOTUSED.Text = "No year";
			this.chkCalendarDate1IgnoreYearNOTUSED.TextAlign = System.Drawing.ContentAlignment.TopLeft;
			this.chkCalendarDate1IgnoreYearNOTUSED.Visible = false;
			this.chkCalendarDate1IgnoreYearNOTUSED.CheckedChanged += new System.EventHandler(this.chkCalendarDate1IgnoreYear_CheckedChanged);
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
			this.btnDateAnd.ButtonType = new Xceed.Editors.ButtonType(Xceed.Editors.ButtonBackgroundImageType.None, Xceed.Editors.ButtonImageType.None);
			this.btnDateAnd.CanSelect = false;
			this.btnDateAnd.Dock = System.Windows.Forms.DockStyle.Right;
			this.btnDateAnd.Enabled = false;
			this.btnDateAnd.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnDateAnd.Location = new System.Drawing.Point(216, 0);
			this.btnDateAnd.Name = "btnDateAnd";
			this.btnDateAnd.Size = new System.Drawing.Size(40, 19);
			this.btnDateAnd.TabIndex = 3;
			this.btnDateAnd.Text = "and";
			// 
			// btnDate2
			// 
			this.btnDate2.Dock = System.Windows.Forms.DockStyle.Right;
			this.btnDate2.DropDownControl = this.calendarDate2;
			this.btnDate2.DropDownResizable = false;
			this.btnDate2.Enabled = false;
			this.btnDate2.Location = new System.Drawing.Point(256, 0);
			this.btnDate2.Name = "btnDate2";
			this.btnDate2.Size = new System.Drawing.Size(100, 19);
			this.btnDate2.TabIndex = 4;
			this.btnDate2.Text = "[select date]";
			this.btnDate2.Click += new System.EventHandler(this.btnDate2_Click);
			// 
			// calendarDate2
			// 
			this.calendarDate2.Controls.AddRange(new System.Windows.Forms.Control[] {
																						this.chkCalendarDate2IgnoreYearNOTUSED,
																						this.btnCalendarDate2Today});
			this.calendarDate2.Location = new System.Drawing.Point(0, 0);
			this.calendarDate2.Margins = new Xceed.Editors.Margins(1, 1, 1, 17);
			this.calendarDate2.MonthHeader.Height = 17;
			this.calendarDate2.MonthHeader.NextButton.BackColor = System.Drawing.SystemColors.Control;
			this.calendarDate2.MonthHeader.NextButton.ButtonType = new Xceed.Editors.ButtonType(Xceed.Editors.ButtonBackgroundImageType.SingleButtonLeft, Xceed.Editors.ButtonImageType.ArrowRight);
			this.calendarDate2.MonthHeader.NextButton.CanSelect = false;
			this.calendarDate2.MonthHeader.NextButton.Location = new System.Drawing.Point(113, 1);
			this.calendarDate2.MonthHeader.NextButton.Name = "";
			this.calendarDate2.MonthHeader.NextButton.Size = new System.Drawing.Size(11, 17);
			this.calendarDate2.MonthHeader.NextButton.TabIndex = 1;
			this.calendarDate2.MonthHeader.NextButton.Visible = false;
			this.calendarDate2.MonthHeader.PreviousButton.BackColor = System.Drawing.SystemColors.Control;
			this.calendarDate2.MonthHeader.PreviousButton.ButtonType = new Xceed.Editors.ButtonType(Xceed.Editors.ButtonBackgroundImageType.SingleButtonRight, Xceed.Editors.ButtonImageType.ArrowLeft);
			this.calendarDate2.MonthHeader.PreviousButton.CanSelect = false;
			this.calendarDate2.MonthHeader.PreviousButton.Location = new System.Drawing.Point(3, 1);
			this.calendarDate2.MonthHeader.PreviousButton.Name = "";
			this.calendarDate2.MonthHeader.PreviousButton.Size = new System.Drawing.Size(11, 17);
			this.calendarDate2.MonthHeader.PreviousButton.TabIndex = 2;
			this.calendarDate2.MonthHeader.PreviousButton.Visible = false;
			this.calendarDate2.MonthHeader.TitleButton.BackColor = System.Drawing.SystemColors.Control;
			this.calendarDate2.MonthHeader.TitleButton.ButtonType = new Xceed.Editors.ButtonType(Xceed.Editors.ButtonBackgroundImageType.Button, Xceed.Editors.ButtonImageType.None);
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
			// chkCalendarDate2IgnoreYearNOTUSED
			// 
			this.chkCalendarDate2IgnoreYearNOTUSED.Checked = false;
			this.chkCalendarDate2IgnoreYearNOTUSED.CheckState = System.Windows.Forms.CheckState.Unchecked;
			this.chkCalendarDate2IgnoreYearNOTUSED.Location = new System.Drawing.Point(60, 116);
			this.chkCalendarDate2IgnoreYearNOTUSED.Name = "chkCalendarDate2IgnoreYearNOTUSED";
			this.chkCalendarDate2IgnoreYearNOTUSED.Size = new System.Drawing.Size(104, 16);
			this.chkCalendarDate2IgnoreYearNOTUSED.TabIndex = 5;
			this.chkCalendarDate2IgnoreYearNOTUSED.Text = "No year";
			this.chkCalendarDate2IgnoreYearNOTUSED.TextAlign = System.Drawing.ContentAlignment.TopLeft;
			this.chkCalendarDate2IgnoreYearNOTUSED.Visible = false;
			this.chkCalendarDate2IgnoreYearNOTUSED.CheckedChanged += new System.EventHandler(this.chkCalendarDate2IgnoreYear_CheckedChanged);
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
			this.lblDate.Location = new System.Drawing.Point(16, 0);
			this.lblDate.Name = "lblDate";
			this.lblDate.Size = new System.Drawing.Size(44, 21);
			this.lblDate.TabIndex = 2;
			this.lblDate.Text = "Date";
			this.lblDate.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// winPanel3
			// 
			this.winPanel3.Dock = System.Windows.Forms.DockStyle.Left;
			this.winPanel3.Location = new System.Drawing.Point(0, 0);
			this.winPanel3.Name = "winPanel3";
			this.winPanel3.Size = new System.Drawing.Size(16, 21);
			this.winPanel3.TabIndex = 0;
			// 
			// chkDate
			// 
			this.chkDate.Checked = false;
			this.chkDate.CheckState = System.Windows.Forms.CheckState.Unchecked;
			this.chkDate.Dock = System.Windows.Forms.DockStyle.Top;
			this.chkDate.Location = new System.Drawing.Point(0, 221);
			this.chkDate.Name = "chkDate";
			this.chkDate.Size = new System.Drawing.Size(664, 16);
			this.chkDate.TabIndex = 11;
			this.chkDate.Text = "Specify date";
			this.chkDate.CheckedChanged += new System.EventHandler(this.chkDate_CheckedChanged);
			// 
			// chkWeek
			// 
			this.chkWeek.Checked = false;
			this.chkWeek.CheckState = System.Windows.Forms.CheckState.Unchecked;
			this.chkWeek.Dock = System.Windows.Forms.DockStyle.Top;
			this.chkWeek.Location = new System.Drawing.Point(0, 0);
			this.chkWeek.Name = "chkWeek";
			this.chkWeek.Size = new System.Drawing.Size(664, 16);
			this.chkWeek.TabIndex = 10;
			this.chkWeek.Text = "Specify days of the week";
			this.chkWeek.CheckedChanged += new System.EventHandler(this.chkWeek_CheckedChanged);
			// 
			// picCaption
			// 
			this.picCaption.Image = ((System.Drawing.Image)(resources.GetObject("picCaption.Image")));
			this.picCaption.Location = new System.Drawing.Point(4, 336);
			this.picCaption.Name = "picCaption";
			this.picCaption.Size = new System.Drawing.Size(28, 32);
			this.picCaption.TabIndex = 12;
			this.picCaption.TabStop = false;
			this.picCaption.Visible = false;
			// 
			// ucStep1
			// 
			this.BackColor = System.Drawing.SystemColors.Window;
			this.Controls.Add(this.picCaption);
			this.Controls.Add(this.panelOptionsNew);
			this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Name = "ucStep1";
			this.Size = new System.Drawing.Size(664, 372);
			this.panelWeek.ResumeLayout(false);
			this.panelOptionsNew.ResumeLayout(false);
			this.panelIgnoreYear.ResumeLayout(false);
			this.panelDateNew.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.comboDate.DropDownControl)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.comboDate)).EndInit();
			this.comboDate.ResumeLayout(false);
			this.calendarDate1.ResumeLayout(false);
			this.calendarDate2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.picCaption)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
