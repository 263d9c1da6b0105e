/*
 * Admin folder record of an installation. Parent is the same type, so folders nest. Name and
 * Description are the only settable members here.
 */
using QuariTo.Data.Common;

namespace QuariTo.AlbeNix.Email.Data.Common
{
    public interface IAdminFolder : ITableRecord
    {
        IInstallation Installation { get; }

        IAdminFolder Parent { get; }

        string ComponentName { get; }

        string Name { get; set; }

        string Description { get; set; }

        bool CreateSubFolder { get; }

        IUserModification Created { get; }

        IUserModification LastModified { get; }
    }
}
