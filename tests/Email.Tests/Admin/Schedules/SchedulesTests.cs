extern alias Schedules;
using System.Linq;
using QuariTo.AlbeNix.Email.Admin.Common;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Resources;
using QuariTo.Editor;
using Xceed.SmartUI.Controls.TreeView;
using Xunit;
using S = Schedules::QuariTo.AlbeNix.Email.Admin.Component;

namespace Email.Tests.Admin
{
    [Collection("Admin console")]
    public class SchedulesTests
    {
        private readonly IAlbeNixEmailInstallation _installation;
        private readonly S.AlbeNixComponent _component;

        public SchedulesTests(AdminFixture f)
        {
            // the component as the console loads it, behind its licence check (no key here)
            _installation = f.Connected();
            _component = new S.AlbeNixComponent(_installation, new Node());
            Assert.False(_component.LicenseIsValid);
        }

        [Fact]
        public void NodeHangsUnderOptionsAndItsWizardSavesAWeekSchedule()
        {
            Assert.Equal("AlbeNix.Email.Admin.Component.Options.dll", _component.ParentComponentName);
            Assert.Equal(ResourceUtils.GetString("PP4_SCHEDULE_COMPONENT_NAME"), _component.ParentFolder.Name);
            ucBaseTaskpad taskpad = _component.GetDefaultTaskpad(null, _component);
            Assert.IsType<S.ucDefTaskpad>(taskpad);

            using (RuleWizard wizard = new RuleWizard(_component))
            {
                Assert.Equal("ucStep1", wizard.Step.Name);
                RuleWizard.Field<Xceed.Editors.WinCheckBox>(wizard.Step, "chkWeek").Checked = true;
                DateTimePickerWF picker = RuleWizard.Field<DateTimePickerWF>(wizard.Step, "dateTimePickerWF");
                DateTimePickerWF.ScheduleWeek week = new DateTimePickerWF.ScheduleWeek();
                week.Days[0].Hours[9].ZeroToFifteen = true;
                picker.Week = week;
                picker.Interval = DateTimePickerWF.ScheduleInterval.HalfHour;
                wizard.Next();
                Assert.Equal("ucStep2", wizard.Step.Name);
                RuleWizard.Field<Xceed.Editors.WinTextBox>(wizard.Step, "txtScheduleName").Text = "Office hours";
                wizard.Next();
                Assert.True(wizard.Dialogs.Count == 0, string.Join("\n", wizard.Dialogs));
            }

            using (TableSchedule schedules = new TableSchedule(_installation, _installation.AlbeNixComputer.Pipes.Configuration))
            {
                ISchedule schedule = schedules.Schedules.Single(s => s.Name == "Office hours");
                Assert.Equal(ScheduleTypeEnum.Normal, schedule.Type);
                Assert.True(schedule.UseWeekSchedule);
                Assert.False(schedule.UseDateSchedule);
                Assert.Equal(ScheduleWeekDisplayEnum.HalfHour, schedule.WeekScheduleDisplay);
                Assert.True(schedule.WeekSchedule.Days[0].Hours[9].ZeroToFifteen);
                Assert.False(schedule.WeekSchedule.Days[0].Hours[10].ZeroToFifteen);
            }
        }

