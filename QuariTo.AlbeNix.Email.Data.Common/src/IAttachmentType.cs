/*
 * Named attachment type kept in an admin folder. DynamicUpdateGuid links it to dynamic update
 * data, and IAttachmentTypeMap records point back to it.
 */
using System;

using QuariTo.Data.Common;

namespace QuariTo.AlbeNix.Email.Data.Common
{
    public interface IAttachmentType : ITableRecord
    {
        IInstallation Installation { get; }

        IAdminFolder Folder { get; set; }

        string Name { get; set; }

        string Description { get; set; }

        AttachmentTypeTypeEnum Type { get; set; }

        Guid DynamicUpdateGuid { get; set; }

        IUserModification Created { get; }

        IUserModification LastModified { get; }
    }
}
