/*
 * Represents one server machine that the admin tool manages, and stores the list of such machines
 * under the current user's registry. Each instance carries connection details (pipes and remote
 * port), a parent tree node and a writable registry key. Its Installations property reads the
 * configuration table through the pipes and wraps each row for the tree. The static methods build
 * instances from the Computers subkey, write a subkey holding DisplayName and Port, and delete a
 * subkey by name. All three take the registry path from the configured product type name.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Microsoft.Win32;

using QuariTo.Common;
using QuariTo.Data.Common;
using QuariTo.Data;
using QuariTo.Registry;
using QuariTo.Logging;

using Xceed.SmartUI.Controls.TreeView;

using QuariTo.AlbeNix.Email.Common;
using QuariTo.AlbeNix.Email.Admin.Common;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Resources;
using Settings = QuariTo.AlbeNix.Email.Common.Settings;

namespace QuariTo.AlbeNix.Email.Admin.Common
{
	public class AlbeNixEmailComputer : IAlbeNixEmailComputer, IComputer
	{
		bool _administratorPermissions = false;
		ProductTypeEnum _productType;
		string _displayName;
		string _name;
		IAlbeNixEmailPipeNames _pipes;
		int _remotePort;
		Log _log;
		Node _parentNode;
		RegistryKey _registryKey;

		public AlbeNixEmailComputer(Node parentNode, bool administratorPermissions, ProductTypeEnum productType, string displayName, string name,
			IAlbeNixEmailPipeNames pipes, int remotePort, RegistryKey registryKey, Log log)
		{
			_parentNode = parentNode;
			_administratorPermissions = administratorPermissions;
			_productType = productType;
			_displayName = displayName;
			_name = name;
			_pipes = pipes;
			_remotePort = remotePort;
			_registryKey = registryKey;
			_log = log;
		}

		public bool AdministratorPermissions
		{
			get
			{
				return _administratorPermissions;
			}
		}

		public ProductTypeEnum ProductType
		{
			get
			{
				return _productType;
			}
		}

		public string DisplayName
		{
			get
			{
				return _displayName;
			}
		}

		public string Name
		{
			get
			{
				return _name;
			}
		}

		public IAlbeNixEmailPipeNames Pipes
		{
			get
			{
				return _pipes;
			}
		}

		public int RemotePort
		{
			get
			{
				return _remotePort;
			}
		}

		/// <summary>
		/// Builds a new list on every read. Each installation found by TableInstallation over the
		/// configuration pipe is wrapped with this computer's current parent node and administrator
		/// flag, so changing ParentNode affects later reads.
		/// </summary>
		public List<IAlbeNixEmailInstallation> Installations
		{
			get
			{
				List<IAlbeNixEmailInstallation> installations = new List<IAlbeNixEmailInstallation>();
				TableInstallation tableInstallation = new TableInstallation(this, _pipes.Configuration);
				foreach(IInstallation installation in tableInstallation.Installations)
				{
					installations.Add(new AlbeNixEmailInstallation(installation, _parentNode, this.AdministratorPermissions));
				}
				return installations;
			}
		}

		/// <summary>
		/// Compares the stored name exactly and case-sensitively against the configured
		/// local-computer name and the machine's own name. A name that differs only in case counts
		/// as remote.
		/// </summary>
		public bool IsLocal
		{
			get
			{
				return (_name.Equals(Settings.Settings.Default.LocalComputerName) || _name.Equals(System.Environment.MachineName));
			}
		}

		/// <summary>
		/// AddLocalComputerRegistration sets this to a writable handle on this computer's own
		/// subkey.
		/// </summary>
		public RegistryKey ParentRegistryKey
		{
			get
			{
				return _registryKey;
			}
			set
			{
				_registryKey = value;
			}
		}

		public Log Log
		{
			get
			{
				return _log;
			}
			set
			{
				_log = value;
			}
		}

		public Node ParentNode
		{
			get
			{
				return _parentNode;
			}
			set
			{
				_parentNode = value;
			}
		}

		/// <summary>
		/// Creates one computer per subkey of the Computers key and returns an empty list when that
		/// key does not exist. The path comes from the configured product type name, while
		/// productType is only passed on to each instance.
		/// </summary>
		public static List<IAlbeNixEmailComputer> GetLocalComputerRegistrations(ProductTypeEnum productType, Node parentNode, IAlbeNixEmailPipeNames pipes, Log log)
		{
			List<IAlbeNixEmailComputer> localComputers = new List<IAlbeNixEmailComputer>();
			string path = String.Format("{0}\\Computers", RegistryAccess.GetProductPath((ProductTypeEnum)Enum.Parse(typeof(ProductTypeEnum), Settings.Settings.Default.ProductTypeName), false));
			using (RegistryKey computers = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(path))
			{
				if (computers != null)
				{
					foreach (string computer in computers.GetSubKeyNames())
					{
						using (RegistryKey registryKey = computers.OpenSubKey(computer))
						{
							// The administrator check runs once per subkey. If it throws, the
							// warning is logged and the computer is created without administrator
							// permissions.
							bool isAdministrator = false;
							try
							{
								isAdministrator = Security.CurrentUserIsAdministrator();
							}
							catch(Exception e)
							{
								log.Warn("Failed to check if current user is member of Domain Admins", e);
							}

							string displayName = (string)computers.OpenSubKey(computer).GetValue("DisplayName");
							// An empty value or the %LOCAL% marker is replaced by the localized
							// local-server name.
							if ((String.IsNullOrEmpty(displayName)) || (displayName.Equals("%LOCAL%")))
							{
								displayName = ResourceUtils.GetString("FRM_MAINFORM_LOCALSERVER_NODE");
							}

							// Port must be stored as an integer value; a missing or non-integer
							// value makes the cast throw and stops the whole load. The key
							// argument is a separate writable handle that stays open after the
							// using blocks dispose their own keys.
							localComputers.Add(new AlbeNixEmailComputer(
								parentNode,
								isAdministrator,
								productType,
								displayName,
								computer,
								pipes,
								(int)registryKey.GetValue("Port"),
								computers.OpenSubKey(computer, true),
								log));
						}
					}
				}
			}
			return localComputers;
		}

		/// <summary>
		/// Creates the Computers key if it is absent, then creates or overwrites the computer's
		/// subkey with DisplayName and Port. Afterwards the computer gets a writable handle to that
		/// subkey, opened after the write handle is disposed, together with the log.
		/// </summary>
		public static void AddLocalComputerRegistration(IAlbeNixEmailComputer computer, Log log)
		{
			string path = String.Format("{0}\\Computers", RegistryAccess.GetProductPath((ProductTypeEnum)Enum.Parse(typeof(ProductTypeEnum), Settings.Settings.Default.ProductTypeName), false));
			using (RegistryKey computers = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(path))
			{
				if (computers == null)
				{
					throw new Exception(String.Format("Registry path '{0}' not found", path));
				}

				using (RegistryKey registryKey = computers.CreateSubKey(computer.Name))
				{
					registryKey.SetValue("DisplayName", computer.DisplayName);
					registryKey.SetValue("Port", computer.RemotePort);
				}
				computer.ParentRegistryKey = computers.OpenSubKey(computer.Name, true);
				computer.Log = log;
			}
		}

		/// <summary>
		/// Removes the computer's subkey and all its values. It throws if the Computers key is
		/// absent, and DeleteSubKeyTree also throws when no subkey has that name.
		/// </summary>
		public static void DeleteLocalComputerRegistration(IAlbeNixEmailComputer computer)
		{
			string path = String.Format("{0}\\Computers", RegistryAccess.GetProductPath((ProductTypeEnum)Enum.Parse(typeof(ProductTypeEnum), Settings.Settings.Default.ProductTypeName), false));
			using (RegistryKey computers = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(path, true))
			{
				if (computers == null)
				{
					throw new Exception(String.Format("Registry path '{0}' not found", path));
				}
				computers.DeleteSubKeyTree(computer.Name);
			}
		}
	}
}
