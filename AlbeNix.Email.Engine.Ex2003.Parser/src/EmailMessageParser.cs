using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;

using QuariTo.Common;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Engine.Common;

namespace QuariTo.AlbeNix.Email.Engine
{
	/// <summary> Email Message Parser for Exchange 2003 (CDO for Windows 2000 over ADODB streams) </summary>
	public class EmailMessageParser : IEmailMessageParser, IDisposable
	{
		private IEmailMessageFork _fork = null;
		private CDO.Message _msg = null;
		private IEmailAddress _sender = null;
		private IRecipientList _recipients = null;
		private bool _modified = false;
		private List<string> _contentLinks = null;

		public EmailMessageParser(IEmailMessageFork fork) : this(new MemoryStream(fork.ContentBuffer))
		{
			_fork = fork;
		}

		public EmailMessageParser(Stream stm) : this(stm, null, null)
		{
		}

		public EmailMessageParser(Stream stm, IEmailAddress sender, IRecipientList recipients)
		{
			_msg = new CDO.MessageClass();
			ADODB.Stream ado = OpenStream();
			stm.CopyTo(ado);
			ado.Position = 0;
			_msg.DataSource.OpenObject(ado, "_Stream");
			ado.Close();
			// The envelope comes from the injected X-sender / X-receiver lines unless it is given.
			string hdrSender = Header("X-sender");
			_sender = sender ?? new EmailAddress(string.IsNullOrEmpty(hdrSender) ? "<>" : hdrSender);
			if (recipients == null)
			{
				_recipients = new RecipientList();
				foreach (string value in HeaderValues("X-receiver"))
					if (!string.IsNullOrEmpty(value))
						_recipients.Add(new EmailAddress(value));
			}
			else
				_recipients = recipients;
		}

		public EmailMessageParser(EmailBodyTypeEnum bodyType)
		{
			_msg = new CDO.MessageClass();
			AddEmailBody(bodyType);
		}

		public void Dispose()
		{
			_msg = null;
		}

		/// <summary> An open binary ADODB stream; it is closed, not released, as the message keeps no hold on it. </summary>
		private static ADODB.Stream OpenStream()
		{
			ADODB.Stream ado = new ADODB.StreamClass();
			ado.Type = ADODB.StreamTypeEnum.adTypeBinary;
			ado.Open(System.Reflection.Missing.Value, ADODB.ConnectModeEnum.adModeUnknown, ADODB.StreamOpenOptionsEnum.adOpenStreamUnspecified, "", "");
			return ado;
		}

		private byte[] ToArray()
		{
			ADODB.Stream ado = OpenStream();
			_msg.DataSource.SaveToObject(ado, "_Stream");
			ado.Position = 0;
			byte[] content = (byte[])ado.Read(-1);
			ado.Close();
			return content;
		}

		private CDO.MimePart Root { get { return (CDO.MimePart)_msg.BodyPart; } }

		private string Header(string name)
		{
			return CDO.MimePart.DecodeWords(Root.Header(name));
		}

		private List<string> HeaderValues(string name)
		{
			List<string> values = new List<string>();
			foreach (KeyValuePair<string, string> header in Root.Headers)
				if (string.Equals(header.Key, name, StringComparison.OrdinalIgnoreCase))
					values.Add(CDO.MimePart.DecodeWords(header.Value));
			return values;
		}

		private void SetHeader(string name, string value)
		{
			_msg.SetHeader(name, value);
			_modified = true;
		}

		public bool HasTnef { get { return false; } }
		public bool IsEncrypted { get { return Root.ContentMediaType == "application/pkcs7-mime" || Root.ContentMediaType == "application/x-pkcs7-mime"; } }
		public bool IsSigned { get { return Root.ContentMediaType == "multipart/signed"; } }

		public IEmailMessageFork Fork
		{
			get { return _fork; }
			set { _fork = value; }
		}

		public void UpdateForkContent()
		{
			if (_fork != null)
			{
				_modified = true;
				// Injected envelope headers never reach the persisted content.
				foreach (string name in new string[] { "X-sender", "X-receiver", "X-pp-pending", "X-EndOfInjectedXHeaders" })
					_msg.SetHeader(name, null);
				SaveToFile(_fork.ContentFile);
				_fork.ReloadContentFile();
			}
		}

