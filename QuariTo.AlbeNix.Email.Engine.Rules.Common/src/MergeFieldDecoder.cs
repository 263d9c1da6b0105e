/*
 * Resolves the merge-field placeholders in rule-generated text: the SMTP session, message fork,
 * recipient and process document it is built with supply the values. DecodeFields first picks the
 * directory object whose attributes fill AD fields and reads an optional culture from a system
 * parameter. It then hands the text to a MergeFieldParser and answers each placeholder through the
 * GetMergeFieldValue callback. Fields with a prefix (AD:, PP_SYSPAR:, HEADER:, RSS:) are handled
 * directly; all others are looked up in the merge-field table and dispatched by type. Counters go
 * through a process-wide mutex, and the counter values and the Gravatar lookup are cached in the
 * sender's property bag so that repeats in one session agree. TranslateHtmlImageLinks is a
 * separate step that turns local image links into inline CID attachments.
 */
using System;
using System.IO;
using System.Net;
using System.Threading;
using System.Collections.Generic;
using System.Globalization;
using System.Text.RegularExpressions;
using System.DirectoryServices;
using QuariTo.Common;
using QuariTo.Logging;
using QuariTo.MergeFields;
using QuariTo.ActiveDirectory;
using QuariTo.Data.Common;
using QuariTo.AlbeNix.Email.Common;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Engine.Users;
using QuariTo.AlbeNix.Email.Engine.Common;
using EmailBodyFormatEnum = QuariTo.AlbeNix.Email.Data.Common.EmailBodyTypeEnum;

namespace QuariTo.AlbeNix.Email.Engine
{
	public class MergeFieldDecoder : IDisposable
	{
		/// <summary>
		/// Receives warnings for fields that fail and a debug line for every resolved field.
		/// </summary>
		private Log _log;
		private IDataSessionManager _dsm;
		private IInstallation _installation;
		private ISmtpCommand _cmd;
		/// <summary>
		/// The message being processed: the source of From, To, Cc, subject, attachments and
		/// bodies, and the target for inline images added by photo fields.
		/// </summary>
		private IEmailMessageFork _fork;
		/// <summary>
		/// May be null; only the PP_ORG_MESSAGE field uses it, to attach the original message to
		/// it.
		/// </summary>
		private IEmailMessageFork _notification;
		/// <summary>
		/// May be null; every use is guarded by a null check.
		/// </summary>
		private IAlbeNixUser _recipient;
		/// <summary>
		/// Holds the results of the agents, queried by slash-separated element paths for virus
		/// names, matched words and rule names.
		/// </summary>
		private IProcessDocument _pd;
		/// <summary>
		/// An unnamed mutex, so it is local to this process but shared by every instance, and it
		/// serializes the read, advance and save of the shared counter setting.
		/// </summary>
		private static Mutex staticMutex = new Mutex();


		public MergeFieldDecoder(Log log, IDataSessionManager dsm, IInstallation installation, ISmtpCommand cmd, IEmailMessageFork fork, IAlbeNixUser recipient, IEmailMessageFork notification, IProcessDocument pd)
		{
			_log = log;
			_dsm = dsm;
			_installation = installation;
			_cmd = cmd;
			_fork = fork;
			_recipient = recipient;
			_notification = notification;
			_pd = pd;
		}

		/// <summary>
		/// Releases nothing; none of the injected objects are disposed here.
		/// </summary>
		public void Dispose() { }

		/// <summary>
		/// Returns the input with its placeholders replaced; when ignoreOnBehalf is true, the
		/// sender's own directory object is used even when the From header names someone else.
		/// </summary>
		public string DecodeFields(string input, bool ignoreOnBehalf, MergeFieldTextFormatEnum format, MergeFieldTexOrientationEnum orientation)
		{
			// Get LDAP object for context, if possible
			ILdapObject ldap = null;

			// A positive Id marks an SMTP sender that is a known user, so that sender's directory
			// object is the default context.
			if (_cmd.Sender.Id > 0)
			{
				ldap = _cmd.Sender.LdapObject;
				if (!ignoreOnBehalf)
				{
					// The envelope sender and the header From differ (case-insensitive), for
					// example when a user sends on behalf of a colleague; the From user's
					// attributes are used only if that address passes the licensing check.
					if (String.Compare(_cmd.Sender.EmailAddress.Address, _fork.Parser.From.Address, true) != 0)
					{
						using (new TableLicensedUser(_installation, _dsm))
						{
							using (UserLicensing lic = new UserLicensing(_log, _dsm, _installation))
							{
								// The From user is built from the header address alone; if the
								// check fails, ldap keeps the sender's object.
								AlbeNixUser pu = new AlbeNixUser(new EmailAddress(_fork.Parser.From.Address));
								if (lic.CheckUserLicensing(pu, false, false))
								{
									ldap = pu.LdapObject;
								}
							}
						}
					}
				}
			}
			else if (_cmd.Sender.EmailAddress.IsPostmaster)
			{
				// For postmaster mail there is no user sender, so the header From address is tried
				// instead, again only when licensed.
				using (new TableLicensedUser(_installation, _dsm))
				{
					using (UserLicensing lic = new UserLicensing(_log, _dsm, _installation))
					{
						AlbeNixUser pu = new AlbeNixUser(new EmailAddress(_fork.Parser.From.Address));
						if (lic.CheckUserLicensing(pu, false, false))
						{
							ldap = pu.LdapObject;
						}
					}
				}
			}
			else if (_recipient != null && _recipient.Id > 0)
			{
				// Otherwise the recipient's directory object is used, so fields resolve to the
				// receiving user; with no recipient, ldap stays null and AD fields produce
				// nothing.
				ldap = _recipient.LdapObject;
			}
			if (ldap != null) _log.DebugFormat("DecodeFields: Using LDAP path:{0}", ldap.Path);

			CultureInfo useCulture = null;
			// An empty parameter means no culture is forced and useCulture stays null.
			string sysVal = SystemParameters.GetSystemParameter(_dsm, _installation, "SYS_FIELDS_USE_CULTURE", "");
			if (!String.IsNullOrEmpty(sysVal))
			{
				try
				{
					// An unknown culture name throws, is logged as a warning, and leaves
					// useCulture null instead of aborting the decode.
					useCulture = CultureInfo.GetCultureInfo(sysVal);
				}
				catch (Exception ex)
				{
					_log.Warn($"DecodeFields: Failed to get culture info ({sysVal})", ex);
				}
			}

			// Decode placeholders
			MergeFieldParser fieldParser = new MergeFieldParser(input, format, useCulture, orientation, ldap);
			// ldap goes to the parser as its context object; the handler casts e.CallbackObject
			// back to ILdapObject, so any context object given here must implement it.
			fieldParser.GetMergeFieldValue += GetMergeFieldValue;
			return fieldParser.Parse();
		}
		
