namespace QuariTo.AlbeNix.Email.Admin.Common
{
    using Microsoft.Win32;
    using QuariTo.Common;
    using QuariTo.Data.Common;
    using QuariTo.Logging;
    using QuariTo.AlbeNix.Email.Common;
    using QuariTo.AlbeNix.Email.Data.Common;
    using QuariTo.AlbeNix.Email.Resources;
    using QuariTo.Registry;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Drawing;
    using System.Globalization;
    using System.IO;
    using System.Reflection;
    using System.ServiceProcess;
    using System.Windows.Forms;
    using Xceed.SmartUI;
    using Xceed.SmartUI.Controls.TreeView;
    using Xceed.Zip;
    using Settings = AlbeNix.Email.Common.Settings.Settings;
    
    /// <summary>
    /// Class for providing the connection to a remote installation.
    /// </summary>
    public class AlbeNixEmailInstallation : IAlbeNixEmailInstallation, IInstallation, ITableRecord
    {
        #region Members
        private bool _administratorPermissions;
        private IInstallation _installation;
        private Node _parentNode;
        private bool _connected;
        private IAdminUser _user;
        private ICredentials _credentials;
        private IAlbeNixEmailLicense _license;
        private List<IAlbeNixEmailComponent> _loadedComponents;
        private IAlbeNixEmailConditionList _conditions;
        private IAlbeNixEmailActionList _actions;
        private Dictionary<string, string> _systemParameters;
        private bool _newRecord;
        private bool _changedRecord;
        private bool _deleteRecord;

        #endregion

