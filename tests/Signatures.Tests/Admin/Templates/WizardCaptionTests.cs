using System.Reflection;
using System.Windows.Forms;
using QuariTo.AlbeNix.Signatures.Admin.Common;
using Xunit;

namespace Signatures.Tests.Admin.Templates
{
    [Collection("Signatures admin console")]
    public class WizardCaptionTests
    {
        private readonly SignaturesAdminFixture _f;

        public WizardCaptionTests(SignaturesAdminFixture f) { _f = f; }

        // The caption numbers the step shown out of the steps of the wizard.
        [Fact]
        public void CaptionNamesTheStepOfTheCount()
        {
            IAlbeNixSignaturesComponent templates = _f.Connected().GetComponent("AlbeNix.Signatures.Admin.Component.Templates.dll");
            using (frmWizard wizard = new frmWizard("New template", "", templates.FirstWizardStep(true), templates.ParentFolder, templates.MinWizardSize, "", true))
            {
                wizard.Show();
                Assert.Equal("New template - step 1 of 3", wizard.Text);
                ((Button)typeof(frmWizard).GetField("btnNext", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(wizard)).PerformClick();
                Application.DoEvents();
                Assert.Equal("New template - step 2 of 3", wizard.Text);
            }
        }
    }
}
