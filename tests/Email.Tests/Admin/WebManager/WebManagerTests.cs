extern alias WebManagerAdmin;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using QuariTo.AlbeNix.Email.Admin.Common;
using QuariTo.AlbeNix.Email.Data.Common;
using Xunit;
using W = WebManagerAdmin::QuariTo.AlbeNix.Email.Admin.Component;

namespace Email.Tests.Admin
{
    [Collection("Admin console")]
    public class WebManagerTests
    {
        private readonly IAlbeNixEmailInstallation _installation;
        private readonly W.AlbeNixComponent _component;

        public WebManagerTests(AdminFixture f)
        {
            _installation = f.Connected();
            _component = new W.AlbeNixComponent(_installation, _installation.ParentNode);
            Assert.False(_component.LicenseIsValid);
        }

        private IWebManagerOptions Stored()
        {
            using (TableSettings settings = new TableSettings(_installation, _installation.AlbeNixComputer.Pipes.Configuration))
                return (IWebManagerOptions)settings.GetSettingByName("PPE_WEB_MANAGER_OPTIONS").Data;
        }

        [Fact]
        public void NodeHangsUnderOptionsAndItsTaskpadSavesTheUserListRights()
        {
            Assert.Equal("AlbeNix.Email.Admin.Component.Options.dll", _component.ParentComponentName);
            W.ucDefTaskpad taskpad = Assert.IsType<W.ucDefTaskpad>(_component.GetDefaultTaskpad(null, _component));
            taskpad.Folder = _component.ParentFolder;
            taskpad.UpdateInformation();
            Assert.True(Stored().WhitelistEmail);

            // a new link is stored with its closing slash; taking the e-mail whitelist right also takes the domain one
            Xceed.Editors.WinTextBox link = RuleWizard.Field<Xceed.Editors.WinTextBox>(taskpad, "txtLink");
            link.Text = "http://mail.example.com/web";
            CancelEventArgs e = new CancelEventArgs();
            typeof(W.ucDefTaskpad).GetMethod("txtLink_Validating", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(taskpad, new object[] { link, e });
            Assert.False(e.Cancel);
            RuleWizard.Field<Xceed.Editors.WinCheckBox>(taskpad, "chkUserWhitelistDomain").Checked = true;
            Assert.True(Stored().WhitelistDomain);
            RuleWizard.Field<Xceed.Editors.WinCheckBox>(taskpad, "chkUserWhitelistEmail").Checked = false;
            IWebManagerOptions options = Stored();
            Assert.Equal("http://mail.example.com/web/", options.Link.ToString());
            Assert.False(options.WhitelistEmail);
            Assert.False(options.WhitelistDomain);
            Assert.False(RuleWizard.Field<Xceed.Editors.WinCheckBox>(taskpad, "chkUserWhitelistDomain").Enabled);
        }
    }
}
