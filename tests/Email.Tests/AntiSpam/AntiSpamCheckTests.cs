using System;
using System.Collections.Specialized;
using System.IO;
using System.Net;
using Email.Tests.Data;
using QuariTo.AlbeNix.Email.Common;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Engine.AntiSpam;
using QuariTo.AlbeNix.Email.Engine.Common;
using QuariTo.Common;
using QuariTo.Logging;
using QuariTo.Registry;
using Xunit;
using AntiSpamCheck = QuariTo.AlbeNix.Email.Engine.AntiSpam.AntiSpam;
using Filter = QuariTo.AlbeNix.Email.Engine.Common.Filter;

namespace Email.Tests.AntiSpam
{
    /// <summary>
    /// Messages and SMTP commands through AntiSpam.Check (QuariTo.AlbeNix.Email.Engine.AntiSpam) with settings stored in a temporary
    /// AlbeNixEmail.edb, the DNS list on the test responder and the spam characteristic plug-ins
    /// loaded from bin/ by file name.
    /// </summary>
    public class AntiSpamCheckTests : IDisposable
    {
        private readonly EmailDatabase _db = new EmailDatabase();
        private readonly Log _log = new Log("AntiSpamTests", Path.GetTempPath(), "1MB", LogFormatEnum.Text, LogLevelEnum.Error, LogLockTypeEnum.None);
        private static readonly string Zone = "bl" + Guid.NewGuid().ToString("N").Substring(0, 8) + ".test";

        public AntiSpamCheckTests()
        {
            RegistryAccess.SetLMValue(ProductTypeEnum.Officer, "ASComponentPath", Path.GetDirectoryName(typeof(AntiSpamCheck).Assembly.Location));
            TestDns.A("7.113.0.203." + Zone, "127.0.0.2");
        }

        public void Dispose() { _db.Dispose(); }

        private IGenericAction Action(GenericPrimaryActionEnum primary, string data)
        {
            using (TableGenericAction t = new TableGenericAction(_db.Installation, _db.Dsm))
                return t.AddGenericAction(_db.User, _db.Folder, primary.ToString(), "", GenericActionTypeEnum.AntiSpamCategory, primary, data,
                    false, null, false, null, false, null, false, false, false, false, false, false, false, false, null);
        }

        private void Setting(string name, object data)
        {
            using (TableSettings t = new TableSettings(_db.Installation, _db.Dsm))
                t.UpdateSetting(_db.User, SettingTypeEnum.User, name, SettingVersionEnum.Settings, data);
        }

        private IGenericAction DnsList()
        {
            IGenericAction reject = Action(GenericPrimaryActionEnum.Reject, StringUtils.CreateMVString("550", "5.7.1 Listed at " + Zone));
            using (TableDnsbl t = new TableDnsbl(_db.Installation, _db.Dsm))
            using (TableDnsblReturn r = new TableDnsblReturn(_db.Installation, _db.Dsm))
            {
                IDnsbl list = t.AddDnsbl(_db.User, 1, _db.Folder, DnsblTypeEnum.IP, DnsblScopeEnum.Sender, "Test list", "", true, false, Zone, null, false);
                r.AddDnsblReturn(_db.User, list, DnsblReturnTypeEnum.Match, IPAddress.Any, IPAddress.Any, reject);
            }
            return reject;
        }

        private IGenericAction SpamChars(int threshold, params int[] scores)
        {
            IGenericAction tag = Action(GenericPrimaryActionEnum.Identify, "");
            SpamCharComponentList list = new SpamCharComponentList(threshold, tag.Id);
            string[] names = { "AddrInSubj", "ASNoTo", "IllSubj" };
            for (int i = 0; i < scores.Length; i++)
                list.Components.Add(new QuariTo.AlbeNix.Email.Data.Common.SpamCharComponent("C" + i, "AlbeNix.Email.AntiSpam.SpamChar." + names[i] + ".dll", SpamCharComponentTypeEnum.NoParameters, true, null, scores[i]));
            Setting("PPE_AS_SPAMCHAR", list);
            return tag;
        }

        private MailFromCommand Mail(string ip, string helo = "mail.example.net")
        {
            return new MailFromCommand(_db.Installation.Id, ProductTypeEnum.Officer, MailServerVersionEnum.Exchange2007, new EmailAddress("sender@example.net"), IPAddress.Parse(ip), helo, false);
        }

        private PostCatCommand Message()
        {
            return new PostCatCommand(_db.Installation.Id, ProductTypeEnum.Officer, MailServerVersionEnum.Exchange2007, new EmailAddress("sender@example.net"),
                new RecipientList("user@example.org"), "", IPAddress.Parse("198.51.100.20"), EmailMessageForkContentLocationEnumEx.Buffer, null, "");
        }

