/*
 * Describes a stored user of one installation with a settable administrator flag.
 */
using QuariTo.Common;
using QuariTo.Data.Common;

namespace QuariTo.AlbeNix.Signatures.Data.Common
{
    public interface IAdminUser : IUser, ITableRecord
    {
        IInstallation Installation
        {
            get;
        }
        bool IsAdministrator
        {
            get;
            set;
        }
    }
}
