/*
 * Helpers for the Exchange SMTP sink. They read and write mail message properties using the
 * two-call mailmsg GetProperty pattern, and keep the sink's own properties in a block of 50
 * property ids allocated once per process under a fixed GUID. A serialized ISmtpCommand is stored
 * in one of those slots. They also extract an address from an SMTP command line and read settings
 * with fallbacks. Custom ids are the allocated start plus an IMMPID_PP_ENUM offset, so every
 * custom accessor allocates the range first.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;
using Microsoft.Exchange.Transport.EventInterop;
using Microsoft.Exchange.Transport.EventWrappers;
using QuariTo.Common;
using QuariTo.AlbeNix.Email.Common;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Common.Settings;
using QuariTo.AlbeNix.Email.Engine.Common;
using QuariTo.Registry;
using System.Text.RegularExpressions;
using Constants = QuariTo.AlbeNix.Email.Common.Constants;

namespace QuariTo.AlbeNix.Email.Engine.Ex2003
{
    internal static class SinkUtils
    {
        /// <summary>
        /// Offsets into the allocated property range; each must stay below
        /// PROPERTY_RANGE_ALLOC_COUNT.
        /// </summary>
        public enum IMMPID_PP_ENUM
        {

            ProcessDocuments = 0,

            AntiSpamActions = 1,

            RecipientCounter = 2,

            RejectRecipientCounter = 3,

            SmtpProcessCommand = 4,


            // assign all other ids
            ExcludeIp = 5,
        }

        private static Guid PROPERTY_RANGE_ALLOC_GUID = new Guid("{581CBB2E-F6F9-4178-AE5F-52533EB8FA34}");
        private static readonly uint PROPERTY_RANGE_ALLOC_COUNT = 50;
        /// <summary>
        /// Zero means the range is not yet allocated; once set, it is reused by all later calls in
        /// the process.
        /// </summary>
        private static uint PROPERTY_RANGE_START = 0;
        private static readonly string REGEX_MASK_TRIM_COMMAND = @"[^:]+\:\s*";
        private static readonly string REGEX_MASK_TRIM_PRVS = @"prvs=[^=]*=";
        private static readonly string REGEX_EXTRACT_EMAIL_ADDRESS = @"[^\w]*(?<email>.+@[^>| ]+)";


        /// <summary>
        /// Strips every run ending in a colon, then any "prvs=...=" tag. It then skips leading
        /// non-word characters and captures up to '@' plus the following characters that are not
        /// '&gt;', '|' or space. For example, "MAIL FROM: &lt;prvs=x=a@b&gt;" becomes "&lt;a@b&gt;"
        /// and yields "a@b". With no match, the null sender "&lt;&gt;" is returned.
        /// </summary>
        public static IEmailAddress GetEmailAddressFromCommand(string cmd)
        {
            cmd = Regex.Replace(cmd, REGEX_MASK_TRIM_COMMAND, "", RegexOptions.IgnoreCase);
            cmd = Regex.Replace(cmd, REGEX_MASK_TRIM_PRVS, "", RegexOptions.IgnoreCase);
            Match match = Regex.Match(cmd, REGEX_EXTRACT_EMAIL_ADDRESS, RegexOptions.IgnoreCase);
            if (match.Success && match.Groups["email"].Success)
            {
                return new EmailAddress(match.Groups["email"].Value);
            }
            return new EmailAddress("<>");
        }

        public static void AllocPropertyRange(IMailMsgProperties pMsg)
        {
            if (PROPERTY_RANGE_START == 0)
            {
                ((IMailMsgPropertyManagement)pMsg).AllocPropIDRange(ref PROPERTY_RANGE_ALLOC_GUID, PROPERTY_RANGE_ALLOC_COUNT, out PROPERTY_RANGE_START);
            }
        }

        /// <summary>
        /// The first call passes size 0 and a dummy non-null pointer only to learn the size: a
        /// missing property returns null, and any result other than insufficient-buffer throws. The
        /// second call fills a CoTaskMem buffer, which is copied into a managed array and freed in
        /// the finally block.
        /// </summary>
        public static byte[] GetMailProperty(uint dwPropertyId, IMailMsgProperties pMsg)
        {
            IntPtr buffer = IntPtr.Zero;
            try
            {
                // get property size
                IntPtr dummy = new IntPtr(1);
                uint size = 0;
                int hr = 0;
                if (pMsg != null)
                {
                    hr = pMsg.GetProperty(dwPropertyId, 0, ref size, dummy);
                }
                if (hr == Constants.MAILMSG_E_PROPNOTFOUND)
                {
                    return null;
                }
                if (hr != Constants.HRFW32_ERROR_INSUFFICIENT_BUFFER)
                {
                    throw new COMException("unexpected error from mailmsg", hr);
                }               
                
                // allocate and get
                buffer = Marshal.AllocCoTaskMem((int)size);
                if (pMsg != null)
                {
                    hr = pMsg.GetProperty(dwPropertyId, size, ref size, buffer);
                }
                if (hr < 0)
                {
                    throw new COMException("unexpected error from mailmsg", hr);
                }

                // convert
                byte[] property = new byte[size];
                Marshal.Copy(buffer, property, 0, (int)size);

                return property;
            }
            finally
            {
                if (buffer != IntPtr.Zero)
                {
                    Marshal.FreeCoTaskMem(buffer);
                }
            }
        }
        
        public static string GetMailPropertyStringA(IMMPID_MP_ENUM dwPropertyId, IMailMsgProperties pMsg)
        {      
            byte[] buf = GetMailProperty((uint)dwPropertyId, pMsg);
            // A missing or empty property gives null; otherwise the last byte is dropped as the
            // terminator, so the 6 bytes of "hello" plus a zero give "hello".
            if (buf == null || buf.Length < 1)
            {
                return null;
            }
            // remove 0 at the end
            return new string(Encoding.Default.GetChars(buf, 0, buf.Length - 1));
        }

        /// <summary>
        /// Decodes all bytes as UTF-16, because SetCustomMailPropertyStringW writes no terminator.
        /// </summary>
        public static string GetCustomMailPropertyStringW(IMMPID_PP_ENUM dwPropertyId, IMailMsgProperties pMsg)
        {
            byte[] buf = GetCustomMailProperty(dwPropertyId, pMsg);
            if (buf == null || buf.Length < 1)
            {
                return null;
            }
            // we do not have an 0 at the end
            return new string(Encoding.Unicode.GetChars(buf, 0, buf.Length));
        }

        public static byte[] GetCustomMailProperty(IMMPID_PP_ENUM dwPropertyId, IMailMsgProperties pMsg)
        {            
            AllocPropertyRange(pMsg);      
            return GetMailProperty(PROPERTY_RANGE_START + (uint)dwPropertyId, pMsg);
        }

        public static void SetCustomMailPropertyStringW(IMMPID_PP_ENUM dwPropertyId, IMailMsgProperties pMsg, string buf)
        {
            SetCustomMailProperty(dwPropertyId, pMsg, Encoding.Unicode.GetBytes(buf));
        }

        /// <summary>
        /// buf must not be null; its length becomes the stored property size.
        /// </summary>
        public static void SetCustomMailProperty(IMMPID_PP_ENUM dwPropertyId, IMailMsgProperties pMsg, byte[] buf)
        {
            AllocPropertyRange(pMsg);
            pMsg.PutProperty(PROPERTY_RANGE_START + (uint)dwPropertyId, (uint)buf.Length, buf);
        }

        public static void Save(IMailMsgProperties pMsg, ISmtpCommand cmd)
        {
            SetCustomMailProperty(IMMPID_PP_ENUM.SmtpProcessCommand, pMsg, BinarySerialize.ToBuffer(cmd));
        }

        /// <summary>
        /// Overwrites the stored command with a single zero byte rather than removing the property.
        /// </summary>
        public static void Clear(IMailMsgProperties pMsg)
        {
            SetCustomMailProperty(IMMPID_PP_ENUM.SmtpProcessCommand, pMsg, new byte[1] {0});
        }

        /// <summary>
        /// Returns null when the property is missing or when deserialization throws.
        /// </summary>
        public static ISmtpCommand Load(IMailMsgProperties pMsg)
        {
            byte[] values = GetCustomMailProperty(IMMPID_PP_ENUM.SmtpProcessCommand, pMsg);
            if (values != null)
            {
                try
                {
                    return (ISmtpCommand)BinarySerialize.ToObject(values);
                }
                catch
                {}
            }
            return null;
        }

        /// <summary>
        /// With restart, a running service is stopped first; the service is then started if it is
        /// not running. Each step waits up to 30 seconds.
        /// </summary>
        public static void StartDataManager(IComputer c, bool restart)
        {
            if (restart && ServiceUtils.ServiceIsStarted(c, Settings.Default.DataManagerServiceName))
            {
                ServiceUtils.StopService(c, Settings.Default.DataManagerServiceName, new TimeSpan(0, 0, 30));
            }
            if (!ServiceUtils.ServiceIsStarted(c, Settings.Default.DataManagerServiceName))
            {
                ServiceUtils.StartService(c, Settings.Default.DataManagerServiceName, new TimeSpan(0, 0, 30));
            }
        }

        /// <summary>
        /// Each of these Safe properties returns its setting, or a fixed default (false, port 8017,
        /// false) if reading the setting throws.
        /// </summary>
        public static bool SinkUseIpcSafe
        {
            get
            {
                try
                {
                    return Settings.Default.SinkUseIpc;
                }
                catch
                {
                }
                return false;
            }
        }

        public static int SinkIpcPortSafe
        {
            get
            {
                try
                {
                    return Settings.Default.SinkIpcPort;
                }
                catch
                {
                }
                return 8017;
            }
        }

        public static bool SinkUseStreamSafe
        {
            get
            {
                try
                {
                    return Settings.Default.SinkUseStream;
                }
                catch
                {
                }
                return false;
            }
        }
    }
}
