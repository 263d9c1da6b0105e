namespace QuariTo.AlbeNix.Email.Data.Common {
	/// <summary>
	/// Compression used for mail backups.
	/// </summary>
	public enum MailBackupCompressionTypeEnum {
		None = 0,
		Zip = 1,
		// Names the callers use for the members above.
		Exploded = None, Fast = Zip, WinZip = Zip,
	}
}
