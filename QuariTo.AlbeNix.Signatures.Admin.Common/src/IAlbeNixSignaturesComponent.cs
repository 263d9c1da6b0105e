using System.Drawing;
using Xceed.SmartUI.Controls.TreeView;
using QuariTo.AlbeNix.Signatures.Data.Common;
using QuariTo.AlbeNix.Signatures.Resources;

namespace QuariTo.AlbeNix.Signatures.Admin.Common 
{
	/// <summary>
	/// Contract for one loadable part of an installation. Each component reports its own
	/// installation, licence state and UI pieces.
	/// </summary>
	public interface IAlbeNixSignaturesComponent
	{
		IAlbeNixSignaturesInstallation Installation { get; }
		
		#region Description
		string Name { get; }
		string ParentComponentName { get; }
		bool LicenseIsValid { get; }
		#endregion

		#region UI

		Xceed.SmartUI.Controls.TreeView.Node ParentNode { get; set; }
		#region GetDefaultTaskpad
		/// <summary>
		/// The component is passed separately from this instance, so the taskpad receives it
		/// explicitly.
		/// </summary>
		ucBaseTaskpad GetDefaultTaskpad(
			StatusBarUpdateEventHandler statusbarEventHandler,
			IAlbeNixSignaturesComponent component
			);
		#endregion
		#region GetDefaultTasklist
		ucBaseTasklist GetDefaultTasklist(
			StatusBarUpdateEventHandler statusbarEventHandler,
			IAlbeNixSignaturesFolder folder
			);
		#endregion
		#region FirstWizardStep
		/// <summary>
		/// alwaysSkipWelcome lets the caller start the wizard past its welcome step.
		/// </summary>
		ucBaseWizard FirstWizardStep(bool alwaysSkipWelcome);
		#endregion
		#region GetPropertyPages
		ucBaseWizard[] GetPropertyPages(object type);
		#endregion

		IAlbeNixSignaturesFolder ParentFolder { get; }

		Size MinPropertiesSize { get; }
		Size MinWizardSize { get; }

		Image ComponentIcon { get; }
		Image GetCustomIcon(string name);
		bool ShowComponentIcon { get; }

		#endregion

		void RefreshRemoteObjects();
		/// <summary> Creates new root folders when user has right to create new folders but doesn't have any root permission objects. This should be done when connecting to the installation. </summary>
		bool CreateOwnFolderTree { get; }
		/// <summary>
		/// Pairs with CreateOwnFolderTree above; per that note, this belongs to connecting to the
		/// installation.
		/// </summary>
		void CreateFolderTree();
	}
}
