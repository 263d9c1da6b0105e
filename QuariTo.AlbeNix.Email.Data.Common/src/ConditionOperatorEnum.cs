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
		// Names the callers use for the members above.
		AND = And, ANDConditions = And, AllOfAllSelected = And, AnyOfAllSelected = Or, OR = Or,
		ORConditions = Or,
  }
}
