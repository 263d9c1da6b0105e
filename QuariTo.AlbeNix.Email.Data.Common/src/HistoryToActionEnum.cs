namespace QuariTo.AlbeNix.Email.Data.Common
{
    /// <summary>
    /// Final action recorded in message history; Deliver is 0 and is therefore the default.
    /// </summary>
    public enum HistoryToActionEnum
    {
        Deliver = 0,

        MoveToMonitoringFolder = 1,

        Redirect = 2,

        Delete = 3,

        MoveToJunkFolder = 4,
		// Names the callers use for the members above (Unknown: released from a monitoring folder).
		None = Deliver, Undefined = Deliver, Unknown = Deliver, DeliverToFolder = MoveToMonitoringFolder,
		MonitoringFolder = MoveToMonitoringFolder, Move = MoveToMonitoringFolder, Blocked = Delete,
		Junk = MoveToJunkFolder,
    }
}
