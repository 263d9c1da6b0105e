/*
 * Plugs the schedule component into the admin host through IAlbeNixEmailComponent, supplying its
 * name, icon, parent component, license state, taskpad, wizard steps and property pages. The
 * constructor that takes a tree node decides the license from the installation's application type
 * and registers the component's folder with AlbeNixComponentRegistrator. The other constructor
 * always marks the license valid and registers nothing, so ParentFolder stays null. The icon and
 * the taskpad are built on first use and cached. Wizard steps, property pages and the empty
 * condition and action lists are built fresh on every call.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Resources;
using System.Reflection;
using System.Windows.Forms;
using QuariTo.AlbeNix.Email.Admin.Common;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Resources;
using Xceed.SmartUI.Controls.TreeView;

namespace QuariTo.AlbeNix.Email.Admin.Component
{
    public class AlbeNixComponent : IAlbeNixEmailComponent
    {		

        /// <summary>
        /// Handed to the registrator so that the registered folder does not allow subfolders.
        /// </summary>
        private readonly bool constCanCreateSubFolders = false;
        private readonly string constComponentDisplayName = ResourceUtils.GetString("PP4_SCHEDULE_COMPONENT_NAME");
        private readonly string constComponentDisplayDescription = ResourceUtils.GetString("PP4_SCHEDULE_COMPONENT_DESC");

        private readonly string constParentComponentName = "AlbeNix.Email.Admin.Component.Options.dll";

        /// <summary>
        /// Both pairs hold 600 by 450, so MinPropertiesSize and MinWizardSize each yield Size(600,
        /// 450).
        /// </summary>
        private int constWizardHeight = 450;
        private int constWizardWidth = 600;

        private int constPropertyHeight = 450;
        private int constPropertyWidth = 600;

        IAlbeNixEmailInstallation _installation;
        bool _licenseIsValid;
        IAlbeNixEmailFolder _parentFolder;

        ucBaseTaskpad _taskpad;

        Image _componentIcon;
        Xceed.SmartUI.Controls.TreeView.Node _parentNode;

        /// <summary>
        /// Skips the license check and folder registration, so _parentNode and _parentFolder keep
        /// their null defaults.
        /// </summary>
        public AlbeNixComponent(IAlbeNixEmailInstallation installation)
        {
            this._installation = installation;
            _licenseIsValid = true;
        }

        public AlbeNixComponent(IAlbeNixEmailInstallation installation, Xceed.SmartUI.Controls.TreeView.Node parentNode)
        {
            this._installation = installation;
            // Only the eight application types listed here count as licensed; any other type gives
            // false. Installation and its License must be non-null, or this line throws.
            this._licenseIsValid = (_installation.License.Application == LicenseApplicationTypeEnum.gateway ||
                                    _installation.License.Application == LicenseApplicationTypeEnum.continuous ||
                                    _installation.License.Application == LicenseApplicationTypeEnum.professional ||
                                    _installation.License.Application == LicenseApplicationTypeEnum.professionalPlus ||
                                    _installation.License.Application == LicenseApplicationTypeEnum.ExchangeUsers ||
                                    _installation.License.Application == LicenseApplicationTypeEnum.ExchangeUsersPlus ||
                                    _installation.License.Application == LicenseApplicationTypeEnum.ExchangeUsersProfessional ||
                                    _installation.License.Application == LicenseApplicationTypeEnum.ExchangeUsersProfessionalPlus);
            this._parentNode = parentNode;
            
            // Runs after every field is set, because the registrator receives this instance. The
            // folder it returns is cached and served by ParentFolder.
            this._parentFolder = AlbeNixComponentRegistrator.RegisterParentFolder(installation, this, constComponentDisplayName, constComponentDisplayDescription, constCanCreateSubFolders);
        }

        public IAlbeNixEmailInstallation Installation
        {
            get 
            {
                return _installation;
            }
        }

        public string Name
        {
            get
            {
                // For a single-module assembly, the first module's Name is the assembly's file
                // name. FirstWizardStep also uses it as the key for the skip-welcome setting.
                Module module = Assembly.GetExecutingAssembly().GetModules()[0];
                return module.Name;
            }
        }

        public string ParentComponentName 
        {
            get
            {
                return constParentComponentName;
            }
        }

        public Image ComponentIcon
        {
            get
            {
                // The bitmap is read from the embedded resource only once; later calls return the
                // same Image object.
                if (_componentIcon == null)
                {
                    _componentIcon = Image.FromStream(Assembly.GetExecutingAssembly().GetManifestResourceStream("QuariTo.AlbeNix.Email.Admin.Component.Resources.Schedules16.bmp"));
                }
                return _componentIcon;
            }
        }

        public Image GetCustomIcon(string name)
        {
            // Unlike ComponentIcon, this builds a new Image on every call. Only the exact string
            // "FOLDER" matches; any other name returns null.
            switch (name)
            {
                case "FOLDER":
                    return Image.FromStream(Assembly.GetExecutingAssembly().GetManifestResourceStream("QuariTo.AlbeNix.Email.Admin.Component.Resources.folder_16.bmp"));
            }
            return null;
        }

        public bool ShowComponentIcon
        {
            get
            {
                return true;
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

        public bool LicenseIsValid
        {
            get
            {
                return _licenseIsValid;
            }
        }

        public ucBaseTaskpad GetDefaultTaskpad(StatusBarUpdateEventHandler statusbarEventHandler, IAlbeNixEmailComponent component)
        {
            // The first caller's handler is kept. Later calls ignore both arguments and return the
            // cached taskpad.
            if (_taskpad == null)
            {
                _taskpad = new ucDefTaskpad(statusbarEventHandler);
            }

            return _taskpad;
        }

        public ucBaseTasklist GetDefaultTasklist(StatusBarUpdateEventHandler statusbarEventHandler, IAlbeNixEmailFolder folder)
        {
            
            // This component has no task list.
            return null;

        }

        public ucBaseWizard FirstWizardStep(bool alwaysSkipWelcome)
        {
            // Either the stored layout setting for this component or the caller's flag skips the
            // welcome page ucStep0.
            if (LayoutUtils.SkipWelcomStepInWizard(this.Name) || alwaysSkipWelcome)
            {
                return new ucStep1();
            }
            else
            {
                return new ucStep0();
            }
        }

        public ucBaseWizard[] GetPropertyPages(object type)
        {
            List<ucBaseWizard> pages = new List<ucBaseWizard>();

            // The type argument has to be a boxed ScheduleTypeEnum, or the cast throws. Only Normal
            // schedules get the ucStep1 page.
            ScheduleTypeEnum scheduleType = (ScheduleTypeEnum)(type);
            // Example: Normal yields ucStep1, ucStep2 and ucStepModified. Any other type yields
            // only ucStep2 and ucStepModified.
            if(scheduleType == ScheduleTypeEnum.Normal)
               pages.Add(new ucStep1());
            pages.Add(new ucStep2());
            pages.Add(new ucStepModified());

            return pages.ToArray();
        }

		public IAlbeNixEmailFolder ParentFolder
		{
			get
			{
				return _parentFolder; 
			}
		}

        public Size MinPropertiesSize
        {
            get 
            {
                return new Size(constWizardWidth, constWizardHeight);
            }
        }

        public Size MinWizardSize
        {
            get
            {
                return new Size(constPropertyWidth, constPropertyHeight);
            }
        }

        /// <summary>
        /// A new empty list on each call, so this component contributes no conditions and no
        /// actions.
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

        public void RefreshRemoteObjects()
        {
        }
        
        /// <summary>
        /// Returning false goes with the empty CreateFolderTree below, so this component never
        /// builds a tree of its own.
        /// </summary>
        public bool CreateOwnFolderTree
        {
            get
            {
                return false;
            }
        }

        public void CreateFolderTree()
        {
            return;
        }
    }
}
