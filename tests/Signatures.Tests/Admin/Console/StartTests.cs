using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace Signatures.Tests.Admin.Console
{
    [Collection("Signatures admin console")]
    public class StartTests
    {
        public StartTests(SignaturesAdminFixture f) { }

        [Fact]
        public void TheConsoleOpensFromTheProjectRoot()
        {
            // the README's start, mono bin/AlbeNix.Signatures.Admin.exe in the project root: no Email installation there
            string bin = AppDomain.CurrentDomain.BaseDirectory, current = Environment.CurrentDirectory;
            Form main = null;
            Timer timer = new Timer { Interval = 200 };
            timer.Tick += delegate
            {
                main = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().FullName == "QuariTo.AlbeNix.Signatures.Admin.frmMain");
                if (main == null) return;
                timer.Stop();
                main.Close();
            };
            timer.Start();
            Environment.CurrentDirectory = Path.GetDirectoryName(bin.TrimEnd(Path.DirectorySeparatorChar));
            try
            {
                Assembly.LoadFrom(Path.Combine(bin, "AlbeNix.Signatures.Admin.exe")).GetType("QuariTo.AlbeNix.Signatures.Admin.Program")
                    .GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
            }
            finally
            {
                timer.Dispose();
                Environment.CurrentDirectory = current;
            }
            Assert.NotNull(main);
        }
    }
}
