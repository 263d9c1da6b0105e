/*
 * Runs at startup over each process name in the KillProcessOnStartup setting. Each matching
 * process other than the current one is polled once a second until it exits or the
 * WaitForOldProcessTimeout span runs out, and it is killed if it is still running. Errors are
 * logged rather than thrown, so startup can continue.
 */
using System;
using QuariTo.Logging;
using System.Threading;

namespace QuariTo.DataManager
{
    /// <summary>
    /// Provides safe access to the DataManager process checking during startup process.
    /// </summary>
    public static class StartupProcessCheck
    {
        /// <summary>
        /// Kills any specified (by way of <see cref="QuariTo.DataManager.Properties.Settings.KillProcessOnStartup"/>) proccess that may be running
        /// on service startup. 
        /// </summary>
        public static void KillProcessesOnStartup()
        {
            try
            { 
                System.Diagnostics.Process[] procs;
                DateTime waitForExitTime;
                foreach (string name in QuariTo.DataManager.Properties.Settings.Default.KillProcessOnStartup)
                {
                    procs = System.Diagnostics.Process.GetProcessesByName(name);
                    foreach (System.Diagnostics.Process proc in procs)
                    {
                        // Skipping the current process's Id keeps the service from waiting on or
                        // killing itself when its own name is in the list.
                        if (proc.Id != System.Diagnostics.Process.GetCurrentProcess().Id && !proc.HasExited)
                        {
                            DataManager.Log.InfoFormat("Process '{0}' detected in running state. Waiting for it to fininsh...", name);
                            // The deadline is wall-clock time plus the timeout, so a 10-second
                            // timeout gives about ten one-second polls.
                            waitForExitTime = DateTime.Now.Add(QuariTo.DataManager.Properties.Settings.Default.WaitForOldProcessTimeout);
                            // Because this is a do-while, there is always at least one Refresh and
                            // one-second sleep, even with a zero timeout.
                            do
                            {
                                proc.Refresh();
                                Thread.Sleep(1000);
                            }
                            while (DateTime.Now < waitForExitTime && !proc.HasExited);
                            if (!proc.HasExited)
                            {
                                DataManager.Log.InfoFormat("Process '{0}' is still running. Killing it...", name);
                                // A failed Kill is caught here so the remaining processes and
                                // names are still checked.
                                try
                                {
                                    proc.Kill();
                                }
                                catch (Exception e)
                                {
                                    DataManager.Log.Error(string.Format("Failed to kill process '{0}'.", e));
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                // An exception outside the Kill call ends the scan and leaves any remaining names
                // unchecked.
                DataManager.Log.Error("Exception occured while checking for running processes. Skipping...", exc);
            }
        }
    }
}
