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
		// Names the callers use that the members above lack.
		Admin = 1000, AdministratorFull = 1001, Global = 1002, IndependentAdmins = 1003, Manager = 1004,
		NotAllowed = 1005, Super = 1006, SuperAdmin = 1007, Undefined = 1008, strAdmin = 1009,
  }
}
