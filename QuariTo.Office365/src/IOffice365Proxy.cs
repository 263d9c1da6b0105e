/*
 * Proxy settings that GetRunspace reads and casts onto its remote PowerShell connection.
 */
namespace QuariTo.Office365
{
	public interface IOffice365Proxy
	{
		Office365ProxyAccessType AccessType { get; set; }
		Office365AuthenticationMechanism AuthenticationMechanism { get; set; }
		QuariTo.Common.ICredentials Credentials { get; set; }
	}
}
