/*
 * Byte map of an attachment type. Map is read-only, so changes go through the settable
 * MapAsString.
 */
using System;

using QuariTo.Data.Common;

namespace QuariTo.AlbeNix.Email.Data.Common
{
    public interface IAttachmentTypeMap : ITableRecord
    {
        IAttachmentType AttachmentType { get; }

        AttachmentTypeMapTypeEnum Type { get; set; }

        byte[] Map { get; }

        string MapAsString { get; set; }

        Guid DynamicUpdateGuid { get; set; }
    }
}
