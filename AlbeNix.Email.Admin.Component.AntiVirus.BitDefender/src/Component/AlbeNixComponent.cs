/*
 * Serves as the plug-in object through which the admin console sees the BitDefender antivirus
 * component, exposing its name, icons, minimum sizes, license state and property pages. The
 * two-argument constructor checks the license and registers a parent folder. The one-argument
 * constructor skips both steps and treats the license as valid. The taskpad is created once and
 * cached, while property pages are built anew on each call. RefreshRemoteObjects asks the remote
 * engine instance to reload and ignores any failure.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Runtime.Remoting.Lifetime;
using System.Text;
using System.Windows.Forms;

using Xceed.SmartUI;
using Xceed.SmartUI.Controls;
using Xceed.SmartUI.Controls.TreeView;

using QuariTo.AlbeNix.Email.Admin.Common;
using QuariTo.Common;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Resources;
using QuariTo.AlbeNix.Email.Common.Settings;
using System.Collections;
using QuariTo.AlbeNix.Email.Common;
using QuariTo.Data.Common;

namespace QuariTo.AlbeNix.Email.Admin.Component
{
    /// <summary>
    /// Serves as the bridge between AlbeNix and the Bitdefender Plugin
    /// </summary>
    public class AlbeNixComponent : IAlbeNixEmailComponent
    {
        /// <summary>
        /// Display strings are resolved from resources once per instance, when the object is
        /// constructed.
        /// </summary>
        private readonly string constComponentDisplayName = ResourceUtils.GetString("PP4_BITDEFENDER_COMPONENT_NAME");
        private readonly string constComponentDisplayDescription = ResourceUtils.GetString("PP4_BITDEFENDER_COMPONENT_DESC");

        private readonly bool constCanCreateSubFolders = false;

        /// <summary>
        /// Assembly file name of the antivirus component that this component sits under, returned
        /// by ParentComponentName.
        /// </summary>
        private readonly string constParentComponentName = "AlbeNix.Email.Admin.Component.AntiVirus.dll";
        /// <summary>
        /// Both minimum sizes are 600 by 450. MinPropertiesSize returns constWizardSize and
        /// MinWizardSize returns constPropertySize, which gives the same values while the two stay
        /// equal.
        /// </summary>
        private readonly Size constWizardSize = new Size(600, 450);
        private readonly Size constPropertySize = new Size(600, 450);
        private IAlbeNixEmailInstallation _installation;
        private bool _licenseIsValid;
        private IAlbeNixEmailFolder _parentFolder;
        private ucBaseTaskpad _taskpad;
        private ucBaseTasklist _tasklist;
        private System.Drawing.Image _componentIcon;
        private Node _parentNode;

        /// <summary>
        /// This lighter constructor leaves ParentNode and ParentFolder null and marks the license
        /// valid without checking.
        /// </summary>
        public AlbeNixComponent(IAlbeNixEmailInstallation installation)
        {
            _installation = installation;
            _licenseIsValid = true;
        }

        public AlbeNixComponent(IAlbeNixEmailInstallation installation, Node parentNode)
        {
            _installation = installation;
            // The license is valid only if the antivirus component is installed on the computer
            // and the license application is one of the four listed types. For example, an
            // installed antivirus under any other license type gives false.
            _licenseIsValid = (ProductInformation.AlbeNixComponentInstalled(installation.Computer, AlbeNixComponentEnum.AntiVirus) && ((installation.License.Application == LicenseApplicationTypeEnum.PP_ETM) ||
                                                                                                                                                                (installation.License.Application == LicenseApplicationTypeEnum.PP_EFOQSB) ||
                                                                                                                                                                (installation.License.Application == LicenseApplicationTypeEnum.PP_EFOQ) ||
                                                                                                                                                                (installation.License.Application == LicenseApplicationTypeEnum.PP_EFF)));
            _parentNode = parentNode;
            // Registers the parent folder with the display name, the description and the
            // no-subfolders flag, and keeps the result for ParentFolder.
            _parentFolder = AlbeNixComponentRegistrator.RegisterParentFolder(installation, this, constComponentDisplayName, constComponentDisplayDescription, constCanCreateSubFolders);
        }

        #region properties
        public IAlbeNixEmailInstallation Installation
        {
            get { return _installation; }
        }

        public string Name
        {
            // Returns the file name of this assembly's manifest module, not a display name.
            get { return Assembly.GetExecutingAssembly().ManifestModule.Name; }
        }

        public string ParentComponentName
        {
            get { return constParentComponentName; }
        }

        public System.Drawing.Image ComponentIcon
        {
            get
            {
                // Loaded from the embedded bitmap on first access and then cached for later calls.
                if (_componentIcon == null)
                {
                    _componentIcon = Image.FromStream(Assembly.GetExecutingAssembly().GetManifestResourceStream("QuariTo.AlbeNix.Email.Admin.Component.Resources.bdicon_16x16_white.bmp"));
                }

                return _componentIcon;
            }
        }

        public Image GetCustomIcon(string name)
        {
            // Only "FOLDER" is recognised. It yields a newly loaded image on each call, and any
            // other name returns null.
            switch (name)
            {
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
        #endregion

        #region states

        public bool LicenseIsValid
        {
            get { return _licenseIsValid; }
        }

        public ucBaseTaskpad GetDefaultTaskpad(StatusBarUpdateEventHandler statusbarEventHandler, IAlbeNixEmailComponent component)
        {
            // Built on the first call only. Later calls return that same taskpad, even if they
            // pass a different status bar handler.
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
            return null;
        }

        public ucBaseWizard[] GetPropertyPages(object type)
        {

            // Returns the four action pages, infected, suspicious, password-protected and
            // modified, in that order. Each call returns new control instances.
            List<ucBaseWizard> steps = new List<ucBaseWizard>();

            steps.Add(new ucStep_Infected());

            steps.Add(new ucStep_Suspicious());

            steps.Add(new ucStep_PasswordProtected());

            steps.Add(new ucStepModified());

            return steps.ToArray();
        }

        public IAlbeNixEmailFolder ParentFolder
        {
            get
            {
                return _parentFolder;
            }
        }

        public Size MinPropertiesSize
        {
            get { return constWizardSize; }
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
                // A new empty list is returned on each access, so this component contributes no
                // conditions or actions.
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
			// Uses Installation.Id to find the instance and calls Reload on it. Any connection or
			// reload exception is swallowed, so callers get no sign of failure.
			try
			{
				IAntiVirusEngine engine = (IAntiVirusEngine)RemoteUtils.Connect(Installation.Computer, typeof(QuariTo.AlbeNix.Email.AntiVirus.BitDefenderAntiVirusEngine), Settings.Default.UseNetSecurity);
            	IAntiVirusInstance instance = engine.GetInstance(Installation.Id);
            	instance.Reload();
			}
			catch{}
        }

        public bool CreateOwnFolderTree
        {
            get
            {
                // Returning false goes with CreateFolderTree having an empty body.
                return false;
            }
        }

        public void CreateFolderTree()
        {
        }

        #endregion
    }
}
