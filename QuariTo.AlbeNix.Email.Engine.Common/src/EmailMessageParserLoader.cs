/*
 * Loads a parser assembly for each mail-server version from the product's binary folder and caches
 * it by version. It then creates parser and notification objects from that assembly by reflection.
 * Registry values can override both the version and the parser class name, and if reading or
 * parsing them fails the built-in values are used. The LoadMessageParser overloads load the
 * assembly and then call the matching CreateMessageParserInstance overload. Each of those
 * overloads passes its arguments so that Activator picks the constructor that fits.
 */
using System;
using System.Collections.Generic;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Common;
using QuariTo.Common;
using System.Reflection;
using System.IO;
using System.Collections;
using QuariTo.AlbeNix.Email.Common.Settings;
using QuariTo.Registry;


namespace QuariTo.AlbeNix.Email.Engine.Common
{
	public static class EmailMessageParserLoader
	{
		/// <summary>
		/// Serialises writes to the assembly cache.
		/// </summary>
		private static object staticLock = new object();


		/// <summary>
		/// Exchange 2007, 2010 and 2013 all load the same Ex2007 DLL, but each version gets its own
		/// cache entry.
		/// </summary>
		private static IDictionary<MailServerVersionEnum, Assembly> loadedAssemblies = new Dictionary<MailServerVersionEnum, Assembly>();

		/// <summary>
		/// Reads the registry on every access, so a changed override applies to the next parser
		/// created. Any exception, such as a ProductTypeName that is not an enum name, falls back
		/// to the default class name.
		/// </summary>
		private static string EmailParserClassNameSafe
		{
			get
			{
				try
				{
					string overrideEmailParserClassName = RegistryAccess.GetLMValue((ProductTypeEnum)Enum.Parse(typeof(ProductTypeEnum), Settings.Default.ProductTypeName), "OverrideEmailParserClassName", "");
					if (!string.IsNullOrEmpty(overrideEmailParserClassName))
						return overrideEmailParserClassName;
				}
				catch
				{ }

				return "QuariTo.AlbeNix.Email.Engine.EmailMessageParser";
			}

		}

		public static Assembly LoadMessageParserAssembly(ProductTypeEnum productType, MailServerVersionEnum version)
		{


			// An override that is not a valid MailServerVersionEnum name makes Enum.Parse throw.
			// The empty catch then keeps the caller's version.
			try
			{
				string overrideMailServerVersion = RegistryAccess.GetLMValue((ProductTypeEnum)Enum.Parse(
					typeof(ProductTypeEnum), Settings.Default.ProductTypeName), "OverrideParserVersion", "");
				if (!string.IsNullOrEmpty(overrideMailServerVersion))
					version = (MailServerVersionEnum)Enum.Parse(typeof(MailServerVersionEnum), overrideMailServerVersion);

			}
			catch
			{ }



			// The second check inside the lock stops two threads that both missed the first check
			// from both calling Add, which would throw on a duplicate key.
			if (!loadedAssemblies.ContainsKey(version))
			{

				lock (staticLock)
				{
					if (!loadedAssemblies.ContainsKey(version))
					{
						switch (version)
						{
							case MailServerVersionEnum.Exchange2003:
								loadedAssemblies.Add(version, Assembly.LoadFile(Path.Combine(ProductInformation.GetPath(productType, AlbeNixPathEnum.BinaryFolder), "AlbeNix.Email.Engine.Ex2003.Parser.dll")));
								break;
							case MailServerVersionEnum.Exchange2007:
							case MailServerVersionEnum.Exchange2010:
							case MailServerVersionEnum.Exchange2013:
								loadedAssemblies.Add(version, Assembly.LoadFile(Path.Combine(ProductInformation.GetPath(productType, AlbeNixPathEnum.BinaryFolder), "AlbeNix.Email.Engine.Ex2007.Parser.dll")));
								break;
							// An unknown version throws without caching anything, so every later
							// call for it throws again.
							default:
								throw new Exception("Unknown MailServerVersionEnum value");

						}
					}

				}
			}

			return loadedAssemblies[version];
		}

		public static IEmailMessageParser CreateMessageParserInstance(Assembly assembly)
		{
			// If the named type is not found, GetType returns null and Activator.CreateInstance
			// throws instead of returning a parser.
			return (IEmailMessageParser)Activator.CreateInstance(assembly.GetType(EmailParserClassNameSafe));
		}

		public static IEmailMessageParser CreateMessageParserInstance(Assembly assembly, Stream stm)
		{
			// The argument array is matched against the parser's constructors by runtime type. The
			// parser class must therefore have a constructor taking a Stream, and likewise for the
			// other overloads.
			return (IEmailMessageParser)Activator.CreateInstance(assembly.GetType(EmailParserClassNameSafe), new object[] { stm });
		}

		public static IEmailMessageParser CreateMessageParserInstance(Assembly assembly, IEmailMessageFork fork)
		{
			return (IEmailMessageParser)Activator.CreateInstance(assembly.GetType(EmailParserClassNameSafe), new object[] { fork });
		}

		public static IEmailMessageParser CreateMessageParserInstance(Assembly assembly, EmailBodyTypeEnum bodyType)
		{
			return (IEmailMessageParser)Activator.CreateInstance(assembly.GetType(EmailParserClassNameSafe), new object[] { bodyType });
		}

		public static IEmailMessageParser CreateMessageParserInstance(Assembly assembly, Stream stm, IEmailAddress sender, IRecipientList recipients)
		{
			return (IEmailMessageParser)Activator.CreateInstance(assembly.GetType(EmailParserClassNameSafe), new object[] {
				stm,
				sender,
				recipients});
		}

		public static INotificationEmailMessage CreateNotificationEmailInstance(ProductTypeEnum productType, MailServerVersionEnum version)
		{
			Assembly assembly = LoadMessageParserAssembly(productType, version);
			// Unlike the parser, the notification class name is fixed and has no registry
			// override.
			return (INotificationEmailMessage)Activator.CreateInstance(assembly.GetType("QuariTo.AlbeNix.Email.Engine.NotificationEmailMessage"));
		}

		public static IEmailMessageParser LoadMessageParser(ProductTypeEnum productType, MailServerVersionEnum version, IEmailMessageFork fork)
		{
			Assembly assembly = LoadMessageParserAssembly(productType, version);
			return CreateMessageParserInstance(assembly, fork);
		}

		public static IEmailMessageParser LoadMessageParser(ProductTypeEnum productType, MailServerVersionEnum version, Stream stm)
		{
			Assembly assembly = LoadMessageParserAssembly(productType, version);
			return CreateMessageParserInstance(assembly, stm);
		}

		public static IEmailMessageParser LoadMessageParser(ProductTypeEnum productType, MailServerVersionEnum version, EmailBodyTypeEnum bodyType)
		{
			Assembly assembly = LoadMessageParserAssembly(productType, version);
			return CreateMessageParserInstance(assembly, bodyType);
		}

		public static IEmailMessageParser LoadMessageParser(ProductTypeEnum productType, MailServerVersionEnum version, Stream stm, IEmailAddress sender, IRecipientList recipients)
		{
			Assembly assembly = LoadMessageParserAssembly(productType, version);
			return CreateMessageParserInstance(assembly, stm, sender, recipients);

		}
	}
}
