// Example host for the Email engine's mail server plug-ins (AlbeNix.Email.Engine.Ex2003 and AlbeNix.Email.Engine.Ex2007), in place of the
// Exchange 2003 SMTP service and the Exchange 2007 transport, which can't be had. It creates the
// sink or the agents as the server would, raises MAIL FROM, RCPT TO and the post-categorize or
// routed event for a message file, prints what the plug-in decided, and delivers what is left to
// the pickup folder (as the server would deliver it).
//   AlbeNix.Email.Engine.HostExample <2003|2007> <message.eml> <client ip> <helo> <mail from> <rcpt to>...
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Runtime.InteropServices;
using System.Text;
using Microsoft.Exchange.Data.Transport;
using Microsoft.Exchange.Data.Transport.Routing;
using Microsoft.Exchange.Data.Transport.Smtp;
using Microsoft.Exchange.Transport.EventInterop;
using Microsoft.Exchange.Transport.EventWrappers;
using QuariTo.Common;
using QuariTo.Registry;

namespace AlbeNix.Email.Engine.HostExample
{
    public class Program
    {
        private class PropertyBag : QuariTo.AlbeNix.Email.Engine.Ex2003.IPropertyBag
        {
            public readonly Dictionary<string, object> Values = new Dictionary<string, object>();
            public void Read(string name, ref object value, IntPtr errorLog) { Values.TryGetValue(name, out value); }
            public void Write(string name, ref object value) { Values[name] = value; }
        }

        public static int Main(string[] args)
        {
            if (args.Length < 6 || (args[0] != "2003" && args[0] != "2007"))
            {
                Console.WriteLine("usage: AlbeNix.Email.Engine.HostExample <2003|2007> <message.eml> <client ip> <helo> <mail from> <rcpt to>...");
                return 1;
            }
            string pickup = RegistryAccess.GetLMValue(ProductTypeEnum.Officer, "PickupPath", "");
            string[] rcpts = args.Skip(5).ToArray();
            return args[0] == "2003" ? Run2003(args[1], args[2], args[3], args[4], rcpts, pickup) : Run2007(args[1], args[2], args[3], args[4], rcpts, pickup);
        }

        private static void Deliver(string pickup, string sender, IEnumerable<string> recipients, byte[] content)
        {
            string file = Path.Combine(pickup, Guid.NewGuid() + ".eml");
            StringBuilder envelope = new StringBuilder("X-sender:" + sender + "\r\n");
            foreach (string r in recipients) envelope.Append("X-receiver:" + r + "\r\n");
            File.WriteAllBytes(file, Encoding.ASCII.GetBytes(envelope.ToString()).Concat(content).ToArray());
            Console.WriteLine("DELIVERED {0} to {1}", file, string.Join(",", recipients));
        }

        public static int Run2003(string eml, string ip, string helo, string from, string[] rcpts, string pickup)
        {
            QuariTo.AlbeNix.Email.Engine.Ex2003.Sink sink = new QuariTo.AlbeNix.Email.Engine.Ex2003.Sink();
            PropertyBag bag = new PropertyBag();
            bag.Values["PickupPath"] = pickup;
            sink.Load(bag, null);

            MailMsgClass msg = new MailMsgClass();
            msg.PutStringA(IMMPID_MP_ENUM.IMMPID_MP_CONNECTION_IP_ADDRESS, ip);
            msg.PutStringA(IMMPID_MP_ENUM.IMMPID_MP_HELO_DOMAIN, helo);
            if (!Command2003(sink, msg, "MAIL FROM:<" + from + ">"))
                return 2;
            msg.PutStringA(IMMPID_MP_ENUM.IMMPID_MP_SENDER_ADDRESS_SMTP, from);
            foreach (string rcpt in rcpts)
                if (Command2003(sink, msg, "RCPT TO:<" + rcpt + ">"))
                    msg.AddRecipient(rcpt, 0);
            if (msg.Count() == 0)
                return 3;

            msg.Content = File.ReadAllBytes(eml);
            sink.OnMessagePostCategorize(msg, null, IntPtr.Zero);
            Message wrapper = new Message(msg);
            Console.WriteLine("POSTCAT status {0}, recipients {1}", wrapper.MessageStatus, string.Join(",", wrapper.Recips.Select(r => r.SMTPAddress)));
            if (wrapper.MessageStatus != Message.MessageStatusEnum.MSGSTAT_DELETE && wrapper.Recips.Count > 0)
                Deliver(pickup, from, wrapper.Recips.Select(r => r.SMTPAddress), msg.Content);
            return 0;
        }