        private EmailMessageFork Check(ISmtpCommand cmd, string subject, bool withTo, params string[] order)
        {
            TestMessage m = new TestMessage { Subject = subject, From = new EmailAddress("sender@example.net"), PlainTextBody = "Hello" };
            if (withTo) m.To.Add(new EmailAddress("user@example.org"));
            return Check(cmd, m, order);
        }

        private EmailMessageFork Check(ISmtpCommand cmd, TestMessage m, params string[] order)
        {
            EmailMessageFork fork = new EmailMessageFork(ProductTypeEnum.Officer, MailServerVersionEnum.Exchange2007, new EmailMessageForkList(), EmailMessageForkTypeEnum.Original, null, EmailMessageForkContentLocationEnumEx.Buffer);
            fork.Parser = m;
            StringCollection po = new StringCollection();
            po.AddRange(order);
            using (AntiSpamCheck a = new AntiSpamCheck(_log, _db.Dsm, _db.Installation, po))
                a.Check(cmd, fork, new ProcessDocument().AddItem("TEST"));
            return fork;
        }

        [Fact]
        public void ListedSenderIsRejectedCharacteristicsTagAndCleanMailPasses()
        {
            IGenericAction reject = DnsList();
            IGenericAction tag = SpamChars(1, 1, 1, 1);

            MailFromCommand listed = Mail("203.0.113.7");
            Assert.Equal(AntiSpamStatusEnum.Spam, Check(listed, null, true, "DNSBL_SENDER").AntiSpamStatus);
            Assert.Equal(SmtpCommandResultEnum.SenderRejected, listed.Result);
            Assert.Equal(550, listed.RejectCode);
            Assert.Equal("5.7.1 Listed at " + Zone + "\r\n", listed.RejectMessage);

            foreach (string spam in new[] { "Write to me@example.com", "Hello\tthere" })
                Assert.Equal(new[] { tag.Id }, Check(Message(), spam, true, "SPAMCHAR_COMPONENTS").AntiSpamActions.ToArray());
            Assert.Equal(new[] { tag.Id }, Check(Message(), "Hello", false, "SPAMCHAR_COMPONENTS").AntiSpamActions.ToArray());

            MailFromCommand clean = Mail("203.0.113.8");
            EmailMessageFork passed = Check(clean, "Minutes of the meeting", true, "DNSBL_SENDER", "SPAMCHAR_COMPONENTS");
            Assert.Equal(AntiSpamStatusEnum.Unknown, passed.AntiSpamStatus);
            Assert.Empty(passed.AntiSpamActions);
            Assert.Equal(SmtpCommandResultEnum.None, clean.Result);
        }

        [Fact]
        public void DateAndHtmlCharacteristicsTriggerOnTheirMessages()
        {
            IGenericAction tag = Action(GenericPrimaryActionEnum.Identify, "");
            SpamCharComponentList list = new SpamCharComponentList(1, tag.Id);
            list.Components.Add(new QuariTo.AlbeNix.Email.Data.Common.SpamCharComponent("D", "AlbeNix.Email.AntiSpam.SpamChar.DateDiff.dll", SpamCharComponentTypeEnum.HasParameters, true,
                new System.Collections.Generic.List<SpamCharParameter> { new SpamCharParameter(SpamCharParameterTypeEnum.Text, "", "HR", "3", 0) }, 1));
            list.Components.Add(new QuariTo.AlbeNix.Email.Data.Common.SpamCharComponent("H", "AlbeNix.Email.AntiSpam.SpamChar.IllHtml.dll", SpamCharComponentTypeEnum.NoParameters, true, null, 1));
            list.Components.Add(new QuariTo.AlbeNix.Email.Data.Common.SpamCharComponent("I", "AlbeNix.Email.AntiSpam.SpamChar.ImgCid.dll", SpamCharComponentTypeEnum.HasParameters, true, null, 1));
            Setting("PPE_AS_SPAMCHAR", list);
            Func<string, double, TestMessage> mail = (html, hours) => new TestMessage { Subject = "Hi", From = new EmailAddress("sender@example.net"), HtmlBody = html, DateSent = DateTime.UtcNow.AddHours(hours) };

            Assert.Empty(Check(Message(), mail("<html><body>Hi</body></html>", 0), "SPAMCHAR_COMPONENTS").AntiSpamActions);
            // dated ten hours ahead, more than the three hours allowed
            Assert.Equal(new[] { tag.Id }, Check(Message(), mail(null, 10), "SPAMCHAR_COMPONENTS").AntiSpamActions.ToArray());
            Assert.Equal(new[] { tag.Id }, Check(Message(), mail("Buy now<html><body>Hi</body></html>", 0), "SPAMCHAR_COMPONENTS").AntiSpamActions.ToArray());
            Assert.Equal(new[] { tag.Id }, Check(Message(), mail("<html><body><img src=\"cid:logo\"></body></html>", 0), "SPAMCHAR_COMPONENTS").AntiSpamActions.ToArray());
        }

