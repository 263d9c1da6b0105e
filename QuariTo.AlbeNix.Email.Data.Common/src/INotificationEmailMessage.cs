/*
 * Outgoing notification email with settable From, To, Cc, Bcc, subject, body and HTML flag;
 * AddAttachment and SaveToFile take file names.
 */
namespace QuariTo.AlbeNix.Email.Data.Common
	{
	public interface INotificationEmailMessage
		{
		QuariTo.Common.IEmailAddress From { get; set; }
		IRecipientList To { get; set; }
		IRecipientList Cc { get; set; }
		IRecipientList Bcc { get; set; }
		string Subject { get; set; }
		string Body { get; set; }
		bool IsBodyHtml { get; set; }
		void AddAttachment(string fileName);
		void SaveToFile(string fileName);
		}
	}
