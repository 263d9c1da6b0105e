// Stand-in for Microsoft.Exchange.Transport.EventWrappers (the managed wrappers over the Exchange
// 2003 / IIS SMTP transport event interfaces; not served by any registry): the message, recipient
// and command-context wrappers a sink uses, working on the EventInterop interfaces.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using Microsoft.Exchange.Transport.EventInterop;

namespace Microsoft.Exchange.Transport.EventWrappers
{
    public class SmtpInCommandContext
    {
        private readonly ISmtpInCommandContext _context;
        public SmtpInCommandContext(ISmtpInCommandContext context) { _context = context; }
        public string Command { get { return _context.QueryCommand(); } }
        public string CommandKeyword { get { return _context.QueryCommandKeyword(); } }
    }

    public class Message
    {
        public enum MessageStatusEnum : uint
        {
            MSGSTAT_NONE = 0,
            MSGSTAT_AUTH_CANCEL_WARN = 1,
            MSGSTAT_AUTH_CANCEL = 2,
            MSGSTAT_DELETE = 3,
        }

        private readonly MailMsg _msg;

        public Message(MailMsg pIMailMsg) { _msg = pIMailMsg; }

        public string GetStringA(uint dwPropID)
        {
            uint size = 0;
            int hr = _msg.GetProperty(dwPropID, 0, ref size, IntPtr.Zero);
            if (hr == unchecked((int)0x800300FD))
                return null;
            IntPtr buffer = Marshal.AllocCoTaskMem((int)Math.Max(size, 1));
            try
            {
                hr = _msg.GetProperty(dwPropID, size, ref size, buffer);
                if (hr < 0)
                    throw new COMException("GetProperty failed", hr);
                byte[] bytes = new byte[size];
                Marshal.Copy(buffer, bytes, 0, (int)size);
                return Encoding.Default.GetString(bytes).TrimEnd('\0');
            }
            finally
            {
                Marshal.FreeCoTaskMem(buffer);
            }
        }

        public MessageStatusEnum MessageStatus
        {
            get
            {
                uint size = 4;
                IntPtr buffer = Marshal.AllocCoTaskMem(4);
                try
                {
                    if (_msg.GetProperty((uint)IMMPID_MP_ENUM.IMMPID_MP_MESSAGE_STATUS, 4, ref size, buffer) != 0)
                        return MessageStatusEnum.MSGSTAT_NONE;
                    return (MessageStatusEnum)(uint)Marshal.ReadInt32(buffer);
                }
                finally
                {
                    Marshal.FreeCoTaskMem(buffer);
                }
            }
            set { _msg.PutProperty((uint)IMMPID_MP_ENUM.IMMPID_MP_MESSAGE_STATUS, 4, BitConverter.GetBytes((uint)value)); }
        }

        public string SenderAddressSMTP { get { return GetStringA((uint)IMMPID_MP_ENUM.IMMPID_MP_SENDER_ADDRESS_SMTP); } }
        public string Rfc822MsgId { get { return GetStringA((uint)IMMPID_MP_ENUM.IMMPID_MP_RFC822_MSG_ID); } }
        public string Rfc822MsgSubject { get { return GetStringA((uint)IMMPID_MP_ENUM.IMMPID_MP_RFC822_MSG_SUBJECT); } }
        public string Rfc822FromAddress { get { return GetStringA((uint)IMMPID_MP_ENUM.IMMPID_MP_RFC822_FROM_ADDRESS); } }
        public string Rfc822ToAddress { get { return GetStringA((uint)IMMPID_MP_ENUM.IMMPID_MP_RFC822_TO_ADDRESS); } }
        public string Rfc822CcAddress { get { return GetStringA((uint)IMMPID_MP_ENUM.IMMPID_MP_RFC822_CC_ADDRESS); } }

        public uint GetContentSize() { return _msg.GetContentSize(); }

        /// <summary>Reads a chunk of the content; past the end it throws EndOfStreamException.</summary>
        public byte[] ReadContent(uint dwOffset, uint dwLength)
        {
            if (dwOffset >= _msg.GetContentSize())
                throw new EndOfStreamException();
            byte[] buffer = new byte[dwLength];
            uint read = _msg.ReadContent(dwOffset, dwLength, buffer);
            if (read < dwLength)
                Array.Resize(ref buffer, (int)read);
            return buffer;
        }

        public Recips Recips { get { return new Recips(_msg); } }

        public RecipsAdd AllocNewList() { return new RecipsAdd(_msg.AllocNewList()); }

        public void WriteList(RecipsAdd list) { _msg.WriteList(list.List); }
    }

    public class Recip
    {
        private readonly Func<uint> _getFlags;
        private readonly Action<uint> _setFlags;
        internal Recip(string smtpAddress, Func<uint> getFlags, Action<uint> setFlags)
        {
            SMTPAddress = smtpAddress;
            _getFlags = getFlags;
            _setFlags = setFlags;
        }
        public string SMTPAddress { get; private set; }
        public uint RecipientFlags { get { return _getFlags(); } set { _setFlags(value); } }
    }

    public class Recips : IEnumerable<Recip>
    {
        private readonly IMailMsgRecipients _recips;
        internal Recips(IMailMsgRecipients recips) { _recips = recips; }
        public int Count { get { return (int)_recips.Count(); } }
        public IEnumerator<Recip> GetEnumerator()
        {
            for (uint i = 0; i < _recips.Count(); i++)
            {
                uint index = i;
                yield return new Recip(_recips.GetSmtpAddress(index), () => _recips.GetRecipientFlags(index), f => _recips.SetRecipientFlags(index, f));
            }
        }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    public class RecipsAdd
    {
        internal readonly IMailMsgRecipientsAdd List;
        internal RecipsAdd(IMailMsgRecipientsAdd list) { List = list; }

        /// <summary>Adds a recipient, copying the flags of the recipient it comes from.</summary>
        public Recip AddSMTPRecipient(string smtpAddress, Recip from)
        {
            uint flags = from != null ? from.RecipientFlags : 0;
            uint index = List.AddSMTPRecipient(smtpAddress, flags);
            return new Recip(smtpAddress, () => flags, f => List.SetRecipientFlags(index, flags = f));
        }
    }
}
