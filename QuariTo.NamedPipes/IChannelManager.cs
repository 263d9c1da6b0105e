namespace QuariTo.NamedPipes
{
    /// <summary>Owns the server pipes of one name and hands their requests on.</summary>
    public interface IChannelManager
    {
        bool Listen { get; }
        void Initialize(int pipeManagerNumber);
        byte[] HandleRequest(object sender, byte[] request);
        void WakeUp();
        void RemoveServerChannel(object param);
        void Stop();
    }
}
