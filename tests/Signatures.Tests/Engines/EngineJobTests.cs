using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;
using System.Runtime.Serialization.Formatters;
using System.Text;
using System.Threading;
using Google.Contacts;
using Google.GData.Apps.GoogleMailSettings;
using Google.GData.Client;
using Microsoft.Exchange.WebServices.Data;
using QuariTo.AlbeNix.Signatures.Common;
using QuariTo.AlbeNix.Signatures.Common.Settings;
using QuariTo.AlbeNix.Signatures.Data.Common;
using QuariTo.AlbeNix.Signatures.Engine.GoogleApps;
using QuariTo.AlbeNix.Signatures.Engine.Office365;
using QuariTo.AlbeNix.Signatures.Engine.Sisa;
using QuariTo.Common;
using QuariTo.Logging;
using QuariTo.Registry;
using Signatures.Tests.Data;
using Xunit;
using User = QuariTo.AlbeNix.Signatures.Data.Common.User;

namespace Signatures.Tests.Engines
{
    /// <summary>
    /// A stored rule with one user, run through the steps an engine worker takes for each user:
    /// resolve, merge the template, hand it to the updater.
    /// </summary>
    public class EngineJobTests : IDisposable
    {
        private static int _sisaPort;
        private readonly SignaturesDatabase _db = new SignaturesDatabase();
        private readonly User _admin = new User("setup");
        private readonly Log _log;
        private readonly string _year = DateTime.Now.ToString("yyyy");

        public EngineJobTests()
        {
            RegistryAccess.SetLMValue(ProductTypeEnum.Signatures, "InstallPath", AppDomain.CurrentDomain.BaseDirectory);
            _log = new Log("EngineJobTests", Path.Combine(_db.Dir, "engines.xml"), "1MB", LogFormatEnum.Xml);
        }

        public void Dispose() { _db.Dispose(); }

        private IRuleUser StoreRule(RuleTypeEnum type, string email, string account, UserPathTypeEnum pathType, string path)
        {
            using (TableAdminFolder folders = new TableAdminFolder(_db.Installation, _db.Dsm))
            using (TableRule rules = new TableRule(folders))
            using (TableTemplate templates = new TableTemplate(folders))
            using (TableMergeField fields = new TableMergeField(folders))
            using (TableRuleUser users = new TableRuleUser(folders))
            {
                fields.AddMergeField(_admin, "Full Name", MergeFieldTypeEnum.User, "CN");
                fields.AddMergeField(_admin, "Today", MergeFieldTypeEnum.DateTime, "PP_DATE");
                IAdminFolder folder = folders.AddAdminFolder(_admin, null, "Rules", "Rules", "", false, false);
                ITemplate template = templates.AddTemplate(_admin, folder, "Standard", "", TemplateTypeEnum.Signature, TemplateFormatEnum.HtmlAndPlainText,
                    TemplateBodyOrientationEnum.LeftToRight, Encoding.UTF8, Encoding.UTF8, Encoding.UTF8, Encoding.UTF8, "",
                    "<b>%[]Full Name[Staff]%</b> %[]Today[yyyy]%%[, ]Unknown[]%", "", "%[]Full  Name[Staff]%, %[]Today[yyyy]%",
                    TemplateFontOptionsEnum.Default, new Font(FontFamily.GenericSansSerif, 10f), Color.FromArgb(0x12, 0x34, 0x56));
                RuleUpdateSettingsEx daily = new RuleUpdateSettingsEx(true, RuleUpdateTypeEnum.Daily, new HourMinute("0000"), new HourMinute("0000"),
                    new Weekdays("1111111"), DayOfWeek.Monday, RuleUpdateMonthTypeEnum.DayNumber, 1, MonthWeekEnum.First, DayOfWeek.Monday, new Months("111111111111"), false);
                IRule rule = rules.AddRule(_admin, folder, "Staff", "", type, true, false, template, null, daily);
                users.AddRuleUser(_admin, rule, UserTypeEnum.User, RuleUserScopeEnum.Include, "Ann Able", Guid.NewGuid(), email, account, pathType, null, path, null, PathScopeEnum.Base, UserOptionsEnum.None);
            }
            using (TableRule rules = new TableRule(_db.Installation, _db.Dsm))
            using (TableRuleUser users = new TableRuleUser(rules))
                return users.RuleUsers(rules.GetRuleByType(type)[0])[0];
        }

