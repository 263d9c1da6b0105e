using System;

namespace QuariTo.AlbeNix.Email.Data.Common {
	/// <summary>
	/// Marked Serializable so the value can be serialized with its containing objects.
	/// </summary>
	[Serializable]
	public enum MonitoringEmailTnefBodyFormatEnum {
		Text = 1,
		Rtf = 2,
		Html = 3,
		// Names the callers use for the members above.
		HTML = Html, PlainText = Text, RTF = Rtf,
	}
}
