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
		// Names the callers use for the members above.
		AutoReplyWithAttachment = Normal, Automated = Normal, NoReply = Normal, Status = Normal,
		// Read only beside NoReply in the auto-reply list's switch and set by nothing.
		StandardReply = 1003, TemplateReply = 1005,
  }
}