		/// <summary>
		/// Sets e.Value for one placeholder; when no branch matches, e.Value is left as the parser
		/// passed it. Any exception is logged with the LDAP path and field code, so one bad field
		/// does not stop the rest of the text.
		/// </summary>
		private void GetMergeFieldValue(object sender, GetMergeFieldValueEventArgs e)
		{
			// Declared outside the try so the catch and finally can log the field code even when
			// resolution fails part way.
			MergeFieldTypeEnum fieldType = MergeFieldTypeEnum.None;
			string fieldCode = "";
			int arrayIndex = 0;
			try
			{
				// "AD:" reads a raw directory attribute by name, e.g. "AD:department" reads
				// department and takes its first value.
				if (e.Name.StartsWith("AD:"))
				{
					if (e.CallbackObject != null)
					{
						ILdapObject ldap = (ILdapObject)e.CallbackObject;
                        using (DirectoryEntry entry = ldap.GetDirectoryEntry())
                        {
							string p = e.Name.Substring(3);
							// A missing attribute leaves the value unset; only index 0 of a
							// multi-valued attribute is used.
							if (entry.Properties.Contains(p)) e.Value = entry.Properties[p][0].ToString();
						}
					}
				}
				else if (e.Name.Length > 10 && e.Name.Substring(0, 10).Equals("PP_SYSPAR:"))
				{
					// "PP_SYSPAR:" reads the named system parameter, and the field suffix serves
					// as its default.
					e.Value = SystemParameters.GetSystemParameter(_dsm, _installation, e.Name.Substring(10), e.Suffix);
				}
				else if (e.Name.Length > 7 && e.Name.Substring(0, 7).Equals("HEADER:"))
				{
					List<string> headers = _fork.Parser.FindHeader(e.Name.Substring(7));
					// The value is everything after the first colon of the first matching header
					// line, leading space included, e.g. "Subject: Hi" gives " Hi"; with no header
					// the suffix is used.
					e.Value = (headers.Count > 0 && headers[0].Contains(":")) ? headers[0].Substring(headers[0].IndexOf(":") + 1) : e.Suffix;
				}
				else if (e.Name.Length > 4 && e.Name.Substring(0, 4).Equals("RSS:"))
				{
					// Network and parsing errors are caught here and logged as warnings, so a
					// failing feed only leaves this field empty.
					try
					{
						string[] parts = e.Name.Substring(4).Split(new char[]{ ',' });
						RssDocument doc = new RssDocument(new Uri(parts[0]));
						foreach(RssDocument.RssChannel channel in doc.Channels)
						{
							// An empty channel name or culture matches any channel; the
							// comparisons ignore case.
							if (!String.IsNullOrEmpty(parts[1]) && String.Compare(channel.Name, parts[1], true) != 0) continue;
							if (!String.IsNullOrEmpty(parts[2]) && String.Compare(channel.Culture.Name, parts[2], true) != 0) continue;
							int sequence = 1;
                            // A non-numeric sequence falls back to the first item; -1 picks a
                            // random item.
                            if (!int.TryParse(parts[3], out sequence)) sequence = 1;
                            if (channel.Items.Count > 0)
							{
                                // Channels with too few items are skipped, so the next matching
                                // channel is tried.
                                if (sequence == -1 || sequence <= channel.Items.Count)
                                {
                                    var value = sequence == -1
                                        ? channel.Items[new Random().Next(0, channel.Items.Count)]
                                        : channel.Items[sequence - 1];
                                    // An empty property name defaults to the item title; an
                                    // unknown property leaves the value unset.
                                    if (String.IsNullOrEmpty(parts[4]) && value.Properties.ContainsKey("title")) e.Value = value.Properties["title"];
                                    else if(value.Properties.ContainsKey(parts[4])) e.Value = value.Properties[parts[4]];
                                    break;
                                }
							}
						}
					}
					catch (Exception ex)
					{
						_log.Warn($"Invalid RSS merge field ({e.Name})", ex);
					}
				}
				else if (GetFieldTypeAndCode(e.Name, out fieldType, out fieldCode))
				{
					// Only fields found in the merge-field table reach here, and their stored
					// code, not the field name, drives the cases below.
					switch (fieldType)
					{
						case MergeFieldTypeEnum.ActiveDirectory:
							if (e.CallbackObject != null)
							{
								ILdapObject ldap = (ILdapObject)e.CallbackObject;
								// "manager" gives the manager's display name, falling back to the
								// entry name when displayName is absent.
								if (fieldCode.Equals("manager"))
								{
                                    using (DirectoryEntry entry = ldap.GetDirectoryEntry())
                                    {
										if(entry.Properties.Contains("manager"))
										{
											// The manager attribute holds a distinguished name, so
											// PathPrefix turns it into a bindable path, and the
											// context credentials are reused when present.
											using(DirectoryEntry manager = new DirectoryEntry(
												$"{ldap.PathPrefix}{entry.Properties["manager"][0]}",
												(ldap.Credentials != null) ? ldap.Credentials.UserName : null,
												(ldap.Credentials != null) ? ldap.Credentials.Password : null,
												(ldap.Credentials != null) ? ldap.Credentials.Authentication : AuthenticationTypes.None)) { 
												if (manager.Properties.Contains("displayName")) e.Value = manager.Properties["displayName"][0].ToString();
												else e.Value = manager.Name;
											}
										}
									}
								}
								else if (fieldCode.StartsWith("manager:"))
								{
									using(DirectoryEntry entry = ldap.GetDirectoryEntry())
									{
										if(entry.Properties.Contains("manager"))
										{
											using(DirectoryEntry manager = new DirectoryEntry(
												$"{ldap.PathPrefix}{entry.Properties["manager"][0]}",
												(ldap.Credentials != null) ? ldap.Credentials.UserName : null,
												(ldap.Credentials != null) ? ldap.Credentials.Password : null,
												(ldap.Credentials != null) ? ldap.Credentials.Authentication : AuthenticationTypes.None)) {
												// "manager:attr" reads any attribute of the manager,
												// e.g. "manager:mail" gives the first mail value.
												string ldapProperty = fieldCode.Substring(fieldCode.IndexOf(":") + 1);
												if (manager.Properties.Contains(ldapProperty)) e.Value = manager.Properties[ldapProperty][0].ToString();
											}
										}
									}
								}
								else
								{
									// Photo fields produce output only in HTML; in text formats
									// the value stays unset because an image cannot be shown.
									if (fieldCode.Equals("jpegPhoto") || fieldCode.Equals("thumbnailPhoto"))
									{
										if (e.Format == MergeFieldTextFormatEnum.HTML)
										{
                                            using (DirectoryEntry entry = ldap.GetDirectoryEntry())
                                            {
												if (entry.Properties.Contains(fieldCode))
												{
													// Get image data
													byte[] imageData = (byte[])entry.Properties[fieldCode][0];

													// Get format (could retrieve MIME type from db but it may vary, rather figure out from data)
													ImageFormatEnum imgFormat = ImageUtils.GetImageFormat(imageData);

													// Get MIME type
													string mimeType = ImageUtils.GetImageMIMEType(imgFormat);
													
													// Generate Content ID
													string tagId = String.Format("<{0}>", Guid.NewGuid().ToString());
													// The file name is the Content-ID without angle
													// brackets plus the format name as extension, e.g.
													// "<guid>" gives "guid.Jpeg" when the format is
													// Jpeg.
													string fileName = $"{tagId.Trim('<', '>')}.{imgFormat}";

													// Save file temporarily
													string filePath = Path.Combine(ProductInformation.GetPath(_installation.Computer.ProductType, AlbeNixPathEnum.Temporary), fileName);
													// The bytes are written to the product's temporary
													// folder because the inline attachment is added from
													// a file path.
													File.WriteAllBytes(filePath, imageData);

													// Add attachment
													_fork.Parser.AddInlineAttachment(filePath, mimeType, fileName, tagId);

													// Set merge field output value
													e.Value = String.Format("<IMG src=\"cid:{0}\" />", tagId);

													// Delete file
													try
													{
														// The file is deleted right after the attachment is
														// added; a failed delete only logs a warning.
														File.Delete(filePath);
													}
													catch (Exception ex)
													{
														_log.Warn($"Failed to remove temporary file '{filePath}'", ex);
													}
												}
											}
										}
									}
									else
									{
										// Check for array index
										int index = 0;
										string tmpFieldCode = fieldCode;
										// A trailing "(n)" selects the nth value of a multi-valued
										// attribute, e.g. "otherTelephone(1)" reads value 1, and
										// without it index 0 is used.
										if (tmpFieldCode.Contains("("))
										{
											Match m = Regex.Match(tmpFieldCode, @"(?<code>\D+)\((?<index>\d+)\)", RegexOptions.IgnoreCase);
											if (m.Success)
											{
												tmpFieldCode = m.Groups["code"].Value;
												if (!int.TryParse(m.Groups["index"].Value, out index)) index = 0;
											}
										}
										DirectoryEntry entry = null;
										// Credentials are used when a user name is set or an
										// explicit authentication type is given; otherwise the
										// entry binds with the default process identity.
										if (ldap.Credentials != null && (!String.IsNullOrEmpty(ldap.Credentials.UserName) || ldap.Credentials.Authentication != AuthenticationTypes.None))
										{
											entry = new DirectoryEntry(ldap.Path, ldap.Credentials.UserName, ldap.Credentials.Password);
											if (ldap.Credentials.Authentication != AuthenticationTypes.None) entry.AuthenticationType = ldap.Credentials.Authentication;
										}
										else
										{
											entry = new DirectoryEntry(ldap.Path);
										}
                                        try
                                        {
											if (entry.Properties.Contains(tmpFieldCode))
												e.Value = entry.Properties[tmpFieldCode][index].ToString();
										}
										finally 
										{
                                            // Closed and disposed in finally because this entry is
                                            // created without a using block.
                                            entry.Close();
                                            entry.Dispose();
                                        }
									}
								}
							}
							break;
						case MergeFieldTypeEnum.Message:
							switch (fieldCode)
							{
								case "PP_XSENDER_EMAIL":
									// The SMTP envelope sender, which may differ from the From
									// header used by the fields below.
									e.Value = _cmd.Sender.EmailAddress.Address;
									break;
								case "PP_SENDER_EMAIL":
								case "PP_FROM_EMAIL":
									e.Value = _fork.Parser.From.Address;
									break;
								case "PP_FROM_NAME":
								case "PP_SENDER_NAME":
									e.Value = _fork.Parser.From.DisplayName;
									break;
								case "PP_XRECEIVER_EMAIL":
								case "PP_ONERECIPIENT_EMAIL":
									// The single recipient this decode runs for, not the header
									// list.
									if (_recipient != null) e.Value = _recipient.EmailAddress.Address;
									break;
								case "PP_TO_EMAIL":
									// The list fields start empty and join with commas, e.g. To
									// a@x and b@y gives "a@x,b@y"; an empty To list gives "".
									e.Value = "";
									foreach (IEmailAddress addr in _fork.Parser.To)
									{
										if (e.Value.Length > 0) e.Value += ",";
										e.Value += addr.Address;
									}
									break;
								case "PP_TO_NAME":
									e.Value = "";
									foreach (IEmailAddress addr in _fork.Parser.To)
									{
										if (e.Value.Length > 0) e.Value += ",";
										e.Value += addr.DisplayName;
									}
									break;
								case "PP_TO_COUNT":
									e.Value = _fork.Parser.To.Count.ToString();
									break;
								case "PP_CC_EMAIL":
									e.Value = "";
									foreach (IEmailAddress addr in _fork.Parser.Cc)
									{
										if (e.Value.Length > 0) e.Value += ",";
										e.Value += addr.Address;
									}
									break;
								case "PP_CC_NAME":
									e.Value = "";
									foreach (IEmailAddress addr in _fork.Parser.Cc)
									{
										if (e.Value.Length > 0) e.Value += ",";
										e.Value += addr.DisplayName;
									}
									break;
								case "PP_CC_COUNT":
									e.Value = _fork.Parser.Cc.Count.ToString();
									break;
								case "PP_RECIPIENT_EMAIL":
									// To addresses come first, then Cc, in one comma-separated
									// string.
									e.Value = "";
									foreach (IEmailAddress addr in _fork.Parser.To)
									{
										if (e.Value.Length > 0) e.Value += ",";
										e.Value += addr.Address;
									}
									foreach (IEmailAddress addr in _fork.Parser.Cc)
									{
										if (e.Value.Length > 0) e.Value += ",";
										e.Value += addr.Address;
									}
									break;
								case "PP_RECIPIENT_NAME":
									e.Value = "";
									foreach (IEmailAddress addr in _fork.Parser.To)
									{
										if (e.Value.Length > 0) e.Value += ",";
										e.Value += addr.DisplayName;
									}
									foreach (IEmailAddress addr in _fork.Parser.Cc)
									{
										if (e.Value.Length > 0) e.Value += ",";
										e.Value += addr.DisplayName;
									}
									break;
								case "PP_RECIPIENT_COUNT":
									// The count is To plus Cc, e.g. two To and one Cc gives "3".
									e.Value = (_fork.Parser.To.Count + _fork.Parser.Cc.Count).ToString();
									break;
								case "PP_SUBJECT":
									e.Value = _fork.Parser.Subject;
									break;
								case "PP_DATESENT":
									// A suffix is used as a .NET date format string, e.g.
									// "yyyy-MM-dd"; without one the default local format is used.
									e.Value = (!String.IsNullOrEmpty(e.Suffix)) ? _fork.Parser.DateSentLocal.ToString(e.Suffix) : _fork.Parser.DateSentLocal.ToString();
									break;
								case "PP_ATTACHNAMES":
									e.Value = "";
									foreach (IEmailAttachment att in _fork.Parser.Attachments)
									{
										// A comma goes only before a non-empty name, so names "a",
										// "" and "b" give "a,b".
										if (e.Value.Length > 0 && !String.IsNullOrEmpty(att.DisplayName)) e.Value += ",";
										e.Value += att.DisplayName;
									}
									break;
								case "PP_ATTACHCNT":
									// arrayIndex is reused here as a plain counter; embedded
									// attachments are never counted.
									arrayIndex = 0;
									foreach (IEmailAttachment att in _fork.Parser.Attachments)
									{
										if (!att.IsEmbedded) arrayIndex++;
									}
									e.Value = arrayIndex.ToString();
									break;
								case "PP_ATTACHINLCNT":
									arrayIndex = 0;
									foreach (IEmailAttachment att in _fork.Parser.Attachments)
									{
										if (!att.IsEmbedded && att.IsInline) arrayIndex++;
									}
									e.Value = arrayIndex.ToString();
									break;
								case "PP_ATTACHNONCNT":
									arrayIndex = 0;
									foreach (IEmailAttachment att in _fork.Parser.Attachments)
									{
										if (!att.IsEmbedded && !att.IsInline) arrayIndex++;
									}
									e.Value = arrayIndex.ToString();
									break;
								case "PP_ATTACHSIZE":
									// Only non-embedded attachment content is summed.
									long combinedSize = 0;
									foreach (IEmailAttachment att in _fork.Parser.Attachments)
									{
										if (!att.IsEmbedded) combinedSize += att.Content.Length;
									}
									// A suffix of KB or MB in any case gives a bare converted
									// number; anything else gives a formatted size string.
									switch (e.Suffix.ToUpper())
									{
										case "KB":
											e.Value = Conversions.ConvertByteSize(combinedSize, SizeUnitEnum.Byte, SizeUnitEnum.Kilobyte).ToString();
											break;
										case "MB":
											e.Value = Conversions.ConvertByteSize(combinedSize, SizeUnitEnum.Byte, SizeUnitEnum.Megabyte).ToString();
											break;
										default:
											e.Value = Conversions.GetByteSizeString(combinedSize, SizeUnitEnum.Byte);
											break;
									}
									break;
								case "PP_MESSAGE_ID":
									e.Value = _fork.Parser.MessageId;
									break;
								case "PP_ORG_MESSAGE":
									// Produces no text; the original message is attached to the
									// notification as message/rfc822 and named after the subject,
									// or "Message" when there is none. The marker property is only
									// read here.
									if(_notification != null && !_cmd.Sender.Properties.ContainsKey("Fields_OrgMessageAttached")) {
										_notification.Parser.AddAttachment(_fork.ContentFile, "message/rfc822", String.IsNullOrEmpty(_fork.Parser.Subject) ? "Message" : _fork.Parser.Subject);
									}
									break;
								case "PP_VIRUSNAME":
									e.Value = "";
									// Collects every VIRUS element under each antivirus agent
									// result; a virus without a name is listed as "[Unknown]".
									foreach(IProcessDocumentItem agent in _pd.GetItems("AGENT/MESSAGE/ANTIVIRUS"))
									{
										foreach(IProcessDocumentItem av in agent.Children) 
										{
											foreach (IProcessDocumentItem virus in av.GetItems("VIRUS"))
											{
												string vName = virus.GetAttribute("name", "[Unknown]");
												if (e.Value.Length > 0) e.Value += ",";
												e.Value += vName;
											}
										}
									}
									break;
								case "PP_FROMIP":
									if (!_cmd.IpAddress.Equals(IPAddress.None)) e.Value = _cmd.IpAddress.ToString();
									break;
								case "PP_FROMHELO":
									e.Value = _cmd.Helo;
									break;
								case "PP_WHITELIST_WORDS":
									e.Value = "";
									foreach (IProcessDocumentItem wword in _pd.GetItems("AGENT/MESSAGE/ANTISPAM/WHITELIST/WORD/FILTER/WORD"))
									{
										// A word is appended only when the string built so far
										// does not already contain it.
										if (wword.AttributeExists("wordFound") && !e.Value.Contains(wword.GetAttribute("wordFound", "")))
										{
											if (e.Value.Length > 0) e.Value += ",";
											e.Value += wword.GetAttribute("wordFound", "");
										}
									}
									break;
								case "PP_BLACKLIST_WORDS":
									e.Value = "";
									foreach (IProcessDocumentItem wword in _pd.GetItems("AGENT/MESSAGE/ANTISPAM/BLACKLIST/WORD/FILTER/WORD"))
									{
										if (wword.AttributeExists("wordFound") && !e.Value.Contains(wword.GetAttribute("wordFound", "")))
										{
											if (e.Value.Length > 0) e.Value += ",";
											e.Value += wword.GetAttribute("wordFound", "");
										}
									}
									break;
								case "PP_ALL_RULE_WORDS":
								case "PP_RULE_WORDS":
									e.Value = "";
									// Walks the per-recipient rule results down to matched filter
									// words; both field names give the same combined list.
									foreach (IProcessDocumentItem agentItem in _pd.GetItems("AGENT"))
									{
										foreach (IProcessDocumentItem msgItem in agentItem.GetItems("MESSAGE"))
										{
											foreach (IProcessDocumentItem rulesItem in msgItem.GetItems("RULES"))
											{
												foreach (IProcessDocumentItem rsItem in rulesItem.GetItems("RECIPIENTS"))
												{
													foreach (IProcessDocumentItem recipItem in rsItem.GetItems("RECIPIENT"))
													{
														foreach (IProcessDocumentItem brstItem in recipItem.GetItems("RULES"))
														{
															foreach (IProcessDocumentItem srstItem in brstItem.GetItems("RULE"))
															{
																foreach (IProcessDocumentItem wrCondsItem in srstItem.GetItems("CONDITIONS"))
																{
																	foreach (IProcessDocumentItem wrCondItem in wrCondsItem.GetItems("CONDITION"))
																	{
																		foreach (IProcessDocumentItem filterItem in wrCondItem.GetItems("FILTER"))
																		{
																			foreach (IProcessDocumentItem wordItem in filterItem.GetItems("WORD"))
																			{
																				if (wordItem.AttributeExists("wordFound") && !e.Value.Contains(wordItem.GetAttribute("wordFound", "")))
																				{
																					if (e.Value.Length > 0) e.Value += ",";
																					e.Value += wordItem.GetAttribute("wordFound", "");
																				}
																			}
																		}
																	}
																}
															}
														}
													}
												}
											}
										}
									}
									break;
								case "PP_CONTENT_NEW":
									// The body is inserted as-is with no encoding, since it is
									// already HTML or text of the target format.
									e.EncodeValue = false;
									switch (e.Format)
									{
										case MergeFieldTextFormatEnum.HTML:
											// Nothing is produced unless the message has a body
											// part in the requested format.
											if ((_fork.Parser.EmailBodyFormat & EmailBodyFormatEnum.Html) > 0)
											{
												HtmlBodyProperties bProps = new HtmlBodyProperties(_dsm, _installation, _log, _fork.Parser.HtmlBody);
												int customPos = 0;
												// A custom position splits new text from quoted
												// earlier content, so the text before it is the
												// newly written part; without a position the whole
												// body is returned.
												if (bProps.TryGetCustomPosition(out customPos))
												{
													e.Value = bProps.BodyContent.Substring(0, customPos);
												}
												else
												{
													e.Value = bProps.BodyContent;
												}
											}
											break;
										case MergeFieldTextFormatEnum.Text:
										case MergeFieldTextFormatEnum.CommandLine:
											if ((_fork.Parser.EmailBodyFormat & EmailBodyFormatEnum.Text) > 0)
											{
												TextBodyProperties bTxtProps = new TextBodyProperties(_dsm, _installation, _fork.Parser.PlainTextBody);
												int customPos = 0;
												if (bTxtProps.TryGetCustomPosition(out customPos))
												{
													e.Value = bTxtProps.TextBody.Substring(0, customPos);
												}
												else
												{
													e.Value = bTxtProps.TextBody;
												}
											}
											break;
									}
									break;
								case "PP_CONTENT_OLD":
									// The counterpart of PP_CONTENT_NEW: the text from the custom
									// position on, and no value at all when no position is found.
									e.EncodeValue = false;
									switch (e.Format)
									{
										case MergeFieldTextFormatEnum.HTML:
											if ((_fork.Parser.EmailBodyFormat & EmailBodyFormatEnum.Html) > 0)
											{
												HtmlBodyProperties bProps = new HtmlBodyProperties(_dsm, _installation, _log, _fork.Parser.HtmlBody);
												int customPos = 0;
												if (bProps.TryGetCustomPosition(out customPos))
												{
													e.Value = bProps.BodyContent.Substring(customPos);
												}
											}
											break;
										case MergeFieldTextFormatEnum.Text:
										case MergeFieldTextFormatEnum.CommandLine:
											if ((_fork.Parser.EmailBodyFormat & EmailBodyFormatEnum.Text) > 0)
											{
												TextBodyProperties bTxtProps = new TextBodyProperties(_dsm, _installation, _fork.Parser.PlainTextBody);
												int customPos = 0;
												if (bTxtProps.TryGetCustomPosition(out customPos))
												{
													e.Value = bTxtProps.TextBody.Substring(customPos);
												}
											}
											break;
									}
									break;
							}
							break;
						case MergeFieldTypeEnum.Date:
							switch (fieldCode)
							{
								case "PP_NOW":
									// PP_NOW, PP_DATE and PP_TIME use local time and take the
									// suffix as a format string; they differ only in their default
									// format.
									e.Value = (!String.IsNullOrEmpty(e.Suffix)) ? DateTime.Now.ToString(e.Suffix) : DateTime.Now.ToString();
									break;
								case "PP_DATE":
									e.Value = (!String.IsNullOrEmpty(e.Suffix)) ? DateTime.Now.ToString(e.Suffix) : DateTime.Now.ToShortDateString();
									break;
								case "PP_TIME":
									e.Value = (!String.IsNullOrEmpty(e.Suffix)) ? DateTime.Now.ToString(e.Suffix) : DateTime.Now.ToShortTimeString();
									break;
							}
							break;
						case MergeFieldTypeEnum.Counters:
							long nextValue = 0;
							// When the counter mutex cannot be obtained within five seconds, no
							// value is set.
							if (IncreaseCounterValue(fieldCode, out nextValue))
							{
								e.Value = nextValue.ToString();
								// The suffix length sets a zero-padded width, e.g. suffix "00000"
								// and value 42 give "00042"; a value already that long is left as
								// it is.
								if (!String.IsNullOrEmpty(e.Suffix) && (e.Suffix.Length - e.Value.Length) > 0)
								{
									e.Value = e.Value.Insert(0, StringUtils.GenerateCharString('0', e.Suffix.Length - e.Value.Length));
								}
							}
							break;
						case MergeFieldTypeEnum.Notifications:
							switch (fieldCode)
							{
								// The link is taken from the sender properties first, then the
								// fork, then the recipient.
								case "PP_CHALLENGE_RESPONSE_LINK":
									if (_cmd.Sender.Properties.ContainsKey("ChallengeResponseLink"))
									{
										e.Value = (string)_cmd.Sender.Properties["ChallengeResponseLink"];
									}
									else if (_fork.Properties.ContainsKey("ChallengeResponseLink"))
									{
										e.Value = (string)_fork.Properties["ChallengeResponseLink"];
									}
									else if (_recipient != null && _recipient.Properties.ContainsKey("ChallengeResponseLink"))
									{
										e.Value = (string)_recipient.Properties["ChallengeResponseLink"];
									}
									break;
								case "PP_MESSAGEREMARK":
									// Always empty.
									e.Value = ""; // Not supported
									break;
								case "PP_RULENAMES":
									// Rule names are gathered across all recipients, each name at
									// most once by the same containment test as the word lists.
									foreach(IProcessDocumentItem item in _pd.GetItems("AGENT/MESSAGE/RULES/RECIPIENTS/RECIPIENT"))
									{
										foreach(IProcessDocumentItem child in item.GetItems("RULES"))
										{
											foreach (IProcessDocumentItem rule in child.GetItems("RULE"))
											{
												if(rule.AttributeExists("name") && !e.Value.Contains(rule.GetAttribute("name", "")))
												{
													if (e.Value.Length > 0) e.Value += ",";
													e.Value += rule.GetAttribute("name", "");
												}
											}
										}
									}
									break;
							}
							break;
						case MergeFieldTypeEnum.Reputation:
							// Lookup or parse errors are logged as warnings and leave the field
							// empty.
							try
							{
								GravatarDocument doc = null;
								string gravatarKey = "Gravatar";
								// The profile for the From address is stored in the sender
								// properties, so several GR_ fields in one session reuse one
								// lookup.
								if (!_cmd.Sender.Properties.ContainsKey(gravatarKey))
								{
									doc = new GravatarDocument(_fork.Parser.From);
									_cmd.Sender.Properties.Add(gravatarKey, doc);
								}
								else
								{
									doc = (GravatarDocument)_cmd.Sender.Properties[gravatarKey];
								}
								switch (fieldCode)
								{
									case "GR_IMAGE":
										if (e.Format == MergeFieldTextFormatEnum.HTML)
										{
											// The suffix is appended directly to the image URL, so
											// it can carry query parameters such as a size.
											e.Value = $"<IMG src=\"{doc.ImageUrl.ToString()}{e.Suffix}\" />";
										}
										else
										{
											e.Value = $"{doc.ImageUrl.ToString()}{e.Suffix}";
										}
										break;
									case "GR_IMAGE_URL":
										e.Value = doc.ImageUrl.ToString();
										break;
									case "GR_FIRST_NAME":
										e.Value = doc.Name.FirstName;
										break;
									case "GR_LAST_NAME":
										e.Value = doc.Name.LastName;
										break;
									case "GR_FULLNAME":
										e.Value = doc.Name.FormattedName;
										break;
									case "GR_DISPLAYNAME":
										e.Value = doc.DisplayName;
										break;
									case "GR_LOCATION":
										e.Value = doc.Location;
										break;
									case "GR_ABOUT":
										e.Value = doc.Notes;
										break;
									case "GR_PROFILE":
										if (e.Format == MergeFieldTextFormatEnum.HTML)
										{
											// In HTML the profile becomes a link labelled with the
											// display name; other formats get the bare URL.
											e.Value = $"<A href=\"{doc.Url.ToString()}\">{doc.DisplayName}</A>";
										}
										else
										{
											e.Value = doc.Url.ToString();
										}
										break;
									case "GR_PROFILE_URL":
										e.Value = doc.Url.ToString();
										break;
								}
							}
							catch (Exception ex)
							{
								_log.Warn($"Failed to load Gravatar information for user '{_fork.Parser.From.Address}'", ex);
							}
							break;
					}
				}
			}
			catch (Exception ex)
			{
				// Rebuilds the directory context only to name its path in the error log.
				ILdapObject ldap = null;
				if (e.CallbackObject != null) ldap = (ILdapObject)e.CallbackObject;
				_log.Error($"{(ldap != null ? ldap.Path : "[No LDAP path]")}:{fieldCode} ({e.Name})", ex);
			}
			finally
			{
				// Runs for every field, resolved or not, and logs name, code and final value.
				_log.DebugFormat("{0} ({1})={2}", e.Name, fieldCode, e.Value);
			}
		}