        [Fact]
        public void IpBlacklistMatchesItsAddressesAndMasks()
        {
            using (TableIpRange ranges = new TableIpRange(_db.Installation, _db.Dsm))
            using (TableIPRangeElem elems = new TableIPRangeElem(_db.Installation, _db.Dsm))
            {
                // the blacklist as the black/white list pad (AlbeNix.Email.Admin.Component.AntiSpam.BlackWhiteList) creates it, with an address and a network
                IIpRange list = ranges.AddIpRange(_db.User, 1, _db.Folder, IpRangeTypeEnum.Blacklist, IpRangeScopeEnum.External, "Blacklist", "", true, false, null, false);
                elems.AddIpRangeElem(_db.User, list, IpAddressMaskTypeEnum.IpAddress, IPAddress.Parse("198.51.100.7"), null);
                elems.AddIpRangeElem(_db.User, list, IpAddressMaskTypeEnum.IpMask, IPAddress.Parse("203.0.113.0"), IPAddress.Parse("255.255.255.0"));
            }
            using (Filter filter = new Filter(_log, _db.Dsm, _db.Installation))
            {
                ProcessDocumentItem pdi = new ProcessDocumentItem(null, "TEST");
                Assert.True(filter.ExistsInFilter(IpRangeTypeEnum.BlacklistIP, IPAddress.Parse("198.51.100.7"), pdi));
                Assert.True(filter.ExistsInFilter(IpRangeTypeEnum.BlacklistIP, IPAddress.Parse("203.0.113.200"), pdi));
                Assert.False(filter.ExistsInFilter(IpRangeTypeEnum.BlacklistIP, IPAddress.Parse("198.51.100.8"), pdi));
                Assert.False(filter.ExistsInFilter(IpRangeTypeEnum.WhitelistIP, IPAddress.Parse("198.51.100.7"), pdi));
            }
        }

        [Fact]
        public void ScoresAddUpToTheThreshold()
        {
            SpamChars(7, 3, 3);
            Assert.Empty(Check(Message(), "Write to me@example.com", false, "SPAMCHAR_COMPONENTS").AntiSpamActions);
            IGenericAction tag = SpamChars(6, 3, 3);
            Assert.Equal(new[] { tag.Id }, Check(Message(), "Write to me@example.com", false, "SPAMCHAR_COMPONENTS").AntiSpamActions.ToArray());
            Assert.Empty(Check(Message(), "Write to me@example.com", true, "SPAMCHAR_COMPONENTS").AntiSpamActions);
        }

        [Fact]
        public void OrderAndExclusionsDecideWhatRuns()
        {
            DnsList();
            // An allow-listed sender is settled before the DNS list is asked.
            using (TableFilter t = new TableFilter(_db.Installation, _db.Dsm))
            using (TableFilterElem te = new TableFilterElem(_db.Installation, _db.Dsm))
                te.AddFilterElem(_db.User, t.AddFilter(_db.User, _db.Folder, FilterTypeEnum.Email, PredefinedFilterTypeEnum.Whitelist, "Allow", "", false, false, 0, Guid.NewGuid(), null),
                    FilterElemScopeEnum.Global, new FilterExpression("sender@example.net", FilterExpressionTypeEnum.Text, false), false, 0, null, Guid.NewGuid());
            MailFromCommand cmd = Mail("203.0.113.7");
            Assert.Equal(AntiSpamStatusEnum.WhiteListed, Check(cmd, null, true, "WHITELIST_EMAIL_SENDER", "DNSBL_SENDER").AntiSpamStatus);
            Assert.Equal(SmtpCommandResultEnum.None, cmd.Result);
            // The other way round the list rejects, and the allow-list still marks the fork (its actions cleared).
            cmd = Mail("203.0.113.7");
            EmailMessageFork fork = Check(cmd, null, true, "DNSBL_SENDER", "WHITELIST_EMAIL_SENDER");
            Assert.Equal(AntiSpamStatusEnum.WhiteListed, fork.AntiSpamStatus);
            Assert.Equal(SmtpCommandResultEnum.SenderRejected, cmd.Result);

            // A HELO on the exclusion list skips every check.
            FilterExpressionList helos = new FilterExpressionList();
            helos.Add(new FilterExpression("*.trusted.example", FilterExpressionTypeEnum.Wildcard, false));
            Setting("PPE_AS_HELO_EXCLUDE", helos);
            cmd = Mail("203.0.113.7", "relay.trusted.example");
            Assert.Equal(AntiSpamStatusEnum.NotCheckedExcluded, Check(cmd, null, true, "DNSBL_SENDER").AntiSpamStatus);
            Assert.Equal(SmtpCommandResultEnum.None, cmd.Result);

            using (TableSystemParameter t = new TableSystemParameter(_db.Installation, _db.Dsm))
                t.AddSystemParameter(_db.User, "SYS_ANTISPAM_ENABLE", "0");
            Assert.Equal(AntiSpamStatusEnum.Blocked_NotEnabled, Check(Mail("203.0.113.7"), null, true, "DNSBL_SENDER").AntiSpamStatus);
        }

