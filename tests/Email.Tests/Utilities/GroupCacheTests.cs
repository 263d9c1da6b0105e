using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.Common;
using QuariTo.Registry;
using Xunit;

namespace Email.Tests.Utilities
{
    [Collection("Utilities program")]
    public class GroupCacheTests : IDisposable
    {
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "GroupCache" + Guid.NewGuid().ToString("N"));
        private readonly string _dataPath = RegistryAccess.GetLMValue(ProductTypeEnum.Officer, "DataPath", "");

        public GroupCacheTests() { Directory.CreateDirectory(_dir); }

        public void Dispose()
        {
            RegistryAccess.SetLMValue(ProductTypeEnum.Officer, "DataPath", _dataPath);
            Directory.Delete(_dir, true);
        }

        // /buildgroupcache as the README runs it (from bin, where Process.Start finds esentutl.exe):
        // repair, the cache of the licensed groups in the data folder, the save flag, repair again.
        [Fact]
        public void BuildGroupCacheRunsToItsEnd()
        {
            UtilitiesJobTests.Run("/d", _dir);
            UtilitiesJobTests.Run("/i", _dir, "Main", "First", "en-US");
            UtilitiesJobTests.WithDatabase(_dir, (computer, dsm) =>
            {
                using (TableInstallation ti = new TableInstallation(computer, dsm))
                using (TableLicensedUser t = new TableLicensedUser(ti.GetInstallationByID(1), dsm))
                    t.AddLicensedUser(new User("AlbeNix"), UserTypeEnum.Group, "Sales", Guid.NewGuid(), "sales@example.com", "Sales",
                        UserPathTypeEnum.ActiveDirectory, null, "LDAP://127.0.0.1:1/cn=Sales,dc=example,dc=com", UserOptionsEnum.None);
            });
            RegistryAccess.SetLMValue(ProductTypeEnum.Officer, "DataPath", _dir);

            string bin = AppDomain.CurrentDomain.BaseDirectory, output;
            ProcessStartInfo psi = new ProcessStartInfo("mono", "AlbeNix.Email.Utilities.exe /buildgroupcache \"" + _dir + "\" 1")
                { UseShellExecute = false, RedirectStandardOutput = true, WorkingDirectory = bin };
            using (Process p = Process.Start(psi))
            {
                output = p.StandardOutput.ReadToEnd();
                p.WaitForExit();
            }

            Assert.DoesNotContain("ERROR", output);
            Assert.Equal(2, output.Split(new[] { "Repair completed" }, StringSplitOptions.None).Length - 1);
            Assert.Contains("Cache build completed.", output);
            Assert.EndsWith("Exiting.", output.Trim());
            var cache = (Dictionary<string, ADCache.ADGroupCache>)BinarySerialize.ToObject(File.ReadAllBytes(Path.Combine(_dir, "ppe_groupcache.dat")));
            Assert.True(cache.ContainsKey("cn=Sales,dc=example,dc=com"));
            UtilitiesJobTests.WithDatabase(_dir, (computer, dsm) =>
            {
                using (TableInstallation ti = new TableInstallation(computer, dsm))
                using (TableSystemParameter t = new TableSystemParameter(ti.GetInstallationByID(1), dsm))
                    Assert.Equal("1", t.GetSystemParameterByName("MP_GROUP_MEMBERS_SAVE_CACHE").Value);
            });
        }
    }
}
