namespace QuariTo.AlbeNix.Archiver
{
	/// <summary>
	/// Notification Email Body Type Enum
	/// </summary>
	public enum NotificationEmailBodyTypeEnum
	{
		/// <summary>
		/// Starts at 1, so 0 is not a valid body type.
		/// </summary>
		Html      = 1,
		PlainText = 2,
		HTML      = Html,
	}
}
