/*
 * Decides whether a component may be used, from its license expiry date and licensed user count
 * read through a TableLicense. CheckLicense maps the expiry date to a status, sends a notification
 * for the 7-day, 1-day and expired statuses, and returns NotOK only for expired. The user limit is
 * checked only when the status is NA; exceeding it is logged, notified and returns NotOK. Each
 * notification object shares the injected log, session manager and installation.
 */
using System;
using QuariTo.Data.Common;
using QuariTo.Logging;
using QuariTo.AlbeNix.Signatures.Common;
using QuariTo.AlbeNix.Signatures.Data.Common;
using QuariTo.AlbeNix.Signatures.Engine.SystemEvents;

namespace QuariTo.AlbeNix.Signatures.Engine.Licensing
{
    public class LicenseChecker
    {
        private Log _log;
        private IDataSessionManager _dsm;
        private IInstallation _installation;

        public LicenseChecker(Log log, IDataSessionManager dsm, IInstallation installation)
        {
            _log = log;
            _dsm = dsm;
            _installation = installation;
        }

        /// <summary>
        /// Returns OK unless the license has expired or is over-licensed.
        /// </summary>
        public LicenseCheckResultEnum CheckLicense(AlbeNixComponentEnum component, int uniqueUserCount)
        {
            LicenseCheckResultEnum result = LicenseCheckResultEnum.OK;

            // The license is disposed when this block ends, so every read from it happens inside
            // the block.
            using (TableLicense license = new TableLicense(_installation, _dsm))
            {
                LicenseStatusEnum licStatus = GetLicenseStatus(license.LicenseExpires(component));

                // A license in its warning window or expired never has its user count checked.
                if (licStatus != LicenseStatusEnum.NA)
                {
                    SystemNotifciations notification = new SystemNotifciations(_log, _dsm, _installation);

                    switch (licStatus)
                    {
                        case LicenseStatusEnum.Eval7Days:
                            notification.Eval7DaysNotification(component);
                            break;
                        case LicenseStatusEnum.Eval1Day:
                            notification.Eval1DayNotification(component);
                            break;
                        case LicenseStatusEnum.Expired:
                            notification.EvalExpired(component);                            
                            result = LicenseCheckResultEnum.NotOK;
                            break;
                    }
                }
                else if (IsOverlicensed(uniqueUserCount, license.LicenseUserCount(component)))
                {
                    _log.ErrorFormat("Over licensing detected for component '{0}'. Users resolved:{1} (Total available licenses:{2})"
                                        , component
                                        , uniqueUserCount
                                        , license.LicenseUserCount(component));

                    SystemNotifciations notification = new SystemNotifciations(_log, _dsm, _installation);
                    notification.OverlicensingNotification(component);
                    result = LicenseCheckResultEnum.NotOK;
                }
            }

            return result;
        }

        /// <summary>
        /// A license count of -1 disables the limit: 12 users against 10 licenses is over-licensed,
        /// but 12 against -1 and 10 against 10 are not.
        /// </summary>
        private bool IsOverlicensed(int uniqueUserCount, int licenseUserCount)
        {
            if ((licenseUserCount != -1 )
                && (uniqueUserCount > licenseUserCount))
            {
                return true;
            }

            return false;
        }

        private LicenseStatusEnum GetLicenseStatus(DateTime expiryDate)
        {
            // Compares local calendar days only. Warnings need the expiry to be exactly 7 or 1
            // days ahead, so an expiry 3 days ahead gives NA, and so does one dated today.
            if (expiryDate.Date == DateTime.MaxValue.Date)
            {
                return LicenseStatusEnum.NA;
            }
            else if (expiryDate.Date == DateTime.Now.AddDays(7).Date)
            {
                return LicenseStatusEnum.Eval7Days;
            }
            else if (expiryDate.Date == DateTime.Now.AddDays(1).Date)
            {
                return LicenseStatusEnum.Eval1Day;
            }
            else if (expiryDate.Date < DateTime.Now.Date)
            {
                return LicenseStatusEnum.Expired;
            }
            else
            {
                return LicenseStatusEnum.NA;
            }
        }
    }
}
