/*
 * Describes one anti-spam component to its host: its name, icons, parent component and license
 * status, and which wizard and property pages to show. The two-argument constructor checks the
 * license against the installation's application type and registers the component's parent folder.
 * The one-argument constructor does neither and treats the license as valid. GetPropertyPages
 * chooses pages by the runtime type of the object being edited and always appends ucStepModified
 * last. The taskpad and the main icon are created on first use and cached; custom icons are loaded
 * again on every call.
 */
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

using Xceed.SmartUI;
using Xceed.SmartUI.Controls.TreeView;

using QuariTo.Data.Common;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Resources;
using QuariTo.AlbeNix.Email.Admin.Common;

namespace QuariTo.AlbeNix.Email.Admin.Component
{
	/// <summary>
	/// Summary description for the AlbeNix Email anti-spam "Address Verification" component.
	/// </summary>
	public class AlbeNixComponent : QuariTo.AlbeNix.Email.Admin.Common.IAlbeNixEmailComponent
	{
		#region Constants
		/// <summary>
		/// The localized name and description are passed to the parent-folder registration in the
		/// constructor.
		/// </summary>
		private readonly string constComponentDisplayName = ResourceUtils.GetString("PP4_ANTISPAM_COMPONENT_FOLDER_RECIPVER_NAME");
		private readonly string constComponentDisplayDescription = ResourceUtils.GetString("PP4_ANTISPAM_COMPONENT_FOLDER_RECIPVER_DESC");

		/// <summary>
		/// File name of the component this one sits under, returned by ParentComponentName.
		/// </summary>
		private readonly string constParentComponentName = "AlbeNix.Email.Admin.Component.AntiSpam.dll";

		private readonly bool constCanCreateSubFolders = false;

		/// <summary>
		/// Both minimum sizes are 600 by 450.
		/// </summary>
		private readonly Size constWizardSize = new System.Drawing.Size(600, 450);

		private readonly Size constPropertySize = new System.Drawing.Size(600, 450);
		#endregion Constants

		#region Private/Protected Data
		private IAlbeNixEmailInstallation _installation;
		/// <summary>
		/// Set once in a constructor and never evaluated again.
		/// </summary>
		private bool _licenseIsValid;
		/// <summary>
		/// Stays null when the one-argument constructor is used.
		/// </summary>
		private IAlbeNixEmailFolder _parentFolder;
		private ucBaseTaskpad _taskpad;
		private ucBaseTasklist _tasklist;
		/// <summary>
		/// Filled by ComponentIcon on its first read.
		/// </summary>
		private Image _componentIcon;
		private Node _parentNode;
		#endregion Private/Protected Data

		#region Constructor/Destructor
		/// <summary>
		/// Leaves the parent node and folder unset and treats the license as valid.
		/// </summary>
		public AlbeNixComponent(IAlbeNixEmailInstallation installation)
		{
			_installation = installation;
			_licenseIsValid = true;
		}

		public AlbeNixComponent(IAlbeNixEmailInstallation installation, Node parentNode)
		{
			_installation = installation;
			// Only these four application types enable the component; any other type leaves
			// LicenseIsValid false, but the folder is still registered below.
			_licenseIsValid = _installation.License.Application == LicenseApplicationTypeEnum.AntiVirus
                            || _installation.License.Application == LicenseApplicationTypeEnum.AdvancedClientGateway
                            || _installation.License.Application == LicenseApplicationTypeEnum.PatrolReport
                            || _installation.License.Application == LicenseApplicationTypeEnum.Gateway;

			_parentNode = parentNode;

			// Registers the folder with the localized name and description and with subfolder
			// creation off; the folder returned is kept for ParentFolder.
			_parentFolder = AlbeNixComponentRegistrator.RegisterParentFolder(installation, this,constComponentDisplayName, 
							constComponentDisplayDescription, constCanCreateSubFolders);
		}
		#endregion Constructor/Destructor

		#region AlbeNix.Email.Admin.Common.IAlbeNixEmailComponent
		public IAlbeNixEmailInstallation Installation
		{
			get { return _installation; }
		}

		public string Name
		{
			// The file name of this assembly's manifest module, so renaming the file changes it;
			// FirstWizardStep passes it to the skip-welcome check.
			get { return System.Reflection.Assembly.GetExecutingAssembly().ManifestModule.Name; }
		}

		public string ParentComponentName
		{
			get { return constParentComponentName; }
		}

		public Image ComponentIcon
		{
			get
			{
				// load main component icon once
				if (_componentIcon == null)
					_componentIcon = Image.FromStream(Assembly.GetExecutingAssembly().GetManifestResourceStream("QuariTo.AlbeNix.Email.Admin.Component.Resources.Email 1 Check.bmp"));
				return _componentIcon;
			}
		}

