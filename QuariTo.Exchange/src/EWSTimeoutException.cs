using System;

namespace QuariTo.Exchange
{
    /// <summary>
    /// Wrapper class for EWSTimeout exceptions.
    /// </summary>
    public class EWSTimeoutException : ApplicationException
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="EWSTimeoutException"/> class.
        /// </summary>
        /// <param name="message">The message.</param>
        public EWSTimeoutException(string message)
            : base(message)
        {

        }
        /// <summary>
        /// Initializes a new instance of the <see cref="EWSTimeoutException"/> class.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <param name="innerException">The inner exception.</param>
        public EWSTimeoutException(string message, Exception innerException)
            : base(message, innerException)
        {

        }
    }
}
