namespace QuariTo.AlbeNix.Email.Data.Common
{
    /// <summary>
    /// Values 1, 2 and 4 are powers of two, but Unknown is 9, so treat this as a plain value and
    /// not as combinable flags.
    /// </summary>
    public enum EmailBodyTypeEnum
    {
        None = 0,

        PlainText = 1,

        Html = 2,

        Rtf = 4,

        Unknown = 9,
		// Names the callers use for the members above.
		HTML = Html, HtmlText = Html, Plain = PlainText, RTF = Rtf, RichText = Rtf, Undefined = None, Text = PlainText,
		TextBodyAvailable = PlainText, HtmlBodyAvailable = Html,
    }
}
