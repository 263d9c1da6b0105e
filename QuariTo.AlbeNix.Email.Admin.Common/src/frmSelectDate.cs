namespace QuariTo.AlbeNix.Email.Admin.Common
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;

	using QuariTo.AlbeNix.Email.Resources;

	/// <summary>
	/// Picks one day between MinDate and MaxDate; SelectedDate holds the day chosen.
	/// </summary>
	public class frmSelectDate : System.Windows.Forms.Form
	{
		private MonthCalendar calendar;
		private Button btnOK;
		private Button btnCancel;
		private DateTime _minDate = DateTime.MinValue;
		private DateTime _maxDate = DateTime.MaxValue;
		private DateTime _selectedDate = DateTime.Today;

		public frmSelectDate()
		{
			InitializeComponent();
			FontUtils.UpdateFont(this);
			this.Text = ResourceUtils.GetString("FRM_SELECTDATE_CAPTION");
			this.btnOK.Text = ResourceUtils.GetString("BTN_OK");
			this.btnCancel.Text = ResourceUtils.GetString("BTN_CANCEL");
		}

		public DateTime MinDate
		{
			get { return _minDate; }
			set { _minDate = value.Date; }
		}

		public DateTime MaxDate
		{
			get { return _maxDate; }
			set { _maxDate = value.Date; }
		}

		public DateTime SelectedDate
		{
			get { return _selectedDate; }
			set { _selectedDate = value.Date; }
		}

		protected override void OnLoad(EventArgs e)
		{
			// The calendar takes its own limits as bounds, so they are applied inside them.
			calendar.MinDate = _minDate < calendar.MinDate ? calendar.MinDate : _minDate;
			calendar.MaxDate = _maxDate > calendar.MaxDate ? calendar.MaxDate : _maxDate;
			DateTime d = _selectedDate < calendar.MinDate ? calendar.MinDate : (_selectedDate > calendar.MaxDate ? calendar.MaxDate : _selectedDate);
			calendar.SetDate(d);
			base.OnLoad(e);
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			_selectedDate = calendar.SelectionStart.Date;
		}

		private void InitializeComponent()
		{
			this.calendar = new MonthCalendar();
			this.btnOK = new Button();
			this.btnCancel = new Button();
			this.SuspendLayout();
			this.calendar.Location = new Point(12, 12);
			this.calendar.MaxSelectionCount = 1;
			this.btnOK.DialogResult = DialogResult.OK;
			this.btnOK.Location = new Point(12, 190);
			this.btnOK.Size = new Size(75, 25);
			this.btnOK.Click += new EventHandler(this.btnOK_Click);
			this.btnCancel.DialogResult = DialogResult.Cancel;
			this.btnCancel.Location = new Point(93, 190);
			this.btnCancel.Size = new Size(75, 25);
			this.AcceptButton = this.btnOK;
			this.CancelButton = this.btnCancel;
			this.AutoSize = true;
			this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			this.Padding = new Padding(0, 0, 12, 12);
			this.Controls.AddRange(new Control[] { this.calendar, this.btnOK, this.btnCancel });
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.ResumeLayout(false);
		}
	}
}
