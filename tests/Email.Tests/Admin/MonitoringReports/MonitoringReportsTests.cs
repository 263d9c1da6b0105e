extern alias MonitoringReports;
using System.Linq;
using System.Windows.Forms;
using QuariTo.AlbeNix.Email.Admin.Common;
using QuariTo.AlbeNix.Email.Data.Common;
using Xceed.SmartUI.Controls.TreeView;
using Xunit;
using R = MonitoringReports::QuariTo.AlbeNix.Email.Admin.Component;

namespace Email.Tests.Admin
{
    [Collection("Admin console")]
    public class MonitoringReportsTests
    {
        private readonly AdminFixture _f;
        private readonly IAlbeNixEmailInstallation _installation;
        private readonly R.AlbeNixComponent _component;

        public MonitoringReportsTests(AdminFixture f)
        {
            _f = f;
            _installation = f.Connected();
            _component = new R.AlbeNixComponent(_installation, new Node());
            Assert.False(_component.LicenseIsValid);
        }

        private IMonitoringFolder Folder(string name)
        {
            using (TableMonitoringFolder folders = new TableMonitoringFolder(_installation, _installation.AlbeNixComputer.Pipes.Configuration))
                return folders.MonitoringFolders.SingleOrDefault(m => m.Name == name)
                    ?? folders.AddMonitoringFolder(_installation.User, null, MonitoringFolderTypeEnum.Normal, name, "", _f.Dir, new FolderActionSettings(false, FolderActionTypeEnum.Delete, new QuariTo.Common.TimeSpanEx(QuariTo.Common.TimeSpanExOperatorEnum.Days, 7), null), null, false, "", false, "", false, "", true);
        }

        // the user report pages up to the folder step (step 3)
        private static void ToFolderStep(RuleWizard wizard)
        {
            RuleWizard.Field<RadioButton>(wizard.Step, "radioUser").Checked = true;
            wizard.Next();
            RuleWizard.Field<RadioButton>(wizard.Step, "radioAllUsers").Checked = true;
            wizard.Next();
            Assert.Equal("ucStep3", wizard.Step.Name);
        }

        private static CheckedListBox Folders(RuleWizard wizard)
        {
            return RuleWizard.Field<CheckedListBox>(wizard.Step, "listFolders");
        }

        [Fact]
        public void NodeHangsUnderMonitoringFoldersAndItsWizardSavesAUserReportOnOneFolder()
        {
            Assert.Equal("AlbeNix.Email.Admin.Component.Monitoring.Folders.dll", _component.ParentComponentName);
            Assert.IsType<R.ucDefTaskpad>(_component.GetDefaultTaskpad(null, _component));
            IMonitoringFolder spam = Folder("Spam"), virus = Folder("Virus");

            using (RuleWizard wizard = new RuleWizard(_component))
            {
                ToFolderStep(wizard);
                RuleWizard.Field<RadioButton>(wizard.Step, "radioSelFolders").Checked = true;
                CheckedListBox list = Folders(wizard);
                list.SetItemChecked(list.Items.Cast<object>().Select(i => i.ToString()).ToList().IndexOf("Spam"), true);
                wizard.Next();
                Assert.Equal("ucStep4_user", wizard.Step.Name);
                RuleWizard.Field<Xceed.Editors.WinTextBox>(wizard.Step, "txtFrom").Text = "reports@example.com";
                RuleWizard.Field<Xceed.Editors.WinCheckBox>(wizard.Step, "chkDeliver").Checked = true;
                wizard.Next();
                wizard.Next();
                Assert.Equal("ucStep6", wizard.Step.Name);
                RuleWizard.Field<Control>(wizard.Step, "txtJobName").Text = "Daily digest";
                wizard.Next();
                Assert.True(wizard.Dialogs.Count == 0, string.Join("\n", wizard.Dialogs));
            }

            using (TableFolderReport reports = new TableFolderReport(_installation, _installation.AlbeNixComputer.Pipes.Configuration))
            using (TableFolderReportMonitoringFolder folders = new TableFolderReportMonitoringFolder(reports))
            {
                IFolderReport report = reports.FolderReports.Single(r => r.Name == "Daily digest");
                Assert.Equal(FolderReportTypeEnum.User, report.Type);
                Assert.True(report.AllUsers);
                Assert.False(report.AllFolders);
                Assert.Equal("reports@example.com", report.SendFrom.Address);
                Assert.Equal(new[] { spam.Id }, folders.FolderReportMonitoringFolders(report).Select(m => m.MonitoringFolder.Id));
                Assert.DoesNotContain(virus.Id, folders.FolderReportMonitoringFolders(report).Select(m => m.MonitoringFolder.Id));
            }
        }

        [Fact]
        public void UserReportChosenAfterARefusedNextGetsTheUserDefaults()
        {
            using (RuleWizard wizard = new RuleWizard(_component))
            {
                wizard.Next();
                Assert.Equal("ucStep1", wizard.Step.Name);
                RuleWizard.Field<RadioButton>(wizard.Step, "radioUser").Checked = true;
                wizard.Next();
                IFolderReport report = (IFolderReport)wizard.Step.ItemDataList.Object;
                Assert.Equal(QuariTo.AlbeNix.Email.Resources.ResourceUtils.GetString("PP4_REPORTJOBS_WIZARD_STEP4_USER_DEFAULT_SUBJECT"), report.Subject);
            }
        }

        [Fact]
        public void FolderStepWantsAFolderUnlessAllAreChosen()
        {
            Folder("Spam");
            using (RuleWizard wizard = new RuleWizard(_component))
            {
                ToFolderStep(wizard);
                RuleWizard.Field<RadioButton>(wizard.Step, "radioSelFolders").Checked = true;
                Assert.False(wizard.Step.ValidateData(false));
                Folders(wizard).SetItemChecked(0, true);
                Assert.True(wizard.Step.ValidateData(false));
                RuleWizard.Field<RadioButton>(wizard.Step, "radioAllFolders").Checked = true;
                Folders(wizard).SetItemChecked(0, false);
                Assert.True(wizard.Step.ValidateData(false));
                Assert.True((wizard.Step.ItemDataList.Object as IFolderReport).AllFolders);
            }
        }

        [Fact]
        public void AFailedSaveKeepsTheWizardOnTheLastPage()
        {
            using (RuleWizard wizard = new RuleWizard(_component))
            {
                ToFolderStep(wizard);
                RuleWizard.Field<RadioButton>(wizard.Step, "radioAllFolders").Checked = true;
                wizard.Next();
                RuleWizard.Field<Xceed.Editors.WinTextBox>(wizard.Step, "txtFrom").Text = "reports@example.com";
                RuleWizard.Field<Xceed.Editors.WinCheckBox>(wizard.Step, "chkDeliver").Checked = true;
                wizard.Next();
                wizard.Next();
                Assert.Equal("ucStep6", wizard.Step.Name);
                RuleWizard.Field<Control>(wizard.Step, "txtJobName").Text = "Weekly digest";
                Assert.Same(wizard.Step, wizard.FinishWithoutTheDataService());
                Assert.StartsWith("frmException", Assert.Single(wizard.Dialogs));
                // with the service back, Finish saves the same job
                wizard.Next();
                Assert.Equal(DialogResult.OK, wizard.Form.DialogResult);
            }
            using (TableFolderReport reports = new TableFolderReport(_installation, _installation.AlbeNixComputer.Pipes.Configuration))
                Assert.Single(reports.FolderReports, r => r.Name == "Weekly digest");
        }
    }
}
