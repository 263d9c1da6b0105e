using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using Microsoft.Isam.Esent.Interop;
using QuariTo.AlbeNix.Signatures.Common;
using QuariTo.AlbeNix.Signatures.Data.Common;
using QuariTo.Common;
using QuariTo.Data;
using QuariTo.Data.Common;
using Xunit;
using User = QuariTo.AlbeNix.Signatures.Data.Common.User;

namespace Signatures.Tests.Data
{
    /// <summary>
    /// A Signatures database made by AlbeNixDB in a temporary folder, one installation in it, and
    /// the tables opened on it as the engines open them (local data session).
    /// </summary>
    public sealed class SignaturesDatabase : IDisposable
    {
        public class LocalComputer : IComputer
        {
            public string Name { get { return "."; } }
            public ProductTypeEnum ProductType { get { return ProductTypeEnum.Signatures; } }
            public int RemotePort { get { return 0; } }
        }

        public readonly string Dir = Path.Combine(Path.GetTempPath(), "SignaturesData" + Guid.NewGuid().ToString("N"));
        public readonly string File;
        public readonly DataSessionManager Dsm;
        public readonly IInstallation Installation;

        static SignaturesDatabase()
        {
            Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", Path.Combine(Path.GetTempPath(), "Signatures.Tests.registry"));
        }

        public SignaturesDatabase()
        {
            Directory.CreateDirectory(Dir);
            File = Path.Combine(Dir, "AlbeNixSignatures.edb");
            AlbeNixDB.CreateDatabase(File);
            Instance instance = new Instance("SignaturesData" + Guid.NewGuid().ToString("N"));
            instance.Parameters.Recovery = false;
            instance.Init();
            Dsm = new DataSessionManager(instance, File);

            using (TableInstallation installations = new TableInstallation(new LocalComputer(), Dsm))
            {
                Dictionary<string, object> row = new Dictionary<string, object>();
                row["Name"] = "Default";
                row["Language"] = "en-US";
                row["LocalNamedPipe"] = "RESSIGDATA";
                row["Guid"] = Guid.NewGuid().ToString();
                row["CDate"] = row["LMDate"] = DateTime.Now;
                row["CUser"] = row["LMUser"] = "setup";
                installations.AddRow(row);
                Installation = installations.Installations[0];
            }
        }

        public void Dispose()
        {
            Dsm.Dispose();
            try { Directory.Delete(Dir, true); } catch { }
        }
    }

    public class SignaturesDataTests : IDisposable
    {
        private readonly SignaturesDatabase _db = new SignaturesDatabase();
        private readonly IUser _admin = new User("DOMAIN\\admin");

        public void Dispose() { _db.Dispose(); }

        [Fact]
        public void SchemaIsCompletedWithoutLosingData()
        {
            using (TableSystemParameter table = new TableSystemParameter(_db.Installation, _db.Dsm))
                table.AddSystemParameter(_admin, "SYS_EMAIL_SERVER", "mail.example");
            Database.DeleteTable(_db.File, "Licenses");

            AlbeNixDB.CreateDatabase(_db.File);

            Assert.True(Database.TableExists(_db.File, "Licenses"));
            using (TableSystemParameter table = new TableSystemParameter(_db.Installation, _db.Dsm))
            {
                Assert.Equal("mail.example", table.GetSystemParameterByName("sys_email_server").Value);
                Assert.Single(table.SystemParameters);
            }
            AlbeNixDB.CreateEventDatabase(Path.Combine(_db.Dir, "AlbeNixSignaturesEvents.edb"));
            Assert.True(Database.TableExists(Path.Combine(_db.Dir, "AlbeNixSignaturesEvents.edb"), "Events"));
        }

        [Fact]
        public void CloudOptionsAreStoredAsSettingsWithTheirCredentials()
        {
            using (TableSettings settings = new TableSettings(_db.Installation, _db.Dsm))
            {
                settings.UpdateSetting(_admin, SettingTypeEnum.Global, "PPS_GOOGLEAPPS_OPTIONS", SettingVersionEnum.Version1,
                    new GoogleAppsOptions("example.com; example.org", new Credentials(CredentialsTypeEnum.Password, "admin@example.com", "secret")));
                settings.UpdateSetting(_admin, SettingTypeEnum.Global, "PPS_OFFICE365_OPTIONS", SettingVersionEnum.Version1,
                    new Office365Options(null, new Credentials(CredentialsTypeEnum.Basic, "admin@tenant.example", "first")));
                settings.UpdateSetting(_admin, SettingTypeEnum.Global, "PPS_OFFICE365_OPTIONS", SettingVersionEnum.Version1,
                    new Office365Options(new Uri("https://ps.example/"), new Credentials(CredentialsTypeEnum.Basic, "admin@tenant.example", "second")));

                Assert.Equal(2, settings.Settings.Count);
                IGoogleAppsOptions google = (IGoogleAppsOptions)settings.GetSettingByName("PPS_GOOGLEAPPS_OPTIONS").Data;
                List<ICredentials> perDomain = google.GetCredentialsList();
                Assert.Equal(new[] { "example.com", "example.org" }, perDomain.ConvertAll(c => c.Domain).ToArray());
                Assert.All(perDomain, c => Assert.Equal("secret", c.Password));

                IOffice365Options office = (IOffice365Options)settings.GetSettingByName("PPS_OFFICE365_OPTIONS").Data;
                Assert.Equal("second", office.Credentials.Password);
                Assert.Equal("https://ps.example/", office.Uri.ToString());
            }
        }

