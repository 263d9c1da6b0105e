/*
 * Updates stubbed messages either directly through the static UpdateStubbedMessageRestoreLink or
 * on a background thread started by StartUpdateThread, which tracks progress in
 * UpdateRestoreLinkStatus. The static path asks the metadata store for stubbed items through
 * GetStubbedItemList. When a web interface path is configured, it hands the rows to
 * CommonFunctions.RemoveMessageContent. The thread path sets the status to Updating, then to
 * Complete or Error from the boolean outcome.
 */
using System;
using System.Data;
using System.Threading;
using System.Reflection;
using QuariTo.AlbeNix.Archiver;
using QuariTo.AlbeNix.Archiver.Enums;
using QuariTo.AlbeNix.Archiver.Restorer.Classes;
using QuariTo.AlbeNix.Archiver.XML;
using QuariTo.Logger;
using QuariTo.Utils;

namespace QuariTo.AlbeNix.Archiver.Restorer
{
    public class RestoreLinkUpdater
    {
        /// <summary>
        /// Keeps the worker from the last StartUpdateThread call so a later call can tell whether
        /// it is still running.
        /// </summary>
        Thread updateRestoreLinksWorkerThread = null;


        UpdateRestoreLinkStatusEnum updateRestoreLinkStatus;


        public UpdateRestoreLinkStatusEnum UpdateRestoreLinkStatus
        {
            get { return updateRestoreLinkStatus; }
            set
            {
                updateRestoreLinkStatus = value;
            }
        }


        /// <summary>
        /// Written by the worker thread; it defaults to false, so a new instance starts in Error
        /// status, and it is reset to false after a successful run.
        /// </summary>
        bool result;


        public RestoreLinkUpdater()
        {
            if (!result)
            { UpdateRestoreLinkStatus = UpdateRestoreLinkStatusEnum.Error; }
        }


        /// <summary>
        /// Returns true only when items were fetched and a web interface path is set; a failed
        /// query is thrown by GetStubbedItemList and turned into false by the catch below.
        /// </summary>
        public static bool UpdateStubbedMessageRestoreLink()
        {
            DataSet dsStubbedItems = null;
            try
            {
                Log.Write("Update Restore Link for Stubbed messages...");

                // getting list of stubbed items...

                if (!GetStubbedItemList(out dsStubbedItems))
                    return false;


                if (dsStubbedItems != null)
                {
                    if (String.IsNullOrEmpty(CommonFunctions.WebInterfacePath))
                    {
                        Log.Write("No installed WebInterface found. Messages stubbing skipped...");
                        return false;
                    }
                    else
                    {
                        Log.Write("Messages to stub: " + dsStubbedItems.Tables[0].Rows.Count);
                        CommonFunctions.RemoveMessageContent(dsStubbedItems);
                        return true;
                    }
                }
            }
            catch
            {
                return false;
            }
            finally
            {
                // Runs on every exit, including the early returns, so the fetched DataSet is
                // always disposed.
                if (dsStubbedItems != null)
                    dsStubbedItems.Dispose();
            }
            return false;
        }



        public void StartUpdateThread()
        {
            // A call while a worker is alive only re-marks the status as Updating and starts no
            // second thread.
            if (this.updateRestoreLinksWorkerThread != null && this.updateRestoreLinksWorkerThread.IsAlive)
            {
                UpdateRestoreLinkStatus = UpdateRestoreLinkStatusEnum.Updating;
                return;
            }

            this.updateRestoreLinksWorkerThread = new Thread(new ThreadStart(UpdateStubbedMessages));
            UpdateRestoreLinkStatus = UpdateRestoreLinkStatusEnum.Updating;
            this.updateRestoreLinksWorkerThread.Start();
        }

        private void UpdateStubbedMessages()
        {
            try
            {
                result = UpdateStubbedMessageRestoreLink();

                if (result)
                {
                    UpdateRestoreLinkStatus = UpdateRestoreLinkStatusEnum.Complete;
                    Log.Write("UpdateRestoreLinkStatus (Line 106,RestoreLinkUpdater): " + UpdateRestoreLinkStatus );

                    result = false;
                }
                else
                {
                    // StartUpdateThread leaves the status at Updating, so this logs only when the
                    // status was changed in the meantime.
                    if (UpdateRestoreLinkStatus != UpdateRestoreLinkStatusEnum.Updating)
                    { Log.Write("UpdateRestoreLinkStatus (Line 114,RestoreLinkUpdater): " + UpdateRestoreLinkStatus); }
                    UpdateRestoreLinkStatus = UpdateRestoreLinkStatusEnum.Error;
                }
            }
            catch (Exception e)
            {
                ErrorReporting.Report(ErrorCodeEnum.Restorer_E_UpdatingStubbedMessages, e, "Error updating stubbed messages");
            }
        }


        /// <summary>
        /// Never returns false: a failed query throws instead, and the count below reads the first
        /// table of the result.
        /// </summary>
        public static bool GetStubbedItemList(out  DataSet dsStubbedItems)
        {
            Log.Write("Getting Stubbed Items list...");
            // get list of items to remove content from

            ArchiverSProc QUERY = new ArchiverSProc();
            QUERY.component = Assembly.GetExecutingAssembly().FullName;
            QUERY.date = DateTime.Now;
            QUERY.COMMAND.type = XmlCommandTypeEnum.SELECT;
            QUERY.COMMAND.name = "AlbeNix.Archiver.MetaData.GetStubbedItems";
            // The stored procedure takes no parameters; the command is serialized to an XML
            // document for the metadata storage driver.
            QUERY.COMMAND.VARIABLE = new ArchiverSProc.Variable[0];

            if (!Config.MetaDataStorageDriver.Query(Config.MetaDataStorageConnectionString, XMLExImp.ToDocument(typeof(ArchiverSProc), QUERY), out dsStubbedItems))
            { throw new Exception(string.Format("Failed to run {0}", QUERY.COMMAND.name)); }

            Log.Write("GetStubbedItemList: " + dsStubbedItems.Tables[0].Rows.Count);
            return true;
        }
    }
}
