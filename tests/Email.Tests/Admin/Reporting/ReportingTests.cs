extern alias ReportingAdmin;
extern alias ToolsAdmin;
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using QuariTo.AlbeNix.Email.Admin.Common;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Resources;
using Xunit;
using R = ReportingAdmin::QuariTo.AlbeNix.Email.Admin.Component;
using T = ToolsAdmin::QuariTo.AlbeNix.Email.Admin.Component;

namespace Email.Tests.Admin
{
    [Collection("Admin console")]
    public class ReportingTests
    {
        private readonly IAlbeNixEmailInstallation _installation;
        private readonly R.AlbeNixComponent _component;

        public ReportingTests(AdminFixture f)
        {
            _installation = f.Connected();
            _component = new R.AlbeNixComponent(_installation, _installation.ParentNode);
            Assert.False(_component.LicenseIsValid);
        }

        // Fills the add-report dialog and presses OK; message boxes are closed and counted.
        private int AddReport(string name, string file)
        {
            int messages = 0;
            using (Timer timer = new Timer { Interval = 100 })
            using (R.frmAddReport form = new R.frmAddReport(_installation, _component.ParentFolder))
            {
                timer.Tick += delegate
                {
                    foreach (Form m in Application.OpenForms.Cast<Form>().Where(m => m is frmException || m.GetType().Name == "MessageBoxForm").ToList()) { messages += m is frmException ? 100 : 1; m.Close(); }
                };
                timer.Start();
                form.Show();
                RuleWizard.Field<TextBox>(form, "txtName").Text = name;
                RuleWizard.Field<TextBox>(form, "txtDescription").Text = "Messages per day";
                RuleWizard.Field<TextBox>(form, "txtFilename").Text = file;
                typeof(R.frmAddReport).GetMethod("btnOK_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { form, EventArgs.Empty });
                Assert.Equal(messages == 0 ? DialogResult.OK : DialogResult.None, form.DialogResult);
            }
            return messages;
        }

        [Fact]
        public void NodeHangsUnderToolsAndAReportAddedByHandIsListed()
        {
            // the console's connect loaded the Tools folder from bin and hung it under the installation
            IAlbeNixEmailComponent loaded = _installation.GetComponent("AlbeNix.Email.Admin.Component.Tools.dll");
            Assert.Contains(_installation.ParentNode.Items.Cast<Xceed.SmartUI.Controls.TreeView.Node>(), n => n.Tag == loaded);
            T.AlbeNixComponent tools = new T.AlbeNixComponent(_installation, _installation.ParentNode);
            Assert.True(tools.LicenseIsValid);
            Assert.Equal(tools.Name, _component.ParentComponentName);
            Assert.Equal(ResourceUtils.GetString("PP4_TOOLS_COMPONENT_NAME"), tools.ParentFolder.Name);
            Assert.IsType<T.ucDefTaskpad>(tools.GetDefaultTaskpad(null, tools));

            Assert.Equal(0, AddReport("Mail volume", "MailVolume.rpt"));
            using (TableSqlReport reports = new TableSqlReport(_installation, _installation.AlbeNixComputer.Pipes.Configuration))
            {
                ISqlReport report = reports.SqlReports.Single(r => r.Name == "Mail volume");
                Assert.Equal("MailVolume.rpt", report.Filename);
                Assert.Equal(SqlReportTypeEnum.Normal, report.Type);
                Assert.True(report.IsLicenseValid(_installation.License.Application));
            }

            R.ucDefTaskpad taskpad = (R.ucDefTaskpad)_component.GetDefaultTaskpad(null, _component);
            taskpad.Folder = _component.ParentFolder;
            taskpad.UpdateInformation();
            Xceed.Grid.GridControl grid = RuleWizard.Field<Xceed.Grid.GridControl>(taskpad, "gridItems");
            Assert.Contains(grid.DataRows.Cast<Xceed.Grid.DataRow>(), r => (string)r.Cells["NAME"].Value == "Mail volume");
        }

        [Fact]
        public void AReportNeedsANameAndAFile()
        {
            Assert.Equal(1, AddReport(" ", "MailVolume.rpt"));
            Assert.Equal(1, AddReport("No file", ""));
            using (TableSqlReport reports = new TableSqlReport(_installation, _installation.AlbeNixComputer.Pipes.Configuration))
                Assert.DoesNotContain(reports.SqlReports, r => r.Name == "No file");
        }

        [Fact]
        public void AMonthlyScheduleOnTheFirstMondayRunsOnMonday()
        {
            ISqlReport report;
            using (TableSqlReport reports = new TableSqlReport(_installation, _installation.AlbeNixComputer.Pipes.Configuration))
                report = reports.AddSqlReport(_installation.User, _component.ParentFolder, "Monthly volume", "", SqlReportTypeEnum.Normal, _installation.License.Application,
                    SqlReportAutoGenerateIntervalEnum.Monthly, null, "MailVolume.rpt", new TableSqlReport.SqlReportDisplay(), null);
            using (R.frmAutoGen form = new R.frmAutoGen(_installation, report))
            {
                form.Show();
                RuleWizard.Field<Xceed.Editors.WinCheckBox>(form, "chkAutoGen").Checked = true;
                RuleWizard.Field<Xceed.Editors.WinComboBox>(form, "comboInterval").SelectedIndex = 2;
                RuleWizard.Field<Xceed.Editors.WinTextBox>(form, "txtTo").Text = "admin@example.com";
                RuleWizard.Field<Xceed.Editors.WinCheckBox>(form, "chkJan").Checked = true;
                RuleWizard.Field<RadioButton>(form, "radioMonthsThe").Checked = true;
                // the day list starts with Monday
                RuleWizard.Field<Xceed.Editors.WinComboBox>(form, "comboMonthsDayName").SelectedIndex = 0;
                DialogAnswer.Click(form, "btnOK_Click");
                Assert.Equal(DialogResult.OK, form.DialogResult);
            }
            using (TableSqlReport reports = new TableSqlReport(_installation, _installation.AlbeNixComputer.Pipes.Configuration))
                report = reports.SqlReports.Single(r => r.Name == "Monthly volume");
            Assert.Equal(DayOfWeek.Monday, report.AutoGenerate.MonthWeekDay);
            using (R.frmAutoGen form = new R.frmAutoGen(_installation, report))
                Assert.Equal(0, RuleWizard.Field<Xceed.Editors.WinComboBox>(form, "comboMonthsDayName").SelectedIndex);
        }

        [Fact]
        public void ADailyReportIsDueOnceItsStartTimeHasPassed()
        {
            TableSqlReport.SqlReportAutoGenerate daily = new TableSqlReport.SqlReportAutoGenerate();
            daily.Recipients = new RecipientList("admin@example.com");
            daily.Start = new HourMinute(0, 0);
            daily.End = new HourMinute(23, 59);
            daily.Days = new Weekdays(true, true, true, true, true, true, true);
            daily.Months = new Months();
            daily.LastGenerated = DateTime.Now.AddDays(-1);
            ISqlReport report;
            using (TableSqlReport reports = new TableSqlReport(_installation, _installation.AlbeNixComputer.Pipes.Configuration))
                report = reports.AddSqlReport(_installation.User, _component.ParentFolder, "Daily volume", "", SqlReportTypeEnum.Normal, _installation.License.Application,
                    SqlReportAutoGenerateIntervalEnum.Daily, daily, "MailVolume.rpt", new TableSqlReport.SqlReportDisplay(), null);
            Assert.True(report.RunNow);
        }
    }
}
