namespace QuariTo.AlbeNix.Email.Data.Common
{
  /// <summary>
  /// Specifies the type of a specific antispam component.
  /// </summary>
  public enum AntiSpamComponentTypeEnum
  {
    /// <summary>
    /// A standard antispam component.
    /// </summary>
    Standard = 1
  }
}
