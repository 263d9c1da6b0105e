using QuariTo.Common;
using ICredentials = QuariTo.Common.ICredentials;

namespace QuariTo.GoogleApps
{
    /// <summary>
    /// Administrator credentials used for a given Google Apps domain instead of the domain of their user name.
    /// </summary>
    internal class DomainCredentials : ICredentials
    {
        private readonly string _domain;
        private readonly ICredentials _credentials;

        public DomainCredentials(string domain, ICredentials credentials)
        {
            _domain = domain;
            _credentials = credentials;
        }

        public CredentialsTypeEnum Type { get { return _credentials.Type; } }
        public string UserName { get { return _credentials.UserName; } }
        public string Password { get { return _credentials.Password; } }
        public string Domain { get { return _domain; } }
        public string DomainAndUserName { get { return _credentials.DomainAndUserName; } }
        public string Descriptor { get { return _credentials.Descriptor; } }
    }
}
