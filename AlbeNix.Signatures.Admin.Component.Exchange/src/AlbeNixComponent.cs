/*
 * Registers and describes the Exchange module for the admin console. The two-argument constructor
 * works out the licence state and registers the module's parent folder. The other members then
 * hand out icons, a shared taskpad, wizard steps and property pages. The wizard starts at
 * FirstWizardStep, which picks the welcome step or the first data step from a per-module setting
 * keyed by Name. RefreshRemoteObjects connects to the Exchange engine processor on the
 * installation's computer and asks it to reload. The module icon and the taskpad are created
 * lazily and cached in fields, while wizard and property pages are new instances on every call.
 */
using System.Reflection;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Design;
using System.IO.IsolatedStorage;

using Xceed.Grid;
using Xceed.SmartUI;
using Xceed.SmartUI.Controls.TreeView;


using QuariTo.Data.Common;
using QuariTo.AlbeNix.Signatures.Admin.Common;
using QuariTo.AlbeNix.Signatures.Common.Settings;
using IAdminFolderDef = QuariTo.AlbeNix.Signatures.Data.Common.IAdminFolder;
using IEngineProcessor = QuariTo.AlbeNix.Signatures.Data.Common.IEngineProcessor;

using QuariTo.AlbeNix.Signatures.Admin.Component.Properties;
namespace QuariTo.AlbeNix.Signatures.Admin.Component
{
    /// <summary>
    /// Root component of the Exchange admin module.
    /// Provides the parent folder, the icons, the wizard steps and the property pages of this module.
    /// </summary>
    public class AlbeNixComponent : Common.IAlbeNixSignaturesComponent
    {
        #region variables

        private readonly string constParentComponentName;

        private IAlbeNixSignaturesInstallation _installation;
        private bool _licenseIsValid;
        /// <summary>
        /// Set only by the two-argument constructor; after the one-argument constructor it stays
        /// null, so ParentFolder returns null.
        /// </summary>
        private IAlbeNixSignaturesFolder _parentFolder;


        private ucBaseTaskpad _taskpad;
        private Image _componentIcon;
        private Node _parentNode;

        private readonly string constComponentDisplayName = QuariTo.AlbeNix.Signatures.Resources.ResourceUtils.GetString("PP4_EXCHANGE_COMPONENT_NAME");
        private readonly string constComponentDisplayDescription = QuariTo.AlbeNix.Signatures.Resources.ResourceUtils.GetString("PP4_EXCHANGE_COMPONENT_DESC");

        private readonly bool constCanCreateSubFolders = true;
        private readonly Size constWizardSize = new System.Drawing.Size(600, 450);
        private readonly Size constPropertySize = new System.Drawing.Size(600, 450);

        #endregion variables



        #region constructors

        /// <summary>
        /// Assumes a valid licence and neither registers a parent folder nor sets the parent node,
        /// so ParentFolder stays null and ParentNode stays null until it is assigned through its
        /// setter.
        /// </summary>
        public AlbeNixComponent(IAlbeNixSignaturesInstallation installation)
        {
            _installation = installation;
            _licenseIsValid = true;
        }


        public AlbeNixComponent(IAlbeNixSignaturesInstallation installation, Node parentNode)
        {
            _installation = installation;

            // Valid only for a valid licence whose application flags include the Exchange bit.
            _licenseIsValid = installation.License.IsValid && ((installation.License.Application & QuariTo.AlbeNix.Signatures.Data.Common.LicenseApplicationTypeEnum.PEX) > 0);
            _parentNode = parentNode;
            // Registration receives this instance and the display strings, and it runs after the
            // licence state and parent node are stored. Name and Description are then set again on
            // the returned folder.
            _parentFolder = AlbeNixComponentRegistrator.RegisterParentFolder(installation, this, constComponentDisplayName, constComponentDisplayDescription, constCanCreateSubFolders);
            _parentFolder.Name = constComponentDisplayName;
            _parentFolder.Description = constComponentDisplayDescription;
        }

        #endregion constructors

        #region IAlbeNixComponent Members

        #region standard properties

        public IAlbeNixSignaturesInstallation Installation
        {
            get { return _installation; }
        }

