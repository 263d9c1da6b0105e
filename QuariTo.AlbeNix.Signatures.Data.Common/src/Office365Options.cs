using System;

using QuariTo.Common;

namespace QuariTo.AlbeNix.Signatures.Data.Common
{
    /// <summary>
    /// Office 365 service address (null for the default) and administrator credentials (setting
    /// PPS_OFFICE365_OPTIONS), the credentials kept as their encrypted descriptor.
    /// </summary>
    [Serializable]
    public class Office365Options : IOffice365Options
    {
        private Uri _uri;
        private string _descriptor;

        public Office365Options(Uri uri, ICredentials credentials)
        {
            _uri = uri;
            _descriptor = credentials.Descriptor;
        }

        public Uri Uri
        {
            get { return _uri; }
        }

        public ICredentials Credentials
        {
            get { return QuariTo.Common.Credentials.GetCredentials(_descriptor); }
            set { _descriptor = value.Descriptor; }
        }
    }
}
