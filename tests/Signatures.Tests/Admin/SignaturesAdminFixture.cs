using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using QuariTo.AlbeNix.Signatures.Admin.Common;
using QuariTo.AlbeNix.Signatures.Data.Common;
using QuariTo.Common;
using QuariTo.Data.Common;
using QuariTo.Logging;
using QuariTo.Registry;
using Xceed.SmartUI.Controls.TreeView;
using Xunit;

// Mono's registry (files on disk) is not safe to use from several processes and threads at once: the
// DataManager that this fixture starts reads the product key that other test classes write, so the
// classes of this assembly run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Signatures.Tests.Admin
{
    [CollectionDefinition("Signatures admin console")]
    public class SignaturesAdminCollection : ICollectionFixture<SignaturesAdminFixture> { }

    // The console's connect: the Signatures DataManager on a pipe of its own serving a new database
    // with one installation, the local computer as frmMain creates it, and the component DLLs from bin.
    public class SignaturesAdminFixture : IDisposable
    {
        public readonly string Dir = Path.Combine(Path.GetTempPath(), "SignaturesAdmin" + Guid.NewGuid().ToString("N"));
        public readonly string Pipe = "SIGADMINTESTS" + Guid.NewGuid().ToString("N");
        public readonly Form Form = new Form();
        private readonly Dictionary<string, string> _saved = new Dictionary<string, string>();
        private readonly Process _dataManager;
        private readonly Node _root = new Node("root", 0);
        private IAlbeNixSignaturesInstallation _connected;

        public SignaturesAdminFixture()
        {
            Directory.CreateDirectory(Dir);
            string db = Path.Combine(Dir, "AlbeNixSignatures.edb"), bin = AppDomain.CurrentDomain.BaseDirectory;
            AlbeNixDB.CreateDatabase(db);
            Microsoft.Isam.Esent.Interop.Instance instance = new Microsoft.Isam.Esent.Interop.Instance("SignaturesAdmin" + Guid.NewGuid().ToString("N"));
            instance.Parameters.Recovery = false;
            instance.Init();
            using (QuariTo.Data.DataSessionManager dsm = new QuariTo.Data.DataSessionManager(instance, db))
            using (TableInstallation t = new TableInstallation(new Computer(ProductTypeEnum.Signatures, "127.0.0.1", 0), dsm))
            {
                Dictionary<string, object> row = new Dictionary<string, object>();
                row["Name"] = "Default";
                row["Language"] = "en-US";
                row["LocalNamedPipe"] = Pipe;
                row["Guid"] = Guid.NewGuid().ToString();
                row["CDate"] = row["LMDate"] = DateTime.Now;
                row["CUser"] = row["LMUser"] = "setup";
                t.AddRow(row);
            }
            instance.Term();

            // the product's folders: settings and component DLLs in bin, data and logs here
            foreach (KeyValuePair<string, string> kv in new Dictionary<string, string> { { "InstallPath", bin }, { "ProcessorPath", bin }, { "DataPath", Dir }, { "LogPath", Dir } })
            {
                _saved[kv.Key] = RegistryAccess.GetLMValue(ProductTypeEnum.Signatures, kv.Key, "");
                RegistryAccess.SetLMValue(ProductTypeEnum.Signatures, kv.Key, kv.Value);
            }

            // the Signatures DataManager's console start with its files here, one pipe, only the registry remoted
            XmlDocument doc = new XmlDocument();
            doc.Load(Path.Combine(bin, "..", "QuariTo.DataManager", "Signatures", "QuariTo.DataManager.exe.config"));
            Action<string, string> set = (name, value) => doc.SelectSingleNode("//setting[@name='" + name + "']/value").InnerXml = value;
            Func<string[], string> list = items => "<ArrayOfString>" + string.Concat(items.Select(i => "<string>" + i + "</string>")) + "</ArrayOfString>";
            set("NumberOfPipeManagers", "1");
            set("PipeManagerNames", list(new[] { Pipe }));
            set("ESEInstanceNames", list(new[] { Path.Combine(Dir, "ConfigInstance") }));
            set("ESEDBNames", list(new[] { db }));
            set("RequestProcessors", list(new[] { Path.Combine(bin, "QuariTo.DataManager.Processor.dll") }));
            set("RequestProcessorNamespace", list(new[] { "QuariTo.DataManager.Processor.RequestProcessor" }));
            set("DebugLogFilename", Path.Combine(Dir, "DataManager.xml"));
            set("TcpListenerPort", "0");
            set("IpcListenerPort", new Random().Next(20000, 40000).ToString());
            set("RemotePort", new Random().Next(40000, 60000).ToString());
            set("RemoteAssemblies", list(new[] { Path.Combine(bin, "QuariTo.Registry.dll") }));
            set("RemoteClasses", list(new[] { "QuariTo.Registry.RemoteRegistryAccess" }));
            set("RemoteObjectMode", list(new[] { "SingleCall" }));
            set("RemoteObjectMarshal", list(new[] { "false" }));
            set("RemoteObjectDataSessionManager", list(new[] { "0" }));
            string exe = Path.Combine(Dir, "AlbeNix.Signatures.DataManager.exe");
            File.Copy(Path.Combine(bin, "QuariTo.DataManager.exe"), exe);
            doc.Save(exe + ".config");
            ProcessStartInfo psi = new ProcessStartInfo("mono", "\"" + exe + "\" /debug") { UseShellExecute = false, RedirectStandardInput = true, RedirectStandardOutput = true };
            psi.EnvironmentVariables["MONO_PATH"] = bin;
            _dataManager = Process.Start(psi);
            Assert.Contains("running", _dataManager.StandardOutput.ReadLine());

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
            foreach (KeyValuePair<string, string> kv in _saved)
                RegistryAccess.SetLMValue(ProductTypeEnum.Signatures, kv.Key, kv.Value);
            _dataManager.StandardInput.WriteLine();
            if (!_dataManager.WaitForExit(30000)) _dataManager.Kill();
            try { Directory.Delete(Dir, true); } catch (IOException) { }
        }

        // The installation node as frmMain.CreateNode makes it for the local computer.
        public IAlbeNixSignaturesInstallation Installation(bool administrator)
        {
            AlbeNixSignaturesComputer computer = new AlbeNixSignaturesComputer(_root, administrator, ProductTypeEnum.Signatures, "%LOCAL%", "127.0.0.1",
                new AlbeNixSignaturesPipeNames(Pipe), 0, null, new Log("SignaturesAdminTests", Path.Combine(Dir, "admin.log"), "1MB"));
            IInstallation installation = computer.Installations.Single();
            Node node = new Node(installation.Name);
            _root.Items.Add(node);
            AlbeNixSignaturesInstallation pi = new AlbeNixSignaturesInstallation(installation, node, computer.AdministratorPermissions);
            node.Tag = pi;
            return pi;
        }

        // Connects with the given credentials and no licence key: the evaluation dialog that the
        // licence check opens is closed unanswered. Returns whether it was shown.
        public bool Connect(IAlbeNixSignaturesInstallation installation, string user, string password)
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
            try
            {
                installation.Connect(new Credentials(CredentialsTypeEnum.Windows, user, password), ConnectionOptionsEnum.None);
            }
            finally
            {
                timer.Dispose();
            }
            return evaluationShown;
        }

        // One installation connected through the internal login, shared by the tests of the collection.
        public IAlbeNixSignaturesInstallation Connected()
        {
            if (_connected == null)
            {
                IAlbeNixSignaturesInstallation installation = Installation(false);
                Connect(installation, "operator", "internal");
                _connected = installation;
            }
            return _connected;
        }
    }
}
