/*
 * Declares a serializable status enum and two event-handler delegate signatures.
 */
using System;

namespace QuariTo.Exchange.Sisa
{
	[Serializable]
	public enum Status
	{
		/// <summary>
		/// Values 1, 2 and 4 each occupy a distinct bit.
		/// </summary>
		Progress=1,
		Completed=2,
		Failed=4
	}

	public delegate void CommandCompletedEventHandler(object sender,EventArgs e);

	public delegate void CompletedEventHandler(object sender,StatusEventArgs e);

}
