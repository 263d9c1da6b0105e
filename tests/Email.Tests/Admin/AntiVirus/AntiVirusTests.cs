extern alias AntiVirusAdmin;
using System.Linq;
using System.Windows.Forms;
using QuariTo.AlbeNix.Email.Admin.Common;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Resources;
using Xceed.Editors;
using Xceed.SmartUI.Controls.TreeView;
using Xunit;
using V = AntiVirusAdmin::QuariTo.AlbeNix.Email.Admin.Component;

namespace Email.Tests.Admin
{
    [Collection("Admin console")]
    public class AntiVirusTests
    {
        private readonly IAlbeNixEmailInstallation _installation;
        private readonly V.AlbeNixComponent _component;

        public AntiVirusTests(AdminFixture f)
        {
            _installation = f.Connected();
            _component = new V.AlbeNixComponent(_installation, new Node());
            Assert.False(_component.LicenseIsValid);
        }

        [Fact]
        public void TopFolderAndItsWizardSavesARedirectingCategoryOnce()
        {
            Assert.Null(_component.ParentComponentName);
            Assert.Equal(ResourceUtils.GetString("PP4_ANTIVIRUS_COMPONENT_NAME"), _component.ParentFolder.Name);
            Assert.IsType<V.ucDefTaskpad>(_component.GetDefaultTaskpad(null, _component));
            ITemplate template;
            using (TableTemplate templates = new TableTemplate(_installation, _installation.AlbeNixComputer.Pipes.Configuration))
                template = templates.AddTemplate(_installation.User, (IAdminFolder)_component.ParentFolder, "Virus found", "", TemplateTypeEnum.Email, PredefinedTemplateTypeEnum.None,
                    null, TemplateFormatEnum.Plain, null, null, null, null, "Virus found", "", "", "A virus was removed.", null);

            for (int run = 0; run < 2; run++)
                using (RuleWizard wizard = new RuleWizard(_component))
                {
                    RuleWizard.Field<RadioButton>(wizard.Step, "radioRedirect").Checked = true;
                    RuleWizard.Field<WinTextBox>(wizard.Step, "txtRedirect").Text = "virus@example.org";
                    wizard.Next();
                    Assert.IsType<V.ucStep2>(wizard.Step);
                    RuleWizard.Field<WinCheckBox>(wizard.Step, "chkBlacklist").Checked = true;
                    wizard.Next();
                    Assert.IsType<V.ucStep3>(wizard.Step);
                    // the administrator is told, from the address in the From box
                    RuleWizard.Field<WinTextBox>(wizard.Step, "txtFrom").Text = "antivirus@example.org";
                    RuleWizard.Field<WinCheckBox>(wizard.Step, "chkAcceptAdministrator").Checked = true;
                    RuleWizard.Field<WinTextBox>(wizard.Step, "txtAcceptAdministrator").Tag = template;
                    wizard.Next();
                    Assert.IsType<V.ucStep4>(wizard.Step);
                    RuleWizard.Field<WinTextBox>(wizard.Step, "txtCategoryName").Text = "Infected mail";
                    if (run == 1)
                    {
                        // the name is taken now
                        Assert.False(wizard.Step.ValidateData(false));
                        break;
                    }
                    wizard.Next();
                    Assert.True(wizard.Dialogs.Count == 0, string.Join("\n", wizard.Dialogs));
                }

            using (TableGenericAction actions = new TableGenericAction(_installation, _installation.AlbeNixComputer.Pipes.Configuration))
            {
                IGenericAction saved = actions.GetGenericActionByType(GenericActionTypeEnum.AntiVirusCategory).Single(a => a.Name == "Infected mail");
                Assert.Equal(GenericPrimaryActionEnum.Redirect, saved.PrimaryAction);
                Assert.Equal("virus@example.org", saved.PrimaryActionData);
                Assert.True(saved.SecActionBlacklistEmail);
                Assert.Equal("antivirus@example.org", saved.Notification.From.Address);
                Assert.True(saved.Notification.ToAdministrator);
                Assert.False(saved.Notification.ToSender);
                Assert.Equal(template.Id, saved.Notification.AdministratorTemplate.Id);
                Assert.Contains("Infected mail", DialogAnswer.Listed(DialogAnswer.OpenTaskpad(_component)));
                Assert.Contains(_component.GetPropertyPages(saved.Type), p => p is V.ucStep4);
            }
        }
    }
}
