/*
 * Contract for a message template: name, type, format, text direction, per-part encodings and text
 * for subject, HTML, RTF and plain, font settings, and named image bytes that ClientUpdate reads
 * and writes.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Drawing;

namespace QuariTo.AlbeNix.Signatures.Common
{
	public interface ISerializableTemplate
	{
		int Id { get; }
		string Name { set; get; }
		string Description { set; get; }
		TemplateTypeEnum Type { set; get; }
		TemplateFormatEnum Format { set; get; }
		TemplateBodyOrientationEnum BodyOrientation { set; get; }
		Encoding SubjectEncoding { set; get; }
		Encoding HtmlEncoding { set; get; }
		Encoding RtfEncoding { set; get; }
		Encoding PlainEncoding { set; get; }
		string Subject { set; get; }
		string Html { set; get; }
		string Rtf { set; get; }
		string Plain { set; get; }
		TemplateFontOptionsEnum FontOptions { set; get; }
		Font Font { set; get; }
		Color FontColor { set; get; }
		Dictionary<string, byte[]> Images { get; }
	}
}
