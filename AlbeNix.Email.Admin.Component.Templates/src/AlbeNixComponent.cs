/*
 * Represents the Templates component of the email admin console. It reports its name, icon,
 * license state and parent component, and supplies its taskpad, tasklist, wizard steps and
 * property pages. The constructor taking a tree node works out license validity from the
 * installation's license application type and registers the component's parent folder. Taskpad,
 * tasklist and component icon are created on first request and cached in fields. Property pages
 * are chosen from the runtime enum type and value of the object passed in.
 */
using System.Collections.Generic;
using System.Text;
using System.Drawing;
using QuariTo.AlbeNix.Email.Admin.Common;
using QuariTo.AlbeNix.Email.Data.Common;
using Xceed.SmartUI.Controls.TreeView;
using QuariTo.AlbeNix.Email.Resources;
using System.Reflection;

namespace QuariTo.AlbeNix.Email.Admin.Component
{
    public class AlbeNixComponent : IAlbeNixEmailComponent
    {
        #region Fields (13)

        // activation params
        IAlbeNixEmailInstallation _installation;
        /// <summary>
        /// Set by the constructor and never changed afterwards; ShowComponentIcon and
        /// LicenseIsValid both return it.
        /// </summary>
        bool _licenseIsValid;

        // Parent ID and Folder
        IAlbeNixEmailFolder _parentFolder;
        ucBaseTaskpad _taskpad;
        ucBaseTasklist _tasklist;
        Image _componentIcon;
        Xceed.SmartUI.Controls.TreeView.Node _parentNode;

        /// <summary>
        /// Display name and description are resolved from resources once per instance and passed to
        /// the parent folder registration.
        /// </summary>
        readonly string constComponentDisplayName = ResourceUtils.GetString("PP4_TEMPLATES_COMPONENT_NAME");
        readonly string constComponentDisplayDescription = ResourceUtils.GetString("PP4_TEMPLATES_COMPONENT_DESC");
        /// <summary>
        /// Given as a DLL file name, the same form that Name returns for this component.
        /// </summary>
        readonly string constParentComponentName = "AlbeNix.Email.Admin.Component.Options.dll";
        readonly bool constCanCreateSubFolders = true;
        readonly System.Drawing.Size constWizardSize = new Size(600, 450);
        readonly System.Drawing.Size constPropertySize = new Size(600, 450);

        #endregion Fields 

        #region Constructors (2)

        /// <summary>
        /// Builds the component without a parent node or parent folder and marks the license valid
        /// without reading the installation's license.
        /// </summary>
        public AlbeNixComponent(IAlbeNixEmailInstallation installation)
        {
            _installation = installation;
            _licenseIsValid = true;
        }

        public AlbeNixComponent(IAlbeNixEmailInstallation installation, Node parentNode)
        {
            _installation = installation;
            // The license is valid only when the application type equals one of these nine values;
            // any other value turns it off.
            _licenseIsValid = (_installation.License.Application == LicenseApplicationTypeEnum.AppPPE
                              || _installation.License.Application == LicenseApplicationTypeEnum.AppPPEA
                              || _installation.License.Application == LicenseApplicationTypeEnum.AppPPW
                              || _installation.License.Application == LicenseApplicationTypeEnum.AppPPEH
                              || _installation.License.Application == LicenseApplicationTypeEnum.AppPPAH
                              || _installation.License.Application == LicenseApplicationTypeEnum.AppPPWH
                              || _installation.License.Application == LicenseApplicationTypeEnum.AppPPDT
                              || _installation.License.Application == LicenseApplicationTypeEnum.AppPPDTSE
                              || _installation.License.Application == LicenseApplicationTypeEnum.AppPPDTAD);
            _parentNode = parentNode;

            // Fields are already set when this instance is passed to the registrator, and the
            // folder it returns is what ParentFolder exposes.
            _parentFolder = AlbeNixComponentRegistrator.RegisterParentFolder(installation, this, constComponentDisplayName, constComponentDisplayDescription, constCanCreateSubFolders);
        }

        #endregion Constructors 

