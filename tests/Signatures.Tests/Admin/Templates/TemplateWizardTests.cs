using System.Reflection;
using System.Windows.Forms;
using QuariTo.AlbeNix.Signatures.Admin.Common;
using QuariTo.AlbeNix.Signatures.Admin.Component;
using QuariTo.AlbeNix.Signatures.Data.Common;
using Xunit;

namespace Signatures.Tests.Admin.Templates
{
    [Collection("Signatures admin console")]
    public class TemplateWizardTests
    {
        private readonly SignaturesAdminFixture _f;

        public TemplateWizardTests(SignaturesAdminFixture f) { _f = f; }

        private static T Field<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
        }

        private static void Next(frmWizard wizard)
        {
            Field<Button>(wizard, "btnNext").PerformClick();
            Application.DoEvents();
        }

        [Fact]
        public void WizardSavesTheTemplateWithItsMergeFields()
        {
            IAlbeNixSignaturesInstallation installation = _f.Connected();
            IAlbeNixSignaturesComponent templates = installation.GetComponent("AlbeNix.Signatures.Admin.Component.Templates.dll");
            using (frmWizard wizard = new frmWizard("New template", "", templates.FirstWizardStep(true), templates.ParentFolder, templates.MinWizardSize, "", true))
            {
                wizard.Show();
                Field<QuariTo.Editor.MultiEditor2>(wizard.GetCurrentStep(), "multiEditor").HtmlText = "<p>Regards, %[FullName]%</p>";
                Next(wizard);
                Assert.Equal(typeof(ucStep2).FullName, wizard.GetCurrentStep().GetType().FullName);
                Next(wizard);
                ucBaseWizard last = wizard.GetCurrentStep();
                Assert.Equal(typeof(ucStep3).FullName, last.GetType().FullName);

                // the name is required: an empty one keeps the wizard on its last step
                Assert.False(last.ValidateData(false));
                Field<Xceed.Editors.WinTextBox>(last, "txtTemplateName").Text = "Standard";
                Next(wizard);
                Assert.Equal(DialogResult.OK, wizard.DialogResult);
            }

            using (TableTemplate table = new TableTemplate(installation, installation.AlbeNixComputer.Pipes.Configuration))
            {
                table.FlushCache();
                ITemplate saved = table.GetTemplateByName("Standard");
                Assert.NotNull(saved);
                Assert.Contains("%[FullName]%", saved.Html);
            }
        }
    }
}
