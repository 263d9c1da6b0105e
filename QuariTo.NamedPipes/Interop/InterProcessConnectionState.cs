namespace QuariTo.NamedPipes.Interop
{
    public enum InterProcessConnectionState
    {
        NotSet,
        Error,
        Created,
        WaitingForClient,
        ConnectedToClient,
        ConnectingToServer,
        ConnectedToServer,
        Reading,
        ReadData,
        Writing,
        WroteData,
        Disconnected,
        Closed
    }
}
