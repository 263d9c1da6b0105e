extern alias Enterprise;
extern alias Filters;
extern alias MonitoringFolders;
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using QuariTo.AlbeNix.Email.Admin.Common;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Engine.SystemEvents;
using QuariTo.AlbeNix.Email.Resources;
using QuariTo.Common;
using QuariTo.Data.Common;
using QuariTo.Registry;
using Xceed.SmartUI.Controls.TreeView;
using Xunit;
using F = Filters::QuariTo.AlbeNix.Email.Admin.Component;
using E = Enterprise::QuariTo.AlbeNix.Email.Admin.Component;
using M = MonitoringFolders::QuariTo.AlbeNix.Email.Admin.Component;
using static Email.Tests.Utilities.UtilitiesJobTests;

namespace Email.Tests.Admin
{
    // Callers whose enum name meant another member than the alias gives it.
    [Collection("Admin console")]
    public class AliasedCallerTests
    {
        private readonly AdminFixture _f;
        private readonly IAlbeNixEmailInstallation _installation;

        public AliasedCallerTests(AdminFixture f)
        {
            _f = f;
            _installation = f.Connected();
        }

        private string Pipe { get { return _installation.AlbeNixComputer.Pipes.Configuration; } }

        // The remove-attachments action's filter button lists the file filters of the chosen filter's folder.
        [Fact]
        public void RemoveAttachmentsPicksAmongFileFilters()
        {
            // the Filters component loaded beside, as the console loads it under a licence, with a folder of its own
            if (_installation.GetComponent("AlbeNix.Email.Admin.Component.Filters.dll") == null)
                _installation.LoadedComponents.Add(new F.AlbeNixComponent(_installation, new Node()));
            IAlbeNixEmailComponent filtersComponent = _installation.GetComponent("AlbeNix.Email.Admin.Component.Filters.dll");
            IAlbeNixEmailFolder folder;
            using (TableAdminFolder folders = new TableAdminFolder(_installation, Pipe))
            {
                Node node = new Node("Attachment filters");
                node.Tag = folder = new AlbeNixEmailFolder(filtersComponent, folders.AddAdminFolder(_installation.User, filtersComponent.ParentFolder,
                    filtersComponent.ParentFolder.ComponentName, "Attachment filters", "", true, true), node);
                filtersComponent.ParentFolder.ParentNode.Items.Add(node);
            }
            IFilter executables;
            using (TableFilter filters = new TableFilter(_installation, Pipe))
            {
                executables = filters.AddFilter(_installation.User, folder, FilterTypeEnum.File, PredefinedFilterTypeEnum.Custom, "Executables", "", false, false, 0, Guid.NewGuid(), null);
                filters.AddFilter(_installation.User, folder, FilterTypeEnum.Email, PredefinedFilterTypeEnum.Custom, "Senders", "", false, false, 0, Guid.NewGuid(), null);
            }

            string[] listed = null;
            E.ucActRemoveAttach page = new E.ucActRemoveAttach(null);
            page.SetData(new E.AlbeNixComponent(_installation, new Node()), "N|F" + executables.Id);
            using (DialogCloser dialogs = new DialogCloser())
            using (Timer timer = new Timer { Interval = 100 })
            {
                timer.Tick += delegate
                {
                    frmSelectFilter picker = Application.OpenForms.OfType<frmSelectFilter>().FirstOrDefault();
                    if (picker == null) return;
                    listed = DialogCloser.Field<Xceed.Grid.GridControl>(picker, "gridItems").DataRows.Cast<Xceed.Grid.DataRow>().Select(r => (string)r.Cells["NAME"].Value).ToArray();
                    picker.Close();
                };
                timer.Start();
                page.GetType().GetMethod("btnFilter_Click", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(page, new object[] { page, EventArgs.Empty });
                Assert.Empty(dialogs.Dialogs);
            }
            Assert.Equal(new[] { "Executables" }, listed);
        }

        // A rule for all internal mail and externally sent mail says so in its description.
        [Fact]
        public void RuleDescriptionNamesAllInternalAndExternallySentTraffic()
        {
            E.AlbeNixComponent component = new E.AlbeNixComponent(_installation, new Node());
            using (RuleWizard wizard = new RuleWizard(component))
            {
                wizard.Next();
                wizard.Next();
                Assert.Equal("ucStep3", wizard.Step.Name);
                RuleWizard.Field<RadioButton>(wizard.Step, "radioOnly").Checked = true;
                foreach (string box in new[] { "chkIntSent", "chkIntRec", "chkExtSent" })
                    RuleWizard.Field<Xceed.Editors.WinCheckBox>(wizard.Step, box).Checked = true;
                RuleWizard.Field<Xceed.Editors.WinCheckBox>(wizard.Step, "chkExtRec").Checked = false;
                wizard.Next();
                Assert.Equal(RuleDirectionEnum.AllInternalAndExternallySent, ((IRule)wizard.Step.ItemDataList.Object).Direction);
                string traffic = ResourceUtils.GetString("PP4_RULES_WIZARD_DESCRIPTION_CONSTANTS_ANDCHECKALLINTERNALANDEXTERNALLYSENTMESSAGES");
                Assert.Contains(traffic.Replace("<", "").Replace(">", ""), wizard.Form.DescriptionControl.Text);
                Assert.Empty(wizard.Dialogs);
            }
        }

        // The monitoring folder list pages its items when the Options page says "use paging", and not otherwise.
        [Fact]
        public void MonitoringFolderListPagesOnlyWhenAskedTo()
        {
            M.AlbeNixComponent component = new M.AlbeNixComponent(_installation, _installation.ParentNode);
            M.ucDefTasklist list = (M.ucDefTasklist)component.GetDefaultTasklist(null, component.ParentFolder);
            list.Permissions = new TableAdminPermission.SimpleAdminPermission(true);
            list.Folder = component.ParentFolder;
            using (TableSettings settings = new TableSettings(_installation, Pipe))
            {
                // as the folders' task pad stores it when the installation has none yet
                ISetting setting = settings.GetSettingByName("PPE_MONITORING_FOLDER_DISPLAY") ?? settings.UpdateSetting(_installation.User, SettingTypeEnum.UserPreference,
                    "PPE_MONITORING_FOLDER_DISPLAY", SettingVersionEnum.v1, new MonitoringFolderDisplaySettings(MonitoringFolderPagingEnum.Secured, 100));
                IMonitoringFolderDisplaySettings display = (IMonitoringFolderDisplaySettings)setting.Data;
                MonitoringFolderPagingEnum paging = display.Paging;
                try
                {
                    foreach (MonitoringFolderPagingEnum choice in new[] { MonitoringFolderPagingEnum.Yes, MonitoringFolderPagingEnum.No })
                    {
                        // as the Options page saves the radio buttons
                        display.Paging = choice;
                        settings.UpdateSetting(_installation.User, setting.Type, setting.Name, setting.Version, display);
                        list.UpdateSecurity();
                        Assert.Equal(choice == MonitoringFolderPagingEnum.Yes, list.EnablePaging);
                    }
                }
                finally
                {
                    display.Paging = paging;
                    settings.UpdateSetting(_installation.User, setting.Type, setting.Name, setting.Version, display);
                }
            }
        }
    }

