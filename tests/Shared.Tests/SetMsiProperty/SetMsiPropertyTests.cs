using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Xunit;

namespace Shared.Tests.SetMsiProperty
{
    public class SetMsiPropertyTests
    {
        // Runs the program as a user does, so that its config maps msi.dll to the stand-in.
        private static string Run(params string[] args)
        {
            var start = new ProcessStartInfo("mono", "\"" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SetMsiProperty.exe") + "\" \"" + string.Join("\" \"", args) + "\"")
            {
                UseShellExecute = false,
                RedirectStandardOutput = true
            };
            using (var process = Process.Start(start))
            {
                string output = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                return output;
            }
        }

        [Fact]
        public void SetsNewAndExistingProperties()
        {
            string package = Path.GetTempFileName();
            try
            {
                File.WriteAllText(package, "Property\tValue\r\ns72\tl0\r\nProperty\tProperty\r\nProductVersion\t1.0\r\n");
                Assert.Contains("Completed", Run(package, "ProductVersion", "2.0"));
                Assert.Contains("Completed", Run(package, "SERVERNAME", "mail 01"));
                Assert.Equal(new[] { "ProductVersion\t2.0", "SERVERNAME\tmail 01" }, File.ReadAllLines(package).Skip(3));
            }
            finally
            {
                File.Delete(package);
            }
        }

        [Fact]
        public void ReportsMissingPackageAndWrongArgumentCount()
        {
            Assert.Contains("ERROR:MsiOpenDatabase returned error code ERROR_OPEN_FAILED.", Run(Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".msi"), "P", "v"));
            Assert.Contains("Usage:", Run("only", "two"));
        }
    }
}