        [Fact]
        public void WordBlacklistMatchesWholeWordsAndCountsScores()
        {
            IGenericAction tag = Action(GenericPrimaryActionEnum.Identify, "");
            IFilter words;
            using (TableFilter t = new TableFilter(_db.Installation, _db.Dsm))
                words = t.AddFilter(_db.User, _db.Folder, FilterTypeEnum.Word, PredefinedFilterTypeEnum.WordBlacklist, "Words", "", true, true, 4, Guid.NewGuid(), tag);
            using (TableFilterElem t = new TableFilterElem(_db.Installation, _db.Dsm))
            {
                t.AddFilterElem(_db.User, words, FilterElemScopeEnum.Global, new FilterExpression("cheap", FilterExpressionTypeEnum.Text, false), true, 2, null, Guid.NewGuid());
                t.AddFilterElem(_db.User, words, FilterElemScopeEnum.Global, new FilterExpression("v*gra", FilterExpressionTypeEnum.Wildcard, false), false, 3, null, Guid.NewGuid());
            }
            Assert.Empty(Check(Message(), "Cheapest flights", true, "BLACKLIST_WORD").AntiSpamActions);
            Assert.Empty(Check(Message(), "cheap flights", true, "BLACKLIST_WORD").AntiSpamActions);
            Assert.Equal(new[] { tag.Id }, Check(Message(), "Cheap, cheap flights!", true, "BLACKLIST_WORD").AntiSpamActions.ToArray());
            Assert.Equal(new[] { tag.Id }, Check(Message(), "cheap viagra", true, "BLACKLIST_WORD").AntiSpamActions.ToArray());
        }

        [Fact]
        public void CountryBlockUsesTheGeoIpData()
        {
            string dir = Path.Combine(Path.GetTempPath(), "GeoIpTest" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            File.Copy(Path.Combine(Path.GetDirectoryName(typeof(AntiSpamCheck).Assembly.Location), "GeoIP.dat"), Path.Combine(dir, "GeoIP.dat"));
            string old = (string)RegistryAccess.GetLMValue(ProductTypeEnum.Officer, "DataPath", "");
            RegistryAccess.SetLMValue(ProductTypeEnum.Officer, "DataPath", dir);
            try
            {
                IGenericAction reject = Action(GenericPrimaryActionEnum.Reject, StringUtils.CreateMVString("550", "Country"));
                using (TableGeoIp g = new TableGeoIp(_db.Installation, _db.Dsm))
                using (TableGeoIpElem ge = new TableGeoIpElem(_db.Installation, _db.Dsm))
                using (TableCountry c = new TableCountry(_db.Installation, _db.Dsm))
                    ge.AddGeoIpElem(_db.User, g.AddGeoIp(_db.User, 1, _db.Folder, GeoIpTypeEnum.Standard, GeoIpScopeEnum.Both, "Block", "", true, false, reject, Guid.NewGuid(), false),
                        GeoIpElemTypeEnum.Standard, c.AddCountry(_db.User, "United States", "US", Guid.NewGuid()), reject, Guid.NewGuid());
                // 203.0.113.0/24 is US in the shipped data, 198.51.100.0/24 CN.
                PostCatCommand us = new PostCatCommand(_db.Installation.Id, ProductTypeEnum.Officer, MailServerVersionEnum.Exchange2007, new EmailAddress("sender@example.net"),
                    new RecipientList("user@example.org"), "", IPAddress.Parse("203.0.113.5"), EmailMessageForkContentLocationEnumEx.Buffer, null, "");
                EmailMessageFork fork = Check(us, "Hello", true, "GEOIP_BLOCK");
                Assert.Equal(AntiSpamStatusEnum.SPAM, fork.AntiSpamStatus);
                Assert.Equal(new[] { reject.Id }, fork.AntiSpamActions.ToArray());
                Assert.Equal(AntiSpamStatusEnum.Unknown, Check(Message(), "Hello", true, "GEOIP_BLOCK").AntiSpamStatus);
            }
            finally
            {
                RegistryAccess.SetLMValue(ProductTypeEnum.Officer, "DataPath", old);
                Directory.Delete(dir, true);
            }
        }
    }
}
