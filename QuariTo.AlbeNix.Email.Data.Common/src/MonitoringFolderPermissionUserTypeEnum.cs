namespace QuariTo.AlbeNix.Email.Data.Common {
	/// <summary>
	/// A permission is held by an admin user or by an email address.
	/// </summary>
	public enum MonitoringFolderPermissionUserTypeEnum {
		AdminUser = 0,
		EmailAddress = 1,
		Local = AdminUser,
		// Names the callers use for the members above.
		Global = EmailAddress,
	}
}
