/*
 * Builds the admin-console component for monitoring folders. It supplies its name, icons, wizard
 * steps, property pages and task panes, and it mirrors the stored monitoring-folder hierarchy as
 * tree nodes. The two-argument constructor checks the license and registers the component's parent
 * folder. CreateFolderTree then walks the folder table recursively from the root and hangs one
 * node per folder under ParentNode, so ParentNode must be set before it runs. RefreshRemoteObjects
 * asks the remote monitoring-folder service on the installation's computer to reload.
 */
using System.Collections.Generic;
using System.Text;
using QuariTo.AlbeNix.Email.Admin.Common;
using System.Reflection;			//Used for getting the executing assembly
using System.Windows.Forms;
using System.Drawing;
using QuariTo.AlbeNix.Email.Monitoring.Folders;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.Common;
using QuariTo.AlbeNix.Email.Resources;
using QuariTo.AlbeNix.Email.Common;
using QuariTo.AlbeNix.Email.Common.Settings;
using Xceed.SmartUI.Controls.TreeView;
using Xceed.SmartUI;

namespace QuariTo.AlbeNix.Email.Admin.Component
{
    public class AlbeNixComponent : IAlbeNixEmailComponent
    {
        /// <summary>
        /// Passed at registration, so the registered parent folder reports that folders cannot be
        /// created under it.
        /// </summary>
        private readonly bool constCanCreateSubFolders = false;
        private readonly string constComponentDisplayName = ResourceUtils.GetString("PP4_FOLDERS_COMPONENT_NAME");
        private readonly string constComponentDisplayDescription = ResourceUtils.GetString("PP4_FOLDERS_COMPONENT_DESC");
        /// <summary>
        /// Both sizes are 600 by 450, so the wizard and the property pages get the same minimum
        /// size.
        /// </summary>
        private readonly Size constWizardSize = new System.Drawing.Size(600, 450);
        private readonly Size constPropertySize = new System.Drawing.Size(600, 450);

        public AlbeNixComponent(IAlbeNixEmailInstallation installation)
        {
            this._installation = installation;
            // Without a parent node there is no license check and no folder registration, and the
            // license is simply treated as valid.
            this._licenseIsValid = true;
        }

        public AlbeNixComponent(IAlbeNixEmailInstallation installation, Node parentNode)
        {
            this._installation = installation;
            // The license is valid only for Monitoring or one of the five PolicyEnforcement
            // application types; any other value disables it.
            this._licenseIsValid =
                _installation.License.Application == LicenseApplicationTypeEnum.Monitoring ||
                _installation.License.Application == LicenseApplicationTypeEnum.PolicyEnforcementSite ||
                _installation.License.Application == LicenseApplicationTypeEnum.PolicyEnforcementPoint ||
                _installation.License.Application == LicenseApplicationTypeEnum.PolicyEnforcementMultiportPoint ||
                _installation.License.Application == LicenseApplicationTypeEnum.PolicyEnforcementNetworkPoint ||
                _installation.License.Application == LicenseApplicationTypeEnum.PolicyEnforcementNetworkMultiportPoint;
            this._parentNode = parentNode;
            // Registration runs last, after the installation, license flag and parent node are
            // set, and its result becomes ParentFolder.
            this._parentFolder = AlbeNixComponentRegistrator.RegisterParentFolder(installation, this, 
                constComponentDisplayName, constComponentDisplayDescription, constCanCreateSubFolders);
        }

