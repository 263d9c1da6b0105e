using System.Drawing;
using System.Reflection;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;

using QuariTo.AlbeNix.Email.Admin.Common;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.Data.Common;

using QuariTo.AlbeNix.Email.Resources;

using Xceed.SmartUI.Controls.TreeView;

namespace QuariTo.AlbeNix.Email.Admin.Component
{
    /// <summary>
    /// Summary description for AlbeNixComponent.
    /// </summary>
    public class AlbeNixComponent : IAlbeNixEmailComponent
    {
        #region Implementerar IAlbeNixEmailComponent

        /// <summary>
        /// Name of the component that will appear in the console tree.
        /// </summary>
        private readonly string constComponentDisplayName = ResourceUtils.GetString("PP4_ANTISPAM_COMPONENT_FOLDER_BAYESIAN_NAME");

        /// <summary>
        /// Same as the component display name.
        /// </summary>
        private readonly string constComponentDisplayDescription = ResourceUtils.GetString("PP4_ANTISPAM_COMPONENT_FOLDER_BAYESIAN_DESC");

        /// <summary>
        /// If this component is able to create subfolders.
        /// </summary>
        private readonly bool constCanCreateSubFolders = false;

        /// <summary>
        /// The assembly that will add the folder as child to its folder
        /// </summary>
        private readonly string constParentComponentName = "AlbeNix.Email.Admin.Component.AntiSpam.dll";       

        /// <summary>
        /// Minimum size of the wizard window
        /// </summary>
        private readonly Size constWizardSize = new Size(600, 450);

        /// <summary>
        /// Minimum size of the properties window
        /// </summary>
        private readonly Size constPropertySize = new Size(600, 450);

        /// <summary>
        /// A reference to the AlbeNix email installation object.
        /// </summary>
        private IAlbeNixEmailInstallation _installation;

        /// <summary>
        /// Indicated if the license is OK for this component.
        /// </summary>
        private bool _licenseIsValid;

        /// <summary>
        /// A reference to the parent folder.
        /// </summary>
        private IAlbeNixEmailFolder _parentFolder;

        /// <summary>
        /// Reference to the task pad
        /// </summary>
        private ucBaseTaskpad _taskpad;
        
        /// <summary>
        /// Reference to the task list
        /// </summary>
        private ucBaseTasklist _tasklist;

        /// <summary>
        /// Holds the component icon once it has been retreived for the first time.
        /// </summary>
        private Image _componentIcon;

        /// <summary>
        /// Keep track of the parent node in the console tree.
        /// </summary>
        private Node _parentNode;

        /// <summary>
        /// Returns IAlbeNixEmailInstallation object.
        /// </summary>
        public IAlbeNixEmailInstallation Installation
        {
            get { return _installation; }
        }

        /// <summary>
        /// Get the name of the component
        /// </summary>
        public string Name
        {
            // The component is identified by the file name of its own assembly module.
            get { return System.Reflection.Assembly.GetExecutingAssembly().ManifestModule.Name; }
        }

        /// <summary>
        /// Get the parent component name
        /// </summary>
        public string ParentComponentName
        {
            get { return constParentComponentName; }
        }

        /// <summary>
        /// Retrieves the component icon for  this component.
        /// </summary>
        /// <value></value>
        public Image ComponentIcon
        {
            get
            {
                // The icon is loaded once and then cached. GetCustomIcon, by contrast, loads a new
                // image on every call.
                if (_componentIcon == null)
                {
                    _componentIcon = Image.FromStream(Assembly.GetExecutingAssembly().GetManifestResourceStream("QuariTo.AlbeNix.Email.Admin.Component.Resources.Data Green Filter.bmp"));
                }
                return _componentIcon;
            }
        }

        public Image GetCustomIcon(string name)
        {
            switch (name)
            {
                case "FOLDER":
                    return System.Drawing.Image.FromStream(System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("QuariTo.AlbeNix.Email.Admin.Component.Resources.folder_16.bmp"));
            }
            return null;
        }

        /// <summary>
        /// If the component icon will be displayed or not. This will depend on level settings (if any)
        /// </summary>
        /// <value></value>
        public bool ShowComponentIcon
        {
            get
            {
                return true;                                
            }
        }

        /// <summary>
        /// Returns the Node of where the component is added or should be added
        /// </summary>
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
        /// This boolean tells other objects if this component license is valid or not
        /// </summary>
        public bool LicenseIsValid
        {
            get { return _licenseIsValid; }
        }

