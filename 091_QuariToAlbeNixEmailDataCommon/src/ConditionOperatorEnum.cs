using System;

namespace QuariTo.AlbeNix.Email.Data.Common
{
  /// <summary>
  /// Condition operator possibilities.
  /// </summary>
  [Serializable]
  public enum ConditionOperatorEnum
  {
    /// <summary>
    /// If any condition matches.
    /// </summary>
    Or = 0,
    /// <summary>
    /// If all conditions match.
    /// </summary>
    And = 1,
		// Names the callers use that the members above lack.
		AND = And, ANDConditions = 1000, AllOfAllSelected = 1001, AnyOfAllSelected = 1002, OR = Or,
		ORConditions = 1003,
  }
}
