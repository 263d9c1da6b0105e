/*
 * Holds a signature rule's update and converts it to and from XML: the rule id, name and
 * last-update time, a default new-message template, a default reply template, and per-delegate
 * templates keyed by email address. The string constructor walks the XML with one forward-only
 * reader. It takes the PPOS attributes for the rule and hands each NEW or REPLY element to
 * RedTemplateEntry, which builds a SerializableTemplate from the SIGNATURE element and its HTML,
 * RTF and TEXT parts. ToXml writes the same layout through WriteTemplateElement, writing each
 * default template before its delegate entries. Body text travels as Base64 of UTF-8 bytes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Xml;
using System.IO;
using QuariTo.Common;

namespace QuariTo.AlbeNix.Signatures.Common
{
	[Serializable()]
	public class ClientUpdate : IClientUpdate
	{
		/// <summary>
		/// The names match the body element names exactly, so Enum.Parse on the element name picks
		/// the part being read; renaming a member breaks that lookup.
		/// </summary>
		private enum ReadingSignatureType
		{
			HTML, RTF, TEXT
		}

		private int _ruleId;
		private string _ruleName;
		private DateTime _lastUpdated;

		private ISerializableTemplate _newTemplate;
		private ISerializableTemplate _replyTemplate;

		/// <summary>
		/// Keyed by the address taken from a SIGNATURE delegateEmail attribute; an entry without
		/// that attribute goes to _newTemplate or _replyTemplate instead.
		/// </summary>
		private Dictionary<IEmailAddress, ISerializableTemplate> _newTemplateDelegate;
		private Dictionary<IEmailAddress, ISerializableTemplate> _replyTemplateDelegate;

		/// <summary>
		/// Starts with empty delegate dictionaries, so the delegate properties are not null for
		/// updates built here.
		/// </summary>
		public ClientUpdate(int ruleId, string ruleName, DateTime lastUpdated, ISerializableTemplate newTemplate, ISerializableTemplate replyTemplate)
			: this(ruleId, ruleName, lastUpdated, newTemplate, replyTemplate, new Dictionary<IEmailAddress, ISerializableTemplate>(), new Dictionary<IEmailAddress, ISerializableTemplate>()) { }

		/// <summary>
		/// Stores the dictionaries by reference, so later changes made by the caller show through
		/// the delegate properties.
		/// </summary>
		public ClientUpdate(int ruleId, string ruleName, DateTime lastUpdated, ISerializableTemplate newTemplate, ISerializableTemplate replyTemplate, Dictionary<IEmailAddress, ISerializableTemplate> newTemplateDelegate, Dictionary<IEmailAddress, ISerializableTemplate> replyTemplateDelegate)
		{
			_ruleId = ruleId;
			_ruleName = ruleName;
			_lastUpdated = lastUpdated;
			_newTemplate = newTemplate;
			_replyTemplate = replyTemplate;
			_newTemplateDelegate = newTemplateDelegate;
			_replyTemplateDelegate = replyTemplateDelegate;
		}

		/// <summary>
		/// Fields keep these defaults when the XML omits them: a missing id leaves 0, and a missing
		/// lastUpdated leaves the calendar's minimum date. Non-numeric ids, unknown enum or
		/// encoding names, bad Base64 and ill-formed XML all throw out of the constructor.
		/// </summary>
		public ClientUpdate(string xml)
		{
			_ruleName = null;
			_lastUpdated = System.Globalization.CultureInfo.CurrentCulture.Calendar.MinSupportedDateTime;
			_newTemplate = null;
			_replyTemplate = null;
			_newTemplateDelegate = new Dictionary<IEmailAddress, ISerializableTemplate>();
			_replyTemplateDelegate = new Dictionary<IEmailAddress, ISerializableTemplate>();

			using (TextReader tr = new StringReader(xml))
			{
				using (XmlTextReader xr = new XmlTextReader(tr))
				{
					// A null resolver keeps the reader from loading external DTDs or entities
					// named in the XML.
					xr.XmlResolver = null;
					while (xr.Read())
					{
						// Only the attributes of PPOS are read here; its child elements are
						// reached by later passes of this loop.
						if (xr.IsStartElement("PPOS"))
						{
							if (xr.MoveToFirstAttribute())
							{
								do
								{
									switch (xr.Name)
									{
										case "id":
											_ruleId = Convert.ToInt32(xr.Value);
											break;
										case "name":
											_ruleName = xr.Value;
											break;
										case "lastUpdated":
											_lastUpdated = DateTimeUtils.StrDateToDate(xr.Value);
											break;
									}
								} while (xr.MoveToNextAttribute());
							}
						}
						else if (xr.IsStartElement("NEW") || xr.IsStartElement("REPLY"))
						{
							// Asked again because the else-if above matches either name.
							bool isNew = xr.IsStartElement("NEW");
							IEmailAddress delegateUser = null;
							// RedTemplateEntry consumes the element's content and returns null for
							// a NEW or REPLY with no SIGNATURE child, leaving the stored template
							// unchanged.
							ISerializableTemplate template = RedTemplateEntry(xr, out delegateUser);
							if (template != null)
							{
								if (isNew)
								{
									// A non-empty delegateEmail sends the template to the
									// dictionary, where Add throws if an equal address is already
									// a key. Without one, a later default entry replaces an
									// earlier one.
									if (delegateUser != null)
									{
										_newTemplateDelegate.Add(delegateUser, template);
									}
									else
									{
										_newTemplate = template;
									}
								}
								else
								{
									if (delegateUser != null)
									{
										_replyTemplateDelegate.Add(delegateUser, template);
									}
									else
									{
										_replyTemplate = template;
									}
								}
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Expects the reader on a NEW or REPLY start tag and moves it forward through that
		/// element. Returns null unless the next node is a SIGNATURE start tag with at least one
		/// attribute. The delegate address is set only when delegateEmail is present and non-empty.
		/// </summary>
		private ISerializableTemplate RedTemplateEntry(XmlTextReader xr, out IEmailAddress delegateEmailAddress)
		{
			delegateEmailAddress = null;
			ISerializableTemplate template = null;
			if (xr.Read() && xr.IsStartElement("SIGNATURE") && xr.MoveToFirstAttribute())
			{
				// These defaults are used for any attribute the SIGNATURE omits. The subject is
				// not read from the XML and stays empty, and every encoding starts as the system
				// default.
				string name = "";
				string description = "";
				TemplateTypeEnum type = TemplateTypeEnum.Signature;
				TemplateFormatEnum format = TemplateFormatEnum.HtmlPlain;
				TemplateBodyOrientationEnum orientation = TemplateBodyOrientationEnum.LeftToRight;
				bool skipFont = false;
				string fontName = "";
				int fontSize = 0;
				FontStyle fontStyle = FontStyle.Regular;
				int fontColorR = 0;
				int fontColorG = 0;
				int fontColorB = 0;

				System.Text.Encoding subjectEncoding = System.Text.Encoding.Default;
				System.Text.Encoding htmlEncoding = System.Text.Encoding.Default;
				System.Text.Encoding rtfEncoding = System.Text.Encoding.Default;
				System.Text.Encoding plainEncoding = System.Text.Encoding.Default;
				string subject = "";
				string html = "";
				string rtf = "";
				string plain = "";
				Dictionary<string, byte[]> images = new Dictionary<string, byte[]>();

				do
				{
					switch (xr.Name)
					{
						case "name":
							name = xr.Value;
							break;
						case "description":
							description = xr.Value;
							break;
						case "type":
							type = (TemplateTypeEnum)Enum.Parse(typeof(TemplateTypeEnum), xr.Value);
							break;
						case "format":
							format = (TemplateFormatEnum)Enum.Parse(typeof(TemplateFormatEnum), xr.Value);
							break;
						case "orientation":
							orientation = (TemplateBodyOrientationEnum)Enum.Parse(typeof(TemplateBodyOrientationEnum), xr.Value);
							break;
						case "skipFont":
							// Only the exact lower-case string true counts; True or 1 read as
							// false.
							skipFont = (xr.Value.Equals("true"));
							break;
						case "fontName":
							fontName = xr.Value;
							break;
						case "fontSize":
							fontSize = Convert.ToInt32(xr.Value);
							break;
						case "fontBold":
							// Style flags are OR-ed together, so fontBold and fontItalic both true
							// give Bold | Italic; false or absent leaves the bit clear.
							if (xr.Value.Equals("true"))
							{
								fontStyle |= FontStyle.Bold;
							}
							break;
						case "fontItalic":
							if (xr.Value.Equals("true"))
							{
								fontStyle |= FontStyle.Italic;
							}
							break;
						case "fontUnderline":
							if (xr.Value.Equals("true"))
							{
								fontStyle |= FontStyle.Underline;
							}
							break;
						case "fontColorR":
							fontColorR = Convert.ToInt32(xr.Value);
							break;
						case "fontColorG":
							fontColorG = Convert.ToInt32(xr.Value);
							break;
						case "fontColorB":
							fontColorB = Convert.ToInt32(xr.Value);
							break;
						case "delegateEmail":
							if (!string.IsNullOrEmpty(xr.Value))
							{
								delegateEmailAddress = new EmailAddress(xr.Value);
							}
							break;
					}
				} while (xr.MoveToNextAttribute());

				// Reads the body parts that follow SIGNATURE, stopping at the first node that is
				// not an HTML, RTF or TEXT start tag, or at the closing NEW or REPLY tag.
				if (xr.Read())
				{
					do
					{
						if (!xr.IsStartElement("HTML") && !xr.IsStartElement("RTF") && !xr.IsStartElement("TEXT"))
						{
							break;
						}

						// IsStartElement above has moved the reader onto the element, so Name is
						// the element name here.
						ReadingSignatureType sigType = (ReadingSignatureType)Enum.Parse(typeof(ReadingSignatureType), xr.Name);
						// An empty part (<RTF encoding="utf-8" />, a template without RTF) has no text to read.
						bool emptyPart = xr.IsEmptyElement;

						//encoding and types
						if (xr.MoveToFirstAttribute())
						{
							do
							{
								switch (xr.Name)
								{
									// The encoding attribute only sets the template's encoding
									// property; the text below is decoded as UTF-8 whatever name
									// it gives. GetEncoding throws for a name it does not know.
									case "encoding":
										switch (sigType)
										{
											case ReadingSignatureType.HTML:
												htmlEncoding = System.Text.Encoding.GetEncoding(xr.Value);
												break;
											case ReadingSignatureType.RTF:
												rtfEncoding = System.Text.Encoding.GetEncoding(xr.Value);
												break;
											case ReadingSignatureType.TEXT:
												plainEncoding = System.Text.Encoding.GetEncoding(xr.Value);
												break;
										}
										break;
								}
							} while (xr.MoveToNextAttribute());
						}

						//text
						if (!emptyPart && xr.Read())
						{
							switch (sigType)
							{
								case ReadingSignatureType.HTML:
									// Body text is Base64 of UTF-8 bytes, matching ToXml: Hi is
									// stored as SGk=.
									html = System.Text.Encoding.UTF8.GetString(Convert.FromBase64String(xr.Value));

									// Read image sections
									if(xr.Read() && xr.IsStartElement("IMAGES") && xr.Read() && xr.IsStartElement("IMAGE"))
									{
										while (xr.IsStartElement("IMAGE"))
										{
											string imageName = "";
											byte[] imageData = null;

											if (xr.MoveToFirstAttribute())
											{
												do
												{
													switch (xr.Name)
													{
														case "name":
															imageName = xr.Value;
															break;
													}
												}
												while (xr.MoveToNextAttribute());
											}

											if (xr.Read())
											{
												imageData = Convert.FromBase64String(xr.Value);
												// An image without a name is decoded but dropped; a
												// repeated name makes Add throw.
												if(!String.IsNullOrEmpty(imageName))
												{
													images.Add(imageName, imageData);
												}
												// Steps past the image data so that the loop test
												// sees the next IMAGE start tag.
												xr.Read();
											}
										}
										xr.Read();
									}
									break;
								case ReadingSignatureType.RTF:
									rtf = System.Text.Encoding.UTF8.GetString(Convert.FromBase64String(xr.Value));
									xr.Read();
									break;
								case ReadingSignatureType.TEXT:
									plain = System.Text.Encoding.UTF8.GetString(Convert.FromBase64String(xr.Value));
									xr.Read();
									break;
							}
						}

						// Reaching the closing NEW or REPLY tag ends the parts loop, so the
						// constructor's loop resumes after this entry.
						if ((xr.Name.Equals("NEW") || xr.Name.Equals("REPLY")) && xr.NodeType == XmlNodeType.EndElement)
						{
							break;
						}
					} while (xr.Read());

					// If the Font cannot be built (for instance, fontSize left at 0 because the
					// attribute is missing), font stays null and the font options become Skip.
					// Color components outside 0 to 255 fall back to black.
					Font font = null;
					try { font = skipFont ? null : new Font(fontName, fontSize, fontStyle); }
					catch { }
					Color fontColor = Color.Black;
					try { fontColor = Color.FromArgb(fontColorR, fontColorG, fontColorB); }
					catch { }
					// Built with id -1, image-link translation off and no base path; the name
					// keeps any delegate suffix that ToXml added.
					template = new SerializableTemplate(-1, name, description, type, format, orientation, subjectEncoding, htmlEncoding, rtfEncoding, plainEncoding, subject, html, rtf, plain, (skipFont || font == null) ? TemplateFontOptionsEnum.Skip : TemplateFontOptionsEnum.Update, font, fontColor, false, "", images);
				}
			}
			return template;
		}

		#region ClientUpdate Members
		public int RuleId
		{
			get { return _ruleId; }
		}

		public string RuleName
		{
			get { return _ruleName; }
		}

		public DateTime LastUpdated
		{
			get { return _lastUpdated; }
		}

		/// <summary>
		/// Only replaces the stored time; the next ToXml writes the new value.
		/// </summary>
		public void ConfirmUpdated(DateTime lastUpdated)
		{
			_lastUpdated = lastUpdated;
		}

		public ISerializableTemplate NewTemplate
		{
			get { return _newTemplate; }
		}

		public ISerializableTemplate ReplyTemplate
		{
			get { return _replyTemplate; }
		}

		public Dictionary<IEmailAddress, ISerializableTemplate> NewTemplateDelegate
		{
			get { return _newTemplateDelegate; }
		}

		public Dictionary<IEmailAddress, ISerializableTemplate> ReplyTemplateDelegate
		{
			get { return _replyTemplateDelegate; }
		}
		#endregion

		/// <summary>
		/// The writer must be flushed before the stream is rewound, or the reader would see only
		/// part of the output. StreamReader then reads the UTF-8 text and skips the byte-order mark
		/// that the writer emits.
		/// </summary>
		public string ToXml()
		{
			using (MemoryStream ms = new MemoryStream())
			{
				using (XmlTextWriter xtw = new XmlTextWriter(ms, System.Text.Encoding.UTF8))
				{
					xtw.WriteStartDocument(true);
					xtw.WriteStartElement("PPOS");

					xtw.WriteAttributeString("id", RuleId.ToString());
					xtw.WriteAttributeString("name", RuleName);
					// Written as fourteen digits in yyyyMMddHHmmss order.
					xtw.WriteAttributeString("lastUpdated", LastUpdated.ToString("yyyyMMddHHmmss"));

					//default template
					WriteTemplateElement(xtw, "NEW", null, NewTemplate, false);
					foreach (KeyValuePair<IEmailAddress, ISerializableTemplate> pair in NewTemplateDelegate)
					{
						WriteTemplateElement(xtw, "NEW", pair.Key, pair.Value, true);
					}

					WriteTemplateElement(xtw, "REPLY", null, ReplyTemplate, false);
					foreach (KeyValuePair<IEmailAddress, ISerializableTemplate> pair in ReplyTemplateDelegate)
					{
						WriteTemplateElement(xtw, "REPLY", pair.Key, pair.Value, true);
					}

					xtw.WriteEndElement();
					xtw.WriteEndDocument();
					xtw.Flush();

					ms.Position = 0;
					using (StreamReader sr = new StreamReader(ms))
					{
						return sr.ReadToEnd();
					}
				}
			}
		}

		/// <summary>
		/// Writes one elementName element; a null template gives it no content, which the reader
		/// turns into a null result. For a delegate, a template named Sig with address A is written
		/// as Sig (A), and the address goes into delegateEmail, which routes the template back into
		/// a delegate dictionary on read.
		/// </summary>
		private void WriteTemplateElement(XmlTextWriter xtw, string elementName, IEmailAddress user, ISerializableTemplate template, bool isDelegate)
		{
			xtw.WriteStartElement(elementName);
			if (template != null)
			{
				xtw.WriteStartElement("SIGNATURE");
				xtw.WriteAttributeString("id", template.Id.ToString());
				xtw.WriteAttributeString("name", user != null ? string.Format("{0} ({1})", template.Name, user.Address) : template.Name);
				xtw.WriteAttributeString("description", template.Description);
				xtw.WriteAttributeString("type", template.Type.ToString());
				xtw.WriteAttributeString("format", template.Format.ToString());
				xtw.WriteAttributeString("orientation", template.BodyOrientation.ToString());
				xtw.WriteAttributeString("skipFont", (template.FontOptions == TemplateFontOptionsEnum.Skip) ? "true" : "false");
				xtw.WriteAttributeString("isDelegate", (isDelegate) ? "true" : "false");
				// With isDelegate true, user must be non-null, because its Address is read here.
				xtw.WriteAttributeString("delegateEmail", (isDelegate) ? user.Address : "");

				// Font attributes are written only for Update, so a Skip template reads back with
				// no font.
				if (template.FontOptions == TemplateFontOptionsEnum.Update)
				{
					xtw.WriteAttributeString("fontName", template.Font.Name);
					// The size is rounded to a whole number, so 9.75 goes out as 10 and the reader
					// rebuilds the font at that size.
					xtw.WriteAttributeString("fontSize", Convert.ToInt32(template.Font.Size).ToString());
					xtw.WriteAttributeString("fontBold", template.Font.Bold ? "true" : "false");
					xtw.WriteAttributeString("fontItalic", template.Font.Italic ? "true" : "false");
					xtw.WriteAttributeString("fontUnderline", template.Font.Underline ? "true" : "false");
					xtw.WriteAttributeString("fontColorR", template.FontColor.R.ToString());
					xtw.WriteAttributeString("fontColorG", template.FontColor.G.ToString());
					xtw.WriteAttributeString("fontColorB", template.FontColor.B.ToString());
				}

				// Parts go out in the order HTML (holding its IMAGES), RTF, TEXT; the reader
				// accepts them only as direct start tags after SIGNATURE.
				xtw.WriteStartElement("HTML");
				if (template.HtmlEncoding != null)
				{
					xtw.WriteAttributeString("encoding", template.HtmlEncoding.HeaderName);
				}
				if (template.Html != null)
				{
					xtw.WriteValue(Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(template.Html)));
				}

				xtw.WriteStartElement("IMAGES");
				// On a SerializableTemplate, reading Images may first translate the HTML's file
				// image links and add those files to this map.
				foreach(KeyValuePair<string, byte[]> kvp in template.Images)
				{
					xtw.WriteStartElement("IMAGE");
					xtw.WriteAttributeString("name", kvp.Key);
					xtw.WriteValue(Convert.ToBase64String(kvp.Value));
				}
				xtw.WriteEndElement();

				xtw.WriteEndElement();

				xtw.WriteStartElement("RTF");
				if (template.RtfEncoding != null)
				{
					xtw.WriteAttributeString("encoding", template.RtfEncoding.HeaderName);
				}
				if (template.Rtf != null)
				{
					xtw.WriteValue(Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(template.Rtf)));
				}
				xtw.WriteEndElement();

				xtw.WriteStartElement("TEXT");
				if (template.PlainEncoding != null)
				{
					xtw.WriteAttributeString("encoding", template.PlainEncoding.HeaderName);
				}
				if (template.Plain != null)
				{
					xtw.WriteValue(Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(template.Plain)));
				}
				xtw.WriteEndElement();

				xtw.WriteEndElement();
			}
			xtw.WriteEndElement();
		}
	}
}
