/*
 * Template body formats; aliases share values, so any name parses back correctly.
 */
namespace QuariTo.AlbeNix.Signatures.Common
{
	public enum TemplateFormatEnum
	{
		RtfHtmlPlain = 0,
		HtmlPlain = 1,
		Html = 2,
		Plain = 3,
		Auto = RtfHtmlPlain,
		HtmlAndRtf = RtfHtmlPlain,
		HtmlAndPlainText = HtmlPlain,
		PlainText = Plain
	}
}
