namespace QuariTo.AlbeNix.Email.Common {
	/// <summary>
	/// An enumeration that represents the different versions of an SMTP server.
	/// </summary>
	public enum MailServerVersionEnum : int
	{
		/// <summary>
		/// Exchange 2003
		/// </summary>
		Exchange2003 = 0,
		/// <summary>
		/// Exchange 2007
		/// </summary>
		Exchange2007 = 1,
		/// <summary>
		/// Exchange 2010
		/// </summary>
		Exchange2010 = 2,
		/// <summary>
		/// Exchange 2013
		/// </summary>
		Exchange2013 = 3,
		// Versions the callers name that the members above lack.
		Unknown = -1, ExchangeServer2000 = 4, MS2000 = ExchangeServer2000, Version3 = 5, Intermail60 = 6, Intermail70 = 7,
		Intermail80 = 8, Mailtraq200x = 9, Solid = 10,
	}
}
