namespace QuariTo.AlbeNix.Email.Data.Common
{
  /// <summary>
  /// Lists AlbeNix audit log types.
  /// </summary>
  public enum AuditLogTypeEnum
  {
    /// <summary>
    /// A audit log for deliver item.
    /// </summary>
    Deliver = 0,
    /// <summary>
    /// A audit log for move item.
    /// </summary>
    Move = 1,
    /// <summary>
    /// A audit log for delete item.
    /// </summary>
    Delete = 2,
    /// <summary>
    /// A audit log for whitelist item.
    /// </summary>
    Whitelist = 3,
    /// <summary>
    /// A audit log for blacklist item.
    /// </summary>
    Blacklist = 4,
    /// <summary>
    /// A audit log for deliver copy item.
    /// </summary>
    DeliverCopy = 5,
		// Names the callers use for the members above.
		Copy = DeliverCopy,
  }
}
