/*
 * Sort order, ascending or descending, passed along with a sort column.
 */
namespace QuariTo.AlbeNix.Signatures.Data.Common
{
    public enum GenericSortDirectionEnum
    {
        Ascending = 0,
        Descending = 1
    }
}
