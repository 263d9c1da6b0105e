extern alias BitDefender;
using QuariTo.AlbeNix.Email.Admin.Common;
using QuariTo.AlbeNix.Email.Resources;
using Xceed.Editors;
using Xceed.SmartUI.Controls.TreeView;
using Xunit;
using D = BitDefender::QuariTo.AlbeNix.Email.Admin.Component;
using DC = BitDefender::QuariTo.AlbeNix.Email.Admin.Common;

namespace Email.Tests.Admin
{
    [Collection("Admin console")]
    public class BitDefenderTests
    {
        private readonly IAlbeNixEmailInstallation _installation;

        public BitDefenderTests(AdminFixture f)
        {
            _installation = f.Connected();
        }

        [Fact]
        public void NodeHangsUnderAntiVirusAndEachFileKindNeedsACategory()
        {
            IAlbeNixEmailInstallation installation = _installation;
            D.AlbeNixComponent component = new D.AlbeNixComponent(installation, new Node());
            Assert.False(component.LicenseIsValid);
            Assert.Equal("AlbeNix.Email.Admin.Component.AntiVirus.dll", component.ParentComponentName);
            Assert.Equal(ResourceUtils.GetString("PP4_BITDEFENDER_COMPONENT_NAME"), component.ParentFolder.Name);
            Assert.IsType<D.ucDefTaskpad>(component.GetDefaultTaskpad(null, component));

            // infected, suspicious and password protected files, each with its anti-virus category
            ucBaseWizard[] pages = component.GetPropertyPages(null);
            Assert.IsType<DC.ucStep_Infected>(pages[0]);
            Assert.IsType<DC.ucStep_Suspicious>(pages[1]);
            Assert.IsType<DC.ucStep_PasswordProtected>(pages[2]);
            foreach (ucBaseWizard page in new[] { pages[0], pages[1], pages[2] })
            {
                Assert.False(page.ValidateData(false));
                RuleWizard.Field<WinTextBox>(page, "txtCategory").Tag = DialogAnswer.Category(installation, component.ParentFolder, "AV " + page.GetType().Name);
                Assert.True(page.ValidateData(false));
            }
        }
    }
}
