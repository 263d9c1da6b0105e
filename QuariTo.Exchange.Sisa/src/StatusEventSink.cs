using System;

using QuariTo.Logging;

namespace QuariTo.Exchange.Sisa
{
    /// <example>
    /// The following is a sample class that inherits from <see cref="StatusEventSink" />.
    /// <code>
    /// using System;
    ///
    /// using QuariTo.Logging;
    ///
    /// namespace SisaTestClient
    /// {
    ///     public class SisaStatusEventSink : StatusEventSink
    ///     {
    ///         protected override void HandleEvent(object sender, StatusEventArgs e)
    ///         {
    ///             Console.WriteLine("Id: {0}, Status: {1}, {2:p2} Complete", e.Id, e.Status, e.PercentComplete);
    ///         }
    ///     }
    /// }
    /// </code>
    /// </example>
    public abstract class StatusEventSink : MarshalByRefObject
    {
        #region Overridden methods
        /// <summary>
        /// Implement to receive status updates.
        /// </summary>
        protected abstract void HandleEvent(object sender, StatusEventArgs e);
        #endregion Overridden methods

        #region Methods
        /// <summary>
        /// Public entry point for subscribing to the event. It forwards to the subclass through a
        /// non-virtual method, so a remote client can hand it over as a delegate.
        /// </summary>
        public void StatusEventHandler(object sender, StatusEventArgs e)
        {
            this.HandleEvent(sender, e);
        }
        #endregion Methods
    }
}
