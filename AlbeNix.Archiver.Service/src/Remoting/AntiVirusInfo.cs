/*
 * Lets a remote client query and control the installed antivirus scanner components by name. Every
 * public method first calls SetAVir to point the cached avir field at the component from
 * Config.AntiVirusComponents whose Name matches, then reads or calls that one member inside a try
 * block. Any exception, including the one raised when no component matched and avir is null, is
 * swallowed and replaced by a fixed fallback value. Because avir is shared instance state, the
 * scanner a call works on depends on the name given to that same call.
 */
using System;

using QuariTo.Utils;
using QuariTo.AlbeNix.Archiver;
using AlbeNix.Archiver.Alert;
using QuariTo.AlbeNix.Archiver.Enums;

namespace QuariTo.AlbeNix.Archiver.Remoting
{
    /// <summary>
    /// This class exposes the installed IAntiVirusScanner components.
    /// It's just a thin wrapper around them, selecting the scanner by name.
    /// </summary>
    public class AntiVirusInfo: MarshalByRefObject, IAntiVirus, IAVThreader
    {
        /// <summary>
        /// Scanner resolved by the most recent SetAVir call; it stays cached between calls so
        /// repeated requests for the same name skip the search of Config.AntiVirusComponents.
        /// </summary>
        private IAntiVirusScanner avir;

        /// <summary>
        /// Re-searches only when the cached scanner is absent or has a different name. If no
        /// component matches, avir is left null, so later calls fail inside their try blocks.
        /// </summary>
        private void SetAVir(string name)
        {
            if (avir == null || avir.Name != name)
            {
                avir = null;
                foreach (IAntiVirusScanner a in Config.AntiVirusComponents)
                {
                    if (a.Name == name)
                    {
                        avir = a;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Like most getters here, a failed or unmatched lookup yields the type's neutral value
        /// (false, a default DateTime, 0 or an empty string), so callers cannot tell "not found"
        /// apart from a real false or zero.
        /// </summary>
        public bool GetLicenseExpired(string name)
        {
            SetAVir(name);
            try { return avir.LicenseExpired; }
            catch { return false; }
        }

        public DateTime GetLicenseExpiryDate(string name)
        {
            SetAVir(name);
            try { return avir.LicenseExpiryDate; }
            catch { return new DateTime(); }
        }

        public DateTime GetAVLastUpdated(string name)
        {
            SetAVir(name);
            try { return avir.AVLastUpdated; }
            catch { return new DateTime(); }
        }

        public bool UpdateNow(string name)
        {
            SetAVir(name);
            try { return avir.UpdateNow(); }
            catch { return false; }
        }

        public bool GetEnabled(string name)
        {
            SetAVir(name);
            try { return avir.Enabled; }
            catch { return false; }
        }

        /// <summary>
        /// Returns true only when the assignment to Enabled completed without throwing; an unknown
        /// name or a failing setter gives false.
        /// </summary>
        public bool SetEnabled(string name, bool value)
        {
            SetAVir(name);
            try { avir.Enabled = value; }
            catch { return false; }
            return true;
        }

        public bool GetScannerStatus(string name)
        {
            SetAVir(name);
            try { return avir.ScannerOK; }
            catch { return false; }
        }

        /// <summary>
        /// Unlike the other boolean getters, this falls back to true on failure, so an unreachable
        /// scanner is reported as still updating rather than idle; GetInstallStatus below uses the
        /// same fallback.
        /// </summary>
        public bool GetUpdateStatus(string name)
        {
            SetAVir(name);
            try { return avir.IsUpdating; }
            catch { return true; }
        }

        public bool GetInstallStatus(string name)
        {
            SetAVir(name);
            try { return avir.IsInstalling; }
            catch { return true; }
        }

        public string GetUniqueID(string name)
        {
            SetAVir(name);
            try { return avir.UniqueID; }
            catch { return ""; }
        }

        /// <summary>
        /// The out parameter is always assigned: on failure it receives empty sender, recipient and
        /// server strings with port 25, and the method returns false.
        /// </summary>
        public bool GetAVSmtpNotificationSettings(string name, out MailAlertSettings mallert)
        {
            SetAVir(name);

            try { return avir.GetAVSmtpNotificationSettings(out mallert); }
            catch
            {
                mallert = new MailAlertSettings("", "", "", 25);
                return false;
            }
        }

        /// <summary>
        /// Errors are swallowed, so the caller gets no sign whether the settings reached the
        /// scanner; Start, Pause, Resume and Stop behave the same way.
        /// </summary>
        public void SetAVSmtpNotificationSettings(string name, MailAlertSettings value)
        {
            SetAVir(name);
            try { avir.SetAVSmtpNotificationSettings(value); }
            catch { }
        }

        public bool GetAntiVirusLicenseIsValid(string name)
        {
            SetAVir(name);
            try { return avir.AntiVirusLicenseIsValid; }
            catch { return false; }
        }

        public DateTime GetLicenseExpires(string name)
        {
            SetAVir(name);
            try { return avir.LicenseExpires; }
            catch { return new DateTime(); }
        }

        public FilesStatistics GetFilesStatistics(string name)
        {
            SetAVir(name);
            try { return avir.FilesStatisticsInfo; }
            catch { return null; }
        }

        public void Start(string name)
        {
            SetAVir(name);
            try { avir.Start(); }
            catch { }
        }

        /// <summary>
        /// On failure the status is reported as NotRunning, and the progress percentages below fall
        /// back to 0.
        /// </summary>
        public ThreadStatusOperation GetThreadOperationStatus(string name)
        {
            SetAVir(name);
            try { return avir.ThreadOperationStatus; }
            catch { return ThreadStatusOperation.NotRunning; }
        }

        public int GetProcessedCountPercent(string name)
        {
            SetAVir(name);
            try { return avir.ProcessedCountPercent; }
            catch { return 0; }
        }

        public int GetProcessedSizePercent(string name)
        {
            SetAVir(name);
            try { return avir.ProcessedSizePercent; }
            catch { return 0; }
        }

        public bool GetIsCompleted(string name)
        {
            SetAVir(name);
            try { return avir.IsCompleted; }
            catch {  return false;  }
        }

        public void Pause(string name)
        {
            SetAVir(name);
            try { avir.Pause();}
            catch { }
        }
        
        public void Resume(string name)
        {
            SetAVir(name);
            try { avir.Resume(); }
            catch { }
        }

        public void Stop(string name)
        {
            SetAVir(name);
            try { avir.Stop(); }
            catch { }
        }
    }
}
