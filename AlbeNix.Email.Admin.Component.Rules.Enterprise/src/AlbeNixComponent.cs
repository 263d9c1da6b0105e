/*
 * Describes the enterprise rules component: its name, icon, license flag, wizard and property
 * pages, and the lists of rule conditions and actions it offers. The constructor taking a tree
 * node checks the license against six license types and registers a parent folder. The
 * single-argument constructor skips both and treats the license as valid. The taskpad, tasklist
 * and component icon are created on first request and then reused. Wizard pages, property pages,
 * conditions and actions are built fresh on every call, and each condition and action is given
 * this component.
 */
namespace QuariTo.AlbeNix.Email.Admin.Component
{
    using System;
    using System.Windows.Forms;
    using System.Drawing;
    using Resources;
    using Common;
    using Xceed.SmartUI.Controls.TreeView;
    using Data.Common;
    using System.Collections.Generic;

    public class AlbeNixComponent : IAlbeNixEmailComponent
    {
        private IAlbeNixEmailInstallation _installation;
        /// <summary>
        /// Set only in a constructor and exposed read-only through LicenseIsValid.
        /// </summary>
        private bool _licenseIsValid;

        /// <summary>
        /// Stays null when the one-argument constructor is used, because only the node constructor
        /// registers a folder.
        /// </summary>
        private IAlbeNixEmailFolder _parentFolder;

        /// <summary>
        /// Created on the first GetDefaultTaskpad call and shared by every later call on this
        /// component.
        /// </summary>
        private ucBaseTaskpad _taskpad;
        /// <summary>
        /// Created on the first GetDefaultTasklist call and shared by every later call on this
        /// component.
        /// </summary>
        private ucBaseTasklist _tasklist;

        /// <summary>
        /// Filled lazily by ComponentIcon and then kept.
        /// </summary>
        private Image _componentIcon;

        private readonly String constComponentDisplayName = ResourceUtils.GetString("PP4_RULES_COMPONENT_NAME");
        private readonly String constComponentDisplayDescription = ResourceUtils.GetString("PP4_RULES_COMPONENT_DESC");
        /// <summary>
        /// Returned unchanged by ParentComponentName; it is a DLL file name rather than this
        /// component's own Name.
        /// </summary>
        private readonly String constParentComponentName = "AlbeNix.Email.Admin.Component.Rules.dll";
        private readonly Boolean constCanCreateSubFolders = true;

        /// <summary>
        /// Both this size and constPropertySize are 600 by 450, so MinPropertiesSize and
        /// MinWizardSize return equal values.
        /// </summary>
        private readonly Size constWizardSize = new Size(600, 450);
        private readonly Size constPropertySize = new Size(600, 450);

        /// <summary>
        /// Set by the node constructor and replaceable through ParentNode; null after the
        /// one-argument constructor.
        /// </summary>
        private Node _parentNode;

        public AlbeNixComponent(IAlbeNixEmailInstallation installation)
        {
            _installation = installation;
            // No license check runs here, and _parentNode and _parentFolder are left null.
            _licenseIsValid = true;
        }

        public AlbeNixComponent(IAlbeNixEmailInstallation installation, Node parentNode)
        {
            _installation = installation;
            // True for six license types, including Agent and AgentStandard, which
            // ActRemoveDeliveryReq does not accept. Any other license type gives false.
            _licenseIsValid =   (_installation.License.Application == LicenseApplicationTypeEnum.Agent)                     ||
                                (_installation.License.Application == LicenseApplicationTypeEnum.AgentStandard)             ||
                                (_installation.License.Application == LicenseApplicationTypeEnum.AgentStandardEncryption)    ||
                                (_installation.License.Application == LicenseApplicationTypeEnum.AgentStandardOutgoing)      ||
                                (_installation.License.Application == LicenseApplicationTypeEnum.AgentEnterprise)            ||
                                (_installation.License.Application == LicenseApplicationTypeEnum.Agent360)                 ;
            _parentNode = parentNode;
            // The installation, license flag and node are all assigned before this object is
            // passed to the registrator. The folder it returns becomes ParentFolder.
            _parentFolder = AlbeNixComponentRegistrator.RegisterParentFolder(installation, this, this.constComponentDisplayName, 
                                                                                  this.constComponentDisplayDescription, this.constCanCreateSubFolders );
        }

        #region IAlbeNixEmailComponent Members

        public IAlbeNixEmailInstallation Installation
        {
            get { return _installation; }
        }

        public string Name
        {
            // Gives the file name of this assembly's manifest module, so it follows the DLL name.
            // FirstWizardStep passes it to LayoutUtils as the key for the skip-welcome setting.
            get { return System.Reflection.Assembly.GetExecutingAssembly().ManifestModule.Name; }
        }

        public string ParentComponentName
        {
            get { return constParentComponentName; }
        }

        public Image ComponentIcon
        {
            get
            {
                // The embedded bitmap is read only on the first call; later calls return the
                // cached image.
                if (_componentIcon == null)
                {
                    _componentIcon = Image.FromStream(System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("QuariTo.AlbeNix.Email.Admin.Component.Resources.Email 4 Search.bmp"));
                }
                return _componentIcon;
            }
        }

        public Image GetCustomIcon(String name)
        {
            // Only the exact, case-sensitive string "FOLDER" matches, and each call loads a new
            // Image that is not cached. Any other name, including null, returns null.
            switch (name)
            {
                case "FOLDER":
                    return Image.FromStream(System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("QuariTo.AlbeNix.Email.Admin.Component.Resources.folder_16.bmp"));
                default:
                    return null;
            }
        }

        public Boolean ShowComponentIcon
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

