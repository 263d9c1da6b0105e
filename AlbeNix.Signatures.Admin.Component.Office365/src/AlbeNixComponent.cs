/*
 * Provides the Office 365 component of the signatures admin console: it reports the component's
 * license state, icons and sizes, and builds the wizard and property pages the host shows. The
 * constructor that takes a tree node decides the license state once and registers the parent
 * folder. The other constructor does neither, so it leaves the license state valid and the parent
 * folder null. The other members read that state or create pages on demand. RefreshRemoteObjects
 * asks the engine on the installation's computer to reload.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Reflection;

using Xceed.SmartUI.Controls.TreeView;

using QuariTo.AlbeNix.Signatures.Admin.Common;
using QuariTo.Registry;
using QuariTo.Common;
using QuariTo.AlbeNix.Signatures.Data.Common;
using QuariTo.AlbeNix.Signatures.Engine.Office365;
using QuariTo.AlbeNix.Signatures.Common.Settings;
using QuariTo.AlbeNix.Signatures.Resources;

namespace QuariTo.AlbeNix.Signatures.Admin.Component
{
	public class AlbeNixComponent: IAlbeNixSignaturesComponent
	{
        private readonly string constParentComponentName;
        private readonly string constComponentDisplayName = ResourceUtils.GetString("PP4_OFFICE365_COMPONENT_NAME");
        private readonly string constComponentDisplayDescription = ResourceUtils.GetString("PP4_OFFICE365_COMPONENT_DESC");
        private readonly bool constCanCreateSubFolders = true;
		private readonly Size constWizardSize = new Size(600, 450);
		private readonly Size constPropertySize = new Size(600, 450);

        private IAlbeNixSignaturesInstallation _installation;
        private bool _licenseIsValid;
        private IAlbeNixSignaturesFolder _parentFolder;
        private ucBaseTaskpad _taskpad;
        private Image _componentIcon;
        private Node _parentNode;

        public AlbeNixComponent(IAlbeNixSignaturesInstallation installation)
        {
            _installation = installation;
            // No license or PowerShell check and no folder registration happen here, so
            // ParentFolder stays null and ShowComponentIcon is true.
            _licenseIsValid = true;
        }
        public AlbeNixComponent(IAlbeNixSignaturesInstallation installation, Node parentNode)
        {
            _installation = installation;
            // All three conditions must hold: a PowerShell engine version of at least 2.0, a valid
            // license, and the POF bit set in the license's application flags. The registry check
            // runs first and short-circuits the license checks when it fails.
            _licenseIsValid = PowerShell2Installed(installation) && installation.License.IsValid && ((installation.License.Application & LicenseApplicationTypeEnum.POF) > 0);
            _parentNode = parentNode;

            // The registrator returns the folder, and its name and description are then set again
            // to the same localized strings.
            _parentFolder = AlbeNixComponentRegistrator.RegisterParentFolder(installation, this, constComponentDisplayName, constComponentDisplayDescription, constCanCreateSubFolders);
            _parentFolder.Name = constComponentDisplayName;
            _parentFolder.Description = constComponentDisplayDescription;
        }
        public IAlbeNixSignaturesInstallation Installation
        {
            get { return _installation; }
        }

        //--------------------------------
        //Public Methods
        //--------------------------------
        public string Name
        {
            // The name is the file name of this assembly's manifest module, and FirstWizardStep
            // passes it to the layout settings lookup.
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
                // The icon is decoded from the embedded resource on first use and cached, so later
                // calls return the same Image instance.
                if (_componentIcon == null)
                    _componentIcon = Image.FromStream(Assembly.GetExecutingAssembly().GetManifestResourceStream("QuariTo.AlbeNix.Signatures.Admin.Component.Resources.office365_32.bmp"));

                return _componentIcon;
            }
        }
        public Image GetCustomIcon(string name)
        {
            switch (name)
            {
                case "FOLDER":
                    // Unlike ComponentIcon, a new Image is decoded on every call. Any name other
                    // than "FOLDER" yields null.
                    return Image.FromStream(Assembly.GetExecutingAssembly().GetManifestResourceStream("QuariTo.AlbeNix.Signatures.Admin.Component.Resources.folder_16.bmp"));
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

        public ucBaseTaskpad GetDefaultTaskpad(StatusBarUpdateEventHandler statusbarEventHandler, IAlbeNixSignaturesComponent component)
        {
            // The taskpad is built once with the first status bar handler it receives, and later
            // calls return that same instance whatever handler they pass.
            if (_taskpad == null)
                _taskpad = new ucDefTaskpad(statusbarEventHandler);
            return _taskpad;
        }

        public ucBaseTasklist GetDefaultTasklist(StatusBarUpdateEventHandler statusbarEventHandler, IAlbeNixSignaturesFolder folder)
        {
            return null;
        }
        public ucBaseWizard FirstWizardStep(bool alwaysSkipWelcome)
        {
            // The welcome page (ucStep0) is skipped when either the stored layout setting for this
            // component or the caller asks for it.
            if (LayoutUtils.SkipWelcomStepInWizard(Name) || alwaysSkipWelcome)
                return new ucStep1();
            else
                return new ucStep0();
        }
        public ucBaseWizard[] GetPropertyPages(object type)
        {
            List<ucBaseWizard> alUc = new List<ucBaseWizard>();
            // Only the exact string "SETTINGS" selects the credentials page. Any other value,
            // including null, selects steps 1 to 4, so the result holds 2 pages in the first case
            // and 5 in the second, always ending with ucStepModified.
            if (type is string && type.ToString().Equals("SETTINGS"))
            {
                alUc.Add(new ucCredentials());
            }
            else
            {
                alUc.Add(new ucStep1());

                alUc.Add(new ucStep2());
                alUc.Add(new ucStep3());
                alUc.Add(new ucStep4());
            }
            alUc.Add(new ucStepModified());
            return alUc.ToArray();
        }
        public IAlbeNixSignaturesFolder ParentFolder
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

        public void RefreshRemoteObjects()
        {
            try
            {
                // The call connects to the engine's Processor object on the installation's
                // computer, using the configured network security setting, and tells it to reload.
                // Any exception from connecting or reloading is caught and dropped, so the caller
                // gets no indication of failure.
                IEngineProcessor remObj = (IEngineProcessor)RemoteUtils.Connect(Installation.Computer, typeof(Processor), CommonSettings.Default.UseNetSecurity);
                remObj.Reload();
            }
            catch
            { }
        }

        //--------------------------------------------------------------------------------------
        //Tree
        //--------------------------------------------------------------------------------------

        #region Tree
        public bool CreateOwnFolderTree
        {
            // The component reports that it builds no folder tree of its own, and CreateFolderTree
            // below is empty to match.
            get { return false; }
        }
        public void CreateFolderTree()
        { }
        #endregion
        //--------------------------------------------------------------------------------------

        //--------------------------------------------------------------------------------------
        //Helper Methods
        //--------------------------------------------------------------------------------------
        #region Helper Methods
        public bool PowerShell2Installed(IAlbeNixSignaturesInstallation installation)
        {
            //PowerShell 2.0 is required
            float fltVersion = 0.0f;
            // An absent registry value reads as an empty string, which fails to parse and counts
            // as not installed. Parsing uses the invariant culture, so a value such as "2.0" parses
            // whatever the console's decimal separator is.
            return (float.TryParse(RegistryAccess.GetLMValue(@"SOFTWARE\Microsoft\PowerShell\1\PowerShellEngine", "PowerShellVersion", ""), NumberStyles.Float, CultureInfo.InvariantCulture, out fltVersion) && (fltVersion >= 2.0));
        }

        #endregion
    }
}
