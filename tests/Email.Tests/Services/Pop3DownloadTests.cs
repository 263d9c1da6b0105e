using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using QuariTo.AlbeNix.Email.POP3;
using QuariTo.Common;
using QuariTo.POP3;
using Xunit;

namespace Email.Tests.Services
{
    /// <summary>The POP3 downloader's steps against Dovecot (scripts/dovecot.sh): fetch, envelope from the headers, delete.</summary>
    public class Pop3DownloadTests
    {
        /// <summary>host, port, user, password and maildir of the test account.</summary>
        private static string[] Dovecot()
        {
            string script = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "scripts", "dovecot.sh"));
            ProcessStartInfo psi = new ProcessStartInfo("bash", "\"" + script + "\"") { UseShellExecute = false, RedirectStandardOutput = true };
            using (Process p = Process.Start(psi))
            {
                string line = p.StandardOutput.ReadToEnd().Trim().Split('\n').Last();
                p.WaitForExit();
                Assert.Equal(0, p.ExitCode);
                return line.Split(' ');
            }
        }

        [Fact]
        public void MailboxMessageIsDownloadedWithItsEnvelopeAndDeleted()
        {
            string[] account = Dovecot();
            string subject = "pop3 test " + Guid.NewGuid().ToString("N");
            File.WriteAllText(Path.Combine(account[4], "new", Guid.NewGuid().ToString("N")),
                "X-Rcpt-To: <carl@example.org>\r\nFrom: Ann <ann@example.com>\r\nTo: bob@example.org\r\nSubject: " + subject + "\r\n\r\n.leading dot\r\n");

            string message = null;
            POPClient pop = new POPClient(account[0], int.Parse(account[1]), account[2], account[3], AuthenticationMethod.USERPASS);
            for (int i = 1; i <= pop.GetMessageCount() && message == null; i++)
            {
                string m = pop.GetMessage(i, false);
                if (m.Contains(subject))
                {
                    message = m;
                    pop.DeleteMessage(i);
                }
            }
            pop.Disconnect();

            Assert.NotNull(message);
            Assert.Contains("\r\n.leading dot\r\n", message);
            Assert.Equal(new[] { "carl@example.org" }, Misc.ExtractRecipientFromHeaders(message, new EmailAddress("<>")).Select(a => a.Address));
            Assert.Equal("ann@example.com", Misc.ExtractSenderFromHeaders(message, new EmailAddress("<>")).Address);
            pop = new POPClient(account[0], int.Parse(account[1]), account[2], account[3], AuthenticationMethod.USERPASS);
            for (int i = 1; i <= pop.GetMessageCount(); i++)
                Assert.DoesNotContain(subject, pop.GetMessage(i, true));
            pop.Disconnect();
        }

        [Fact]
        public void EnvelopeFallsBackToReceivedThenToAndCcThenTheDefault()
        {
            IEmailAddress fallback = new EmailAddress("postmaster@example.net");
            Func<string, IEnumerable<string>> recipients = m => Misc.ExtractRecipientFromHeaders(m, fallback).Select(a => a.Address);

            Assert.Equal(new[] { "dan@example.org" }, recipients("Received: from a by b\r\n\tfor <dan@example.org>; Mon, 1 Jan 2024\r\nTo: eve@example.org\r\n\r\n"));
            Assert.Equal(new[] { "eve@example.org", "fay@example.org" }, recipients("To: Eve <eve@example.org>\r\nCc: fay@example.org\r\n\r\n"));
            // a forwarded message quotes the original headers in its body
            Assert.Equal(new[] { "eve@example.org" }, recipients("To: eve@example.org\r\n\r\n-----Original Message-----\r\nReceived: from c by d for <gus@example.org>\r\nTo: hal@example.org\r\n"));
            Assert.Equal(new[] { "postmaster@example.net" }, recipients("Subject: none\r\n\r\nno addresses\r\n"));
            Assert.Same(fallback, Misc.ExtractSenderFromHeaders("Subject: none\r\n\r\n", fallback));
        }
    }
}
