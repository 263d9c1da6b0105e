/*
 * Exposes Exchange export and mailbox listing to callers in another application domain or process
 * through .NET remoting. Export and ExportSync each build an ExporterCommand for one mailbox and
 * data format and attach cmd_Completed. cmd_Completed wraps the command's Id and Data into a
 * StatusEventArgs and raises the public Completed event through OnCompleted. GetLocalMailboxes
 * works through Active Directory instead: it picks a server, finds its mailbox stores with up to
 * three lookups, and turns each mailbox entry in them into a Mailbox record. Export, ExportSync
 * and GetLocalMailboxes each log and return false on any exception instead of throwing.
 */
using System;
using System.Collections.Generic;

using QuariTo.Logging;
using QuariTo.Common;

namespace QuariTo.Exchange.Sisa
{
    /// <summary>
    /// This class only implements the necessary code to perform operations against Exchange
    /// </summary>
    public class Exporter : MarshalByRefObject
    {
        #region Declarations
        private Log _log;
        #endregion Declarations

        #region Constructor
        /// <summary>
        /// Construct an instance of SISA
        /// </summary>
        public Exporter(Log log)
        {
            _log = log;
        }
        #endregion Constructor

        #region Events
        public event CompletedEventHandler Completed;
        #endregion Events

        #region Methods
        /// <summary>
        /// Returning null gives the remoting lease no expiry, so a client's proxy keeps working
        /// however long it sits idle, and the object lives until its application domain unloads.
        /// </summary>
        public override object InitializeLifetimeService()
        {
            return null;
        }
        /// <summary>
        /// Returns true once Execute returns without throwing, which only says the export started;
        /// the exported data arrives later through Completed, with the command as sender. The
        /// handler is attached before Execute so that a completion raised early is not missed.
        /// </summary>
        public bool Export(string mailbox, string dataFormat)
        {
            try
            {
                _log.InfoFormat("Export Asynchronous - mailbox: {0}, dataformat: {1}", mailbox, dataFormat);
                ExporterCommand cmd = new ExporterCommand(_log, mailbox, dataFormat);
                cmd.Completed += new CommandCompletedEventHandler(cmd_Completed);
                cmd.Execute();
                return true;
            }
            catch (Exception e)
            {
                _log.Error("Exporter error!", e);
                return false;
            }
        }

        /// <summary>
        /// Runs the command on the calling thread and hands back its Data. cmd_Completed is still
        /// attached, so any completion the command raises is also forwarded to Completed
        /// subscribers. On failure, data is null and false is returned.
        /// </summary>
        public bool ExportSync(string mailbox, string dataFormat, out List<List<object>> data)
        {
            try
            {
                _log.InfoFormat("Export Synchronous - mailbox: {0}, dataformat: {1}", mailbox, dataFormat);

                ExporterCommand cmd = new ExporterCommand(_log, mailbox, dataFormat);
                cmd.Completed += new CommandCompletedEventHandler(cmd_Completed);
                cmd.ExecuteSync();

                data = cmd.Data;
                                    
                return true;
            }
            catch (Exception e)
            {
                _log.Error("Exporter error!", e);
                data = null;
                return false;
            }
        }

        public bool GetLocalMailboxes(out List<Mailbox> data)
        {
            // Set before the try so the out parameter always has a value. When no stores are
            // found, the method returns true with this empty list.
            data = new List<Mailbox>();

            try
            {
                _log.InfoFormat("GetLocalMailboxes - Start");
                List<string> storePaths = null;

                // ProductTypeName is parsed into ProductTypeEnum to choose the product's registry
                // location. An unparsable name throws, and the method returns false.
                string exchangeServer = Registry.RegistryAccess.GetLMValue((ProductTypeEnum)Enum.Parse(typeof(ProductTypeEnum), Properties.Settings.Default.ProductTypeName), Constants.regSisaExportExchangeServer, "");
                if (!string.IsNullOrEmpty(exchangeServer))
                    _log.DebugFormat("Overriding Exchange server: {0}", exchangeServer);
                else
                    exchangeServer = new Interop.ActiveDS.ADSystemInfoClass().ComputerName;

                // Lookups are tried in order until one yields stores: first the server-specific
                // query, then the Exchange 2010 variant for the same server, then the overload
                // that takes no server. Each later step runs only if the list is still null or
                // empty.
                AD.GetMailboxStorePaths(exchangeServer, out storePaths);
                if (storePaths == null || storePaths.Count == 0)
                    AD.GetMailboxStorePathsEx2010(exchangeServer, out storePaths);

                if (storePaths == null || storePaths.Count == 0)
                    AD.GetMailboxStorePaths(out storePaths);

                if (storePaths != null)
                {
                    foreach (string store in storePaths)
                    {
                        _log.InfoFormat("GetLocalMailboxes - Got store path ({0})", store);
                        List<string> mailboxPaths = null;
                        if (AD.GetMailboxes(store, out mailboxPaths))
                        {
                            foreach (string box in mailboxPaths)
                            {
                                _log.InfoFormat("GetLocalMailboxes - Got mailbox path ({0})", box);
    
                                // The entry is disposed at the end of each iteration. A mailbox
                                // lacking a cn or mail value throws on the [0] index, which ends
                                // the whole listing with false and null data and discards the
                                // mailboxes already collected.
                                using (System.DirectoryServices.DirectoryEntry entry = AD.GetDirectoryEntry(box))
                                {
                                    Mailbox mailbox = new Mailbox();
                                    mailbox.Name = entry.Properties["cn"][0].ToString();
                                    mailbox.EmailAddress = entry.Properties["mail"][0].ToString();
                                    mailbox.Path = entry.Path;

                                    data.Add(mailbox);
                                }
                            }
                        }
                    }
                }

                return true;
            }
            catch (Exception e)
            {
                _log.Error("Exporter error!", e);
                data = null;
                return false;
            }
        }
        #endregion Methods

        #region Event handling
        /// <summary>
        /// The sender is the ExporterCommand and stays the sender of the forwarded event, so
        /// subscribers receive the command rather than this Exporter. The status is always
        /// Completed, with 1 passed in the argument after it.
        /// </summary>
        private void cmd_Completed(object sender, EventArgs e)
        {
            ExporterCommand cmd = (ExporterCommand)sender;
            StatusEventArgs eArgs = new StatusEventArgs(cmd.Id, Status.Completed, 1, cmd.Data);

            this.OnCompleted(sender, eArgs);
        }

        /// <summary>
        /// All export related events are raised through this function.
        /// </summary>
        private void OnCompleted(object sender, StatusEventArgs e)
        {
            // With no subscribers, the event is dropped silently.
            if (Completed != null) Completed(sender, e);
        }
        #endregion Event handling

        #region Nested types
        /// <summary>
        /// Derives from MarshalByRefObject, so a remote caller receiving one holds a proxy, and
        /// each field read goes back to the object in this domain.
        /// </summary>
        public class Mailbox : MarshalByRefObject
        {
            public string Name;
            public string EmailAddress;
            public string Path;

            public Mailbox()
            {
            }
        }
        #endregion
    }
}
