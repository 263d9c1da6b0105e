namespace QuariTo.AlbeNix.Email.Common {
	/// <summary>
	/// The edition of AlbeNix installed in this instance.
	/// </summary>
	public enum AlbeNixEditionEnum : int
	{
		/// <summary>
		/// AlbeNix Edition
		/// </summary>
		EXCHANGE2003 = 0,
		/// <summary>
		/// AlbeNix Edition
		/// </summary>
		EXCHANGE2007 = 1,
		/// <summary>
		/// AlbeNix Edition
		/// </summary>
		EXCHANGE2010 = 2,
		/// <summary>
		/// Consumer Edition
		/// </summary>
		SMTP = 3,
		/// <summary>
		/// Hardware Box Edition - 64-Bit
		/// </summary>
		SMTP64 = 4,
		/// <summary>
		/// AlbeNix Edition
		/// </summary>
		EXCHANGE2013 = 5,
		// Editions the callers name that the members above lack.
		Email = SMTP, AlbeNix = 6, DMZ = 7, EnterpriseExtendedV3 = 8, EnterpriseV3 = 9, PolicyArchive = 10, PolicyDiscovery = 11,
		StandardV3 = 12,
	}
}
