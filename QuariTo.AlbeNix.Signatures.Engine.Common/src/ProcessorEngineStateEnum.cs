namespace QuariTo.AlbeNix.Signatures.Engine.Common
{
    /// <summary>
    /// Running state of the processing engine.
    /// </summary>
    public enum ProcessorEngineStateEnum
    {
        Stopped,
        Started,
        Stopping,
        // names the engines use for the members above
        Running = Started,
        Active = Started
    }
}
