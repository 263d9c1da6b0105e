// Stand-in for the base class of an Outlook add-in (Microsoft.Office.Tools.Outlook, the Visual Studio
// Tools for Office runtime): Outlook and its add-in host can't be had here. Whoever plays the host creates
// the add-in, calls OnStartup() once Outlook has loaded it and OnShutdown() when Outlook closes; each
// raises the event the add-in handles.
using System;

namespace Microsoft.Office.Tools.Outlook
{
    public abstract class OutlookAddInBase
    {
        public event EventHandler Startup;
        public event EventHandler Shutdown;

        public void OnStartup()
        {
            if (Startup != null)
                Startup(this, EventArgs.Empty);
        }

        public void OnShutdown()
        {
            if (Shutdown != null)
                Shutdown(this, EventArgs.Empty);
        }
    }
}
