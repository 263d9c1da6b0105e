using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Xml;
using Microsoft.Isam.Esent.Interop;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Engine.Common;
using QuariTo.Common;
using QuariTo.Data;
using QuariTo.Data.Common;
using QuariTo.DataManager.Processor;
using QuariTo.Logging;
using Xunit;

namespace Email.Tests.DataManager
{
    public class DataManagerTests : IDisposable
    {
        private class PipeTable : BaseTable
        {
            public PipeTable(string pipe, string table) : base(new ProcessorComputer(ProductTypeEnum.Officer, ".", 0), pipe, table) { }
        }

        private readonly string _dir = Path.Combine(Path.GetTempPath(), "dm-tests-" + Guid.NewGuid().ToString("N"));
        private readonly string _db;

        public DataManagerTests()
        {
            Directory.CreateDirectory(_dir);
            _db = Path.Combine(_dir, "AlbeNixEmail.edb");
            AlbeNixDB.CreateDatabase(_db);
        }

        public void Dispose()
        {
            try { Directory.Delete(_dir, true); } catch { }
        }

        // The DataManager's console start beside its settings, with its files in the test folder,
        // one pipe manager on a pipe of its own and no remoting, so that it runs beside a service.
        internal static Process StartDataManager(string dir, string db, string pipe, int tcpPort = 0)
        {
            string bin = AppDomain.CurrentDomain.BaseDirectory;
            XmlDocument doc = new XmlDocument();
            doc.Load(Path.Combine(bin, "QuariTo.DataManager.exe.config"));
            Action<string, string> set = (name, value) => doc.SelectSingleNode("//setting[@name='" + name + "']/value").InnerXml = value;
            Func<string, string> list = item => "<ArrayOfString><string>" + item + "</string></ArrayOfString>";
            set("NumberOfPipeManagers", "1");
            set("PipeManagerNames", list(pipe));
            set("ESEInstanceNames", list(Path.Combine(dir, "ConfigInstance")));
            set("ESEDBNames", list(db));
            set("RequestProcessors", list(Path.Combine(bin, "AlbeNix.Email.Engine.dll")));
            set("DebugLogFilename", Path.Combine(dir, "DataManager.xml"));
            set("TcpListenerPort", tcpPort.ToString());
            set("IpcListenerPort", new Random().Next(20000, 60000).ToString());
            XmlElement migration = (XmlElement)doc.SelectSingleNode("//setting[@name='PerformanceMonitor']").CloneNode(true);
            migration.SetAttribute("name", "MigrationMode");
            migration["value"].InnerText = "True";
            doc.SelectSingleNode("//setting").ParentNode.AppendChild(migration);
            string exe = Path.Combine(dir, "QuariTo.DataManager.exe");
            File.Copy(Path.Combine(bin, "QuariTo.DataManager.exe"), exe);
            doc.Save(exe + ".config");

            ProcessStartInfo psi = new ProcessStartInfo("mono", "\"" + exe + "\" /debug") { UseShellExecute = false, RedirectStandardInput = true, RedirectStandardOutput = true };
            psi.EnvironmentVariables["MONO_PATH"] = bin;
            Process process = Process.Start(psi);
            Assert.Contains("running", process.StandardOutput.ReadLine());
            return process;
        }

        [Fact]
        public void PipeManagerWithProcessorAnswersDBCommand()
        {
            string pipe = "EMAILTESTS" + Guid.NewGuid().ToString("N");
            using (Process dataManager = StartDataManager(_dir, _db, pipe))
            {
                try
                {
                    PipeTable table = new PipeTable(pipe, "Country");
                    Dictionary<string, object> row = new Dictionary<string, object>();
                    row["Code"] = "NZ";
                    row["Name"] = "New Zealand";
                    Assert.NotNull(table.AddRow(row));
                    Assert.Contains(table.Rows, r => "New Zealand".Equals(r["Name"]));
                }
                finally
                {
                    dataManager.StandardInput.WriteLine();
                    if (!dataManager.WaitForExit(30000)) dataManager.Kill();
                }
            }
        }

        [Fact]
        public void TcpListenerAnswersTheNextClientAfterOneThatHungUpEarly()
        {
            TcpListener free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            int port = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            using (Process dataManager = StartDataManager(_dir, _db, "EMAILTESTS" + Guid.NewGuid().ToString("N"), port))
            {
                try
                {
                    // announces 100 bytes and hangs up without sending them (the listener starts on a thread of its own)
                    TcpClient early = null;
                    for (int i = 0; early == null; i++)
                        try { early = new TcpClient("127.0.0.1", port); } catch (SocketException) { if (i == 50) throw; System.Threading.Thread.Sleep(200); }
                    using (early)
                        early.GetStream().Write(BitConverter.GetBytes(100), 0, 4);

                    byte[] request = new RequestObject("DBCommand", new DBCommand(DBCommandTypeEnum.Fill, "Country", false)).Serialize();
                    using (TcpClient client = new TcpClient("127.0.0.1", port) { ReceiveTimeout = 10000 })
                    {
                        NetworkStream ns = client.GetStream();
                        ns.Write(BitConverter.GetBytes(request.Length), 0, 4);
                        ns.Write(request, 0, request.Length);
                        Assert.Equal(4, ns.Read(new byte[4], 0, 4));
                    }
                }
                finally
                {
                    dataManager.StandardInput.WriteLine();
                    if (!dataManager.WaitForExit(30000)) dataManager.Kill();
                }
            }
        }

        [Fact]
        public void ProcessorAnswersErrorsWithFailureOrNothing()
        {
            Instance instance = new Instance("dm-tests-" + Guid.NewGuid().ToString("N"));
            instance.Init();
            using (DataSessionManager dsm = new DataSessionManager(instance, _db))
            using (RequestProcessor processor = new RequestProcessor())
            {
                processor.Initalize(new Log("DataManagerTests", Path.Combine(_dir, "processor.log"), "1MB"));

                // an object name that no case handles gets no answer
                Assert.Null(processor.Process(dsm, new RequestObject("NoSuchCommand", null).Serialize()));

                // unreadable request bytes and a DB command on a missing table come back as failures
                foreach (byte[] request in new[] { new byte[] { 1, 2, 3 },
                    new RequestObject("DBCommand", new DBCommand(DBCommandTypeEnum.Fill, "NoSuchTable", false)).Serialize() })
                {
                    ReturnObject reply = ReturnObject.Deserialize(processor.Process(dsm, request), RequestFormattingTypeEnum.Binary);
                    Assert.Equal(ReturnResultEnum.Failure, reply.Result);
                    Assert.IsType<RequestErrorObject>(reply.Object);
                }
            }
        }
    }
}
