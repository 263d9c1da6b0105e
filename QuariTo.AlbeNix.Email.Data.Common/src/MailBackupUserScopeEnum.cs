/*
 * Two backup user scopes, selected users only or all except the selected ones, with every alias
 * mapping onto one of them.
 */
namespace QuariTo.AlbeNix.Email.Data.Common {
	public enum MailBackupUserScopeEnum {
		OnlySelected = 0,
		AllExceptSelected = 1,
		// Names the callers use for the members above.
		All = AllExceptSelected, AllExceptTheseUsers = AllExceptSelected, AllUsers = AllExceptSelected, Exclude = AllExceptSelected, IncludeAllLicensedUsers = AllExceptSelected,
		/// <summary>
		/// For example, Individually and ThisUsers both equal 0.
		/// </summary>
		IncludeLicensedUser = OnlySelected, Individually = OnlySelected, Selected = OnlySelected, ThisUsers = OnlySelected,
	}
}
