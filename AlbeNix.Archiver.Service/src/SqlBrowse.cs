using System.Collections.Generic;
using System.Data;
using System.Data.Sql;

namespace QuariTo.AlbeNix.Archiver
{
	/// <summary>
	/// The database servers announced on the network (SQL Server browser), as server[\instance].
	/// </summary>
	public static class SqlBrowse
	{
		public static List<string> GetServers(bool showLocal)
		{
			List<string> servers = new List<string>();
			if (showLocal)
				servers.Add("(local)");
			foreach (DataRow row in SqlDataSourceEnumerator.Instance.GetDataSources().Rows)
			{
				string instance = row["InstanceName"] as string;
				servers.Add(row["ServerName"] + (string.IsNullOrEmpty(instance) ? "" : "\\" + instance));
			}
			return servers;
		}
	}
}
