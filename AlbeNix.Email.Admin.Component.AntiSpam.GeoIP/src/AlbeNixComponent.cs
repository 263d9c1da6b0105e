using System.Collections.Generic;
using System.Text;
using System.Drawing;
using QuariTo.AlbeNix.Email.Admin.Common;
using QuariTo.AlbeNix.Email.Resources;
using System.Reflection;
using QuariTo.Data.Common;
using QuariTo.AlbeNix.Email.Data.Common;

namespace QuariTo.AlbeNix.Email.Admin.Component
{
	/// <summary>
	/// Entry point of the country-based anti-spam plug-in. The console reads its folder, icons,
	/// licence flag and wizard pages from here.
	/// </summary>
	public class AlbeNixComponent : IAlbeNixEmailComponent
	{
		#region GlobalVariables

		//---------NAME-----------------
		private readonly string constComponentDisplayName = ResourceUtils.GetString("PP4_GEOIP_COMPONENT_NAME");
		private readonly string constComponentDisplayDescription = ResourceUtils.GetString("PP4_GEOIP_COMPONENT_DESC");
		private readonly bool constCanCreateSubFolders = false; //we don't want sub folders -- don't need subfolders for resource lists
		/// <summary>
		/// The parent is identified by its DLL file name, which is the value its Name property
		/// returns. This string must match that file name exactly.
		/// </summary>
		private readonly string constParentComponentName = "AlbeNix.Email.Admin.Component.AntiSpam.dll";

		//---------UI--------------
		//extras
		private readonly System.Drawing.Size constWizardSize = new Size(600,450);
		private readonly System.Drawing.Size constPropertySize = new Size(600,450);


		//---------Private vars------------------
		private IAlbeNixEmailInstallation _installation;
		private bool _licenseIsValid;
		private IAlbeNixEmailFolder _parentFolder;
		private ucBaseTaskpad _taskpad;
		private ucBaseTasklist _tasklist;
		private Image _componentIcon;
		private Xceed.SmartUI.Controls.TreeView.Node _parentNode;

		#endregion
		#region Constructors
		/// <summary>
		/// Constructor used for internal creation during initialsiation. Called by the initialisation methods in the installer
		/// </summary>
		/// <param name="installation"></param>
		public AlbeNixComponent(IAlbeNixEmailInstallation installation)
		{
			_installation = installation;
			// This constructor skips the licence check and leaves the parent folder and tree node
			// null.
			_licenseIsValid = true;
		}

		/// <summary>
		/// Constructor called by the Enumeration Method LoadComponents in the initialization phase
		/// </summary>
		/// <param name="installation"></param>
		/// <param name="parentNode"></param>
		public AlbeNixComponent(IAlbeNixEmailInstallation installation, Xceed.SmartUI.Controls.TreeView.Node parentNode)
		{
			_installation = installation;
            // Only these four licence editions enable the component. Any other edition leaves
            // LicenseIsValid false.
            _licenseIsValid = (_installation.License.Application == LicenseApplicationTypeEnum.AlbeNixEmail_Antispam ||
                               _installation.License.Application == LicenseApplicationTypeEnum.AlbeNixEmail_Enterprise ||
                               _installation.License.Application == LicenseApplicationTypeEnum.AlbeNixEmail_Server2010 ||
                               _installation.License.Application == LicenseApplicationTypeEnum.AlbeNixEmail_Server2012);
			_parentNode = parentNode;

			// The folder is registered every time this constructor runs. Sub-folders are turned
			// off through constCanCreateSubFolders.
			_parentFolder = AlbeNixComponentRegistrator.RegisterParentFolder(installation,
																					this,
																					constComponentDisplayName,
																					constComponentDisplayDescription,
																					constCanCreateSubFolders);
		}

		#endregion

		#region IAlbeNixEmailComponent Member

		/// <summary>
		/// returns the instance of the running installation client
		/// </summary>
		public IAlbeNixEmailInstallation Installation
		{
			get 
			{
				return _installation;
			}
		}

		/// <summary>
		/// the actual name of this class
		/// </summary>
		public string Name
		{
			get 
			{
				// This is the module file name, not the class name. Renaming the DLL changes the
				// key under which the skip-welcome setting is stored.
				return Assembly.GetExecutingAssembly().ManifestModule.Name;
			}
		}

		/// <summary>
		/// gives the link to the parent component, for example resource lists is below filters, which have there parent act On or Server filter
		/// </summary>
		public string ParentComponentName
		{
			get
			{
				return constParentComponentName; //always itself the AntiSpam component
			}
		}

		/// <summary>
		/// Dynamically loads the component icon as png and returns the image
		/// </summary>
		public Image ComponentIcon
		{
			get
			{
				// The icon is loaded once and cached. The resource name, including its space, must
				// match the embedded file exactly.
				if (this._componentIcon == null)
				{
					_componentIcon = Image.FromStream(Assembly.GetExecutingAssembly().GetManifestResourceStream("QuariTo.AlbeNix.Email.Admin.Component.Resources.Download Restricted.png"));
				}
				return _componentIcon;
			}
		}

