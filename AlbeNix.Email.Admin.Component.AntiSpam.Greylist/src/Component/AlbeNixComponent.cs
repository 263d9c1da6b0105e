/*
 * Plugs the greylist feature into the email admin console through IAlbeNixEmailComponent. The
 * constructor that takes a tree node checks the license type and registers a parent folder for the
 * component. The other constructor treats the license as valid and registers no folder. The
 * component supplies icons, a cached default taskpad, the wizard's first step (the welcome page or
 * ucStep1, depending on a stored skip flag keyed by Name), and property page sets chosen by a type
 * tag. RefreshRemoteObjects asks the remote greylist maintenance service to reload.
 */
#region

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using QuariTo.Common;
using QuariTo.Data.Common;
using QuariTo.AlbeNix.Email.Admin.Common;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.GreyListing;
using QuariTo.AlbeNix.Email.GreyListing.Common;
using TreeView = Xceed.SmartUI.Controls.TreeView;
using System.Windows.Forms;

using QuariTo.AlbeNix.Email.Common.Settings;
using QuariTo.AlbeNix.Email.Resources;

#endregion

namespace QuariTo.AlbeNix.Email.Admin.Component {
  public class AlbeNixComponent : IAlbeNixEmailComponent {
    #region private vars

    /// <summary>
    /// Passed to RegisterParentFolder, so the registered folder does not allow subfolders.
    /// </summary>
    private readonly bool constCanCreateSubFolders = false;
    /// <summary>
    /// Display strings are resolved once per instance, when the component is constructed.
    /// </summary>
    private readonly string constComponentDisplayName = ResourceUtils.GetString("PP4_GREYLIST_COMPONENT_NAME");
    private readonly string constComponentDisplayDescription = ResourceUtils.GetString("PP4_GREYLIST_COMPONENT_DESC");
    /// <summary>
    /// Links this component under the anti-spam component by that component's module file name.
    /// </summary>
    private readonly string constParentComponentName = "AlbeNix.Email.Admin.Component.AntiSpam.dll";
    private IAlbeNixEmailInstallation _installation;
    private bool _licenseIsValid;
    private IAlbeNixEmailFolder _parentFolder;

    /// <summary>
    /// Both sizes are 600x450, so MinPropertiesSize and MinWizardSize each return 600x450.
    /// </summary>
    private readonly Size constWizardSize = new Size(600, 450);
    private readonly Size constPropertySize = new Size(600, 450);

    private ucBaseTaskpad _taskpad;
    private ucBaseTasklist _tasklist;
    private System.Drawing.Image _componentIcon;
    private TreeView.Node _parentNode;

    #endregion
    #region constructors

    /// <summary>
    /// With this constructor, ParentFolder stays null and ParentNode stays null until it is set.
    /// </summary>
    public AlbeNixComponent(IAlbeNixEmailInstallation installation) {
      _installation = installation;
      _licenseIsValid = true;
    }

    public AlbeNixComponent(IAlbeNixEmailInstallation installation, TreeView.Node parentNode) {
      _installation = installation;
      // True only for the AntiSpam, Standard, Unlimited and Platinum application types; any other
      // license type makes the component report an invalid license.
      _licenseIsValid =
        _installation.License.Application == LicenseApplicationTypeEnum.AlbeNixAntiSpam ||
        _installation.License.Application == LicenseApplicationTypeEnum.AlbeNixStandard ||
        _installation.License.Application == LicenseApplicationTypeEnum.AlbeNixUnlimited ||
        _installation.License.Application == LicenseApplicationTypeEnum.AlbeNixPlatinum;

      _parentNode = parentNode;
      // The folder returned by the registrator becomes ParentFolder.
      _parentFolder = AlbeNixComponentRegistrator.RegisterParentFolder(installation, this,
                                                                            constComponentDisplayName, constComponentDisplayDescription,
                                                                            constCanCreateSubFolders);

    }

    #endregion
    #region IAlbeNixEmailComponent Members

    public string Name {
      get {
        // This is the manifest module's file name, and FirstWizardStep uses it as the key for the
        // skip-welcome setting.
        return Assembly.GetExecutingAssembly().ManifestModule.Name;
      }
    }

    public string ParentComponentName {
      get {
        return constParentComponentName;
      }
    }

