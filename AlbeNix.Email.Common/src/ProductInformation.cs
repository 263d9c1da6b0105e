/*
 * Reads and writes product settings such as folder paths, component flags, the version and the
 * mail server edition. The public methods work against either the local registry or a remote one,
 * depending on the computer passed in. Each method that takes a product type wraps it in a private
 * Computer with port 0, so the call goes to the local registry branch. Each method that takes an
 * IComputer first maps its enum argument to a registry value name and then chooses a branch. A
 * RemotePort of 0 uses RegistryAccess directly, while any other port opens a RemoteRegistryAccess
 * connection for that one call and disposes it afterwards. IsSBS is separate: it asks kernel32 for
 * the OS suite mask.
 */
using System;
using System.Runtime.InteropServices;
using Microsoft.Win32;
using System.Xml.Serialization;
using System.Xml;
using System.Xml.Schema;
using QuariTo.Common;
using QuariTo.AlbeNix.Email.Common;

namespace QuariTo.AlbeNix.Email.Common
{
    /// <summary>
    /// Provides product installation information
    /// </summary>
    public static class ProductInformation
    {
		/// <summary>
		/// SetLastError lets Marshal.GetLastWin32Error report why the call failed; IsSBS does not
		/// read it.
		/// </summary>
		[DllImport("kernel32", SetLastError = true)]
		static extern bool GetVersionEx(ref OSVERSIONINFOEX osvi);

		/// <summary>
		/// The fields are marshalled in declaration order, so their order and widths must match the
		/// native ANSI OSVERSIONINFOEX. Reordering or resizing any field would shift every later
		/// field that GetVersionEx fills.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
		private struct OSVERSIONINFOEX
		{
			/// <summary>
			/// Must hold the struct's marshalled size before the call; IsSBS sets it from
			/// Marshal.SizeOf.
			/// </summary>
			public UInt32 dwOSVersionInfoSize;
			public UInt32 dwMajorVersion;
			public UInt32 dwMinorVersion;
			public UInt32 dwBuildNumber;
			public UInt32 dwPlatformId;
			/// <summary>
			/// ByValTStr with SizeConst 128 marshals the service pack text as a 128-character
			/// inline buffer. In ANSI that is 128 bytes, so the total size is 5×4 + 128 + 3×2 + 2 =
			/// 156 bytes.
			/// </summary>
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
			public string szCSDVersion;
			public UInt16 wServicePackMajor;
			public UInt16 wServicePackMinor;
			public UInt16 wSuiteMask;
			public byte wProductType;
			public byte wReserved;
		}

		/// <summary>
		/// The bit that IsSBS tests in wSuiteMask.
		/// </summary>
		private const int VER_SUITE_SMALLBUSINESS_RESTRICTED = 0x00000020;

        /// <summary>
        /// Private IComputer implementation used by the product-type overloads. With port 0 it
        /// always takes the local registry branch. It can also round-trip itself through XML.
        /// </summary>
        private class Computer : IComputer, IXmlSerializable
        {
            private ProductTypeEnum _productType;
            private string _name;
            private int _remotePort;

            public Computer(ProductTypeEnum productType, string name, int remotePort)
            {
                _productType = productType;
                _name = name;
                _remotePort = remotePort;
            }

            public QuariTo.Common.ProductTypeEnum ProductType
            {
                get
                {
                    return _productType;
                }
            }

            public string Name
            {
                get
                {
                    return _name;
                }
            }

            public int RemotePort
            {
                get
                {
                    return _remotePort;
                }
            }

            #region IXmlSerializable Members

			/// <summary>
			/// Returning null is the usual IXmlSerializable answer when no inline schema is
			/// supplied.
			/// </summary>
			public XmlSchema GetSchema()
			{
				return null;
			}

			public void ReadXml(System.Xml.XmlReader reader)
			{
			    //get to root element
			    reader.MoveToContent();
			    //move to next element
			    reader.ReadToDescendant("ProductType");
			    // Expects the elements in the order ProductType, Name, Port, because each
			    // ReadElementString reads one element and moves past it. An unknown enum name
			    // makes Enum.Parse throw, and a non-numeric Port makes Convert.ToInt32 throw.
			    _productType = (ProductTypeEnum) Enum.Parse(typeof (ProductTypeEnum), reader.ReadElementString("ProductType"));
			    _name = reader.ReadElementString("Name");
			    _remotePort = Convert.ToInt32(reader.ReadElementString("Port"));
			}

