using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Win32;
using QuariTo.AlbeNix.Email.Admin.Common;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.Common;
using QuariTo.Data.Common;
using QuariTo.Logging;
using QuariTo.Registry;
using Xceed.SmartUI.Controls.TreeView;
using Xunit;

namespace Email.Tests.Admin
{
    [CollectionDefinition("Admin console")]
    public class AdminCollection : ICollectionFixture<AdminFixture> { }

    // The console's connect: a DataManager on a pipe of its own serving a new database with one
    // installation, the local computer as frmMain creates it, and the component DLLs from bin.
    public class AdminFixture : IDisposable
    {
        public const string Password = "Internal-Test-Pw1";
        public readonly string Dir = Path.Combine(Path.GetTempPath(), "AdminConsole" + Guid.NewGuid().ToString("N"));
        public readonly string Pipe = "ADMINTESTS" + Guid.NewGuid().ToString("N");
        public readonly Form Form = new Form();
        private readonly string _installPath = RegistryAccess.GetLMValue(ProductTypeEnum.Officer, "InstallPath", "");
        private readonly object _internalLogin;
        private readonly Process _dataManager;
        private readonly Node _root = new Node("root", 0);
        private IAlbeNixEmailInstallation _connected;

        public AdminFixture()
        {
            Directory.CreateDirectory(Dir);
            string db = Path.Combine(Dir, "AlbeNixEmail.edb"), bin = AppDomain.CurrentDomain.BaseDirectory;
            AlbeNixDB.CreateDatabase(db);
            Microsoft.Isam.Esent.Interop.Instance instance = new Microsoft.Isam.Esent.Interop.Instance("AdminConsole" + Guid.NewGuid().ToString("N"));
            instance.Parameters.Recovery = false;
            instance.Init();
            using (QuariTo.Data.DataSessionManager dsm = new QuariTo.Data.DataSessionManager(instance, db))
            using (TableInstallation t = new TableInstallation(new Computer(ProductTypeEnum.Officer, "127.0.0.1", 0), dsm))
                t.AddInstallation(new User("AlbeNix"), "Main", "Main", Guid.NewGuid(), CultureInfo.GetCultureInfo("en-US"), Pipe);
            instance.Term();

            // the DataManager's console start with its files here, one pipe, no remoting
            _dataManager = Email.Tests.DataManager.DataManagerTests.StartDataManager(Dir, db, Pipe);

            // the component DLLs are found in the install folder; the installation holds an internal password
            RegistryAccess.SetLMValue(ProductTypeEnum.Officer, "InstallPath", bin);
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\QuariTo"))
            {
                _internalLogin = key.GetValue("InternalLogin");
                key.SetValue("InternalLogin", Encryption.EncryptString(Password));
            }

            SmartTreeView tree = new SmartTreeView();
            tree.ItemsImageList = new ImageList();
            tree.ItemsImageList.Images.Add(new System.Drawing.Bitmap(16, 16));
            tree.Items.Add(_root);
            Form.Controls.Add(tree);
            Form.Show();
        }

        public void Dispose()
        {
            Form.Dispose();
            RegistryAccess.SetLMValue(ProductTypeEnum.Officer, "InstallPath", _installPath);
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\QuariTo"))
                if (_internalLogin == null) key.DeleteValue("InternalLogin", false); else key.SetValue("InternalLogin", _internalLogin);
            _dataManager.StandardInput.WriteLine();
            if (!_dataManager.WaitForExit(30000)) _dataManager.Kill();
            try { Directory.Delete(Dir, true); } catch (IOException) { }
        }

        // The installation node as frmMain.CreateNode makes it for the local computer.
        public IAlbeNixEmailInstallation Installation(bool administrator)
        {
            AlbeNixEmailComputer computer = new AlbeNixEmailComputer(_root, administrator, ProductTypeEnum.Officer, "%LOCAL%", "127.0.0.1",
                new AlbeNixEmailPipeNames(Pipe, null, null, null), 0, null, new Log("AdminConsoleTests", Path.Combine(Dir, "admin.log"), "1MB"));
            IInstallation installation = computer.Installations.Single();
            Node node = new Node(installation.Name);
            _root.Items.Add(node);
            AlbeNixEmailInstallation pid = new AlbeNixEmailInstallation(installation, node, computer.AdministratorPermissions);
            node.Tag = pid;
            return pid;
        }

        // Connects through the internal login with no licence key: the evaluation dialog that the
        // licence check opens is closed unanswered. Returns whether it was shown.
        public bool Connect(IAlbeNixEmailInstallation installation)
        {
            bool evaluationShown = false;
            Timer timer = new Timer { Interval = 200 };
            timer.Tick += delegate
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f is frmEvalLicense).ToList())
                {
                    evaluationShown = true;
                    f.Close();
                }
            };
            timer.Start();
            using (ProgressForm pf = new ProgressForm("connect", false))
                installation.Connect(pf, new Credentials(CredentialsTypeEnum.Windows, "operator", "internal"), ConnectionOptionsEnum.Standard);
            timer.Dispose();
            return evaluationShown;
        }

        // One installation connected as above, shared by the tests of the collection.
        public IAlbeNixEmailInstallation Connected()
        {
            if (_connected == null)
            {
                IAlbeNixEmailInstallation installation = Installation(false);
                Connect(installation);
                _connected = installation;
            }
            return _connected;
        }
    }
}
