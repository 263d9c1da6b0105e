// Stand-in for the SMTP service's mail message object (MailMsg, part of the Exchange 2003 / IIS SMTP
// service that can't be had): properties by ID, a recipient list with flags, and the RFC 822
// content, from which the RFC822_* properties are taken as the service's categorizer would.
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;

namespace Microsoft.Exchange.Transport.EventInterop
{
    public class MailMsgClass : MailMsg
    {
        private readonly Dictionary<uint, byte[]> _props = new Dictionary<uint, byte[]>();
        private readonly Dictionary<Guid, uint> _ranges = new Dictionary<Guid, uint>();
        private uint _nextRange = 0x8000;
        private RecipientList _recips = new RecipientList();
        private byte[] _content = new byte[0];

        public byte[] Content
        {
            get { return _content; }
            set
            {
                _content = value ?? new byte[0];
                string headers = Encoding.Default.GetString(_content);
                int end = headers.IndexOf("\r\n\r\n");
                if (end < 0) end = headers.IndexOf("\n\n");
                if (end >= 0) headers = headers.Substring(0, end);
                SetHeader(headers, "Message-ID", IMMPID_MP_ENUM.IMMPID_MP_RFC822_MSG_ID);
                SetHeader(headers, "Subject", IMMPID_MP_ENUM.IMMPID_MP_RFC822_MSG_SUBJECT);
                SetHeader(headers, "From", IMMPID_MP_ENUM.IMMPID_MP_RFC822_FROM_ADDRESS);
                SetHeader(headers, "To", IMMPID_MP_ENUM.IMMPID_MP_RFC822_TO_ADDRESS);
                SetHeader(headers, "Cc", IMMPID_MP_ENUM.IMMPID_MP_RFC822_CC_ADDRESS);
            }
        }

        private void SetHeader(string headers, string name, IMMPID_MP_ENUM id)
        {
            string value = null;
            foreach (string line in headers.Replace("\r\n", "\n").Replace("\n ", " ").Replace("\n\t", " ").Split('\n'))
                if (line.StartsWith(name + ":", StringComparison.OrdinalIgnoreCase))
                {
                    value = line.Substring(name.Length + 1).Trim();
                    break;
                }
            if (value == null) _props.Remove((uint)id); else PutStringA(id, value);
        }

        /// <summary>Stores a string property the way the service does: ANSI with a closing NUL.</summary>
        public void PutStringA(IMMPID_MP_ENUM id, string value)
        {
            _props[(uint)id] = Encoding.Default.GetBytes(value + "\0");
        }

        public uint MessageStatus
        {
            get { byte[] b; return _props.TryGetValue((uint)IMMPID_MP_ENUM.IMMPID_MP_MESSAGE_STATUS, out b) ? BitConverter.ToUInt32(b, 0) : 0; }
            set { _props[(uint)IMMPID_MP_ENUM.IMMPID_MP_MESSAGE_STATUS] = BitConverter.GetBytes(value); }
        }

        public int GetProperty(uint dwPropID, uint cbLength, ref uint pcbLength, IntPtr pbValue)
        {
            byte[] value;
            if (!_props.TryGetValue(dwPropID, out value))
                return unchecked((int)0x800300FD);
            pcbLength = (uint)value.Length;
            if (cbLength < value.Length)
                return unchecked((int)0x8007007A);
            Marshal.Copy(value, 0, pbValue, value.Length);
            return 0;
        }

        public void PutProperty(uint dwPropID, uint cbLength, byte[] pbValue)
        {
            byte[] copy = new byte[cbLength];
            Array.Copy(pbValue, copy, cbLength);
            _props[dwPropID] = copy;
        }

        public void AllocPropIDRange(ref Guid rguid, uint cCount, out uint pdwStart)
        {
            if (!_ranges.TryGetValue(rguid, out pdwStart))
            {
                pdwStart = _nextRange;
                _ranges[rguid] = pdwStart;
                _nextRange += cCount;
            }
        }

        public uint Count() { return _recips.Count(); }
        public string GetSmtpAddress(uint dwIndex) { return _recips.Items[(int)dwIndex].Key; }
        public uint GetRecipientFlags(uint dwIndex) { return _recips.Items[(int)dwIndex].Value; }
        public void SetRecipientFlags(uint dwIndex, uint dwFlags) { _recips.SetRecipientFlags(dwIndex, dwFlags); }
        public IMailMsgRecipientsAdd AllocNewList() { return new RecipientList(); }
        public void WriteList(IMailMsgRecipientsAdd pList) { _recips = (RecipientList)pList; }

        public uint GetContentSize() { return (uint)_content.Length; }

        public uint ReadContent(uint dwOffset, uint cbLength, byte[] pbBuffer)
        {
            if (dwOffset >= _content.Length)
                return 0;
            uint n = Math.Min(cbLength, (uint)_content.Length - dwOffset);
            Array.Copy(_content, dwOffset, pbBuffer, 0, n);
            return n;
        }

        /// <summary>Adds a recipient as RCPT TO does.</summary>
        public void AddRecipient(string smtpAddress, uint flags)
        {
            _recips.AddSMTPRecipient(smtpAddress, flags);
        }

        private class RecipientList : IMailMsgRecipientsAdd
        {
            public readonly List<KeyValuePair<string, uint>> Items = new List<KeyValuePair<string, uint>>();
            public uint AddSMTPRecipient(string szSmtpAddress, uint dwFlags)
            {
                Items.Add(new KeyValuePair<string, uint>(szSmtpAddress, dwFlags));
                return (uint)Items.Count - 1;
            }
            public uint Count() { return (uint)Items.Count; }
            public void SetRecipientFlags(uint dwIndex, uint dwFlags)
            {
                Items[(int)dwIndex] = new KeyValuePair<string, uint>(Items[(int)dwIndex].Key, dwFlags);
            }
        }
    }

    /// <summary>The SMTP service's command context: the command line, and the reply a sink sets.</summary>
    public class SmtpInCommandContextClass : ISmtpInCommandContext
    {
        public SmtpInCommandContextClass(string command) { Command = command; }
        public string Command { get; private set; }
        public string Response { get; private set; }
        public string NativeResponse { get; private set; }
        public uint SmtpStatusCode { get; private set; }
        public uint ProtocolErrorFlag { get; private set; }
        public uint CommandStatus { get; private set; }
        public int? AsyncCompletion { get; private set; }

        public string QueryCommand() { return Command; }
        public string QueryCommandKeyword()
        {
            int i = Command.IndexOfAny(new[] { ' ', ':' });
            return i < 0 ? Command : Command.Substring(0, i);
        }
        public void SetResponse(string szResponse, uint dwLength) { Response = szResponse.Substring(0, (int)Math.Min(dwLength, szResponse.Length)); }
        public void SetNativeResponse(string szResponse, uint dwLength) { NativeResponse = szResponse.Substring(0, (int)Math.Min(dwLength, szResponse.Length)); }
        public void SetSmtpStatusCode(uint dwCode) { SmtpStatusCode = dwCode; }
        public void SetProtocolErrorFlag(uint dwFlag) { ProtocolErrorFlag = dwFlag; }
        public void SetCommandStatus(uint dwStatus) { CommandStatus = dwStatus; }
        public void NotifyAsyncCompletion(int hrResult) { AsyncCompletion = hrResult; }
    }
}
