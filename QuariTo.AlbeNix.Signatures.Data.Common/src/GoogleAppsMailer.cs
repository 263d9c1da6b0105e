using System;

using QuariTo.Common;

namespace QuariTo.AlbeNix.Signatures.Data.Common
{
    /// <summary>
    /// A class to hold the Google Apps mailer
    /// </summary>
    [Serializable]
    public class GoogleAppsMailer : IGoogleAppsMailer
    {
        private bool _enable;
        /// <summary>
        /// Only the descriptor is kept, not the credentials object. The Credentials getter passes
        /// it to GetCredentials on every read.
        /// </summary>
        private string _descriptor;

        public GoogleAppsMailer(bool enable, ICredentials credentials)
        {
            _enable = enable;
            // Credentials must be non-null here and in the Credentials setter, or reading
            // Descriptor throws.
            _descriptor = credentials.Descriptor;
        }

        /// <summary>
        /// Enable or disable the Google Apps Mailer
        /// </summary>
        public bool Enable
        {
            get 
            {
                return _enable;
            }
            set
            {
                _enable = value;
            }
        }

        /// <summary>
        /// Google Apps credential
        /// </summary>
        public ICredentials Credentials
        {
            get
            {
                return QuariTo.Common.Credentials.GetCredentials(_descriptor);
            }
            set
            {
                _descriptor = value.Descriptor;
            }
        }
    }
}
