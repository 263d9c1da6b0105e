/*
 * Describes a row by integer id, flagged as new, changed or for deletion.
 */
namespace QuariTo.Data.Common
{
    public interface ITableRecord
    {
        int Id { get; }
        bool NewRecord { get; set; }
        bool ChangedRecord { get; set; }
        bool DeleteRecord { get; set; }
    }
}
