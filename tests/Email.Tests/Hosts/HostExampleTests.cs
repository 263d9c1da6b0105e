using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Xml;
using AlbeNix.Email.Engine.HostExample;
using QuariTo.AlbeNix.Email.Common;
using QuariTo.AlbeNix.Email.Common.Settings;
using QuariTo.Common;
using Xunit;

namespace Email.Tests.Hosts
{
    /// <summary>
    /// The Exchange 2003 sink and the Exchange 2007 agents driven by the host example, talking to a
    /// DataManager of their own (fresh databases from Utilities, a pipe of its own).
    /// </summary>
    [Collection("DataManager on the remoting port")]
    public class HostExampleTests : IDisposable
    {
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "hosts-tests-" + Guid.NewGuid().ToString("N"));
        private readonly string _pickup;
        private readonly string _pipe = "HOSTTESTS" + Guid.NewGuid().ToString("N");
        private readonly string _savedPipe = Settings.Default.ConfigurationPipeName;
        private readonly Process _dataManager;
        private const string Clean = "From: Alice <alice@example.org>\r\nTo: Bob <bob@example.com>\r\nSubject: Clean message\r\n" +
            "MIME-Version: 1.0\r\nContent-Type: text/plain\r\n\r\nHello Bob.\r\n";

        public HostExampleTests()
        {
            string bin = AppDomain.CurrentDomain.BaseDirectory, data = Path.Combine(_dir, "Data");
            _pickup = Path.Combine(_dir, "Pickup");
            Directory.CreateDirectory(data);
            Directory.CreateDirectory(_pickup);
            foreach (string option in new[] { "/d", "/e", "/h" })
                Run(Path.Combine(bin, "AlbeNix.Email.Utilities.exe"), option + " \"" + data + "\"");
            Run(Path.Combine(bin, "AlbeNix.Email.Utilities.exe"), "/i \"" + data + "\" Main Main en-US");

            // the three pipe managers (email, history, events) on pipes and databases of their own;
            // remoting stays on the configured port, as the processor reads the product's paths through it
            XmlDocument doc = new XmlDocument();
            doc.Load(Path.Combine(bin, "QuariTo.DataManager.exe.config"));
            Action<string, string[]> set = (name, items) => doc.SelectSingleNode("//setting[@name='" + name + "']/value").InnerXml =
                items.Length == 1 ? items[0] : "<ArrayOfString><string>" + string.Join("</string><string>", items) + "</string></ArrayOfString>";
            set("PipeManagerNames", new[] { _pipe, _pipe + "H", _pipe + "E" });
            set("ESEInstanceNames", new[] { "Config", "History", "Events" }.Select(n => Path.Combine(_dir, n + "Instance")).ToArray());
            set("ESEDBNames", new[] { "Email", "History", "Events" }.Select(n => Path.Combine(data, "AlbeNix" + n + ".edb")).ToArray());
            set("RequestProcessors", new[] { Path.Combine(bin, "AlbeNix.Email.Engine.dll"), "0", "0" });
            set("DebugLogFilename", new[] { Path.Combine(_dir, "DataManager.xml") });
            set("TcpListenerPort", new[] { "0" });
            set("IpcListenerPort", new[] { new Random().Next(20000, 60000).ToString() });
            string exe = Path.Combine(_dir, "QuariTo.DataManager.exe");
            File.Copy(Path.Combine(bin, "QuariTo.DataManager.exe"), exe);
            doc.Save(exe + ".config");
            ProcessStartInfo psi = new ProcessStartInfo("mono", "\"" + exe + "\" /debug") { UseShellExecute = false, RedirectStandardInput = true, RedirectStandardOutput = true };
            psi.EnvironmentVariables["MONO_PATH"] = bin;
            _dataManager = Process.Start(psi);
            Assert.Contains("running", _dataManager.StandardOutput.ReadLine());
            // both hosts take the DataManager's pipe from the settings (the 2003 sink unless its binding names one)
            Settings.Default.ConfigurationPipeName = _pipe;
        }

        private static void Run(string exe, string args)
        {
            using (Process p = Process.Start(new ProcessStartInfo("mono", "\"" + exe + "\" " + args) { UseShellExecute = false, RedirectStandardOutput = true }))
            {
                p.StandardOutput.ReadToEnd();
                p.WaitForExit();
            }
        }

        public void Dispose()
        {
            Settings.Default.ConfigurationPipeName = _savedPipe;
            if (!_dataManager.HasExited) _dataManager.StandardInput.WriteLine();
            if (!_dataManager.WaitForExit(20000)) _dataManager.Kill();
            try { Directory.Delete(_dir, true); } catch { }
        }

        private string Deliver(Func<string, int> host)
        {
            string eml = Path.Combine(_dir, "in.eml");
            File.WriteAllText(eml, Clean);
            Assert.Equal(0, host(eml));
            // with no licence key the installation is an evaluation that has expired: the DataManager
            // stops at its gate and processes nothing, and the host delivers the message as it came
            string text = ReadShared(Path.Combine(_dir, "DataManager.xml"));
            Assert.Contains("Eval:True", text);
            Assert.Contains("ProcessSmtpCommand: No valid product license found, skipping", text);
            Assert.DoesNotContain("PostCategorizeCommandProcessor: Started processing", text);
            return File.ReadAllText(Directory.GetFiles(_pickup).Single());
        }

        private static string ReadShared(string file)
        {
            using (StreamReader log = new StreamReader(new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
                return log.ReadToEnd();
        }

        [Fact]
        public void Exchange2003SinkDeliversACleanMessageWithOrWithoutTheDataManager()
        {
            string delivered = Deliver(eml => Program.Run2003(eml, "192.0.2.10", "mx.example.org", "alice@example.org", new[] { "bob@example.com" }, _pickup));
            Assert.StartsWith("X-sender:alice@example.org\r\nX-receiver:bob@example.com\r\n", delivered);
            Assert.Contains("Subject: Clean message", delivered);

            // with the DataManager stopped the sink lets the message through unfiltered
            _dataManager.StandardInput.WriteLine();
            Assert.True(_dataManager.WaitForExit(20000));
            Assert.Equal(0, Program.Run2003(Path.Combine(_dir, "in.eml"), "192.0.2.10", "mx.example.org", "alice@example.org", new[] { "bob@example.com" }, _pickup));
            Assert.Equal(2, Directory.GetFiles(_pickup).Length);
        }

        [Fact]
        public void Exchange2007AgentsDeliverACleanMessage()
        {
            string delivered = Deliver(eml => Program.Run2007(eml, "192.0.2.10", "mx.example.org", "alice@example.org", new[] { "bob@example.com" }, _pickup));
            Assert.StartsWith("X-sender:alice@example.org\r\nX-receiver:bob@example.com\r\n", delivered);
            // the agent stamps the message it has processed, so a second pass skips it
            Assert.Contains("X-AlbeNix-Fork:", delivered);
            Assert.Contains("Hello Bob.", delivered);
            // the agent's log gives the size of the message (under 1 KB) in kilobytes
            string sinkLog = ReadShared(Path.Combine(ProductInformation.GetPath(ProductTypeEnum.Officer, AlbeNixPathEnum.ProductEventLogs), Settings.Default.SinkLogFilename));
            Assert.EndsWith("Size: 1KB", sinkLog.Split('\n').Last(l => l.Contains("OnRoutedMessageHandler: Size:")).TrimEnd());
        }
    }
}
