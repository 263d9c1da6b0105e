/*
 * Remote contract, implemented server-side and called through client proxies.
 */
using QuariTo.Logger;

namespace QuariTo.RemoteFileStreaming
{
    public interface IRemoteFileStreamFactory
    {
        void Ping();
        RemoteFileStream Create(string path);
        bool Remove(string path);
    }
}
