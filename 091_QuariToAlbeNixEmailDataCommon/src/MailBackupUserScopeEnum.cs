namespace QuariTo.AlbeNix.Email.Data.Common {
	/// <summary>
	/// Decides whether the selected users are included in or excluded from backup.
	/// </summary>
	public enum MailBackupUserScopeEnum {
		OnlySelected = 0,
		AllExceptSelected = 1,
	}
}
