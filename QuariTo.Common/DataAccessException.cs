using System;
using System.Runtime.Serialization;

namespace QuariTo.Common
{
    /// <summary>Raised when a data store request fails.</summary>
    [Serializable]
    public class DataAccessException : Exception
    {
        public DataAccessException(string message) : base(message) { }
        public DataAccessException(string message, Exception innerException) : base(message, innerException) { }
        protected DataAccessException(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }
}