		public void SaveToFile(string fileName)
		{
			if (File.Exists(fileName))
				File.Delete(fileName);
			using (Stream stm = File.OpenWrite(fileName))
			{
				byte[] content = ToArray();
				stm.Write(content, 0, content.Length);
			}
			if (_fork != null)
				_fork.ContentModified = true;
		}

		public bool Modified { get { return _modified; } }

		public IEmailAddress Sender { get { return _sender; } }
		public IRecipientList Recipients { get { return _recipients; } }

		public IEmailAddress From
		{
			get { return new EmailAddress(CDO.MimePart.DecodeWords(_msg.From)); }
			set { _msg.From = value.ToString(); _modified = true; }
		}
		public IRecipientList To
		{
			get { return new RecipientList(CDO.MimePart.DecodeWords(_msg.To)); }
			set { _msg.To = value.ToString(); _modified = true; }
		}
		public IRecipientList Cc
		{
			get { return new RecipientList(CDO.MimePart.DecodeWords(_msg.CC)); }
			set { _msg.CC = value.ToString(); _modified = true; }
		}
		public IRecipientList Bcc
		{
			get { return new RecipientList(CDO.MimePart.DecodeWords(_msg.BCC)); }
			set { _msg.BCC = value.ToString(); _modified = true; }
		}
		public IRecipientList ReplyTo
		{
			get { return new RecipientList(CDO.MimePart.DecodeWords(_msg.ReplyTo)); }
			set { _msg.ReplyTo = value.ToString(); _modified = true; }
		}

		public string MessageId { get { return Header("Message-ID"); } }

		public int SCL
		{
			get
			{
				int val;
				return int.TryParse(Header("X-MS-Exchange-Organization-SCL"), out val) ? val : -1;
			}
			set { SetHeader("X-MS-Exchange-Organization-SCL", Math.Max(-1, Math.Min(9, value)).ToString()); }
		}

		public string MessageClass
		{
			get
			{
				if (IsReport) return "Report.IPM.Note.NDR";
				string cls = Header("Content-Class");
				return string.IsNullOrEmpty(cls) ? "IPM.Note" : cls;
			}
		}

		public EmailPriorityEnum Priority
		{
			get
			{
				string importance = Header("Importance").Trim().ToLowerInvariant(), priority = Header("X-Priority").Trim();
				if (importance == "high" || priority.StartsWith("1") || priority.StartsWith("2")) return EmailPriorityEnum.High;
				if (importance == "low" || priority.StartsWith("4") || priority.StartsWith("5")) return EmailPriorityEnum.Low;
				return EmailPriorityEnum.Normal;
			}
			set
			{
				if (!string.IsNullOrEmpty(Header("X-Priority")))
					SetHeader("X-Priority", value == EmailPriorityEnum.High ? "1" : value == EmailPriorityEnum.Low ? "5" : "3");
				SetHeader("Importance", value == EmailPriorityEnum.High ? "high" : value == EmailPriorityEnum.Low ? "low" : "normal");
			}
		}

		public EmailSensitivityEnum Sensitivity
		{
			get
			{
				switch (Header("Sensitivity").Trim().ToLowerInvariant())
				{
					case "personal": return EmailSensitivityEnum.Personal;
					case "private": return EmailSensitivityEnum.Private;
					case "company-confidential": return EmailSensitivityEnum.CompanyConfidential;
					default: return EmailSensitivityEnum.None;
				}
			}
		}

		public bool HasReadReceipt { get { return !string.IsNullOrEmpty(Header("Disposition-Notification-To")); } }

		public DateTime DateSent { get { return _msg.SentOn == DateTime.MinValue ? DateTime.MinValue : _msg.SentOn.ToUniversalTime(); } }
		public DateTime DateSentLocal { get { return _msg.SentOn; } }

		public string Subject
		{
			get { return _msg.Subject; }
			set { _msg.Subject = value; _modified = true; }
		}

		public string ThreadContent { get { return Header("Thread-Topic"); } }
		public string ThreadIndex { get { return Header("Thread-Index"); } }

		public void AddEmailBody(EmailBodyTypeEnum format)
		{
			if (format == EmailBodyTypeEnum.Html)
				_msg.HTMLBody = "<html><body></body></html>";
			else
				_msg.TextBody = "";
			_modified = true;
		}

