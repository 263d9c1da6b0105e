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
		// Names the callers use for the members above (updates, anti-spam rejections, virus alerts, add-on
		// licence expiry).
		AntiVirus = UpdateSuccessful, Update = UpdateSuccessful, AntiVirusError = UpdateFail,
		Information = AntiSpamReject, Task = AntiVirusAlert, SystemError = LicensingError,
    }
}
