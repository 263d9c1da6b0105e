/*
 * Shows recipients by name and address, address only, or name only.
 */
namespace QuariTo.AlbeNix.Signatures.Data.Common {
    public enum RecipientListTypeEnum {
        DisplayNameAndEmailAddress = 1,
        EmailAddressOnly = 2,
        DisplayNameOnly = 3,
    }
}
