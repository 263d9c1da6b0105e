/*
 * Command-line entry point that takes an MSI path, a property name and a value, and writes the
 * value through MsiPInvoke.
 */
using System;

namespace SetMsiProperty
{
	class Program
	{
		static void Main(string[] args)
		{
			System.Console.WriteLine("Northwind Tools - Msi property editor");
			System.Console.WriteLine("");

			// Any count other than exactly three prints usage and writes nothing.
			if(args.Length !=3)
			{
				WriteHelp();
			}
			else
			{
				try
				{
					System.Console.WriteLine("Setting property '{0}' to '{1}'...",args[1],args[2]);
					MsiPInvoke.SetMSIProperty(args[0], args[1], args[2]);
					System.Console.WriteLine("Completed");
				}
				catch(Exception ex)
				{
					System.Console.WriteLine("ERROR:{0}",ex.Message);
				}
			}
		}

		static void WriteHelp()
		{
			System.Console.WriteLine("Usage:");
			System.Console.WriteLine("");
			System.Console.WriteLine("SetMsiProperty [Path to msi file] [Property name] [Property value]");
			System.Console.WriteLine("");
			System.Console.WriteLine("Eample:");
			System.Console.WriteLine("");
			System.Console.WriteLine("SetMsiProperty MyInstallation.msi MYPROPERTY \"My new property value\"");
			System.Console.WriteLine("");
		}
	}
}
