/*
 * A named string value kept as a table record per installation, with creation and
 * last-modification stamps.
 */
using QuariTo.Data.Common;

namespace QuariTo.AlbeNix.Signatures.Data.Common {
    public interface ISystemParameter : ITableRecord {
        IInstallation     Installation { get; }
        string            Name         { get; set; }
        string            Value        { get; set; }
        IUserModification Created      { get; }
        IUserModification LastModified { get; }
    }
}
