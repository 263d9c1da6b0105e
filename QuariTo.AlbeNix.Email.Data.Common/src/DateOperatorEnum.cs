namespace QuariTo.AlbeNix.Email.Data.Common
{
  /// <summary>
  /// Lists types of date comparing operators.
  /// </summary>
  public enum DateOperatorEnum
  {
    /// <summary>
    /// Unknown operation.
    /// </summary>
    Unknown = -1,
    /// <summary>
    /// Date equals date
    /// </summary>
    Equals = 0,
    /// <summary>
    /// Measured date is after compared date.
    /// </summary>
    After = 1,
    /// <summary>
    /// Measured date is before compared date.
    /// </summary>
    Before = 2,
    /// <summary>
    /// Measured date is between two dates.
    /// </summary>
    Between = 3,
    /// <summary>
    /// Measured date is not between two dates.
    /// </summary>
    NotBetween = 4,
		// Names the callers use for the members above.
		Bigger = Between, Eq = Equals, Equal = Equals, Larger = After, Less = NotBetween, LessThan = Before, MoreThan = After,
		Smaller = Before,
  }
}
