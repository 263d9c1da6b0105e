using System;

namespace QuariTo.Exchange.Sisa {
	/// <summary>
	/// Use to receive the CompletedEvent from Modifier/Restorer/Replicator
	/// </summary>
	public abstract class CompletedEventSink : MarshalByRefObject {
		/// <summary>
		/// Subclasses handle the event here. Listeners subscribe the public method, which has the
		/// delegate's signature.
		/// </summary>
		protected abstract void HandleEvent(object sender, StatusEventArgs e);
		public void CompletedEventHandler(object sender, StatusEventArgs e) {
			HandleEvent(sender, e);
		}
	}
}
