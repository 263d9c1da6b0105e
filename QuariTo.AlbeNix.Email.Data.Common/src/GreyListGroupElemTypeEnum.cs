/*
 * Greylist group element kind, with the single member Standard = 1.
 */
namespace QuariTo.AlbeNix.Email.Data.Common
{
    public enum GreyListGroupElemTypeEnum
    {
        Standard = 1
    }
}
