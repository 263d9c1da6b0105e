namespace QuariTo.AlbeNix.Email.Data.Common {
	/// <summary>
	/// Format for writing log messages.
	/// </summary>
	public enum LogMessageFormatEnum {
		XML = 0,
		CSV = 1,
		// Names the callers use that the members above lack.
		Csv = CSV, Xml = XML,
	}
}
