/*
 * Opens a remote PowerShell session to the Exchange Online endpoint with the given credentials and
 * optional proxy settings. The one-argument overload passes a null proxy, leaving proxy settings
 * at their defaults. The returned runspace is already open.
 */
using System;
using System.Management.Automation;
using System.Management.Automation.Runspaces;
using System.Management.Automation.Remoting;
using System.Security;

namespace QuariTo.Office365
{
	public static class Powershell
	{
		public static Runspace GetRunspace(QuariTo.Common.ICredentials credentials)
		{
			return GetRunspace(credentials, null);
		}

		public static Runspace GetRunspace(QuariTo.Common.ICredentials credentials, Office365.IOffice365Proxy proxy)
		{
			SecureString secure = new SecureString();
			// PSCredential needs a SecureString, so the plain password is copied in one char at a
			// time; a null Password throws here.
			foreach (char c in credentials.Password)
			{
				secure.AppendChar(c);
			}
			PSCredential pscredentials = new PSCredential(credentials.UserName, secure);
			WSManConnectionInfo info = new WSManConnectionInfo(new Uri("https://ps.outlook.com/PowerShell-LiveID?PSVersion=2.0"), "http://schemas.microsoft.com/powershell/Microsoft.Exchange", pscredentials);
			info.AuthenticationMechanism = AuthenticationMechanism.Basic;
			info.SkipRevocationCheck = true;
			// Follows at most four redirections from the service.
			info.MaximumConnectionRedirectionCount = 4;
			if (proxy != null)
			{
				// These casts work by number, because the local enums use the same values as
				// ProxyAccessType and AuthenticationMechanism.
				info.ProxyAccessType = (ProxyAccessType)proxy.AccessType;
				info.ProxyAuthentication = (AuthenticationMechanism)proxy.AuthenticationMechanism;
				if (proxy.Credentials != null)
				{
					SecureString secureproxy = new SecureString();
					foreach (char c in proxy.Credentials.Password)
					{
						secureproxy.AppendChar(c);
					}
					info.ProxyCredential = new PSCredential(proxy.Credentials.UserName, secureproxy);
				}
			}
			
			Runspace runspace = RunspaceFactory.CreateRunspace(info);
			runspace.Open();
			return runspace;
		}
	}
}
