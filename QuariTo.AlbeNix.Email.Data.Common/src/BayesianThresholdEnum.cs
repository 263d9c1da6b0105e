namespace QuariTo.AlbeNix.Email.Data.Common
{
  /// <summary>
  /// Lists classification thresholds for bayesian areas.
  /// </summary>
  public enum BayesianThresholdEnum
  {
    /// <summary>
    /// Mail is marked as spam only if it matches the rule with very high likelihood.
    /// </summary>
    VeryHigh = 0,

    /// <summary>
    /// Mail is marked as spam if it matches the rule with a high likelihood.
    /// </summary>
    High = 1,

    /// <summary>
    /// Mail is marked as spam if it matches the rule with a normal likelihood.
    /// </summary>
    Normal = 2,

    /// <summary>
    /// Mail is marked as spam if it matches the rule with a low likelihood.
    /// </summary>
    Low = 3,

    /// <summary>
    /// Mail is marked as spam of it matches the rule with a very low likelihood.
    /// </summary>
    VeryLow = 4

  }
}
