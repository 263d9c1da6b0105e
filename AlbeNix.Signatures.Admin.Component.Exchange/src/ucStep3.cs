/*
 * A wizard page, step 3 of 4, that edits the automatic update schedule of the rule held in
 * ItemDataList.Object. The constructor fills the texts and combo items from resource strings and
 * sets defaults. Init copies the rule's existing UpdateSettings into the controls. ValidateData
 * checks the inputs and, when they pass, writes a new RuleUpdateSettingsEx2 back to the rule. The
 * comboInterval index decides which of three option panels is shown and is converted directly to
 * and from RuleUpdateTypeEnum, so the order of its items must match that enum's numbering.
 * Exceptions in each method are shown in an frmException dialog instead of being passed to the
 * caller.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Reflection;
using System.Windows.Forms;
using Xceed.Editors;
using Xceed.SmartUI;

using QuariTo.Common;
using QuariTo.AlbeNix.Signatures.Resources;
using QuariTo.AlbeNix.Signatures.Data.Common;
using QuariTo.AlbeNix.Signatures.Admin.Common;

namespace QuariTo.AlbeNix.Signatures.Admin.Component
{
	/// <summary>
	/// Summary description for ucStep3.
	/// </summary>
	public class ucStep3 : ucBaseWizard
	{
		/// <summary>
		/// Designer container whose components are disposed in Dispose.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Splitter splitter1;
		private System.Windows.Forms.Panel panelClient;
		private Xceed.Editors.WinPanel panelOptions;
		private Xceed.Editors.WinPanel panelOptionsDate;
		private System.Windows.Forms.Panel panelMonths;
		private Xceed.Editors.WinPanel winPanel5;
		private Xceed.Editors.WinCheckBox chkDec;
		private Xceed.Editors.WinCheckBox chkNov;
		private Xceed.Editors.WinCheckBox chkOct;
		private Xceed.Editors.WinPanel winPanel2;
		private Xceed.Editors.WinCheckBox chkSep;
		private Xceed.Editors.WinCheckBox chkAug;
		private Xceed.Editors.WinCheckBox chkJul;
		private Xceed.Editors.WinPanel winPanel4;
		private Xceed.Editors.WinCheckBox chkJun;
		private Xceed.Editors.WinCheckBox chkMay;
		private Xceed.Editors.WinCheckBox chkApr;
		private Xceed.Editors.WinPanel winPanel3;
		private Xceed.Editors.WinCheckBox chkMar;
		private Xceed.Editors.WinCheckBox chkFeb;
		private Xceed.Editors.WinCheckBox chkJan;
		private System.Windows.Forms.Label lblMonths;
		private System.Windows.Forms.Panel panel11;
		private Xceed.Editors.WinComboBox comboMonthsDayName;
		private Xceed.Editors.WinButton winButton2;
		private Xceed.Editors.WinComboBox comboMonthsWeekNo;
		private Xceed.Editors.WinButton winButton1;
		private Xceed.Editors.WinComboBox comboMonthsDayNo;
		/// <summary>
		/// Despite its name, this is the drop-down button of comboMonthsDayNo, as wired in
		/// InitializeComponent.
		/// </summary>
		private Xceed.Editors.WinButton btnSendReport;
		private System.Windows.Forms.RadioButton radioMonthsThe;
		private System.Windows.Forms.RadioButton radioMonthsDay;
		private System.Windows.Forms.Panel panelDaysRadio;
		private System.Windows.Forms.RadioButton radioSunday;
		private System.Windows.Forms.RadioButton radioSaturday;
		private System.Windows.Forms.RadioButton radioFriday;
		private System.Windows.Forms.RadioButton radioThursday;
		private System.Windows.Forms.RadioButton radioWednesday;
		private System.Windows.Forms.RadioButton radioTuesday;
		private System.Windows.Forms.RadioButton radioMonday;
		private System.Windows.Forms.Label lblDaysRadio;
		private System.Windows.Forms.Panel panelDaysCheck;
		private Xceed.Editors.WinPanel winPanel10;
		private Xceed.Editors.WinCheckBox chkSunday;
		private Xceed.Editors.WinCheckBox chkSaturday;
		private Xceed.Editors.WinPanel winPanel9;
		private Xceed.Editors.WinCheckBox chkFriday;
		private Xceed.Editors.WinCheckBox chkThursday;
		private Xceed.Editors.WinCheckBox chkWednesday;
		private Xceed.Editors.WinCheckBox chkTuesday;
		private Xceed.Editors.WinCheckBox chkMonday;
		private System.Windows.Forms.Label lblDaysCheck;
		private System.Windows.Forms.Panel panel7;
		private Xceed.Editors.WinPanel panelStart;
		/// <summary>
		/// The "99:99" mask keeps the colon out of RawText, so a full time is four raw digits.
		/// </summary>
		private Xceed.Editors.WinTextBox txtStartTime;
		private System.Windows.Forms.Label lblStartTime;
		private System.Windows.Forms.Panel panel8;
		private System.Windows.Forms.Panel panelInterval;
		private Xceed.Editors.WinComboBox comboInterval;
		private Xceed.Editors.WinButton btnInterval;
		private System.Windows.Forms.Label lblInterval;
		private System.Windows.Forms.Panel panel4;
		private System.Windows.Forms.Panel panel10;
		private System.Windows.Forms.Panel panel3;
		/// <summary>
		/// Turns the schedule on or off; its CheckedChanged handler enables or disables the whole
		/// options panel.
		/// </summary>
		private Xceed.Editors.WinCheckBox chkAutoGen;
		private System.Windows.Forms.Label lblNote;
		private System.Windows.Forms.PictureBox picCaption;

		/// <summary>
		/// Builds the controls, applies font and saved size, localizes every text, seeds the combos
		/// and sets defaults: all days and months checked, Monday picked, day 1, first week, Monday
		/// name, daily interval and start 00:00. Init later overwrites these only for a rule that
		/// already has enabled settings.
		/// </summary>
		public ucStep3()
		{
			try
			{
				// This call is required by the Windows.Forms Designer.
				InitializeComponent();

				// Must run after InitializeComponent, because it works on controls that only exist
				// once that call has run.
				FontUtils.UpdateFont(this);

				// Restores the stored size of this control; Dispose saves it again through
				// SaveControlSize.
				LayoutUtils.LoadControlSize(Assembly.GetExecutingAssembly(), this);

				chkAutoGen.Text = ResourceUtils.GetString("PP4_EXCHANGE_WIZARD_STEP3_CHKAUTOGEN");
				lblInterval.Text = ResourceUtils.GetString("PP4_EXCHANGE_WIZARD_STEP3_LBLSENDREPORT");
                // The three items must stay in this order, since ValidateData casts the index to
                // RuleUpdateTypeEnum and Init sets the index from that enum.
                this.comboInterval.Items.Add(ResourceUtils.GetString("PP4_EXCHANGE_WIZARD_STEP3_COMBODAILY"));
                this.comboInterval.Items.Add(ResourceUtils.GetString("PP4_EXCHANGE_WIZARD_STEP3_COMBOWEEKLY"));
                this.comboInterval.Items.Add(ResourceUtils.GetString("PP4_EXCHANGE_WIZARD_STEP3_COMBOMONTHLY"));
				// Index 0 is the daily choice, which matches panelDaysCheck, the only date panel
				// the designer leaves visible.
				this.comboInterval.SelectedIndex = 0;
				lblStartTime.Text = ResourceUtils.GetString("PP4_EXCHANGE_WIZARD_STEP3_LBLSTATTIME");
				// Sets four raw digits that show as 00:00, which passes the four-character length
				// check in ValidateData.
				this.txtStartTime.TextBoxArea.RawText = "0000";
				lblDaysCheck.Text = ResourceUtils.GetString("PP4_EXCHANGE_WIZARD_STEP3_LBLDAYSOFWEEK");
				chkMonday.Text = ResourceUtils.GetString("PP4_EXCHANGE_WIZARD_STEP3_DAYSOFWEEK_MON");
				chkTuesday.Text = ResourceUtils.GetString("PP4_EXCHANGE_WIZARD_STEP3_DAYSOFWEEK_TUE");
				chkWednesday.Text = ResourceUtils.GetString("PP4_EXCHANGE_WIZARD_STEP3_DAYSOFWEEK_WED");
				chkThursday.Text = ResourceUtils.GetString("PP4_EXCHANGE_WIZARD_STEP3_DAYSOFWEEK_THU");
				chkFriday.Text = ResourceUtils.GetString("PP4_EXCHANGE_WIZARD_STEP3_DAYSOFWEEK_FRI");
				chkSaturday.Text = ResourceUtils.GetString("PP4_EXCHANGE_WIZARD_STEP3_DAYSOFWEEK_SAT");
				chkSunday.Text = ResourceUtils.GetString("PP4_EXCHANGE_WIZARD_STEP3_DAYSOFWEEK_SUN");
				// With every day checked, a schedule that is newly switched on passes the "no days
				// selected" check without further input.
				chkMonday.Checked = true;
				chkTuesday.Checked = true;
				chkWednesday.Checked = true;
				chkThursday.Checked = true;
				chkFriday.Checked = true;
				chkSaturday.Checked = true;
				chkSunday.Checked = true;
				lblDaysRadio.Text = ResourceUtils.GetString("PP4_EXCHANGE_WIZARD_STEP3_LBLDAYOFWEEK");
				radioMonday.Text = ResourceUtils.GetString("PP4_EXCHANGE_WIZARD_STEP3_DAYSOFWEEK_MON");
				radioTuesday.Text = ResourceUtils.GetString("PP4_EXCHANGE_WIZARD_STEP3_DAYSOFWEEK_TUE");
				radioWednesday.Text = ResourceUtils.GetString("PP4_EXCHANGE_WIZARD_STEP3_DAYSOFWEEK_WED");
				radioThursday.Text = ResourceUtils.GetString("PP4_EXCHANGE_WIZARD_STEP3_DAYSOFWEEK_THU");
				radioFriday.Text = ResourceUtils.GetString("PP4_EXCHANGE_WIZARD_STEP3_DAYSOFWEEK_FRI");
				radioSaturday.Text = ResourceUtils.GetString("PP4_EXCHANGE_WIZARD_STEP3_DAYSOFWEEK_SAT");
				radioSunday.Text = ResourceUtils.GetString("PP4_EXCHANGE_WIZARD_STEP3_DAYSOFWEEK_SUN");
				// Monday is the default weekly choice and also the fallback that ValidateData uses
				// for the weekday.
				radioMonday.Checked = true;
				radioMonthsDay.Text = ResourceUtils.GetString("PP4_EXCHANGE_WIZARD_STEP3_RADIODAY");
				// Adds the items "1" to "31", so index = day - 1; Init subtracts 1 from MonthDay
				// and ValidateData adds it back.
				for (var i = 1; i < 32; i++)
				{
					comboMonthsDayNo.Items.Add(i.ToString());
				}

				comboMonthsDayNo.SelectedIndex = 0;
				radioMonthsThe.Text = ResourceUtils.GetString("PP4_EXCHANGE_WIZARD_STEP3_RADIOWEEKDAY");
				// Five items with indexes 0 to 4; the index is cast straight to MonthWeekEnum when
				// saving and comes back from it in Init.
				this.comboMonthsWeekNo.Items.Add(ResourceUtils.GetString("PP4_EXCHANGE_WIZARD_STEP3_COMBOWEEKNO_FIRST"));
				this.comboMonthsWeekNo.Items.Add(ResourceUtils.GetString("PP4_EXCHANGE_WIZARD_STEP3_COMBOWEEKNO_SECOND"));
				this.comboMonthsWeekNo.Items.Add(ResourceUtils.GetString("PP4_EXCHANGE_WIZARD_STEP3_COMBOWEEKNO_THIRD"));
				this.comboMonthsWeekNo.Items.Add(ResourceUtils.GetString("PP4_EXCHANGE_WIZARD_STEP3_COMBOWEEKNO_FOURTH"));
				this.comboMonthsWeekNo.Items.Add(ResourceUtils.GetString("PP4_EXCHANGE_WIZARD_STEP3_COMBOWEEKNO_LAST"));
				this.comboMonthsWeekNo.SelectedIndex = 0;
				// Day names run Monday to Sunday, unlike DayOfWeek, which starts at Sunday = 0, so
				// Init and ValidateData shift the index by one.
				this.comboMonthsDayName.Items.Add(ResourceUtils.GetString("PP4_EXCHANGE_WIZARD_STEP3_DAYSOFWEEK_MON"));
				this.comboMonthsDayName.Items.Add(ResourceUtils.GetString("PP4_EXCHANGE_WIZARD_STEP3_DAYSOFWEEK_TUE"));
				this.comboMonthsDayName.Items.Add(ResourceUtils.GetString("PP4_EXCHANGE_WIZARD_STEP3_DAYSOFWEEK_WED"));
				this.comboMonthsDayName.Items.Add(ResourceUtils.GetString("PP4_EXCHANGE_WIZARD_STEP3_DAYSOFWEEK_THU"));
				this.comboMonthsDayName.Items.Add(ResourceUtils.GetString("PP4_EXCHANGE_WIZARD_STEP3_DAYSOFWEEK_FRI"));
				this.comboMonthsDayName.Items.Add(ResourceUtils.GetString("PP4_EXCHANGE_WIZARD_STEP3_DAYSOFWEEK_SAT"));
				this.comboMonthsDayName.Items.Add(ResourceUtils.GetString("PP4_EXCHANGE_WIZARD_STEP3_DAYSOFWEEK_SUN"));
				this.comboMonthsDayName.SelectedIndex = 0;
				lblMonths.Text = ResourceUtils.GetString("PP4_EXCHANGE_WIZARD_STEP3_LBLMONSTHS");
				chkJan.Text = ResourceUtils.GetString("PP4_EXCHANGE_WIZARD_STEP3_MONTHSHORT_JAN");
				chkFeb.Text = ResourceUtils.GetString("PP4_EXCHANGE_WIZARD_STEP3_MONTHSHORT_FEB");
				chkMar.Text = ResourceUtils.GetString("PP4_EXCHANGE_WIZARD_STEP3_MONTHSHORT_MAR");
				chkApr.Text = ResourceUtils.GetString("PP4_EXCHANGE_WIZARD_STEP3_MONTHSHORT_APR");
				chkMay.Text = ResourceUtils.GetString("PP4_EXCHANGE_WIZARD_STEP3_MONTHSHORT_MAY");
				chkJun.Text = ResourceUtils.GetString("PP4_EXCHANGE_WIZARD_STEP3_MONTHSHORT_JUN");
				chkJul.Text = ResourceUtils.GetString("PP4_EXCHANGE_WIZARD_STEP3_MONTHSHORT_JUL");
				chkAug.Text = ResourceUtils.GetString("PP4_EXCHANGE_WIZARD_STEP3_MONTHSHORT_AUG");
				chkSep.Text = ResourceUtils.GetString("PP4_EXCHANGE_WIZARD_STEP3_MONTHSHORT_SEP");
				chkOct.Text = ResourceUtils.GetString("PP4_EXCHANGE_WIZARD_STEP3_MONTHSHORT_OCT");
				chkNov.Text = ResourceUtils.GetString("PP4_EXCHANGE_WIZARD_STEP3_MONTHSHORT_NOV");
				chkDec.Text = ResourceUtils.GetString("PP4_EXCHANGE_WIZARD_STEP3_MONTHSHORT_DEC");
				// All months are checked by default so that a new monthly schedule passes the "no
				// month selected" check.
				chkJan.Checked = true;
				chkFeb.Checked = true;
				chkMar.Checked = true;
				chkApr.Checked = true;
				chkMay.Checked = true;
				chkJun.Checked = true;
				chkJul.Checked = true;
				chkAug.Checked = true;
				chkSep.Checked = true;
				chkOct.Checked = true;
				chkNov.Checked = true;
				chkDec.Checked = true;
				lblNote.Text = ResourceUtils.GetString("PP4_EXCHANGE_WIZARD_STEP3_LBLNOTE");
			}
			catch (Exception objException)
			{
				// If the constructor fails here, the control can be left partly set up, and the
				// dialog shows the error.
				var objfrmException = new frmException(objException, this.Installation.AlbeNixComputer);
				objfrmException.ShowDialog();
			}
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Saves the control size only on explicit disposal, then releases the designer
			// components.
			try
			{
				if (disposing)
				{
					LayoutUtils.SaveControlSize(Assembly.GetExecutingAssembly(), this);

					if (components != null)
					{
						components.Dispose();
					}
				}
				base.Dispose(disposing);
			}
			catch (Exception objException)
			{
				var objfrmException = new frmException(objException, this.Installation.AlbeNixComputer);
				objfrmException.ShowDialog();
			}
		}

		/// <summary>
		/// Fills the wizard frame's header data for step 3 of 4, with Back and Next both enabled,
		/// then loads the rule's schedule into the controls. The header values are set before the
		/// try block, so they are assigned even if reading the rule fails.
		/// </summary>
		public override void Init(out string Title, out string TitleDesc, out string InformationText, out Image WizardImage, out Image PropertiesImage, out int StepIndex, out int StepCount, out bool EnableBack, out bool EnableNext)
		{
			StepIndex = 3;
			StepCount = 4;
			Title = ResourceUtils.GetString("PP4_EXCHANGE_WIZARD_STEP3_TITLE");
			TitleDesc = ResourceUtils.GetString("PP4_EXCHANGE_WIZARD_STEP3_TITLELDESC");
			InformationText = "";
			// picCaption is hidden on the page and only supplies the image for the wizard frame.
			WizardImage = picCaption.Image;
			PropertiesImage = picCaption.Image;
			EnableBack = true;
			EnableNext = true;

			try
			{
				// A direct cast throws if the object is not an IRule; the catch below reports
				// that.
				var objIRule = (IRule) ItemDataList.Object;
				// Settings that are missing or disabled leave the constructor defaults in place;
				// checking the box also enables panelOptions through its handler.
				chkAutoGen.Checked = ((objIRule.UpdateSettings != null) && (objIRule.UpdateSettings.Enabled));

				if (chkAutoGen.Checked)
				{
					// Changing the index switches the visible panel through
					// comboInterval_SelectedIndexChanged.
					comboInterval.SelectedIndex = (int) objIRule.UpdateSettings.Type;
					// The string form of the stored HourMinute goes into the masked box as raw
					// text; ValidateData later requires exactly four raw characters.
					this.txtStartTime.TextBoxArea.RawText = objIRule.UpdateSettings.Start.ToString();

					switch (objIRule.UpdateSettings.Type)
					{
						// Only the fields of the stored schedule type are loaded; the other panels
						// keep their constructor defaults.
						case RuleUpdateTypeEnum.Daily:
							chkMonday.Checked = objIRule.UpdateSettings.Days.Mon;
							chkTuesday.Checked = objIRule.UpdateSettings.Days.Tue;
							chkWednesday.Checked = objIRule.UpdateSettings.Days.Wed;
							chkThursday.Checked = objIRule.UpdateSettings.Days.Thu;
							chkFriday.Checked = objIRule.UpdateSettings.Days.Fri;
							chkSaturday.Checked = objIRule.UpdateSettings.Days.Sat;
							chkSunday.Checked = objIRule.UpdateSettings.Days.Sun;
							break;
						case RuleUpdateTypeEnum.Weekly:
							// The radio buttons share panelDaysRadio, so checking one clears the
							// Monday default set in the constructor.
							switch (objIRule.UpdateSettings.Weekday)
							{
								case DayOfWeek.Monday:
									radioMonday.Checked = true;
									break;
								case DayOfWeek.Tuesday:
									radioTuesday.Checked = true;
									break;
								case DayOfWeek.Wednesday:
									radioWednesday.Checked = true;
									break;
								case DayOfWeek.Thursday:
									radioThursday.Checked = true;
									break;
								case DayOfWeek.Friday:
									radioFriday.Checked = true;
									break;
								case DayOfWeek.Saturday:
									radioSaturday.Checked = true;
									break;
								case DayOfWeek.Sunday:
									radioSunday.Checked = true;
									break;
							}
							break;
						case RuleUpdateTypeEnum.Monthly:
							switch (objIRule.UpdateSettings.MonthType)
							{
								case RuleUpdateMonthTypeEnum.MonthDay:
									radioMonthsDay.Checked = true;
									// MonthDay 1 to 31 maps to index 0 to 30; for example, 15
									// selects item "15" at index 14.
									comboMonthsDayNo.SelectedIndex = objIRule.UpdateSettings.MonthDay - 1;
									break;
								case RuleUpdateMonthTypeEnum.MonthWeek:
									radioMonthsThe.Checked = true;
									// The stored week value is used directly as the combo index.
									// The day-name items run Mon..Sun while DayOfWeek starts at
									// Sunday, so the weekday is shifted by one day here and when
									// saving. The item order added in the constructor must stay in
									// step with both enums.
									comboMonthsWeekNo.SelectedIndex = (int) objIRule.UpdateSettings.MonthWeek;
									// Example: Sunday (0) gives (0 + 6) % 7 = 6, the last item,
									// and Wednesday (3) gives 2, the third item.
									comboMonthsDayName.SelectedIndex = ((int) objIRule.UpdateSettings.MonthWeekDay + 6) % 7;
									break;
							}
							// The month checkboxes are loaded for both monthly modes, since both
							// use them.
							chkJan.Checked = objIRule.UpdateSettings.Months.Jan;
							chkFeb.Checked = objIRule.UpdateSettings.Months.Feb;
							chkMar.Checked = objIRule.UpdateSettings.Months.Mar;
							chkApr.Checked = objIRule.UpdateSettings.Months.Apr;
							chkMay.Checked = objIRule.UpdateSettings.Months.May;
							chkJun.Checked = objIRule.UpdateSettings.Months.Jun;
							chkJul.Checked = objIRule.UpdateSettings.Months.Jul;
							chkAug.Checked = objIRule.UpdateSettings.Months.Aug;
							chkSep.Checked = objIRule.UpdateSettings.Months.Sep;
							chkOct.Checked = objIRule.UpdateSettings.Months.Oct;
							chkNov.Checked = objIRule.UpdateSettings.Months.Nov;
							chkDec.Checked = objIRule.UpdateSettings.Months.Dec;
							break;
					}
				}
			}
			catch (Exception objException)
			{
				var objfrmException = new frmException(objException, this.Installation.AlbeNixComputer);
				objfrmException.ShowDialog();
			}
		}

		/// <summary>
		/// Checks the inputs and, if they pass, replaces the rule's UpdateSettings with values read
		/// from the controls. Returns true only after that write. It returns false when a check
		/// fails or an exception occurs. ShowMessages only decides whether failures are reported in
		/// message boxes.
		/// </summary>
		public override bool ValidateData(bool ShowMessages)
		{
			try
			{
				// The checks run only while the schedule is enabled; a disabled schedule is still
				// saved below with the current control values.
				if (chkAutoGen.Checked)
				{
					// validate the start time format.
					if (this.txtStartTime.TextBoxArea.RawText.Length != 4)
					{
					    if (ShowMessages)
					    {
					        MessageBox.Show(this, ResourceUtils.GetString("PP4_EXCHANGE_WIZARD_STEP3_VALIDATION_INVALIDSTARTTIME"),
					            ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK,
					            MessageBoxIcon.Asterisk);
					    }

					    return false;  
					}

					// The index matches the panel shown, so each case checks only the controls the
					// user can see.
					switch (comboInterval.SelectedIndex)
					{
						case 0:
							if ((chkMonday.Checked == false) && (chkTuesday.Checked == false) &&
							    (chkWednesday.Checked == false) && (chkThursday.Checked == false) &&
							    (chkFriday.Checked == false) && (chkSaturday.Checked == false) &&
							    (chkSunday.Checked == false))
							{
							    if (ShowMessages)
							    {
							        MessageBox.Show(this, ResourceUtils.GetString("PP4_EXCHANGE_WIZARD_STEP3_VALIDATION_NODAYSSELECTED"),
							            ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK,
							            MessageBoxIcon.Asterisk);
							    }

							    return false;
							}
							break;
						case 1:
							// In weekly mode, one radio button must be on.
							if ((this.radioMonday.Checked == false) && (this.radioTuesday.Checked == false) &&
							    (this.radioWednesday.Checked == false) && (this.radioThursday.Checked == false) &&
							    (this.radioFriday.Checked == false) && (this.radioSaturday.Checked == false) &&
							    (this.radioSunday.Checked == false))
							{
							    if (ShowMessages)
							    {
							        MessageBox.Show(this, ResourceUtils.GetString("PP4_EXCHANGE_WIZARD_STEP3_VALIDATION_NODAYSELECTED"),
							            ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK,
							            MessageBoxIcon.Asterisk);
							    }

							    return false;
							}
							break;
						case 2:
							// In monthly mode, at least one month must be on; the day and week
							// combos always have a selected item from the constructor.
							if ((chkJan.Checked == false) && (chkFeb.Checked == false) &&
							    (chkMar.Checked == false) && (chkApr.Checked == false) &&
							    (chkMay.Checked == false) && (chkJun.Checked == false) &&
							    (chkJul.Checked == false) && (chkAug.Checked == false) &&
							    (chkSep.Checked == false) && (chkOct.Checked == false) &&
							    (chkNov.Checked == false) && (chkDec.Checked == false))
							{
							    if (ShowMessages)
							    {
							        MessageBox.Show(this, ResourceUtils.GetString("PP4_EXCHANGE_WIZARD_STEP3_VALIDATION_NOMONTHSELECTED"),
							            ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK,
							            MessageBoxIcon.Asterisk);
							    }

							    return false;
							}
							break;
					}
				}
				
				// Starts at Monday; the chain then takes the first checked radio button, reading
				// the weekly choice even when another interval is active.
				var objDayOfWeek = DayOfWeek.Monday;
				if (radioMonday.Checked)
				{
					objDayOfWeek = DayOfWeek.Monday;
				}
				else if (radioTuesday.Checked)
				{
					objDayOfWeek = DayOfWeek.Tuesday;
				}
				else if (radioWednesday.Checked)
				{
					objDayOfWeek = DayOfWeek.Wednesday;
				}
				else if (radioThursday.Checked)
				{
					objDayOfWeek = DayOfWeek.Thursday;
				}
				else if (radioFriday.Checked)
				{
					objDayOfWeek = DayOfWeek.Friday;
				}
				else if (radioSaturday.Checked)
				{
					objDayOfWeek = DayOfWeek.Saturday;
				}
				else if (radioSunday.Checked)
				{
					objDayOfWeek = DayOfWeek.Sunday;
				}

				// The checkbox values are passed in January to December order.
				var objMonths = new Months(chkJan.Checked, chkFeb.Checked, chkMar.Checked, chkApr.Checked, chkMay.Checked, chkJun.Checked, chkJul.Checked, chkAug.Checked, chkSep.Checked, chkOct.Checked, chkNov.Checked, chkDec.Checked);
				// With "as", a non-IRule object gives null, so the assignment below throws and the
				// catch reports it.
				var objRule = ItemDataList.Object as IRule;

				var enabled = chkAutoGen.Checked;
				// Relies on the combo item order matching the enum, as set up in the constructor.
				var updateType = (RuleUpdateTypeEnum) comboInterval.SelectedIndex;
				// The start comes from the four raw digits; the stop time is always "0000" on this
				// page.
				var start = new HourMinute(this.txtStartTime.TextBoxArea.RawText);
				var stop = new HourMinute("0000");
				// The day checkboxes are passed in Monday to Sunday order.
				var days = new Weekdays(chkMonday.Checked, chkTuesday.Checked, chkWednesday.Checked, chkThursday.Checked, chkFriday.Checked, chkSaturday.Checked, chkSunday.Checked);
				var weekday = objDayOfWeek;
				var monthType = (radioMonthsDay.Checked ? RuleUpdateMonthTypeEnum.MonthDay : RuleUpdateMonthTypeEnum.MonthWeek);		//0: MonthDay, 1: MonthWeek
				short monthDay = (short) (comboMonthsDayNo.SelectedIndex + 1);			//1-31
				// The week index is saved as-is and cast to MonthWeekEnum below.
				short monthWeek = (short) comboMonthsWeekNo.SelectedIndex;				//0-4
				// Example: index 0 (Monday) gives 1, which is DayOfWeek.Monday; index 6 (Sunday)
				// gives 7 % 7 = 0, which is DayOfWeek.Sunday.
				short monthDayName = (short) ((comboMonthsDayName.SelectedIndex + 1) % 7);	//0-6, Sunday first
				IMonths months = objMonths;
				// EmailSignature and LastRun are not edited on this page, so they are copied from
				// the existing settings. Without settings they become false and the current
				// calendar's earliest supported date.
				var emailSignature = ((ItemDataList.Object as IRule).UpdateSettings != null && (ItemDataList.Object as IRule).UpdateSettingsEx2.EmailSignature);
				var lastRun = ((ItemDataList.Object as IRule).UpdateSettings != null ? (ItemDataList.Object as IRule).UpdateSettingsEx2.LastRun : CultureInfo.CurrentCulture.Calendar.MinSupportedDateTime);
				// Replaces the whole settings object with a new one built from the values above.
				objRule.UpdateSettings = new RuleUpdateSettingsEx2(enabled, updateType, start, stop, days, weekday, monthType, monthDay, (MonthWeekEnum) monthWeek, (DayOfWeek) monthDayName, months, emailSignature, lastRun);
				return true;  
			}
			catch (Exception objException)
			{
				var objfrmException = new frmException(objException, this.Installation.AlbeNixComputer);
				objfrmException.ShowDialog();
			}

			// Reached only after an exception has been shown in the dialog.
			return false;
		}

		/// <summary>
		/// Creates a new ucStep4 on each call; returns null after showing the error if creation
		/// fails.
		/// </summary>
		public override ucBaseWizard GetNextStep()
		{
			try
			{
				return new ucStep4();
			}
			catch (Exception objException)
			{
				var objfrmException = new frmException(objException, this.Installation.AlbeNixComputer);
				objfrmException.ShowDialog();
			}

			return null;
		}

		/// <summary>
		/// Creates a new ucStep2 on each call; returns null after showing the error if creation
		/// fails.
		/// </summary>
		public override ucBaseWizard GetPrevStep()
		{
			try
			{
				return new ucStep2();
			}
			catch (Exception objException)
			{
				var objfrmException = new frmException(objException, this.Installation.AlbeNixComputer);
				objfrmException.ShowDialog();
			}

			return null;
		}

		/// <summary>
		/// The designer starts panelOptions disabled, so the options become editable only while
		/// this box is checked.
		/// </summary>
		private void chkAutoGen_CheckedChanged(object sender, System.EventArgs e)
		{
			this.panelOptions.Enabled = chkAutoGen.Checked;
		}

		/// <summary>
		/// Shows one of three panels in panelOptionsDate and hides the other two. Dock Fill
		/// together with BringToFront lets the shown panel take all the space. An index outside 0
		/// to 2 changes nothing.
		/// </summary>
		private void comboInterval_SelectedIndexChanged(object sender, EventArgs e)
		{
			switch (this.comboInterval.SelectedIndex)
			{
				case 0:
					// daily - checkboxes
					this.panelDaysCheck.Dock = DockStyle.Fill;
					this.panelDaysCheck.BringToFront();
					this.panelDaysCheck.Visible = true;
					this.panelDaysRadio.Visible = false;
					this.panelMonths.Visible = false;
					break;
				case 1:
					// weekly - radio-buttons
					this.panelDaysRadio.Dock = DockStyle.Fill;
					this.panelDaysRadio.BringToFront();
					this.panelDaysRadio.Visible = true;
					this.panelDaysCheck.Visible = false;
					this.panelMonths.Visible = false;
					break;
				case 2:
					// monthly - months and combos
					this.panelMonths.Dock = DockStyle.Fill;
					this.panelMonths.BringToFront();
					this.panelMonths.Visible = true;
					this.panelDaysRadio.Visible = false;
					this.panelDaysCheck.Visible = false;
					break;
			}
		}

		/// <summary>
		/// The text area is read-only, so a click on it toggles the drop-down and the whole box
		/// acts as a button.
		/// </summary>
		private void comboMonthsDayName_TextBoxArea_MouseDown(object sender, MouseEventArgs e)
		{
			this.comboMonthsDayName.DroppedDown = !this.comboMonthsDayName.DroppedDown;
		}

		/// <summary>
		/// Same toggle for the week-number combo.
		/// </summary>
		private void comboMonthsWeekNo_TextBoxArea_MouseDown(object sender, MouseEventArgs e)
		{
			this.comboMonthsWeekNo.DroppedDown = !this.comboMonthsWeekNo.DroppedDown;
		}

		/// <summary>
		/// Same toggle for the day-number combo.
		/// </summary>
		private void comboMonthsDayNo_TextBoxArea_MouseDown(object sender, MouseEventArgs e)
		{
			this.comboMonthsDayNo.DroppedDown = !this.comboMonthsDayNo.DroppedDown;
		}

		/// <summary>
		/// Same toggle for the interval combo.
		/// </summary>
		private void comboInterval_TextBoxArea_MouseDown(object sender, MouseEventArgs e)
		{
			comboInterval.DroppedDown = !comboInterval.DroppedDown;
		}

		/// <summary>
		/// Both month radio buttons sit in panel11, so checking one unchecks the other and both
		/// handlers run. That keeps exactly one monthly input set enabled, matching the designer
		/// default of day number enabled and the week combos disabled.
		/// </summary>
		private void radioMonthsDay_CheckedChanged(object sender, EventArgs e)
		{
			comboMonthsDayNo.Enabled = radioMonthsDay.Checked;
		}

		/// <summary>
		/// Enables both combos of the "week and weekday" mode together, so they are never enabled
		/// apart.
		/// </summary>
		private void radioMonthsThe_CheckedChanged(object sender, EventArgs e)
		{
			comboMonthsWeekNo.Enabled = radioMonthsThe.Checked;
			comboMonthsDayName.Enabled = radioMonthsThe.Checked;
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			var resources = new System.ComponentModel.ComponentResourceManager(typeof(ucStep3));
			this.panelClient = new System.Windows.Forms.Panel();
			this.panelOptions = new Xceed.Editors.WinPanel();
			this.picCaption = new System.Windows.Forms.PictureBox();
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
			this.splitter1 = new System.Windows.Forms.Splitter();
			this.lblNote = new System.Windows.Forms.Label();
			this.panelClient.SuspendLayout();
			this.panelOptions.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.picCaption)).BeginInit();
			this.panelOptionsDate.SuspendLayout();
			this.panelMonths.SuspendLayout();
			this.winPanel5.SuspendLayout();
			this.winPanel2.SuspendLayout();
			this.winPanel4.SuspendLayout();
			this.winPanel3.SuspendLayout();
			this.panel11.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.comboMonthsDayName)).BeginInit();
			this.comboMonthsDayName.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.comboMonthsWeekNo)).BeginInit();
			this.comboMonthsWeekNo.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.comboMonthsDayNo)).BeginInit();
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
			this.comboInterval.SuspendLayout();
			this.SuspendLayout();
			// 
			// panelClient
			// 
			this.panelClient.Controls.AddRange(new System.Windows.Forms.Control[] {
																					 this.panelOptions,
																					 this.panel3,
																					 this.chkAutoGen});
			this.panelClient.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelClient.Location = new System.Drawing.Point(0, 0);
			this.panelClient.Name = "panelClient";
			this.panelClient.Size = new System.Drawing.Size(579, 303);
			this.panelClient.TabIndex = 58;
			// 
			// panelOptions
			// 
			this.panelOptions.Controls.AddRange(new System.Windows.Forms.Control[] {
																					 this.lblNote,
																					 this.picCaption,
																					 this.panelOptionsDate});
			this.panelOptions.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelOptions.Enabled = false;
			this.panelOptions.Location = new System.Drawing.Point(16, 20);
			this.panelOptions.Name = "panelOptions";
			this.panelOptions.Size = new System.Drawing.Size(563, 283);
			this.panelOptions.TabIndex = 104;
			// 
			// picCaption
			// 
			this.picCaption.Image = ((System.Drawing.Image)(resources.GetObject("picCaption.Image")));
			this.picCaption.Location = new System.Drawing.Point(18, 160);
			this.picCaption.Name = "picCaption";
			this.picCaption.Size = new System.Drawing.Size(28, 32);
			this.picCaption.TabIndex = 83;
			this.picCaption.TabStop = false;
			this.picCaption.Visible = false;
			// 
			// panelOptionsDate
			// 
			this.panelOptionsDate.Controls.AddRange(new System.Windows.Forms.Control[] {
																						  this.panelMonths,
																						  this.panelDaysRadio,
																						  this.panelDaysCheck,
																						  this.panel7});
			this.panelOptionsDate.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelOptionsDate.Location = new System.Drawing.Point(0, 0);
			this.panelOptionsDate.Name = "panelOptionsDate";
			this.panelOptionsDate.Size = new System.Drawing.Size(563, 140);
			this.panelOptionsDate.TabIndex = 0;
			this.panelOptionsDate.UIStyle = Xceed.UI.UIStyle.Office2000;
			// 
			// panelMonths
			// 
			this.panelMonths.Controls.AddRange(new System.Windows.Forms.Control[] {
																					 this.winPanel5,
																					 this.winPanel2,
																					 this.winPanel4,
																					 this.winPanel3,
																					 this.lblMonths,
																					 this.panel11});
			this.panelMonths.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelMonths.Location = new System.Drawing.Point(280, 256);
			this.panelMonths.Name = "panelMonths";
			this.panelMonths.Padding = new System.Windows.Forms.Padding(0, 4, 0, 0);
			this.panelMonths.Size = new System.Drawing.Size(283, 136);
			this.panelMonths.TabIndex = 3;
			this.panelMonths.Visible = false;
			// 
			// winPanel5
			// 
			this.winPanel5.Controls.AddRange(new System.Windows.Forms.Control[] {
																				   this.chkDec,
																				   this.chkNov,
																				   this.chkOct});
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
			this.winPanel2.Controls.AddRange(new System.Windows.Forms.Control[] {
																				   this.chkSep,
																				   this.chkAug,
																				   this.chkJul});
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
			this.winPanel4.Controls.AddRange(new System.Windows.Forms.Control[] {
																				   this.chkJun,
																				   this.chkMay,
																				   this.chkApr});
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
			this.winPanel3.Controls.AddRange(new System.Windows.Forms.Control[] {
																				   this.chkMar,
																				   this.chkFeb,
																				   this.chkJan});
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
			this.lblMonths.Size = new System.Drawing.Size(283, 20);
			this.lblMonths.TabIndex = 26;
			this.lblMonths.Text = "Of the month(s):";
			this.lblMonths.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// panel11
			// 
			this.panel11.Controls.AddRange(new System.Windows.Forms.Control[] {
																				 this.comboMonthsDayName,
																				 this.comboMonthsWeekNo,
																				 this.comboMonthsDayNo,
																				 this.radioMonthsThe,
																				 this.radioMonthsDay});
			this.panel11.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel11.Location = new System.Drawing.Point(0, 4);
			this.panel11.Name = "panel11";
			this.panel11.Size = new System.Drawing.Size(283, 48);
			this.panel11.TabIndex = 0;
			// 
			// comboMonthsDayName
			// 
			this.comboMonthsDayName.AllowFreeText = false;
			this.comboMonthsDayName.Columns.AddRange(new Xceed.Editors.ColumnInfo[] {
																					   new Xceed.Editors.ColumnInfo("Column1", typeof(string), 100, -1, Xceed.Editors.ColumnSortDirection.None, true)});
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
			// 
			// winButton2
			// 
			this.winButton2.BackColor = System.Drawing.SystemColors.Control;
			this.winButton2.ButtonType = new Xceed.Editors.ButtonType(Xceed.Editors.ButtonBackgroundImageType.Combo, Xceed.Editors.ButtonImageType.Down);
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
			// 
			// winButton1
			// 
			this.winButton1.BackColor = System.Drawing.SystemColors.Control;
			this.winButton1.ButtonType = new Xceed.Editors.ButtonType(Xceed.Editors.ButtonBackgroundImageType.Combo, Xceed.Editors.ButtonImageType.Down);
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
			this.btnSendReport.ButtonType = new Xceed.Editors.ButtonType(Xceed.Editors.ButtonBackgroundImageType.Combo, Xceed.Editors.ButtonImageType.Down);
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
			this.panelDaysRadio.Controls.AddRange(new System.Windows.Forms.Control[] {
																						this.radioSunday,
																						this.radioSaturday,
																						this.radioFriday,
																						this.radioThursday,
																						this.radioWednesday,
																						this.radioTuesday,
																						this.radioMonday,
																						this.lblDaysRadio});
			this.panelDaysRadio.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelDaysRadio.Location = new System.Drawing.Point(280, 128);
			this.panelDaysRadio.Name = "panelDaysRadio";
			this.panelDaysRadio.Padding = new System.Windows.Forms.Padding(0, 4, 0, 0);
			this.panelDaysRadio.Size = new System.Drawing.Size(283, 128);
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
			this.lblDaysRadio.Size = new System.Drawing.Size(283, 20);
			this.lblDaysRadio.TabIndex = 27;
			this.lblDaysRadio.Text = "Select the day of the week:";
			this.lblDaysRadio.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// panelDaysCheck
			// 
			this.panelDaysCheck.Controls.AddRange(new System.Windows.Forms.Control[] {
																						 this.winPanel10,
																						 this.winPanel9,
																						 this.lblDaysCheck});
			this.panelDaysCheck.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelDaysCheck.Location = new System.Drawing.Point(280, 0);
			this.panelDaysCheck.Name = "panelDaysCheck";
			this.panelDaysCheck.Padding = new System.Windows.Forms.Padding(0, 4, 0, 0);
			this.panelDaysCheck.Size = new System.Drawing.Size(283, 128);
			this.panelDaysCheck.TabIndex = 1;
			// 
			// winPanel10
			// 
			this.winPanel10.Controls.AddRange(new System.Windows.Forms.Control[] {
																					this.chkSunday,
																					this.chkSaturday});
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
			this.winPanel9.Controls.AddRange(new System.Windows.Forms.Control[] {
																				   this.chkFriday,
																				   this.chkThursday,
																				   this.chkWednesday,
																				   this.chkTuesday,
																				   this.chkMonday});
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
			this.lblDaysCheck.Size = new System.Drawing.Size(283, 20);
			this.lblDaysCheck.TabIndex = 26;
			this.lblDaysCheck.Text = "Select the day(s) of the week:";
			this.lblDaysCheck.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// panel7
			// 
			this.panel7.Controls.AddRange(new System.Windows.Forms.Control[] {
																				this.panelStart,
																				this.panel8,
																				this.panelInterval,
																				this.panel4,
																				this.panel10});
			this.panel7.Dock = System.Windows.Forms.DockStyle.Left;
			this.panel7.Location = new System.Drawing.Point(0, 0);
			this.panel7.Name = "panel7";
			this.panel7.Size = new System.Drawing.Size(280, 140);
			this.panel7.TabIndex = 0;
			// 
			// panelStart
			// 
			this.panelStart.Controls.AddRange(new System.Windows.Forms.Control[] {
																					this.txtStartTime,
																					this.lblStartTime});
			this.panelStart.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelStart.Location = new System.Drawing.Point(0, 29);
			this.panelStart.Name = "panelStart";
			this.panelStart.Size = new System.Drawing.Size(272, 20);
			this.panelStart.TabIndex = 1;
			this.panelStart.UIStyle = Xceed.UI.UIStyle.Office2000;
			// 
			// txtStartTime
			// 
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
			this.panelInterval.Controls.AddRange(new System.Windows.Forms.Control[] {
																					   this.comboInterval,
																					   this.lblInterval});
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
			this.comboInterval.UIStyle = Xceed.UI.UIStyle.Office2000;
			this.comboInterval.SelectedIndexChanged += new System.EventHandler(this.comboInterval_SelectedIndexChanged);
			// 
			// btnInterval
			// 
			this.btnInterval.BackColor = System.Drawing.SystemColors.Control;
			this.btnInterval.ButtonType = new Xceed.Editors.ButtonType(Xceed.Editors.ButtonBackgroundImageType.Combo, Xceed.Editors.ButtonImageType.Down);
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
			this.panel3.Location = new System.Drawing.Point(0, 20);
			this.panel3.Name = "panel3";
			this.panel3.Size = new System.Drawing.Size(16, 283);
			this.panel3.TabIndex = 103;
			// 
			// chkAutoGen
			// 
			this.chkAutoGen.Checked = false;
			this.chkAutoGen.CheckState = System.Windows.Forms.CheckState.Unchecked;
			this.chkAutoGen.Dock = System.Windows.Forms.DockStyle.Top;
			this.chkAutoGen.Location = new System.Drawing.Point(0, 0);
			this.chkAutoGen.Name = "chkAutoGen";
			this.chkAutoGen.Size = new System.Drawing.Size(579, 20);
			this.chkAutoGen.TabIndex = 84;
			this.chkAutoGen.Text = "auto generate";
			this.chkAutoGen.UIStyle = Xceed.UI.UIStyle.Office2000;
			this.chkAutoGen.CheckedChanged += new System.EventHandler(this.chkAutoGen_CheckedChanged);
			// 
			// splitter1
			// 
			this.splitter1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.splitter1.Location = new System.Drawing.Point(0, 303);
			this.splitter1.Name = "splitter1";
			this.splitter1.Size = new System.Drawing.Size(579, 4);
			this.splitter1.TabIndex = 59;
			this.splitter1.TabStop = false;
			// 
			// lblNote
			// 
			this.lblNote.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblNote.Location = new System.Drawing.Point(0, 140);
			this.lblNote.Name = "lblNote";
			this.lblNote.Size = new System.Drawing.Size(563, 72);
			this.lblNote.TabIndex = 85;
			this.lblNote.Text = "note";
			// 
			// ucStep3
			// 
			this.BackColor = System.Drawing.SystemColors.Window;
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.panelClient,
																		  this.splitter1});
			this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Name = "ucStep3";
			this.Size = new System.Drawing.Size(579, 307);
			this.panelClient.ResumeLayout(false);
			this.panelOptions.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.picCaption)).EndInit();
			this.panelOptionsDate.ResumeLayout(false);
			this.panelMonths.ResumeLayout(false);
			this.winPanel5.ResumeLayout(false);
			this.winPanel2.ResumeLayout(false);
			this.winPanel4.ResumeLayout(false);
			this.winPanel3.ResumeLayout(false);
			this.panel11.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.comboMonthsDayName)).EndInit();
			this.comboMonthsDayName.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.comboMonthsWeekNo)).EndInit();
			this.comboMonthsWeekNo.ResumeLayout(false);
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
			((System.ComponentModel.ISupportInitialize)(this.comboInterval)).EndInit();
			this.comboInterval.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