        /// <summary>
        /// Get the task pad that will appear when the parent folder is selected in the console tree
        /// </summary>
        /// <param name="statusbarEventHandler"></param>
        /// <param name="component"></param>
        /// <returns></returns>
        /// <remarks>
        /// If you need access to the taskpad you can simply do like this:
        ///     In this example _taskpad is the instance of ucBaseTaskpad.
        ///     This approach won't work if the component is more than one level deep. (folder -> subfolder -> items)
        ///     Use statusbarEventHandler to bubble up from multiple component levels
        /// 
        /// if (_taskpad == null)
        /// {
        ///      component.GetDefaultTaskpad
        /// }
        /// else
        /// {
        ///      return _taskpad;
        /// }
        /// </remarks>
        public ucBaseTaskpad GetDefaultTaskpad(StatusBarUpdateEventHandler statusbarEventHandler, IAlbeNixEmailComponent component)
        {
            if (_taskpad == null)
            {
                _taskpad = new ucDefTaskpad(statusbarEventHandler);
            }
            return _taskpad;
        }

        /// <summary>
        /// Get the task list that will appear when the parent folder is selected in the console tree
        /// </summary>
        /// <param name="statusbarEventHandler"></param>
        /// <param name="folder"></param>
        /// <returns></returns>
        public ucBaseTasklist GetDefaultTasklist(StatusBarUpdateEventHandler statusbarEventHandler, IAlbeNixEmailFolder folder)
        {
            return null;
        }

        /// <summary>
        /// Returns the first wizard step. This is needed to print the wizard output
        /// as html in the user details window. All following steps will be retrived
        /// dynamically by the parent step. Depending on selections.
        /// </summary>
        /// <returns></returns>
        public ucBaseWizard FirstWizardStep(bool alwaysSkipWelcome)
        {
            return null;
        }

        /// <summary>
        /// Used to get only the data collection property pages from an item specific component
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public ucBaseWizard[] GetPropertyPages(object type)
        {
            // The property pages appear in this order: the Bayesian settings first, then the
            // modified page.
            List<ucBaseWizard> list = new List<ucBaseWizard>();
            
            list.Add(new ucStep_Bayesian());
            list.Add(new ucStepModified());

            return list.ToArray();
        }

        /// <summary>
        /// Holds the parent folder for this folder
        /// </summary>
        public IAlbeNixEmailFolder ParentFolder
        {
            get { return _parentFolder; }
        }

        /// <summary>
        /// This shoud return the minimum size that a standard wizard should have.
        /// </summary>
        public Size MinPropertiesSize
        {
            // MinPropertiesSize returns the wizard size and MinWizardSize returns the property
            // size. Both are currently 600x450, so the swap has no visible effect.
            get { return constWizardSize; }
        }
        
        /// <summary>
        /// This shoud return the minimum size that a standard wizard should have.
        /// </summary>
        public Size MinWizardSize
        {
            get { return constPropertySize; }
        }

        public IEnumerable<ICondition> Conditions
        {
            // This folder supplies no conditions or actions, and each call returns a new empty
            // list.
            get { return new List<ICondition>(); }
        }

        public IEnumerable<IAction> Actions
        {
            get { return new List<IAction>(); }
        }

        #endregion Implementerar IAlbeNixEmailComponent

        #region IAlbeNixEmailComponent's members

        /// <summary>
        /// This is called by DefTask pad event (and here)
        /// In this case nothing need to be done.
        /// </summary>
        public void RefreshRemoteObjects()
        {
            // Dont need to do anything because the folder has no items.
        }

        public bool CreateOwnFolderTree
        {
            get { return false; }
        }

        public void CreateFolderTree()
        {
        }


        #endregion

        /// <summary>
        /// This constructor treats the license as valid without checking it and registers no parent
        /// folder.
        /// </summary>
        public AlbeNixComponent(IAlbeNixEmailInstallation installation)
        {
            _installation = installation;
            _licenseIsValid = true;
        }

        public AlbeNixComponent(IAlbeNixEmailInstallation installation, Node parentNode)
        {            
            _installation = installation;

            // Only Pipe, Admin, Enterprise and Gateway licenses enable this component.
            _licenseIsValid = _installation.License.Application == LicenseApplicationTypeEnum.AlbeNixPipe
                || _installation.License.Application == LicenseApplicationTypeEnum.AlbeNixAdmin
                || _installation.License.Application == LicenseApplicationTypeEnum.AlbeNixEnterprise
                || _installation.License.Application == LicenseApplicationTypeEnum.AlbeNixGateway;

            _parentNode = parentNode;                 

            // Registration happens last, after the node and the license flag are set, because it
            // receives this instance.
            _parentFolder = AlbeNixComponentRegistrator.RegisterParentFolder(installation, this, constComponentDisplayName, constComponentDisplayDescription, constCanCreateSubFolders);
        }
    }
}
