/*
 * Describes a stored permission entry that ties an admin user to an admin folder within one
 * installation.
 */
using QuariTo.Data.Common;

namespace QuariTo.AlbeNix.Signatures.Data.Common
{
    public interface IAdminPermission : ISimpleAdminPermission, ITableRecord
    {
        IInstallation Installation
        {
            get;
        }
        IAdminFolder Folder
        {
            get;
        }
        IAdminUser User
        {
            get;
        }
    }
}
