using System;
using System.Net;

using QuariTo.Common;
using QuariTo.AlbeNix.Email.Common;
using QuariTo.AlbeNix.Email.Data.Common;

namespace QuariTo.AlbeNix.Email.Engine.Common
{
	#region SmtpCommandTypeEnum

	/// <summary>
	/// The SMTP command type.
	/// </summary>
	public enum SmtpCommandTypeEnum
	{
		/// <summary>
		/// A <see cref="ISmtpCommand"/> generated from a 'Mail Command' event.
		/// </summary>
		OnMailCommandHandler,
		/// <summary>
		/// A <see cref="ISmtpCommand"/> generated from an 'RCPT Command' event.
		/// </summary>
		OnRcptCommandHandler,
		/// <summary>
		/// A <see cref="ISmtpCommand"/> generated from a 'Routed Message' event.
		/// </summary>
		OnRoutedMessage,
		// Names the reporting and the request processor use: the MAIL, RCPT and
		// post-categorize commands, and the end-of-data events that no host here raises.
		MailFrom = OnMailCommandHandler, RcptTo = OnRcptCommandHandler, Rcpt = OnRcptCommandHandler,
		PostCategorizeCommand = OnRoutedMessage, Data = 100, BdatLast = 101,
		// Names the anti-spam checks use; no host here raises a connect command.
		Mail = OnMailCommandHandler, Recipient = OnRcptCommandHandler, Message = OnRoutedMessage, Connect = 102,
		// Names the Exchange 2003 and 2007 hosts log.
		MAIL = OnMailCommandHandler, RCPT = OnRcptCommandHandler, RoutedMessage = OnRoutedMessage, PostCategorize = OnRoutedMessage,
	}
	#endregion
	/// <summary>
	/// Contains the smtp commmand object.
	/// </summary>
	public interface ISmtpCommand
	{
		/// <summary>
		/// A command carries the message's origin, sender, recipients and connection data through
		/// the checks, and its settable members record the verdict.
		/// </summary>
		int InstallationId
		{
			get;
		}
		ProductTypeEnum ProductType
		{
			get;
		}
		MailServerVersionEnum Version
		{
			get;
		}
		/// <summary>
		/// Gets the <see cref="MessageTypeEnum"/> value.
		/// </summary>
		/// <value>The type of the message.</value>
		MessageTypeEnum MessageType
		{
			get;
		}
		/// <summary>
		/// Gets the <see cref="IMessageOrigin"/> value.
		/// </summary>
		/// <value>The message origin.</value>
		IMessageOrigin MessageOrigin
		{
			get;
		}
		/// <summary>
		/// Gets the command type.
		/// </summary>
		/// <value>The command type.</value>
		SmtpCommandTypeEnum Type
		{
			get;
		}
		/// <summary>
		/// Gets or sets the result.
		/// </summary>
		/// <value>The result.</value>
		SmtpCommandResultEnum Result
		{
			get;
			set;
		}
		/// <summary>
		/// Gets or sets the reject code.
		/// </summary>
		/// <value>The reject code.</value>
		int RejectCode
		{
			get;
			set;
		}
		/// <summary>
		/// Gets or sets the reject message.
		/// </summary>
		/// <value>The reject message.</value>
		string RejectMessage
		{
			get;
			set;
		}
		/// <summary>
		/// Gets or sets the reject delay.
		/// </summary>
		/// <value>The reject delay.</value>
		TimeSpan RejectDelay
		{
			get;
			set;
		}
		/// <summary>
		/// Gets or sets the processing status.
		/// </summary>
		/// <value>The status.</value>
		ProcessStatusEnum ProcessStatus
		{
			get;
			set;
		}
		/// <summary>
		/// Gets the sender value.
		/// </summary>
		/// <value>The sender.</value>
		IAlbeNixUser Sender
		{
			get;
		}
		/// <summary>
		/// Gets or sets the reject recipient count.
		/// </summary>
		/// <value>The reject recipient count.</value>
		int RejectRecipientCount
		{
			get;
			set;
		}
		/// <summary>
		/// Gets the recipient value.
		/// </summary>
		/// <value>The recipient.</value>
		IAlbeNixUser Recipient
		{
			get;
		}
		/// <summary>
		/// Gets the list.
		/// </summary>
		/// <value>The list.</value>
		IAlbeNixUserList Recipients
		{
			get;
		}
		/// <summary>
		/// Gets or sets the recipient counter.
		/// </summary>
		/// <value>The recipient counter.</value>
		int RecipientCounter
		{
			get;
			set;
		}
		/// <summary>
		/// Gets the ip address.
		/// </summary>
		/// <value>The ip address.</value>
		IPAddress IpAddress
		{
			get;
		}
		/// <summary>
		/// Gets the HELO value.
		/// </summary>
		/// <value>The HELO value.</value>
		string Helo
		{
			get;
		}
		/// <summary>
		/// Gets original subject.
		/// </summary>
		/// <value>The original subject.</value>
		string OrgSubject
		{
			get;
		}
		/// <summary>
		/// Gets or sets value indicating if the command's message comes from the DMZ.
		/// </summary>
		bool FromDMZ
		{
			get;
			set;
		}
		/// <summary>
		/// Gets or sets the address book.
		/// </summary>
		/// <value>The address book.</value>
		IAddressBook AddressBook
		{
			get;
			set;
		}
		/// <summary>
		/// Gets the fork list.
		/// </summary>
		/// <value>The fork list.</value>
		IEmailMessageForkList ForkList
		{
			get;
		}
		/// <summary>
		/// Gets pickup path.
		/// </summary>
		/// <value>The pickup path.</value>
		string PickupPath
		{
			get;
		}
		/// <summary>
		/// Gets the process id.
		/// </summary>
		/// <value>The process id.</value>
		string ProcessId
		{
			get;
		}
	}
}