		private bool GetFieldTypeAndCode(string fieldName, out MergeFieldTypeEnum type, out string code)
		{
			// With no table entry the type is an out-of-range value, and the false return keeps
			// callers from using it.
			type = (MergeFieldTypeEnum)(-1);
			code = "";
			using (TableMergeField table = new TableMergeField(_installation, _dsm))
			{
				// The field name is matched against stored merge fields to get its code and type.
				IMergeField dbField = table.GetMergeFieldByName(fieldName);
				if (dbField != null)
				{
					code = dbField.Code;
					type = dbField.Type;
					return true;
				}
				else
				{
					// An unknown name is only logged; the placeholder gets no value from this
					// class.
					_log.WarnFormat("Failed to locate field code for merge field '{0}'", fieldName);
				}
			}
			return false;
		}

		/// <summary>
		/// Returns false only when the mutex is not acquired within five seconds; otherwise true
		/// with the value for this session.
		/// </summary>
		private bool IncreaseCounterValue(string name, out long newVal)
		{
			newVal = 0;
			// The five-second timeout keeps a busy lock from blocking message processing without
			// limit.
			if (!staticMutex.WaitOne(new TimeSpan(0, 0, 5), false)) return false;
			try
			{
				using (TableSettings table = new TableSettings(_installation, _dsm))
				{
					// All counters share one stored setting, so each increment saves the whole
					// set.
					ISetting sett = table.GetSettingByName("PPE_COUNTERS");
					if(sett == null)
					{
						// The setting is created with empty counters on first use.
						sett = table.UpdateSetting(new User("AlbeNix"), SettingTypeEnum.Generic, "PPE_COUNTERS", SettingVersionEnum._1, new MergeFieldCounters());
					}
					IMergeFieldCounters counters = (IMergeFieldCounters)sett.Data;
					// A counter advances at most once per SMTP sender session. If the marker is
					// already present, the value assigned earlier in the same session is returned
					// again, so a repeated placeholder renders the same number.
					if(!_cmd.Sender.Properties.ContainsKey($"{name}_CounterIncreased"))
					{ 
						// Names outside these cases advance nothing, yet the save, the marker and
						// a stored value of 0 still follow.
						switch (name)
						{
							case "CTR_DAY1":
								newVal = counters.Daily1.GetNextValue();
								break;
							case "CTR_DAY2":
								newVal = counters.Daily2.GetNextValue();
								break;
							case "CTR_MONTH1":
								newVal = counters.Month1.GetNextValue();
								break;
							case "CTR_MONTH2":
								newVal = counters.Month2.GetNextValue();
								break;
							case "CTR_YEAR1":
								newVal = counters.Year1.GetNextValue();
								break;
							case "CTR_YEAR2":
								newVal = counters.Year2.GetNextValue();
								break;
							case "CTR_UNIQUE1":
								newVal = counters.Unique1.GetNextValue();
								break;
							case "CTR_UNIQUE2":
								newVal = counters.Unique2.GetNextValue();
								break;
							case "CTR_UNIQUE3":
								newVal = counters.Unique3.GetNextValue();
								break;
							case "CTR_UNIQUE4":
								newVal = counters.Unique4.GetNextValue();
								break;
							case "CTR_UNIQUE5":
								newVal = counters.Unique5.GetNextValue();
								break;
						}
						// The advanced counters are saved before the mutex is released, so
						// concurrent sessions never hand out the same number.
						table.UpdateSetting(new User("AlbeNix"), SettingTypeEnum.Generic, "PPE_COUNTERS", SettingVersionEnum._1, counters);
						// Both the marker and the value are kept, so later requests in this
						// session return the same number.
						_cmd.Sender.Properties.Add($"{name}_CounterIncreased", DateTime.Now);
						_cmd.Sender.Properties.Add($"{name}_CounterValue", newVal);
					}
					else if (_cmd.Sender.Properties.ContainsKey($"{name}_CounterValue"))
					{
						// Marker present but no stored value leaves newVal at 0 while still
						// returning true.
						newVal = (long)_cmd.Sender.Properties[$"{name}_CounterValue"];
					}
				}
			}
			finally
			{
				// Released in finally so an exception during the database update cannot leave the
				// mutex held.
				staticMutex.ReleaseMutex();
			}
			return true;
		}

