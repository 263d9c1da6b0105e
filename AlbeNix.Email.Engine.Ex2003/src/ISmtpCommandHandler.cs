/*
 * Describes a handler that runs one SMTP command against Exchange transport interop objects. It
 * exposes the command, message and context, reports timing and timeouts, and raises Completed.
 */
namespace QuariTo.AlbeNix.Email.Engine.Ex2003
{
	using System;

	public interface ISmtpCommandHandler
	{
		QuariTo.Common.IComputer Computer { get; }

		string Pipe { get; }
		Microsoft.Exchange.Transport.EventInterop.ISmtpInCommandContext Context { get; }
		Microsoft.Exchange.Transport.EventInterop.IMailTransportNotify Notify { get; }

		/// <summary>
		/// Opaque native pointer that accompanies Notify.
		/// </summary>
		System.IntPtr NotifyContext { get; }

		QuariTo.AlbeNix.Email.Engine.Common.ISmtpCommand SmtpCommand { get; }

		Microsoft.Exchange.Transport.EventInterop.IMailMsgProperties MailMsg { get; }

		event SmtpCommandHandlerEventHandler Completed;

		System.TimeSpan ExecutingTime { get; }

		bool Timeout { get; }

		/// <summary>
		/// Execute and ExecuteSync are alternative entry points for running the command.
		/// </summary>
		void Execute();

		void ExecuteSync();
	}
}
