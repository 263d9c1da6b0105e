using System;

namespace QuariTo.Exchange
{
    /// <summary>
    /// Wrapper class for ExOLEDB exceptions.
    /// </summary>
    public class ExOLEDBException : ApplicationException
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ExOLEDBException"/> class.
        /// </summary>
        /// <param name="message">The message.</param>
        public ExOLEDBException(string message)
            : base(message)
        {
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="ExOLEDBException"/> class.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <param name="innerException">The inner exception.</param>
        public ExOLEDBException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
