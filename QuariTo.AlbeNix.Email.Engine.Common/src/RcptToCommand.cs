/*
 * Builds a RCPT-stage SMTP command from an existing command. It keeps that command's installation,
 * sender, recipients, counters, connection data and fork list, and then adds one new recipient.
 */
using System;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.Common;

namespace QuariTo.AlbeNix.Email.Engine.Common
{
	[Serializable()]
	public class RcptToCommand : SmtpCommand
	{
		public RcptToCommand(ISmtpCommand cmd, IEmailAddress newRecipient)
			: base(
				cmd.InstallationId,
				cmd.ProductType,
				SmtpCommandTypeEnum.OnRcptCommandHandler,
				cmd.Version,
				cmd.MessageType,
				cmd.MessageOrigin,
				cmd.Sender,
				new AlbeNixUser(newRecipient),
				cmd.Recipients,
				cmd.RecipientCounter,
				cmd.RejectRecipientCount,
				cmd.IpAddress,
				cmd.Helo,
				null,
				null,
				null, 
				null,
				cmd.ForkList,
				null)
		{
			// The new recipient is appended and the counter is raised to match, so a command with
			// a counter of 2 becomes 3.
			Recipients.Add(new AlbeNixUser(newRecipient));
			RecipientCounter++;

		}


	}
}
