using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Google.GData.Apps;
using QuariTo.Common;
using QuariTo.AlbeNix.Signatures.Admin.Common;
using QuariTo.AlbeNix.Signatures.Common;
using QuariTo.AlbeNix.Signatures.Data.Common;
using Xceed.SmartUI.Controls.TreeView;
using Xunit;

namespace Signatures.Tests.Admin.GoogleApps
{
    [Collection("Signatures admin console")]
    public class RuleWizardTests
    {
        private readonly SignaturesAdminFixture _f;

        public RuleWizardTests(SignaturesAdminFixture f) { _f = f; }

        private static object Field(object o, string name)
        {
            Type t = o.GetType();
            while (t.GetField(name, BindingFlags.NonPublic | BindingFlags.Instance) == null)
                t = t.BaseType;
            return t.GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
        }

        private static void Next(frmWizard wizard)
        {
            ((Button)Field(wizard, "btnNext")).PerformClick();
            Application.DoEvents();
        }

        // Browse... lists the domain's users and groups, less those already chosen, and adds the picked ones.
        private static string[] Browse(ucBaseWizard users, Func<string, bool> pick)
        {
            string[] listed = null;
            using (Timer timer = new Timer { Interval = 100 })
            {
                timer.Tick += delegate
                {
                    frmSelectGoogleAppsUser picker = Application.OpenForms.OfType<frmSelectGoogleAppsUser>().FirstOrDefault();
                    if (picker == null) return;
                    timer.Stop();
                    Xceed.Grid.GridControl grid = (Xceed.Grid.GridControl)Field(picker, "gridItems");
                    listed = grid.DataRows.Cast<Xceed.Grid.DataRow>().Select(r => (string)r.Cells["EMAIL"].Value).ToArray();
                    foreach (Xceed.Grid.DataRow row in grid.DataRows.Cast<Xceed.Grid.DataRow>().Where(r => pick((string)r.Cells["EMAIL"].Value)))
                        grid.SelectedRows.Add(row);
                    ((Button)Field(picker, "btnOK")).PerformClick();
                    if (picker.DialogResult != DialogResult.OK)
                        picker.Close();
                };
                timer.Start();
                users.GetType().GetMethod("Browse", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(users, null);
            }
            return listed;
        }

        // The component is licensed, so the console does not list it without a key: it is loaded by
        // file name as the console's loader does and its wizard is run on the connected installation.
        [Fact]
        public void WizardSavesTheRuleWithItsUserAndTemplate()
        {
            IAlbeNixSignaturesInstallation installation = _f.Connected();
            string pipe = installation.AlbeNixComputer.Pipes.Configuration;
            using (TableTemplate templates = new TableTemplate(installation, pipe))
                templates.AddTemplate(installation.User, installation.GetComponent("AlbeNix.Signatures.Admin.Component.Templates.dll").ParentFolder, "Google", "", TemplateTypeEnum.Signature, TemplateFormatEnum.Html, TemplateBodyOrientationEnum.LeftToRight,
                    Encoding.UTF8, Encoding.UTF8, Encoding.UTF8, Encoding.UTF8, "", "<p>%[FullName]%</p>", "", "", TemplateFontOptionsEnum.KeepFont, new Font("Tahoma", 10), Color.Black);
            Assembly assembly = Assembly.LoadFrom(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "AlbeNix.Signatures.Admin.Component.GoogleApps.dll"));
            IAlbeNixSignaturesComponent component = (IAlbeNixSignaturesComponent)Activator.CreateInstance(
                assembly.GetType("QuariTo.AlbeNix.Signatures.Admin.Component.AlbeNixComponent"), installation, new Node());
            Assert.False(component.LicenseIsValid);
            using (TableSettings settings = new TableSettings(installation, pipe))
                settings.UpdateSetting(installation.User, SettingTypeEnum.Global, "PPS_GOOGLEAPPS_OPTIONS", SettingVersionEnum.Version1,
                    new GoogleAppsOptions("wizard.example", new Credentials(CredentialsTypeEnum.Password, "admin@wizard.example", "secret")));
            AppsService domain = new AppsService("wizard.example", "admin@wizard.example", "secret");
            domain.CreateUser("jane.doe", "Jane", "Doe", "x");
            domain.CreateUser("tom.hill", "Tom", "Hill", "x");
            domain.Groups.CreateGroup("sales@wizard.example", "Sales", "", "");
            string cache = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "AlbeNix Signatures", "pps_gacache.dat");
            if (File.Exists(cache))
                File.Delete(cache);
            installation.SetSystemParameter("SYS_GOOGLEAPPS_USER_CACHE", true);

            using (frmWizard wizard = new frmWizard("New rule", "", component.FirstWizardStep(true), component.ParentFolder, component.MinWizardSize, "", true))
            {
                wizard.Show();
                ucBaseWizard users = wizard.GetCurrentStep();
                Assert.False(users.ValidateData(false));
                ((TextBox)Field(users, "txtAddress")).Text = "jane.doe@wizard.example";
                users.GetType().GetMethod("AddAddress", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(users, null);
                // the first list is read live and cached; the second comes from the cache, so a user added since is not listed
                Assert.Equal(new[] { "tom.hill@wizard.example", "sales@wizard.example" }, Browse(users, e => e.StartsWith("sales")));
                domain.CreateUser("amy.lowe", "Amy", "Lowe", "x");
                Assert.Equal(new[] { "tom.hill@wizard.example" }, Browse(users, e => true));
                Next(wizard);
                ComboBox template = (ComboBox)Field(wizard.GetCurrentStep(), "comboTemplate");
                template.SelectedItem = template.Items.Cast<ITemplate>().Single(t => t.Name == "Google");
                Next(wizard);
                Next(wizard);
                ucBaseWizard name = wizard.GetCurrentStep();
                Assert.False(name.ValidateData(false));
                ((TextBox)Field(name, "txtRuleName")).Text = "Everyone";
                Next(wizard);
                Assert.Equal(DialogResult.OK, wizard.DialogResult);
            }

            using (TableRule rules = new TableRule(installation, pipe))
            using (TableRuleUser ruleUsers = new TableRuleUser(rules))
            {
                rules.FlushCache();
                IRule rule = rules.GetRuleByType(RuleTypeEnum.GoogleApps).Single(r => r.Name == "Everyone");
                Assert.Equal("Google", rule.NewTemplate.Name);
                // the schedule's day-name list starts with Monday, which is picked by default
                Assert.Equal(DayOfWeek.Monday, rule.UpdateSettings.MonthWeekDay);
                // as group expansion stores a member: the engine asks for the profile and the signature by login name
                Assert.Equal(new[] { "jane.doe@wizard.example jane.doe wizard.example user", "sales@wizard.example sales@wizard.example wizard.example group", "tom.hill@wizard.example tom.hill wizard.example user" },
                    ruleUsers.RuleUsers(rule).Select(u => String.Join(" ", u.EmailAddress, u.AccountName, u.Path, u.Type == UserTypeEnum.Group ? "group" : "user")).OrderBy(u => u));
                Assert.All(ruleUsers.RuleUsers(rule), u => Assert.Equal(UserPathTypeEnum.GoogleApps, u.PathType));
            }
        }
    }
}
