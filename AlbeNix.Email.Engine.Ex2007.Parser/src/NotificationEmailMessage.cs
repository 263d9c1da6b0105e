/*
 * Holds a notification email's sender, recipients, subject, body and attachment paths, and writes
 * it to a file as a MIME message built with the Exchange transport EmailMessage API. SaveToFile
 * first builds the MIME message from the fields. It then replaces the target file and writes ASCII
 * X-headers ahead of the MIME document: the sender, each recipient, the byte length of those
 * headers, and a notification marker. Attachments are read from disk only when SaveToFile runs.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;

using QuariTo.AlbeNix.Email.Data.Common;

using Microsoft.Exchange.Data.Transport.Email;

using QuariTo.Common;

namespace QuariTo.AlbeNix.Email.Engine
{
	[Serializable]
	public class NotificationEmailMessage : INotificationEmailMessage
	{
		/// <summary>
		/// Defaults are a "&lt;&gt;" sender, empty recipient lists, empty subject and body, and a
		/// plain-text body.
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


		private IEmailAddress _from;
		public IEmailAddress From
		{
			get { return _from; }
			set { _from = value; }
		}


		private IRecipientList _to;
		public IRecipientList To
		{
			get { return _to; }
			set { _to = value; }
		}

		private IRecipientList _cc;
		public IRecipientList Cc
		{
			get { return _cc; }
			set { _cc = value; }
		}

		private IRecipientList _bcc;
		public IRecipientList Bcc
		{
			get { return _bcc; }
			set { _bcc = value; }
		}


		private string _subject;
		public string Subject
		{
			get { return _subject; }
			set { _subject = value; }
		}

		private string _body;
		public string Body
		{
			get { return _body; }
			set { _body = value; }
		}

		private bool _isBodyHtml;
		public bool IsBodyHtml
		{
			get { return _isBodyHtml; }
			set { _isBodyHtml = value; }
		}


		/// <summary>
		/// Holds file paths only; file contents are copied in SaveToFile, so each file must still
		/// exist then.
		/// </summary>
		private List<string> _attachments;
		public void AddAttachment(string fileName)
		{
			_attachments.Add(fileName);
		}


		public void SaveToFile(string fileName)
		{
			EmailMessage email = EmailMessage.Create(_isBodyHtml ? BodyFormat.Html : BodyFormat.Text);


			// Any field set to null is skipped rather than failing.
			if (_from != null)
			{
				email.From = new EmailRecipient(_from.DisplayName, _from.Address);
			}

			if (_to != null)
			{
				foreach (IEmailAddress emailAddress in _to)
				{
					email.To.Add(new EmailRecipient(emailAddress.DisplayName, emailAddress.Address));
				}
			}

			if (_cc != null)
			{
				foreach (IEmailAddress emailAddress in _cc)
				{
					email.Cc.Add(new EmailRecipient(emailAddress.DisplayName, emailAddress.Address));
				}
			}

			if (_bcc != null)
			{
				foreach (IEmailAddress emailAddress in _bcc)
				{
					email.Bcc.Add(new EmailRecipient(emailAddress.DisplayName, emailAddress.Address));
				}
			}

			if (_subject != null)
			{
				email.Subject = _subject;
			}


			if (_body != null)
			{
				using (Stream stream = email.Body.GetContentWriteStream())
				{
					// Falls back to Encoding.Default when the body part names no charset.
					Encoding encoding = Encoding.Default;

					if (!string.IsNullOrEmpty(email.Body.CharsetName))
					{
						encoding = CharsetEncoding.GetEncodingSafe(email.Body.CharsetName);
					}

					using (StreamWriter writer = new StreamWriter(stream, encoding))
					{
						writer.Write(_body);
					}

				}
			}


			if (_attachments != null)
			{
				foreach (string s in _attachments)
				{
					// Only the file name part of the path is used, so "C:\tmp\a.pdf" is attached
					// as "a.pdf".
					Attachment attachment = email.Attachments.Add(Path.GetFileName(s));

					using (FileStream source = File.OpenRead(s))
					using (Stream dest = attachment.GetContentWriteStream())
					using (StreamEx source2 = new StreamEx(source))
					{
						source2.CopyTo(dest);
						dest.Flush();
					}
				}
			}



			// File.OpenWrite does not truncate, so an older, longer file would otherwise leave
			// trailing bytes after the new content.
			if (File.Exists(fileName))
			{
				File.Delete(fileName);
			}

			using (FileStream file = File.OpenWrite(fileName))
			{
				// Counts only the X-sender and X-receiver bytes, not the end marker or
				// notification header. With sender "a@b" and one recipient "c@d", this gives 14 +
				// 16 = 30.
				int xheaderLength = 0;

				byte[] buffer = null;

				if (_from != null)
				{
					buffer = Encoding.ASCII.GetBytes(string.Format("X-sender:{0}\r\n", _from.Address));
					file.Write(buffer, 0, buffer.Length);
					xheaderLength += buffer.Length;
				}

				if (_to != null)
				{
					foreach (IEmailAddress emailAddress in _to)
					{
						buffer = Encoding.ASCII.GetBytes(string.Format("X-receiver:{0}\r\n", emailAddress.Address));
						file.Write(buffer, 0, buffer.Length);
						xheaderLength += buffer.Length;
					}
				}

				if (_cc != null)
				{
					// Cc and Bcc addresses are also written as X-receiver, so these headers do not
					// record the recipient kind.
					foreach (IEmailAddress emailAddress in _cc)
					{
						buffer = Encoding.ASCII.GetBytes(string.Format("X-receiver:{0}\r\n", emailAddress.Address));
						file.Write(buffer, 0, buffer.Length);
						xheaderLength += buffer.Length;
					}
				}

				if (_bcc != null)
				{
					foreach (IEmailAddress emailAddress in _bcc)
					{
						buffer = Encoding.ASCII.GetBytes(string.Format("X-receiver:{0}\r\n", emailAddress.Address));
						file.Write(buffer, 0, buffer.Length);
						xheaderLength += buffer.Length;
					}
				}

				buffer = Encoding.ASCII.GetBytes(string.Format("X-EndOfInjectedXHeaders:{0}\r\n", xheaderLength));
				file.Write(buffer, 0, buffer.Length);


				buffer = Encoding.ASCII.GetBytes("X-pp-notification:yes\r\n");
				file.Write(buffer, 0, buffer.Length);

				// The MIME document follows the injected headers with no separator.
				email.MimeDocument.WriteTo(file);
				file.Flush();
			}
		}
	}
}
