using System;
using System.IO;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;

namespace QuariTo.POP3
{
    public enum AuthenticationMethod
    {
        /// <summary>USER and PASS commands (RFC 1939 section 7)</summary>
        USERPASS,
        /// <summary>APOP digest of the greeting's time stamp and the password</summary>
        APOP
    }

    /// <summary>
    /// A POP3 client (RFC 1939). The constructor connects and logs in; messages are numbered
    /// from 1 as the server numbers them.
    /// </summary>
    public class POPClient : IDisposable
    {
        private static readonly Regex _timestamp = new Regex(@"<[^<>]+@[^<>]+>");
        private static readonly Encoding _encoding = new UTF8Encoding(false);

        private TcpClient _client;
        private Stream _stream;
        private Stream _reader;

        public POPClient(string host, int port, string username, string password, AuthenticationMethod method)
        {
            _client = new TcpClient();
            _client.ReceiveTimeout = 60000;
            _client.SendTimeout = 60000;
            try
            {
                _client.Connect(host, port);
                _stream = _client.GetStream();
                _reader = new BufferedStream(_stream, 8192);
                string greeting = CheckResponse(ReadLine());
                if (method == AuthenticationMethod.APOP)
                {
                    Match m = _timestamp.Match(greeting);
                    if (!m.Success)
                        throw new POPException("The server does not support APOP");
                    Command("APOP " + username + " " + Md5Hex(m.Value + password));
                }
                else
                {
                    Command("USER " + username);
                    Command("PASS " + password);
                }
            }
            catch
            {
                Close();
                throw;
            }
        }

        /// <summary>Number of messages in the mailbox (STAT).</summary>
        public int GetMessageCount()
        {
            string[] parts = Command("STAT").Split(' ');
            int count;
            if (parts.Length < 2 || !Int32.TryParse(parts[1], out count))
                throw new POPException("Invalid STAT response");
            return count;
        }

        /// <summary>Unique id of a message (UIDL n).</summary>
        public string GetMessageUID(int messageNumber)
        {
            string[] parts = Command("UIDL " + messageNumber).Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            if (parts.Length < 3)
                throw new POPException("Invalid UIDL response");
            return parts[2];
        }

        /// <summary>
        /// The message text as the server sends it (RETR n, or TOP n 0 for the headers only),
        /// dot-stuffing removed and the closing ".\r\n" line kept.
        /// </summary>
        public string GetMessage(int messageNumber, bool headersOnly)
        {
            Command(headersOnly ? "TOP " + messageNumber + " 0" : "RETR " + messageNumber);
            StringBuilder sb = new StringBuilder();
            while (true)
            {
                string line = ReadLine();
                if (line == ".")
                {
                    sb.Append(".\r\n");
                    break;
                }
                sb.Append(line.StartsWith(".") ? line.Substring(1) : line).Append("\r\n");
            }
            return sb.ToString();
        }

        /// <summary>Marks a message deleted (DELE n); the server removes it at QUIT.</summary>
        public void DeleteMessage(int messageNumber)
        {
            Command("DELE " + messageNumber);
        }

        /// <summary>Ends the session (QUIT) and closes the connection.</summary>
        public void Disconnect()
        {
            try
            {
                if (_stream != null)
                    Command("QUIT");
            }
            finally
            {
                Close();
            }
        }

        public void Dispose()
        {
            Close();
        }

        private void Close()
        {
            if (_stream != null)
                _stream.Dispose();
            _stream = null;
            _reader = null;
            if (_client != null)
                _client.Close();
            _client = null;
        }

        private string Command(string command)
        {
            if (_stream == null)
                throw new POPException("Not connected");
            byte[] data = _encoding.GetBytes(command + "\r\n");
            _stream.Write(data, 0, data.Length);
            return CheckResponse(ReadLine());
        }

        private static string CheckResponse(string line)
        {
            if (!line.StartsWith("+OK"))
                throw new POPException(line.StartsWith("-ERR") ? line.Substring(4).Trim() : "Invalid response: " + line);
            return line;
        }

        private string ReadLine()
        {
            MemoryStream ms = new MemoryStream();
            while (true)
            {
                int b = _reader.ReadByte();
                if (b < 0)
                    throw new POPException("Connection closed by server");
                if (b == '\n')
                    break;
                ms.WriteByte((byte)b);
            }
            int length = (int)ms.Length;
            if (length > 0 && ms.GetBuffer()[length - 1] == '\r')
                length--;
            return _encoding.GetString(ms.GetBuffer(), 0, length);
        }

        private static string Md5Hex(string text)
        {
            using (MD5 md5 = MD5.Create())
            {
                StringBuilder sb = new StringBuilder(32);
                foreach (byte b in md5.ComputeHash(_encoding.GetBytes(text)))
                    sb.Append(b.ToString("x2"));
                return sb.ToString();
            }
        }
    }

    public class POPException : Exception
    {
        public POPException(string message) : base(message) { }
    }
}
