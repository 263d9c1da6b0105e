using System.Collections.Generic;
using System.Drawing;
using System.Reflection;

using Xceed.SmartUI.Controls.TreeView;

using QuariTo.AlbeNix.Email.Admin.Common;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Resources;

namespace QuariTo.AlbeNix.Email.Admin.Component
{
	/// <summary>
	/// Plug-in of the DNS whitelists folder under anti-spam: its task pad and the wizard of a DNS whitelist.
	/// </summary>
	public class AlbeNixComponent : IAlbeNixEmailComponent
	{
		private readonly string constComponentDisplayName = ResourceUtils.GetString("PP4_ANTISPAM_COMPONENT_FOLDER_DNSWL_NAME");
		private readonly string constComponentDisplayDescription = ResourceUtils.GetString("PP4_ANTISPAM_COMPONENT_FOLDER_DNSWL_DESC");
		private readonly Size constWizardSize = new Size(600, 450);

		private IAlbeNixEmailInstallation _installation;
		private bool _licenseIsValid;
		private IAlbeNixEmailFolder _parentFolder;
		private ucBaseTaskpad _taskpad;
		private Image _componentIcon;
		private Node _parentNode;

		public AlbeNixComponent(IAlbeNixEmailInstallation installation)
		{
			_installation = installation;
			_licenseIsValid = true;
		}

		public AlbeNixComponent(IAlbeNixEmailInstallation installation, Node parentNode)
		{
			_installation = installation;
			// As its parent, the anti-spam component: licensed for these four application types only.
			_licenseIsValid = _installation.License.Application == LicenseApplicationTypeEnum.PPAS ||
			                  _installation.License.Application == LicenseApplicationTypeEnum.PPE ||
			                  _installation.License.Application == LicenseApplicationTypeEnum.PPEEnterprise ||
			                  _installation.License.Application == LicenseApplicationTypeEnum.PPProfessional;
			_parentNode = parentNode;
			_parentFolder = AlbeNixComponentRegistrator.RegisterParentFolder(installation, this, constComponentDisplayName, constComponentDisplayDescription, false);
		}

		public IAlbeNixEmailInstallation Installation { get { return _installation; } }

		public string Name { get { return Assembly.GetExecutingAssembly().ManifestModule.Name; } }

		public string ParentComponentName { get { return "AlbeNix.Email.Admin.Component.AntiSpam.dll"; } }

		public Image ComponentIcon
		{
			get
			{
				if (_componentIcon == null)
					_componentIcon = GetCustomIcon("FOLDER");
				return _componentIcon;
			}
		}

		public Image GetCustomIcon(string name)
		{
			return name == "FOLDER" ? Image.FromStream(Assembly.GetExecutingAssembly().GetManifestResourceStream("QuariTo.AlbeNix.Email.Admin.Component.Resources.folder_16.bmp")) : null;
		}

		public bool ShowComponentIcon { get { return true; } }

		public Node ParentNode
		{
			get { return _parentNode; }
			set { _parentNode = value; }
		}

		public bool LicenseIsValid { get { return _licenseIsValid; } }

		public ucBaseTaskpad GetDefaultTaskpad(StatusBarUpdateEventHandler statusbarEventHandler, IAlbeNixEmailComponent component)
		{
			if (_taskpad == null)
				_taskpad = new ucDefTaskpad(statusbarEventHandler);
			return _taskpad;
		}

		public ucBaseTasklist GetDefaultTasklist(StatusBarUpdateEventHandler statusbarEventHandler, IAlbeNixEmailFolder folder)
		{
			return null;
		}

		public ucBaseWizard FirstWizardStep(bool alwaysSkipWelcome)
		{
			return new ucStep1();
		}

		public ucBaseWizard[] GetPropertyPages(object type)
		{
			return new ucBaseWizard[] { new ucStep1(), new ucStep2(), new ucStepModified() };
		}

		public IAlbeNixEmailFolder ParentFolder { get { return _parentFolder; } }

		public Size MinPropertiesSize { get { return constWizardSize; } }

		public Size MinWizardSize { get { return constWizardSize; } }

		public IEnumerable<ICondition> Conditions { get { return new List<ICondition>(); } }

		public IEnumerable<IAction> Actions { get { return new List<IAction>(); } }

		public void RefreshRemoteObjects() { }

		public bool CreateOwnFolderTree { get { return false; } }

		public void CreateFolderTree() { }
	}
}
