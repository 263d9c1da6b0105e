/*
 * One flag about delivery status notifications to non-whitelisted addresses.
 */
namespace QuariTo.AlbeNix.Email.Data.Common
{
    public interface IDSN
    {
        bool NoDSNToNonWhitelisted { get; set; }
    }
}
