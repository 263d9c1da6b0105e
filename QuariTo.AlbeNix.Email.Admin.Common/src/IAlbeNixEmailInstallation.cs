using System;
using System.Windows.Forms;
using System.Collections.Generic;
using QuariTo.Data.Common;
using Xceed.SmartUI.Controls.TreeView;
using QuariTo.Common;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Common;

namespace QuariTo.AlbeNix.Email.Admin.Common
{
    /// <summary>
    /// One installed product on a managed computer; it holds the connection, the licence, the
    /// cached system parameters and the loaded components.
    /// </summary>
    public interface IAlbeNixEmailInstallation : IInstallation, ITableRecord
    {
        /// <summary>
        /// The underlying <code>IComputer</code> parent object.
        /// </summary>
        IAlbeNixEmailComputer AlbeNixComputer { get; }

        /// <summary>
        /// The parent node in the SmartUI <code>TreeView</code> for this installation.
        /// </summary>
        Node ParentNode { get; }

        /// <summary>
        /// Tells whether this installation runs as a cluster rather than on a single server.
        /// </summary>
        bool IsCluster { get; }

        #region Connected

        /// <summary>
        /// The <code>AutoConnect</code> property controls whether or not a load of this installation should attempt to connect it.
        /// </summary>
        bool AutoConnect { get; set; }

        /// <summary>
        /// The <code>Connected</code> property indicates if a sucessfull connection was made to the remote pipe server.
        /// </summary>
        bool Connected { get; }

        #endregion

        #region Permissions

        bool AdministratorPermissions { get; }

        #endregion

        #region AlbeNixEdition

        /// <summary>
        /// The edition reported by the installation once it is connected.
        /// </summary>
        AlbeNixEditionEnum AlbeNixEdition { get; }

        #endregion

        #region User

        IAdminUser User { get; }

        #endregion

        #region Credentials

        /// <summary>
        /// The credentials that were used for the current connection.
        /// </summary>
        ICredentials Credentials { get; }

        #endregion

        #region License

        IAlbeNixEmailLicense License { get; }

        #endregion

        #region Connect

        /// <summary>
        /// Options are passed as a ConnectionOptionsEnum value, for example a request to run the
        /// configuration wizard during connect. The progress form shows connection progress to the
        /// user.
        /// </summary>
        void Connect(ProgressForm pf, ICredentials credentials, ConnectionOptionsEnum options);

        #endregion

        #region Disconnect

        /// <summary>
        /// The <code>Disconnect</code> method stops the connection to the remote pipe server.
        /// </summary>
        void Disconnect();

        #endregion

        #region LoadedComponents

        /// <summary>
        /// The <code>LoadedComponents</code> returns a <code>List</code> of all the <code>IComponent</code> objects loaded in this installation.
        /// </summary>
        List<IAlbeNixEmailComponent> LoadedComponents { get; }

        #endregion

        #region GetComponent

        /// <summary>
        /// Finds a loaded component by its Name.
        /// </summary>
        IAlbeNixEmailComponent GetComponent(string name);

        #endregion

        #region Conditions

        IAlbeNixEmailConditionList Conditions { get; }

        #endregion

        #region Actions

        IAlbeNixEmailActionList Actions { get; }

        #endregion

        #region ResetSystemParametersCache

        /// <summary>
        /// Clears the cached system parameters so that the next read fetches fresh values.
        /// </summary>
        void ResetSystemParameterCache();

        #endregion

        #region GetSystemParameter

        /// <summary>
        /// The default value is returned when the named parameter cannot be read, and each overload
        /// returns the type of its default.
        /// </summary>
        int GetSystemParameter(string name, int defValue);

        bool GetSystemParameter(string name, bool defValue);

        DateTime GetSystemParameter(string name, DateTime defValue);

        string GetSystemParameter(string name, string defValue);

        #endregion

        #region SetSystemParameter

        /// <summary>
        /// Overloads are chosen by the type of the value, which should match the overload used to
        /// read the same name back.
        /// </summary>
        void SetSystemParameter(string name, int val);

        void SetSystemParameter(string name, bool val);

        void SetSystemParameter(string name, DateTime val);

        void SetSystemParameter(string name, string val);

        #endregion

        #region ShowDialogs

        void ShowUserSecurityDialog(Form parent);

        /// <summary>
        /// The return value tells the caller whether the installation has to be reloaded after the
        /// licence changes.
        /// </summary>
        ReloadInstallationEnum ShowLicensingDialog(Form parent);

        void ShowUpdateSettingsDialog(Form parent);

        void ShowSystemParametersDialog(Form parent);

        void ShowConfigurationDialog(Form parent);

        #endregion

        #region RefreshRemoteObjects

        /// <summary>
        /// Returns whether the refresh succeeded.
        /// </summary>
        bool RefreshRemoteObjects();

        #endregion

        #region Export

        void Export(string filename);

        #endregion

        #region Import

        void Import(string filename);

        #endregion

        #region LoadConditionsAndActions

        /// <summary>
        /// Fills Conditions and Actions, typically from the loaded components.
        /// </summary>
        void LoadConditionsAndActions();

        #endregion
    }
}
