/*
 * Lets the host console show and configure the anti-spam component: it reports the component's
 * name, icon, license state and parent folder, and supplies its taskpad, wizard steps and property
 * pages. The two-argument constructor checks the license and registers the component's parent
 * folder. The one-argument constructor leaves the parent node and folder null and treats the
 * license as valid. The taskpad and the component icon are built on first request and then reused.
 * Wizard steps, property pages and custom icons are created anew on each call, and the property
 * pages come in two sets chosen by the argument passed in.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Text;

using Xceed.SmartUI;
using Xceed.SmartUI.Controls.TreeView;
using System.Windows.Forms;

using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Admin.Common;
using QuariTo.AlbeNix.Email.Resources;

namespace QuariTo.AlbeNix.Email.Admin.Component
{
    public class AlbeNixComponent : IAlbeNixEmailComponent
    {
        /// <summary>
        /// Passed to folder registration as the flag for whether sub-folders may be created, so the
        /// registered folder never allows them.
        /// </summary>
        private readonly bool constCanCreateSubFolders = false;

        private IAlbeNixEmailInstallation _installation;
        private bool _licenseIsValid;
        private IAlbeNixEmailFolder _parentFolder;

        private ucBaseTaskpad _taskpad;
        private ucBaseTasklist _tasklist;

        /// <summary>
        /// Cache for ComponentIcon; it stays null until the icon is first read.
        /// </summary>
        private Image _componentIcon = null;

        private Node _parentNode;

        private readonly string constComponentDisplayName = ResourceUtils.GetString("PP4_ANTISPAM_COMPONENT_NAME");
        private readonly string constComponentDisplayDescription = ResourceUtils.GetString("PP4_ANTISPAM_COMPONENT_DESC");

        /// <summary>
        /// Both sizes are 600 by 450, so the minimum property-page size and the minimum wizard size
        /// come out the same.
        /// </summary>
        private readonly Size constWizardSize = new Size(600, 450);
        private readonly Size constPropertySize = new Size(600, 450);

        /// <summary>
        /// With this constructor no folder is registered, so ParentFolder and ParentNode stay null
        /// and LicenseIsValid is always true.
        /// </summary>
        public AlbeNixComponent(IAlbeNixEmailInstallation installation)
        {
            _installation = installation;
            _licenseIsValid = true;
        }

        public AlbeNixComponent(IAlbeNixEmailInstallation installation, Node parentNode)
        {
            _installation = installation;

            // The license counts as valid only for these four application types; any other type
            // leaves LicenseIsValid false.
            _licenseIsValid = _installation.License.Application == Data.Common.LicenseApplicationTypeEnum.PPAS ||
                              _installation.License.Application == Data.Common.LicenseApplicationTypeEnum.PPE ||
                              _installation.License.Application == Data.Common.LicenseApplicationTypeEnum.PPEEnterprise ||
                              _installation.License.Application == Data.Common.LicenseApplicationTypeEnum.PPProfessional;

            _parentNode = parentNode;
            // Runs last, after the installation, license flag and parent node are set, because the
            // registrator is handed this half-built component.
            _parentFolder = AlbeNixComponentRegistrator.RegisterParentFolder(installation, this, constComponentDisplayName, constComponentDisplayDescription, constCanCreateSubFolders);
        }

        public IAlbeNixEmailInstallation Installation
        {
            get { return _installation; }
        }

        public String Name
        {
            // The file name of this assembly's module, which FirstWizardStep also uses as the key
            // for the skip-welcome layout setting.
            get { return Assembly.GetExecutingAssembly().ManifestModule.Name; }
        }

        public String ParentComponentName
        {
            get { return null; }
        }

        public Image ComponentIcon
        {
            get
            {
                // Loaded once from the embedded bitmap; every later read returns the same Image
                // object.
                if (_componentIcon == null)
                    _componentIcon = Image.FromStream(Assembly.GetExecutingAssembly().GetManifestResourceStream("QuariTo.AlbeNix.Email.Admin.Component.Resources.Spam.bmp"));

                return _componentIcon;
            }
        }

        public Image GetCustomIcon(string name)
        {
            // Only "FOLDER" is known and yields a new Image on each call; any other name returns
            // null.
            switch (name)
            {
                case "FOLDER":
                    return Image.FromStream(Assembly.GetExecutingAssembly().GetManifestResourceStream("QuariTo.AlbeNix.Email.Admin.Component.Resources.folder_16.bmp"));
                default:
                    return null;
            }
        }

        public Boolean ShowComponentIcon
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
        /// Created only on the first call; later calls ignore the handler they pass and return that
        /// first taskpad.
        /// </summary>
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
            // The welcome step ucStep0 is skipped when either the saved layout setting or the
            // caller asks for it.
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
            List<ucBaseWizard> Pages = new List<ucBaseWizard>();

            // Only the exact string "EXCLUDE" selects the exclusion pages; null, any other string
            // or a non-string gets the general pages. Both sets end with ucStepModified.
            if ((type is string) && (type as string).Equals("EXCLUDE"))
            {
                Pages.Add(new ucStep_ConfigExcludeIP());
                Pages.Add(new ucStep_ConfigExcludeHelo());
                Pages.Add(new ucStep_ConfigDMZ());
                Pages.Add(new ucStepModified());

            }
            else
            {
                Pages.Add(new ucStep1());
                Pages.Add(new ucStep2());
                Pages.Add(new ucStep3());
                Pages.Add(new ucStepModified());
            }
            return Pages.ToArray();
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

        /// <summary>
        /// Each read returns a new empty list, so the component offers no conditions or actions.
        /// </summary>
        public IEnumerable<ICondition> Conditions
        {
            get { return new List<ICondition>(); }
        }

        public IEnumerable<IAction> Actions
        {
            get { return new List<IAction>(); }
        }

        public void RefreshRemoteObjects() { }

        public Boolean CreateOwnFolderTree
        {
            get { return false; }
        }

        public void CreateFolderTree() { }
    }
}
