extern alias MonitoringFolders;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using QuariTo.AlbeNix.Email.Admin.Common;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Resources;
using Xceed.SmartUI.Controls.TabStrip;
using Xceed.SmartUI.Controls.TreeView;
using Xunit;
using M = MonitoringFolders::QuariTo.AlbeNix.Email.Admin.Component;

namespace Email.Tests.Admin
{
    [Collection("Admin console")]
    public class MonitoringFoldersTests
    {
        private readonly AdminFixture _f;
        private readonly IAlbeNixEmailInstallation _installation;
        private readonly M.AlbeNixComponent _component;

        public MonitoringFoldersTests(AdminFixture f)
        {
            // the component as the console loads it, behind its licence check (no key here)
            _f = f;
            _installation = f.Connected();
            _component = new M.AlbeNixComponent(_installation, _installation.ParentNode);
            Assert.False(_component.LicenseIsValid);
        }

        private static void FillFolderSteps(RuleWizard wizard, string path, string name)
        {
            Assert.Equal("ucStep1", wizard.Step.Name);
            RuleWizard.Field<Xceed.Editors.WinTextBox>(wizard.Step, "txtPath").Text = path;
            wizard.Next();
            wizard.Next();
            wizard.Next();
            Assert.Equal("ucStep4", wizard.Step.Name);
            RuleWizard.Field<Xceed.Editors.WinTextBox>(wizard.Step, "txtFolderName").Text = name;
        }

        [Fact]
        public void TopLevelNodeAndItsWizardSavesAFolderWithEveryonePermissions()
        {
            Assert.Null(_component.ParentComponentName);
            Assert.Equal(ResourceUtils.GetString("PP4_FOLDERS_COMPONENT_NAME"), _component.ParentFolder.Name);
            Assert.IsType<M.ucDefTaskpad>(_component.GetDefaultTaskpad(null, _component));

            string path = Path.Combine(_f.Dir, "Quarantine");
            Directory.CreateDirectory(path);
            using (RuleWizard wizard = new RuleWizard(_component))
            {
                FillFolderSteps(wizard, path, "Quarantine");
                wizard.Next();
                Assert.True(wizard.Dialogs.Count == 0, string.Join("\n", wizard.Dialogs));
            }

            using (TableMonitoringFolder folders = new TableMonitoringFolder(_installation, _installation.AlbeNixComputer.Pipes.Configuration))
            using (TableMonitoringFolderPermissions permissions = new TableMonitoringFolderPermissions(folders))
            {
                IMonitoringFolder folder = folders.MonitoringFolders.Single(m => m.Name == "Quarantine");
                Assert.Equal(path, folder.Path);
                Assert.True(permissions.HasEveryoneMonitoringPermissions(folder.Id));
                Assert.True(permissions.GetMonitoringPermissionsByFolderIDAndUser(folder.Id, _installation.User, false).Delete);
            }
        }

        [Fact]
        public void WizardRefusesAFolderWithoutPathOrWithATakenName()
        {
            using (TableMonitoringFolder folders = new TableMonitoringFolder(_installation, _installation.AlbeNixComputer.Pipes.Configuration))
                folders.AddMonitoringFolder(_installation.User, null, MonitoringFolderTypeEnum.Normal, "Taken", "", _f.Dir, new FolderActionSettings(false, FolderActionTypeEnum.Delete, new QuariTo.Common.TimeSpanEx(QuariTo.Common.TimeSpanExOperatorEnum.Days, 7), null), null, false, "", false, "", false, "", true);
            using (RuleWizard wizard = new RuleWizard(_component))
            {
                Assert.False(wizard.Step.ValidateData(false));
                FillFolderSteps(wizard, _f.Dir, " ");
                Assert.False(wizard.Step.ValidateData(false));
                RuleWizard.Field<Xceed.Editors.WinTextBox>(wizard.Step, "txtFolderName").Text = "Taken";
                Assert.False(wizard.Step.ValidateData(false));
                RuleWizard.Field<Xceed.Editors.WinTextBox>(wizard.Step, "txtFolderName").Text = "Free";
                Assert.True(wizard.Step.ValidateData(false));
            }
        }

        // Declining the warning on a message's HTML tab leaves the HTML unloaded, and selecting the tab again asks again.
        [Fact]
        public void DecliningTheHtmlWarningAsksAgainWhenTheTabIsSelectedAgain()
        {
            using (Form form = new Form())
            {
                M.ucDefTasklist list = (M.ucDefTasklist)_component.GetDefaultTasklist(null, _component.ParentFolder);
                form.Controls.Add(list);
                form.Show();
                SmartTabStrip tabs = RuleWizard.Field<SmartTabStrip>(list, "tsDetails");
                Tab headers = new Tab("Headers", 0) { Tag = new ucMessageDetailsText("", false) };
                Tab html = new Tab(ResourceUtils.GetString("PP4_FOLDERS_TASKLIST_TABS_HTML"), 0) { Tag = new ucMessageDetailsHTML("<b>hi</b>", null, false) };
                tabs.Items.Add(headers);
                tabs.Items.Add(html);
                using (DialogAnswer no = new DialogAnswer("MessageBoxForm", f => f.Close()))
                    for (int i = 1; i <= 2; i++)
                    {
                        headers.Select();
                        html.Select();
                        Assert.Equal(i, no.Count);
                        Assert.Same(headers, tabs.SelectedItem);
                    }
            }
        }
    }
}
