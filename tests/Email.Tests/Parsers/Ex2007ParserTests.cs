using System;
using System.IO;
using System.Linq;
using System.Text;
using Microsoft.Exchange.Data.ContentTypes.Tnef;
using QuariTo.AlbeNix.Email.Common;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Engine.Common;
using QuariTo.Common;
using QuariTo.Registry;
using Xunit;

namespace Email.Tests.Parsers
{
    /// <summary>The Exchange 2007 parser as the engine loads it by file name, reading and writing MIME.</summary>
    public class Ex2007ParserTests : IDisposable
    {
        private readonly string _installPath = RegistryAccess.GetLMValue(ProductTypeEnum.Officer, "InstallPath", "");
        private readonly string _file = Path.GetTempFileName();

        private const string Message = "X-sender:alice@example.org\r\nX-receiver:bob@example.org\r\nX-EndOfInjectedXHeaders:54\r\n" +
            "From: Alice <alice@example.org>\r\nTo: Bob <bob@example.org>\r\nSubject: =?utf-8?B?UmVwb3J0IMOcYmVyc2ljaHQ=?=\r\n" +
            "Date: Tue, 1 Dec 2026 10:00:00 +0000\r\nReceived: from mx.example.net (mx.example.net [203.0.113.5]) by mail.example.org; Tue, 1 Dec 2026 10:00:00 +0000\r\n" +
            "Disposition-Notification-To: alice@example.org\r\n" +
            "MIME-Version: 1.0\r\nContent-Type: multipart/mixed; boundary=\"b1\"\r\n\r\npreamble\r\n--b1\r\n" +
            "Content-Type: text/html; charset=utf-8\r\nContent-Transfer-Encoding: quoted-printable\r\n\r\n<p>Hello =C3=9Cber</p>\r\n--b1\r\n" +
            "Content-Type: application/pdf; name=\"a.pdf\"\r\nContent-Disposition: attachment; filename=\"a.pdf\"\r\nContent-Transfer-Encoding: base64\r\n\r\nJVBERi0xLjQK\r\n--b1--\r\n";

        public void Dispose()
        {
            RegistryAccess.SetLMValue(ProductTypeEnum.Officer, "InstallPath", _installPath);
            File.Delete(_file);
        }

        private IEmailMessageParser Load(Stream stm)
        {
            return EmailMessageParserLoader.LoadMessageParser(ProductTypeEnum.Officer, MailServerVersionEnum.Exchange2007, stm);
        }

        [Fact]
        public void ParsesAMessageAndWritesItBack()
        {
            RegistryAccess.SetLMValue(ProductTypeEnum.Officer, "InstallPath", AppDomain.CurrentDomain.BaseDirectory);
            using (IEmailMessageParser parser = Load(new MemoryStream(Encoding.UTF8.GetBytes(Message))))
            {
                Assert.Equal("alice@example.org", parser.Sender.Address);
                Assert.Equal("bob@example.org", parser.Recipients.GetAt(0).Address);
                Assert.Equal("Report Übersicht", parser.Subject);
                Assert.Equal(EmailBodyTypeEnum.HTML, parser.EmailBodyFormat);
                Assert.Equal("Hello Über", parser.PlainTextBody.Trim());
                Assert.Equal("203.0.113.5", parser.GetHeaderIpAddresses(true, true).Single().ToString());
                Assert.True(parser.HasReadReceipt);
                IEmailAttachment att = parser.Attachments.Single();
                Assert.Equal("a.pdf", att.DisplayName);
                Assert.Equal("%PDF-1.4\n", Encoding.ASCII.GetString(att.Content));

                parser.AddXHeader("X-Checked", "yes");
                parser.SCL = 12;
                parser.RemoveReadRequest();
                parser.AddAttachment(new MemoryStream(Encoding.ASCII.GetBytes("note")), "text/plain", "b.txt");
                parser.RemoveAttachment(att);
                parser.SaveToFile(_file);
            }
            using (IEmailMessageParser parser = Load(File.OpenRead(_file)))
            {
                Assert.Equal("X-Checked:yes", parser.FindHeader("X-Checked").Single());
                Assert.Equal(9, parser.SCL);
                Assert.False(parser.HasReadReceipt);
                Assert.Equal("Report Übersicht", parser.Subject);
                Assert.Equal("Hello Über", parser.PlainTextBody.Trim());
                Assert.Equal("note", Encoding.ASCII.GetString(parser.Attachments.Single().Content));
            }
        }

        [Fact]
        public void RemovesTheReadRequestInsideTnef()
        {
            RegistryAccess.SetLMValue(ProductTypeEnum.Officer, "InstallPath", AppDomain.CurrentDomain.BaseDirectory);
            MemoryStream tnef = new MemoryStream();
            TnefWriter writer = new TnefWriter(tnef, 0x1234);
            writer.StartAttribute(TnefAttributeTag.MessageProps, TnefAttributeLevel.Message);
            writer.WriteProperty(TnefPropertyTag.ReadReceiptRequested, true);
            writer.WriteProperty(TnefPropertyTag.AttachNum, 7);
            writer.Flush();
            string message = "From: a@example.org\r\nTo: b@example.org\r\nSubject: T\r\nDisposition-Notification-To: a@example.org\r\n" +
                "MIME-Version: 1.0\r\nContent-Type: multipart/mixed; boundary=\"x\"\r\n\r\n--x\r\nContent-Type: text/plain\r\n\r\nbody\r\n--x\r\n" +
                "Content-Type: application/ms-tnef; name=\"winmail.dat\"\r\nContent-Transfer-Encoding: base64\r\n\r\n" + Convert.ToBase64String(tnef.ToArray()) + "\r\n--x--\r\n";
            using (IEmailMessageParser parser = Load(new MemoryStream(Encoding.ASCII.GetBytes(message))))
            {
                Assert.True(parser.HasTnef);
                parser.RemoveReadRequest();
                parser.SaveToFile(_file);
            }
            string saved = File.ReadAllText(_file);
            Assert.DoesNotContain("Disposition-Notification-To", saved);
            using (Stream stm = File.OpenRead(_file))
            using (TnefReader reader = new TnefReader(Microsoft.Exchange.Data.Transport.Email.EmailMessage.Create(stm).TnefPart.GetContentReadStream()))
            {
                Assert.True(reader.ReadNextAttribute());
                Assert.True(reader.PropertyReader.ReadNextProperty());
                Assert.Equal(TnefPropertyTag.ReadReceiptRequested, reader.PropertyReader.PropertyTag);
                byte[] value = new byte[4];
                reader.PropertyReader.ReadRawValue(value, 0, 4);
                Assert.Equal(0, BitConverter.ToInt32(value, 0));
                Assert.True(reader.PropertyReader.ReadNextProperty());
                Assert.Equal(TnefPropertyTag.AttachNum, reader.PropertyReader.PropertyTag);
            }
        }
    }
}
