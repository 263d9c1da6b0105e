/*
 * Auto-reply record in an admin folder: enable switch, a filter, a schedule with its HasSchedule
 * flag, a template and free-form action data. Type is read-only here.
 */
using QuariTo.Data.Common;

namespace QuariTo.AlbeNix.Email.Data.Common
{
    public interface IAutoReply : ITableRecord
    {
        IInstallation Installation { get; }

        IAdminFolder Folder { get; set; }

        string Name { get; set; }

        string Description { get; set; }

        AutoReplyTypeEnum Type { get; }

        bool Enable { get; set; }

        IFilter Filter { get; set; }

        bool HasSchedule { get; set; }

        ISchedule Schedule { get; set; }

        ITemplate Template { get; set; }

        string ActionData { get; set; }

        IUserModification Created { get; }

        IUserModification LastModified { get; }
    }
}
