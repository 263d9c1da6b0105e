/*
 * The public handler matches CompletedEventHandler and forwards each call to the subclass's
 * HandleEvent; deriving from MarshalByRefObject lets remote sources call the sink by reference.
 */
using System;

namespace QuariTo.AlbeNix.Email.AntiSpam.Bayesian.Common
{
    public delegate void CompletedEventHandler(Object sender, StatusEventArgs e);

    public abstract class CompletedEventSink : MarshalByRefObject
    {
        public void CompletedEventHandler(Object sender, StatusEventArgs e)
        {
            HandleEvent(sender, e);
        }

        protected abstract void HandleEvent(Object sender, StatusEventArgs e);
    }
}
