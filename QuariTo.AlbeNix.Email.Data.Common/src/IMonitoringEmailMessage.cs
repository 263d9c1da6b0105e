/*
 * Parsed message: From, To, Cc, subject, size in KB and sent date, a settable root body part, an
 * attachment list, and the HTML, plain text and RTF body texts.
 */
using System.Collections.Generic;

namespace QuariTo.AlbeNix.Email.Data.Common
	{
	public interface IMonitoringEmailMessage
		{
		QuariTo.Common.IEmailAddress From { get; }
		IRecipientList To { get; }
		IRecipientList Cc { get; }
		string Subject { get; }
		long SizeKB { get; }
		System.DateTime DateSent { get; }
		IMonitoringEmailBodyPart Root { get; set; }
		List<IMonitoringEmailBodyPart> Attachments { get; }
		string HtmlBodyContent { get; }
		string PlainTextBodyContent { get; }
		string RtfBodyContent { get; }
		}
	}