        [Fact]
        public void LicencesWithoutAVerifiedKeyLicenseNoComponent()
        {
            using (TableLicense licenses = new TableLicense(_db.Installation, _db.Dsm))
            {
                Assert.False(licenses.HasProductLicense);
                ILicense license = licenses.AddLicense(_admin, "ABCDE-FGHIJ-KLMNO-PQRST-UVWXY");

                Assert.Equal("ABCDE-FGHIJ-KLMNO-PQRST-UVWXY", license.FormattedSerialNumber);
                Assert.True(licenses.LicenseExists("abcdefghijklmnopqrstuvwxy"));
                Assert.False(license.IsValid);
                Assert.Equal(LicenseApplicationTypeEnum.UNK, license.GetAsSimpleLicense().Application);
                Assert.False(licenses.HasProductLicense);
                Assert.False(licenses.HasEnterpriseLicense);
                foreach (AlbeNixComponentEnum component in new[] { AlbeNixComponentEnum.Exchange, AlbeNixComponentEnum.GoogleApps, AlbeNixComponentEnum.Office365, AlbeNixComponentEnum.Outlook })
                {
                    Assert.False(licenses.LicenseExists(component));
                    Assert.Equal(0, licenses.LicenseUserCount(component));
                }
                Assert.Throws<Exception>(() => licenses.LicenseExists(AlbeNixComponentEnum.Console));
                Assert.Throws<InvalidSerialNumberException>(() => new TableLicense.License(_db.Installation, 0, "ABCDE", null, null));
            }
        }

        [Fact]
        public void AdminUsersKeepNameAndRightsAndEveryoneDoesNotCount()
        {
            using (TableAdminUser users = new TableAdminUser(_db.Installation, _db.Dsm))
            {
                Assert.True(users.UserlistIsEmpty());
                IAdminUser everyone = users.GetEveryoneAdminUser();
                Assert.Equal(everyone.Id, users.GetEveryoneAdminUser().Id);
                Assert.True(users.UserlistIsEmpty());

                users.AddUser(_admin, "DOMAIN\\Admin", true);
                users.AddUser(_admin, "DOMAIN\\helper", false);

                Assert.False(users.UserlistIsEmpty());
                Assert.True(users.GetAdminUserByName("domain\\admin").IsAdministrator);
                Assert.False(users.GetAdminUserByName("DOMAIN\\helper").IsAdministrator);
                Assert.Null(users.GetAdminUserByName("DOMAIN\\other"));
            }
        }

        [Fact]
        public void RuleScheduleKeepsEmailFlagAndLastRun()
        {
            using (TableAdminFolder folders = new TableAdminFolder(_db.Installation, _db.Dsm))
            using (TableRule rules = new TableRule(folders))
            {
                IAdminFolder folder = folders.AddAdminFolder(_admin, null, "Outlook", "Rules", "", false, false);
                RuleUpdateSettingsEx daily = new RuleUpdateSettingsEx(true, RuleUpdateTypeEnum.Daily, new HourMinute("0000"), new HourMinute("0000"),
                    new Weekdays("1111111"), DayOfWeek.Monday, RuleUpdateMonthTypeEnum.DayNumber, 1, MonthWeekEnum.First, DayOfWeek.Monday, new Months("111111111111"), true);
                IRule rule = rules.AddRule(_admin, folder, "All users", "", RuleTypeEnum.Outlook, true, false, null, null, daily);

                Assert.True(rule.UpdateSettingsEx2.EmailSignature);
                Assert.Equal(CultureInfo.CurrentCulture.Calendar.MinSupportedDateTime, rule.UpdateSettingsEx2.LastRun);
                bool scheduled;
                rules.RunRuleNow(rule, out scheduled);
                Assert.True(rules.RunRuleNow(rules.GetRuleByID(rule.Id), out scheduled) && scheduled);

                rules.UpdateRuleLastRun(rule, DateTime.Now);
                rule = rules.GetRuleByID(rule.Id);
                Assert.Equal(DateTime.Now.Date, rule.UpdateSettingsEx2.LastRun.Date);
                Assert.False(rules.RunRuleNow(rule, out scheduled));
            }
        }
    }
}
