/*
 * Wraps one parsed MIME email message and exposes its envelope, headers, bodies and attachments
 * for reading and editing. The message comes from a stream, from a fork's content buffer, or is
 * created empty with a chosen body format. A TNEF part is edited by streaming its attributes from
 * a reader into a writer on the same part, changing only the targeted properties and copying the
 * rest. AddEmailBody, CreateAndAttachOriginalEmailMessage and ConvertToSmtp swap in a newly built
 * message, so later calls act on that message. Edits stay in memory until UpdateForkContent or
 * SaveToFile write the MIME document out.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;

using Microsoft.Exchange.Data;
using Microsoft.Exchange.Data.ContentTypes.Tnef;
using Microsoft.Exchange.Data.Globalization;
using Microsoft.Exchange.Data.Mime;
using Microsoft.Exchange.Data.TextConverters;
using Microsoft.Exchange.Data.Transport.Email;

using QuariTo.Common;
using QuariTo.AlbeNix.Email.Resources;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Engine.Common;



namespace QuariTo.AlbeNix.Email.Engine
{
	/// <summary> Email Message Parser </summary>
	public class EmailMessageParser : IEmailMessageParser, IDisposable
	{
		#region Private variables
		/// <summary>
		/// Fork whose file UpdateForkContent rewrites. It stays null unless the fork constructor or
		/// the Fork setter supplies one.
		/// </summary>
		private IEmailMessageFork _fork = null;
		/// <summary>
		/// The message every member reads and edits. Some operations replace it with a rebuilt
		/// message.
		/// </summary>
		private EmailMessage _msg = null;
		/// <summary>
		/// Envelope sender, taken from the constructor argument or else from the X-sender header,
		/// with "&lt;&gt;" when neither gives a value. The body-type constructor leaves it null.
		/// </summary>
		private IEmailAddress _sender = null;
		/// <summary>
		/// Envelope recipients, from the constructor argument or else from every non-empty
		/// X-receiver header. The body-type constructor leaves it null.
		/// </summary>
		private IRecipientList _recipients = null;
		/// <summary>
		/// Becomes true only when UpdateForkContent writes the message back to a fork.
		/// </summary>
		private bool _modified = false;
		/// <summary>
		/// Set by the EmailBodyEncoding setter. It makes the PlainTextBody setter also stamp the
		/// encoding's charset name on the body.
		/// </summary>
		private bool _forceCharset = false;
		/// <summary>
		/// Lazily resolved encoding for body text. Once set, it is reused for as long as this
		/// instance lives.
		/// </summary>
		private Encoding _emailBodyEncoding = null;
		/// <summary>
		/// Link list cached by the first GetContentLinks call.
		/// </summary>
		private List<string> _contentLinks = null;
		#endregion Private variables

		#region Constructors
		/// <summary> Constructor </summary>
		///
		/// <param name="fork"> Access to the fork </param>
		public EmailMessageParser(IEmailMessageFork fork) : this(new MemoryStream(fork.ContentBuffer))
		{
			// The chained constructor runs first and sets _fork to null, so the fork has to be
			// stored here, after that call.
			_fork = fork;
		}
		/// <summary> Constructor </summary>
		///
		/// <param name="stm"> The content </param>
		public EmailMessageParser(Stream stm) : this(stm, null, null)
		{
		}
		/// <summary> Constructor </summary>
		///
		/// <param name="stm"> The content </param>
		/// <param name="sender"> The sender </param>
		/// <param name="recipients"> The recipients </param>
		public EmailMessageParser(Stream stm, IEmailAddress sender, IRecipientList recipients)
		{
			_fork = null;
			// Headers are parsed before the sender and recipients are resolved, because both can
			// come from injected X-headers in this message.
			_msg = EmailMessage.Create(stm);
			if (sender == null)
			{
				// Only the first X-sender header is used. Any later ones are ignored here.
				Header hdrSender = _msg.RootPart.Headers.FindFirst("X-sender");
				if (hdrSender != null)
				{
					if (!string.IsNullOrEmpty(hdrSender.Value))
					{
						// An empty X-sender header is handled the same as a missing one and gives
						// the null sender "<>".
						_sender = new EmailAddress(hdrSender.Value);
					}
					else
					{
						_sender = new EmailAddress("<>");
					}
				}
				else
				{
					_sender = new EmailAddress("<>");
				}
			}
			else
			{
				_sender = sender;
			}

			if (recipients == null)
			{
				// With no recipient list given, the list is built from every X-receiver header.
				// Empty values are skipped, so the list can be empty.
				_recipients = new RecipientList();
				foreach (Header hdrRecipient in _msg.RootPart.Headers.FindAll("X-receiver"))
				{
					if (hdrRecipient != null)
					{
						if (!string.IsNullOrEmpty(hdrRecipient.Value))
						{
							_recipients.Add(new EmailAddress(hdrRecipient.Value));
						}
					}
				}
			}
			else
			{
				_recipients = recipients;
			}

			_modified = false;
		}
		/// <summary> Constructor </summary>
		///
		/// <param name="bodyType"> The body type </param>
		public EmailMessageParser(EmailBodyTypeEnum bodyType)
		{
			// Only HTML maps to an HTML body. Every other enum value gets a plain-text body.
			_fork = null;
			if (bodyType == EmailBodyTypeEnum.HTML)
			{
				_msg = EmailMessage.Create(BodyFormat.Html);
			}
			else
			{
				_msg = EmailMessage.Create(BodyFormat.Text);
			}
		}
		#endregion Constructors

		#region IDisposable Members
		public void Dispose()
		{
			// Releases the current message only. A message that was replaced earlier is not
			// disposed here.
			_msg.Dispose();
		}
		#endregion IDisposable Members

		#region IEmailMessageParser Members (status)
		public bool HasTnef
		{
			get
			{
				// True when the library found a TNEF part in the message. Several editing members
				// branch on this.
				if (_msg.TnefPart != null)
					return true;
				return false;
			}
		}
		public bool IsEncrypted
		{
			get
			{
				// Only the encrypted security type counts as encrypted.
				if (_msg.MessageSecurityType == MessageSecurityType.Encrypted)
					return true;
				return false;
			}
		}
		public bool IsSigned
		{
			get
			{
				// Counts as signed when the security type has the bit value 1 or 2 set, or the
				// root Content-Type contains multipart/signed in any letter case.
				if (0 != ((int)_msg.MessageSecurityType & 1))
					return true;
				if (0 != ((int)_msg.MessageSecurityType & 2))
					return true;
				if (_msg.MimeDocument.RootPart.ContentType.ToLower().Contains("multipart/signed"))
					return true;

				return false;
			}
		}
		#endregion IEmailMessageParser Members (status)

		#region IEmailMessageParser Members (content)
		public IEmailMessageFork Fork
		{
			get { return _fork; }
			set { _fork = value; }
		}
		/// <summary>
		/// Does nothing when no fork is attached, and then Modified stays false.
		/// </summary>
		public void UpdateForkContent()
		{
			if (_fork != null)
			{
				_modified = true;
				// Each injected header is found and removed again until none is left. This loop
				// removes every copy of X-sender, not just the first.
				Header hdrSender = _msg.RootPart.Headers.FindFirst("X-sender");
				while (hdrSender != null)
				{
					_msg.RootPart.Headers.RemoveChild(hdrSender);
					hdrSender = _msg.RootPart.Headers.FindFirst("X-sender");
				}
				Header hdrRecipient = _msg.RootPart.Headers.FindFirst("X-receiver");
				while (hdrRecipient != null)
				{
					_msg.RootPart.Headers.RemoveChild(hdrRecipient);
					hdrRecipient = _msg.RootPart.Headers.FindFirst("X-receiver");
				}
				Header hdrPending = _msg.RootPart.Headers.FindFirst("X-pp-pending");
				while (hdrPending != null)
				{
					_msg.RootPart.Headers.RemoveChild(hdrPending);
					hdrPending = _msg.RootPart.Headers.FindFirst("X-pp-pending");
				}
				Header hdrEnd = _msg.RootPart.Headers.FindFirst("X-EndOfInjectedXHeaders");
				while (hdrEnd != null)
				{
					_msg.RootPart.Headers.RemoveChild(hdrEnd);
					hdrEnd = _msg.RootPart.Headers.FindFirst("X-EndOfInjectedXHeaders");
				}
				// The message is normalized after the headers are removed, so the document written
				// next reflects those edits.
				_msg.Normalize();
				string strFileName = _fork.ContentFile;
				// File.OpenWrite does not truncate an existing file. Deleting it first keeps stale
				// bytes from remaining after shorter new content.
				if (File.Exists(strFileName))
				{
					File.Delete(strFileName);
				}
				using (Stream stm = File.OpenWrite(strFileName))
				{
					_msg.MimeDocument.WriteTo(stm);
					_fork.ContentModified = true;
				}
				// The fork reloads from the rewritten file so that its view matches what was just
				// written.
				_fork.ReloadContentFile();
			}
		}
		public void SaveToFile(string fileName)
		{
			// The existing file is deleted first because File.OpenWrite would otherwise leave old
			// trailing bytes. The fork is only flagged as modified, not reloaded.
			if (File.Exists(fileName))
			{
				File.Delete(fileName);
			}
			using (Stream stm = File.OpenWrite(fileName))
			{
				_msg.MimeDocument.WriteTo(stm);
				if (_fork != null)
				{
					_fork.ContentModified = true;
				}
			}
		}
		public bool Modified { get { return _modified; } }
		#endregion IEmailMessageParser Members (content)

		#region IEmailMessageParser Members (addressing)
		public IEmailAddress Sender { get { return _sender; } }
		public IRecipientList Recipients { get { return _recipients; } }
		public IEmailAddress From
		{
			get
			{
				// With no From address, an EmailAddress built from an empty string is returned
				// instead of null.
				if (_msg.From != null)
					return new EmailAddress(_msg.From.DisplayName, _msg.From.SmtpAddress);
				else
					return new EmailAddress("");
			}
			set
			{
				// Needs a non-null value. Only the display name and address are copied into the
				// message.
				_msg.From = new EmailRecipient(value.DisplayName, value.Address);
			}
		}
		public IRecipientList To
		{
			get
			{
				// Builds a new list on each call, so edits to the returned list do not reach the
				// message. Assign To to change recipients.
				IRecipientList to = new RecipientList();
				foreach (EmailRecipient recTo in _msg.To)
				{
					to.Add(new EmailAddress(recTo.DisplayName, recTo.SmtpAddress));
				}
				return to;
			}
			set
			{
				// Clearing first means the assigned list fully replaces the To recipients rather
				// than adding to them.
				_msg.To.Clear();
				foreach (IEmailAddress recTo in value)
				{
					_msg.To.Add(new EmailRecipient(recTo.DisplayName, recTo.Address));
				}
			}
		}
		public IRecipientList Cc
		{
			get
			{
				// Returns a detached copy of the Cc recipients. Changes need the setter.
				IRecipientList cc = new RecipientList();
				foreach (EmailRecipient recCc in _msg.Cc)
				{
					cc.Add(new EmailAddress(recCc.DisplayName, recCc.SmtpAddress));
				}
				return cc;
			}
			set
			{
				// The assigned list fully replaces the existing Cc recipients.
				_msg.Cc.Clear();
				foreach (IEmailAddress recCc in value)
				{
					_msg.Cc.Add(new EmailRecipient(recCc.DisplayName, recCc.Address));
				}
			}
		}
		public IRecipientList Bcc
		{
			get
			{
				// Returns a detached copy of the Bcc recipients.
				IRecipientList bcc = new RecipientList();
				foreach (EmailRecipient recBcc in _msg.Bcc)
				{
					bcc.Add(new EmailAddress(recBcc.DisplayName, recBcc.SmtpAddress));
				}
				return bcc;
			}
			set
			{
				// The assigned list fully replaces the existing Bcc recipients.
				_msg.Bcc.Clear();
				foreach (IEmailAddress recBcc in value)
				{
					_msg.Bcc.Add(new EmailRecipient(recBcc.DisplayName, recBcc.Address));
				}
			}
		}
		public IRecipientList ReplyTo
		{
			get
			{
				// Returns a detached copy of the Reply-To addresses.
				IRecipientList replyTo = new RecipientList();
				foreach (EmailRecipient recipient in _msg.ReplyTo)
				{
					replyTo.Add(new EmailAddress(recipient.DisplayName, recipient.SmtpAddress));
				}
				return replyTo;
			}
			set
			{
				// The assigned list fully replaces the existing Reply-To addresses.
				_msg.ReplyTo.Clear();
				foreach (IEmailAddress recipient in value)
				{
					_msg.ReplyTo.Add(new EmailRecipient(recipient.DisplayName, recipient.Address));
				}
			}
		}
		public string MessageId { get { return _msg.MessageId; } }
		public DateTime DateSent
		{
			get
			{
				// A header date with a year before the threshold is treated as unusable and
				// replaced by the current local time. A missing Date is handled the same way if
				// the library reports it as a minimum value.
				if (_msg.Date.Year < 2012)
				{
					return DateTime.Now;
				}
				else
				{
					return _msg.Date;
				}
			}
		}
		/// <summary>
		/// Converted from whatever DateSent yields, including the current-time fallback.
		/// </summary>
		public DateTime DateSentLocal { get { return DateSent.ToLocalTime(); } }
		#endregion IEmailMessageParser Members (addressing)

		#region IEmailMessageParser Members (subject)
		/// <summary>
		/// Returns Subject unchanged.
		/// </summary>
		private string ADOEncodedSubject { get { return this.Subject; } }
		public string Subject
		{
			get { return _msg.Subject; }
			set { _msg.Subject = value; }
		}
		public string ThreadContent
		{
			get
			{
				// Null when the message has no Thread-Topic header. Only the first such header is
				// read.
				Header hdr = _msg.MimeDocument.RootPart.Headers.FindFirst("Thread-Topic");
				if (hdr != null)
				{
					return hdr.Value;
				}
				else
				{
					return null;
				}
			}
		}
		public string ThreadIndex
		{
			get
			{
				// Null when the message has no Thread-Index header.
				Header hdr = _msg.MimeDocument.RootPart.Headers.FindFirst("Thread-Index");
				if (hdr != null)
				{
					return hdr.Value;
				}
				else
				{
					return null;
				}
			}
		}
		#endregion IEmailMessageParser Members (subject)

		#region IEmailMessageParser Members (bodies & attachments)
		/// <summary>
		/// Builds the full recursive attachment list, reading every attachment's content, only to
		/// count it.
		/// </summary>
		public bool HasAttachments { get { return GetAttachments(_msg, false).Count > 0; } }
		/// <summary>
		/// Each access builds a fresh list with the attachment contents loaded, including
		/// attachments of embedded messages.
		/// </summary>
		public IEnumerable<IEmailAttachment> Attachments { get { return GetAttachments(_msg, false); } }
		public IAttachmentNameList AttachmentNames
		{
			get
			{
				IAttachmentNameList nameList = new
				AttachmentNameList();
				// Lists only top-level attachments, unlike Attachments, which also descends into
				// embedded messages.
				foreach (Attachment att in _msg.Attachments)
				{
					nameList.Add(att.FileName);
				}
				return nameList;
			}
		}
		/// <summary>
		/// Rebuilds the message with an empty body of the requested format. The body text itself is
		/// not carried over.
		/// </summary>
		public void AddEmailBody(EmailBodyTypeEnum format)
		{
			EmailMessage newMsg;
			if (format == EmailBodyTypeEnum.HTML)
			{
				newMsg = EmailMessage.Create(BodyFormat.Html, true);
			}
			else
			{
				newMsg = EmailMessage.Create(BodyFormat.Text, false);
			}
			// Only From, To, Cc, Subject and the attachments are copied. Bcc, Reply-To and other
			// headers are lost when the message is replaced.
			if (_msg.From != null)
				newMsg.From = new EmailRecipient(_msg.From.DisplayName, _msg.From.SmtpAddress);
			foreach (EmailRecipient recTo in _msg.To)
			{
				newMsg.To.Add(new EmailRecipient(recTo.DisplayName, recTo.SmtpAddress));
			}
			foreach (EmailRecipient recCc in _msg.Cc)
			{
				newMsg.Cc.Add(new EmailRecipient(recCc.DisplayName, recCc.SmtpAddress));
			}
			newMsg.Subject = _msg.Subject;
			foreach (Attachment att in _msg.Attachments)
			{
				// Each attachment is copied byte for byte with its file name and content type.
				Attachment newAtt = newMsg.Attachments.Add(att.FileName, att.ContentType);
				using (Stream stmIn = att.GetContentReadStream())
				{
					using (Stream stmOut = newAtt.GetContentWriteStream())
					{
						using (StreamEx sxIn = new StreamEx(stmIn))
						{
							sxIn.CopyTo(stmOut);
							stmOut.Flush();
						}
					}
				}
			}
			// The new message is normalized before it replaces _msg, so later reads see consistent
			// MIME structure.
			newMsg.Normalize();
			_msg = newMsg;
		}
		public EmailBodyTypeEnum EmailBodyFormat
		{
			get
			{
				// The library body format is mapped to this interface's enum. Any unlisted format
				// gives None.
				switch (_msg.Body.BodyFormat)
				{
					case BodyFormat.Text:
						{
							return EmailBodyTypeEnum.PlainText;
						}
					case BodyFormat.Html:
						{
							return EmailBodyTypeEnum.HTML;
						}
					case BodyFormat.Rtf:
						{
							return EmailBodyTypeEnum.RTF;
						}
					default:
						{
							return EmailBodyTypeEnum.None;
						}
				}
			}
		}
		public string HtmlBody
		{
			get
			{
				// Returns text only when the body is HTML. Any other format, or a body whose
				// stream cannot be opened, gives null.
				if (_msg.Body.BodyFormat == BodyFormat.Html)
				{
					Stream stm = null;
					if (_msg.Body.TryGetContentReadStream(out stm))
					{
						// Decoded with EmailBodyEncoding, which is the body's charset unless a
						// caller set another encoding.
						using (StreamReader reader = new StreamReader(stm, EmailBodyEncoding))
						{
							return reader.ReadToEnd();
						}
					}
				}
				return null;
			}
			set
			{
				// The assignment is silently ignored when the body is not HTML.
				if (_msg.Body.BodyFormat == BodyFormat.Html)
				{
					using (Stream stm = _msg.Body.GetContentWriteStream())
					{
						using (StreamWriter writer = new StreamWriter(stm, EmailBodyEncoding))
						{
							writer.Write(value);
							writer.Flush();
						}
					}
				}
			}
		}
		public byte[] RtfBodyBytes
		{
			get
			{
				// Returns bytes only for an RTF body, otherwise null.
				if (_msg.Body.BodyFormat == BodyFormat.Rtf)
				{
					Stream stm = null;
					if (_msg.Body.TryGetContentReadStream(out stm))
					{
						using (StreamEx sx = new StreamEx(stm))
						{
							byte[] bytes = sx.ReadAll();
							byte[] trimmedBytes;
							// Trailing zero bytes are removed one at a time. A body ending in two
							// zero bytes comes back two bytes shorter, and a body of only zero
							// bytes becomes an empty array.
							while (bytes.Length > 0 && bytes[bytes.Length - 1] == 0x00)
							{
								trimmedBytes = new byte[bytes.Length - 1];
								Array.Copy(bytes, 0, trimmedBytes, 0, trimmedBytes.Length);
								bytes = trimmedBytes;
							}
							return bytes;
						}
					}
				}
				return null;
			}
			set
			{
				// Writes the bytes unchanged, and only when the body is RTF.
				if (_msg.Body.BodyFormat == BodyFormat.Rtf)
				{
					using (Stream stm = _msg.Body.GetContentWriteStream())
					{
						stm.Write(value, 0, value.Length);
						stm.Flush();
					}
				}
			}
		}
		public string RtfBody
		{
			get
			{
				// The RTF source is returned as text decoded with EmailBodyEncoding. Null for
				// other formats.
				if (_msg.Body.BodyFormat == BodyFormat.Rtf)
				{
					Stream stm = null;
					if (_msg.Body.TryGetContentReadStream(out stm))
					{
						using (StreamReader reader = new StreamReader(stm, EmailBodyEncoding))
						{
							return reader.ReadToEnd();
						}
					}
				}
				return null;
			}
			set
			{
				// Ignored unless the body is RTF. The text is encoded with EmailBodyEncoding.
				if (_msg.Body.BodyFormat == BodyFormat.Rtf)
				{
					using (Stream stm = _msg.Body.GetContentWriteStream())
					{
						using (StreamWriter writer = new StreamWriter(stm, EmailBodyEncoding))
						{
							writer.Write(value);
							writer.Flush();
						}
					}
				}
			}
		}
		public string PlainTextBody
		{
			get
			{
				// Gives text for any body format. HTML and RTF are converted and plain text is
				// read directly. Null for a missing body or a stream that cannot be opened.
				if (_msg.Body.BodyFormat != BodyFormat.None)
				{
					Stream stm = null;
					if (_msg.Body.TryGetContentReadStream(out stm))
					{
						// if the formats do not match convert the email body:
						switch (_msg.Body.BodyFormat)
						{
							case BodyFormat.Html:
								{
									return ConvertHtmlToPlain(stm, EmailBodyEncoding);
								}
							case BodyFormat.Rtf:
								{
									using (StreamReader reader = new StreamReader(stm, EmailBodyEncoding))
									{
										using (RtfUtils rtfUtils = new RtfUtils())
										{
											// RTF is decoded to a string first and then reduced to
											// plain text.
											return rtfUtils.RtfToPlain(reader.ReadToEnd());
										}
									}
								}
							case BodyFormat.Text:
								{
									using (StreamReader reader = new StreamReader(stm, EmailBodyEncoding))
									{
										return reader.ReadToEnd();
									}
								}
						}
					}
				}
				return null;
			}
			set
			{
				// The setter writes only to plain-text bodies. Assigning to an HTML or RTF body
				// does nothing.
				if (_msg.Body.BodyFormat == BodyFormat.Text)
				{
					// After EmailBodyEncoding has been assigned, its charset name is passed to the
					// write stream so the declared charset matches the bytes written.
					if (_forceCharset)
					{
						using (Stream stmOut = _msg.Body.GetContentWriteStream(EmailBodyEncoding.BodyName))
						{
							using (StreamWriter strm = new StreamWriter(stmOut, EmailBodyEncoding))
							{
								strm.Write(value);
								strm.Flush();
							}
						}
					}
					else
					{
						// Without a forced charset, the body keeps its own charset while the text
						// is encoded with EmailBodyEncoding.
						using (Stream stmOut = _msg.Body.GetContentWriteStream())
						{
							using (StreamWriter strm = new StreamWriter(stmOut, EmailBodyEncoding))
							{
								strm.Write(value);
								strm.Flush();
							}
						}
					}
				}
			}
		}
		public void SetHtmlBodyEx(string html, object options)
		{
			// Any non-int options value is treated as 0, the default path.
			int opts = 0;
			if (options is int)
			{
				opts = (int)options;
			}
			switch (opts)
			{
				case 0: // default
					{
						// On the default path nothing happens unless the body is HTML. Other
						// formats are left unchanged.
						if (_msg.Body.BodyFormat == BodyFormat.Html)
						{
							// With a TNEF part, the HTML body is stored as a TNEF property, so the
							// part is rewritten instead of using the HtmlBody setter.
							if (_msg.TnefPart != null)
							{
								using (Stream stmIn = _msg.TnefPart.GetContentReadStream())
								{
									TnefReader reader = new TnefReader(stmIn);
									using (Stream stmOut = _msg.TnefPart.GetContentWriteStream(_msg.TnefPart.ContentTransferEncoding))
									{
										// The writer reuses the source attachment key so the
										// rewritten stream keeps the same key.
										TnefWriter writer = new TnefWriter(stmOut, reader.AttachmentKey);
										while (reader.ReadNextAttribute())
										{
											if (reader.AttributeTag == TnefAttributeTag.MessageProps)
											{
												writer.StartAttribute(reader.AttributeTag, reader.AttributeLevel);
												while (reader.PropertyReader.ReadNextProperty())
												{
													// Each HTML body property variant is replaced. The
													// old raw value is read first so the reader moves
													// past it before the new value is written.
													if (
														reader.PropertyReader.PropertyTag == TnefPropertyTag.BodyHtmlA ||
														reader.PropertyReader.PropertyTag == TnefPropertyTag.BodyHtmlB ||
														reader.PropertyReader.PropertyTag == TnefPropertyTag.BodyHtmlW
														)
													{
														byte[] buffer = new byte[reader.PropertyReader.RawValueLength];
														reader.PropertyReader.ReadRawValue(buffer, 0, reader.PropertyReader.RawValueLength);
														writer.StartProperty(reader.PropertyReader.PropertyTag);
														writer.StartPropertyValue();
														// The new HTML is written as bytes in
														// EmailBodyEncoding.
														using (MemoryStream msHtml = new MemoryStream(EmailBodyEncoding.GetBytes(html)))
														{
															writer.WritePropertyValue(msHtml);
														}
													}
													else
													{
														writer.WriteProperty(reader.PropertyReader);
													}
												}
											}
											else if (reader.AttributeTag != 0)
											{
												writer.WriteAttribute(reader);
											}
										}
										writer.Flush();
										writer.Close();
									}
									reader.Close();
								}
							}
							else
							{
								HtmlBody = html;
							}
						}
						break;
					}
				default:
					{
						// Any non-zero option falls back to the HtmlBody setter, which still has
						// no effect unless the body is HTML.
						HtmlBody = html;
						break;
					}
			}
		}
		/// <summary>
		/// On the default path this reads and rewrites the TNEF part, so it expects the message to
		/// have one.
		/// </summary>
		public void SetRtfBodyEx(byte[] rtf, object options, int advanceFromPosition, int advanceBy)
		{
			int opts = 0;
			if (options is int)
			{
				opts = (int)options;
			}
			switch (opts)
			{
				case 0: // default
				{
					using (Stream stmIn = _msg.TnefPart.GetContentReadStream())
					{
						TnefReader reader = new TnefReader(stmIn);
						using (Stream stmOut = _msg.TnefPart.GetContentWriteStream(_msg.TnefPart.ContentTransferEncoding))
						{
							TnefWriter writer = new TnefWriter(stmOut, reader.AttachmentKey);
							while (reader.ReadNextAttribute())
							{
								if (reader.AttributeTag == TnefAttributeTag.MessageProps)
								{
									writer.StartAttribute(reader.AttributeTag, reader.AttributeLevel);
									while (reader.PropertyReader.ReadNextProperty())
									{
										// The compressed RTF property is replaced by compressing
										// the new RTF bytes. The old value is read first to move
										// the reader past it.
										if (reader.PropertyReader.PropertyTag == TnefPropertyTag.RtfCompressed)
										{
											byte[] buffer = new byte[reader.PropertyReader.RawValueLength];
											reader.PropertyReader.ReadRawValue(buffer, 0, reader.PropertyReader.RawValueLength);
											using (MemoryStream msRtfCompressed = new MemoryStream())
											{
												using (MemoryStream msRtf = new MemoryStream(rtf))
												{
													// The input stream is rewound and the output is
													// rewound again before writing, so the whole
													// compressed result is copied into the property.
													msRtf.Position = 0;
													RtfToRtfCompressed converter = new RtfToRtfCompressed();
													converter.Convert(msRtf, msRtfCompressed);
													msRtfCompressed.Position = 0;
													writer.StartProperty(reader.PropertyReader.PropertyTag);
													writer.StartPropertyValue();
													writer.WritePropertyValue(msRtfCompressed);
												}
											}
										}
										else
										{
											writer.WriteProperty(reader.PropertyReader);
										}
									}
								}
								else if (advanceBy > 0 && reader.AttributeTag == TnefAttributeTag.Attachment)
								{
									writer.StartAttribute(reader.AttributeTag, reader.AttributeLevel);
									while (reader.PropertyReader.ReadNextProperty())
									{
										if (reader.PropertyReader.PropertyTag == TnefPropertyTag.RenderingPosition)
										{
											byte[] position = new byte[reader.PropertyReader.RawValueLength];
											reader.PropertyReader.ReadRawValue(position, 0, reader.PropertyReader.RawValueLength);
											// The position is read from the property's raw bytes
											// at offset 0. Example: advanceFromPosition 100 and
											// advanceBy 20 turn 150 into 170, while 80 stays at
											// 80.
											int renderingPosition = BitConverter.ToInt32(position, 0);
											// Positions equal to int.MaxValue and positions at or
											// before advanceFromPosition are written back
											// unchanged.
											if (renderingPosition < int.MaxValue && renderingPosition > advanceFromPosition)
											{
												renderingPosition += advanceBy;
												position = BitConverter.GetBytes(renderingPosition);
											}
											writer.WriteProperty(reader.PropertyReader.PropertyTag, position);
										}
										else
										{
											writer.WriteProperty(reader.PropertyReader);
										}
									}
								}
								else if (advanceBy > 0 && reader.AttributeTag == TnefAttributeTag.AttachRenderData)
								{
									byte[] renderData = new byte[reader.AttributeRawValueLength];
									reader.ReadAttributeRawValue(renderData, 0, reader.AttributeRawValueLength);
									// The render data attribute holds its rendering position as
									// four bytes starting at offset 2. The same shift rule is
									// applied there, and those four bytes are patched in place.
									int renderingPosition = BitConverter.ToInt32(renderData, 2);
									if (renderingPosition < int.MaxValue && renderingPosition > advanceFromPosition)
									{
										renderingPosition += advanceBy;
										byte[] positionBytes = BitConverter.GetBytes(renderingPosition);
										renderData[2] = positionBytes[0];
										renderData[3] = positionBytes[1];
										renderData[4] = positionBytes[2];
										renderData[5] = positionBytes[3];
									}
									// The render data attribute is written back in full, whether
									// or not its position changed.
									writer.StartAttribute(reader.AttributeTag, reader.AttributeLevel);
									writer.WriteAttributeRawValue(renderData, 0, renderData.Length);
								}
								else if (reader.AttributeTag != 0)
								{
									writer.WriteAttribute(reader);
								}
							}
							writer.Flush();
							writer.Close();
						}
						reader.Close();
					}
					break;
				}
				default:
				{
					// Any non-zero option writes the raw bytes through RtfBodyBytes, which only
					// acts on an RTF body.
					RtfBodyBytes = rtf;
					break;
				}
			}
		}
		#endregion IEmailMessageParser Members (bodies & attachments)

		#region IEmailMessageParser Members (attachments)
		public void AddAttachment(string fileName, string contentType, string name)
		{
			// The file stream is closed when the copy finishes.
			using (Stream stm = File.OpenRead(fileName))
			{
				AddAttachment(stm, contentType, name);
			}
		}
		/// <summary>
		/// The stream passed in is not disposed here, so the caller keeps ownership.
		/// </summary>
		public void AddAttachment(Stream stm, string contentType, string name)
		{
			StreamEx sx = new StreamEx(stm);
			Attachment attNew = _msg.Attachments.Add();
			// When no content type is given, the library's default for a new attachment is kept.
			if (!string.IsNullOrEmpty(contentType))
			{
				attNew.ContentType = contentType;
			}
			attNew.FileName = name;
			using (Stream stmOut = attNew.GetContentWriteStream())
			{
				sx.CopyTo(stmOut);
				stmOut.Flush();
			}
		}
		public void AddInlineAttachment(string fileName, string contentType, string name, string cid)
		{
			using (StreamEx sx = new StreamEx(File.OpenRead(fileName)))
			{
				// A MIME-only message gets a normal MIME attachment marked inline, with a
				// Content-ID header.
				if (_msg.TnefPart == null)
				{
					Attachment attNew = _msg.Attachments.Add();
					if (!string.IsNullOrEmpty(contentType))
					{
						attNew.ContentType = contentType;
					}
					attNew.FileName = name;
					using (Stream stmOut = attNew.GetContentWriteStream())
					{
						sx.CopyTo(stmOut);
						stmOut.Flush();
					}
					Header hdr = Header.Create("Content-ID");
					// A bare id is wrapped in angle brackets, so "img1" becomes "<img1>". A value
					// that already starts with "<" is kept as it is.
					if (!cid.StartsWith("<"))
					{
						cid = string.Format("<{0}>", cid);
					}
					hdr.Value = cid;
					attNew.MimePart.Headers.AppendChild(hdr);
					hdr = Header.Create("Content-Disposition");
					hdr.Value = "inline";
					attNew.MimePart.Headers.AppendChild(hdr);
				}
				else
				{
					// First pass: checks whether any existing TNEF attachment lacks a content id,
					// which counts as a regular attachment.
					bool hasRegularAttachment = false;
					Guid mtid = new Guid("00062008-0000-0000-C000-000000000046");
					using (Stream stm = _msg.TnefPart.GetContentReadStream())
					{
						using (TnefReader tr = new TnefReader(stm))
						{
							while (tr.ReadNextAttribute())
							{
								bool hasContentId = false;
								if (tr.AttributeTag == TnefAttributeTag.Attachment)
								{
									while (tr.PropertyReader.ReadNextProperty())
									{
										if (tr.PropertyReader.PropertyTag == TnefPropertyTag.AttachContentIdA || tr.PropertyReader.PropertyTag == TnefPropertyTag.AttachContentIdW)
										{
											hasContentId = true;
											break;
										}
									}
									// The scan stops at the first attachment group that has no
									// content id property.
									if (!hasContentId)
									{
										hasRegularAttachment = true;
										break;
									}
								}
							}
						}
					}
					// Second pass: the TNEF part is rewritten and the new attachment attributes
					// are added at the end.
					using (Stream stm = _msg.TnefPart.GetContentReadStream())
					{
						using (TnefReader tr = new TnefReader(stm))
						{
							using (Stream stmOut = _msg.TnefPart.GetContentWriteStream(_msg.TnefPart.ContentTransferEncoding))
							{
								using (TnefWriter tw = new TnefWriter(stmOut, 0x0000))
								{
									while (tr.ReadNextAttribute())
									{
										// Only when every existing attachment has a content id,
										// message properties are copied except object properties
										// with that interface id. A named property in the same
										// property set is then written with a one-byte-flag raw
										// value.
										if (!hasRegularAttachment && tr.AttributeTag == TnefAttributeTag.MessageProps)
										{
											tw.StartAttribute(tr.AttributeTag, tr.AttributeLevel);
											while (tr.PropertyReader.ReadNextProperty())
											{
												if (tr.PropertyReader.IsObjectProperty && tr.PropertyReader.ObjectIid.Equals(mtid))
												{
													continue;
												}
												tw.WriteProperty(tr.PropertyReader);
											}
											tw.StartProperty(unchecked((TnefPropertyTag)0x8000000B), mtid, 0x8514);
											byte[] val = new byte[2];
											val[0] = 0x01;
											tw.WritePropertyRawValue(val, 0, val.Length);
										}
										else
										{
											tw.WriteAttribute(tr);
										}
									}
									// write new Attachment
									tw.StartAttribute(TnefAttributeTag.AttachRenderData, TnefAttributeLevel.Attachment);
									// Render data for the new attachment, written as the fixed
									// byte sequence below.
									byte[] buffer = new byte[]
									{
										0x01, 0x00, 0xFF, 0xFF, 0xFF, 0xFF, 0x00, 0x00,
 										0x00, 0x00, 0x00, 0x00, 0x00, 0x00
									};
									tw.WriteAttributeRawValue(buffer, 0, buffer.Length);

									tw.StartAttribute(TnefAttributeTag.AttachTitle, TnefAttributeLevel.Attachment);
									// The title is written as ASCII, so characters outside ASCII
									// in the name do not survive.
									buffer = System.Text.Encoding.ASCII.GetBytes(name);
									tw.WriteAttributeRawValue(buffer, 0, buffer.Length);      
									
									tw.StartAttribute(TnefAttributeTag.AttachData, TnefAttributeLevel.Attachment);
									// The whole file content is read into one buffer and stored as
									// the attachment data.
									buffer = new byte[sx.Length];
									sx.Read(buffer, 0, buffer.Length);
									tw.WriteAttributeRawValue(buffer, 0, buffer.Length);

									tw.StartAttribute(TnefAttributeTag.Attachment, TnefAttributeLevel.Attachment);
									// The recorded size is the byte count of the data buffer
									// written just above.
									tw.WriteProperty(TnefPropertyTag.AttachSize, buffer.Length); // Size attachment
									tw.WriteProperty(TnefPropertyTag.AttachNum, 0);              // ID attachment
									tw.WriteProperty(TnefPropertyTag.AccessLevel, 0);
									tw.WriteProperty(TnefPropertyTag.AttachMethod, 1);           // The attachment is stored by value
									// inline attachment
									tw.StartProperty(TnefPropertyTag.RenderingPosition);
									byte[] val2 = new byte[]{0xFF, 0xFF, 0xFF, 0xFF};
									tw.WritePropertyRawValue(val2, 0, val2.Length);

									tw.StartProperty((TnefPropertyTag)0x7FFE000B /* PR_ATTACHMENT_HIDDEN*/);
									tw.WritePropertyValue(true);
									tw.StartProperty(TnefPropertyTag.AttachContentIdW);
									tw.StartPropertyValue();
									// Unlike the MIME branch, the cid is stored as given, without
									// adding angle brackets.
									tw.WritePropertyValue(cid);
									tw.WriteProperty((TnefPropertyTag)0x37140003, 4);
									tw.Flush();
								}
							}
						}
					}
				}
			}
		}
		public void RemoveAttachment(IEmailAttachment attachment)
		{
			// Returns without reporting success. The private overload gives false in every case.
			RemoveAttachment(_msg, attachment);
		}
		private bool RemoveAttachment(EmailMessage msg, IEmailAttachment attachment)
		{
			// Only top-level attachments can be removed. The cast needs Reference to be the
			// library Attachment that GetAttachments stores.
			if (!attachment.IsEmbedded && attachment.Reference != null)
			{
				msg.Attachments.Remove((Attachment)attachment.Reference);
			}
			return false;
		}
		#endregion IEmailMessageParser Members (attachments)

		#region Private Helper Methods
		/// <summary> Get the attachments of the message (recursive) </summary>
		/// 
		/// <param name="emailMessage"> The email message </param>
		/// <param name="isEmbedded"> Is embedded attachment? </param>
		/// 
		/// <returns> List<IEmailAttachment> </returns>
		private List<IEmailAttachment> GetAttachments(EmailMessage emailMessage, bool isEmbedded)
		{
			// Walks the attachments depth-first. An embedded message's attachments come right
			// after the attachment that holds it. Example: A holding a message with B, then C,
			// gives A, B (marked embedded), C.
			List<IEmailAttachment> attachments = new List<IEmailAttachment>();
			foreach (Attachment att in emailMessage.Attachments)
			{
				using (Stream stm = att.GetContentReadStream())
				{
					// The full content is read into memory with one Read sized by the stream's
					// Length.
					byte[] buf = new byte[stm.Length];
					stm.Read(buf, 0, buf.Length);
					attachments.Add(
						new EmailAttachment(
							att.ContentType,
							att.FileName,
							att.FileName,
							(att.AttachmentType == AttachmentType.Inline || IsTnefInline(emailMessage, att)),
							isEmbedded,
							att.EmbeddedMessage != null,
							buf,
							att));
				}
				if (att.EmbeddedMessage != null)
				{
					attachments.AddRange(GetAttachments(att.EmbeddedMessage, true));
				}
			}
			return attachments;
		}
		private bool IsTnefInline(EmailMessage msg, Attachment attachment)
		{
			byte[] buffer = null;
			bool contains = false, intsert = false;
			// Without a TNEF part, or when its stream cannot be opened, the answer is false.
			if (msg.TnefPart != null)
			{
				Stream stm = null;
				if (msg.TnefPart.TryGetContentReadStream(out stm))
				{
					try
					{
						TnefReader tr = new TnefReader(stm);
						while (tr.ReadNextAttribute())
						{
							// get the rendering position of the attachment
							if (tr.AttributeTag == TnefAttributeTag.AttachRenderData)
							{
								buffer = new byte[tr.AttributeRawValueLength];
								tr.ReadAttributeRawValue(buffer, 0, tr.AttributeRawValueLength);
								int AttachmentLength = System.BitConverter.ToInt32(buffer, 2);
								intsert = false;
								contains = false;
							}
							else if (tr.AttributeTag == TnefAttributeTag.AttachTitle)
							{
								buffer = new byte[tr.AttributeRawValueLength];
								tr.ReadAttributeRawValue(buffer, 0, buffer.Length);
								// The TNEF title is decoded with the system default encoding,
								// trailing NULs are trimmed, and the result is compared exactly
								// with the attachment's file name.
								contains = new string(System.Text.Encoding.Default.GetString(buffer).ToCharArray()).TrimEnd('\0').Equals(attachment.FileName);
							}
							else if (tr.AttributeTag == TnefAttributeTag.Attachment)
							{
								while (tr.PropertyReader.ReadNextProperty())
								{
									// Once the name matches, a content id property in the same
									// group proves the attachment is inline.
									if (contains)
									{
										if (tr.PropertyReader.PropertyTag == TnefPropertyTag.AttachContentIdA || tr.PropertyReader.PropertyTag == TnefPropertyTag.AttachContentIdW)
										{
											return true;
										}
									}
									// An embedded-object data property marks the group. Together
									// with a matching name, from before or after it, the result is
									// true.
									if (tr.PropertyReader.PropertyTag == TnefPropertyTag.AttachDataObj)
									{
										intsert = true;
										if (contains)
										{
											return true;
										}
										continue;
									}
									// The ANSI long file name is another way to match when the
									// title did not.
									if (!contains && tr.PropertyReader.PropertyTag == TnefPropertyTag.AttachLongFilenameA)
									{
										buffer = new byte[tr.PropertyReader.RawValueLength];
										tr.PropertyReader.ReadRawValue(buffer, 0, buffer.Length);
										contains = new string(System.Text.Encoding.Default.GetString(buffer).ToCharArray()).TrimEnd('\0').Equals(attachment.FileName);
										if (contains && intsert)
										{
											return true;
										}
										continue;
									}
									// The wide long file name is decoded as UTF-16 for the same
									// name comparison.
									if (!contains && (tr.PropertyReader.PropertyTag == TnefPropertyTag.AttachLongFilenameW || tr.PropertyReader.PropertyTag == TnefPropertyTag.AttachLongFilenameW))
									{
										buffer = new byte[tr.PropertyReader.RawValueLength];
										tr.PropertyReader.ReadRawValue(buffer, 0, buffer.Length);
										contains = new string(System.Text.Encoding.Unicode.GetString(buffer).ToCharArray()).TrimEnd('\0').Equals(attachment.FileName);
										if (contains && intsert)
										{
											return true;
										}
									}
								}
								// Scanning moves on to the next Attachment attribute group
								// when this one did not match.
								contains = false;
								intsert = false;
							}
						}
					}
					finally
					{
						// The TNEF stream is closed on every exit, including the early returns
						// inside the loop.
						stm.Close();
						stm.Dispose();
					}
				}
			}
			return false;
		}
		// converts email body to plain text
		private string ConvertHtmlToPlain(Stream stmHtml, Encoding encoding)
		{
			using (MemoryStream ms = new MemoryStream())
			{
				using (StreamReader reader = new StreamReader(ms, encoding))
				{
					HtmlToText converter = new HtmlToText();
					converter.InputEncoding = encoding;
					// The converter writes into the memory stream, which is rewound so the reader
					// starts at the first converted byte.
					converter.Convert(stmHtml, ms);
					ms.Position = 0;
					return reader.ReadToEnd();
				}
			}
		}
		/// <summary> Returns encoding of email body </summary>
		public Encoding EmailBodyEncoding
		{
			get
			{
				// Resolved once from the body's charset name. If lookup throws, the system default
				// encoding is used.
				if (_emailBodyEncoding == null)
				{
					try
					{
						_emailBodyEncoding = CharsetEncoding.GetEncodingSafe(_msg.Body.CharsetName);
					}
					catch
					{
						_emailBodyEncoding = Encoding.Default;
					}
				}
				return _emailBodyEncoding;
			}
			set
			{
				// Setting an encoding also forces the PlainTextBody setter to declare this charset
				// on the body.
				_emailBodyEncoding = value;
				_forceCharset = true;
			}
		}
		public string ContentCheckText
		{
			get
			{
				// Body text converted to plain text, followed by the text of every embedded
				// message, found recursively.
				return GetRawMessageBody(_msg, true, true);
			}
		}
		#endregion Private Helper Methods

		#region IEmailMessageParser Members (links)
		public List<IPAddress> GetHeaderIpAddresses(bool includeInternal, bool includeExternal)
		{
			Dictionary<int, IPAddress> ipAddresses = new Dictionary<int, IPAddress>();
			// Only Received headers that have a from-TCP-info part are examined.
			foreach (Header header in _msg.RootPart.Headers)
			{
				if (header is ReceivedHeader && (header as ReceivedHeader).FromTcpInfo != null)
				{
					// regex
					Match match = Regex.Match((header as ReceivedHeader).FromTcpInfo, "[0-9]+.[0-9]+.[0-9]+.[0-9]+");
					if (match != null && match.Value != null && match.Value.Length > 0)
					{
						// check if IP address
						IPAddress ipAddress = null;
						if (IPAddress.TryParse(match.Value, out ipAddress))
						{
							bool bInternal = IpUtils.IsInternal(ipAddress);
							// The address is kept when its internal or external class was
							// requested. Repeats across headers are kept once, keyed by the hash
							// of their text form.
							if (((bInternal && includeInternal) || (!bInternal && includeExternal)) && !ipAddresses.ContainsKey(ipAddress.ToString().GetHashCode()))
							{
								ipAddresses.Add(ipAddress.ToString().GetHashCode(), ipAddress);
							}
						}
					}
				}
			}
			// Addresses come back in dictionary value order.
			return new List<IPAddress>(ipAddresses.Values);
		}
		/// <summary>
		/// Retrieves surbl body links
		/// </summary>
		/// <param name="checkTldList">Perform TLD check</param>
		/// <returns>List of links</returns>
		public List<string> GetContentLinks(bool checkTldList)
		{
			// Computed only on the first call. Later calls return the cached list whatever
			// checkTldList they pass.
			if (_contentLinks == null)
				_contentLinks = ConentLinkExtraction.ExtractSurblBodyLinks(EmailBodyFormat == EmailBodyTypeEnum.HTML ? HtmlBody : PlainTextBody, checkTldList);
			return _contentLinks;
		}
		#endregion

		#region IEmailMessageParser Members (content checking)
		private string GetRawMessageBody(EmailMessage emailMessage, bool convertToContentCheckFormat, bool recursive)
		{
			// Each body's text is wrapped in single spaces so texts from nested messages do not
			// run together. Example: "Hi" followed by an embedded "Yo" gives " Hi  Yo ".
			StringBuilder sb = new StringBuilder();
			if (emailMessage.Body != null && emailMessage.Body.BodyFormat != BodyFormat.None)
			{
				Stream stm = null;
				if (emailMessage.Body.TryGetContentReadStream(out stm))
				{
					try
					{
						Encoding encoding;
						// If the body's charset name has no known encoding, this message's body is
						// skipped, but embedded messages are still visited.
						if (Charset.TryGetEncoding(emailMessage.Body.CharsetName, out encoding))
						{
							switch (emailMessage.Body.BodyFormat)
							{
								case BodyFormat.Html:
									{
										// When conversion is requested, HTML is reduced to text.
										// Otherwise the HTML source is added as is.
										if (convertToContentCheckFormat)
										{
											using (MemoryStream msHTML = new MemoryStream())
											{
												HtmlToText converter = new HtmlToText();
												converter.InputEncoding = encoding;
												converter.Convert(stm, msHTML);
												msHTML.Position = 0;
												using (StreamReader readerText = new StreamReader(msHTML, encoding))
												{
													sb.Append(string.Format(" {0} ", readerText.ReadToEnd()));
												}
											}
										}
										else
										{
											using (StreamReader reader = new StreamReader(stm, encoding))
											{
												sb.Append(string.Format(" {0} ", reader.ReadToEnd()));
											}
										}
										break;
									}
								case BodyFormat.Rtf:
									{
										if (convertToContentCheckFormat)
										{
											using (MemoryStream msRTF = new MemoryStream())
											{
												RtfToText converter = new RtfToText();
												converter.Convert(stm, msRTF);
												msRTF.Position = 0;
												// The converted RTF text is read with the
												// StreamReader default encoding, not the body
												// charset.
												using (StreamReader readerText = new StreamReader(msRTF))
												{
													sb.Append(string.Format(" {0} ", readerText.ReadToEnd()));
												}
											}
										}
										else
										{
											using (StreamReader reader = new StreamReader(stm, encoding))
											{
												sb.Append(string.Format(" {0} ", reader.ReadToEnd()));
											}
										}
										break;
									}
								case BodyFormat.Text:
									{
										if (Charset.TryGetEncoding(emailMessage.Body.CharsetName, out encoding))
										{
											using (StreamReader reader = new StreamReader(stm, encoding))
											{
												sb.Append(string.Format(" {0} ", reader.ReadToEnd()));
											}
										}
										break;
									}
							}
						}
					}
					finally
					{
						stm.Dispose();
					}
				}
			}
			// Only attachments holding an embedded message are visited, and each is processed with
			// the same options.
			if (recursive)
			{
				foreach (Attachment att in emailMessage.Attachments)
				{
					if (att.EmbeddedMessage != null)
					{
						sb.Append(GetRawMessageBody(att.EmbeddedMessage, convertToContentCheckFormat, true));
					}
				}
			}
			return sb.ToString();
		}
		/// <summary>
		/// Builds a monitoring view from raw message bytes: addresses, subject, size, date, a tree
		/// of the body parts and a flat list of attachments.
		/// </summary>
		public static IMonitoringEmailMessage GetMonitoringEmailMessage(byte[] buffer)
		{
			IMonitoringEmailMessage msg = null;
			using (Stream stm = new MemoryStream(buffer))
			{
				EmailMessage aqMsg = EmailMessage.Create(stm);
				IRecipientList to = new RecipientList();
				foreach (EmailRecipient recipient in aqMsg.To)
				{
					to.Add(new EmailAddress(recipient.DisplayName, recipient.SmtpAddress));
				}
				IRecipientList cc = new RecipientList();
				foreach (Microsoft.Exchange.Data.Transport.Email.EmailRecipient recipient in aqMsg.Cc)
				{
					cc.Add(new EmailAddress(recipient.DisplayName, recipient.SmtpAddress));
				}
				msg = new MonitoringEmailMessage(
					aqMsg.From != null ? new EmailAddress(aqMsg.From.DisplayName, aqMsg.From.SmtpAddress) : new EmailAddress(""),
					to,
					cc,
					aqMsg.Subject,
					Math.Max((int)stm.Length / 1024, 1),
					aqMsg.Date);
				// The MIME tree is walked from the root. The first part visited becomes msg.Root,
				// so the null parent passed here is never used for the root.
				GetEmailMessageEnum(aqMsg, aqMsg.RootPart, msg, msg.Root);
				foreach (Attachment att in aqMsg.Attachments)
				{
					using (Stream sttm = att.GetContentReadStream())
					{
						byte[] attBuf = new byte[(int)sttm.Length];
						sttm.Read(attBuf, 0, attBuf.Length);
						msg.Attachments.Add(
							new MonitoringEmailBodyPart(
								att.ContentType,
								string.IsNullOrEmpty(att.FileName) ? ResourceUtils.GetString("PP4_FOLDERS_TASKLIST_TREEVIEW_UNTITLEDATTACHMENT"): att.FileName,
								(att.MimePart != null) ? GetMessageHeaders(att.MimePart.Headers) : "",
								attBuf, 
								null));
					}
				}
			}
			return msg;
		}
		public static string GetMessageHeaders(HeaderList hl)
		{
			StringBuilder sbMessageHeaders = new StringBuilder();
			foreach (Header h in hl)
			{
				// Each header becomes one "Name:Value" line with no space after the colon.
				sbMessageHeaders.AppendLine(string.Format("{0}:{1}", h.Name, h.Value));
			}
			return sbMessageHeaders.ToString();
		}
		static private void GetEmailMessageEnum(EmailMessage msg, MimeNode parentNode, IMonitoringEmailMessage ppmsg, IMonitoringEmailBodyPart parentBp)
		{
			if (parentNode is MimePart)
			{
				Header contentDisposition = (parentNode as MimePart).Headers.FindFirst(HeaderId.ContentDisposition);
				// Parts whose Content-Disposition mentions "attachment", in any letter case, are
				// skipped together with all their children. Those parts appear only in the
				// attachment list.
				if (contentDisposition == null
					|| contentDisposition.Value == null
					 || !contentDisposition.Value.ToLower().Contains("attachment"))
				{
					IMonitoringEmailBodyPart bp = null;
					using (Stream stm = (parentNode as MimePart).GetContentReadStream())
					{
						byte[] buffer = new byte[(int)stm.Length];
						stm.Read(buffer, 0, buffer.Length);
						// Content is decoded with the message body's charset when it resolves,
						// otherwise with the system default. The same charset is used for every
						// part.
						System.Text.Encoding enc = System.Text.Encoding.Default;
						try
						{
							if (msg.Body != null && !string.IsNullOrEmpty(msg.Body.CharsetName))
								enc = System.Text.Encoding.GetEncoding(msg.Body.CharsetName);
						}
						catch
						{
						}
						if (buffer != null)
						{
							// The decoded text is re-encoded as UTF-16 with its byte-order mark
							// placed in front, so every stored part has one consistent encoding.
							byte[] preambleBuffer = System.Text.Encoding.Unicode.GetPreamble();
							byte[] contentBuffer = System.Text.Encoding.Unicode.GetBytes(enc.GetString(buffer));
							buffer = new byte[preambleBuffer.Length + contentBuffer.Length];
							Array.Copy(preambleBuffer, buffer, preambleBuffer.Length);
							Array.Copy(contentBuffer, 0, buffer, preambleBuffer.Length, contentBuffer.Length);
						}
						bp = new MonitoringEmailBodyPart((parentNode as MimePart).ContentType, null, GetMessageHeaders((parentNode as MimePart).Headers), buffer, null);
						// The first part stored becomes the root. Each later part is added under
						// the part that contains it.
						if (ppmsg.Root == null)
						{
							ppmsg.Root = bp;
						}
						else
						{
							parentBp.Children.Add(bp);
						}
					}
					// When the part is the TNEF part and a body exists, the decoded body bytes are
					// attached to it. The library's body format is cast directly to the monitoring
					// format enum.
					if (bp != null && msg.TnefPart != null && parentNode.Equals(msg.TnefPart) && msg.Body.BodyFormat != BodyFormat.None)
					{
						using (Stream stmBody = msg.Body.GetContentReadStream())
						{
							using (StreamEx bodySx = new StreamEx(stmBody))
							{
								byte[] bodyBuffer = bodySx.ReadAll();
								IMonitoringEmailTnefBody tnefBody = new MonitoringEmailTnefBody((MonitoringEmailTnefBodyFormatEnum)msg.Body.BodyFormat, bodyBuffer);
								bp.TnefBody = tnefBody;
							}
						}
					}
					if (bp != null)
					{
						// Children are visited in document order, with this part as their parent.
						for (MimeNode child = parentNode.FirstChild; child != null; child = child.NextSibling)
						{
							GetEmailMessageEnum(msg, child, ppmsg, bp);
						}
					}
				}
			}
		}
		public List<string> MessageHeaders
		{
			get
			{
				// Lists top-level headers only, each as "Name:Value".
				List<string> messageHeaders = new List<string>();
				foreach (Header header in this._msg.RootPart.Headers)
				{
					messageHeaders.Add(string.Format("{0}:{1}", header.Name, header.Value));
				}
				return messageHeaders;
			}
		}
		public List<string> FindHeader(string name)
		{
			List<string> messageHeaders = new List<string>();
			// Every header with the given name, in "Name:Value" form. The list is empty when none
			// is found.
			foreach (Header header in this._msg.RootPart.Headers.FindAll(name))
			{
				messageHeaders.Add(string.Format("{0}:{1}", header.Name, header.Value));
			}
			return messageHeaders;
		}
		public bool IsAutoReply(List<string> autoReplyContants)
		{
			if (!string.IsNullOrEmpty(_msg.Subject))
			{
				foreach (string autoReply in autoReplyContants)
				{
					// Compares the start of the subject with each entry, ignoring case. For
					// example, the entry "auto:" matches the subject "AUTO: away". An empty or
					// missing subject never matches.
					if (_msg.Subject.Length >= autoReply.Length && string.Compare(_msg.Subject, 0, autoReply, 0, autoReply.Length, true) == 0)
					{
						return true;
					}
				}
			}
			return false;
		}
		/// <summary>
		/// True when the message class starts with "Report.", compared as written.
		/// </summary>
		public bool IsReport { get { return !string.IsNullOrEmpty(_msg.MapiMessageClass) && _msg.MapiMessageClass.StartsWith("Report."); } }
		#endregion IEmailMessageParser Members (content checking)

		#region IEmailMessageParser Members (instructions)
		public EmailPriorityEnum Priority
		{
			get
			{
				// The library priority value is cast straight to the interface enum.
				return (EmailPriorityEnum)_msg.Priority;
			}
			set
			{
				// An existing X-Priority header is updated to match: 1 for High, 3 for Normal, 5
				// for Low. No header is added when none exists.
				Header hdrPriority = this._msg.RootPart.Headers.FindFirst("X-Priority");
				if (hdrPriority != null)
				{
					switch (value)
					{
						case EmailPriorityEnum.High:
							{
								hdrPriority.Value = "1";
								break;
							}
						case EmailPriorityEnum.Normal:
							{
								hdrPriority.Value = "3";
								break;
							}
						case EmailPriorityEnum.Low:
							{
								hdrPriority.Value = "5";
								break;
							}
					}
				}
				// The library priority is set for every value, including ones the header switch
				// does not handle.
				this._msg.Priority = (Priority)value;
			}
		}
		public EmailSensitivityEnum Sensitivity { get { return (EmailSensitivityEnum)_msg.Sensitivity; } }
		public bool HasReadReceipt { get { return _msg.DispositionNotificationTo != null; } }
		public string MessageClass { get { return _msg.MapiMessageClass; } }
		public int SCL
		{
			get
			{
				Header hdr = this._msg.RootPart.Headers.FindFirst("X-MS-Exchange-Organization-SCL");
				int val = 0;
				// Returns -1 when the SCL header is missing or its value is not an integer.
				if (hdr != null && int.TryParse(hdr.Value, out val))
					return val;
				return -1;
			}
			set
			{
				Header hdr = this._msg.RootPart.Headers.FindFirst("X-MS-Exchange-Organization-SCL");
				if (hdr == null)
				{
					// The SCL header is created and appended when missing, then filled in below.
					hdr = Header.Create("X-MS-Exchange-Organization-SCL");
					this._msg.RootPart.Headers.AppendChild(hdr);
				}
				// Values are clamped to the range -1 to 9. For example, 12 is stored as "9" and -5
				// as "-1".
				if (value < -1)
				{
					hdr.Value = "-1";
				}
				else if (value > 9)
				{
					hdr.Value = "9";
				}
				else
				{
					hdr.Value = value.ToString();
				}
			}
		}
		public bool ConvertBodyToPlainText()
		{
			// Messages with TNEF are left unchanged and the method reports false.
			if (this.HasTnef)
			{
				return false;                
			}
			if (_msg.Body.BodyFormat == BodyFormat.Html)
			{
				// a plain text alternative exists: remove the HTML MIME part
				if (_msg.Body.MimePart.Parent != null)
				{
					foreach (MimePart mimePart in _msg.Body.MimePart.Parent)
					{
						// Only an exact, case-sensitive "text/plain" content type counts as the
						// sibling.
						if (mimePart.ContentType.Equals("text/plain"))
						{
							_msg.Body.MimePart.Parent.RemoveChild(_msg.Body.MimePart);
							return true;
						}
					}
				}
				// With no plain sibling, the HTML is converted and written back into the same part
				// with its transfer encoding, and the Content-Type becomes text/plain.
				using (Stream stm = _msg.Body.MimePart.GetContentReadStream())
				{
					string content = this.ConvertHtmlToPlain(stm, this.EmailBodyEncoding);
					using (Stream msOut = _msg.Body.MimePart.GetContentWriteStream(_msg.Body.MimePart.ContentTransferEncoding))
					{
						using (StreamWriter writer = new StreamWriter(msOut, this.EmailBodyEncoding))
						{
							writer.Write(content);
							writer.Flush();
						}
					}
					Header header = _msg.Body.MimePart.Headers.FindFirst(HeaderId.ContentType);
					// The whole Content-Type value is replaced, so parameters such as charset are
					// not kept.
					header.Value = "text/plain";
				}
			}
			// Also true when the body was not HTML and nothing changed.
			return true;
		}
		public bool AddXHeader(string name, string value)
		{
			// Adds a new header even when one with that name already exists. Always returns true.
			Header hdrXH = Header.Create(name);
			hdrXH.Value = value;
			_msg.RootPart.Headers.AppendChild(hdrXH);
			return true;
		}
		public bool RemoveReadRequest()
		{
			// Every Disposition-Notification-To header is removed from the root.
			foreach (Header dispHdr in _msg.RootPart.Headers.FindAll(HeaderId.DispositionNotificationTo))
			{
				_msg.RootPart.Headers.RemoveChild(dispHdr);
			}
			// In TNEF, the read-receipt property is rewritten as false. All other properties and
			// attributes are copied unchanged.
			if (_msg.TnefPart != null)
			{
				using (Stream stmIn = _msg.TnefPart.GetContentReadStream())
				{
					using (TnefReader tr = new TnefReader(stmIn))
					{
						using (Stream stmOut = _msg.TnefPart.GetContentWriteStream(_msg.TnefPart.ContentTransferEncoding))
						{
							using (TnefWriter tw = new TnefWriter(stmOut, 0x0000))
							{
								while (tr.ReadNextAttribute())
								{
									if (tr.AttributeTag == TnefAttributeTag.MessageProps)
									{
										tw.StartAttribute(tr.AttributeTag, tr.AttributeLevel);
										while (tr.PropertyReader.ReadNextProperty())
										{
											if (tr.PropertyReader.PropertyTag == TnefPropertyTag.ReadReceiptRequested)
											{
												tw.WriteProperty(TnefPropertyTag.ReadReceiptRequested, false);
											}
											else
											{
												tw.WriteProperty(tr.PropertyReader);
											}
										}
									}
									else
									{
										tw.WriteAttribute(tr);
									}
								}
								tw.Flush();
							}
						}
					}
				}
			}
			return true;
		}
		#endregion IEmailMessageParser Members (instructions)

		#region IEmailMessageParser Members (DSN)
		public IEmailAttachment ReportAttachment
		{
			get
			{
				// Returns the first attachment, embedded ones included, whose content type is
				// message/delivery-status in any letter case. Otherwise null.
				foreach (IEmailAttachment att in this.Attachments)
				{
					if (string.Compare(att.ContentType, "message/delivery-status", true) == 0)
					{
						return att;
					}
				}
				return null;
			}
		}
		public string ReportStatusCode
		{
			get
			{
				// Each access of ReportAttachment rebuilds the whole attachment list.
				if (this.ReportAttachment != null)
				{
					using (MemoryStream stm = new MemoryStream(this.ReportAttachment.Content))
					{
						using (StreamReader sr = new StreamReader(stm))
						{
							string line = sr.ReadLine();
							while (line != null)
							{
								// The first line starting with "status:", in any letter case,
								// gives the code. "Status: <5.1.1>" yields "5.1.1" once the
								// 7-character label is cut and spaces, angle brackets and
								// parentheses are trimmed from both ends.
								if (line.ToLower().StartsWith("status:"))
								{
									return line.Substring(7).Trim(" <>()".ToCharArray());
								}
								line = sr.ReadLine();
							}
						}
					}
				}
				return null;
			}
		}
		public void CreateAndAttachOriginalEmailMessage()
		{
			// The current message is wrapped as an .eml attachment of a new HTML message whose
			// body is empty.
			EmailMessage newMsg = EmailMessage.Create(BodyFormat.Html, true);
			if (_msg.From != null)
				newMsg.From = new EmailRecipient(_msg.From.DisplayName, _msg.From.SmtpAddress);
			foreach (EmailRecipient recTo in _msg.To)
			{
				newMsg.To.Add(new EmailRecipient(recTo.DisplayName, recTo.SmtpAddress));
			}
			foreach (EmailRecipient recCc in _msg.Cc)
			{
				newMsg.Cc.Add(new EmailRecipient(recCc.DisplayName, recCc.SmtpAddress));
			}
			newMsg.Subject = _msg.Subject;
			// The attachment name is the subject, or a localized no-subject label when the subject
			// is empty, plus ".eml", passed through file name validation.
			Attachment newAtt = newMsg.Attachments.Add(PathUtils.EnsureValidFilename((_msg.Subject.Length > 0 ? _msg.Subject : ResourceUtils.GetString("PP4_FOLDERS_TASKLIST_NOSUBJECT")) + ".eml"), "message/rfc822");
			using (Stream stmOut = newAtt.GetContentWriteStream())
			{
				// The complete MIME document of the current message is written before the message
				// is replaced.
				this._msg.MimeDocument.WriteTo(stmOut);
			}
			newMsg.Normalize();
			_msg = newMsg;
		}
		/// <summary> Converts TNEF messages to SMTP format</summary>
		///
		/// <returns> True.. stripped, otherwise, False </returns>
		public bool ConvertToSmtp()
		{
			// Does nothing and returns false unless the message has a TNEF part.
			if (!this.HasTnef)
			{
				return false;
			}
			_msg = ConvertToSmtp(_msg);
			return true;
		}
		private EmailMessage ConvertToSmtp(EmailMessage msg)
		{
			// The rebuilt message keeps an HTML body when the source is HTML. RTF and plain-text
			// sources become plain text.
			EmailMessage newMsg = EmailMessage.Create(msg.Body.BodyFormat == BodyFormat.Html ? BodyFormat.Html : BodyFormat.Text, msg.Body.BodyFormat == BodyFormat.Html);
			if (msg.From != null)
				newMsg.From = new EmailRecipient(msg.From.DisplayName, msg.From.SmtpAddress);
			foreach (EmailRecipient recTo in msg.To)
			{
				newMsg.To.Add(new EmailRecipient(recTo.DisplayName, recTo.SmtpAddress));
			}
			foreach (EmailRecipient recCc in msg.Cc)
			{
				newMsg.Cc.Add(new EmailRecipient(recCc.DisplayName, recCc.SmtpAddress));
			}
			newMsg.Subject = msg.Subject;
			if (msg.Body.BodyFormat != BodyFormat.None)
			{
				// The body is written with the source charset name. When that name is empty the
				// system default encoding is used to encode and decode the text.
				using (Stream stmOut = newMsg.Body.GetContentWriteStream(msg.Body.CharsetName))
				{
					using (StreamWriter writer = new StreamWriter(stmOut, string.IsNullOrEmpty(msg.Body.CharsetName) ? Encoding.Default : CharsetEncoding.GetEncodingSafe(msg.Body.CharsetName)))
					{
						if (newMsg.Body.BodyFormat == BodyFormat.Html)
						{

							using (Stream stm = msg.Body.GetContentReadStream())
							{
								using (StreamReader sr = new StreamReader(stm, string.IsNullOrEmpty(msg.Body.CharsetName) ? Encoding.Default : CharsetEncoding.GetEncodingSafe(msg.Body.CharsetName)))
								{
									writer.Write(sr.ReadToEnd());
								}
							}
						}
						else
						{
							switch (msg.Body.BodyFormat)
							{
								// RTF bodies are turned into plain text before they are written.
								case BodyFormat.Rtf:
									{
										using (Stream stm = msg.Body.GetContentReadStream())
										{
											using (StreamReader sr = new StreamReader(stm, string.IsNullOrEmpty(msg.Body.CharsetName) ? Encoding.Default : CharsetEncoding.GetEncodingSafe(msg.Body.CharsetName)))
											{
												using (RtfUtils rtfUtils = new RtfUtils())
												{
													writer.Write(rtfUtils.RtfToPlain(sr.ReadToEnd()));
												}
											}
										}
										break;
									}
								case BodyFormat.Text:
									{
										using (Stream stm = msg.Body.GetContentReadStream())
										{
											using (StreamReader sr = new StreamReader(stm, string.IsNullOrEmpty(msg.Body.CharsetName) ? Encoding.Default : CharsetEncoding.GetEncodingSafe(msg.Body.CharsetName)))
											{
												writer.Write(sr.ReadToEnd());
											}
										}
										break;
									}
							}
						}
					}
				}
			}
			foreach (Attachment att in msg.Attachments)
			{
				// Embedded messages are converted recursively and re-attached as message/rfc822
				// .eml files named after their subject.
				if (att.EmbeddedMessage != null)
				{
					EmailMessage msgInner = ConvertToSmtp(att.EmbeddedMessage);	// recursion into embedded messages
					Attachment newAtt = newMsg.Attachments.Add((string.IsNullOrEmpty(msgInner.Subject) ? ResourceUtils.GetString("PP4_FOLDERS_TASKLIST_NOSUBJECT") : msgInner.Subject) + ".eml", "message/rfc822");
					using (Stream stmOut = newAtt.GetContentWriteStream())
					{
						msgInner.MimeDocument.WriteTo(stmOut);
					}
				}
				else
				{
					// Every other attachment is copied byte for byte with its name and content
					// type.
					Attachment newAtt = newMsg.Attachments.Add(att.FileName, att.ContentType);
					using (Stream stmIn = att.GetContentReadStream())
					{
						using (StreamEx sxIn = new StreamEx(stmIn))
						{
							using (Stream stmOut = newAtt.GetContentWriteStream())
							{
								sxIn.CopyTo(stmOut);
							}
						}
					}
				}
			}
			// Normalized before it is returned, so the caller gets a structurally complete
			// message.
			newMsg.Normalize();
			return newMsg;
		}
		#endregion IEmailMessageParser Members (DSN)
	}
}
