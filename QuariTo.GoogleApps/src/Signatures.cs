using System;
using System.Net;
using Google.GData.Apps.GoogleMailSettings;
using Google.GData.Client;
using QuariTo.Common;
using ICredentials = QuariTo.Common.ICredentials;

namespace QuariTo.GoogleApps
{
    /// <summary>
    /// Updates email signatures
    /// </summary>
    public class Signatures
    {
        private string _domain;
        private ICredentials _credentials;
        private IWebProxy _proxy;

        /// <summary>
        /// Creates a new signature object
        /// </summary>
        /// <param name="domain">Google Apps domain</param>
        /// <param name="credentials">credentials of a domain administrator</param>
        public Signatures(string domain, ICredentials credentials)
            : this(domain, credentials, null)
        {
        }

        /// <summary>
        /// Creates a new signature object
        /// </summary>
        /// <param name="domain">Google Apps domain</param>
        /// <param name="credentials">credentials of a domain administrator</param>
        /// <param name="proxy">proxy to use when connecting to Google.  Set to null to use the local default.</param>
        public Signatures(string domain, ICredentials credentials, IWebProxy proxy)
        {
            // A domain string may carry extra text after a '|'; only the part before the first '|'
            // is used as the domain. For example "example.com|x" gives "example.com", and "|x"
            // gives an empty domain.
            if (domain.Contains("|"))
            {
                _domain = domain.Split('|')[0];
            }
            else
            {
                _domain = domain;
            }

            _credentials = credentials;
            _proxy = proxy;
        }

        /// <summary>
        /// Updates a specified user's signature with the specified HTML
        /// </summary>
        /// <param name="user">user to update</param>
        /// <param name="htmlSignature">html that will be the new signature</param>
        public void UpdateSignature(GoogleAppsUser user, string htmlSignature)
        {
            // A new mail settings service is built on every call, so each update signs in again
            // with the stored administrator credentials and proxy.
            GoogleMailSettingsService service = Common.GetGoogleMailSettingsService(_domain, _credentials, _proxy);

            // The user is addressed by login name only; the domain comes from this object, not
            // from the user's own Domain.
            service.UpdateSignature(user.Id, htmlSignature);
        }
    }
}
