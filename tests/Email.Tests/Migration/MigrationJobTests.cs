using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using QuariTo.Data.Common;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Migration;
using Xunit;
using static Email.Tests.Utilities.UtilitiesJobTests;

namespace Email.Tests.Migration
{
    [Collection("Utilities program")]
    public class MigrationJobTests : IDisposable
    {
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "MigrationJob" + Guid.NewGuid().ToString("N"));

        public MigrationJobTests() { Directory.CreateDirectory(Path.Combine(_dir, "v7")); }

        public void Dispose() { Directory.Delete(_dir, true); }

        [Fact]
        public void ImportsAVersion7Installation()
        {
            string v7 = Path.Combine(_dir, "v7");
            Dbf.Write(v7, "PP4_SYSPARAMS", new[] { "NAME:C:40", "VALUE:C:60" },
                new object[] { "SYS_EMAIL_TO", "admin@example.com" }, new object[] { "SYS_EMAIL_FROM", "" });
            // Version 7 kept admin users in the encrypted descriptor layout that version 8 reads.
            string admins = QuariTo.Common.Encryption.EncryptString("CN=Mail Admins,DC=example,DC=com".PadRight(120));
            Dbf.Write(v7, "PP4_ADMIN_USERS", new[] { "AD_USR_ID:N:10", "DESCRIPTOR:C:254" },
                new object[] { 0, "" }, new object[] { 7, admins }, new object[] { "*", 8, admins });
            Dbf.Write(v7, "PP4_COMPONENTS", new[] { "CMP_ID:N:10", "NAME:C:40", "GUID:C:36" },
                new object[] { 3, "Templates", "e3d0226b-b7ad-48a0-a0f3-c22817f85a0d" });
            Dbf.Write(v7, "PP4_FOLDERS", new[] { "FOLDER_ID:N:10", "PARENT_ID:N:10", "CMP_ID:N:10", "NAME:C:40", "DESC:C:80", "CREATE_SUB:N:1" },
                // a folder may be stored before its parent
                new object[] { 1, -1, 3, "Templates", "", 1 }, new object[] { 3, 2, 3, "Alerts", "", 1 }, new object[] { 2, 1, 3, "Notices", "Notice templates", 1 });
            Dbf.Write(v7, "PP4_TEMPLATES", new[] { "TMPL_ID:N:10", "NAME:C:40", "DESC:C:80", "TYPE:N:5", "CODEPAGE:C:20", "SUBJECT:M:10",
                "FORMAT:N:5", "HTML:M:10", "PLAIN:M:10", "RTF:M:10", "ATTACH:M:10", "FOLDER_ID:N:10" },
                new object[] { 5, "Virus notice", "", 0, "", "Virus found", 0, "<p>Removed.</p>", "Removed.", "", "", 2 },
                new object[] { 6, "Virus alert", "", 0, "", "Virus alert", 0, "", "Alert.", "", "", 3 });
            // An anti-spam category becomes a generic action; an old action id names it through its category.
            Dbf.Write(v7, "PP4_ASCATEGORIES", new[] { "ARCHIVE_ID:N:10", "NAME:C:40", "DESC:C:80", "PRI_ACT:N:5", "ACT_DATA:C:60" },
                new object[] { 11, "Spam", "Probable spam", (int)GenericPrimaryActionEnum.Identify, "" });
            Dbf.Write(v7, "PP4_ASACTIONS", new[] { "ACT_ID:N:10", "ARCHIVE_ID:N:10" }, new object[] { 1000101, 11 });

            // A version 7 schedule: the week in quarter-hour fields, one character a weekday.
            string[] quarters = Enumerable.Range(0, 96).Select(q => string.Format("WK{0:00}{1:00}{2:00}{3:00}:C:7", q / 4, q % 4 * 15,
                (q + 1) / 4 % 24, (q + 1) % 4 * 15)).ToArray();
            Dbf.Write(v7, "PP4_SCHEDULES", new[] { "SCH_ID:N:10", "NAME:C:40", "DESC:C:80", "USE_WEEK:N:1", "WEEK_DISP:N:5", "USE_DATE:N:1",
                "IGNORE_YR:N:1", "DATE_OP:N:5", "DATE_1:C:14", "DATE_2:C:14" }.Concat(quarters).ToArray(),
                new object[] { 4, "Office hours", "", 1, 4, 0, 0, 0, "", "" }.Concat(quarters.Select(q => (object)"1111100")).ToArray());

            Run("/d", _dir);
            Run("/i", _dir, "Main", "First", "en-US");
            Run("/pp7", v7, _dir, "1", v7);

            WithDatabase(_dir, (computer, dsm) =>
            {
                IInstallation i;
                using (TableInstallation t = new TableInstallation(computer, dsm)) i = t.GetInstallationByID(1);
                using (TableSystemParameter t = new TableSystemParameter(i, dsm))
                {
                    Assert.Equal("admin@example.com", t.GetSystemParameterByName("SYS_EMAIL_TO").Value);
                    Assert.Equal("", t.GetSystemParameterByName("SYS_EMAIL_FROM").Value);
                }
                using (TableAdminUser t = new TableAdminUser(i, dsm))
                    Assert.Equal(2, t.Users.Count);
                using (TableTemplate t = new TableTemplate(i, dsm))
                {
                    ITemplate template = t.GetTemplateByName("Virus notice");
                    Assert.Equal("Virus found", template.Subject);
                    Assert.Equal("Removed.", template.Plain);
                    Assert.Equal("Notices", template.Folder.Name);
                    Assert.Equal("Alerts", t.GetTemplateByName("Virus alert")?.Folder.Name);
                }
                using (TableGenericAction t = new TableGenericAction(i, dsm))
                using (TableSettings s = new TableSettings(i, dsm))
                {
                    IGenericAction spam = t.GetGenericActionByType(GenericActionTypeEnum.AntiSpam).Find(g => g.Name == "Spam");
                    Assert.Equal(GenericPrimaryActionEnum.Identify, spam.PrimaryAction);
                    Assert.Equal(spam.Id, s.GetSettingByName("PPE_KAV_INFECTED_ACTION").Data);
                }
                // the schedule is one that the rules' schedule list and its property pages take
                using (TableSchedule t = new TableSchedule(i, dsm))
                {
                    ISchedule schedule = t.Schedules.Single(s => s.Name == "Office hours");
                    Assert.Equal(ScheduleTypeEnum.Normal, schedule.Type);
                    Assert.True(schedule.WeekSchedule.Days[4].Hours[23].FortyFiveToZero);
                }
            });
        }

