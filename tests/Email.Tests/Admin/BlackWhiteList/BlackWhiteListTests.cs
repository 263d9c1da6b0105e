extern alias BlackWhiteList;
extern alias Filters;
using System.Collections.Generic;
using System.Linq;
using QuariTo.AlbeNix.Email.Admin.Common;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Resources;
using QuariTo.Common;
using Xceed.Grid;
using Xceed.SmartUI.Controls.TreeView;
using Xunit;
using F = Filters::QuariTo.AlbeNix.Email.Admin.Component;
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

        private static IEnumerable<System.Windows.Forms.Control> Controls(System.Windows.Forms.Control parent)
        {
            foreach (System.Windows.Forms.Control c in parent.Controls)
            {
                yield return c;
                foreach (System.Windows.Forms.Control d in Controls(c)) yield return d;
            }
        }

        [Fact]
        public void EmailBlacklistButtonOpensTheFiltersPagesOfTheListWithItsAddresses()
        {
            // the Filters component loaded beside, as the console loads it under a licence
            if (_installation.GetComponent("AlbeNix.Email.Admin.Component.Filters.dll") == null)
                _installation.LoadedComponents.Add(new F.AlbeNixComponent(_installation, new Node()));
            string pipe = _installation.AlbeNixComputer.Pipes.Configuration;
            using (TableFilter filters = new TableFilter(_installation, pipe))
            using (TableFilterElem elems = new TableFilterElem(_installation, pipe))
            {
                IFilter list = filters.GetFilterByPredefinedType(PredefinedFilterTypeEnum.BlacklistEmail) ?? filters.AddFilter(_installation.User, (IAdminFolder)_component.ParentFolder,
                    FilterTypeEnum.Email, PredefinedFilterTypeEnum.BlacklistEmail, "Blacklist", "", false, false, 0, System.Guid.NewGuid(), null);
                foreach (string address in new[] { "spam@bulk.example.com", "*@junk.example.net" })
                    elems.AddFilterElem(_installation.User, list, FilterElemScopeEnum.Global, new FilterExpression(address, FilterExpressionTypeEnum.Text, false), false, 0, null, System.Guid.NewGuid());
            }

            ucBaseTaskpad taskpad = DialogAnswer.OpenTaskpad(_component);
            List<string> pages = null, listed = null;
            using (System.Windows.Forms.Form host = new System.Windows.Forms.Form())
            using (new DialogAnswer("frmProperties", f =>
            {
                List<ucBaseWizard> steps = Controls(f).OfType<ucBaseWizard>().ToList();
                pages = steps.Select(p => p.GetType().Name).ToList();
                listed = RuleWizard.Field<GridControl>(steps.OfType<F.ucStep2_email>().Single(), "gridItems").DataRows.Cast<DataRow>().Select(r => (string)r.Cells["EMAIL"].Value).ToList();
                f.Close();
            }))
            {
                host.Controls.Add(taskpad);
                host.Show();
                DialogAnswer.Click(taskpad, "btnEmailBlacklist_Click");
            }
            Assert.Equal(new[] { "ucStep2_email", "ucStepSpamCategory", "ucStepModified" }, pages);
            Assert.Contains("spam@bulk.example.com", listed);
            Assert.Contains("*@junk.example.net", listed);
        }
    }
}
