/*
 * Lets a user switch automatic generation of one report on or off, edit its schedule, and write
 * the result back through TableSqlReport. The constructor builds the designer layout, fills every
 * label and list from resources, and sets defaults. It then calls FillInformation, which copies
 * any stored schedule from the report into the controls. While the dialog is open,
 * comboInterval_SelectedIndexChanged shows one of three schedule panels, and the check-box and
 * radio handlers enable the parts that apply. btnOK_Click validates only the visible choices,
 * replaces the report's AutoGenerate with an object built from every control, saves it and closes
 * with OK; combo positions double as enum values both ways, so list order is part of the stored
 * data.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Xceed.Editors;

using QuariTo.Common;
using QuariTo.Data.Common;
using QuariTo.AlbeNix.Email.Admin;
using QuariTo.AlbeNix.Email.Admin.Common;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Resources;

namespace QuariTo.AlbeNix.Email.Admin.Component {
	/// <summary>
	/// Dialog to set up automatic generation of a report.
	/// </summary>
	public class frmAutoGen : System.Windows.Forms.Form {
		private System.Windows.Forms.Panel panelCaption;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.Panel panelCaption_Sep1;
		private System.Windows.Forms.Panel panelCaption_Sep2;
		private System.Windows.Forms.Panel panel1;
		private System.ComponentModel.Container components;
		private System.Windows.Forms.Label lblTitleDesc;
		private System.Windows.Forms.Label lblTitle;
		/// <summary>
		/// Its state decides both whether panelOptions can be edited and whether OK stores a new
		/// schedule or null.
		/// </summary>
		private Xceed.Editors.WinCheckBox chkAutoGen;
		private Xceed.Editors.WinPanel panelButtons;
		private Xceed.Editors.WinButton btnOK;
		private System.Windows.Forms.Panel panelButtonsSep1;
		private Xceed.Editors.WinButton btnCancel;
		private Xceed.Editors.WinButton btnHelp;
		private Xceed.Editors.WinPanel panelButtonsTop1;
		private System.Windows.Forms.Panel panelButtonsTop2;
		private System.Windows.Forms.Panel panel7;
		private System.Windows.Forms.Panel panel3;
		private System.Windows.Forms.Panel panel4;
		private System.Windows.Forms.Panel panelInterval;
		/// <summary>
		/// Its SelectedIndexChanged handler picks which schedule panel is shown.
		/// </summary>
		private Xceed.Editors.WinComboBox comboInterval;
		/// <summary>
		/// Drop-down arrow button of comboInterval, assigned as its DropDownButton in the designer
		/// code.
		/// </summary>
		private Xceed.Editors.WinButton btnInterval;
		private System.Windows.Forms.Label lblInterval;
		private System.Windows.Forms.Panel panel8;
		private Xceed.Editors.WinPanel panelStart;
		/// <summary>
		/// Load writes and save reads this box's RawText, not its Text, so the colon from the mask
		/// is never part of the stored value.
		/// </summary>
		private Xceed.Editors.WinTextBox txtStartTime;
		private System.Windows.Forms.Label lblStartTime;
		/// <summary>
		/// Day check boxes for the Daily choice. The designer leaves this panel visible and hides
		/// the other two, so it is the one shown before any interval switch.
		/// </summary>
		private System.Windows.Forms.Panel panelDaysCheck;
		private Xceed.Editors.WinPanel winPanel9;
		private Xceed.Editors.WinCheckBox chkFriday;
		private Xceed.Editors.WinCheckBox chkThursday;
		private Xceed.Editors.WinCheckBox chkWednesday;
		private Xceed.Editors.WinCheckBox chkTuesday;
		private Xceed.Editors.WinCheckBox chkMonday;
		private Xceed.Editors.WinPanel winPanel10;
		private Xceed.Editors.WinCheckBox chkSunday;
		private Xceed.Editors.WinCheckBox chkSaturday;
		private System.Windows.Forms.Panel panel10;
		private System.Windows.Forms.Label lblDaysCheck;
		/// <summary>
		/// Weekday radios for the Weekly choice. All seven share this parent, so checking one
		/// clears the others.
		/// </summary>
		private System.Windows.Forms.Panel panelDaysRadio;
		private System.Windows.Forms.Label lblDaysRadio;
		private System.Windows.Forms.RadioButton radioMonday;
		private System.Windows.Forms.RadioButton radioTuesday;
		private System.Windows.Forms.RadioButton radioWednesday;
		private System.Windows.Forms.RadioButton radioThursday;
		private System.Windows.Forms.RadioButton radioFriday;
		private System.Windows.Forms.RadioButton radioSaturday;
		private System.Windows.Forms.RadioButton radioSunday;
		/// <summary>
		/// Monthly choice: the day-or-weekday mode at the top and the twelve month boxes below.
		/// </summary>
		private System.Windows.Forms.Panel panelMonths;
		private Xceed.Editors.WinPanel winPanel2;
		private Xceed.Editors.WinCheckBox chkAug;
		private Xceed.Editors.WinCheckBox chkJul;
		private Xceed.Editors.WinPanel winPanel3;
		private Xceed.Editors.WinCheckBox chkMar;
		private Xceed.Editors.WinCheckBox chkFeb;
		private Xceed.Editors.WinCheckBox chkJan;
		private Xceed.Editors.WinCheckBox chkSep;
		private Xceed.Editors.WinPanel winPanel4;
		private Xceed.Editors.WinCheckBox chkJun;
		private Xceed.Editors.WinCheckBox chkMay;
		private Xceed.Editors.WinCheckBox chkApr;
		private Xceed.Editors.WinPanel winPanel5;
		private Xceed.Editors.WinCheckBox chkDec;
		private Xceed.Editors.WinCheckBox chkNov;
		private Xceed.Editors.WinCheckBox chkOct;
		private System.Windows.Forms.Panel panel11;
		/// <summary>
		/// Pairs with radioMonthsThe inside panel11, a parent apart from the weekday radios, so the
		/// two groups never clear each other. The designer checks this one before wiring its
		/// handler, so comboMonthsDayNo starts enabled and the week combos start disabled.
		/// </summary>
		private System.Windows.Forms.RadioButton radioMonthsDay;
		private Xceed.Editors.WinPanel panelOptionsDate;
		/// <summary>
		/// Drop-down arrow button of comboMonthsDayNo in the designer code, not a separate action.
		/// </summary>
		private Xceed.Editors.WinButton btnSendReport;
		/// <summary>
		/// Drop-down arrow button of comboMonthsWeekNo.
		/// </summary>
		private Xceed.Editors.WinButton winButton1;
		/// <summary>
		/// Drop-down arrow button of comboMonthsDayName.
		/// </summary>
		private Xceed.Editors.WinButton winButton2;
		/// <summary>
		/// Holds every schedule, format and recipient control. The designer starts it disabled and
		/// only chkAutoGen_CheckedChanged enables it.
		/// </summary>
		private Xceed.Editors.WinPanel panelOptions;
		private Xceed.Editors.WinPanel winPanel1;
		/// <summary>
		/// Free-text recipient list, parsed into a RecipientList at OK; btnTo_Click replaces its
		/// whole text.
		/// </summary>
		private Xceed.Editors.WinTextBox txtTo;
		private Xceed.Editors.WinButton btnTo;
		private System.Windows.Forms.Panel panel5;
		private System.Windows.Forms.Panel panel12;
		/// <summary>
		/// Drop-down arrow button of comboFormat.
		/// </summary>
		private Xceed.Editors.WinButton winButton3;
		private System.Windows.Forms.Label lblFormat;
		private System.Windows.Forms.Panel panel9;
		private Xceed.Editors.WinComboBox comboFormat;
		private System.Windows.Forms.Label lblMonths;
		/// <summary>
		/// Monday-first day list, unlike DayOfWeek where Sunday is 0, so load and save shift the
		/// index to match.
		/// </summary>
		private Xceed.Editors.WinComboBox comboMonthsDayName;
		private Xceed.Editors.WinComboBox comboMonthsWeekNo;
		private Xceed.Editors.WinComboBox comboMonthsDayNo;
		private System.Windows.Forms.RadioButton radioMonthsThe;
		private Xceed.Editors.WinPanel winPanel6;
		private System.Windows.Forms.Label lblTo;

		/// <summary>
		/// The installation gives the Users component, the current user and the connection used to
		/// save.
		/// </summary>
		IAlbeNixEmailInstallation _installation;
		/// <summary>
		/// The report is edited in place; the caller's object holds the new settings after OK.
		/// </summary>
		ISqlReport _report;

		/// <summary>
		/// The designer layout and font come first, then the localized texts and defaults, and last
		/// the values read from the report.
		/// </summary>
		public frmAutoGen(
			IAlbeNixEmailInstallation installation,
			ISqlReport report) {
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			//
			// Make sure we use the appropriate font
			//
			FontUtils.UpdateFont(this);
			//
			// Fill dialog
			//
			_installation = installation;
			_report = report;
			// Resource keys give every visible text; the designer strings are replaced here.
			this.Text = ResourceUtils.GetString("PP4_REPORTS_FRMAUTOGENERATE_CAPTION");
			this.lblTitle.Text = ResourceUtils.GetString("PP4_REPORTS_FRMAUTOGENERATE_LBLTITLE");
			this.lblTitleDesc.Text = ResourceUtils.GetString("PP4_REPORTS_FRMAUTOGENERATE_LBLTITLEDESC");
			this.chkAutoGen.Text = ResourceUtils.GetString("PP4_REPORTS_FRMAUTOGENERATE_CHKAUTOGEN");
			this.lblInterval.Text = ResourceUtils.GetString("PP4_REPORTS_FRMAUTOGENERATE_LBLSENDREPORT");

			// The interval stored on the report caps the choices: Daily adds one item, Weekly two
			// and Monthly three. Item position is the SqlReportAutoGenerateTypeEnum value used at
			// load and save, so the order Daily, Weekly, Monthly must be kept.
			switch (_report.AutoGenerateInterval) {
				// Daily gives one item, so only index 0 exists.
				case SqlReportAutoGenerateIntervalEnum.Daily:
					this.comboInterval.Items.Add(ResourceUtils.GetString("PP4_REPORTS_FRMAUTOGENERATE_COMBODAILY"));
					// Shrinks the drop-down to fit the fewer items. The Monthly case keeps the
					// designer height.
					this.comboInterval.DropDownSize = new Size(this.comboInterval.DropDownSize.Width, 18);
					// Reapplies the dialog font to the combo after the drop-down is resized, as
					// the Weekly case does.
					FontUtils.UpdateFont(this.comboInterval);
					break;
				case SqlReportAutoGenerateIntervalEnum.Weekly:
					this.comboInterval.Items.Add(ResourceUtils.GetString("PP4_REPORTS_FRMAUTOGENERATE_COMBODAILY"));
					this.comboInterval.Items.Add(ResourceUtils.GetString("PP4_REPORTS_FRMAUTOGENERATE_COMBOWEEKLY"));
					// The designer drop-down height is 48 for three items; 34 here fits two.
					this.comboInterval.DropDownSize = new Size(this.comboInterval.DropDownSize.Width, 34);
					FontUtils.UpdateFont(this.comboInterval);
					break;
				// Monthly offers all three. No default case exists, so any other interval value
				// adds no items.
				case SqlReportAutoGenerateIntervalEnum.Monthly:
					this.comboInterval.Items.Add(ResourceUtils.GetString("PP4_REPORTS_FRMAUTOGENERATE_COMBODAILY"));
					this.comboInterval.Items.Add(ResourceUtils.GetString("PP4_REPORTS_FRMAUTOGENERATE_COMBOWEEKLY"));
					this.comboInterval.Items.Add(ResourceUtils.GetString("PP4_REPORTS_FRMAUTOGENERATE_COMBOMONTHLY"));
					break;
			}
			// Selects Daily in every case; FillInformation may replace it with the stored type.
			this.comboInterval.SelectedIndex = 0;
			this.lblStartTime.Text = ResourceUtils.GetString("PP4_REPORTS_FRMAUTOGENERATE_LBLSTATTIME");
			// The mask "99:99" keeps the colon out of RawText, so 09:30 is held as "0930". The
			// save check needs exactly four characters here.
			this.txtStartTime.TextBoxArea.RawText = "0000";
			this.lblFormat.Text = ResourceUtils.GetString("PP4_REPORTS_FRMAUTOGENERATE_LBLFORMAT");
			this.comboFormat.Items.Add(ResourceUtils.GetString("PP4_REPORTS_FRMAUTOGENERATE_COMBOFORMAT_PDF"));
			this.comboFormat.Items.Add(ResourceUtils.GetString("PP4_REPORTS_FRMAUTOGENERATE_COMBOFORMAT_XLS"));
			this.comboFormat.Items.Add(ResourceUtils.GetString("PP4_REPORTS_FRMAUTOGENERATE_COMBOFORMAT_DOC"));
			this.comboFormat.Items.Add(ResourceUtils.GetString("PP4_REPORTS_FRMAUTOGENERATE_COMBOFORMAT_RTF"));
			// Format item position is cast to SqlReportAutoGenerateFormatEnum at save and read
			// back from it at load. The PDF, XLS, DOC, RTF order must match that enum.
			this.comboFormat.SelectedIndex = 0;
			this.lblTo.Text = ResourceUtils.GetString("PP4_REPORTS_FRMAUTOGENERATE_LBLTO");
			this.lblDaysCheck.Text = ResourceUtils.GetString("PP4_REPORTS_FRMAUTOGENERATE_LBLDAYSOFWEEK");
			// The check boxes, the radios and the day-name combo reuse the same seven day resource
			// keys.
			this.chkMonday.Text = ResourceUtils.GetString("PP4_REPORTS_FRMAUTOGENERATE_DAYSOFWEEK_MON");
			this.chkTuesday.Text = ResourceUtils.GetString("PP4_REPORTS_FRMAUTOGENERATE_DAYSOFWEEK_TUE");
			this.chkWednesday.Text = ResourceUtils.GetString("PP4_REPORTS_FRMAUTOGENERATE_DAYSOFWEEK_WED");
			this.chkThursday.Text = ResourceUtils.GetString("PP4_REPORTS_FRMAUTOGENERATE_DAYSOFWEEK_THU");
			this.chkFriday.Text = ResourceUtils.GetString("PP4_REPORTS_FRMAUTOGENERATE_DAYSOFWEEK_FRI");
			this.chkSaturday.Text = ResourceUtils.GetString("PP4_REPORTS_FRMAUTOGENERATE_DAYSOFWEEK_SAT");
			this.chkSunday.Text = ResourceUtils.GetString("PP4_REPORTS_FRMAUTOGENERATE_DAYSOFWEEK_SUN");
			// All days and months start checked. FillInformation overwrites only the controls of
			// the stored type, so the others keep these defaults and are saved with them.
			this.chkMonday.Checked = true;
			this.chkTuesday.Checked = true;
			this.chkWednesday.Checked = true;
			this.chkThursday.Checked = true;
			this.chkFriday.Checked = true;
			this.chkSaturday.Checked = true;
			this.chkSunday.Checked = true;
			this.lblDaysRadio.Text = ResourceUtils.GetString("PP4_REPORTS_FRMAUTOGENERATE_LBLDAYOFWEEK");
			this.radioMonday.Text = ResourceUtils.GetString("PP4_REPORTS_FRMAUTOGENERATE_DAYSOFWEEK_MON");
			this.radioTuesday.Text = ResourceUtils.GetString("PP4_REPORTS_FRMAUTOGENERATE_DAYSOFWEEK_TUE");
			this.radioWednesday.Text = ResourceUtils.GetString("PP4_REPORTS_FRMAUTOGENERATE_DAYSOFWEEK_WED");
			this.radioThursday.Text = ResourceUtils.GetString("PP4_REPORTS_FRMAUTOGENERATE_DAYSOFWEEK_THU");
			this.radioFriday.Text = ResourceUtils.GetString("PP4_REPORTS_FRMAUTOGENERATE_DAYSOFWEEK_FRI");
			this.radioSaturday.Text = ResourceUtils.GetString("PP4_REPORTS_FRMAUTOGENERATE_DAYSOFWEEK_SAT");
			this.radioSunday.Text = ResourceUtils.GetString("PP4_REPORTS_FRMAUTOGENERATE_DAYSOFWEEK_SUN");
			// Monday is the default for the weekly choice, matching the fallback used at save.
			this.radioMonday.Checked = true;
			// radioMonthsDay and radioMonthsThe label the two monthly modes; which one is checked
			// decides the MonthType saved.
			this.radioMonthsDay.Text = ResourceUtils.GetString("PP4_REPORTS_FRMAUTOGENERATE_RADIODAY");
			int i;
			// Days 1 to 31 give index = day - 1, which load and save both rely on. The list does
			// not vary with month length.
			for (i = 1; i < 32; i++)
				this.comboMonthsDayNo.Items.Add(i.ToString());
			// Day 1 is the default, saved as index 0 + 1 = 1 when nothing is loaded.
			this.comboMonthsDayNo.SelectedIndex = 0;
			this.radioMonthsThe.Text = ResourceUtils.GetString("PP4_REPORTS_FRMAUTOGENERATE_RADIOWEEKDAY");
			// Week position is cast to MonthWeekEnum at save and read back at load, so this order
			// must match that enum.
			this.comboMonthsWeekNo.Items.Add(ResourceUtils.GetString("PP4_REPORTS_FRMAUTOGENERATE_COMBOWEEKNO_FIRST"));
			this.comboMonthsWeekNo.Items.Add(ResourceUtils.GetString("PP4_REPORTS_FRMAUTOGENERATE_COMBOWEEKNO_SECOND"));
			this.comboMonthsWeekNo.Items.Add(ResourceUtils.GetString("PP4_REPORTS_FRMAUTOGENERATE_COMBOWEEKNO_THIRD"));
			this.comboMonthsWeekNo.Items.Add(ResourceUtils.GetString("PP4_REPORTS_FRMAUTOGENERATE_COMBOWEEKNO_FOURTH"));
			this.comboMonthsWeekNo.Items.Add(ResourceUtils.GetString("PP4_REPORTS_FRMAUTOGENERATE_COMBOWEEKNO_LAST"));
			// First week is the default position.
			this.comboMonthsWeekNo.SelectedIndex = 0;
			this.comboMonthsDayName.Items.Add(ResourceUtils.GetString("PP4_REPORTS_FRMAUTOGENERATE_DAYSOFWEEK_MON"));
			this.comboMonthsDayName.Items.Add(ResourceUtils.GetString("PP4_REPORTS_FRMAUTOGENERATE_DAYSOFWEEK_TUE"));
			this.comboMonthsDayName.Items.Add(ResourceUtils.GetString("PP4_REPORTS_FRMAUTOGENERATE_DAYSOFWEEK_WED"));			
			this.comboMonthsDayName.Items.Add(ResourceUtils.GetString("PP4_REPORTS_FRMAUTOGENERATE_DAYSOFWEEK_THU"));
			this.comboMonthsDayName.Items.Add(ResourceUtils.GetString("PP4_REPORTS_FRMAUTOGENERATE_DAYSOFWEEK_FRI"));
			this.comboMonthsDayName.Items.Add(ResourceUtils.GetString("PP4_REPORTS_FRMAUTOGENERATE_DAYSOFWEEK_SAT"));
			this.comboMonthsDayName.Items.Add(ResourceUtils.GetString("PP4_REPORTS_FRMAUTOGENERATE_DAYSOFWEEK_SUN"));
			// Index 0 is Monday, and save turns it into DayOfWeek (0 + 1) % 7 = 1, Monday.
			this.comboMonthsDayName.SelectedIndex = 0;
			this.lblMonths.Text = ResourceUtils.GetString("PP4_REPORTS_FRMAUTOGENERATE_LBLMONSTHS");
			this.chkJan.Text = ResourceUtils.GetString("PP4_REPORTS_FRMAUTOGENERATE_MONTHSHORT_JAN");
			this.chkFeb.Text = ResourceUtils.GetString("PP4_REPORTS_FRMAUTOGENERATE_MONTHSHORT_FEB");
			this.chkMar.Text = ResourceUtils.GetString("PP4_REPORTS_FRMAUTOGENERATE_MONTHSHORT_MAR");
			this.chkApr.Text = ResourceUtils.GetString("PP4_REPORTS_FRMAUTOGENERATE_MONTHSHORT_APR");
			this.chkMay.Text = ResourceUtils.GetString("PP4_REPORTS_FRMAUTOGENERATE_MONTHSHORT_MAY");
			this.chkJun.Text = ResourceUtils.GetString("PP4_REPORTS_FRMAUTOGENERATE_MONTHSHORT_JUN");
			this.chkJul.Text = ResourceUtils.GetString("PP4_REPORTS_FRMAUTOGENERATE_MONTHSHORT_JUL");
			this.chkAug.Text = ResourceUtils.GetString("PP4_REPORTS_FRMAUTOGENERATE_MONTHSHORT_AUG");
			this.chkSep.Text = ResourceUtils.GetString("PP4_REPORTS_FRMAUTOGENERATE_MONTHSHORT_SEP");
			this.chkOct.Text = ResourceUtils.GetString("PP4_REPORTS_FRMAUTOGENERATE_MONTHSHORT_OCT");
			this.chkNov.Text = ResourceUtils.GetString("PP4_REPORTS_FRMAUTOGENERATE_MONTHSHORT_NOV");
			this.chkDec.Text = ResourceUtils.GetString("PP4_REPORTS_FRMAUTOGENERATE_MONTHSHORT_DEC");
			this.chkJan.Checked = true;
			this.chkFeb.Checked = true;
			this.chkMar.Checked = true;
			this.chkApr.Checked = true;
			this.chkMay.Checked = true;
			this.chkJun.Checked = true;
			this.chkJul.Checked = true;
			this.chkAug.Checked = true;
			this.chkSep.Checked = true;
			this.chkOct.Checked = true;
			this.chkNov.Checked = true;
			this.chkDec.Checked = true;
			this.btnOK.Text = ResourceUtils.GetString("BTN_OK");
			this.btnCancel.Text = ResourceUtils.GetString("BTN_CANCEL");
			this.btnHelp.Text = ResourceUtils.GetString("BTN_HELP");
			// Must run after every combo is filled, since it sets SelectedIndex on them.
			FillInformation();
		}
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing ) {
			if( disposing ) {
				if( components != null )
					components.Dispose();
				}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Runs once, from the end of the constructor. With no stored schedule it only leaves the
		/// box unchecked, so every constructor default stays and panelOptions stays disabled.
		/// Otherwise the shared fields load first and then only the controls for the stored type.
		/// </summary>
		void FillInformation() {
			// A null AutoGenerate means auto-generation is off. Checking the box raises
			// chkAutoGen_CheckedChanged, which enables the options panel that the designer leaves
			// disabled.
			this.chkAutoGen.Checked = (_report.AutoGenerate != null);
			if (this.chkAutoGen.Checked == true) {
				// The stored Type is used as an index into the interval items added in the
				// constructor, so it has to be below their count.
				this.comboInterval.SelectedIndex = (int) _report.AutoGenerate.Type;
				// Recipients are joined with semicolons for editing, and OK rebuilds the list from
				// this text.
				this.txtTo.Text = _report.AutoGenerate.Recipients.Format(RecipientListTypeEnum.Semicolon);
				// The stored start goes back into the masked box and must come out as the
				// four-digit RawText that HourMinute is built from at save.
				this.txtStartTime.TextBoxArea.RawText = _report.AutoGenerate.Start.ToString();
				// Relies on the PDF, XLS, DOC, RTF positions set in the constructor, so the stored
				// value has to be below four.
				this.comboFormat.SelectedIndex = (int) _report.AutoGenerate.Format;
				switch (_report.AutoGenerate.Type) {
					case SqlReportAutoGenerateTypeEnum.Days:
						// Each stored day flag maps straight onto its box, including all false,
						// which OK then rejects if Daily stays chosen.
						this.chkMonday.Checked = _report.AutoGenerate.Days.Mon;
						this.chkTuesday.Checked = _report.AutoGenerate.Days.Tue;
						this.chkWednesday.Checked = _report.AutoGenerate.Days.Wed;
						this.chkThursday.Checked = _report.AutoGenerate.Days.Thu;
						this.chkFriday.Checked = _report.AutoGenerate.Days.Fri;
						this.chkSaturday.Checked = _report.AutoGenerate.Days.Sat;
						this.chkSunday.Checked = _report.AutoGenerate.Days.Sun;
						break;
					case SqlReportAutoGenerateTypeEnum.Weeks:
						// Checking one radio clears the Monday radio set by the constructor, since
						// all seven share one parent. A value outside the seven cases leaves
						// Monday checked.
						switch (_report.AutoGenerate.Weekday) {
							case DayOfWeek.Monday:
								this.radioMonday.Checked = true;
								break;
							case DayOfWeek.Tuesday:
								this.radioTuesday.Checked = true;
								break;
							case DayOfWeek.Wednesday:
								this.radioWednesday.Checked = true;
								break;
							case DayOfWeek.Thursday:
								this.radioThursday.Checked = true;
								break;
							case DayOfWeek.Friday:
								this.radioFriday.Checked = true;
								break;
							case DayOfWeek.Saturday:
								this.radioSaturday.Checked = true;
								break;
							case DayOfWeek.Sunday:
								this.radioSunday.Checked = true;
								break;
						}
						break;
					case SqlReportAutoGenerateTypeEnum.Months:
						switch (_report.AutoGenerate.MonthType) {
							case SqlReportAutoGenerateMonthTypeEnum.Day:
								// Already checked by the designer, so no change event fires and
								// the designer's combo enable state stays.
								this.radioMonthsDay.Checked = true;
								// MonthDay is 1-based, and the day combo holds 1 to 31 at indexes
								// 0 to 30.
								this.comboMonthsDayNo.SelectedIndex = _report.AutoGenerate.MonthDay - 1;
								break;
							case SqlReportAutoGenerateMonthTypeEnum.Weekday:
								// This clears radioMonthsDay, so both radio handlers run: the
								// day-number combo is disabled and the week and day-name combos
								// are enabled.
								this.radioMonthsThe.Checked = true;
								// The week position maps straight onto the First to Last items.
								this.comboMonthsWeekNo.SelectedIndex = (int) _report.AutoGenerate.MonthWeek;
								// Using DayOfWeek numbering (Sunday 0, Monday 1), Monday gives (1
								// + 6) % 7 = 0 and Sunday gives (0 + 6) % 7 = 6. Save reverses
								// this with (index + 1) % 7, so index 6 goes back to 0, Sunday.
								this.comboMonthsDayName.SelectedIndex = ((int) _report.AutoGenerate.MonthWeekDay + 6) % 7;
								break;
						}
						// Months are loaded only for the Months type. Otherwise the constructor's
						// all-checked defaults stay.
						this.chkJan.Checked = _report.AutoGenerate.Months.Jan;
						this.chkFeb.Checked = _report.AutoGenerate.Months.Feb;
						this.chkMar.Checked = _report.AutoGenerate.Months.Mar;
						this.chkApr.Checked = _report.AutoGenerate.Months.Apr;
						this.chkMay.Checked = _report.AutoGenerate.Months.May;
						this.chkJun.Checked = _report.AutoGenerate.Months.Jun;
						this.chkJul.Checked = _report.AutoGenerate.Months.Jul;
						this.chkAug.Checked = _report.AutoGenerate.Months.Aug;
						this.chkSep.Checked = _report.AutoGenerate.Months.Sep;
						this.chkOct.Checked = _report.AutoGenerate.Months.Oct;
						this.chkNov.Checked = _report.AutoGenerate.Months.Nov;
						this.chkDec.Checked = _report.AutoGenerate.Months.Dec;
						break;
				}
			}
		}

		/// <summary>
		/// The whole options area follows the check box, so nothing below it can be edited while
		/// auto-generation is off.
		/// </summary>
		private void chkAutoGen_CheckedChanged(object sender, System.EventArgs e) {
			this.panelOptions.Enabled = this.chkAutoGen.Checked;
		}

		/// <summary>
		/// The text area is read-only with no free text, so a click on it opens or closes the list
		/// instead of editing.
		/// </summary>
		private void comboInterval_TextBoxArea_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e) {
			this.comboInterval.DroppedDown = !this.comboInterval.DroppedDown;
		}

		/// <summary>
		/// The case numbers follow the interval item order. The chosen panel is docked to fill and
		/// brought to the front, so only one of the three schedule panels shows at a time.
		/// </summary>
		private void comboInterval_SelectedIndexChanged(object sender, System.EventArgs e) {
			// An index of -1 or above 2 matches no case and leaves the panels as they are.
			switch (this.comboInterval.SelectedIndex) {
				case 0:
					this.panelDaysCheck.Dock = DockStyle.Fill;
					this.panelDaysCheck.BringToFront();
					this.panelDaysCheck.Visible = true;
					this.panelDaysRadio.Visible = false;
					this.panelMonths.Visible = false;
					break;
				case 1:
					this.panelDaysRadio.Dock = DockStyle.Fill;
					this.panelDaysRadio.BringToFront();
					this.panelDaysRadio.Visible = true;
					this.panelDaysCheck.Visible = false;
					this.panelMonths.Visible = false;
					break;
				case 2:
					this.panelMonths.Dock = DockStyle.Fill;
					this.panelMonths.BringToFront();
					this.panelMonths.Visible = true;
					this.panelDaysRadio.Visible = false;
					this.panelDaysCheck.Visible = false;
					break;
			}
		}

		/// <summary>
		/// Same toggle as the interval combo: the format text area is read-only, so a click only
		/// opens or closes the list.
		/// </summary>
		private void comboFormat_TextBoxArea_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e) {
			this.comboFormat.DroppedDown = !this.comboFormat.DroppedDown;
		}

		/// <summary>
		/// Only the combo for the chosen monthly mode is enabled; the other keeps its value and is
		/// still saved.
		/// </summary>
		private void radioMonthsDay_CheckedChanged(object sender, System.EventArgs e) {
			this.comboMonthsDayNo.Enabled = this.radioMonthsDay.Checked;
		}

		/// <summary>
		/// Both week combos follow this radio together. The designer starts them disabled to match
		/// radioMonthsDay being checked.
		/// </summary>
		private void radioMonthsThe_CheckedChanged(object sender, System.EventArgs e) {
			this.comboMonthsWeekNo.Enabled = this.radioMonthsThe.Checked;
			this.comboMonthsDayName.Enabled = this.radioMonthsThe.Checked;
		}

		/// <summary>
		/// Same open-or-close toggle for the day-number list.
		/// </summary>
		private void comboMonthsDayNo_TextBoxArea_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e) {
			this.comboMonthsDayNo.DroppedDown = !this.comboMonthsDayNo.DroppedDown;
		}

		/// <summary>
		/// Same open-or-close toggle for the week-position list.
		/// </summary>
		private void comboMonthsWeekNo_TextBoxArea_MouseDown(object sender, MouseEventArgs e) {
			this.comboMonthsWeekNo.DroppedDown = !this.comboMonthsWeekNo.DroppedDown;
		}

		/// <summary>
		/// Same open-or-close toggle for the day-name list.
		/// </summary>
		private void comboMonthsDayName_TextBoxArea_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e) {
			this.comboMonthsDayName.DroppedDown = !this.comboMonthsDayName.DroppedDown;
		}

		/// <summary>
		/// Opens the user picker from the Users component. A missing component is thrown into the
		/// catch, which reports it like any other failure. On OK the picked addresses replace the
		/// recipient text rather than being appended.
		/// </summary>
		private void btnTo_Click(object sender, System.EventArgs e) {
			try {
				IAlbeNixEmailComponent component;
				// The component is looked up by its assembly file name.
				component = _installation.GetComponent("AlbeNix.Email.Admin.Component.Users.dll");
				if (component == null) {
					throw new Exception("Users component not found");
				}
				// The list is filled under a wait cursor before the dialog is shown.
				using (frmSelectUser frm = new frmSelectUser(component, true)) {
					using (new SleepCursor(this))
						frm.FillList(true);
					// The picker is owned by this dialog's form. Cancel or closing it leaves txtTo
					// as it was.
					if (frm.ShowDialog(this.FindForm()) == DialogResult.OK) {
						this.txtTo.Text = frm.SelectedAddresses;
					}
				}
			} catch (Exception exc) {
				// Any failure here, from lookup, list filling or the picker, is shown and then
				// swallowed, so the recipient text keeps its old value.
				frmException frm = new frmException(exc);
				frm.ShowDialog();
			}
		}

		/// <summary>
		/// Checks run only when auto-generation is on. Each failure shows a message and returns
		/// before anything is changed or saved.
		/// </summary>
		private void btnOK_Click(object sender, System.EventArgs e) {
			if (this.chkAutoGen.Checked == true) {
				// The only recipient check is that the text holds at least one '@'.
				if (this.txtTo.Text.IndexOf("@") == -1) {
					MessageBox.Show(this,
						ResourceUtils.GetString("PP4_REPORTS_FRMAUTOGENERATE_VALIDATION_NOTOADDRESS"),
						ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"),
						MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					return;
				}
				// Fewer than four characters means the mask was not fully filled in.
				if (this.txtStartTime.TextBoxArea.RawText.Length != 4) {
					MessageBox.Show(this,
						ResourceUtils.GetString("PP4_REPORTS_FRMAUTOGENERATE_VALIDATION_INVALIDSTARTTIME"),
						ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"),
						MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					return;
				}
				// Only the panel for the chosen interval is checked for an empty selection.
				switch (this.comboInterval.SelectedIndex) {
					case 0:
						// Fails only when all seven day boxes are clear; one checked day is
						// enough.
						if (this.chkMonday.Checked == false && this.chkTuesday.Checked == false && this.chkWednesday.Checked == false && this.chkThursday.Checked == false && this.chkFriday.Checked == false && this.chkSaturday.Checked == false && this.chkSunday.Checked == false) {
							MessageBox.Show(this,
								ResourceUtils.GetString("PP4_REPORTS_FRMAUTOGENERATE_VALIDATION_NODAYSSELECTED"),
								ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"),
								MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
							return;
						}
						break;
					case 1:
						// The constructor checks Monday, so this fails only if no radio in the
						// group is left checked.
						if (this.radioMonday.Checked == false && this.radioTuesday.Checked == false && this.radioWednesday.Checked == false && this.radioThursday.Checked == false && this.radioFriday.Checked == false && this.radioSaturday.Checked == false && this.radioSunday.Checked == false) {
							MessageBox.Show(this,
								ResourceUtils.GetString("PP4_REPORTS_FRMAUTOGENERATE_VALIDATION_NODAYSELECTED"),
								ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"),
								MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
							return;
						}
						break;
					case 2:
						// Month boxes are checked only for Monthly, even though they are saved for
						// every interval.
						if (this.chkJan.Checked == false && this.chkFeb.Checked == false && this.chkMar.Checked == false && this.chkApr.Checked == false && this.chkMay.Checked == false && this.chkJun.Checked == false && this.chkJul.Checked == false && this.chkAug.Checked == false && this.chkSep.Checked == false && this.chkOct.Checked == false && this.chkNov.Checked == false && this.chkDec.Checked == false) {
							MessageBox.Show(this,
								ResourceUtils.GetString("PP4_REPORTS_FRMAUTOGENERATE_VALIDATION_NOMONTHSELECTED"),
								ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"),
								MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
							return;
						}
						break;
				}
			}
			// Reached only when validation passed or when auto-generation is off.
			if (this.chkAutoGen.Checked == true) {
				// Monday is the fallback if no weekday radio is set.
				DayOfWeek autoGenWeekday = DayOfWeek.Monday;

				// The first checked radio in Monday-to-Sunday order wins; with one shared parent,
				// only one is normally checked.
				if (this.radioMonday.Checked == true) {
					autoGenWeekday = DayOfWeek.Monday;
				} else if (this.radioTuesday.Checked == true) {
					autoGenWeekday = DayOfWeek.Tuesday;
				} else if (this.radioWednesday.Checked == true) {
					autoGenWeekday = DayOfWeek.Wednesday;
				} else if (this.radioThursday.Checked == true) {
					autoGenWeekday = DayOfWeek.Thursday;
				} else if (this.radioFriday.Checked == true) {
					autoGenWeekday = DayOfWeek.Friday;
				} else if (this.radioSaturday.Checked == true) {
					autoGenWeekday = DayOfWeek.Saturday;
				} else if (this.radioSunday.Checked == true) {
					autoGenWeekday = DayOfWeek.Sunday;
				}
				// Built from all twelve boxes in calendar order, whatever interval is chosen.
				IMonths autoGenMonths = new Months(this.chkJan.Checked, this.chkFeb.Checked, this.chkMar.Checked, this.chkApr.Checked, this.chkMay.Checked, this.chkJun.Checked, this.chkJul.Checked, this.chkAug.Checked, this.chkSep.Checked, this.chkOct.Checked, this.chkNov.Checked, this.chkDec.Checked);
				// Every panel's values are saved whatever interval is chosen, so hidden panels
				// keep their defaults or loaded values. The interval and format indexes are cast
				// straight to their enums, and the day number goes back from index to day (index
				// 14 saves day 15).
				_report.AutoGenerate = new TableSqlReport.SqlReportAutoGenerate((SqlReportAutoGenerateTypeEnum) this.comboInterval.SelectedIndex, new RecipientList(this.txtTo.Text), (SqlReportAutoGenerateFormatEnum) this.comboFormat.SelectedIndex, new HourMinute(this.txtStartTime.TextBoxArea.RawText),
					new HourMinute("0000"), new Weekdays(this.chkMonday.Checked, this.chkTuesday.Checked, this.chkWednesday.Checked, this.chkThursday.Checked, this.chkFriday.Checked, this.chkSaturday.Checked, this.chkSunday.Checked), autoGenWeekday, this.radioMonthsDay.Checked == true ? SqlReportAutoGenerateMonthTypeEnum.Day : SqlReportAutoGenerateMonthTypeEnum.Weekday, (short) (this.comboMonthsDayNo.SelectedIndex + 1), (MonthWeekEnum) this.comboMonthsWeekNo.SelectedIndex, (DayOfWeek) ((this.comboMonthsDayName.SelectedIndex + 1) % 7), autoGenMonths, DateTime.MinValue);
			} else {
				// Clearing the box removes the schedule; the null is written to the record below.
				_report.AutoGenerate = null;
			}
			TableSqlReport table;
			// _report is already changed at this point. If UpdateSqlReport throws, the exception
			// leaves this handler with the dialog still open and the report holding the new
			// settings.
			table = new TableSqlReport(_installation, _installation.AlbeNixComputer.Pipes.Configuration);
			// The finally disposes the table whether or not the update throws.
			try {
				//
				// add send report information
				//
				table.UpdateSqlReport(_installation.User, _report);
			} finally {
				if (table != null)
					table.Dispose();
			}
			//
			// close and return
			//
			this.DialogResult = DialogResult.OK;
			// Reached only after a successful save, so a caller that sees OK can read the updated
			// _report. Cancel closes through btnCancel's DialogResult without any of this running.
			this.Close();
		}

		private void btnHelp_Click(object sender, System.EventArgs e) {
			// Opens this dialog's help page by file name, with the dialog as owner.
			HelpUtils.ShowHelp(this, "ReportAutoGeneration.htm");
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmAutoGen));
			this.panelCaption = new System.Windows.Forms.Panel();
			this.lblTitleDesc = new System.Windows.Forms.Label();
			this.lblTitle = new System.Windows.Forms.Label();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.panelCaption_Sep1 = new System.Windows.Forms.Panel();
			this.panelCaption_Sep2 = new System.Windows.Forms.Panel();
			this.panel1 = new System.Windows.Forms.Panel();
			this.panelOptions = new Xceed.Editors.WinPanel();
			this.winPanel1 = new Xceed.Editors.WinPanel();
			this.winPanel6 = new Xceed.Editors.WinPanel();
			this.txtTo = new Xceed.Editors.WinTextBox();
			this.btnTo = new Xceed.Editors.WinButton();
			this.lblTo = new System.Windows.Forms.Label();
			this.panel5 = new System.Windows.Forms.Panel();
			this.panel12 = new System.Windows.Forms.Panel();
			this.comboFormat = new Xceed.Editors.WinComboBox();
			this.winButton3 = new Xceed.Editors.WinButton();
			this.lblFormat = new System.Windows.Forms.Label();
			this.panel9 = new System.Windows.Forms.Panel();
			this.panelOptionsDate = new Xceed.Editors.WinPanel();
			this.panelMonths = new System.Windows.Forms.Panel();
			this.winPanel5 = new Xceed.Editors.WinPanel();
			this.chkDec = new Xceed.Editors.WinCheckBox();
			this.chkNov = new Xceed.Editors.WinCheckBox();
			this.chkOct = new Xceed.Editors.WinCheckBox();
			this.winPanel2 = new Xceed.Editors.WinPanel();
			this.chkSep = new Xceed.Editors.WinCheckBox();
			this.chkAug = new Xceed.Editors.WinCheckBox();
			this.chkJul = new Xceed.Editors.WinCheckBox();
			this.winPanel4 = new Xceed.Editors.WinPanel();
			this.chkJun = new Xceed.Editors.WinCheckBox();
			this.chkMay = new Xceed.Editors.WinCheckBox();
			this.chkApr = new Xceed.Editors.WinCheckBox();
			this.winPanel3 = new Xceed.Editors.WinPanel();
			this.chkMar = new Xceed.Editors.WinCheckBox();
			this.chkFeb = new Xceed.Editors.WinCheckBox();
			this.chkJan = new Xceed.Editors.WinCheckBox();
			this.lblMonths = new System.Windows.Forms.Label();
			this.panel11 = new System.Windows.Forms.Panel();
			this.comboMonthsDayName = new Xceed.Editors.WinComboBox();
			this.winButton2 = new Xceed.Editors.WinButton();
			this.comboMonthsWeekNo = new Xceed.Editors.WinComboBox();
			this.winButton1 = new Xceed.Editors.WinButton();
			this.comboMonthsDayNo = new Xceed.Editors.WinComboBox();
			this.btnSendReport = new Xceed.Editors.WinButton();
			this.radioMonthsThe = new System.Windows.Forms.RadioButton();
			this.radioMonthsDay = new System.Windows.Forms.RadioButton();
			this.panelDaysRadio = new System.Windows.Forms.Panel();
			this.radioSunday = new System.Windows.Forms.RadioButton();
			this.radioSaturday = new System.Windows.Forms.RadioButton();
			this.radioFriday = new System.Windows.Forms.RadioButton();
			this.radioThursday = new System.Windows.Forms.RadioButton();
			this.radioWednesday = new System.Windows.Forms.RadioButton();
			this.radioTuesday = new System.Windows.Forms.RadioButton();
			this.radioMonday = new System.Windows.Forms.RadioButton();
			this.lblDaysRadio = new System.Windows.Forms.Label();
			this.panelDaysCheck = new System.Windows.Forms.Panel();
			this.winPanel10 = new Xceed.Editors.WinPanel();
			this.chkSunday = new Xceed.Editors.WinCheckBox();
			this.chkSaturday = new Xceed.Editors.WinCheckBox();
			this.winPanel9 = new Xceed.Editors.WinPanel();
			this.chkFriday = new Xceed.Editors.WinCheckBox();
			this.chkThursday = new Xceed.Editors.WinCheckBox();
			this.chkWednesday = new Xceed.Editors.WinCheckBox();
			this.chkTuesday = new Xceed.Editors.WinCheckBox();
			this.chkMonday = new Xceed.Editors.WinCheckBox();
			this.lblDaysCheck = new System.Windows.Forms.Label();
			this.panel7 = new System.Windows.Forms.Panel();
			this.panelStart = new Xceed.Editors.WinPanel();
			this.txtStartTime = new Xceed.Editors.WinTextBox();
			this.lblStartTime = new System.Windows.Forms.Label();
			this.panel8 = new System.Windows.Forms.Panel();
			this.panelInterval = new System.Windows.Forms.Panel();
			this.comboInterval = new Xceed.Editors.WinComboBox();
			this.btnInterval = new Xceed.Editors.WinButton();
			this.lblInterval = new System.Windows.Forms.Label();
			this.panel4 = new System.Windows.Forms.Panel();
			this.panel10 = new System.Windows.Forms.Panel();
			this.panel3 = new System.Windows.Forms.Panel();
			this.chkAutoGen = new Xceed.Editors.WinCheckBox();
			this.panelButtons = new Xceed.Editors.WinPanel();
			this.btnOK = new Xceed.Editors.WinButton();
			this.panelButtonsSep1 = new System.Windows.Forms.Panel();
			this.btnCancel = new Xceed.Editors.WinButton();
			this.btnHelp = new Xceed.Editors.WinButton();
			this.panelButtonsTop1 = new Xceed.Editors.WinPanel();
			this.panelButtonsTop2 = new System.Windows.Forms.Panel();
			this.panelCaption.SuspendLayout();
			this.panel1.SuspendLayout();
			this.panelOptions.SuspendLayout();
			this.winPanel1.SuspendLayout();
			this.winPanel6.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.txtTo)).BeginInit();
			this.txtTo.SuspendLayout();
			this.panel12.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.comboFormat)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.comboFormat.DropDownControl)).BeginInit();
			this.comboFormat.SuspendLayout();
			this.panelOptionsDate.SuspendLayout();
			this.panelMonths.SuspendLayout();
			this.winPanel5.SuspendLayout();
			this.winPanel2.SuspendLayout();
			this.winPanel4.SuspendLayout();
			this.winPanel3.SuspendLayout();
			this.panel11.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.comboMonthsDayName)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.comboMonthsDayName.DropDownControl)).BeginInit();
			this.comboMonthsDayName.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.comboMonthsWeekNo)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.comboMonthsWeekNo.DropDownControl)).BeginInit();
			this.comboMonthsWeekNo.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.comboMonthsDayNo)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.comboMonthsDayNo.DropDownControl)).BeginInit();
			this.comboMonthsDayNo.SuspendLayout();
			this.panelDaysRadio.SuspendLayout();
			this.panelDaysCheck.SuspendLayout();
			this.winPanel10.SuspendLayout();
			this.winPanel9.SuspendLayout();
			this.panel7.SuspendLayout();
			this.panelStart.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.txtStartTime)).BeginInit();
			this.panelInterval.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.comboInterval)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.comboInterval.DropDownControl)).BeginInit();
			this.comboInterval.SuspendLayout();
			this.panelButtons.SuspendLayout();
			this.SuspendLayout();
			// 
			// panelCaption
			// 
			this.panelCaption.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(15)), ((System.Byte)(48)), ((System.Byte)(99)));
			this.panelCaption.Controls.Add(this.lblTitleDesc);
			this.panelCaption.Controls.Add(this.lblTitle);
			this.panelCaption.Controls.Add(this.pictureBox1);
			this.panelCaption.Controls.Add(this.panelCaption_Sep1);
			this.panelCaption.Controls.Add(this.panelCaption_Sep2);
			this.panelCaption.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelCaption.Location = new System.Drawing.Point(0, 0);
			this.panelCaption.Name = "panelCaption";
			this.panelCaption.Size = new System.Drawing.Size(594, 40);
			this.panelCaption.TabIndex = 4;
			// 
			// lblTitleDesc
			// 
			this.lblTitleDesc.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblTitleDesc.ForeColor = System.Drawing.Color.White;
			this.lblTitleDesc.Location = new System.Drawing.Point(32, 20);
			this.lblTitleDesc.Name = "lblTitleDesc";
			this.lblTitleDesc.Size = new System.Drawing.Size(562, 16);
			this.lblTitleDesc.TabIndex = 8;
			this.lblTitleDesc.Text = "[description]";
			// 
			// lblTitle
			// 
			this.lblTitle.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblTitle.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblTitle.ForeColor = System.Drawing.Color.White;
			this.lblTitle.Location = new System.Drawing.Point(32, 0);
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.Size = new System.Drawing.Size(562, 20);
			this.lblTitle.TabIndex = 9;
			this.lblTitle.Text = "[PROPERTIES CAPTION]";
			this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblTitle.UseMnemonic = false;
			// 
			// pictureBox1
			// 
			this.pictureBox1.Dock = System.Windows.Forms.DockStyle.Left;
			this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
			this.pictureBox1.Location = new System.Drawing.Point(0, 0);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(32, 38);
			this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.pictureBox1.TabIndex = 0;
			this.pictureBox1.TabStop = false;
			// 
			// panelCaption_Sep1
			// 
			this.panelCaption_Sep1.BackColor = System.Drawing.SystemColors.ControlDark;
			this.panelCaption_Sep1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panelCaption_Sep1.Location = new System.Drawing.Point(0, 38);
			this.panelCaption_Sep1.Name = "panelCaption_Sep1";
			this.panelCaption_Sep1.Size = new System.Drawing.Size(594, 1);
			this.panelCaption_Sep1.TabIndex = 2;
			// 
			// panelCaption_Sep2
			// 
			this.panelCaption_Sep2.BackColor = System.Drawing.Color.White;
			this.panelCaption_Sep2.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panelCaption_Sep2.Location = new System.Drawing.Point(0, 39);
			this.panelCaption_Sep2.Name = "panelCaption_Sep2";
			this.panelCaption_Sep2.Size = new System.Drawing.Size(594, 1);
			this.panelCaption_Sep2.TabIndex = 3;
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.panelOptions);
			this.panel1.Controls.Add(this.panel3);
			this.panel1.Controls.Add(this.chkAutoGen);
			this.panel1.Controls.Add(this.panelButtons);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel1.DockPadding.Left = 10;
			this.panel1.DockPadding.Right = 10;
			this.panel1.DockPadding.Top = 10;
			this.panel1.Location = new System.Drawing.Point(0, 40);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(594, 288);
			this.panel1.TabIndex = 5;
			// 
			// panelOptions
			// 
			this.panelOptions.Controls.Add(this.winPanel1);
			this.panelOptions.Controls.Add(this.panelOptionsDate);
			this.panelOptions.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelOptions.Enabled = false;
			this.panelOptions.Location = new System.Drawing.Point(26, 30);
			this.panelOptions.Name = "panelOptions";
			this.panelOptions.Size = new System.Drawing.Size(558, 229);
			this.panelOptions.TabIndex = 1;
			// 
			// winPanel1
			// 
			this.winPanel1.Controls.Add(this.winPanel6);
			this.winPanel1.Controls.Add(this.panel5);
			this.winPanel1.Controls.Add(this.panel12);
			this.winPanel1.Controls.Add(this.panel9);
			this.winPanel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.winPanel1.Location = new System.Drawing.Point(0, 140);
			this.winPanel1.Name = "winPanel1";
			this.winPanel1.Size = new System.Drawing.Size(558, 56);
			this.winPanel1.TabIndex = 1;
			// 
			// winPanel6
			// 
			this.winPanel6.Controls.Add(this.txtTo);
			this.winPanel6.Controls.Add(this.lblTo);
			this.winPanel6.Dock = System.Windows.Forms.DockStyle.Top;
			this.winPanel6.Location = new System.Drawing.Point(0, 29);
			this.winPanel6.Name = "winPanel6";
			this.winPanel6.Size = new System.Drawing.Size(558, 21);
			this.winPanel6.TabIndex = 1;
			// 
			// txtTo
			// 
			this.txtTo.Controls.Add(this.txtTo.TextBoxArea);
			this.txtTo.Controls.Add(this.btnTo);
			this.txtTo.Dock = System.Windows.Forms.DockStyle.Fill;
			this.txtTo.DropDownButton = null;
			this.txtTo.Location = new System.Drawing.Point(100, 0);
			this.txtTo.Name = "txtTo";
			this.txtTo.Size = new System.Drawing.Size(458, 21);
			this.txtTo.TabIndex = 109;
			this.txtTo.TextBoxArea.Name = "";
			this.txtTo.TextBoxArea.SelectOnFocus = true;
			this.txtTo.TextBoxArea.TabIndex = 0;
			this.txtTo.UIStyle = Xceed.UI.UIStyle.Excel2000;
			// 
			// btnTo
			// 
			this.btnTo.Dock = System.Windows.Forms.DockStyle.Right;
			this.btnTo.Location = new System.Drawing.Point(432, 0);
			this.btnTo.Name = "btnTo";
			this.btnTo.Size = new System.Drawing.Size(24, 19);
			this.btnTo.TabIndex = 1;
			this.btnTo.Text = "...";
			this.btnTo.Click += new System.EventHandler(this.btnTo_Click);
			// 
			// lblTo
			// 
			this.lblTo.Dock = System.Windows.Forms.DockStyle.Left;
			this.lblTo.Location = new System.Drawing.Point(0, 0);
			this.lblTo.Name = "lblTo";
			this.lblTo.Size = new System.Drawing.Size(100, 21);
			this.lblTo.TabIndex = 109;
			this.lblTo.Text = "to:";
			this.lblTo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// panel5
			// 
			this.panel5.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel5.Location = new System.Drawing.Point(0, 25);
			this.panel5.Name = "panel5";
			this.panel5.Size = new System.Drawing.Size(558, 4);
			this.panel5.TabIndex = 107;
			// 
			// panel12
			// 
			this.panel12.Controls.Add(this.comboFormat);
			this.panel12.Controls.Add(this.lblFormat);
			this.panel12.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel12.Location = new System.Drawing.Point(0, 4);
			this.panel12.Name = "panel12";
			this.panel12.Size = new System.Drawing.Size(558, 21);
			this.panel12.TabIndex = 0;
			// 
			// comboFormat
			// 
			this.comboFormat.AllowFreeText = false;
			this.comboFormat.Columns.AddRange(new Xceed.Editors.ColumnInfo[] {
																				 new Xceed.Editors.ColumnInfo("Column1", typeof(string), 100, -1, Xceed.Editors.ColumnSortDirection.None, true)});
			this.comboFormat.Controls.Add(this.comboFormat.TextBoxArea);
			this.comboFormat.Controls.Add(this.winButton3);
			this.comboFormat.Dock = System.Windows.Forms.DockStyle.Left;
			this.comboFormat.DropDownButton = this.winButton3;
			this.comboFormat.DropDownControl.Size = new System.Drawing.Size(218, 64);
			this.comboFormat.DropDownControl.TabIndex = 0;
			this.comboFormat.DropDownResizable = false;
			this.comboFormat.Location = new System.Drawing.Point(100, 0);
			this.comboFormat.Name = "comboFormat";
			this.comboFormat.Size = new System.Drawing.Size(220, 21);
			this.comboFormat.TabIndex = 3;
			this.comboFormat.TextBoxArea.Cursor = System.Windows.Forms.Cursors.Default;
			this.comboFormat.TextBoxArea.HideCaret = true;
			this.comboFormat.TextBoxArea.Name = "";
			this.comboFormat.TextBoxArea.ReadOnly = true;
			this.comboFormat.TextBoxArea.SelectOnFocus = true;
			this.comboFormat.TextBoxArea.TabIndex = 0;
			this.comboFormat.TextBoxArea.MouseDown += new System.Windows.Forms.MouseEventHandler(this.comboFormat_TextBoxArea_MouseDown);
			this.comboFormat.UIStyle = Xceed.UI.UIStyle.Excel2000;
			// 
			// winButton3
			// 
			this.winButton3.BackColor = System.Drawing.SystemColors.Control;
			this.winButton3.ButtonType = new Xceed.Editors.ButtonType(Xceed.Editors.ButtonBackgroundImageType.ComboBox, Xceed.Editors.ButtonImageType.DropDown);
			this.winButton3.CanSelect = false;
			this.winButton3.CausesValidation = false;
			this.winButton3.Dock = System.Windows.Forms.DockStyle.Right;
			this.winButton3.ForeColor = System.Drawing.SystemColors.ControlText;
			this.winButton3.Location = new System.Drawing.Point(202, 0);
			this.winButton3.Name = "winButton3";
			this.winButton3.Size = new System.Drawing.Size(16, 19);
			this.winButton3.TabIndex = 1;
			// 
			// lblFormat
			// 
			this.lblFormat.Dock = System.Windows.Forms.DockStyle.Left;
			this.lblFormat.Location = new System.Drawing.Point(0, 0);
			this.lblFormat.Name = "lblFormat";
			this.lblFormat.Size = new System.Drawing.Size(100, 21);
			this.lblFormat.TabIndex = 4;
			this.lblFormat.Text = "Format:";
			this.lblFormat.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// panel9
			// 
			this.panel9.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel9.Location = new System.Drawing.Point(0, 0);
			this.panel9.Name = "panel9";
			this.panel9.Size = new System.Drawing.Size(558, 4);
			this.panel9.TabIndex = 106;
			// 
			// panelOptionsDate
			// 
			this.panelOptionsDate.Controls.Add(this.panelMonths);
			this.panelOptionsDate.Controls.Add(this.panelDaysRadio);
			this.panelOptionsDate.Controls.Add(this.panelDaysCheck);
			this.panelOptionsDate.Controls.Add(this.panel7);
			this.panelOptionsDate.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelOptionsDate.Location = new System.Drawing.Point(0, 0);
			this.panelOptionsDate.Name = "panelOptionsDate";
			this.panelOptionsDate.Size = new System.Drawing.Size(558, 140);
			this.panelOptionsDate.TabIndex = 0;
			this.panelOptionsDate.UIStyle = Xceed.UI.UIStyle.Excel2000;
			// 
			// panelMonths
			// 
			this.panelMonths.Controls.Add(this.winPanel5);
			this.panelMonths.Controls.Add(this.winPanel2);
			this.panelMonths.Controls.Add(this.winPanel4);
			this.panelMonths.Controls.Add(this.winPanel3);
			this.panelMonths.Controls.Add(this.lblMonths);
			this.panelMonths.Controls.Add(this.panel11);
			this.panelMonths.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelMonths.DockPadding.Top = 4;
			this.panelMonths.Location = new System.Drawing.Point(280, 256);
			this.panelMonths.Name = "panelMonths";
			this.panelMonths.Size = new System.Drawing.Size(278, 136);
			this.panelMonths.TabIndex = 3;
			this.panelMonths.Visible = false;
			// 
			// winPanel5
			// 
			this.winPanel5.Controls.Add(this.chkDec);
			this.winPanel5.Controls.Add(this.chkNov);
			this.winPanel5.Controls.Add(this.chkOct);
			this.winPanel5.Dock = System.Windows.Forms.DockStyle.Left;
			this.winPanel5.Location = new System.Drawing.Point(216, 72);
			this.winPanel5.Name = "winPanel5";
			this.winPanel5.Size = new System.Drawing.Size(72, 64);
			this.winPanel5.TabIndex = 4;
			// 
			// chkDec
			// 
			this.chkDec.Checked = false;
			this.chkDec.CheckState = System.Windows.Forms.CheckState.Unchecked;
			this.chkDec.Dock = System.Windows.Forms.DockStyle.Top;
			this.chkDec.Location = new System.Drawing.Point(0, 40);
			this.chkDec.Name = "chkDec";
			this.chkDec.Size = new System.Drawing.Size(72, 20);
			this.chkDec.TabIndex = 2;
			this.chkDec.Text = "dec";
			// 
			// chkNov
			// 
			this.chkNov.Checked = false;
			this.chkNov.CheckState = System.Windows.Forms.CheckState.Unchecked;
			this.chkNov.Dock = System.Windows.Forms.DockStyle.Top;
			this.chkNov.Location = new System.Drawing.Point(0, 20);
			this.chkNov.Name = "chkNov";
			this.chkNov.Size = new System.Drawing.Size(72, 20);
			this.chkNov.TabIndex = 1;
			this.chkNov.Text = "nov";
			// 
			// chkOct
			// 
			this.chkOct.Checked = false;
			this.chkOct.CheckState = System.Windows.Forms.CheckState.Unchecked;
			this.chkOct.Dock = System.Windows.Forms.DockStyle.Top;
			this.chkOct.Location = new System.Drawing.Point(0, 0);
			this.chkOct.Name = "chkOct";
			this.chkOct.Size = new System.Drawing.Size(72, 20);
			this.chkOct.TabIndex = 0;
			this.chkOct.Text = "oct";
			// 
			// winPanel2
			// 
			this.winPanel2.Controls.Add(this.chkSep);
			this.winPanel2.Controls.Add(this.chkAug);
			this.winPanel2.Controls.Add(this.chkJul);
			this.winPanel2.Dock = System.Windows.Forms.DockStyle.Left;
			this.winPanel2.Location = new System.Drawing.Point(144, 72);
			this.winPanel2.Name = "winPanel2";
			this.winPanel2.Size = new System.Drawing.Size(72, 64);
			this.winPanel2.TabIndex = 3;
			// 
			// chkSep
			// 
			this.chkSep.Checked = false;
			this.chkSep.CheckState = System.Windows.Forms.CheckState.Unchecked;
			this.chkSep.Dock = System.Windows.Forms.DockStyle.Top;
			this.chkSep.Location = new System.Drawing.Point(0, 40);
			this.chkSep.Name = "chkSep";
			this.chkSep.Size = new System.Drawing.Size(72, 20);
			this.chkSep.TabIndex = 2;
			this.chkSep.Text = "sep";
			// 
			// chkAug
			// 
			this.chkAug.Checked = false;
			this.chkAug.CheckState = System.Windows.Forms.CheckState.Unchecked;
			this.chkAug.Dock = System.Windows.Forms.DockStyle.Top;
			this.chkAug.Location = new System.Drawing.Point(0, 20);
			this.chkAug.Name = "chkAug";
			this.chkAug.Size = new System.Drawing.Size(72, 20);
			this.chkAug.TabIndex = 1;
			this.chkAug.Text = "aug";
			// 
			// chkJul
			// 
			this.chkJul.Checked = false;
			this.chkJul.CheckState = System.Windows.Forms.CheckState.Unchecked;
			this.chkJul.Dock = System.Windows.Forms.DockStyle.Top;
			this.chkJul.Location = new System.Drawing.Point(0, 0);
			this.chkJul.Name = "chkJul";
			this.chkJul.Size = new System.Drawing.Size(72, 20);
			this.chkJul.TabIndex = 0;
			this.chkJul.Text = "jul";
			// 
			// winPanel4
			// 
			this.winPanel4.Controls.Add(this.chkJun);
			this.winPanel4.Controls.Add(this.chkMay);
			this.winPanel4.Controls.Add(this.chkApr);
			this.winPanel4.Dock = System.Windows.Forms.DockStyle.Left;
			this.winPanel4.Location = new System.Drawing.Point(72, 72);
			this.winPanel4.Name = "winPanel4";
			this.winPanel4.Size = new System.Drawing.Size(72, 64);
			this.winPanel4.TabIndex = 2;
			// 
			// chkJun
			// 
			this.chkJun.Checked = false;
			this.chkJun.CheckState = System.Windows.Forms.CheckState.Unchecked;
			this.chkJun.Dock = System.Windows.Forms.DockStyle.Top;
			this.chkJun.Location = new System.Drawing.Point(0, 40);
			this.chkJun.Name = "chkJun";
			this.chkJun.Size = new System.Drawing.Size(72, 20);
			this.chkJun.TabIndex = 2;
			this.chkJun.Text = "jun";
			// 
			// chkMay
			// 
			this.chkMay.Checked = false;
			this.chkMay.CheckState = System.Windows.Forms.CheckState.Unchecked;
			this.chkMay.Dock = System.Windows.Forms.DockStyle.Top;
			this.chkMay.Location = new System.Drawing.Point(0, 20);
			this.chkMay.Name = "chkMay";
			this.chkMay.Size = new System.Drawing.Size(72, 20);
			this.chkMay.TabIndex = 1;
			this.chkMay.Text = "may";
			// 
			// chkApr
			// 
			this.chkApr.Checked = false;
			this.chkApr.CheckState = System.Windows.Forms.CheckState.Unchecked;
			this.chkApr.Dock = System.Windows.Forms.DockStyle.Top;
			this.chkApr.Location = new System.Drawing.Point(0, 0);
			this.chkApr.Name = "chkApr";
			this.chkApr.Size = new System.Drawing.Size(72, 20);
			this.chkApr.TabIndex = 0;
			this.chkApr.Text = "apr";
			// 
			// winPanel3
			// 
			this.winPanel3.Controls.Add(this.chkMar);
			this.winPanel3.Controls.Add(this.chkFeb);
			this.winPanel3.Controls.Add(this.chkJan);
			this.winPanel3.Dock = System.Windows.Forms.DockStyle.Left;
			this.winPanel3.Location = new System.Drawing.Point(0, 72);
			this.winPanel3.Name = "winPanel3";
			this.winPanel3.Size = new System.Drawing.Size(72, 64);
			this.winPanel3.TabIndex = 1;
			// 
			// chkMar
			// 
			this.chkMar.Checked = false;
			this.chkMar.CheckState = System.Windows.Forms.CheckState.Unchecked;
			this.chkMar.Dock = System.Windows.Forms.DockStyle.Top;
			this.chkMar.Location = new System.Drawing.Point(0, 40);
			this.chkMar.Name = "chkMar";
			this.chkMar.Size = new System.Drawing.Size(72, 20);
			this.chkMar.TabIndex = 2;
			this.chkMar.Text = "mar";
			// 
			// chkFeb
			// 
			this.chkFeb.Checked = false;
			this.chkFeb.CheckState = System.Windows.Forms.CheckState.Unchecked;
			this.chkFeb.Dock = System.Windows.Forms.DockStyle.Top;
			this.chkFeb.Location = new System.Drawing.Point(0, 20);
			this.chkFeb.Name = "chkFeb";
			this.chkFeb.Size = new System.Drawing.Size(72, 20);
			this.chkFeb.TabIndex = 1;
			this.chkFeb.Text = "feb";
			// 
			// chkJan
			// 
			this.chkJan.Checked = false;
			this.chkJan.CheckState = System.Windows.Forms.CheckState.Unchecked;
			this.chkJan.Dock = System.Windows.Forms.DockStyle.Top;
			this.chkJan.Location = new System.Drawing.Point(0, 0);
			this.chkJan.Name = "chkJan";
			this.chkJan.Size = new System.Drawing.Size(72, 20);
			this.chkJan.TabIndex = 0;
			this.chkJan.Text = "jan";
			// 
			// lblMonths
			// 
			this.lblMonths.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblMonths.Location = new System.Drawing.Point(0, 52);
			this.lblMonths.Name = "lblMonths";
			this.lblMonths.Size = new System.Drawing.Size(278, 20);
			this.lblMonths.TabIndex = 26;
			this.lblMonths.Text = "Of the month(s):";
			this.lblMonths.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// panel11
			// 
			this.panel11.Controls.Add(this.comboMonthsDayName);
			this.panel11.Controls.Add(this.comboMonthsWeekNo);
			this.panel11.Controls.Add(this.comboMonthsDayNo);
			this.panel11.Controls.Add(this.radioMonthsThe);
			this.panel11.Controls.Add(this.radioMonthsDay);
			this.panel11.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel11.Location = new System.Drawing.Point(0, 4);
			this.panel11.Name = "panel11";
			this.panel11.Size = new System.Drawing.Size(278, 48);
			this.panel11.TabIndex = 0;
			// 
			// comboMonthsDayName
			// 
			this.comboMonthsDayName.AllowFreeText = false;
			this.comboMonthsDayName.Columns.AddRange(new Xceed.Editors.ColumnInfo[] {
																						 new Xceed.Editors.ColumnInfo("Column1", typeof(string), 100, -1, Xceed.Editors.ColumnSortDirection.None, true)});
			this.comboMonthsDayName.Controls.Add(this.comboMonthsDayName.TextBoxArea);
			this.comboMonthsDayName.Controls.Add(this.winButton2);
			this.comboMonthsDayName.DropDownButton = this.winButton2;
			this.comboMonthsDayName.DropDownControl.Size = new System.Drawing.Size(94, 112);
			this.comboMonthsDayName.DropDownControl.TabIndex = 0;
			this.comboMonthsDayName.DropDownResizable = false;
			this.comboMonthsDayName.Enabled = false;
			this.comboMonthsDayName.Location = new System.Drawing.Point(144, 24);
			this.comboMonthsDayName.Name = "comboMonthsDayName";
			this.comboMonthsDayName.Size = new System.Drawing.Size(96, 20);
			this.comboMonthsDayName.TabIndex = 4;
			this.comboMonthsDayName.TextBoxArea.Cursor = System.Windows.Forms.Cursors.Default;
			this.comboMonthsDayName.TextBoxArea.HideCaret = true;
			this.comboMonthsDayName.TextBoxArea.Name = "";
			this.comboMonthsDayName.TextBoxArea.ReadOnly = true;
			this.comboMonthsDayName.TextBoxArea.SelectOnFocus = true;
			this.comboMonthsDayName.TextBoxArea.TabIndex = 0;
			this.comboMonthsDayName.TextBoxArea.MouseDown += new System.Windows.Forms.MouseEventHandler(this.comboMonthsDayName_TextBoxArea_MouseDown);
			this.comboMonthsDayName.UIStyle = Xceed.UI.UIStyle.Excel2000;
			// 
			// winButton2
			// 
			this.winButton2.BackColor = System.Drawing.SystemColors.Control;
			this.winButton2.ButtonType = new Xceed.Editors.ButtonType(Xceed.Editors.ButtonBackgroundImageType.ComboBox, Xceed.Editors.ButtonImageType.DropDown);
			this.winButton2.CanSelect = false;
			this.winButton2.CausesValidation = false;
			this.winButton2.Dock = System.Windows.Forms.DockStyle.Right;
			this.winButton2.ForeColor = System.Drawing.SystemColors.ControlText;
			this.winButton2.Location = new System.Drawing.Point(78, 0);
			this.winButton2.Name = "winButton2";
			this.winButton2.Size = new System.Drawing.Size(16, 18);
			this.winButton2.TabIndex = 1;
			// 
			// comboMonthsWeekNo
			// 
			this.comboMonthsWeekNo.AllowFreeText = false;
			this.comboMonthsWeekNo.Columns.AddRange(new Xceed.Editors.ColumnInfo[] {
																						new Xceed.Editors.ColumnInfo("Column1", typeof(string), 100, -1, Xceed.Editors.ColumnSortDirection.None, true)});
			this.comboMonthsWeekNo.Controls.Add(this.comboMonthsWeekNo.TextBoxArea);
			this.comboMonthsWeekNo.Controls.Add(this.winButton1);
			this.comboMonthsWeekNo.DropDownButton = this.winButton1;
			this.comboMonthsWeekNo.DropDownControl.Size = new System.Drawing.Size(78, 80);
			this.comboMonthsWeekNo.DropDownControl.TabIndex = 0;
			this.comboMonthsWeekNo.DropDownResizable = false;
			this.comboMonthsWeekNo.Enabled = false;
			this.comboMonthsWeekNo.Location = new System.Drawing.Point(60, 24);
			this.comboMonthsWeekNo.Name = "comboMonthsWeekNo";
			this.comboMonthsWeekNo.Size = new System.Drawing.Size(80, 20);
			this.comboMonthsWeekNo.TabIndex = 3;
			this.comboMonthsWeekNo.TextBoxArea.Cursor = System.Windows.Forms.Cursors.Default;
			this.comboMonthsWeekNo.TextBoxArea.HideCaret = true;
			this.comboMonthsWeekNo.TextBoxArea.Name = "";
			this.comboMonthsWeekNo.TextBoxArea.ReadOnly = true;
			this.comboMonthsWeekNo.TextBoxArea.SelectOnFocus = true;
			this.comboMonthsWeekNo.TextBoxArea.TabIndex = 0;
			this.comboMonthsWeekNo.TextBoxArea.MouseDown += new System.Windows.Forms.MouseEventHandler(this.comboMonthsWeekNo_TextBoxArea_MouseDown);
			this.comboMonthsWeekNo.UIStyle = Xceed.UI.UIStyle.Excel2000;
			// 
			// winButton1
			// 
			this.winButton1.BackColor = System.Drawing.SystemColors.Control;
			this.winButton1.ButtonType = new Xceed.Editors.ButtonType(Xceed.Editors.ButtonBackgroundImageType.ComboBox, Xceed.Editors.ButtonImageType.DropDown);
			this.winButton1.CanSelect = false;
			this.winButton1.CausesValidation = false;
			this.winButton1.Dock = System.Windows.Forms.DockStyle.Right;
			this.winButton1.ForeColor = System.Drawing.SystemColors.ControlText;
			this.winButton1.Location = new System.Drawing.Point(62, 0);
			this.winButton1.Name = "winButton1";
			this.winButton1.Size = new System.Drawing.Size(16, 18);
			this.winButton1.TabIndex = 1;
			// 
			// comboMonthsDayNo
			// 
			this.comboMonthsDayNo.AllowFreeText = false;
			this.comboMonthsDayNo.Columns.AddRange(new Xceed.Editors.ColumnInfo[] {
																					   new Xceed.Editors.ColumnInfo("Column1", typeof(string), 100, -1, Xceed.Editors.ColumnSortDirection.None, true)});
			this.comboMonthsDayNo.Controls.Add(this.comboMonthsDayNo.TextBoxArea);
			this.comboMonthsDayNo.Controls.Add(this.btnSendReport);
			this.comboMonthsDayNo.DropDownButton = this.btnSendReport;
			this.comboMonthsDayNo.DropDownControl.Size = new System.Drawing.Size(74, 176);
			this.comboMonthsDayNo.DropDownControl.TabIndex = 0;
			this.comboMonthsDayNo.DropDownResizable = false;
			this.comboMonthsDayNo.Location = new System.Drawing.Point(60, 0);
			this.comboMonthsDayNo.Name = "comboMonthsDayNo";
			this.comboMonthsDayNo.Size = new System.Drawing.Size(52, 20);
			this.comboMonthsDayNo.TabIndex = 2;
			this.comboMonthsDayNo.TextBoxArea.Cursor = System.Windows.Forms.Cursors.Default;
			this.comboMonthsDayNo.TextBoxArea.HideCaret = true;
			this.comboMonthsDayNo.TextBoxArea.Name = "";
			this.comboMonthsDayNo.TextBoxArea.ReadOnly = true;
			this.comboMonthsDayNo.TextBoxArea.SelectOnFocus = true;
			this.comboMonthsDayNo.TextBoxArea.TabIndex = 0;
			this.comboMonthsDayNo.TextBoxArea.MouseDown += new System.Windows.Forms.MouseEventHandler(this.comboMonthsDayNo_TextBoxArea_MouseDown);
			// 
			// btnSendReport
			// 
			this.btnSendReport.BackColor = System.Drawing.SystemColors.Control;
			this.btnSendReport.ButtonType = new Xceed.Editors.ButtonType(Xceed.Editors.ButtonBackgroundImageType.ComboBox, Xceed.Editors.ButtonImageType.DropDown);
			this.btnSendReport.CanSelect = false;
			this.btnSendReport.CausesValidation = false;
			this.btnSendReport.Dock = System.Windows.Forms.DockStyle.Right;
			this.btnSendReport.ForeColor = System.Drawing.SystemColors.ControlText;
			this.btnSendReport.Location = new System.Drawing.Point(34, 0);
			this.btnSendReport.Name = "btnSendReport";
			this.btnSendReport.Size = new System.Drawing.Size(16, 18);
			this.btnSendReport.TabIndex = 1;
			// 
			// radioMonthsThe
			// 
			this.radioMonthsThe.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.radioMonthsThe.Location = new System.Drawing.Point(0, 24);
			this.radioMonthsThe.Name = "radioMonthsThe";
			this.radioMonthsThe.Size = new System.Drawing.Size(60, 20);
			this.radioMonthsThe.TabIndex = 1;
			this.radioMonthsThe.Text = "The";
			this.radioMonthsThe.CheckedChanged += new System.EventHandler(this.radioMonthsThe_CheckedChanged);
			// 
			// radioMonthsDay
			// 
			this.radioMonthsDay.Checked = true;
			this.radioMonthsDay.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.radioMonthsDay.Location = new System.Drawing.Point(0, 0);
			this.radioMonthsDay.Name = "radioMonthsDay";
			this.radioMonthsDay.Size = new System.Drawing.Size(60, 20);
			this.radioMonthsDay.TabIndex = 0;
			this.radioMonthsDay.TabStop = true;
			this.radioMonthsDay.Text = "Day";
			this.radioMonthsDay.CheckedChanged += new System.EventHandler(this.radioMonthsDay_CheckedChanged);
			// 
			// panelDaysRadio
			// 
			this.panelDaysRadio.Controls.Add(this.radioSunday);
			this.panelDaysRadio.Controls.Add(this.radioSaturday);
			this.panelDaysRadio.Controls.Add(this.radioFriday);
			this.panelDaysRadio.Controls.Add(this.radioThursday);
			this.panelDaysRadio.Controls.Add(this.radioWednesday);
			this.panelDaysRadio.Controls.Add(this.radioTuesday);
			this.panelDaysRadio.Controls.Add(this.radioMonday);
			this.panelDaysRadio.Controls.Add(this.lblDaysRadio);
			this.panelDaysRadio.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelDaysRadio.DockPadding.Top = 4;
			this.panelDaysRadio.Location = new System.Drawing.Point(280, 128);
			this.panelDaysRadio.Name = "panelDaysRadio";
			this.panelDaysRadio.Size = new System.Drawing.Size(278, 128);
			this.panelDaysRadio.TabIndex = 2;
			this.panelDaysRadio.Visible = false;
			// 
			// radioSunday
			// 
			this.radioSunday.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.radioSunday.Location = new System.Drawing.Point(124, 44);
			this.radioSunday.Name = "radioSunday";
			this.radioSunday.Size = new System.Drawing.Size(124, 20);
			this.radioSunday.TabIndex = 6;
			this.radioSunday.Text = "sun";
			// 
			// radioSaturday
			// 
			this.radioSaturday.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.radioSaturday.Location = new System.Drawing.Point(124, 24);
			this.radioSaturday.Name = "radioSaturday";
			this.radioSaturday.Size = new System.Drawing.Size(124, 20);
			this.radioSaturday.TabIndex = 5;
			this.radioSaturday.Text = "sat";
			// 
			// radioFriday
			// 
			this.radioFriday.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.radioFriday.Location = new System.Drawing.Point(0, 104);
			this.radioFriday.Name = "radioFriday";
			this.radioFriday.Size = new System.Drawing.Size(124, 20);
			this.radioFriday.TabIndex = 4;
			this.radioFriday.Text = "fri";
			// 
			// radioThursday
			// 
			this.radioThursday.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.radioThursday.Location = new System.Drawing.Point(0, 84);
			this.radioThursday.Name = "radioThursday";
			this.radioThursday.Size = new System.Drawing.Size(124, 20);
			this.radioThursday.TabIndex = 3;
			this.radioThursday.Text = "thu";
			// 
			// radioWednesday
			// 
			this.radioWednesday.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.radioWednesday.Location = new System.Drawing.Point(0, 64);
			this.radioWednesday.Name = "radioWednesday";
			this.radioWednesday.Size = new System.Drawing.Size(124, 20);
			this.radioWednesday.TabIndex = 2;
			this.radioWednesday.Text = "wed";
			// 
			// radioTuesday
			// 
			this.radioTuesday.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.radioTuesday.Location = new System.Drawing.Point(0, 44);
			this.radioTuesday.Name = "radioTuesday";
			this.radioTuesday.Size = new System.Drawing.Size(124, 20);
			this.radioTuesday.TabIndex = 1;
			this.radioTuesday.Text = "tue";
			// 
			// radioMonday
			// 
			this.radioMonday.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.radioMonday.Location = new System.Drawing.Point(0, 24);
			this.radioMonday.Name = "radioMonday";
			this.radioMonday.Size = new System.Drawing.Size(124, 20);
			this.radioMonday.TabIndex = 0;
			this.radioMonday.TabStop = true;
			this.radioMonday.Text = "mon";
			// 
			// lblDaysRadio
			// 
			this.lblDaysRadio.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblDaysRadio.Location = new System.Drawing.Point(0, 4);
			this.lblDaysRadio.Name = "lblDaysRadio";
			this.lblDaysRadio.Size = new System.Drawing.Size(278, 20);
			this.lblDaysRadio.TabIndex = 27;
			this.lblDaysRadio.Text = "Select the day of the week:";
			this.lblDaysRadio.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// panelDaysCheck
			// 
			this.panelDaysCheck.Controls.Add(this.winPanel10);
			this.panelDaysCheck.Controls.Add(this.winPanel9);
			this.panelDaysCheck.Controls.Add(this.lblDaysCheck);
			this.panelDaysCheck.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelDaysCheck.DockPadding.Top = 4;
			this.panelDaysCheck.Location = new System.Drawing.Point(280, 0);
			this.panelDaysCheck.Name = "panelDaysCheck";
			this.panelDaysCheck.Size = new System.Drawing.Size(278, 128);
			this.panelDaysCheck.TabIndex = 1;
			// 
			// winPanel10
			// 
			this.winPanel10.Controls.Add(this.chkSunday);
			this.winPanel10.Controls.Add(this.chkSaturday);
			this.winPanel10.Dock = System.Windows.Forms.DockStyle.Left;
			this.winPanel10.Location = new System.Drawing.Point(124, 24);
			this.winPanel10.Name = "winPanel10";
			this.winPanel10.Size = new System.Drawing.Size(124, 104);
			this.winPanel10.TabIndex = 25;
			// 
			// chkSunday
			// 
			this.chkSunday.Checked = false;
			this.chkSunday.CheckState = System.Windows.Forms.CheckState.Unchecked;
			this.chkSunday.Dock = System.Windows.Forms.DockStyle.Top;
			this.chkSunday.Location = new System.Drawing.Point(0, 20);
			this.chkSunday.Name = "chkSunday";
			this.chkSunday.Size = new System.Drawing.Size(124, 20);
			this.chkSunday.TabIndex = 2;
			this.chkSunday.Text = "sun";
			// 
			// chkSaturday
			// 
			this.chkSaturday.Checked = false;
			this.chkSaturday.CheckState = System.Windows.Forms.CheckState.Unchecked;
			this.chkSaturday.Dock = System.Windows.Forms.DockStyle.Top;
			this.chkSaturday.Location = new System.Drawing.Point(0, 0);
			this.chkSaturday.Name = "chkSaturday";
			this.chkSaturday.Size = new System.Drawing.Size(124, 20);
			this.chkSaturday.TabIndex = 1;
			this.chkSaturday.Text = "sat";
			// 
			// winPanel9
			// 
			this.winPanel9.Controls.Add(this.chkFriday);
			this.winPanel9.Controls.Add(this.chkThursday);
			this.winPanel9.Controls.Add(this.chkWednesday);
			this.winPanel9.Controls.Add(this.chkTuesday);
			this.winPanel9.Controls.Add(this.chkMonday);
			this.winPanel9.Dock = System.Windows.Forms.DockStyle.Left;
			this.winPanel9.Location = new System.Drawing.Point(0, 24);
			this.winPanel9.Name = "winPanel9";
			this.winPanel9.Size = new System.Drawing.Size(124, 104);
			this.winPanel9.TabIndex = 24;
			// 
			// chkFriday
			// 
			this.chkFriday.Checked = false;
			this.chkFriday.CheckState = System.Windows.Forms.CheckState.Unchecked;
			this.chkFriday.Dock = System.Windows.Forms.DockStyle.Top;
			this.chkFriday.Location = new System.Drawing.Point(0, 80);
			this.chkFriday.Name = "chkFriday";
			this.chkFriday.Size = new System.Drawing.Size(124, 20);
			this.chkFriday.TabIndex = 4;
			this.chkFriday.Text = "fri";
			// 
			// chkThursday
			// 
			this.chkThursday.Checked = false;
			this.chkThursday.CheckState = System.Windows.Forms.CheckState.Unchecked;
			this.chkThursday.Dock = System.Windows.Forms.DockStyle.Top;
			this.chkThursday.Location = new System.Drawing.Point(0, 60);
			this.chkThursday.Name = "chkThursday";
			this.chkThursday.Size = new System.Drawing.Size(124, 20);
			this.chkThursday.TabIndex = 3;
			this.chkThursday.Text = "thu";
			// 
			// chkWednesday
			// 
			this.chkWednesday.Checked = false;
			this.chkWednesday.CheckState = System.Windows.Forms.CheckState.Unchecked;
			this.chkWednesday.Dock = System.Windows.Forms.DockStyle.Top;
			this.chkWednesday.Location = new System.Drawing.Point(0, 40);
			this.chkWednesday.Name = "chkWednesday";
			this.chkWednesday.Size = new System.Drawing.Size(124, 20);
			this.chkWednesday.TabIndex = 2;
			this.chkWednesday.Text = "wed";
			// 
			// chkTuesday
			// 
			this.chkTuesday.Checked = false;
			this.chkTuesday.CheckState = System.Windows.Forms.CheckState.Unchecked;
			this.chkTuesday.Dock = System.Windows.Forms.DockStyle.Top;
			this.chkTuesday.Location = new System.Drawing.Point(0, 20);
			this.chkTuesday.Name = "chkTuesday";
			this.chkTuesday.Size = new System.Drawing.Size(124, 20);
			this.chkTuesday.TabIndex = 1;
			this.chkTuesday.Text = "tue";
			// 
			// chkMonday
			// 
			this.chkMonday.Checked = false;
			this.chkMonday.CheckState = System.Windows.Forms.CheckState.Unchecked;
			this.chkMonday.Dock = System.Windows.Forms.DockStyle.Top;
			this.chkMonday.Location = new System.Drawing.Point(0, 0);
			this.chkMonday.Name = "chkMonday";
			this.chkMonday.Size = new System.Drawing.Size(124, 20);
			this.chkMonday.TabIndex = 0;
			this.chkMonday.Text = "mon";
			// 
			// lblDaysCheck
			// 
			this.lblDaysCheck.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblDaysCheck.Location = new System.Drawing.Point(0, 4);
			this.lblDaysCheck.Name = "lblDaysCheck";
			this.lblDaysCheck.Size = new System.Drawing.Size(278, 20);
			this.lblDaysCheck.TabIndex = 26;
			this.lblDaysCheck.Text = "Select the day(s) of the week:";
			this.lblDaysCheck.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// panel7
			// 
			this.panel7.Controls.Add(this.panelStart);
			this.panel7.Controls.Add(this.panel8);
			this.panel7.Controls.Add(this.panelInterval);
			this.panel7.Controls.Add(this.panel4);
			this.panel7.Controls.Add(this.panel10);
			this.panel7.Dock = System.Windows.Forms.DockStyle.Left;
			this.panel7.Location = new System.Drawing.Point(0, 0);
			this.panel7.Name = "panel7";
			this.panel7.Size = new System.Drawing.Size(280, 140);
			this.panel7.TabIndex = 0;
			// 
			// panelStart
			// 
			this.panelStart.Controls.Add(this.txtStartTime);
			this.panelStart.Controls.Add(this.lblStartTime);
			this.panelStart.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelStart.Location = new System.Drawing.Point(0, 29);
			this.panelStart.Name = "panelStart";
			this.panelStart.Size = new System.Drawing.Size(272, 20);
			this.panelStart.TabIndex = 1;
			this.panelStart.UIStyle = Xceed.UI.UIStyle.Excel2000;
			// 
			// txtStartTime
			// 
			this.txtStartTime.Controls.Add(this.txtStartTime.TextBoxArea);
			this.txtStartTime.Dock = System.Windows.Forms.DockStyle.Left;
			this.txtStartTime.DropDownButton = null;
			this.txtStartTime.Location = new System.Drawing.Point(120, 0);
			this.txtStartTime.Name = "txtStartTime";
			this.txtStartTime.Size = new System.Drawing.Size(48, 20);
			this.txtStartTime.TabIndex = 25;
			this.txtStartTime.TextBoxArea.Mask = "99:99";
			this.txtStartTime.TextBoxArea.Name = "";
			this.txtStartTime.TextBoxArea.SelectOnFocus = true;
			this.txtStartTime.TextBoxArea.TabIndex = 0;
			// 
			// lblStartTime
			// 
			this.lblStartTime.Dock = System.Windows.Forms.DockStyle.Left;
			this.lblStartTime.Location = new System.Drawing.Point(0, 0);
			this.lblStartTime.Name = "lblStartTime";
			this.lblStartTime.Size = new System.Drawing.Size(120, 20);
			this.lblStartTime.TabIndex = 21;
			this.lblStartTime.Text = "Start time:";
			this.lblStartTime.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// panel8
			// 
			this.panel8.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel8.Location = new System.Drawing.Point(0, 25);
			this.panel8.Name = "panel8";
			this.panel8.Size = new System.Drawing.Size(272, 4);
			this.panel8.TabIndex = 16;
			// 
			// panelInterval
			// 
			this.panelInterval.Controls.Add(this.comboInterval);
			this.panelInterval.Controls.Add(this.lblInterval);
			this.panelInterval.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelInterval.Location = new System.Drawing.Point(0, 4);
			this.panelInterval.Name = "panelInterval";
			this.panelInterval.Size = new System.Drawing.Size(272, 21);
			this.panelInterval.TabIndex = 0;
			// 
			// comboInterval
			// 
			this.comboInterval.AllowFreeText = false;
			this.comboInterval.Columns.AddRange(new Xceed.Editors.ColumnInfo[] {
																					new Xceed.Editors.ColumnInfo("Column1", typeof(string), 100, -1, Xceed.Editors.ColumnSortDirection.None, true)});
			this.comboInterval.Controls.Add(this.comboInterval.TextBoxArea);
			this.comboInterval.Controls.Add(this.btnInterval);
			this.comboInterval.Dock = System.Windows.Forms.DockStyle.Left;
			this.comboInterval.DropDownButton = this.btnInterval;
			this.comboInterval.DropDownControl.Size = new System.Drawing.Size(146, 48);
			this.comboInterval.DropDownControl.TabIndex = 0;
			this.comboInterval.DropDownResizable = false;
			this.comboInterval.Location = new System.Drawing.Point(120, 0);
			this.comboInterval.Name = "comboInterval";
			this.comboInterval.Size = new System.Drawing.Size(148, 21);
			this.comboInterval.TabIndex = 3;
			this.comboInterval.TextBoxArea.Cursor = System.Windows.Forms.Cursors.Default;
			this.comboInterval.TextBoxArea.HideCaret = true;
			this.comboInterval.TextBoxArea.Name = "";
			this.comboInterval.TextBoxArea.ReadOnly = true;
			this.comboInterval.TextBoxArea.SelectOnFocus = true;
			this.comboInterval.TextBoxArea.TabIndex = 0;
			this.comboInterval.TextBoxArea.MouseDown += new System.Windows.Forms.MouseEventHandler(this.comboInterval_TextBoxArea_MouseDown);
			this.comboInterval.UIStyle = Xceed.UI.UIStyle.Excel2000;
			this.comboInterval.SelectedIndexChanged += new System.EventHandler(this.comboInterval_SelectedIndexChanged);
			// 
			// btnInterval
			// 
			this.btnInterval.BackColor = System.Drawing.SystemColors.Control;
			this.btnInterval.ButtonType = new Xceed.Editors.ButtonType(Xceed.Editors.ButtonBackgroundImageType.ComboBox, Xceed.Editors.ButtonImageType.DropDown);
			this.btnInterval.CanSelect = false;
			this.btnInterval.CausesValidation = false;
			this.btnInterval.Dock = System.Windows.Forms.DockStyle.Right;
			this.btnInterval.ForeColor = System.Drawing.SystemColors.ControlText;
			this.btnInterval.Location = new System.Drawing.Point(130, 0);
			this.btnInterval.Name = "btnInterval";
			this.btnInterval.Size = new System.Drawing.Size(16, 19);
			this.btnInterval.TabIndex = 1;
			// 
			// lblInterval
			// 
			this.lblInterval.Dock = System.Windows.Forms.DockStyle.Left;
			this.lblInterval.Location = new System.Drawing.Point(0, 0);
			this.lblInterval.Name = "lblInterval";
			this.lblInterval.Size = new System.Drawing.Size(120, 21);
			this.lblInterval.TabIndex = 4;
			this.lblInterval.Text = "Send report:";
			this.lblInterval.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// panel4
			// 
			this.panel4.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel4.Location = new System.Drawing.Point(0, 0);
			this.panel4.Name = "panel4";
			this.panel4.Size = new System.Drawing.Size(272, 4);
			this.panel4.TabIndex = 14;
			// 
			// panel10
			// 
			this.panel10.Dock = System.Windows.Forms.DockStyle.Right;
			this.panel10.Location = new System.Drawing.Point(272, 0);
			this.panel10.Name = "panel10";
			this.panel10.Size = new System.Drawing.Size(8, 140);
			this.panel10.TabIndex = 18;
			// 
			// panel3
			// 
			this.panel3.Dock = System.Windows.Forms.DockStyle.Left;
			this.panel3.Location = new System.Drawing.Point(10, 30);
			this.panel3.Name = "panel3";
			this.panel3.Size = new System.Drawing.Size(16, 229);
			this.panel3.TabIndex = 102;
			// 
			// chkAutoGen
			// 
			this.chkAutoGen.Checked = false;
			this.chkAutoGen.CheckState = System.Windows.Forms.CheckState.Unchecked;
			this.chkAutoGen.Dock = System.Windows.Forms.DockStyle.Top;
			this.chkAutoGen.Location = new System.Drawing.Point(10, 10);
			this.chkAutoGen.Name = "chkAutoGen";
			this.chkAutoGen.Size = new System.Drawing.Size(574, 20);
			this.chkAutoGen.TabIndex = 0;
			this.chkAutoGen.Text = "auto generate";
			this.chkAutoGen.UIStyle = Xceed.UI.UIStyle.Excel2000;
			this.chkAutoGen.CheckedChanged += new System.EventHandler(this.chkAutoGen_CheckedChanged);
			// 
			// panelButtons
			// 
			this.panelButtons.Controls.Add(this.btnOK);
			this.panelButtons.Controls.Add(this.panelButtonsSep1);
			this.panelButtons.Controls.Add(this.btnCancel);
			this.panelButtons.Controls.Add(this.btnHelp);
			this.panelButtons.Controls.Add(this.panelButtonsTop1);
			this.panelButtons.Controls.Add(this.panelButtonsTop2);
			this.panelButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panelButtons.Location = new System.Drawing.Point(10, 259);
			this.panelButtons.Name = "panelButtons";
			this.panelButtons.Size = new System.Drawing.Size(574, 29);
			this.panelButtons.TabIndex = 99;
			this.panelButtons.UIStyle = Xceed.UI.UIStyle.Excel2000;
			// 
			// btnOK
			// 
			this.btnOK.Dock = System.Windows.Forms.DockStyle.Right;
			this.btnOK.Location = new System.Drawing.Point(386, 5);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(92, 24);
			this.btnOK.TabIndex = 0;
			this.btnOK.Text = "BTN_OK";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// panelButtonsSep1
			// 
			this.panelButtonsSep1.Dock = System.Windows.Forms.DockStyle.Right;
			this.panelButtonsSep1.Location = new System.Drawing.Point(478, 5);
			this.panelButtonsSep1.Name = "panelButtonsSep1";
			this.panelButtonsSep1.Size = new System.Drawing.Size(4, 24);
			this.panelButtonsSep1.TabIndex = 4;
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Dock = System.Windows.Forms.DockStyle.Right;
			this.btnCancel.Location = new System.Drawing.Point(482, 5);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(92, 24);
			this.btnCancel.TabIndex = 1;
			this.btnCancel.Text = "BTN_CANCEL";
			// 
			// btnHelp
			// 
			this.btnHelp.Dock = System.Windows.Forms.DockStyle.Left;
			this.btnHelp.Location = new System.Drawing.Point(0, 5);
			this.btnHelp.Name = "btnHelp";
			this.btnHelp.Size = new System.Drawing.Size(92, 24);
			this.btnHelp.TabIndex = 2;
			this.btnHelp.Text = "BTN_HELP";
			this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
			// 
			// panelButtonsTop1
			// 
			this.panelButtonsTop1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelButtonsTop1.Location = new System.Drawing.Point(0, 1);
			this.panelButtonsTop1.Name = "panelButtonsTop1";
			this.panelButtonsTop1.Size = new System.Drawing.Size(574, 4);
			this.panelButtonsTop1.TabIndex = 0;
			// 
			// panelButtonsTop2
			// 
			this.panelButtonsTop2.BackColor = System.Drawing.SystemColors.ControlDark;
			this.panelButtonsTop2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panelButtonsTop2.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelButtonsTop2.Location = new System.Drawing.Point(0, 0);
			this.panelButtonsTop2.Name = "panelButtonsTop2";
			this.panelButtonsTop2.Size = new System.Drawing.Size(574, 1);
			this.panelButtonsTop2.TabIndex = 1;
			// 
			// frmAutoGen
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.BackColor = System.Drawing.SystemColors.Window;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(594, 343);
			this.ControlBox = false;
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.panelCaption);
			this.DockPadding.Bottom = 15;
			this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(600, 345);
			this.Name = "frmAutoGen";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "frmAutoGen";
			this.panelCaption.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.panelOptions.ResumeLayout(false);
			this.winPanel1.ResumeLayout(false);
			this.winPanel6.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.txtTo)).EndInit();
			this.txtTo.ResumeLayout(false);
			this.panel12.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.comboFormat.DropDownControl)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.comboFormat)).EndInit();
			this.comboFormat.ResumeLayout(false);
			this.panelOptionsDate.ResumeLayout(false);
			this.panelMonths.ResumeLayout(false);
			this.winPanel5.ResumeLayout(false);
			this.winPanel2.ResumeLayout(false);
			this.winPanel4.ResumeLayout(false);
			this.winPanel3.ResumeLayout(false);
			this.panel11.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.comboMonthsDayName.DropDownControl)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.comboMonthsDayName)).EndInit();
			this.comboMonthsDayName.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.comboMonthsWeekNo.DropDownControl)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.comboMonthsWeekNo)).EndInit();
			this.comboMonthsWeekNo.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.comboMonthsDayNo.DropDownControl)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.comboMonthsDayNo)).EndInit();
			this.comboMonthsDayNo.ResumeLayout(false);
			this.panelDaysRadio.ResumeLayout(false);
			this.panelDaysCheck.ResumeLayout(false);
			this.winPanel10.ResumeLayout(false);
			this.winPanel9.ResumeLayout(false);
			this.panel7.ResumeLayout(false);
			this.panelStart.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.txtStartTime)).EndInit();
			this.panelInterval.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.comboInterval.DropDownControl)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.comboInterval)).EndInit();
			this.comboInterval.ResumeLayout(false);
			this.panelButtons.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
