using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using QuariTo.AlbeNix.Signatures.Admin.Common;
using Xceed.SmartUI.Controls.TreeView;
using Xunit;

namespace Signatures.Tests.Admin.Console
{
    [Collection("Signatures admin console")]
    public class StartTests
    {
        private readonly SignaturesAdminFixture _f;

        public StartTests(SignaturesAdminFixture f) { _f = f; }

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

        // each selection in the tree puts a new pane in place; the console's own pane that it replaces is released
        [Fact]
        public void SelectingAnotherNodeReleasesTheConsolesOwnPane()
        {
            string bin = AppDomain.CurrentDomain.BaseDirectory, current = Environment.CurrentDirectory;
            IAlbeNixSignaturesInstallation installation = _f.Installation(false);
            Control rootPane = null, installationPane = null;
            Timer timer = new Timer { Interval = 200 };
            timer.Tick += delegate
            {
                // a registered computer that can't be reached is reported as the console starts
                foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList())
                    box.Close();
                Form main = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().FullName == "QuariTo.AlbeNix.Signatures.Admin.frmMain");
                if (main == null || !main.Visible) return;
                timer.Stop();
                try
                {
                    // the root is selected, then the installation's node, added as CreateNode adds it
                    SmartTreeView tree = (SmartTreeView)main.GetType().GetField("tvMain").GetValue(main);
                    Panel panel = (Panel)main.GetType().GetField("panelClient", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(main);
                    tree.SelectedItem = tree.Items[0];
                    rootPane = panel.Controls[0];
                    Node node = new Node(installation.Name) { Tag = installation };
                    ((Node)tree.Items[0]).Items.Add(node);
                    tree.SelectedItem = node;
                    installationPane = panel.Controls[0];
                }
                finally
                {
                    main.Close();
                }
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
            Assert.Equal("ucMainTaskpad", rootPane.Name);
            Assert.Equal("ucInstallationTaskpad", installationPane.Name);
            Assert.True(rootPane.IsDisposed);
        }
    }
}
