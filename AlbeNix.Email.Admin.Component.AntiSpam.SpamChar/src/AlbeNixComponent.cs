/*
 * Plugs the spam-character settings into the admin console as a component whose parent is the
 * anti-spam component. The two-argument constructor checks the license and registers a folder,
 * which ParentFolder later returns. The one-argument constructor does neither: it treats the
 * license as valid and leaves the folder and node null. The console then asks the component for an
 * icon, a cached default taskpad and property pages. The tasklist and wizard hooks return null,
 * and the condition and action hooks return empty lists.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Reflection;
using System.Drawing;
using QuariTo.AlbeNix.Email.Admin.Common;
using Xceed.SmartUI.Controls.TreeView;
using QuariTo.AlbeNix.Email.Resources;
using System.Windows.Forms;
using QuariTo.AlbeNix.Email.Data.Common;

namespace QuariTo.AlbeNix.Email.Admin.Component
{
    public class AlbeNixComponent : IAlbeNixEmailComponent
    {
        /// <summary>
        /// Passed to the folder registration so that the registered folder does not allow
        /// sub-folders.
        /// </summary>
        private readonly bool constCanCreateSubFolders = false;
        private readonly string constComponentDisplayName = ResourceUtils.GetString("PP4_ANTISPAM_COMPONENT_FOLDER_SPAMCHAR_NAME");
        private readonly string constComponentDisplayDescription = ResourceUtils.GetString("PP4_ANTISPAM_COMPONENT_FOLDER_SPAMCHAR_DESC");
        /// <summary>
        /// File name of the parent component's assembly, returned by ParentComponentName.
        /// </summary>
        private readonly string constParentComponentName = "AlbeNix.Email.Admin.Component.AntiSpam.dll";
        private readonly System.Drawing.Size constWizardSize = new Size(600, 450);
        private readonly System.Drawing.Size constPropertySize = new Size(600, 450);

        private IAlbeNixEmailInstallation _installation;
        private bool _licenseIsValid;        
        private IAlbeNixEmailFolder _parentFolder;
        private ucBaseTaskpad _taskpad;
        private ucBaseTasklist _tasklist;
        /// <summary>
        /// Cache for ComponentIcon, filled the first time the property is read.
        /// </summary>
        private Image _componentIcon;

        private Xceed.SmartUI.Controls.TreeView.Node _parentNode;

        public AlbeNixComponent(IAlbeNixEmailInstallation installation)
        {
            _installation = installation;
            // No license check here, so LicenseIsValid reports true. ParentFolder stays null, and
            // ParentNode stays null until it is assigned.
            _licenseIsValid = true;
            
        }

        public AlbeNixComponent(IAlbeNixEmailInstallation installation, Xceed.SmartUI.Controls.TreeView.Node parentNode)
        {
            _installation = installation;
            // Only these four application types make the license valid; any other type makes
            // LicenseIsValid false.
            _licenseIsValid = _installation.License.Application == LicenseApplicationTypeEnum.AlbeNix || _installation.License.Application == LicenseApplicationTypeEnum.AlbeNixPlatinum || _installation.License.Application == LicenseApplicationTypeEnum.AlbeNix_OEM || _installation.License.Application == LicenseApplicationTypeEnum.AlbeNixGateway;
            _parentNode = parentNode;
            // Registers this component's folder under the localized name and description; the
            // folder returned here is what ParentFolder exposes.
            _parentFolder = QuariTo.AlbeNix.Email.Admin.Common.AlbeNixComponentRegistrator.RegisterParentFolder(installation, this, constComponentDisplayName, constComponentDisplayDescription, constCanCreateSubFolders);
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
                // Yields the manifest module file name of the assembly this code runs in.
                return Assembly.GetExecutingAssembly().ManifestModule.Name;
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
                if (_componentIcon == null)
                {                    
                    // Loaded once from the embedded bitmap; later reads return the same Image
                    // instance.
                    _componentIcon = Image.FromStream( Assembly.GetExecutingAssembly().GetManifestResourceStream("QuariTo.AlbeNix.Email.Admin.Component.Resources.Spam Configuration.bmp") );
                }                
                return _componentIcon;
            }
        }

        public Image GetCustomIcon(string name)
        {
            // Only "FOLDER" is recognised and each such call decodes a new Image; any other name
            // yields null.
            switch (name)
            {
                case "FOLDER":                    
                    return Image.FromStream(Assembly.GetExecutingAssembly().GetManifestResourceStream("QuariTo.AlbeNix.Email.Admin.Component.Resources.folder_16.bmp"));
            }

            return null;
        }

        public bool ShowComponentIcon { get { return true; } }

        public Xceed.SmartUI.Controls.TreeView.Node ParentNode 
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
            // Built on the first call only, so a status-bar handler passed on a later call is
            // ignored, and the component argument is not used.
            if (_taskpad == null)
            {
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
            // Always returns three pages: one chosen by type, then the category page and the
            // modified page. An object implementing ISpamCharComponentList gets ucStep_SpamComp64
            // first; anything else, including null, gets ucStep_SpamLanguages.
            List<ucBaseWizard> returnVal = new List<ucBaseWizard>();

            /* Spam component properties */
            if (type is ISpamCharComponentList) {
              returnVal.Add(new ucStep_SpamComp64());
            /* Spam language properties */
            } else {
              returnVal.Add(new ucStep_SpamLanguages());
            }
            returnVal.Add(new ucStepSpamCategory());
            returnVal.Add(new ucStepModified());            
            return returnVal.ToArray();
        }
                
        public IAlbeNixEmailFolder ParentFolder
        {
            get { return _parentFolder; }
        }

        public Size MinPropertiesSize
        {
            get { return constWizardSize; }
        }
        public Size MinWizardSize
        {
            get { return constPropertySize; }
        }

		public IEnumerable<ICondition> Conditions
		{
			// Returns a fresh empty list on each read, so this component contributes no
			// conditions; Actions below does the same for actions.
			get { return new List<ICondition>(); }
		}

		public IEnumerable<IAction> Actions
		{
			get { return new List<IAction>(); }
		}

	    #endregion

        #region IAlbeNixEmailComponent Members


        public void RefreshRemoteObjects()
        {
			//Noop
        }

        /// <summary>
        /// Reports false, and CreateFolderTree below is empty, so this component builds no folder
        /// tree of its own.
        /// </summary>
        public bool CreateOwnFolderTree
        {
            get { return false; }
        }

        public void CreateFolderTree()
        {            
        }

        #endregion
    }
}