        #region Properties (7)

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
                // The file name of the manifest module of the executing assembly, such as a DLL
                // name, rather than a display string; FirstWizardStep passes it to LayoutUtils.
                return System.Reflection.Assembly.GetExecutingAssembly().ManifestModule.Name;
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
                // Loaded from the embedded bitmap on first access, then the same Image is returned
                // on every later call.
                if (_componentIcon == null)
                    _componentIcon = Image.FromStream(System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("QuariTo.AlbeNix.Email.Admin.Component.Resources.Templates16.bmp"));

                return _componentIcon;
            }
        }

        public Image GetCustomIcon(string name)
        {
            // The match is exact and case-sensitive; any other name, including null, returns null.
            // Unlike ComponentIcon, each call loads a new Image.
            switch (name)
            {
                case "FOLDER":
                    return Image.FromStream(System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("QuariTo.AlbeNix.Email.Admin.Component.Resources.folder_16.bmp"));
            }

            return null;
        }

        public bool ShowComponentIcon
        {
            get
            {
                return _licenseIsValid;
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

        #endregion Properties 

        #region Methods (6)

        // Public Methods (4) 

        public ucBaseTaskpad GetDefaultTaskpad(StatusBarUpdateEventHandler statusbarEventHandler, IAlbeNixEmailComponent component)
        {
            // Created once with the handler from the first call; handlers passed on later calls do
            // not reach the cached taskpad.
            if (_taskpad == null)
                _taskpad = new ucDefTaskpad(statusbarEventHandler);

            return _taskpad;
        }

        public ucBaseTasklist GetDefaultTasklist(StatusBarUpdateEventHandler statusbarEventHandler, IAlbeNixEmailFolder folder)
        {
            // Cached like the taskpad, so the handler from the first call stays in use.
            if (_tasklist == null)
                _tasklist = new ucDefTasklist(statusbarEventHandler);

            return _tasklist;
        }

        public ucBaseWizard FirstWizardStep(bool alwaysSkipWelcome)
        {
            // Step 1 is returned when either the layout setting or the caller asks to skip the
            // welcome step; otherwise the wizard starts at step 0.
            if (LayoutUtils.SkipWelcomStepInWizard(Name) || alwaysSkipWelcome)
                return new ucStep1();
            else
                return new ucStep0();
        }

        public ucBaseWizard[] GetPropertyPages(object type)
        {
            List<ucBaseWizard> items = new List<ucBaseWizard>();

            // A null argument or an object of any other type matches neither branch and yields
            // only the modified page.
            if (type is TemplateTypeEnum)
            {
                // A TemplateTypeEnum value not listed here adds no type page but still gets
                // ucStep3. For example, Tag yields ucStep2_tag, ucStep3 and ucStepModified.
                switch ((TemplateTypeEnum)type)
                {
                    case TemplateTypeEnum.Tag:
                        items.Add(new ucStep2_tag());
                        break;

                    case TemplateTypeEnum.Email:
                        items.Add(new ucStep2_email());
                        break;

                    case TemplateTypeEnum.Disclaimer:
                        items.Add(new ucStep2_disclaimer());
                        break;

                    case TemplateTypeEnum.Stationery:
                        items.Add(new ucStep2_stationary());
                        break;
                }

                items.Add(new ucStep3());
            }
            else if (type is PredefinedTemplateTypeEnum)
            {
                PredefinedTemplateTypeEnum ptype = (PredefinedTemplateTypeEnum)type;

                // Only CorporateReview adds a page; other predefined types get just the modified
                // page.
                switch (ptype)
                {
                    case PredefinedTemplateTypeEnum.CorporateReview:

                        items.Add(new ucStep_cr());
                        break;
                }
            }

            // Added in every case, so the array always ends with this page and is never empty.
            items.Add(new ucStepModified());

            return items.ToArray();
        }

        // Public Methods (2) 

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
                // A new empty list is returned on each access, so the component offers no
                // conditions.
                return new List<ICondition>();
            }
        }

        public IEnumerable<IAction> Actions
        {
            get
            {
                // Likewise a new empty list on each access, so no actions are offered.
                return new List<IAction>();
            }
        }

        public void RefreshRemoteObjects()
        {
        }

        #region CreateOwnFolderTree

        public bool CreateOwnFolderTree
        {
            // Always false.
            get { return false; }
        }

        public void CreateFolderTree()
        {
        }

        #endregion CreateOwnFolderTree

        #endregion Methods 
    }
}
