/*
 * The permission type, domain user, optional admin user id and the user's email addresses.
 */
using QuariTo.Common;

namespace QuariTo.AlbeNix.Email.Data.Common {
	public interface IWebManagerUserPermissions
	{
		AdminUserPermissionsTypeEnum Type { get; }

		IDomainUser User { get; }

		int? AdminUserId { get; }

		IEmailAddress PrimaryEmailAddress { get; }
		IRecipientList EmailAddresses { get; }
	}
}
