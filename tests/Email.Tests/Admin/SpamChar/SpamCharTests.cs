extern alias SpamChar;
using System.Linq;
using QuariTo.AlbeNix.Email.Admin.Common;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Resources;
using Xceed.Editors;
using Xceed.Grid;
using Xceed.SmartUI.Controls.TreeView;
using Xunit;
using S = SpamChar::QuariTo.AlbeNix.Email.Admin.Component;

namespace Email.Tests.Admin
{
    [Collection("Admin console")]
    public class SpamCharTests
    {
        private readonly IAlbeNixEmailInstallation _installation;
        private readonly S.AlbeNixComponent _component;

        public SpamCharTests(AdminFixture f)
        {
            _installation = f.Connected();
            _component = new S.AlbeNixComponent(_installation, new Node());
            Assert.False(_component.LicenseIsValid);
        }

        [Fact]
        public void NodeHangsUnderAntiSpamAndItsPropertiesSaveThresholdAndCategory()
        {
            Assert.Equal("AlbeNix.Email.Admin.Component.AntiSpam.dll", _component.ParentComponentName);
            Assert.Equal(ResourceUtils.GetString("PP4_ANTISPAM_COMPONENT_FOLDER_SPAMCHAR_NAME"), _component.ParentFolder.Name);
            Assert.IsType<S.ucDefTaskpad>(_component.GetDefaultTaskpad(null, _component));
            IGenericAction category = DialogAnswer.Category(_installation, _component.ParentFolder, "Looks like spam");

            // the setting as the task pad creates it on first use
            ISetting setting;
            using (TableSettings settings = new TableSettings(_installation, _installation.AlbeNixComputer.Pipes.Configuration))
                setting = settings.GetSettingByName("PPE_AS_SPAMCHAR") ?? settings.UpdateSetting(_installation.User, SettingTypeEnum.Client, "PPE_AS_SPAMCHAR",
                    SettingVersionEnum.Version_30_10, new SpamCharComponentList(5, null));

            ucBaseWizard[] pages = DialogAnswer.Properties(_component, setting, _component.GetPropertyPages(setting.Data));
            Assert.IsType<S.ucStep_SpamComp64>(pages[0]);
            Assert.Equal(5, RuleWizard.Field<ValueCell>(pages[0], "cellvalueRow1SCORE").Value);
            RuleWizard.Field<ValueCell>(pages[0], "cellvalueRow1SCORE").Value = 8;
            // a category is needed
            Assert.False(pages[1].ValidateData(false));
            RuleWizard.Field<WinTextBox>(pages[1], "txtCategory").Tag = category;
            Assert.True(pages.All(p => p.ValidateData(false)));
            Assert.True(pages.All(p => p.SavePropertyData()));

            using (TableSettings settings = new TableSettings(_installation, _installation.AlbeNixComputer.Pipes.Configuration))
            {
                ISpamCharComponentList saved = (ISpamCharComponentList)settings.GetSettingByName("PPE_AS_SPAMCHAR").Data;
                Assert.Equal(8, saved.Threshold);
                Assert.Equal(category.Id, saved.GenericActionId);
            }
        }
    }
}
