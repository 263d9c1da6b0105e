extern alias BlackWhiteList;
using System.Collections.Generic;
using System.Linq;
using QuariTo.AlbeNix.Email.Admin.Common;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Resources;
using QuariTo.Common;
using Xceed.Grid;
using Xceed.SmartUI.Controls.TreeView;
using Xunit;
using L = BlackWhiteList::QuariTo.AlbeNix.Email.Admin.Component;

namespace Email.Tests.Admin
{
    [Collection("Admin console")]
    public class BlackWhiteListTests
    {
        private readonly IAlbeNixEmailInstallation _installation;
        private readonly L.AlbeNixComponent _component;

        public BlackWhiteListTests(AdminFixture f)
        {
            _installation = f.Connected();
            _component = new L.AlbeNixComponent(_installation, new Node());
            Assert.False(_component.LicenseIsValid);
        }

        [Fact]
        public void NodeHangsUnderAntiSpamAndTheLearningExclusionsAreSaved()
        {
            Assert.Equal("AlbeNix.Email.Admin.Component.AntiSpam.dll", _component.ParentComponentName);
            Assert.Equal(ResourceUtils.GetString("PP4_ANTISPAM_COMPONENT_FOLDER_BWLIST_NAME"), _component.ParentFolder.Name);
            Assert.IsType<L.ucDefTaskpad>(_component.GetDefaultTaskpad(null, _component));

            ISetting setting;
            using (TableSettings settings = new TableSettings(_installation, _installation.AlbeNixComputer.Pipes.Configuration))
                setting = settings.GetSettingByName("PPE_AS_WL_AUTOLEARN") ?? settings.UpdateSetting(_installation.User, SettingTypeEnum.Internal, "PPE_AS_WL_AUTOLEARN",
                    SettingVersionEnum.DefaultVersion, new WhitelistAutoLearn(true, true, new List<IFilterExpression>()));

            ucBaseWizard[] pages = _component.GetPropertyPages(setting.Data);
            Assert.IsType<L.ucStep_Whitelist_Exclude>(pages[0]);
            DialogAnswer.Properties(_component, setting, pages);
            InsertionRow row = RuleWizard.Field<InsertionRow>(pages[0], "insertionRow1");
            row.BeginEdit();
            row.Cells["EMAIL"].Value = "*@newsletter.example.org";
            row.EndEdit();
            // an empty entry is no exclusion
            row.BeginEdit();
            row.EndEdit();
            Assert.True(pages.All(p => p.ValidateData(false)));
            Assert.True(pages.All(p => p.SavePropertyData()));

            using (TableSettings settings = new TableSettings(_installation, _installation.AlbeNixComputer.Pipes.Configuration))
            {
                IFilterExpression exclusion = ((IWhitelistAutoLearn)settings.GetSettingByName("PPE_AS_WL_AUTOLEARN").Data).Exceptions.Single();
                Assert.Equal("*@newsletter.example.org", exclusion.Value);
                Assert.True(exclusion.Match("news@newsletter.example.org"));
                Assert.False(exclusion.Match("friend@example.org"));
            }
        }
    }
}
