/*
 * Read-mostly table record for one processed message in the history. It holds the installation,
 * date, processing time, sender IP, sender, recipients, subject, size in KB, the from and to
 * actions with their data, an action description, an icon id and categories. Only Date is
 * settable.
 */
using QuariTo.Data.Common;

namespace QuariTo.AlbeNix.Email.Data.Common
	{
	public interface IHistoryEx : ITableRecord, IHistoryExWebSafe
		{
		int InstallationId { get; }
		System.DateTime Date { get; set; }
		System.TimeSpan ProcessTime { get; }
		System.Net.IPAddress IpAddress { get; }
		QuariTo.Common.IEmailAddress Sender { get; }
		IRecipientList Recipients { get; }
		string Subject { get; }
		int SizeKB { get; }
		HistoryFromActionEnum FromAction { get; }
		string FromActionData { get; }
		HistoryToActionEnum ToAction { get; }
		string ToActionData { get; }
		string ActionDescription { get; }
		int ActionIconId { get; }
		string Categories { get; }
		}
	}
