namespace QuariTo.AlbeNix.Email.Data.Common
{
  /// <summary>
  /// Contains scan options that determine how an Antivirus engine should behave 
  /// when scanning a specific file.
  /// </summary>
  public enum AntiVirusEngineScanOptionsEnum
  {
    /// <summary>
    /// No options, the Antivirus engine should do its default behavior.
    /// </summary>
    None = 0,

    /// <summary>
    /// The antivirus engine should attempt to clean the file if it is infected.
    /// </summary>
    AttemptClean = 1
  }
}
