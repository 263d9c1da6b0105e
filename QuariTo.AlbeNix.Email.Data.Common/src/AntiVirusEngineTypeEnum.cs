namespace QuariTo.AlbeNix.Email.Data.Common
{
  /// <summary>
  /// Lists Anti-Virus Engine types that are available.
  /// </summary>
  public enum AntiVirusEngineTypeEnum
  {
    /// <summary>
    /// Kaspersky Antivirus Engine
    /// </summary>
    Kaspersky = 1,

    /// <summary>
    /// Bit Defender Antivirus Engine
    /// </summary>
    BitDefender = 2
  }
}
