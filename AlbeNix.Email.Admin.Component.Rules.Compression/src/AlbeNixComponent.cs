using System.Drawing;
using System.Reflection;
using System.Collections.Generic;

using Xceed.SmartUI.Controls.TreeView;

using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Admin.Common;

namespace QuariTo.AlbeNix.Email.Admin.Component
{
	// Adds the compression conditions and actions to the rules; it shows no node of its own.
	public class AlbeNixComponent : IAlbeNixEmailComponent
	{
		readonly Size constWizardSize = new Size(600, 450);
		IAlbeNixEmailInstallation _installation;
		Node _parentNode;

		public AlbeNixComponent(IAlbeNixEmailInstallation installation)
		{
			_installation = installation;
		}

		public AlbeNixComponent(IAlbeNixEmailInstallation installation, Node parentNode)
		{
			_installation = installation;
			_parentNode = parentNode;
		}

		public IAlbeNixEmailInstallation Installation { get { return _installation; } }
		public string Name { get { return Assembly.GetExecutingAssembly().ManifestModule.Name; } }
		public string ParentComponentName { get { return "AlbeNix.Email.Admin.Component.Rules.dll"; } }
		public Image ComponentIcon { get { return null; } }
		public Image GetCustomIcon(string name) { return null; }
		public bool ShowComponentIcon { get { return false; } }
		public Node ParentNode { get { return _parentNode; } set { _parentNode = value; } }
		public bool LicenseIsValid { get { return true; } }
		public ucBaseTaskpad GetDefaultTaskpad(StatusBarUpdateEventHandler statusbarEventHandler, IAlbeNixEmailComponent component) { return null; }
		public ucBaseTasklist GetDefaultTasklist(StatusBarUpdateEventHandler statusbarEventHandler, IAlbeNixEmailFolder folder) { return null; }
		public ucBaseWizard FirstWizardStep(bool alwaysSkipWelcome) { return null; }
		public ucBaseWizard[] GetPropertyPages(object type) { return null; }
		public IAlbeNixEmailFolder ParentFolder { get { return null; } }
		public Size MinPropertiesSize { get { return constWizardSize; } }
		public Size MinWizardSize { get { return constWizardSize; } }

		public IEnumerable<ICondition> Conditions
		{
			get { return new List<ICondition> { new CondFileCount(this), new CondFileSize(this), new CondFileInFilter(this) }; }
		}

		public IEnumerable<IAction> Actions
		{
			get { return new List<IAction> { new ActCompress(this), new ActDecompress(this) }; }
		}

		public void RefreshRemoteObjects() { }
		public bool CreateOwnFolderTree { get { return false; } }
		public void CreateFolderTree() { }
	}
}
