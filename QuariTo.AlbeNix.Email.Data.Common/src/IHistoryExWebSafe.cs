/*
 * Web-safe string forms of a history entry's IP address, sender, recipients, subject, action
 * description and categories.
 */
namespace QuariTo.AlbeNix.Email.Data.Common
	{
	public interface IHistoryExWebSafe
		{
		string IpAddressWebSafe { get; }
		string SenderWebSafe { get; }
		string RecipientsWebSafe { get; }
		string SubjectWebSafe { get; }
		string ActionDescriptionWebSafe { get; }
		string CategoriesWebSafe { get; }
		}
	}
