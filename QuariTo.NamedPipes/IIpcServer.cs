namespace QuariTo.NamedPipes
{
    /// <summary>A request handler reached over .NET remoting (IPC channel) instead of a pipe.</summary>
    public interface IIpcServer
    {
        byte[] HandleRequest(byte[] buf);
    }
}
