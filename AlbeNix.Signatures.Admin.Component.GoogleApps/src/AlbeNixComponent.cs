/*
 * Plugs a Google Apps signature component into the admin console by supplying its name, icon,
 * license state, taskpad, wizard steps and property pages. The one-argument constructor only
 * stores the installation and treats the license as valid. The two-argument constructor checks the
 * license, keeps the tree node and registers a parent folder with the installation. The icon and
 * taskpad are built on first use and cached, while wizard and property pages are new instances on
 * each call. RefreshRemoteObjects connects to the remote processor on the installation's computer
 * and asks it to reload.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;

using Xceed.Grid;
using Xceed.UI;
using Xceed.SmartUI;
using Xceed.SmartUI.Controls.TreeView;

using QuariTo.Logging;
using QuariTo.Common;
using QuariTo.GoogleApps;
using QuariTo.ActiveDirectory;

using QuariTo.AlbeNix.Signatures.Common;
using QuariTo.AlbeNix.Signatures.Resources;
using QuariTo.AlbeNix.Signatures.Data.Common;

using QuariTo.AlbeNix.Signatures.Admin.Common;

namespace QuariTo.AlbeNix.Signatures.Admin.Component
{
    public class AlbeNixComponent : IAlbeNixSignaturesComponent
    {
        // Constants for this Component
        readonly string constComponentDisplayName = ResourceUtils.GetString("PP4_GOOGLEAPPS_COMPONENT_NAME");
        readonly string constComponentDisplayDescription = ResourceUtils.GetString("PP4_GOOGLEAPPS_COMPONENT_DESC");
        readonly bool constCanCreateSubFolders = true;
        readonly string constParentComponentName;

        /// <summary>
        /// Both sizes are 600 by 450, so MinPropertiesSize and MinWizardSize return equal values
        /// even though each reads the other's field.
        /// </summary>
        readonly System.Drawing.Size constWizardSize = new System.Drawing.Size(600, 450);
        readonly System.Drawing.Size constPropertySize = new System.Drawing.Size(600, 450);

        // AlbeNix4 Signatures instance object
        private IAlbeNixSignaturesInstallation _installation;

        /// <summary>
        /// Checks whether the AlbeNix license has been set for the component
        /// </summary>
        private bool _licenseIsValid;

        private IAlbeNixSignaturesFolder _parentFolder;

        private ucBaseTaskpad _taskpad;

        private System.Drawing.Image _componentIcon;

        /// <summary>
        /// The Parent Tree Node that holds the Component
        /// </summary>
        private Node _parentNode;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="installation"></param>
        public AlbeNixComponent(IAlbeNixSignaturesInstallation installation)
        {
            // This constructor leaves _parentNode and _parentFolder null, so ParentFolder returns
            // null for instances built this way.
            this._installation = installation;
            this._licenseIsValid = true;
        }


        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="installation"></param>
        /// <param name="parentNode"></param>
        public AlbeNixComponent(IAlbeNixSignaturesInstallation installation,
                                                                Node parentNode)
        {
            this._installation = installation;
            // True only when the license is valid overall and its Application flags include the
            // PGA bit; the bitwise AND is nonzero exactly when that bit is set, so a license
            // covering only other applications gives false.
            this._licenseIsValid = installation.License.IsValid && (installation.License.Application & LicenseApplicationTypeEnum.PGA) > 0;
            this._parentNode = parentNode;
            
            // The folder returned by the registrator is kept for ParentFolder, and its Name and
            // Description are then set from the same resource strings passed in here.
            this._parentFolder = AlbeNixComponentRegistrator.RegisterParentFolder(installation, this, constComponentDisplayName,
                constComponentDisplayDescription, constCanCreateSubFolders);

            this._parentFolder.Name = constComponentDisplayName;
            this._parentFolder.Description = constComponentDisplayDescription;
        }


        public IAlbeNixSignaturesInstallation Installation
        {
            get { return this._installation; }
        }


        /// <summary>
        /// Name of the module
        /// </summary>
        public string Name
        {
            // The file name of this assembly's manifest module, which FirstWizardStep also passes
            // to LayoutUtils as the key for the skip-welcome setting.
            get { return System.Reflection.Assembly.GetExecutingAssembly().ManifestModule.Name; }
        }


        /// <summary>
        /// Name of the parent module
        /// </summary>
        public string ParentComponentName
        {
            get { return this.constParentComponentName; }
        }


        public System.Drawing.Image ComponentIcon
        {
            get
            {
                // Loaded from the embedded bitmap on first access only; later calls return the
                // same cached Image.
                if (this._componentIcon == null)
                {
                    this._componentIcon = System.Drawing.Image.FromStream(
                            System.Reflection.Assembly.GetExecutingAssembly()
                            .GetManifestResourceStream("QuariTo.AlbeNix.Signatures.Admin.Component.Resources.GoogleApps_16.bmp"));

                }
                return this._componentIcon;
            }
        }

        /// <summary>
        /// Returns a custom icon where the name of the type is specified
        /// The default icon of the folder or single signature will be overwriten by this icon
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public System.Drawing.Image GetCustomIcon(string name)
        {
            // Only the exact, case-sensitive "FOLDER" maps to an icon, and each such call loads a
            // new Image from the resource. Any other name, including null, falls to default and
            // returns null.
            switch (name)
            {
                case "FOLDER":
                    return System.Drawing.Image.FromStream(
                        System.Reflection.Assembly.GetExecutingAssembly()
                        .GetManifestResourceStream("QuariTo.AlbeNix.Signatures.Admin.Component.Resources.folder_16.bmp"));
                default:
                    return null;
            }
        }
        

        /// <summary>
        /// Checks whether the AlbeNix license has been set for the component
        /// </summary>
        public bool ShowComponentIcon
        {
            // Shares the license flag with LicenseIsValid, so the icon is shown exactly when the
            // license check passed.
            get { return this._licenseIsValid; }
        }
        

        /// <summary>
        /// The Parent Tree Node that holds the Component
        /// </summary>
        public Node ParentNode
        {
            get { return this._parentNode; }
            set { this._parentNode = value; }
        }


        /// <summary>
        /// Checks whether the AlbeNix license for the module is valid
        /// </summary>
        public bool LicenseIsValid
        {
            get { return this._licenseIsValid; }
        }

        /// <summary>
        /// The taskpad is built on the first call and reused afterwards, so the handler passed on
        /// later calls is not used; the component argument is not read.
        /// </summary>
        public ucBaseTaskpad GetDefaultTaskpad(StatusBarUpdateEventHandler statusbarEventHandler, IAlbeNixSignaturesComponent component)
        {
            // return the default taskpad
            if (this._taskpad == null)
            {
                this._taskpad = new ucDefTaskpad(statusbarEventHandler);
            }

            return this._taskpad;
        }

        public ucBaseTasklist GetDefaultTasklist(StatusBarUpdateEventHandler statusbarEventHandler, IAlbeNixSignaturesFolder folder)
        {
            return null;
        }

        public ucBaseWizard FirstWizardStep(bool alwaysSkipWelcome)
        {
            // The wizard starts at ucStep1 when either the layout setting for this module or
            // alwaysSkipWelcome asks to skip; ucStep0 is used only when neither does.
            if (LayoutUtils.SkipWelcomStepInWizard(this.Name) || alwaysSkipWelcome)
            {
                return new ucStep1();
            }
            else
            {
                return new ucStep0();
            }
        }
        

        public ucBaseWizard[] GetPropertyPages(Object type)
        {
            List<ucBaseWizard> steps = new List<ucBaseWizard>();

            // Only a string equal to "SETTINGS" (case-sensitive) selects the credentials page. For
            // example, "SETTINGS" gives two pages, ucCredentials then ucStepModified, while null
            // or any other object gives five.
            if (type is string && type.ToString().Equals("SETTINGS"))
            {
                steps.Add( new ucCredentials() );   
            }
            else
            {
                // Create one step for each page in your property sheet
                steps.Add(new ucStep1());
                steps.Add(new ucStep2());
                steps.Add(new ucStep3());
                steps.Add(new ucStep4());
            }

            // Appended in both branches, so ucStepModified is always the last page.
            steps.Add( new ucStepModified() );

            return steps.ToArray();
        }


        public IAlbeNixSignaturesFolder ParentFolder
        {
            get { return this._parentFolder; }
        }


        public System.Drawing.Size MinPropertiesSize
        {
            get { return this.constWizardSize; }
        }


        public System.Drawing.Size MinWizardSize
        {
            get { return this.constPropertySize; }
        }

        public void RefreshRemoteObjects()
        {
            try
            {
                // Connects through RemoteUtils to the GoogleApps Processor type on the
                // installation's computer, using the UseNetSecurity setting for the channel.
                IEngineProcessor processor = (IEngineProcessor)RemoteUtils.Connect(
                    this.Installation.Computer,
                    typeof(QuariTo.AlbeNix.Signatures.Engine.GoogleApps.Processor),
                    QuariTo.AlbeNix.Signatures.Common.Settings.CommonSettings.Default.UseNetSecurity);

                    // Any exception from connecting or reloading is caught and dropped, so the
                    // caller gets no signal either way.
                    processor.Reload();
            }
            catch
            {
            }
        }

        public bool CreateOwnFolderTree
        {
            get
            {
                // Returns false, and CreateFolderTree has an empty body.
                return false;
            }
        }

        public void CreateFolderTree()
        {
        }
    }
}