			/// <summary>
			/// Writes the elements in the same order that ReadXml reads them, using the enum's name
			/// for ProductType so that Enum.Parse can read it back.
			/// </summary>
			public void WriteXml(System.Xml.XmlWriter writer)
			{
			    writer.WriteElementString("ProductType", ProductType.ToString());
			    writer.WriteElementString("Name", Name);
			    writer.WriteElementString("Port", RemotePort.ToString());
			}

            #endregion
        }

        /// <summary>
        /// Returns the registered path of the given type
        /// </summary>
		public static string GetPath(ProductTypeEnum productType, AlbeNixPathEnum type)
		{
            // Port 0 sends the lookup to the local registry in the IComputer overload.
            IComputer computer = new Computer(productType, "", 0);
            return GetPath(computer, type);
        }

        /// <summary>
        /// Returns the registered path of the given type
        /// </summary>
		public static string GetPath(IComputer computer, AlbeNixPathEnum type)
		{
			string valueName = "";

			// Only the value name differs between path types. An unmapped type throws before any
			// registry access is attempted.
			switch (type)
			{
				case AlbeNixPathEnum.InstallationPath:
					valueName = "InstallPath";
					break;
				case AlbeNixPathEnum.LogPath:
					valueName = "LogPath";
					break;
				case AlbeNixPathEnum.TempPath:
					valueName = "TempPath";
					break;
				case AlbeNixPathEnum.DataPath:
					valueName = "DataPath";
					break;
				case AlbeNixPathEnum.ProcessorPath:
					valueName = "ProcessorPath";
					break;
				case AlbeNixPathEnum.UpdateComponentPath:
					valueName = "ComponentUpdatePath";
					break;
				case AlbeNixPathEnum.ChallengeResponsePath:
					valueName = "CRPath";
					break;
				case AlbeNixPathEnum.WebManagerPath:
					valueName = "WebManPath";
					break;
				case AlbeNixPathEnum.AntiVirusPath:
					valueName = "AntiVirusPath";
					break;
				case AlbeNixPathEnum.KasperskyPath:
					valueName = "KlavPath";
					break;
				case AlbeNixPathEnum.KasperskyDataPath:
					valueName = "KlavDataPath";
					break;
                case AlbeNixPathEnum.BitDefenderPath:
                    valueName = "BDPath";
                    break;
                case AlbeNixPathEnum.BitDefenderDataPath:
                    valueName = "BDDataPath";
                    break;
                case AlbeNixPathEnum.BitDefenderUpdatePath:
                    valueName = "BDUpdatePath";
                    break;
                case AlbeNixPathEnum.BitDefenderRemoteUpdatePath:
                    valueName = "BDRemoteUpdatePath";
                    break;
                case AlbeNixPathEnum.AntiSpamComponentPath:
					valueName = "ASComponentPath";
					break;
				case AlbeNixPathEnum.ToolsPath:
					valueName = "ToolsPath";
					break;
				// Reads "PickupPath", the same value name that SetPath writes.
				case AlbeNixPathEnum.PickupPath:
					valueName = "PickupPath";
					break;
				case AlbeNixPathEnum.PickupPendingPath:
					valueName = "PendingPath";
					break;
				case AlbeNixPathEnum.ReportPath:
					valueName = "ReportPath";
					break;
				case AlbeNixPathEnum.SqlScriptPath:
					valueName = "SqlScriptsPath";
					break;
                case AlbeNixPathEnum.MailBackupPendingPath:
                    valueName = "MailBackupPendingPath";
                    break;
				case AlbeNixPathEnum.XsltPath:
					valueName = "XsltPath";
					break;
				case AlbeNixPathEnum.SisaPendingPath:
					valueName = "SisaPendingPath";
					break;
				case AlbeNixPathEnum.HelpPath:
					valueName = "HelpPath";
					break;
				case AlbeNixPathEnum.QueuePath:
					valueName = "QueuePath";
					break;
				case AlbeNixPathEnum.AuditLogPath:
					valueName = "AuditLogPath";
					break;
				default:
					throw new Exception("Unknown path type");
			}

            // Port 0 is the local marker; any other value, even a negative one, goes to the remote
            // branch.
            if (computer.RemotePort == 0)
            {
                return QuariTo.Registry.RegistryAccess.GetLMValue(computer.ProductType, valueName, "");
            }
            else
            {
                // The using block closes the remote connection once the single read returns. A
                // failure to connect propagates to the caller.
                using (IRemoteRegistryAccess remote = QuariTo.Registry.RemoteRegistryAccess.Connect(computer))
                {
                    return remote.GetLMValue(computer.ProductType, valueName, "");
                }
            }
		}