		/// <summary> Attaches the message as it stands as a message/rfc822 attachment. </summary>
		public void CreateAndAttachOriginalEmailMessage()
		{
			_msg.AddAttachment(ToArray(), "message/rfc822", "original.eml", null);
			_modified = true;
		}

		public EmailBodyTypeEnum EmailBodyFormat
		{
			get { return _msg.HTMLBodyPart != null ? EmailBodyTypeEnum.Html : _msg.TextBodyPart != null ? EmailBodyTypeEnum.PlainText : EmailBodyTypeEnum.None; }
		}

		public Encoding EmailBodyEncoding
		{
			get
			{
				CDO.IBodyPart part = _msg.HTMLBodyPart ?? _msg.TextBodyPart;
				try { return part == null ? Encoding.UTF8 : Encoding.GetEncoding(part.Charset == "us-ascii" ? "iso-8859-1" : part.Charset); }
				catch (ArgumentException) { return Encoding.UTF8; }
			}
			set { }
		}

		public string HtmlBody
		{
			get { return _msg.HTMLBody; }
			set { _msg.HTMLBody = value; _modified = true; }
		}

		/// <summary> A MIME message on Exchange 2003 carries no RTF body. </summary>
		public string RtfBody
		{
			get { return null; }
			set { throw new NotSupportedException("RTF bodies need TNEF, which the Exchange 2003 parser does not write."); }
		}

		public byte[] RtfBodyBytes
		{
			get { return null; }
			set { throw new NotSupportedException("RTF bodies need TNEF, which the Exchange 2003 parser does not write."); }
		}

		public string PlainTextBody
		{
			get { return _msg.TextBodyPart != null ? _msg.TextBody : HtmlToText(_msg.HTMLBody); }
			set { _msg.TextBody = value; _modified = true; }
		}

		public void SetHtmlBodyEx(string html, object options)
		{
			HtmlBody = html;
		}

		public void SetRtfBodyEx(byte[] rtf, object options, int advanceFromPosition, int advanceBy)
		{
			RtfBodyBytes = rtf;
		}

		public string ContentCheckText
		{
			get { return Subject + "\r\n" + (EmailBodyFormat == EmailBodyTypeEnum.Html ? HtmlToText(HtmlBody) : PlainTextBody); }
		}

		private static string HtmlToText(string html)
		{
			string text = Regex.Replace(html ?? "", @"(?is)<(script|style)[^>]*>.*?</\1>|<!--.*?-->", "");
			text = Regex.Replace(text, @"(?i)<br\s*/?>|</p>|</div>|</tr>", "\r\n");
			return WebUtility.HtmlDecode(Regex.Replace(text, "<[^>]*>", "")).Trim();
		}

		public bool HasAttachments { get { return _msg.Attachments.Count > 0; } }

		public IEnumerable<IEmailAttachment> Attachments
		{
			get
			{
				List<IEmailAttachment> list = new List<IEmailAttachment>();
				foreach (CDO.MimePart part in _msg.Attachments)
					list.Add(new EmailAttachment(part.ContentMediaType, part.FileName, part.FileName,
						part.Header("Content-Disposition").Trim().StartsWith("inline", StringComparison.OrdinalIgnoreCase) || part.Header("Content-ID").Length > 0,
						false, part.ContentMediaType == "message/rfc822", part.DecodedContent, part));
				return list;
			}
		}

		public IAttachmentNameList AttachmentNames
		{
			get
			{
				List<string> names = new List<string>();
				foreach (CDO.IBodyPart part in _msg.Attachments)
					if (!string.IsNullOrEmpty(part.FileName))
						names.Add(part.FileName);
				return new AttachmentNameList(names.ToArray());
			}
		}

		public void AddAttachment(string fileName, string contentType, string name)
		{
			_msg.AddAttachment(File.ReadAllBytes(fileName), contentType, name, null);
			_modified = true;
		}

		public void AddAttachment(Stream stm, string contentType, string name)
		{
			MemoryStream ms = new MemoryStream();
			stm.CopyTo(ms);
			_msg.AddAttachment(ms.ToArray(), contentType, name, null);
			_modified = true;
		}

