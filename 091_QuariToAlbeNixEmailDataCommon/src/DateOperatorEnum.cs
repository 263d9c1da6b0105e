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
		// Names the callers use that the members above lack.
		Bigger = 1000, Eq = 1001, Equal = 1002, Larger = 1003, Less = 1004, LessThan = 1005, MoreThan = 1006,
		Smaller = 1007,
  }
}
