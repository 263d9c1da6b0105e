using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using Email.Tests.Data;
using QuariTo.AlbeNix.Email.Common;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Engine.AntiSpam;
using QuariTo.AlbeNix.Email.Engine.Common;
using QuariTo.Common;
using QuariTo.Logging;
using Xunit;

namespace Email.Tests.AntiSpam
{
    /// <summary>Spf (QuariTo.AlbeNix.Email.Engine.AntiSpam.Spf) through the spf library stand-in, on records served by the test responder.</summary>
    public class SpfTests : IDisposable
    {
        private readonly EmailDatabase _db = new EmailDatabase();
        private readonly string _zone = "spf" + Guid.NewGuid().ToString("N").Substring(0, 8) + ".test";
        private readonly IGenericAction _hard, _soft, _none;

        public SpfTests()
        {
            using (TableGenericAction t = new TableGenericAction(_db.Installation, _db.Dsm))
            {
                Func<GenericPrimaryActionEnum, string, IGenericAction> add = (p, d) => t.AddGenericAction(_db.User, _db.Folder, d, "", GenericActionTypeEnum.AntiSpamCategory, p, d,
                    false, null, false, null, false, null, false, false, false, false, false, false, false, false, null);
                _hard = add(GenericPrimaryActionEnum.Reject, StringUtils.CreateMVString("550", "SPF"));
                _soft = add(GenericPrimaryActionEnum.Identify, "");
                _none = add(GenericPrimaryActionEnum.Identify, "none");
            }
            using (TableSettings t = new TableSettings(_db.Installation, _db.Dsm))
                t.UpdateSetting(_db.User, SettingTypeEnum.User, "PPE_AS_SPF", SettingVersionEnum.Settings, new SPF(true, _hard.Id, _soft.Id, _none.Id));
            TestDns.Txt(_zone, "v=spf1 ip4:203.0.113.0/24 include:_i." + _zone + " mx/30 -all");
            TestDns.Txt("_i." + _zone, "v=spf1 a:out." + _zone + " ~all");
            TestDns.A("out." + _zone, "198.51.100.5");
            List<byte> mx = new List<byte> { 0, 10 };
            foreach (string l in ("mx." + _zone).Split('.')) { mx.Add((byte)l.Length); mx.AddRange(Encoding.ASCII.GetBytes(l)); }
            mx.Add(0);
            TestDns.Add(_zone, 15, mx.ToArray());
            TestDns.A("mx." + _zone, "192.0.2.25");
            TestDns.Txt("soft." + _zone, "v=spf1 redirect=_i." + _zone);
            TestDns.Txt("helo." + _zone, "v=spf1 ip4:192.0.2.99 -all");
        }

        public void Dispose() { _db.Dispose(); }

        private IGenericAction Check(string sender, string ip, string helo, out AntiSpamStatusEnum status)
        {
            MailFromCommand cmd = new MailFromCommand(_db.Installation.Id, ProductTypeEnum.Officer, MailServerVersionEnum.Exchange2007, new EmailAddress(sender), IPAddress.Parse(ip), helo, false);
            EmailMessageFork fork = new EmailMessageFork(ProductTypeEnum.Officer, MailServerVersionEnum.Exchange2007, new EmailMessageForkList(), EmailMessageForkTypeEnum.Original, null, EmailMessageForkContentLocationEnumEx.Buffer);
            IGenericAction action;
            using (Spf spf = new Spf(new Log("SpfTests", Path.GetTempPath(), "1MB"), cmd, _db.Dsm, _db.Installation, new ProcessDocument().AddItem("TEST")))
                status = spf.CheckSender(fork, cmd.Sender.EmailAddress, helo, cmd.IpAddress, out action);
            return action;
        }

        [Fact]
        public void SenderRecordDecidesAndHeloCanPass()
        {
            AntiSpamStatusEnum status;
            foreach (string ip in new[] { "203.0.113.9", "198.51.100.5", "192.0.2.26" })
                Assert.Null(Check("a@" + _zone, ip, "", out status));
            Assert.Equal(_hard.Id, Check("a@" + _zone, "192.0.2.99", "", out status).Id);
            Assert.Equal(AntiSpamStatusEnum.Block, status);
            Assert.Null(Check("a@" + _zone, "192.0.2.99", "helo." + _zone, out status));
            Assert.Equal(_soft.Id, Check("a@soft." + _zone, "192.0.2.99", "", out status).Id);
            Assert.Equal(AntiSpamStatusEnum.Unknown, status);
            Assert.Equal(_none.Id, Check("a@none." + _zone, "192.0.2.99", "", out status).Id);
        }

        [Fact]
        public void EveryReplyToAddressButTheSenderIsChecked()
        {
            MailFromCommand cmd = new MailFromCommand(_db.Installation.Id, ProductTypeEnum.Officer, MailServerVersionEnum.Exchange2007, new EmailAddress("a@soft." + _zone), IPAddress.Parse("192.0.2.99"), "", false);
            EmailMessageFork fork = new EmailMessageFork(ProductTypeEnum.Officer, MailServerVersionEnum.Exchange2007, new EmailMessageForkList(), EmailMessageForkTypeEnum.Original, null, EmailMessageForkContentLocationEnumEx.Buffer);
            TestMessage m = new TestMessage();
            m.ReplyTo.Add(new EmailAddress("a@soft." + _zone));
            m.ReplyTo.Add(new EmailAddress("b@" + _zone));
            fork.Parser = m;
            IGenericAction action;
            using (Spf spf = new Spf(new Log("SpfTests", Path.GetTempPath(), "1MB"), cmd, _db.Dsm, _db.Installation, new ProcessDocument().AddItem("TEST")))
                Assert.Equal(AntiSpamStatusEnum.Block, spf.CheckReplyTo(cmd, fork, out action));
            Assert.Equal(_hard.Id, action.Id);
        }
    }
}
