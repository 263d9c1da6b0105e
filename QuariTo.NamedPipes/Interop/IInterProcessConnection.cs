using System;

namespace QuariTo.NamedPipes.Interop
{
    /// <summary>One end of a pipe connection; each WriteBytes is read whole by one ReadBytes at the other end.</summary>
    public interface IInterProcessConnection : IDisposable
    {
        void Connect();
        void Close();
        byte[] ReadBytes();
        void WriteBytes(byte[] bytes);
    }
}
