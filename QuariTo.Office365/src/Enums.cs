/*
 * Enumerations for Office 365 connections and objects; the proxy and authentication values share
 * numbers with the PowerShell remoting enums they are cast to.
 */
namespace QuariTo.Office365
{
	public enum Office365AuthenticationMechanism
	{
		Default = 0,
		Basic = 1,
		Negotiate = 2,
		NegotiateWithImplicitCredential = 3,
		Credssp = 4,
		Digest = 5,
		Kerberos = 6
	}

	public enum Office365ObjectTypeEnum
	{
		User = 0,
		Group = 1
	}

	public enum Office365ProxyAccessType
	{
		None = 0,
		IEConfig = 1,
		WinHttpConfig = 2,
		AutoDetect = 4,
		NoProxyServer = 8
	}
}
