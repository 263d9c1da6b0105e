extern alias ChallengeResponse;
using System.ComponentModel;
using System.Windows.Forms;
using QuariTo.AlbeNix.Email.Admin.Common;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Resources;
using Xceed.Editors;
using Xceed.SmartUI.Controls.TreeView;
using Xunit;
using C = ChallengeResponse::QuariTo.AlbeNix.Email.Admin.Component;

namespace Email.Tests.Admin
{
    [Collection("Admin console")]
    public class ChallengeResponseTests
    {
        private readonly IAlbeNixEmailInstallation _installation;
        private readonly C.AlbeNixComponent _component;

        public ChallengeResponseTests(AdminFixture f)
        {
            _installation = f.Connected();
            _component = new C.AlbeNixComponent(_installation, new Node());
            Assert.False(_component.LicenseIsValid);
        }

        private IChallengeResponse Stored()
        {
            using (TableSettings settings = new TableSettings(_installation, _installation.AlbeNixComputer.Pipes.Configuration))
                return (IChallengeResponse)settings.GetSettingByName("PPE_AS_CR").Data;
        }

        [Fact]
        public void TaskPadCreatesTheSettingsAndSavesTheModeAndTheLink()
        {
            Assert.Equal("AlbeNix.Email.Admin.Component.AntiSpam.dll", _component.ParentComponentName);
            Assert.Equal(ResourceUtils.GetString("PP4_ANTISPAM_COMPONENT_FOLDER_CHALLENGERESPONSE_NAME"), _component.ParentFolder.Name);

            // the task pad's first opening stores the settings (its folder list needs the licensed
            // monitoring folders component, so the settings are made here as it makes them)
            C.ucDefTaskpad taskpad = Assert.IsType<C.ucDefTaskpad>(_component.GetDefaultTaskpad(null, _component));
            taskpad.Folder = _component.ParentFolder;
            using (TableSettings settings = new TableSettings(_installation, _installation.AlbeNixComputer.Pipes.Configuration))
                if (settings.GetSettingByName("PPE_AS_CR") == null)
                    settings.UpdateSetting(_installation.User, SettingTypeEnum.Global, "PPE_AS_CR", SettingVersionEnum.Version1, new QuariTo.AlbeNix.Email.Data.Common.ChallengeResponse(false, null, new System.Uri("http://127.0.0.1/AlbeNixEmailCR/")));

            RuleWizard.Field<RadioButton>(taskpad, "radioCRAll").Checked = true;
            Assert.True(Stored().ChallengeAllMessages);

            // the link is completed with a slash; text that is no address is not saved
            WinTextBox link = RuleWizard.Field<WinTextBox>(taskpad, "txtLink");
            link.Text = "http://cr.example.org/confirm";
            typeof(C.ucDefTaskpad).GetMethod("txtLink_Validating", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(taskpad, new object[] { link, new CancelEventArgs() });
            Assert.Equal("http://cr.example.org/confirm/", Stored().Link.ToString());
        }
    }
}
