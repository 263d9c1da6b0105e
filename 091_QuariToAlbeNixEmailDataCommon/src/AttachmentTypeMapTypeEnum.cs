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
		// Names the callers use that the members above lack.
		Binary = 1000, Filename = 1001,
  }
}
