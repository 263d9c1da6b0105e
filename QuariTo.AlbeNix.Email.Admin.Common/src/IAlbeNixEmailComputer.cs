using System.Collections.Generic;
using Xceed.SmartUI.Controls.TreeView;
using QuariTo.Common;
using QuariTo.Logging;
using Microsoft.Win32;

namespace QuariTo.AlbeNix.Email.Admin.Common
{
    /// <summary>
    /// A managed computer, under whose tree node its installations are attached.
    /// </summary>
    public interface IAlbeNixEmailComputer : IComputer
    {
        #region DisplayName

        /// <summary>
        /// The name shown for this computer in the console tree.
        /// </summary>
        string DisplayName { get; }

        #endregion

        /// <summary>
        /// The parent <code>Node</code> in which this computer's installations will be attached.
        /// </summary>
        Node ParentNode { get; set; }

        /// <summary>
        /// The <code>AdministratorPermissions</code> property returns a value indicating whether or not it is possible to make permission changes (connect, change settings, rules, etc.)
        /// </summary>
        bool AdministratorPermissions { get; }

        /// <summary>
        /// The <code>IsLocal</code> property returns a value indicating whether or not this is the local computer.
        /// </summary>
        bool IsLocal { get; }

        /// <summary>
        /// The <code>Pipes</code> property will contain the pipe names (specific to this computer and current instance).
        /// </summary>
        IAlbeNixEmailPipeNames Pipes { get; }

        /// <summary>
        /// The <code>Installations</code> property contains the loaded products on this computer.
        /// </summary>
        List<IAlbeNixEmailInstallation> Installations { get; }

        /// <summary>
        /// The <code>ParentRegistryKey</code> references the Registry Key object that is used by this installation.
        /// </summary>
        RegistryKey ParentRegistryKey { get; set; }

        /// <summary>
        /// The <code>Log</code> property contains a reference to the <code>Log</code> object.
        /// </summary>
        Log Log { get; set; }
    }
}