        private ISerializableTemplate Merge(IRuleUser user, IComponentOptions options)
        {
            using (TableRuleUser users = new TableRuleUser(_db.Installation, _db.Dsm))
                return user.Rule.NewTemplate.ToSerializableTemplate(true, _log, new TableMergeField(users), user, options, false, null, null);
        }

        private static ExchangeUpdater ConnectSisa()
        {
            // published as the Sisa service publishes it; reached as the Exchange engine reaches it
            if (_sisaPort == 0)
            {
                BinaryServerFormatterSinkProvider provider = new BinaryServerFormatterSinkProvider { TypeFilterLevel = TypeFilterLevel.Full };
                TcpServerChannel channel = new TcpServerChannel(new Hashtable { { "name", "EngineJobTests.Sisa" }, { "port", 0 } }, provider);
                ChannelServices.RegisterChannel(channel, false);
                RemotingConfiguration.RegisterWellKnownServiceType(typeof(ExchangeUpdater), typeof(ExchangeUpdater).ToString(), WellKnownObjectMode.Singleton);
                _sisaPort = new Uri(channel.GetChannelUri()).Port;
            }
            return (ExchangeUpdater)RemoteUtils.Connect(new Computer(ProductTypeEnum.Exchange, "127.0.0.1", _sisaPort), typeof(ExchangeUpdater), false);
        }

        [Fact]
        public void ExchangeRuleThroughSisaWritesTheMergedSignatureIntoTheMailboxOwaOptions()
        {
            IRuleUser ann = StoreRule(RuleTypeEnum.Exchange, "ann@corp.example", "ann-sisa", UserPathTypeEnum.ActiveDirectory, "LDAP://127.0.0.1:1/CN=Ann,DC=corp,DC=example");
            ExchangeService mailbox = new ExchangeService(ExchangeVersion.Exchange2010) { Url = new Uri("https://127.0.0.1/EWS/exchange.asmx") };
            mailbox.ImpersonatedUserId = new ImpersonatedUserId(ConnectingIdType.SmtpAddress, "ann@corp.example");
            new UserConfiguration(mailbox).Save("OWA.UserOptions", new FolderId(WellKnownFolderName.Root));
            ISerializableTemplate template = Merge(ann, null);

            string error;
            Assert.True(ConnectSisa().Update(ann.ToSerializableRuleUser(), template, ExchangeVersionEnum.Exch2010, new List<string>(), "https://127.0.0.1/EWS/exchange.asmx", out error), error);

            // no directory value: the field's fallback; the date field takes its suffix as format
            IDictionary<string, object> owa = UserConfiguration.Stored("ann@corp.example", "OWA.UserOptions", WellKnownFolderName.Root);
            Assert.Equal("<b>Staff</b> " + _year, owa["signaturehtml"]);
            Assert.Equal("Staff, " + _year, owa["signaturetext"]);
            Assert.Equal(true, owa["autoaddsignature"]);
            Assert.Equal("#123456", owa["composefontcolor"]);
        }

        [Fact]
        public void SisaReportsAMailboxItCannotReachInsteadOfThrowing()
        {
            IRuleUser ann = StoreRule(RuleTypeEnum.Exchange, "nobody@corp.example", "nobody-sisa", UserPathTypeEnum.ActiveDirectory, "LDAP://127.0.0.1:1/CN=Nobody,DC=corp,DC=example");
            string error;
            Assert.False(ConnectSisa().Update(ann.ToSerializableRuleUser(), Merge(ann, null), ExchangeVersionEnum.Exch2010, null, "https://127.0.0.1/EWS/exchange.asmx", out error));
            Assert.Contains("not found", error);
        }

