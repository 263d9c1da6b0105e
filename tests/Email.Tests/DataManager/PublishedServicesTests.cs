using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;
using System.Text.RegularExpressions;
using System.Xml;
using QuariTo.AlbeNix.Email.AntiVirus;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.History;
using QuariTo.Common;
using QuariTo.Registry;
using Xunit;

namespace Email.Tests.DataManager
{
    // The DataManager's console start with its shipped configuration, its three databases in the
    // test folder and its remoting on a free port: what it publishes there.
    public class PublishedServicesTests : IDisposable
    {
        private class ClientHistory : MarshalByRefObject, IEnumerable<IHistoryEx>
        {
            public IEnumerator<IHistoryEx> GetEnumerator() { return new List<IHistoryEx>().GetEnumerator(); }
            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() { return GetEnumerator(); }
        }

        private readonly string _dir = Path.Combine(Path.GetTempPath(), "dm-published-" + Guid.NewGuid().ToString("N"));
        private readonly string _installPath = RegistryAccess.GetLMValue(ProductTypeEnum.Officer, "InstallPath", "");

        public PublishedServicesTests()
        {
            Directory.CreateDirectory(_dir);
            // the remoted assemblies and the Email settings are found in the install folder
            RegistryAccess.SetLMValue(ProductTypeEnum.Officer, "InstallPath", AppDomain.CurrentDomain.BaseDirectory);
        }

        public void Dispose()
        {
            RegistryAccess.SetLMValue(ProductTypeEnum.Officer, "InstallPath", _installPath);
            try { Directory.Delete(_dir, true); } catch { }
        }

        [Fact]
        public void GreylistingAndTheAntiVirusEnginesArePublishedAndGreylistingStopsAtItsLicenceCheck()
        {
            string bin = AppDomain.CurrentDomain.BaseDirectory, log = Path.Combine(_dir, "DataManager.xml");
            string[] dbs = { Path.Combine(_dir, "AlbeNixEmail.edb"), Path.Combine(_dir, "AlbeNixHistory.edb"), Path.Combine(_dir, "AlbeNixEvents.edb") };
            AlbeNixDB.CreateDatabase(dbs[0]);
            AlbeNixDB.CreateHistoryDatabase(dbs[1]);
            AlbeNixDB.CreateEventDatabase(dbs[2]);
            TcpListener free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            int port = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();

            XmlDocument doc = new XmlDocument();
            doc.Load(Path.Combine(bin, "QuariTo.DataManager.exe.config"));
            Action<string, string> set = (name, value) => doc.SelectSingleNode("//setting[@name='" + name + "']/value").InnerXml = value;
            Func<string[], string> list = items => "<ArrayOfString><string>" + string.Join("</string><string>", items) + "</string></ArrayOfString>";
            string pipe = "PUBLISHED" + Guid.NewGuid().ToString("N");
            set("PipeManagerNames", list(new[] { pipe, pipe + "H", pipe + "E" }));
            set("ESEInstanceNames", list(new[] { Path.Combine(_dir, "Config"), Path.Combine(_dir, "History"), Path.Combine(_dir, "Events") }));
            set("ESEDBNames", list(dbs));
            set("RequestProcessors", list(new[] { Path.Combine(bin, "AlbeNix.Email.Engine.dll"), "0", "0" }));
            set("DebugLogFilename", log);
            set("RemotePort", port.ToString());
            set("TcpListenerPort", "0");
            set("IpcListenerPort", new Random().Next(20000, 60000).ToString());
            string exe = Path.Combine(_dir, "QuariTo.DataManager.exe");
            File.Copy(Path.Combine(bin, "QuariTo.DataManager.exe"), exe);
            doc.Save(exe + ".config");

            ProcessStartInfo psi = new ProcessStartInfo("mono", "\"" + exe + "\" /debug") { UseShellExecute = false, RedirectStandardInput = true, RedirectStandardOutput = true };
            psi.EnvironmentVariables["MONO_PATH"] = bin;
            using (Process dataManager = Process.Start(psi))
            {
                try
                {
                    Assert.Contains("running", dataManager.StandardOutput.ReadLine());
                    IComputer computer = new Computer(ProductTypeEnum.Officer, "127.0.0.1", port);
                    // the console's greylist page and the BitDefender pad (AlbeNix.Email.Admin.Component.AntiVirus.BitDefender) reach these over remoting
                    Type maintenance = Type.GetType("QuariTo.AlbeNix.Email.GreyListing.GreylistMaintenance, AlbeNix.Email.Greylisting", true);
                    ((IGreylistMaintenance)RemoteUtils.Connect(computer, maintenance, false)).Reload();
                    Assert.Equal(AntiVirusEngineTypeEnum.BitDefender, ((IAntiVirusEngine)RemoteUtils.Connect(computer, typeof(BitDefenderAntiVirusEngine), false)).Type);
                    Assert.Equal(AntiVirusEngineTypeEnum.Kaspersky, ((IAntiVirusEngine)RemoteUtils.Connect(computer, typeof(KasperskyAntiVirusEngine), false)).Type);
                    // the remoted classes take values only: a client's list handed by reference is refused, even where the client could be called back
                    TcpServerChannel callback = new TcpServerChannel("PublishedServicesTests", 0);
                    ChannelServices.RegisterChannel(callback, false);
                    try { Assert.Throws<System.Security.SecurityException>(() => ((IHistoryListEx)RemoteUtils.Connect(computer, typeof(HistoryListEx), false)).CutList(new ClientHistory(), 0, 1)); }
                    finally { ChannelServices.UnregisterChannel(callback); }
                }
                finally
                {
                    dataManager.StandardInput.WriteLine();
                    if (!dataManager.WaitForExit(30000)) dataManager.Kill();
                }
            }

            // with no key the maintenance finds no licensed installation, at the start and at the reload
            string text = File.ReadAllText(log);
            Assert.Equal(2, Regex.Matches(text, "No valid license found for greylisting maintenance").Count);
            foreach (string published in new[] { "GreyListing.TripletManager", "GreyListing.GroupManager", "GreyListing.ElementManager", "GreyListing.GreyList", "GreyListing.Common.Config", "BayesianFilter.Analyzer" })
                Assert.Contains(published + ")", text);
        }
    }
}
