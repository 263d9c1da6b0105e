namespace QuariTo.AlbeNix.Email.Data.Common {
	/// <summary>
	/// Decides whether the selected users are included in or excluded from backup.
	/// </summary>
	public enum MailBackupUserScopeEnum {
		OnlySelected = 0,
		AllExceptSelected = 1,
		// Names the callers use that the members above lack.
		All = 1000, AllExceptTheseUsers = 1001, AllUsers = 1002, Exclude = 1003, IncludeAllLicensedUsers = 1004,
		IncludeLicensedUser = 1005, Individually = 1006, Selected = 1007, ThisUsers = 1008,
	}
}
