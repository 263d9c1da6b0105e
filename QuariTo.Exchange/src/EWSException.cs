using System;

namespace QuariTo.Exchange
{
    /// <summary>
    /// Wrapper class for EWS exceptions.
    /// </summary>
    public class EWSException : ApplicationException
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="EWSException"/> class.
        /// </summary>
        /// <param name="message">The message.</param>
        public EWSException(string message)
            : base(message)
        {
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="EWSException"/> class.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <param name="innerException">The inner exception.</param>
        public EWSException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
