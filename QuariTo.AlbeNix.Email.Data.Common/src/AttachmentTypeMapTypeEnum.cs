namespace QuariTo.AlbeNix.Email.Data.Common
{
  /// <summary>
  /// Contains attachment type map types.
  /// </summary>
  public enum AttachmentTypeMapTypeEnum
  {
    /// <summary>
    /// A standard mime type map. Maps mime information to a mime-media type object.
    /// </summary>
    Standard = 1,
		// Names the callers use for the members above.
		Binary = Standard, Filename = Standard,
  }
}
