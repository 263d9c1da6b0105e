/*
 * Plugs an options component into the e-mail admin console by implementing IAlbeNixEmailComponent.
 * Its name and description come from resource strings, its icon from an embedded bitmap, and it
 * has one shared default taskpad. Tasklists, wizards and property pages come back null, and
 * conditions and actions come back as empty lists. The two-argument constructor registers a parent
 * folder through AlbeNixComponentRegistrator. The one-argument constructor leaves ParentNode and
 * ParentFolder null. LicenseIsValid is set true by both constructors and has no setter.
 */
namespace QuariTo.AlbeNix.Email.Admin.Component
{
    using Common;
    using Data.Common;
    using Resources;
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Reflection;
    using Xceed.SmartUI.Controls.TreeView;

    // Type: QuariTo.AlbeNix.Email.Admin.Component.AlbeNixComponent
    public class AlbeNixComponent : IAlbeNixEmailComponent
    {
        // Fields
        private readonly bool constCanCreateSubFolders;
        private IAlbeNixEmailInstallation _installation;
        private bool _licenseIsValid;
        private IAlbeNixEmailFolder _parentFolder;
        private ucBaseTaskpad _taskpad;
        private Image _componentIcon;
        private Node _parentNode;
        /// <summary>
        /// Field initializers run before the constructor body, so both resource strings are already
        /// loaded when the two-argument constructor passes them to the registrator.
        /// </summary>
        private readonly string constComponentDisplayName = ResourceUtils.GetString("PP4_OPTIONS_COMPONENT_NAME");
        private readonly string constComponentDisplayDescription = ResourceUtils.GetString("PP4_OPTIONS_COMPONENT_DESC");
        /// <summary>
        /// Both size fields are 600 by 450, so MinPropertiesSize and MinWizardSize return the same
        /// size even though each reads the other's field.
        /// </summary>
        private readonly Size constWizardSize = new Size(600, 450);
        private readonly Size constPropertySize = new Size(600, 450);

        // Methods
        public AlbeNixComponent(IAlbeNixEmailInstallation installation)
        {
            this._installation = installation;
            this._licenseIsValid = true;
        }

        public AlbeNixComponent(IAlbeNixEmailInstallation installation, Node parentNode)
        {
            this._installation = installation;
            this._licenseIsValid = true;
            this._parentNode = parentNode;
            // constCanCreateSubFolders is never assigned, so it passes the default false here. The
            // folder returned is kept and exposed through ParentFolder.
            this._parentFolder = AlbeNixComponentRegistrator.RegisterParentFolder(installation, this, this.constComponentDisplayName, this.constComponentDisplayDescription, this.constCanCreateSubFolders);
        }

        // Properties
        public IAlbeNixEmailInstallation Installation
        {
            get
            {
                return this._installation;
            }
        }

        public string Name
        {
            get
            {
                // Returns the file name of the manifest module of the assembly holding this class,
                // not a display name.
                return Assembly.GetExecutingAssembly().ManifestModule.Name;
            }
        }

        public string ParentComponentName
        {
            get
            {
                return null;
            }
        }

        public Image ComponentIcon
        {
            get
            {
                // The bitmap is loaded only on first access and cached, so every later call
                // returns the same Image instance.
                if (this._componentIcon == null)
                {
                    this._componentIcon = Image.FromStream(Assembly.GetExecutingAssembly().GetManifestResourceStream("QuariTo.AlbeNix.Email.Admin.Component.Resources.Window Configuration.bmp"));
                }
                return this._componentIcon;
            }
        }

        public Image GetCustomIcon(string name)
        {
            // Only the exact, case-sensitive name "FOLDER" gives an icon; any other name gives
            // null. Unlike ComponentIcon, each call builds a new Image from the resource stream.
            if (name == "FOLDER")
            {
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
                return this._parentNode;
            }
            set
            {
                this._parentNode = value;
            }
        }

        public bool LicenseIsValid
        {
            get
            {
                return this._licenseIsValid;
            }
        }

        public ucBaseTaskpad GetDefaultTaskpad(StatusBarUpdateEventHandler statusbarEventHandler, IAlbeNixEmailComponent component)
        {
            // The taskpad is created once. Later calls return that same instance and ignore the
            // new statusbarEventHandler; the component argument is never used.
            if (this._taskpad == null)
            {
                this._taskpad = new ucDefTaskpad(statusbarEventHandler);
            }
            return this._taskpad;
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
            return null;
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
                return this.constWizardSize;
            }
        }

        public Size MinWizardSize
        {
            get
            {
                return this.constPropertySize;
            }
        }

        public IEnumerable<ICondition> Conditions
        {
            get
            {
                // A new empty list is built on each call, so callers can enumerate it but get no
                // conditions.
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

        public bool CreateOwnFolderTree
        {
            get
            {
                // Returning false tells callers this component builds no folder tree of its own,
                // which matches CreateFolderTree doing nothing.
                return false;
            }
        }

        public void CreateFolderTree()
        {
        }
    }
}