        // The version 7 steps that run against a DataManager create the settings they fill when none exist yet.
        [Fact]
        public void Version7StepsFillNewWebManagerSpamCharAndAuditSettings()
        {
            string v7 = Path.Combine(_dir, "v7"), pipe = "MIGRATIONTESTS" + Guid.NewGuid().ToString("N");
            Dbf.Write(v7, "PP4_SYSPARAMS", new[] { "NAME:C:40", "VALUE:C:60" }, new object[] { "SYS_WEBMAN_PATH", "http://mail.example.com/AlbeNixEmail" },
                new object[] { "SYS_SPAMCHAR_THRESHOLD", "7" }, new object[] { "SYS_SPAMBRCG_AA", "1" });
            Run("/d", _dir);
            Run("/i", _dir, "Main", "First", "en-US");
            IInstallation i = null;
            WithDatabase(_dir, (computer, dsm) => { using (TableInstallation t = new TableInstallation(computer, dsm)) i = t.GetInstallationByID(1); });

            Process dataManager = Email.Tests.DataManager.DataManagerTests.StartDataManager(_dir, Path.Combine(_dir, "AlbeNixEmail.edb"), pipe);
            try
            {
                AlbeNix7 migration = new AlbeNix7(v7, i, pipe);
                foreach (string step in new[] { "PP4_ASCATEGORIES", "PP4_WEBMANAGER", "PP4_ASCOMPONENTS", "PP4_AB_AUDIT" })
                    typeof(AlbeNix7).GetMethod(step, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(migration, null);
                using (TableSettings s = new TableSettings(i, pipe))
                {
                    Assert.Equal("http://mail.example.com/AlbeNixEmail/", ((IWebManagerOptions)s.GetSettingByName("PPE_WEB_MANAGER_OPTIONS").Data).Link.ToString());
                    Assert.Equal(7, ((ISpamCharComponentList)s.GetSettingByName("PPE_AS_SPAMCHAR").Data).Threshold);
                    Assert.True(((IAccountBasedAudit)s.GetSettingByName("PPE_ACCB_AUDIT").Data).AccountBasedAuditing);
                }
            }
            finally
            {
                dataManager.StandardInput.WriteLine();
                if (!dataManager.WaitForExit(30000)) dataManager.Kill();
            }
        }

        [Fact]
        public void CreatesANewInstallationFromVersion7()
        {
            string v7 = Path.Combine(_dir, "v7");
            Dbf.Write(v7, "PP4_SYSPARAMS", new[] { "NAME:C:40", "VALUE:C:60" }, new object[] { "SYS_EMAIL_TO", "admin@example.com" });

            Run("/dehipp7", _dir, "Main", "First", "en-US", v7, v7);

            WithDatabase(_dir, (computer, dsm) =>
            {
                IInstallation i;
                using (TableInstallation t = new TableInstallation(computer, dsm)) i = t.GetInstallationByID(1);
                using (TableSystemParameter t = new TableSystemParameter(i, dsm))
                    Assert.Equal("admin@example.com", t.GetSystemParameterByName("SYS_EMAIL_TO")?.Value);
            });
        }
    }
}
