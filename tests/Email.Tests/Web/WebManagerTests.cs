using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Reflection;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;
using System.Runtime.Serialization.Formatters;
using Email.Tests.Data;
using Microsoft.Isam.Esent.Interop;
using QuariTo.AlbeNix.Email.Common;
using QuariTo.AlbeNix.Email.Common.Settings;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Events;
using QuariTo.Common;
using QuariTo.Data;
using QuariTo.Data.Common;
using QuariTo.Logging;
using QuariTo.Registry;
using Xunit;

namespace Email.Tests.Web
{
    /// <summary>The web manager served from a copy of its folder whose Web.config names the signed-in user.</summary>
    [Collection("DataManager on the remoting port")]
    public class WebManagerTests : IDisposable
    {
        private readonly string _installPath = RegistryAccess.GetLMValue(ProductTypeEnum.Officer, "InstallPath", "");
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "WebManager" + Guid.NewGuid().ToString("N"));
        private readonly Site _site;

        public WebManagerTests()
        {
            string bin = AppDomain.CurrentDomain.BaseDirectory, root = Path.Combine(bin, "..", "QuariTo.AlbeNix.Email.WebManager");
            foreach (string file in Directory.GetFiles(root, "*", SearchOption.AllDirectories))
            {
                string relative = file.Substring(root.Length + 1);
                if (relative.StartsWith("src") || relative.EndsWith(".cs") || relative.EndsWith(".csproj")) continue;
                Directory.CreateDirectory(Path.GetDirectoryName(Path.Combine(_dir, relative)));
                File.Copy(file, Path.Combine(_dir, relative));
            }
            string config = Path.Combine(_dir, "Web.config");
            File.WriteAllText(config, File.ReadAllText(config).Replace("\"DebugOverrideUser\" value=\"\"", "\"DebugOverrideUser\" value=\"LOCAL\\albenix\""));
            RegistryAccess.SetLMValue(ProductTypeEnum.Officer, "InstallPath", bin);
            _site = new Site(_dir);
        }

        public void Dispose()
        {
            _site.Dispose();
            RegistryAccess.SetLMValue(ProductTypeEnum.Officer, "InstallPath", _installPath);
            try { Directory.Delete(_dir, true); } catch (IOException) { }
        }

        [Fact]
        public void WithTheDataManagerStoppedTheUserIsSentToTheErrorPage()
        {
            using (HttpWebResponse r = _site.Get("WebManager.aspx"))
            {
                Assert.Equal(HttpStatusCode.Found, r.StatusCode);
                Assert.EndsWith("/Error.aspx", r.Headers["Location"]);
            }
        }

        [Fact]
        public void AnAdministratorIsShownTheEvents()
        {
            // The DataManager's folder items and event list, published on the remoting port as it
            // publishes them, for an installation whose administrator is the signed-in user. With
            // no key the DataManager serves no installation: the test serves this one itself.
            using (EmailDatabase db = new EmailDatabase())
            {
                using (TableAdminUser t = new TableAdminUser(db.Installation, db.Dsm))
                    t.AddUser(db.User, "LOCAL\\albenix", true);
                string file = Path.Combine(_dir, "AlbeNixEvents.edb");
                AlbeNixDB.CreateEventDatabase(file);
                Instance instance = new Instance("WebManager" + Guid.NewGuid().ToString("N"));
                instance.Parameters.Recovery = false;
                instance.Init();
                Log log = new Log("WebManager", Path.Combine(_dir, "lists.log"), "1MB");
                EventListEx events = new EventListEx(log, new DataSessionManager(instance, file));
                events.Add(db.Installation.Id, DateTime.Now, AlbeNixComponentEnum.Processor, EventTypeEnum.Error, "Disk full", null, Guid.NewGuid());
                MarshalByRefObject items = (MarshalByRefObject)Activator.CreateInstance(
                    Type.GetType("QuariTo.AlbeNix.Email.Monitoring.Folders.MonitoringFolderItems, AlbeNix.Email.Monitoring.Folders", true), log, db.Dsm);
                ((List<IInstallation>)items.GetType().GetField("_instances", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(items)).Add(db.Installation);
                TcpServerChannel channel = new TcpServerChannel("WebManagerTests", Settings.Default.RemotePort,
                    new BinaryServerFormatterSinkProvider { TypeFilterLevel = TypeFilterLevel.Low });
                ChannelServices.RegisterChannel(channel, false);
                try
                {
                    RemotingServices.Marshal(items, items.GetType().ToString());
                    RemotingServices.Marshal(events, events.GetType().ToString());
                    Assert.Contains("Disk full", _site.Text("EventHistory.aspx"));
                }
                finally
                {
                    RemotingServices.Disconnect(items);
                    RemotingServices.Disconnect(events);
                    ChannelServices.UnregisterChannel(channel);
                    ((IRemoteObjectShutdown)items).Shutdown();
                }
            }
        }
    }
}
