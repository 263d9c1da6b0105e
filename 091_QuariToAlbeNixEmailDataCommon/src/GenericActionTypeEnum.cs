namespace QuariTo.AlbeNix.Email.Data.Common
{
    /// <summary>
    /// Starts at 1, so 0 is not a valid action type.
    /// </summary>
    public enum GenericActionTypeEnum
    {
        AntiSpamCategory = 1,

        AntiVirusAction = 2,
		// Names the callers use that the members above lack.
		AntiSpam = 1000, AntiVirusCategory = 1001, Anti_Spam = AntiSpam, Antivirus = 1002, ScanContent = 1003,
		SpamDetectionCategory = 1004,
    }
}