        /// <summary>
        /// Stores the path of the given type
        /// </summary>
		public static void SetPath(ProductTypeEnum productType, AlbeNixPathEnum type, string path)
		{
            // Port 0 makes the IComputer overload write to the local registry.
            IComputer computer = new Computer(productType, "", 0);
            SetPath(computer, type, path);
        }

        /// <summary>
        /// Stores the path of the given type
        /// </summary>
		public static void SetPath(IComputer computer, AlbeNixPathEnum type, string path)
		{
			// Value names must mirror GetPath for round trips.
			string valueName = "";

			// This mapping must stay identical to the one in GetPath. Otherwise a path written
			// under one name would be read back from another.
			switch (type)
			{
				case AlbeNixPathEnum.InstallationPath:
					valueName = "InstallPath";
					break;
				case AlbeNixPathEnum.LogPath:
					valueName = "LogPath";
					break;
				case AlbeNixPathEnum.TempPath:
					valueName = "TempPath";
					break;
				case AlbeNixPathEnum.DataPath:
					valueName = "DataPath";
					break;
				case AlbeNixPathEnum.ProcessorPath:
					valueName = "ProcessorPath";
					break;
				case AlbeNixPathEnum.UpdateComponentPath:
					valueName = "ComponentUpdatePath";
					break;
				case AlbeNixPathEnum.ChallengeResponsePath:
					valueName = "CRPath";
					break;
				case AlbeNixPathEnum.WebManagerPath:
					valueName = "WebManPath";
					break;
				case AlbeNixPathEnum.AntiVirusPath:
					valueName = "AntiVirusPath";
					break;
				case AlbeNixPathEnum.KasperskyPath:
					valueName = "KlavPath";
					break;
				case AlbeNixPathEnum.KasperskyDataPath:
					valueName = "KlavDataPath";
					break;
                case AlbeNixPathEnum.BitDefenderPath:
                    valueName = "BDPath";
                    break;
                case AlbeNixPathEnum.BitDefenderDataPath:
                    valueName = "BDDataPath";
                    break;
                case AlbeNixPathEnum.BitDefenderUpdatePath:
                    valueName = "BDUpdatePath";
                    break;
                case AlbeNixPathEnum.BitDefenderRemoteUpdatePath:
                    valueName = "BDRemoteUpdatePath";
                    break;
				case AlbeNixPathEnum.AntiSpamComponentPath:
					valueName = "ASComponentPath";
					break;
				case AlbeNixPathEnum.ToolsPath:
					valueName = "ToolsPath";
					break;
				case AlbeNixPathEnum.PickupPath:
					// Matches the "PickupPath" name that GetPath reads.
					valueName = "PickupPath";
					break;
				case AlbeNixPathEnum.PickupPendingPath:
					valueName = "PendingPath";
					break;
				case AlbeNixPathEnum.ReportPath:
					valueName = "ReportPath";
					break;
				case AlbeNixPathEnum.SqlScriptPath:
					valueName = "SqlScriptsPath";
					break;
				case AlbeNixPathEnum.MailBackupPendingPath:
					valueName = "MailBackupPendingPath";
					break;
				case AlbeNixPathEnum.XsltPath:
					valueName = "XsltPath";
					break;
				case AlbeNixPathEnum.SisaPendingPath:
					valueName = "SisaPendingPath";
					break;
				case AlbeNixPathEnum.HelpPath:
					valueName = "HelpPath";
					break;
				case AlbeNixPathEnum.QueuePath:
					valueName = "QueuePath";
					break;
				case AlbeNixPathEnum.AuditLogPath:
					valueName = "AuditLogPath";
					break;
				default:
					throw new Exception("Unknown path type");
			}

            // Same routing rule as GetPath: port 0 writes locally, and anything else writes
            // through a remote connection.
            if (computer.RemotePort == 0)
            {
                QuariTo.Registry.RegistryAccess.SetLMValue(computer.ProductType, valueName, path);
            }
            else
            {
                // Opens one connection per write and disposes it right away, so a batch of SetPath
                // calls connects once per call.
                using (IRemoteRegistryAccess remote = QuariTo.Registry.RemoteRegistryAccess.Connect(computer))
                {
                    remote.SetLMValue(computer.ProductType, valueName, path);
                }
            }
        }