    public System.Drawing.Image ComponentIcon {
      get {
        // Loaded once and cached, whereas GetCustomIcon builds a new Image on every call.
        if (_componentIcon == null) {
          _componentIcon =
            Image.FromStream(Assembly.GetExecutingAssembly().GetManifestResourceStream(
              "QuariTo.AlbeNix.Email.Admin.Component.Resources.User Business Male 4 Secured.png"));
        }

        return _componentIcon;
      }
    }

    public System.Drawing.Image GetCustomIcon(string name) {
      // Only the exact, case-sensitive key "FOLDER" is recognized; any other name returns null.
      switch (name) {
        case "FOLDER":
          return Image.FromStream(Assembly.GetExecutingAssembly().GetManifestResourceStream(
                   "QuariTo.AlbeNix.Email.Admin.Component.Resources.folder_16.bmp"));
      }

      return null;
    }

    public bool ShowComponentIcon
    {
        get
        {
            return true;
        }
    }

    public TreeView.Node ParentNode {
      get {
        return _parentNode;
      }
      set {
        _parentNode = value;
      }
    }

    public bool LicenseIsValid {
      get {
        return _licenseIsValid;
      }
    }

    public ucBaseTaskpad GetDefaultTaskpad(StatusBarUpdateEventHandler statusbarEventHandler, IAlbeNixEmailComponent component) {
        // Created on the first call only, so later calls get the same instance wired to the first
        // call's status bar handler.
        if (_taskpad == null)
        {
            _taskpad = new ucDefTaskpad(statusbarEventHandler);
        }

        return _taskpad;
    }

    public ucBaseTasklist GetDefaultTasklist(StatusBarUpdateEventHandler statusbarEventHandler, IAlbeNixEmailFolder folder) {
      return null;
    }

    public ucBaseWizard FirstWizardStep(bool alwaysSkipWelcome) {
      // Either the stored preference or the caller's flag skips the welcome page.
      if (LayoutUtils.SkipWelcomStepInWizard(Name) || alwaysSkipWelcome) {
        return new ucStep1();
      }
      return new ucStep0();
    }

    public ucBaseWizard[] GetPropertyPages(object type) {
      List<ucBaseWizard> wizards = new List<ucBaseWizard>();
      // "ACTION" yields settings, groups and modified pages; any other string yields ucStep1,
      // ucStep2 and modified; a non-string or null yields only ucStep2's sibling ucStepModified.
      if (type is string) {
        if (String.Compare((string) type, "ACTION") == 0) {
          wizards.Add(new ucStepGreylistSettings());
          wizards.Add(new ucStepGreylistGroups());
        }
        else {
          wizards.Add(new ucStep1());
          wizards.Add(new ucStep2());
        }
      }

      wizards.Add(new ucStepModified());

      return wizards.ToArray();
    }

    public IAlbeNixEmailFolder ParentFolder {
      get {
        return _parentFolder;
      }
    }

    public Size MinPropertiesSize {
      get {
        return constWizardSize;
      }
    }

    public Size MinWizardSize {
      get {
        return constPropertySize;
      }
    }

    public IAlbeNixEmailInstallation Installation {
      get {
        return _installation;
      }
    }

    public IEnumerable<ICondition> Conditions {
      get {
        // Returns a new empty list on each call, so the component contributes no conditions or
        // actions.
        return new List<ICondition>();
      }
    }

    public IEnumerable<IAction> Actions {
      get {
        return new List<IAction>();
      }
    }

    public void RefreshRemoteObjects() {
      try
        {
            // Connects to the greylist maintenance object on the installation's computer and tells
            // it to reload; any failure, including a connection failure, is silently ignored.
            IGreylistMaintenance maint = (IGreylistMaintenance)RemoteUtils.Connect(_installation.Computer, typeof(GreylistMaintenance), Settings.Default.UseNetSecurity);
        maint.Reload();
      }
      catch {}
    }
    #endregion
    #region hierarchy sub nodes
    public bool CreateOwnFolderTree
    {
        get
        {
            // False, so the console builds no folder tree for this component, and CreateFolderTree
            // does nothing.
            return false;
        }
    }

    public void CreateFolderTree()
    {
    }
    #endregion
  }
}
