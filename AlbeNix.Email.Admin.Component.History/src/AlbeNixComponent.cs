/*
 * Exposes a history component to the admin console through IAlbeNixEmailComponent. The
 * two-argument constructor registers a parent folder for the component; the one-argument
 * constructor leaves the parent folder and node unset. Icons load from embedded bitmap resources,
 * and the default taskpad is built once and reused. The component offers one property page, and no
 * conditions, actions, tasklist or wizard. RefreshRemoteObjects asks the history list on the
 * installation's computer to reload, and ignores any exception.
 */
using System.Collections.Generic;
using System.Diagnostics.Contracts;
using System.Data;
using System.Drawing;
using System.Text;
using System.Reflection;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using QuariTo.AlbeNix.Email.Resources;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Admin.Common;

using Xceed.Grid;
using Xceed.SmartUI.Controls.TreeView;
using QuariTo.Data.Common;
using QuariTo.AlbeNix.Email.History;
using QuariTo.Common;
using QuariTo.AlbeNix.Email.Common.Settings;

namespace QuariTo.AlbeNix.Email.Admin.Component
{
    public class AlbeNixComponent : IAlbeNixEmailComponent
    {
        #region Constant Fields
        /// <summary>
        /// Display name and description come from the resource table and are passed to the
        /// registrator in the two-argument constructor.
        /// </summary>
        private readonly string constComponentDisplayName = ResourceUtils.GetString("PP4_HISTORY_COMPONENT_NAME");
        private readonly string constComponentDisplayDescription = ResourceUtils.GetString("PP4_HISTORY_COMPONENT_DESC");
        private readonly Size constWizardSize = new Size(600, 450);
        private readonly Size constPropertySize = new Size(600, 450);
        /// <summary>
        /// Passed to the registrator as the subfolder flag; it is always false here.
        /// </summary>
        private readonly bool constCanCreateSubFolders = false;
        #endregion

        #region Instance Fields
        private IAlbeNixEmailInstallation _installation;
        private bool _licenseIsValid;
        private IAlbeNixEmailFolder _parentFolder;
        private ucBaseTaskpad _taskpad;
        private ucBaseTasklist _tasklist;
        private Image _componentIcon;
        private Node _parentNode;
        #endregion

        public AlbeNixComponent(IAlbeNixEmailInstallation installation)
        {
            _installation = installation;
            // Nothing in this class sets the flag to false, so LicenseIsValid always returns true.
            _licenseIsValid = true;
        }

        public AlbeNixComponent(IAlbeNixEmailInstallation installation, Node parentNode)
        {
            _installation = installation;
            _licenseIsValid = true;
            _parentNode = parentNode;
            // The registrator receives this instance, so the component must be fully usable before
            // registration; the returned folder backs ParentFolder.
            _parentFolder = AlbeNixComponentRegistrator.RegisterParentFolder(installation
                , this
                , constComponentDisplayName
                , constComponentDisplayDescription
                , constCanCreateSubFolders);
        }

        #region Properties
        public IAlbeNixEmailInstallation Installation
        {
            get { return _installation; }
        }

        public string Name
        {
            // Returns the file name of the executing assembly's manifest module, so the name
            // follows the built DLL rather than a fixed string.
            get { return System.Reflection.Assembly.GetExecutingAssembly().ManifestModule.Name; }
        }

        public string ParentComponentName
        {
            get { return null; }
        }

        public System.Drawing.Image ComponentIcon
        {
            get
            {
                // Loaded lazily and cached, so the resource stream is read only on the first call.
                if (_componentIcon == null)
                {                    
                    _componentIcon = Image.FromStream(
                                    Assembly.GetExecutingAssembly()
                                            .GetManifestResourceStream(
                                            "QuariTo.AlbeNix.Email.Admin.Component.Resources.Email 1 Information.bmp"));
                }
                return _componentIcon;
            }
        }

        public Image GetCustomIcon(string name) {
            // Only the exact, case-sensitive key "FOLDER" is recognised. Unlike ComponentIcon, a
            // new Image is created on every call, and any other name returns null.
            switch (name) {
                case "FOLDER":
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
            get { return _parentNode; }
            set { _parentNode = value; }
        }

        public bool LicenseIsValid
        {
            get { return _licenseIsValid; }
        }
        #endregion

        public ucBaseTaskpad GetDefaultTaskpad(StatusBarUpdateEventHandler statusbarEventHandler, IAlbeNixEmailComponent component)
        {
            // Built on the first call only. Later calls return the same taskpad and ignore the
            // handler passed then, and the component argument is never used.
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
            // Each call builds a new single-page array.
            var res = new List<ucBaseWizard>();
            res.Add(new ucStepModified());
            return res.ToArray();
        }

        public IAlbeNixEmailFolder ParentFolder
        {
            get { return _parentFolder; }
        }

        public Size MinPropertiesSize
        {
            // Both minimum sizes are 600 by 450.
            get { return constWizardSize; }
        }

        public Size MinWizardSize
        {
            get { return constPropertySize; }
        }

        public IEnumerable<ICondition> Conditions
        {
            // A new empty list is returned on each call, so callers may modify it.
            get { return new List<ICondition>(); }
        }

        public IEnumerable<IAction> Actions
        {
            get { return new List<IAction>(); }
        }


        public void RefreshRemoteObjects()
        {
            try
            {
                // Connects to the remote HistoryListEx on the installation's computer, using the
                // UseNetSecurity setting, and casts the result to IHistoryListEx.
                IHistoryListEx remoteHistory = (IHistoryListEx)RemoteUtils.Connect(this.Installation.Computer, typeof(HistoryListEx), Settings.Default.UseNetSecurity);
                // Any failure in connecting, casting or reloading is caught and discarded, so the
                // caller gets no signal.
                remoteHistory.Reload();
                
            }
            catch
            {
            }
        }

        public bool CreateOwnFolderTree
        {
            get
            {
                // Returns false, and CreateFolderTree does nothing.
                return false;
            }
        }

        public void CreateFolderTree()
        {

        }

    }
}
