/*
 * Represents one signature-product installation as a node in an admin tree view and manages the
 * session against it. Connect stores the credentials, resolves the admin user and its
 * administrator flag from the admin-user table, and builds the license, showing a license dialog
 * when no usable one exists. It then loads each component assembly from FileList by reflection and
 * places the licensed ones in the tree with their folder subtrees. Most members throw
 * NotConnectedException until Connect has set _connected; Disconnect clears that flag and the
 * child nodes. System parameters are read once into a name-to-value cache, which the setters and
 * the system-parameter dialog invalidate.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Globalization;
using System.DirectoryServices;
using System.IO;
using System.Diagnostics;
using System.Reflection;
using QuariTo.Data.Common;
using QuariTo.Common;
using QuariTo.Licenses;
using QuariTo.ActiveDirectory;
using QuariTo.Logging;
using QuariTo.Editor;
using QuariTo.Registry;
using QuariTo.AlbeNix.Signatures.Common;
using QuariTo.AlbeNix.Signatures.Common.Settings;
using QuariTo.AlbeNix.Signatures.Data.Common;
using QuariTo.AlbeNix.Signatures.Resources;
using Microsoft.Win32;
using Xceed.SmartUI.Controls.TreeView;
using Xceed.SmartUI;
using Xceed.Zip;

using ProgressForm = QuariTo.AlbeNix.Email.Admin.Common.ProgressForm;
namespace QuariTo.AlbeNix.Signatures.Admin.Common
{
  /// <summary>
  /// Wraps an IInstallation: Id, Description, Guid, Culture, Created and LastModified are passed
  /// straight through from it. NewRecord, ChangedRecord and DeleteRecord are plain local flags that
  /// change only through their setters.
  /// </summary>
  public class AlbeNixSignaturesInstallation : IAlbeNixSignaturesInstallation
  {
    /// <summary>
    /// Starts from the constructor argument and is overwritten by Connect. It is forced to true on
    /// the "internal" password path, kept when the admin-user list is empty, and otherwise replaced
    /// by the stored user's IsAdministrator.
    /// </summary>
    private bool                          _administratorPermissions;
    private IInstallation                 _installation;
    private Node                          _parentNode;
    /// <summary>
    /// Set by Connect (after the license is built, before components load) and by
    /// LoadConditionsAndActions; cleared by Disconnect. It guards User, License,
    /// AdministratorPermissions, both component lists and every system-parameter read.
    /// </summary>
    private bool                          _connected = false;
    private IAdminUser                    _user;
    private ICredentials                  _credentials;
    private IAlbeNixSignaturesLicense  _license;
    /// <summary>
    /// Holds the components whose LicenseIsValid was true during Connect; _availableComponents
    /// receives every other result of LoadComponent.
    /// </summary>
    private List<IAlbeNixSignaturesComponent> _loadedComponents;
    private List<IAlbeNixSignaturesComponent> _availableComponents;
    /// <summary>
    /// Cache from parameter name to stored text; null means not loaded yet. The string and
    /// CultureInfo getters fill it on first use, and ResetSystemParameterCache sets it back to
    /// null.
    /// </summary>
    private Dictionary<string, string>    _systemParameters;

    private bool                          _newRecord = false;
    private bool                          _changedRecord = false;
    private bool                          _deleteRecord = false;

    public AlbeNixSignaturesInstallation(IInstallation installation, Node parentNode, bool administratorPermissions)
    {
      _installation           = installation;
      _parentNode             = parentNode;
      _administratorPermissions = administratorPermissions;
    }

    #region IAlbeNixSignaturesInstallation Members

    public Node ParentNode
    {
      get { return _parentNode; }
    }

    /// <summary>
    /// Stored per installation as an integer value, named after Name, under the AutoConnect subkey
    /// of the computer's registry key. CreateSubKey opens that key or creates it, so a missing key
    /// is not an error. A missing value reads as false, 1 reads as true, and any other integer
    /// reads as false.
    /// </summary>
    public bool AutoConnect
    {
      get
      {
        bool bRes = false;
        using (RegistryKey regAutoConnect = this.AlbeNixComputer.ParentRegistryKey.CreateSubKey("AutoConnect"))
        {
          object oKey = regAutoConnect.GetValue(this.Name);
          if (oKey != null)
            bRes = ((int)oKey == 1);
          return bRes;
        }
      }
      set
      {
        using (RegistryKey regAutoConnect = this.AlbeNixComputer.ParentRegistryKey.CreateSubKey("AutoConnect"))
          regAutoConnect.SetValue(this.Name, (value ? 1 : 0));
      }
    }

    public bool Connected
    {
      get { return _connected; }
    }

    /// <summary>
    /// Opens a new remote registry connection on every read and returns the IsCluster value for the
    /// product, defaulting to false; the result is not cached.
    /// </summary>
    public bool IsCluster
    {
      [DebuggerStepThrough]
      get 
      {
        using (IRemoteRegistryAccess remoteRegistry = RemoteRegistryAccess.Connect(this.Computer))
        {
          return remoteRegistry.GetLMValue(this.Computer.ProductType, "IsCluster", false);
        }
      }
    }

    /// <summary>
    /// Unlike Credentials, which can be read at any time, this getter and the User and License
    /// getters throw until Connect or LoadConditionsAndActions has run.
    /// </summary>
    public bool AdministratorPermissions
    {
      [DebuggerStepThrough]
      get 
      {
        if (!_connected)
          throw new NotConnectedException();
        return _administratorPermissions;
      }
    }

    public IAdminUser User
    {
      [DebuggerStepThrough]
      get 
      { 
        if (!_connected)
          throw new NotConnectedException();
        return _user; 
      }
    }

    public ICredentials Credentials
    {
      [DebuggerStepThrough]
      get { return _credentials; }
    }

    public IAlbeNixSignaturesLicense License
    {
      [DebuggerStepThrough]
      get 
      {
        if (!_connected)
          throw new NotConnectedException();
        return _license; 
      }
    }

    public IComputer Computer
    {
      [DebuggerStepThrough]
      get { return _installation.Computer; }
    }

    public IAlbeNixSignaturesComputer AlbeNixComputer
    {
      [DebuggerStepThrough]
      get { return _installation.Computer as IAlbeNixSignaturesComputer; }
    }

    /// <summary>
    /// Reads the InstallType text from the remote registry, defaulting to "Other", and parses it by
    /// name into AlbeNixEditionEnum. Enum.Parse throws ArgumentException when the stored text is
    /// not a member name; this overload matches names case-sensitively.
    /// </summary>
    public AlbeNixEditionEnum AlbeNixEdition
    {
      get
      {
        using (IRemoteRegistryAccess remoteRegistry = RemoteRegistryAccess.Connect(_installation.Computer))
        {
          return (AlbeNixEditionEnum)Enum.Parse(typeof(AlbeNixEditionEnum), remoteRegistry.GetLMValue(_installation.Computer.ProductType, "InstallType", "Other"));
        }
      }
    }
    #endregion

    #region ITableRecord Members

    public int Id
    {
      [DebuggerStepThrough]
      get { return _installation.Id; }
    }

    /// <summary>
    /// Comes from the computer's DisplayName, not from _installation. AutoConnect uses it as the
    /// registry value name, so a different display name reads a different stored flag.
    /// </summary>
    public string Name
    {
      [DebuggerStepThrough]
      get { return AlbeNixComputer.DisplayName; }
    }

    public string Description
    {
      [DebuggerStepThrough]
      get { return _installation.Description; }
    }

    public Guid Guid
    {
      [DebuggerStepThrough]
      get { return _installation.Guid; }
    }

    public CultureInfo Culture
    {
      [DebuggerStepThrough]
      get { return _installation.Culture; }
    }

    public IUserModification Created
    {
      [DebuggerStepThrough]
      get { return _installation.Created; }
    }

    public IUserModification LastModified
    {
      [DebuggerStepThrough]
      get { return _installation.LastModified; }
    }

    public bool NewRecord
    {
      [DebuggerStepThrough]
      get { return _newRecord; }
      [DebuggerStepThrough]
      set { _newRecord = value; }
    }

    public bool ChangedRecord
    {
      [DebuggerStepThrough]
      get { return _changedRecord; }
      [DebuggerStepThrough]
      set { _changedRecord = value; }
    }

    public bool DeleteRecord
    {
      [DebuggerStepThrough]
      get { return _deleteRecord; }
      [DebuggerStepThrough]
      set { _deleteRecord = value; }
    }

    #endregion

    public List<IAlbeNixSignaturesComponent> LoadedComponents
    {
      get
      {
        if (!_connected)
          throw new NotConnectedException();
        return _loadedComponents;
      }
    }

    public List<IAlbeNixSignaturesComponent> AvailableComponents
    {
      get
      {
        if (!_connected)
          throw new NotConnectedException();
        return _availableComponents;
      }
    }

    /// <summary>
    /// Linear search with string.Equals, which is ordinal and case-sensitive; it returns the first
    /// match or null. Because it goes through LoadedComponents, it throws before connecting. During
    /// Connect it sees only the components added earlier in FileList order.
    /// </summary>
    [DebuggerStepThrough]
    public IAlbeNixSignaturesComponent GetComponent(string name)
    {
      foreach (IAlbeNixSignaturesComponent component in this.LoadedComponents)
      {
        if (component.Name.Equals(name))
          return component;
      }
      return null;
    }

    public void ResetSystemParameterCache()
    {
      // reset cached system parameters
      _systemParameters = null;
    }

    /// <summary>
    /// Round-trips through the string overload: the default is formatted as text, and the result is
    /// parsed by Convert.ToInt32. With default 5 and no stored entry, "5" comes back and becomes 5.
    /// Stored text that is not a number throws FormatException.
    /// </summary>
    [DebuggerStepThrough]
    public int GetSystemParameter(string name, int defValue)
    {
      return Convert.ToInt32(GetSystemParameter(name, defValue.ToString()));
    }

    /// <summary>
    /// Booleans are stored as "1" or "0". Any stored text other than exactly "1", for example
    /// "true", reads as false.
    /// </summary>
    [DebuggerStepThrough]
    public bool GetSystemParameter(string name, bool defValue)
    {
      return GetSystemParameter(name, (defValue ? "1" : "0")).Equals("1");
    }

    /// <summary>
    /// Dates are stored as 14-digit year-month-day-hour-minute-second text and converted back by
    /// DateTimeUtils.StrDateToDate. A missing entry therefore returns the default only after this
    /// text round trip.
    /// </summary>
    [DebuggerStepThrough]
    public DateTime GetSystemParameter(string name, DateTime defValue)
    {
      return DateTimeUtils.StrDateToDate(GetSystemParameter(name, defValue.ToString("yyyyMMddHHmmss")));
    }

    [DebuggerStepThrough]
    /// <summary>The typed overload for T (int, bool, DateTime, string or CultureInfo).</summary>
    public T GetSystemParameter<T>(string name, T defValue)
    {
      // Boxing defValue once lets each branch cast it to the concrete type that the typeof(T) test
      // has just confirmed. Any other T falls through to the string cast, which throws
      // InvalidCastException for a non-string value type such as long.
      object d = defValue;
      if (typeof(T) == typeof(CultureInfo)) return (T)(object)GetSystemParameter(name, (CultureInfo)d);
      if (typeof(T) == typeof(int)) return (T)(object)GetSystemParameter(name, (int)d);
      if (typeof(T) == typeof(bool)) return (T)(object)GetSystemParameter(name, (bool)d);
      if (typeof(T) == typeof(DateTime)) return (T)(object)GetSystemParameter(name, (DateTime)d);
      return (T)(object)GetSystemParameter(name, (string)d);
    }

    /// <summary>
    /// Shares the cache-loading steps with the string overload below. A stored value goes to
    /// CultureInfo.GetCultureInfo, which throws for an unknown culture name; defValue is returned
    /// only when the entry is missing.
    /// </summary>
    public CultureInfo GetSystemParameter(string name, CultureInfo defValue)
    {
      if (!_connected)
        throw new NotConnectedException();

      // The first read after connecting or after a reset loads the whole parameter table through
      // the configuration pipe. When several rows share a name, the first one enumerated wins and
      // later duplicates are skipped.
      if (_systemParameters == null)
      {
        // read system parameters into cache
        _systemParameters = new Dictionary<string, string>();
        using (TableSystemParameter tsp = new TableSystemParameter(this, this.AlbeNixComputer.Pipes.Configuration))
        {
          foreach (ISystemParameter systemParameter in tsp.SystemParameters)
          {
            if (!_systemParameters.ContainsKey(systemParameter.Name))
              _systemParameters.Add(systemParameter.Name, systemParameter.Value);
          }
        }
      }

      if (_systemParameters.ContainsKey(name))
        return CultureInfo.GetCultureInfo(_systemParameters[name]);
      else
        return defValue;
    }

    [DebuggerStepThrough]
    public string GetSystemParameter(string name, string defValue)
    {
      if (!_connected)
        throw new NotConnectedException();

      if (_systemParameters == null)
      {
        // read system parameters into cache
        _systemParameters = new Dictionary<string, string>();
        using (TableSystemParameter tsp = new TableSystemParameter(this, this.AlbeNixComputer.Pipes.Configuration))
        {
          foreach (ISystemParameter systemParameter in tsp.SystemParameters)
          {
            if (!_systemParameters.ContainsKey(systemParameter.Name))
              _systemParameters.Add(systemParameter.Name, systemParameter.Value);
          }
        }
      }

      // Lookup uses the dictionary's default comparer, which is case-sensitive, so "SYS_X" and
      // "sys_x" are different parameters.
      if (_systemParameters.ContainsKey(name))
        return _systemParameters[name];
      else
        return defValue;
    }

    [DebuggerStepThrough]
    public void SetSystemParameter(string name, int val)
    {
      SetSystemParameter(name, val.ToString());
    }

    /// <summary>
    /// The typed setters encode values in the same text forms that the getters decode: "1"/"0" for
    /// bool and the 14-digit yyyyMMddHHmmss form for DateTime.
    /// </summary>
    [DebuggerStepThrough]
    public void SetSystemParameter(string name, bool val)
    {
      SetSystemParameter(name, val ? "1" : "0");
    }

    [DebuggerStepThrough]
    public void SetSystemParameter(string name, DateTime val)
    {
      SetSystemParameter(name, val.ToString("yyyyMMddHHmmss"));
    }

    /// <summary>
    /// Inserts the row when the name is new, otherwise updates the existing row, and records
    /// this.User as the modifier. Reading User means this throws when not connected. The cache is
    /// dropped afterwards, so the next read reloads every parameter from the table.
    /// </summary>
    public void SetSystemParameter(string name, string val)
    {
      using (TableSystemParameter tsp = new TableSystemParameter(this, this.AlbeNixComputer.Pipes.Configuration))
      {
        ISystemParameter systemParameter = tsp.GetSystemParameterByName(name);
        if (systemParameter == null)
          tsp.AddSystemParameter(this.User, name, val);
        else
        {
          systemParameter.Name = name;
          systemParameter.Value = val;
          tsp.UpdateSystemParameter(this.User, systemParameter);
        }
      }

      // reset params
      ResetSystemParameterCache();
    }
    #region Connect/Disconnect

    /// <summary>
    /// The steps run in a fixed order. The user and permissions are resolved first, then the
    /// license is created, then _connected is set so that License, GetComponent and parameter reads
    /// stop throwing, and only then are components loaded. A failing component is rethrown as
    /// ComponentLoadException and stops the remaining files; _connected stays true and the tree
    /// holds the components loaded so far.
    /// </summary>
    public void Connect(ICredentials credentials, ConnectionOptionsEnum options)
    {
      using (ProgressForm progress = new ProgressForm(ResourceUtils.GetString("PP_COMPUTERPAD_TASKPAD_LOGON_LOADDATA"), false))
      {
        _credentials = credentials;

        // always connect to the database so log on is always recorded!
        TableAdminUser tau = new TableAdminUser(this, this.AlbeNixComputer.Pipes.Configuration);
        // A password equal to the literal "internal" skips the user table and creates an in-memory
        // administrator user with id 0.
        if (credentials.Password.Equals("internal"))
        {
          _user = new TableAdminUser.AdminUser(this, 0, credentials.DomainAndUserName, true);
          _administratorPermissions = true;
        }
        else
        {
          // With an empty admin-user list, only a caller whose constructor flag granted
          // administrator permissions gets in, as an administrator user with id 0. Once the list
          // has entries, the account must be listed, and its stored IsAdministrator replaces the
          // flag.
          if (tau.UserlistIsEmpty() && !_administratorPermissions)
            throw new PermissionException(ResourceUtils.GetString("PP_COMPUTERPAD_TASKPAD_LOGON_ERR_NOLOGONRIGHTS"));

          if (tau.UserlistIsEmpty() && _administratorPermissions)
            _user = new TableAdminUser.AdminUser(this, 0, credentials.DomainAndUserName, true);
          else
          {
            _user = tau.GetAdminUserByName(credentials.DomainAndUserName);
            if (_user == null)
              throw new PermissionException(ResourceUtils.GetString("PP_COMPUTERPAD_TASKPAD_LOGON_ERR_NOLOGONRIGHTS"));

            _administratorPermissions = _user.IsAdministrator;
          }
        }

        // should the license dialog be shown
        _license = new AlbeNixSignaturesLicense(this);
        _connected = true;

        bool bNewLicense = false;
        // A constructor result is never null, so this branch runs when the license's Application
        // is Unknown.
        if ((_license == null) || (_license.Application == LicenseApplicationTypeEnum.Unknown))
        {
          // Remembered so that RefreshRemoteObjects runs on all components once loading is
          // complete.
          bNewLicense = true;
          // licenses not found!
          progress.SendToBack();
          // The progress form is hidden and the main form raised, and DoEvents lets both changes
          // be processed before the modal license dialog opens.
          progress.Visible = false;
          this.ParentNode.ParentSmartControl.FindForm().BringToFront();
          Application.DoEvents();
          using (frmEvalLicense licenseDialog = new frmEvalLicense(this))
          {
            // In wizard mode the dialog is centered on screen and shown in the taskbar without an
            // owner; otherwise it is owned by the tree's form.
            if (options == ConnectionOptionsEnum.RunConfigurationWizard)
            {
              licenseDialog.StartPosition = FormStartPosition.CenterScreen;
              licenseDialog.ShowInTaskbar = true;
              licenseDialog.ShowDialog();
            }
            else
              licenseDialog.ShowDialog(this.ParentNode.ParentSmartControl.FindForm());
          }
          // The license is rebuilt after the dialog closes, whatever the user chose there, and the
          // progress form is then shown again.
          _license = new AlbeNixSignaturesLicense(this);

          progress.Visible = true;
          progress.BringToFront();
          progress.Show();
        }

        // load admin components
        _loadedComponents = new List<IAlbeNixSignaturesComponent>();
        _availableComponents = new List<IAlbeNixSignaturesComponent>();
        {
          // Read once here, because each access to FileList rereads the registry and builds a new
          // array.
          string[] fileList = FileList;
          progress.ShowStatus(fileList.Length);
          try
          {
            // SuspendUpdate batches the tree changes. The finally block resumes updates and widens
            // the control by one pixel, even when loading throws.
            ParentNode.ParentSmartControl.SuspendUpdate();
            foreach (string fileName in fileList)
            {
              try
              {
                this.AlbeNixComputer.Log.InfoFormat("Loading component '{0}'", Path.GetFileName(fileName));

                progress.UpdateDetailMessage(Path.GetFileName(fileName));
                if (!progress.Focused)
                  progress.Focus();

                Node newNode = new Node();
                // The node is created first so the component's constructor receives it. It is
                // attached to the tree only if the component's license is valid.
                IAlbeNixSignaturesComponent component = LoadComponent(fileName, newNode);
                if (component != null && component.LicenseIsValid)
                {
                  _loadedComponents.Add(component);

                  // Each licensed component appends its icon, and the node's ImageIndex is Count -
                  // 1, the index of that new icon. For example, with 4 images already present, the
                  // icon lands at index 4.
                  ParentNode.ParentSmartControl.ItemsImageList.Images.Add(component.ComponentIcon);

                  newNode.Text = component.ParentFolder.Name;
                  newNode.ImageIndex = ParentNode.ParentSmartControl.ItemsImageList.Images.Count - 1;
                  newNode.Tag = component;

                  // A child component goes under the node of its parent component, found by name
                  // among the components loaded so far. If no such component is loaded yet, the
                  // node is set up but never added to the tree.
                  if (!string.IsNullOrEmpty(component.ParentComponentName))
                  {
                    IAlbeNixSignaturesComponent parentComponent = this.GetComponent(component.ParentComponentName);
                    if (parentComponent != null)
                    {
                      // If the parent's node already has folder children, the new node is inserted
                      // at index 0, ahead of them; otherwise it is appended. SortSubFolders below
                      // reorders only the new node's own subtree, so this placement among the
                      // parent's items stays as set.
                      bool bFolder = false;
                      foreach (Node childNode in parentComponent.ParentNode.Items)
                      {
                        if (childNode.Tag is IAlbeNixSignaturesFolder)
                        {
                          // found folder
                          bFolder = true;
                          break;
                        }
                      }
                      if (bFolder)
                        parentComponent.ParentNode.Items.Insert(0, newNode);
                      else
                        parentComponent.ParentNode.Items.Add(newNode);
                    }
                  }
                  else
                  {
                    ParentNode.Items.Add(newNode);
                  }
                  // The component receives its tree node after the node is placed and before its
                  // folders are created.
                  component.ParentNode = newNode;

                  // collapse node
                  newNode.Expanded = false;

                  // set subfolders
                  if (component.CreateOwnFolderTree)
                    component.CreateFolderTree();
                  else
                  {
                    using (TableAdminFolder taf = new TableAdminFolder(this, this.AlbeNixComputer.Pipes.Configuration))
                    {
                      CreateSubFolders(taf, component, component.ParentFolder);
                    }
                  }

                  // Runs after all folders exist, so the whole subtree of the new node is sorted.
                  SortSubFolders(newNode);
                }
                else
                  _availableComponents.Add(component);

                progress.StepStatus();
              }
              catch (Exception ex)
              {
                // The new exception carries the file name and the original message, but not the
                // original exception object.
                throw new ComponentLoadException(Path.GetFileName(fileName), ResourceUtils.GetString("PP_COMPUTERPAD_TASKPAD_LOGON_ERR_COMPONENTLOADFAILED", fileName, ex.Message));
              }
            }
            // Remote objects are refreshed for loaded and available components only when the
            // license came through the dialog.
            if (bNewLicense)
              RefreshRemoteObjects();
          }
          finally
          {
            ParentNode.ParentSmartControl.ResumeUpdate();
            ((Control)ParentNode.ParentSmartControl).Width = ((Control)ParentNode.ParentSmartControl).Width + 1;
          }
        }
      }

      // check if the PP Config Wizard should be started
      if (RegistryAccess.GetLMValue(ProductTypeEnum.Signatures, "IsCluster", false) && !GetSystemParameter("SYS_CLUSTER_V8_CONFIG_COMPLETE", false))
      {
        // This check reads the local machine's registry, not the remote one that IsCluster uses.
        // The completion flag is written before the option is switched, so the wizard option is
        // forced at most once, while the stored flag is not "1".
        SetSystemParameter("SYS_CLUSTER_V8_CONFIG_COMPLETE", true);
        options = ConnectionOptionsEnum.RunConfigurationWizard;
      }

      // check if init configuration should be started
      switch (options)
      {
        case ConnectionOptionsEnum.RunConfigurationWizard:
          ShowInitConfigurationWizard(this.ParentNode.ParentSmartControl.FindForm());
          break;
      }
    }

    /// <summary>
    /// Depth-first recursion. Each folder row under parentFolder.Id becomes a node appended to the
    /// parent folder's node and is wrapped in an AlbeNixSignaturesFolder, which then serves as the
    /// parent for the next level. Hidden folders are included only when SYS_SHOW_HIDDEN_FOLDERS
    /// reads as true. A separate copy of the FOLDER icon is added to the image list for every
    /// folder node.
    /// </summary>
    private void CreateSubFolders(TableAdminFolder taf, IAlbeNixSignaturesComponent component, IAlbeNixSignaturesFolder parentFolder)
    {
      Node folderNode;

      foreach (IAdminFolder folder in taf.GetAdminFolderByParentId(parentFolder.Id, GetSystemParameter("SYS_SHOW_HIDDEN_FOLDERS", false)))
      {
        folderNode = new Node();

        ParentNode.ParentSmartControl.ItemsImageList.Images.Add(component.GetCustomIcon("FOLDER"));

        folderNode.Text = folder.Name;
        folderNode.ImageIndex = ParentNode.ParentSmartControl.ItemsImageList.Images.Count - 1;
        folderNode.Tag = new AlbeNixSignaturesFolder(component, folder, folderNode);
        ((Node)parentFolder.ParentNode).Items.Add(folderNode);

        // create child nodes if child folders exist
        CreateSubFolders(taf, component, folderNode.Tag as AlbeNixSignaturesFolder);
      }
    }

    /// <summary>
    /// Sorts bottom-up. Each child subtree is sorted first; then this node's items are keyed by
    /// Text in a SortedList, which uses the default culture-sensitive comparer, and re-added in key
    /// order. Duplicate texts get a numeric suffix on the key only: three "Inbox" items key as
    /// "Inbox", "Inbox1" and "Inbox2", while the node text stays unchanged. A suffix can also
    /// collide with a real name: with "A" and "A1" present, a second "A" keys as "A2".
    /// </summary>
    private void SortSubFolders(Node ParentNode)
    {
      foreach (Node FolderAlbeNixUserGroup in ParentNode.Items)
        SortSubFolders(FolderAlbeNixUserGroup);

      string text;
      int i;
      SortedList subNodes = new SortedList(ParentNode.Items.Count);
      foreach (Node ParentItem in ParentNode.Items)
      {
        text = ParentItem.Text;
        i = 0;
        while (subNodes.ContainsKey(text))
        {
          i++;
          text = ParentItem.Text + i.ToString();
        }
        subNodes.Add(text, ParentItem);
      }

      // empty Items
      while (ParentNode.Items.Count > 0)
        ParentNode.Items.RemoveAt(0);

      // set subnodes in the correct order
      foreach (DictionaryEntry de in subNodes)
        ParentNode.Items.Add((Node)de.Value);
    }

    /// <summary>
    /// Clears only the flag and the child nodes. The user, license, component lists and parameter
    /// cache stay in memory, so a later Connect reuses the cached parameter values until a setter
    /// or ResetSystemParameterCache clears them.
    /// </summary>
    public void Disconnect()
    {
      _connected = false;
      this.ParentNode.Items.Clear();
    }
    #endregion

    #region Configuration Dialogs
    public void ShowUserSecurityDialog(Form parent)
    {
      using (frmSecurity securityDlg = new frmSecurity(this))
        securityDlg.ShowDialog(parent);
    }

    /// <summary>
    /// The list is filled before the dialog is shown. Yes is returned when the dialog reports a
    /// change, telling the caller to reload the installation.
    /// </summary>
    public ReloadInstallationEnum ShowLicensingDialog(Form parent)
    {
      using (frmLicenses securityDlg = new frmLicenses(this))
      {
        securityDlg.FillList(parent);
        securityDlg.ShowDialog(parent);
        return (securityDlg.HasChanged ? ReloadInstallationEnum.Yes : ReloadInstallationEnum.No);
      }
    }

    public void ShowUpdateSettingsDialog(Form parent)
    {
      using (frmUpdateSettings dlg = new frmUpdateSettings(this))
        dlg.ShowDialog(parent);
    }

    /// <summary>
    /// The properties dialog needs a component, so this throws when none is loaded and otherwise
    /// uses the first loaded one. It passes a placeholder folder with id -1 and no node. Only an OK
    /// result drops the parameter cache, so the values saved by the dialog are read again.
    /// </summary>
    public void ShowSystemParametersDialog(Form parent)
    {
      if (this.LoadedComponents.Count == 0)
        throw new Exception("No components are loaded, unable to display System Parameters dialog");
      IAlbeNixSignaturesComponent component = this.LoadedComponents[0];

      bool result = false;
      using (frmProperties dlg = new frmProperties(
        new Control[] { new ucStepSysParams(), new ucStepModified() },
        new AlbeNixSignaturesFolder(component, new TableAdminFolder.AdminFolder(this, null, -1, "", "", "", false, null, null), null),
        component.MinPropertiesSize,
        false,
        "",
        ResourceUtils.GetString("FRMSYSPARAM_CAPTION"),
        ResourceUtils.GetString("FRMSYSPARAM_TITLE"),
        ResourceUtils.GetString("FRMSYSPARAM_TITLEDESC"),
        "",
        "",
        null, out result))
      {
        if (!result)
          throw new Exception("Failed to open properties dialog");
        if (dlg.ShowDialog(parent) == DialogResult.OK)
          ResetSystemParameterCache();
      }
    }

    /// <summary>
    /// Built the same way as the system-parameter dialog, but with the notification step. The
    /// parameter cache is not reset afterwards, whatever the dialog result.
    /// </summary>
    public void ShowConfigurationDialog(Form parent)
    {
      if (this.LoadedComponents.Count == 0)
        throw new Exception("No components are loaded, unable to display System Parameters dialog");
      IAlbeNixSignaturesComponent component = this.LoadedComponents[0];

      List<Control> _AlbeNixSignaturesConfigControls = new List<Control>();
      _AlbeNixSignaturesConfigControls.Add(new ucStepSysNotification());
      _AlbeNixSignaturesConfigControls.Add(new ucStepModified());
      bool result = false;
      using (frmProperties dlg = new frmProperties(
        _AlbeNixSignaturesConfigControls.ToArray(),
        new AlbeNixSignaturesFolder(component, new TableAdminFolder.AdminFolder(this, null, -1, "", "", "", false, null, null), null),
        component.MinPropertiesSize,
        false,
        "",
        ResourceUtils.GetString("FRMCONFIG_CAPTION"),
        ResourceUtils.GetString("PPFRMCONFIG_LBLTITLE"),
        ResourceUtils.GetString("PPFRMCONFIG_LBLTITLEDESC"),
        "",
        "",
        null, out result))
      {
        if (!result)
          throw new Exception("Failed to open properties dialog");
        dlg.ShowDialog(parent);
      }
    }

    public void ShowInitConfigurationWizard(Form parent)
    {
    }
    #endregion

    /// <summary>
    /// Works on a combined copy of the loaded and available components. It swallows each
    /// component's exception so one failure does not stop the rest, and it returns true in every
    /// case.
    /// </summary>
    public bool RefreshRemoteObjects()
    {
      // get list of loaded components
      List<IAlbeNixSignaturesComponent> loadedComponents = new List<IAlbeNixSignaturesComponent>();
      loadedComponents.AddRange(_loadedComponents);
      loadedComponents.AddRange(_availableComponents);

      // cycle trough all components
      foreach (IAlbeNixSignaturesComponent component in loadedComponents)
      {
        try
        {
          // call component's refresh of remote objects
          component.RefreshRemoteObjects();
        }
        catch { }
      }
      return true;
    }

    /// <summary>
    /// Any existing target file and the Export working folder are deleted first. The installation
    /// table, opened through the pipe name from CommonSettings, then writes its backup into that
    /// folder, and only the folder's top-level files are zipped into filename.
    /// </summary>
    public void Export(string filename)
    {
      if (File.Exists(filename))
        File.Delete(filename);

      string cacheDirectory = Path.Combine(ProductInformation.GetPath(this.Computer, AlbeNixPathEnum.DataFolder), "Export");
      if (Directory.Exists(cacheDirectory))
        Directory.Delete(cacheDirectory, true);
      Directory.CreateDirectory(cacheDirectory);

      using (TableInstallation ti = new TableInstallation(this.Computer, CommonSettings.Default.ConfigurationPipeName))
      {
        ti.Backup(cacheDirectory);
      }

      QuickZip.Zip(filename, true, false, false, Directory.GetFiles(cacheDirectory, "*.*", SearchOption.TopDirectoryOnly));
    }

    /// <summary>
    /// The reverse of Export: the Import folder is recreated empty, every zip entry is extracted
    /// into it, and Restore applies the content using the WorkingData path. The system-parameter
    /// cache is not reset here.
    /// </summary>
    public void Import(string filename)
    {
      string cacheDirectory = Path.Combine(ProductInformation.GetPath(this.Computer, AlbeNixPathEnum.DataFolder), "Import");
      if (Directory.Exists(cacheDirectory))
        Directory.Delete(cacheDirectory, true);
      Directory.CreateDirectory(cacheDirectory);

     QuickZip.Unzip(filename, cacheDirectory, new string[] { "*.*"});

      using (TableInstallation ti = new TableInstallation(this.Computer, CommonSettings.Default.ConfigurationPipeName))
      {
        ti.Restore(cacheDirectory, ProductInformation.GetPath(this.Computer, AlbeNixPathEnum.WorkingData));
      }
    }

    #region Private
    /// <summary>
    /// Returns the same six component assemblies in a fixed order, taken from fixed absolute paths
    /// when the DebugComponentLoad registry flag is set, and from the product base folder
    /// otherwise. This order is the load order in Connect, and the parent lookup only sees
    /// components already loaded, so a component naming a parent must come after that parent.
    /// </summary>
    private string[] FileList
    {
      get
      {
        string[] filesNames = null;
        if (RegistryAccess.GetLMValue<bool>(ProductTypeEnum.Signatures, "DebugComponentLoad", false))
        {
          List<string> arrFileNames = new List<string>();

          arrFileNames.Add(@"D:\Projects\AlbeNix\Signatures\2.0\Source\AlbeNix.Signatures.Admin.Component.Templates\bin\Debug\AlbeNix.Signatures.Admin.Component.Templates.dll");
          arrFileNames.Add(@"D:\Projects\AlbeNix\Signatures\2.0\Source\AlbeNix.Signatures.Admin.Component.Exchange\bin\Debug\AlbeNix.Signatures.Admin.Component.Exchange.dll");
          arrFileNames.Add(@"D:\Projects\AlbeNix\Signatures\2.0\Source\AlbeNix.Signatures.Admin.Component.GoogleApps\bin\Debug\AlbeNix.Signatures.Admin.Component.GoogleApps.dll");
          arrFileNames.Add(@"D:\Projects\AlbeNix\Signatures\2.0\Source\AlbeNix.Signatures.Admin.Component.Office365\bin\Debug\AlbeNix.Signatures.Admin.Component.Office365.dll");
          arrFileNames.Add(@"D:\Projects\AlbeNix\Signatures\2.0\Source\AlbeNix.Signatures.Admin.Component.Outlook\bin\Debug\AlbeNix.Signatures.Admin.Component.Outlook.dll");
          arrFileNames.Add(@"D:\Projects\AlbeNix\Signatures\2.0\Source\AlbeNix.Signatures.Admin.Component.Events\bin\Debug\AlbeNix.Signatures.Admin.Component.Events.dll");
          filesNames = arrFileNames.ToArray();
        }
        else
        {
          List<string> arrFileNames = new List<string>();

          string pp_main = ProductInformation.GetPath(this.Computer.ProductType, AlbeNixPathEnum.ProductBaseFolder);
          arrFileNames.Add(Path.Combine(pp_main, "AlbeNix.Signatures.Admin.Component.Templates.dll"));
          arrFileNames.Add(Path.Combine(pp_main, "AlbeNix.Signatures.Admin.Component.Exchange.dll"));
          arrFileNames.Add(Path.Combine(pp_main, "AlbeNix.Signatures.Admin.Component.GoogleApps.dll"));
          arrFileNames.Add(Path.Combine(pp_main, "AlbeNix.Signatures.Admin.Component.Office365.dll"));
          arrFileNames.Add(Path.Combine(pp_main, "AlbeNix.Signatures.Admin.Component.Outlook.dll"));
          arrFileNames.Add(Path.Combine(pp_main, "AlbeNix.Signatures.Admin.Component.Events.dll"));
          filesNames = arrFileNames.ToArray();
        }
        return filesNames;
      }
    }

    /// <summary>
    /// Loads the assembly by path and creates its AlbeNixComponent type with this installation as
    /// the only constructor argument. If the type is missing, GetType returns null and
    /// CreateInstance throws. If the type does not implement the interface, the as-cast yields
    /// null.
    /// </summary>
    private IAlbeNixSignaturesComponent LoadComponent(string fileName)
    {
      Assembly LoadedAssembly = Assembly.LoadFile(fileName);
      Type TypeInformation = LoadedAssembly.GetType("QuariTo.AlbeNix.Signatures.Admin.Component.AlbeNixComponent");
      return Activator.CreateInstance(TypeInformation, this) as IAlbeNixSignaturesComponent;
    }

    /// <summary>
    /// Same as above, but also passes the tree node, so the component type must have a constructor
    /// taking the installation and the node.
    /// </summary>
    private IAlbeNixSignaturesComponent LoadComponent(string fileName, Node node)
    {
      Assembly LoadedAssembly = Assembly.LoadFile(fileName);
      Type TypeInformation = LoadedAssembly.GetType("QuariTo.AlbeNix.Signatures.Admin.Component.AlbeNixComponent");
      return Activator.CreateInstance(TypeInformation, this, node) as IAlbeNixSignaturesComponent;
    }

    /// <summary>
    /// A variant of Connect without the user interface. It marks the session connected with a
    /// license from the parameterless constructor, skips the user checks and the tree, and keeps
    /// every non-null component whatever its license. _availableComponents is left unchanged.
    /// </summary>
    public void LoadConditionsAndActions()
    {
      _connected = true;
      _license = new AlbeNixSignaturesLicense();

      _loadedComponents = new List<IAlbeNixSignaturesComponent>();
      foreach (string fileName in FileList)
      {
        Node newNode = new Node();
        IAlbeNixSignaturesComponent component = LoadComponent(fileName);
        if (component != null)
          _loadedComponents.Add(component);
      }
    }
    #endregion
  }
}
