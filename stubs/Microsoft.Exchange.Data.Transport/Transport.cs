// Stand-in for Microsoft.Exchange.Data.Transport with .Smtp and .Routing (the Exchange 2007 transport
// agent API; not served by any registry, and no Exchange server can be had): agents, factories, event
// sources and arguments, the mail item holding a real message (Email.cs) with its envelope, as the
// callers (AlbeNix.Email.Engine.Ex2007) use them. The Raise* methods and the sources' outcome properties are the
// server's side, so that a host program can raise the events and read what an agent decided.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Net;
using Microsoft.Exchange.Data.Mime;
using Microsoft.Exchange.Data.Transport.Email;

namespace Microsoft.Exchange.Data.Transport
{
    public enum DsnTypeRequested { Default = 0, Success = 1, Failure = 2, Delay = 4, Never = 8 }

    public enum DeliveryMethod { Unknown, Smtp, Mailbox, File }

    public struct RoutingAddress
    {
        private readonly string _address;
        public RoutingAddress(string address) { _address = address ?? ""; }
        public override string ToString() { return _address ?? ""; }
    }

    public class SmtpResponse
    {
        public SmtpResponse(string statusCode, string enhancedStatusCode, params string[] statusText)
        {
            StatusCode = statusCode;
            EnhancedStatusCode = enhancedStatusCode;
            StatusText = statusText;
        }
        public string StatusCode { get; private set; }
        public string EnhancedStatusCode { get; private set; }
        public string[] StatusText { get; private set; }
        public static SmtpResponse InvalidRecipientAddress { get { return new SmtpResponse("550", "5.1.1", "User unknown"); } }
        public static SmtpResponse SubmitDenied { get { return new SmtpResponse("550", "5.7.1", "Submit denied"); } }
        public override string ToString() { return StatusCode + " " + EnhancedStatusCode + " " + string.Join(" ", StatusText); }
    }

    /// <summary>The server an agent runs in; agents here only keep it.</summary>
    public class SmtpServer
    {
        public SmtpServer(string name) { Name = name; }
        public string Name { get; private set; }
    }

    public class EnvelopeRecipient
    {
        public EnvelopeRecipient(string address) { Address = new RoutingAddress(address); }
        public RoutingAddress Address { get; private set; }
        public DsnTypeRequested RequestedReports { get; set; }
    }

    public class EnvelopeRecipientCollection : IEnumerable<EnvelopeRecipient>
    {
        private readonly List<EnvelopeRecipient> _list = new List<EnvelopeRecipient>();
        public int Count { get { return _list.Count; } }
        public EnvelopeRecipient Add(string address) { EnvelopeRecipient r = new EnvelopeRecipient(address); _list.Add(r); return r; }
        public bool Remove(EnvelopeRecipient recipient) { return _list.Remove(recipient); }
        public IEnumerator<EnvelopeRecipient> GetEnumerator() { return new List<EnvelopeRecipient>(_list).GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    /// <summary>A message in transport: envelope sender and recipients, agent properties and the content.</summary>
    public class MailItem
    {
        private EmailMessage _message;

        /// <summary>A mail item as the MAIL command makes it; its content is written at DATA (GetMimeWriteStream).</summary>
        public MailItem(string fromAddress)
        {
            FromAddress = new RoutingAddress(fromAddress);
            Recipients = new EnvelopeRecipientCollection();
            Properties = new Dictionary<string, object>();
            InboundDeliveryMethod = DeliveryMethod.Smtp;
        }

        public RoutingAddress FromAddress { get; private set; }
        public EnvelopeRecipientCollection Recipients { get; private set; }
        public IDictionary<string, object> Properties { get; private set; }
        public DeliveryMethod InboundDeliveryMethod { get; set; }
        public EmailMessage Message { get { return _message; } }

        public Stream GetMimeReadStream()
        {
            MemoryStream ms = new MemoryStream();
            _message.MimeDocument.WriteTo(ms);
            ms.Position = 0;
            return ms;
        }

        /// <summary>The content written replaces the message when the stream is closed.</summary>
        public Stream GetMimeWriteStream()
        {
            return new ContentWriteStream(bytes => _message = EmailMessage.Create(new MemoryStream(bytes)));
        }
    }

    public class AgentAsyncContext
    {
        public bool Completed { get; private set; }
        public void Complete() { Completed = true; }
    }

    public abstract class Agent
    {
        private AgentAsyncContext _context;
        public AgentAsyncContext GetAgentAsyncContext() { return _context = new AgentAsyncContext(); }
        /// <summary>The context an event handler asked for, if any (the server waits on it).</summary>
        public AgentAsyncContext PendingContext { get { return _context; } }
    }
}

namespace Microsoft.Exchange.Data.Transport.Smtp
{
    public enum AuthenticationSource { Anonymous, Partner, Organization }

