using System;
using System.IO;
using System.Reflection;
using Microsoft.Isam.Esent.Interop;
using QuariTo.Common;
using QuariTo.Data;
using QuariTo.Data.Common;
using QuariTo.AlbeNix.Email.Data.Common;
using Xunit;

namespace Email.Tests.Utilities
{
    // Run redirects Console.Out, so the classes that call it run one at a time.
    [Collection("Utilities program")]
    public class UtilitiesJobTests : IDisposable
    {
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "UtilitiesJob" + Guid.NewGuid().ToString("N"));

        public UtilitiesJobTests() { Directory.CreateDirectory(_dir); }

        public void Dispose() { Directory.Delete(_dir, true); }

        /// <summary>Runs AlbeNix.Email.Utilities.exe's Main and returns what it printed.</summary>
        internal static string Run(params string[] args)
        {
            TextWriter console = Console.Out;
            StringWriter output = new StringWriter();
            Console.SetOut(output);
            try { Assembly.Load("AlbeNix.Email.Utilities").EntryPoint.Invoke(null, new object[] { args }); }
            finally { Console.SetOut(console); }
            return output.ToString();
        }

        /// <summary>Opens the instance's configuration database as the program does.</summary>
        internal static void WithDatabase(string dir, Action<IComputer, DataSessionManager> action)
        {
            using (Instance instance = new Instance("AlbeNixEmailTest"))
            {
                instance.Parameters.LogFileDirectory = dir;
                instance.Init();
                using (DataSessionManager dsm = new DataSessionManager(instance, Path.Combine(dir, "AlbeNixEmail.edb")))
                    action(new Computer(ProductTypeEnum.Officer, ".", 8015), dsm);
            }
        }

        [Fact]
        public void CreatesTheDatabasesAndAnInstallation()
        {
            Run("/d", _dir);
            Run("/e", _dir);
            Run("/h", _dir);
            Assert.Contains("Instance create successfully.", Run("/i", _dir, "Main", "First", "en-US"));
            Assert.Contains("already exists", Run("/i", _dir, "Main", "Second", "en-US"));
            Assert.Contains("Instance updated successfully.", Run("/c", _dir, "1", "Main", "Renamed", "de-DE"));

            foreach (string db in new[] { "AlbeNixEmail.edb", "AlbeNixEvents.edb", "AlbeNixHistory.edb" })
                Assert.True(File.Exists(Path.Combine(_dir, db)), db);
            WithDatabase(_dir, (computer, dsm) =>
            {
                using (TableInstallation t = new TableInstallation(computer, dsm))
                {
                    IInstallation i = t.GetInstallationByID(1);
                    Assert.Equal("Renamed", i.Description);
                    Assert.Equal("de-DE", i.Culture.Name);
                    Assert.Null(t.GetInstallationByID(2));
                }
            });
        }

        [Fact]
        public void AnUnknownCommandPrintsTheHelp()
        {
            Assert.Contains("New instance: AlbeNix.Email.Utilities.exe /i", Run("/x"));
        }
    }
}
