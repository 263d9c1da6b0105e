namespace QuariTo.AlbeNix.Email.Data.Common
{
  /// <summary>
  /// Contains dynamic update result status codes.
  /// </summary>
  public enum DynamicUpdateResultEnum
  {
    /// <summary>
    /// No update requests were made.
    /// </summary>
    None = 0,

    /// <summary>
    /// The update request has been processed successfully.
    /// </summary>
    Success = 1,

    /// <summary>
    /// The update request failed.
    /// </summary>
    Error = -1
  }
}
