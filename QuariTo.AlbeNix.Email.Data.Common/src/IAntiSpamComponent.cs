/*
 * Read-only view of one anti-spam check stored as a table record: its folder, order, code, type
 * and scope, the enabled and process-next switches, a score, a parameter string and a log flag.
 * Every member has only a getter.
 */
using QuariTo.Data.Common;

namespace QuariTo.AlbeNix.Email.Data.Common
{
    public interface IAntiSpamComponent : ITableRecord
    {
        IInstallation Installation { get; }

        IAdminFolder Folder { get; }

        int OrderId { get; }

        string Name { get; }

        string Description { get; }

        string Code { get; }

        AntiSpamComponentTypeEnum Type { get; }

        AntiSpamComponentScopeEnum Scope { get; }

        bool Enabled { get; }

        bool ProcessNext { get; }

        int Score { get; }

        string Parameters { get; }

        bool Log { get; }

        IUserModification Created { get; }

        IUserModification LastModified { get; }
    }
}
