/*
 * Connects the restorer to its request queue: Startup subscribes a handler to the configured queue
 * monitor and starts listening, and Shutdown stops listening and then unsubscribes. The handler
 * checks each entry's XML data for a restore email request, loads it and passes it to
 * Restorer.RestoreItem, then commits the entry's transaction. Any exception is logged and reported
 * rather than propagated.
 */
using System;
using QuariTo.Logger;
using QuariTo.AlbeNix.Archiver;

namespace QuariTo.AlbeNix.Archiver.Restorer
{
    public class RequestHandler
    {
        public void Startup()
        {
            Log.Write("Request Handler starting...");

            // listen for new requests
            Config.RestorerRequestQueueMonitor.NewQueueEntry += new NewQueueEntryEventHandler(requestMonitor_NewQueueEntry);
            Config.RestorerRequestQueueMonitor.Listen();
        }

        public void Shutdown()
        {
            Log.Write("Request Handler stopping...");

            // no longer listening
            Config.RestorerRequestQueueMonitor.StopListen();
            // A new delegate for the same instance method compares equal to the one added in
            // Startup, so this removes that subscription.
            Config.RestorerRequestQueueMonitor.NewQueueEntry -= new NewQueueEntryEventHandler(requestMonitor_NewQueueEntry);
        }

        /// <summary>
        /// Triggers when a new queue message for this service is found.
        /// </summary>
        void requestMonitor_NewQueueEntry(object sender, QueueEventArgs e)
        {
            Log.Write("RequestHandler: New request found");

            try
            {
                if (XML.RestoreEmailRequest.Exists(e.Data))
                {
                    XML.RestoreEmailRequest d = XML.RestoreEmailRequest.LoadFromXml(e.Data);

                    Log.Write("RequestHandler: Processing restore email request...", d.destinationPath, d.entryid, d.locationid);

                    bool skipped = false;

                    // skipped is set by RestoreItem and is only checked after a true return, so a
                    // failure is never also logged as a skip.
                    if (!Restorer.RestoreItem(d.destinationPath, d.entryid, d.locationid, d.metadatasourcelocationid, d.overwrite, false, false, out skipped))
                    {
                        Log.Write("RequestHandler: Failed to restore item...");
                    }
                    else if (skipped)
                    {
                        Log.Write("RequestHandler: Item already exists, skipping...");
                    }

                    // Reached after both a successful and a failed restore; only an exception
                    // thrown earlier skips the commit.
                    e.Transaction.Commit();
                }

                if (XML.RemoveEmailContentRequest.Exists(e.Data))
                {
                    Log.Write("RequestHandler: Processing remove email content request...");
                }
            }
            catch (Exception ex)
            {
                Log.Write("ERROR while processing request!", ex.Message);

                ErrorReporting.Report(ex);
            }
        }
    }
}