    [Collection("Utilities program")]
    public class AliasedCallerJobTests : IDisposable
    {
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "AliasedCaller" + Guid.NewGuid().ToString("N"));
        private readonly string _pickupPath = RegistryAccess.GetLMValue(ProductTypeEnum.Officer, "PickupPath", "");

        public AliasedCallerJobTests()
        {
            Directory.CreateDirectory(Path.Combine(_dir, "v7"));
            Directory.CreateDirectory(Path.Combine(_dir, "Pickup"));
            Run("/d", _dir);
            Run("/i", _dir, "Main", "First", "en-US");
        }

        public void Dispose()
        {
            RegistryAccess.SetLMValue(ProductTypeEnum.Officer, "PickupPath", _pickupPath);
            try { Directory.Delete(_dir, true); } catch (IOException) { }
        }

        // A version 7 Active Directory lookup point keeps its path; a filter lookup point gets its filter's new id.
        [Fact]
        public void Version7LookupPointsKeepTheirDirectoryAndFilter()
        {
            string v7 = Path.Combine(_dir, "v7");
            Migration.Dbf.Write(v7, "PP4_COMPONENTS", new[] { "CMP_ID:N:10", "NAME:C:40", "GUID:C:36" },
                new object[] { 3, "Templates", "e3d0226b-b7ad-48a0-a0f3-c22817f85a0d" });
            Migration.Dbf.Write(v7, "PP4_FOLDERS", new[] { "FOLDER_ID:N:10", "PARENT_ID:N:10", "CMP_ID:N:10", "NAME:C:40", "DESC:C:80", "CREATE_SUB:N:1" },
                new object[] { 1, -1, 3, "Lists", "", 1 });
            Migration.Dbf.Write(v7, "PP4_FILTERS", new[] { "FLT_ID:N:10", "TYPE:N:5", "NAME:C:40", "DESC:C:80", "WHOLE_WORD:N:1", "USE_SCORE:N:1", "THRESHOLD:N:5", "FOLDER_ID:N:10" },
                new object[] { 17, (int)FilterTypeEnum.Email, "Staff", "", 0, 0, 0, 1 });
            Migration.Dbf.Write(v7, "PP4_RECIPVER", new[] { "RECIP_ID:N:10", "TYPE:N:5", "ENABLE:N:1", "ANY_DOMAIN:N:1", "DOMAIN:C:60", "DOM_HASH:N:10", "DOM_AHASH:N:10",
                "HAS_WLDCRD:N:1", "DOM_REGEX:C:60", "DEF_SERVER:N:1", "SERVER:C:40", "PATH:C:120", "SEARCH_SUB:N:1", "ORDER_ID:N:5" },
                new object[] { 1, (int)RecipientLookupTypeEnum.ActiveDirectory, 1, 1, "", 0, 0, 0, "", 1, "", "LDAP://dc=example,dc=com", 1, 1 },
                new object[] { 2, (int)RecipientLookupTypeEnum.Filter, 1, 1, "", 0, 0, 0, "", 1, "", "17", 1, 2 });

            Run("/pp7", v7, _dir, "1", v7);

            WithDatabase(_dir, (computer, dsm) =>
            {
                IInstallation i;
                using (TableInstallation t = new TableInstallation(computer, dsm)) i = t.GetInstallationByID(1);
                using (TableFilter filters = new TableFilter(i, dsm))
                using (TableSettings settings = new TableSettings(i, dsm))
                {
                    IRecipientLookup[] points = ((IAddressHarvest)settings.GetSettingByName("PPE_AS_HARVEST").Data).LookupPoints.Cast<IRecipientLookup>().ToArray();
                    Assert.Equal("LDAP://dc=example,dc=com", points.Single(p => p.Type == RecipientLookupTypeEnum.ActiveDirectory).Path);
                    int staff = filters.Filters.Single(f => f.Name == "Staff").Id;
                    Assert.Equal(staff.ToString(), points.Single(p => p.Type == RecipientLookupTypeEnum.Filter).Path);
                }
            });
        }