        #region IAlbeNixEmailComponent Members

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
                // Takes the file name of this assembly's manifest module, which also serves as the
                // key for the skip-welcome layout setting in FirstWizardStep.
                return Assembly.GetExecutingAssembly().ManifestModule.Name;
            }
        }

        public Image ComponentIcon
        {
            get 
            {
                // Loads the embedded bitmap on first access and reuses that same Image on later
                // calls.
                if (_componentIcon == null)
                {
                    _componentIcon = Image.FromStream(Assembly.GetExecutingAssembly().GetManifestResourceStream("QuariTo.AlbeNix.Email.Admin.Component.Resources.Email Inbox Spam.bmp"));
                }
                return _componentIcon;
            }
        }

        public Image GetCustomIcon(string name)
        {
            switch (name)
            {
                case "FOLDER":
                    // A new Image is created on every call, and any name other than "FOLDER"
                    // returns null.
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

        public string ParentComponentName
        {
            get { return null; }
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
            // The first call creates the taskpad and later calls return that same instance, so it
            // stays wired to the first status-bar handler.
            if (_taskpad == null)
            {
                _taskpad = new ucDefTaskpad(statusbarEventHandler);
            }
            return _taskpad;
        }

        public ucBaseTasklist GetDefaultTasklist(StatusBarUpdateEventHandler statusbarEventHandler, IAlbeNixEmailFolder folder)
        {
            if (_tasklist == null)
            {
                _tasklist = new ucDefTasklist(statusbarEventHandler);
            }
            return _tasklist;
        }

        public ucBaseWizard FirstWizardStep(bool alwaysSkipWelcome)
        {
            // The welcome step ucStep0 is shown only when neither the stored layout setting nor
            // the caller asks to skip it.
            if (LayoutUtils.SkipWelcomStepInWizard(Name) || alwaysSkipWelcome)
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
            // Each call builds six new page instances, and the list order is the order of the
            // pages.
            List<ucBaseWizard> wizardList = new List<ucBaseWizard>
            {
                new ucStep1(),
                new ucStep2(),
                new ucStep3(),
                new ucStep4(),
                new ucStepMonitorSecurity(),
                new ucStepModified()
            };
            return wizardList.ToArray();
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

        public IEnumerable<ICondition> Conditions
        {
            get
            {
                // Each call returns a new empty list, so this component contributes no conditions.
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
            // Any exception from connecting or from Reload is caught and discarded, so a failed
            // refresh returns normally.
            try
            {
                //Reload the Monitoring folders.
                IMonitoringFolderItems monItems =
                    (IMonitoringFolderItems)RemoteUtils.Connect(this.Installation.Computer,
                                            typeof(MonitoringFolderItems),
                                            Settings.Default.UseNetSecurity);
                monItems.Reload();
            }
            catch
            {
            }
        }
        #endregion

        #region Private methods

        private IAlbeNixEmailInstallation _installation;
        private bool _licenseIsValid;
        private IAlbeNixEmailFolder _parentFolder;
        private Node _parentNode;

        #region Task panes

        private ucBaseTaskpad _taskpad;
        private ucBaseTasklist _tasklist;

        #endregion

        #region Icons range folders

        private Image _componentIcon;


        #endregion

        public bool CreateOwnFolderTree
        {
            get { return true; }
        }

        public void CreateFolderTree()
        {
            // The table is opened on the configuration pipe and disposed only after the whole
            // recursive walk has finished.
            using (TableMonitoringFolder tmf = new TableMonitoringFolder(_installation, _installation.AlbeNixComputer.Pipes.Configuration))
            {
                // A null parent selects the folders whose parent id is null, which are the
                // top-level folders.
                CreateSubFolders(tmf, null);
            }
        }

        private void CreateSubFolders(TableMonitoringFolder tmf,IAlbeNixEmailMonitoringFolder parentFolder)
        {
            // The walk is depth first: each folder's whole subtree is built before its next
            // sibling.
            foreach (IMonitoringFolder monFolder in tmf.GetMonitoringFolderByParentId(parentFolder != null ? parentFolder.Id : (int?)null))
            {
                Node newNode = new Node();
                // Adds a new copy of the folder icon for every node. If the list already holds 3
                // images, this one lands at index 3, which is Count - 1 on the next line.
                this.ParentNode.ParentSmartControl.ItemsImageList.Images.Add(GetCustomIcon("FOLDER"));
                newNode.Text = monFolder.Name;
                newNode.ImageIndex = ParentNode.ParentSmartControl.ItemsImageList.Images.Count - 1;
                // The Tag holds the folder wrapper, and the recursive call below reads that
                // wrapper's Id and ParentNode.
                newNode.Tag = new AlbeNixEmailMonitoringFolder(this, monFolder, newNode);

                // Top-level folders attach to the component's ParentNode, and child folders attach
                // to the node reported by their parent wrapper.
                if (parentFolder == null)
                    ParentNode.Items.Add(newNode);
                else
                    parentFolder.ParentNode.Items.Add(newNode);

                CreateSubFolders(tmf, (AlbeNixEmailMonitoringFolder)newNode.Tag);
            }
        }

        #endregion
    }
}
