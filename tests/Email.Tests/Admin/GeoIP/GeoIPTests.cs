extern alias GeoIP;
using System.Linq;
using QuariTo.AlbeNix.Email.Admin.Common;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Resources;
using Xceed.Editors;
using Xceed.Grid;
using Xceed.SmartUI.Controls.TreeView;
using Xunit;
using G = GeoIP::QuariTo.AlbeNix.Email.Admin.Component;

namespace Email.Tests.Admin
{
    [Collection("Admin console")]
    public class GeoIPTests
    {
        private readonly IAlbeNixEmailInstallation _installation;
        private readonly G.AlbeNixComponent _component;

        public GeoIPTests(AdminFixture f)
        {
            _installation = f.Connected();
            _component = new G.AlbeNixComponent(_installation, new Node());
            Assert.False(_component.LicenseIsValid);
        }

        [Fact]
        public void NodeHangsUnderAntiSpamAndItsWizardSavesACountryList()
        {
            Assert.Equal("AlbeNix.Email.Admin.Component.AntiSpam.dll", _component.ParentComponentName);
            Assert.Equal(ResourceUtils.GetString("PP4_GEOIP_COMPONENT_NAME"), _component.ParentFolder.Name);
            Assert.IsType<G.ucDefTaskpad>(_component.GetDefaultTaskpad(null, _component));
            IGenericAction category = DialogAnswer.Category(_installation, _component.ParentFolder, "Far away");
            // the countries come with the engine's updates
            using (TableCountry countries = new TableCountry(_installation, _installation.AlbeNixComputer.Pipes.Configuration))
                if (countries.GetCountryByCode("nz") == null)
                    countries.AddCountry(_installation.User, "New Zealand", "nz", System.Guid.NewGuid());

            using (RuleWizard wizard = new RuleWizard(_component))
            {
                // no country picked yet
                Assert.False(wizard.Step.ValidateData(false));
                GridControl available = RuleWizard.Field<GridControl>(wizard.Step, "gridAvailable");
                DataRow first = available.DataRows.Cast<DataRow>().First(r => ((ICountry)r.Tag).Code == "NZ");
                ICountry country = (ICountry)first.Tag;
                available.SelectedRows.Add(first);
                DialogAnswer.Click(wizard.Step, "btnAddOne_Click");
                wizard.Next();
                Assert.IsType<G.ucStep2>(wizard.Step);
                RuleWizard.Field<WinTextBox>(wizard.Step, "txtCategory").Tag = category;
                wizard.Next();
                Assert.IsType<G.ucStep3>(wizard.Step);
                RuleWizard.Field<WinTextBox>(wizard.Step, "txtIPRNGName").Text = "Blocked countries";
                wizard.Next();
                Assert.True(wizard.Dialogs.Count == 0, string.Join("\n", wizard.Dialogs));

                using (TableGeoIp lists = new TableGeoIp(_installation, _installation.AlbeNixComputer.Pipes.Configuration))
                using (TableGeoIpElem elems = new TableGeoIpElem(_installation, _installation.AlbeNixComputer.Pipes.Configuration))
                {
                    IGeoIp saved = lists.GeoIps.Single(g => g.Name == "Blocked countries");
                    Assert.Equal(category.Id, saved.GenericAction.Id);
                    Assert.Equal(country.Code, elems.GeoIpElems(saved).Single().Country.Code);
                }
            }
        }
    }
}
