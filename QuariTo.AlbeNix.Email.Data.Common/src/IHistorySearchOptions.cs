/*
 * Filter values for history Search: a search type, free text, a date range and text fields for
 * sender, recipient, subject, action and category.
 */
namespace QuariTo.AlbeNix.Email.Data.Common
	{
	public interface IHistorySearchOptions
		{
		HistorySearchTypeEnum Type { get; set; }
		string FreeText { get; set; }
		System.DateTime DateFrom { get; set; }
		System.DateTime DateTo { get; set; }
		string Sender { get; set; }
		string Recipient { get; set; }
		string Subject { get; set; }
		string Action { get; set; }
		string Category { get; set; }
		}
	}
