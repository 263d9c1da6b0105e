/*
 * Reads and writes product folder paths, checks whether components are installed, and reports the
 * product version, all through GetLMValue and SetLMValue registry values. Each public operation
 * has two overloads. One takes a ProductTypeEnum and wraps it in a private Computer with an empty
 * name and port 0. The other takes an IComputer. A RemotePort of 0 sends the call to
 * RegistryAccess on this machine. Any other port opens a RemoteRegistryAccess connection to that
 * computer, which serves one read or write and is disposed straight after it. Only
 * ProductTypeEnum.Outbound has a version; other product types throw.
 */
using System;
using QuariTo.Common;
using QuariTo.Registry;
using System.Runtime.Remoting.Messaging;
using QuariTo.AlbeNix.Signatures.Common.Settings;
using System.Runtime.CompilerServices;
using QuariTo.Office365;

namespace QuariTo.AlbeNix.Signatures.Common
{
    public static class ProductInformation
    {
        /// <summary>
        /// A minimal IComputer that carries only the values passed in. The ProductTypeEnum
        /// overloads build one with an empty name and port 0, so their calls take the local
        /// registry branch.
        /// </summary>
        private class Computer : IComputer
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

            #region IComputer Members

            public ProductTypeEnum ProductType
            {
                get { return _productType; }
            }

            public string Name
            {
                get { return _name; }
            }

            public int RemotePort
            {
                get { return _remotePort; }
            }

            #endregion
        }

        /// <summary>
        /// Reads the path on the local machine, because the wrapped Computer has port 0.
        /// </summary>
        public static string GetPath(ProductTypeEnum productType, AlbeNixPathEnum type)
        {
            IComputer computer = new Computer(productType, "", 0);
            return GetPath(computer, type);
        }

        /// <summary>
        /// Maps the path kind to its registry value name. Aliases such as Workspace or UpdatesPath
        /// share the numbers of DataPath and TempPath, so they land in those cases. Returns the
        /// stored text, with an empty string passed as the default value.
        /// </summary>
        public static string GetPath(IComputer computer, AlbeNixPathEnum type)
        {
            string valueName = "";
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
                case AlbeNixPathEnum.ToolsPath:
                    valueName = "ToolsPath";
                    break;
                case AlbeNixPathEnum.HelpPath:
                    valueName = "HelpPath";
                    break;
                case AlbeNixPathEnum.AuditLogPath:
                    valueName = "AuditLogPath";
                    break;

                // Reached only for a number outside the declared members, for example
                // (AlbeNixPathEnum)99, since every named value is handled above.
                default:
                    throw new Exception("Unknown path type");
            }

