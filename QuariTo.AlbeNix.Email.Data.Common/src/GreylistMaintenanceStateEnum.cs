namespace QuariTo.AlbeNix.Email.Data.Common
{
    /// <summary>
    /// Stopped is 0 and is therefore the default.
    /// </summary>
    public enum GreylistMaintenanceStateEnum
    {
        Stopped = 0,

        Started = 1,
		// Names the callers use for the members above.
		Run = Started, Stop = Stopped,
    }
}
