using System;
using Microsoft.Win32;

namespace QuariTo.AlbeNix.Archiver
{
	/// <summary>
	/// Facts about the Windows server the archiver runs on.
	/// </summary>
	public static class ServerInformation
	{
		/// <summary>
		/// True on Small Business Server: its product suite (ProductOptions) names it.
		/// </summary>
		public static bool IsSmallBusinessServer
		{
			get
			{
				using (RegistryKey key = Registry.LocalMachine.OpenSubKey(@"SYSTEM\CurrentControlSet\Control\ProductOptions"))
				{
					string[] suite = key == null ? null : key.GetValue("ProductSuite") as string[];
					return suite != null && Array.Exists(suite, s => s.StartsWith("Small Business"));
				}
			}
		}
	}
}
