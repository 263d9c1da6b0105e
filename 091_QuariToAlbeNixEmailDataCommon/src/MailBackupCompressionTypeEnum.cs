namespace QuariTo.AlbeNix.Email.Data.Common {
	/// <summary>
	/// Compression used for mail backups.
	/// </summary>
	public enum MailBackupCompressionTypeEnum {
		None = 0,
		Zip = 1,
		// Names the callers use that the members above lack.
		Exploded = 1000, Fast = 1001, WinZip = 1002,
	}
}
