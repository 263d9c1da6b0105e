// Stand-in for Xceed.Editors (not served by any registry): the calendar, a panel holding a Windows
// Forms MonthCalendar, and the date picker, a text editor that drops it down. Written from the callers only.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Xceed.Editors
{
	/// <summary>The buttons of a calendar's month title; the MonthCalendar draws its own.</summary>
	public class CalendarMonthHeader
	{
		public int Height { get; set; }
		public WinButton NextButton { get; } = new WinButton { Visible = false };
		public WinButton PreviousButton { get; } = new WinButton { Visible = false };
		public WinButton TitleButton { get; } = new WinButton { Visible = false };
	}

	public class CalendarWeekDaysHeader
	{
		readonly MonthCalendar calendar;
		internal CalendarWeekDaysHeader(MonthCalendar calendar) { this.calendar = calendar; }
		public Font Font
		{
			get { return calendar.Font; }
			set { calendar.Font = value; }
		}
	}

	public class WinCalendar : Panel
	{
		public Xceed.UI.UIStyle UIStyle { get; set; }
		readonly MonthCalendar calendar = new MonthCalendar { MaxSelectionCount = 1, ShowToday = false };
		Margins margins;
		WinButton todayButton, noneButton;

		public WinCalendar()
		{
			Controls.Add(calendar);
			WeekDaysHeader = new CalendarWeekDaysHeader(calendar);
			calendar.DateChanged += (s, e) => OnDateChanged();
			calendar.DateSelected += (s, e) => DropDown.CloseFor(this);
			Size = PreferredCalendarSize;
		}

		Size PreferredCalendarSize => new Size(calendar.Width + margins.Left + margins.Right, calendar.Height + margins.Top + margins.Bottom);

		public CalendarMonthHeader MonthHeader { get; } = new CalendarMonthHeader();
		public CalendarWeekDaysHeader WeekDaysHeader { get; }
		public DateTime CurrentDate { get; set; } = DateTime.Today;

		public Margins Margins
		{
			get { return margins; }
			set { margins = value; calendar.Location = new Point(value.Left, value.Top); Size = Size; }
		}

		public event SelectedDateChangedEventHandler SelectedDateChanged;

		DateTime selectedDate = DateTime.Today;
		public DateTime SelectedDate
		{
			get { return selectedDate; }
			set { calendar.SetDate(value); OnDateChanged(); }
		}

		void OnDateChanged()
		{
			DateTime old = selectedDate;
			selectedDate = calendar.SelectionStart.Date;
			CurrentDate = selectedDate;
			if (old != selectedDate) SelectedDateChanged?.Invoke(this, new SelectedDateChangedEventArgs(old, selectedDate));
		}

		public WinButton TodayButton
		{
			get { return todayButton ?? (todayButton = new WinButton()); }
			set { todayButton = value; if (value != null) value.Click += (s, e) => { SelectedDate = DateTime.Today; DropDown.CloseFor(this); }; }
		}

		public WinButton NoneButton
		{
			get { return noneButton ?? (noneButton = new WinButton()); }
			set { noneButton = value; }
		}

		// The MonthCalendar has a fixed size, so the calendar is never made smaller than it plus the margins.
		protected override void SetBoundsCore(int x, int y, int width, int height, BoundsSpecified specified)
		{
			Size min = PreferredCalendarSize;
			base.SetBoundsCore(x, y, Math.Max(width, min.Width), Math.Max(height, min.Height), specified);
		}

		protected override void OnLayout(LayoutEventArgs e)
		{
			base.OnLayout(e);
			// Buttons placed in the bottom margin keep their distance from the bottom edge.
			if (todayButton != null && todayButton.Parent == this) todayButton.Top = Height - margins.Bottom + 1;
			if (noneButton != null && noneButton.Parent == this) noneButton.Top = Height - margins.Bottom + 1;
		}
	}

	public class WinDatePicker : WinTextBox
	{
		DateTime? value;

		public WinDatePicker()
		{
			DropDownControl.SelectedDateChanged += (s, e) => Value = e.NewDate;
			TextBoxArea.Leave += (s, e) => { DateTime d; if (DateTime.TryParse(TextBoxArea.Text, out d)) Value = d; else Show(); };
		}

		protected override Control CreateDropDownControl() => new WinCalendar();

		public new WinCalendar DropDownControl => (WinCalendar)base.DropDownControl;

		public event EventHandler ValueChanged;

		public object Value
		{
			get { return value; }
			set
			{
				DateTime? v = value == null || value is DBNull ? (DateTime?)null : Convert.ToDateTime(value);
				bool changed = v != this.value;
				this.value = v;
				if (v.HasValue && DropDownControl.SelectedDate != v.Value.Date) DropDownControl.SelectedDate = v.Value;
				Show();
				if (changed) ValueChanged?.Invoke(this, EventArgs.Empty);
			}
		}

		new void Show() => TextBoxArea.Text = value.HasValue ? value.Value.ToShortDateString() : "";
	}
}
