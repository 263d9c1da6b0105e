/*
 * Callback signature for a command handler's Completed event, carrying the sender and event data.
 */
namespace QuariTo.AlbeNix.Email.Engine.Ex2003
{
	public delegate void SmtpCommandHandlerEventHandler(object sender, SmtpCommandHandlerEventArgs e);
}
