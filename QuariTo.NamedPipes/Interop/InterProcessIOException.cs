using System;

namespace QuariTo.NamedPipes.Interop
{
    [Serializable]
    public class InterProcessIOException : Exception
    {
        public InterProcessIOException(string message) : base(message) { }

        public InterProcessIOException(string message, Exception innerException) : base(message, innerException) { }
    }
}
