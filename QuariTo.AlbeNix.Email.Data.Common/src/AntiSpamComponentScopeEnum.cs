namespace QuariTo.AlbeNix.Email.Data.Common
{
  /// <summary>
  /// Identifies the scope of a specific antispam component.
  /// </summary>
  public enum AntiSpamComponentScopeEnum
  {
    /// <summary>
    /// A component that synchronously handles a specific message and
    /// returns a specific status.
    /// </summary>
    Standard = 1
  }
}