        [Fact]
        public void PropertiesStoreAnEditedWeek()
        {
            ISchedule schedule;
            using (TableSchedule schedules = new TableSchedule(_installation, _installation.AlbeNixComputer.Pipes.Configuration))
                schedule = schedules.AddSchedule(_installation.User, (IAdminFolder)_component.ParentFolder, ScheduleTypeEnum.Normal, "Weekend", "", true,
                    ScheduleWeekDisplayEnum.FullHour, new DateTimePickerWF.ScheduleWeek(), false, false, DateOperatorEnum.Equals, System.DateTime.Today, System.DateTime.Today);
            ucBaseWizard[] pages = _component.GetPropertyPages(schedule.Type);
            bool loaded;
            using (DialogCloser dialogs = new DialogCloser())
            using (frmProperties properties = new frmProperties(pages, _component.ParentFolder, _component.MinPropertiesSize, true, schedule, "", "", "", "", "", null, out loaded))
            {
                properties.Show();
                Assert.True(loaded);
                DateTimePickerWF picker = DialogCloser.Field<DateTimePickerWF>(pages[0], "dateTimePickerWF");
                picker.Interval = DateTimePickerWF.ScheduleInterval.QuarterHour;
                DateTimePickerWF.ScheduleWeek week = picker.Week;
                week.Days[5].Hours[10].FortyFiveToZero = true;
                picker.Week = week;
                DialogCloser.Click(properties, "btnOK_Click");
                Assert.True(dialogs.Dialogs.Count == 0, string.Join("\n", dialogs.Dialogs));
            }
            using (TableSchedule schedules = new TableSchedule(_installation, _installation.AlbeNixComputer.Pipes.Configuration))
            {
                schedule = schedules.GetScheduleByID(schedule.Id);
                Assert.Equal(ScheduleWeekDisplayEnum.QuarterHour, schedule.WeekScheduleDisplay);
                Assert.True(schedule.WeekSchedule.Days[5].Hours[10].FortyFiveToZero);
            }
        }

        [Fact]
        public void ADateRuleOn29FebruaryIgnoringTheYearIsResolved()
        {
            TableSchedule.Schedule schedule = new TableSchedule.Schedule();
            schedule.UseDateSchedule = true;
            schedule.IgnoreYear = true;
            schedule.DateOperator = DateOperatorEnum.NotBetween;
            schedule.Date1 = schedule.Date2 = new System.DateTime(2024, 2, 29);
            // in a year without 29 February the engine still gets an answer
            Assert.Null(Record.Exception(() => schedule.IsActive));
        }

        [Fact]
        public void WizardRefusesAScheduleWithoutRuleOrName()
        {
            using (TableSchedule schedules = new TableSchedule(_installation, _installation.AlbeNixComputer.Pipes.Configuration))
                schedules.AddSchedule(_installation.User, (IAdminFolder)_component.ParentFolder, ScheduleTypeEnum.Normal, "Taken", "", false,
                    ScheduleWeekDisplayEnum.FullHour, null, true, false, DateOperatorEnum.Eq, System.DateTime.Today, System.DateTime.Today);
            using (RuleWizard wizard = new RuleWizard(_component))
            {
                // neither the week nor the date rule is on
                Assert.False(wizard.Step.ValidateData(false));
                RuleWizard.Field<Xceed.Editors.WinCheckBox>(wizard.Step, "chkDate").Checked = true;
                wizard.Next();
                Xceed.Editors.WinTextBox name = RuleWizard.Field<Xceed.Editors.WinTextBox>(wizard.Step, "txtScheduleName");
                name.Text = " ";
                Assert.False(wizard.Step.ValidateData(false));
                name.Text = "Taken";
                Assert.False(wizard.Step.ValidateData(false));
                name.Text = "Free";
                Assert.True(wizard.Step.ValidateData(false));
            }
        }

        [Fact]
        public void AFailedSaveKeepsTheWizardOnTheNamePage()
        {
            using (RuleWizard wizard = new RuleWizard(_component))
            {
                RuleWizard.Field<Xceed.Editors.WinCheckBox>(wizard.Step, "chkDate").Checked = true;
                wizard.Next();
                RuleWizard.Field<Xceed.Editors.WinTextBox>(wizard.Step, "txtScheduleName").Text = "Night shift";
                Assert.Same(wizard.Step, wizard.FinishWithoutTheDataService());
                Assert.StartsWith("frmException", Assert.Single(wizard.Dialogs));
                // with the service back, Finish saves the same entry
                wizard.Next();
                Assert.Equal(System.Windows.Forms.DialogResult.OK, wizard.Form.DialogResult);
            }
            using (TableSchedule schedules = new TableSchedule(_installation, _installation.AlbeNixComputer.Pipes.Configuration))
                Assert.Single(schedules.Schedules, s => s.Name == "Night shift");
        }
    }
}