        /// <summary>
        /// Gets a custom icon according to the given name. Returns null if the name is not supported.
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public Image GetCustomIcon(string name)
        {
            switch (name)
            {
                // "FOLDER" is the only name supported. Unlike ComponentIcon, a new Image is
                // created on every call.
                case "FOLDER":
                    {
                        return Image.FromStream(Assembly.GetExecutingAssembly().GetManifestResourceStream("QuariTo.AlbeNix.Email.Admin.Component.Resources.folder_16.bmp"));
                    }
            }
            return null;
        }

		/// <summary>
		/// Defines if the Component has an association with a folder. If this is true, then the component icon is displayed in the component list of the new report wizard.
		/// This wouldn't make sense for folder such as the server folder, alerts etc.
		/// </summary>
		public bool ShowComponentIcon
		{
			get
			{
				//We could show the Icon directly in the New Report wizard --> but think its more appropriate to show the Individual icons too.
				return true;
			}
		}

		

		/// <summary>
		/// the tree node with which this component is associated on the left hand side for its folder. Each component must have one or more tree nodes.
		/// </summary>
		public Xceed.SmartUI.Controls.TreeView.Node ParentNode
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
		/// flag that shows if the component should be shown and be active or not
		/// For e.g. if you didnt buy the license for comprehensive attachment control, the component will not be shown
		/// </summary>
		public bool LicenseIsValid
		{
			get
			{
				return _licenseIsValid;
			}		
		}
		#endregion

		#region Method (UI)

		/// <summary>
		/// taskpad is the right hand side when clicking on the folder node. With quick commands and options.
		/// </summary>
		/// <param name="statusbarEventHandler"></param>
		/// <param name="component"></param>
		/// <returns></returns>
		public ucBaseTaskpad GetDefaultTaskpad(StatusBarUpdateEventHandler statusbarEventHandler, IAlbeNixEmailComponent component)
		{
			//create the tasklist
			if (_taskpad == null)
			{
				_taskpad = new ucDefTaskpad(statusbarEventHandler);
			}
			return _taskpad;
		}

		/// <summary>
		/// tasklists are the right hand side when clicking on the parent component folder
        /// /*8.0.0 Removed the tasklists for resource lists. The user can create new resource lists from the filters themselves */
		/// </summary>
		/// <param name="statusbarEventHandler"></param>
		/// <param name="folder"></param>
		/// <returns></returns>
		public ucBaseTasklist GetDefaultTasklist(StatusBarUpdateEventHandler statusbarEventHandler, IAlbeNixEmailFolder folder)
		{
			//no tasklist as of 8.0.0	
			/* The only available wizard command in the taskpad area was to create filters inside resource lists. With PP800 these wizard commands are obsolete, since users are now able to 
			 * create resource lists directly from the ucfilter filter controls */
			return null;
		}

		/// <summary>
		/// First wizard can show a welcome image when launching the wizards in the taskpad
		/// </summary>
		/// <param name="alwaysSkipWelcome"></param>
		/// <returns></returns>
		public ucBaseWizard FirstWizardStep(bool alwaysSkipWelcome)
		{
			// Either the stored user choice or the caller's request skips the welcome page.
			if (LayoutUtils.SkipWelcomStepInWizard(Name) || alwaysSkipWelcome)
			{
				return new ucStep1();
			}
			else
			{
				return new ucStep0();
			}
		}

		/// <summary>
		/// The properties are the steps for adding a new component instance or editing one
		/// </summary>
		/// <param name="type"></param>
		/// <returns></returns>
		public ucBaseWizard[] GetPropertyPages(object type)
		{
			// The type argument is ignored. Pages are always ucStep1, ucStep2, ucStep3 and
			// ucStepModified, in that order.
			List<ucBaseWizard> retVal = new List<ucBaseWizard>();

				retVal.Add(new ucStep1());
				retVal.Add(new ucStep2());

			retVal.Add(new ucStep3());
			retVal.Add(new ucStepModified());

			return retVal.ToArray();
		}

		/// <summary>
		/// Returns the parent folder of this component
		/// </summary>
		public IAlbeNixEmailFolder ParentFolder
		{
			get 
			{
				return _parentFolder;
			}
		}

		public System.Drawing.Size MinPropertiesSize
		{
			get 
			{
				return constWizardSize;
			}
		}

		/// <summary>
		/// standard property pages for the Server Filter. If this properties are dialogs are changed, update ucfrmProperties in Server Filter AS WELL!!
		/// </summary>
		public System.Drawing.Size MinWizardSize
		{
			get 
			{
				return constPropertySize;
			}
		}
		#endregion
		#region Methods (Conditions and Actions)

		public IEnumerable<ICondition> Conditions
		{
			get
			{
                // A new empty list is returned on each call, so this component adds no conditions.
                // Actions below behave the same way.
                return new List<ICondition>() ;
			}
		}

		public IEnumerable<IAction> Actions
		{
			get
			{
                return new List<IAction>();
			}
		}

		public void RefreshRemoteObjects()
		{
		}

		
		/// <summary>
		/// Defines if a subfolder structure for this component can be created at all.
		/// This is another 4.0 change. Only components that have a "real" subfolder structure eg like sidewinder,comprehensive,antispam use the 
		/// ability to create subfolders of filters.
		/// Also listprocessing, AWL and BWL use subfolder trees but they are invisible to the user and are special cases for each, otherwise not important here
		/// </summary>
		public bool CreateOwnFolderTree
		{
			get { return false; }
		}

	
		 
		   

		public void CreateFolderTree()
		{
			//do nothing
		}

		#endregion


          
    }
}
