/*
 * Notification settings: a settable From and a read-only Reply-To, then six audiences: sender,
 * sender's manager, recipient, recipient's manager, administrator and other. Each audience has a
 * To flag and its own template, and OtherEmail lists the other addresses.
 */
using QuariTo.Data.Common;

namespace QuariTo.AlbeNix.Email.Data.Common
	{
	public interface INotification
		{
		QuariTo.Common.IEmailAddress From { get; set; }
		QuariTo.Common.IEmailAddress ReplyTo { get; }
		bool ToSender { get; }
		ITemplate SenderTemplate { get; }
		bool ToSenderManager { get; }
		ITemplate SenderManagerTemplate { get; }
		bool ToRecipient { get; }
		ITemplate RecipientTemplate { get; }
		bool ToRecipientManager { get; }
		ITemplate RecipientManagerTemplate { get; }
		bool ToAdministrator { get; }
		ITemplate AdministratorTemplate { get; }
		bool ToOther { get; }
		ITemplate OtherTemplate { get; }
		IRecipientList OtherEmail { get; }
		}
	}
