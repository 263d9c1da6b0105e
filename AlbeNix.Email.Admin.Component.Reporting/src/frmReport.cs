/*
 * Shows a SQL-backed Crystal Reports report in a viewer with a toolbar of filter controls. After
 * construction, RunReport must be called: it checks the connection, finds the localized report
 * file, loads it into _crreport, picks a paper size, points each table at the database, shows only
 * the filters the report's Display and Filter flags allow, seeds the report parameters and hands
 * the document to the viewer. Each filter handler then stores the new value in its control's Tag,
 * writes it into the report through SetCRParameter, and reassigns the viewer source and zoom. The
 * filter handlers do nothing while the viewer has no source, so they have no effect before a
 * successful RunReport.
 */
using System;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Windows.Forms;

using Xceed.SmartUI;
using Xceed.SmartUI.Controls.ToolBar;

using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;

using Microsoft.Win32;

using QuariTo.Common;
using QuariTo.AlbeNix.Email.Admin.Common;
using QuariTo.AlbeNix.Email.Common;
using QuariTo.AlbeNix.Email.Common.Settings;
using QuariTo.AlbeNix.Email.Resources;
using QuariTo.AlbeNix.Email.Data.Common;

namespace QuariTo.AlbeNix.Email.Admin.Component
{
	/// <summary>
	/// This frmReport is used to run a report
	/// </summary>
	public class frmReport : System.Windows.Forms.Form
	{

		#region Declaration

		private Xceed.SmartUI.Controls.ToolBar.SmartToolBar smartToolBar1;
		private Xceed.SmartUI.Controls.ToolBar.SeparatorTool separatorTool1;
		private Xceed.SmartUI.Controls.ToolBar.SeparatorTool separatorTool2;
		private Xceed.SmartUI.Controls.ToolBar.Tool toolRefresh;
		/// <summary>
		/// The three date tools keep their chosen day as a DateTime in Tag. The handlers cast Tag
		/// straight to DateTime, so the constructor must set it before any click.
		/// </summary>
		private Xceed.SmartUI.Controls.ToolBar.Tool toolStartDate;
		private Xceed.SmartUI.Controls.ToolBar.Tool toolEndDate;
		private Xceed.SmartUI.Controls.ToolBar.Tool toolPrev;
		private Xceed.SmartUI.Controls.ToolBar.Tool toolNext;
		private Xceed.SmartUI.Controls.ToolBar.Tool toolPrint;
		private Xceed.SmartUI.Controls.ToolBar.Tool toolExport;
		private Xceed.SmartUI.Controls.ToolBar.LabelTool lblTop;
		private Xceed.SmartUI.Controls.ToolBar.ComboBoxTool comboTop;
		private Xceed.SmartUI.Controls.ToolBar.LabelTool lblStartDate;
		private Xceed.SmartUI.Controls.ToolBar.LabelTool lblEndDate;
		private System.ComponentModel.IContainer components;
		private CrystalDecisions.Windows.Forms.CrystalReportViewer crystalReportViewer;
		private Xceed.SmartUI.Controls.ToolBar.CheckTool toolZoom;
		private Xceed.SmartUI.Controls.ToolBar.LabelTool lblDay;
		private Xceed.SmartUI.Controls.ToolBar.ComboBoxTool comboDay;
		private Xceed.SmartUI.Controls.ToolBar.LabelTool lblDate;
		private Xceed.SmartUI.Controls.ToolBar.Tool toolDate;
		private Xceed.SmartUI.Controls.ToolBar.LabelTool lblUsers;
		/// <summary>
		/// toolUsers and toolRules keep their current selection collection in Tag. An empty
		/// collection stands for all users or all rules.
		/// </summary>
		private Xceed.SmartUI.Controls.ToolBar.Tool toolUsers;
		private Xceed.SmartUI.Controls.ToolBar.LabelTool lblRules;
		private Xceed.SmartUI.Controls.ToolBar.Tool toolRules;

		/// <summary>
		/// Passed to the rules selection dialog in toolRules_Click.
		/// </summary>
		private IAlbeNixEmailInstallation _installation;
		/// <summary>
		/// Set by RunReport; its Display and Filter flags decide which toolbar filters are shown.
		/// </summary>
		private QuariTo.AlbeNix.Email.Data.Common.ISqlReport _report;
		/// <summary>
		/// Saved by RunReport so that toolUsers_Click can fill the user list from the same
		/// database.
		/// </summary>
		private string _connectionString;
		/// <summary>
		/// The loaded report document, shared by every handler; Dispose closes and releases it.
		/// </summary>
		private ReportDocument _crreport;

		#endregion

		#region Constructor