        /// <summary>
        /// Checks the local registry for the given product type.
        /// </summary>
        public static bool AlbeNixComponentInstalled(ProductTypeEnum productType, AlbeNixComponentEnum component)
        {
            IComputer computer = new Computer(productType, "", 0);
            return AlbeNixComponentInstalled(computer, component);
        }

        public static bool AlbeNixComponentInstalled(IComputer computer, AlbeNixComponentEnum component)
        {
			string valueName = "";

			// Most components have a fixed value name. The Kaskersky case maps to "KlavInstalled"
			// and ChallengeResponse maps to "CRInstalled".
			switch (component)
			{
				case AlbeNixComponentEnum.Updater:
					valueName = "UpdaterInstalled";
					break;
                case AlbeNixComponentEnum.Processor:
					valueName = "ProcessorInstalled";
					break;
				case AlbeNixComponentEnum.Sisa:
					valueName = "SisaInstalled";
					break;
				case AlbeNixComponentEnum.MailBackup:
					valueName = "MailBackupInstalled";
					break;
				case AlbeNixComponentEnum.ChallengeResponse:
					valueName = "CRInstalled";
					break;
				case AlbeNixComponentEnum.WebManager:
					valueName = "WebManInstalled";
					break;
				case AlbeNixComponentEnum.Kaskersky:
					valueName = "KlavInstalled";
					break;
				case AlbeNixComponentEnum.BitDefender:
					valueName = "BDInstalled";
					break;
                case AlbeNixComponentEnum.Reporting:
                    valueName = "ReportingInstalled";
                    break;
                // For this group the value name comes from the enum member's name. For example,
                // Admin becomes "AdminInstalled" and Exchange2007Agent becomes
                // "Exchange2007AgentInstalled". Renaming one of these members therefore changes
                // the registry value that is read.
                case AlbeNixComponentEnum.Admin: case AlbeNixComponentEnum.AlbeNix: case AlbeNixComponentEnum.AlbeNixSent:
                case AlbeNixComponentEnum.AntiSpam: case AlbeNixComponentEnum.AntiVirus: case AlbeNixComponentEnum.Archiver:
                case AlbeNixComponentEnum.Connector: case AlbeNixComponentEnum.Cranium: case AlbeNixComponentEnum.Engine:
                case AlbeNixComponentEnum.Exchange2007Agent: case AlbeNixComponentEnum.PPEDirAuth: case AlbeNixComponentEnum.SystemEvents:
                    valueName = component + "Installed";
                    break;
				default:
					throw new Exception("Unknown component type");
			}

            if (computer.RemotePort == 0)
            {
                // false is passed as the default, so the result is typed bool; a missing flag
                // relies on RegistryAccess's handling of that default.
                return QuariTo.Registry.RegistryAccess.GetLMValue(computer.ProductType, valueName, false);
            }
            else
            {
                using (IRemoteRegistryAccess remote = QuariTo.Registry.RemoteRegistryAccess.Connect(computer))
                {
                    return remote.GetLMValue(computer.ProductType, valueName, false);
                }
            }
        }

        /// <summary>
        /// Uses only the product type; the computer's name and port play no part.
        /// </summary>
        public static short GetAlbeNixVersion(IComputer computer)
        {
            return GetAlbeNixVersion(computer.ProductType);
        }

        public static short GetAlbeNixVersion(ProductTypeEnum type)
        {
			// Only Standalone (8) and ActiveDirectory (9) are mapped. Any other product type
			// throws.
			switch (type)
			{
				case ProductTypeEnum.Standalone:
					return 8;
				case ProductTypeEnum.ActiveDirectory:
					return 9;
				default:
					throw new Exception("Unknown product type");
			}
        }

        /// <summary>
        /// A port of 0 reads the local registry; any other port reads the named computer's registry.
        /// </summary>
        public static Version GetAlbeNixVersionDetailed(IComputer computer)
        {
            // The local overload already catches its own errors, so no try block is needed here.
            if (computer.RemotePort == 0)
            {
                return GetAlbeNixVersionDetailed(computer.ProductType);
            }
            try
            {
                // Builds the default from the major version. For example, Standalone gives 8, so
                // the default is "8.0.0". An unmapped product type throws here and falls into the
                // catch below.
                string defaultVersion = GetAlbeNixVersion(computer.ProductType).ToString() + ".0.0";
                using (IRemoteRegistryAccess remote = QuariTo.Registry.RemoteRegistryAccess.Connect(computer))
                {
                    // new Version throws on a malformed registry string; that exception is
                    // swallowed.
                    return new Version(remote.GetLMValue(computer.ProductType, "Version", defaultVersion));
                }
            }
            catch { }
            // 0.0.0 covers every failure in the remote branch: an unknown product type, a
            // connection error or an unparsable version string.
            return new Version(0, 0, 0);
        }

