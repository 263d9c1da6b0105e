/*
 * Implements step three of a four-step wizard, where the user decides whether a rule's update runs
 * automatically and on what schedule: daily on chosen weekdays, weekly on one weekday, or monthly
 * on a date or an nth weekday in chosen months. Init copies the rule's saved UpdateSettings into
 * the controls, and ValidateData checks them and writes a new RuleUpdateSettingsEx2 back onto the
 * same rule object. The interval combo's SelectedIndex doubles as the RuleUpdateTypeEnum value in
 * both directions, and comboInterval_SelectedIndexChanged shows the one matching panel. Every
 * entry point catches its own exceptions and shows them in frmException instead of passing them to
 * the wizard host.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Reflection;
using System.Globalization;

using QuariTo;
using QuariTo.Common;
using QuariTo.Data.Common;
using QuariTo.AlbeNix.Signatures.Data.Common;
using QuariTo.AlbeNix.Signatures.Admin.Common;

using QuariTo.AlbeNix.Signatures.Resources;

namespace QuariTo.AlbeNix.Signatures.Admin.Component
{
	public class ucStep3 : ucBaseWizard
	{
        #region -- Designer --

        private System.Windows.Forms.Splitter splitter1;
		private System.Windows.Forms.Panel panelClient;
        /// <summary>
        /// Holds every schedule control below the auto-generate checkbox. It starts disabled in the
        /// designer, and chkAutoGen_CheckedChanged enables it only while that box is checked.
        /// </summary>
        private Xceed.Editors.WinPanel panelOptions;
        private Xceed.Editors.WinPanel panelOptionsDate;
        /// <summary>
        /// Monthly options. The designer starts it hidden, and comboInterval_SelectedIndexChanged
        /// shows it only for the Monthly index.
        /// </summary>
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
        /// <summary>
        /// Weekday for the monthly "nth weekday" choice. Its items run Monday to Sunday, which the
        /// index-to-DayOfWeek shift in Init and ValidateData depends on.
        /// </summary>
        private Xceed.Editors.WinComboBox comboMonthsDayName;
        private Xceed.Editors.WinButton winButton2;
        /// <summary>
        /// Which week of the month: five items, first to last, with the index cast straight to
        /// MonthWeekEnum on save.
        /// </summary>
        private Xceed.Editors.WinComboBox comboMonthsWeekNo;
        private Xceed.Editors.WinButton winButton1;
        /// <summary>
        /// Day of month 1 to 31. The saved day is its index plus one.
        /// </summary>
        private Xceed.Editors.WinComboBox comboMonthsDayNo;
        private Xceed.Editors.WinButton btnSendReport;
        /// <summary>
        /// radioMonthsThe and radioMonthsDay share panel11, so WinForms treats them as one
        /// exclusive group and checking one clears the other.
        /// </summary>
        private System.Windows.Forms.RadioButton radioMonthsThe;
        private System.Windows.Forms.RadioButton radioMonthsDay;
        /// <summary>
        /// Weekly options: one weekday chosen by radio buttons that share this panel as their
        /// group.
        /// </summary>
        private System.Windows.Forms.Panel panelDaysRadio;
        private System.Windows.Forms.RadioButton radioSunday;
        private System.Windows.Forms.RadioButton radioSaturday;
        private System.Windows.Forms.RadioButton radioFriday;
        private System.Windows.Forms.RadioButton radioThursday;
        private System.Windows.Forms.RadioButton radioWednesday;
        private System.Windows.Forms.RadioButton radioTuesday;
        private System.Windows.Forms.RadioButton radioMonday;
        private System.Windows.Forms.Label lblDaysRadio;
        /// <summary>
        /// Daily options: any set of weekdays. This is the panel the designer leaves visible,
        /// matching the default Daily interval.
        /// </summary>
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
        /// Start time entered through a 99:99 mask. Code reads and writes only its raw digits,
        /// never the displayed text.
        /// </summary>
        private Xceed.Editors.WinTextBox txtStartTime;
        private System.Windows.Forms.Label lblStartTime;
        private System.Windows.Forms.Panel panel8;
        private System.Windows.Forms.Panel panelInterval;
        /// <summary>
        /// Interval choice. Its index is used as the integer value of RuleUpdateTypeEnum, so the
        /// Daily, Weekly, Monthly item order must match that enum.
        /// </summary>
        private Xceed.Editors.WinComboBox comboInterval;
        private Xceed.Editors.WinButton btnInterval;
        private System.Windows.Forms.Label lblInterval;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Panel panel10;
        private System.Windows.Forms.Panel panel3;
        /// <summary>
        /// Master switch for automatic updates. It gates validation in ValidateData and enables
        /// panelOptions.
        /// </summary>
        private Xceed.Editors.WinCheckBox chkAutoGen;
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label lblNote;
        private System.Windows.Forms.PictureBox picCaption;

		#endregion


		#region -- Constructor --

		/// <summary>
		/// Builds the controls, restores the saved control size and fills in localized text and
		/// default choices. Init later overwrites only the values that a saved schedule provides.
		/// </summary>
		public ucStep3()
		{
			// Any failure while building is shown in an exception dialog instead of being thrown
			// to the caller. The control may then be left partly set up.
			try
			{
                //
                // Required designer method
                //
                this.InitializeComponent();
                // Runs after InitializeComponent so that all child controls already exist when it
                // is called on this control.
                FontUtils.UpdateFont(this);

                // Set initial size
                LayoutUtils.LoadControlSize(Assembly.GetExecutingAssembly(), this);

                this.chkAutoGen.Text						= ResourceUtils.GetString("PP4_GOOGLEAPPS_WIZARD_STEP3_CHKAUTOGEN");

                this.lblInterval.Text						= ResourceUtils.GetString("PP4_GOOGLEAPPS_WIZARD_STEP3_LBLSENDREPORT");
                // The three items are added in the order Daily, Weekly, Monthly so that each index
                // equals the matching RuleUpdateTypeEnum value used elsewhere in this class.
                this.comboInterval.Items.Add(ResourceUtils.GetString("PP4_GOOGLEAPPS_WIZARD_STEP3_COMBODAILY"));
                this.comboInterval.Items.Add(ResourceUtils.GetString("PP4_GOOGLEAPPS_WIZARD_STEP3_COMBOWEEKLY"));
                this.comboInterval.Items.Add(ResourceUtils.GetString("PP4_GOOGLEAPPS_WIZARD_STEP3_COMBOMONTHLY"));
                // Starts on the first item, Daily. This matches the designer, where only the
                // daily-days panel is visible.
                this.comboInterval.SelectedIndex            = 0;

                this.lblStartTime.Text						= ResourceUtils.GetString("PP4_GOOGLEAPPS_WIZARD_STEP3_LBLSTATTIME");
                // Four raw digits fill the 99:99 mask with midnight. ValidateData accepts the
                // start time only when the raw text is exactly four characters long.
                this.txtStartTime.TextBoxArea.RawText       = "0000";

                this.lblDaysCheck.Text						= ResourceUtils.GetString("PP4_GOOGLEAPPS_WIZARD_STEP3_LBLDAYSOFWEEK");
                this.chkMonday.Text							= ResourceUtils.GetString("PP4_GOOGLEAPPS_WIZARD_STEP3_DAYSOFWEEK_MON");
                this.chkTuesday.Text						= ResourceUtils.GetString("PP4_GOOGLEAPPS_WIZARD_STEP3_DAYSOFWEEK_TUE");
                this.chkWednesday.Text						= ResourceUtils.GetString("PP4_GOOGLEAPPS_WIZARD_STEP3_DAYSOFWEEK_WED");
                this.chkThursday.Text						= ResourceUtils.GetString("PP4_GOOGLEAPPS_WIZARD_STEP3_DAYSOFWEEK_THU");
                this.chkFriday.Text							= ResourceUtils.GetString("PP4_GOOGLEAPPS_WIZARD_STEP3_DAYSOFWEEK_FRI");
                this.chkSaturday.Text						= ResourceUtils.GetString("PP4_GOOGLEAPPS_WIZARD_STEP3_DAYSOFWEEK_SAT");
                this.chkSunday.Text							= ResourceUtils.GetString("PP4_GOOGLEAPPS_WIZARD_STEP3_DAYSOFWEEK_SUN");
                // Every weekday starts checked, so a new daily schedule runs on all days until the
                // user clears some. Init replaces these only for a saved Daily rule.
                this.chkMonday.Checked						= true;
                this.chkTuesday.Checked						= true;
                this.chkWednesday.Checked					= true;
                this.chkThursday.Checked					= true;
                this.chkFriday.Checked						= true;
                this.chkSaturday.Checked					= true;
                this.chkSunday.Checked						= true;

                this.lblDaysRadio.Text						= ResourceUtils.GetString("PP4_GOOGLEAPPS_WIZARD_STEP3_LBLDAYOFWEEK");
                this.radioMonday.Text						= ResourceUtils.GetString("PP4_GOOGLEAPPS_WIZARD_STEP3_DAYSOFWEEK_MON");
                this.radioTuesday.Text						= ResourceUtils.GetString("PP4_GOOGLEAPPS_WIZARD_STEP3_DAYSOFWEEK_TUE");
                this.radioWednesday.Text					= ResourceUtils.GetString("PP4_GOOGLEAPPS_WIZARD_STEP3_DAYSOFWEEK_WED");
                this.radioThursday.Text						= ResourceUtils.GetString("PP4_GOOGLEAPPS_WIZARD_STEP3_DAYSOFWEEK_THU");
                this.radioFriday.Text						= ResourceUtils.GetString("PP4_GOOGLEAPPS_WIZARD_STEP3_DAYSOFWEEK_FRI");
                this.radioSaturday.Text						= ResourceUtils.GetString("PP4_GOOGLEAPPS_WIZARD_STEP3_DAYSOFWEEK_SAT");
                this.radioSunday.Text						= ResourceUtils.GetString("PP4_GOOGLEAPPS_WIZARD_STEP3_DAYSOFWEEK_SUN");
                // A weekly schedule defaults to Monday. Because one radio in the group is always
                // checked, the weekly "no day" check in ValidateData normally passes.
                this.radioMonday.Checked					= true;

                this.radioMonthsDay.Text					= ResourceUtils.GetString("PP4_GOOGLEAPPS_WIZARD_STEP3_RADIODAY");
                // Adds 31 items, "1" through "31", so index i stands for day i + 1. For example,
                // index 14 is day 15.
                for (int count = 1; count < 32; count++)
                {
                    this.comboMonthsDayNo.Items.Add(count.ToString());
                }
                // Defaults the monthly date to the 1st, matching radioMonthsDay being checked in
                // the designer.
                this.comboMonthsDayNo.SelectedIndex         = 0;

                this.radioMonthsThe.Text					= ResourceUtils.GetString("PP4_GOOGLEAPPS_WIZARD_STEP3_RADIOWEEKDAY");
                // Five entries, first to fourth plus last. The selected index is cast directly to
                // MonthWeekEnum on save, so this order must follow that enum.
                this.comboMonthsWeekNo.Items.Add(ResourceUtils.GetString("PP4_GOOGLEAPPS_WIZARD_STEP3_COMBOWEEKNO_FIRST"));
                this.comboMonthsWeekNo.Items.Add(ResourceUtils.GetString("PP4_GOOGLEAPPS_WIZARD_STEP3_COMBOWEEKNO_SECOND"));
                this.comboMonthsWeekNo.Items.Add(ResourceUtils.GetString("PP4_GOOGLEAPPS_WIZARD_STEP3_COMBOWEEKNO_THIRD"));
                this.comboMonthsWeekNo.Items.Add(ResourceUtils.GetString("PP4_GOOGLEAPPS_WIZARD_STEP3_COMBOWEEKNO_FOURTH"));
                this.comboMonthsWeekNo.Items.Add(ResourceUtils.GetString("PP4_GOOGLEAPPS_WIZARD_STEP3_COMBOWEEKNO_LAST"));
                this.comboMonthsWeekNo.SelectedIndex        = 0;
                // Monday comes first here, while DayOfWeek puts Sunday at 0. Init and ValidateData
                // convert between the two with modulo arithmetic.
                this.comboMonthsDayName.Items.Add(ResourceUtils.GetString("PP4_GOOGLEAPPS_WIZARD_STEP3_DAYSOFWEEK_MON"));
                this.comboMonthsDayName.Items.Add(ResourceUtils.GetString("PP4_GOOGLEAPPS_WIZARD_STEP3_DAYSOFWEEK_TUE"));
                this.comboMonthsDayName.Items.Add(ResourceUtils.GetString("PP4_GOOGLEAPPS_WIZARD_STEP3_DAYSOFWEEK_WED"));
                this.comboMonthsDayName.Items.Add(ResourceUtils.GetString("PP4_GOOGLEAPPS_WIZARD_STEP3_DAYSOFWEEK_THU"));
                this.comboMonthsDayName.Items.Add(ResourceUtils.GetString("PP4_GOOGLEAPPS_WIZARD_STEP3_DAYSOFWEEK_FRI"));
                this.comboMonthsDayName.Items.Add(ResourceUtils.GetString("PP4_GOOGLEAPPS_WIZARD_STEP3_DAYSOFWEEK_SAT"));
                this.comboMonthsDayName.Items.Add(ResourceUtils.GetString("PP4_GOOGLEAPPS_WIZARD_STEP3_DAYSOFWEEK_SUN"));
                this.comboMonthsDayName.SelectedIndex       = 0;

                this.lblMonths.Text							= ResourceUtils.GetString("PP4_GOOGLEAPPS_WIZARD_STEP3_LBLMONSTHS");
                this.chkJan.Text							= ResourceUtils.GetString("PP4_GOOGLEAPPS_WIZARD_STEP3_MONTHSHORT_JAN");
                this.chkFeb.Text							= ResourceUtils.GetString("PP4_GOOGLEAPPS_WIZARD_STEP3_MONTHSHORT_FEB");
                this.chkMar.Text							= ResourceUtils.GetString("PP4_GOOGLEAPPS_WIZARD_STEP3_MONTHSHORT_MAR");
                this.chkApr.Text							= ResourceUtils.GetString("PP4_GOOGLEAPPS_WIZARD_STEP3_MONTHSHORT_APR");
                this.chkMay.Text							= ResourceUtils.GetString("PP4_GOOGLEAPPS_WIZARD_STEP3_MONTHSHORT_MAY");
                this.chkJun.Text							= ResourceUtils.GetString("PP4_GOOGLEAPPS_WIZARD_STEP3_MONTHSHORT_JUN");
                this.chkJul.Text							= ResourceUtils.GetString("PP4_GOOGLEAPPS_WIZARD_STEP3_MONTHSHORT_JUL");
                this.chkAug.Text							= ResourceUtils.GetString("PP4_GOOGLEAPPS_WIZARD_STEP3_MONTHSHORT_AUG");
                this.chkSep.Text							= ResourceUtils.GetString("PP4_GOOGLEAPPS_WIZARD_STEP3_MONTHSHORT_SEP");
                this.chkOct.Text							= ResourceUtils.GetString("PP4_GOOGLEAPPS_WIZARD_STEP3_MONTHSHORT_OCT");
                this.chkNov.Text							= ResourceUtils.GetString("PP4_GOOGLEAPPS_WIZARD_STEP3_MONTHSHORT_NOV");
                this.chkDec.Text							= ResourceUtils.GetString("PP4_GOOGLEAPPS_WIZARD_STEP3_MONTHSHORT_DEC");
                // All twelve months start checked, so a new monthly schedule covers the whole
                // year.
                this.chkJan.Checked							= true;
                this.chkFeb.Checked							= true;
                this.chkMar.Checked							= true;
                this.chkApr.Checked							= true;
                this.chkMay.Checked							= true;
                this.chkJun.Checked							= true;
                this.chkJul.Checked							= true;
                this.chkAug.Checked							= true;
                this.chkSep.Checked							= true;
                this.chkOct.Checked							= true;
                this.chkNov.Checked							= true;
                this.chkDec.Checked							= true;

                this.lblNote.Text							= ResourceUtils.GetString("PP4_GOOGLEAPPS_WIZARD_STEP3_LBLNOTE");
			}
			catch (Exception ex)
			{
                // Reports the failure through the shared exception dialog, tied to this
                // installation's AlbeNixComputer.
                frmException form = new frmException(ex, this.Installation.AlbeNixComputer);
                form.ShowDialog();
			}
		}

		#endregion


		#region -- Dispose --

		/// <summary>
		/// Saves the control's current size before releasing the designer components, while the
		/// control is still intact.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			try
			{
				if(disposing)
				{
                    // Runs only when disposing is true, so the size is saved on an explicit
                    // Dispose and not on a finalizer pass.
                    LayoutUtils.SaveControlSize(Assembly.GetExecutingAssembly(), this);

					if (components != null) 
					{
						components.Dispose();
					}

				}

				// Called inside the try block, so an exception raised by the base disposal is also
				// shown in the dialog instead of propagating.
				base.Dispose(disposing);
			}
			catch (Exception ex)
			{
                frmException form = new frmException(ex, this.Installation.AlbeNixComputer);
                form.ShowDialog();
			}
		}

		#endregion


        #region -- Component Designer generated code --

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucStep3));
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
            this.panelClient.Controls.Add(this.panelOptions);
            this.panelClient.Controls.Add(this.panel3);
            this.panelClient.Controls.Add(this.chkAutoGen);
            this.panelClient.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelClient.Location = new System.Drawing.Point(0, 0);
            this.panelClient.Name = "panelClient";
            this.panelClient.Size = new System.Drawing.Size(579, 315);
            this.panelClient.TabIndex = 58;
            // 
            // panelOptions
            // 
            this.panelOptions.Controls.Add(this.lblNote);
            this.panelOptions.Controls.Add(this.picCaption);
            this.panelOptions.Controls.Add(this.panelOptionsDate);
            this.panelOptions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelOptions.Enabled = false;
            this.panelOptions.Location = new System.Drawing.Point(16, 20);
            this.panelOptions.Name = "panelOptions";
            this.panelOptions.Size = new System.Drawing.Size(563, 295);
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
            this.panelOptionsDate.Controls.Add(this.panelMonths);
            this.panelOptionsDate.Controls.Add(this.panelDaysRadio);
            this.panelOptionsDate.Controls.Add(this.panelDaysCheck);
            this.panelOptionsDate.Controls.Add(this.panel7);
            this.panelOptionsDate.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelOptionsDate.Location = new System.Drawing.Point(0, 0);
            this.panelOptionsDate.Name = "panelOptionsDate";
            this.panelOptionsDate.Size = new System.Drawing.Size(563, 140);
            this.panelOptionsDate.TabIndex = 0;
            this.panelOptionsDate.UIStyle = Xceed.UI.UIStyle.Professional;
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
            this.panelMonths.Location = new System.Drawing.Point(280, 256);
            this.panelMonths.Name = "panelMonths";
            this.panelMonths.Padding = new System.Windows.Forms.Padding(0, 4, 0, 0);
            this.panelMonths.Size = new System.Drawing.Size(283, 136);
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
            this.lblMonths.Size = new System.Drawing.Size(283, 20);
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
            // 
            // comboMonthsDayName.TextBoxArea
            // 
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
            this.winButton2.ButtonType = new Xceed.Editors.ButtonType(Xceed.Editors.ButtonBackgroundImageType.Combo, Xceed.Editors.ButtonImageType.ScrollDown);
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
            // 
            // comboMonthsWeekNo.TextBoxArea
            // 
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
            this.winButton1.ButtonType = new Xceed.Editors.ButtonType(Xceed.Editors.ButtonBackgroundImageType.Combo, Xceed.Editors.ButtonImageType.ScrollDown);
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
            // 
            // comboMonthsDayNo.TextBoxArea
            // 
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
            this.btnSendReport.ButtonType = new Xceed.Editors.ButtonType(Xceed.Editors.ButtonBackgroundImageType.Combo, Xceed.Editors.ButtonImageType.ScrollDown);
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
            this.panelDaysCheck.Controls.Add(this.winPanel10);
            this.panelDaysCheck.Controls.Add(this.winPanel9);
            this.panelDaysCheck.Controls.Add(this.lblDaysCheck);
            this.panelDaysCheck.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelDaysCheck.Location = new System.Drawing.Point(280, 0);
            this.panelDaysCheck.Name = "panelDaysCheck";
            this.panelDaysCheck.Padding = new System.Windows.Forms.Padding(0, 4, 0, 0);
            this.panelDaysCheck.Size = new System.Drawing.Size(283, 128);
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
            this.lblDaysCheck.Size = new System.Drawing.Size(283, 20);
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
            this.panelStart.UIStyle = Xceed.UI.UIStyle.Professional;
            // 
            // txtStartTime
            // 
            this.txtStartTime.Dock = System.Windows.Forms.DockStyle.Left;
            this.txtStartTime.DropDownButton = null;
            this.txtStartTime.Location = new System.Drawing.Point(120, 0);
            this.txtStartTime.Name = "txtStartTime";
            this.txtStartTime.Size = new System.Drawing.Size(48, 20);
            this.txtStartTime.TabIndex = 25;
            // 
            // txtStartTime.TextBoxArea
            // 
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
            this.comboInterval.UIStyle = Xceed.UI.UIStyle.Professional;
            // 
            // comboInterval.TextBoxArea
            // 
            this.comboInterval.TextBoxArea.Cursor = System.Windows.Forms.Cursors.Default;
            this.comboInterval.TextBoxArea.HideCaret = true;
            this.comboInterval.TextBoxArea.Name = "";
            this.comboInterval.TextBoxArea.ReadOnly = true;
            this.comboInterval.TextBoxArea.SelectOnFocus = true;
            this.comboInterval.TextBoxArea.TabIndex = 0;
            this.comboInterval.TextBoxArea.MouseDown += new System.Windows.Forms.MouseEventHandler(this.comboInterval_TextBoxArea_MouseDown);
            this.comboInterval.SelectedIndexChanged += new System.EventHandler(this.comboInterval_SelectedIndexChanged);
            // 
            // btnInterval
            // 
            this.btnInterval.BackColor = System.Drawing.SystemColors.Control;
            this.btnInterval.ButtonType = new Xceed.Editors.ButtonType(Xceed.Editors.ButtonBackgroundImageType.Combo, Xceed.Editors.ButtonImageType.ScrollDown);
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
            this.panel3.Size = new System.Drawing.Size(16, 295);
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
            this.chkAutoGen.UIStyle = Xceed.UI.UIStyle.Professional;
            this.chkAutoGen.CheckedChanged += new System.EventHandler(this.chkAutoGen_CheckedChanged);
            // 
            // splitter1
            // 
            this.splitter1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.splitter1.Location = new System.Drawing.Point(0, 315);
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
            this.Controls.Add(this.panelClient);
            this.Controls.Add(this.splitter1);
            this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "ucStep3";
            this.Size = new System.Drawing.Size(579, 319);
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


		#region -- Overrides --

        /// <summary>
        /// Tells the wizard host this is step 3 of 4 and gives it the titles and image, then loads
        /// the rule's saved schedule into the controls. Controls for schedule types other than the
        /// saved one keep their constructor defaults.
        /// </summary>
        public override void Init(out string Title, out string TitleDesc, out string InformationText, out System.Drawing.Image WizardImage, out System.Drawing.Image PropertiesImage, out int StepIndex, out int StepCount, out bool EnableBack, out bool EnableNext)
        {
            //
            // Init out
            //
            StepIndex                                       = 3;
            // All out parameters are set before the try block, so every path, including the catch,
            // leaves them assigned as C# requires.
            StepCount                                       = 4;
            Title                                           = ResourceUtils.GetString("PP4_GOOGLEAPPS_WIZARD_STEP3_TITLE");
            TitleDesc                                       = ResourceUtils.GetString("PP4_GOOGLEAPPS_WIZARD_STEP3_TITLELDESC");
            // There is no information text for this step, so an empty string is returned.
            InformationText                                 = "";
            // picCaption is never shown on this control; it only supplies the image that the
            // wizard host displays.
            WizardImage                                     = this.picCaption.Image;
            PropertiesImage                                 = this.picCaption.Image;
            EnableBack                                      = true;
            EnableNext                                      = true;

            try
            {
                // A direct cast, so a list object that is not an IRule throws
                // InvalidCastException, which the catch below reports.
                IRule campaignRule                          = (IRule)this.ItemDataList.Object;

                // A rule with no UpdateSettings counts as disabled. Setting Checked raises
                // CheckedChanged, which sets panelOptions.Enabled to match.
                this.chkAutoGen.Checked                     = campaignRule.UpdateSettings == null ? false : campaignRule.UpdateSettings.Enabled;
                // When automatic updates are off, none of the saved values are loaded, and the
                // controls keep their defaults for the user to start from.
                if (this.chkAutoGen.Checked)
                {
                    //
                    // Enabled
                    //
                    this.comboInterval.SelectedIndex        = (int)campaignRule.UpdateSettings.Type;
                    // Writes the start time back as raw digits. For the same time to reappear,
                    // HourMinute.ToString must give the same four-digit form that ValidateData
                    // passes to the HourMinute constructor.
                    this.txtStartTime.TextBoxArea.RawText   = campaignRule.UpdateSettings.Start.ToString();

                    // Only the controls for the saved type are filled. For example, a Weekly rule
                    // leaves the daily checkboxes and the month options at their defaults.
                    switch (campaignRule.UpdateSettings.Type)
                    {
                        case RuleUpdateTypeEnum.Daily:
                            this.chkMonday.Checked          = campaignRule.UpdateSettings.Days.Mon;
                            this.chkTuesday.Checked         = campaignRule.UpdateSettings.Days.Tue;
                            this.chkWednesday.Checked       = campaignRule.UpdateSettings.Days.Wed;
                            this.chkThursday.Checked        = campaignRule.UpdateSettings.Days.Thu;
                            this.chkFriday.Checked          = campaignRule.UpdateSettings.Days.Fri;
                            this.chkSaturday.Checked        = campaignRule.UpdateSettings.Days.Sat;
                            this.chkSunday.Checked          = campaignRule.UpdateSettings.Days.Sun;
                            break;

                        case RuleUpdateTypeEnum.Weekly:
                            // All seven DayOfWeek values are handled. Checking one radio clears
                            // the default Monday because they share panelDaysRadio.
                            switch (campaignRule.UpdateSettings.Weekday)
                            {
                                case DayOfWeek.Monday:
                                    this.radioMonday.Checked    = true;
                                    break;

                                case DayOfWeek.Tuesday:
                                    this.radioTuesday.Checked   = true;
                                    break;

                                case DayOfWeek.Wednesday:
                                    this.radioWednesday.Checked = true;
                                    break;

                                case DayOfWeek.Thursday:
                                    this.radioThursday.Checked  = true;
                                    break;

                                case DayOfWeek.Friday:
                                    this.radioFriday.Checked    = true;
                                    break;

                                case DayOfWeek.Saturday:
                                    this.radioSaturday.Checked  = true;
                                    break;

                                case DayOfWeek.Sunday:
                                    this.radioSunday.Checked    = true;
                                    break;
                            }
                            break;

                        case RuleUpdateTypeEnum.Monthly:
                            switch (campaignRule.UpdateSettings.MonthType)
                            {
                                // A date-based monthly rule turns on the day-number combo by
                                // checking its radio. The other radio in panel11 clears, and its
                                // handler disables the weekday combos.
                                case RuleUpdateMonthTypeEnum.ByDate:
                                    this.radioMonthsDay.Checked = true;
                                    // The saved day is one-based and the combo is zero-based. For
                                    // example, MonthDay 15 selects index 14, the item "15".
                                    this.comboMonthsDayNo.SelectedIndex = campaignRule.UpdateSettings.MonthDay - 1;
                                    break;

                                case RuleUpdateMonthTypeEnum.ByWeekday:
                                    // Checking this radio clears radioMonthsDay, so the two radio
                                    // handlers enable the week and weekday combos and disable the
                                    // day-number combo.
                                    this.radioMonthsThe.Checked = true;
                                    this.comboMonthsWeekNo.SelectedIndex = (int)campaignRule.UpdateSettings.MonthWeek;
                                    // Maps DayOfWeek (Sunday = 0) onto the Monday-first combo. For
                                    // example, Monday 1 gives (1 + 6) % 7 = 0, the first item, and
                                    // Sunday 0 gives 6, the last item.
                                    this.comboMonthsDayName.SelectedIndex = ((int)campaignRule.UpdateSettings.MonthWeekDay + 6) % 7;
                                    break;
                            }

                            // The month checkboxes are read for both monthly variants, because
                            // either variant applies only in the months checked here.
                            this.chkJan.Checked             = campaignRule.UpdateSettings.Months.Jan;
                            this.chkFeb.Checked             = campaignRule.UpdateSettings.Months.Feb;
                            this.chkMar.Checked             = campaignRule.UpdateSettings.Months.Mar;
                            this.chkApr.Checked             = campaignRule.UpdateSettings.Months.Apr;
                            this.chkMay.Checked             = campaignRule.UpdateSettings.Months.May;
                            this.chkJun.Checked             = campaignRule.UpdateSettings.Months.Jun;
                            this.chkJul.Checked             = campaignRule.UpdateSettings.Months.Jul;
                            this.chkAug.Checked             = campaignRule.UpdateSettings.Months.Aug;
                            this.chkSep.Checked             = campaignRule.UpdateSettings.Months.Sep;
                            this.chkOct.Checked             = campaignRule.UpdateSettings.Months.Oct;
                            this.chkNov.Checked             = campaignRule.UpdateSettings.Months.Nov;
                            this.chkDec.Checked             = campaignRule.UpdateSettings.Months.Dec;
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors while loading leave the controls partly filled. The out values set above
                // still go back to the wizard host.
                frmException form = new frmException(ex, this.Installation.AlbeNixComputer);
                form.ShowDialog();
            }
        }

        /// <summary>
        /// Checks the schedule only when automatic updates are on, then always writes the full
        /// settings onto the rule. It returns true after saving and false on a failed check or an
        /// exception. With ShowMessages false, it reports failures through the return value alone.
        /// </summary>
        public override bool ValidateData(bool ShowMessages)
        {
            try
            {
                //
                // 1. check validation if changed settings
                //
                if (this.chkAutoGen.Checked)
                {
                    //
                    // start time
                    //
                    if (this.txtStartTime.TextBoxArea.RawText.Length != 4)
                    {
                        // The message box appears only when ShowMessages is true, so the wizard
                        // can also check this step without any prompts.
                        if (ShowMessages)
                        {
                            // A raw text shorter than four digits means the mask was not fully
                            // filled in, so the start time is rejected.
                            MessageBox.Show(this, ResourceUtils.GetString("PP4_GOOGLEAPPS_WIZARD_STEP3_VALIDATION_INVALIDSTARTTIME"), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                        // Returns before anything is written, so the rule keeps its earlier
                        // settings.
                        return false;
                    }

                    //
                    // type
                    //
                    switch (this.comboInterval.SelectedIndex)
                    {
                        // Each case checks only the controls of the selected interval. For
                        // example, months that are all cleared do not block a Daily schedule.
                        case (int)RuleUpdateTypeEnum.Daily:
                            // A daily schedule needs at least one weekday; with all seven cleared
                            // it could never run.
                            if (!this.chkMonday.Checked &&
                                !this.chkTuesday.Checked &&
                                !this.chkWednesday.Checked &&
                                !this.chkThursday.Checked &&
                                !this.chkFriday.Checked &&
                                !this.chkSaturday.Checked &&
                                !this.chkSunday.Checked)
                            {
                                if (ShowMessages)
                                {
                                    MessageBox.Show(this, ResourceUtils.GetString("PP4_GOOGLEAPPS_WIZARD_STEP3_VALIDATION_NODAYSSELECTED"), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                                }
                                // Nothing is saved when no weekday is checked, and the rule keeps
                                // its previous UpdateSettings.
                                return false;
                            }
                            break;

                        case (int)RuleUpdateTypeEnum.Weekly:
                            // This guards the case where no weekday radio is checked, even though
                            // the constructor checks Monday by default.
                            if (!this.radioMonday.Checked &&
                                !this.radioTuesday.Checked &&
                                !this.radioWednesday.Checked &&
                                !this.radioThursday.Checked &&
                                !this.radioFriday.Checked &&
                                !this.radioSaturday.Checked &&
                                !this.radioSunday.Checked)
                            {
                                if (ShowMessages)
                                {
                                    MessageBox.Show(this, ResourceUtils.GetString("PP4_GOOGLEAPPS_WIZARD_STEP3_VALIDATION_NODAYSELECTED"), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                                }

                                return false;
                            }
                            break;

                        case (int)RuleUpdateTypeEnum.Monthly:
                            // A monthly schedule needs at least one month, whether it runs on a
                            // date or on an nth weekday.
                            if (!this.chkJan.Checked &&
                                !this.chkFeb.Checked &&
                                !this.chkMar.Checked &&
                                !this.chkApr.Checked &&
                                !this.chkMay.Checked &&
                                !this.chkJun.Checked &&
                                !this.chkJul.Checked &&
                                !this.chkAug.Checked &&
                                !this.chkSep.Checked &&
                                !this.chkOct.Checked &&
                                !this.chkNov.Checked &&
                                !this.chkDec.Checked)
                            {
                                // Uses its own message key, separate from the two weekday checks
                                // above.
                                if (ShowMessages)
                                {
                                    MessageBox.Show(this, ResourceUtils.GetString("PP4_GOOGLEAPPS_WIZARD_STEP3_VALIDATION_NOMONTHSELECTED"), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                                }
                                return false;
                            }
                            break;
                    }
                }

                //
                // 2. Save data
                //
                DayOfWeek ruleWeekday = DayOfWeek.Monday;
                // The first checked radio wins. Monday is also the fallback if none is checked,
                // which can happen when validation is skipped because automatic updates are off.
                if (this.radioMonday.Checked)
                {
                    ruleWeekday = DayOfWeek.Monday;
                }
                else if (this.radioTuesday.Checked)
                {
                    ruleWeekday = DayOfWeek.Tuesday;
                }
                else if (this.radioWednesday.Checked)
                {
                    ruleWeekday = DayOfWeek.Wednesday;
                }
                else if (this.radioThursday.Checked)
                {
                    ruleWeekday = DayOfWeek.Thursday;
                }
                else if (this.radioFriday.Checked)
                {
                    ruleWeekday = DayOfWeek.Friday;
                }
                else if (this.radioSaturday.Checked)
                {
                    ruleWeekday = DayOfWeek.Saturday;
                }
                else if (this.radioSunday.Checked)
                {
                    ruleWeekday = DayOfWeek.Sunday;
                }

                // Built from the checkboxes whatever interval is chosen, so month choices are
                // stored even for Daily and Weekly rules.
                Months ruleMonths = new Months
                    (
                        chkJan.Checked,
                        chkFeb.Checked,
                        chkMar.Checked,
                        chkApr.Checked,
                        chkMay.Checked,
                        chkJun.Checked,
                        chkJul.Checked,
                        chkAug.Checked,
                        chkSep.Checked,
                        chkOct.Checked,
                        chkNov.Checked,
                        chkDec.Checked
                    );

                // With as, an object that is not an IRule gives null, and the first member access
                // below throws into the catch, which returns false.
                IRule campaignRule = this.ItemDataList.Object as IRule;

                // Everything below is saved even when automatic updates are off. Disabling keeps
                // the entered schedule on the rule, and Init reloads it once the box is checked
                // again.
                bool ruleEnabled                            = this.chkAutoGen.Checked;
                // Converts the combo position straight into the schedule type, relying on the item
                // order set in the constructor.
                int ruleType                                = this.comboInterval.SelectedIndex;
                HourMinute ruleStart                        = new HourMinute(this.txtStartTime.TextBoxArea.RawText);
                // The end time is always written as 0000. Nothing on this step lets the user set
                // it.
                HourMinute ruleEnd                          = new HourMinute("0000");
                // The Weekdays arguments run Monday to Sunday, the same order that Init reads back
                // from Days.Mon through Days.Sun.
                Weekdays ruleDays                           = new Weekdays(this.chkMonday.Checked, this.chkTuesday.Checked, this.chkWednesday.Checked, this.chkThursday.Checked, this.chkFriday.Checked, this.chkSaturday.Checked, this.chkSunday.Checked);
                DayOfWeek ruleDay                           = ruleWeekday;
                // Chooses the monthly variant from the radio pair. Because the two radios are
                // exclusive, the weekday variant is used whenever the day radio is not checked.
                RuleUpdateMonthTypeEnum ruleMonthType       = (this.radioMonthsDay.Checked == true ? RuleUpdateMonthTypeEnum.ByDate : RuleUpdateMonthTypeEnum.ByWeekday);
                // Turns the zero-based index back into a day of the month. For example, index 14
                // is saved as day 15.
                short ruleMonthDay                          = (short)(this.comboMonthsDayNo.SelectedIndex + 1);
                // Index 0 to 4 becomes MonthWeekEnum through the cast below. Init uses the same
                // integer as the combo index.
                short ruleMonthWeek                         = (short)this.comboMonthsWeekNo.SelectedIndex;
                // The day-name combo starts at Monday, so the index is shifted by one to its
                // DayOfWeek value, and Init shifts it back. The seven items must therefore keep
                // their order for a saved choice to show again.
                short ruleMonthWeekDay                      = (short)((this.comboMonthsDayName.SelectedIndex + 1) % 7);
                IMonths ruleMonth                           = ruleMonths;
                // These two values are not shown on this step, so they are carried over from the
                // existing settings. A rule with no settings yet gets false for the email
                // signature.
                bool ruleEmailSignature                     = campaignRule.UpdateSettings == null ? false : campaignRule.UpdateSettingsEx2.EmailSignature;
                // A rule with no previous settings gets the earliest date the current culture's
                // calendar supports as its last run time.
                DateTime ruleLastRun                        = campaignRule.UpdateSettings == null ? System.Globalization.CultureInfo.CurrentCulture.Calendar.MinSupportedDateTime : campaignRule.UpdateSettingsEx2.LastRun;

                // Replaces the rule's whole settings object instead of editing it, with every
                // field taken from the values collected above.
                campaignRule.UpdateSettings                 = new RuleUpdateSettingsEx2
                    (
                        ruleEnabled,
                        (RuleUpdateTypeEnum)ruleType,
                        ruleStart,
                        ruleEnd,
                        ruleDays,
                        ruleDay,
                        ruleMonthType,
                        ruleMonthDay,
                        (MonthWeekEnum)ruleMonthWeek,
                        (DayOfWeek)ruleMonthWeekDay,
                        ruleMonth,
                        ruleEmailSignature,
                        ruleLastRun
                    );
            }
            catch (Exception ex)
            {
                // Reports the error and returns false, so the step does not count as valid.
                frmException form = new frmException(ex, this.Installation.AlbeNixComputer);
                form.ShowDialog();
                return false;
            }

            // Reached only when every check passed, or was skipped because automatic updates are
            // off, and the settings have been written.
            return true;
        }

        /// <summary>
        /// Creates a fresh ucStep4 on every call. If building it throws, the error is shown and
        /// null is returned.
        /// </summary>
        public override ucBaseWizard GetNextStep()
        {
            try
            {
                return new ucStep4();
            }
            catch (Exception ex)
            {
                frmException form = new frmException(ex, this.Installation.AlbeNixComputer);
                form.ShowDialog();
            }
            return null;
        }

        /// <summary>
        /// Like GetNextStep, but moves back to a new ucStep2. It returns null if that step cannot
        /// be created.
        /// </summary>
        public override ucBaseWizard GetPrevStep()
        {
            try
            {
                    return new ucStep2();
            }
            catch (Exception ex)
            {
                frmException form = new frmException(ex, this.Installation.AlbeNixComputer);
                form.ShowDialog();
            }
            return null;
        }

		#endregion


        #region -- Event Handlers --

        /// <summary>
        /// Enables or disables the whole options panel, and everything nested in it, along with the
        /// master checkbox.
        /// </summary>
        private void chkAutoGen_CheckedChanged(object sender, System.EventArgs e)
        {
            this.panelOptions.Enabled = this.chkAutoGen.Checked;
        }

        /// <summary>
        /// Shows only the panel that fits the chosen interval. It docks that panel to Fill and
        /// brings it to the front so it takes the space left beside panel7, which is docked left.
        /// Any index outside the three cases, such as -1, leaves the panels as they are.
        /// </summary>
        private void comboInterval_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            switch (this.comboInterval.SelectedIndex)
            {
                case (int)RuleUpdateTypeEnum.Daily:
                    // A hidden panel keeps its Fill dock, but hidden controls take no part in
                    // docking, so only the visible panel affects the layout.
                    this.panelDaysCheck.Dock        = DockStyle.Fill;
                    this.panelDaysCheck.BringToFront();
                    this.panelDaysCheck.Visible     = true;
                    this.panelDaysRadio.Visible     = false;
                    this.panelMonths.Visible        = false;
                    break;

                case (int)RuleUpdateTypeEnum.Weekly:
                    this.panelDaysRadio.Dock        = DockStyle.Fill;
                    this.panelDaysRadio.BringToFront();
                    this.panelDaysRadio.Visible     = true;
                    this.panelDaysCheck.Visible     = false;
                    this.panelMonths.Visible        = false;
                    break;

                case (int)RuleUpdateTypeEnum.Monthly:
                    this.panelMonths.Dock           = DockStyle.Fill;
                    this.panelMonths.BringToFront();
                    this.panelMonths.Visible        = true;
                    this.panelDaysRadio.Visible     = false;
                    this.panelDaysCheck.Visible     = false;
                    break;
            }
        }

        /// <summary>
        /// The text area is read-only with a hidden caret, so a click anywhere on it opens or
        /// closes the list. The same pattern is used for each combo below.
        /// </summary>
        private void comboMonthsDayName_TextBoxArea_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            this.comboMonthsDayName.DroppedDown = !this.comboMonthsDayName.DroppedDown;
        }

        private void comboMonthsWeekNo_TextBoxArea_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            this.comboMonthsWeekNo.DroppedDown = !this.comboMonthsWeekNo.DroppedDown;
        }

        private void comboMonthsDayNo_TextBoxArea_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            this.comboMonthsDayNo.DroppedDown = !this.comboMonthsDayNo.DroppedDown;
        }

        private void comboInterval_TextBoxArea_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            this.comboInterval.DroppedDown = !this.comboInterval.DroppedDown;
        }

        /// <summary>
        /// Ties the day-number combo to its radio. The designer matches this at start-up, with the
        /// radio checked and the combo enabled.
        /// </summary>
        private void radioMonthsDay_CheckedChanged(object sender, System.EventArgs e)
        {
            this.comboMonthsDayNo.Enabled = this.radioMonthsDay.Checked;
        }

        /// <summary>
        /// Both weekday-pattern combos follow this radio. Clearing it, for example by checking
        /// radioMonthsDay, disables both.
        /// </summary>
        private void radioMonthsThe_CheckedChanged(object sender, System.EventArgs e)
        {
            this.comboMonthsWeekNo.Enabled = this.radioMonthsThe.Checked;
            this.comboMonthsDayName.Enabled = this.radioMonthsThe.Checked;
        }

        #endregion
    }
}
