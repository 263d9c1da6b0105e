using System;
using System.Collections.Generic;
using System.Configuration;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;
using System.Text;
using System.Threading;
using AlbeNix.Signatures.Client.Outlook._2010.AddIn;
using Microsoft.Isam.Esent.Interop;
using Microsoft.Win32;
using QuariTo.AlbeNix.Signatures.Client.Outlook;
using QuariTo.AlbeNix.Signatures.Common;
using QuariTo.AlbeNix.Signatures.Common.Settings;
using QuariTo.AlbeNix.Signatures.Data.Common;
using QuariTo.AlbeNix.Signatures.Events;
using QuariTo.Common;
using QuariTo.Data;
using QuariTo.Data.Common;
using QuariTo.Logging;
using QuariTo.Registry;
using Signatures.Tests.Data;
using Xunit;
using User = QuariTo.AlbeNix.Signatures.Data.Common.User;

namespace Signatures.Tests.Outlook
{
    using Processor = QuariTo.AlbeNix.Signatures.Engine.Outlook.Processor;

    /// <summary>
    /// The Outlook clients (the service and the add-in) against the server's ClientAccess service on
    /// loopback, hosted by the Outlook engine and published with the event list as the DataManager
    /// publishes them. The engine builds pending updates only for licensed installations, so the test
    /// gives it the state such a pass leaves: the installation, and ann's update for a stored rule.
    /// </summary>
    public class ClientTests : IDisposable
    {
        private const string MailSettings = @"\Software\Microsoft\Office\14.0\Common\MailSettings";
        private readonly SignaturesDatabase _db = new SignaturesDatabase();
        private readonly string _sid = "S-1-5-21-" + new Random().Next(1000000) + "-1002";
        private readonly string _home = Path.Combine(Path.GetTempPath(), "Signatures.Tests.home." + Guid.NewGuid().ToString("N"), Environment.UserName);
        private readonly TcpServerChannel _channel;
        private readonly Processor _processor;
        private readonly DataSessionManager _eventsDsm;
        private readonly EventListEx _events;

        public ClientTests()
        {
            RegistryAccess.SetLMValue(ProductTypeEnum.Signatures, "InstallPath", AppDomain.CurrentDomain.BaseDirectory);
            _channel = new TcpServerChannel("OutlookClientTests", CommonSettings.Default.RemotePort);
            ChannelServices.RegisterChannel(_channel, false);
            Log log = new Log("OutlookClientTests", Path.Combine(_db.Dir, "outlook.xml"), "1MB", LogFormatEnum.Xml);
            _processor = new Processor(log, _db.Dsm);
            RemotingServices.Marshal(_processor, typeof(Processor).ToString());
            string events = Path.Combine(_db.Dir, "AlbeNixSignaturesEvents.edb");
            AlbeNixDB.CreateEventDatabase(events);
            Instance instance = new Instance("SignaturesEvents" + Guid.NewGuid().ToString("N"));
            instance.Parameters.Recovery = false;
            instance.Init();
            _eventsDsm = new DataSessionManager(instance, events);
            _events = new EventListEx(log, _eventsDsm);
            RemotingServices.Marshal(_events, typeof(EventListEx).ToString());

            IRuleUser ann = StoreRule();
            DateTime now = DateTime.Now;
            IClientUpdate update = new ClientUpdate(ann.Rule.Id, ann.Rule.Name, now.AddTicks(-(now.Ticks % TimeSpan.TicksPerSecond)),
                Common.ClientUpdateTests.Template("Sig", TemplateFontOptionsEnum.Update, null), null);
            // once the engine's first pass (no licensed installation) is over and it sleeps
            while ((Field<Thread>("_workerThread").ThreadState & ThreadState.WaitSleepJoin) == 0)
                Thread.Sleep(50);
            Field<List<IInstallation>>("_instances").Add(_db.Installation);
            Field<Dictionary<IRuleUser, IClientUpdate>>("_pendingUpdates").Add(ann, update);

            Directory.CreateDirectory(_home);
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Microsoft\Windows NT\CurrentVersion\ProfileList\" + _sid))
            {
                key.SetValue("ProfileImagePath", _home);
                key.SetValue("RefCount", 1);
                key.SetValue("PPOSUserOverride", "ann@example.com");
            }
            using (RegistryKey key = Registry.Users.CreateSubKey(_sid + @"\Software\Microsoft\Windows\CurrentVersion\Explorer\Shell Folders"))
                key.SetValue("AppData", Path.Combine(_home, "Roaming"));
            Registry.Users.CreateSubKey(_sid + MailSettings).Close();
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\QuariTo\AlbeNix\Signatures client"))
                key.SetValue("LogPath", _db.Dir);
        }

