// Stand-in for Microsoft.Exchange.Transport.EventInterop (the COM interop of the Exchange 2003 /
// IIS SMTP service's transport events; not served by any registry, and no SMTP service can be had):
// the interfaces a sink is handed, written from the sink's calls. MailMsgClass and
// SmtpInCommandContextClass are the server's side: a real message and a command context that keep
// what the sink sets, so a host program can raise the events and read the outcome.
using System;
using System.Runtime.InteropServices;

namespace Microsoft.Exchange.Transport.EventInterop
{
    public interface IMailMsgProperties
    {
        /// <summary>With cbLength too small, returns HRFW32_ERROR_INSUFFICIENT_BUFFER and the size needed.</summary>
        [PreserveSig] int GetProperty(uint dwPropID, uint cbLength, ref uint pcbLength, IntPtr pbValue);
        void PutProperty(uint dwPropID, uint cbLength, byte[] pbValue);
    }

    public interface IMailMsgPropertyManagement
    {
        void AllocPropIDRange(ref Guid rguid, uint cCount, out uint pdwStart);
    }

    public interface IMailMsgRecipients
    {
        uint Count();
        string GetSmtpAddress(uint dwIndex);
        uint GetRecipientFlags(uint dwIndex);
        void SetRecipientFlags(uint dwIndex, uint dwFlags);
        IMailMsgRecipientsAdd AllocNewList();
        /// <summary>Replaces the recipients with the list.</summary>
        void WriteList(IMailMsgRecipientsAdd pList);
    }

    public interface IMailMsgRecipientsAdd
    {
        /// <summary>Adds a recipient with the flags given and returns its index.</summary>
        uint AddSMTPRecipient(string szSmtpAddress, uint dwFlags);
        uint Count();
        void SetRecipientFlags(uint dwIndex, uint dwFlags);
    }

    /// <summary>The message object the SMTP service hands a sink: properties, recipients and content.</summary>
    public interface MailMsg : IMailMsgProperties, IMailMsgPropertyManagement, IMailMsgRecipients
    {
        uint GetContentSize();
        /// <summary>Reads up to cbLength bytes from dwOffset; returns the count read.</summary>
        uint ReadContent(uint dwOffset, uint cbLength, byte[] pbBuffer);
    }

    public interface ISmtpInCommandContext
    {
        string QueryCommand();
        string QueryCommandKeyword();
        void SetResponse(string szResponse, uint dwLength);
        void SetNativeResponse(string szResponse, uint dwLength);
        void SetSmtpStatusCode(uint dwCode);
        void SetProtocolErrorFlag(uint dwFlag);
        void SetCommandStatus(uint dwStatus);
        void NotifyAsyncCompletion(int hrResult);
    }

    public interface IMailTransportNotify
    {
        void Notify(int hrStatus, IntPtr pvContext);
    }

    public interface ISmtpInCommandSink
    {
        void OnSmtpInCommand(object pServer, object pSession, MailMsg pMsg, ISmtpInCommandContext pContext);
    }

    public interface IMailTransportOnPostCategorize
    {
        void OnMessagePostCategorize(MailMsg pIMailMsg, IMailTransportNotify pINotify, IntPtr pvNotifyContext);
    }

    public interface IEventIsCacheable
    {
        void IsCacheable();
    }

    public enum IMMPID_MP_ENUM : uint
    {
        IMMPID_MP_BEFORE__ = 0x1000,
        IMMPID_MP_RECIPIENT_LIST,
        IMMPID_MP_CONTENT_FILE_NAME,
        IMMPID_MP_SENDER_ADDRESS_SMTP,
        IMMPID_MP_HELO_DOMAIN,
        IMMPID_MP_CONNECTION_IP_ADDRESS,
        IMMPID_MP_CLIENT_AUTHTYPE,
        IMMPID_MP_PICKUP_FILE_NAME,
        IMMPID_MP_RFC822_MSG_ID,
        IMMPID_MP_RFC822_MSG_SUBJECT,
        IMMPID_MP_RFC822_FROM_ADDRESS,
        IMMPID_MP_RFC822_TO_ADDRESS,
        IMMPID_MP_RFC822_CC_ADDRESS,
        IMMPID_MP_MESSAGE_STATUS,
        IMMPID_MP_AFTER__,
    }

    public static class ProtocolEventConstants
    {
        public const int EXPE_SUCCESS = 0;
        public const int EXPE_S_CONSUMED = 0x00040001;
        public const int MAILTRANSPORT_S_PENDING = 0x00040002;
        public const int EXPE_COMPLETE_FAILURE = 0x00040003;
        public const int EXPE_DROP_SESSION = 0x00040004;
    }
}
