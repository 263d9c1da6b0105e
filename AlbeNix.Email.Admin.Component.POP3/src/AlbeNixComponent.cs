namespace QuariTo.AlbeNix.Email.Admin.Component
{
    using System.Collections.Generic;
    using System.Drawing;
    using System.Reflection;
    using Xceed.SmartUI.Controls.TreeView;
    using QuariTo.AlbeNix.Email.Admin.Common;
    using QuariTo.AlbeNix.Email.Data.Common;
    using QuariTo.AlbeNix.Email.Resources;

    public class AlbeNixComponent : IAlbeNixEmailComponent
    {
        private readonly bool constCanCreateSubFolders = false;
        private readonly string constComponentDisplayName = ResourceUtils.GetString("PP4_POP3_COMPONENT_NAME");
        private readonly string constComponentDisplayDescription = ResourceUtils.GetString("PP4_POP3_COMPONENT_DESC");
        private readonly string constParentComponentName = null;
        private readonly Size constWizardSize = new Size(600, 450);
        private readonly Size constPropertySize = new Size(600, 450);
        private IAlbeNixEmailInstallation _installation;
        private bool _licenseIsValid;
        private IAlbeNixEmailFolder _parentFolder;
        private ucBaseTaskpad _taskpad;
        private Image _componentIcon;
        private Node _parentNode;

        public AlbeNixComponent(IAlbeNixEmailInstallation installation)
        {
            _installation = installation;
            _licenseIsValid = true;
        }

        public AlbeNixComponent(IAlbeNixEmailInstallation installation, Node parentNode)
        {
            _installation = installation;
            _licenseIsValid = _installation.License.IsValid;
            _parentNode = parentNode;
            _parentFolder = AlbeNixComponentRegistrator.RegisterParentFolder(installation, this, constComponentDisplayName, constComponentDisplayDescription, constCanCreateSubFolders);
        }

        public IAlbeNixEmailInstallation Installation { get { return _installation; } }

        public string Name { get { return Assembly.GetExecutingAssembly().ManifestModule.Name; } }

        public string ParentComponentName { get { return constParentComponentName; } }

        public Image ComponentIcon
        {
            get
            {
                if (_componentIcon == null)
                    _componentIcon = Image.FromStream(Assembly.GetExecutingAssembly().GetManifestResourceStream("QuariTo.AlbeNix.Email.Admin.Component.Resources.Email Download.bmp"));
                return _componentIcon;
            }
        }

        public Image GetCustomIcon(string name)
        {
            if (name == "FOLDER")
                return Image.FromStream(Assembly.GetExecutingAssembly().GetManifestResourceStream("QuariTo.AlbeNix.Email.Admin.Component.Resources.folder_16.bmp"));
            return null;
        }

        public bool ShowComponentIcon { get { return true; } }

        public Node ParentNode { get { return _parentNode; } set { _parentNode = value; } }

        public bool LicenseIsValid { get { return _licenseIsValid; } }

        public ucBaseTaskpad GetDefaultTaskpad(StatusBarUpdateEventHandler statusbarEventHandler, IAlbeNixEmailComponent component)
        {
            if (_taskpad == null)
                _taskpad = new ucDefTaskpad(statusbarEventHandler);
            return _taskpad;
        }

        public ucBaseTasklist GetDefaultTasklist(StatusBarUpdateEventHandler statusbarEventHandler, IAlbeNixEmailFolder folder)
        {
            return null;
        }

        public ucBaseWizard FirstWizardStep(bool alwaysSkipWelcome)
        {
            return new ucStep1();
        }

        public ucBaseWizard[] GetPropertyPages(object type)
        {
            // Every account type has the same pages: its settings, its description and the modified page.
            return new ucBaseWizard[] { new ucStep1(), new ucStep2(), new ucStepModified() };
        }

        public IAlbeNixEmailFolder ParentFolder { get { return _parentFolder; } }

        public Size MinPropertiesSize { get { return constPropertySize; } }

        public Size MinWizardSize { get { return constWizardSize; } }

        public IEnumerable<ICondition> Conditions { get { return new List<ICondition>(); } }

        public IEnumerable<IAction> Actions { get { return new List<IAction>(); } }

        public void RefreshRemoteObjects()
        {
            // The downloader in the DataManager reads its accounts again; a failure leaves it as it was.
            try
            {
                IPop3Downloader downloader = (IPop3Downloader)QuariTo.Common.RemoteUtils.Connect(_installation.Computer, typeof(QuariTo.AlbeNix.Email.POP3.Pop3Downloader), QuariTo.AlbeNix.Email.Common.Settings.Settings.Default.UseNetSecurity);
                downloader.Reload();
            }
            catch
            {
            }
        }

        public bool CreateOwnFolderTree { get { return false; } }

        public void CreateFolderTree()
        {
        }
    }
}
