namespace QuariTo.AlbeNix.Email.Data.Common
{
    /// <summary>
    /// Starts at 1, so 0 is not a valid action type.
    /// </summary>
    public enum GenericActionTypeEnum
    {
        AntiSpamCategory = 1,

        AntiVirusAction = 2,
		// Names the callers use for the members above.
		AntiSpam = AntiSpamCategory, Anti_Spam = AntiSpamCategory, SpamDetectionCategory = AntiSpamCategory,
		AntiVirusCategory = AntiVirusAction, Antivirus = AntiVirusAction, ScanContent = AntiVirusAction,
    }
}
