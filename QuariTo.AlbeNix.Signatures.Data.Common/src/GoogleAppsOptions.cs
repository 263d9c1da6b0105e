using System;
using System.Collections.Generic;

using QuariTo.Common;

namespace QuariTo.AlbeNix.Signatures.Data.Common
{
    /// <summary>
    /// Google Apps domain and administrator credentials (setting PPS_GOOGLEAPPS_OPTIONS). The
    /// credentials are kept as their encrypted descriptor, as GoogleAppsMailer does.
    /// </summary>
    [Serializable]
    public class GoogleAppsOptions : IGoogleAppsOptions
    {
        private string _domain;
        private string _descriptor;

        public GoogleAppsOptions(string domain, ICredentials credentials)
        {
            _domain = domain;
            _descriptor = credentials.Descriptor;
        }

        public string Domain
        {
            get { return _domain; }
            set { _domain = value; }
        }

        public ICredentials Credentials
        {
            get { return QuariTo.Common.Credentials.GetCredentials(_descriptor); }
            set { _descriptor = value.Descriptor; }
        }

        /// <summary>
        /// One credential for each domain in Domain (separated by ';' or ','), with the
        /// administrator named as user@domain, the form the Google Apps calls take the domain from.
        /// </summary>
        public List<ICredentials> GetCredentialsList()
        {
            ICredentials credentials = Credentials;
            string user = credentials.UserName;
            if (user.IndexOf('@') >= 0)
                user = user.Substring(0, user.IndexOf('@'));

            List<ICredentials> list = new List<ICredentials>();
            foreach (string domain in (_domain ?? "").Split(new char[] { ';', ',' }, StringSplitOptions.RemoveEmptyEntries))
                list.Add(new Credentials(credentials.Type, String.Format("{0}@{1}", user, domain.Trim()), credentials.Password));
            return list;
        }
    }
}
