/*
 * Describes a stored merge field of one installation: its name, its type, its code text, and
 * stamps for when it was created and last changed.
 */
using System;
using QuariTo.Data.Common;
namespace QuariTo.AlbeNix.Signatures.Data.Common
{
    public interface IMergeField : ITableRecord
    {
        IInstallation Installation
        {
            get;
        }
        string Name
        {
            get;
            set;
        }
        MergeFieldTypeEnum Type
        {
            get;
            set;
        }
        string Code
        {
            get;
            set;
        }
        IUserModification Created
        {
            get;
        }
        IUserModification LastModified
        {
            get;
        }
    }
}
