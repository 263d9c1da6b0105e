namespace QuariTo.AlbeNix.Email.Data.Common
{
  /// <summary>
  /// Contains options that determine the update behavior of Antivirus engines
  /// when being updated.
  /// </summary>
  public enum AntiVirusEngineUpdateOptionsEnum
  {
    /// <summary>
    /// No update options.
    /// </summary>
    None = 0,
		// Names the callers use for the members above.
		Default = None,
  }
}