        public string Name
        {
            // This is the file name of the assembly's manifest module, not a display name. It is
            // also the key passed to LayoutUtils for the skip-welcome setting, both here and in
            // ucStep0.
            get { return Assembly.GetExecutingAssembly().ManifestModule.Name; }
        }

        public string ParentComponentName
        {
            get { return constParentComponentName; }
        }

        public Image ComponentIcon
        {
            get
            {
                if (_componentIcon == null)
                {
                    //load icon once
                    _componentIcon = Image.FromStream(Assembly.GetExecutingAssembly().GetManifestResourceStream("QuariTo.AlbeNix.Signatures.Admin.Component.Resources.Exchange_16.bmp"));
                }
                return _componentIcon;
            }
        }

        /// <summary>
        /// Only the exact, case-sensitive name "FOLDER" is known, and it returns a new Image from
        /// the embedded bitmap on each call; any other name gives null.
        /// </summary>
        public Image GetCustomIcon(string name)
        {
            switch (name)
            {
                case "FOLDER":
                    return (Image.FromStream(Assembly.GetExecutingAssembly().GetManifestResourceStream("QuariTo.AlbeNix.Signatures.Admin.Component.Resources.folder_16.bmp")));
                default:
                    return null;

            }
        }

        public bool ShowComponentIcon
        {
            get { return _licenseIsValid; }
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

        #endregion standard properties


        #region special functions

        /// <summary>
        /// The first call builds the taskpad with its status-bar handler and caches it. Later calls
        /// return that same instance and ignore any new handler, and the component argument is
        /// never used.
        /// </summary>
        public ucBaseTaskpad GetDefaultTaskpad(StatusBarUpdateEventHandler statusbarEventHandler, IAlbeNixSignaturesComponent component)
        {
            if (_taskpad == null)
            {
                _taskpad = new ucDefTaskpad(statusbarEventHandler);
            }
            return _taskpad;
        }

        public ucBaseTasklist GetDefaultTasklist(StatusBarUpdateEventHandler statusbarEventHandler, IAlbeNixSignaturesFolder folder)
        {
            // There is no default task list: callers get null for every folder.
            return null;
        }

        public ucBaseWizard FirstWizardStep(bool alwaysSkipWelcome)
        {
            // Either the stored skip setting for this module or the caller's flag jumps straight
            // to ucStep1; otherwise the welcome step ucStep0 comes first.
            if (LayoutUtils.SkipWelcomStepInWizard(this.Name) || alwaysSkipWelcome)
                return new ucStep1();
            else
                return new ucStep0();
        }


        /// <summary>
        /// The type argument is not used. Each call returns five fresh pages in the fixed order
        /// ucStep1, ucStep2, ucStep3, ucStep4, ucStepModified.
        /// </summary>
        public ucBaseWizard[] GetPropertyPages(object type)
        {
            List<ucBaseWizard> wzList = new List<ucBaseWizard>();

            wzList.Add(new ucStep1());
            wzList.Add(new ucStep2());
            wzList.Add(new ucStep3());
            wzList.Add(new ucStep4());
            wzList.Add(new ucStepModified());

            ucBaseWizard[] wz = wzList.ToArray();
            wzList.Clear();
            return wz;
        }


        #endregion special functions

        #region special properties

        public IAlbeNixSignaturesFolder ParentFolder
        {
            get { return _parentFolder; }
        }

        /// <summary>
        /// Both minimum sizes are 600 by 450, so the property and wizard minimums are the same.
        /// </summary>
        public Size MinPropertiesSize
        {
            get { return constWizardSize; }
        }

        public Size MinWizardSize
        {
            get { return constPropertySize; }
        }

        #endregion special properties

        public void RefreshRemoteObjects()
        {
            // Any failure to connect or reload is swallowed, so callers get no sign that the
            // engine did not refresh.
            try
            {
                // The remote processor is reached on the installation's computer by its engine
                // type, using the shared net-security setting.
                IEngineProcessor _engineProcessor = (IEngineProcessor)QuariTo.Common.RemoteUtils.Connect(this.Installation.Computer, typeof(QuariTo.AlbeNix.Signatures.Engine.Exchange.Processor), CommonSettings.Default.UseNetSecurity);
                _engineProcessor.Reload();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Returns false, and CreateFolderTree below does nothing.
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
