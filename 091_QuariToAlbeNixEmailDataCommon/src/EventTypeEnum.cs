namespace QuariTo.AlbeNix.Email.Data.Common
{
    /// <summary>
    /// Values are not listed in numeric order: AntiVirusScanning is 3 and AntiSpamReject is 4, so
    /// stored records depend on the numbers and not on their position.
    /// </summary>
    public enum EventTypeEnum
    {
        Error = 0,

        UpdateSuccessful = 1,

        UpdateFail = 2,

        AntiSpamReject = 4,

        AntiVirusScanning = 3,

        AntiVirusAlert = 5,

        LicensingError = 6,
		// Names the callers use that the members above lack.
		AntiVirus = 1000, AntiVirusError = 1001, Information = 1002, SystemError = 1003, Task = 1004, Update = 1005,
    }
}