        // A system notice whose template the administrator made plain text is mailed as that text.
        [Fact]
        public void PlainTextSystemNoticeIsMailedAsPlainText()
        {
            string pickup = Path.Combine(_dir, "Pickup");
            RegistryAccess.SetLMValue(ProductTypeEnum.Officer, "PickupPath", pickup);
            WithDatabase(_dir, (computer, dsm) =>
            {
                IInstallation installation;
                using (TableInstallation t = new TableInstallation(computer, dsm)) installation = t.GetInstallationByID(1);
                using (TableSystemParameter t = new TableSystemParameter(installation, dsm))
                    t.AddSystemParameter(new User("AlbeNix"), "SYS_EMAIL_TO", "admin@example.com");
                using (TableTemplate t = new TableTemplate(installation, dsm))
                {
                    ITemplate template = t.GetTemplateByName("%AUTOLICENSE_USERLIMIT%");
                    template.Format = TemplateFormatEnum.Plain;
                    template.Html = "";
                    template.Plain = "No licences left.";
                    t.UpdateTemplate(new User("AlbeNix"), template);
                }
                using (SystemNotifciations notices = new SystemNotifciations(null, dsm, installation))
                    notices.AutoLicenseLimit();
            });

            string mail = File.ReadAllText(Directory.GetFiles(pickup, "__PP2__*.eml").Single());
            Assert.Contains("Content-Type: text/plain", mail);
            Assert.DoesNotContain("text/html", mail);
            Assert.Equal("No licences left.", System.Text.Encoding.UTF8.GetString(Convert.FromBase64String(mail.Substring(mail.IndexOf("\r\n\r\n")).Trim())));
        }
    }
}