    public class SmtpSession
    {
        public IPAddress LastExternalIPAddress { get; set; }
        public IPEndPoint RemoteEndPoint { get; set; }
        public string HelloDomain { get; set; }
        public AuthenticationSource AuthenticationSource { get; set; }
    }

    /// <summary>What an agent does to the command; the server reads Response and Disconnected.</summary>
    public class ReceiveCommandEventSource
    {
        public SmtpResponse Response { get; private set; }
        public bool Disconnected { get; private set; }
        public void RejectCommand(SmtpResponse response) { Response = response; }
        public void Disconnect() { Disconnected = true; }
    }

    public class MailCommandEventArgs : EventArgs
    {
        public MailCommandEventArgs(SmtpSession session, string fromAddress, IDictionary<string, object> mailItemProperties)
        {
            SmtpSession = session;
            FromAddress = new RoutingAddress(fromAddress);
            MailItemProperties = mailItemProperties;
        }
        public SmtpSession SmtpSession { get; private set; }
        public RoutingAddress FromAddress { get; private set; }
        public IDictionary<string, object> MailItemProperties { get; private set; }
    }

    public class RcptCommandEventArgs : EventArgs
    {
        public RcptCommandEventArgs(SmtpSession session, MailItem mailItem, string recipientAddress)
        {
            SmtpSession = session;
            MailItem = mailItem;
            RecipientAddress = new RoutingAddress(recipientAddress);
        }
        public SmtpSession SmtpSession { get; private set; }
        public MailItem MailItem { get; private set; }
        public RoutingAddress RecipientAddress { get; private set; }
    }

    public delegate void MailCommandEventHandler(ReceiveCommandEventSource source, MailCommandEventArgs e);
    public delegate void RcptCommandEventHandler(ReceiveCommandEventSource source, RcptCommandEventArgs e);

    public abstract class SmtpReceiveAgent : Agent
    {
        protected event MailCommandEventHandler OnMailCommand;
        protected event RcptCommandEventHandler OnRcptCommand;

        public void RaiseMailCommand(ReceiveCommandEventSource source, MailCommandEventArgs e)
        {
            if (OnMailCommand != null) OnMailCommand(source, e);
        }

        public void RaiseRcptCommand(ReceiveCommandEventSource source, RcptCommandEventArgs e)
        {
            if (OnRcptCommand != null) OnRcptCommand(source, e);
        }
    }

    public abstract class SmtpReceiveAgentFactory
    {
        public abstract SmtpReceiveAgent CreateAgent(SmtpServer server);
    }
}

namespace Microsoft.Exchange.Data.Transport.Routing
{
    public class QueuedMessageEventArgs : EventArgs
    {
        public QueuedMessageEventArgs(MailItem mailItem) { MailItem = mailItem; }
        public MailItem MailItem { get; private set; }
    }

    /// <summary>What an agent does to the routed message; the server reads the forks made.</summary>
    public class RoutedMessageEventSource
    {
        private readonly List<List<EnvelopeRecipient>> _forks = new List<List<EnvelopeRecipient>>();
        public IList<List<EnvelopeRecipient>> Forks { get { return _forks; } }
        public void Fork(List<EnvelopeRecipient> recipients) { _forks.Add(new List<EnvelopeRecipient>(recipients)); }
        public bool Deleted { get; private set; }
        public void Delete() { Deleted = true; }
    }

    public delegate void RoutedMessageEventHandler(RoutedMessageEventSource source, QueuedMessageEventArgs e);

    public abstract class RoutingAgent : Agent
    {
        protected event RoutedMessageEventHandler OnRoutedMessage;

        public void RaiseRoutedMessage(RoutedMessageEventSource source, QueuedMessageEventArgs e)
        {
            if (OnRoutedMessage != null) OnRoutedMessage(source, e);
        }
    }

    public abstract class RoutingAgentFactory
    {
        public abstract RoutingAgent CreateAgent(SmtpServer server);
    }
}
