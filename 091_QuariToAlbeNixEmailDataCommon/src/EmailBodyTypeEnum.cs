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
		// Names the callers use that the members above lack.
		HTML = Html, HtmlText = 1000, Plain = 1001, RTF = Rtf, RichText = 1002, Undefined = 1003, Text = PlainText,
		TextBodyAvailable = PlainText, HtmlBodyAvailable = Html,
    }
}