		/// <summary>
		/// Converts all image links to inline attachment CIDs
		/// </summary>
		public string TranslateHtmlImageLinks(IEmailMessageFork fork, string inputVal)
		{
			// Every rewrite is made on the copy, while matches are taken from the unchanged input.
			string output = inputVal;

			// Get image links 
			Regex myFieldRegex = new Regex(@"(\<\s*[i|ı]mg[^\>]+src\s*\=[\'|\""](?<LINK>[^\'|\""]+)[^\>]*\>)", RegexOptions.IgnoreCase);
			// The pattern accepts "img" also with a dotless i and takes the src value from single
			// or double quotes into LINK.
			MatchCollection matches = myFieldRegex.Matches(inputVal);
			foreach (System.Text.RegularExpressions.Match match in matches)
			{
				if (match.Groups["LINK"] != null && match.Groups["LINK"].Value != null && match.Groups["LINK"].Value.Length > 0)
				{
					string link = match.Groups["LINK"].Value;
					string filePath = link;
					if (link.ToLower().StartsWith("file://")) filePath = Conversions.UriToFilePath(link);
					_log.DebugFormat("Found image link '{0}'. Translating path to '{1}'", link, filePath);
					if (File.Exists(filePath))
					{
						// NOTE: Can't use file name as CID as it may contain non-ASCII characters!!!!
						string cid = String.Format("{0}", Guid.NewGuid().ToString().Replace("-", ""));
						_log.DebugFormat("Adding file '{0}' using CID '{1}'", filePath, cid);
						// A null MIME type is passed, and the attachment is named after the image
						// file.
						fork.Parser.AddInlineAttachment(filePath, null, Path.GetFileName(filePath), cid);

						// Replace link with cid link
						output = output.Replace(link, String.Format("cid:{0}", cid));
					}
					else
					{
						// Missing files are only logged, and their links stay as they were.
						_log.DebugFormat("Image file '{0}' not found, skipping...", filePath);
					}
				}
			}
			// The returned HTML has each translated link replaced by "cid:" plus its ID; all its
			// occurrences are replaced.
			return output;
		}
    }
}
