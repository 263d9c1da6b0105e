namespace QuariTo.AlbeNix.Email.Engine.Ex2007
{
    /// <summary>
    /// Class SmtpCommandHandlerEventArgs.
    /// </summary>
    public class SmtpCommandHandlerEventArgs
    {
        #region Fields

        /// <summary>
        /// The _result
        /// </summary>
        private Data.Common.SmtpCommandResultEnum _result;

        /// <summary>
        /// The _timeout
        /// </summary>
        private bool _timeout;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="SmtpCommandHandlerEventArgs" /> class.
        /// </summary>
        /// <param name="result">The result.</param>
        /// <param name="timeout">if set to <c>true</c> [timeout].</param>
        public SmtpCommandHandlerEventArgs(Data.Common.SmtpCommandResultEnum result, bool timeout)
        {
            // Both values are fixed at construction and only exposed through getters, so one
            // instance always reports the same result and timeout state to every handler that
            // reads it.
            _result = result;
            _timeout = timeout;
        }

        #endregion 

        #region Properties

        /// <summary>
        /// Gets the result.
        /// </summary>
        /// <value>The result.</value>
        public QuariTo.AlbeNix.Email.Data.Common.SmtpCommandResultEnum Result
        {
            // This is the value exactly as passed to the constructor; it is kept whether or not
            // Timeout is set.
            get { return _result; }
        }

        /// <summary>
        /// Gets a value indicating whether this <see cref="SmtpCommandHandlerEventArgs" /> is timeout.
        /// </summary>
        /// <value><c>true</c> if timeout; otherwise, <c>false</c>.</value>
        public bool Timeout
        {
            // Kept apart from Result so a handler can tell a check that ran out of time from one
            // that finished.
            get { return _timeout; }
        }

        #endregion
    }
}
