namespace QuariTo.AlbeNix.Email.Data.Common
{
	public enum TemplateFormatEnum
	{
		/// <summary>
		/// Members run 0 to 3 from the most formats to the fewest.
		/// </summary>
		RtfHtmlPlain = 0,
		HtmlPlain,
		Html,
		Plain,
		// Names the callers use that the members above lack.
		HtmlInclusive = 1000, Mime = 1001, Mixed = 1002, PlainText = Plain, Text = Plain, TextAndHtml = HtmlPlain,
	}
}
