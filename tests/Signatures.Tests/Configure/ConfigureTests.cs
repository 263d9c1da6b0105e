using System;
using System.IO;
using System.Reflection;
using Microsoft.Win32;
using Xunit;

namespace Signatures.Tests.Configure
{
    public class ConfigureTests
    {
        private const string ProfileList = @"SOFTWARE\Microsoft\Windows NT\CurrentVersion\ProfileList\";

        static ConfigureTests()
        {
            // Under Mono, HKLM lives in files: keep the test's keys in a folder of its own.
            Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", Path.Combine(Path.GetTempPath(), "Signatures.Tests.registry"));
        }

        private static string Run(params string[] args)
        {
            var output = new StringWriter();
            TextWriter previous = Console.Out;
            Console.SetOut(output);
            try
            {
                Assembly.Load("AlbeNix.Signatures.Client.Configure").GetType("AlbeNix.Signatures.Client.Configure.Program")
                    .GetMethod("Main", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, new object[] { args });
            }
            finally
            {
                Console.SetOut(previous);
            }
            return output.ToString();
        }

        [Fact]
        public void WritesEmailOverrideForSid()
        {
            string sid = "S-1-5-21-" + new Random().Next(1000000) + "-1001";
            Registry.LocalMachine.CreateSubKey(ProfileList + sid).Close();
            try
            {
                Assert.Contains("Email address 'a@b.c' set", Run("/u" + sid, "/ea@b.c"));
                using (var key = Registry.LocalMachine.OpenSubKey(ProfileList + sid))
                    Assert.Equal("a@b.c", key.GetValue("PPOSUserOverride"));
            }
            finally
            {
                Registry.LocalMachine.DeleteSubKeyTree(ProfileList + sid);
            }
        }

        [Fact]
        public void ReportsUnknownSidAndMissingEmail()
        {
            Assert.Contains("Error:SID 'S-1-5-21-0-0-0-404' not found", Run("/uS-1-5-21-0-0-0-404", "/ea@b.c"));
            Assert.Contains("Parameters:", Run("/uS-1-5-21-0-0-0-404"));
        }
    }
}
