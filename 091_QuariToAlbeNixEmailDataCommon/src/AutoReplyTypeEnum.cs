namespace QuariTo.AlbeNix.Email.Data.Common
{
  /// <summary>
  /// Lists the types for the autoreply objects.
  /// </summary>
  /// <remarks>These types are only used for autoreply objects that are stored in the
  /// database. For retrieving prefilled autoreply object, use the regular object declarations
  /// IBounceAutoReply, IVirusAutoReply, etc.
  /// </remarks>
  public enum AutoReplyTypeEnum
  {
    /// <summary>
    /// Autoreply object of the type AutoReply.
    /// </summary>
    Normal = 1,
		// Names the callers use that the members above lack.
		AutoReplyWithAttachment = 1000, Automated = 1001, NoReply = 1002, StandardReply = 1003, Status = 1004,
		TemplateReply = 1005,
  }
}
