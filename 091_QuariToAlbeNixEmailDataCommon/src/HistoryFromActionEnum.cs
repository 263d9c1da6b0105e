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
		// Names the callers use that the members above lack.
		CHALLENGERESPONSE = ChallengeResponse, Message = 1000, None = 1001, PICKUPFOLDER = 1002, Pending = 1003,
		Unknown = 1004,
    }
}
