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
		// Names the callers use that the members above lack.
		Blocked = 1000, DeliverToFolder = 1001, Junk = 1002, MonitoringFolder = 1003, Move = 1004, None = 1005,
		Undefined = 1006, Unknown = 1007,
    }
}
