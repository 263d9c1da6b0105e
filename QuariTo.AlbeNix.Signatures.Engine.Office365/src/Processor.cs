/*
 * Runs the Office 365 signature engine as a remotable object whose work happens on one background
 * thread. Init gathers the local computer's installations that hold an Office 365 license and
 * starts ProcessThread. That thread repeatedly walks those installations and runs each enabled,
 * due Office 365 signature rule. For each rule it resolves and de-duplicates users, checks the
 * license against the number of distinct addresses seen, and pushes a per-user merged template
 * through Office365Updater.Update, recording results in the event history. The _state field is the
 * only signal between threads: Shutdown sets it to Stopped and waits, and Reload flushes license
 * caches, shuts down and calls Init again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using QuariTo.Data;
using QuariTo.Data.Common;
using QuariTo.AlbeNix.Signatures.Data.Common;
using QuariTo.AlbeNix.Signatures.Common;
using QuariTo.Logging;
using QuariTo.AlbeNix.Signatures.Engine.Common;
using QuariTo.AlbeNix.Signatures.Common.Settings;
using QuariTo.AlbeNix.Signatures.Engine.SystemEvents;
using QuariTo.Common;
using QuariTo.AlbeNix.Signatures.Resources;
using QuariTo.AlbeNix.Signatures.Events;
using QuariTo.AlbeNix.Signatures.Engine.Licensing;


namespace QuariTo.AlbeNix.Signatures.Engine.Office365
{
    public class Processor : MarshalByRefObject, IRemoteObjectShutdown, IEngineProcessor
    {
        /// <summary>
        /// Built with port 0 from settings; the event list connection builds its own Computer with
        /// the remote port instead.
        /// </summary>
        private IComputer _localComputer;
        private Log _log;
        private IDataSessionManager _dsm;
        /// <summary>
        /// Written by Init and Shutdown on the caller's thread and polled by the worker at each
        /// break point and in the pause loop.
        /// </summary>
        private ProcessorEngineStateEnum _state;
        private Thread _workerThread;
        /// <summary>
        /// Installations that held an Office 365 license at the last Init; an unlicensed one is not
        /// processed until a later Reload finds a license.
        /// </summary>
        private List<IInstallation> _instances;
        /// <summary>
        /// Distinct email addresses of every user resolved so far. Init and Reload do not reset it,
        /// so the count given to the license check spans all instances, rules and passes since
        /// construction.
        /// </summary>
        private List<string> _overlicensingEmailAddressList;
        private SignatureEmailer _signatureEmailer;

        /// <summary>
        /// Construction calls Init, so the worker thread is already running when the constructor
        /// returns.
        /// </summary>
        public Processor(Log log, IDataSessionManager dsm)
        {
            _log = log;
            _dsm = dsm;
            _localComputer = new Computer((ProductTypeEnum)Enum.Parse(typeof(ProductTypeEnum), CommonSettings.Default.ProductTypeName), CommonSettings.Default.LocalComputerName, 0);
            _signatureEmailer = new SignatureEmailer(_log, _dsm, AlbeNixComponentEnum.Office365.ToString());
            _overlicensingEmailAddressList = new List<string>();
            Init();
        }

        /// <summary>
        /// Returning null gives the remoting lease no expiry, so remote callers keep reaching this
        /// object for as long as the host runs.
        /// </summary>
        public override object InitializeLifetimeService()
        {
            return null;
        }

        /// <summary>
        /// Rebuilds the instance list from scratch and starts a fresh worker thread. Reload calls
        /// Shutdown first so only one worker runs at a time.
        /// </summary>
        public void Init()
        {
            _instances = new List<IInstallation>();
            using (TableInstallation ti = new TableInstallation(_localComputer, _dsm))
            {
                foreach (IInstallation i in ti.Installations)
                {
                    using (TableLicense tableLicense = new TableLicense(i, _dsm))
                    {
                        if (tableLicense.LicenseExists(AlbeNixComponentEnum.Office365))
                        {
                            _instances.Add(i);
                        }
                        else
                        {
                            _log.InfoFormat("No Office365 license found for instance {0} ({1})", i.Name, i.Id);
                            // Only an expired license, as opposed to none at all, triggers an
                            // expiry notification, and it does so on each Init.
                            if (tableLicense.ExpiredLicenseExists(AlbeNixComponentEnum.Office365))
                            {
                                SystemNotifciations sn = new SystemNotifciations(_log, _dsm, i);
                                sn.EvalExpired(AlbeNixComponentEnum.Office365);
                            }
                        }
                    }
                }
                
            }
            _state = ProcessorEngineStateEnum.Running;
            _workerThread = new Thread(new ThreadStart(ProcessThread));
            _workerThread.Name = "OFFICE365";
            _workerThread.Start();
        }

        public void Shutdown()
        {
            _state = ProcessorEngineStateEnum.Stopped;
            // Waits up to 30 seconds. The worker sees the new state only at its checks, so a long
            // rule or EWS call can outlast the wait, after which the thread is aborted.
            if (!_workerThread.Join(new TimeSpan(0, 0, 30)))
            {
                _log.Warn("Timeout while waiting for thread to stop during Reload, killing it.");
                _workerThread.Abort();
            }
        }

        public void Reload()
        {
            // License caches are flushed before Init so its license checks read current data
            // rather than cached objects.
            foreach (IInstallation i in _instances)
            {
                using (TableLicense tableLicense = new TableLicense(i, _dsm))
                {
                    ((BaseTable)tableLicense).FlushObjectCache();
                }
            }
            Shutdown();
            Init();
        }

        /// <summary>
        /// One pass covers every instance, then the thread pauses for EngineProcessorThreadPause
        /// before the next. An exception escaping a pass is logged and the loop carries on with the
        /// pause.
        /// </summary>
        private void ProcessThread()
        {
            _log.Info("Processor thread started");
            do
            {
                try
                {
                   
                    foreach (IInstallation i in _instances) 
                    {
                        using (TableSettings settingsTable = new TableSettings(i, _dsm))
                        {
                            // Caches are flushed on every pass so settings and rule edits made
                            // since the last pass are picked up.
                            settingsTable.FlushCache();
                            ISetting s = settingsTable.GetSettingByName("PPS_OFFICE365_OPTIONS");
                            // An instance without the Office 365 options setting is skipped. The
                            // options are passed to user resolution, template merging, the
                            // notification email and the EWS update.
                            if (s != null)
                            {
                                IOffice365Options opt = (IOffice365Options)s.Data;
                                using (TableRule tableRule = new TableRule(i, _dsm))
                                {
                                    tableRule.FlushCache();
                                    foreach (IRule rule in tableRule.GetRuleByType(RuleTypeEnum.O365Signature))
                                    {
                                        bool shouldApply = false;
                                        // RunRuleNow decides whether the rule runs in this pass
                                        // and sets shouldApply. shouldApply later decides whether
                                        // the last-run time is stored and whether completion is
                                        // logged as scheduled or manual.
                                        if (rule.Enabled && tableRule.RunRuleNow(rule, out shouldApply))
                                        {
                                            _log.InfoFormat("Running rule '{0}'", rule.Name);
                                            IEventListEx evtList = null;
                                            try
                                            {
                                                // A failed connection only disables event recording
                                                // for this rule; signatures are still applied.
                                                evtList = (IEventListEx)RemoteUtils.Connect(new Computer(_localComputer.ProductType, _localComputer.Name, CommonSettings.Default.RemotePort), typeof(EventListEx), CommonSettings.Default.UseNetSecurity);
                                            }
                                            catch (Exception e)
                                            {
                                                _log.Error("Failed to connect to event history list", e);
                                                evtList = null;
                                            }

                                            using (TableRuleUser tableRuleUser = new TableRuleUser(tableRule))
                                            {
                                                List<IRuleUser> allUsers = new List<IRuleUser>();
                                                try
                                                {
                                                    foreach (IRuleUser user in tableRuleUser.RuleUsers(rule))
                                                    {
                                                        // Entries lacking an email address or account name
                                                        // are dropped and not counted. Each address enters
                                                        // the license tally once, even when several rules or
                                                        // instances include it.
                                                        foreach (IRuleUser ruleUser in user.ResolveAll(null, opt))
                                                        {
                                                            if (!string.IsNullOrEmpty(ruleUser.EmailAddress) && !string.IsNullOrEmpty(ruleUser.AccountName))
                                                            {
                                                                TableRuleUser.FindRuleUser fru = new TableRuleUser.FindRuleUser(ruleUser);
                                                                if (allUsers.Find(fru.FindRuleUserPredicate) == null) //Rule-Users can overlap, so we only consider rule users that are unique (based on the email address).
                                                                {
                                                                    allUsers.Add(ruleUser);
                                                                }
                                                                if (!_overlicensingEmailAddressList.Contains(ruleUser.EmailAddress))
                                                                {
                                                                    _overlicensingEmailAddressList.Add(ruleUser.EmailAddress);
                                                                }
                                                            }
                                                            // A stop request ends resolution early with allUsers
                                                            // only partly filled; the update loop below then
                                                            // stops after its first user.
                                                            if (_state != ProcessorEngineStateEnum.Running)
                                                            {
                                                                break;
                                                            }
                                                        }
                                                        if (_state != ProcessorEngineStateEnum.Running)
                                                        {
                                                            break;
                                                        }
                                                    }
                                                }
                                                catch (Exception e)
                                                {
                                                    // Users gathered before the failure are kept, so the
                                                    // rule still runs for that partial list.
                                                    _log.Error(string.Format("Failed to resolve one or more rule users for rule '{0}'.", rule.Name), e);
                                                }

                                                LicenseChecker lc = new LicenseChecker(_log, _dsm, i);
                                                // Example: with 40 distinct addresses collected so
                                                // far, CheckLicense is asked about 40 users. An
                                                // Invalid result empties allUsers, so no mailbox is
                                                // updated, yet the rule still completes and stores
                                                // its last-run time when shouldApply is set.
                                                if (lc.CheckLicense(AlbeNixComponentEnum.Office365, _overlicensingEmailAddressList.Count) == LicenseCheckResultEnum.Invalid)
                                                {
                                                    allUsers.Clear();
                                                }


                                                foreach (IRuleUser ruleUser in allUsers)
                                                {
                                                    try
                                                    {
                                                        _log.DebugFormat("Assigning signature '{0}' to '{1}/{2}'", rule.NewTemplate.Name, ruleUser.Name, ruleUser.EmailAddress);
                                                        // Merged per user, with merge fields read through
                                                        // this rule's user table and the culture from the
                                                        // SYS_FIELDS_USE_CULTURE system parameter.
                                                        ISerializableTemplate template = rule.NewTemplate.ToSerializableTemplate(true, _log, new TableMergeField(tableRuleUser), ruleUser, opt, false, null, SystemParameters.GetSystemParameter<System.Globalization.CultureInfo>(_dsm,i, "SYS_FIELDS_USE_CULTURE", null));

                                                        if (rule.UpdateSettingsEx != null && rule.UpdateSettingsEx.EmailSignature)
                                                        {
                                                            // Only a change in the plain-text signature triggers
                                                            // the email. It goes over SMTP when
                                                            // SYS_OFFICE365_USE_SMTP is set and otherwise
                                                            // through Office 365 with the same options.
                                                            if (_signatureEmailer.SignatureHasChanged(ruleUser, template.Plain))
                                                            {
                                                                #region SMTP Mail
                                                                    if (SystemParameters.GetSystemParameter(_dsm, i, "SYS_OFFICE365_USE_SMTP", false))
                                                                    {
                                                                        _signatureEmailer.SendEmail(i, rule, ruleUser, template.Plain);
                                                                    }
                                                                    else
                                                                    {
                                                                       _signatureEmailer.SendEmailUsingOffice365(i, rule, ruleUser, template.Plain, opt);
                                                                    }
                                                                #endregion
                                                            }
                                                            else
                                                            {
                                                                _log.DebugFormat("Signature identical to previous. Skipping email.");
                                                            }
                                                        }

                                                        if (SystemParameters.GetSystemParameter(_dsm, i, "SYS_DEBUG_SHOW_SIGNATURE", true))
                                                        {
                                                            _log.DebugFormat("Signature:{0}", template.Html);
                                                        }
                                                        string errorMessage = "";
                                                        // A false result becomes an exception so it takes
                                                        // the same log-and-record path as any other per-user
                                                        // failure.
                                                        if (!Office365Updater.Update(_log, ruleUser.ToSerializableRuleUser(), template, opt, out errorMessage))
                                                        {
                                                            throw new Exception(errorMessage);
                                                        }
                                                        _log.InfoFormat("Rule '{0}' applied for user '{1}'.", rule.Name, ruleUser.Name);
                                                        if (evtList != null)
                                                        {
                                                            //Record the event
                                                            try
                                                            {
                                                                evtList.Add(i.Id, DateTime.Now, AlbeNixComponentEnum.Server, EventTypeEnum.TaskRuleExecuted, ResourceUtils.GetString("PP4_EVENTS_TASKLIST_EVENT_OFFICE365_UPDATE", rule.Name, ruleUser.Name), null, Guid.NewGuid());
                                                            }
                                                            catch (Exception e)
                                                            {
                                                                _log.Error("Failed to record event history entry", e);
                                                            }
                                                        }
                                                    }
                                                    catch (Exception e)
                                                    {
                                                        // A failure for one user is logged and recorded as
                                                        // an error event carrying the full exception text as
                                                        // Unicode bytes. The loop then continues with the
                                                        // next user.
                                                        _log.Error(string.Format("Failed to assign signature for user '{0}'.", ruleUser.Name), e);
                                                        if (evtList != null)
                                                        {
                                                            //Record the event
                                                            try
                                                            {
                                                                evtList.Add(i.Id, DateTime.Now, AlbeNixComponentEnum.Server, EventTypeEnum.ExceptionError, ResourceUtils.GetString("PP4_EVENTS_TASKLIST_EVENT_OFFICE365_UPDATE_ERROR", rule.Name, ruleUser.Name, e.Message), System.Text.Encoding.Unicode.GetBytes(e.ToString()), Guid.NewGuid());
                                                            }
                                                            catch (Exception e2)
                                                            {
                                                                _log.Error("Failed to record event history entry", e2);
                                                            }
                                                        }
                                                    }
                                                    // Checked after each user, so a stop request ends
                                                    // the rule once the current mailbox is done.
                                                    if (_state != ProcessorEngineStateEnum.Running)
                                                    {
                                                        break;
                                                    }
                                                }
                                                if (shouldApply)
                                                {
                                                    // Only runs with shouldApply set advance the
                                                    // last-run time; other runs leave the schedule as it
                                                    // was.
                                                    tableRule.UpdateRuleLastRun(rule, DateTime.Now);
                                                }
                                                _log.InfoFormat("Rule '{0}' completed ({1})", rule.Name, shouldApply ? "SCHEDULED" : "MANUAL");
                                            }
                                        }
                                    }
                                }
                            }
                            if (_state != ProcessorEngineStateEnum.Running)
                            {
                                // Skips the remaining instances once a stop is requested.
                                break;
                            }

                        }
                    }
                                                       
                }
                catch(Exception e)
                {
                    _log.Error("Exception in processor thread", e);
                }

                //Pause the thread
                DateTime sleepUntil = DateTime.Now.Add(CommonSettings.Default.EngineProcessorThreadPause);
                // The pause is split into one-second sleeps so a stop request ends it within about
                // a second. With a five-minute pause that is up to 300 checks.
                while ((DateTime.Now < sleepUntil) && (_state == ProcessorEngineStateEnum.Running))
                {
                    Thread.Sleep(1000);
                }
            } while (_state == ProcessorEngineStateEnum.Running);
            _log.Info("Processor thread stopped");
        }
    }
}
