/*
 * Declares the contract for one installation on a computer. It covers connecting with credentials,
 * then reaching the user, license and components. It also reads and writes typed system
 * parameters, opens its administration dialogs, and exports or imports to a file.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Microsoft.Win32;
using System.ComponentModel;
using System.Globalization;


using QuariTo.Common;
using QuariTo.Logging;
using QuariTo.AlbeNix.Signatures.Common;
using QuariTo.AlbeNix.Signatures.Data.Common;
using QuariTo.AlbeNix.Signatures.Resources;
using QuariTo.Data.Common;
using Xceed.SmartUI.Controls.TreeView;

namespace QuariTo.AlbeNix.Signatures.Admin.Common 
{
	public interface IAlbeNixSignaturesInstallation : IInstallation, ITableRecord 
	{
		// Description
		IAlbeNixSignaturesComputer AlbeNixComputer { get; }
		Node ParentNode { get; }
		bool IsCluster { get; }
		
		// Connection
		bool AutoConnect { get; set; }
		bool Connected { get; }
		bool AdministratorPermissions { get; }
		AlbeNixEditionEnum AlbeNixEdition { get; }
		IAdminUser User { get; }
		ICredentials Credentials { get; }
		IAlbeNixSignaturesLicense License { get; }
		void Connect(ICredentials credentials, ConnectionOptionsEnum options);
		void Disconnect();

		// Filesystem components and folders

		List<IAlbeNixSignaturesComponent> LoadedComponents { get; }
		/// <summary>
		/// LoadedComponents and AvailableComponents are both mutable lists of the same component
		/// type, while GetComponent looks one up by name.
		/// </summary>
		List<IAlbeNixSignaturesComponent> AvailableComponents { get; }
		IAlbeNixSignaturesComponent GetComponent(string name);

		//SystemParameters
		void ResetSystemParameterCache();
		/// <summary>
		/// The getter overload is chosen by the type of defValue. Setters exist only for int, bool,
		/// DateTime and string, so CultureInfo and generic values can be read but have no matching
		/// setter.
		/// </summary>
		int GetSystemParameter(string name, int defValue);
		bool GetSystemParameter(string name, bool defValue);
		DateTime GetSystemParameter(string name, DateTime defValue);
		string GetSystemParameter(string name, string defValue);
		CultureInfo GetSystemParameter(string name, CultureInfo defValue);
		T GetSystemParameter<T>(string name, T defValue);
		void SetSystemParameter(string name, int val);
		void SetSystemParameter(string name, bool val);
		void SetSystemParameter(string name, DateTime val);
		void SetSystemParameter(string name, string val);

		void ShowUserSecurityDialog(Form parent);
		/// <summary>
		/// The caller learns from the returned ReloadInstallationEnum value whether the
		/// installation should be reloaded after licensing changes.
		/// </summary>
		ReloadInstallationEnum ShowLicensingDialog(Form parent);
		void ShowUpdateSettingsDialog(Form parent);
		void ShowSystemParametersDialog(Form parent);
		void ShowConfigurationDialog(Form parent);

		/// <summary>
		/// This returns a bool, unlike IAlbeNixSignaturesComponent.RefreshRemoteObjects, which
		/// returns void.
		/// </summary>
		bool RefreshRemoteObjects();
		void Export(string filename);
		void Import(string filename);
		void LoadConditionsAndActions();
	}
}
