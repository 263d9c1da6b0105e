using System;
using System.Text;
using System.Text.RegularExpressions;
using System.IO;
using String = System.String;
using QuariTo.Common;
using System.Drawing;
using System.Drawing.Imaging;
using System.Collections.Generic;

namespace QuariTo.AlbeNix.Signatures.Common
{
	[Serializable()]
	public class SerializableTemplate : ISerializableTemplate
	{
		private int _id;
		private string _name;
		private string _description;
		private TemplateTypeEnum _type;
		private TemplateFormatEnum _format;
		private TemplateBodyOrientationEnum _bodyOrientation;
		private Encoding _subjectEncoding;
		private Encoding _htmlEncoding;
		private Encoding _rtfEncoding;
		private Encoding _plainEncoding;
		private string _subject;
		private string _html;
		private string _rtf;
		private string _plain;
		private TemplateFontOptionsEnum _fontOptions;
		private Font _font;
		private Color _fontColor;
		private bool _translateHtmlImageLinks;
		private string _baseImagePath;
		private bool _imageLinksTrabslated;

		private Dictionary<string, byte[]> _images;

		public SerializableTemplate(int id, string name, string description, TemplateTypeEnum type, TemplateFormatEnum format, TemplateBodyOrientationEnum bodyOrientation, Encoding subjectEncoding, Encoding htmlEncoding, Encoding rtfEncoding, Encoding plainEncoding, string subject, string html, string rtf, string plain, TemplateFontOptionsEnum fontOptions, Font font, Color fontColor, bool translateHtmlImageLinks, string baseImagePath, Dictionary<string, byte[]> images)
		{
			_id = id;
			_name = name;
			_description = description;
			_type = type;
			_format = format;
			_bodyOrientation = bodyOrientation;
			_subjectEncoding = subjectEncoding;
			_htmlEncoding = htmlEncoding;
			_rtfEncoding = rtfEncoding;
			_plainEncoding = plainEncoding;
			_subject = subject;
			_html = html;
			_rtf = rtf;
			_plain = plain;
			_fontOptions = fontOptions;
			_font = font;
			_fontColor = fontColor;

			//adding these to support image relocation as part of translation.
			//will implement the TranslateHtmlImageLinks as a lazy load method
			//whenever accessed
			_translateHtmlImageLinks = translateHtmlImageLinks;
			_baseImagePath = baseImagePath;
			// The images are copied into a new dictionary, so later adds from link translation do
			// not touch the caller's dictionary; a null argument leaves it empty.
			_images = new Dictionary<string, byte[]>();
			if(images != null)
			{
				foreach(KeyValuePair<string, byte[]> kvp in images)
				{
					_images.Add (kvp.Key, kvp.Value);
				}
			}
			// Translation has not run yet; the first read of Html or Images runs it once when
			// translateHtmlImageLinks is set.
			_imageLinksTrabslated = false;
		}

		#region Public Properties

		public int Id
		{
			get { return _id; }
		}

		public string Name
		{
			set { _name = value; }
			get { return _name; }
		}

		public string Description
		{
			set { _description = value; }
			get { return _description; }
		}

		public TemplateTypeEnum Type
		{
			set { _type = value; }
			get { return _type; }
		}

		public TemplateFormatEnum Format
		{
			set { _format = value; }
			get { return _format; }
		}

		public TemplateBodyOrientationEnum BodyOrientation
		{
			set { _bodyOrientation = value; }
			get { return _bodyOrientation; }
		}

		public Encoding SubjectEncoding
		{
			set { _subjectEncoding = value; }
			get { return _subjectEncoding; }
		}

		public Encoding HtmlEncoding
		{
			set { _htmlEncoding = value; }
			get { return _htmlEncoding; }
		}

		public Encoding RtfEncoding
		{
			set { _rtfEncoding = value; }
			get { return _rtfEncoding; }
		}

		public Encoding PlainEncoding
		{
			set { _plainEncoding = value; }
			get { return _plainEncoding; }
		}

		public string Subject
		{
			set { _subject = value; }
			get { return _subject; }
		}

		public string Html
		{
			set { _html = value; }
			get 
			{
				// The first read rewrites _html in place, so every later read returns the
				// translated text without scanning again.
				if (_translateHtmlImageLinks && !_imageLinksTrabslated) {
					_html = TranslateHtmlImageLinks (_html, _baseImagePath);
				}
				return _html; 
			}
		}

		public string Rtf
		{
			set { _rtf = value; }
			get { return _rtf; }
		}

		public string Plain
		{
			set { _plain = value; }
			get { return _plain; }
		}

		public TemplateFontOptionsEnum FontOptions
		{
			set { _fontOptions = value; }
			get { return _fontOptions; }
		}

		public Font Font
		{
			set { _font = value; }
			get { return _font; }
		}

		public Color FontColor
		{
			set { _fontColor = value; }
			get { return _fontColor; }
		}

		public Dictionary<string, byte[]> Images
		{
			get 
			{
				//need to make sure that the "Html" content has been evaluated for Links
				if (_translateHtmlImageLinks && !_imageLinksTrabslated) {
					_html = TranslateHtmlImageLinks (_html, _baseImagePath);
				}
				return _images;
			}
		}
		#endregion

		/// <summary>
		///		Parse the export html content in order to translate the image locations (e.g. file://...)
		///		into the appropriate directory locations in the serialized object; this translation will
		///		be handled by the export function that will push the serialized object out to a file so it is
		///		available for export.
		/// </summary>
		/// <param name="inputVal">Input HTML content.</param>
		/// <param name="basePath">Serialized location of the images.</param>
		private string TranslateHtmlImageLinks(string inputVal, string basePath)
		{
			// The flag is set before any work, so a later read of Html or Images never runs this
			// pass again, even if this one throws part way through.
			_imageLinksTrabslated = true; //prevent re-entry into this function.

			string retVal = inputVal;
			if (inputVal == null) {
				return retVal;
			}

			Regex regex = new Regex ("(\\<\\s*[i|ı]mg[^\\>]+src\\s*\\=[\\'|\\\"](?<LINK>file://[^\\'|\\\"]+)[^\\>]*\\>)", RegexOptions.IgnoreCase);
			MatchCollection matches = regex.Matches (inputVal);
			foreach (Match m in matches) {
				if (m.Groups ["LINK"] != null && m.Groups ["LINK"].Value != null && m.Groups ["LINK"].Value.Length > 0) {
					string orig = m.Groups ["LINK"].Value;
					string localFilePath = PathUtils.UriToFilePath (orig);
					// Links to files that do not exist are left unchanged, and no image is added
					// for them.
					if (File.Exists (localFilePath)) {
						string newLocalFilePath = Path.Combine (basePath, Path.GetFileName (localFilePath));

						// Images are keyed by file name alone, so two links with the same file
						// name in different folders share the bytes read for the first one.
						if (!_images.ContainsKey (Path.GetFileName (localFilePath))) {
							_images.Add (Path.GetFileName (localFilePath), File.ReadAllBytes (localFilePath));
						}

						//translate the link into a file path in the base path, where the image will be placed.
						retVal = retVal.Replace (orig, newLocalFilePath);	
					}
				}
			}

			return retVal;
		}
	}
}
