/*
 * Same pattern as the completion sink: the public handler matches StatusChangedEventHandler and
 * forwards each call to the subclass's HandleEvent.
 */
using System;

namespace QuariTo.AlbeNix.Email.AntiSpam.Bayesian.Common
{
    public delegate void StatusChangedEventHandler(Object sender, StatusEventArgs e);

    public abstract class StatusEventSink : MarshalByRefObject
    {
        public void StatusEventHandler(Object sender, StatusEventArgs e)
        {
            HandleEvent(sender, e);
        }

        protected abstract void HandleEvent(Object sender, StatusEventArgs e);
    }
}
