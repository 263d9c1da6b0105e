/*
 * Declares the contract for one computer in the admin tool. It exposes a display name and a
 * settable tree node, two status checks, and the pipe names, installations, registry key and log
 * it carries.
 */
using System.Collections.Generic;
using QuariTo.Common;
using QuariTo.Logging;
using QuariTo.AlbeNix.Signatures.Common;
using QuariTo.AlbeNix.Signatures.Data.Common;
using Microsoft.Win32;
using Xceed.SmartUI.Controls.TreeView;

namespace QuariTo.AlbeNix.Signatures.Admin.Common 
{
	public interface IAlbeNixSignaturesComputer : IComputer 
	{
		#region UI Helpers
			string DisplayName { get; }

			Node ParentNode { get; set; }
		#endregion

		#region Status Checks
			bool AdministratorPermissions { get; }
			bool IsLocal { get; }
		#endregion

		#region Folders, History & Configuration
			IAlbeNixSignaturesPipeNames Pipes { get; }
			/// <summary>
			/// The installations are a mutable List, so callers can add or remove entries in place.
			/// </summary>
			List<IAlbeNixSignaturesInstallation> Installations { get; }
			RegistryKey ParentRegistryKey { get; set; }
			Log Log { get; set; }
		#endregion
	}
}
