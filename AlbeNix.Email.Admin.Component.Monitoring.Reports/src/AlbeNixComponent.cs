/*
 * Hooks a report-jobs component into the admin console: it supplies display strings, icons, a
 * cached taskpad, the first wizard step and property pages chosen by report type, and registers a
 * parent folder under a monitoring folders component. The two constructors differ: the one taking
 * a parent node checks the installation's license application against four allowed values and
 * registers the parent folder. The one-argument form marks the license valid and leaves the parent
 * folder and node unset. RefreshRemoteObjects connects to a remote job monitor on the
 * installation's computer and asks it to reload.
 */
namespace QuariTo.AlbeNix.Email.Admin.Component
{
    #region Using directives


    using System.Collections.Generic;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Reflection;
    using System.Windows.Forms;

    using Xceed.SmartUI;
    using Xceed.SmartUI.Controls.TreeView;

    using QuariTo.Common;
    using QuariTo.Data.Common;
    using QuariTo.AlbeNix.Email.Admin.Common;
    using QuariTo.AlbeNix.Email.Data.Common;
    using QuariTo.AlbeNix.Email.Monitoring.Reports;
    using QuariTo.AlbeNix.Email.Resources;

    #endregion

    public class AlbeNixComponent : IAlbeNixEmailComponent
    {
        #region Instance Variables

        readonly bool constCanCreateSubFolders = false;
        readonly string constComponentDisplayName = ResourceUtils.GetString("PP4_REPORTJOBS_COMPONENT_NAME");
        readonly string constComponentDisplayDescription = ResourceUtils.GetString("PP4_REPORTJOBS_COMPONENT_DESC");
        /// <summary>
        /// Names the component module this one is placed under, returned unchanged by
        /// ParentComponentName.
        /// </summary>
        readonly string constParentComponentName = "AlbeNix.Email.Admin.Component.Monitoring.Folders.dll";
        /// <summary>
        /// Both sizes are 600 by 520, so MinPropertiesSize and MinWizardSize report the same value.
        /// </summary>
        readonly Size constWizardSize = new Size(600, 520);
        readonly Size constPropertySize = new Size(600, 520);

        IAlbeNixEmailInstallation _installation;
        bool _licenseIsValid;
        IAlbeNixEmailFolder _parentFolder;
        ucBaseTaskpad _taskpad;
        System.Drawing.Image _componentIcon;
        Node _parentNode;
        #endregion

        #region Constructors

        /// <summary>
        /// Skips the license check and folder registration, so ParentFolder stays null and
        /// ParentNode stays null until it is set.
        /// </summary>
        public AlbeNixComponent(IAlbeNixEmailInstallation installation)
        {
            _installation = installation;
            _licenseIsValid = true;
        }

        public AlbeNixComponent(IAlbeNixEmailInstallation installation, Node parentNode)
        {
            _installation = installation;
            // Both the installation and its License are dereferenced here, so neither may be null;
            // any application type outside these four leaves LicenseIsValid false.
            _licenseIsValid = _installation.License.Application == LicenseApplicationTypeEnum.AlbeNixEmail
                           || _installation.License.Application == LicenseApplicationTypeEnum.AlbeNixArchive
                           || _installation.License.Application == LicenseApplicationTypeEnum.AlbeNixArchiveAdvanced
                           || _installation.License.Application == LicenseApplicationTypeEnum.LicensePrimerAlbeNixDevelopment;
            _parentNode = parentNode;

            // Registration receives this instance after the installation, license flag and parent
            // node are already assigned; the returned folder becomes ParentFolder.
            _parentFolder = AlbeNixComponentRegistrator.RegisterParentFolder(installation, this, constComponentDisplayName,
                                                                                  constComponentDisplayDescription, constCanCreateSubFolders);
        }

        #endregion
        public IAlbeNixEmailInstallation Installation
        {
            get { return _installation; }
        }

