using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Drawing;
using Xceed.SmartUI.Controls.TreeView;
using QuariTo.AlbeNix.Signatures.Admin.Common;
using QuariTo.AlbeNix.Signatures.Resources;

namespace QuariTo.AlbeNix.Signatures.Admin.Component
{
    ///<summary>
    /// AlbeNixComponent class
    ///</summary>
    public class AlbeNixComponent : IAlbeNixSignaturesComponent
    {
        private readonly string constParentComponentName;
        private readonly string constComponentDisplayName = ResourceUtils.GetString("PP4_TEMPLATES_COMPONENT_NAME");
        private readonly string constComponentDisplayDescription = ResourceUtils.GetString("PP4_TEMPLATES_COMPONENT_DESC");
        private readonly bool constCanCreateSubFolders = true;
        /// <summary>
        /// 600 by 450 pixels, the same as constPropertySize.
        /// </summary>
        private readonly Size constWizardSize = new Size(600, 450);
        private readonly Size constPropertySize = new Size(600, 450);
        private IAlbeNixSignaturesInstallation _installation;
        private bool _licenseIsValid;
        private IAlbeNixSignaturesFolder _parentFolder;
                
        private ucBaseTaskpad _taskpad = null;

        private System.Drawing.Image _componentIcon = null;

        private Node _parentNode = null;


        #region Constructors


        //component
        public AlbeNixComponent(IAlbeNixSignaturesInstallation installation)
        {
            _installation = installation;
            // The license is always set to valid here, so ShowComponentIcon is always true.
            _licenseIsValid = true;            
        }

        //parentFolder
        public AlbeNixComponent(IAlbeNixSignaturesInstallation installation,Node parentNode)
        {
            _installation = installation;
            _licenseIsValid = true;
            _parentNode = parentNode;
            // The component passes itself to the registrator, so _installation and _parentNode are
            // assigned first and are already readable through Installation and ParentNode during
            // registration.
            _parentFolder = AlbeNixComponentRegistrator.RegisterParentFolder(installation, this, constComponentDisplayName, constComponentDisplayDescription, constCanCreateSubFolders);
            // The name and description are assigned on the returned folder as well as passed to
            // the registrator.
            _parentFolder.Name = constComponentDisplayName;
            _parentFolder.Description = constComponentDisplayDescription;            
        }

        #endregion

        #region IAlbeNixSignaturesComponent Members
        /// <summary>
        /// Gets the Installation records
        /// </summary>
        public IAlbeNixSignaturesInstallation Installation
    {
        get { return _installation; }
    }

        /// <summary>
        /// gets the component's module name
        /// </summary>
        public string Name
        {
            get
            {
                // This is the file name of this assembly's manifest module, and it is also the key
                // passed to LayoutUtils when deciding whether to skip the welcome step.
                return System.Reflection.Assembly.GetExecutingAssembly().ManifestModule.Name;
            }
        }

        /// <summary>
        /// gets the parent component name
        /// </summary>
        public string ParentComponentName
        {
            get { return constParentComponentName; }
        }

        /// <summary>
        /// gets the component's icon
        /// </summary>
        public Image ComponentIcon
        {
            get
            {
                if (_componentIcon == null)
                {
                    // Resolved once and cached for all later calls. The stream is left open
                    // because a GDI+ image needs its source stream for the image's lifetime. The
                    // resource name must match the embedded file's full manifest name, or the
                    // stream is null and loading fails.
                    _componentIcon = Image.FromStream(System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("QuariTo.AlbeNix.Signatures.Admin.Component.Resources.Templates16.bmp"));
                }
                
                return _componentIcon;
            }
        }

        /// <summary>
        /// custom icons for each treenode
        /// </summary>
        public Image GetCustomIcon(string name)
        {
            switch (name)
            {
                case "FOLDER":
                    // Loads a new image on every call with no caching. Only "FOLDER" is
                    // recognised, and any other name, including null, returns null.
                    return Image.FromStream(System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("QuariTo.AlbeNix.Signatures.Admin.Component.Resources.folder_16.bmp"));
                default:
                    return null;
            }
}
        /// <summary>
        /// gets whether to show the component icon in the treeview
        /// </summary>
        public bool ShowComponentIcon
        {
            get { return _licenseIsValid; }
        }

        /// <summary>
        /// gets/sets the parent node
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
        /// gets whether the license is valid for this component
        /// </summary>
        public bool LicenseIsValid
        {
            get { return _licenseIsValid; }
        }

        /// <summary>
        /// gets the component's loaded taskpad object
        /// </summary>
        public ucBaseTaskpad GetDefaultTaskpad(StatusBarUpdateEventHandler statusbarEventHandler, IAlbeNixSignaturesComponent component)
        {
            if (_taskpad == null)
            {                
                // Only the first call creates the taskpad. Later calls return that same instance
                // and ignore the handler passed to them.
                _taskpad = new ucDefTaskpad(statusbarEventHandler);
            }
            
            return _taskpad;
        }

        /// <summary>
        /// gets the component's tasklist object; this component has none
        /// </summary>
        public ucBaseTasklist GetDefaultTasklist(StatusBarUpdateEventHandler statusbarEventHandler, IAlbeNixSignaturesFolder folder)
        {
            // This component has no tasklist, so callers always receive null.
            return null;
        }


        /// <summary>
        /// gets the first step of the new folder wizard.
        /// </summary>
        public ucBaseWizard FirstWizardStep(bool alwaysSkipWelcome)
        {
            // The welcome step ucStep0 is shown unless the layout setting for this module or the
            // caller asks to skip it. In that case the wizard starts at ucStep1.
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
        /// gets the custom property windows for this component type
        /// </summary>
        public ucBaseWizard[] GetPropertyPages(Object type)
        {
            List<ucBaseWizard> retVal = new List<ucBaseWizard>();
            // Only a string equal to "SETTINGS" (ordinal, case-sensitive) gives the merge-fields
            // page. Any other value, including null, gives steps 1 to 3.
            if (type is string && type.ToString().Equals("SETTINGS"))
            {
                retVal.Add(new ucStepMergeFields());
            }
            else
            {
                retVal.Add(new ucStep1());
                retVal.Add(new ucStep2());
                retVal.Add(new ucStep3());
            }
            
            // Pages appear in the order they are added, so ucStepModified is always the last page.
            retVal.Add(new ucStepModified());

            return retVal.ToArray();
        }

        /// <summary>
        /// gets the main folder for this component
        /// </summary>
        public IAlbeNixSignaturesFolder ParentFolder
        {
            get { return _parentFolder; }
        }

        /// <summary>
        /// gets the minimum size for this component's Property window
        /// </summary>
        public Size MinPropertiesSize
        {
            get
            {
                return constWizardSize;
            }
        }

        /// <summary>
        /// gets the minimum size for this component's Wizard window
        /// </summary>
        public Size MinWizardSize
        {
            get
            {
                return constPropertySize;
            }
        }

        /// <summary>
        /// Action to  perform when refresh is clicked
        /// </summary>
        public void RefreshRemoteObjects()
        {
        }

        /// <summary>
        /// Does this folder need a custom folder tree?
        /// </summary>
        public bool CreateOwnFolderTree
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Creates the folder  tree
        /// </summary>
        public void CreateFolderTree()
        {
        }

        #endregion

    }
}
