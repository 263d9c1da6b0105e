/*
 * Holds a notification email's sender, recipients, subject, body and attachment paths, and writes
 * it to disk. SaveToFile fills a CDO message from these fields. It then writes a file that starts
 * with ASCII X-header lines and ends with the message CDO serializes through an ADO stream. The
 * header lines are the sender, one receiver line per To, Cc and Bcc address, a byte count and a
 * notification flag. The constructor sets non-null defaults, the setters accept null, and
 * SaveToFile skips any null field.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;

using QuariTo.Common;
using QuariTo.AlbeNix.Email.Data.Common;

using CDO;
using ADODB;

namespace QuariTo.AlbeNix.Email.Engine
{
    [Serializable]
    public class NotificationEmailMessage : INotificationEmailMessage
    {
        private IEmailAddress _from;
        private IRecipientList _to;
        private IRecipientList _cc;
        private IRecipientList _bcc;
        private string _subject;
        private string _body;
        private bool _isBodyHtml;
        private List<string> _attachments;

        /// <summary>
        /// The defaults are empty recipient lists, an empty subject and body, a plain-text body and
        /// a sender built from the literal "&lt;&gt;", so every field starts out non-null.
        /// </summary>
        public NotificationEmailMessage()
        {
            _from = new EmailAddress("<>");
            _to = new RecipientList();
            _cc = new RecipientList();
            _bcc = new RecipientList();

            _subject = "";
            _body = "";

            _isBodyHtml = false;

            _attachments = new List<string>();
        }

        #region INotificationEmailMessage Members

        public IEmailAddress From
        {
            get { return _from; }
            set { _from = value; }
        }

        public IRecipientList To
        {
            get { return _to; }
            set { _to = value; }
        }

        public IRecipientList Cc
        {
            get { return _cc; }
            set { _cc = value; }
        }

        public IRecipientList Bcc
        {
            get { return _bcc; }
            set { _bcc = value; }
        }

        public string Subject
        {
            get { return _subject; }
            set { _subject = value; }
        }

        public string Body
        {
            get { return _body; }
            set { _body = value; }
        }

        public bool IsBodyHtml
        {
            get { return _isBodyHtml; }
            set { _isBodyHtml = value; }
        }

        /// <summary>
        /// Only the path is recorded here. The file is first used when SaveToFile passes it to CDO
        /// with an empty user name and password.
        /// </summary>
        public void AddAttachment(string fileName)
        {
            _attachments.Add(fileName);
        }

        public void SaveToFile(string fileName)
        {
            // create message
            CDO.IMessage message = new CDO.MessageClass();

            if (_from != null) { message.From = _from.ToString(); }
            if (_to != null) { message.To = _to.ToString(); }
            if (_cc != null) { message.CC = _cc.ToString(); }
            if (_bcc != null) { message.BCC = _bcc.ToString(); }

            if (_subject != null) { message.Subject = _subject; }
            // IsBodyHtml chooses which CDO body property receives the text, and the other one
            // stays unset.
            if (_body != null) { if (IsBodyHtml) { message.HTMLBody = _body; } else { message.TextBody = _body; } }

            if (_attachments != null)
            {
                foreach (string attachmentFileName in _attachments)
                {
                    message.AddAttachment(attachmentFileName, "", "");
                }
            }

            // save to file
            if (File.Exists(fileName)) { File.Delete(fileName); }

            // The existing file is deleted just before this line because OpenWrite does not
            // truncate. Otherwise, a shorter new file would keep the old file's trailing bytes.
            using (FileStream fs = File.OpenWrite(fileName))
            {
                byte[] data;
                int i, j;

                j = 0;

                if (_from != null)
                {
                    // The header lines use the bare Address, while the CDO fields above get the
                    // ToString form. ASCII encoding turns any non-ASCII character into '?'.
                    data = Encoding.ASCII.GetBytes(string.Format("X-sender:{0}\r\n", _from.Address));
                    fs.Write(data, 0, data.Length);
                    j += data.Length;
                }

                if (_to != null)
                {
                    foreach (IEmailAddress address in _to)
                    {
                        data = Encoding.ASCII.GetBytes(string.Format("X-receiver:{0}\r\n", address.Address));
                        fs.Write(data, 0, data.Length);
                        j += data.Length;
                    }
                }

                if (_cc != null)
                {
                    foreach (IEmailAddress address in _cc)
                    {
                        // Cc and Bcc addresses produce the same X-receiver line as To, so the
                        // prefix does not show which list an address came from.
                        data = Encoding.ASCII.GetBytes(string.Format("X-receiver:{0}\r\n", address.Address));
                        fs.Write(data, 0, data.Length);
                        j += data.Length;
                    }
                }

                if (_bcc != null)
                {
                    foreach (IEmailAddress address in _bcc)
                    {
                        data = Encoding.ASCII.GetBytes(string.Format("X-receiver:{0}\r\n", address.Address));
                        fs.Write(data, 0, data.Length);
                        j += data.Length;
                    }
                }

                // The count leaves out this line and the flag line that follows it.
                data = Encoding.ASCII.GetBytes(string.Format("X-EndOfInjectedXHeaders:{0}\r\n", j));
                fs.Write(data, 0, data.Length);

                data = Encoding.ASCII.GetBytes("X-pp-notification:yes\r\n");
                fs.Write(data, 0, data.Length);

                using (ADOStream stream = new ADOStream())
                {
                    message.DataSource.SaveToObject(stream.ADOStreamObject, "IStream");

                    // Position is reset after CDO's save and before ToArray copies the stream. The
                    // serialized message is then written after the injected header lines.
                    stream.Position = 0;
                    data = stream.ToArray();
                    fs.Write(data, 0, data.Length);
                }

                fs.Flush();
            }
        }

        #endregion
    }
}