        [Fact]
        public void GoogleAppsRuleGivesTheUserTheSignatureWithTheirProfileName()
        {
            Contact profile = new Contact();
            profile.Name.FullName = "Ann B. Able";
            new ContactsRequest(new RequestSettings("test", "admin", "x")).Insert(new Uri("https://www.google.com/m8/feeds/profiles/domain/ga-job.example/full/annable"), profile);
            IGoogleAppsOptions options = new GoogleAppsOptions("ga-job.example", new Credentials(CredentialsTypeEnum.Password, "admin@ga-job.example", "secret"));
            IRuleUser ann = StoreRule(RuleTypeEnum.GoogleApps, "annable@ga-job.example", "annable", UserPathTypeEnum.GoogleApps, "");

            IRuleUser resolved = ann.ResolveAll(options, null)[0];
            string error;
            Assert.True(GoogleAppsUpdater.Update(resolved.ToSerializableRuleUser(), Merge(resolved, options), options, out error), error);

            Assert.Equal("<b>Ann B. Able</b> " + _year, GoogleMailSettingsService.Signatures["annable@ga-job.example"]);
        }

        [Fact]
        public void Office365CreatesMissingOwaOptionsAndStopsWhereAutodiscoverCannotBeReached()
        {
            IOffice365Options options = new Office365Options(null, new Credentials(CredentialsTypeEnum.Basic, "admin@tenant.example", "secret"));
            IRuleUser olga = StoreRule(RuleTypeEnum.Office365, "olga@tenant.example", "olga@tenant.example", UserPathTypeEnum.Office365, "");
            ISerializableTemplate template = Merge(olga.ResolveAll(null, options)[0], options);
            string error;

            Assert.False(Office365Updater.Update(_log, olga.ToSerializableRuleUser(), template, options, out error));
            Assert.Contains("autodiscover", error);

            CommonSettings.Office365.Office365AutodiscoverOverrideList["olga@tenant.example"] = "https://127.0.0.1/EWS/exchange.asmx";
            Assert.True(Office365Updater.Update(_log, olga.ToSerializableRuleUser(), template, options, out error), error);
            Assert.Equal("<b>Staff</b> " + _year, UserConfiguration.Stored("olga@tenant.example", "OWA.UserOptions", WellKnownFolderName.Root)["signaturehtml"]);
        }

        [Fact]
        public void WithoutALicenceTheProcessorLeavesADueRuleAlone()
        {
            IGoogleAppsOptions options = new GoogleAppsOptions("ga-nolic.example", new Credentials(CredentialsTypeEnum.Password, "admin@ga-nolic.example", "secret"));
            using (TableSettings settings = new TableSettings(_db.Installation, _db.Dsm))
                settings.UpdateSetting(_admin, SettingTypeEnum.Global, "PPS_GOOGLEAPPS_OPTIONS", SettingVersionEnum.Version1, options);
            StoreRule(RuleTypeEnum.GoogleApps, "ann@ga-nolic.example", "ann", UserPathTypeEnum.GoogleApps, "");

            QuariTo.AlbeNix.Signatures.Engine.GoogleApps.Processor processor = new QuariTo.AlbeNix.Signatures.Engine.GoogleApps.Processor(_log, _db.Dsm);
            Thread.Sleep(1500);
            processor.Shutdown();

            Assert.False(GoogleMailSettingsService.Signatures.ContainsKey("ann@ga-nolic.example"));
            using (TableRule rules = new TableRule(_db.Installation, _db.Dsm))
            {
                bool scheduled;
                Assert.True(rules.RunRuleNow(rules.GetRuleByType(RuleTypeEnum.GoogleApps)[0], out scheduled) && scheduled);
            }
        }
    }
}
