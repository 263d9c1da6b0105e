/*
 * Lets remote clients start, stop and watch a background update of restore links run by a
 * RestoreLinkUpdater. Start creates the updater and its thread, and status and completion are read
 * back from that updater. Stopped is a local flag: Stop and Initialize set it, and only the
 * Started property reads it.
 */
using System;
using QuariTo.AlbeNix.Archiver.Restorer;
using QuariTo.AlbeNix.Archiver.Enums;

namespace QuariTo.AlbeNix.Archiver.Remoting
{

    public class UpdateStubbedItems: MarshalByRefObject, IRemoteUpdateRestoreLink
    {
        /// <summary>
        /// Static, so one updater is shared by every instance; it stays null until Start runs.
        /// </summary>
        protected static RestoreLinkUpdater UpdaterRestoreLink;

        private bool Stopped = true;

        public void Start()
        {
            UpdaterRestoreLink = new RestoreLinkUpdater();

            // Status is set to Running before the thread starts, so pollers see Running even
            // before the thread has done any work.
            UpdaterRestoreLink.UpdateRestoreLinkStatus = UpdateRestoreLinkStatusEnum.Running;
            Stopped = false;
            UpdaterRestoreLink.StartUpdateThread();
            }

        public UpdateRestoreLinkStatusEnum UpdateRestoreLinkStatus
        {
            get
            {
                try
                {
                    return UpdaterRestoreLink.UpdateRestoreLinkStatus;
                }
                catch
                {
                    // Any failure here, including a read before Start while the updater is still
                    // null, reports NotStarted.
                    return UpdateRestoreLinkStatusEnum.NotStarted;
                }
            }
        }

        public bool IsCompleted
        {
            get
            {
                return UpdateRestoreLinkStatus == UpdateRestoreLinkStatusEnum.Finished;
            }
        }


        //get the number of items processed so far
        public int ProcessedItemsCount
        {
            get
            {
                throw new Exception("The method or operation is not implemented.");
            }
        }

        public int ProcessedPercent
        {
            get
            {
                throw new Exception("The method or operation is not implemented.");
            }
        }

        //whether it has been started or not
        public bool Started
        {
            get
            {
                // True only between Start and either Stop or the updater reaching Finished.
                return !Stopped && !IsCompleted;
            }
        }

        //tells the task to stop 
        public void Stop()
        {
            // Only flips the local flag; the updater and its thread are not touched here.
            Stopped = true;
        }

        //initalize whats required
        public void Initialize()
        {
            // Requires Start to have created the updater; before that, this line throws.
            UpdaterRestoreLink.UpdateRestoreLinkStatus = UpdateRestoreLinkStatusEnum.NotStarted;
            Stopped = true;            
        }
    }
}
