/*
 * Holds five separately settable flags: view, create, edit, delete and owner.
 */
namespace QuariTo.AlbeNix.Signatures.Data.Common {
    public interface ISimpleAdminPermission {
        bool View         { get; set; }
        bool Create       { get; set; }
        bool Edit         { get; set; }
        bool Delete       { get; set; }
        bool Owner        { get; set; }
    }
}
