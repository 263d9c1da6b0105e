using System;
using QuariTo.Data.Common;
using QuariTo.Logging;

namespace QuariTo.NamedPipes
{
    /// <summary>Plug-in that answers the requests of one pipe against its data session manager.</summary>
    public interface IRequestProcessor : IDisposable
    {
        void Initalize(Log log);
        byte[] Process(IDataSessionManager dsm, byte[] request);
    }
}
