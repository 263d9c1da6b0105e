/*
 * Exposes the monitoring log folder, read through RegistryAccess on every access with no caching.
 */
using System.Net.Sockets;
using System.Runtime;
using QuariTo.AlbeNix.Archiver;
using QuariTo.AlbeNix.Archiver.XML;
using QuariTo.Utils;
namespace QuariTo.AlbeNix.Archiver.Monitoring
{
	static class Config
	{
		public static string MonitoringLogFilePath
		{
			get
			{
				return RegistryAccess.GetPPAString(Constants.regMonitoringLogPathValueName);
			}
		}
    }
}
