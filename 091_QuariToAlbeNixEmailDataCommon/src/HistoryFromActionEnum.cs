namespace QuariTo.AlbeNix.Email.Data.Common
{
    /// <summary>
    /// Records how a message entered processing, for message history.
    /// </summary>
    public enum HistoryFromActionEnum
    {
        NewMessage = 0,

        MonitoringFolder = 1,

        ChallengeResponse = 2
    }
}