        public Boolean LicenseIsValid
        {
            get
            {
                return _licenseIsValid;
            }
        }

        /// <summary>
        /// The handler is used only on the first call. Later calls return the cached taskpad and
        /// ignore both arguments, and component is never read.
        /// </summary>
        public ucBaseTaskpad GetDefaultTaskpad(StatusBarUpdateEventHandler statusbarEventHandler, IAlbeNixEmailComponent component)
        {
            if (this._taskpad == null)
            {
                this._taskpad = new ucDefTaskpad(statusbarEventHandler);
            }
            return this._taskpad;
        }

        /// <summary>
        /// Works like GetDefaultTaskpad: the handler matters only on the first call, and folder is
        /// never read.
        /// </summary>
        public ucBaseTasklist GetDefaultTasklist(StatusBarUpdateEventHandler statusbarEventHandler, IAlbeNixEmailFolder folder)
        {
            if (this._tasklist == null)
            {
                this._tasklist = new ucDefTasklist(statusbarEventHandler);
            }
            return this._tasklist;
        }

        public ucBaseWizard FirstWizardStep(Boolean alwaysSkipWelcome)
        {
            // Either condition is enough to start at ucStep1. For example, with alwaysSkipWelcome
            // false and the layout setting not asking to skip, the wizard opens on the welcome
            // step ucStep0.
            if (LayoutUtils.SkipWelcomStepInWizard(this.Name) || alwaysSkipWelcome)
            {
                return new ucStep1();
            }
            else
            {
                return new ucStep0();
            }
        }

        /// <summary>
        /// The type argument is not read. Each call returns eight new pages in a fixed order, with
        /// ucStepModified last.
        /// </summary>
        public ucBaseWizard[] GetPropertyPages(Object type)
        {
            List<ucBaseWizard> PropertyPages = new List<ucBaseWizard>();
            PropertyPages.Add(new ucStep2());
            PropertyPages.Add(new ucStep3());
            PropertyPages.Add(new ucStep4());
            PropertyPages.Add(new ucStep5());
            PropertyPages.Add(new ucStep6());
            PropertyPages.Add(new ucStep7());
            PropertyPages.Add(new ucStep8());
            PropertyPages.Add(new ucStepModified());
            return PropertyPages.ToArray();
        }

        public IAlbeNixEmailFolder ParentFolder
        {
            get { return _parentFolder; }
        }

        public Size MinPropertiesSize
        {
            get { return this.constWizardSize; }
        }

        public Size MinWizardSize
        {
            get { return this.constPropertySize; }
        }

        /// <summary>
        /// Each read builds a new list of 13 conditions, so enumerating twice yields two separate
        /// sets of instances.
        /// </summary>
        public IEnumerable<ICondition> Conditions
        {
            get
            {
                List<ICondition> conditions = new List<ICondition>();

                conditions.Add(new CondFileSpoofed(this));
                conditions.Add(new CondFileInWordFilter(this));
                conditions.Add(new CondDelivReq(this));
                conditions.Add(new CondMsgCountry(this));
                conditions.Add(new CondMsgDate(this));
                conditions.Add(new CondMsgFormat(this));
                conditions.Add(new CondMsgSCL(this));
                conditions.Add(new CondMsgSize(this));
                conditions.Add(new CondMsgTagSpam(this));
                conditions.Add(new CondReadReq(this));
                conditions.Add(new CondSubjectEmpty(this));
                conditions.Add(new CondRecipientCount(this));
                conditions.Add(new CondHeaderWordFilter(this));

                return conditions;
            }
        }

        /// <summary>
        /// Each read builds 23 new actions, so Selected, Data and OrderId changes made on one set
        /// are not seen on the next read. ActRemoveDeliveryReq's constructor reads
        /// Installation.License, so even the one-argument constructor's component needs an
        /// installation with a license before this property is read.
        /// </summary>
        public IEnumerable<IAction> Actions
        {
            get
            {
                List<IAction> actions = new List<IAction>();

                actions.Add(new ActAddAttach(this));
                actions.Add(new ActAddRecipientFilter(this));
                actions.Add(new ActAddSenderFilter(this));
                actions.Add(new ActAddTag(this));
                actions.Add(new ActAddToBayesian(this));
                actions.Add(new ActAddXHeader(this));
                actions.Add(new ActChangeFrom(this));
                actions.Add(new ActChangeReplyTo(this));
                actions.Add(new ActConvertToPlain(this));
                actions.Add(new ActCustomDSN(this));
                actions.Add(new ActEmailNotification(this));
                actions.Add(new ActLogMessage(this));
                actions.Add(new ActNetMsgNotification(this));
                actions.Add(new ActPrint(this));
                actions.Add(new ActRemoveAttach(this));
                actions.Add(new ActRemoveDeliveryReq(this));
                actions.Add(new ActRemoveReadReq(this));
                actions.Add(new ActRemoveRecipientFilter(this));
                actions.Add(new ActRemoveSenderFilter(this));
                actions.Add(new ActRunApplication(this));
                actions.Add(new ActSaveAttach(this));
                actions.Add(new ActSetPriority(this));
                actions.Add(new ActSetSCL(this));

                return actions;
            }
        }

        /// <summary>
        /// Does nothing.
        /// </summary>
        public void RefreshRemoteObjects()
        {
        }

        /// <summary>
        /// Always false, and CreateFolderTree below is empty, so this component builds no folder
        /// tree of its own.
        /// </summary>
        public Boolean CreateOwnFolderTree
        {
            get { return false; }
        }

        public void CreateFolderTree()
        {
        }

        #endregion

    }
}
