namespace QuariTo.AlbeNix.Email.Data.Common
{
    /// <summary>
    /// Records how a message entered processing, for message history.
    /// </summary>
    public enum HistoryFromActionEnum
    {
        NewMessage = 0,

        MonitoringFolder = 1,

        ChallengeResponse = 2,
		// Names the callers use for the members above (the hosts' pickup-folder and pending names are a message
		// released from a monitoring folder).
		CHALLENGERESPONSE = ChallengeResponse, Message = NewMessage, None = NewMessage,
		PICKUPFOLDER = MonitoringFolder, Pending = MonitoringFolder, Unknown = MonitoringFolder,
    }
}
