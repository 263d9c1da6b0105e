/*
 * Sends mail through Exchange Web Services with an email address, password and server fixed at
 * construction. Each SendEmail call builds its own ExchangeWebService, sends one item and disposes
 * of that service, so no connection is kept between calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace QuariTo.Exchange
{
    /// <summary>
    /// Dispose does nothing, since no resource outlives a SendEmail call.
    /// </summary>
    public class ExchangeOnline : IDisposable
    {
        #region Properties
        public string EmailAddress
        {
            get { return _emailAddress; }
        }
        public string Password
        {
            get { return _password; }
        }
        public string Server
        {
            get { return _server; }
        }
        #endregion

        #region Fields
        private string _emailAddress;
        private string _password;
        private string _server;
        #endregion

        public ExchangeOnline(string emailAddress, string password, string server)
        {
            this._emailAddress = emailAddress;
            this._password = password;
            this._server = server;
        }
        /// <summary>
        /// The arguments pass unchanged to SendItem, and the service is disposed whether the send
        /// returns or throws.
        /// </summary>
        public void SendEmail(string from, List<string> to, List<string> cc, List<string> bcc, string subject, string plainBody, List<KeyValuePair<string, byte[]>> attachments)
        {
            // Requests the Exchange 2007 SP1 schema version.
            using (ExchangeWebService service = new ExchangeWebService(EWS.ExchangeVersionType.Exchange2007_SP1, this.Server, this.EmailAddress, this.Password, ""))
            {
                service.SendItem(from, to, cc, bcc, subject, plainBody, attachments);
            }
        }

        #region Dispose
        /// <summary>
        /// Performs application-defined tasks associated with freeing, releasing, or resetting unmanaged resources.
        /// </summary>
        public void Dispose()
        {
        }
        #endregion
    }
}