		public frmReport(IAlbeNixEmailInstallation installation)
		{
			InitializeComponent();
            FontUtils.UpdateFont(this);

            _installation = installation;

            // Resources
            toolPrev.ToolTipText = ResourceUtils.GetString("PP4_REPORTS_FRMREPORT_TOOLPREVIOUS_TOOLTIP");
			toolNext.ToolTipText = ResourceUtils.GetString("PP4_REPORTS_FRMREPORT_TOOLNEXT_TOOLTIP");
			toolPrint.ToolTipText = ResourceUtils.GetString("PP4_REPORTS_FRMREPORT_TOOLPRINT_TOOLTIP");
			toolExport.ToolTipText = ResourceUtils.GetString("PP4_REPORTS_FRMREPORT_TOOLEXPORT_TOOLTIP");
			toolRefresh.ToolTipText = ResourceUtils.GetString("PP4_REPORTS_FRMREPORT_TOOLREFRESH_TOOLTIP");
			toolZoom.ToolTipText = ResourceUtils.GetString("PP4_REPORTS_FRMREPORT_TOOLZOOM_TOOLTIP");
			lblTop.Text = ResourceUtils.GetString("PP4_REPORTS_FRMREPORT_LBLTOP");
			lblTop.ToolTipText = ResourceUtils.GetString("PP4_REPORTS_FRMREPORT_LBLTOP_TOOLTIP");
			comboTop.ToolTipText = ResourceUtils.GetString("PP4_REPORTS_FRMREPORT_LBLTOP_TOOLTIP");
			lblDay.Text = ResourceUtils.GetString("PP4_REPORTS_FRMREPORT_LBLDAY");
			lblDay.ToolTipText = ResourceUtils.GetString("PP4_REPORTS_FRMREPORT_LBLDAY_TOOLTIP");
			comboDay.ToolTipText = ResourceUtils.GetString("PP4_REPORTS_FRMREPORT_LBLDAY_TOOLTIP");
			lblStartDate.Text = ResourceUtils.GetString("PP4_REPORTS_FRMREPORT_LBLSTARTDATE");
			lblStartDate.ToolTipText = ResourceUtils.GetString("PP4_REPORTS_FRMREPORT_LBLSTARTDATE_TOOLTIP");
			toolStartDate.ToolTipText = ResourceUtils.GetString("PP4_REPORTS_FRMREPORT_LBLSTARTDATE_TOOLTIP");
			lblEndDate.Text = ResourceUtils.GetString("PP4_REPORTS_FRMREPORT_LBLENDDATE");
			lblEndDate.ToolTipText = ResourceUtils.GetString("PP4_REPORTS_FRMREPORT_LBLENDDATE_TOOLTIP");
			toolEndDate.ToolTipText = ResourceUtils.GetString("PP4_REPORTS_FRMREPORT_LBLENDDATE_TOOLTIP");
			lblDate.Text = ResourceUtils.GetString("PP4_REPORTS_FRMREPORT_LBLDATE");
			lblDate.ToolTipText = ResourceUtils.GetString("PP4_REPORTS_FRMREPORT_LBLDATE_TOOLTIP");
			toolDate.ToolTipText = ResourceUtils.GetString("PP4_REPORTS_FRMREPORT_LBLDATE_TOOLTIP");
			lblUsers.Text = ResourceUtils.GetString("PP4_REPORTS_FRMREPORT_LBLUSERS");
			lblUsers.ToolTipText = ResourceUtils.GetString("PP4_REPORTS_FRMREPORT_LBLUSERS_TOOLTIP");
			toolUsers.Text = ResourceUtils.GetString("PP4_REPORTS_FRMREPORT_TOOLUSERS_ALLUSERS");
			toolUsers.ToolTipText = ResourceUtils.GetString("PP4_REPORTS_FRMREPORT_LBLUSERS_TOOLTIP");
			lblRules.Text = ResourceUtils.GetString("PP4_REPORTS_FRMREPORT_LBLRULES");
			lblRules.ToolTipText = ResourceUtils.GetString("PP4_REPORTS_FRMREPORT_LBLRULES_TOOLTIP");
			toolRules.Text = ResourceUtils.GetString("PP4_REPORTS_FRMREPORT_TOOLRULES_ALLRULES");
			toolRules.ToolTipText = ResourceUtils.GetString("PP4_REPORTS_FRMREPORT_LBLRULES_TOOLTIP");

			// Set Toolbar Default Text and Tag
			toolStartDate.Text = DateTime.Now.ToShortDateString();
			// Each date Tag is today with a zero time part, built from year, month and day. The
			// Text shows the same day as a short date.
			toolStartDate.Tag = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day);
			toolEndDate.Text = DateTime.Now.ToShortDateString();
			toolEndDate.Tag = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day);
			toolDate.Text = DateTime.Now.ToShortDateString();
			toolDate.Tag = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day);
			// Empty collections match the all-users and all-rules captions set above.
			// SetCRParameter turns an empty collection into the single value "0".
			toolUsers.Tag = new SelectedUserItems();
			toolRules.Tag = new SelectedItems();

			// Runs on every construction. Any registry failure is swallowed inside the method, so
			// the form still opens.
			SetCrystalReportsKey();
		}
		
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
					components.Dispose();
				// The report is closed before it is disposed, then set to null, so a second
				// Dispose call skips it.
				if(_crreport != null)
				{
					_crreport.Close();
					_crreport.Dispose();
					_crreport = null;
				}
			}
			base.Dispose( disposing );
		}

		#endregion

		#region Method

		/// <summary>
		/// RunReport
		/// </summary>
		public bool RunReport(string ConnectionString, QuariTo.AlbeNix.Email.Data.Common.ISqlReport report, out string ErrorMessage)
		{
            
            // The out parameter is set first because every return path needs a value. The report
            // and connection are stored before the check, so they are kept even when RunReport
            // fails.
            ErrorMessage = "";
			_report = report;
			_connectionString = ConnectionString;

			// 接続のチェック
			if(!SQLUtils.CheckSQLConnection(ConnectionString, out ErrorMessage))
				return false;

			// The caption is only set once the connection check has passed.
			this.Text = ResourceUtils.GetString("PP4_REPORTS_FRMREPORT_CAPTION", report.Name);

            // Book Report File Name

            QuariTo.Common.ProductTypeEnum productType = (QuariTo.Common.ProductTypeEnum)Enum.Parse(
                typeof(QuariTo.Common.ProductTypeEnum),
                QuariTo.AlbeNix.Email.Common.Settings.Settings.Default.ProductTypeName
            );

            // The product type above comes from parsing the ProductTypeName setting; Enum.Parse
            // throws if that name is not a member, and nothing here catches it. If the configured
            // reports folder is empty, a Reports subfolder of the program folder is used instead.
            string reportsPath = ProductInformation.GetPath(productType, AlbeNixPathEnum.EmailReportsPath);

            if (String.IsNullOrEmpty(reportsPath))
            {
                reportsPath = Path.Combine(
                    ProductInformation.GetPath(productType, AlbeNixPathEnum.EmailProgramPath),
                    "Reports"
                );
            }

            // Builds the report path from the folder, the report's file name and the current UI
            // language.
            var filename = PathUtils.GetLocalizedFilename(
				reportsPath,
				report.Filename,
				ResourceUtils.Language
			);

			// A missing file, a failed connection check and a load failure all return false with a
			// localized message, and the viewer is left without a source.
			if (! File.Exists(filename))
			{
				ErrorMessage = ResourceUtils.GetString("PP4_REPORTS_FRMREPORT_ERR_FILENOTFOUND", filename);
				return false;
			}

			try	
			{
				// The document is assigned to the field before Load, so Dispose will still release
				// it if Load throws.
				this._crreport = new ReportDocument();
				_crreport.Load(filename); 
			}
			catch (Exception ex)
			{
				ErrorMessage = ResourceUtils.GetString("PP4_REPORTS_FRMREPORT_ERR_FAILEDTOLOADREPORT", ex.Message);
				return false;
			}

			// PrintDocumentを使い、A4かLetterかをテストします。
			// ソンナのテストとそれに合わせるサイズを調節

            try
            {
				// Matches the report to the default printer's paper: A4 gives PaperA4, and any
				// other kind gives PaperLetter.
				PrintDocument pd = new PrintDocument();

				// A4の場合
				if (pd.DefaultPageSettings.PaperSize.Kind == System.Drawing.Printing.PaperKind.A4)
				    this._crreport.PrintOptions.PaperSize = CrystalDecisions.Shared.PaperSize.PaperA4;
				else
                    this._crreport.PrintOptions.PaperSize = CrystalDecisions.Shared.PaperSize.PaperLetter;
            }
            catch
            {
                // If reading the default page settings throws, for example when no printer is
                // installed, Letter is used and the print button is disabled.
                this._crreport.PrintOptions.PaperSize = CrystalDecisions.Shared.PaperSize.PaperLetter;
                toolPrint.Enabled = false;
            }

			// Must run before the parameters are set and before the viewer gets the report, so the
			// tables read from this connection.
			SetCRConnection(_crreport, ConnectionString);

			#region Set Visibility of Tools
			
			// Sizes are added in ascending order: 10, 25, 50, 100. With only ShowTop25 and
			// ShowTop100 set, the list is [25, 100].
			if (report.Display.ShowTop10)
			{
				lblTop.Visible = true;
				comboTop.Visible = true;
				Xceed.SmartUI.Controls.ToolBar.ComboBoxItem cbitem10 = new ComboBoxItem();
				cbitem10.Text = "10";
				cbitem10.Tag = 10;
				comboTop.Items.Add(cbitem10);
			}
			if (report.Display.ShowTop25)
			{
				lblTop.Visible = true;
				comboTop.Visible = true;
				Xceed.SmartUI.Controls.ToolBar.ComboBoxItem cbitem25 = new ComboBoxItem();
				cbitem25.Text = "25";
				cbitem25.Tag = 25;
				comboTop.Items.Add(cbitem25);
			}
			if (report.Display.ShowTop50)
			{
				lblTop.Visible = true;
				comboTop.Visible = true;
				Xceed.SmartUI.Controls.ToolBar.ComboBoxItem cbitem50 = new ComboBoxItem();
				cbitem50.Text = "50";
				cbitem50.Tag = 50;
				comboTop.Items.Add(cbitem50);
			}
			if (report.Display.ShowTop100)
			{
				lblTop.Visible = true;
				comboTop.Visible = true;
				Xceed.SmartUI.Controls.ToolBar.ComboBoxItem cbitem100 = new ComboBoxItem();
				cbitem100.Text = "100";
				cbitem100.Tag = 100;
				comboTop.Items.Add(cbitem100);
			}

			// SelectedIndex 0番目が選択されます。
			if (comboTop.Visible)
			{
				// Picks the first, and so smallest, enabled size. Setting SelectedItem may raise
				// comboTop_SelectedItemChanged, but that handler does nothing while ReportSource
				// is still null, so the Top parameter is set here directly.
				comboTop.SelectedItem = comboTop.Items[0];
				SetCRParameter(_crreport, "Top", Convert.ToInt32(comboTop.SelectedItem.Tag));
			}

			// Today and yesterday are added in that order, so the first item, selected below, is
			// today when both are enabled.
			if (report.Display.ShowDay)
			{
				lblDay.Visible = true;
				comboDay.Visible = true;
				Xceed.SmartUI.Controls.ToolBar.ComboBoxItem cbitemDate = new ComboBoxItem();
				cbitemDate.Text = ResourceUtils.GetString("PP4_REPORTS_FRMREPORT_COMBODAY_TODAY");
				cbitemDate.Tag = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day);
				comboDay.Items.Add(cbitemDate);
			}

			if (report.Display.ShowLastDay)
			{
				lblDay.Visible = true;
				comboDay.Visible = true;
				Xceed.SmartUI.Controls.ToolBar.ComboBoxItem cbitemDate = new ComboBoxItem();
				cbitemDate.Text = ResourceUtils.GetString("PP4_REPORTS_FRMREPORT_COMBODAY_YESTERDAY");
				// Yesterday is now minus one day with the time dropped. On the first of a month
				// this gives the last day of the previous month.
				cbitemDate.Tag = new DateTime(DateTime.Now.Subtract(new TimeSpan(1,0,0,0)).Year,DateTime.Now.Subtract(new TimeSpan(1,0,0,0)).Month,DateTime.Now.Subtract(new TimeSpan(1,0,0,0)).Day);
				comboDay.Items.Add(cbitemDate);
			}

			// SelectedIndex 0番目が選択されます。
			if (comboDay.Visible)
			{
				// The single chosen day is used as both Start Date and End Date, so the report
				// covers one day.
				comboDay.SelectedItem = comboDay.Items[0];
				SetCRParameter(_crreport, "Start Date", comboDay.SelectedItem.Tag);
				SetCRParameter(_crreport, "End Date", comboDay.SelectedItem.Tag);
			}

			// The filters run after the day combo and may overwrite Start Date and End Date.
			// DateExact runs last, so its values win when it is set alongside DateFrom or DateTo.
			if (report.CanFilter)
			{
				if (report.Filter.DateFrom)
				{
					lblStartDate.Visible = true;
					toolStartDate.Visible = true;
					// Initial parameters come from the tool Tags that the constructor set to
					// today.
					SetCRParameter(_crreport, "Start Date", toolStartDate.Tag);
				}
				if (report.Filter.DateTo)
				{
					lblEndDate.Visible = true;
					toolEndDate.Visible = true;
					SetCRParameter(_crreport, "End Date", toolEndDate.Tag);
				}
				if (report.Filter.DateExact)
				{
					lblDate.Visible = true;
					toolDate.Visible = true;
					SetCRParameter(_crreport, "Start Date", toolDate.Tag);
					SetCRParameter(_crreport, "End Date", toolDate.Tag);
				}
				if (report.Filter.SenderEmail)
				{
					lblUsers.Visible = true;
					toolUsers.Visible = true;
					// The initial User and Rule parameters are empty collections, which
					// SetCRParameter sends as "0".
					SetCRParameter(_crreport, "User", new SelectedUserItems());
				}
				if (report.Filter.Rule)
				{
					lblRules.Visible = true;
					toolRules.Visible = true;
					SetCRParameter(_crreport, "Rule", new SelectedItems());
				}
			}

			#endregion 

			// The viewer only gets the report once all parameters are set. This is also what
			// enables the filter handlers, which check ReportSource.
			crystalReportViewer.ReportSource = _crreport;
			
			// Zoom(1) when the zoom tool is checked and Zoom(2) when it is not. Every handler that
			// reassigns the source repeats this so the view follows the toggle.
			if (toolZoom.Checked)
				crystalReportViewer.Zoom(1);
			else
				crystalReportViewer.Zoom(2);

            crystalReportViewer.EnableDrillDown = false;

            return true;

		}

		#endregion

		#region Event

		/// <summary>
		/// toolStartDate_Click
		/// </summary>
		private void toolStartDate_Click(object sender, Xceed.SmartUI.SmartItemClickEventArgs e)
		{
			// Does nothing until RunReport has given the viewer a report.
			if (crystalReportViewer.ReportSource == null) return;

			frmSelectDate f = new frmSelectDate();
			// MaxDate is the current end date, so the start can never be set after the end.
			f.MaxDate = (DateTime)toolEndDate.Tag;
			f.SelectedDate = (DateTime)toolStartDate.Tag;
			if (f.ShowDialog(this) == DialogResult.OK)
			{
				toolStartDate.Text = f.SelectedDate.ToShortDateString();
				toolStartDate.Tag = f.SelectedDate; 
				// The source is read, the parameter is changed, then the same document is
				// reassigned, so the viewer shows the report with the new value.
				ReportDocument report = (ReportDocument)crystalReportViewer.ReportSource;
				SetCRParameter(_crreport, "Start Date", toolStartDate.Tag);
				crystalReportViewer.ReportSource = report;
				if (toolZoom.Checked)
					crystalReportViewer.Zoom(1);
				else
					crystalReportViewer.Zoom(2);
			}

		}

		/// <summary>
		/// toolEndDate_Click
		/// </summary>
		private void toolEndDate_Click(object sender, Xceed.SmartUI.SmartItemClickEventArgs e)
		{
			if (crystalReportViewer.ReportSource == null) return;

			frmSelectDate f = new frmSelectDate();
			// The end date is kept between the current start date and now.
			f.MinDate = (DateTime)toolStartDate.Tag;
			f.MaxDate = DateTime.Now;
			f.SelectedDate = (DateTime)toolEndDate.Tag;
			if (f.ShowDialog(this) == DialogResult.OK)
			{
				toolEndDate.Text = f.SelectedDate.ToShortDateString();
				toolEndDate.Tag = f.SelectedDate; 
				ReportDocument report = (ReportDocument)crystalReportViewer.ReportSource;
				SetCRParameter(_crreport, "End Date", toolEndDate.Tag);
				crystalReportViewer.ReportSource = report;
				if (toolZoom.Checked)
					crystalReportViewer.Zoom(1);
				else
					crystalReportViewer.Zoom(2);
			}

		}

		/// <summary>
		/// comboTop_SelectedItemChanged
		/// </summary>
		private void comboTop_SelectedItemChanged(object sender, System.EventArgs e)
		{
			// Also guards against a cleared selection and against the change raised while
			// RunReport fills the combo.
			if (crystalReportViewer.ReportSource != null && comboTop.SelectedItem != null )
			{
				ReportDocument report = (ReportDocument)crystalReportViewer.ReportSource;
				SetCRParameter(_crreport, "Top", Convert.ToInt32(comboTop.SelectedItem.Tag));
				crystalReportViewer.ReportSource = report;
				if (toolZoom.Checked)
					crystalReportViewer.Zoom(1);
				else
					crystalReportViewer.Zoom(2);
			}
		}

		/// <summary>
		/// comboDay_SelectedItemChanged
		/// </summary>
		private void comboDay_SelectedItemChanged(object sender, System.EventArgs e)
		{
			// Both Start Date and End Date take the chosen day's Tag.
			if (crystalReportViewer.ReportSource != null && comboDay.SelectedItem != null )
			{
				ReportDocument report = (ReportDocument)crystalReportViewer.ReportSource;
				SetCRParameter(_crreport, "Start Date", comboDay.SelectedItem.Tag);
				SetCRParameter(_crreport, "End Date", comboDay.SelectedItem.Tag);
				crystalReportViewer.ReportSource = report;
				if (toolZoom.Checked)
					crystalReportViewer.Zoom(1);
				else
					crystalReportViewer.Zoom(2);
			}	
		}

		/// <summary>
		/// toolDate_Click
		/// </summary>
		private void toolDate_Click(object sender, Xceed.SmartUI.SmartItemClickEventArgs e)
		{
			// The single-date filter writes one day into both Start Date and End Date, and cannot
			// be later than now.
			if (crystalReportViewer.ReportSource == null) return;

			frmSelectDate f = new frmSelectDate();
			f.MaxDate = DateTime.Now;
			f.SelectedDate = (DateTime)toolDate.Tag;
			if (f.ShowDialog(this) == DialogResult.OK)
			{
				toolDate.Text = f.SelectedDate.ToShortDateString();
				toolDate.Tag = f.SelectedDate; 
				ReportDocument report = (ReportDocument)crystalReportViewer.ReportSource;
				SetCRParameter(_crreport, "Start Date", toolDate.Tag);
				SetCRParameter(report, "End Date", toolDate.Tag);
				crystalReportViewer.ReportSource = report;
				if (toolZoom.Checked)
					crystalReportViewer.Zoom(1);
				else
					crystalReportViewer.Zoom(2);
			}

		}

		/// <summary>
		/// toolUsers_Click
		/// </summary>
		private void toolUsers_Click(object sender, Xceed.SmartUI.SmartItemClickEventArgs e)
		{
			// The user dialog is filled by a query on the USERS table through the saved connection
			// string, and starts from the current selection.
			if (crystalReportViewer.ReportSource == null) return;

			frmSelectSQLUserCheck f = new frmSelectSQLUserCheck(_connectionString);
			f.FillList("SELECT CBUserID, Email FROM USERS ORDER BY EMAIL");
			f.SelectedUsers = (SelectedUserItems)toolUsers.Tag;
			if (f.ShowDialog(this) == DialogResult.OK)
			{
				toolUsers.Tag = f.SelectedUsers; 
				// When every user is chosen, the Tag is reset to an empty collection rather than
				// keeping the full list. The parameter then becomes "0" and the caption goes back
				// to the all-users text; otherwise the caption shows the number of selected users.
				if (f.AllUsersSelected)
				{
					toolUsers.Text = ResourceUtils.GetString("PP4_REPORTS_FRMREPORT_TOOLUSERS_ALLUSERS");
					toolUsers.Tag = new SelectedUserItems();
				}
				else
					toolUsers.Text =  ResourceUtils.GetString("PP4_REPORTS_FRMREPORT_TOOLUSERS_SELUSERS", (toolUsers.Tag as SelectedUserItems).Count.ToString());

				ReportDocument report = (ReportDocument)crystalReportViewer.ReportSource;
				SetCRParameter(report, "User", (SelectedUserItems)toolUsers.Tag);
				crystalReportViewer.ReportSource = report;
				if (toolZoom.Checked)
					crystalReportViewer.Zoom(1);
				else
					crystalReportViewer.Zoom(2);
			}

		}

		/// <summary>
		/// toolRules_Click
		/// </summary>
		private void toolRules_Click(object sender, Xceed.SmartUI.SmartItemClickEventArgs e)
		{
			// Same flow as toolUsers_Click, but the list comes from the installation's rules, and
			// selecting all rules stores an empty collection.
			if (crystalReportViewer.ReportSource == null) return;

			frmSelectRulesCheck f = new frmSelectRulesCheck(_installation);
			f.FillList(true);
			f.SelectedRules = (SelectedItems)toolRules.Tag;
			if (f.ShowDialog(this) == DialogResult.OK)
			{
				toolRules.Tag = f.SelectedRules; 
				if (f.AllRulesSelected)
				{
					toolRules.Text = ResourceUtils.GetString("PP4_REPORTS_FRMREPORT_TOOLRULES_ALLRULES");
					toolRules.Tag = new SelectedItems();
				}
				else
					toolRules.Text =  ResourceUtils.GetString("PP4_REPORTS_FRMREPORT_TOOLRULES_SELRULES",(toolRules.Tag as SelectedItems).Count.ToString());

				ReportDocument report = (ReportDocument)crystalReportViewer.ReportSource;
				SetCRParameter(report, "Rule", (SelectedItems)toolRules.Tag);
				crystalReportViewer.ReportSource = report;
				if (toolZoom.Checked)
					crystalReportViewer.Zoom(1);
				else
					crystalReportViewer.Zoom(2);
			}		
		}

		/// <summary>
		/// toolPrev_Click
		/// </summary>
		private void toolPrev_Click(object sender, Xceed.SmartUI.SmartItemClickEventArgs e)
		{
			// The page navigation, print and export buttons pass straight to the viewer without
			// checking for a loaded report.
			crystalReportViewer.ShowPreviousPage();
		}

		/// <summary>
		/// toolNext_Click
		/// </summary>
		private void toolNext_Click(object sender, Xceed.SmartUI.SmartItemClickEventArgs e)
		{
			crystalReportViewer.ShowNextPage();
		}

		/// <summary>
		/// toolPrint_Click
		/// </summary>
		private void toolPrint_Click(object sender, Xceed.SmartUI.SmartItemClickEventArgs e)
		{
			crystalReportViewer.PrintReport();
		}

		/// <summary>
		/// toolExport_Click
		/// </summary>
		private void toolExport_Click(object sender, Xceed.SmartUI.SmartItemClickEventArgs e)
		{
			crystalReportViewer.ExportReport();
		}

		/// <summary>
		/// toolRefresh_Click
		/// </summary>
		private void toolRefresh_Click(object sender, Xceed.SmartUI.SmartItemClickEventArgs e)
		{
			// Reassigns the current source, so the viewer shows the report again with its present
			// parameters, then reapplies the zoom.
			ReportDocument report = (ReportDocument)crystalReportViewer.ReportSource;
			crystalReportViewer.ReportSource = report;
			if (toolZoom.Checked)
				crystalReportViewer.Zoom(1);
			else
				crystalReportViewer.Zoom(2);
		}

		/// <summary>
		/// toolZoom_Click
		/// </summary>
		private void toolZoom_Click(object sender, Xceed.SmartUI.SmartItemClickEventArgs e)
		{
			// The zoom tool is a check tool; this runs after its state changes and maps it to
			// Zoom(1) or Zoom(2).
			if (toolZoom.Checked)
				crystalReportViewer.Zoom(1);
			else
				crystalReportViewer.Zoom(2);
		}

		#endregion

		#region Implemention

		/// <summary>
		/// Windows フォーム デザイナ サポートに必要なメソッドです。
		/// このメソッドの内容をコード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmReport));
			this.crystalReportViewer = new CrystalDecisions.Windows.Forms.CrystalReportViewer();
			this.smartToolBar1 = new Xceed.SmartUI.Controls.ToolBar.SmartToolBar(this.components);
			this.toolPrev = new Xceed.SmartUI.Controls.ToolBar.Tool();
			this.toolNext = new Xceed.SmartUI.Controls.ToolBar.Tool();
			this.separatorTool2 = new Xceed.SmartUI.Controls.ToolBar.SeparatorTool();
			this.toolPrint = new Xceed.SmartUI.Controls.ToolBar.Tool();
			this.toolExport = new Xceed.SmartUI.Controls.ToolBar.Tool();
			this.toolZoom = new Xceed.SmartUI.Controls.ToolBar.CheckTool();
			this.toolRefresh = new Xceed.SmartUI.Controls.ToolBar.Tool();
			this.separatorTool1 = new Xceed.SmartUI.Controls.ToolBar.SeparatorTool();
			this.lblTop = new Xceed.SmartUI.Controls.ToolBar.LabelTool("show top");
			this.comboTop = new Xceed.SmartUI.Controls.ToolBar.ComboBoxTool();
			this.lblDay = new Xceed.SmartUI.Controls.ToolBar.LabelTool("day:");
			this.comboDay = new Xceed.SmartUI.Controls.ToolBar.ComboBoxTool();
			this.lblStartDate = new Xceed.SmartUI.Controls.ToolBar.LabelTool("start");
			this.toolStartDate = new Xceed.SmartUI.Controls.ToolBar.Tool("now");
			this.lblEndDate = new Xceed.SmartUI.Controls.ToolBar.LabelTool("end");
			this.toolEndDate = new Xceed.SmartUI.Controls.ToolBar.Tool("now");
			this.lblDate = new Xceed.SmartUI.Controls.ToolBar.LabelTool("date:");
			this.toolDate = new Xceed.SmartUI.Controls.ToolBar.Tool("now");
			this.lblUsers = new Xceed.SmartUI.Controls.ToolBar.LabelTool("users:");
			this.toolUsers = new Xceed.SmartUI.Controls.ToolBar.Tool("(all users)");
			this.lblRules = new Xceed.SmartUI.Controls.ToolBar.LabelTool("rules:");
			this.toolRules = new Xceed.SmartUI.Controls.ToolBar.Tool("(all rules)");
			((System.ComponentModel.ISupportInitialize)(this.smartToolBar1)).BeginInit();
			this.SuspendLayout();
			// 
			// crystalReportViewer
			// 
			this.crystalReportViewer.ActiveViewIndex = -1;
			this.crystalReportViewer.DisplayGroupTree = false;
			this.crystalReportViewer.DisplayToolbar = false;
			this.crystalReportViewer.Dock = System.Windows.Forms.DockStyle.Fill;
			this.crystalReportViewer.Location = new System.Drawing.Point(0, 26);
			this.crystalReportViewer.Name = "crystalReportViewer";
			this.crystalReportViewer.ReportSource = null;
			this.crystalReportViewer.ShowCloseButton = false;
			this.crystalReportViewer.ShowGotoPageButton = false;
			this.crystalReportViewer.ShowGroupTreeButton = false;
			this.crystalReportViewer.ShowRefreshButton = false;
			this.crystalReportViewer.ShowTextSearchButton = false;
			this.crystalReportViewer.Size = new System.Drawing.Size(740, 507);
			this.crystalReportViewer.TabIndex = 1;
			// 
			// smartToolBar1
			// 
			this.smartToolBar1.Items.AddRange(new Xceed.SmartUI.SmartItem[] {
																			 this.toolPrev,
																			 this.toolNext,
																			 this.separatorTool2,
																			 this.toolPrint,
																			 this.toolExport,
																			 this.toolZoom,
																			 this.toolRefresh,
																			 this.separatorTool1,
																			 this.lblTop,
																			 this.comboTop,
																			 this.lblDay,
																			 this.comboDay,
																			 this.lblStartDate,
																			 this.toolStartDate,
																			 this.lblEndDate,
																			 this.toolEndDate,
																			 this.lblDate,
																			 this.toolDate,
																			 this.lblUsers,
																			 this.toolUsers,
																			 this.lblRules,
																			 this.toolRules});
			this.smartToolBar1.Location = new System.Drawing.Point(0, 0);
			this.smartToolBar1.Name = "smartToolBar1";
			this.smartToolBar1.Size = new System.Drawing.Size(740, 26);
			this.smartToolBar1.TabIndex = 2;
			this.smartToolBar1.Text = "smartToolBar1";
			this.smartToolBar1.UIStyle = (Xceed.SmartUI.UIStyle.UIStyle)1;
			// 
			// toolPrev
			// 
			this.toolPrev.Image = ((System.Drawing.Image)(resources.GetObject("toolPrev.Image")));
			this.toolPrev.Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.toolPrev_Click);
			// 
			// toolNext
			// 
			this.toolNext.Image = ((System.Drawing.Image)(resources.GetObject("toolNext.Image")));
			this.toolNext.Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.toolNext_Click);
			// 
			// toolPrint
			// 
			this.toolPrint.Image = ((System.Drawing.Image)(resources.GetObject("toolPrint.Image")));
			this.toolPrint.Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.toolPrint_Click);
			// 
			// toolExport
			// 
			this.toolExport.Image = ((System.Drawing.Image)(resources.GetObject("toolExport.Image")));
			this.toolExport.Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.toolExport_Click);
			// 
			// toolZoom
			// 
			this.toolZoom.Image = ((System.Drawing.Image)(resources.GetObject("toolZoom.Image")));
			this.toolZoom.Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.toolZoom_Click);
			// 
			// toolRefresh
			// 
			this.toolRefresh.Image = ((System.Drawing.Image)(resources.GetObject("toolRefresh.Image")));
			this.toolRefresh.Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.toolRefresh_Click);
			// 
			// lblTop
			// 
			this.lblTop.Text = "show top";
			this.lblTop.Visible = false;
			// 
			// comboTop
			// 
			this.comboTop.Visible = false;
			this.comboTop.Width = 50;
			this.comboTop.SelectedItemChanged += new System.EventHandler(this.comboTop_SelectedItemChanged);
			// 
			// lblDay
			// 
			this.lblDay.Text = "day:";
			this.lblDay.Visible = false;
			// 
			// comboDay
			// 
			this.comboDay.Visible = false;
			this.comboDay.SelectedItemChanged += new System.EventHandler(this.comboDay_SelectedItemChanged);
			// 
			// lblStartDate
			// 
			this.lblStartDate.Text = "start";
			this.lblStartDate.Visible = false;
			// 
			// toolStartDate
			// 
			this.toolStartDate.Text = "now";
			this.toolStartDate.Visible = false;
			this.toolStartDate.Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.toolStartDate_Click);
			// 
			// lblEndDate
			// 
			this.lblEndDate.Text = "end";
			this.lblEndDate.Visible = false;
			// 
			// toolEndDate
			// 
			this.toolEndDate.Text = "now";
			this.toolEndDate.Visible = false;
			this.toolEndDate.Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.toolEndDate_Click);
			// 
			// lblDate
			// 
			this.lblDate.Text = "date:";
			this.lblDate.Visible = false;
			// 
			// toolDate
			// 
			this.toolDate.Text = "now";
			this.toolDate.Visible = false;
			this.toolDate.Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.toolDate_Click);
			// 
			// lblUsers
			// 
			this.lblUsers.Text = "users:";
			this.lblUsers.Visible = false;
			// 
			// toolUsers
			// 
			this.toolUsers.Text = "(all users)";
			this.toolUsers.Visible = false;
			this.toolUsers.Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.toolUsers_Click);
			// 
			// lblRules
			// 
			this.lblRules.Text = "rules:";
			this.lblRules.Visible = false;
			// 
			// toolRules
			// 
			this.toolRules.Text = "(all rules)";
			this.toolRules.Visible = false;
			this.toolRules.Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.toolRules_Click);
			// 
			// frmReport
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
			this.BackColor = System.Drawing.SystemColors.Window;
			this.ClientSize = new System.Drawing.Size(740, 533);
			this.Controls.Add(this.crystalReportViewer);
			this.Controls.Add(this.smartToolBar1);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MinimizeBox = false;
			this.Name = "frmReport";
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			((System.ComponentModel.ISupportInitialize)(this.smartToolBar1)).EndInit();
			this.ResumeLayout(false);

		}

		/// <summary>
		/// SetCrystalReportsKey
		/// </summary>
		private void SetCrystalReportsKey()
		{
			// The outer try covers opening the key and the inner one covers creating and writing
			// it; both swallow every exception, so a lack of registry write rights goes unnoticed.
			try
			{
				// Crystal Reports 9のライセンスを変更
				string keypath = @"SOFTWARE\Crystal Decisions\Crystal Reports\VSNET\Keycodes\CR9 NET";

				// If the key is missing, it is created and then reopened for writing; the value is
				// written as the key's default (unnamed) value.
				RegistryKey key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(keypath, true);
				try
				{
					if ( key == null )
					{
						Microsoft.Win32.Registry.LocalMachine.CreateSubKey(keypath);
					}

					key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(keypath, true);
					key.SetValue(null, "<CRYSTAL_REPORTS_KEYCODE>");
				}
				catch {}
			}
			catch {}
		}

		/// <summary>
		/// SetCRConnection
		/// </summary>
		private void SetCRConnection(ReportDocument report, string ConnStr)
		{
			//SQLServerのデータベースのみ位置change可能
			CrystalDecisions.CrystalReports.Engine.Database crdb;
			// Every table in the report gets its logon info replaced, so the report runs against
			// the given connection and not the one saved in the file.
			crdb = report.Database;
			CrystalDecisions.CrystalReports.Engine.Tables tables;
			tables = crdb.Tables;

			// Only connection strings containing provider=sqloledb, in any case, are parsed into
			// parts. Any other string is treated as a JET source.
			if( ConnStr.ToLower().IndexOf("provider=sqloledb")!=-1 )
			{
				// 接続の解析
				string[] s = ConnStr.Split(";".ToCharArray());

				// A new ConnectionInfo is built for each table from the same split parts.
				foreach( CrystalDecisions.CrystalReports.Engine.Table t in tables )
				{
					CrystalDecisions.Shared.TableLogOnInfo info = t.LogOnInfo;

					CrystalDecisions.Shared.ConnectionInfo conninfo = new CrystalDecisions.Shared.ConnectionInfo();
					foreach (string str in s )
					{	
						// A key is matched only when the token starts exactly with it, in any
						// case, so a token with a leading space is not matched. For example,
						// "Provider=SQLOLEDB;Server=HOST;Database=Mail;UID=u;PWD=p" gives server
						// HOST, database Mail, user u and password p.
						if(str.ToLower().StartsWith("server="))
						{
							conninfo.ServerName = str.Substring(7).Trim();
						}
						else if (str.ToLower().StartsWith("database="))
						{
							conninfo.DatabaseName = str.Substring(9).Trim();
						}
						else if(str.ToLower().StartsWith("uid="))
						{
							conninfo.UserID = str.Substring(4).Trim();
						}
						else if(str.ToLower().StartsWith("pwd="))
						{
							conninfo.Password = str.Substring(4).Trim();
						}
					}

					// The new info replaces the one from the report file; keys missing from the
					// string stay unset.
					info.ConnectionInfo = conninfo;
					t.ApplyLogOnInfo(info);

					// Strips any qualifier from the table location, keeping the text after the
					// last dot: "dbo.Users" and "Mail.dbo.Users" both become "Users".
					if (t.Location.IndexOf(".") != -1 )
						t.Location = t.Location.Substring(t.Location.LastIndexOf( ".")+1);
					else
						t.Location = t.Location;

				}
			}
			else
			{
				//JET
				foreach( CrystalDecisions.CrystalReports.Engine.Table t in tables )
				{
					CrystalDecisions.Shared.TableLogOnInfo info = t.LogOnInfo;

					CrystalDecisions.Shared.ConnectionInfo conninfo = new CrystalDecisions.Shared.ConnectionInfo();
					// For JET, the whole connection string becomes the server name, and the
					// database, user and password are empty.
					conninfo.ServerName = ConnStr;
					conninfo.DatabaseName = "";
					conninfo.UserID = "";
					conninfo.Password = "";

					info.ConnectionInfo = conninfo;
					t.ApplyLogOnInfo(info);
				}
			}
		}


		/// <summary>
		/// SetCRParameter
		/// </summary>
		private void SetCRParameter(ReportDocument report, string ParamName, object ParamValue)
		{
			// Any exception is swallowed, including a parameter name the report does not define,
			// so callers get no error when a parameter is not applied.
			try
			{
                
				// パラメータの置き換え
				CrystalDecisions.CrystalReports.Engine.ParameterFieldDefinitions paramFields;
				paramFields = report.DataDefinition.ParameterFields;

				CrystalDecisions.Shared.ParameterValues paramValues;
				// The existing values are cleared, so each call replaces the parameter's values
				// and never adds to them.
				paramValues = paramFields[ParamName].CurrentValues;

				paramValues.Clear();

				if (ParamValue is SelectedUserItems)
				{
					SelectedUserItems items =  (SelectedUserItems)ParamValue;
					// An empty selection is sent as the single value "0"; otherwise each selected
					// item's ID is added as its own discrete value.
					if (items.Count == 0)
					{
						CrystalDecisions.Shared.ParameterDiscreteValue spamVal = new CrystalDecisions.Shared.ParameterDiscreteValue();
						spamVal.Value = "0";
						paramValues.Add(spamVal);
					}
					else
					{
						foreach (SelectedUserItem item in items)
						{
							CrystalDecisions.Shared.ParameterDiscreteValue spamVal = new CrystalDecisions.Shared.ParameterDiscreteValue();
							spamVal.Value = item.ID;
							paramValues.Add(spamVal);
						}
					}
				}
				else if (ParamValue is SelectedItems)
				{
					SelectedItems items =  (SelectedItems)ParamValue;
					if (items.Count == 0)
					{
						CrystalDecisions.Shared.ParameterDiscreteValue spamVal = new CrystalDecisions.Shared.ParameterDiscreteValue();
						spamVal.Value = "0";
						paramValues.Add(spamVal);
					}
					else
					{
						foreach (SelectedItem item in items)
						{
							CrystalDecisions.Shared.ParameterDiscreteValue spamVal = new CrystalDecisions.Shared.ParameterDiscreteValue();
							spamVal.Value = item.ID;
							paramValues.Add(spamVal);
						}
					}
				}
				else
				{
					CrystalDecisions.Shared.ParameterDiscreteValue spamVal = new CrystalDecisions.Shared.ParameterDiscreteValue();
					// Dates and the Top count are passed through as single discrete values,
					// exactly as given.
					spamVal.Value = ParamValue;
					paramValues.Add(spamVal);
				}

 
				// The new values only take effect once they are applied back to the report's
				// parameter field.
				report.DataDefinition.ParameterFields[ParamName].ApplyCurrentValues(paramValues);
			}
			catch { }
		}

		#endregion
	}
}
