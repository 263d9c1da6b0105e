namespace QuariTo.AlbeNix.Email.Data.Common
{
  /// <summary>
  /// Lists types of attachment types possible.
  /// </summary>
  public enum AttachmentTypeTypeEnum
  {
    /// <summary>
    /// A standard attachment type. Compares only mime information.
    /// </summary>
    Standard = 1,
		// Names the callers use for the members above.
		Email = Standard, Extension = Standard, TypedExtension = Standard,
  }
}