            // The using block disposes the remote connection as soon as the single read returns.
            if (computer.RemotePort == 0) {
                return RegistryAccess.GetLMValue(computer.ProductType, valueName, "");
            } else {
                using(IRemoteRegistryAccess rra = RemoteRegistryAccess.Connect(computer))
                    return rra.GetLMValue(computer.ProductType, valueName, "");
            }
        }

        /// <summary>
        /// Writes the path on the local machine through a Computer with port 0.
        /// </summary>
        public static void SetPath(ProductTypeEnum productType, AlbeNixPathEnum type, string path)
        {
            IComputer computer = new Computer(productType, "", 0);
            SetPath(computer, type, path);
        }

        /// <summary>
        /// Uses the same name mapping as GetPath, so GetPath with the same AlbeNixPathEnum reads
        /// back what this writes. The two switches must change together when a path kind is added.
        /// </summary>
        public static void SetPath(IComputer computer, AlbeNixPathEnum type, string path)
        {
            string valueName = "";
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
                case AlbeNixPathEnum.ToolsPath:
                    valueName = "ToolsPath";
                    break;
                case AlbeNixPathEnum.HelpPath:
                    valueName = "HelpPath";
                    break;
                case AlbeNixPathEnum.AuditLogPath:
                    valueName = "AuditLogPath";
                    break;
                default:
                    throw new Exception("Unknown path type");
            }

            if (computer.RemotePort == 0)
                RegistryAccess.SetLMValue(computer.ProductType, valueName, path);
            else
                using (IRemoteRegistryAccess rra = RemoteRegistryAccess.Connect(computer))
                    rra.SetLMValue(computer.ProductType, valueName, path);
        }



        /// <summary>
        /// Checks the local machine only, through a Computer with port 0.
        /// </summary>
        public static bool AlbeNixComponentInstalled(ProductTypeEnum productType, AlbeNixComponentEnum component)
        {
            IComputer computer = new Computer(productType, "", 0);
            return AlbeNixComponentInstalled(computer, component);
        }
        /// <summary>
        /// Processor and Updater count as installed when ProcessorPath holds a non-empty value; the
        /// Engine alias equals Processor and lands in the same case. Console checks InstallPath
        /// instead. Every other component, for example Outlook, GoogleApps or POUPDATE, throws.
        /// </summary>
        public static bool AlbeNixComponentInstalled(IComputer computer, AlbeNixComponentEnum component)
        {
            switch (component)
            {
                case AlbeNixComponentEnum.Processor:
                case AlbeNixComponentEnum.Updater: {
                        if (computer.RemotePort == 0)
                            return !String.IsNullOrEmpty(RegistryAccess.GetLMValue(computer.ProductType, "ProcessorPath", ""));

                        using (IRemoteRegistryAccess rra = RemoteRegistryAccess.Connect(computer))
                            return !String.IsNullOrEmpty(rra.GetLMValue(computer.ProductType, "ProcessorPath", ""));
                    }
                case AlbeNixComponentEnum.Console: {
                        // The console is installed with the product, in its installation folder.
                        if (computer.RemotePort == 0)
                            return !String.IsNullOrEmpty(RegistryAccess.GetLMValue(computer.ProductType, "InstallPath", ""));

                        using (IRemoteRegistryAccess rra = RemoteRegistryAccess.Connect(computer))
                            return !String.IsNullOrEmpty(rra.GetLMValue(computer.ProductType, "InstallPath", ""));
                    }
                default:
                    throw new Exception("Unknown component type");
            }
        }

        public static short GetAlbeNixVersion(IComputer computer)
        {
            return GetAlbeNixVersion(computer.ProductType);
        }

        /// <summary>
        /// Returns only the major version: 2 for Outbound. Every other product type throws, and
        /// GetAlbeNixVersionDetailed uses this number to build its remote default.
        /// </summary>
        public static short GetAlbeNixVersion(ProductTypeEnum type)
        {
            switch (type)
            {
                case ProductTypeEnum.Outbound:
                    return 2;
                default:
                    throw new Exception("Unknown product type");
            }
        }


        /// <summary>
        /// A remote port of 0 reads the local registry; any other port reads the named computer's
        /// registry.
        /// </summary>
        public static Version GetAlbeNixVersionDetailed(IComputer computer)
        {
            // Local lookups go to the ProductTypeEnum overload, which has its own fixed default.
            if (computer.RemotePort == 0)
                return GetAlbeNixVersionDetailed(computer.ProductType);

            // For Outbound this gives "2.0.0", the fallback when the remote Version value is
            // missing. Other product types throw here, before any connection is opened.
            string defaultVersion = GetAlbeNixVersion(computer.ProductType) + ".0.0";
            // The Version constructor throws when the stored text is not in
            // major.minor[.build[.revision]] form.
            using (IRemoteRegistryAccess rra = RemoteRegistryAccess.Connect(computer))
                return new Version(rra.GetLMValue(computer.ProductType, "Version", defaultVersion));
        }

        public static Version GetAlbeNixVersionDetailed(ProductTypeEnum type)
        {
            switch (type)
            {
                case ProductTypeEnum.Outbound:
                    // Falls back to "2.0.0", which matches the major number GetAlbeNixVersion
                    // gives for Outbound.
                    return new Version( RegistryAccess.GetLMValue(type, "Version", "2.0.0"));
                default:
                    throw new Exception("Unknown product type");
            }
        }
    }
}
