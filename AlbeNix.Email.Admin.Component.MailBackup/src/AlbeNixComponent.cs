/*
 * Connects the mail backup component to the admin console by supplying its icon, license state,
 * property pages and a default taskpad. The two-argument constructor checks the license and
 * registers a parent folder for the component. The one-argument constructor treats the license as
 * valid, registers no folder, and leaves ParentNode and ParentFolder null. The icon and the
 * taskpad are created on first request and then cached. RefreshRemoteObjects connects to the
 * backup processor on the installation's computer and asks it to reload, ignoring any failure.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Reflection;
using Xceed.SmartUI;
using Xceed.SmartUI.Controls.TreeView;
using QuariTo.AlbeNix.Email.Admin.Common;
using QuariTo.AlbeNix.Email.Common;
using QuariTo.AlbeNix.Email.Resources;
using QuariTo.Common;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.Exchange.Sisa;
using QuariTo.AlbeNix.Email.Monitoring.Folders;
using QuariTo.AlbeNix.Email.MailBackup;

namespace QuariTo.AlbeNix.Email.Admin.Component
{
	public class AlbeNixComponent : IAlbeNixEmailComponent
	{
		/// <summary>
		/// Passed to the folder registration, so the registered parent folder is created with
		/// subfolder creation turned off.
		/// </summary>
		private readonly bool constCanCreateSubFolders = false;
		private readonly Size constWizardSize = new Size(600, 450);
		private readonly Size constPropertySize = new Size(600, 450);
		private IAlbeNixEmailInstallation _installation;
		private readonly string constComponentDisplayName = ResourceUtils.GetString("PP4_MAILBACKUP_COMPONENT_NAME");
		private readonly string constComponentDisplayDescription = ResourceUtils.GetString("PP4_MAILBACKUP_COMPONENT_DESC");
		private IAlbeNixEmailFolder _parentFolder = null;
		private bool _licenseIsValid;
		private ucDefTaskpad _taskpad = null;
		private Image _componentIcon = null;
		private Node _parentNode = null;

		public AlbeNixComponent(IAlbeNixEmailInstallation installation)
		{
			_installation = installation;
			_licenseIsValid = true;
		}

		public AlbeNixComponent(IAlbeNixEmailInstallation installation, Node parentNode)
		{
			_installation = installation;
			// Valid only when the mail backup component is installed on the installation's
			// computer and the license application type is one of the six listed here. Any other
			// type leaves the license invalid.
			_licenseIsValid = ProductInformation.AlbeNixComponentInstalled(_installation.Computer, AlbeNixComponentEnum.AlbeNixMailBackup) &&
				(_installation.License.Application == LicenseApplicationTypeEnum.CORPORATE ||
				_installation.License.Application == LicenseApplicationTypeEnum.GUARD ||
				_installation.License.Application == LicenseApplicationTypeEnum.COMPUTERCOUNT ||
				_installation.License.Application == LicenseApplicationTypeEnum.COMPUTERCOUNTGUARD ||
				_installation.License.Application == LicenseApplicationTypeEnum.USERCOUNT ||
				_installation.License.Application == LicenseApplicationTypeEnum.USERCOUNTGUARD
				);
			_parentNode = parentNode;
			// The registrator receives this component with its display name and description, and
			// its result is what ParentFolder returns.
			_parentFolder = AlbeNixComponentRegistrator.RegisterParentFolder(installation, this, constComponentDisplayName, constComponentDisplayDescription, constCanCreateSubFolders);
		}

		public IAlbeNixEmailInstallation Installation
		{
			get { return _installation; }
		}

		public string Name
		{
			get { return System.Reflection.Assembly.GetExecutingAssembly().ManifestModule.Name; }
		}

		public Image ComponentIcon
		{
			get
			{
				if (_componentIcon == null)
				{
					// Read once from an embedded bitmap resource; later calls return the same
					// cached Image.
					_componentIcon = Image.FromStream(Assembly.GetExecutingAssembly().GetManifestResourceStream("QuariTo.AlbeNix.Email.Admin.Component.Resources.Data Blue Check.bmp"));
				}
				return _componentIcon;
			}
		}

		public Image GetCustomIcon(string name)
		{
			switch (name)
			{
				case ("FOLDER"):
					// Unlike ComponentIcon, this builds a new Image on every call. Any name other
					// than "FOLDER" returns null.
					return Image.FromStream(Assembly.GetExecutingAssembly().GetManifestResourceStream("QuariTo.AlbeNix.Email.Admin.Component.Resources.folder_16.bmp"));
				default:
					return null;
			}
		}

		public bool ShowComponentIcon 
		{
			get { return true; }
		}

		public string ParentComponentName
		{
			get { return null; }
		}

		public Node ParentNode
		{
			get { return _parentNode; }
			set { _parentNode = value; }
		}

		public bool LicenseIsValid
		{
			get { return _licenseIsValid; }
		}

		public ucBaseTaskpad GetDefaultTaskpad(StatusBarUpdateEventHandler statusbarEventHandler, IAlbeNixEmailComponent component)
		{
			if (_taskpad == null)
			{
				// Created only on the first call with that call's status bar handler. Later calls
				// return the same instance and do not pass their handler on to it.
				_taskpad = new ucDefTaskpad(statusbarEventHandler);
			}
			return _taskpad;
		}

		public ucBaseTasklist GetDefaultTasklist(StatusBarUpdateEventHandler statusbarEventHandler, IAlbeNixEmailFolder folder)
		{
			return null;
		}
		
		public ucBaseWizard FirstWizardStep(bool alwaysSkipWelcome)
		{
			return null;
		}

		public ucBaseWizard[] GetPropertyPages(object type)
		{
			// A new set of page instances in this fixed order on every call: users, the two
			// condition steps, then the modified step.
			List<ucBaseWizard> wizardSteps = new List<ucBaseWizard>();
			wizardSteps.Add(new ucStep_Users());
			wizardSteps.Add(new ucStep_Cond1());
			wizardSteps.Add(new ucStep_Cond2());
			wizardSteps.Add(new ucStepModified());

			return wizardSteps.ToArray();
		}
		
		public IAlbeNixEmailFolder ParentFolder
		{
			get { return _parentFolder; }
		}

		public Size MinPropertiesSize
		{
			// Both size constants are 600 by 450, so MinPropertiesSize and MinWizardSize return
			// equal sizes.
			get { return constWizardSize; }
		}

		public Size MinWizardSize
		{
			get { return constPropertySize; }
		}

		public IEnumerable<ICondition> Conditions
		{
			// A new empty list on every call, so this component contributes no conditions; Actions
			// does the same.
			get { return new List<ICondition>(); }
		}

		public IEnumerable<IAction> Actions
		{
			get { return new List<IAction>(); }
		}

		public void RefreshRemoteObjects()
		{
			try
			{
				// Connects to the MailBackupProcessor type on the installation's computer, using
				// the network security setting from the shared settings.
				IMailBackupProcessor mbp =
					(IMailBackupProcessor)QuariTo.Common.RemoteUtils.Connect(Installation.Computer,
					typeof(QuariTo.AlbeNix.Email.MailBackup.MailBackupProcessor),
					QuariTo.AlbeNix.Email.Common.Settings.Settings.Default.UseNetSecurity);
				mbp.Reload();
			}
			catch
			{
				//Do nothing - if we can't do it (maybe component not start) we continue 
			}
		}

		public bool CreateOwnFolderTree
		{
			get { return false; }
		}

		public void CreateFolderTree()
		{

		}
	}
}
