namespace QuariTo.AlbeNix.Email.Data.Common
{
  /// <summary>
  /// Contains values that define the action to be taken when no matching administrator
  /// entry is found for a specific user.
  /// </summary>
  public enum AdminPermissionOptionsEnum
  {
    /// <summary>
    /// Return All permissions. This should be used in cases where only some interface objects should be allowed to disable 
    /// certain components. An example: the component status page might show the enabled / disabled properties, but the user might
    /// not be allowed to perform any actions on this component. In this case, the tool button should ask for the IAdminUserPermissions
    /// with setting this propery to AllowIfNotFound.
    /// </summary>
    AllowIfNotFound = 0,
    /// <summary>
    /// Return None permissions. On retrieve, an error should be generated telling that no admin with the specified username
    /// has been found.
    /// </summary>
    DenyIfNotFound = 1,
    /// <summary>
    /// Returns null if not found.
    /// </summary>
    NullIfNotFound = 2,
		// Names the callers use for the members above: the default, which their callers read without a null test.
		None = AllowIfNotFound, DoNotUseAnyCache = AllowIfNotFound,
  }
}
