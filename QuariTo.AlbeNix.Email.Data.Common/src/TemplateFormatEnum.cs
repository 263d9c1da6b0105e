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
		// Names the callers use for the members above.
		HtmlInclusive = HtmlPlain, Mime = RtfHtmlPlain, Mixed = HtmlPlain, PlainText = Plain, Text = Plain, TextAndHtml = HtmlPlain,
	}
}
