namespace QuariTo.AlbeNix.Email.Data.Common
{
  /// <summary>
  /// Lists types of dynamic updates.
  /// </summary>
  public enum DynamicUpdateTypeEnum
  {
    /// <summary>
    /// Identifies a standard push of a complete table of dynamic update
    /// objects.
    /// </summary>
    Table = 1
  }
}