        #region IAlbeNixEmailComponent Members

        public string Name
        {
            // The file name of the executing assembly's manifest module; FirstWizardStep also
            // passes it to look up the skip-welcome setting.
            get { return Assembly.GetExecutingAssembly().ManifestModule.Name; }
        }

        public System.Drawing.Image ComponentIcon
        {
            get
            {
                // The bitmap is read from the embedded resource once, and every later call returns
                // that same Image instance.
                if (_componentIcon == null)
                {
                    _componentIcon = System.Drawing.Image.FromStream(Assembly.GetExecutingAssembly()
                        .GetManifestResourceStream("QuariTo.AlbeNix.Email.Admin.Component.Resources.Report Design.bmp"));
                }
                return _componentIcon;
            }
        }

        public System.Drawing.Image GetCustomIcon(string name)
        {
            // Only "FOLDER" is recognised, and any other name returns null; unlike ComponentIcon,
            // each call builds a new Image.
            switch (name)
            {
                case "FOLDER":
                    return System.Drawing.Image.FromStream(Assembly.GetExecutingAssembly()
                            .GetManifestResourceStream("QuariTo.AlbeNix.Email.Admin.Component.Resources.folder_16.bmp"));
            }
            return null;
        }

        public bool ShowComponentIcon
        {
            get { return true; }
        }

        public string ParentComponentName
        {
            get { return constParentComponentName; }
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

        public ucBaseTaskpad GetDefaultTaskpad(StatusBarUpdateEventHandler statusbarEventHandler, IAlbeNixEmailComponent component)
        {
            // Created on the first call with that call's status bar handler; later calls get the
            // same taskpad, and their arguments, including component, are ignored.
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
            // Either the stored setting for this component's name or the caller's flag skips the
            // welcome step ucStep0 and starts at ucStep1.
            if (AlbeNix.Email.Admin.Common.LayoutUtils.SkipWelcomStepInWizard(this.Name) || alwaysSkipWelcome)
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
            var pages = new List<ucBaseWizard>();
            // type is unboxed as FolderReportTypeEnum, so a null or unrelated object throws; a
            // value other than User or Admin yields only ucStepModified.
            switch ((FolderReportTypeEnum)type)
            {
                // User and Admin each give six pages: their own step 2 and step 4 variants, the
                // shared steps 3, 5 and 6, then ucStepModified.
                case FolderReportTypeEnum.User:
                    pages.Add(new ucStep2_user());
                    pages.Add(new ucStep3());
                    pages.Add(new ucStep4_user());
                    pages.Add(new ucStep5());
                    pages.Add(new ucStep6());
                    break;

                case FolderReportTypeEnum.Admin:
                    pages.Add(new ucStep2_admin());
                    pages.Add(new ucStep3());
                    pages.Add(new ucStep4_admin());
                    pages.Add(new ucStep5());
                    pages.Add(new ucStep6());
                    break;
            }
            pages.Add(new ucStepModified());

            return pages.ToArray();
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
        /// Each read returns a new empty list, so this component contributes no conditions, and
        /// likewise no actions below.
        /// </summary>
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
            // Any failure while connecting or reloading is swallowed here, so the caller gets no
            // sign that the refresh did not happen.
            try
            {
                IFolderReportMonitor jobReportMonitor =
                    (IFolderReportMonitor) RemoteUtils.Connect(((IInstallation) _installation).Computer, typeof (JobMonitor), QuariTo.AlbeNix.Email.Common.Settings.Settings.Default.UseNetSecurity);
                jobReportMonitor.Reload();
            }
            catch
            {}
        }

        /// <summary>
        /// Returning false here, with CreateFolderTree doing nothing, leaves this component without
        /// a folder tree of its own.
        /// </summary>
        public bool CreateOwnFolderTree
        {
            get
            {
                return false;
            }
        }

        public void CreateFolderTree() 
        {
        }
        #endregion
    }
}
