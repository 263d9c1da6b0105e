namespace QuariTo.AlbeNix.Email.Data.Common
{
  /// <summary>
  /// Indicates the interface type used to retrieve an administrator entry. The admin user permissions object allows
  /// a programmer to retrieve an admin user from the database and analyze the rights the user has.
  /// </summary>
  public enum AdminUserPermissionsTypeEnum
  {
    /// <summary>
    /// The admin user entry was retrieved for administrative purposes. Permissions as ini file authentication can be set.
    /// </summary>
    Administrator = 0,
    /// <summary>
    /// The admin user entry was retrieved for user interface purposes, at this time CustomReports purposes. Only reports
    /// and customized reports permissions can be set.
    /// </summary>
    AlbeNixUser = 1,
    /// <summary>
    /// The admin user entry was retrieved for the license management tools. Only permissions concerning the license
    /// tool can be set.
    /// </summary>
    LicensedUser = 2,
    /// <summary>
    /// An admin user object with None permissions. If used, all permissions are set to None, and changes on the item
    /// will not have any effect.
    /// </summary>
    None = 3,
		// Names the callers use for the members above.
		AdminUser = AlbeNixUser, LocalAdmin = AlbeNixUser, GlobalAdmin = Administrator, NormalUser = LicensedUser,
		// The web manager's admin pages and actions, and its users with no rights.
		Admin = Administrator, AdministratorFull = Administrator, Global = Administrator, IndependentAdmins = Administrator,
		Manager = Administrator, Super = Administrator, SuperAdmin = Administrator, strAdmin = Administrator,
		NotAllowed = None, Undefined = None,
  }
}
