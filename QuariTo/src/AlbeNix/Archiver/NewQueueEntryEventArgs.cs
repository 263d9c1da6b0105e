/*
 * Declares the handler signature for new queue entry events, which passes QueueEventArgs.
 */
namespace QuariTo.AlbeNix.Archiver
{
	using System;
	using System.Security.Permissions;

	public delegate void NewQueueEntryEventHandler(Object sender, QueueEventArgs e);
}
