using System;
using QuariTo.Data.Common;
using QuariTo.AlbeNix.Signatures.Common;

namespace QuariTo.AlbeNix.Signatures.Data.Common {
    /// <summary>
    /// A stored setting. Type and Name together pick out the setting, and Version tells how Data
    /// should be read.
    /// </summary>
    public interface ISetting : ITableRecord {
        IInstallation     Installation { get; }
        SettingTypeEnum   Type         { get; }   // The type of the setting
        string            Name         { get; }   // The name of the setting for a type as defined in SettingTypeEnum
        SettingVersionEnum Version     { get; }   // The Version of the setting
        /// <summary>
        /// Data must be serializable or it cannot be stored.
        /// </summary>
        object            Data         { get; }   // The actual object serialized, must support serialization

        IUserModification LastModified { get; }
    }
}
