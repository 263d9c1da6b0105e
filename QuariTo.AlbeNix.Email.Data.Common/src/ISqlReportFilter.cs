/*
 * Read-only flags for the filters a report offers: exact date or from and to dates, sender,
 * recipient and rule.
 */
namespace QuariTo.AlbeNix.Email.Data.Common
{
	public interface ISqlReportFilter {
		#region Properties

		bool DateExact { get; }
		bool DateFrom { get; }
		bool DateTo { get; }

		bool SenderEmail { get; }
		bool SenderDomain { get; }

		bool RecipientEmail { get; }
		bool RecipientDomain { get; }

		bool Rule { get; }
		#endregion
	}
}
