/*
 * Disposable parser view of one email: envelope sender and recipients, From, Reply-To, To and Cc,
 * sent date, subject, body with its format and encoding, and an attachments flag.
 * GetMessageContent can convert to a content-check format. GetHeaderIpAddresses filters header IPs
 * as internal or external, and FindHeader returns a list of values for one header name.
 */
using System.Collections.Generic;
using System.Net;
using System.Text;

namespace QuariTo.AlbeNix.Email.Data.Common
	{
	public interface IMessageParser_NOTUSED : System.IDisposable
		{
		QuariTo.Common.IEmailAddress Sender { get; }
		IRecipientList Recipients { get; }
		QuariTo.Common.IEmailAddress From { get; }
		IRecipientList ReplyTo { get; }
		IRecipientList To { get; }
		IRecipientList Cc { get; }
		System.DateTime MessageDateSent { get; }
		string MessageSubject { get; }
		MessageBodyFormatEnum MessageBodyFormat { get; }
		Encoding MessageBodyEncoding { get; }
		string MessageBody { get; }
		string GetMessageContent(bool convertToContentCheckFormat);
		List<IPAddress> GetHeaderIpAddresses(bool includeInternal, bool includeExternal);
		List<string> MessageHeaders { get; }
		List<string> FindHeader(string name);
		bool HasAttachments { get; }
		}
	}
