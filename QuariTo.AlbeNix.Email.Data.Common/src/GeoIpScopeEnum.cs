namespace QuariTo.AlbeNix.Email.Data.Common
{
    /// <summary>
    /// Both is 3, equal to Sender OR Headers, so the values can be tested as bits.
    /// </summary>
    public enum GeoIpScopeEnum
    {
        Sender = 1,

        Headers = 2,

        Both = 3,
		// Names the callers use for the members above.
		EMAIL = Sender, Global = Both,
    }
}