        public void Dispose()
        {
            _processor.Shutdown();
            RemotingServices.Disconnect(_processor);
            RemotingServices.Disconnect(_events);
            ChannelServices.UnregisterChannel(_channel);
            Registry.LocalMachine.DeleteSubKeyTree(@"SOFTWARE\Microsoft\Windows NT\CurrentVersion\ProfileList\" + _sid, false);
            Registry.Users.DeleteSubKeyTree(_sid, false);
            Directory.Delete(Path.GetDirectoryName(_home), true);
            _eventsDsm.Dispose();
            _db.Dispose();
        }

        private static string Url
        {
            get { return String.Format("http://127.0.0.1:{0}/{1}/{2}", CommonSettings.Default.WCFOutlookPort, CommonSettings.Default.WCFOutlookUrl, CommonSettings.Default.WCFOutlookClass); }
        }

        // a client's settings, set here to the server's address on this machine
        private static ApplicationSettingsBase Settings(Type client, string settings)
        {
            return (ApplicationSettingsBase)client.Assembly.GetType(settings).GetProperty("Default").GetValue(null);
        }

        private T Field<T>(string name)
        {
            return (T)typeof(Processor).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(_processor);
        }

        private IRuleUser StoreRule()
        {
            User admin = new User("setup");
            using (TableAdminFolder folders = new TableAdminFolder(_db.Installation, _db.Dsm))
            using (TableRule rules = new TableRule(folders))
            using (TableTemplate templates = new TableTemplate(folders))
            using (TableRuleUser users = new TableRuleUser(folders))
            {
                IAdminFolder folder = folders.AddAdminFolder(admin, null, "Rules", "Rules", "", false, false);
                ITemplate template = templates.AddTemplate(admin, folder, "Sig", "", TemplateTypeEnum.Signature, TemplateFormatEnum.HtmlAndPlainText,
                    TemplateBodyOrientationEnum.LeftToRight, Encoding.UTF8, Encoding.UTF8, Encoding.UTF8, Encoding.UTF8, "", "<b>Sig</b>", "", "Sig",
                    TemplateFontOptionsEnum.Default, new Font(FontFamily.GenericSansSerif, 10f), Color.Black);
                RuleUpdateSettingsEx daily = new RuleUpdateSettingsEx(true, RuleUpdateTypeEnum.Daily, new HourMinute("0000"), new HourMinute("0000"),
                    new Weekdays("1111111"), DayOfWeek.Monday, RuleUpdateMonthTypeEnum.DayNumber, 1, MonthWeekEnum.First, DayOfWeek.Monday, new Months("111111111111"), false);
                IRule rule = rules.AddRule(admin, folder, "Staff", "", RuleTypeEnum.Outlook, true, false, template, null, daily);
                return users.AddRuleUser(admin, rule, UserTypeEnum.User, RuleUserScopeEnum.Include, "Ann Able", Guid.NewGuid(), "ann@example.com", "ann",
                    UserPathTypeEnum.ActiveDirectory, null, "", null, PathScopeEnum.Base, UserOptionsEnum.None);
            }
        }

        private void AssertAppliedAndConfirmed()
        {
            for (int i = 0; i < 300 && _events.ItemCount(_db.Installation.Id) == 0; i++)
                Thread.Sleep(100);
            IEventEx confirmed = _events.Items(_db.Installation.Id, 0, -1).Single();
            Assert.Equal(EventTypeEnum.SignatureUpdated, confirmed.Type);
            string dir = Path.Combine(_home, "Roaming", "Microsoft", "Signatures");
            Assert.Equal("<b>Sig</b> é", File.ReadAllText(Path.Combine(dir, "Sig.htm")));
            Assert.True(File.Exists(Path.Combine(dir, "Sig.rtf")));
            Assert.True(File.Exists(Path.Combine(dir, "Sig.txt")));
            using (RegistryKey key = Registry.Users.OpenSubKey(_sid + MailSettings))
                Assert.Equal("Sig", key.GetValue("NewSignature"));
        }

        [Fact]
        public void ClientServiceFetchesAppliesAndConfirmsTheSignatureOfEachLoggedOnProfile()
        {
            // as the service's own QuariTo.AlbeNix.Signatures.Client.Outlook.exe.config says, and no start-up pause
            ApplicationSettingsBase settings = Settings(typeof(Client), "QuariTo.AlbeNix.Signatures.Client.Outlook.Properties.Settings");
            settings["AlbeNix_Signatures_Client_Outlook_ClientAccessWCF_ClientAccessWCF"] = Url;
            settings["StartupPause"] = TimeSpan.Zero;
            Client service = new Client();
            service.DebugStart();
            try
            {
                AssertAppliedAndConfirmed();
            }
            finally
            {
                service.Stop();
            }
        }

        [Fact]
        public void AddInFetchesAppliesAndConfirmsTheSignatureOfTheUserOutlookRunsAs()
        {
            Settings(typeof(ThisAddIn), "AlbeNix.Signatures.Client.Outlook._2010.AddIn.Settings")["AlbeNix_Signatures_Client_Outlook_2010_AddIn_ClientAccessWCF_ClientAccessWCF"] = Url;
            ThisAddIn addIn = new ThisAddIn();
            addIn.OnStartup();
            try
            {
                AssertAppliedAndConfirmed();
            }
            finally
            {
                addIn.OnShutdown();
            }
        }
    }
}
