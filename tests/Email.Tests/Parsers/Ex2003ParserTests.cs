using System;
using System.IO;
using System.Linq;
using System.Text;
using QuariTo.AlbeNix.Email.Common;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Engine.Common;
using QuariTo.Common;
using QuariTo.Registry;
using Xunit;

namespace Email.Tests.Parsers
{
    /// <summary>The Exchange 2003 parser as the engine loads it by file name, reading and writing MIME.</summary>
    public class Ex2003ParserTests : IDisposable
    {
        private readonly string _installPath = RegistryAccess.GetLMValue(ProductTypeEnum.Officer, "InstallPath", "");
        private readonly string _file = Path.GetTempFileName();

        private const string Message = "X-sender:alice@example.org\r\nX-receiver:bob@example.org\r\nX-EndOfInjectedXHeaders:54\r\n" +
            "From: Alice <alice@example.org>\r\nTo: Bob <bob@example.org>\r\nSubject: =?utf-8?B?UmVwb3J0IMOcYmVyc2ljaHQ=?=\r\n" +
            "Date: Tue, 1 Dec 2026 10:00:00 +0000\r\nReceived: from mx.example.net ([203.0.113.5]) by mail.example.org; Tue, 1 Dec 2026 10:00:00 +0000\r\n" +
            "MIME-Version: 1.0\r\nContent-Type: multipart/mixed; boundary=\"b1\"\r\n\r\npreamble\r\n--b1\r\n" +
            "Content-Type: text/plain; charset=utf-8\r\nContent-Transfer-Encoding: quoted-printable\r\n\r\nHello =C3=9Cber\r\n--b1\r\n" +
            "Content-Type: application/pdf; name=\"a.pdf\"\r\nContent-Disposition: attachment; filename=\"a.pdf\"\r\nContent-Transfer-Encoding: base64\r\n\r\nJVBERi0xLjQK\r\n--b1--\r\n";

        public void Dispose()
        {
            RegistryAccess.SetLMValue(ProductTypeEnum.Officer, "InstallPath", _installPath);
            File.Delete(_file);
        }

        private IEmailMessageParser Load(Stream stm)
        {
            return EmailMessageParserLoader.LoadMessageParser(ProductTypeEnum.Officer, MailServerVersionEnum.Exchange2003, stm);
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
                Assert.Equal("Hello Über", parser.PlainTextBody.Trim());
                Assert.Equal("203.0.113.5", parser.GetHeaderIpAddresses(true, true).Single().ToString());
                IEmailAttachment att = parser.Attachments.Single();
                Assert.Equal("a.pdf", att.DisplayName);
                Assert.Equal("%PDF-1.4\n", Encoding.ASCII.GetString(att.Content));

                parser.AddXHeader("X-Checked", "yes");
                parser.AddAttachment(new MemoryStream(Encoding.ASCII.GetBytes("note")), "text/plain", "b.txt");
                parser.RemoveAttachment(att);
                parser.SaveToFile(_file);
            }
            using (IEmailMessageParser parser = Load(File.OpenRead(_file)))
            {
                Assert.Equal("X-Checked:yes", parser.FindHeader("X-Checked").Single());
                Assert.Equal("Report Übersicht", parser.Subject);
                Assert.Equal("Hello Über", parser.PlainTextBody.Trim());
                Assert.Equal("note", Encoding.ASCII.GetString(parser.Attachments.Single().Content));
            }
        }

        [Fact]
        public void AdoStreamCopiesASourceFromItsPosition()
        {
            MemoryStream source = new MemoryStream(Encoding.ASCII.GetBytes("--Hello"));
            source.Position = 2;
            Type adoStream = Type.GetType("QuariTo.AlbeNix.Email.Engine.ADOStream, AlbeNix.Email.Engine.Ex2003.Parser", true);
            using (Stream copy = (Stream)Activator.CreateInstance(adoStream, source))
            {
                byte[] b = new byte[16];
                Assert.Equal("Hello", Encoding.ASCII.GetString(b, 0, copy.Read(b, 0, b.Length)));
            }
        }
    }
}