        private static bool Command2003(QuariTo.AlbeNix.Email.Engine.Ex2003.Sink sink, MailMsgClass msg, string command)
        {
            SmtpInCommandContextClass context = new SmtpInCommandContextClass(command);
            string outcome = "accepted";
            try
            {
                sink.OnSmtpInCommand(null, null, msg, context);
            }
            catch (COMException e)
            {
                outcome = e.ErrorCode == ProtocolEventConstants.EXPE_S_CONSUMED ? "consumed" : "0x" + e.ErrorCode.ToString("X");
            }
            bool rejected = context.CommandStatus == ProtocolEventConstants.EXPE_COMPLETE_FAILURE || context.CommandStatus == ProtocolEventConstants.EXPE_DROP_SESSION;
            Console.WriteLine("{0} -> {1}{2}", command, rejected ? "REJECTED " + context.SmtpStatusCode + " " + context.Response : "ACCEPTED", " (" + outcome + ")");
            return !rejected;
        }

        public static int Run2007(string eml, string ip, string helo, string from, string[] rcpts, string pickup)
        {
            SmtpServer server = new SmtpServer("localhost");
            SmtpReceiveAgent edge = new QuariTo.AlbeNix.Email.Engine.Ex2007.EdgeAgentFactory().CreateAgent(server);
            RoutingAgent routing = new QuariTo.AlbeNix.Email.Engine.Ex2007.PostCatAgentFactory().CreateAgent(server);
            SmtpSession session = new SmtpSession { RemoteEndPoint = new IPEndPoint(IPAddress.Parse(ip), 25), HelloDomain = helo, AuthenticationSource = AuthenticationSource.Anonymous };

            MailItem item = new MailItem(from);
            ReceiveCommandEventSource source = new ReceiveCommandEventSource();
            edge.RaiseMailCommand(source, new MailCommandEventArgs(session, from, item.Properties));
            if (!Report2007("MAIL FROM:<" + from + ">", source))
                return 2;
            foreach (string rcpt in rcpts)
            {
                source = new ReceiveCommandEventSource();
                edge.RaiseRcptCommand(source, new RcptCommandEventArgs(session, item, rcpt));
                if (Report2007("RCPT TO:<" + rcpt + ">", source))
                    item.Recipients.Add(rcpt);
            }
            if (item.Recipients.Count == 0)
                return 3;

            using (Stream stm = item.GetMimeWriteStream())
            {
                byte[] content = File.ReadAllBytes(eml);
                stm.Write(content, 0, content.Length);
            }
            RoutedMessageEventSource routed = new RoutedMessageEventSource();
            routing.RaiseRoutedMessage(routed, new QueuedMessageEventArgs(item));
            Console.WriteLine("ROUTED deleted {0}, forks {1}, recipients {2}", routed.Deleted, routed.Forks.Count, string.Join(",", item.Recipients.Select(r => r.Address.ToString())));
            byte[] mime;
            using (MemoryStream ms = new MemoryStream())
            {
                item.GetMimeReadStream().CopyTo(ms);
                mime = ms.ToArray();
            }
            List<EnvelopeRecipient> forked = routed.Forks.SelectMany(f => f).ToList();
            foreach (List<EnvelopeRecipient> fork in routed.Forks)
                Deliver(pickup, from, fork.Select(r => r.Address.ToString()), mime);
            List<EnvelopeRecipient> rest = item.Recipients.Where(r => !forked.Contains(r)).ToList();
            if (!routed.Deleted && rest.Count > 0)
                Deliver(pickup, from, rest.Select(r => r.Address.ToString()), mime);
            return 0;
        }

        private static bool Report2007(string command, ReceiveCommandEventSource source)
        {
            Console.WriteLine("{0} -> {1}{2}", command, source.Response == null ? "ACCEPTED" : "REJECTED " + source.Response, source.Disconnected ? " (disconnected)" : "");
            return source.Response == null;
        }
    }
}
