/*
 * Describes an object that can be told to shut down.
 */
using QuariTo.Data.Common;
using QuariTo.Common;
using Microsoft.Isam.Esent.Interop;

namespace QuariTo.Data.Common
{
    public interface IRemoteObjectShutdown
    {
        void Shutdown();
    }
}