		/// <summary>
		/// Matches the two keys case-sensitively and returns null for any other name; each call
		/// loads a new Image from the embedded resource.
		/// </summary>
		public Image GetCustomIcon(string name)
		{
			switch (name)
			{
				case "FOLDER":
					return Image.FromStream(Assembly.GetExecutingAssembly().GetManifestResourceStream("QuariTo.AlbeNix.Email.Admin.Component.Resources.folder_16.bmp"));
				case "SPF":
					return Image.FromStream(Assembly.GetExecutingAssembly().GetManifestResourceStream("QuariTo.AlbeNix.Email.Admin.Component.Resources.Email 1 Restricted.ico"));
				default:
					break;
			}
			return null;
		}

		public bool ShowComponentIcon
		{
			get { return true; }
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

		/// <summary>
		/// Created on the first call with that call's handler and reused afterwards, so later
		/// handlers and the component argument have no effect.
		/// </summary>
		public ucBaseTaskpad GetDefaultTaskpad(StatusBarUpdateEventHandler statusbarEventHandler, IAlbeNixEmailComponent component)
		{
			if (_taskpad == null)
				_taskpad = new ucDefTaskpad(statusbarEventHandler);

			return _taskpad;
		}

		/// <summary>
		/// This component supplies no task list.
		/// </summary>
		public ucBaseTasklist GetDefaultTasklist(StatusBarUpdateEventHandler statusbarEventHandler, IAlbeNixEmailFolder folder)
		{
			return null;
		}

		public ucBaseWizard FirstWizardStep(bool alwaysSkipWelcome)
		{
			// The conditional applies to the whole || expression, so ucStep1 is used when
			// SkipWelcomStepInWizard returns true for Name or the caller passes true; otherwise
			// the wizard starts at ucStep0.
			return LayoutUtils.SkipWelcomStepInWizard(Name) || alwaysSkipWelcome ? (ucBaseWizard)new ucStep1() : (ucBaseWizard)new ucStep0();
		}

		/// <summary>
		/// For example, an ISPF object yields ucStep_SPF_HFail, ucStep_SPF_SFail and
		/// ucStepModified, while an unmatched type or enum value yields ucStepModified alone.
		/// </summary>
		public ucBaseWizard[] GetPropertyPages(object type)
		{
			List<ucBaseWizard> lists = new List<ucBaseWizard>();

			if (type is RecipientLookupTypeEnum)
				switch ((RecipientLookupTypeEnum)type)
				{
                    case RecipientLookupTypeEnum.ActiveDirectoryServer2003andGreater:
						lists.Add(new ucStep2_AD());
						break;
					case RecipientLookupTypeEnum.Exchange55:
						lists.Add(new ucStep2_EX55());
						break;
					case RecipientLookupTypeEnum.LDAPServerNotAD:
						lists.Add(new ucStep2_LDAP());
						break;
					case RecipientLookupTypeEnum.Filter:
						lists.Add(new ucStep2_FILTER());
						break;
					default:
						break;
				}
			else if (type is ISPF)
			{
				lists.Add(new ucStep_SPF_HFail());
				lists.Add(new ucStep_SPF_SFail());
			}
			else if (type is IMxLookup)
			{
				lists.Add(new ucStep_MX_Fail());
			}
			else if (type is ISenderConnection)
			{
				lists.Add(new ucStep_SMTP_Faill());
			}

			lists.Add(new ucStepModified());

			return lists.ToArray();
		}

		public IAlbeNixEmailFolder ParentFolder
		{
			get
			{
				return this._parentFolder;
			}
		}

		public Size MinPropertiesSize
		{
			get
			{
				return constWizardSize;
			}
		}

		public Size MinWizardSize
		{
			get
			{
				return constPropertySize;
			}
		}

        /// <summary>
        /// A new empty list on every read, so this component contributes no conditions; Actions
        /// below works the same way.
        /// </summary>
        public IEnumerable<ICondition> Conditions
        {
            get
            {
                return new List<ICondition>();
            }
        }

        public IEnumerable<IAction> Actions
        {
            get
            {
                return new List<IAction>();
            }
        }

        /// <summary>
        /// These members do nothing, and CreateOwnFolderTree reports false.
        /// </summary>
        public void RefreshRemoteObjects() { }
        
        public bool CreateOwnFolderTree { get { return false; } }

        public void CreateFolderTree() { }
		#endregion AlbeNix.Email.Admin.Common.IAlbeNixEmailComponent
	}
}
