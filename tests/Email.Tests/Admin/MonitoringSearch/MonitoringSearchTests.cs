extern alias MonitoringSearch;
using System;
using System.Windows.Forms;
using QuariTo.AlbeNix.Email.Admin.Common;
using QuariTo.AlbeNix.Email.Data.Common;
using Xunit;
using S = MonitoringSearch::QuariTo.AlbeNix.Email.Admin.Component;

namespace Email.Tests.Admin
{
    [Collection("Admin console")]
    public class MonitoringSearchTests
    {
        private readonly S.AlbeNixComponent _component;

        public MonitoringSearchTests(AdminFixture f)
        {
            IAlbeNixEmailInstallation installation = f.Connected();
            _component = new S.AlbeNixComponent(installation, installation.ParentNode);
            Assert.False(_component.LicenseIsValid);
        }

        [Fact]
        public void NodeHangsUnderMonitoringFoldersAndTheAdvancedSearchOpensOnlyTheCheckedDateBounds()
        {
            Assert.Equal("AlbeNix.Email.Admin.Component.Monitoring.Folders.dll", _component.ParentComponentName);
            Assert.IsType<S.ucDefTaskpad>(_component.GetDefaultTaskpad(null, _component));

            using (S.ucFldSearchAdv search = new S.ucFldSearchAdv(_component.ParentFolder))
            {
                RuleWizard.Field<RadioButton>(search, "radioAllFolders").Checked = true;
                RuleWizard.Field<Xceed.Editors.WinCheckBox>(search, "chkDateFrom").Checked = true;
                RuleWizard.Field<Xceed.Editors.WinCheckBox>(search, "chkDateTo").Checked = false;
                RuleWizard.Field<Xceed.Editors.WinTextBox>(search, "txtFrom").Text = "spam@example.com";
                IMonitoringFolderSearchOptions options = search.Options;
                Assert.Equal(MonitoringFolderSearchTypeEnum.Advanced, options.Type);
                Assert.Null(options.MonitoringFolderId);
                Assert.Equal(DateTime.Today, options.DateFrom);
                Assert.Equal(DateTime.MaxValue, options.DateTo);
                Assert.Equal("spam@example.com", options.From);
            }
        }
    }
}