		public void AddInlineAttachment(string fileName, string contentType, string name, string cid)
		{
			_msg.AddAttachment(File.ReadAllBytes(fileName), contentType, name, cid);
			_modified = true;
		}

		public void RemoveAttachment(IEmailAttachment attachment)
		{
			if (!attachment.IsEmbedded && attachment.Reference is CDO.IBodyPart)
			{
				_msg.DeleteAttachment((CDO.IBodyPart)attachment.Reference);
				_modified = true;
			}
		}

		public List<string> MessageHeaders
		{
			get
			{
				List<string> headers = new List<string>();
				foreach (KeyValuePair<string, string> header in Root.Headers)
					headers.Add(string.Format("{0}:{1}", header.Key, CDO.MimePart.DecodeWords(header.Value)));
				return headers;
			}
		}

		public List<string> FindHeader(string name)
		{
			List<string> headers = new List<string>();
			foreach (string value in HeaderValues(name))
				headers.Add(string.Format("{0}:{1}", name, value));
			return headers;
		}

		public List<IPAddress> GetHeaderIpAddresses(bool includeInternal, bool includeExternal)
		{
			List<IPAddress> addresses = new List<IPAddress>();
			foreach (string received in HeaderValues("Received"))
			{
				// The address of the sending host stands in the from clause: "from host ([1.2.3.4])".
				Match from = Regex.Match(received, @"^\s*from\s.*?(?=\sby\s|;|$)", RegexOptions.IgnoreCase | RegexOptions.Singleline);
				Match match = Regex.Match(from.Value, @"[0-9]+\.[0-9]+\.[0-9]+\.[0-9]+");
				IPAddress ipAddress;
				if (match.Success && IPAddress.TryParse(match.Value, out ipAddress))
				{
					bool bInternal = IpUtils.IsInternal(ipAddress);
					if (((bInternal && includeInternal) || (!bInternal && includeExternal)) && !addresses.Contains(ipAddress))
						addresses.Add(ipAddress);
				}
			}
			return addresses;
		}

		public List<string> GetContentLinks(bool checkTldList)
		{
			if (_contentLinks == null)
				_contentLinks = ConentLinkExtraction.ExtractSurblBodyLinks(EmailBodyFormat == EmailBodyTypeEnum.Html ? HtmlBody : PlainTextBody, checkTldList);
			return _contentLinks;
		}

		public bool IsAutoReply(List<string> autoReplyContants)
		{
			string subject = Subject;
			if (!string.IsNullOrEmpty(subject))
				foreach (string autoReply in autoReplyContants)
					if (subject.Length >= autoReply.Length && string.Compare(subject, 0, autoReply, 0, autoReply.Length, true) == 0)
						return true;
			return false;
		}

		public bool IsReport { get { return Root.ContentMediaType == "multipart/report"; } }

		public IEmailAttachment ReportAttachment
		{
			get
			{
				foreach (IEmailAttachment att in Attachments)
					if (string.Compare(att.ContentType, "message/delivery-status", true) == 0)
						return att;
				return null;
			}
		}

		public string ReportStatusCode
		{
			get
			{
				IEmailAttachment report = ReportAttachment;
				if (report != null)
					foreach (string line in Encoding.ASCII.GetString(report.Content).Split('\n'))
						if (line.ToLower().StartsWith("status:"))
							return line.Substring(7).Trim(" <>()\r".ToCharArray());
				return null;
			}
		}

		public bool ConvertBodyToPlainText()
		{
			if (EmailBodyFormat != EmailBodyTypeEnum.Html)
				return false;
			string text = HtmlToText(HtmlBody);
			_msg.HTMLBody = "";
			_msg.TextBody = text;
			_modified = true;
			return true;
		}

		/// <summary> Without TNEF there is nothing to convert. </summary>
		public bool ConvertToSmtp()
		{
			return false;
		}

		public bool AddXHeader(string name, string value)
		{
			Root.Headers.Add(new KeyValuePair<string, string>(name, value));
			_modified = true;
			return true;
		}

		public bool RemoveReadRequest()
		{
			bool found = HasReadReceipt || !string.IsNullOrEmpty(Header("Return-Receipt-To"));
			if (found)
			{
				SetHeader("Disposition-Notification-To", null);
				SetHeader("Return-Receipt-To", null);
			}
			return found;
		}
	}
}
