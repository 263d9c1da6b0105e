/*
 * Decides whether an incoming SMTP message should be delayed by greylisting, and records each
 * decision as attributes on a "GREYLIST" item under the supplied process document item. Check
 * reads two system parameters and skips DMZ and internal addresses unless those parameters force
 * the check. Otherwise it loads the greylist setting and, if it is enabled, registers the IP,
 * sender and recipient with a remotely connected GreyList service. Only EmailDelayed or IpDelayed
 * results make Check return true.
 */
using System;
using System.Net;

using QuariTo.Common;
using QuariTo.Data.Common;
using QuariTo.AlbeNix.Email.Common.Settings;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Engine.Common;
using QuariTo.AlbeNix.Email.GreyListing;
using QuariTo.AlbeNix.Email.GreyListing.Common;

namespace QuariTo.AlbeNix.Email.Engine.AntiSpam {
    public class GreylistLookup : IDisposable {
        private ISmtpCommand _cmd;
        private IDataSessionManager _dsm;
        private IInstallation _installation;
        private IProcessDocumentItem _pdi;

        public GreylistLookup(ISmtpCommand cmd, IDataSessionManager dsm, IInstallation installation, IProcessDocumentItem pdi) {
            _cmd = cmd;
            _dsm = dsm;
            _installation = installation;
            _pdi = pdi;
        }
        /// <summary>
        /// Returns false when the check is skipped, when the setting is missing or disabled, or
        /// when the service reports any other result; an exception from any step propagates after
        /// "triggered" has been recorded.
        /// </summary>
        public bool Check(IEmailAddress senderEmail, IEmailAddress recipientEmail, IPAddress ipAddress) {
            Boolean ret = false;
            IProcessDocumentItem pdi = _pdi.GetOrAddItem("GREYLIST");
            try {
                using (StopWatch S = new StopWatch(pdi)) {
                    Boolean forceGreylist = SystemParameters.GetSystemParameter(_dsm, _installation, "SYS_FORCE_GREYLIST", false);
                    // Because forceGreylist feeds into forceGreylistInternal, the one force
                    // parameter overrides both the DMZ skip and the internal-IP skip.
                    Boolean forceGreylistInternal = forceGreylist || SystemParameters.GetSystemParameter(_dsm, _installation, "SYS_ANTISPAM_GREYLIST_CHECK_INTERNALIP", false);

                    // check if internal
                    if (_cmd.FromDMZ && !forceGreylist) {
                        pdi.AddAttribute("message", "IP is DMZ");
                    } else if (IpUtils.IsInternal(ipAddress) && !forceGreylistInternal) {
                        pdi.AddAttribute("message", "IP is internal");
                    } else {
                        using (TableSettings ts = new TableSettings(_installation, _dsm)) {
                            ISetting setting = ts.GetSettingByName("PPE_GREYLIST");
                            // When the setting is missing, neither "checked" nor "message" is
                            // written; only "triggered" false is recorded.
                            if (setting != null) {
                                IGreylist value = (IGreylist)setting.Data;
                                pdi.AddAttribute("checked", value.Enable);
                                if (!value.Enable) {
                                    pdi.AddAttribute("message", "Greylisting is disabled");
                                } else {
                                    GreyList greyList = (GreyList)RemoteUtils.Connect(_installation.Computer, typeof(GreyList), Settings.Default.UseNetSecurity);
                                    // staticLock is shared by every instance, so Add calls from
                                    // all lookups in the process run one at a time.
                                    lock (staticLock) {
                                        GreylistResult result = greyList.Add(ipAddress.ToString(), senderEmail.Address, recipientEmail.Address);
                                        pdi.AddAttribute("return", result.ToString());
                                        switch (result) {
                                            case GreylistResult.EmailDelayed:
                                            case GreylistResult.IpDelayed:
                                                ret = true;
                                                break;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            } finally {
                // This sits in finally so the outcome is logged even when the setting read or the
                // remote call throws.
                pdi.AddAttribute("triggered", ret);
            }
            return ret;
        }

        public void Dispose() {
        }

        private static object staticLock = new object();
    }
}
