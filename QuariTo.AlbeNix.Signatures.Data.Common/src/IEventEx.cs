/*
 * Describes a stored log event of one installation: when it happened, which component raised it
 * and of what type, a message, optional raw data bytes and a GUID. The inherited WebSafe members
 * give text forms of these.
 */
using System;
using QuariTo.AlbeNix.Signatures.Common;
using QuariTo.Data.Common;
namespace QuariTo.AlbeNix.Signatures.Data.Common
{
    public interface IEventEx : ITableRecord, IEventExWebSafe
    {
        int InstallationId
        {
            get;
        }
        DateTime Date
        {
            get;
            set;
        }
        AlbeNixComponentEnum Component
        {
            get;
            set;
        }
        string ComponentDescription
        {
            get;
        }
        EventTypeEnum Type
        {
            get;
            set;
        }
        string TypeDescription
        {
            get;
        }
        string Description
        {
            get;
            set;
        }
        byte[] Data
        {
            get;
            set;
        }
        Guid DynamicUpdateGuid
        {
            get;
        }
    }
}
