namespace QuariTo.AlbeNix.Email.Data.Common
{
  /// <summary>
  /// Contains types for attachment list.
  /// </summary>
  public enum AttachmentListTypeEnum
  {
    /// <summary>
    /// Include only the file path and filename.
    /// </summary>
    PathAndFilename = 1,

    /// <summary>
    /// Include only the filename. This will exclude all path information.
    /// </summary>
    FilenameOnly = 2
  }
}
