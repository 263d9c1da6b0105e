/*
 * Message body formats; None is 0 and so the default value.
 */
namespace QuariTo.AlbeNix.Email.Data.Common {
	public enum MessageBodyFormatEnum {
		None = 0,
		Text = 1,
		Rtf = 2,
		Html = 3,
	}
}
