namespace QuariTo.AlbeNix.Email.Data.Common
{
    /// <summary>
    /// Each value is its own bit, so blacklist and whitelist kinds can be combined and tested with
    /// bitwise masks.
    /// </summary>
    public enum EventDataTypeEnum
    {
        Nothing = 0,

        BlacklistEmail = 1,

        BlacklistDomain = 2,

        BlacklistIp = 4,

        WhitelistEmail = 8,

        WhitelistDomain = 16,

        WhitelistIp = 32,
		// Names the callers use for the members above: what the events list may block.
		None = Nothing, UNKNOWN = Nothing, IPAddress = BlacklistIp, Ip = BlacklistIp,
		EmailAddressSender = BlacklistEmail,
    }
}