        #region Constructors
        /// <summary>
        /// Default constructor
        /// </summary>
        /// <param name="installation">Installation information object</param>
        /// <param name="parentNode">The parent node</param>
        /// <param name="administratorPermissions">True if the logged on domain user is member of the administrator group</param>
        public AlbeNixEmailInstallation(IInstallation installation, Node parentNode, bool administratorPermissions)
        {
            _installation = installation;
            _parentNode = parentNode;
            _administratorPermissions = administratorPermissions;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Returns the ParentNode
        /// </summary>
        public Node ParentNode { get { return _parentNode; } }

        /// <summary>
        /// Returns the Registry AutoConnect Value
        /// </summary>
        public bool AutoConnect
        {
            get
            {
                bool autoConnect = false;

                using (RegistryKey rk = AlbeNixComputer.ParentRegistryKey.CreateSubKey("AutoConnect"))
                {
                    object obj = rk.GetValue(Name);

                    if (obj != null)
                    {
                        autoConnect = (int)obj == 1;
                    }

                    return autoConnect;
                }
            }

            set
            {
                using (RegistryKey rk = AlbeNixComputer.ParentRegistryKey.CreateSubKey("AutoConnect"))
                {
                    rk.SetValue(Name, value ? 1 : 0);
                }
            }
        }

        /// <summary>
        /// Returns true if the Admin application realy connected to the AlbeNix server
        /// </summary>
        public bool Connected { get { return _connected; } }

        /// <summary>
        /// Returns true if the computer is a cluster member
        /// </summary>
        public bool IsCluster
        {
            get
            {
                using (IRemoteRegistryAccess rra = RemoteRegistryAccess.Connect(Computer))
                {
                    return rra.GetLMValue(Computer.ProductType, "IsCluster", false);
                }
            }
        }

        /// <summary>
        /// Returns true if the logged on domain user is member of the administrator group
        /// </summary>
        public bool AdministratorPermissions
        {
            get { if (!_connected) throw new NotConnectedException(); return _administratorPermissions; }
        }

        /// <summary>
        /// Returns the logged on domain user
        /// </summary>
        public IAdminUser User
        {
            get { if (!_connected) throw new NotConnectedException(); return _user; }
        }

        /// <summary>
        /// Returns the credentials object used to connect to the Server
        /// </summary>
        public ICredentials Credentials
        {
            get { return _credentials; }
        }

        /// <summary>
        /// Returns the installation license object
        /// </summary>
        public IAlbeNixEmailLicense License
        {
            get { if (!_connected) throw new NotConnectedException(); return _license; }
        }

        /// <summary>
        /// Gets the computer on which the installation is installed
        /// </summary>
        public IComputer Computer
        {
            get { return _installation.Computer; }
        }

        /// <summary>
        /// Gets the AlbeNixComputer object of the computer on which the installation is installed
        /// </summary>
        public IAlbeNixEmailComputer AlbeNixComputer
        {
            get { return (IAlbeNixEmailComputer)_installation.Computer; }
        }

        /// <summary>
        /// Gets the AlbeNix product edition
        /// </summary>
        public AlbeNixEditionEnum AlbeNixEdition
        {
            get
            {
                using (IRemoteRegistryAccess rra = RemoteRegistryAccess.Connect(_installation.Computer))
                {
                    return (AlbeNixEditionEnum)
                        Enum.Parse(
                            typeof(AlbeNixEditionEnum),
                            rra.GetLMValue(_installation.Computer.ProductType, "InstallType", PlatformDetection.Platform == PlatformTypeEnum.X64 ? "SMTP64" : "SMTP"));
                }
            }
        }

        #region IAlbeNixEmailInstallation
        /// <summary>
        /// Gets the installations id
        /// </summary>
        public int Id
        {
            get { return _installation.Id; }
        }

        /// <summary>
        /// Gets the name of the installation
        /// </summary>
        public string Name
        {
            get { return _installation.Name; }
        }

        /// <summary>
        /// Gets the description of the installation
        /// </summary>
        public string Description
        {
            get { return _installation.Description; }
        }

        /// <summary>
        /// Gets the guid of the installation
        /// </summary>
        public Guid Guid
        {
            get { return _installation.Guid; }
        }

        /// <summary>
        /// Gets an object variable of the CultureInfo that this Installation has as its language.
        /// </summary>
        public CultureInfo Culture
        {
            get { return _installation.Culture; }
        }

        /// <summary>
        /// Gets an object that holds information about the creation of this Installation.
        /// </summary>
        public IUserModification Created
        {
            get { return _installation.Created; }
        }

        /// <summary>
        /// Gets an object that holds information about the last modification of this Installation.
        /// </summary>
        public IUserModification LastModified
        {
            get { return _installation.LastModified; }
        }
        #endregion

        #region ITableRecord
        /// <summary>
        /// Gets or sets a value indicating if this ITableRecord is a new record.  
        /// </summary>
        public bool NewRecord
        {
            get { return _newRecord; }
            set { _newRecord = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating if this ITableRecord is a changed record.  
        /// </summary>
        public bool ChangedRecord
        {
            get { return _changedRecord; }
            set { _changedRecord = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating if this ITableRecord is should be deleted.  
        /// </summary>
        public bool DeleteRecord
        {
            get { return _deleteRecord; }
            set { _deleteRecord = value; }
        }
        #endregion

        /// <summary>
        /// Gets the component list
        /// </summary>
        public List<IAlbeNixEmailComponent> LoadedComponents
        {
            get { if (!_connected) throw new NotConnectedException(); return _loadedComponents; }
        }

        /// <summary>
        /// Gets the Component by Name
        /// </summary>
        /// <param name="name">Name of the component</param>
        /// <returns>A AlbeNixComponent object or null</returns>
        public IAlbeNixEmailComponent GetComponent(string name)
        {
            foreach (IAlbeNixEmailComponent component in this.LoadedComponents)
                if (component.Name.Equals(name))
                    return component;
            return null;
        }

        /// <summary>
        /// Gets the Condition list
        /// </summary>
        public IAlbeNixEmailConditionList Conditions
        {
            get { return _conditions; }
        }

        /// <summary>
        /// Gets the Action list
        /// </summary>
        public IAlbeNixEmailActionList Actions
        {
            get { return _actions; }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Reset the system parameters cache. 
        /// </summary>
        public void ResetSystemParameterCache()
        {
            _systemParameters = null;
        }

        /// <summary>
        /// Special version of GetSystemParameter(string name, string defValue) that accepts a system parameter in the form of an int. 
        /// </summary>
        /// <param name="name">The name of the parameter to be returned.</param>
        /// <param name="defValue">The default value of the parameter.</param>
        /// <returns>The value of the system parameter.</returns>
        public int GetSystemParameter(string name, int defValue)
        {
            return Convert.ToInt32(this.GetSystemParameter(name, defValue.ToString()));
        }

        /// <summary>
        /// Special version of GetSystemParameter(string name, string defValue) that accepts a system parameter in the form of a bool. 
        /// </summary>
        /// <param name="name">The name of the parameter to be returned.</param>
        /// <param name="defValue">The default value of the parameter.</param>
        /// <returns>The value of the system parameter.</returns>
        public bool GetSystemParameter(string name, bool defValue)
        {
            return (this.GetSystemParameter(name, defValue ? "1" : "0")).Equals("1");
        }

        /// <summary>
        /// Special version of GetSystemParameter(string name, string defValue) that accepts a system parameter in the form of a DateTime. 
        /// </summary>
        /// <param name="name">The name of the parameter to be returned.</param>
        /// <param name="defValue">The default value of the parameter.</param>
        /// <returns>The value of the system parameter.</returns>
        public DateTime GetSystemParameter(string name, DateTime defValue)
        {
            return DateTimeUtils.StrDateToDate(this.GetSystemParameter(name, defValue.ToString("yyyyMMddHHmmss")));
        }

        /// <summary>
        /// Returns the value of a SystemParameter.
        /// </summary>
        /// <param name="name">The name of the parameter that must be returned.</param>
        /// <param name="defValue">Default value of the parameter.</param>
        /// <returns>The parameter value.</returns>
        public string GetSystemParameter(string name, string defValue)
        {
            if (!_connected)
                throw new NotConnectedException();

            if (_systemParameters == null)
            {
                _systemParameters = new Dictionary<string, string>();

                using (TableSystemParameter tsp = new TableSystemParameter(this, this.AlbeNixComputer.Pipes.Configuration))
                {
                    foreach (ISystemParameter sp in tsp.SystemParameters)
                    {
                        if (!_systemParameters.ContainsKey(sp.Name))
                            _systemParameters.Add(sp.Name, sp.Value);
                    }
                }
            }

            if (_systemParameters.ContainsKey(name))
            {
                return _systemParameters[name];
            }

            return defValue;
        }

        /// <summary>
        /// Special version of SetSystemParameter(string name, string val) that accepts a system parameter in the form of an int. 
        /// </summary>
        /// <param name="name">The name of the parameter to be set.</param>
        /// <param name="val">The new value of the parameter.</param>
        public void SetSystemParameter(string name, int val)
        {
            this.SetSystemParameter(name, val.ToString());
        }

        /// <summary>
        /// Special version of SetSystemParameter(string name, string val) that accepts a system parameter in the form of a bool. 
        /// </summary>
        /// <param name="name">The name of the parameter to be set.</param>
        /// <param name="val">The new value of the parameter.</param>
        public void SetSystemParameter(string name, bool val)
        {
            this.SetSystemParameter(name, val ? "1" : "0");
        }

        /// <summary>
        /// Special version of SetSystemParameter(string name, string val) that accepts a system parameter in the form of a DateTime. 
        /// </summary>
        /// <param name="name">The name of the parameter to be set.</param>
        /// <param name="val">The new value of the parameter.</param>
        public void SetSystemParameter(string name, DateTime val)
        {
            this.SetSystemParameter(name, val.ToString("yyyyMMddHHmmss"));
        }

        /// <summary>
        /// Sets the value of a SystemParameter.
        /// </summary>
        /// <param name="name">The name of the parameter to be set.</param>
        /// <param name="val">The new value of the parameter.</param>
        public void SetSystemParameter(string name, string val)
        {
            using (TableSystemParameter tsp = new TableSystemParameter(this, this.AlbeNixComputer.Pipes.Configuration))
            {
                ISystemParameter sp = tsp.GetSystemParameterByName(name);

                if (sp == null)
                {
                    tsp.AddSystemParameter(this.User, name, val);
                }
                else
                {
                    sp.Name = name;
                    sp.Value = val;
                    tsp.UpdateSystemParameter(this.User, sp);
                }
            }

            this.ResetSystemParameterCache();
        }

        /// <summary>
        /// Connect to the installation
        /// </summary>
        /// <param name="credentials">Credentials to use for connection.</param>
        /// <param name="options">Connection options object determining the behavior of the program after connecting to the installation.</param>
        public void Connect(ICredentials credentials, ConnectionOptionsEnum options)
        {
            using (ProgressForm pf = new ProgressForm(ResourceUtils.GetString("PP_COMPUTERPAD_TASKPAD_LOGON_LOADDATA"), false))
            {
                this.Connect(pf, credentials, options);
            }
        }

        /// <summary>
        /// Connect to the installation
        /// </summary>
        /// <param name="pf">The progress form to use for displaying the loading status of the various components.</param>
        /// <param name="credentials">Credentials to use for connection.</param>
        /// <param name="options">Connection options object determining the behavior of the program after connecting to the installation.</param>
        public void Connect(ProgressForm pf, ICredentials credentials, ConnectionOptionsEnum options)
        {
            AlbeNixComputer.Log.InfoFormat("Connecting to installation '{0}'...", Name);
            pf.UpdateMessage(ResourceUtils.GetString("PP_COMPUTERPAD_TASKPAD_LOGON_LOADDATA"));
            AlbeNixComputer.Log.Info("Checking permissions...");
            
            _credentials = credentials;

            TableAdminUser taw = new TableAdminUser(this, AlbeNixComputer.Pipes.Configuration);

            if (credentials.Password.Equals("internal"))
            {
                _user = taw.GetAdminUserByName(credentials.DomainAndUserName);

                if (_user == null)
                {
                    _user = new TableAdminUser.AdminUser(this, 0, credentials.DomainAndUserName, true);
                    _administratorPermissions = true;
                }
            }
            else
            {
                if (taw.UserlistIsEmpty() && !_administratorPermissions)
                    throw new PermissionException(this, ResourceUtils.GetString("PP_COMPUTERPAD_TASKPAD_LOGON_ERR_NOLOGONRIGHTS"));

                if (taw.UserlistIsEmpty() && _administratorPermissions)
                {
                    _user = new TableAdminUser.AdminUser(this, 0, credentials.DomainAndUserName, true);
                }
                else
                {
                    _user = taw.GetAdminUserByName(credentials.DomainAndUserName);

                    if (_user == null)
                        throw new PermissionException(this, ResourceUtils.GetString("PP_COMPUTERPAD_TASKPAD_LOGON_ERR_NOLOGONRIGHTS"));

                    _administratorPermissions = _user.IsAdministrator;
                }
            }

            if (_user != null)
            {
                using (TableLicensedUser tlu = new TableLicensedUser(this, AlbeNixComputer.Pipes.Configuration))
                {
                    string keyName = (new DomainUser(_user.Name)).User.ToLower();
                    if (tlu.DomainNameTranslationList.ContainsKey(keyName))
                        if (!string.IsNullOrEmpty(tlu.DomainNameTranslationList[keyName].EmailAddress))
                            _user.EmailAddress = new EmailAddress(tlu.DomainNameTranslationList[keyName].EmailAddress);
                }
            }

            _connected = true;

            _license = new AlbeNixEmailLicense(this);
            AlbeNixComputer.Log.Info("Checking licenses...");
            bool evaluationWarning = false;

            if (_license == null || _license.Application == AlbeNixEmailComponentIncludedEnum.Undefined)
            {
                evaluationWarning = true;
                pf.SendToBack();
                pf.Visible = false;

                ((ParentNode.ParentSmartControl).FindForm()).BringToFront();
                Application.DoEvents();
                using (frmEvalLicense frm = new frmEvalLicense(this))
                {
                    if (options == ConnectionOptionsEnum.RunConfigurationWizard)
                    {
                        frm.StartPosition = FormStartPosition.CenterScreen;
                        frm.ShowInTaskbar = true;
                        frm.ShowDialog();
                    }
                    else
                    {
                        frm.ShowDialog((ParentNode.ParentSmartControl).FindForm());
                    }
                }

                _license = new AlbeNixEmailLicense(this);

                pf.Visible = true;
                pf.BringToFront();
                pf.Show();
            }

            if (this.GetSystemParameter("SYS_CLEAR_SETTINGS", false))
            {
                // Deletes all settings. 
                AlbeNixComputer.Log.Info("Clearing settings...");

                using (TableSettings ts = new TableSettings(this, AlbeNixComputer.Pipes.Configuration))
                {
                    ts.DeleteAll();
                }

                AlbeNixComputer.Log.Info("Settings cleared.");
                this.SetSystemParameter("SYS_CLEAR_SETTINGS", false);
            }

            if (!string.IsNullOrEmpty(this.GetSystemParameter("SYS_CLEAR_SETTING", "")))
            {
                string[] settings = this.GetSystemParameter("SYS_CLEAR_SETTING", "").Split('|');
                foreach (string setting in settings)
                {
                    AlbeNixComputer.Log.InfoFormat("Clearing setting '{0}'...", setting);

                    using (TableSettings ts = new TableSettings(this, AlbeNixComputer.Pipes.Configuration))
                    {
                        ts.DeleteSettingByName(setting);
                    }
                }

                this.SetSystemParameter("SYS_CLEAR_SETTING", "");
                AlbeNixComputer.Log.Info("Setting(s) cleared");
            }

            _loadedComponents = new List<IAlbeNixEmailComponent>();
            _conditions = new AlbeNixEmailConditionList();
            _actions = new AlbeNixEmailActionList();

            string[] fileList = this.FileList;
            pf.ShowStatus(fileList.Length);
            try
            {
                ParentNode.ParentSmartControl.SuspendUpdate();

                // Load all component assemblies. 
                foreach (string fileName in fileList)
                {
                    try
                    {
                        if (File.Exists(fileName))
                        {
                            AlbeNixComputer.Log.InfoFormat("Loading component '{0}'", Path.GetFileName(fileName));
                            pf.UpdateDetailMessage(Path.GetFileName(fileName));

                            if (!pf.Focused)
                                pf.Focus();
                            
                            Node node = new Node();
                            IAlbeNixEmailComponent ppc = this.LoadComponent(fileName, node);

                            if (ppc != null && ppc.LicenseIsValid)
                            {
                                _loadedComponents.Add(ppc);
                                _conditions.AddConditionRange(ppc.Conditions);
                                _actions.AddActionRange(ppc.Actions);

                                if (ppc.ShowComponentIcon)
                                {
                                    this.ParentNode.ParentSmartControl.ItemsImageList.Images.Add(ppc.ComponentIcon);

                                    node.Text = ppc.ParentFolder.Name;
                                    node.ImageIndex = this.ParentNode.ParentSmartControl.ItemsImageList.Images.Count - 1;
                                    node.Tag = ppc;
                                    if (!string.IsNullOrEmpty(ppc.ParentComponentName))
                                    {
                                        IAlbeNixEmailComponent parentPpc = GetComponent(ppc.ParentComponentName);
                                        if (parentPpc != null)
                                        {
                                            bool foundFolder = false;
                                            foreach (Node n in parentPpc.ParentNode.Items)
                                                if (n.Tag is IAlbeNixEmailFolder || n.Tag is IAlbeNixEmailMonitoringFolder)
                                                { foundFolder = true; break; }

                                            if (foundFolder)
                                                parentPpc.ParentNode.Items.Insert(0, node);
                                            else
                                                parentPpc.ParentNode.Items.Add(node);
                                        }
                                    }
                                    else
                                    {
                                        this.ParentNode.Items.Add(node);
                                    }

                                    ppc.ParentNode = node;
                                    node.Expanded = false;

                                    if (ppc.CreateOwnFolderTree)
                                    {
                                        ppc.CreateFolderTree();
                                    }
                                    else
                                    {
                                        using (TableAdminFolder taf = new TableAdminFolder(this, AlbeNixComputer.Pipes.Configuration))
                                        {
                                            CreateSubFolders(taf, ppc, ppc.ParentFolder);
                                        }
                                    }

                                    this.SortSubFolders(node);
                                }
                            }
                        }
                        pf.StepStatus();
                    }
                    catch (Exception ex)
                    {
                        throw new ComponentLoadException(this, Path.GetFileName(fileName), ResourceUtils.GetString("PP_COMPUTERPAD_TASKPAD_LOGON_ERR_COMPONENTLOADFAILED", fileName, ex.Message));
                    }
                }
                if (evaluationWarning)
                    this.RefreshRemoteObjects();
            }
            finally
            {
                ParentNode.ParentSmartControl.ResumeUpdate();
                //Fixes an issue that sometimes the tree is not drawn correctly, by changing the size the TreeView will refresh.
                ParentNode.ParentSmartControl.Width += 1;
            }

            if (RegistryAccess.GetLMValue((ProductTypeEnum)Enum.Parse(typeof(ProductTypeEnum), Settings.Default.ProductTypeName), "IsCluster", false))
            {
                if (!this.GetSystemParameter("SYS_CLUSTER_V8_CONFIG_COMPLETE", false))
                {
                    this.SetSystemParameter("SYS_CLUSTER_V8_CONFIG_COMPLETE", true);
                    options = ConnectionOptionsEnum.RunConfigurationWizard;
                }
            }

            switch (options)
            {
                case ConnectionOptionsEnum.RunConfigurationWizard:
                    pf.Hide();
                    Application.DoEvents();
                    this.ShowInitConfigurationWizard(ParentNode.ParentSmartControl.FindForm());
                    break;
            }
        }

        private void CreateSubFolders(TableAdminFolder taf, IAlbeNixEmailComponent component, IAlbeNixEmailFolder parentFolder)
        {
            foreach (IAdminFolder af in taf.GetAdminFolderByParentId(parentFolder.Id, this.GetSystemParameter("SYS_SHOW_HIDDEN_FOLDERS", false)))
            {
                Node node = new Node();
                this.ParentNode.ParentSmartControl.ItemsImageList.Images.Add(component.GetCustomIcon("FOLDER"));
                node.Text = af.Name;
                node.ImageIndex = this.ParentNode.ParentSmartControl.ItemsImageList.Images.Count - 1;
                node.Tag = new AlbeNixEmailFolder(component, af, node);
                parentFolder.ParentNode.Items.Add(node);
                CreateSubFolders(taf, component, (IAlbeNixEmailFolder)node.Tag);
            }
        }

        private void SortSubFolders(Node ParentNode)
        {
            foreach (Node childNode in ParentNode.Items)
            {
                SortSubFolders(childNode);
            }

            SortedList sortedList = new SortedList(ParentNode.Items.Count);

            foreach (Node childNode in ParentNode.Items)
            {
                string key = childNode.Text;
                int index = 0;
                while (sortedList.ContainsKey(key))
                {
                    index++;
                    key = childNode.Text + index.ToString();
                }

                sortedList.Add(key, childNode);
            }

            while (ParentNode.Items.Count > 0)
            {
                ParentNode.Items.RemoveAt(0);
            }

            foreach (DictionaryEntry de in sortedList)
            {
                ParentNode.Items.Add((Node)de.Value);
            }
        }

        /// <summary>
        /// Disconnects from the server and releases all loaded resources
        /// </summary>
        public void Disconnect()
        {
            _connected = false;
            _parentNode.Items.Clear();
        }

        /// <summary>
        /// Shows the Security Dialog
        /// </summary>
        /// <param name="parent">The parent form</param>
        public void ShowUserSecurityDialog(Form parent)
        {
            using (frmSecurity form = new frmSecurity(this))
            {
                form.ShowDialog(parent);
            }
        }

        /// <summary>
        /// Shows the Licensing Dialog
        /// </summary>
        public ReloadInstallationEnum ShowLicensingDialog(Form parent)
        {
            using (frmLicenses form = new frmLicenses(this))
            {
                form.FillList(parent);
                form.ShowDialog(parent);
                return form.HasChanged ? ReloadInstallationEnum.Reload : ReloadInstallationEnum.DontReload;
            }
        }

        /// <summary>
        /// Shows the Update Settings Dialog
        /// </summary>
        public void ShowUpdateSettingsDialog(Form parent)
        {
            using (frmUpdateSettings form = new frmUpdateSettings(this))
            {
                form.ShowDialog(parent);
            }
        }

        /// <summary>
        /// Shows the System Parameters Dialog
        /// </summary>
        public void ShowSystemParametersDialog(Form parent)
        {
            if (LoadedComponents.Count == 0)
                throw new Exception("No components are loaded, unable to display System Parameters dialog");

            IAlbeNixEmailComponent ppc = LoadedComponents[0];
            bool hasChanges;
            using (frmProperties pf = new frmProperties(new Control[] { 
                                                                            new ucStepSysParams(), 
                                                                            new ucStepModified()
                                                                        }, 
                                                                        new AlbeNixEmailFolder(ppc, new TableAdminFolder.AdminFolder(this, null, -1, "", "", "", false, null, null), null), 
                                                                        ppc.MinPropertiesSize, false, "", 
                                                                        ResourceUtils.GetString("FRMSYSPARAM_CAPTION"), 
                                                                        ResourceUtils.GetString("FRMSYSPARAM_TITLE"), 
                                                                        ResourceUtils.GetString("FRMSYSPARAM_TITLEDESC"), "", "", 
                                                                        null, out hasChanges))
            {
                if (!hasChanges)
                    throw new Exception("Failed to open properties dialog");

                if (pf.ShowDialog(parent) == DialogResult.OK)
                {
                    this.ResetSystemParameterCache();
                }
            }
        }

        /// <summary>
        /// Shows the Product Configuration Dialog
        /// </summary>
        public void ShowConfigurationDialog(Form parent)
        {
            if (LoadedComponents.Count == 0)
                throw new Exception("No components are loaded, unable to display System Parameters dialog");

            IAlbeNixEmailComponent ppc = LoadedComponents[0];

            List<Control> steps = new List<Control>();
            steps.Add(new ucStepSysNotification());
            steps.Add(new ucStepSysExclude());

            if (ProductInformation.AlbeNixComponentInstalled(this.Computer, AlbeNixComponentEnum.SISA))
                steps.Add(new ucStepSISA());

            steps.Add(new ucStepModified());

            bool hasChanges;
            using (frmProperties pf = new frmProperties(steps.ToArray(),
                                                                        new AlbeNixEmailFolder(ppc, new TableAdminFolder.AdminFolder(this, null, -1, "", "", "", false, null, null), null),
                                                                        ppc.MinPropertiesSize, false, "",
                                                                        ResourceUtils.GetString("FRMCONFIG_CAPTION"),
                                                                        ResourceUtils.GetString("PPFRMCONFIG_LBLTITLE"),
                                                                        ResourceUtils.GetString("PPFRMCONFIG_LBLTITLEDESC"), "", "",
                                                                        null, out hasChanges))
            {
                if (!hasChanges)
                    throw new Exception("Failed to open properties dialog");

                pf.ShowDialog(parent);
            }
        }

        /// <summary>
        /// Shows the first time AlbeNix configuration wizard
        /// </summary>
        public void ShowInitConfigurationWizard(Form parent)
        {
            if (LoadedComponents.Count == 0)
                throw new Exception("No components are loaded, unable to display configuration wizard");

            using (frmWizard wizard = new frmWizard(ResourceUtils.GetString("PP4_CONFIG_WIZARD_CAPTION"), "", new ucStep_Config_Welcome(), this.LoadedComponents[0].ParentFolder, new Size(600, 450), "", true))
            {
                wizard.StartPosition = FormStartPosition.CenterScreen;
                wizard.ShowInTaskbar = true;
                wizard.ShowHelpButton = false;
                wizard.Size = wizard.MinimumSize;
                wizard.ShowDialog();
            }
        }

        /// <summary>
        /// Shows the AV message wizard
        /// </summary>
        public void ShowAVMessageWizard(Form parent)
        {
            if (LoadedComponents.Count == 0)
                throw new Exception("No components are loaded, unable to display configuration wizard");

            using (frmWizard wizard = new frmWizard(ResourceUtils.GetString("PP4_CONFIG_WIZARD_CAPTION"), "", new ucStep_Config_AV_Message(), this.LoadedComponents[0].ParentFolder, new Size(600, 450), "", true))
            {
                wizard.StartPosition = FormStartPosition.CenterScreen;
                wizard.ShowInTaskbar = true;
                wizard.ShowHelpButton = false;
                wizard.Size = wizard.MinimumSize;
                wizard.ShowDialog();
            }
        }

        /// <summary>
        /// Refreshes the connection with all loaded remote objects (e.g. conditions, actions).  
        /// This should be done every time the AlbeNixEmail service is (re)started. 
        /// </summary>
        public bool RefreshRemoteObjects()
        {
            foreach (IAlbeNixEmailComponent ppc in _loadedComponents)
            {
                try
                {
                    ppc.RefreshRemoteObjects();
                }
                catch
                {
                    // Ignore errors in Admins that don't support this method.
                }
            }
            return true;
        }

        /// <summary>
        /// Export the installation database to a compressed file
        /// </summary>
        /// <param name="filename">The filename of the file to create.</param>
        public void Export(string filename)
        {
            //if a file alredy exists, remove it first so we create a new one.
            if (File.Exists(filename)) File.Delete(filename);

            //define a target folder for exporting:
            string exportFolder = Path.Combine(ProductInformation.GetPath(this.Computer, AlbeNixPathEnum.ProgramData), "Export");
            if (Directory.Exists(exportFolder)) Directory.Delete(exportFolder, true);
            Directory.CreateDirectory(exportFolder);

            //create a data controll to export the db
            using (TableInstallation ti = new TableInstallation(Computer, Settings.Default.ConfigurationPipeName))
            {
                ti.Backup(exportFolder);
            }

            //compress the recently exported db (1 file only)
            QuickZip.Zip(filename, true, false, false, Directory.GetFiles(exportFolder, "AlbeNixEmail.edb", SearchOption.TopDirectoryOnly));
        }

        /// <summary>
        /// Imports the installation database from a compressed file
        /// </summary>
        /// <param name="filename">The filename of the file containing the exported database.</param>
        public void Import(string filename)
        {
            //Define paths
            string importFolder = Path.Combine(ProductInformation.GetPath(Computer, AlbeNixPathEnum.ProgramData), "Import");
            if (Directory.Exists(importFolder)) Directory.Delete(importFolder, true);
            Directory.CreateDirectory(importFolder);

            //extract the db:
            QuickZip.Unzip(filename, importFolder, new string[] { "AlbeNixEmail.edb" });

            string serviceImportFolder = ProductInformation.GetPath(Computer, AlbeNixPathEnum.ProgramDataSub3);
            string archiveDBName = Path.Combine(serviceImportFolder, string.Format("AlbeNixEmail_{0}.edb", DateTime.Now.ToString("yyyyMMddHHmmss")));
            string importDBPath = Path.Combine(importFolder, "AlbeNixEmail.edb");
            string databasePath = Path.Combine(serviceImportFolder, "AlbeNixEmail.edb");

            //stop data manager serivce:
            using (ServiceController sc = new ServiceController(Settings.Default.DataManagerServiceName))
            {
                try
                {
                    sc.Stop();
                    sc.WaitForStatus(ServiceControllerStatus.Stopped, new TimeSpan(0, 1, 0));

                    //move the db to safe place and copy the imported instead:
                    File.Copy(databasePath, archiveDBName, true);
                    File.Copy(importDBPath, databasePath, true);

                    //remove the ConfigManager data directory
                    Directory.Delete(Path.Combine(serviceImportFolder, "ConfigInstance"), true);

                    //clean database:
                    File.WriteAllText(@"c:\tmp.txt", Path.Combine(Environment.SystemDirectory, "esentutl.exe") + " " + string.Format("/p \"{0}\" /o", databasePath));
                    Process p = Process.Start(Path.Combine(Environment.SystemDirectory, "esentutl.exe"), string.Format("/p \"{0}\" /o", databasePath));
                    p.WaitForExit(600000); //wait max 10 min
                }
                catch (Exception ex)
                {
                    File.Copy(archiveDBName, databasePath, true);
                    throw ex;
                }
                finally
                {
                    // Restart AlbeNix Email data manager service.
                    sc.Start();
                    sc.WaitForStatus(ServiceControllerStatus.Running, new TimeSpan(0, 2, 0));
                }
            }
        }

        #endregion

        #region Internal Methods
        /// <summary>
        /// Returns a list of all available components
        /// </summary>
        private string[] FileList
        {
            get
            {
                string[] fileList = null;

                if (RegistryAccess.GetLMValue((ProductTypeEnum)Enum.Parse(typeof(ProductTypeEnum), Settings.Default.ProductTypeName), "DebugComponentLoad", false))
                {
                    // Full paths to the component dlls (for debugging purposes).
                    var files = new List<String>();
                    files.Add(@"D:\Projects\AlbeNix\8.0\Source\AlbeNix.Email.Admin.Component.Rules\bin\Debug\AlbeNix.Email.Admin.Component.Rules.dll");
                    files.Add(@"D:\Projects\AlbeNix\8.0\Source\AlbeNix.Email.Admin.Component.Rules.Enterprise\bin\Debug\AlbeNix.Email.Admin.Component.Rules.Enterprise.dll");
                    files.Add(@"D:\Projects\AlbeNix\8.0\Source\AlbeNix.Email.Admin.Component.Rules.Disclaimer\bin\Debug\AlbeNix.Email.Admin.Component.Rules.Disclaimer.dll");
                    files.Add(@"D:\Projects\AlbeNix\8.0\Source\AlbeNix.Email.Admin.Component.Rules.Compression\bin\Debug\AlbeNix.Email.Admin.Component.Rules.Compression.dll");
                    files.Add(@"D:\Projects\AlbeNix\8.0\Source\AlbeNix.Email.Admin.Component.AntiSpam\bin\Debug\AlbeNix.Email.Admin.Component.AntiSpam.dll");
                    files.Add(@"D:\Projects\AlbeNix\8.0\Source\AlbeNix.Email.Admin.Component.AntiSpam.AddressVerification\bin\Debug\AlbeNix.Email.Admin.Component.AntiSpam.AddressVerification.dll");
                    files.Add(@"D:\Projects\AlbeNix\8.0\Source\AlbeNix.Email.Admin.Component.AntiSpam.Bayesian\bin\Debug\AlbeNix.Email.Admin.Component.AntiSpam.Bayesian.dll");
                    files.Add(@"D:\Projects\AlbeNix\8.0\Source\AlbeNix.Email.Admin.Component.AntiSpam.BlackWhiteList\bin\Debug\AlbeNix.Email.Admin.Component.AntiSpam.BlackWhiteList.dll");
                    files.Add(@"D:\Projects\AlbeNix\8.0\Source\AlbeNix.Email.Admin.Component.AntiSpam.ChallengeResponse\bin\Debug\AlbeNix.Email.Admin.Component.AntiSpam.ChallengeResponse.dll");
                    files.Add(@"D:\Projects\AlbeNix\8.0\Source\AlbeNix.Email.Admin.Component.AntiSpam.GeoIP\bin\Debug\AlbeNix.Email.Admin.Component.AntiSpam.GeoIP.dll");
                    files.Add(@"D:\Projects\AlbeNix\8.0\Source\AlbeNix.Email.Admin.Component.AntiSpam.DNSBL\bin\Debug\AlbeNix.Email.Admin.Component.AntiSpam.DNSBL.dll");
                    files.Add(@"D:\Projects\AlbeNix\8.0\Source\AlbeNix.Email.Admin.Component.AntiSpam.DNSWL\bin\Debug\AlbeNix.Email.Admin.Component.AntiSpam.DNSWL.dll");
                    files.Add(@"D:\Projects\AlbeNix\8.0\Source\AlbeNix.Email.Admin.Component.AntiSpam.Greylist\bin\Debug\AlbeNix.Email.Admin.Component.AntiSpam.Greylist.dll");
                    files.Add(@"D:\Projects\AlbeNix\8.0\Source\AlbeNix.Email.Admin.Component.AntiSpam.IP\bin\Debug\AlbeNix.Email.Admin.Component.AntiSpam.IP.dll");
                    files.Add(@"D:\Projects\AlbeNix\8.0\Source\AlbeNix.Email.Admin.Component.AntiSpam.SpamChar\bin\Debug\AlbeNix.Email.Admin.Component.AntiSpam.SpamChar.dll");
                    files.Add(@"D:\Projects\AlbeNix\8.0\Source\AlbeNix.Email.Admin.Component.AntiSpam.SURBL\bin\Debug\AlbeNix.Email.Admin.Component.AntiSpam.SURBL.dll");
                    files.Add(@"D:\Projects\AlbeNix\8.0\Source\AlbeNix.Email.Admin.Component.AntiVirus\bin\Debug\AlbeNix.Email.Admin.Component.AntiVirus.dll");
                    files.Add(@"D:\Projects\AlbeNix\8.0\Source\AlbeNix.Email.Admin.Component.AntiVirus.BitDefender\bin\Debug\AlbeNix.Email.Admin.Component.AntiVirus.BitDefender.dll");
                    files.Add(@"D:\Projects\AlbeNix\8.0\Source\AlbeNix.Email.Admin.Component.AntiVirus.Kaspersky\bin\Debug\AlbeNix.Email.Admin.Component.AntiVirus.Kaspersky.dll");
                    files.Add(@"D:\Projects\AlbeNix\8.0\Source\AlbeNix.Email.Admin.Component.MailBackup\bin\Debug\AlbeNix.Email.Admin.Component.MailBackup.dll");
                    files.Add(@"D:\Projects\AlbeNix\8.0\Source\AlbeNix.Email.Admin.Component.Monitoring.Folders\bin\Debug\AlbeNix.Email.Admin.Component.Monitoring.Folders.dll");
                    files.Add(@"D:\Projects\AlbeNix\8.0\Source\AlbeNix.Email.Admin.Component.Monitoring.Search\bin\Debug\AlbeNix.Email.Admin.Component.Monitoring.Search.dll");
                    files.Add(@"D:\Projects\AlbeNix\8.0\Source\AlbeNix.Email.Admin.Component.Monitoring.Reports\bin\Debug\AlbeNix.Email.Admin.Component.Monitoring.Reports.dll");
                    files.Add(@"D:\Projects\AlbeNix\8.0\Source\AlbeNix.Email.Admin.Component.History\bin\Debug\AlbeNix.Email.Admin.Component.History.dll");
                    files.Add(@"D:\Projects\AlbeNix\8.0\Source\AlbeNix.Email.Admin.Component.Events\bin\Debug\AlbeNix.Email.Admin.Component.Events.dll");
                    files.Add(@"D:\Projects\AlbeNix\8.0\Source\AlbeNix.Email.Admin.Component.Tools\bin\Debug\AlbeNix.Email.Admin.Component.Tools.dll");
                    files.Add(@"D:\Projects\AlbeNix\8.0\Source\AlbeNix.Email.Admin.Component.Reporting\bin\Debug\AlbeNix.Email.Admin.Component.Reporting.dll");
                    files.Add(@"D:\Projects\AlbeNix\8.0\Source\AlbeNix.Email.Admin.Component.AutoReplies\bin\Debug\AlbeNix.Email.Admin.Component.AutoReplies.dll");
                    files.Add(@"D:\Projects\AlbeNix\8.0\Source\AlbeNix.Email.Admin.Component.POP3\bin\Debug\AlbeNix.Email.Admin.Component.POP3.dll");
                    files.Add(@"D:\Projects\AlbeNix\8.0\Source\AlbeNix.Email.Admin.Component.Options\bin\Debug\AlbeNix.Email.Admin.Component.Options.dll");
                    files.Add(@"D:\Projects\AlbeNix\8.0\Source\AlbeNix.Email.Admin.Component.Templates\bin\Debug\AlbeNix.Email.Admin.Component.Templates.dll");
                    files.Add(@"D:\Projects\AlbeNix\8.0\Source\AlbeNix.Email.Admin.Component.Filters\bin\Debug\AlbeNix.Email.Admin.Component.Filters.dll");
                    files.Add(@"D:\Projects\AlbeNix\8.0\Source\AlbeNix.Email.Admin.Component.Languages\bin\Debug\AlbeNix.Email.Admin.Component.Languages.dll");
                    files.Add(@"D:\Projects\AlbeNix\8.0\Source\AlbeNix.Email.Admin.Component.AttachmentMaps\bin\Debug\AlbeNix.Email.Admin.Component.AttachmentMaps.dll");
                    files.Add(@"D:\Projects\AlbeNix\8.0\Source\AlbeNix.Email.Admin.Component.Schedules\bin\Debug\AlbeNix.Email.Admin.Component.Schedules.dll");
                    files.Add(@"D:\Projects\AlbeNix\8.0\Source\AlbeNix.Email.Admin.Component.WebManager\bin\Debug\AlbeNix.Email.Admin.Component.WebManager.dll");
                    files.Add(@"D:\Projects\AlbeNix\8.0\Source\AlbeNix.Email.Admin.Component.Users\bin\Debug\AlbeNix.Email.Admin.Component.Users.dll");
                    files.Add(@"D:\Projects\AlbeNix\8.0\Source\AlbeNix.Email.Admin.Component.Hosted.Users\bin\Debug\AlbeNix.Email.Admin.Component.Hosted.Users.dll");

                    fileList = files.ToArray();
                }
                else
                {
                    // Full paths to the component dlls based on registry settings.
                    var files = new List<String>();

                    // Get the install path.
                    string binPath = ProductInformation.GetPath(Computer.ProductType, AlbeNixPathEnum.Bin);

                    files.Add(Path.Combine(binPath, "AlbeNix.Email.Admin.Component.Rules.dll"));
                    files.Add(Path.Combine(binPath, "AlbeNix.Email.Admin.Component.Rules.Enterprise.dll"));
                    files.Add(Path.Combine(binPath, "AlbeNix.Email.Admin.Component.Rules.Disclaimer.dll"));
                    files.Add(Path.Combine(binPath, "AlbeNix.Email.Admin.Component.Rules.Compression.dll"));
                    files.Add(Path.Combine(binPath, "AlbeNix.Email.Admin.Component.AntiSpam.dll"));
                    files.Add(Path.Combine(binPath, "AlbeNix.Email.Admin.Component.AntiSpam.AddressVerification.dll"));
                    files.Add(Path.Combine(binPath, "AlbeNix.Email.Admin.Component.AntiSpam.Bayesian.dll"));
                    files.Add(Path.Combine(binPath, "AlbeNix.Email.Admin.Component.AntiSpam.BlackWhiteList.dll"));
                    files.Add(Path.Combine(binPath, "AlbeNix.Email.Admin.Component.AntiSpam.ChallengeResponse.dll"));
                    files.Add(Path.Combine(binPath, "AlbeNix.Email.Admin.Component.AntiSpam.GeoIP.dll"));
                    files.Add(Path.Combine(binPath, "AlbeNix.Email.Admin.Component.AntiSpam.DNSBL.dll"));
                    files.Add(Path.Combine(binPath, "AlbeNix.Email.Admin.Component.AntiSpam.DNSWL.dll"));
                    files.Add(Path.Combine(binPath, "AlbeNix.Email.Admin.Component.AntiSpam.Greylist.dll"));
                    files.Add(Path.Combine(binPath, "AlbeNix.Email.Admin.Component.AntiSpam.IP.dll"));
                    files.Add(Path.Combine(binPath, "AlbeNix.Email.Admin.Component.AntiSpam.SpamChar.dll"));
                    files.Add(Path.Combine(binPath, "AlbeNix.Email.Admin.Component.AntiSpam.SURBL.dll"));
                    files.Add(Path.Combine(binPath, "AlbeNix.Email.Admin.Component.AntiVirus.dll"));
                    files.Add(Path.Combine(binPath, "AlbeNix.Email.Admin.Component.AntiVirus.BitDefender.dll"));
                    files.Add(Path.Combine(binPath, "AlbeNix.Email.Admin.Component.AntiVirus.Kaspersky.dll"));
                    files.Add(Path.Combine(binPath, "AlbeNix.Email.Admin.Component.MailBackup.dll"));
                    files.Add(Path.Combine(binPath, "AlbeNix.Email.Admin.Component.Monitoring.Folders.dll"));
                    files.Add(Path.Combine(binPath, "AlbeNix.Email.Admin.Component.Monitoring.Search.dll"));
                    files.Add(Path.Combine(binPath, "AlbeNix.Email.Admin.Component.Monitoring.Reports.dll"));
                    files.Add(Path.Combine(binPath, "AlbeNix.Email.Admin.Component.History.dll"));
                    files.Add(Path.Combine(binPath, "AlbeNix.Email.Admin.Component.Events.dll"));
                    files.Add(Path.Combine(binPath, "AlbeNix.Email.Admin.Component.Tools.dll"));
                    files.Add(Path.Combine(binPath, "AlbeNix.Email.Admin.Component.Reporting.dll"));
                    files.Add(Path.Combine(binPath, "AlbeNix.Email.Admin.Component.AutoReplies.dll"));
                    files.Add(Path.Combine(binPath, "AlbeNix.Email.Admin.Component.POP3.dll"));
                    files.Add(Path.Combine(binPath, "AlbeNix.Email.Admin.Component.Options.dll"));
                    files.Add(Path.Combine(binPath, "AlbeNix.Email.Admin.Component.Templates.dll"));
                    files.Add(Path.Combine(binPath, "AlbeNix.Email.Admin.Component.Filters.dll"));
                    files.Add(Path.Combine(binPath, "AlbeNix.Email.Admin.Component.Languages.dll"));
                    files.Add(Path.Combine(binPath, "AlbeNix.Email.Admin.Component.AttachmentMaps.dll"));
                    files.Add(Path.Combine(binPath, "AlbeNix.Email.Admin.Component.Schedules.dll"));
                    files.Add(Path.Combine(binPath, "AlbeNix.Email.Admin.Component.WebManager.dll"));
                    files.Add(Path.Combine(binPath, "AlbeNix.Email.Admin.Component.Users.dll"));
                    files.Add(Path.Combine(binPath, "AlbeNix.Email.Admin.Component.Hosted.Users.dll"));

                    fileList = files.ToArray();
                }
                return fileList;
            }
        }

        /// <summary>
        /// Loads a AlbeNixEmailComponent from an assembly file.
        /// </summary>
        /// <param name="fileName">Location of the assemly file.</param>
        /// <returns>A AlbeNixEmailComponent object.</returns>
        private IAlbeNixEmailComponent LoadComponent(string fileName)
        {
            Assembly a = Assembly.LoadFile(fileName);
            Type t = a.GetType("QuariTo.AlbeNix.Email.Admin.Component.AlbeNixComponent");

            return (IAlbeNixEmailComponent)Activator.CreateInstance(t, new object[] { this });
        }

        /// <summary>
        /// Loads a AlbeNixEmailComponent from an assembly file.
        /// </summary>
        /// <param name="fileName">Location of the assemly file.</param>
        /// <returns>A AlbeNixEmailComponent object.</returns>
        private IAlbeNixEmailComponent LoadComponent(string fileName, Node node)
        {
            Assembly a = Assembly.LoadFile(fileName);
            Type t = a.GetType("QuariTo.AlbeNix.Email.Admin.Component.AlbeNixComponent");

            return (IAlbeNixEmailComponent)Activator.CreateInstance(t, new object[] { this, node });
        }

        /// <summary>
        /// Loads all conditions and actions from all components (without actually setting anything up).
        /// </summary>
        public void LoadConditionsAndActions()
        {
            _connected = true;
            _license = new AlbeNixEmailLicense();
            _loadedComponents = new List<IAlbeNixEmailComponent>();
            _conditions = new AlbeNixEmailConditionList();
            _actions = new AlbeNixEmailActionList();

            foreach (string fileName in this.FileList)
            {
                if (File.Exists(fileName))
                {
                    Node node = new Node();
                    IAlbeNixEmailComponent ppc = this.LoadComponent(fileName);
                    if (ppc != null)
                    {
                        _loadedComponents.Add(ppc);
                        _conditions.AddConditionRange(ppc.Conditions);
                        _actions.AddActionRange(ppc.Actions);
                    }
                }
            }
        }
        #endregion
    }
}