        public static Version GetAlbeNixVersionDetailed(ProductTypeEnum type)
        {
            try
            {
                // The literal defaults "8.0.0" and "9.0.0" match the majors returned by
                // GetAlbeNixVersion for the same types.
                switch (type)
                {
                    case ProductTypeEnum.Standalone:
                        return new Version(QuariTo.Registry.RegistryAccess.GetLMValue(type, "Version", "8.0.0"));
                    case ProductTypeEnum.ActiveDirectory:
                        return new Version(QuariTo.Registry.RegistryAccess.GetLMValue(type, "Version", "9.0.0"));
                    default:
                        // Thrown inside the try, so an unknown product type returns 0.0.0 instead
                        // of propagating.
                        throw new Exception("Unknown product type");
                }
            }
            catch { }
            return new Version(0, 0, 0);
        }

        public static MailServerVersionEnum GetMailServerVersion(ProductTypeEnum productType)
        {
            IComputer computer = new Computer(productType, "", 0);
            return GetMailServerVersion(computer);
        }

        public static MailServerVersionEnum GetMailServerVersion(IComputer computer)
        {
            // EXCHANGE2003 is the default that is passed to the registry read.
            string install = AlbeNixEditionEnum.EXCHANGE2003.ToString();

            if (computer.RemotePort == 0)
            {
                // Reading the registry happens outside the try block, so registry or connection
                // errors reach the caller. Only parsing errors are absorbed.
                install = QuariTo.Registry.RegistryAccess.GetLMValue(computer.ProductType, "InstallType", install);
            }
            else
            {
                using (IRemoteRegistryAccess remote = QuariTo.Registry.RemoteRegistryAccess.Connect(computer))
                {
                    install = remote.GetLMValue(computer.ProductType, "InstallType", install);
                }
            }
            try
            {
                // Enum.Parse is case-sensitive in this overload, so "exchange2007" would throw and
                // end up as Exchange2003. A parsed edition without a case here falls through to
                // the same result.
                switch ((AlbeNixEditionEnum)Enum.Parse(typeof(AlbeNixEditionEnum), install))
                {
                    case AlbeNixEditionEnum.EXCHANGE2003:
                        return MailServerVersionEnum.Exchange2003;
                    case AlbeNixEditionEnum.EXCHANGE2007:
						return MailServerVersionEnum.Exchange2007;
					case AlbeNixEditionEnum.EXCHANGE2010:
						return MailServerVersionEnum.Exchange2010;
					case AlbeNixEditionEnum.EXCHANGE2013:
						return MailServerVersionEnum.Exchange2013;
                }
            }
            catch { }
            // Reached when parsing fails or the edition is not one of the four mapped ones.
            return MailServerVersionEnum.Exchange2003;
        }

		/// <summary>
		/// Reports whether the restricted Small Business Server suite bit is set. Any exception
		/// during the interop call yields false.
		/// </summary>
		public static bool IsSBS()
		{
            bool ret = false;
            try
            {
                OSVERSIONINFOEX osVersionInfo = new OSVERSIONINFOEX();
                // GetVersionEx checks this size to pick the struct variant. With this layout
                // Marshal.SizeOf gives 156.
                osVersionInfo.dwOSVersionInfoSize = (UInt32)Marshal.SizeOf(osVersionInfo);
                // The bool result is not checked, so a failed call leaves wSuiteMask at its zero
                // initial value and the method returns false.
                GetVersionEx(ref osVersionInfo);
                // Only bit 0x20 counts. For example, a mask of 0x0220 gives 0x0220 & 0x20 = 0x20,
                // which is non-zero, so the method returns true; a mask of 0x0200 gives 0, so it
                // returns false.
                ret = (0 == (osVersionInfo.wSuiteMask & VER_SUITE_SMALLBUSINESS_RESTRICTED)) ? false : true;
            }
            catch { }
			return ret;
        }
    }
}
