/*
 * Record tying an installation to the anti-spam user selection, with creation and modification
 * stamps.
 */
using QuariTo.Data.Common;

namespace QuariTo.AlbeNix.Email.Data.Common
{
    public interface IAntiSpamUserSelection : ITableRecord
    {
        IInstallation Installation { get; }

        IUserSelection Selection { get; }

        IUserModification Created { get; }

        IUserModification LastModified { get; }
    }
}
