/*
 * Holds the proxy access type, proxy authentication mechanism and proxy credentials that
 * GetRunspace applies to its connection; all three can be changed after construction.
 */
namespace QuariTo.Office365
{
	public class Office365Proxy : IOffice365Proxy
	{
		private Office365ProxyAccessType _accessType;
		private Office365AuthenticationMechanism _authenticationMechanism;
		private QuariTo.Common.ICredentials _credentials;

		public Office365Proxy(Office365ProxyAccessType accessType, Office365AuthenticationMechanism authenticationMechanism, QuariTo.Common.ICredentials credentials)
		{
			_accessType = accessType;
			_authenticationMechanism = authenticationMechanism;
			_credentials = credentials;
		}

		public Office365ProxyAccessType AccessType
		{
			get { return _accessType;  }
			set { _accessType = value; }
		}

		public Office365AuthenticationMechanism AuthenticationMechanism
		{
			get { return _authenticationMechanism; }
			set { _authenticationMechanism = value; }
		}

		/// <summary>
		/// When null, GetRunspace sets no proxy credential; otherwise its Password is copied char
		/// by char into a SecureString.
		/// </summary>
		public QuariTo.Common.ICredentials Credentials
		{
			get { return _credentials; }
			set { _credentials = value; }
		}
	}
}
