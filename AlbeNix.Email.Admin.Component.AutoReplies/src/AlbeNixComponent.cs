namespace QuariTo.AlbeNix.Email.Admin.Component
{
    using Common;
    using Data.Common;
    using Resources;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Reflection;
    using Xceed.SmartUI.Controls.TreeView;

    // The component class that AlbeNixEmailInstallation.LoadComponent creates from this DLL,
    // for the auto-replies node, whose taskpad lists the auto-replies of its folder.
    public class AlbeNixComponent : IAlbeNixEmailComponent
    {
        private IAlbeNixEmailInstallation _installation;
        private bool _licenseIsValid;
        private IAlbeNixEmailFolder _parentFolder;
        private ucBaseTaskpad _taskpad;
        private Image _componentIcon;
        private Node _parentNode;
        private readonly string constComponentDisplayName = ResourceUtils.GetString("PP4_AUTOREPLY_COMPONENT_NAME");
        private readonly string constComponentDisplayDescription = ResourceUtils.GetString("PP4_AUTOREPLY_COMPONENT_DESC");
        private readonly bool constCanCreateSubFolders = false;
        private readonly Size constWizardSize = new Size(600, 450);
        private readonly Size constPropertySize = new Size(600, 450);

        public AlbeNixComponent(IAlbeNixEmailInstallation installation)
        {
            this._installation = installation;
            this._licenseIsValid = true;
        }

        public AlbeNixComponent(IAlbeNixEmailInstallation installation, Node parentNode)
        {
            this._installation = installation;
            // the editions the Filters component accepts
            LicenseApplicationTypeEnum a = installation.License.Application;
            this._licenseIsValid = a == LicenseApplicationTypeEnum.AntiSpam || a == LicenseApplicationTypeEnum.Basic || a == LicenseApplicationTypeEnum.Professional
                || a == LicenseApplicationTypeEnum.Enterprise || a == LicenseApplicationTypeEnum.Discovery || a == LicenseApplicationTypeEnum.Web || a == LicenseApplicationTypeEnum.Essentials_Mail
                || a == LicenseApplicationTypeEnum.Profes_Mail_AS || a == LicenseApplicationTypeEnum.Internet_Security || a == LicenseApplicationTypeEnum.Internet_Access;
            this._parentNode = parentNode;
            this._parentFolder = AlbeNixComponentRegistrator.RegisterParentFolder(installation, this, this.constComponentDisplayName, this.constComponentDisplayDescription, this.constCanCreateSubFolders);
        }

        public IAlbeNixEmailInstallation Installation
        {
            get { return this._installation; }
        }

        public string Name
        {
            get { return Assembly.GetExecutingAssembly().ManifestModule.Name; }
        }

        public string ParentComponentName
        {
            get { return null; }
        }

        public Image ComponentIcon
        {
            get
            {
                if (this._componentIcon == null)
                {
                    this._componentIcon = Image.FromStream(Assembly.GetExecutingAssembly().GetManifestResourceStream("QuariTo.AlbeNix.Email.Admin.Component.Resources.Email Reply.bmp"));
                }
                return this._componentIcon;
            }
        }

        public Image GetCustomIcon(string name)
        {
            if (name == "FOLDER")
            {
                return Image.FromStream(Assembly.GetExecutingAssembly().GetManifestResourceStream("QuariTo.AlbeNix.Email.Admin.Component.Resources.folder_16.bmp"));
            }
            return null;
        }

        public bool ShowComponentIcon
        {
            get { return true; }
        }

        public Node ParentNode
        {
            get { return this._parentNode; }
            set { this._parentNode = value; }
        }

        public bool LicenseIsValid
        {
            get { return this._licenseIsValid; }
        }

        public ucBaseTaskpad GetDefaultTaskpad(StatusBarUpdateEventHandler statusbarEventHandler, IAlbeNixEmailComponent component)
        {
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
            if (LayoutUtils.SkipWelcomStepInWizard(this.Name) || alwaysSkipWelcome)
            {
                return new ucStep1();
            }
            return new ucStep0();
        }

        public ucBaseWizard[] GetPropertyPages(object type)
        {
            return new ucBaseWizard[] { new ucStep1(), new ucStep2(), new ucStep3(), new ucStepModified() };
        }

        public IAlbeNixEmailFolder ParentFolder
        {
            get { return this._parentFolder; }
        }

        public Size MinPropertiesSize
        {
            get { return this.constWizardSize; }
        }

        public Size MinWizardSize
        {
            get { return this.constPropertySize; }
        }

        public IEnumerable<ICondition> Conditions
        {
            get { return new List<ICondition>(); }
        }

        public IEnumerable<IAction> Actions
        {
            get { return new List<IAction>(); }
        }

        public void RefreshRemoteObjects()
        {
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
