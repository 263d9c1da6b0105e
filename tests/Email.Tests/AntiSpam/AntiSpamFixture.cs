using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.Common;

namespace Email.Tests.AntiSpam
{
    /// <summary>
    /// One DNS responder on 127.0.0.1 for the whole test run; QUARITO_DNS_SERVER (read by
    /// QuariTo.Dns and the spf stand-in) points at it. Names not in the zone get NXDOMAIN.
    /// </summary>
    public static class TestDns
    {
        private static readonly ConcurrentDictionary<string, List<byte[]>> Zone = new ConcurrentDictionary<string, List<byte[]>>();
        public static readonly ConcurrentQueue<string> Asked = new ConcurrentQueue<string>();
        private static readonly object Started = Start();

        private static object Start()
        {
            UdpClient udp = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0));
            Environment.SetEnvironmentVariable("QUARITO_DNS_SERVER", "127.0.0.1:" + ((IPEndPoint)udp.Client.LocalEndPoint).Port);
            Thread t = new Thread(() =>
            {
                while (true)
                {
                    IPEndPoint from = null;
                    byte[] q = udp.Receive(ref from);
                    byte[] a = Answer(q);
                    udp.Send(a, a.Length, from);
                }
            });
            t.IsBackground = true;
            t.Start();
            return udp;
        }

        public static void Add(string name, ushort type, byte[] rdata)
        {
            GC.KeepAlive(Started);
            Zone.GetOrAdd(name.ToLowerInvariant() + "/" + type, k => new List<byte[]>()).Add(rdata);
        }

        public static void A(string name, string ip) { Add(name, 1, IPAddress.Parse(ip).GetAddressBytes()); }

        public static void Txt(string name, string text)
        {
            byte[] b = Encoding.ASCII.GetBytes(text);
            byte[] r = new byte[b.Length + 1];
            r[0] = (byte)b.Length;
            b.CopyTo(r, 1);
            Add(name, 16, r);
        }

        private static byte[] Answer(byte[] q)
        {
            int p = 12;
            StringBuilder name = new StringBuilder();
            while (q[p] != 0) { if (name.Length > 0) name.Append('.'); name.Append(Encoding.ASCII.GetString(q, p + 1, q[p])); p += q[p] + 1; }
            ushort type = (ushort)(q[p + 1] << 8 | q[p + 2]);
            List<byte> b = new List<byte>(q);
            b.RemoveRange(p + 5, b.Count - p - 5);
            string key = name.ToString().ToLowerInvariant();
            Asked.Enqueue(key);
            List<byte[]> records;
            bool known = Zone.TryGetValue(key + "/" + type, out records);
            bool exists = known || Zone.Keys.Any(k => k.StartsWith(key + "/"));
            b[2] = 0x81; b[3] = (byte)(0x80 | (exists ? 0 : 3));
            b[6] = 0; b[7] = (byte)(known ? records.Count : 0);
            if (known)
                foreach (byte[] r in records)
                {
                    b.AddRange(new byte[] { 0xC0, 12, (byte)(type >> 8), (byte)type, 0, 1, 0, 0, 0, 60, (byte)(r.Length >> 8), (byte)r.Length });
                    b.AddRange(r);
                }
            return b.ToArray();
        }

        private static bool Any(this ICollection<string> keys, Func<string, bool> f)
        {
            foreach (string k in keys) if (f(k)) return true;
            return false;
        }
    }

    /// <summary>The parsed message a fork hands the checks (the mail server's parser, 111, is not in this build).</summary>
    public class TestMessage : IEmailMessageParser
    {
        public string Subject { get; set; }
        public IEmailAddress From { get; set; }
        public IRecipientList To { get; set; } = new RecipientList();
        public IRecipientList Cc { get; set; } = new RecipientList();
        public IRecipientList Bcc { get; set; } = new RecipientList();
        public IRecipientList ReplyTo { get; set; } = new RecipientList();
        public string HtmlBody { get; set; }
        public string PlainTextBody { get; set; } = "";
        public EmailBodyTypeEnum EmailBodyFormat { get { return HtmlBody != null ? EmailBodyTypeEnum.Html : EmailBodyTypeEnum.PlainText; } }
        public Encoding EmailBodyEncoding { get; set; } = Encoding.UTF8;
        public List<IPAddress> HeaderIps = new List<IPAddress>();
        public List<IPAddress> GetHeaderIpAddresses(bool includeInternal, bool includeExternal) { return HeaderIps; }
        public List<string> MessageHeaders { get; } = new List<string>();
        public List<string> FindHeader(string name) { return MessageHeaders.FindAll(h => h.StartsWith(name + ":", StringComparison.OrdinalIgnoreCase)); }
        public IEmailAddress Sender { get { return From; } }
        public IRecipientList Recipients { get { return To; } }
        public DateTime DateSent { get; set; } = DateTime.UtcNow;
        public DateTime DateSentLocal { get { return DateSent.ToLocalTime(); } }
        public string ContentCheckText { get { return Subject + "\n" + PlainTextBody; } }

        public IEmailMessageFork Fork { get; set; }
        public int SCL { get; set; }
        public EmailPriorityEnum Priority { get; set; }
        public string RtfBody { get; set; }
        public byte[] RtfBodyBytes { get; set; }
        public bool Modified { get { return false; } }
        public bool HasTnef { get { return false; } }
        public bool IsEncrypted { get { return false; } }
        public bool IsSigned { get { return false; } }
        public string MessageId { get { return "<test@example.org>"; } }
        public string MessageClass { get { return "IPM.Note"; } }
        public EmailSensitivityEnum Sensitivity { get { return default(EmailSensitivityEnum); } }
        public bool HasReadReceipt { get { return false; } }
        public string ThreadContent { get { return ""; } }
        public string ThreadIndex { get { return ""; } }
        public bool HasAttachments { get { return false; } }
        public IEnumerable<IEmailAttachment> Attachments { get { return new IEmailAttachment[0]; } }
        public IAttachmentNameList AttachmentNames { get { return null; } }
        public bool IsReport { get { return false; } }
        public IEmailAttachment ReportAttachment { get { return null; } }
        public string ReportStatusCode { get { return ""; } }
        public List<string> GetContentLinks(bool checkTldList) { return new List<string>(); }
        public bool IsAutoReply(List<string> autoReplyContants) { return false; }
        public void UpdateForkContent() { }
        public void SaveToFile(string fileName) { throw new NotSupportedException(); }
        public void AddEmailBody(EmailBodyTypeEnum format) { throw new NotSupportedException(); }
        public void CreateAndAttachOriginalEmailMessage() { throw new NotSupportedException(); }
        public void SetHtmlBodyEx(string html, object options) { HtmlBody = html; }
        public void SetRtfBodyEx(byte[] rtf, object options, int advanceFromPosition, int advanceBy) { throw new NotSupportedException(); }
        public void AddAttachment(string fileName, string contentType, string name) { throw new NotSupportedException(); }
        public void AddAttachment(Stream stm, string contentType, string name) { throw new NotSupportedException(); }
        public void AddInlineAttachment(string fileName, string contentType, string name, string cid) { throw new NotSupportedException(); }
        public void RemoveAttachment(IEmailAttachment attachment) { throw new NotSupportedException(); }
        public bool ConvertBodyToPlainText() { return false; }
        public bool ConvertToSmtp() { return false; }
        public bool AddXHeader(string name, string value) { MessageHeaders.Add(name + ": " + value); return true; }
        public bool RemoveReadRequest() { return false; }
        public void Dispose() { }
    }
}
