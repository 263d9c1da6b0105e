using Xceed.SmartUI.Controls.TreeView;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.Data.Common;

namespace QuariTo.AlbeNix.Email.Admin.Common
{
    /// <summary>
    /// A monitoring folder shown in the tree, which also maps to a table record.
    /// </summary>
    public interface IAlbeNixEmailMonitoringFolder : IMonitoringFolder, ITableRecord
    {
        /// <summary>
        /// The corresponding <code>IComponent</code> object for this folder.
        /// </summary>
        IAlbeNixEmailComponent Component { get; }

        /// <summary>
        /// The parent node in the SmartUI <code>TreeView</code> for this folder
        /// </summary>
        Node ParentNode { get; }
        
        ISimpleAdminPermission Permissions { get; }

        /// <summary>
        /// Path of the folder within the tree, kept as a string.
        /// </summary>
        string FolderTree { get; }
    }
}
